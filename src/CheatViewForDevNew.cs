/*
 * Lists every item table entry in a recycled scroll view, lets the user pick one, and requests a
 * chosen count of it from the server. onCreate copies all ItemTbl values into a list, builds one
 * ItemSlot template for the view and wires every child of Buttons to onClickBtn; Start then fills
 * the view from that list. Picking an item stores its id and shows its name, and a count button
 * sets the count and sends the request at once. The callback merges the returned ItemInfo into
 * InfoMgr by server id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CheatViewForDevNew : UIBase.MainPanel
{
    GameObject      _goItemSlot;
    EpicRecycledScrollView mScrollView;
    UILabel         _lbItemName;
    /// <summary>
    /// Reset to 0 whenever a slot is built or an item is picked, so the count sent is always the
    /// one set by the button press that sends it.
    /// </summary>
    int             _iCnt                   = 1;
    /// <summary>
    /// Stays 0 until an item is clicked, so a count button pressed before that sends id 0.
    /// </summary>
    int             _iSelectItemId = 0;
    List<ItemTbl>   _lsItemTbl              = new List<ItemTbl>();

    protected override void onCreate()
    {
        base.onCreate();

        GameObject btnsRoot = Utils.GetGameObject(obj, "Buttons");

        foreach (Transform tr in btnsRoot.transform)
        {
            UIEventListener.Get(tr.gameObject).onJJClick = onClickBtn;
        }

        foreach (ItemTbl item in ItemTblMgr.PTR.LISTS.Values)
        {
            _lsItemTbl.Add(item);
        }


       
        mScrollView = ObjectUtils.GetChild<EpicRecycledScrollView>(this, "ScrollView");
        Transform child     = Utils.GetGameObject(obj, "Child/ItemSlotPivot").transform;
       
        var slot = ItemSlot.GetObject(child, 1);        
		_goItemSlot = slot.gameObject;
        // Added to the template so that drags starting on a slot still move the scroll view.
        _goItemSlot.AddComponent<UIDragScrollView>();

        _lbItemName         = Utils.GetGameObject(obj, "lbItemName").GetComponent<UILabel>();
        ScrollViewOverPositionReset();
    }

    void Start()
    {
        makeList(null, false);
    }

    private void ScrollViewOverPositionReset()
    {
        mScrollView.setRedrawStartedCallback(() => StartCoroutine(ScrollCor()));
        mScrollView.setRedrawFinishedCallback(() => StartCoroutine(ScrollCor()));
    }

    /// <summary>
    /// Calls onMoveItems in the current frame and in each of the next three frames; both the start
    /// and the end of a redraw start it.
    /// </summary>
    private IEnumerator ScrollCor()
    {
        mScrollView.onMoveItems(); yield return null;
        mScrollView.onMoveItems(); yield return null;
        mScrollView.onMoveItems(); yield return null;
        mScrollView.onMoveItems();
    }

    public void Hide()
    {
        ObjectUtils.SetActive(obj, false);
    }

    public void makeList(List<long> ids, bool ignoreNotMine)
    {
        mScrollView.make(_goItemSlot, _lsItemTbl.Count,
            (listItem, idx) => onMakeItems(listItem, idx),
            (listItem, idx) => onClickItems(listItem, idx));
    }

    void onMakeItems(ListEventHandler listItem, int idx)
    {
        ItemSlot Slot = listItem.GetComponent<ItemSlot>();

        Slot.SetSlotItem(_lsItemTbl[idx].i_id, 0, 0, 0);
        Slot.SetSlotScale(0.5f);
        _iCnt = 0;
    }

    void onClickItems(GameObject obj, int idx)
    {
        string IName;
        StringMgr.PTR.GetItemStr(_lsItemTbl[idx].i_id, out IName);
        _lbItemName.text = IName;
        _iCnt = 0;
        _iSelectItemId  = _lsItemTbl[idx].i_id;
    }

    /// <summary>
    /// Any child of Buttons sends a request; a name other than the four listed keeps the current
    /// _iCnt, which is 0 right after a selection.
    /// </summary>
    void onClickBtn(GameObject go, UIEffectSound sound)
    {
        onJJSoundPlay(sound);

        switch (go.name)
        {
            case "btn_1":
                _iCnt = 1;
                break;
            case "btn_10":
                _iCnt = 10;
                break;
            case "btn_100":
                _iCnt = 100;
                break;
            case "btn_500":
                _iCnt = 500;
                break;
        }
        
        RequestAddItem();
    }

    private void RequestAddItem()
    {
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Item_RequestItemNew(_iSelectItemId, _iCnt, _CbItemNew);
    }

    private void _CbItemNew(int result, object packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log(string.Format("_CbItemNew result : {0}", result));
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string strTemp = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strTemp, null);
            return;
        }

        var booty = (ItemInfo)packet;
        
        var existItem = InfoMgr.PTR.GetItemInfoFromServerId(booty.iServerId);
        if (existItem == null)
        {
            InfoMgr.PTR.AddItemInfo(booty);
        }
        else
        {
            existItem.iCount = booty.iCount;
        }
    }
}
