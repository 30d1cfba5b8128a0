/*
 * Runs the trade shop panel that sells six items for an in-game coin, fetched from the server and
 * refreshed on a countdown or by paying. Opening the panel loads the refresh-cost row for the
 * player's VIP level, splits the remaining refreshes into normal and VIP counts, requests the item
 * list and starts a per-second timer. Each server reply is parsed into InfoMgr's shared item list
 * and refresh count, after which MakeItem redraws the slots from that list. Buying reads the
 * slot's list index, checks the coin balance, confirms with the player, then applies the reply's
 * cost and item updates. When normal refreshes run out, the timer stops and the label shows VIP
 * refreshes left instead.
 */
using UnityEngine;
using Nettention.Proud;

public class MahonTradeShop : UIBase.MainPanel
{
    TradeShopType SHOP_TYPE = TradeShopType.MAHON_TRADE_SHOP;

    [SerializeField]
    private int _iSelectedExShopItemIdx;
    /// <summary>
    /// Table id taken from the selected list entry; OnClickEvent uses it to look up the shop row
    /// for the confirmation amount.
    /// </summary>
    private int _iSeletedExShopItemTblId;
    private UILabel _lbRefreshTimer;
    private UILabel _lbBuyCost;
    private UISprite _spCostIcon;

    [SerializeField]
    private TradeShopSlot[] _arrSlots = new TradeShopSlot[6];
    private ShopRefreshPopup _pShopRefreshPopup;

    private ShopRefreshCostTbl _pShopRFCostTbl;
    /// <summary>
    /// Set by CheckPossibleRefresh from the cost row and the server's used-refresh count; the
    /// normal and VIP fields below are split from this total.
    /// </summary>
    private int _iRemainRefreshTotalCnt;
    private int _iRemainRefreshNormalCnt;
    private int _iRemainRefreshVIPCnt;

    /// <summary>
    /// True while an item-list request is in flight; set in GetItemList and cleared by its reply,
    /// so the timer and reopening never stack requests.
    /// </summary>
    private bool _bRequestItemList;

    /// <summary>
    /// Guards Timer registration so reopening the panel does not register the countdown twice;
    /// cleared wherever the timer is unregistered.
    /// </summary>
    private bool _bStartTimer;
    private MoveNotice _pMoveNotice;

