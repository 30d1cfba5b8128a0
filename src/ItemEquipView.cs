/*
 * Two inventory UI parts share this file. One is a level-up panel that previews an item's stats
 * and gold cost for one level or for its max level, then sends the level-up request. The other is
 * a bulk-sale picker that shows selected items in nine slots and totals their sell price. In the
 * level-up panel, setItemSvrId loads the item and calls updateUI, and every redraw reads the
 * shared _pItemInfo, _pItemTbl, _eLvupType and _iTargetLv. A successful server reply replaces
 * _pItemInfo, resets the mode to Once and redraws. The picker keeps _lsSelectedItems and copies it
 * into its slots and its count and price labels after each change.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ItemLvupView : UIRootInvenPanel.InvenChildPanel
{
	private const int LVUP_PRICE = 1000;

	public enum LvupType
	{
		Once = 0,
		Max,
	}

	private Transform		_tfItemSlotPivot;
	private ItemSlot		_itemSlot;
	private UILabel			_lbItemLevelName;
	private UILabel			_lbBeforeStatus01;
	private UILabel			_lbBeforeStatus02;
	private UILabel			_lbBeforeStatus03;
	private UILabel			_lbBeforeStatus04;
	private UILabel			_lbAfterStatus01;
	private UILabel			_lbAfterStatus02;
	private UILabel			_lbAfterStatus03;
	private UILabel			_lbAfterStatus04;
	private UILabel			_lbTitleStatus01;
	private UILabel			_lbTitleStatus02;
	private UILabel			_lbTitleStatus03;
	private UILabel			_lbTitleStatus04;
	private UILabel			_lbLevelUpPrice;
	private UISprite		_spGoldIcon;
	private GameObject		_goBtnDim;

	/// <summary>
	/// Once targets the next level and Max targets the item table's max level. The mode is reset to
	/// Once whenever the panel is pushed onto the stack and after every successful level-up.
	/// </summary>
	private LvupType		_eLvupType;

	/// <summary>
	/// The level that the name, stat preview, cost and request all use. _SetTargetLv sets it on
	/// each updateUI and may step it down to the nearest level that has an ItemLevelTbl row.
	/// </summary>
	private int				_iTargetLv;

	/// <summary>
	/// The index matches LvupType: 0 is the Once tab and 1 is the Max tab. It is used to move the
	/// visible toggle back to Once after a level-up.
	/// </summary>
	private UIToggle[]		_arTgLvTypeTabs = new UIToggle[2];

	private ItemInfo		_pItemInfo;
	private ItemTbl			_pItemTbl;
	//보유중인 아이템 정보

	public EquipInfo	_pEquip = new EquipInfo();

	GameObject				_goEffect;
	ParticleRenderQueue		_pParticleRenderQueue;

	/// <summary>
	/// Set when a level-up request is sent and cleared on a failed reply or one second after a
	/// successful one. Clicks in between send no second request.
	/// </summary>
	bool					_bIsLvUpBtnTurm = false;

	/// <summary>
	/// The opener supplies this through SetCbUpdateItem. It is invoked after each successful
	/// level-up, and once more when the panel is popped, after which it is cleared.
	/// </summary>
	private Action			_cbUpdateItem;

	/// <summary>
	/// Finds the labels under Info by path and binds the close background, both tabs and the
	/// level-up button to onClickEvent. It also spawns the level-up effect hidden, so PlayEffect
	/// can restart it later.
	/// </summary>
	protected override void onCreate()
	{
		base.onCreate();

		_tfItemSlotPivot = Utils.GetGameObject(obj, "Info/ItemSlotPivot").transform;
		this._itemSlot = ItemSlot.GetObject(_tfItemSlotPivot, 0.6f);
		this._itemSlot.SetDepth(10);
		this._itemSlot.SetPossibleShowTooltip(false);
		this._lbItemLevelName = Utils.GetGameObject(obj, "Info/lbItemLevelName").GetComponent<UILabel>();
		this._lbBeforeStatus01 = Utils.GetGameObject(obj, "Info/lbBeforeStatus01").GetComponent<UILabel>();
		this._lbBeforeStatus02 = Utils.GetGameObject(obj, "Info/lbBeforeStatus02").GetComponent<UILabel>();
		this._lbBeforeStatus03 = Utils.GetGameObject(obj, "Info/lbBeforeStatus03").GetComponent<UILabel>();
		this._lbBeforeStatus04 = Utils.GetGameObject(obj, "Info/lbBeforeStatus04").GetComponent<UILabel>();
		this._lbAfterStatus01 = Utils.GetGameObject(obj, "Info/lbAfterStatus01").GetComponent<UILabel>();
		this._lbAfterStatus02 = Utils.GetGameObject(obj, "Info/lbAfterStatus02").GetComponent<UILabel>();
		this._lbAfterStatus03 = Utils.GetGameObject(obj, "Info/lbAfterStatus03").GetComponent<UILabel>();
		this._lbAfterStatus04 = Utils.GetGameObject(obj, "Info/lbAfterStatus04").GetComponent<UILabel>();
		this._lbTitleStatus01 = Utils.GetGameObject(obj, "Info/lbTitleStatus01").GetComponent<UILabel>();
		this._lbTitleStatus02 = Utils.GetGameObject(obj, "Info/lbTitleStatus02").GetComponent<UILabel>();
		this._lbTitleStatus03 = Utils.GetGameObject(obj, "Info/lbTitleStatus03").GetComponent<UILabel>();
		this._lbTitleStatus04 = Utils.GetGameObject(obj, "Info/lbTitleStatus04").GetComponent<UILabel>();
		this._lbLevelUpPrice = Utils.GetGameObject(obj, "Info/lbPrice").GetComponent<UILabel>();
		_spGoldIcon = Utils.GetGameObject(this._lbLevelUpPrice.gameObject, "spGold").GetComponent<UISprite>();
		_goBtnDim = Utils.GetGameObject(obj, "btnLevelUp/spDim");
		{
			GameObject go = Utils.GetGameObject(obj, "Base/spFadeBg");
			UIEventListener.Get(go).onClick = this.onClickEvent;
		}
		{
			GameObject go = Utils.GetGameObject(this.gameObject, "Tabs/TabOnce");
			UIEventListener.Get(go).onClick = this.onClickEvent;
		}
		{
			GameObject go = Utils.GetGameObject(this.gameObject, "Tabs/TabMax");
			UIEventListener.Get(go).onClick = this.onClickEvent;
		}
		{
			GameObject go = Utils.GetGameObject(this.gameObject, "btnLevelUp");
			UIEventListener.Get(go).onClick = this.onClickEvent;
		}

		GameObject goParent = Utils.GetGameObject(obj, "Effect");
		_goEffect = ResourceMgr.PTR.GetEffect("FX_ItemUP", goParent);
		_pParticleRenderQueue = _goEffect.GetComponent<ParticleRenderQueue>();
		ObjectUtils.SetActive(_goEffect, false);
		_arTgLvTypeTabs[0] = Utils.GetGameObject(obj, "Tabs/TabOnce").GetComponent<UIToggle>();
		_arTgLvTypeTabs[1] = Utils.GetGameObject(obj, "Tabs/TabMax").GetComponent<UIToggle>();
	}

	/// <summary>
	/// Every push starts in Once mode; the item itself is set separately through setItemSvrId.
	/// </summary>
	public override void onAddStack(UIRootInvenPanel.InvenUIKey topPanel)
	{
		base.onAddStack(topPanel);
		this._eLvupType = LvupType.Once;
	}

	public override void onTopRegistered(UIRootInvenPanel.InvenUIKey topPanel)
	{
		base.onTopRegistered(topPanel);
		ActionUI.ActionScaleToOne(this.gameObject);
	}

	public override void onTopReleased(UIRootInvenPanel.InvenUIKey topPanel)
	{
		base.onTopReleased(topPanel);
	}

	/// <summary>
	/// Dropping the item reference makes later updateUI calls return early; the update callback
	/// then fires one last time.
	/// </summary>
	public override void onPopStack(UIRootInvenPanel.InvenUIKey topPanel)
	{
		base.onPopStack(topPanel);
		_pItemInfo = null;
		if (_cbUpdateItem != null)
		{
			_cbUpdateItem();
			_cbUpdateItem = null;
		}
	}

	/// <summary>
	/// The panel's object is destroyed after hiding, so a hidden level-up view is not reused.
	/// </summary>
	public override void hide()
	{
		SoundSpeaker.Inst.Play(@"Sound/UI/sound_popup_open_close");
		base.hide();
		Utils.Destroy(obj);
	}

	public void		SetCbUpdateItem(Action cb)
	{
		this._cbUpdateItem = cb;
	}

	/// <summary>
	/// An unknown server id leaves the panel showing what it showed before.
	/// </summary>
	public void setItemSvrId(int serverId)
	{
		SoundSpeaker.Inst.Play(@"Sound/UI/sound_popup_open_close");

		_pItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(serverId);
		if (_pItemInfo == null)
		{
			return;
		}

		updateUI();	
	}
	
	
	/// <summary>
	/// Order matters: _pItemTbl must be refreshed before _SetTargetLv and CheckCompareLevel read
	/// it, and _SetTargetLv must run before the name, stat and cost steps because they all read
	/// _iTargetLv.
	/// </summary>
	void updateUI()
	{
		if (_pItemInfo == null)
		{
			return;
		}

		_pItemTbl = ItemTblMgr.PTR.Find(_pItemInfo.iTableID);
		if (_pItemTbl == null)
		{
			return;
		}

		_itemSlot.SetSlotItem(_pItemInfo);

		_SetTargetLv();

		string strItemName;
		StringMgr.PTR.GetItemStr(_pItemTbl.iString, out strItemName);
		string strGradeColor = Const.GetGradeColorCode(_pItemTbl.iInfoGrade);
		// LV.MAX appears only when the target is above the table max. Example: Once on a level-10
		// item with max 10 targets 11 if the level table has a row for 11, and shows LV.MAX.
		// Without that row the target falls back to 10 and LV.10 is shown.
		if (_iTargetLv > _pItemTbl.iMaxLevel)
		{
			_lbItemLevelName.text = string.Format("LV.MAX [{0}]{1}[-]", strGradeColor, strItemName);
		}
		else
		{
			_lbItemLevelName.text = string.Format("[4686C8]LV.{0}[-] [{1}]{2}[-]", _iTargetLv, strGradeColor, strItemName);
		}
		SetAndPrintItemInfo();
		SetLevelUpCost();
		bool bEnoughGold = CheckEnoughHavingGold();
		bool bComparedLevel = CheckCompareLevel();
		// The dim overlay shows when gold is short or when the item is already at its max level.
		if (bEnoughGold == false || bComparedLevel == false)
		{
			ObjectUtils.SetActive(_goBtnDim, true);
		}
		else
		{
			ObjectUtils.SetActive(_goBtnDim, false);
		}
	}

	/// <summary>
	/// Before values come from the item as equipped, looked up by server id. After values are
	/// computed on a new ItemInfo built from the current one, at _iTargetLv with the current
	/// enchant. The hero or mercenary formula is chosen by the table's use_character.
	/// </summary>
	void SetAndPrintItemInfo()
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_pItemInfo.iTableID);
		if (itemTbl == null)
		{
			return;
		}
		StatsType beforeEquipStatusToApply = new StatsType();
		_pEquip.CalcEquipStatus(_pItemInfo.iServerId, ref beforeEquipStatusToApply);
		StatsType afterEquipStatusToApply = new StatsType();
		ItemInfo tempItemInfo = new ItemInfo(_pItemInfo);
		if (itemTbl.iuse_character == (int)Const.eUSE_CHARACTER.HERO)
		{
			_pEquip.CalcEquipStatus(tempItemInfo, _iTargetLv, _pItemInfo.iEnchant, ref afterEquipStatusToApply);
		}
		else
		{
			_pEquip.CalcMercEquipStatus(tempItemInfo, _iTargetLv, _pItemInfo.iEnchant, ref afterEquipStatusToApply);
		}
		// Categories 3, 9 and 10 show attack stats, and 1, 2, 4 and 11 show defence stats. Any
		// other category leaves the four rows with their previous text.
		switch (itemTbl.iinfo_category)
		{
			case 3:
			case 9:
			case 10:
                _lbTitleStatus01.text = Localize.Get("txt_physical_attack");
                _lbTitleStatus02.text = Localize.Get("txt_magic_attack");
                _lbTitleStatus03.text = Localize.Get("txt_critical_damage");
                _lbTitleStatus04.text = Localize.Get("txt_critical_rate");
                _lbBeforeStatus01.text = string.Format("{0:0}", beforeEquipStatusToApply.iPatk);
                _lbBeforeStatus02.text = string.Format("{0:0}", beforeEquipStatusToApply.iMatk);
                // {0:0.##} keeps at most two decimals and drops trailing zeros, so 1.5 prints as
                // 1.5 and 2.0 prints as 2.
                _lbBeforeStatus03.text = string.Format("{0:0.##}", beforeEquipStatusToApply.fCriticalDamage);
                _lbBeforeStatus04.text = string.Format("{0:0.##}", beforeEquipStatusToApply.fCriticalRatio);
                _lbAfterStatus01.text = string.Format("{0:0}", afterEquipStatusToApply.iPatk);
                _lbAfterStatus02.text = string.Format("{0:0}", afterEquipStatusToApply.iMatk);
                _lbAfterStatus03.text = string.Format("{0:0.##}", afterEquipStatusToApply.fCriticalDamage);
                _lbAfterStatus04.text = string.Format("{0:0.##}", afterEquipStatusToApply.fCriticalRatio);

                //리더 성장하면 파랑,멈추면 회색
                CheckCompareStatus(_lbAfterStatus01, afterEquipStatusToApply.iPatk, beforeEquipStatusToApply.iPatk);
                CheckCompareStatus(_lbAfterStatus02, afterEquipStatusToApply.iMatk, beforeEquipStatusToApply.iMatk);
                CheckCompareStatus(_lbAfterStatus03, afterEquipStatusToApply.fCriticalDamage, beforeEquipStatusToApply.fCriticalDamage);
                CheckCompareStatus(_lbAfterStatus04, afterEquipStatusToApply.fCriticalRatio, beforeEquipStatusToApply.fCriticalRatio);
				break;
			case 1:
			case 2:
			case 4:
			case 11:
				_lbTitleStatus01.text = Localize.Get("txt_physical_defence");
				_lbTitleStatus02.text = Localize.Get("txt_magic_defence");
				_lbTitleStatus03.text = Localize.Get("txt_health_point");
				_lbTitleStatus04.text = Localize.Get("txt_dodge_rate");
				_lbBeforeStatus01.text = string.Format("{0:0}", beforeEquipStatusToApply.iPdef);
				_lbBeforeStatus02.text = string.Format("{0:0}", beforeEquipStatusToApply.iMdef);
				_lbBeforeStatus03.text = string.Format("{0:0}", beforeEquipStatusToApply.iHp);
				_lbBeforeStatus04.text = string.Format("{0:0.##}", beforeEquipStatusToApply.fDodge);
				_lbAfterStatus01.text  = string.Format("{0:0}", afterEquipStatusToApply.iPdef);
				_lbAfterStatus02.text  = string.Format("{0:0}", afterEquipStatusToApply.iMdef);
				_lbAfterStatus03.text  = string.Format("{0:0}", afterEquipStatusToApply.iHp);
				_lbAfterStatus04.text  = string.Format("{0:0.##}", afterEquipStatusToApply.fDodge);

				//리더 성장하면 파랑,멈추면 회색
				CheckCompareStatus(_lbAfterStatus01, afterEquipStatusToApply.iPdef, beforeEquipStatusToApply.iPdef);
				CheckCompareStatus(_lbAfterStatus02, afterEquipStatusToApply.iMdef, beforeEquipStatusToApply.iMdef);
				CheckCompareStatus(_lbAfterStatus03, afterEquipStatusToApply.iHp, beforeEquipStatusToApply.iHp);
				CheckCompareStatus(_lbAfterStatus04, afterEquipStatusToApply.fDodge, beforeEquipStatusToApply.fDodge);
				break;
		}
		// At max level the after column is replaced with dashes. The colors set by the comparisons
		// above stay as they were.
		if (_pItemInfo.iLv >= itemTbl.iMaxLevel)
		{
			_lbAfterStatus01.text = string.Format("-");
			_lbAfterStatus02.text = string.Format("-");
			_lbAfterStatus03.text = string.Format("-");
			_lbAfterStatus04.text = string.Format("-");
		}

	}

	/// <summary>
	/// Blue marks a stat that rises at the target level, and gray marks one that is equal or lower.
	/// The float overload below applies the same rule.
	/// </summary>
	void CheckCompareStatus(UILabel lbAfter, int iAfterStatus, int iBeforeStatus)
	{
		if (iAfterStatus > iBeforeStatus)
		{
			lbAfter.color = new Color32(0x46, 0x86, 0xC8, 0xFF);
		}
		else
		{
			lbAfter.color = new Color32(0xD2, 0xD2, 0xD2, 0xFF);
		}
	}

	void CheckCompareStatus(UILabel lbAfter, float fAfterStatus, float fBeforeStatus)
	{
		if (fAfterStatus > fBeforeStatus)
		{
			lbAfter.color = new Color32(0x46, 0x86, 0xC8, 0xFF);
		}
		else
		{
			lbAfter.color = new Color32(0xD2, 0xD2, 0xD2, 0xFF);
		}
	}

	/// <summary>
	/// Example: a level-4 item in Once mode targets 5, and in Max mode with a table max of 20 it
	/// targets 20. If ItemLevelTbl has no row for the target, the loop pre-decrements until it
	/// finds one, so a target of 20 with rows only up to 18 becomes 18.
	/// </summary>
	void _SetTargetLv()
	{
		_iTargetLv = _pItemInfo.iLv;
		switch (_eLvupType)
		{
		case LvupType.Once:
			++_iTargetLv;
			break;
		case LvupType.Max:
			_iTargetLv = _pItemTbl.iMaxLevel;
			break;
		}

		ItemLevelTbl itemLevelTbl;
		itemLevelTbl = ItemLevelTblMgr.PTR.Find(_iTargetLv);
		if (itemLevelTbl == null)
		{
			while ((itemLevelTbl = ItemLevelTblMgr.PTR.Find(--_iTargetLv)) == null)
			{
			}
		}
	}

	/// <summary>
	/// In Max mode the request sends the item table's max level directly, not a value _SetTargetLv
	/// may have stepped down. The loading overlay stays up until _CbItemLvup hides it.
	/// </summary>
	void _TryLvup()
	{
		if (_eLvupType == LvupType.Max)
		{
			_iTargetLv = _pItemTbl.iMaxLevel;
		}
		LobbyUIController.Inst.mLoading.show();
		NetworkMain.Instance.Item_RequestItemLevelUp(_pItemInfo.iServerId, _iTargetLv, _CbItemLvup);
	}

	// UI 버튼에서 콜백되는 경우
	void	onTabChanged(int index, EpicButton btn, bool isSelected)
	{
		// Only the newly selected tab acts; the other tab's deselect event is ignored. index maps
		// to LvupType by value: 0 is Once and 1 is Max.
		if (isSelected == false)
		{
			return;
		}

		if (_pItemInfo == null)
		{
			return;
		}

		_eLvupType = (LvupType)index;
		updateUI();
	}

	public override void onClickEvent(GameObject btn)
	{
		base.onClickEvent(btn);

		SoundSpeaker.Inst.Play(@"Sound/UI/sound_basic_button");

		// Dispatch uses the clicked GameObject's name, so the hierarchy names bound in onCreate
		// must match these cases.
		switch (btn.name)
		{
		case "TabOnce":		
			{
				_eLvupType = LvupType.Once;
				updateUI();
			}
			break;
		case "TabMax":		
			{
				_eLvupType = LvupType.Max;
				updateUI();
			}
			break;
		case "spFadeBg":
			// Closing during the inventory tutorial advances the tutorial before the panel is
			// destroyed.
			if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Inven)
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
			hide();
			break;
		case "btnLevelUp":
			if (_bIsLvUpBtnTurm == true)
			{
				return;
			}
			_bIsLvUpBtnTurm = true;
			_TryLvup();
			break;
		}
	}

	/// <summary>
	/// On failure, the error enum's name is the localization key for the message, and the button is
	/// unlocked at once.
	/// </summary>
	private void	_CbItemLvup(int result, Nettention.Proud.ByteArray Packet)
	{
		Networks.Log(@"_CbItemLvup result : " + result);

		LobbyUIController.Inst.mLoading.hide();
		if (result != (int)eSE_TYPE.eSE_OK)
		{
			string strClientResult = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strClientResult);
			_bIsLvUpBtnTurm = false;
			return;
		}

		// The success payload is read in a fixed order: remaining gold first, then the marshaled
		// ItemInfo. Reading it in any other order would misparse it.
		Nettention.Proud.Message msg = new Nettention.Proud.Message(Packet);
		//강화의 승패에 따른 소비된 골드 값을 서버로 부터 받는다.
		int iLeftGold = 0;
		msg.Read(out iLeftGold);
		InfoMgr.PTR._kAccountInfo.iGold = iLeftGold;
		InfoMgr.PTR.UpdateTopbar();
		ItemInfo iteminfo;
		Epic.Marshaler.Read(msg, out iteminfo);

		// The equip hero id from the held info is carried onto the received info before that info
		// replaces the entry in InfoMgr.
		long lBeforeEquip = _pItemInfo.lEquipHeroID;
		_pItemInfo = iteminfo;
		iteminfo.lEquipHeroID = lBeforeEquip;
		InfoMgr.PTR.ReplaceItemInfo(_pItemInfo);
		SoundSpeaker.Inst.Play(@"Sound/UI/sound_item_upgrade_ravolution");
		PlayEffect();
		// Switching both the toggle and the mode back to Once makes the following updateUI preview
		// the next single level.
		_arTgLvTypeTabs[(int)LvupType.Once].value = true;
		_eLvupType = LvupType.Once;
		updateUI();

		_cbUpdateItem();		
		InfoMgr.PTR.NotifyPowerUpdated();
		// This coroutine releases the button lock one second after success.
		StartCoroutine(CorTutorialNextStep());
	}

	IEnumerator CorTutorialNextStep()
	{
		yield return new WaitForSeconds(1.0f);
		{
			if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Inven)
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
			_bIsLvUpBtnTurm = false;
		}
	}

	/// <summary>
	/// Adds the per-level costs from the level after the current one through _iTargetLv into
	/// needGold. Example: current level 3 and target 6 adds the costs of levels 4, 5 and 6. It
	/// reads _iTargetLv, not its level argument. Nothing is added when the target is 0 or less, has
	/// no level row, or no item is set. The loop does not run when the target is not above the
	/// current level.
	/// </summary>
	void	GetLevelUpCostMax(int level, ref int needGold)
	{
		if (_iTargetLv <= 0)
		{
			return;
		}

		ItemLevelTbl pLevelTbl = ItemLevelTblMgr.PTR.Find(_iTargetLv);
		if (pLevelTbl == null)
		{
			return;
		}

		if (_pItemInfo == null)
		{
			return;
		}

		for (int i = _pItemInfo.iLv + 1; i <= _iTargetLv; ++i)
		{
			GetLevelUpCostOnce(i, ref needGold);
		}
	}

	/// <summary>
	/// Adds that level's hero or mercenary cost from ItemLevelTbl. Any other use_character value,
	/// or a missing item, item table or level row, adds nothing.
	/// </summary>
	void	GetLevelUpCostOnce(int level, ref int needGold)
	{
		if (_pItemInfo == null)
		{
			return;
		}

		ItemTbl pItemTbl = ItemTblMgr.PTR.Find(_pItemInfo.iTableID);
		if (pItemTbl == null)
		{
			return;
		}

		ItemLevelTbl pLevelTbl = ItemLevelTblMgr.PTR.Find(level);
		if (pLevelTbl == null)
		{
			return;
		}

		if (pItemTbl.iuse_character == (int)Const.eUSE_CHARACTER.HERO)
		{
			needGold += pLevelTbl.iHeroItemLvCost;
		}
		else if (pItemTbl.iuse_character == (int)Const.eUSE_CHARACTER.MERCENARY)
		{
			needGold += pLevelTbl.iMercenaryItemLvCost;
		}
	}

	/// <summary>
	/// Shows the total for the current mode, then recomputes the gold icon's position from the
	/// price label after its text changes.
	/// </summary>
	void	SetLevelUpCost()
	{
		int needGold = 0;

		switch (_eLvupType)
		{
		case LvupType.Once:
			{
				GetLevelUpCostOnce(_iTargetLv, ref needGold);
				break;
			}
		case LvupType.Max:
			{
				GetLevelUpCostMax(_iTargetLv, ref needGold);
				break;
			}
		}

		_lbLevelUpPrice.text = string.Format("{0:0}", needGold);
		Vector3 posSprite = ObjectUtils.GetTextForwardPositionAnchorRight(_spGoldIcon, _lbLevelUpPrice);
		_spGoldIcon.transform.localPosition = posSprite;
	}

	/// <summary>
	/// Recomputes the same total as SetLevelUpCost and compares it to the account's gold. The price
	/// turns gray when the gold is enough (an exact match counts) and red when it is not.
	/// </summary>
	bool	CheckEnoughHavingGold()
	{
		int needGold = 0;

		switch (_eLvupType)
		{
		case LvupType.Once:
			{
				GetLevelUpCostOnce(_iTargetLv, ref needGold);
				break;
			}
		case LvupType.Max:
			{
				GetLevelUpCostMax(_iTargetLv, ref needGold);
				break;
			}
		}

		int iHaveingGold = InfoMgr.PTR._kAccountInfo.iGold;
		if (needGold <= iHaveingGold)
		{
			_lbLevelUpPrice.color = new Color32(0xD2, 0xD2, 0xD2, 0xFF);
			return true;
		}
		else
		{
			_lbLevelUpPrice.color = new Color32(0xA3, 0x0D, 0x0D, 0xFF);
			return false;
		}
	}

	/// <summary>
	/// True only when the current level, not the target, is below the table max. It reads
	/// _pItemTbl, so updateUI must have set it first.
	/// </summary>
	bool	CheckCompareLevel()
	{
		if (_pItemInfo == null)
		{
			return false;
		}

		int currentLevel = _pItemInfo.iLv;
		int maxLevel = _pItemTbl.iMaxLevel;
		if (currentLevel < maxLevel)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Deactivating first makes the effect restart even if it is still active from a previous
	/// level-up.
	/// </summary>
	void	PlayEffect()
	{
		ObjectUtils.SetActive(_goEffect, false);
		ObjectUtils.SetActive(_goEffect, true);
	}
}

/// <summary>
/// OnLoadObject must run before the other methods, because it creates the slots and finds the
/// labels they use.
/// </summary>
public class SaleByBulkItem : MonoBehaviour
{
	UILabel		_lbSelectedCount;
	UILabel		_lbTotalPrice;
	UISprite	_spCoinIcon;
	GameObject	_goBtnDim;

	public Action									_cbInvenUpdateUI;

	/// <summary>
	/// List order sets slot order. Entries added by AddSellItem(int, int) are new ItemInfo objects,
	/// not the held ones.
	/// </summary>
	public List<ItemInfo>							_lsSelectedItems = new List<ItemInfo>();
	List<ItemSlot>									_lsSelectedItemSlots = new List<ItemSlot>();

	CheckSaleItemPopup								_pCheckSaleByBulk;

	public CheckSaleItemPopup						CheckSaleItemPopup
	{
		get { return _pCheckSaleByBulk; }
	}

	public void	OnLoadObject()
	{
		UIGrid uiGrid = Utils.GetGameObject(this.gameObject, "SelectedItems").GetComponent<UIGrid>();
		// The nine slots match the /9 shown in the count label.
		for (int i = 0; i < 9; ++i)
		{
			ItemSlot pSlot = ItemSlot.GetObject(uiGrid.transform, 0.5f);
			pSlot.SetDepth(10);
			_lsSelectedItemSlots.Add(pSlot);
		}
		uiGrid.Reposition();

		_lbSelectedCount = Utils.GetGameObject(this.gameObject, "SelectedCount/lbValue").GetComponent<UILabel>();
		_lbTotalPrice = Utils.GetGameObject(this.gameObject, "SellingPrice/lbValue").GetComponent<UILabel>();
		_spCoinIcon = Utils.GetGameObject(_lbTotalPrice.gameObject, "spIcon").GetComponent<UISprite>();
		_goBtnDim = Utils.GetGameObject(this.gameObject, "btnSell/spDim");

		_pCheckSaleByBulk = Utils.GetGameObject(this.gameObject, "CheckSaleItemPopup").GetComponent<CheckSaleItemPopup>();

		GameObject btnSellByBulk					= Utils.GetGameObject(this.gameObject, "btnSell");
		UIEventListener.Get(btnSellByBulk).onClick	= this.OnClickButton;
	}

	/// <summary>
	/// Stores the inventory refresh callback that SellResult later calls.
	/// </summary>
	public void Show(Action cb)
	{
		ObjectUtils.SetActive(this.gameObject, true);
		_cbInvenUpdateUI = cb;
		SetSelectedItemCountAndPrice();
	}

	/// <summary>
	/// Clears the selection and the slots before deactivating, so a later Show starts empty.
	/// </summary>
	public void Hide()
	{
		_lsSelectedItems.Clear();
		SetSelectedItems();
		ObjectUtils.SetActive(this.gameObject, false);
	}

	public void AddSellItem(ItemInfo info)
	{
		if (info == null)
		{
			return;
		}

		_lsSelectedItems.Add(info);
		SetSelectedItems();
		CheckSelectedItems();
	}

	/// <summary>
	/// Builds a separate ItemInfo from the held item and sets iCount to iAmount on that new object,
	/// so a partial stack can be listed.
	/// </summary>
	public void AddSellItem(int iServerId, int iAmount)
	{
		ItemInfo pKeepItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(iServerId);
		ItemInfo pSellItemInfo = new ItemInfo(pKeepItemInfo);
		pSellItemInfo.iCount = iAmount;
		_lsSelectedItems.Add(pSellItemInfo);
		SetSelectedItems();
		CheckSelectedItems();
	}

	/// <summary>
	/// Removes only the first entry with a matching server id, then refreshes the slots and the
	/// dim.
	/// </summary>
	public void ReleaseSellItem(ItemInfo info)
	{
		if (info == null)
		{
			return;
		}

		for (int i = 0; i < _lsSelectedItems.Count; ++i)
		{
			if (info.iServerId != _lsSelectedItems[i].iServerId)
			{
				continue;
			}
			_lsSelectedItems.RemoveAt(i);
			SetSelectedItems();
			CheckSelectedItems();
			break;
		}
	}

	/// <summary>
	/// Item i goes to slot i, and slots past the selection count are cleared.
	/// </summary>
	void SetSelectedItems()
	{
		int iSelectedItemCount = _lsSelectedItems.Count;
		int iSelectedItemSlotCount = _lsSelectedItemSlots.Count;
		for (int i = 0; i < iSelectedItemCount; ++i)
		{
			ItemInfo info = _lsSelectedItems[i];
			_lsSelectedItemSlots[i].SetSlotItem(info);
		}

		for (int i = iSelectedItemCount; i < iSelectedItemSlotCount; ++i)
		{
			_lsSelectedItemSlots[i].ClearAll();
		}

		SetSelectedItemCountAndPrice();
	}

	void SetSelectedItemCountAndPrice()
	{
		int iSelectedItemCount		= _lsSelectedItems.Count;
		_lbSelectedCount.text		= string.Format("{0:0}/9", iSelectedItemCount);
		int iTotalSellingPrice		= 0;
		for (int i = 0; i < iSelectedItemCount; ++i)
		{
			int iTableId			= _lsSelectedItems[i].iTableID;
			ItemTbl pItemTbl		= ItemTblMgr.PTR.Find(iTableId);
			if (pItemTbl == null)
			{
				continue;
			}
			// Each entry's price is the table sell price times its count, and entries without a
			// table row count as zero. Example: 100 × 3 plus 50 × 1 totals 350.
			int iSellingPrice		= pItemTbl.iinfo_sell_price * _lsSelectedItems[i].iCount;
			iTotalSellingPrice		+= iSellingPrice;
		}
		_lbTotalPrice.text			= string.Format("{0:0}", iTotalSellingPrice);

		Vector3 posSprite			= ObjectUtils.GetTextForwardPositionAnchorRight(_spCoinIcon, _lbTotalPrice);
		_spCoinIcon.transform.localPosition = posSprite;
	}

	/// <summary>
	/// The confirmation popup gets the list itself and calls SellResult when the sale is done.
	/// </summary>
	void OnClickButton(GameObject btn)
	{
		if (CheckSelectedItems() == false)
		{
			return;
		}

		_pCheckSaleByBulk.ShowPopup(_lsSelectedItems, this.SellResult);
	}

	/// <summary>
	/// Clears the selection, refreshes the slots and labels, then refreshes the inventory through
	/// the callback from Show.
	/// </summary>
	public void SellResult() 
	{
		_lsSelectedItems.Clear();
		//서버로 부터 해당 장비아이템에 대한 처리를 해주었다는 응답을 받은 Reply Message.
		SetSelectedItems();
		_cbInvenUpdateUI();
	}

	/// <summary>
	/// Returns false and changes nothing while _goBtnDim has not been found. Otherwise the dim
	/// shows only for an empty selection.
	/// </summary>
	bool CheckSelectedItems()
	{
		if (_goBtnDim == null)
		{
			return false;
		}

		int iSelectedItemCount = _lsSelectedItems.Count;
		if (iSelectedItemCount <= 0)
		{
			ObjectUtils.SetActive(_goBtnDim, true);
			return false;
		}
		else
		{
			ObjectUtils.SetActive(_goBtnDim, false);
			return true;
		}
	}
}
