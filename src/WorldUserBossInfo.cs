/// <summary>
/// The world boss: table id, HP, whether the event is on and the time it has left.
/// </summary>
public class WorldUserBossInfo
{
	public int	iBossTableID;
	public int	iCurHP;
	public int	iMaxHP;
	public int	iIsActive;
	public int	iRemainTime;
}
