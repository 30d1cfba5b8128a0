/// <summary>
/// The player's own PvP record.
/// </summary>
public class PvPRecordInfo
{
	public int			iRank;
	public int			iWin;
	public int			iLose;
	public int			_LoseChanged;
	public int			iTeamScore;
	public PvpSquadType	eSquadType;
}
