/// <summary>
/// One world boss ranking entry.
/// </summary>
public class WorldBossRankInfo
{
	public int		rank;
	public string	name = string.Empty;
	public int		score;
}
