/*
 * include : 일반 거래소
 * */

using UnityEngine;
using Nettention.Proud;

public class NormalTradeShop : UIBase.MainPanel
{	
	private TradeShopType SHOP_TYPE = TradeShopType.NORMAL_SHOP;
	
	/// <summary>
	/// Slot index matches list index: MakeItem shows entry idx of _lsNormalTradeShopItem in
	/// _arrSlots[idx]. onCreate replaces all six entries with the scene children Item1 to Item6.
	/// </summary>
	[SerializeField] private TradeShopSlot[] _arrSlots = new TradeShopSlot[6];
	/// <summary>
	/// This is the list index of the slot whose buy button was pressed. _cbBuyItem uses it to mark
	/// that entry bought and then sets it to -1.
	/// </summary>
	[SerializeField] private int _iSelectedExShopItemIdx;
	private int _iSeletedExShopItemTblId;
	
	private UILabel _lbRefreshCount;
	private UILabel _lbRefreshTimer;
	private UILabel _lbBuyCost;
	private ShopRefreshPopup _pShopRefreshPopup;
	private ShopRefreshCostTbl _pShopRFCostTbl;
	/// <summary>
	/// CheckPossibleRefresh fills this field and the two counts below from the cost table row and
	/// the used-refresh count.
	/// </summary>
	private int _iRemainRefreshTotalCnt;
	private int _iRemainRefreshNormalCnt;
	private int _iRemainRefreshVIPCnt;
	/// <summary>
	/// This flag is true while a list request is waiting for its reply. It stops onTopRegistered
	/// and the countdown from sending a second request.
	/// </summary>
	private bool _bRequestItemList;
	/// <summary>
	/// This flag stops onTopRegistered from registering CountDownPerSecond a second time while the
	/// timer is already running.
	/// </summary>
	private bool _bStartTimer;
	private MoveNotice _pMoveNotice;
	
	/// <summary>
	/// Every lookup here uses a fixed child path under the panel. onTopRegistered and the callbacks
	/// use these fields, so this setup must run first.
	/// </summary>
	protected override void onCreate()
	{
		base.onCreate();
		
		_lbRefreshCount = Utils.GetGameObject(base.gameObject, "lbReflashCountValue").GetComponent<UILabel>();
		_lbRefreshTimer = Utils.GetGameObject(base.gameObject, "lbReflashTime").GetComponent<UILabel>();
		_lbBuyCost = Utils.GetGameObject(base.gameObject, "lbCostType1Value").GetComponent<UILabel>();
		
		// Init Grid
		TradeShopSlot ShopItemSlot = Utils.GetGameObject(base.gameObject, "ItemGrid/Item1").GetComponent<TradeShopSlot>();
		_arrSlots[0] = ShopItemSlot;
		
		ShopItemSlot = Utils.GetGameObject(base.gameObject, "ItemGrid/Item2").GetComponent<TradeShopSlot>();
		_arrSlots[1] = ShopItemSlot;
		
		ShopItemSlot = Utils.GetGameObject(base.gameObject, "ItemGrid/Item3").GetComponent<TradeShopSlot>();
		_arrSlots[2] = ShopItemSlot;
		
		ShopItemSlot = Utils.GetGameObject(base.gameObject, "ItemGrid/Item4").GetComponent<TradeShopSlot>();
		_arrSlots[3] = ShopItemSlot;
		
		ShopItemSlot = Utils.GetGameObject(base.gameObject, "ItemGrid/Item5").GetComponent<TradeShopSlot>();
		_arrSlots[4] = ShopItemSlot;
		
		ShopItemSlot = Utils.GetGameObject(base.gameObject, "ItemGrid/Item6").GetComponent<TradeShopSlot>();
		_arrSlots[5] = ShopItemSlot;
				
		// OnClickEvent finds the slot through the button's parent transform. So each btnBuy must
		// be a direct child of its TradeShopSlot object.
		for (int i = 0; i < _arrSlots.Length; i++)
		{
			GameObject BuyItemObj = Utils.GetGameObject(_arrSlots[i].gameObject, "btnBuy");
			UIEventListener.Get(BuyItemObj).onClick = OnClickEvent;
		}
		
		GameObject RefreshItemListObj = Utils.GetGameObject(base.gameObject, "btnReflash");
		UIEventListener.Get(RefreshItemListObj).onClick = OnClickRefresh;
		
		_pShopRefreshPopup = Utils.GetGameObject(base.gameObject, "ShopRefreshPopup").GetComponent<ShopRefreshPopup>();
		
		_pMoveNotice = Utils.GetGameObject(obj, "MoveNotice").GetComponent<MoveNotice>();
	}
	
