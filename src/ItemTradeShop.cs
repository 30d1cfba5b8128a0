/*
 * Runs a six-slot exchange shop whose stock comes from the server, is paid for with two item
 * currencies, and is refreshed by a countdown or on request. onTopRegistered updates balances,
 * picks the refresh-cost row for the current VIP level, requests the list unless a request is
 * pending, and registers a per-second timer once. onBackPressed closes open popups first and
 * unregisters the timer only when actually leaving. List and refresh replies are parsed into
 * InfoMgr._lsItemTradeShopItem as I3 entries (shop table id, item table id, bought flag), which
 * MakeItem then draws. Buying runs from OnClickItem through a confirmation to BuyItem and
 * _cbBuyItem, which updates currencies, merges the item and marks its slot bought.
 */
using UnityEngine;
using System;
using Nettention.Proud;

public class ItemTradeShop : UIBase.MainPanel
{
	/// <summary>
	/// Used to pick the refresh-cost rows and passed to the refresh popup.
	/// </summary>
	private TradeShopType SHOP_TYPE = TradeShopType.ITEM_TRADE_SHOP;


	// 내부 저장된 값들.
	[SerializeField]
	int _iSelectedExShopItemIdx = 0;
	/// <summary>
	/// Holds the shop table id (i1) of the slot last clicked.
	/// </summary>
	int _iSeletedExShopItemTblId = 0;

	// slot data
	[SerializeField]
	TradeShopSlot[] _arrSlots = new TradeShopSlot[6];

	/// <summary>
	/// Shows either the mm:ss countdown or, once normal refreshes run out, the remaining VIP
	/// refreshes.
	/// </summary>
	UILabel _lbRefreshTimer;
	UILabel _lbBuyCost1;
	UILabel _lbBuyCost2;
	UISprite _spCostIcon1;
	UISprite _spCostIcon2;
	ShopRefreshPopup _pShopRefreshPopup;
    /// <summary>
    /// The cost row whose shop type and VIP grade match. While it is null, CheckPossibleRefresh
    /// leaves the counts unchanged.
    /// </summary>
    ShopRefreshCostTbl _pShopRFCostTbl;
    int _iRemainRefreshTotalCnt; // 남은 새로고침 총횟수
    int _iRemainRefreshNormalCnt; // 무료 새로고침 카운트
    int _iRemainRefreshVIPCnt; // vip 새로고침 카운트
	bool _bRequestItemList = false;	// 중복요청을 막기 위해 request 과정에서 이 값을 활성화 한다.
	bool _bStartTimer = false;		// Top 값이 호출 되었을 때, Timer 등록의 중복을 막는다.
    MoveNotice _pMoveNotice;

	#region oncreate

	/// <summary>
	/// The slots are bound in fixed order Item1..Item6, so a slot's array index equals its index in
	/// the shop item list. Every buy button routes to OnClickItem, which finds its slot through the
	/// button's parent.
	/// </summary>
	protected override void onCreate()
	{
		base.onCreate();

		_lbRefreshTimer = Utils.GetGameObject(gameObject, "lbReflashTime").GetComponent<UILabel>();
		_lbBuyCost1 = Utils.GetGameObject(gameObject, "lbCostType1Value").GetComponent<UILabel>();
		_lbBuyCost2 = Utils.GetGameObject(gameObject, "lbCostType2Value").GetComponent<UILabel>();

		// Each currency icon is a child of its count label and is repositioned beside it in
		// UpdateCostCount.
		_spCostIcon1 = Utils.GetGameObject(_lbBuyCost1.gameObject, "spIcon").GetComponent<UISprite>();
		_spCostIcon2 = Utils.GetGameObject(_lbBuyCost2.gameObject, "spIcon").GetComponent<UISprite>();

		// get item node
		TradeShopSlot itemSlot;
		itemSlot = Utils.GetGameObject(gameObject, "ItemGrid/Item1").GetComponent<TradeShopSlot>();
		_arrSlots[0] = itemSlot;

		itemSlot = Utils.GetGameObject(gameObject, "ItemGrid/Item2").GetComponent<TradeShopSlot>();
		_arrSlots[1] = itemSlot;

		itemSlot = Utils.GetGameObject(gameObject, "ItemGrid/Item3").GetComponent<TradeShopSlot>();
		_arrSlots[2] = itemSlot;

		itemSlot = Utils.GetGameObject(gameObject, "ItemGrid/Item4").GetComponent<TradeShopSlot>();
		_arrSlots[3] = itemSlot;

		itemSlot = Utils.GetGameObject(gameObject, "ItemGrid/Item5").GetComponent<TradeShopSlot>();
		_arrSlots[4] = itemSlot;

		itemSlot = Utils.GetGameObject(gameObject, "ItemGrid/Item6").GetComponent<TradeShopSlot>();
		_arrSlots[5] = itemSlot;

        for(int i=0; i<_arrSlots.Length; ++i)
        {
            GameObject btnBuy = Utils.GetGameObject(_arrSlots[i].gameObject, "btnBuy");
            UIEventListener.Get(btnBuy).onClick = OnClickItem;

        }

		GameObject reflash = Utils.GetGameObject(gameObject, "btnReflash");
		UIEventListener.Get(reflash).onClick = OnClickRefresh;

		_pShopRefreshPopup = Utils.GetGameObject(gameObject, "ShopRefreshPopup").GetComponent<ShopRefreshPopup>();
        _pMoveNotice = Utils.GetGameObject(obj, "MoveNotice").GetComponent<MoveNotice>();
	}

