/*
 * Runs a six-slot PVP exchange shop panel in the lobby. When it becomes the top panel it refreshes
 * the currency labels and selects the refresh-cost row for this shop type and the player's VIP
 * level. It then works out how many refreshes remain, requests the item list unless a request is
 * already pending, and starts a per-second countdown that requests the list again when it reaches
 * zero. Server replies are parsed into InfoMgr's shared list of I3 entries (table id, contents id,
 * bought flag), which MakeItem draws into the slots. Purchases and paid refreshes go through
 * popups whose callbacks apply the currency and inventory changes in the reply before redrawing.
 */
using UnityEngine;
using Nettention.Proud;


public class PVPTradeShop : UIBase.MainPanel
{
    /// <summary>
    /// Used both to pick the matching refresh-cost row and as the shop identity passed to the
    /// refresh popup.
    /// </summary>
    TradeShopType SHOP_TYPE = TradeShopType.PVP_TRADE_SHOP;

    [SerializeField]
    int _iSelectedExShopItemIdx = 0;

    /// <summary>
    /// Table id of the clicked entry, used to decide whether the item or the mercenary confirmation
    /// box is shown.
    /// </summary>
    int _iSeletedExShopItemTblId = 0;

    [SerializeField]
    TradeShopSlot[] _arrSlots = new TradeShopSlot[6];

    UIGrid              _gdItemGrid;
    UILabel             _lbRefreshTimer;
    UILabel             _lbBuyCost1;
    UILabel             _lbBuyCost2;

    UISprite            _spCostIcon1;
    UISprite            _spCostIcon2;

    ShopRefreshPopup _pShopRefreshPopup;
    ShopRefreshCostTbl _pShopRFCostTbl;
    
    /// <summary>
    /// Remaining refresh counts, all derived by CheckPossibleRefresh from the cost row and today's
    /// used count.
    /// </summary>
    int _iRemainRefreshTotalCnt;
    int _iRemainRefreshNormalCnt;
    int _iRemainRefreshVIPCnt;

    /// <summary>
    /// Set before a list request is sent and cleared in the callback on both success and failure,
    /// so the countdown cannot fire duplicate requests while one is pending.
    /// </summary>
    bool _bRequestItemList;
    /// <summary>
    /// Records whether the countdown is registered, so showing the panel again does not register it
    /// twice.
    /// </summary>
    bool _bStartTimer;

    MoveNotice _pMoveNotice;

    /// <summary>
    /// Resolves child widgets by name; each cost icon is looked up under its own label.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();

        _lbRefreshTimer = Utils.GetGameObject(gameObject, "lbReflashTime").GetComponent<UILabel>();
        _lbBuyCost1     = Utils.GetGameObject(gameObject, "lbCostType1Value").GetComponent<UILabel>();
        _lbBuyCost2     = Utils.GetGameObject(gameObject, "lbCostType2Value").GetComponent<UILabel>();

        _spCostIcon1    = Utils.GetGameObject(_lbBuyCost1.gameObject, "spIcon").GetComponent<UISprite>();
        _spCostIcon2    = Utils.GetGameObject(_lbBuyCost2.gameObject, "spIcon").GetComponent<UISprite>();
        
        
        _gdItemGrid     = Utils.GetGameObject(gameObject, "ItemGrid").GetComponent<UIGrid>();

        // Slots are named Item1, Item2 and so on, one-based, while the array is zero-based; every
        // buy button routes to OnClickEvent, which finds its slot through the button's parent.
        for (int i = 0; i < _gdItemGrid.GetChildList().Count; ++i)
        {
            string          sObj = string.Format("Item{0}", i + 1);
            TradeShopSlot   pObj = Utils.GetGameObject(_gdItemGrid.gameObject, sObj).GetComponent<TradeShopSlot>();
            _arrSlots[i] = pObj;

            GameObject btn = Utils.GetGameObject(_arrSlots[i].gameObject, "btnBuy");
            UIEventListener.Get(btn).onClick = OnClickEvent;
        }

