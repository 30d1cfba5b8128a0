/*
 * Shows the infinite-dungeon ranking popup. SetData stores the player's score and rank, loads UI
 * references once, and asks the server for the rank list. The reply callback either shows a
 * localized error and closes the panel, or opens the panel, reads a count followed by that many
 * rank, name, score and floor entries, fills the two header labels and adds one ItemCellData per
 * entry to the reuse grid. MakeList does not clear the grid itself; it relies on
 * SwitchPanel(false) having emptied it on the previous close.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfinityRankPopup : BaseBehaviour
{
    private UILabel _lbPoint;
    private UILabel _lbCareerHigh;
    private GameObject _goItem;

    private UIReuseScrollView _svReuseScrollView;
    private UIReuseGrid _gdReuseGrid;
    
    private int _iScore;
    private int _iRank;

    #region -------------------- Public 함수

    /// <summary>
    /// Runs once, from SetData while _lbPoint is null, and resolves child objects by path under
    /// obj.
    /// </summary>
    private void Load()
    {
        _lbPoint            = Utils.GetGameObject(obj, "lbPoint").GetComponent<UILabel>();
        _lbCareerHigh = Utils.GetGameObject(obj, "lbCareerHigh").GetComponent<UILabel>();
        _goItem = Utils.GetGameObject(obj, "ScrollView/Child/Item");
        _svReuseScrollView = Utils.GetGameObject(obj, "ReuseScrollView").GetComponent<UIReuseScrollView>();
        _gdReuseGrid = Utils.GetGameObject(obj, "ReuseScrollView/ReuseGrid").GetComponent<UIReuseGrid>();

        GameObject goFadeBtn = Utils.GetGameObject(obj, "Base/spFadeBg");
        UIEventListener.Get(goFadeBtn).onClick = onClickEvent;
    }

    public void SetData(int score, int rank)
    {
        if (_lbPoint == null) Load();

        _iScore = score;
        _iRank  = rank;
        
        // 정보를 받아온다.
        NetworkMain.Instance.StageReplyInfinityRankList(1, StageReplyInfinityRankList);
    }
    #endregion

    #region -------------------- Private 함수

    private void StageReplyInfinityRankList(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("RequestInfinityInfo result : " + result);

        // -- 예약된 exception이면 early out
        if (result != 0)
        {
            // On a nonzero result, the message is shown with a close callback that advances the
            // tutorial when it is in the infinite-dungeon group. The panel is closed right after
            // the message is requested, without waiting for it.
            string strMsg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsg(strMsg, true, () =>
            {
                // 튜토리얼을 위한 변수
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.INFINITE)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
            });                // 잘못된 타입이다.
            SwitchPanel(false);

            return;
        }

        SwitchPanel(true);

        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

        // 랭킹 정보의 개수를 가져온다.
        int stageRank;
        // The first value is the number of entries, not a rank. Each entry then has exactly four
        // fields, read in the order the server writes them: rank, name, score, floor.
        Nettention.Proud.Marshaler.Read(message, out stageRank);

        // 랭킹정보의 개수만큼 For문을 수행한다.
        List<InfiniteRankInfo> list = new List<InfiniteRankInfo>();

        for (int i = 0; i < stageRank; ++i)
        {
            InfiniteRankInfo pInfiniteRankInfo = new InfiniteRankInfo();

            int rank;                                           // 순위.
            Nettention.Proud.Marshaler.Read(message, out rank);

            string name;                                        // 랭킹에 올라온 이름
            Nettention.Proud.Marshaler.Read(message, out name);

            int score;                                          // 무한던전에 달성한 점수
            Nettention.Proud.Marshaler.Read(message, out score);

            int floor;                                          // 유저가 받아온 layer
            Nettention.Proud.Marshaler.Read(message, out floor);

            pInfiniteRankInfo.rank = rank;
            pInfiniteRankInfo.name = name;
            pInfiniteRankInfo.score = score;
            pInfiniteRankInfo.floor = floor;

            list.Add(pInfiniteRankInfo);
        }

        // The header labels show the values passed to SetData, not anything read from this reply.
        SetPoint(_iScore);
        SetRank(_iRank);

        // 리싸이클 리스트에 넣어준다.
        MakeList(list);
    }

    /// <summary>
    /// Each entry becomes one cell whose Index matches its list position. UpdateAllCellData then
    /// draws them all in one pass.
    /// </summary>
    private void MakeList(List<InfiniteRankInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            ItemCellData pItemCellData = new ItemCellData();
            pItemCellData.Index = i;
            pItemCellData.m_pInfiniteRankInfo = list[i];

            _gdReuseGrid.AddItem(pItemCellData);
        }

        _gdReuseGrid.UpdateAllCellData();
    }

    /// <summary>
    /// Clearing happens before deactivation, and only when closing and after Load. obj is toggled
    /// only when its active state differs from isActive, so a second close changes nothing except
    /// re-clearing the grid.
    /// </summary>
    public void SwitchPanel(bool isActive)
    {
        if (isActive == false && _gdReuseGrid != null)
        {
            _gdReuseGrid.ClearItem(true);
        }

        if (obj.activeSelf == !isActive)
        {
            ObjectUtils.SetActive(obj, isActive);
        }
    }

    private void SetPoint(int point)
    {
        // Zero or less shows "---"; otherwise the whole number is shown, e.g. 0 gives "---" and 42
        // gives "42".
        if (point <= 0)
        {
            _lbPoint.text = string.Format("---");
            return;
        }
        _lbPoint.text = string.Format("{0:0}", point);
    }

    /// <summary>
    /// The rank is written into _lbCareerHigh, with the same "---" rule for zero or less.
    /// </summary>
    private void SetRank(int point)
    {
        if (point <= 0)
        {
            _lbCareerHigh.text = string.Format("---");
            return;
        }
        _lbCareerHigh.text = string.Format("{0:0}", point);
    }

    /// <summary>
    /// Only the fade background is handled. It advances the tutorial when the tutorial is in the
    /// infinite-dungeon group, then closes the panel.
    /// </summary>
    private new void onClickEvent(GameObject btn)
    {
        switch (btn.name)
        {
            case "spFadeBg": 
                // 튜토리얼을 위한 변수
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.INFINITE)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                
                SwitchPanel(false); 
                break;
        }
    }
    #endregion
}
