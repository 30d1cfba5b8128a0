/// <summary>
/// The account's base information (ReplyUserBaseInformation).
/// </summary>
[System.Serializable]
public class AccountInfo
{
	public int		iAccountLv;
	public int		iAccountExp;
	public int		iGold;
	public int		iCash;
	public int		iStamina;
	public int		iPVPStamina;
	public int		iPlayPoint;
	public int		iPower;
	public int		iRepHero;
	/// <summary>
	/// Defaults to empty rather than null until it is assigned.
	/// </summary>
	public string	sGreetings = string.Empty;
	public int		iItemInventoryMax;
	public int		iMerInventoryMax;
}