	public override void onTopRegistered(UIKey topPanel)
	{
		base.onTopRegistered(topPanel);

		// 현재 유저 소지 금액을 가져와서 갱신한다.
		UpdateCostCount();
        // Must run before CheckPossibleRefresh, which needs the selected cost row.
        GetShopRefreshCostTbl(); // 상점새로고침 비용 테이블 가져오기
        CheckPossibleRefresh(); // 사용 가능한 새로고침 횟수 체크
		
		if( false == _bRequestItemList )
			GetItemList();
		
		if( false == _bStartTimer )
		{
			// The flag keeps a panel that returns to the top from registering the same timer
			// twice.
			Timer.PTR.Register(CountDownPerSecond, Timer.TimerType.REFRESH_EQUIPMENT_TRADE_SHOP);
			_bStartTimer = true;
		}

        PlayMoveNotice();
	}

	/// <summary>
	/// 등록된 버튼 제외, blocking 형태의 back 키 처리
	/// </summary>
	public override bool onBackPressed()
	{
		// 회수구입 체크창이 열려 있으면, 팝업을 닫아준다.
		if( LobbyUIController.Inst.GetBuyQuestionActiveState() == true )
		{
			LobbyUIController.Inst.CloseBuyQuestion();
			return true; // 바로 down하지 않고 닫기만 하고 리턴.
		}

		// 상점을 새로고침 하는 팝업이 열려 있으면, 팝업을 닫아준다.
		if( Utils.isOpen(_pShopRefreshPopup) == true )
		{
			_pShopRefreshPopup.Hide();
			return true; // 바로 down하지 않고 닫기만 하고 리턴.
		}

		// 위 조건에 벗어난 경우
		// 업 된다면, timer에 등록된 항목들을 제외시켜줘야 한다.
		Timer.PTR.Unregister(Timer.TimerType.REFRESH_EQUIPMENT_TRADE_SHOP);
		// Clearing the flag lets onTopRegistered register the timer again the next time the shop
		// opens.
		_bStartTimer = false;

		return base.onBackPressed();
	}

    /// <summary>
    /// Called each time the panel becomes top, so the localized notice restarts on every visit.
    /// </summary>
    void PlayMoveNotice()
    {
        string text = Localize.Get("msg_notice_trade_shop_item");
        _pMoveNotice.SetNoticeMessege(text, 10);
    }
	#endregion

	/// <summary>
	/// timer 1초 마다 호출되는 함수 
	/// </summary>
	void CountDownPerSecond(int time)
	{
		// At zero or below, the stock is requested again. The pending flag stops later ticks from
		// sending duplicate requests before the reply arrives.
		if ((false == _bRequestItemList) && (0 >= time))
			GetItemList();

		// Example: 125 seconds shows "02:05".
		int iMinute = time / 60;
		int iSecond = time % 60;
		_lbRefreshTimer.text = string.Format("{0:00}:{1:00}", iMinute, iSecond);
	}

	void PrintRemainVIPRefreshCount()
	{
        // Replaces the timer text with remaining over maximum VIP refreshes, for example "VIP:
        // 1/2", and reads the cost row, so that row must be set.
        int iRemainVipCount = _iRemainRefreshVIPCnt;
        int iVipCountMax = _pShopRFCostTbl.iRefresh_Vip;
		_lbRefreshTimer.text = string.Format("VIP: {0}/{1}", iRemainVipCount, iVipCountMax);
	}

