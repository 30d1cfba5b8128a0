/*
 * Popup showing one equipped item: its name, level, slot, category and four stat rows chosen by
 * item category. ShowData opens it for an item server id and redraws, and Redraw repeats the
 * redraw after changes. Every child of "Buttons" reports the item server id and the button's name
 * to the callback given to SetBtnEventCb. Clicking the background hides the popup.
 */
using System;
using UnityEngine;

public class MercEquipInfoView : BaseUI
{
	private UILabel[] _aLbStats = new UILabel[4];

	private ItemInfo _pItemInfo;
	private ItemTbl _pItemTbl;

	private UILabel _lbCategory;

	private UILabel _lbStatusTxt1;
	private UILabel _lbStatusTxt2;
	private UILabel _lbStatusTxt3;
	private UILabel _lbStatusTxt4;

	private UILabel _lbItemName;
	private UILabel _lbItemLv;

	private Transform _tItemPivot;

	private bool _bInit;

	/// <summary>
	/// Server id of the item shown, set by ShowData and passed to the button callback.
	/// </summary>
	private int iItemSvrId;
	private EquipInfo _pEquipInfo = new EquipInfo();

	private Action<int, string> _cbOnClick;

	public MercEquipInfoView()
	{
	}

	protected override void onCreate()
	{
		base.onCreate();
		_Init();
		GameObject goBg = Utils.GetGameObject(base.gameObject, "bgCollider");
		UIEventListener.Get(goBg).onClick = onClickBg;
	}

	public void ShowData(int svrId)
	{
		show();
		iItemSvrId = svrId;
		_UpdateUI();
	}

	public void SetBtnEventCb(Action<int, string> cb)
	{
		_cbOnClick = cb;
	}

	public void Redraw()
	{
		_UpdateUI();
	}

	private void _Init()
	{
		// onCreate calls this, and the flag ensures the child lookup and click wiring run only
		// once.
		if (_bInit)
		{
			return;
		}
		_tItemPivot = ObjectUtils.GetChild(this, "ItemPivot");
		_lbItemName = ObjectUtils.GetChild<UILabel>(this, "lbName-9");
		_lbItemLv = ObjectUtils.GetChild<UILabel>(this, "lbLv2-9");
		// With i+1 this gives names lbStat1-9 to lbStat4-9 for the four value labels.
		string statFormat = "lbStat{0:0}-9";
		for (int i = 0; i < _aLbStats.Length; i++)
		{
			string childName = string.Format(statFormat, i + 1);
			_aLbStats[i] = ObjectUtils.GetChild<UILabel>(this, childName);
		}
		_lbCategory = Utils.GetGameObject(base.gameObject, "lbCategory").GetComponent<UILabel>();
		_lbStatusTxt1 = Utils.GetGameObject(base.gameObject, "Base/lbStat01").GetComponent<UILabel>();
		_lbStatusTxt2 = Utils.GetGameObject(base.gameObject, "Base/lbStat02").GetComponent<UILabel>();
		_lbStatusTxt3 = Utils.GetGameObject(base.gameObject, "Base/lbStat03").GetComponent<UILabel>();
		_lbStatusTxt4 = Utils.GetGameObject(base.gameObject, "Base/lbStat04").GetComponent<UILabel>();
		GameObject goButtons = Utils.GetGameObject(base.gameObject, "Buttons");
		Transform tfButtons = goButtons.transform;
		// Every child of Buttons shares one handler, and the button's object name tells the
		// callback which action was chosen.
		foreach (Transform item in tfButtons)
		{
			UIEventListener.Get(item.gameObject).onClick = _cbOnClickEvent;
		}
		_bInit = true;
	}

