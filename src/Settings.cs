/// <summary>
/// Player settings, each 0 (off) or 1 (on).
/// </summary>
public class Settings {

	public static Settings Instance = new Settings();

	private int _russian = 0;
	private int _music = 1;

	public int GetRussian()
	{
		return _russian;
	}

	public void SetRussian(int _value)
	{
		_russian = _value;
	}

	public int GetMusic()
	{
		return _music;
	}

	public void SetMusic(int _value)
	{
		_music = _value;
	}
}
