/// <summary>
/// Free inventory slots a reward needs, passed to InfoMgr.CheckiAvailableInventoryCount.
/// </summary>
public static class eCHECK_REWARD_AMOUNT
{
	// A trade-shop buy gives one item.
	public const int AMOUNT_BUY_ITEM = 1;
}
