/*
 * Compares an item the player picked with the item already equipped in the same slot, by the hero
 * or by a given mercenary, and lets the player confirm equipping it. show stores the picked item
 * and its owner, then fills the item slots, names and four stat rows. The stat step also looks up
 * the equipped item, which the later slot and name steps read. Each picked stat is printed with
 * its difference from the equipped one and colored for a gain, a loss or no change. Confirming
 * passes the picked item to the caller's callback and closes the popup.
 */
using System;
using UnityEngine;

public class EquipItemPopup : SyriLix.JJPopupBase
{
	/// <summary>
	/// Helper that computes stat totals from an item server id, used for both the picked and the
	/// equipped item.
	/// </summary>
	private EquipInfo _pEquipInfo = new EquipInfo();

	private ItemInfo _pSelectedItemInfo;

	/// <summary>
	/// Filled by FindEquipItemInfo during SetStatusLabels, only when an equipped item is found for
	/// the slot.
	/// </summary>
	private ItemInfo _pEquipItemInfo;

	/// <summary>
	/// When null, the hero's equipment is compared instead of a mercenary's.
	/// </summary>
	private MercenaryInfo _pMercInfo;

	private HeroInfo _pHeroInfo;

	private Transform _tfEquipItemSlotPivot;

	private Transform _tfSelectedItemSlotPivot;

	private ItemSlot _pEquipItemSlot;

	private ItemSlot _pSelectedItemSlot;

	private UILabel _lbEquipItemName;

	private UILabel _lbSelectedItemName;

	private UILabel _lbEquipItemLv;

	private UILabel _lbSelectedItemLv;

	private UILabel _lbStatusTxt1;

	private UILabel _lbStatusTxt2;

	private UILabel _lbStatusTxt3;

	private UILabel _lbStatusTxt4;

	private UILabel _lbEquipStatusValue1;

	private UILabel _lbEquipStatusValue2;

	private UILabel _lbEquipStatusValue3;

	private UILabel _lbEquipStatusValue4;

	private UILabel _lbSelectedStatusValue1;

	private UILabel _lbSelectedStatusValue2;

	private UILabel _lbSelectedStatusValue3;

	private UILabel _lbSelectedStatusValue4;

	private Color32 _colorStatUp;

	private Color32 _colorStatDown;

	private Color32 _colorStatEqual;

	private Action<ItemInfo> _cbEquip;