	/// <summary>
	/// 아이템 리스트 구매 관련
	/// </summary>
	void GetItemList()
	{
		// Set before sending. It is cleared when _cbGetItemList receives the response.
		_bRequestItemList = true;
		LobbyUIController.Inst.mLoading.show();
		NetworkMain.Instance.Exshop_RequestItemGetList(_cbGetItemList);
	}

	/// <summary>
	/// On error the pending flag is cleared so that the timer or the next visit can retry. On
	/// success the packet is parsed, refresh counts are recomputed from the new used count, the
	/// slots are redrawn, and only then is the flag cleared.
	/// </summary>
	void _cbGetItemList(int Result, ByteArray packet)
	{
		LobbyUIController.Inst.mLoading.hide();

		Networks.Log("_cbGetItemList result : " + Result);
		LobbyUIController.Inst.mLoading.hide();

		if (Result != 0)
		{
			_bRequestItemList = false;
			string strErrorMsg = Localize.Get(((eSE_TYPE)Result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strErrorMsg, null);
			return;
		}

		_ParseShopItemPacket(packet);
        CheckPossibleRefresh();
		MakeItem();
		_bRequestItemList = false;

        // With no normal refreshes left, the countdown stops and the label switches to the VIP
        // count.
        if(_iRemainRefreshNormalCnt <= 0)
        {
			Timer.PTR.Unregister(Timer.TimerType.REFRESH_EQUIPMENT_TRADE_SHOP);
			_bStartTimer = false;
            PrintRemainVIPRefreshCount();
        }
	}

	/// <summary>
	/// Field order is a byte of used refreshes, an int of remaining seconds stored in the timer's
	/// field, then the NetShopInfo block.
	/// </summary>
	void _ParseShopItemPacket(ByteArray packet)
	{
		Message msg = new Message(packet);

		byte byRefeshCnt;
		msg.Read(out byRefeshCnt);
		InfoMgr.PTR._pTradeShopCount.iEquipmentRFCount = (int)byRefeshCnt;

		int iRemainTime;
		msg.Read(out iRemainTime);
		Timer.PTR._iRefreshTimerEquipmentTradeShop = iRemainTime;

		NetShopInfo shopInfo;
		Epic.Marshaler.Read(msg, out shopInfo);
		AddItemList(shopInfo);
	}

	/// <summary>
	/// Rebuilds the list as exactly six entries in slot order, which MakeItem and OnClickItem index
	/// by slot position.
	/// </summary>
	void AddItemList(NetShopInfo ShopInfo)
	{
		InfoMgr.PTR._lsItemTradeShopItem.Clear();
		InfoMgr.PTR._lsItemTradeShopItem.Add(new I3((int)ShopInfo._iShopTblID1, (int)ShopInfo._ContentsID1, (int)ShopInfo._byIsBought1));
		InfoMgr.PTR._lsItemTradeShopItem.Add(new I3((int)ShopInfo._iShopTblID2, (int)ShopInfo._ContentsID2, (int)ShopInfo._byIsBought2));
		InfoMgr.PTR._lsItemTradeShopItem.Add(new I3((int)ShopInfo._iShopTblID3, (int)ShopInfo._ContentsID3, (int)ShopInfo._byIsBought3));
		InfoMgr.PTR._lsItemTradeShopItem.Add(new I3((int)ShopInfo._iShopTblID4, (int)ShopInfo._ContentsID4, (int)ShopInfo._byIsBought4));
		InfoMgr.PTR._lsItemTradeShopItem.Add(new I3((int)ShopInfo._iShopTblID5, (int)ShopInfo._ContentsID5, (int)ShopInfo._byIsBought5));
		InfoMgr.PTR._lsItemTradeShopItem.Add(new I3((int)ShopInfo._iShopTblID6, (int)ShopInfo._ContentsID6, (int)ShopInfo._byIsBought6));
	}

	/// <summary>
	/// Each slot gets its item, depth and index. When the exchange table has no row for a slot, its
	/// prices and lock state are left as they were.
	/// </summary>
	void MakeItem()
	{
		for (int i = 0; i < _arrSlots.Length; ++i)
		{
			int itemTblId = InfoMgr.PTR._lsItemTradeShopItem[i].i2;
			_arrSlots[i].SetItemSet(itemTblId);
			_arrSlots[i].SetDeapth(6);
			_arrSlots[i]._iServerIdx = i;

			int iExshopItemId = InfoMgr.PTR._lsItemTradeShopItem[i].i1;
			ItemExchangeShopTbl pExShopTbl = ItemExchangeShopTblMgr.PTR.Find(iExshopItemId);
			if (null == pExShopTbl)
				continue;

			int iPiecePrice = pExShopTbl.iprice_1;
			int iTokenPrice = pExShopTbl.iprice_2;
			_arrSlots[i].SetPriceSet(TradeShopSlot.PRICE_TYPE.ITEM_PIECE, iPiecePrice, TradeShopSlot.PRICE_TYPE.ITEM_TOKKEN, iTokenPrice);

            // A bought flag of 1 locks the slot; any other value opens it.
            if (InfoMgr.PTR._lsItemTradeShopItem[i].i3 == 1)
            {
                _arrSlots[i].LockedItem();
            }
            else
            {
                _arrSlots[i].OpenedItem();
            }
            
		}
	}

	/// <summary>
	/// Needs one free inventory slot. The slot is found from the clicked button's parent, and its
	/// exchange row is checked for both prices before the buy question opens.
	/// </summary>
	void OnClickItem(GameObject btn)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		bool bResult = InfoMgr.PTR.CheckiAvailableInventoryCount(1);
		if (false == bResult)
			return;

		Transform parentTrf = btn.transform.parent;
		TradeShopSlot target = parentTrf.GetComponent<TradeShopSlot>();
		if (target == null)
			return;

		_iSelectedExShopItemIdx = target._iServerIdx;
		_iSeletedExShopItemTblId = InfoMgr.PTR._lsItemTradeShopItem[_iSelectedExShopItemIdx].i1;

		// A one-based slot number for the buy question; for example index 2 becomes 3.
		int iSelectSlot = _iSelectedExShopItemIdx + 1;
		bool bEnoughCost = CheckEnoughCost(_iSelectedExShopItemIdx);
		if (false == bEnoughCost)
		{
			string szMsgTop = Localize.Get("msg_cant_buy");
			string szMsgBot = Localize.Get("msg_not_enough_cost");
			string szMsgAll = string.Format("{0}\n{1}", szMsgTop, szMsgBot);
			LobbyUIController.Inst.showMsgWithBtn(szMsgAll, null);
			return;
		}

		int iItemTblId = InfoMgr.PTR._lsItemTradeShopItem[_iSelectedExShopItemIdx].i2;
		LobbyUIController.Inst.ShowBuyQuestionNew(iItemTblId, iSelectSlot, BuyItem, null);
	}

