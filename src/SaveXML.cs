/*
 * Stores game progress and settings as plain text, one integer per line, in two files under
 * Application.persistentDataPath. SaveFromGame gathers sixteen values from GameSettings and
 * PlayerData in a fixed order and SaveToFile writes them. LoadToGame reads the lines back and
 * hands each one to the setter at the same position, so the index layout in both methods must stay
 * in step. Settings follow the same pattern with two lines, through SaveSettingsFromGame and
 * LoadSettingsToGame. Count reads an XML resource and does not touch either file.
 */
using UnityEngine;
using System.Xml;
using System.IO;

public static class SaveXML{
	/// <summary>
	/// Progress file, sixteen lines in the layout written by SaveFromGame; filePathS below holds
	/// the two settings lines.
	/// </summary>
	private static string filePath = Application.persistentDataPath + Path.DirectorySeparatorChar + "data.txt";
	private static string filePathS = Application.persistentDataPath + Path.DirectorySeparatorChar + "settings.txt";

	public static void CreateSettingsFile()
	{
		if (!File.Exists(filePathS))
		{
			File.Create(filePathS).Close();
			Debug.Log("Файл создан");
		}
	}
	public static void CreateFile()
	{
		if (!File.Exists(filePath))
		{
			File.Create(filePath).Close();
			Debug.Log("Файл создан");
		}
	}

	/// <summary>
	/// Writes only entries 0 and 1, one per line, replacing any earlier file content; an array
	/// shorter than two throws IndexOutOfRangeException.
	/// </summary>
	public static void SaveSettingsToFile(string[] _string)
	{
		StreamWriter sw = new StreamWriter(filePathS);
		
		for (int i = 0; i < 2; i++)
		{
			sw.WriteLine(_string[i]);   
		}
		
		sw.Close();
	}
	
	
	public static bool SaveFromGame()
	{
		string[] _string = new string[16];
		
		// GetCompleteLevels must return at least six entries.
		int[] _completeLevels = GameSettings.Instance.GetCompleteLevels();
		for (int i = 0; i < 6; i++)
		{
			_string[i] = _completeLevels[i].ToString();
		}
		
		_string[6] = PlayerData.Instance.GetAlphaChance().ToString();
		_string[7] = PlayerData.Instance.GetBettaChance().ToString();
		_string[8] = PlayerData.Instance.GetGammaChance().ToString();
		_string[9] = PlayerData.Instance.GetAlphaGlobalLevel().ToString();
		_string[10] = PlayerData.Instance.GetBettaGlobalLevel().ToString();
		_string[11] = PlayerData.Instance.GetGammaGlobalLevel().ToString();
		
		_string[12] = PlayerData.Instance.GetGlobalUpgradePoint().ToString();
		_string[13] = PlayerData.Instance.GetGlobalPlayerLevel().ToString();
		_string[14] = PlayerData.Instance.GetGlobalCurrentExp().ToString();
		_string[15] = PlayerData.Instance.GetNextGlobalLevelExp().ToString();
		
		SaveToFile(_string);
		
		return true;
	}
	
	/// <summary>
	/// File.ReadAllLines throws if the file is absent, so LoadToGame checks File.Exists before
	/// calling this.
	/// </summary>
	public static string[] LoadFromFile()
	{
		Debug.Log("Reading");
		return File.ReadAllLines(filePath);
	}
	
