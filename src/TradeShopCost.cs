/// <summary>
/// The token amounts and points the trade shops spend.
/// </summary>
public class TradeShopCost
{
	public int	iEquipmentTokenAmount;
	public int	iPVPPoint;
	public int	iPVPTokenAmount;
	public int	iWorldBossTokenAmount;
}
