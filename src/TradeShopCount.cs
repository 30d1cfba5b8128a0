/// <summary>
/// How many times each trade shop's list has been refreshed with cash.
/// </summary>
public class TradeShopCount
{
	public int	iNormalRFCount;
	public int	iMahonRFCount;
	public int	iEquipmentRFCount;
	public int	iPvpRFCount;
	public int	iWorldBossRFCount;
}