	public override void JJInit()
	{
		base.JJInit();
		this._tfEquipItemSlotPivot = Utils.GetGameObject(base.gameObject, "EquipItemSlotPivot").transform;
		this._tfSelectedItemSlotPivot = Utils.GetGameObject(base.gameObject, "SelectedItemSlotPivot").transform;
		// Both item slots are built under their own pivots with identical settings and tooltips
		// turned off.
		this._pEquipItemSlot = ItemSlot.GetObject(this._tfEquipItemSlotPivot, 0.6f);
		this._pSelectedItemSlot = ItemSlot.GetObject(this._tfSelectedItemSlotPivot, 0.6f);
		this._pEquipItemSlot.SetDepth(2);
		this._pSelectedItemSlot.SetDepth(2);
		this._pEquipItemSlot.SetPossibleShowTooltip(false);
		this._pSelectedItemSlot.SetPossibleShowTooltip(false);
		this._lbEquipItemName = Utils.GetGameObject(base.gameObject, "lbEquipName").GetComponent<UILabel>();
		this._lbSelectedItemName = Utils.GetGameObject(base.gameObject, "lbSelectedName").GetComponent<UILabel>();
		this._lbEquipItemLv = Utils.GetGameObject(base.gameObject, "lbEquipLv").GetComponent<UILabel>();
		this._lbSelectedItemLv = Utils.GetGameObject(base.gameObject, "lbSelectedLv").GetComponent<UILabel>();
		this._lbStatusTxt1 = Utils.GetGameObject(base.gameObject, "Stats/lbTitleStatus01").GetComponent<UILabel>();
		this._lbStatusTxt2 = Utils.GetGameObject(base.gameObject, "Stats/lbTitleStatus02").GetComponent<UILabel>();
		this._lbStatusTxt3 = Utils.GetGameObject(base.gameObject, "Stats/lbTitleStatus03").GetComponent<UILabel>();
		this._lbStatusTxt4 = Utils.GetGameObject(base.gameObject, "Stats/lbTitleStatus04").GetComponent<UILabel>();
		this._lbEquipStatusValue1 = Utils.GetGameObject(base.gameObject, "Stats/lbBeforeStatus01").GetComponent<UILabel>();
		this._lbEquipStatusValue2 = Utils.GetGameObject(base.gameObject, "Stats/lbBeforeStatus02").GetComponent<UILabel>();
		this._lbEquipStatusValue3 = Utils.GetGameObject(base.gameObject, "Stats/lbBeforeStatus03").GetComponent<UILabel>();
		this._lbEquipStatusValue4 = Utils.GetGameObject(base.gameObject, "Stats/lbBeforeStatus04").GetComponent<UILabel>();
		this._lbSelectedStatusValue1 = Utils.GetGameObject(base.gameObject, "Stats/lbAfterStatus01").GetComponent<UILabel>();
		this._lbSelectedStatusValue2 = Utils.GetGameObject(base.gameObject, "Stats/lbAfterStatus02").GetComponent<UILabel>();
		this._lbSelectedStatusValue3 = Utils.GetGameObject(base.gameObject, "Stats/lbAfterStatus03").GetComponent<UILabel>();
		this._lbSelectedStatusValue4 = Utils.GetGameObject(base.gameObject, "Stats/lbAfterStatus04").GetComponent<UILabel>();
		// Colors for a gain, a loss, and no change; the no-change color is also used for every
		// equipped-item value.
		this._colorStatUp = new Color32(70, 134, 200, 255);
		this._colorStatDown = new Color32(241, 24, 65, 255);
		this._colorStatEqual = new Color32(210, 210, 210, 255);
		this.JJButtonsEvent("Buttons", UIEffectSound.NONE);
	}

	public void show(ItemInfo info, Action<ItemInfo> cb, int mercServerId)
	{
		this._pSelectedItemInfo = info;
		this._cbEquip = cb;
		this._pHeroInfo = InfoMgr.PTR.PlayHero();
		// A zero id compares against the hero's equipment; any other id selects that mercenary.
		if (mercServerId != 0)
		{
			this._pMercInfo = InfoMgr.PTR.GetMercenaryInfo(mercServerId);
		}
		// Order matters: SetStatusLabels fills _pEquipItemInfo, so SetEquipItemSlot and
		// SetEquipItemName must run after it.
		this.SetSelectedItemSlot();
		this.SetSelectedItemName();
		this.SetStatusLabels();
		this.SetEquipItemSlot();
		this.SetEquipItemName();
	}

	public override void hide()
	{
		base.hide();
	}

	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
	{
		base.JJClickEvent(ButtonObj, sound);
		switch (ButtonObj.name)
		{
		case "btnOk":
			// The picked item is handed to the caller's callback before the popup hides.
			this._cbEquip(this._pSelectedItemInfo);
			this.hide();
			break;
		case "btnCancle":
			this.hide();
			break;
		}
	}

	private void SetSelectedItemSlot()
	{
		if (this._pSelectedItemInfo == null)
		{
			return;
		}
		this._pSelectedItemSlot.SetSlotItem(this._pSelectedItemInfo);
	}

	private void SetEquipItemSlot()
	{
		if (this._pEquipItemInfo == null)
		{
			return;
		}
		this._pEquipItemSlot.SetSlotItem(this._pEquipItemInfo);
	}