	/// <summary>
	/// Sends whatever index the buy question hands back, and routes the reply to _cbBuyItem.
	/// </summary>
	void BuyItem(int itemIdx)
	{
		LobbyUIController.Inst.mLoading.show();
		NetworkMain.Instance.Exshop_RequestItemChange(itemIdx, _cbBuyItem);
	}

	void _cbBuyItem(int Result, ByteArray packet)
	{
		LobbyUIController.Inst.mLoading.hide();

		Networks.Log("_CbTreasureResult result : " + Result);
		LobbyUIController.Inst.mLoading.hide();

		if (Result != 0)
		{
			string strErrorMsg = Localize.Get(((eSE_TYPE)Result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strErrorMsg, null);
			return;
		}

		// packet 파싱.
		Message msg = new Message(packet);
		int tmpCostTy;

		msg.Read(out tmpCostTy);
		UpdateTradeCost(msg, tmpCostTy);

		msg.Read(out tmpCostTy);
		UpdateTradeCost(msg, tmpCostTy);

		//아이템 정보
		ItemInfo myItem;
		Epic.Marshaler.Read(msg, out myItem);

		// 추가된 양을 구하고 아이템 정보를 갱신해준다.
		int iAfterCount;
		// iAfterCount receives the amount gained, not the new total.
		CheckHavingItem(myItem, out iAfterCount);

		// 구매가 완료되었음을 보여주는 팝업을 출력해준다.
		LobbyUIController.Inst.DisplayRewardItem(myItem.iTableID, iAfterCount);

		// Slot lock 설정해주기.
		I3 myItemInfo = InfoMgr.PTR._lsItemTradeShopItem[_iSelectedExShopItemIdx];
		// Marks the slot bought locally so that MakeItem locks it without fetching the list again.
		if (myItemInfo != null)
			myItemInfo.i3 = 1;

		// 값 초기화 및 refresh
		_iSelectedExShopItemIdx = -1;
		MakeItem();
		UpdateCostCount();
		InfoMgr.PTR.UpdateTopbar();
	}

	/// <summary>
	/// The amount is the server total minus what is held: holding 4 with a server total of 6 gives
	/// 2, and an item not yet held gives its full count. Both branches also add the item to the
	/// new-item list.
	/// </summary>
	void CheckHavingItem(ItemInfo newItem, out int amount)
	{
        if (newItem == null)
        {
            Debug.LogError("CheckHavingItem: ItemInfo is null!");
            amount = 0;
        }

		ItemInfo myItem = InfoMgr.PTR.GetItemInfoFromServerId(newItem.iServerId);
		if (null == myItem)
		{
			amount = newItem.iCount;
			InfoMgr.PTR.AddItemInfo(newItem);
            InfoMgr.PTR.AddNewItemInfo(newItem); // 신규 아이템은 신규 아이템 목록에 추가
		}
		else
		{
			amount = newItem.iCount - myItem.iCount;
			myItem.iCount = newItem.iCount;
            InfoMgr.PTR.AddNewItemInfo(newItem); // 신규 아이템은 신규 아이템 목록에 추가
		}
	}

	/// <summary>
	/// Reads held counts of item table ids 71 and 70, then moves each icon to the text-forward
	/// position computed for the right-anchored label, so it follows the label's width.
	/// </summary>
	void UpdateCostCount()
	{
		int iPieceCount = TempUtils.GetItemCnt(71);
		int iTokenCount = TempUtils.GetItemCnt(70);

		_lbBuyCost1.text = string.Format("{0}", iPieceCount);
		_lbBuyCost2.text = string.Format("{0}", iTokenCount);

		Vector3 localPos;

		localPos = ObjectUtils.GetTextForwardPositionAnchorRight(_spCostIcon1, _lbBuyCost1);
		_spCostIcon1.transform.localPosition = localPos;

		localPos = ObjectUtils.GetTextForwardPositionAnchorRight(_spCostIcon2, _lbBuyCost2);
		_spCostIcon2.transform.localPosition = localPos;
	}

	/// <summary>
	/// The popup gets the current used-refresh count; on confirmation it calls RefreshItemList,
	/// which sends the paid refresh request.
	/// </summary>
	void OnClickRefresh(GameObject go)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		int iRefreshCount = InfoMgr.PTR._pTradeShopCount.iEquipmentRFCount;
        _pShopRefreshPopup.Show(SHOP_TYPE, iRefreshCount, RefreshItemList);
	}