        GameObject btnReflash = Utils.GetGameObject(gameObject, "btnReflash");
        UIEventListener.Get(btnReflash).onClick = OnClickRefresh;

        _pShopRefreshPopup = Utils.GetGameObject(gameObject, "ShopRefreshPopup").GetComponent<ShopRefreshPopup>();

        _pMoveNotice = Utils.GetGameObject(obj, "MoveNotice").GetComponent<MoveNotice>();
    }

    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);

        // The cost table must be fetched before CheckPossibleRefresh, because that method returns
        // early while the table is null.
        UpdateCostCount();

        // 상점 갱신 비용 테이블 얻기
        GetShopRefreshCostTbl();

        // 갱신 가능한 횟수 확인
        CheckPossibleRefresh();

        if (!_bRequestItemList)
        {
            GetItemList();
        }

        if (!_bStartTimer)
        {
            Timer.PTR.Register(CountDownPerSecond, Timer.TimerType.REFRESH_PVP_TRADE_SHOP);
            _bStartTimer = true;
        }

        PlayMoveNotice();
    }

    public override bool onBackPressed()
    {
        // Advances the PVP tutorial on every back press, including presses that only close an
        // overlay.
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }

        // Overlays close first, buy question before refresh popup, and returning true consumes the
        // press; only when neither is open is the countdown stopped and the panel closed by the
        // base class.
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

        Timer.PTR.Unregister(Timer.TimerType.REFRESH_PVP_TRADE_SHOP);
        _bStartTimer = false;

        return base.onBackPressed();
    }

    void PlayMoveNotice()
    {
        string msg = Localize.Get("msg_notice_trade_shop_pvp");
        _pMoveNotice.SetNoticeMessege(msg, 10);
    }

    /// <summary>
    /// Receives remaining seconds; for example 125 gives iMin 2 and iSec 5, shown as "02:05".
    /// </summary>
    void CountDownPerSecond(int time)
    {
        // At or below zero a fresh list is requested once; the pending flag blocks repeats until
        // the reply arrives.
        if (time <= 0 && !_bRequestItemList)
        {
            GetItemList();
        }

        int iMin = time / 60;
        int iSec = time % 60;

        _lbRefreshTimer.text = string.Format("{0:00}:{1:00}", iMin, iSec);
    }

    /// <summary>
    /// Reuses the timer label to show the VIP refreshes left out of the row's VIP allowance, for
    /// example "VIP: 2/3"; callers unregister the countdown first so it does not overwrite this
    /// text.
    /// </summary>
    void PrintRemainVIPRefreshCount()
    {
        int iCostCnt    = _iRemainRefreshVIPCnt;
        int iTotalCnt   = _pShopRFCostTbl.iRefresh_Vip;

        _lbRefreshTimer.text = string.Format("VIP: {0}/{1}", iCostCnt, iTotalCnt);
    }

    void GetItemList()
    {
        _bRequestItemList = true;

        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Exshop_RequestStadiumGetList(_cbGetItemList);
    }

    private void _cbGetItemList(int Result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        Networks.Log("_cbGetItemList result : " + Result);
        LobbyUIController.Inst.mLoading.hide();
        // On failure the pending flag is cleared so the countdown or the next show can retry, and
        // the error text is localized by the result enum's name.
        if (Result != (int)eSE_TYPE.eSE_OK)
        {
            _bRequestItemList = false;
            string strCloseErrorMsg = Localize.Get(((eSE_TYPE)Result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strCloseErrorMsg);
            return;
        }

        _ParseShopItemPacket(packet);

        // Refresh counts are recomputed from the count just parsed before slots are redrawn.
        CheckPossibleRefresh();

        MakeItem();

        _bRequestItemList = false;

        // With no normal refreshes left, the countdown stops and the label switches to the VIP
        // count.
        if (_iRemainRefreshNormalCnt <= 0)
        {
            Timer.PTR.Unregister(Timer.TimerType.REFRESH_PVP_TRADE_SHOP);
            _bStartTimer = false;

            PrintRemainVIPRefreshCount();
        }
    }

    /// <summary>
    /// Reads must follow the reply layout: byte refresh count, remaining seconds written straight
    /// into Timer's field, then a marshaled NetShopInfo.
    /// </summary>
    void _ParseShopItemPacket(ByteArray packet)
    {
        Message cPacket = new Message(packet);

        byte byRFCount;
        cPacket.Read(out byRFCount);
        InfoMgr.PTR._pTradeShopCount.iPvpRFCount = byRFCount;

        cPacket.Read(out Timer.PTR._iRefreshTimerPVPTradeShop);        // 새로고침까지 남은 시간

        NetShopInfo cInfo; Epic.Marshaler.Read(cPacket, out cInfo);
        AddItemList(cInfo);
    }

    /// <summary>
    /// Flattens the six numbered fields into the shared list in slot order; clearing first keeps
    /// the list at exactly six entries.
    /// </summary>
    void AddItemList(NetShopInfo ShopInfo)
    {
        InfoMgr.PTR._lsPVPTradeShopItem.Clear();
        InfoMgr.PTR._lsPVPTradeShopItem.Add(new I3(ShopInfo._iShopTblID1, ShopInfo._ContentsID1, (int)ShopInfo._byIsBought1));
        InfoMgr.PTR._lsPVPTradeShopItem.Add(new I3(ShopInfo._iShopTblID2, ShopInfo._ContentsID2, (int)ShopInfo._byIsBought2));
        InfoMgr.PTR._lsPVPTradeShopItem.Add(new I3(ShopInfo._iShopTblID3, ShopInfo._ContentsID3, (int)ShopInfo._byIsBought3));
        InfoMgr.PTR._lsPVPTradeShopItem.Add(new I3(ShopInfo._iShopTblID4, ShopInfo._ContentsID4, (int)ShopInfo._byIsBought4));
        InfoMgr.PTR._lsPVPTradeShopItem.Add(new I3(ShopInfo._iShopTblID5, ShopInfo._ContentsID5, (int)ShopInfo._byIsBought5));
        InfoMgr.PTR._lsPVPTradeShopItem.Add(new I3(ShopInfo._iShopTblID6, ShopInfo._ContentsID6, (int)ShopInfo._byIsBought6));
    }

    /// <summary>
    /// Slots whose table row is missing or whose type is neither item nor mercenary are skipped and
    /// keep whatever they showed before.
    /// </summary>
    void MakeItem()
    {
        for (int i = 0; i < _arrSlots.Length; ++i)
        {
            int index = InfoMgr.PTR._lsPVPTradeShopItem[i].i1;
            PvpExchangeShopTbl pTbl = PvpExchangeShopTblMgr.PTR.Find(index);
            if (pTbl == null) continue;

            int iContentsID = InfoMgr.PTR._lsPVPTradeShopItem[i].i2;
            if (pTbl.itype == (int)eShopItemType.Item)
            {
                _arrSlots[i].SetItemSet(iContentsID);
            }
            else if (pTbl.itype == (int)eShopItemType.Mercenary)
            {
                _arrSlots[i].SetMercenarySet(iContentsID);
            }
            else continue;

            _arrSlots[i].SetDeapth(6);
            // Stores the list position in the slot so a click can find its entry again.
            _arrSlots[i]._iServerIdx = i;

            // UI  표시
            int iPrice_PVPToken = pTbl.iprice_1;
            int iPrice_Ruby = pTbl.iprice_2;

            _arrSlots[i].SetPriceSet(TradeShopSlot.PRICE_TYPE.PVP_TOKKEN, iPrice_PVPToken,
                                     TradeShopSlot.PRICE_TYPE.RUBY, iPrice_Ruby);

            // An i3 of 1 marks the entry as already bought, so the slot is locked.
            if (InfoMgr.PTR._lsPVPTradeShopItem[i].i3 == 1) _arrSlots[i].LockedItem();
            else _arrSlots[i].OpenedItem();
        }
    }

    void OnClickEvent(GameObject btn)
    {
        // Checks inventory space before anything else; when it fails this method returns without
        // showing a message of its own.
        bool bCheckAvailableInventoryCount =
            InfoMgr.PTR.CheckiAvailableInventoryCount((int)(InvenType.INVEN_TYPE_STADIUM));
        if (false == bCheckAvailableInventoryCount)
        {
            return;
        }

        Transform parent = btn.transform.parent;
        TradeShopSlot pItemInfo = parent.GetComponent<TradeShopSlot>();

        if (pItemInfo == null) return;

        _iSelectedExShopItemIdx = pItemInfo._iServerIdx;

        _iSeletedExShopItemTblId = InfoMgr.PTR._lsPVPTradeShopItem[_iSelectedExShopItemIdx].i1;
        // Converts the zero-based position to a one-based display order, for example position 4
        // becomes 5.
        int displayOrder = (_iSelectedExShopItemIdx % 6) + 1;

        // 비용 부족시
        bool bCheckCost = CheckEnoughCost(_iSelectedExShopItemIdx);
        if (!bCheckCost)
        {
            string strError = Localize.Get("msg_cant_buy");
            string strReason = Localize.Get("msg_not_enough_cost");

            string strMsg = string.Format("{0}\n{1}", strError, strReason);
            LobbyUIController.Inst.showMsgWithBtn(strMsg);
            return;
        }

        int iContentsIdx = InfoMgr.PTR._lsPVPTradeShopItem[_iSelectedExShopItemIdx].i2;

        PvpExchangeShopTbl pTbl = PvpExchangeShopTblMgr.PTR.Find(_iSeletedExShopItemTblId);
        // The chosen popup calls BuyItem with an index when the player confirms.
        if (pTbl.itype == (int)eShopItemType.Item)
        {
            LobbyUIController.Inst.ShowBuyQuestionNew(iContentsIdx, displayOrder, BuyItem);
        }
        else if (pTbl.itype == (int)eShopItemType.Mercenary)
        {
            LobbyUIController.Inst.ShowBuyMercenaryQuestionBox(iContentsIdx, displayOrder, BuyItem);
        }
    }

    void BuyItem(int itemIdx)
    {
        LobbyUIController.Inst.mLoading.show();
        // Sends the index given by the confirmation popup unchanged.
        NetworkMain.Instance.Exshop_RequestStadiumChange(itemIdx ,_cbBuyItem);
    }

    private void _cbBuyItem(int Result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        Networks.Log("_CbTreasureResult result : " + Result);
        LobbyUIController.Inst.mLoading.hide();
        // A failed purchase leaves the list, the selection and the slots untouched.
        if (Result != (int)eSE_TYPE.eSE_OK)
        {
            string strCloseErrorMsg = Localize.Get(((eSE_TYPE)Result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strCloseErrorMsg);
            return;
        }

        SoundSpeaker.Inst.Play("Sound/UI/sound_buy_item");

        // The reply carries the spent cost and then the gained cost, each as a type followed by
        // its payload, then an object type and its data; UpdateTradeCost consumes exactly the
        // payload for each type, which keeps the following reads aligned.
        Message cPacket = new Message(packet);
        int     iCostType;

        // 비용 타입에 따라 새로운 값을 넣어 준다.
        cPacket.Read(out iCostType);        // 사용한 비용 타입
        UpdateTradeCost(cPacket, iCostType);// 사용한 비용 만큼 업데이트 해준다.

        cPacket.Read(out iCostType);        // 획득한 비용 타입
        UpdateTradeCost(cPacket, iCostType);// 획득한 비용 만큼 업데이트 해준다.

        int iObjectType;
        cPacket.Read(out iObjectType);

        switch (iObjectType)
        {
            case (int)eShopItemType.Item: //아이템
                {
                    ItemInfo cInfo; Epic.Marshaler.Read(cPacket, out cInfo);

                    // 획득 개수 검산
                    int amount = 0;
                    // The shown amount is the difference from what was already held, not the new
                    // total.
                    CheckHavingItem(cInfo, out amount);

                    LobbyUIController.Inst.DisplayRewardItem(cInfo.iTableID, amount);
                    break;
                }
            case (int)eShopItemType.Mercenary:  // 용병
                {
                    int     iMercenaryOpen;
                    cPacket.Read(out iMercenaryOpen);
                    // Value 1 carries a mercenary table id, a used card item and a gained fragment
                    // item, and only the fragment is shown as the reward; value 2 carries a full
                    // MercenaryInfo that is added to the roster.
                    if (1 == iMercenaryOpen)
                    {
                        // 소환된 용병 내역
                        int iReglMercenaryTblID;
                        cPacket.Read(out iReglMercenaryTblID);
                        MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(iReglMercenaryTblID);
                        if (tbl == null)
                        {
                            Debug.LogError("MercenarySummon: MercenaryTbl is null!");
                            // This and the null checks below return before the slot is marked
                            // bought and redrawn.
                            return;
                        }
                        
                        // 소모된 용병카드 내역
                        ItemInfo cUseItemInfo; Epic.Marshaler.Read(cPacket, out cUseItemInfo);
                        if (cUseItemInfo == null) return;

                        int iValidUseAmount;
                        CheckHavingItem(cUseItemInfo, out iValidUseAmount);

                        // 획득된 신규용병조각 내역
                        ItemInfo cGetItemInfo; Epic.Marshaler.Read(cPacket, out cGetItemInfo);
                        if (cGetItemInfo == null) return;

                        int iValidGetAmount;
                        CheckHavingItem(cGetItemInfo, out iValidGetAmount);

                        LobbyUIController.Inst.DisplayRewardItem(cGetItemInfo.iTableID, iValidGetAmount);
                    }
                    else if (2 == iMercenaryOpen) // 소환되지 않은 내역 처리
                    {
                        // 추가될 용병 내역
                        MercenaryInfo cGetMercenaryInfo; Epic.Marshaler.Read(cPacket, out cGetMercenaryInfo);
                        MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(cGetMercenaryInfo.iTableId);
                        if (tbl == null) return;

                        InfoMgr.PTR.AddMercenaryInfo(cGetMercenaryInfo);
                        LobbyUIController.Inst.DisplayRewardItem(cGetMercenaryInfo);
                    }
                    break;
                }
        }

        // 리스트 갱신 (구매헤서 잠김 처리)
        I3 refItem = InfoMgr.PTR._lsPVPTradeShopItem[_iSelectedExShopItemIdx];
        if (refItem != null)
        {
            refItem.i3 = 1;
        }

        _iSelectedExShopItemIdx = -1;

        MakeItem();
        UpdateCostCount();
        InfoMgr.PTR.UpdateTopbar();
    }

    /// <summary>
    /// A server id not yet in the inventory is added whole and reported with its full count; a
    /// known id reports the gain, for example held 3 and now 5 gives 2, and the stored count is
    /// overwritten with 5.
    /// </summary>
    void CheckHavingItem(ItemInfo newItem, out int amount)
    {
        if(newItem == null)
        {
            Debug.LogError("CheckHavingItem: ItemInfo is null!");

            amount = 0;
            return;
        }

        ItemInfo cItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(newItem.iServerId);
        if (cItemInfo == null)
        {
            amount = newItem.iCount;

            InfoMgr.PTR.AddItemInfo(newItem);
            InfoMgr.PTR.AddNewItemInfo(newItem);
        }
        else
        {
            amount = newItem.iCount - cItemInfo.iCount;

            cItemInfo.iCount = newItem.iCount;
            InfoMgr.PTR.AddNewItemInfo(newItem);
        }
    }

    /// <summary>
    /// The first label shows PVP points; the second shows tokens from the trade-cost info.
    /// </summary>
    void UpdateCostCount()
    {
        int iPvpPoint   = InfoMgr.PTR._pTradeShopCost.iPVPPoint;
        int iPvpToken   = InfoMgr.PTR._pTradeShopCost.iPVPTokenAmount;
        // A zero token amount falls back to the inventory count of the exchange coupon; any other
        // value is written into the inventory item found with Const.PVP_TOKKEN.
        if( iPvpToken == 0  ) iPvpToken = TempUtils.GetItemCnt((int)ItemRewardTblId.PVP_EXCHANGE_COUPON_ID);
        else
        {
            InfoMgr.PTR.GetItemInfoFromItemId(Const.PVP_TOKKEN).iCount = iPvpToken;
        }

        _lbBuyCost1.text = string.Format("{0}", iPvpPoint);
        _lbBuyCost2.text = string.Format("{0}", iPvpToken);

        // Icons are repositioned after the text changes so they follow the label width.
        Vector3 vec = ObjectUtils.GetTextForwardPositionAnchorRight(_spCostIcon1, _lbBuyCost1);
        _spCostIcon1.transform.localPosition = vec;

        vec = ObjectUtils.GetTextForwardPositionAnchorRight(_spCostIcon2, _lbBuyCost2);
        _spCostIcon2.transform.localPosition = vec;

    }

    /// <summary>
    /// Passes today's refresh count to the popup, which calls RefreshItemList when the player
    /// confirms.
    /// </summary>
    void OnClickRefresh(GameObject go)
    {
        // 갱신 횟수
        int iCurRefreshCore = InfoMgr.PTR._pTradeShopCount.iPvpRFCount;

        // 갱신 비용 팝업
        _pShopRefreshPopup.Show(SHOP_TYPE, iCurRefreshCore, RefreshItemList);
    }

    void RefreshItemList()
    {
        // 새로고침
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Exshop_RequestStadiumRefreshList_CASH(_cbRefreshItemList);
    }

    /// <summary>
    /// Follows the same steps as _cbGetItemList but neither reads nor sets the pending-list flag.
    /// </summary>
    private void _cbRefreshItemList(int Result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        Networks.Log("_cbRefreshItemList result : " + Result);
        LobbyUIController.Inst.mLoading.hide();
        if (Result != (int)eSE_TYPE.eSE_OK)
        {
            string strCloseErrorMsg = Localize.Get(((eSE_TYPE)Result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strCloseErrorMsg);
            return;
        }

        _ParseRefreshShopItemPacket(packet);

        CheckPossibleRefresh();

        MakeItem();

        if (_iRemainRefreshNormalCnt <= 0)
        {
            Timer.PTR.Unregister(Timer.TimerType.REFRESH_PVP_TRADE_SHOP);
            _bStartTimer = false;

            PrintRemainVIPRefreshCount();
        }
    }

    /// <summary>
    /// Layout differs from the plain list reply: the spent currency type and its payload come
    /// first, then the byte refresh count, the remaining seconds and the NetShopInfo.
    /// </summary>
    void _ParseRefreshShopItemPacket(ByteArray packet)
    {
        Message         cPacket = new Message(packet);

        int     iCurUseCostType = 0;
        cPacket.Read(out iCurUseCostType);        // 갱신에 사용한 재화 타입
        UpdateTradeCost(cPacket, iCurUseCostType);

        byte byRFCount;
        cPacket.Read(out byRFCount);                                        // 오늘 갱신 횟수
        InfoMgr.PTR._pTradeShopCount.iPvpRFCount = byRFCount;
        cPacket.Read(out Timer.PTR._iRefreshTimerPVPTradeShop);             // 새로고침까지 남은 시간

        InfoMgr.PTR._lsPVPTradeShopItem.Clear();
        NetShopInfo cInfo;  Epic.Marshaler.Read(cPacket, out cInfo);
        AddItemList(cInfo);
    }

    /// <summary>
    /// Takes the first row matching this shop type and the current VIP level; with no match the
    /// field keeps its previous value, null on first use.
    /// </summary>
    void GetShopRefreshCostTbl()
    {
        foreach (var item in ShopRefreshCostTblMgr.PTR.LISTS.Values)
        {
            if (item.iShop_Type == (int)SHOP_TYPE && item.iGrade_Vip == InfoMgr.PTR._VIPInfo._byVIPLv)
            {
                _pShopRFCostTbl = item;
                break;
            }
        }
    }

    void CheckPossibleRefresh()
    {
        if (_pShopRFCostTbl == null) return;

        // Normal refreshes are used up before VIP ones; for example normal 5, VIP 2 and 3 used
        // gives total 4, so VIP 2 and normal 2, while 6 used gives total 1, so VIP 1 and normal 0.
        int iRemainCnt = _pShopRFCostTbl.iRefresh_Normal + _pShopRFCostTbl.iRefresh_Vip;
        _iRemainRefreshTotalCnt = iRemainCnt - InfoMgr.PTR._pTradeShopCount.iPvpRFCount;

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
    /// Gold and ruby payloads are read straight into the account fields, PVP points carry no
    /// payload here, and any other type is read as an item server id followed by its new amount.
    /// </summary>
    void UpdateTradeCost(Message cPacket, int iCostTy)
    {
        switch (iCostTy)
        {
            case (int)eCOST_TYPE.Gold:
                Marshaler.Read(cPacket, out InfoMgr.PTR._kAccountInfo.iGold);
                break;
            case (int)eCOST_TYPE.Ruby:
                Marshaler.Read(cPacket, out InfoMgr.PTR._kAccountInfo.iCash);
                break;
            case (int)eCOST_TYPE.PVPPoint:
                break;
            default:
                {
                    int nServerId = 0;
                    int nAmount = 0;
                    Marshaler.Read(cPacket, out nServerId);
                    Marshaler.Read(cPacket, out nAmount);
                    this.UpdateItemAmount(nServerId, nAmount);
                }
                break;
        }

        InfoMgr.PTR.UpdateTopbar();
    }

    /// <summary>
    /// Unknown server ids are ignored; an amount of zero or less removes the item from the
    /// inventory, and the new count is still written to the removed object.
    /// </summary>
    void UpdateItemAmount(int serverId, int amount)
    {
        ItemInfo item = InfoMgr.PTR.GetItemInfoFromServerId(serverId);
        if (item == null)
            return;
        if (amount <= 0)
        {
            InfoMgr.PTR.RemoveItemInfoFromServerId(serverId);
        }

        item.iCount = amount;
    }

    /// <summary>
    /// Both prices must be covered: tokens come from the exchange coupon count (0 if not held) and
    /// ruby from account cash; for example a price of 50 tokens with 40 held returns false, and an
    /// unknown table id also returns false.
    /// </summary>
    bool CheckEnoughCost(int index)
    {
        int iTableId = InfoMgr.PTR._lsPVPTradeShopItem[index].i1;
        PvpExchangeShopTbl tbl = PvpExchangeShopTblMgr.PTR.Find(iTableId);

        if (tbl == null) return false;

        int iPrice_Token = tbl.iprice_1;
        int iPrice_Ruby = tbl.iprice_2 ;

        int iHaveToken = 0;
        int iHaveRuby = InfoMgr.PTR._kAccountInfo.iCash;

        ItemInfo cItem = InfoMgr.PTR.GetItemInfoFromItemId(( int ) ItemRewardTblId.PVP_EXCHANGE_COUPON_ID);
        if (cItem != null) iHaveToken = cItem.iCount;

        if (iPrice_Token <= iHaveToken &&
            iPrice_Ruby <= iHaveRuby)
            return true;

        return false;
    }
}