	private void SetSelectedItemName()
	{
		if (this._pSelectedItemInfo == null)
		{
			return;
		}
		// Looks up the item's table row to get its name string id and its grade, which sets the
		// label color.
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(this._pSelectedItemInfo.iTableID);
		string empty;
		StringMgr.PTR.GetItemStr(itemTbl.iString, out empty);
		this._lbSelectedItemName.text = string.Format("{0}", empty);
		this._lbSelectedItemName.color = Const.GetGradeColor(itemTbl.iInfoGrade);
		this._lbSelectedItemLv.text = string.Format("LV.{0}", this._pSelectedItemInfo.iLv);
	}

	private void SetEquipItemName()
	{
		if (this._pEquipItemInfo == null)
		{
			return;
		}
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(this._pEquipItemInfo.iTableID);
		string empty;
		StringMgr.PTR.GetItemStr(itemTbl.iString, out empty);
		this._lbEquipItemName.text = string.Format("{0}", empty);
		this._lbEquipItemName.color = Const.GetGradeColor(itemTbl.iInfoGrade);
		this._lbEquipItemLv.text = string.Format("LV.{0}", this._pEquipItemInfo.iLv);
	}

	private void SetStatusLabels()
	{
		if (this._pSelectedItemInfo == null)
		{
			return;
		}
		StatsType itemStatus = new StatsType();
		// Stats of the picked item alone, computed from its server id.
		this._pEquipInfo.CalcEquipStatus(this._pSelectedItemInfo.iServerId, ref itemStatus);
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(this._pSelectedItemInfo.iTableID);
		// Category numbers 1, 2 and 4 get defense titles, while 3, 9 and 10 get attack titles; any
		// other category leaves the titles as they were.
		switch (itemTbl.iinfo_category)
		{
		case 1:
		case 2:
		case 4:
			this._lbStatusTxt1.text = Localize.Get("txt_physical_defence");
			this._lbStatusTxt2.text = Localize.Get("txt_magic_defence");
			this._lbStatusTxt3.text = Localize.Get("txt_health_point");
			this._lbStatusTxt4.text = Localize.Get("txt_dodge_rate");
			break;
		case 3:
		case 9:
		case 10:
			this._lbStatusTxt1.text = Localize.Get("txt_physical_attack");
			this._lbStatusTxt2.text = Localize.Get("txt_magic_attack");
			this._lbStatusTxt3.text = Localize.Get("txt_critical_damage");
			this._lbStatusTxt4.text = Localize.Get("txt_critical_rate");
			break;
		}
		// The same category decides which equipped slot is compared and which set of stats
		// CompareEquipInfo prints.
		int equipItemServerId = this.GetEquipItemServerId((ItemCategory)itemTbl.iinfo_category);
		this.CompareEquipInfo(itemStatus, (ItemCategory)itemTbl.iinfo_category, equipItemServerId);
		this.FindEquipItemInfo(equipItemServerId);
	}

	private void FindEquipItemInfo(int iEquipItemServerId)
	{
		// Zero means nothing is equipped in that slot, so no lookup is made.
		if (iEquipItemServerId == 0)
		{
			return;
		}
		ItemInfo itemInfoFromServerId = InfoMgr.PTR.GetItemInfoFromServerId(iEquipItemServerId);
		if (itemInfoFromServerId == null)
		{
			return;
		}
		this._pEquipItemInfo = itemInfoFromServerId;
	}