	/// <summary>
	/// The cost table row is fetched first, because CheckPossibleRefresh does nothing until
	/// _pShopRFCostTbl is set. CheckPossibleRefresh uses the refresh count from the last parsed
	/// packet.
	/// </summary>
	public override void onTopRegistered(UIKey topPanel)
	{
		base.onTopRegistered(topPanel);
				
		GetShopRefreshCostTbl();
		CheckPossibleRefresh();
		
		if (_bRequestItemList == false) GetItemList();
		
		if (_bStartTimer == false)
		{	
			// The timer passes the remaining seconds to CountDownPerSecond on each tick.
			Timer.PTR.Register(CountDownPerSecond, Timer.TimerType.REFRESH_NORMAL_TRADE_SHOP);
			_bStartTimer = true;
		}

		PlayMoveNotice();
	}
	
	/// <summary>
	/// Back closes the topmost layer first: the buy question, then the refresh popup. Returning
	/// true consumes the press. The countdown stops and the panel leaves only when neither layer is
	/// open.
	/// </summary>
	public override bool onBackPressed()
	{
		if (LobbyUIController.Inst.GetBuyQuestionActiveState() == true)
		{
			LobbyUIController.Inst.CloseBuyQuestion();
			return true;
		}
		
		if (Utils.isOpen(_pShopRefreshPopup) == true)
		{
			_pShopRefreshPopup.Hide();
			return true;
		}
		
		// Clearing _bStartTimer lets the next onTopRegistered register the countdown again.
		Timer.PTR.Unregister(Timer.TimerType.REFRESH_NORMAL_TRADE_SHOP);
		_bStartTimer = false;
		
		return base.onBackPressed();		
	}
	
	private void PlayMoveNotice()
	{
		string strNotice = Localize.Get("msg_notice_trade_shop_normal");
		_pMoveNotice.SetNoticeMessege(strNotice, 10);
	}

	/// <summary>
	/// At zero the list is requested once; _bRequestItemList blocks repeats until the reply
	/// arrives. For example, time 125 gives 2 minutes and 5 seconds, shown as "02:05".
	/// </summary>
	private void CountDownPerSecond(int time)
	{
		if ((time <= 0) && (_bRequestItemList == false))
		{
			GetItemList();
		}
		
		int iMin = (time / 60);
		int iSec = (time % 60);
		_lbRefreshTimer.text = string.Format("{0:00}:{1:00}", iMin, iSec);
	}
	
	/// <summary>
	/// This reuses the timer label after normal refreshes run out and the countdown is
	/// unregistered. For example, 2 VIP refreshes left out of 3 shows "VIP: 2/3".
	/// </summary>
	private void PrintRemainVIPRefreshCount()
	{
		int iCurNum = _iRemainRefreshVIPCnt;
		int iMaxNum = _pShopRFCostTbl.iRefresh_Vip;
		_lbRefreshTimer.text = string.Format("VIP: {0}/{1}", iCurNum, iMaxNum);
	}

	#region Network Event	
	
