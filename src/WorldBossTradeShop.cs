/*
 * Runs the world boss exchange shop, whose six slots show items or mercenaries bought with world
 * boss items. Server requests fetch the list, and their callbacks parse each reply into
 * InfoMgr._lsWorldBossTradeShopItem and redraw the slots with MakeItem. onTopRegistered reads the
 * item count, picks the refresh cost table for the VIP level, requests the list unless one is
 * pending, and starts the per-second refresh countdown once. Buying goes through a cost check, a
 * question box and a server request; refreshing goes through ShopRefreshPopup and a cash request.
 * _bRequestItemList and _bStartTimer keep a request or a timer registration from being issued
 * twice.
 */
using UnityEngine;
using Nettention.Proud;

public class WorldBossTradeShop : UIBase.MainPanel
{
    /// <summary>
    /// Index into _lsWorldBossTradeShopItem of the slot being bought; set on click, read when the
    /// purchase reply arrives, then reset to -1.
    /// </summary>
    [SerializeField]
    int _iSelectedExShopItemIdx = 0;
    int _iSeletedExShopItemTblId = 0;

    /// <summary>
    /// Six slots whose positions match the six entries built by AddItemList, so slot i shows list
    /// entry i.
    /// </summary>
    [SerializeField]
    TradeShopSlot[] _arrSlots = new TradeShopSlot[6];

    private UILabel _lbRefreshCount;
    private UILabel _lbRefreshTimer;
    private UILabel _lbBuyCost;
    private UISprite _spCostIcon;
    private ShopRefreshPopup _pShopRefreshPopup;

    private ShopRefreshCostTbl _pShopRFCostTbl = null;

    /// <summary>
    /// Refreshes left today, split by CheckPossibleRefresh into normal and VIP counts.
    /// </summary>
    private int _iRemainRefreshTotalCnt = 0;
    private int _iRemainRefreshNormalCnt = 0;
    private int _iRemainRefreshVIPCnt = 0;

    /// <summary>
    /// True while a list request is in flight, so neither onTopRegistered nor the countdown sends a
    /// second one.
    /// </summary>
    private bool _bRequestItemList = false;
    /// <summary>
    /// True once the countdown is registered with Timer; cleared whenever it is unregistered, so
    /// the next onTopRegistered registers it again.
    /// </summary>
    private bool _bStartTimer = false;

    private MoveNotice _pMoveNotice;

    TradeShopType SHOP_TYPE = TradeShopType.WORLD_BOSS_TRADE_SHOP;


