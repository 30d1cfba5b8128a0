/// <summary>
/// One PvP ranking entry: rank, record and team.
/// </summary>
public class PvPRankInfo
{
	public int			iRank;
	public int			iTotalRank;
	public string		srAccount = string.Empty;
	public int			iWin;
	public int			iLose;
	public int			iHeroTblId;
	public int			iTransTblId;
	public int			iMercTblId1;
	public int			iMercTblId2;
	public int			iTeamScore;
	public int			iLoseChanged;
	public PvpSquadType	eSquadType;
}
