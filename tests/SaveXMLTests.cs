/*
 * Saves progress and settings through SaveXML's files in a temporary folder and loads them back.
 * The constructor points the persistent data path at that folder, deletes both files and resets
 * PlayerData, GameSettings and Settings, so each test starts with no file and default values. The
 * tests change values after saving, then check that a load brings the saved values back or, with
 * no usable file, leaves the current ones alone.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// SaveXML reads the persistent data path once, so it points at a folder of these tests before
/// SaveXML is first used.
/// </summary>
public class SaveXMLTests {

	/// <summary>
	/// Static, so it is created once and shared by every test in the class; CreateDirectory does
	/// nothing when the folder already exists.
	/// </summary>
	private static string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "playscene-tests")).FullName;
	private string _dataFile = Path.Combine(_folder, "data.txt");
	private string _settingsFile = Path.Combine(_folder, "settings.txt");

	public SaveXMLTests()
	{
		Application.persistentDataPath = _folder;
		// File.Delete does not throw for a missing file, so this also works on a first run.
		File.Delete(_dataFile);
		File.Delete(_settingsFile);
		PlayerData.Instance = new PlayerData();
		GameSettings.Instance = new GameSettings();
		Settings.Instance = new Settings();
	}

	[Fact]
	public void ProgressIsSavedAndLoadedBack()
	{
		SaveXML.FirstRun();
		Assert.True(File.Exists(_dataFile));
		GameSettings.Instance.LevelComplete(2);
		PlayerData.Instance.SetBettaChance(55);
		PlayerData.Instance.SetGammaGlobalLevel(3);
		PlayerData.Instance.SetNextGlobalLevelExp(40);

		SaveXML.SaveFromGame();
		Assert.Equal(16, File.ReadAllLines(_dataFile).Length);
		// Other values are written in before the load, so the asserts below pass only if
		// LoadToGame restores the saved ones.
		GameSettings.Instance.SetCompleteLevels(new int[6]);
		PlayerData.Instance.SetBettaChance(1);
		PlayerData.Instance.SetGammaGlobalLevel(1);
		PlayerData.Instance.SetNextGlobalLevelExp(1);
		SaveXML.LoadToGame();

		// LevelComplete(2) marked index 2.
		Assert.Equal(new[] { 0, 0, 1, 0, 0, 0 }, GameSettings.Instance.GetCompleteLevels());
		Assert.Equal(55, PlayerData.Instance.GetBettaChance());
		Assert.Equal(3, PlayerData.Instance.GetGammaGlobalLevel());
		Assert.Equal(40, PlayerData.Instance.GetNextGlobalLevelExp());
		SaveXML.ClearFile();
		Assert.False(File.Exists(_dataFile));
	}

	[Fact]
	public void LoadingNoOrAnEmptyFileChangesNothing()
	{
		PlayerData.Instance.SetAlphaChance(44);
		SaveXML.LoadToGame();
		Assert.Equal(44, PlayerData.Instance.GetAlphaChance());

		// An empty file acts like no file: the value set earlier stays.
		SaveXML.CreateFile();
		SaveXML.LoadToGame();
		Assert.Equal(44, PlayerData.Instance.GetAlphaChance());
	}

	[Fact]
	public void SettingsAreSavedAndLoadedBack()
	{
		Settings.Instance.SetRussian(1);
		Settings.Instance.SetMusic(0);
		SaveXML.SaveSettingsFromGame();
		Settings.Instance.SetRussian(0);
		Settings.Instance.SetMusic(1);

		Assert.True(SaveXML.LoadSettingsToGame());
		Assert.Equal(1, Settings.Instance.GetRussian());
		Assert.Equal(0, Settings.Instance.GetMusic());
	}

	[Fact]
	public void SettingsLoadIsFalseWithoutTwoLines()
	{
		Settings.Instance.SetRussian(1);
		Assert.False(SaveXML.LoadSettingsToGame());

		// A created but empty settings file still gives false, and Russian stays at 1.
		SaveXML.CreateSettingsFile();
		Assert.False(SaveXML.LoadSettingsToGame());
		Assert.Equal(1, Settings.Instance.GetRussian());
	}

	[Fact]
	public void CountCountsTheScoresEntries()
	{
		Assert.Equal(3, SaveXML.Count());
	}
}