	void RefreshItemList()
	{
		LobbyUIController.Inst.mLoading.show();
		NetworkMain.Instance.Exshop_RequestItemRefreshList_CASH(_cbRefreshItemList);
	}

	/// <summary>
	/// Follows the list path but leaves _bRequestItemList alone, and refreshes the top bar because
	/// the payment changed balances.
	/// </summary>
	void _cbRefreshItemList(int Result, ByteArray packet)
	{
		LobbyUIController.Inst.mLoading.hide();

		Networks.Log("_cbRefreshItemList result : " + Result);
		LobbyUIController.Inst.mLoading.hide();

		if (Result != 0)
		{
			string strErrorMsg = Localize.Get(((eSE_TYPE)Result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strErrorMsg, null);
			return;
		}

		_ParseRefreshShopItemPacket(packet);
		CheckPossibleRefresh();
		MakeItem();

		// 유저의 재화/아이템 정보를 갱신한다.
		InfoMgr.PTR.UpdateTopbar();

        if(_iRemainRefreshNormalCnt <= 0)
        {
			Timer.PTR.Unregister(Timer.TimerType.REFRESH_EQUIPMENT_TRADE_SHOP);
			_bStartTimer = false;
            PrintRemainVIPRefreshCount();
        }

	}

	/// <summary>
	/// Same layout as the list reply, except for a leading cost type and its payload that must be
	/// read first.
	/// </summary>
	void _ParseRefreshShopItemPacket(ByteArray packet)
	{
		Message msg = new Message(packet);

		int dummy;
		msg.Read(out dummy);
		UpdateTradeCost(msg, dummy);

		byte byRefeshCnt;
		msg.Read(out byRefeshCnt);
		InfoMgr.PTR._pTradeShopCount.iEquipmentRFCount = (int)byRefeshCnt;

		int iRemainTime;
		msg.Read(out iRemainTime);
		Timer.PTR._iRefreshTimerEquipmentTradeShop = iRemainTime;

		InfoMgr.PTR._lsItemTradeShopItem.Clear();

		NetShopInfo shopInfo;
		Epic.Marshaler.Read(msg, out shopInfo);
		AddItemList(shopInfo);
	}

    /// <summary>
    /// Keeps the first row met in the table's enumeration that matches both shop type and VIP
    /// level. If none matches, the field keeps its previous value.
    /// </summary>
    void GetShopRefreshCostTbl()
    {
        foreach(ShopRefreshCostTbl tbl in ShopRefreshCostTblMgr.PTR.LISTS.Values)
        {
            if(tbl.iShop_Type == (int)SHOP_TYPE)
            {
                if(tbl.iGrade_Vip == InfoMgr.PTR._VIPInfo._byVIPLv)
                {
                    _pShopRFCostTbl = tbl;
                    break;
                }
            }
        }
    }

    void CheckPossibleRefresh()
    {
        if (null == _pShopRFCostTbl)
            return;

        // VIP refreshes are counted as used last. For example, normal 3 and VIP 2 with 1 used
        // leaves total 4, split as VIP 2 and normal 2. With 4 used the total is 1, below 2, so VIP
        // is 1 and normal is 0.
        int iRefreshMaxCount = _pShopRFCostTbl.iRefresh_Normal + _pShopRFCostTbl.iRefresh_Vip;
        _iRemainRefreshTotalCnt = iRefreshMaxCount - InfoMgr.PTR._pTradeShopCount.iEquipmentRFCount;

        if(_iRemainRefreshTotalCnt >= _pShopRFCostTbl.iRefresh_Vip)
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
    /// Gold and Ruby payloads are read straight into the account fields, and PVPPoint reads
    /// nothing. Any other type is read as an item server id followed by its new amount. The top bar
    /// is refreshed after each call.
    /// </summary>
    void UpdateTradeCost(Message cPacket, Int32 iCostTy)
    {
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
                    int serverId = 0;
                    int amount = 0;
                    Marshaler.Read(cPacket, out serverId);
                    Marshaler.Read(cPacket, out amount);
                    UpdateItemAmount(serverId, amount);
                }
                break;
        }

        InfoMgr.PTR.UpdateTopbar();
    }