	/// <summary>
	/// Maps a category to the owner's equipped server id: SWORD to the right weapon, SHIELD, BOW
	/// and STICK to the left weapon, ARMOR and HELM to their own slots; any other category returns
	/// 0.
	/// </summary>
	private int GetEquipItemServerId(ItemCategory eCategory)
	{
		int result = 0;
		if (this._pMercInfo == null)
		{
			switch (eCategory)
			{
			case ItemCategory.SWORD:
				result = this._pHeroInfo.pEquip.iWeaponR;
				break;
			case ItemCategory.SHIELD:
			case ItemCategory.BOW:
			case ItemCategory.STICK:
				result = this._pHeroInfo.pEquip.iWeaponL;
				break;
			case ItemCategory.ARMOR:
				result = this._pHeroInfo.pEquip.iArmor;
				break;
			case ItemCategory.HELM:
				result = this._pHeroInfo.pEquip.iHelm;
				break;
			}
		}
		else if (this._pMercInfo != null)
		{
			switch (eCategory)
			{
			case ItemCategory.SWORD:
				result = this._pMercInfo.pEquip.iWeaponR;
				break;
			case ItemCategory.SHIELD:
			case ItemCategory.BOW:
			case ItemCategory.STICK:
				result = this._pMercInfo.pEquip.iWeaponL;
				break;
			case ItemCategory.ARMOR:
				result = this._pMercInfo.pEquip.iArmor;
				break;
			case ItemCategory.HELM:
				result = this._pMercInfo.pEquip.iHelm;
				break;
			}
		}
		return result;
	}

	private void CompareEquipInfo(StatsType itemStatus, ItemCategory eCategory, int iEquip)
	{
		// If no equipped item is found, statsType stays freshly constructed and each difference is
		// measured against it.
		ItemInfo itemInfoFromServerId = InfoMgr.PTR.GetItemInfoFromServerId(iEquip);
		StatsType statsType = new StatsType();
		if (itemInfoFromServerId != null)
		{
			this._pEquipInfo.CalcEquipStatus(itemInfoFromServerId.iServerId, ref statsType);
		}
		switch (eCategory)
		{
		case ItemCategory.SWORD:
		case ItemCategory.BOW:
		case ItemCategory.STICK:
		{
			// Each difference is picked minus equipped; e.g. picked attack 120 against equipped
			// 100 gives +20.
			int iCompare = itemStatus.iPatk - statsType.iPatk;
			this.PrintColorIntegerStatus(this._lbSelectedStatusValue1, itemStatus.iPatk, iCompare);
			this.PrintEquipItemIntegerStatusStatus(this._lbEquipStatusValue1, statsType.iPatk);
			iCompare = itemStatus.iMatk - statsType.iMatk;
			this.PrintColorIntegerStatus(this._lbSelectedStatusValue2, itemStatus.iMatk, iCompare);
			this.PrintEquipItemIntegerStatusStatus(this._lbEquipStatusValue2, statsType.iMatk);
			float fCompare = itemStatus.fCriticalDamage - statsType.fCriticalDamage;
			this.PrintColorFloatStatus(this._lbSelectedStatusValue3, itemStatus.fCriticalDamage, fCompare);
			this.PrintEquipItemFloatStatusStatus(this._lbEquipStatusValue3, statsType.fCriticalDamage);
			fCompare = itemStatus.fCriticalRatio - statsType.fCriticalRatio;
			this.PrintColorFloatStatus(this._lbSelectedStatusValue4, itemStatus.fCriticalRatio, fCompare);
			this.PrintEquipItemFloatStatusStatus(this._lbEquipStatusValue4, statsType.fCriticalRatio);
			break;
		}
		// Defense items compare physical and magic defense, HP and dodge, matching the defense
		// titles set in SetStatusLabels.
		case ItemCategory.ARMOR:
		case ItemCategory.HELM:
		case ItemCategory.SHIELD:
		{
			int iCompare = itemStatus.iPdef - statsType.iPdef;
			this.PrintColorIntegerStatus(this._lbSelectedStatusValue1, itemStatus.iPdef, iCompare);
			this.PrintEquipItemIntegerStatusStatus(this._lbEquipStatusValue1, statsType.iPdef);
			iCompare = itemStatus.iMdef - statsType.iMdef;
			this.PrintColorIntegerStatus(this._lbSelectedStatusValue2, itemStatus.iMdef, iCompare);
			this.PrintEquipItemIntegerStatusStatus(this._lbEquipStatusValue2, statsType.iMdef);
			iCompare = itemStatus.iHp - statsType.iHp;
			this.PrintColorIntegerStatus(this._lbSelectedStatusValue3, itemStatus.iHp, iCompare);
			this.PrintEquipItemIntegerStatusStatus(this._lbEquipStatusValue3, statsType.iHp);
			float fCompare2 = itemStatus.fDodge - statsType.fDodge;
			this.PrintColorFloatStatus(this._lbSelectedStatusValue4, itemStatus.fDodge, fCompare2);
			this.PrintEquipItemFloatStatusStatus(this._lbEquipStatusValue4, statsType.fDodge);
			break;
		}
		}
	}

