using System.Collections.Generic;

/// <summary>
/// Cell data for one row of the friend popup's grids. Only one of the three infos is set, and it
/// picks the row type: friend, received request or recommended user.
/// </summary>
public class ReuseFriendData : IReuseCellData
{
    public int m_Index;

    public NetFriendInfo_Game m_pNetFriendInfo;
    public NetFriendRequestInfo m_pNetFriendRequestInfo;
    public NetFriendInfo_Game m_pNetRecommnedFriendInfo;

    public System.Action<List<int>> m_cbSendGift;
    public System.Action<string> m_cbRequest;
    public System.Action<int> m_cbAccept;
    public System.Action<int> m_cbRefuse;

    public int Index
    {
        get { return m_Index; }
        set { m_Index = value; }
    }
}