    protected override void onCreate()
    {
        base.onCreate();

        _lbRefreshTimer = Utils.GetGameObject(this.gameObject, "lbReflashTime").GetComponent<UILabel>();
        _lbBuyCost = Utils.GetGameObject(this.gameObject, "lbCostType1Value").GetComponent<UILabel>();
        _spCostIcon = Utils.GetGameObject(_lbBuyCost.gameObject, "spIcon").GetComponent<UISprite>();

        TradeShopSlot slot = Utils.GetGameObject(this.gameObject, "ItemGrid/Item1").GetComponent<TradeShopSlot>();
        _arrSlots[0] = slot;

        slot = Utils.GetGameObject(this.gameObject, "ItemGrid/Item2").GetComponent<TradeShopSlot>();
        _arrSlots[1] = slot;

        slot = Utils.GetGameObject(this.gameObject, "ItemGrid/Item3").GetComponent<TradeShopSlot>();
        _arrSlots[2] = slot;

        slot = Utils.GetGameObject(this.gameObject, "ItemGrid/Item4").GetComponent<TradeShopSlot>();
        _arrSlots[3] = slot;

        slot = Utils.GetGameObject(this.gameObject, "ItemGrid/Item5").GetComponent<TradeShopSlot>();
        _arrSlots[4] = slot;

        slot = Utils.GetGameObject(this.gameObject, "ItemGrid/Item6").GetComponent<TradeShopSlot>();
        _arrSlots[5] = slot;

        for (int i = 0; i < _arrSlots.Length; ++i)
        {
            GameObject goBuyBtn = Utils.GetGameObject(_arrSlots[i].gameObject, "btnBuy");
            UIEventListener.Get(goBuyBtn).onClick = OnClickEvent;
        }

        GameObject btnReflash = Utils.GetGameObject(this.gameObject, "btnReflash");
        UIEventListener.Get(btnReflash).onClick = OnClickRefresh;

        _pShopRefreshPopup = Utils.GetGameObject(this.gameObject, "ShopRefreshPopup").GetComponent<ShopRefreshPopup>();
        _pMoveNotice = Utils.GetGameObject(obj, "MoveNotice").GetComponent<MoveNotice>();
    }

    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);

        // GetShopRefreshCostTbl must run before CheckPossibleRefresh, which returns early while
        // the cost row is still null.
        UpdateCostCount();
        GetShopRefreshCostTbl();
        CheckPossibleRefresh();
        // GetItemList sets the flag, and the list reply clears it, so reopening the panel while a
        // request is pending does not send a second one.
        if (!_bRequestItemList)
        {
            GetItemList();
        }

        if (false == _bStartTimer)
        {
            Timer.PTR.Register(CountDownPerSecond, Timer.TimerType.REFRESH_MAHON_TRADE_SHOP);
            _bStartTimer = true;
        }

        PlayMoveNotice();
    }

    /// <summary>
    /// Back closes the buy question or the refresh popup first and consumes the press; only when
    /// neither is open does it stop the countdown and let the panel close.
    /// </summary>
    public override bool onBackPressed()
    {
        if (LobbyUIController.Inst.GetBuyQuestionActiveState())
        {
            LobbyUIController.Inst.CloseBuyQuestion();
            return true;
        }

        if (Utils.isOpen(_pShopRefreshPopup))
        {
            _pShopRefreshPopup.Hide();
            return true;
        }

        Timer.PTR.Unregister(Timer.TimerType.REFRESH_MAHON_TRADE_SHOP);
        _bStartTimer = false;

        return base.onBackPressed();
    }

    private void PlayMoveNotice()
    {
        string text = Localize.Get("msg_notice_trade_shop_mahon");
        _pMoveNotice.SetNoticeMessege(text, 10);
    }

    private void CountDownPerSecond(int time)
    {
        // At zero the shop list is due, so a new one is fetched; the flag keeps the per-second
        // ticks from sending one request per tick while waiting.
        if (0 >= time && false == _bRequestItemList)
        {
            GetItemList();
        }

        // The value is split by 60 into two two-digit fields, e.g. 125 shows "02:05".
        int hour = time / 60;
        int sec = time % 60;
        _lbRefreshTimer.text = string.Format("{0:00}:{1:00}", hour, sec);
    }

    /// <summary>
    /// Replaces the countdown text with "VIP: remaining/total", e.g. "VIP: 1/2"; used once normal
    /// refreshes are gone and the timer is stopped.
    /// </summary>
    private void PrintRemainVIPRefreshCount()
    {
        int iRemainCount = _iRemainRefreshVIPCnt;
        int iTotalVIPCount = _pShopRFCostTbl.iRefresh_Vip;
        _lbRefreshTimer.text = string.Format("VIP: {0}/{1}", iRemainCount, iTotalVIPCount);
    }
    #region Server func.

    /// <summary>
    /// 상점 리스트 갱신 요청
    /// </summary>
    private void GetItemList()
    {
        _bRequestItemList = true;

        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Exshop_RequestMahonGetList(_cbGetItemList);
    }

    /// <summary>
    /// 정상적으로 상점 리스트 각신
    /// </summary>
    private void _cbGetItemList(int Result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("_cbGetItemList result : " + Result);
        LobbyUIController.Inst.mLoading.hide();

        // On failure the flag is cleared so the timer or a reopen can try again, and the server
        // error code name is used as the localisation key.
        if (Result != (int)eSE_TYPE.eSE_OK)
        {
            _bRequestItemList = false;
            string msg = Localize.Get(((eSE_TYPE)Result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);  
            return;
        }

        // Parse first so the refresh count is current before CheckPossibleRefresh recomputes the
        // split and MakeItem redraws from the new list.
        _ParseShopItemPacket(packet);
        CheckPossibleRefresh();
        MakeItem();
        _bRequestItemList = false;

        // With no normal refreshes left the countdown is stopped and the label switches to the VIP
        // count.
        if (0 >= _iRemainRefreshNormalCnt)
        {
            Timer.PTR.Unregister(Timer.TimerType.REFRESH_MAHON_TRADE_SHOP);
            _bStartTimer = false;
            PrintRemainVIPRefreshCount();
        }
    }

    /// <summary>
    /// 상점 갱신 결과 패키지 구문 분석
    /// </summary>
    private void _ParseShopItemPacket(ByteArray packet)
    {
        // Item-list reply layout: a byte of refreshes used, the seconds until the next refresh
        // written straight into Timer, then one NetShopInfo holding six slots.
        Message pMessage = new Message(packet);
        byte Count;
        pMessage.Read(out Count);
        InfoMgr.PTR._pTradeShopCount.iMahonRFCount = Count;

        pMessage.Read(out Timer.PTR._iRefreshTimerMahonTradeShop);
        // Cleared before AddItemList so the list holds exactly the six new entries and indexes 0
        // to 5 match the slots.
        InfoMgr.PTR._lsMahonTradeShopItem.Clear();

        NetShopInfo ShopInfo = new NetShopInfo();
        Epic.Marshaler.Read(pMessage, out ShopInfo);
        AddItemList(ShopInfo);
    }

    private void AddItemList(NetShopInfo ShopInfo)
    {
        // Each entry is (shop table id, contents id, bought flag); MakeItem and OnClickEvent read
        // i1 as the table id, OnClickEvent reads i2 as the item id, and i3 == 1 marks the slot as
        // sold.
        InfoMgr.PTR._lsMahonTradeShopItem.Add(new I3(ShopInfo._iShopTblID1, ShopInfo._ContentsID1, (int)ShopInfo._byIsBought1));
        InfoMgr.PTR._lsMahonTradeShopItem.Add(new I3(ShopInfo._iShopTblID2, ShopInfo._ContentsID2, (int)ShopInfo._byIsBought2));
        InfoMgr.PTR._lsMahonTradeShopItem.Add(new I3(ShopInfo._iShopTblID3, ShopInfo._ContentsID3, (int)ShopInfo._byIsBought3));
        InfoMgr.PTR._lsMahonTradeShopItem.Add(new I3(ShopInfo._iShopTblID4, ShopInfo._ContentsID4, (int)ShopInfo._byIsBought4));
        InfoMgr.PTR._lsMahonTradeShopItem.Add(new I3(ShopInfo._iShopTblID5, ShopInfo._ContentsID5, (int)ShopInfo._byIsBought5));
        InfoMgr.PTR._lsMahonTradeShopItem.Add(new I3(ShopInfo._iShopTblID6, ShopInfo._ContentsID6, (int)ShopInfo._byIsBought6));
    }
    #endregion

    /// <summary>
    /// Rebuilds every slot from the shared list; a table id with no shop row leaves that slot as it
    /// was. Each slot stores its index so a buy click can find its list entry.
    /// </summary>
    private void MakeItem()
    {
        for (int i = 0; i < _arrSlots.Length; i++)
        {
            int iTblId = InfoMgr.PTR._lsMahonTradeShopItem[i].i1;
            SoulExchangeShopTbl pShopTbl = SoulExchangeShopTblMgr.PTR.Find(iTblId);
            if (null == pShopTbl)
              continue;

            _arrSlots[i].SetItemPieceSet(pShopTbl.iitem_id, pShopTbl.iamount);
            _arrSlots[i].SetDeapth(6);
            _arrSlots[i]._iServerIdx = i;

            int iPrice = (int)pShopTbl.iprice;
            _arrSlots[i].SetPriceSet(TradeShopSlot.PRICE_TYPE.MAHON, iPrice);

            // 이미 구매했는지 확인
            if (1 == InfoMgr.PTR._lsMahonTradeShopItem[i].i3)
                _arrSlots[i].LockedItem();
            else
                _arrSlots[i].OpenedItem();
        }
    }

    /// <summary>
    /// 구매버튼 클릭 이벤트
    /// </summary>
    private void OnClickEvent(GameObject btn)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        // Stops before anything else when there is no free inventory space for one item.
        bool bMakeInven = InfoMgr.PTR.CheckiAvailableInventoryCount(1);
        if (false == bMakeInven)
            return;

        // The buy button is a child of the slot, so the slot component is read from its parent.
        Transform trPrt = btn.transform.parent;
        TradeShopSlot pTrSlot = trPrt.GetComponent<TradeShopSlot>();
        if (null == pTrSlot)
            return;

        _iSelectedExShopItemIdx = pTrSlot._iServerIdx;
        _iSeletedExShopItemTblId = InfoMgr.PTR._lsMahonTradeShopItem[_iSelectedExShopItemIdx].i1;

        // One-based position of the chosen slot, e.g. slot 0 gives 1, handed to the buy question
        // together with the BuyItem callback.
        int iInvenIndex = _iSelectedExShopItemIdx + 1;
        bool bEnoughCost = CheckEnoughCost(_iSelectedExShopItemIdx);
        if (false == bEnoughCost)
        {
            string text = Localize.Get("msg_cant_buy");
            string text2 = Localize.Get("msg_not_enough_cost");
            string strMsg = string.Format("{0}\n{1}", text, text2);
            LobbyUIController.Inst.showMsgWithBtn(strMsg, null);
            return;
        }

        int iItemId = InfoMgr.PTR._lsMahonTradeShopItem[_iSelectedExShopItemIdx].i2;
        SoulExchangeShopTbl pSETbl = SoulExchangeShopTblMgr.PTR.Find(_iSeletedExShopItemTblId);
        if (null == pSETbl)
            return;
        
        int iCount = pSETbl.iamount;
        LobbyUIController.Inst.ShowBuyQuestionNew(iItemId, iCount, iInvenIndex, BuyItem, null);
    }

    /// <summary>
    /// 구매
    /// </summary>
    private void BuyItem(int itemIdx)
    {
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Exshop_RequestMahonChange(itemIdx, _cbBuyItem);
    }

    /// <summary>
    /// 구매 결과
    /// </summary>
    private void _cbBuyItem(int Result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("_CbTreasureResult result : " + Result);
        LobbyUIController.Inst.mLoading.hide();

        if (Result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)Result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        // Buy reply layout: cost type and its payload, read by UpdateTradeCost, then the bought
        // ItemInfo.
        Message pMessage = new Message(packet);

        /*************구매재화**************/
        int eCostType;
        pMessage.Read(out eCostType);
        UpdateTradeCost(pMessage, eCostType);
        /********************************/

        /***********구매완료아이템************/
        ItemInfo ItemData;
        Epic.Marshaler.Read(pMessage, out ItemData);
        int iBaseAmount;
        // Gives the amount gained rather than the new total, so the reward popup shows what this
        // purchase added.
        CheckHavingItem(ItemData, out iBaseAmount);
        LobbyUIController.Inst.DisplayRewardItem(ItemData.iTableID, iBaseAmount);
        /********************************/
        I3 pI3 = InfoMgr.PTR._lsMahonTradeShopItem[_iSelectedExShopItemIdx];
        if (null != pI3)
        {
            pI3.i3 = 1;
        }
        
        // The selection is reset to -1 after the reply is handled.
        _iSelectedExShopItemIdx = -1;
        MakeItem();

        UpdateCostCount();
        InfoMgr.PTR.UpdateTopbar();
    }

    /// <summary>
    /// Merges the server's item into the inventory; amount is the gain: the full count for a new
    /// item, else the new total minus the old, e.g. 3 owned and 5 reported gives 2.
    /// </summary>
    private void CheckHavingItem(ItemInfo newItem, out int amount)
    {
        if (null == newItem)
        {
            Debug.LogError("CheckHavingItem: ItemInfo is null!");
            amount = 0;
            return;
        }

        ItemInfo pItem = InfoMgr.PTR.GetItemInfoFromServerId(newItem.iServerId);
        if (null == pItem)
        {
            amount = newItem.iCount;
            InfoMgr.PTR.AddItemInfo(newItem);
            InfoMgr.PTR.AddNewItemInfo(newItem);
        }
        else
        {
            amount = newItem.iCount - pItem.iCount;
            pItem.iCount = newItem.iCount;

            InfoMgr.PTR.AddNewItemInfo(newItem);
        }
    }

    /// <summary>
    /// Shows the coin count and moves the icon to sit against the label, so it follows the text as
    /// the number's width changes.
    /// </summary>
    private void UpdateCostCount()
    {
        int iMahonCoinCount = TempUtils.GetItemCnt((int)eITEM_TYPE.MAHON_GOLD_DOT_10);
        _lbBuyCost.text = string.Format("{0}", iMahonCoinCount);

        Vector3 pv = ObjectUtils.GetTextForwardPositionAnchorRight(_spCostIcon, _lbBuyCost);
        _spCostIcon.transform.localPosition = pv;
    }

    private void OnClickRefresh(GameObject go)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        int iRefCnt = InfoMgr.PTR._pTradeShopCount.iMahonRFCount;
        // The popup receives the used refresh count and calls RefreshItemList when the player
        // confirms.
        _pShopRefreshPopup.Show(SHOP_TYPE, iRefCnt, RefreshItemList);
    }

    /// <summary>
    /// Refresh 실행
    /// </summary>
    private void RefreshItemList()
    {
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Exshop_RequestRefreshListMahon_CASH(_cbRefreshItemList);
    }

    /// <summary>
    /// Refresh 결과
    /// </summary>
    private void _cbRefreshItemList(int Result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("_cbRefreshItemList result : " + Result);
        LobbyUIController.Inst.mLoading.hide();

        if (Result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)Result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        _ParseRefreshShopItemPacket(packet);
        CheckPossibleRefresh();
        MakeItem();

        InfoMgr.PTR.UpdateTopbar();  // Cash

        if (0 >= _iRemainRefreshNormalCnt)
        {
            Timer.PTR.Unregister(Timer.TimerType.REFRESH_MAHON_TRADE_SHOP);
            _bStartTimer = false;
            PrintRemainVIPRefreshCount();
        }
    }

    /// <summary>
    /// Refresh reply layout: cost type and its payload first, then the same used count, timer
    /// seconds and six-slot NetShopInfo as the item-list reply.
    /// </summary>
    private void _ParseRefreshShopItemPacket(ByteArray packet)
    {
        Message pMessage = new Message(packet);

        /*************구매재화**************/
        int eCostType;
        pMessage.Read(out eCostType);
        UpdateTradeCost(pMessage, eCostType);
        /**********************************/

        byte Count;
        pMessage.Read(out Count);
        InfoMgr.PTR._pTradeShopCount.iMahonRFCount = Count;        
        pMessage.Read(out Timer.PTR._iRefreshTimerMahonTradeShop);
        InfoMgr.PTR._lsMahonTradeShopItem.Clear();

        NetShopInfo ShopInfo = new NetShopInfo();
        Epic.Marshaler.Read(pMessage, out ShopInfo);
        AddItemList(ShopInfo);
    }

    /// <summary>
    /// Picks the first row matching this shop type and the player's VIP level; with no match the
    /// field keeps its earlier value.
    /// </summary>
    private void GetShopRefreshCostTbl()
    {
        foreach (ShopRefreshCostTbl pCostTbl in ShopRefreshCostTblMgr.PTR.LISTS.Values)
        {
            if (pCostTbl.iShop_Type == (int)SHOP_TYPE && pCostTbl.iGrade_Vip == InfoMgr.PTR._VIPInfo._byVIPLv)
            {
                _pShopRFCostTbl = pCostTbl;
                return;
            }
        }
    }

    /// <summary>
    /// Normal refreshes are counted as used first. E.g. 3 normal and 2 VIP with 1 used leaves 4,
    /// split as 2 normal and 2 VIP; with 4 used, 1 remains, so VIP is 1 and normal 0.
    /// </summary>
    private void CheckPossibleRefresh()
    {
        if (null == _pShopRFCostTbl)
            return;

        int iTotalCount = _pShopRFCostTbl.iRefresh_Normal + _pShopRFCostTbl.iRefresh_Vip;
        _iRemainRefreshTotalCnt = iTotalCount - InfoMgr.PTR._pTradeShopCount.iMahonRFCount;

        if (_iRemainRefreshTotalCnt >= _pShopRFCostTbl.iRefresh_Vip)
        {
            _iRemainRefreshVIPCnt = _pShopRFCostTbl.iRefresh_Vip;
            _iRemainRefreshNormalCnt = _iRemainRefreshTotalCnt - _pShopRFCostTbl.iRefresh_Vip;
        }
        else
        {
            _iRemainRefreshVIPCnt = _iRemainRefreshTotalCnt;
            _iRemainRefreshNormalCnt = 0;
        }
    }

    /// <summary>
    /// CostType, Value 읽어서 InfoMgr 값 갱신
    /// </summary>
    /// <param name="cPacket"></param>
    /// <param name="iCostTy"></param>
    private void UpdateTradeCost(Message cPacket, int iCostTy)
    {
        // Gold and Ruby read a new balance into the account, PVPPoint reads nothing, and any other
        // type reads an item server id and its new count.
        switch ((eCOST_TYPE)iCostTy)
        {
            case eCOST_TYPE.Gold:
                Marshaler.Read(cPacket, out InfoMgr.PTR._kAccountInfo.iGold);
                break;

            case eCOST_TYPE.Ruby:
                Marshaler.Read(cPacket, out InfoMgr.PTR._kAccountInfo.iCash);
                break;

            case eCOST_TYPE.PVPPoint:
                break;

            default:
                {
                    int iServerId = 0;
                    int iAmount = 0;
                    Marshaler.Read(cPacket, out iServerId);
                    Marshaler.Read(cPacket, out iAmount);
                    UpdateItemAmount(iServerId, iAmount);
                }
                break;
        }
        InfoMgr.PTR.UpdateTopbar();
    }

    private void UpdateItemAmount(int serverId, int amount)
    {
        ItemInfo item = InfoMgr.PTR.GetItemInfoFromServerId(serverId);
        if (null == item)
        {
            return;
        }

        // The amount is the item's new total, not a change, so zero or less takes the item out of
        // the inventory.
        if (0 >= amount)
        {
            InfoMgr.PTR.RemoveItemInfoFromServerId(serverId);
        }

        item.iCount = amount;
    }

    /// <summary>
    /// Compares the slot's price with the owned count of the coin item; an unknown table id or no
    /// coin item in the inventory means the buy is refused.
    /// </summary>
    private bool CheckEnoughCost(int index)
    {
        int iTblId = InfoMgr.PTR._lsMahonTradeShopItem[index].i1;
        SoulExchangeShopTbl pShopTbl = SoulExchangeShopTblMgr.PTR.Find(iTblId);
        if (null == pShopTbl)
        {
            return false;
        }
        int iPrice = (int)pShopTbl.iprice;

        int iOwnCount = 0;
        ItemInfo pCostItem = InfoMgr.PTR.GetItemInfoFromItemId((int)eITEM_TYPE.MAHON_GOLD_DOT_10);
        if (null != pCostItem)
            iOwnCount = pCostItem.iCount;

        if (iPrice <= iOwnCount)
        {
            return true;
        }

        return false;
    }
}