	private void GetItemList()
	{
		// This is cleared when _cbGetItemList receives the response.
		_bRequestItemList = true;
		LobbyUIController.Inst.mLoading.show();
		
		NetworkMain.Instance.Shop_RequestShopNormalGetList(_cbGetItemList);
	}
	
	/// <summary>
	/// On failure the flag is cleared so a later tick can retry, and the result enum's name is
	/// localized as the message. On success the order matters: parsing updates the used count,
	/// CheckPossibleRefresh reads that count, and MakeItem reads the rebuilt list.
	/// </summary>
	private void _cbGetItemList(int Result, ByteArray packet)
	{
		LobbyUIController.Inst.mLoading.hide();
		Networks.Log("_cbGetItemList result : " + Result);
		
		LobbyUIController.Inst.mLoading.hide();

		if ((eSE_TYPE)Result != eSE_TYPE.eSE_OK)
		{
			_bRequestItemList = false;
			string strText = Localize.Get(((eSE_TYPE)Result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strText);
			return;
		}
		
		_ParseShopItemPacket(packet);
		CheckPossibleRefresh();
		
		MakeItem();
		
		_bRequestItemList = false;
		
		// With no normal refreshes left, the countdown is stopped and the label switches to the
		// VIP count.
		if (_iRemainRefreshNormalCnt <= 0)
		{
			Timer.PTR.Unregister(Timer.TimerType.REFRESH_NORMAL_TRADE_SHOP);
			_bStartTimer = false;
			
			PrintRemainVIPRefreshCount();
		}
	}
	
	/// <summary>
	/// Fields are read in a fixed order: a byte of used refreshes, the int seconds until refresh,
	/// then NetShopInfo. Clearing the list before AddItemList leaves it with exactly the six new
	/// entries.
	/// </summary>
	private void _ParseShopItemPacket(ByteArray packet)
	{
		Message cPacket = new Message(packet);
				
		byte iReflashCnt;
		cPacket.Read(out iReflashCnt);
		InfoMgr.PTR._pTradeShopCount.iNormalRFCount = iReflashCnt;
		
		int iRefreshTime;
		cPacket.Read(out iRefreshTime);
		Timer.PTR._iRefreshTimerNormalTradeShop = iRefreshTime;
		
		InfoMgr.PTR._lsNormalTradeShopItem.Clear();	
		
		NetShopInfo kNetShopInfo;
		Epic.Marshaler.Read(cPacket, out kNetShopInfo);
		
		AddItemList(kNetShopInfo);
	}
	
	/// <summary>
	/// Six entries are appended in slot order. i1 gets the shop table id, i2 the content id and i3
	/// the bought flag.
	/// </summary>
	private void AddItemList(NetShopInfo ShopInfo)
	{
		InfoMgr.PTR._lsNormalTradeShopItem.Add(new I3(ShopInfo._iShopTblID1, ShopInfo._ContentsID1, ShopInfo._byIsBought1));
		InfoMgr.PTR._lsNormalTradeShopItem.Add(new I3(ShopInfo._iShopTblID2, ShopInfo._ContentsID2, ShopInfo._byIsBought2));
		InfoMgr.PTR._lsNormalTradeShopItem.Add(new I3(ShopInfo._iShopTblID3, ShopInfo._ContentsID3, ShopInfo._byIsBought3));
		InfoMgr.PTR._lsNormalTradeShopItem.Add(new I3(ShopInfo._iShopTblID4, ShopInfo._ContentsID4, ShopInfo._byIsBought4));
		InfoMgr.PTR._lsNormalTradeShopItem.Add(new I3(ShopInfo._iShopTblID5, ShopInfo._ContentsID5, ShopInfo._byIsBought5));
		InfoMgr.PTR._lsNormalTradeShopItem.Add(new I3(ShopInfo._iShopTblID6, ShopInfo._ContentsID6, ShopInfo._byIsBought6));
	}
	
	/// <summary>
	/// This needs at least six list entries, one per slot. A slot whose shop table id has no row is
	/// skipped and keeps its old display.
	/// </summary>
	private void MakeItem()
	{
		for (int idx = 0; idx < _arrSlots.Length; ++idx)
		{
			int iShopTableID = InfoMgr.PTR._lsNormalTradeShopItem[idx].i1;
			
			ShopTbl kShopTable = ShopTblMgr.PTR.Find(iShopTableID);
			if (kShopTable == null)
			{
				continue;
			}
			
			int iContentID = InfoMgr.PTR._lsNormalTradeShopItem[idx].i2;
			
			// For any itype other than item or mercenary, no content is set, but price, depth and
			// lock state are still applied.
			switch(kShopTable.itype)
			{
			case (int)eITEM_TYPE.ITEM_TYPE_Item:
				 _arrSlots[idx].SetItemSet(iContentID);
				break;
			case (int)eITEM_TYPE.ITEM_TYPE_Mercenary:
				 _arrSlots[idx].SetMercenarySet(iContentID);
				break;
			}
			
			_arrSlots[idx].SetDeapth(6);
			// Storing the list index lets OnClickEvent map the pressed button back to its entry.
			_arrSlots[idx]._iServerIdx = idx;
			// Gold comes from iprice_1 and ruby from iprice_2, the same two prices CheckEnoughCost
			// compares.
			_arrSlots[idx].SetPriceSet(TradeShopSlot.PRICE_TYPE.GOLD, kShopTable.iprice_1, TradeShopSlot.PRICE_TYPE.RUBY, kShopTable.iprice_2);
			
			// An i3 of 1 means bought, so the slot is locked.
			if (InfoMgr.PTR._lsNormalTradeShopItem[idx].i3 == 1)
			{
				_arrSlots[idx].LockedItem();
			}
			else
			{
				_arrSlots[idx].OpenedItem();
			}
		}
	}

	/// <summary>
	/// The checks run in order: inventory space, the slot component, then cost. Only after all
	/// three pass does the item or mercenary confirm dialog open with BuyItem as its callback.
	/// </summary>
	private void OnClickEvent(GameObject btn)
	{	
		bool bAvailable = InfoMgr.PTR.CheckiAvailableInventoryCount(eCHECK_REWARD_AMOUNT.AMOUNT_BUY_ITEM);
		if (false == bAvailable) return;
		
		Transform parent = btn.transform.parent;
		TradeShopSlot pSlot = parent.GetComponent<TradeShopSlot>();
		if (pSlot == null) return;		
		
		_iSelectedExShopItemIdx = pSlot._iServerIdx;
		_iSeletedExShopItemTblId = InfoMgr.PTR._lsNormalTradeShopItem[_iSelectedExShopItemIdx].i1;
		
		// The dialog gets a 1-based position, so the third slot (index 2) is shown as 3.
		int iPos = _iSelectedExShopItemIdx + 1;
		
		bool bResult = CheckEnoughCost(_iSelectedExShopItemIdx);
		if (bResult == false)
		{
			string strText = Localize.Get("msg_cant_buy");
			string strText2 = Localize.Get("msg_not_enough_cost");
			string strMsg = string.Format("{0}\n{1}", strText, strText2);
			LobbyUIController.Inst.showMsgWithBtn(strMsg);
			return;
		}
		
		int iItemTableId = InfoMgr.PTR._lsNormalTradeShopItem[_iSelectedExShopItemIdx].i2;
		ShopTbl kShopTable = ShopTblMgr.PTR.Find(_iSeletedExShopItemTblId);
		
		if (kShopTable.itype == (int)eITEM_TYPE.ITEM_TYPE_Item)
		{
			LobbyUIController.Inst.ShowBuyQuestionNew(iItemTableId, iPos, BuyItem);
		}
		else if (kShopTable.itype == (int)eITEM_TYPE.ITEM_TYPE_Mercenary)
		{
			LobbyUIController.Inst.ShowBuyMercenaryQuestionBox(iItemTableId, iPos, BuyItem);
		}
	}
	
	private void BuyItem(int itemIdx)
	{
		LobbyUIController.Inst.mLoading.show();
		
		NetworkMain.Instance.Shop_RequestShopNormalBuyItem(itemIdx, _cbBuyItem);
	}

	/// <summary>
	/// The reply starts with two blocks, each a cost type followed by its payload. UpdateTradeCost
	/// reads a different amount of data for each type, so each call must finish before the next
	/// field is read. The reward type and its data come after them.
	/// </summary>
	private void _cbBuyItem(int Result, ByteArray packet)
	{
		LobbyUIController.Inst.mLoading.hide();
		Networks.Log("_CbTreasureResult result : " + Result);

		LobbyUIController.Inst.mLoading.hide();
		
		SoundSpeaker.Inst.Play ("Sound/UI/sound_buy_item");
		
		if ((eSE_TYPE)Result != eSE_TYPE.eSE_OK)
		{
			string strText = Localize.Get(((eSE_TYPE)Result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strText);
			return;
		}
		
		Message cPacket = new Message(packet);
		
		// Update Tradable Cost
		int iCostTy;
		cPacket.Read(out iCostTy);
		
		UpdateTradeCost(cPacket, iCostTy);
		
		// Update Reward
		cPacket.Read(out iCostTy);
		UpdateTradeCost(cPacket, iCostTy);
				
		// Update Reward Info
		int iRewardCostTy;
		cPacket.Read(out iRewardCostTy);
		
		switch(iRewardCostTy)
		{
		// The item's server count is merged locally, and the reward shows only the gained amount.
		case (int)eShopItemType.Item:
			
			ItemInfo kItemInfo = null;
			Epic.Marshaler.Read(cPacket, out kItemInfo);
			
			int iDisplayAmount;
			CheckHavingItem(kItemInfo, out iDisplayAmount);
			
			LobbyUIController.Inst.DisplayRewardItem(kItemInfo.iTableID, iDisplayAmount);
			
			break;
		case (int)eShopItemType.Mercenary:
			
			int iResultType;
			cPacket.Read(out iResultType);
						
			// 깨어난 용병, 미리 정보가 있는 용병
			if (iResultType == (int)eMERCENARY_RESULT.MERCENARY_OPEN)
			{
				// Mercenary Table ID
				int iMercenaryTbl;
				cPacket.Read(out iMercenaryTbl);
				
				MercenaryTbl kMercenaryTbl = MercenaryTblMgr.PTR.Find(iMercenaryTbl);
				if (kMercenaryTbl == null)
				{
					Debug.LogError("MercenarySummon: MercenaryTbl is null!");
					// Returning here skips marking the slot bought and redrawing the slots.
					return;
				}
								
				ItemInfo kItemInfo1 = null;
				Epic.Marshaler.Read(cPacket, out kItemInfo1);
				
				int iDisplayAmount1;
				CheckHavingItem(kItemInfo1, out iDisplayAmount1);
				
				ItemInfo kItemInfo2 = null;
				Epic.Marshaler.Read(cPacket, out kItemInfo2);
				
				int iDisplayAmount2;
				CheckHavingItem(kItemInfo2, out iDisplayAmount2);
								
				LobbyUIController.Inst.DisplayRewardItem(kItemInfo2.iTableID, iDisplayAmount2);
			}
			// 만난 추가 용병
			else if (iResultType == (int)eMERCENARY_RESULT.MERCENARY_STOCKING)
			{
				// 용병으로 치환시킴
				MercenaryInfo kMercenaryInfo = null;
				Epic.Marshaler.Read(cPacket, out kMercenaryInfo);
				
				MercenaryTbl kMercenaryTbl = MercenaryTblMgr.PTR.Find(kMercenaryInfo.iTableId);
				if (kMercenaryTbl == null) return;
				
				InfoMgr.PTR.AddMercenaryInfo(kMercenaryInfo);
				LobbyUIController.Inst.DisplayRewardItem(kMercenaryInfo);
			}

			break;
		}
		
		// Setting i3 to 1 makes the MakeItem call below lock the bought slot.
		I3 kItem3 = InfoMgr.PTR._lsNormalTradeShopItem[_iSelectedExShopItemIdx];
		if (kItem3 != null)
		{
			kItem3.i3 = 1;
		}
		
		_iSelectedExShopItemIdx = -1;
		
		MakeItem();
		
		InfoMgr.PTR.UpdateTopbar();
	}
	
	/// <summary>
	/// amount is the gain compared with the local copy. For example, local count 3 and server count
	/// 5 give amount 2, and the local count becomes 5. An unknown server id adds the item with its
	/// full count as the gain.
	/// </summary>
	private void CheckHavingItem(ItemInfo newItem, out int amount)
	{	
		if (newItem == null)
		{
			Debug.LogError("CheckHavingItem: ItemInfo is null!");			
			amount = 0;
		}
		
		ItemInfo kItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(newItem.iServerId);
		
		// 기존 오브젝트가 없을 경우 추가함 (서버 데이터에 있음)
		if (kItemInfo == null)
		{
			amount = newItem.iCount;
			InfoMgr.PTR.AddItemInfo(newItem);
			InfoMgr.PTR.AddNewItemInfo(newItem);
		}
		// 기존 오브젝트가 존재할 경우 수량만 보충해줌 (서버 데이터에 있음)
		else
		{
			amount = newItem.iCount - kItemInfo.iCount;			
			kItemInfo.iCount = newItem.iCount;			
			InfoMgr.PTR.AddNewItemInfo(newItem);
		}
	}
	
	private void OnClickRefresh(GameObject go)
	{
		// The popup gets the number of refreshes already used, not the number left.
		int iCurMax = InfoMgr.PTR._pTradeShopCount.iNormalRFCount;		
		_pShopRefreshPopup.Show(SHOP_TYPE, iCurMax, RefreshItemList);
	}
	
	/// <summary>
	/// This sends the paid refresh request. _cbRefreshItemList handles the reply.
	/// </summary>
	private void RefreshItemList()
	{	
		LobbyUIController.Inst.mLoading.show();
		
		NetworkMain.Instance.Shop_RequestShopNormalRefreshList_CASH(_cbRefreshItemList);
	}
	
	/// <summary>
	/// This works like _cbGetItemList, but the packet starts with a currency block. The top bar is
	/// refreshed because currency was spent.
	/// </summary>
	private void _cbRefreshItemList(int Result, ByteArray packet)
	{
		LobbyUIController.Inst.mLoading.hide();
		Networks.Log("_cbRefreshItemList result : " + Result);
		
		LobbyUIController.Inst.mLoading.hide();

		if ((eSE_TYPE)Result != eSE_TYPE.eSE_OK)
		{
			string strText = Localize.Get(((eSE_TYPE)Result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strText);
			return;
		}
		
		_ParseRefreshShopItemPacket(packet);
		CheckPossibleRefresh();
		
		MakeItem();
		
		InfoMgr.PTR.UpdateTopbar();
		
		if (_iRemainRefreshNormalCnt <= 0)
		{
			Timer.PTR.Unregister(Timer.TimerType.REFRESH_NORMAL_TRADE_SHOP);
			_bStartTimer = false;
			
			PrintRemainVIPRefreshCount();
		}
	}
	
	/// <summary>
	/// The leading cost type and payload are read before the same count, time and NetShopInfo
	/// sequence as _ParseShopItemPacket.
	/// </summary>
	private void _ParseRefreshShopItemPacket(ByteArray packet)
	{
		Message cPacket = new Message(packet);
		
		// Update Tradable Cost
		int iCostTy;
		cPacket.Read(out iCostTy);
				
		UpdateTradeCost(cPacket, iCostTy);
		
		byte iReflashCnt;
		cPacket.Read(out iReflashCnt);
		InfoMgr.PTR._pTradeShopCount.iNormalRFCount = iReflashCnt;	
		
		int iRefreshTime;
		cPacket.Read(out iRefreshTime);
		Timer.PTR._iRefreshTimerNormalTradeShop = iRefreshTime;
				
		InfoMgr.PTR._lsNormalTradeShopItem.Clear();	
		
		NetShopInfo kNetShopInfo;
		Epic.Marshaler.Read(cPacket, out kNetShopInfo);
		
		AddItemList(kNetShopInfo);
	}
	#endregion
	
	/// <summary>
	/// This takes the first row whose shop type and VIP level match the player. If none matches,
	/// _pShopRFCostTbl keeps its previous value.
	/// </summary>
	private void GetShopRefreshCostTbl()
	{
		foreach (ShopRefreshCostTbl kOneTbl in ShopRefreshCostTblMgr.PTR.LISTS.Values)
		{
			if ((kOneTbl.iShop_Type == (int)SHOP_TYPE) &&
				(kOneTbl.iGrade_Vip == InfoMgr.PTR._VIPInfo._byVIPLv))
			{
				_pShopRFCostTbl = kOneTbl;				
				return;
			}
		}
	}

	private void CheckPossibleRefresh()
	{
		if (_pShopRFCostTbl == null) return;
		
		// 전체 남은 횟수 체크
		int iMaxNum = _pShopRFCostTbl.iRefresh_Normal + _pShopRFCostTbl.iRefresh_Vip;
		// Example: iRefresh_Normal 5, iRefresh_Vip 3 and 2 used give a total of 6 left.
		_iRemainRefreshTotalCnt = iMaxNum - InfoMgr.PTR._pTradeShopCount.iNormalRFCount;
		
		// 일반/VIP 횟수 나누기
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
	/// Gold and ruby overwrite the account fields with the server's values. PVPPoint reads no
	/// payload. Any other type is read as an item server id plus its new count.
	/// </summary>
	private void UpdateTradeCost(Message cPacket, int iCostTy)
	{
		switch(iCostTy)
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
			int iServerId = 0;
			int iAmount = 0;
			
			Marshaler.Read(cPacket, out iServerId);
			Marshaler.Read(cPacket, out iAmount);
			
			UpdateItemAmount(iServerId, iAmount);		
			break;
		}
		
		InfoMgr.PTR.UpdateTopbar();
	}

	/// <summary>
	/// amount is the new absolute count, not a change. An unknown server id is ignored.
	/// </summary>
	private void UpdateItemAmount(int serverId, int amount)
	{
		ItemInfo kItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(serverId);
		if (kItemInfo == null) return;
		
		if (amount <= 0)
		{
			InfoMgr.PTR.RemoveItemInfoFromServerId(serverId);
		}
		
		kItemInfo.iCount = amount;		
	}

	/// <summary>
	/// Both prices must be covered. For example, a 100 gold and 0 ruby item passes with 150 gold
	/// and 0 ruby. A missing table row returns false, so the click shows the not-enough-cost
	/// message.
	/// </summary>
	private bool CheckEnoughCost(int index)
	{
		int iTableNum = InfoMgr.PTR._lsNormalTradeShopItem[index].i1;
		ShopTbl kShopTbl = ShopTblMgr.PTR.Find(iTableNum);
		if (kShopTbl == null) return false;
		
		int iGold = kShopTbl.iprice_1;
		int iCash = kShopTbl.iprice_2;
		int iHaveGold = InfoMgr.PTR._kAccountInfo.iGold;
		int iHaveCash = InfoMgr.PTR._kAccountInfo.iCash;
		
		if ((iGold <= iHaveGold) && (iCash <= iHaveCash))
		{
			return true;
		}
		else
			return false;
	}
}
