/// <summary>
/// The player's module values and progress, kept across scenes.
/// </summary>
public class PlayerData {

	/// <summary>
	/// Public and settable: the tests assign a new PlayerData to bring every value back to these
	/// defaults.
	/// </summary>
	public static PlayerData Instance = new PlayerData();

	/// <summary>
	/// In the tests, a betta tap and then an alpha tap leave EnergyBar at 100 - 2 - 1 = 97. Gamma's
	/// cost of 3 is more than the 2 left after EnergyDown(98), so that tap does nothing.
	/// </summary>
	private int _alphaCoast = 1;
	private int _bettaCoast = 2;
	private int _gammaCoast = 3;
	private int _alphaExp = 1;
	private int _bettaLive = 3;
	/// <summary>
	/// The tests pin these chances at 0 or 100 to get either the plain or the bonus outcome of a
	/// tap, for instance betta infecting a cell with 3 or with 5.
	/// </summary>
	private int _alphaChance = 10;
	private int _bettaChance = 20;
	private int _gammaChance = 30;
	private int _gammaCount = 0;
	private float _currentExp = 0;
	/// <summary>
	/// Separate from EnergyBar's own value; SetEnergy does not change what EnergyBar.GetEnergy
	/// returns.
	/// </summary>
	private float _energy = 100;
	private int _alphaGlobalLevel = 1;
	private int _bettaGlobalLevel = 1;
	private int _gammaGlobalLevel = 1;
	private int _globalUpgradePoint = 0;
	private int _globalPlayerLevel = 1;
	private int _globalCurrentExp = 0;
	/// <summary>
	/// ExpBar.AddExp turns the upgrade on once GetCurrentExp is at least this value; with it set to
	/// 1, one alpha clear worth 1 exp is enough.
	/// </summary>
	private int _nextGlobalLevelExp = 10;

	public int GetAlphaCoast()
	{
		return _alphaCoast;
	}

	public int GetBettaCoast()
	{
		return _bettaCoast;
	}

	public int GetGammaCoast()
	{
		return _gammaCoast;
	}

	/// <summary>
	/// The alpha module's level: 1, 2 or 3 cells hit by one tap.
	/// </summary>
	public int GetAlphaPower()
	{
		// Power and global level are one field, so SetAlphaGlobalLevel also sets the alpha power.
		return _alphaGlobalLevel;
	}

	public int GetAlphaExp()
	{
		return _alphaExp;
	}

	public int GetBettaLive()
	{
		return _bettaLive;
	}

	public int GetAlphaChance()
	{
		return _alphaChance;
	}

	public void SetAlphaChance(int _value)
	{
		_alphaChance = _value;
	}

	public int GetBettaChance()
	{
		return _bettaChance;
	}

	public void SetBettaChance(int _value)
	{
		_bettaChance = _value;
	}

	public int GetGammaChance()
	{
		return _gammaChance;
	}

	public void SetGammaChance(int _value)
	{
		_gammaChance = _value;
	}

	public void IncreaseGammaCount()
	{
		_gammaCount++;
	}

	public float GetCurrentExp()
	{
		return _currentExp;
	}

	public void SetCurrentExp(float _value)
	{
		_currentExp = _value;
	}

	public void ChangeCurrentExp(int _value)
	{
		// Adds the whole number to the float total; a negative value lowers it with no floor.
		_currentExp += _value;
	}

	public void SetEnergy(float _value)
	{
		_energy = _value;
	}

	public int GetAlphaGlobalLevel()
	{
		return _alphaGlobalLevel;
	}

	public void SetAlphaGlobalLevel(int _value)
	{
		_alphaGlobalLevel = _value;
	}

	public int GetBettaGlobalLevel()
	{
		return _bettaGlobalLevel;
	}

	public void SetBettaGlobalLevel(int _value)
	{
		_bettaGlobalLevel = _value;
	}

	public int GetGammaGlobalLevel()
	{
		return _gammaGlobalLevel;
	}

	public void SetGammaGlobalLevel(int _value)
	{
		_gammaGlobalLevel = _value;
	}

	public int GetGlobalUpgradePoint()
	{
		return _globalUpgradePoint;
	}

	public void SetGlobalUpgradePoint(int _value)
	{
		_globalUpgradePoint = _value;
	}

	public int GetGlobalPlayerLevel()
	{
		return _globalPlayerLevel;
	}

	public void SetGlobalPlayerLevel(int _value)
	{
		_globalPlayerLevel = _value;
	}

	public int GetGlobalCurrentExp()
	{
		return _globalCurrentExp;
	}

	public void SetGlobalCurrentExp(int _value)
	{
		_globalCurrentExp = _value;
	}

	public int GetNextGlobalLevelExp()
	{
		return _nextGlobalLevelExp;
	}

	public void SetNextGlobalLevelExp(int _value)
	{
		_nextGlobalLevelExp = _value;
	}
}
