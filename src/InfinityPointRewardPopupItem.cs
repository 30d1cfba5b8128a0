/*
 * Draws one reward row in the reused scroll list. UpdateData takes a
 * ReuseInfinityDungeonRewardData, shows the point threshold and up to three reward slots from its
 * table row, and dims the take button unless the row's state is 1. Clicking the take button sends
 * the row's table id to the server, and the reply callback dims or undims the button from the
 * returned flag. UI references are looked up lazily on the first SetItemData call.
 */
using UnityEngine;

public class InfinityPointRewardPopupItem : UIReuseScrollViewCell
{
    /// <summary>
    /// Close is recorded when the button is dimmed and Reward when it is undimmed. Clear is
    /// recorded after a successful take reply.
    /// </summary>
    public enum ButtonState
    {
        Close,
        Reward,
        Clear,
    }

    private InfinityPointRewardTbl _pTbl;
    private GameObject _goItem;
    private UILabel _lbPoint;
    private GameObject _goBtnDim;

    /// <summary>
    /// Slots 0, 1 and 2 sit under the left, centre and right pivots and show rewards 1, 2 and 3.
    /// </summary>
    private ItemSlot[] _arSlots = new ItemSlot[3];

    private ButtonState _eButtonState;

    /// <summary>
    /// Called from SetItemData while _lbPoint is null. The dim overlay is a child of btnTake, and
    /// each slot is created with the same 0.4f argument.
    /// </summary>
    public void Load()
    {
        _lbPoint            = Utils.GetGameObject(obj, "lbPoint").GetComponent<UILabel>();

        Transform slotPivot = Utils.GetGameObject(obj, "SlotPivotL").transform;
        _arSlots[0]         = ItemSlot.GetObject(slotPivot, 0.4f);
        slotPivot           = Utils.GetGameObject(obj, "SlotPivotC").transform;
        _arSlots[1]         = ItemSlot.GetObject(slotPivot, 0.4f);
        slotPivot           = Utils.GetGameObject(obj, "SlotPivotR").transform;
        _arSlots[2]         = ItemSlot.GetObject(slotPivot, 0.4f);

        GameObject goBtn    = Utils.GetGameObject(obj, "btnTake");
        _goBtnDim           = Utils.GetGameObject(goBtn, "spDim");

        UIEventListener.Get(goBtn).onClick = onClickEvent;
    }

    #region -------------------- Public 함수
    public override void UpdateData(IReuseCellData CellData)
    {
        ReuseInfinityDungeonRewardData pItemCellData = CellData as ReuseInfinityDungeonRewardData;
        // SetItemData must run before SwitchBtnDim, because SetItemData is what triggers Load and
        // assigns _goBtnDim.
        SetItemData(pItemCellData.iUserPoint, pItemCellData.pRewardTbl);
        // Only a reward to take has its button undimmed.
        SwitchBtnDim(pItemCellData.byRewardState != 1);
    }

    public void SetItemData(int userPoint, InfinityPointRewardTbl tbl)
    {
        if (_lbPoint == null) Load();

        _pTbl = tbl;

        SetPoint(_pTbl.iPointReward);
        SetSlot(_pTbl.iReward1_ItemType, _pTbl.iReward1_Quantity, _pTbl.iReward2_ItemType, _pTbl.iReward2_Quantity, _pTbl.iReward3_ItemType, _pTbl.iReward3_Quantity);
    }

    private void SetPoint(int point)
    {
        string lWord01 = Localize.Get("txt_score");
        string lWord02 = Localize.Get("txt_over");
        Language lan = OptionMgr.PTR.eLanguage;

        // Only Chinese, Korean and English are handled; any other language leaves the label's
        // previous text. Korean and Chinese put the number first, with no space before the score
        // word. English puts the score word first; e.g. 500 gives the score word, a space, 500, a
        // space, then the over word.
        switch (lan)
        {
            case Language.Chinese:
            case Language.Korean: _lbPoint.text = string.Format("{0:0}{1} {2}", point, lWord01, lWord02); break;
            case Language.English: _lbPoint.text = string.Format("{0} {1:0} {2}", lWord01, point, lWord02); break;
        }
    }

    /// <summary>
    /// A table item id of 0 marks an empty reward. That slot shows only the BAN icon, and its
    /// quantity is ignored.
    /// </summary>
    private void SetSlot(int itemTblid1, int reward1Cnt, int itemTblid2, int reward2Cnt, int itemTblid3, int reward3Cnt)
    {
        // 1번 아이템
        if (itemTblid1 != 0)
        {
            _arSlots[0].SetSlotItem(itemTblid1, reward1Cnt);
        }
        else
        {
            _arSlots[0].SetOnlyIcon(ItemSlot.eSlotType.BAN);
        }

        // 2번 아이템
        if (itemTblid2 != 0)
        {
            _arSlots[1].SetSlotItem(itemTblid2, reward2Cnt);
        }
        else
        {
            _arSlots[1].SetOnlyIcon(ItemSlot.eSlotType.BAN);
        }

        // 3번 아이템
        if (itemTblid3 != 0)
        {
            _arSlots[2].SetSlotItem(itemTblid3, reward3Cnt);
        }
        else
        {
            _arSlots[2].SetOnlyIcon(ItemSlot.eSlotType.BAN);
        }
    }

    public void SwitchBtnDim(bool isActive)
    {
        ObjectUtils.SetActive(_goBtnDim, isActive);

        if (isActive == true)
        {
            _eButtonState = ButtonState.Close;
        }
        else if (isActive == false)
        {
            _eButtonState = ButtonState.Reward;
        }
    }

    #endregion

    private new void onClickEvent(GameObject btn)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        switch (btn.name)
        {
            case "btnTake": 
                // The request carries the table row's i_id, and the reply goes to this item's
                // cbReplyInfinityPointRewardGet.
                NetworkMain.Instance.Stage_ReplyInfinityPointRewardGet(_pTbl.i_id, cbReplyInfinityPointRewardGet);
                break;
        }
    }

    #region -------------------- Control 서버 요청Item
    private void cbReplyInfinityPointRewardGet(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("cbReplyInfinityPointRewardInfo result : " + result);
        LobbyUIController.Inst.mLoading.hide();

        // A nonzero result is shown as the localized name of its eSE_TYPE value, and the button is
        // left as it was.
        if (result != 0)
        {
            string str = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(str);                      // 잘못된 타입이다.

            return;
        }

        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

        bool isClear;
        Nettention.Proud.Marshaler.Read(message, out isClear);

        // ---- 초기화 한다.
        SwitchBtnDim(isClear);
        // This runs after SwitchBtnDim, so it overrides the Close or Reward state that call just
        // set.
        _eButtonState = ButtonState.Clear;
    }
    #endregion
}
