/*
 * Confirms and sends a bulk sale of inventory items chosen elsewhere. ShowPopup takes the item
 * list and an inventory refresh callback, then fills in the title, message and total price. Ok
 * either shows a one-time warning when any item is grade HIGH_GRADE or above, or sends every
 * selected item in a single request. CbReqeustSelectedItemSell applies the server result: on
 * success it stores the new gold, lowers or removes each sold stack in InfoMgr, runs the refresh
 * callback and closes; on failure it shows the server message and leaves the popup open. hide
 * resets the warning and send flags, so each opening starts over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public class CheckSaleItemPopup : BaseUI
{
    /// <summary>
    /// Lowest iInfoGrade that CheckHighGrade treats as high grade: an item of grade 2 passes
    /// without a warning, and grade 3 or higher triggers the warning step.
    /// </summary>
    const int HIGH_GRADE = 3;

    private UILabel _lbTitle;
    private UILabel _lbMessage;
    private UILabel _lbPrice;
    /// <summary>
    /// Set true by the sale callback on both success and failure; hide clears it.
    /// </summary>
    private bool _isSendOk = false;
    /// <summary>
    /// ShowPopup assigns the caller's list itself, not a copy, and the sale callback walks it again
    /// to update inventory counts.
    /// </summary>
    private List<ItemInfo> _lsSelectedItems = new List<ItemInfo>();
    private int _iItemServerId = 0;
    /// <summary>
    /// Records that the high-grade warning was already shown during this opening, so the next Ok
    /// tap sells instead of warning again.
    /// </summary>
    private bool _isCkecked = false;
    /// <summary>
    /// Overlay turned on while a sale request is pending so the buttons take no taps; ShowPopup and
    /// a failed result turn it off.
    /// </summary>
    private GameObject _goDimButtons;

    /// <summary>
    /// Run after a successful sale so the inventory screen can redraw.
    /// </summary>
    public Action _cbInvenUpdateUI;

    protected override void onCreate()
    {
        base.onCreate();

        _lbTitle = Utils.GetGameObject(obj, "Base/lbTitle").GetComponent<UILabel>();
        _lbMessage = Utils.GetGameObject(obj, "lbMessage").GetComponent<UILabel>();
        _lbPrice = Utils.GetGameObject(obj, "lbPrice").GetComponent<UILabel>();
        _goDimButtons = Utils.GetGameObject(obj, "DimButtons");

        GameObject go = Utils.GetGameObject(obj, "Buttons/btnCancel");
        // Both buttons share OnClickButton, which tells them apart by GameObject name.
        UIEventListener.Get(go).onClick = OnClickButton;

        go = Utils.GetGameObject(obj, "Buttons/btnOk");
        UIEventListener.Get(go).onClick = OnClickButton;
    }

    #region Public Methods
    public void ShowPopup(List<ItemInfo> items, Action cb)
    {
        show();
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        _lsSelectedItems = items;
        this._cbInvenUpdateUI = cb;

        // Fills title, message and price from the new list. The overlay is then cleared because a
        // successful sale closes the popup without turning it off.
        UpdateUI();
        ObjectUtils.SetActive(_goDimButtons, false);
    }

    public override void hide()
    {
        base.hide();
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        // Reset here so that reopening the popup starts again from the warning check.
        _isSendOk = false;
        this._isCkecked = false;
    }
    #endregion

    #region Onclick Event

    void OnClickButton(GameObject btn)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        switch (btn.name)
        {
            case "btnCancel":
                hide();
                break;
            case "btnOk":
                // Ok can take two taps. If any item is grade 3 or higher and the warning has not
                // yet been shown, the first tap only swaps in the warning text. The second tap, or
                // the first when no item is high grade, dims the buttons and sends the sale.
                bool isHighGrade = CheckHighGrade();

                if (isHighGrade && !_isCkecked)
                {
                    SetMessage(isHighGrade);
                    _isCkecked = true;
                }
                else
                {                    
                    ObjectUtils.SetActive(_goDimButtons, true);
                    ReqeustSelectedItemSell();
                }

                break;
        }
    }
    #endregion

    #region Private Methods

    private void UpdateUI()
    {
        SetMessage();
        SetPrice();
    }

    /// <summary>
    /// With the default false it writes the normal confirmation title and message; with true it
    /// writes the warning title and message.
    /// </summary>
    private void SetMessage(bool isHighGrade = false)
    {
        if (_lbMessage == null) return;

        string sTitle = string.Empty;
        string sMessage = string.Empty;

        if (!isHighGrade)
        {
            sTitle = Localize.Get("txt_check_sale_item");
            sMessage = Localize.Get("txt_selling_all_selected_items");
        }
        else
        {
            sTitle = Localize.Get("txt_warning");
            sMessage = Localize.Get("txt_sale_by_bulk_of_warning_contnt");
        }

        _lbTitle.text = sTitle;
        _lbMessage.text = sMessage;
    }

    private void SetPrice()
    {
        if (_lbPrice == null) return;

        // Totals iinfo_sell_price times stack count over the selected items, and items with no
        // table row add nothing. Example: rows priced 50 with count 3 and 20 with count 1 give 150
        // + 20 = 170.
        int sum = 0;

        for(int count = 0; count < _lsSelectedItems.Count; count++)
        {
            int tableId = _lsSelectedItems[count].iTableID;
            ItemTbl itemTbl = ItemTblMgr.PTR.Find(tableId);

            if(itemTbl == null)
            {
                continue;
            }
            int price = itemTbl.iinfo_sell_price * _lsSelectedItems[count].iCount;

            sum += price;
        }
        
        // The "{0:0}" format prints the integer sum with no decimals and no group separators.
        _lbPrice.text = string.Format("{0:0}", sum);
    }

    private IEnumerator RequestItemSell()
    {
        LobbyUIController.Inst.mLoading.show();
        int maxCount = _lsSelectedItems.Count;
        int count = maxCount;

        for (int index = 0; index < maxCount; index++)
        {
            bool isPossibleSelling = this.CheckSellingPossible(_lsSelectedItems[index].iTableID);

            if (isPossibleSelling == false)
            {
                continue;
            }

            _iItemServerId = _lsSelectedItems[index].iServerId;
            LobbyUIController.Inst.mLoading.show();
            NetworkMain.Instance.Item_RequestItemSell(_iItemServerId, _lsSelectedItems[index].iCount, CbReqeustSelectedItemSell);

            while (_isSendOk == false)
            {
                yield return null;
            }
            
            _isSendOk = false;
            LobbyUIController.Inst.mLoading.SetCount(--count, maxCount);
            yield return new WaitForSeconds(0.3f);
        }

        yield return null;
        this._cbInvenUpdateUI();
        this.hide();
        LobbyUIController.Inst.mLoading.hide();
    }

    /// <summary> You cannot sell spirit items that you have. </summary>
    private bool CheckSellingPossible(int itemTableId)
    {
        bool check = true;
        
        switch (itemTableId)
        {
            case 11500752:
            case 12500751:
            case 13500755:
            case 14500757:
            case 21500754:
            case 22500753:
            case 23500756:
                check = false;
                break;
        }

        return check;
    }

    private void ReqeustSelectedItemSell()
    {
        // Packs the selection into one flat list of pairs, server id then count. Items (101, 2)
        // and (205, 1) become [101, 2, 205, 1], and all of them go out in a single request.
        List<int> l = new List<int>();
        for (int count = 0, max = _lsSelectedItems.Count; count < max; count++)
        {
            int itemServerId = _lsSelectedItems[count].iServerId;
            int countOfItem = _lsSelectedItems[count].iCount;

            l.Add(itemServerId);
            l.Add(countOfItem);
        }
        
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Item_ReqeustSelectedItemSell(l, CbReqeustSelectedItemSell);
    }
    #endregion

    #region Callback Methods

    void CbReqeustSelectedItemSell(int result, ByteArray packet)
    {
        Networks.Log("ReqeustSelectedItemSell result : " + result);
        // Hidden before the result is checked, so the loading indicator clears on failure too.
        LobbyUIController.Inst.mLoading.hide();
        // This is set before the result check, so it is set on failure too. On failure the popup
        // stays open and the dim overlay is hidden, so Cancel and Ok take taps again.
        _isSendOk = true;

        // 실패했을 경우
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            ObjectUtils.SetActive(_goDimButtons, false);

            // ResultCodeMsg 얻기
            string message = Localize.Get(((eSE_TYPE)result).ToString());

            // 메시지 출력
            LobbyUIController.Inst.showMsgWithBtn(message);

            return;
        }

        // On success the packet carries the account's new gold total, which replaces the stored
        // value rather than being added to it.
        Message m = new Message(packet);
        int gold;
        m.Read(out gold);

        // Update gold
        InfoMgr.PTR._kAccountInfo.iGold = gold;
        InfoMgr.PTR.UpdateTopbar();

        // Each selected entry is looked up again in InfoMgr by server id and its sold count is
        // subtracted. A stack of 5 selling 2 keeps 3; selling all 5 leaves 0, and the item is
        // removed.
        for (int count = 0, mCount = _lsSelectedItems.Count; count < mCount; count++)
        {
            int itemServerId = _lsSelectedItems[count].iServerId;
            int sellCount = _lsSelectedItems[count].iCount;
            ItemInfo info = InfoMgr.PTR.GetItemInfoFromServerId(itemServerId);
            int needCount = info.iCount - sellCount;

            // 다 팔았을 경우
            if (needCount <= 0)
            {
                // 인벤 정보도 제거
                InfoMgr.PTR.RemoveItemInfoFromServerId(itemServerId);
            }
            // 개수가 남을 경우
            else
            {
                // 남은 개수 갱신
                info.iCount = needCount;
            }
        }

        // The refresh callback runs only after InfoMgr is updated; the popup then closes and
        // resets its flags.
        this._cbInvenUpdateUI();
        this.hide();
    }
    #endregion

    #region Inspect for sale

    bool CheckHighGrade()
    {
        // Returns true at the first selected item whose table grade is HIGH_GRADE or above and
        // stops there. Items with no table row are ignored, and an empty list gives false.
        bool isHighGrade = false;

        for (int count = 0; count < _lsSelectedItems.Count; count++)
        {
            int tableId = _lsSelectedItems[count].iTableID;
            ItemTbl itemTbl = ItemTblMgr.PTR.Find(tableId);

            if (itemTbl == null)
            {
                continue;
            }

            if (itemTbl.iInfoGrade < HIGH_GRADE)
            {
                continue;
            }

            isHighGrade = true;
            break;
        }

        return isHighGrade;
    }

    #endregion
}
