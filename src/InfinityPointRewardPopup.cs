/*
 * Shows a popup listing point-reward tiers. SetData stores the player's point and best floor,
 * loads its UI references on first use, and asks the server for the reward states. The reply
 * callback either closes the panel and shows a localized error, or reads one state byte per row,
 * opens the panel, fills both labels and builds one grid cell per reward table row. Each cell is a
 * ReuseInfinityDungeonRewardData carrying the row index, the user's point, the table row and the
 * state byte, which the grid hands to its cells to draw. Closing through the fade background or
 * SwitchPanel(false) empties the grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InfinityPointRewardPopup : BaseBehaviour
{
    private UILabel _lbPoint;
    private UILabel _lbCareerHigh;
    private UIReuseScrollView _svScrollView;
    private UIReuseGrid _grGrid;

    private int _iMyPoint;
    private int _iCareerHighFloor;
    
    #region -------------------- Public 함수

    /// <summary>
    /// Looks up child objects by path under obj and wires the fade background's click. SetData
    /// calls it only while _lbPoint is still null, so the lookups run once.
    /// </summary>
    private void Load()
    {
        _lbPoint            = Utils.GetGameObject(obj, "lbPoint").GetComponent<UILabel>();
        _lbCareerHigh = Utils.GetGameObject(obj, "lbCareerHigh").GetComponent<UILabel>();
        _svScrollView = Utils.GetGameObject(obj, "ReuseScrollView").GetComponent<UIReuseScrollView>();
        _grGrid = Utils.GetGameObject(obj, "ReuseScrollView/ReuseGrid").GetComponent<UIReuseGrid>();

        GameObject goFadeBtn = Utils.GetGameObject(obj, "Base/spFadeBg");
        UIEventListener.Get(goFadeBtn).onClick = onClickEvent;
    }

    public void SetData(int myPoint, int careerHighFloor)
    {
        if (_lbPoint == null) Load();

        _iMyPoint = myPoint;
        _iCareerHighFloor = careerHighFloor;

        // 보상 정보를 받아온다.
        NetworkMain.Instance.Stage_ReplyInfinityPointRewardInfo(cbReplyInfinityPointRewardInfo);
    }
    #endregion

    #region -------------------- Private 함수
    private void cbReplyInfinityPointRewardInfo(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("cbRequestInfinityPlayStart result : " + result);
        LobbyUIController.Inst.mLoading.hide();

        // Any nonzero result is treated as an error code: it is cast to eSE_TYPE and its name is
        // used as the localization key. The panel is closed before the message is shown.
        if (result != 0)
        {
            SwitchPanel(false);

            string str = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(str);                      // 잘못된 타입이다.

            return;
        }

        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

        // 리스트 보상 상태값을 가져온다. 
        List<byte> rewardBtnState;
        Epic.Marshaler.Read(message, out rewardBtnState);

        SwitchPanel(true);
        
        // 유저가 보유한 포인트를 셋팅한다.
        SetPoint(_iMyPoint);
        SetCareerHigh(_iCareerHighFloor);

        MakeListItem(_iMyPoint, rewardBtnState);
    }

    private void MakeListItem(int point, List<byte> rewardBtnState)
    {
        // Old cells are cleared first so a repeated reply does not append a second copy of the
        // list.
        _grGrid.ClearItem();

        List<InfinityPointRewardTbl> listTbl = new List<InfinityPointRewardTbl>();
        // Rows come from the table manager's values in their enumeration order. Row i is paired
        // with rewardBtnState[i], so the server list must have at least as many entries as the
        // table.
        listTbl.AddRange(InfinityPointRewardTblMgr.PTR.LISTS.Values);

        int count = listTbl.Count;
        for (int i = 0; i < count; i++)
        {
            ReuseInfinityDungeonRewardData data = new ReuseInfinityDungeonRewardData();
            data.Index = i;
            data.iUserPoint = point;                    // 유저가 보유한 포인트.
            data.pRewardTbl = listTbl[i];               // 테이블 정보.
            data.byRewardState = rewardBtnState[i];     // The server's state for this row, in the same order.
            _grGrid.AddItem(data);
        }

        // Cells are all added first and then drawn in one pass.
        _grGrid.UpdateAllCellData();
    }

    private void SetPoint(int point)
    {
        // Zero or a negative point shows "---" instead of a number; e.g. 0 gives "---" and 1250
        // gives "1250".
        if (point <= 0)
        {
            _lbPoint.text = string.Format("---");
            return;
        }

        _lbPoint.text = string.Format("{0}", point);
    }

    private void SetCareerHigh(int point)
    {
        if (point <= 0)
        {
            _lbCareerHigh.text = string.Format("---");
            return;
        }

        _lbCareerHigh.text = string.Format("{0:0}", point);
    }

    /// <summary>
    /// Plays the open/close sound on every call, whether or not the state changes. It then toggles
    /// obj only when its active state differs from isActive. Closing also clears the grid once Load
    /// has assigned it.
    /// </summary>
    public void SwitchPanel(bool isActive)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        if (obj.activeSelf == !isActive)
        {
            ObjectUtils.SetActive(obj, isActive);
        }

        if (isActive == false && _grGrid != null)
        {
            _grGrid.ClearItem(true);
        }
    }

    /// <summary>
    /// Only the fade background is handled. When the tutorial is in the infinite-dungeon group,
    /// clicking it advances a tutorial step before the panel closes.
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

/// <summary>
/// Cell data for one reward row. Index is backed by the public m_Index field, and byRewardState
/// decides whether the row's take button is dimmed.
/// </summary>
public class ReuseInfinityDungeonRewardData : IReuseCellData
{
    public int m_Index;

    public int iUserPoint;
    public InfinityPointRewardTbl pRewardTbl;
    public byte byRewardState;      // 0 not reached, 1 to take, 2 taken.

    public int Index
    {
        get
        {
            return m_Index;
        }
        set
        {
            m_Index = value;
        }
    }

    public ReuseInfinityDungeonRewardData()
    {
    }
}
