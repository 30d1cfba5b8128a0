/*
 * Shows the player's VIP level, progress toward the next level and, for a browsable level, its
 * benefit text and gift box, and handles buying that box. show runs PopupUpdate, which must call
 * SetVipTables first because SetLevel and SetExpSlider read the two VIP rows it stores.
 * _iReviewLevel starts at the player's level and the arrow buttons move it. VipSpecialBenefit and
 * SetVipGiftBox redraw from _iReviewLevel, and SetVipGiftBox stores the gift box row that the list
 * popup, the buy popup and the purchase request then read. A successful purchase replaces the cash
 * and the bought list held in InfoMgr.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public class VIPBenefitPopup : SyriLix.JJPopupBase
{
	private	UILabel				_lbVIPLevel;
	private	UILabel				_lbVIPExp;
	private	UILabel				_lbRemainingRubyAmount;
	private	UILabel				_lbBenefitTitle;
	private	UISlider			_slExpSlider;
	
	/// <summary>
	/// Row for the player's current VIP level; its iRubyGainExp is used as the total experience
	/// needed to leave that level, since SetLevel subtracts the player's whole _Exp from it.
	/// </summary>
	private VipTbl				_pCurrenVipTbl;
	/// <summary>
	/// Row for the level below the current one; it is looked up only when the current level is
	/// above 0, and SetExpSlider reads it only in that case.
	/// </summary>
	private VipTbl				_pBeforeVipTbl;

	private GameObject			_goBenefitContents;
	private UIGrid				_grContents;
	private UIScrollView		_svContents;
	/// <summary>
	/// Level whose benefits and gift box are on screen; it starts at the player's level in
	/// SetVipTables and the arrow buttons keep it within 0 to 15.
	/// </summary>
	private int					_iReviewLevel;

	// gift box
	private VIPGiftBoxTbl		_pVipGiftBoxTbl;
	private GameObject			_goVipGiftBoxContent;
	private UILabel				_lbVipGiftBoxTitle;
	private UILabel				_lbVipGiftBoxSaleRate;
	private UILabel				_lbGiftBoxCostBefore;
	private UILabel				_lbGiftBoxCostAfter;
	private GameObject			_goVipGiftBoxListPopup;
	private UIScrollView		_svVipGiftBoxListPopup;
	private GameObject			_goVipGiftBoxListItem;
	private UIGrid				_gdVipGiftBoxList;
	private UILabel				_lbVipGiftBoxListPopupTitle;
	private UILabel				_lbVipLevelZeroMessage;
	private UISprite			_spHelpIcon;

	private GameObject			_goDimBtnBuy;
	private GameObject			_goBuyPopup;
	private UILabel				_lbBuyPopupPrice;

	/// <summary>
	/// Every widget is resolved by its path under obj, so renaming a node in the prefab breaks the
	/// matching lookup. The list popup and the buy popup each have buttons named btnBuy and
	/// btnCancel, so each popup gets its own listener rather than sharing one name switch.
	/// </summary>
	public override void JJInit()
	{
		base.JJInit();

		_lbVIPLevel				= Utils.GetGameObject(obj, "Labels/lbVIPLevel").GetComponent<UILabel>();
		_lbVIPExp				= Utils.GetGameObject(obj, "Labels/lbVIPExp").GetComponent<UILabel>();
		_lbRemainingRubyAmount	= Utils.GetGameObject(obj, "Labels/lbRemainingRubyAmount").GetComponent<UILabel>();
		_lbBenefitTitle			= Utils.GetGameObject(obj, "Labels/lbBenefitTitle").GetComponent<UILabel>();

		_slExpSlider			= Utils.GetGameObject(obj, "ExpSlider").GetComponent<UISlider>();

		_goBenefitContents		= Utils.GetGameObject(obj, "ScrollView/Child/BenefitContent");
		_grContents				= Utils.GetGameObject(obj, "ScrollView/Grid").GetComponent<UIGrid>();
		_svContents				= Utils.GetGameObject(obj, "ScrollView").GetComponent<UIScrollView>();

		JJButtonsEvent("Buttons", UIEffectSound.NONE);

		// vipGiftBox
		_goVipGiftBoxContent		= Utils.GetGameObject(obj, "VipGiftBox/Content");
		_lbVipGiftBoxTitle			= Utils.GetGameObject(obj, "VipGiftBox/Base/lbTitle").GetComponent<UILabel>();
		_lbVipGiftBoxSaleRate		= Utils.GetGameObject(_goVipGiftBoxContent, "lbSaleRate").GetComponent<UILabel>();
		_lbGiftBoxCostBefore		= Utils.GetGameObject(_goVipGiftBoxContent, "lbCostBeforeSale").GetComponent<UILabel>();
		_lbGiftBoxCostAfter			= Utils.GetGameObject(_goVipGiftBoxContent, "lbCostAfterSale").GetComponent<UILabel>();
		_lbVipLevelZeroMessage		= Utils.GetGameObject(obj, "VipGiftBox/lbVipLevelZeroMessage").GetComponent<UILabel>();

		_spHelpIcon					= Utils.GetGameObject(obj, "Buttons/btnHelp").GetComponent<UISprite>();
		_goDimBtnBuy				= Utils.GetGameObject(obj, "Buttons/btnBuy/sPDim");

		_goVipGiftBoxListPopup		= Utils.GetGameObject(obj, "VipGiftBoxListPopup");
		_svVipGiftBoxListPopup		= Utils.GetGameObject(_goVipGiftBoxListPopup, "ScrollView").GetComponent<UIScrollView>();
		_goVipGiftBoxListItem		= Utils.GetGameObject(_goVipGiftBoxListPopup, "ScrollView/Child/VipGiftBoxListItem");
		_gdVipGiftBoxList			= Utils.GetGameObject(_goVipGiftBoxListPopup, "ScrollView/Grid").GetComponent<UIGrid>();
		_lbVipGiftBoxListPopupTitle = Utils.GetGameObject(_goVipGiftBoxListPopup, "Base/spTitle/lbTitle").GetComponent<UILabel>();

		GameObject btnCancel = Utils.GetGameObject(obj, "VipGiftBoxListPopup/Buttons/btnCancel");
		UIEventListener.Get(btnCancel).onClick = OnClickPopupButtons;

		GameObject btnBuy = Utils.GetGameObject(obj, "VipGiftBoxListPopup/Buttons/btnBuy");
		UIEventListener.Get(btnBuy).onClick = OnClickPopupButtons;

		// The list popup starts hidden; ShowVipGiftBoxList opens it.
		ObjectUtils.SetActive(_goVipGiftBoxListPopup, false);

		_goBuyPopup = Utils.GetGameObject(obj, "BuyPopup");
		_lbBuyPopupPrice = Utils.GetGameObject(_goBuyPopup, "lbPrice").GetComponent<UILabel>();

		btnBuy = Utils.GetGameObject(_goBuyPopup, "Buttons/btnBuy");
		UIEventListener.Get(btnBuy).onClick = OnClickBuyPopupButtons;

		GameObject btnGiftBoxCancel = Utils.GetGameObject(_goBuyPopup, "Buttons/btnCancel");
		UIEventListener.Get(btnGiftBoxCancel).onClick = OnClickBuyPopupButtons;
	}

	public override void show()
	{
		base.show();

		PopupUpdate();
	}

	/// <summary>
	/// Order matters: SetVipTables fills the table fields and _iReviewLevel that every later step
	/// reads.
	/// </summary>
	public void PopupUpdate()
	{
		SetVipTables();
		SetLevel();
		SetExpSlider();
		VipSpecialBenefit();
		SetVipGiftBox();
	}

	public override void hide()
	{
		base.hide();
	}

	/// <summary>
	/// Scans VipTblMgr ids upward from 1 and returns the first row whose iVipLv matches. The scan
	/// ends at the first id with no row, so an absent level, or one stored past a gap in ids,
	/// yields null. Example: rows 1 to 4 holding levels 0 to 3, with vipLv 2, stop at id 3.
	/// </summary>
	void FindVipTable(int vipLv, out VipTbl vipTbl)
	{
		int tblId = 0;
		while(true)
		{
			++tblId;
			VipTbl tbl = VipTblMgr.PTR.Find(tblId);
			if(tbl == null)
			{
				vipTbl = null;
				return;
			}	
			
			if(tbl.iVipLv != vipLv)
				continue;

			vipTbl = tbl;
			return;
		}
	}

	/// <summary>
	/// When a lookup fails the method returns early, and _iReviewLevel keeps its previous value.
	/// </summary>
	void SetVipTables()
	{
		int currentVipLv = InfoMgr.PTR._VIPInfo._byVIPLv;

		// 현재레벨에 대한 VIP REWARD 정보
		FindVipTable(currentVipLv, out _pCurrenVipTbl);
		if(null == _pCurrenVipTbl) return;

		// 이전레벨에 대한 VIP REWARD 정보
		// VIP레벨이 0일 경우 이전 정보를 읽어오지 않는다
		int beforeVipLv = currentVipLv - 1;
		// At level 0 beforeVipLv is -1, so _pBeforeVipTbl is not looked up and keeps whatever it
		// held.
		if(0 <= beforeVipLv)
		{
			FindVipTable(beforeVipLv, out _pBeforeVipTbl);
			if(null == _pBeforeVipTbl) return;
		}

		// Reached only when every lookup that was needed succeeded.
		_iReviewLevel = currentVipLv;
	}

	/// <summary>
	/// A positive iRubyGainExp means a next level exists, and the gap to it is that total minus the
	/// player's exp. Example: iRubyGainExp 5000 and _Exp 3200 give 1800 rubies to level iVipLv+1.
	/// Zero or below is shown as the top level.
	/// </summary>
	void SetLevel()
	{
		_lbVIPLevel.text				= string.Format("{0}", _pCurrenVipTbl.iVipLv);

		int requiredRubyAmount			= 0;
		int remainingRubyAmount			= 0;

		requiredRubyAmount				= _pCurrenVipTbl.iRubyGainExp;

		if(0 < requiredRubyAmount)
		{
			remainingRubyAmount			= _pCurrenVipTbl.iRubyGainExp - InfoMgr.PTR._VIPInfo._Exp;
			string format				= Localize.Get("txt_remaining_ruby_of_next_vip_level");
			_lbRemainingRubyAmount.text	= string.Format(format, remainingRubyAmount, (_pCurrenVipTbl.iVipLv+1));
		}
		else
		{
			remainingRubyAmount			= 0;
			string format				= Localize.Get("txt_max_vip_level");
			_lbRemainingRubyAmount.text	= string.Format(format);
		}
	}

	/// <summary>
	/// Measures progress within the current level. Above level 0, both the threshold and the
	/// player's exp are shifted down by the previous level's threshold. Example: previous 1000,
	/// current 3000 and exp 2000 give 1000/2000 and a slider value of 0.5.
	/// </summary>
	void SetExpSlider()
	{
		int requiredRubyAmount = 0;
		int rubyAmount = 0;

		if(0 >= InfoMgr.PTR._VIPInfo._byVIPLv)
		{
			requiredRubyAmount = _pCurrenVipTbl.iRubyGainExp;
			rubyAmount = InfoMgr.PTR._VIPInfo._Exp;
		}
		else
		{
			requiredRubyAmount = _pCurrenVipTbl.iRubyGainExp - _pBeforeVipTbl.iRubyGainExp;
			rubyAmount = InfoMgr.PTR._VIPInfo._Exp - _pBeforeVipTbl.iRubyGainExp;
		}

		// VIP MAX
		if(0 > requiredRubyAmount)
		{
			// A negative span is treated as the top level, so the bar is drawn full next to MAX.
			_lbVIPExp.text = string.Format("{0}/MAX", rubyAmount);
			_slExpSlider.value = 1.0f;

			return;
		}

		// The label shows the raw numbers even when the ratio below is reset.
		_lbVIPExp.text				= string.Format("{0}/{1}", rubyAmount, requiredRubyAmount);

		float ratio					= (float)rubyAmount / (float)requiredRubyAmount;
		// 10000 / 10000 = 1.0f 혹은 0/0 일때
		if(1.0f <= ratio)
		{
			ratio = 0.0f;
		}

		_slExpSlider.value			= ratio;
	}

	/// <summary>
	/// Dispatches on the clicked object's name, so each case depends on the prefab's button names.
	/// </summary>
	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound = UIEffectSound.NONE)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

		switch(ButtonObj.name)
		{
		case "btnCharge":
			// Any open play point popup is closed before the ruby shop opens, and this popup then
			// hides itself.
			if(LobbyUIController.Inst.IsActivePlayPointPopup())
			{
				LobbyUIController.Inst.SwitchPlayPointPopup(false);
			}
			LobbyUIController.Inst.CbOpenTotalShop(eTotalShopType.RUBY);
			hide();
			break;

		case "btnArrowLeft":
			// The arrows change only the reviewed level. The header, the exp bar and the stored
			// VIP rows stay as they are, and the level stops at 0 and 15.
			if(0 >= _iReviewLevel)
				break;

			--_iReviewLevel;
			VipSpecialBenefit();
			SetVipGiftBox();
			ActionUI.ActionAlphaOn(_svContents.gameObject, 0.5f);
			break;

		case "btnArrowRight":
			if(15 <= _iReviewLevel)
				break;

			++_iReviewLevel;
			VipSpecialBenefit();
			SetVipGiftBox();
			ActionUI.ActionAlphaOn(_svContents.gameObject, 0.5f);
			break;

		case "btnBuy":
			ShowVipGiftBoxList();
			break;

		// The help button opens the same reward list as the buy button.
		case "btnHelp":
			ShowVipGiftBoxList();
			break;
		}
	}

	/// <summary>
	/// Looks up the row for _iReviewLevel before touching the grid, so an unknown level leaves the
	/// previous content on screen. Otherwise the grid is emptied and the template is cloned once
	/// for each newline-separated line of the description.
	/// </summary>
	void VipSpecialBenefit()
	{
		VipTbl tbl;
		FindVipTable(_iReviewLevel, out tbl);
		if(null == tbl)
			return;

		Utils.RemoveChild(_grContents.transform);

		string message			= Localize.Get("txt_special_benefit_of_vip");
		_lbBenefitTitle.text	= string.Format(message, _iReviewLevel);

		string str;
		StringMgr.PTR.GetVipStrNewDescStr(tbl.iBenefitContents, out str);

		string[] sArray = str.Split('\n');
		for(int i = 0; i < sArray.Length; ++i)
		{
			GameObject content = Instantiate( _goBenefitContents ) as GameObject;
			if(null == content)
				return;

			UILabel lbText		= Utils.GetGameObject(content, "lbText").GetComponent<UILabel>();
			// Each line is used as a format string with no arguments, so any literal braces in the
			// text must be doubled.
			lbText.text			= string.Format(sArray[i]);

			Utils.AddChild(_grContents.gameObject, content);
		}

		// positioning
		_grContents.Reposition();
		// Reposition lays out the new rows and ResetPosition returns the scroll view to its start.
		_svContents.ResetPosition();
	}

	///////////////////////////////////////////////////////////////////////////

	void SetVipGiftBox()
	{
		// Draws the gift box panel for _iReviewLevel, using the shared localized word for both the
		// panel title and the list popup title.
		string form = Localize.Get("txt_gift_box");

		// VIP 0일경우 상자 없음
		if(0 >= _iReviewLevel)
		{
			// At level 0 the help icon is greyed out and made unclickable, the buy button is
			// dimmed, and _pVipGiftBoxTbl keeps the row from the last level shown.
			_spHelpIcon.color			= new Color32(103,103,103,241);
			_spHelpIcon.collider.enabled= false;
			ObjectUtils.SetActive(_goDimBtnBuy, true);
			_lbVipGiftBoxTitle.text		= string.Format("VIP {0}", form);
			ObjectUtils.SetActive(_goVipGiftBoxContent, false);
			ObjectUtils.SetActive(_lbVipLevelZeroMessage, true);

			return;
		}

		// 레벨별 vip 상자 내부 정보 가져오기
		VIPGiftBoxTbl tbl = VIPGiftBoxTblMgr.PTR.Find(_iReviewLevel);
		// A level without a gift box row leaves the panel and _pVipGiftBoxTbl as they were.
		if(null == tbl)
			return;

		// ShowVipGiftBoxList, ShowBuyPopup and RequestBuyVIPGiftBox read this stored row.
		_pVipGiftBoxTbl = tbl;

		_spHelpIcon.color = new Color32(255,255,255,255);
		_spHelpIcon.collider.enabled = true;

		// The buy button is dimmed when this level's box is already in the bought list.
		bool isGiftBought = CheckGiftBought(_iReviewLevel);
		ObjectUtils.SetActive(_goDimBtnBuy, isGiftBought);

		_lbVipGiftBoxTitle.text = string.Format("VIP {0:0} {1}", _iReviewLevel, form);
		_lbVipGiftBoxListPopupTitle.text = string.Format("VIP {0:0} {1}", _iReviewLevel, form);
		
		int sale = tbl.iSale;
		int costBefore = tbl.iCost_Price;
		int costAfter = tbl.iPrice;

		string ruby = Localize.Get("txt_ruby");

		// Example: iSale 30, iCost_Price 1000 and iPrice 700 show 30% SALE, then 1000 and 700,
		// each followed by the localized ruby word.
		_lbVipGiftBoxSaleRate.text = string.Format("{0:0}% SALE", sale);
		_lbGiftBoxCostBefore.text = string.Format("{0:0} {1}", costBefore, ruby);
		_lbGiftBoxCostAfter.text = string.Format("{0:0} {1}", costAfter, ruby);

		ObjectUtils.SetActive(_goVipGiftBoxContent, true);
		ObjectUtils.SetActive(_lbVipLevelZeroMessage, false);
	}

	/// <summary>
	/// Cancel removes the cloned reward rows so the next opening starts empty; Buy opens the
	/// confirmation popup over the list.
	/// </summary>
	void OnClickPopupButtons(GameObject btn)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

		switch(btn.name)
		{
		case "btnCancel":
			Utils.RemoveChild(_gdVipGiftBoxList.transform);
			ObjectUtils.SetActive(_goVipGiftBoxListPopup, false);
			break;

		case "btnBuy":
			ShowBuyPopup();
			break;
		}
	}

	/// <summary>
	/// The popup opens before the null check, so with no stored row it appears with whatever rows
	/// it already holds. Ruby, gold and reward slots 2 to 26 are added in that order, each only
	/// when its id field is nonzero, and every call appends to the grid.
	/// </summary>
	void ShowVipGiftBoxList()
	{
		ObjectUtils.SetActive(_goVipGiftBoxListPopup, true);

		VIPGiftBoxTbl tbl = _pVipGiftBoxTbl;
		if(null == tbl) return;

		// ruby 존재
		if(0 != tbl.iRuby)
		{
			MakeVipGiftBoxItem(tbl.iRuby, tbl.iRuby_Quantity);
		}
		
		// gold 존재
		if(0 != tbl.iGold)
		{
			MakeVipGiftBoxItem(tbl.iGold, tbl.iGold_Quantity);
		}

		// Reword2~
		if(0 != tbl.iReward2_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward2_ItemType, tbl.iReward2_Quantity);
		}
		if(0 != tbl.iReward3_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward3_ItemType, tbl.iReward3_Quantity);
		}
		if(0 != tbl.iReward4_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward4_ItemType, tbl.iReward4_Quantity);
		}
		if(0 != tbl.iReward5_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward5_ItemType, tbl.iReward5_Quantity);
		}
		if(0 != tbl.iReward6_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward6_ItemType, tbl.iReward6_Quantity);
		}
		if(0 != tbl.iReward7_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward7_ItemType, tbl.iReward7_Quantity);
		}
		if(0 != tbl.iReward8_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward8_ItemType, tbl.iReward8_Quantity);
		}
		if(0 != tbl.iReward9_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward9_ItemType, tbl.iReward9_Quantity);
		}
		if(0 != tbl.iReward10_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward10_ItemType, tbl.iReward10_Quantity);
		}
		if(0 != tbl.iReward11_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward11_ItemType, tbl.iReward11_Quantity);
		}
		if(0 != tbl.iReward12_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward12_ItemType, tbl.iReward12_Quantity);
		}
		if(0 != tbl.iReward13_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward13_ItemType, tbl.iReward13_Quantity);
		}
		if(0 != tbl.iReward14_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward14_ItemType, tbl.iReward14_Quantity);
		}
		if(0 != tbl.iReward15_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward15_ItemType, tbl.iReward15_Quantity);
		}
		if(0 != tbl.iReward16_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward16_ItemType, tbl.iReward16_Quantity);
		}
		if(0 != tbl.iReward17_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward17_ItemType, tbl.iReward17_Quantity);
		}
		if(0 != tbl.iReward18_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward18_ItemType, tbl.iReward18_Quantity);
		}
		if(0 != tbl.iReward19_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward19_ItemType, tbl.iReward19_Quantity);
		}
		if(0 != tbl.iReward20_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward20_ItemType, tbl.iReward20_Quantity);
		}
		if(0 != tbl.iReward21_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward21_ItemType, tbl.iReward21_Quantity);
		}
		if(0 != tbl.iReward22_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward22_ItemType, tbl.iReward22_Quantity);
		}
		if(0 != tbl.iReward23_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward23_ItemType, tbl.iReward23_Quantity);
		}
		if(0 != tbl.iReward24_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward24_ItemType, tbl.iReward24_Quantity);
		}
		if(0 != tbl.iReward25_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward25_ItemType, tbl.iReward25_Quantity);
		}
		if(0 != tbl.iReward26_ItemType)
		{
			MakeVipGiftBoxItem(tbl.iReward26_ItemType, tbl.iReward26_Quantity);
		}

		_gdVipGiftBoxList.Reposition();
		_svVipGiftBoxListPopup.ResetPosition();
	}

	/// <summary>
	/// Clones the list item template, attaches a new VipGitfBoxListItem that receives the id and
	/// quantity, and parents the clone under the list grid; a failed clone adds nothing.
	/// </summary>
	void MakeVipGiftBoxItem(int tblId, int amount)
	{
		GameObject obj = Instantiate(_goVipGiftBoxListItem) as GameObject;
		if(null == obj)
			return;

		VipGitfBoxListItem item = obj.AddComponent<VipGitfBoxListItem>();
		item.SetItemData(tblId, amount);

		Utils.AddChild(_gdVipGiftBoxList.gameObject, obj);
	}
	
	/// <summary>
	/// Builds a row like MakeVipGiftBoxItem does, but fills it through SetMercenaryData.
	/// </summary>
	void MakeVipGiftBoxMercenary(int tblId, int amount)
	{
		GameObject obj = Instantiate( _goVipGiftBoxListItem ) as GameObject;
		if(null == obj)
			return;

		VipGitfBoxListItem item = obj.AddComponent<VipGitfBoxListItem>();
		item.SetMercenaryData(tblId, amount);

		Utils.AddChild(_gdVipGiftBoxList.gameObject, obj);
	}

	/// <summary>
	/// Buy sends the purchase request and leaves this popup open until the reply arrives; Cancel
	/// only hides it.
	/// </summary>
	void OnClickBuyPopupButtons(GameObject btn)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

		switch(btn.name)
		{
		case "btnBuy":
			RequestBuyVIPGiftBox();
			break;

		case "btnCancel":
			ObjectUtils.SetActive(_goBuyPopup, false);
			break;
		}
	}

	/// <summary>
	/// Does nothing when no gift box row is stored; otherwise it shows the row's sale price iPrice.
	/// </summary>
	void ShowBuyPopup()
	{
		if(null == _pVipGiftBoxTbl)
			return;

		ObjectUtils.SetActive(_goBuyPopup, true);
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

		_lbBuyPopupPrice.text = string.Format("{0:0}", _pVipGiftBoxTbl.iPrice);
	}

	/// <summary>
	/// Checks the cached cash against iPrice before contacting the server, so a short balance shows
	/// a message and sends nothing. The request identifies the box by the row's i_id.
	/// </summary>
	void RequestBuyVIPGiftBox()
	{
		if(null == _pVipGiftBoxTbl) return;

		int price = _pVipGiftBoxTbl.iPrice;
		int cash = InfoMgr.PTR._kAccountInfo.iCash;
		if (cash < price) 
		{
			string msg = Localize.Get("msg_not_enough_ruby");
			LobbyUIController.Inst.showMsgWithBtn(msg, null);
			return;
		}

		NetworkMain.Instance.ExShop_RequestBuyVIPGiftBox(_pVipGiftBoxTbl.i_id, CbRequestBuyVIPGiftBox);
	}

	/// <summary>
	/// On a failed result, the name of the result code is used as the localization key. On success
	/// the reply is read in a fixed order, the new cash first and then the full bought list, so
	/// this order must match the reply's layout.
	/// </summary>
	void CbRequestBuyVIPGiftBox(int result, ByteArray packet)
	{
		LobbyUIController.Inst.mLoading.hide();
		
		Networks.Log("CbRequestBuyVIPGiftBox: " + result);
		LobbyUIController.Inst.mLoading.hide();

		if(result != (int)eSE_TYPE.eSE_OK)
		{
			string msgerr = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(msgerr, null);
			return;
		}

		Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

		// 루비갯수 적용
		int cash;
		message.Read(out cash);
		// The reply's cash replaces the cached balance, and the top bar is redrawn from it.
		InfoMgr.PTR._kAccountInfo.iCash = cash;
		InfoMgr.PTR.UpdateTopbar();

		// 구입한 VIP GIFTBOX
		List<int> listBought;
		Epic.Marshaler.Read(message, out listBought);
		// The bought list is replaced rather than merged, so after each purchase it matches the
		// list the reply carried.
		InfoMgr.PTR._VIPInfo._lsGiftBought.Clear();
		InfoMgr.PTR._VIPInfo._lsGiftBought.AddRange(listBought);

		// UI 갱신
		ObjectUtils.SetActive(_goBuyPopup, false);
		// On success, both the confirmation popup and the list popup close.
		ObjectUtils.SetActive(_goVipGiftBoxListPopup, false);
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

		string msg = Localize.Get("billing_ok");
		LobbyUIController.Inst.showMsgWithBtn(msg, null);
	}

	/// <summary>
	/// Linear search of the bought list for iVipLv; entries are compared as VIP levels, and an
	/// empty list gives false.
	/// </summary>
	bool CheckGiftBought(int iVipLv)
	{
		List<int> listBought = InfoMgr.PTR._VIPInfo._lsGiftBought;
		bool bExist = false;
		for(int i=0;i<listBought.Count;++i)
		{
			if(iVipLv == listBought[i])
			{
				bExist = true;
				break;
			}
		}

		return bExist;
	}
}
