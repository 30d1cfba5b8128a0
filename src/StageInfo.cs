/// <summary>
/// A cleared stage: its three mission stars (0 or 1 each), best dps and clear time.
/// </summary>
public class StageInfo
{
	public int		iStageID;
	public int		iTheme;
	public byte		bMissionCondition1;
	public byte		bMissionCondition2;
	public byte		bMissionCondition3;
	public float	fMyDps;
	public int		iClearTime;
}