    protected override void onCreate()
	{
        base.onCreate();

        _lbRefreshCount = Utils.GetGameObject(gameObject, "lbReflashCountValue").GetComponent<UILabel>();
        _lbRefreshTimer = Utils.GetGameObject(gameObject, "lbReflashTime").GetComponent<UILabel>();

        _lbBuyCost = Utils.GetGameObject(gameObject, "lbCostType1Value").GetComponent<UILabel>();

        // The icon is a child of the cost label and is moved next to its text in UpdateCostCount.
        _spCostIcon = Utils.GetGameObject(_lbBuyCost.gameObject, "spIcon").GetComponent<UISprite>();
		{
			// Slots 에 UI 받아옴
			TradeShopSlot pMercSlot1 = Utils.GetGameObject(gameObject, "ItemGrid/Item1").GetComponent<TradeShopSlot>();
            _arrSlots[0] = pMercSlot1;
				
			TradeShopSlot pMercSlot2 = Utils.GetGameObject(gameObject, "ItemGrid/Item2").GetComponent<TradeShopSlot>();
            _arrSlots[1] = pMercSlot2;

			TradeShopSlot pMercSlot3 = Utils.GetGameObject(gameObject, "ItemGrid/Item3").GetComponent<TradeShopSlot>();
            _arrSlots[2] = pMercSlot3;

			TradeShopSlot pMercSlot4 = Utils.GetGameObject(gameObject, "ItemGrid/Item4").GetComponent<TradeShopSlot>();
            _arrSlots[3] = pMercSlot4;

			TradeShopSlot pMercSlot5 = Utils.GetGameObject(gameObject, "ItemGrid/Item5").GetComponent<TradeShopSlot>();
            _arrSlots[4] = pMercSlot5;

			TradeShopSlot pMercSlot6 = Utils.GetGameObject(gameObject, "ItemGrid/Item6").GetComponent<TradeShopSlot>();
            _arrSlots[5] = pMercSlot6;


            // 6개 슬롯 전부 루핑 돌려서 버튼처리
            for (int i = 0; i < _arrSlots.Length; ++i)
            {
                // Each slot's buy button routes to OnClickEvent, which finds the slot through the
                // button's parent.
                GameObject obj = Utils.GetGameObject(_arrSlots[i].gameObject, "btnBuy");
                UIEventListener.Get(obj).onClick = OnClickEvent;
            }
        }

        // btn 이벤트 from Unity Editor 수정하지 말 것.
        GameObject btnIns = Utils.GetGameObject(this.gameObject, "btnReflash");
		UIEventListener.Get(btnIns).onClick = OnClickRefresh;
        _pShopRefreshPopup = Utils.GetGameObject(this.gameObject, "ShopRefreshPopup").GetComponent<ShopRefreshPopup>();

        _pMoveNotice = Utils.GetGameObject(this.gameObject, "MoveNotice").GetComponent<MoveNotice>();
    }

    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);

        // Order matters: the cost table must be found before CheckPossibleRefresh can compute the
        // remaining refreshes.
        UpdateCostCount();

        GetShopRefreshCostTbl();

        CheckPossibleRefresh();

        if (_bRequestItemList == false)
            GetItemList();

        if (_bStartTimer == false)
        {
            // Registered only once per opening; CountDownPerSecond then receives the remaining
            // seconds on each tick.
            Timer.PTR.Register(CountDownPerSecond, Timer.TimerType.REFRESH_WORLDBOSS_TRADE_SHOP);
            _bStartTimer = true;
        }

        PlayMoveNotice();
    }

    public override bool onBackPressed()
    {
        // Back first closes an open buy question, then an open refresh popup, and only then leaves
        // the shop, stopping the countdown.
        if (LobbyUIController.Inst.GetBuyQuestionActiveState() == true)
        {
            LobbyUIController.Inst.CloseBuyQuestion();
            return true;
        }

        if (Utils.isOpen(this._pShopRefreshPopup) == true)
        {
            this._pShopRefreshPopup.Hide();
            return true;
        }

        Timer.PTR.Unregister(Timer.TimerType.REFRESH_WORLDBOSS_TRADE_SHOP);
        _bStartTimer = false;

        // Leaving the shop during the world boss tutorial moves the tutorial on by one step.
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.WORLDBOSS)
            TutorialMgr.PTR.TutorialNextStep();

        return base.onBackPressed();
    }

    private void PlayMoveNotice()
    {
        string sMessGeText = Localize.Get("msg_notice_trade_shop_worldboss");
        _pMoveNotice.SetNoticeMessege(sMessGeText, 10);
    }

    private void CountDownPerSecond(int time)
    {
        // When the countdown reaches zero and no request is pending, the list is fetched again;
        // the pending flag stops repeated requests on later ticks at zero.
        if (time <= 0 && _bRequestItemList == false)
        {
            // 리스트 요청하기 전에 타이머 0초 되는 순간 새로고침 최저가로 호출
            GetItemList();            
        }

        // For example, 125 seconds gives 2 and 5, shown as "02:05".
        int iMinute = time / 60;
        int iSecond = time % 60;
        _lbRefreshTimer.text = string.Format("{0:00}:{1:00}", iMinute, iSecond);
    }

    void PrintRemainVIPRefreshCount()
    {
        int iVIPCntToday = _iRemainRefreshVIPCnt;
        int iMaxVIPCntToday = _pShopRFCostTbl.iRefresh_Vip;

        // Reuses the timer label to show the remaining VIP refreshes against the table maximum
        // once normal refreshes are used up.
        _lbRefreshTimer.text = string.Format("VIP: {0}/{1}", iVIPCntToday, iMaxVIPCntToday);
    }


    void GetItemList()
    {
        _bRequestItemList = true;

        LobbyUIController.Inst.mLoading.show();

        NetworkMain.Instance.Exshop_RequestWorldbossGetList(_cbGetItemList);
    }

    void _cbGetItemList(int Result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("_cbGetItemList result : " + Result);

        LobbyUIController.Inst.mLoading.hide();

        // On failure the pending flag is cleared so a later attempt can request again, and the
        // error text is looked up by the result's enum name.
        if (Result != (int)eSE_TYPE.eSE_OK)
        {
            _bRequestItemList = false;
            string sMessage = Localize.Get("" + (eSE_TYPE)Result);
            LobbyUIController.Inst.showMsgWithBtn(sMessage);
            return;
        }
        _ParseShopItemPacket(packet);

        CheckPossibleRefresh();

        MakeItem();

        _bRequestItemList = false;

        // With no normal refreshes left, the countdown stops and the timer label switches to the
        // VIP count.
        if (_iRemainRefreshNormalCnt <= 0)
        { // 오늘 할 수 있는 횟수 다 했음

            Timer.PTR.Unregister(Timer.TimerType.REFRESH_WORLDBOSS_TRADE_SHOP);
            _bStartTimer = false;

            PrintRemainVIPRefreshCount();
        }
    }

    void _ParseShopItemPacket(ByteArray packet)
    {
        // Fields are read in the order the server writes them: the refresh count as a byte, the
        // countdown seconds straight into Timer, then the six-item shop info.
        Message cPacket = new Nettention.Proud.Message(packet);
        byte iRefreshCount;
        cPacket.Read(out iRefreshCount);
        InfoMgr.PTR._pTradeShopCount.iWorldBossRFCount = iRefreshCount;

        cPacket.Read(out Timer.PTR._iRefreshTimerWorldBossTradeShop);

        // Cleared before AddItemList so the list holds exactly the six entries of this reply.
        InfoMgr.PTR._lsWorldBossTradeShopItem.Clear();

		NetShopInfo cShopInfo;
		Epic.Marshaler.Read(cPacket, out cShopInfo);

        AddItemList(cShopInfo);
    }

    void AddItemList(NetShopInfo ShopInfo)
    {
        // Each I3 holds the shop table id (i1), the contents id (i2) and the bought flag (i3), in
        // slot order 1 to 6.
        InfoMgr.PTR._lsWorldBossTradeShopItem.Add(
            new I3(ShopInfo._iShopTblID1, ShopInfo._ContentsID1, ShopInfo._byIsBought1));
        InfoMgr.PTR._lsWorldBossTradeShopItem.Add(
            new I3(ShopInfo._iShopTblID2, ShopInfo._ContentsID2, ShopInfo._byIsBought2));
        InfoMgr.PTR._lsWorldBossTradeShopItem.Add(
            new I3(ShopInfo._iShopTblID3, ShopInfo._ContentsID3, ShopInfo._byIsBought3));
        InfoMgr.PTR._lsWorldBossTradeShopItem.Add(
            new I3(ShopInfo._iShopTblID4, ShopInfo._ContentsID4, ShopInfo._byIsBought4));
        InfoMgr.PTR._lsWorldBossTradeShopItem.Add(
            new I3(ShopInfo._iShopTblID5, ShopInfo._ContentsID5, ShopInfo._byIsBought5));
        InfoMgr.PTR._lsWorldBossTradeShopItem.Add(
            new I3(ShopInfo._iShopTblID6, ShopInfo._ContentsID6, ShopInfo._byIsBought6));
    }

    void MakeItem()
    {
        // Reads list entry i for each of the six slots, so the list must already hold six entries.
        for (int i = 0; i < _arrSlots.Length; ++i)
        {
            int iShopTblId = InfoMgr.PTR._lsWorldBossTradeShopItem[i].i1;
            WorldBossExchangeShopTbl shopTbl = WorldBossExchangeShopTblMgr.PTR.Find(iShopTblId); // 샵에 나와있는 애들 
            // A slot whose table row is missing is skipped and keeps whatever it showed before.
            if (shopTbl == null)
                continue;

            int iContentId = InfoMgr.PTR._lsWorldBossTradeShopItem[i].i2;

            // itype 0 shows an item and 1 a mercenary; other values leave the slot content
            // unchanged but still set its price and lock state.
            switch (shopTbl.itype)
            {
                case 0:
                    _arrSlots[i].SetItemSet(iContentId);
                    break;
                case 1:
                    _arrSlots[i].SetMercenarySet(iContentId);
                    break;
            }
            _arrSlots[i].SetDeapth(6);
            // Stores the list index in the slot so OnClickEvent can map a clicked button back to
            // its entry.
            _arrSlots[i]._iServerIdx = i;

            int iPrice = shopTbl.iprice_1;
            _arrSlots[i].SetPriceSet(TradeShopSlot.PRICE_TYPE.WORLDBOSS, iPrice);
            

            // A bought flag of 1 locks the slot; any other value leaves it open.
            if (InfoMgr.PTR._lsWorldBossTradeShopItem[i].i3 == 1)
            {
                _arrSlots[i].LockedItem();
            }
            else
            {
                _arrSlots[i].OpenedItem();
            }
        }
    }


    void OnClickEvent(GameObject btn)
    {
        // A purchase needs at least one free inventory slot; otherwise the click is dropped here.
        bool bInvenCount = InfoMgr.PTR.CheckiAvailableInventoryCount(1);
        if (bInvenCount == false)
            return;

        Transform tParent = btn.transform.parent;

        TradeShopSlot ly = tParent.GetComponent<TradeShopSlot>();
        if (ly == null)
            return;
        	
		_iSelectedExShopItemIdx = ly._iServerIdx;
        _iSeletedExShopItemTblId = InfoMgr.PTR._lsWorldBossTradeShopItem[_iSelectedExShopItemIdx].i1;

        // 구매가 가능한지 비교해보고 가능하면 창을 띄운다. 불가능하면 메세지 창을 띄운다.
        int idx = _iSelectedExShopItemIdx + 1;

        bool bEnughCost = CheckEnoughCost(_iSelectedExShopItemIdx);
        if (bEnughCost == false)
        {
            string sNoticeMessage = Localize.Get("msg_cant_buy");
            string sMessage = Localize.Get("msg_not_enough_cost");
            sMessage = sNoticeMessage + "\n" + sMessage;

            LobbyUIController.Inst.showMsgWithBtn(sMessage);
            return;
        }

        int iContentsID = InfoMgr.PTR._lsWorldBossTradeShopItem[_iSelectedExShopItemIdx].i2;
        WorldBossExchangeShopTbl shopTbl = WorldBossExchangeShopTblMgr.PTR.Find(_iSeletedExShopItemTblId);
        // The table type picks the item or the mercenary question box, matching how MakeItem
        // displays the slot.
        switch (shopTbl.itype)
        {
            case 0:
                LobbyUIController.Inst.ShowBuyQuestionNew(iContentsID, idx, BuyItem);
                break;
            case 1:
                LobbyUIController.Inst.ShowBuyMercenaryQuestionBox(iContentsID, idx, BuyItem);
                break;
        }

    }

    private void BuyItem(int itemIdx)
    {
        LobbyUIController.Inst.mLoading.show();

        NetworkMain.Instance.Exshop_RequestWorldbossChange(itemIdx, _cbBuyItem);
    }

    void _cbBuyItem(int Result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("_CbTreasureResult result : " + Result);
        LobbyUIController.Inst.mLoading.hide();

        if (Result != (int)eSE_TYPE.eSE_OK)
        {
            string sMessage = Localize.Get("" + (eSE_TYPE)Result);
            LobbyUIController.Inst.showMsgWithBtn(sMessage);
            return;
        }

        SoundSpeaker.Inst.Play("Sound/UI/sound_buy_item");

        // The reply starts with two cost entries, each a type followed by data whose shape depends
        // on that type, then the contents type and its payload.
        Message cPacket = new Message(packet);
        int iCostTy;
        cPacket.Read(out iCostTy);
        UpdateTradeCost(cPacket, iCostTy);
        cPacket.Read(out iCostTy);
        UpdateTradeCost(cPacket, iCostTy);
        

        int TradeTy;
        cPacket.Read(out TradeTy);

        switch((eCONTENTS_TYPE)TradeTy)
        {
            case eCONTENTS_TYPE.ITEM:
                ItemInfo Item_info;
                Epic.Marshaler.Read(cPacket, out Item_info);
                int iAmount;
                CheckHavingItem(Item_info, out iAmount);

                LobbyUIController.Inst.DisplayRewardItem(Item_info.iTableID, iAmount);
                break;
            case eCONTENTS_TYPE.MERCENARY:
                {
                    int Type;
                    cPacket.Read(out Type);
                    // Type 1 carries a table id and two item records; both are merged into the
                    // inventory and the second is shown as the reward. Type 2 carries a new
                    // mercenary, which is added and shown.
                    if (Type == 1)
                    {
                        int iTableID;
                        cPacket.Read(out iTableID);
                        MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(iTableID);
                        // An unknown mercenary table or a null record ends the handler early,
                        // which skips marking the slot bought and updating the cost label below.
                        if (tbl == null)
                        {
                            Debug.LogError("MercenarySummon: MercenaryTbl is null!");
                            return;
                        }

                        ItemInfo itemInfo;
                        Epic.Marshaler.Read(cPacket, out itemInfo);
                        if (itemInfo == null)
                            return;
                        CheckHavingItem(itemInfo, out iAmount);

                        ItemInfo itemInfo2;
                        Epic.Marshaler.Read(cPacket, out itemInfo2);
                        if (itemInfo2 == null)
                            return;
                        CheckHavingItem(itemInfo2, out iAmount);

                        LobbyUIController.Inst.DisplayRewardItem(itemInfo2.iTableID, iAmount);
                    }
                    else if (Type == 2)
                    {
                        MercenaryInfo pMercInfo;
                        Epic.Marshaler.Read(cPacket, out pMercInfo);

                        MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(pMercInfo.iTableId);
                        if (tbl == null)
                            return;

                        InfoMgr.PTR.AddMercenaryInfo(pMercInfo);

                        // 나왔다는 UI 같은거 생성
                        LobbyUIController.Inst.DisplayRewardItem(pMercInfo);
                    }
                }
                break;
        }

        // The purchased entry is marked bought and the slots are redrawn, which locks that slot.
        I3 iResult = InfoMgr.PTR._lsWorldBossTradeShopItem[_iSelectedExShopItemIdx];
        if (iResult != null)
        {
            iResult.i3 = 1;
        }
        _iSelectedExShopItemIdx = -1;

        MakeItem();

        UpdateCostCount();
        InfoMgr.PTR.UpdateTopbar();
    }

    void CheckHavingItem(ItemInfo newItem, out int amount)
    {
        // Returns in amount how many were gained. A new server id adds the record and reports its
        // full count; a known one reports the difference, e.g. holding 3 with a reply of 5 gives 2
        // and sets the count to 5.
        if (newItem == null)
        {
            Debug.LogError("CheckHavingItem: ItemInfo is null!");
            amount = 0;
            return;
        }

        ItemInfo gainedItem = InfoMgr.PTR.GetItemInfoFromServerId(newItem.iServerId);
        if (gainedItem == null)
        {
            amount = newItem.iCount;
            InfoMgr.PTR.AddItemInfo(newItem);
            InfoMgr.PTR.AddNewItemInfo(newItem);
        }
        else
        {
            amount = newItem.iCount - gainedItem.iCount;
            gainedItem.iCount = newItem.iCount;
            InfoMgr.PTR.AddNewItemInfo(newItem);
        }
    }

    void UpdateCostCount()
    {
        // A world boss amount of 0 from the trade-shop cost falls back to the inventory count; a
        // nonzero amount is written into the inventory record instead.
        int itemCount = InfoMgr.PTR._pTradeShopCost.iWorldBossTokenAmount;
        if (itemCount == 0)
            itemCount = TempUtils.GetItemCnt((int)eITEM.WORLDBOSS);
        else
            InfoMgr.PTR.GetItemInfoFromItemId((int)eITEM.WORLDBOSS).iCount = itemCount;

        _lbBuyCost.text = string.Format("{0}", itemCount);

        // Places the icon just before the right-anchored label text so it follows the width of the
        // number.
        Vector3 forward = ObjectUtils.GetTextForwardPositionAnchorRight(_spCostIcon, _lbBuyCost);
        _spCostIcon.transform.localPosition = forward;
    }


    #region 새로고침
    /////////////////////////////////////// 새로고침 버튼 클릭
    void OnClickRefresh(GameObject go)
    {
        // The popup gets today's refresh count and calls RefreshItemList if the player confirms.
        int iRefreshCountToday = InfoMgr.PTR._pTradeShopCount.iWorldBossRFCount;
        _pShopRefreshPopup.Show(SHOP_TYPE, iRefreshCountToday, RefreshItemList);
    }


    void RefreshItemList()
    {
        LobbyUIController.Inst.mLoading.show();

        NetworkMain.Instance.Exshop_RequestWorldbossRefreshList_CASH(_cbRefreshItemList);
    }

    void _cbRefreshItemList(int Result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("_cbRefreshItemList result : " + Result);

        LobbyUIController.Inst.mLoading.hide();

        if (Result != (int)eSE_TYPE.eSE_OK)
        {
            string sMessage = Localize.Get("" + (eSE_TYPE)Result);
            LobbyUIController.Inst.showMsgWithBtn(sMessage);
            return;
        }
        _ParseRefreshShopItemPacket(packet);

        CheckPossibleRefresh();
        MakeItem();

        InfoMgr.PTR.UpdateTopbar();

        if (_iRemainRefreshNormalCnt <= 0)
        { // 오늘 할 수 있는 횟수 다 했음

            Timer.PTR.Unregister(Timer.TimerType.REFRESH_WORLDBOSS_TRADE_SHOP);
            _bStartTimer = false;

            PrintRemainVIPRefreshCount();
        }
    }

    void _ParseRefreshShopItemPacket(ByteArray packet)
    {
        // Same layout as the list reply, but with one leading cost entry for what the refresh
        // spent.
        Message P = new Message(packet);

        int iCostTy;
        P.Read(out iCostTy);
        UpdateTradeCost(P, iCostTy);

        byte iRefreshCount;
        P.Read(out iRefreshCount);
        InfoMgr.PTR._pTradeShopCount.iWorldBossRFCount = iRefreshCount;

        P.Read(out Timer.PTR._iRefreshTimerWorldBossTradeShop);

        InfoMgr.PTR._lsWorldBossTradeShopItem.Clear();

		NetShopInfo cShopInfo;
		Epic.Marshaler.Read(P, out cShopInfo);

        AddItemList(cShopInfo);
    }
    #endregion


    #region 새로고침 판단
    void GetShopRefreshCostTbl()
    {
        // Takes the first table for this shop type at the player's VIP level; if none matches, the
        // previously found table stays in place.
        foreach (ShopRefreshCostTbl tbl in ShopRefreshCostTblMgr.PTR.LISTS.Values)
        {
            if (tbl.iShop_Type != (int)SHOP_TYPE)
                continue;

            if (tbl.iGrade_Vip != InfoMgr.PTR._VIPInfo._byVIPLv)
                continue;

            _pShopRFCostTbl = tbl;
            break;
        }
    }

    void CheckPossibleRefresh()
    {
        // Without a cost table, the remaining counts keep their previous values.
        if (_pShopRFCostTbl == null)
            return;

        // For example, with 3 normal, 2 VIP and 1 used, 4 are left, split as 2 VIP and 2 normal.
        // With 4 used, 1 is left, all VIP and 0 normal, so VIP refreshes count as the last ones
        // used.
        int iRefreshMax = _pShopRFCostTbl.iRefresh_Normal + _pShopRFCostTbl.iRefresh_Vip;
        this._iRemainRefreshTotalCnt = iRefreshMax - InfoMgr.PTR._pTradeShopCount.iWorldBossRFCount;
        if (_iRemainRefreshTotalCnt >= _pShopRFCostTbl.iRefresh_Vip)
        {
            this._iRemainRefreshVIPCnt = _pShopRFCostTbl.iRefresh_Vip;
            this._iRemainRefreshNormalCnt = _iRemainRefreshTotalCnt - _pShopRFCostTbl.iRefresh_Vip;
        }
        else
        {
            _iRemainRefreshVIPCnt = _iRemainRefreshTotalCnt;
            _iRemainRefreshNormalCnt = 0;
        }
    }

    #endregion

    void UpdateTradeCost(Message cPacket, int iCostTy)
    {
        // The type decides how many fields follow. Gold and Ruby read one value into the account,
        // PVPPoint reads nothing, and any other type reads a server id and an amount for an
        // inventory item.
        switch ((eCOST_TYPE)iCostTy)
        {
            case eCOST_TYPE.Gold:
                Marshaler.Read(cPacket, out InfoMgr.PTR._kAccountInfo.iGold);
                break;
            case eCOST_TYPE.Ruby:
                Marshaler.Read(cPacket, out InfoMgr.PTR._kAccountInfo.iCash);
                break;
            case eCOST_TYPE.PVPPoint:
                {
                }
                break;

            default:
                int nServerId = 0;
                int nAmount = 0;
                Marshaler.Read(cPacket, out nServerId);
                Marshaler.Read(cPacket, out nAmount);
                UpdateItemAmount(nServerId, nAmount);
                break;
        }

        InfoMgr.PTR.UpdateTopbar();
    }

    void UpdateItemAmount(int serverId, int amount)
    {
        ItemInfo item = InfoMgr.PTR.GetItemInfoFromServerId(serverId);
        if (item == null)
            return;

        // An amount of zero or less removes the item from the inventory; unknown server ids are
        // ignored.
        if (amount <= 0)
            InfoMgr.PTR.RemoveItemInfoFromServerId(serverId);

        item.iCount = amount;
    }

    /// <summary>
    /// 구매가 가능한지 확인함.
    /// 창조의 망치, Cash
    /// </summary>
    /// <returns></returns>
    bool CheckEnoughCost(int index)
    {
        int iShopTblId = InfoMgr.PTR._lsWorldBossTradeShopItem[index].i1;

        WorldBossExchangeShopTbl pShopTbl = WorldBossExchangeShopTblMgr.PTR.Find(iShopTblId);
        if (pShopTbl == null)
            return false;

        int iCreateHammerPrice = pShopTbl.iprice_1;
        int iCashPrice = pShopTbl.iprice_2;

        int iCreateHammerAmount = 0;
        int iOnwCash = InfoMgr.PTR._kAccountInfo.iCash;

        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromItemId((int)eITEM.WORLDBOSS);
        if (itemInfo != null)
        {
            iCreateHammerAmount = itemInfo.iCount;
        }

        // Both prices must be covered: iprice_1 in world boss items and iprice_2 in cash. For
        // example, prices 10 and 0 with 12 items held passes; a missing table row fails the check.
        if (iCreateHammerPrice <= iCreateHammerAmount && iCashPrice <= iOnwCash)
        {
            return true;
        }

        return false;
    }
}
