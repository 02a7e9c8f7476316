/// <summary>
/// Turns the upgrade on once the player's current exp reaches the next level's exp.
/// </summary>
public class ExpBar {

	public static ExpBar Instance = new ExpBar();

	private bool _upgrade = false;

	public void AddExp()
	{
		if (PlayerData.Instance.GetCurrentExp() >= PlayerData.Instance.GetNextGlobalLevelExp())
		{
			_upgrade = true;
		}
	}

	public bool GetUpgrade()
	{
		return _upgrade;
	}
}