	/// <summary>
	/// Equipped-side values are shown plain, without a difference, and always in the no-change
	/// color.
	/// </summary>
	private void PrintEquipItemIntegerStatusStatus(UILabel lbStatusTxt, int itemStatus)
	{
		lbStatusTxt.text = string.Format("{0}", itemStatus);
		lbStatusTxt.color = this._colorStatEqual;
	}

	private void PrintEquipItemFloatStatusStatus(UILabel lbStatusTxt, float itemStatus)
	{
		lbStatusTxt.text = string.Format("{0:0.##}", itemStatus);
		lbStatusTxt.color = this._colorStatEqual;
	}

	private void PrintColorIntegerStatus(UILabel lbStatusTxt, int itemStatus, int compareValue)
	{
		// Zero and gains get an explicit plus sign; a loss carries its own minus, e.g. 80 against
		// 100 shows "80 (-20)" in the loss color.
		if (compareValue >= 0)
		{
			lbStatusTxt.text = string.Format("{0} (+{1})", itemStatus, compareValue);
			if (compareValue > 0)
			{
				lbStatusTxt.color = this._colorStatUp;
			}
			else if (compareValue == 0)
			{
				lbStatusTxt.color = this._colorStatEqual;
			}
		}
		else if (compareValue < 0)
		{
			lbStatusTxt.text = string.Format("{0} ({1})", itemStatus, compareValue);
			lbStatusTxt.color = this._colorStatDown;
		}
	}

	private void PrintColorFloatStatus(UILabel lbStatusTxt, float itemStatus, float compareValue)
	{
		// The "0.##" format shows up to two decimals without trailing zeros, e.g. 1.5 against 1.25
		// prints "1.5 (+0.25)".
		if (compareValue >= 0f)
		{
			lbStatusTxt.text = string.Format("{0:0.##} (+{1:0.##})", itemStatus, compareValue);
			if (compareValue > 0f)
			{
				lbStatusTxt.color = this._colorStatUp;
			}
			else if (compareValue == 0f)
			{
				lbStatusTxt.color = this._colorStatEqual;
			}
		}
		else
		{
			lbStatusTxt.text = string.Format("{0:0.##} ({1:0.##})", itemStatus, compareValue);
			lbStatusTxt.color = this._colorStatDown;
		}
	}

	/// <summary>
	/// Sets each of the ten stat fields below to zero in place.
	/// </summary>
	private void InitItemStatus(ref StatsType itemStatus)
	{
		itemStatus.iPatk = 0;
		itemStatus.iMatk = 0;
		itemStatus.iAtkSpeed = 0;
		itemStatus.fCriticalRatio = 0f;
		itemStatus.fCriticalDamage = 0f;
		itemStatus.iPdef = 0;
		itemStatus.iMdef = 0;
		itemStatus.iHp = 0;
		itemStatus.iHpRecover = 0;
		itemStatus.fDodge = 0f;
	}

	/// <summary>
	/// Leaves itemStatus untouched for a null item; otherwise passes the item's server id to
	/// EquipStats, with both extra arguments 0, to compute into itemStatus.
	/// </summary>
	private void CalcEquipStatus(ItemInfo itemInfo, ref StatsType itemStatus)
	{
		if (itemInfo == null)
		{
			return;
		}
		this._pEquipInfo.EquipStats(itemInfo.iServerId, ref itemStatus, 0, 0);
	}
}
