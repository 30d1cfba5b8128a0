/// <summary>
/// One world boss battle: damage dealt, whether it killed the boss, date (yyyymmdd) and time (hhmm).
/// </summary>
public class WorldUserBossLog
{
	public int	iBossTableID;
	public int	iDamage;
	public int	iIsKilled;
	public int	iBattleDate;
	public int	iBattleTime;
}
