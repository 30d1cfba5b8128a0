using System;

/// <summary>
/// Cell data for one mission row, with the panel's close and reward-request callbacks.
/// </summary>
public class ReuseMissionData : IReuseCellData
{
    public int m_Index;

    public NetMissionData m_pMissionData;
    public Action m_cbHide;
    public Action<NetMissionData> m_cbRequestMissionClear;

    public int Index
    {
        get { return m_Index; }
        set { m_Index = value; }
    }
}
