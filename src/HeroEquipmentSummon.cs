/*
 * Runs a summon screen with three draw buttons. onCreate wires each button to onClickEvent and
 * caches the cost and VIP labels, and SetDrawCost must run before any click so that the cached
 * costs are filled. A click checks inventory space and ruby balance, asks for confirmation, shows
 * the loading indicator and sends a draw request whose reply goes to _CbBuyResult. That callback
 * reads the reply in a fixed order (a VIP count only for VIP draws, then cash, a reward list and a
 * drawn-item list) and merges the items into InfoMgr. It then shows either a single-item popup or
 * a coroutine that pages through several items and ends on a result popup offering another multi
 * draw.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Summon screen for single, multi and VIP equipment draws. Costs come from DrawRulesTbl rows 1, 2
/// and 7, and draw requests are sent with the same ids.
/// </summary>
public class HeroEquipmentSummon : BaseUI
{	
	int _iOnceDrawCost;
    /// <summary>
    /// One more than the multi rule's iDrawCount, and the size of the icon and name arrays built
    /// for the result popup.
    /// </summary>
    int _iMultipleDrawCount;
    int _iMultipleDrawCost;
    int _iVipDrawCost;

    UILabel _lbOnceDrawCost;
	UILabel _lbMultipleDrawCost;
	UILabel _lbVipDrawCost;

    UISprite _spDrawVipLock;
    UILabel _lbVipDrawCnt;

	/// <summary>
	/// Token gain from the last draw: the reward's count of table id 70 minus
	/// iEquipmentTokenAmount. It is reset to 0 when the result popup is closed.
	/// </summary>
	int _iRewardToken;

	/// <summary>
	/// Set just before a VIP request is sent, so that _CbBuyResult reads the extra leading byte
	/// that only VIP replies carry.
	/// </summary>
	bool _bIsVipDraw;

    //메인에 대한 reference.
    static Dictionary<string, int> _ReferenceMapForParent = new Dictionary<string, int>
    {
      {"btnOnceHeroEquipment",0 }
      ,{"btnMultiHeroEquipment",1 }
      ,{"btnVIPHeroEquipment",2 }
    };

    SummonShop parent;
    static System.Action<GameObject> OnBackPopupFromTwelvePopup = delegate(GameObject btn) { };


    /// <summary>
    /// The paths are relative to obj. The button GameObject names are matched again in
    /// onClickEvent's switch, so renaming a button in the prefab stops its click from doing
    /// anything.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();
        GameObject go;

        //1회 뽑기 버튼
        go = Utils.GetGameObject(obj, "Buttons/btnOnceHeroEquipment");
        UIEventListener.Get(go).onClick = onClickEvent;
        //12회 뽑기 버튼
        go = Utils.GetGameObject(obj, "Buttons/btnMultiHeroEquipment");
        UIEventListener.Get(go).onClick = onClickEvent;
        //vip 뽑기 버튼
        go = Utils.GetGameObject(obj, "Buttons/btnVIPHeroEquipment");
        UIEventListener.Get(go).onClick = onClickEvent;

        _lbOnceDrawCost = Utils.GetGameObject(obj, "Buttons/btnOnceHeroEquipment/lbCost").GetComponent<UILabel>();
		_lbMultipleDrawCost = Utils.GetGameObject(obj, "Buttons/btnMultiHeroEquipment/lbCost").GetComponent<UILabel>();
		_lbVipDrawCost = Utils.GetGameObject(obj, "Buttons/btnVIPHeroEquipment/lbCost").GetComponent<UILabel>();

        _spDrawVipLock = Utils.GetGameObject(obj, "Buttons/btnVIPHeroEquipment/spLock").GetComponent<UISprite>();
        _lbVipDrawCnt = Utils.GetGameObject(obj, "Buttons/btnVIPHeroEquipment/DrawCount/lbVipDrawCnt").GetComponent<UILabel>();

        // Expects a SummonShop on the direct parent transform; the one-more handler uses it to
        // refresh money before checking cash.
        parent = transform.parent.GetComponent<SummonShop>();
    }

	public void SetDrawCost()
	{
		DrawRulesTbl DrawRule;

		DrawRule = DrawRulesTblMgr.PTR.Find(1);
		_iOnceDrawCost = DrawRule.iRubyCost;
		_lbOnceDrawCost.text = string.Format("{0}", _iOnceDrawCost);

		DrawRule = DrawRulesTblMgr.PTR.Find(2);
		// Example: a rule with iDrawCount 11 gives _iMultipleDrawCount 12, matching the
		// twelve-draw button.
		_iMultipleDrawCount = DrawRule.iDrawCount + 1;
		_iMultipleDrawCost = DrawRule.iRubyCost;
		_lbMultipleDrawCost.text = string.Format("{0}", _iMultipleDrawCost);

		DrawRule = DrawRulesTblMgr.PTR.Find(7);
		_iVipDrawCost = DrawRule.iRubyCost;
		_lbVipDrawCost.text = string.Format("{0}", _iVipDrawCost);

        // SetVipButton looks up rule 7 again and refreshes the VIP counter and lock from the
        // current daily info.
        SetVipButton();
	}

    void SetVipButton()
    {
        DrawRulesTbl DrawRule = DrawRulesTblMgr.PTR.Find(7);
        if (DrawRule == null)
            return;

        int iNowVipLv = InfoMgr.PTR._VIPInfo._byVIPLv;
        int iReqVipLv = DrawRule.iReqVIPLv;
        int iCnt = (int)InfoMgr.PTR._pDailyInfo.byVIPDrawHeroItemCnt;
        int iCntMax = DrawRule.iDailyCnt;
        // Shows remaining over maximum; for example iDailyCnt 3 with 1 already used shows "2/3".
        int iDrawAbleCnt = iCntMax - iCnt;
        _lbVipDrawCnt.text = string.Format("{0:0}/{1:0}", iDrawAbleCnt, iCntMax);
        // The lock sprite is hidden only when the VIP level is high enough and daily uses remain.
        // A count equal to the maximum shows the lock.
        if ((iNowVipLv >= iReqVipLv) && (iCnt < iCntMax))
            ObjectUtils.SetActive(_spDrawVipLock, false);
        else
            ObjectUtils.SetActive(_spDrawVipLock, true);
    }
 
    /// <summary>
    /// Each call creates a new ItemSlot icon (count 1, depth 10) that the caller then places. It
    /// also looks up the localized name through the item table's iString.
    /// </summary>
    void getShowingInfo(int itemTblId, out GameObject goIcon, out string itemName)
    {
		// 아이템 아이콘을 갱신
		ItemSlot itemSlot = ItemSlot.GetObject(null, 1f);
        itemSlot.SetSlotItem(itemTblId, 1, 0, 1);
		itemSlot.SetDepth(10);
        goIcon = itemSlot.obj;

        // 이름 얻기
        ItemTbl myItemTbl = ItemTblMgr.PTR.Find(itemTblId);
        StringMgr.PTR.GetItemStr(myItemTbl.iString, out itemName);

    }
    /// <summary>
    /// First pages through every drawn item in GachaTenViewPopup and waits for its show coroutine
    /// to finish. It then destroys that popup and builds the result popup under the same parent,
    /// with a z offset of -100.
    /// </summary>
    IEnumerator BuyMultiplePopupCoroutine(List<ItemInfo> lst)
    {
        GachaTenViewPopup popup = GachaTenViewPopup.GetObject(trf.parent);
        yield return StartCoroutine(popup.show(lst.Count, delegate(GachaTenViewPopup p, int index) {p.SetData(lst[index]); }));
        Destroy(popup.obj);
        
        GameObject go = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaTenViewResultPopup");
        GachaTenViewResultPopup resultPopup = ObjectUtils.AddComponent<GachaTenViewResultPopup>(go);
        go.transform.parent = trf.parent;
        go.transform.localScale = Vector3.one;
        Vector3 localPos = Vector3.zero;
        localPos.z = -100.0f;
        go.transform.localPosition = localPos;


        // The arrays are sized by the rule-derived count, and only the first lst.Count entries get
        // filled. Any slots beyond that stay null.
        GameObject[] arIcons = new GameObject[_iMultipleDrawCount];
        string[] arNames = new string[_iMultipleDrawCount];

        for (int i = 0; i < lst.Count; ++i)
            getShowingInfo(lst[i].iTableID, out arIcons[i], out arNames[i]);

        resultPopup.Init(arIcons,
			_iMultipleDrawCount,
            delegate(GameObject btn)
        {
            // "One more" repeats the multi-draw checks (ten free slots, refreshed money, enough
            // cash) but sends request 2 directly, without the yes/no question or the loading
            // indicator.
            if (btn.name.Equals("btnOneMore"))
            {
                bool bResult = InfoMgr.PTR.CheckiAvailableInventoryCount(10);
                if (false == bResult)
                    return;

                parent.UpdateMoneyValue();
                if (true == UIRootShopPanel.checkEnougnCash(_iMultipleDrawCost))
                    NetworkMain.Instance.Shop_RequestDrawHeroItem(2, _CbBuyResult);
            }
            else if (btn.name.Equals("btnClose"))
				_iRewardToken = 0;
        },
        null);
        lst = null;
        popup = null;
        resultPopup = null;
    }


    /// <summary>
    /// Every case follows the same gate order: free inventory (1 slot for single and VIP, 10 for
    /// multi), then enough rubies, otherwise a message and return. A confirmation then shows the
    /// cost formatted into strNeedRuby, and only a Positive answer sends the request.
    /// </summary>
    public void onClickEvent(GameObject btn)
    {
        bool bResult = false;
        string strQuestionTitle = string.Empty;
        string strLackOfRubyTxt = Localize.Get("txt_lack_of_ruby");
        string strNeedRuby = Localize.Get("txt_ask_summon_pay_ruby");
        switch(btn.name)
        {
			case "btnOnceHeroEquipment":
				bResult = InfoMgr.PTR.CheckiAvailableInventoryCount(1);
				if (false == bResult)
					return;

				if (false == UIRootShopPanel.checkEnougnCash(_iOnceDrawCost))
				{
					LobbyUIController.Inst.showMsg(strLackOfRubyTxt, true);
					return;
				}
				else
					strQuestionTitle = string.Format(strNeedRuby, _iOnceDrawCost);

				LobbyUIController.Inst.showYesNoQuestion(strQuestionTitle, 
				delegate (QuestionBox.Select sel) {
					if (sel == QuestionBox.Select.Positive)
					{
						LobbyUIController.Inst.mLoading.show();
						NetworkMain.Instance.Shop_RequestDrawHeroItem(1, _CbBuyResult);
					}
				});
				break;

			case "btnMultiHeroEquipment":
				bResult = InfoMgr.PTR.CheckiAvailableInventoryCount(10);
				if (false == bResult)
					return;
				
				if (false == UIRootShopPanel.checkEnougnCash(_iMultipleDrawCost))
				{
					LobbyUIController.Inst.showMsg(strLackOfRubyTxt, true);
					return;
				}
				else
					strQuestionTitle = string.Format(strNeedRuby, _iMultipleDrawCost);
				LobbyUIController.Inst.showYesNoQuestion(strQuestionTitle, 
					delegate (QuestionBox.Select sel) {
						if (sel == QuestionBox.Select.Positive)
						{
							LobbyUIController.Inst.mLoading.show();
							NetworkMain.Instance.Shop_RequestDrawHeroItem(2, _CbBuyResult);
						}
				});
				break;
			case "btnVIPHeroEquipment":
				bResult = InfoMgr.PTR.CheckiAvailableInventoryCount(1);
				if (false == bResult)
					return;
				
				if (false == UIRootShopPanel.checkEnougnCash(_iVipDrawCost))
				{
					LobbyUIController.Inst.showMsg(strLackOfRubyTxt, true);
					return;
				}
				else
					strQuestionTitle = string.Format(strNeedRuby, _iVipDrawCost);
				LobbyUIController.Inst.showYesNoQuestion(strQuestionTitle, 
					delegate (QuestionBox.Select sel) {
						if (sel == QuestionBox.Select.Positive)
						{
							// The flag is set only after confirmation, so a cancelled VIP question
							// leaves the reply format unchanged.
							_bIsVipDraw = true;
							LobbyUIController.Inst.mLoading.show();
							NetworkMain.Instance.Shop_RequestDrawHeroItem(7, _CbBuyResult);
						}
				});
				break;
        }
    }

    /// <summary>
    /// Shows one drawn item: loads the popup prefab, puts it under this panel's parent at z -100,
    /// and passes the icon, name and the item table's iInfoGrade. Its button callback does nothing.
    /// </summary>
    void showBuyOnePopup(int itemId)
    {
        GameObject go = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaOneViewPopup");
        GachaOneViewPopup popup = ObjectUtils.AddComponent<GachaOneViewPopup>(go);
        go.transform.parent = trf.parent;
        go.transform.localScale = Vector3.one;
        Vector3 localPos = Vector3.zero;
        localPos.z = -100.0f;
        go.transform.localPosition = localPos;
        GameObject icon; string name;
        getShowingInfo(itemId, out icon, out name);
        ItemTbl tbl = ItemTblMgr.PTR.Find(itemId);
        popup.Init(icon, name, tbl.iInfoGrade, delegate(GameObject btn) { });
    }

    /// <summary>
    /// Hides the loading indicator first. A nonzero result is turned into its eSE_TYPE name, which
    /// serves as the localization key for the error box.
    /// </summary>
    void _CbBuyResult(int result, ByteArray packet)
    {
        Networks.Log("_CbBuyResult result : " + result);
        LobbyUIController.Inst.mLoading.hide();

        if (result != 0)
        {
            string strErrorMsg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strErrorMsg, null);
            return;
        }

        // Reads must follow the server's field order exactly: the optional VIP byte, the int
        // stored as account cash, the reward list, then the drawn-item list.
        Message msg = new Message(packet);
		if (true == _bIsVipDraw)
		{
			_bIsVipDraw = false;

			byte byVipCnt;
			msg.Read(out byVipCnt);
            InfoMgr.PTR._pDailyInfo.byVIPDrawHeroItemCnt = byVipCnt;
			SetVipButton();
		}

        int iAddExp;
        msg.Read(out iAddExp);
        InfoMgr.PTR._kAccountInfo.iCash = iAddExp;

        List<ItemInfo> lsReward;
        // Reward counts are totals from the server, so existing items get their count overwritten
        // rather than added to.
        Epic.Marshaler.Read(msg, out lsReward);
        if (0 < lsReward.Count)
        {
            for (int i = 0; i < lsReward.Count; i++)
            {
                ItemInfo myItem = InfoMgr.PTR.GetItemInfoFromServerId(lsReward[i].iServerId);
                if (myItem == null)
                    InfoMgr.PTR.AddItemInfo(lsReward[i]);
                else
                    myItem.iCount = lsReward[i].iCount;

                const int MILEAGE_TBL_ID = 70;
                if (MILEAGE_TBL_ID == lsReward[i].iTableID)
                {
                    _iRewardToken = InfoMgr.PTR._pTradeShopCost.iEquipmentTokenAmount;
                    // Example: a reward token total of 150 with iEquipmentTokenAmount 120 gives
                    // _iRewardToken 30.
                    _iRewardToken = lsReward[i].iCount - _iRewardToken;
                }
            }
        }

        List<ItemInfo> tbl = new List<ItemInfo>();
        Epic.Marshaler.Read(msg, out tbl);

        // An empty drawn list ends here, before any popup and before the top bar is updated.
        if (tbl.Count == 0)
            return;

        for (int i = 0; i < tbl.Count; ++i)
        {
            
            ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(tbl[i].iServerId);

            if (itemInfo == null)
            {
                InfoMgr.PTR.AddItemInfo(tbl[i]);
                InfoMgr.PTR.AddNewItemInfo(tbl[i]); // 신규 아이템일경우 신규 아이템 리스트에 추가해준다.
            }
            else
            {
                // Turns the server total into the gained amount for display. For example, holding
                // 3 and receiving a total of 5 leaves tbl[i].iCount at 2, while the stored item
                // keeps 5.
                int iBefore = itemInfo.iCount;
                itemInfo.iCount = tbl[i].iCount;
                InfoMgr.PTR.AddNewItemInfo(itemInfo); // 기존 ? 아이템 개수가 바뀌었을 경우 신규 아이템 리스트에 추가해준다.
                tbl[i].iCount -= iBefore;
            }
        }

        // Exactly one item gets the single popup; two or more go through the paging coroutine.
        if (tbl.Count == 1)
            showBuyOnePopup(tbl[0].iTableID);
        else
            StartCoroutine(BuyMultiplePopupCoroutine(tbl));

		InfoMgr.PTR.UpdateTopbar();
    }

}
