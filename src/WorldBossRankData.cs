/// <summary>
/// One ranking row for the reusable scroll grid; Index reads and writes m_Index.
/// </summary>
public class WorldBossRankData : IReuseCellData
{
    public int m_Index;
    public int iRank;
    public string srNickname;
    public int iScore;

    public int Index
    {
        get { return m_Index; }
        set { m_Index = value; }
    }
}