	private void _UpdateUI()
	{
		ItemInfo itemInfo;
		ItemTbl itemTbl;
		bool isFound = ExtensionMethod.GetIitemInfo(iItemSvrId, out itemInfo, out itemTbl);
		// The lookup results are stored even when not found. On failure the labels and slot keep
		// their previous content.
		_pItemInfo = itemInfo;
		_pItemTbl = itemTbl;
		if (!isFound)
		{
			Dbg.Log(Dbg.Flag.UI, "Get Item Info Failed");
			return;
		}
		ExtensionMethod.SetItemName(_lbItemName, itemTbl.iString, itemTbl.iInfoGrade);
		_lbItemLv.text = string.Format("Lv {0:0}", itemInfo.iLv);
		// The previous slot is removed before a new one is created under the pivot.
		ObjectUtils.ClearChilds(_tItemPivot);
		ItemSlot slot = ItemSlot.GetObject(_tItemPivot);
		slot.SetSlotItem(itemInfo);
		slot.SetDepth(10);
		SetStatusLabels();
		SetItemType();
	}

	private void SetStatusLabels()
	{
		if (_pItemInfo == null)
		{
			return;
		}
		StatsType pStatsType = new StatsType();
		// Stats come from the equipment's computed status for this server id, not read straight
		// from the table.
		_pEquipInfo.CalcEquipStatus(_pItemInfo.iServerId, ref pStatsType);
		switch (_pItemTbl.iinfo_category)
		{
		// Categories 3, 9 and 10 show attack stats. Critical values are shown with up to two
		// decimals.
		case 3:
		case 9:
		case 10:
			_lbStatusTxt1.text = Localize.Get("txt_physical_attack");
			_lbStatusTxt2.text = Localize.Get("txt_magic_attack");
			_lbStatusTxt3.text = Localize.Get("txt_critical_damage");
			_lbStatusTxt4.text = Localize.Get("txt_critical_rate");
			_aLbStats[0].text = string.Format("{0:0}", pStatsType.iPatk);
			_aLbStats[1].text = string.Format("{0:0}", pStatsType.iMatk);
			_aLbStats[2].text = string.Format("{0:0.##}", pStatsType.fCriticalDamage);
			_aLbStats[3].text = string.Format("{0:0.##}", pStatsType.fCriticalRatio);
			break;
		// Categories 1, 2, 4 and 11 show defence stats. Other categories leave the labels
		// unchanged.
		case 1:
		case 2:
		case 4:
		case 11:
			_lbStatusTxt1.text = Localize.Get("txt_physical_defence");
			_lbStatusTxt2.text = Localize.Get("txt_magic_defence");
			_lbStatusTxt3.text = Localize.Get("txt_health_point");
			_lbStatusTxt4.text = Localize.Get("txt_dodge_rate");
			_aLbStats[0].text = string.Format("{0:0}", pStatsType.iPdef);
			_aLbStats[1].text = string.Format("{0:0}", pStatsType.iMdef);
			_aLbStats[2].text = string.Format("{0:0}", pStatsType.iHp);
			_aLbStats[3].text = string.Format("{0:0.##}", pStatsType.fDodge);
			break;
		}
	}

	private void SetItemType()
	{
		if (_pItemTbl == null)
		{
			return;
		}
		switch (_pItemTbl.iinfo_category)
		{
		case 3:
		case 9:
		case 10:
			_lbCategory.text = Localize.Get("txt_item_type_weapon_merc");
			break;
		case 1:
			_lbCategory.text = Localize.Get("txt_item_type_armor_merc");
			break;
		case 2:
			_lbCategory.text = Localize.Get("txt_item_type_helm_merc");
			break;
		case 11:
			_lbCategory.text = Localize.Get("txt_item_type_boots_merc");
			break;
		// Any category without a case here, 4 included, shows "???".
		default:
			_lbCategory.text = "???";
			break;
		}
	}

	private void _cbOnClickEvent(GameObject btn)
	{
		if (_cbOnClick != null)
		{
			_cbOnClick(iItemSvrId, btn.name);
		}
	}

	private void onClickBg(GameObject go)
	{
		hide();
	}
}
