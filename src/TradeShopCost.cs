/// <summary>
/// The token amounts and points the trade shops spend: the equipment tokens as the total shop last
/// showed them (a draw's token gain counts from there), the PvP points of the last PvP record. The
/// PvP and world boss token amounts stay 0, which their shops read as the inventory's count.
/// </summary>
public class TradeShopCost
{
	public int	iEquipmentTokenAmount;
	public int	iPVPPoint;
	public int	iPVPTokenAmount;
	public int	iWorldBossTokenAmount;
}
