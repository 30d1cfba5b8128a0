/*
 * Popup listing world-boss rankings. show stores a close callback and requests the list starting
 * at rank 1. The reply holds the player's own rank info followed by a list, which is appended to
 * an accumulated list. The own-rank row is then filled, and the whole list is sorted by rank and
 * added to the reusable grid. hide clears the list and the grid and then calls the close callback.
 * JJInit must run first to find the own-rank item, the scroll view and the grid.
 */
using System.Collections.Generic;

public class WorldBossRankPopup : SyriLix.JJPopupBase
{
    private WorldBossRankItem m_pMyRankItem;
    private UIReuseScrollView m_svReuseScrollView;
    private UIReuseGrid m_gdReuseGrid;
    private System.Action m_cbClose;
    /// <summary>
    /// Collects every list received until hide clears it.
    /// </summary>
    private List<WorldBossRankInfo> m_lsRankInfos = new List<WorldBossRankInfo>();


    public override void JJInit()
    {
        base.JJInit();

        m_pMyRankItem = Utils.GetGameObject(obj, "MyRankInfo/WorldBossRankItem").GetComponent<WorldBossRankItem>();
        m_svReuseScrollView = Utils.GetGameObject(obj, "ReuseScrollView").GetComponent<UIReuseScrollView>();
        m_gdReuseGrid = Utils.GetGameObject(obj, "ReuseScrollView/ReuseGrid").GetComponent<UIReuseGrid>();
    }

    public void show(List<WorldBossRankInfo> lsInfos, System.Action cb)
    {
        base.show();

        m_cbClose = cb;

        // 세계의 보스 순위 리스트를 요청한다.
        RequestWorldBossRankList(1);
    }

    public override void hide()
    {
        base.hide();

        // 저장한 랭킹 리스트 삭제.  싹~
        m_lsRankInfos.Clear();

        // 그리드!  싹~
        m_gdReuseGrid.ClearItem(true);

        // The callback is called without a null check, so show needs a non-null one, or hide
        // throws here.
        m_cbClose();
    }

    private void UpdateUI(WorldBossRankInfo myInfo)
    {
        // 내 랭킹 정보 표시
        SetMyRankData(myInfo);

        // 랭킹 리스트 정보 표시
        MakeList();
    }

    private void RequestWorldBossRankList(int iStartRank)
    {
        // The overlay is hidden in CbRequestWorldBossRankList.
        LobbyUIController.Inst.mLoading.show();

        NetworkMain.Instance.WorldBoss_RankList(CbRequestWorldBossRankList, iStartRank);
    }

    private void CbRequestWorldBossRankList(int result, Nettention.Proud.ByteArray Packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        if (result != 0)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg);
            return;
        }

        // 반환 값 읽어오기
        Nettention.Proud.Message readMessage = new Nettention.Proud.Message(Packet);

        WorldBossRankInfo pMyRankInfo;
        // The own rank info is read before the list, matching the order in the packet.
        Epic.Marshaler.Read(readMessage, out pMyRankInfo);

        List<WorldBossRankInfo> pRankInfos;
        Epic.Marshaler.Read(readMessage, out pRankInfos);
        
        // 리스트 더 추가
        m_lsRankInfos.AddRange(pRankInfos);

        int iCnt = m_lsRankInfos.Count;
        int iLastIndex = iCnt - 1;
        int iRank = (iLastIndex >= 0) ? m_lsRankInfos[iLastIndex].rank : 0;

        UpdateUI(pMyRankInfo);
    }

    private void SetMyRankData(WorldBossRankInfo pRankInfo)
    {
        int iRank = pRankInfo.rank;
        string srNickname = pRankInfo.name;
        int iScore = pRankInfo.score;

        m_pMyRankItem.SetData(iRank, srNickname, iScore);
    }

    private void MakeList()
    {
        // Sorts in place by ascending rank through SortByRank, so ranks 3, 1, 2 become 1, 2, 3.
        m_lsRankInfos.Sort(SortByRank);

        int iCntItem = m_lsRankInfos.Count;
        for (int i = 0; i < iCntItem; ++i)
        {
            WorldBossRankData pData = new WorldBossRankData();
            pData.Index = i;

            pData.iRank = m_lsRankInfos[i].rank;
            pData.srNickname = m_lsRankInfos[i].name;
            pData.iScore = m_lsRankInfos[i].score;

            // Each row's Index is its position after sorting. The cells are refreshed once after
            // the loop instead of per item.
            m_gdReuseGrid.AddItem(pData, false);
        }

        m_gdReuseGrid.UpdateAllCellData();
    }

    private int SortByRank(WorldBossRankInfo pInfoA, WorldBossRankInfo pInfoB)
    {
        int iRankA = pInfoA.rank;
        int iRankB = pInfoB.rank;

        return iRankA.CompareTo(iRankB);
    }

    private List<WorldBossRankInfo> MakeDummyRankData()
    {
        List<WorldBossRankInfo> pRetList = new List<WorldBossRankInfo>();

        // 더미데이터 추가
        for (int i = 0; i < 50; ++i)
        {
            WorldBossRankInfo myRankInfo = new WorldBossRankInfo();
            myRankInfo.rank         = i + 1;
            myRankInfo.name         = string.Format("랭킹{0:0}위: 닉네임", i + 1);
            myRankInfo.score        = UnityEngine.Random.Range(0, 100) + UnityEngine.Random.Range(0, 100);

            pRetList.Add(myRankInfo);
        }

        return pRetList;
    }
}
