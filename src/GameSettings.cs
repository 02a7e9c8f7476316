/// <summary>
/// Scene, level and victory state of the game; six levels, each 1 once complete.
/// </summary>
public class GameSettings {

	public static GameSettings Instance = new GameSettings();

	private int _currentScene = 0;
	private int _currentLevel = 1;
	private bool _victory = false;
	private bool _loadLock = false;
	/// <summary>
	/// Indexes 0 to 5; LevelComplete with another index throws IndexOutOfRangeException.
	/// </summary>
	private int[] _completeLevels = new int[6];

	public void SetCurrentScene(int _value)
	{
		_currentScene = _value;
	}

	public int GetCurrentLevel()
	{
		return _currentLevel;
	}

	public void SetVictory(bool _value)
	{
		_victory = _value;
	}

	public void LevelComplete(int _index)
	{
		_completeLevels[_index] = 1;
	}

	public void SetLoadLock(bool _value)
	{
		_loadLock = _value;
	}

	public int[] GetCompleteLevels()
	{
		// Hands out the stored array itself, so a caller's writes change the game's record.
		return _completeLevels;
	}

	public void SetCompleteLevels(int[] _levels)
	{
		// Stores the caller's array without copying it or checking its length.
		_completeLevels = _levels;
	}
}
