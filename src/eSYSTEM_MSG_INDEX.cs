/// <summary>
/// Enumerates message indices: None is zero, Worldboss five, each later member one higher.
/// </summary>
public enum eSYSTEM_MSG_INDEX
{
	None,
	Worldboss = 5,
	Pvp,
	DailyDungeon,
	Farm,
	MercenaryEnchant,
	MercenaryEvolution,
	Equipment,
	WithdrawSubscription,
	PlayPoint,
	InfiniteDungeon
}
