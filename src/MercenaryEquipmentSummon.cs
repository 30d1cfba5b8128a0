/*
 * Runs the mercenary equipment summon buttons: a single draw, a multi draw and a VIP draw limited
 * per day, each paid in ruby. SetDrawCost loads the prices from the draw rules table and sets the
 * VIP lock; until it runs the cost fields stay zero. A click checks inventory room and ruby, asks
 * for confirmation, then sends the draw request. _CbBuyResult applies the reply's cash, changed
 * items and drawn items to InfoMgr, then shows a single-item popup or steps through the multi-draw
 * results, whose result popup can start another multi draw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Nettention.Proud;

public class MercenaryEquipmentSummon : BaseUI
{
	private int _iOnceDrawCost;
	/// <summary>
	/// One more than the rule's iDrawCount, e.g. a rule value of 10 gives 11; it sizes the result
	/// popup's icon and name arrays.
	/// </summary>
	private int _iMultipleDrawCount;
	private int _iMultipleDrawCost;
	private int _iVipDrawCost;

	private UILabel _lbOnceDrawCost;
	private UILabel _lbMultipleDrawCost;
	private UILabel _lbVipDrawCost;
	private UISprite _spDrawVipLock;
	private UILabel _lbVipDrawCnt;

	/// <summary>
	/// Equipment tokens gained in the last reply, found by _CbBuyResult and reset to zero when the
	/// result popup is closed.
	/// </summary>
	private int _iRewardToken;
	/// <summary>
	/// Set when a VIP draw is confirmed; tells _CbBuyResult the reply starts with an extra byte
	/// holding the day's VIP draw count.
	/// </summary>
	private bool _bIsVipDraw;
    /// <summary>
    /// The SummonShop on the parent transform, asked to refresh its money display before a repeat
    /// multi draw.
    /// </summary>
    private SummonShop parent;

    protected override void onCreate()
	{
		base.onCreate();

		GameObject go;

		go = Utils.GetGameObject(this.gameObject, "Buttons/btnOnceMercenaryEquipment");
		UIEventListener.Get(go).onClick = onClickEvent;

		go = Utils.GetGameObject(this.gameObject, "Buttons/btnMultiMercenaryEquipment");
		UIEventListener.Get(go).onClick = onClickEvent;

		go = Utils.GetGameObject(this.gameObject, "Buttons/btnVIPMercenaryEquipment");
		UIEventListener.Get(go).onClick = onClickEvent;

		_lbOnceDrawCost = Utils.GetGameObject(this.gameObject, "Buttons/btnOnceMercenaryEquipment/lbCost").GetComponent<UILabel>();
		_lbMultipleDrawCost = Utils.GetGameObject(this.gameObject, "Buttons/btnMultiMercenaryEquipment/lbCost").GetComponent<UILabel>();
		_lbVipDrawCost = Utils.GetGameObject(this.gameObject, "Buttons/btnVIPMercenaryEquipment/lbCost").GetComponent<UILabel>();
		_spDrawVipLock = Utils.GetGameObject(this.gameObject, "Buttons/btnVIPMercenaryEquipment/spLock").GetComponent<UISprite>();
		_lbVipDrawCnt = Utils.GetGameObject(obj, "Buttons/btnVIPMercenaryEquipment/DrawCount/lbVipDrawCnt").GetComponent<UILabel>();

        parent = transform.parent.GetComponent<SummonShop>();
	}

	public void SetDrawCost()
	{
        DrawRulesTbl pDrawTbl = DrawRulesTblMgr.PTR.Find((int)eDRAW_TYPE.DT_Merc_Once_Hammer_Cash);
        _iOnceDrawCost = pDrawTbl.iRubyCost;
        _lbOnceDrawCost.text = string.Format("{0}", _iOnceDrawCost);

        pDrawTbl = DrawRulesTblMgr.PTR.Find((int)eDRAW_TYPE.DT_Merc_Ten_Hammer_Cash);
        _iMultipleDrawCount = pDrawTbl.iDrawCount + 1;
        _iMultipleDrawCost = pDrawTbl.iRubyCost;
        _lbMultipleDrawCost.text = string.Format("{0}", _iMultipleDrawCost);

        pDrawTbl = DrawRulesTblMgr.PTR.Find((int)eDRAW_TYPE.DT_Merc_Once_VipHammer_Cash);
        _iVipDrawCost = pDrawTbl.iRubyCost;
        _lbVipDrawCost.text = string.Format("{0}", _iVipDrawCost);

		SetVipButton();
	}

	/// <summary>
	/// Remaining is the daily limit minus today's uses, e.g. 3 allowed and 1 used shows "2/3". The
	/// lock is hidden only when the VIP level meets the rule and uses remain.
	/// </summary>
	private void SetVipButton()
	{
        DrawRulesTbl pDrawTbl = DrawRulesTblMgr.PTR.Find((int)eDRAW_TYPE.DT_Merc_Once_VipHammer_Cash);
        if (null == pDrawTbl)
			return;
		
        int iVipLevel = (int)InfoMgr.PTR._VIPInfo._byVIPLv;
        int iReqVIPLv = pDrawTbl.iReqVIPLv;
        int iUsedCnt = InfoMgr.PTR._pDailyInfo.byVIPDrawMercItemCnt;
        int iTotalCnt = pDrawTbl.iDailyCnt;
        int iRemainCnt = iTotalCnt - iUsedCnt;

        _lbVipDrawCnt.text = string.Format("{0:0}/{1:0}", iRemainCnt, iTotalCnt);


        if (iVipLevel >= iReqVIPLv && iUsedCnt < iTotalCnt)
        {
            ObjectUtils.SetActive(_spDrawVipLock, false);
        }
		else
		{
            ObjectUtils.SetActive(_spDrawVipLock, true);
		}
	}

	/// <summary>
	/// Builds a one-count item icon at depth 10 and looks up the item's display name from the
	/// string table for the result popups.
	/// </summary>
	private void getShowingInfo(int itemTblId, out GameObject goIcon, out string itemName)
	{
		ItemSlot slot = ItemSlot.GetObject(null, 1f);
		slot.SetSlotItem(itemTblId, 1, 0, 1);
		slot.SetDepth(10);
		goIcon = slot.obj;
		
		ItemTbl tbl = ItemTblMgr.PTR.Find(itemTblId);
		StringMgr.PTR.GetItemStr(tbl.iString, out itemName);
	}

#region POPUP_COROUTINE
    /// <summary>
    /// Shows the ten-view popup one item per step, waits for it to finish, destroys it, then opens
    /// the result popup with an icon and name for each drawn item.
    /// </summary>
    private IEnumerator BuyMultiplePopupCoroutine(List<ItemInfo> lst)
	{
		GachaTenViewPopup popup = GachaTenViewPopup.GetObject(trf.parent);
		
		yield return StartCoroutine(popup.show(lst.Count, (GachaTenViewPopup p, int index) =>
		{
			p.SetData(lst[index]);
		}));

        Destroy(popup.obj);
		GameObject go = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaTenViewResultPopup");
		GachaTenViewResultPopup resultPopup = ObjectUtils.AddComponent<GachaTenViewResultPopup>(go);
		go.transform.parent = trf.parent;
		go.transform.localScale = Vector3.one;
		Vector3 localPos = Vector3.zero;
		localPos.z = -100;
		go.transform.localPosition = localPos;
		
		GameObject[] arIcons = new GameObject[_iMultipleDrawCount];
		string[] arNames = new string[_iMultipleDrawCount];
		
		for (int i = 0; i < lst.Count; ++i)
		{
			getShowingInfo(lst[i].iTableID, out arIcons[i], out arNames[i]);
		}
		resultPopup.Init(arIcons, _iMultipleDrawCount, (GameObject btn) =>
		{
			if (btn.name.Equals("btnOneMore"))
			{
                // A repeat draw re-checks ten free slots and the multi-draw price before resending
                // the multi request, with no confirmation question.
                bool bMakeInven = InfoMgr.PTR.CheckiAvailableInventoryCount(10);
                if (false == bMakeInven)
                    return;

                parent.UpdateMoneyValue();
                if (UIRootShopPanel.checkEnougnCash(_iMultipleDrawCost))
					NetworkMain.Instance.Shop_RequestDrawMercenaryItem((int)eDRAW_TYPE.DT_Merc_Ten_Hammer_Cash, _CbBuyResult);
			}
			else if (btn.name.Equals("btnClose"))
			{
				_iRewardToken = 0;
			}
		});
		lst = null;
		popup = null;
		resultPopup = null;
	}
#endregion POPUP_COROUTINE
	
	public void onClickEvent(GameObject btn)
	{
		bool bResult = false;
		string msg = string.Empty;
		// Buttons are told apart by GameObject name; each case checks inventory room, then ruby,
		// then asks with the cost put in front of the localized question, e.g. "300" followed by
		// the text.
		switch (btn.name)
		{
			case "btnOnceMercenaryEquipment":
                bResult = InfoMgr.PTR.CheckiAvailableInventoryCount(1);
                if (false == bResult)
                    return;

                if (false == UIRootShopPanel.checkEnougnCash(_iOnceDrawCost))
                {
                    msg = Localize.Get("msg_not_enough_ruby");
					LobbyUIController.Inst.showMsg(msg, true);
					return;
				}

                msg = Localize.Get("msg_ask_using_ruby");
                msg = string.Format("{0}{1}", _iOnceDrawCost, msg);
				LobbyUIController.Inst.showYesNoQuestion(msg, (QuestionBox.Select sel) => {
					if (sel == QuestionBox.Select.Positive)
					{
						LobbyUIController.Inst.mLoading.show();
						NetworkMain.Instance.Shop_RequestDrawMercenaryItem((int)eDRAW_TYPE.DT_Merc_Once_Hammer_Cash, _CbBuyResult);
					}
				});
				break;

			case "btnMultiMercenaryEquipment":
                bResult = InfoMgr.PTR.CheckiAvailableInventoryCount(10);
                if (false == bResult)
                    return;

                if (false == UIRootShopPanel.checkEnougnCash(_iMultipleDrawCost))
                {
                    msg = Localize.Get("msg_not_enough_ruby");
					LobbyUIController.Inst.showMsg(msg, true);
					return;
				}

				msg = Localize.Get("msg_ask_using_ruby");
				msg = string.Format("{0}{1}", _iMultipleDrawCost, msg);
				LobbyUIController.Inst.showYesNoQuestion(msg, (QuestionBox.Select sel) => {
					if (sel == QuestionBox.Select.Positive)
					{
						LobbyUIController.Inst.mLoading.show();
						NetworkMain.Instance.Shop_RequestDrawMercenaryItem((int)eDRAW_TYPE.DT_Merc_Ten_Hammer_Cash, _CbBuyResult);
					}
				});
				break;
			
			case "btnVIPMercenaryEquipment":
                bResult = InfoMgr.PTR.CheckiAvailableInventoryCount(1);
                if (false == bResult)
                    return;

                if (false == UIRootShopPanel.checkEnougnCash(_iVipDrawCost))
                {
                    msg = Localize.Get("msg_not_enough_ruby");
                    LobbyUIController.Inst.showMsg(msg, true);
                    return;
                }

                msg = Localize.Get("msg_ask_using_ruby");
                msg = string.Format("{0}{1}", _iVipDrawCost, msg);
				LobbyUIController.Inst.showYesNoQuestion(msg, (QuestionBox.Select sel) => {
					if (sel == QuestionBox.Select.Positive)
					{
						// Only marks the draw as VIP and shows the loading indicator.
						_bIsVipDraw = true;
						LobbyUIController.Inst.mLoading.show();
					}
				});
				break;
		}
	}
	
	private void showBuyOnePopup(int itemId)
	{
		GameObject go = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaOneViewPopup");
		GachaOneViewPopup gachaViewPopup = ObjectUtils.AddComponent<GachaOneViewPopup>(go);
		go.transform.parent = trf.parent;
		go.transform.localScale = Vector3.one;
		Vector3 localPos = Vector3.zero;
		localPos.z = -100;
		go.transform.localPosition = localPos;

		GameObject goIcon;
		string itemName;
		getShowingInfo(itemId, out goIcon, out itemName);
		ItemTbl tbl = ItemTblMgr.PTR.Find(itemId);
		gachaViewPopup.Init(goIcon, itemName, tbl.iInfoGrade, (GameObject btn) => { });
	}
	
	
	private void _CbBuyResult(int result, ByteArray packet)
	{
		Networks.Log("_CbBuyResult result : " + result);
		LobbyUIController.Inst.mLoading.hide();

		if (result != (int)eSE_TYPE.eSE_OK)
		{
			string errMsg = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(errMsg, null);  
			return;
		}
		
		Message pMessage = new Message(packet);

		// The VIP count byte comes before the cash field, so it has to be read first when the flag
		// is set, or every later read would be misaligned.
		if (_bIsVipDraw)
		{
			_bIsVipDraw = false;
			byte byCount;
			pMessage.Read(out byCount);
			InfoMgr.PTR._pDailyInfo.byVIPDrawMercItemCnt = byCount;
			SetVipButton();
		}
		

		// Reply body after the optional VIP byte: the new ruby balance, a list of changed existing
		// items, then the list of drawn items.
		int iUpdateCash;
		pMessage.Read(out iUpdateCash);
		InfoMgr.PTR._kAccountInfo.iCash = iUpdateCash;
		
		List<ItemInfo> olditems = new List<ItemInfo>();
		Epic.Marshaler.Read(pMessage, out olditems);

		if (olditems.Count != 0)
		{
			for (int i = 0; i < olditems.Count; ++i)
			{ 
				ItemInfo pItem = InfoMgr.PTR.GetItemInfoFromServerId(olditems[i].iServerId);
				if (null == pItem)
				{
					InfoMgr.PTR.AddItemInfo(olditems[i]);
				}
				else
				{
					pItem.iCount = olditems[i].iCount;
				}
				
				int Epic_Equipment_Token = (int)eITEM_TYPE.Epic_Equipment_Token;
				if (Epic_Equipment_Token == olditems[i].iTableID)
				{
					// Token gain is the token item's new count minus the amount stored in InfoMgr,
					// e.g. 40 reported and 25 stored gives 15.
					_iRewardToken = InfoMgr.PTR._pTradeShopCost.iEquipmentTokenAmount;
					_iRewardToken = olditems[i].iCount - _iRewardToken;
				}
			}
		}

		List<ItemInfo> newItems = new List<ItemInfo>();
		Epic.Marshaler.Read(pMessage, out newItems);
		
		// An empty drawn list ends here, before any popup and before the top bar update.
		if (newItems.Count == 0)
		{
			return;
		}
		
		for (int i = 0; i < newItems.Count; ++i)
		{
			ItemInfo pItem = InfoMgr.PTR.GetItemInfoFromServerId(newItems[i].iServerId);
			if (null == pItem)
			{
				InfoMgr.PTR.AddItemInfo(newItems[i]);
				InfoMgr.PTR.AddNewItemInfo(newItems[i]);
			}
			else
			{
				// Each entry is rewritten to the amount gained so the popups show what was drawn,
				// e.g. 2 owned and 5 reported leaves 3 in the entry.
				int tempCnt = pItem.iCount;
				pItem.iCount = newItems[i].iCount;
				InfoMgr.PTR.AddNewItemInfo(pItem);
				newItems[i].iCount -= tempCnt;
			}
		}
		
		// A single drawn item gets the one-item popup; more than one runs the step-through
		// coroutine.
		if (newItems.Count == 1)
		{
			showBuyOnePopup(newItems[0].iTableID);
		}
		else
		{
                StartCoroutine(BuyMultiplePopupCoroutine(newItems));
		}

		InfoMgr.PTR.UpdateTopbar();
	}
}