	public static void LoadToGame()
	{
		string[] _loadString;
		int[] _number= new int[6];
		if (File.Exists(filePath))
		{
			_loadString = LoadFromFile();
			// Files with five or fewer lines, such as the empty file CreateFile makes, are skipped
			// and game state is left as it was.
			if (_loadString.Length > 5)
			{
				int _getNumber;
				for (int k = 0; k < 6; k++)
				{
					// A failed TryParse sets _getNumber to 0, so a blank or non-numeric line loads
					// as 0 instead of stopping the load; a line "abc" gives 0 for that level
					// entry.
					int.TryParse(_loadString[k], out _getNumber);
					_number[k] = _getNumber;
				}

				GameSettings.Instance.SetCompleteLevels(_number);
				
				
				// Positions 6–15 follow the same order SaveFromGame writes them in.
				int.TryParse(_loadString[6], out _getNumber);
				PlayerData.Instance.SetAlphaChance(_getNumber);
				
				int.TryParse(_loadString[7], out _getNumber);
				PlayerData.Instance.SetBettaChance(_getNumber);
				
				int.TryParse(_loadString[8], out _getNumber);
				PlayerData.Instance.SetGammaChance(_getNumber);
				
				int.TryParse(_loadString[9], out _getNumber);
				PlayerData.Instance.SetAlphaGlobalLevel(_getNumber);
				
				int.TryParse(_loadString[10], out _getNumber);
				PlayerData.Instance.SetBettaGlobalLevel(_getNumber);
				
				int.TryParse(_loadString[11], out _getNumber);
				PlayerData.Instance.SetGammaGlobalLevel(_getNumber);
				
				int.TryParse(_loadString[12], out _getNumber);
				PlayerData.Instance.SetGlobalUpgradePoint(_getNumber);
				
				int.TryParse(_loadString[13], out _getNumber);
				PlayerData.Instance.SetGlobalPlayerLevel(_getNumber);
				
				int.TryParse(_loadString[14], out _getNumber);
				PlayerData.Instance.SetGlobalCurrentExp(_getNumber);
				
				int.TryParse(_loadString[15], out _getNumber);
				PlayerData.Instance.SetNextGlobalLevelExp(_getNumber);
				
				Debug.Log("Загружено");
				
				
			}
			else
				return;
		}
		else
			return;
	}
	
	/// <summary>
	/// Removes only the progress file; settings survive, and the next LoadToGame finds no file and
	/// changes nothing.
	/// </summary>
	public static void ClearFile()
	{
		if (File.Exists(filePath))
		{
			File.Delete(filePath);
		}
	}
	
	/// <summary>
	/// Produces an empty progress file on first launch, which LoadToGame then skips as too short.
	/// </summary>
	public static void FirstRun()
	{
		if (!File.Exists(filePath))
		{
			CreateFile();
		}
	}
	
	/// <summary>
	/// Counts the root's child nodes whose first child is a text node;
	/// &lt;r&gt;&lt;a&gt;1&lt;/a&gt;&lt;b&gt;&lt;c/&gt;&lt;/b&gt;&lt;/r&gt; gives 1. The root is
	/// taken as the document's first child, so text that starts with an XML declaration counts
	/// nothing, since a declaration has no children.
	/// </summary>
	public static int Count()
	{
		int _count = 0;
		
		TextAsset _data = (TextAsset)Resources.Load("Scores", typeof(TextAsset));
		
		XmlDocument xmlDoc = new XmlDocument();	
		// With no resolver, external DTDs and entities are not fetched while parsing.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(_data.text);		
		
		XmlNode node = xmlDoc.FirstChild;
		foreach (XmlNode temp1 in node.ChildNodes)
		{
			if (temp1.FirstChild.NodeType == XmlNodeType.Text)
				_count = _count + 1;
		}
		
		return _count;
	}
	
	/// <summary>
	/// Writes entries 0–15 one per line, replacing the previous file; an array shorter than sixteen
	/// throws before the writer is closed.
	/// </summary>
	public static bool SaveToFile(string[] _string)
	{
		StreamWriter sw = new StreamWriter(filePath);
		
		for (int i = 0; i < 16; i++)
		{
			sw.WriteLine(_string[i]);   
		}
		
		sw.Close();
		Debug.Log("Сохранено в файл");
		
		return true;
	}
	public static void SaveSettingsFromGame()
	{
		string[] _string = new string[2];

		_string[0] = Settings.Instance.GetRussian().ToString();
		_string[1] = Settings.Instance.GetMusic().ToString();
		
		SaveSettingsToFile(_string);
	}
	
	public static string[] LoadFromSettingsFile()
	{
		Debug.Log("Reading");
		return File.ReadAllLines(filePathS);
	}
	/// <summary>
	/// Returns true only when the file exists and has at least two lines; unparsable values become
	/// 0. The file made by CreateSettingsFile is empty, so loading it returns false.
	/// </summary>
	public static bool LoadSettingsToGame()
	{
		string[] _loadString;
		if (File.Exists(filePathS))
		{
			_loadString = LoadFromSettingsFile();
			if (_loadString.Length > 1)
			{
				int _getNumber;
			
				int.TryParse(_loadString[0], out _getNumber);
				Settings.Instance.SetRussian(_getNumber);

				int.TryParse(_loadString[1], out _getNumber);
				Settings.Instance.SetMusic(_getNumber);

				return true;
				
			}
			else
				return false;
		}
		else
			return false;
	}
}
