/// <summary>
/// The energy that the modules spend, and the cost of the chosen module.
/// </summary>
public class EnergyBar {

	public static EnergyBar Instance = new EnergyBar();

	private float _energy = 100;
	private int _modulCoast = 0;

	public float GetEnergy()
	{
		return _energy;
	}

	public void EnergyDown(int _value)
	{
		_energy -= _value;
	}

	public void SetModulCoast(int _value)
	{
		_modulCoast = _value;
	}
}