    void UpdateItemAmount(int serverId, int amount)
    {
        // An unknown server id is ignored. The amount is an absolute total, and zero or below
        // removes the entry from InfoMgr.
        ItemInfo updatedItem = InfoMgr.PTR.GetItemInfoFromServerId(serverId);
        if (updatedItem == null)
        {
            return;
        }

        if (amount <= 0)
            InfoMgr.PTR.RemoveItemInfoFromServerId(serverId);

        updatedItem.iCount = amount;
    }

    // 비용 체크
    bool CheckEnoughCost( int index )
    {
		// Both prices must be covered. A currency item the player doesn't hold counts as zero, and
		// a slot with no exchange row reports that the cost isn't enough.
		int iExchangeShopItemId = InfoMgr.PTR._lsItemTradeShopItem[index].i1;
		ItemExchangeShopTbl targetInfo = ItemExchangeShopTblMgr.PTR.Find(iExchangeShopItemId);
		if (null == targetInfo)
			return false;

		int PriceItemCoinPieceCount = targetInfo.iprice_1;
		int PriceItemMileageCount = targetInfo.iprice_2;

        int iMyItemCoinPieceCount = 0;
        int iMyItemMileageCount = 0;

		ItemInfo myItem_pieceCoin = InfoMgr.PTR.GetItemInfoFromItemId(Const.ITEMPIECE_TABLEID);
		ItemInfo myItem_mileage = InfoMgr.PTR.GetItemInfoFromItemId(Const.ITEM_TOKKEN);

		if (null != myItem_pieceCoin)
			iMyItemCoinPieceCount = myItem_pieceCoin.iCount;

		if (null != myItem_mileage)
			iMyItemMileageCount = myItem_mileage.iCount;

        if ((PriceItemCoinPieceCount <= iMyItemCoinPieceCount) && (PriceItemMileageCount <= iMyItemMileageCount))
            return true;

        return false;
    }
}
