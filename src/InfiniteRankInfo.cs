/// <summary>
/// One infinity tower ranking entry.
/// </summary>
public class InfiniteRankInfo
{
	public int		rank;
	public string	name = string.Empty;
	public int		score;
	public int		floor;
}
