/*
 * Lobby inventory panel that builds a filtered, sorted item grid from InfoMgr's item list, shows
 * details and stat comparisons for the selected item, and sends equip, release, sell, decompose,
 * use and mercenary requests through NetworkMain. updateUI is the central refresh: collectList
 * filters by tab, SortingItemList orders the result, the recycled scroll view calls onMakeItems
 * and onClickItems per slot, and UpdateItemInfo rebuilds the detail panel and button states. The
 * selection lives in _selectedItemInfo and iSelectedIdx, and it is cleared on tab or selling-mode
 * changes and after sells, decompositions and releases. A bulk-selling mode swaps the detail panel
 * for SaleByBulkItem and turns slot clicks into picks, added only while fewer than nine are held.
 * Network callbacks patch InfoMgr's local records from the reply and then call updateUI.
 */
using Epic;
using Nettention.Proud;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InvenView : UIRootInvenPanel.InvenChildPanel
{
	/// <summary>
	/// Sort orders picked from the DetailSort dropdown; SortingItemList applies the chosen one
	/// inside each item group, and SortNewItems applies it again to the block of new items.
	/// </summary>
	private enum DetailSort
	{
		AscendingObtention,
		DescendingObtention,
		AscendingGrade,
		DescendingGrade,
		AscendingLevel,
		DescendingLevel
	}

	/// <summary>
	/// Top category tabs; onTabChanged casts the toggle index straight to this enum and onAddStack
	/// casts it back, so member order must match the tab order under TopCategoryTabs.
	/// </summary>
	private enum TabMenu
	{
		All,
		HeroEquip,
		MercEquip,
		Piece,
		Materials,
		Consumable
	}

	private const int EMPTY_SELECTED = -1;

	/// <summary>
	/// Player hero from InfoMgr, reloaded in SetItemInfo; CompareEquipInfo reads its equipped slots
	/// and _CbReleaseItem recomputes its stats.
	/// </summary>
	private HeroInfo _heroInfo;

	/// <summary>
	/// Set in SetItemInfo from the hero's table id and compared as an int with the item table's
	/// iuse_class to decide whether stat differences and an undimmed Equip button are shown.
	/// </summary>
	private HeroClass _heroClass;

	private GameObject _goItemData;

	/// <summary>
	/// Current selection; most actions read it, and CheckSelectedItem replaces it with InfoMgr's
	/// record of the same server id, or with null when that id is gone.
	/// </summary>
	private ItemInfo _selectedItemInfo;

	private Transform _tfItemSlotPivot;

	private ItemSlot _pItemSlot;

	private Transform _tfEquipItemLables;

	private UILabel _lbItemLevel;

	private UILabel _lbItemName;

	private UILabel _lbItemType;

	private UILabel _lbStatusTxt1;

	private UILabel _lbStatusTxt2;

	private UILabel _lbStatusTxt3;

	private UILabel _lbStatusTxt4;

	private UILabel _lbStatusValue1;

	private UILabel _lbStatusValue2;

	private UILabel _lbStatusValue3;

	private UILabel _lbStatusValue4;

	private UISprite _spGoldIcon;

	private UILabel _lbSellPriceValue;

	private Transform _tfSupplyItemLables;

	private UILabel _lbSplItemName;

	private UILabel _lbSplItemType;

	private UILabel _lbSplItemContentTxt;

	/// <summary>
	/// Colours for a positive difference, a negative difference, and a zero or not-comparable stat,
	/// filled in by onLoadItemInfo.
	/// </summary>
	private Color32 _colorStatUp;

	private Color32 _colorStatDown;

	private Color32 _colorStatEqual;

	private GameObject _goButtons;

	/// <summary>
	/// Dim overlays drawn over the action buttons, switched on and off by ClearItemInfo and
	/// SetActiveButtons.
	/// </summary>
	private UISprite _spDimBtnLevelUp;

	private UISprite _spDimBtnEnchant;

	private UISprite _spDimBtnCombine;

	private UISprite _spDimBtnSell;

	private UISprite _spDimBtnDecompose;

	private UISprite _spDimBtnEquip;

	private UISprite _spDimBtnRelease;

	private UISprite _spDimBtnUse;

	private GameObject _goBtnEquip;

	private GameObject _goBtnRelease;

	private GameObject _goBtnUse;

	private EquipInfo _pEquipInfo;

	/// <summary>
	/// Prompt shown in place of the item data and buttons when no selection resolves.
	/// </summary>
	private GameObject _goRequestSelectItem;

	public Action<int, Action> _cbLevelUpPanel;

	public Action<long, Action> _cbEvolutionPanel;

	public Action<int, Action> _cbCombinePanel;

	/// <summary>
	/// Items sent by RequestAllItemSell, kept so CbReqeustSelectedItemSell can subtract their
	/// counts, because that reply carries only the new gold total.
	/// </summary>
	private List<ItemInfo> _lsSelectedItems;

	/// <summary>
	/// Active tab; collectList filters by it.
	/// </summary>
	private TabMenu eTabMenu;

	private EpicToggleGroup mToggleGroup;

	private EpicRecycledScrollView mScrollView;

	/// <summary>
	/// Items in the grid in display order; slot indices handed out by the scroll view index into
	/// this list.
	/// </summary>
	private List<ItemInfo> lstShowingItem;

	/// <summary>
	/// Grid index of the selected slot, -1 when nothing is selected; onMakeItems highlights the
	/// slot whose index matches it.
	/// </summary>
	private int iSelectedIdx;

	/// <summary>
	/// Potion type chosen in UseItem, kept for SelectedTargetUseExpPotion, which runs only after
	/// the mercenary list popup returns.
	/// </summary>
	private PotionType _selectedPotion;

	/// <summary>
	/// _eParts, _iOldItemIdx and _iNewItemIdx hold the part and the replaced and new server ids
	/// recorded by _TryHeroEquip for _CbEquipItem, which resets them after a successful reply.
	/// </summary>
	private ItemParts _eParts;

	private int _iOldItemIdx;

	private int _iNewItemIdx;

	/// <summary>
	/// Starts as DescendingGrade from the constructor, matching lbDescendingGradeSort, the label
	/// onCreate takes as the initially chosen entry.
	/// </summary>
	private DetailSort eDetailSort;

	private Transform _tfDetailSort;

	private Transform _tfDetailSortList;

	private UILabel _lbSeletedSort;

	/// <summary>
	/// Label of the chosen sort entry; SetDetialSortLabel recolours it when the choice changes and
	/// onTopRegistered reads its localize key.
	/// </summary>
	private UILabel _lbPriveSelectedSort;

	private GameObject _goItemInfo;

	private GameObject _goEmptyInventory;

	/// <summary>
	/// Bulk-sell helper; its _lsSelectedItems holds the picked items that onMakeItems numbers and
	/// onClickItems adds to or releases from.
	/// </summary>
	private SaleByBulkItem _pSaleByBulkItem;

	/// <summary>
	/// True while bulk-selling mode is on: the detail panel is hidden, slot clicks pick items for
	/// SaleByBulkItem, and SetItemInfoPanelType leaves the panels alone.
	/// </summary>
	private bool _bIsSellingMode;

	private UILabel _lbBtnBundling;

	private UILabel _lbTotalItemCount;

	/// <summary>
	/// _selectedItemInfo starts as an empty record rather than null, so the first CheckSelectedItem
	/// goes through the InfoMgr lookup instead of skipping it.
	/// </summary>
	public InvenView()
	{
		lstShowingItem = new List<ItemInfo>();
		eDetailSort = DetailSort.DescendingGrade;
		_selectedItemInfo = new ItemInfo();
		_pEquipInfo = new EquipInfo();
		_lsSelectedItems = new List<ItemInfo>();
	}

	/// <summary>
	/// Finds the detail-panel widgets by path under obj and hooks each direct child of
	/// ItemInfo/Buttons to onClickButtonEvent; the other detail methods dereference these fields,
	/// so onCreate must call this before any refresh.
	/// </summary>
	private void onLoadItemInfo()
	{
		_heroInfo = InfoMgr.PTR.PlayHero();
		_goItemData = Utils.GetGameObject(obj, "ItemInfo/ItemData");
		_tfItemSlotPivot = Utils.GetGameObject(obj, "ItemInfo/ItemData/ItemSlotPivot").transform;
		// Preview slot created at the pivot, with tooltips turned off.
		_pItemSlot = ItemSlot.GetObject(_tfItemSlotPivot, 1f);
		_pItemSlot.SetDepth(10);
		_pItemSlot.SetPossibleShowTooltip(isActive: false);
		_lbItemLevel = Utils.GetGameObject(obj, "ItemInfo/ItemData/EquipItemLables/lbItemLevel").GetComponent<UILabel>();
		_lbItemName = Utils.GetGameObject(obj, "ItemInfo/ItemData/EquipItemLables/lbItemName").GetComponent<UILabel>();
		_lbItemType = Utils.GetGameObject(obj, "ItemInfo/ItemData/EquipItemLables/lbItemType").GetComponent<UILabel>();
		_lbStatusTxt1 = Utils.GetGameObject(obj, "ItemInfo/ItemData/EquipItemLables/lbStatusTxt1").GetComponent<UILabel>();
		_lbStatusTxt2 = Utils.GetGameObject(obj, "ItemInfo/ItemData/EquipItemLables/lbStatusTxt2").GetComponent<UILabel>();
		_lbStatusTxt3 = Utils.GetGameObject(obj, "ItemInfo/ItemData/EquipItemLables/lbStatusTxt3").GetComponent<UILabel>();
		_lbStatusTxt4 = Utils.GetGameObject(obj, "ItemInfo/ItemData/EquipItemLables/lbStatusTxt4").GetComponent<UILabel>();
		_lbStatusValue1 = Utils.GetGameObject(obj, "ItemInfo/ItemData/EquipItemLables/lbStatusValue1").GetComponent<UILabel>();
		_lbStatusValue2 = Utils.GetGameObject(obj, "ItemInfo/ItemData/EquipItemLables/lbStatusValue2").GetComponent<UILabel>();
		_lbStatusValue3 = Utils.GetGameObject(obj, "ItemInfo/ItemData/EquipItemLables/lbStatusValue3").GetComponent<UILabel>();
		_lbStatusValue4 = Utils.GetGameObject(obj, "ItemInfo/ItemData/EquipItemLables/lbStatusValue4").GetComponent<UILabel>();
		_lbSellPriceValue = Utils.GetGameObject(obj, "ItemInfo/ItemData/lbSellPriceValue").GetComponent<UILabel>();
		_spGoldIcon = Utils.GetGameObject(_lbSellPriceValue.gameObject, "spCoinIcon").GetComponent<UISprite>();
		_tfEquipItemLables = Utils.GetGameObject(obj, "ItemInfo/ItemData/EquipItemLables").GetComponent<Transform>();
		_tfSupplyItemLables = Utils.GetGameObject(obj, "ItemInfo/ItemData/SupplyItemLables").GetComponent<Transform>();
		_lbSplItemName = Utils.GetGameObject(obj, "ItemInfo/ItemData/SupplyItemLables/lbItemName").GetComponent<UILabel>();
		_lbSplItemType = Utils.GetGameObject(obj, "ItemInfo/ItemData/SupplyItemLables/lbItemType").GetComponent<UILabel>();
		_lbSplItemContentTxt = Utils.GetGameObject(obj, "ItemInfo/ItemData/SupplyItemLables/lbContentTxt").GetComponent<UILabel>();
		_colorStatUp = new Color32(70, 134, 200, byte.MaxValue);
		_colorStatDown = new Color32(241, 24, 65, byte.MaxValue);
		_colorStatEqual = new Color32(210, 210, 210, byte.MaxValue);
		_goRequestSelectItem = Utils.GetGameObject(obj, "ItemInfo/RequestSelectItem");
		_goButtons = Utils.GetGameObject(obj, "ItemInfo/Buttons");
		_goBtnEquip = Utils.GetGameObject(_goButtons, "btnEquip");
		_goBtnRelease = Utils.GetGameObject(_goButtons, "btnRelease");
		_goBtnUse = Utils.GetGameObject(_goButtons, "btnUse");
		_spDimBtnLevelUp = Utils.GetGameObject(_goButtons, "btnLevelUp/spDim").GetComponent<UISprite>();
		_spDimBtnEnchant = Utils.GetGameObject(_goButtons, "btnEnchant/spDim").GetComponent<UISprite>();
		_spDimBtnCombine = Utils.GetGameObject(_goButtons, "btnCombine/spDim").GetComponent<UISprite>();
		_spDimBtnSell = Utils.GetGameObject(_goButtons, "btnSell/spDim").GetComponent<UISprite>();
		_spDimBtnDecompose = Utils.GetGameObject(_goButtons, "btnDecompose/spDim").GetComponent<UISprite>();
		_spDimBtnEquip = Utils.GetGameObject(_goButtons, "btnEquip/spDim").GetComponent<UISprite>();
		_spDimBtnRelease = Utils.GetGameObject(_goButtons, "btnRelease/spDim").GetComponent<UISprite>();
		_spDimBtnUse = Utils.GetGameObject(_goButtons, "btnUse/spDim").GetComponent<UISprite>();
		// Buttons are told apart by GameObject name in onClickButtonEvent, so a renamed button
		// stops matching its case.
		foreach (Transform item in _goButtons.transform)
		{
			UIEventListener.Get(item.gameObject).onJJClick = onClickButtonEvent;
		}
	}

	/// <summary>
	/// ClearItemInfo first resets every label and button to the empty state; data and button states
	/// are filled in only when a selection still resolves. SetActiveButtons relies on that reset
	/// for the buttons some of its branches leave untouched.
	/// </summary>
	public void UpdateItemInfo()
	{
		ClearItemInfo();
		bool hasSelection = CheckSelectedItem();
		if (hasSelection)
		{
			SetItemInfo();
			SetActiveButtons();
		}
	}

	/// <summary>
	/// Re-resolves the selection by server id, which matters because grid entries are new ItemInfo
	/// objects built in SortingItemList and the item may have been sold, removed or changed since.
	/// Shows the prompt instead of the data and buttons when nothing resolves, and returns whether
	/// a selection remains.
	/// </summary>
	private bool CheckSelectedItem()
	{
		int selectedServerId = 0;
		if (_selectedItemInfo != null)
		{
			ItemInfo itemInfoFromServerId = InfoMgr.PTR.GetItemInfoFromServerId(_selectedItemInfo.iServerId);
			if (itemInfoFromServerId == null)
			{
				_selectedItemInfo = null;
			}
			else
			{
				_selectedItemInfo = itemInfoFromServerId;
				selectedServerId = itemInfoFromServerId.iServerId;
			}
		}
		// A null selection leaves the id at 0, so it takes the prompt branch too.
		if (selectedServerId != 0)
		{
			ObjectUtils.SetActive(_goRequestSelectItem, active: false);
			ObjectUtils.SetActive(_goItemData, active: true);
			ObjectUtils.SetActive(_goButtons, active: true);
			return true;
		}
		ObjectUtils.SetActive(_goRequestSelectItem, active: true);
		ObjectUtils.SetActive(_goItemData, active: false);
		ObjectUtils.SetActive(_goButtons, active: false);
		return false;
	}

	/// <summary>
	/// Fills the detail panel, again looking up the live record and its table row and returning
	/// early if either is missing; it sets _heroClass, the slot preview, the equipment or supply
	/// label group, and the sell price.
	/// </summary>
	private void SetItemInfo()
	{
		if (_selectedItemInfo == null)
		{
			return;
		}
		_heroInfo = InfoMgr.PTR.PlayHero();
		ItemInfo itemInfoFromServerId = InfoMgr.PTR.GetItemInfoFromServerId(_selectedItemInfo.iServerId);
		if (itemInfoFromServerId == null)
		{
			return;
		}
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(itemInfoFromServerId.iTableID);
		if (itemTbl == null)
		{
			return;
		}
		// Hero table id 1 maps to CLASS_NOO and 2 to CLASS_COON; any other id leaves CLASS_NONE.
		_heroClass = HeroClass.CLASS_NONE;
		if (_heroInfo.iTableId == 1)
		{
			_heroClass = HeroClass.CLASS_NOO;
		}
		else if (_heroInfo.iTableId == 2)
		{
			_heroClass = HeroClass.CLASS_COON;
		}
		_pItemSlot.SetSlotItem(itemInfoFromServerId.iTableID, 0, itemInfoFromServerId.iEnchant, itemInfoFromServerId.iLv);
		// iuse_character 0 uses the supply layout with name, type and description; any other value
		// uses the equipment layout with stats.
		if (itemTbl.iuse_character == 0)
		{
			_tfSupplyItemLables.gameObject.SetActive(value: true);
			SetSupplyItemInfo();
		}
		else
		{
			_tfEquipItemLables.gameObject.SetActive(value: true);
			SetEquipItemInfo();
		}
		int iinfo_sell_price = itemTbl.iinfo_sell_price;
		// Format "0" prints the integer without separators, e.g. 1500 as "1500".
		_lbSellPriceValue.text = $"{iinfo_sell_price:0}";
		// The coin icon is placed relative to the right-anchored price text, so this must follow
		// the text assignment.
		Vector3 textForwardPositionAnchorRight = ObjectUtils.GetTextForwardPositionAnchorRight(_spGoldIcon, _lbSellPriceValue);
		_spGoldIcon.transform.localPosition = textForwardPositionAnchorRight;
		// The preview slot's own level and amount labels are hidden; the equipment layout prints
		// the level in _lbItemLevel.
		Utils.GetGameObject(_pItemSlot.gameObject, "lbLevel").SetActive(value: false);
		Utils.GetGameObject(_pItemSlot.gameObject, "lbAmount").SetActive(value: false);
	}

	/// <summary>
	/// Fills the equipment layout: level, grade-coloured name, a type label built from the category
	/// plus the class name, and four stat rows whose meaning depends on the category.
	/// </summary>
	private void SetEquipItemInfo()
	{
		ItemInfo selectedItemInfo = _selectedItemInfo;
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_selectedItemInfo.iTableID);
		_lbItemLevel.text = $"LV.{selectedItemInfo.iLv}";
		StringMgr.PTR.GetItemStr(selectedItemInfo.iTableID, out string iinfo_string_txt);
		_lbItemName.text = iinfo_string_txt;
		_lbItemName.color = Const.GetGradeColor(itemTbl.iInfoGrade);
		// Hero gear (iuse_character 1) maps categories 1, 2, 3, 4, 9 and 10 to armor, helm, sword,
		// shield, bow and stick keys; mercenary gear (2) uses its own keys, with 11 for boots.
		// Unlisted categories show "???".
		if (itemTbl.iuse_character == 1)
		{
			if (itemTbl.iinfo_category == 1)
			{
				iinfo_string_txt = Localize.Get("txt_item_type_armor");
			}
			else if (itemTbl.iinfo_category == 2)
			{
				iinfo_string_txt = Localize.Get("txt_item_type_helm");
			}
			else if (itemTbl.iinfo_category == 3)
			{
				iinfo_string_txt = Localize.Get("txt_item_type_sword");
			}
			else if (itemTbl.iinfo_category == 4)
			{
				iinfo_string_txt = Localize.Get("txt_item_type_shield");
			}
			else if (itemTbl.iinfo_category == 9)
			{
				iinfo_string_txt = Localize.Get("txt_item_type_bow");
			}
			else if (itemTbl.iinfo_category == 10)
			{
				iinfo_string_txt = Localize.Get("txt_item_type_stick");
			}
			else
			{
				iinfo_string_txt = "???";
			}
		}
		else if (itemTbl.iuse_character == 2)
		{
			if (itemTbl.iinfo_category == 1)
			{
				iinfo_string_txt = Localize.Get("txt_item_type_armor_merc");
			}
			else if (itemTbl.iinfo_category == 2)
			{
				iinfo_string_txt = Localize.Get("txt_item_type_helm_merc");
			}
			else if (itemTbl.iinfo_category == 3)
			{
				iinfo_string_txt = Localize.Get("txt_item_type_weapon_merc");
			}
			else if (itemTbl.iinfo_category == 11)
			{
				iinfo_string_txt = Localize.Get("txt_item_type_boots_merc");
			}
			else
			{
				iinfo_string_txt = "???";
			}
		}
		// Class name from iuse_class: 1 warrior, 2 wizard, 3 archer. Any other value leaves text
		// null, and the label then shows the type followed by empty parentheses.
		string text = null;
		if (itemTbl.iuse_class == 1)
		{
			text = Localize.Get("txt_warrior");
		}
		else if (itemTbl.iuse_class == 2)
		{
			text = Localize.Get("txt_wizard");
		}
		else if (itemTbl.iuse_class == 3)
		{
			text = Localize.Get("txt_archer");
		}
		_lbItemType.text = $"{iinfo_string_txt}({text})";
		// Categories 1, 2, 4 and 11 get defence rows, 3, 9 and 10 get attack rows; any other
		// category returns with the stat rows left empty by ClearItemInfo.
		switch (itemTbl.iinfo_category)
		{
		default:
			return;
		case 4:
		case 11:
		case 1:
		case 2:
			_lbStatusTxt1.text = Localize.Get("txt_physical_defence");
			_lbStatusTxt2.text = Localize.Get("txt_magic_defence");
			_lbStatusTxt3.text = Localize.Get("txt_health_point");
			_lbStatusTxt4.text = Localize.Get("txt_dodge_rate");
			CompareEquipInfo(selectedItemInfo, (ItemCategory)itemTbl.iinfo_category);
			break;
		case 3:
		case 9:
		case 10:
			_lbStatusTxt1.text = Localize.Get("txt_physical_attack");
			_lbStatusTxt2.text = Localize.Get("txt_magic_attack");
			_lbStatusTxt3.text = Localize.Get("txt_critical_damage");
			_lbStatusTxt4.text = Localize.Get("txt_critical_rate");
			CompareEquipInfo(selectedItemInfo, (ItemCategory)itemTbl.iinfo_category);
			break;
		}
	}

	/// <summary>
	/// Fills the supply layout with name and description from StringMgr and a type label for
	/// category 98 (material) or 100 (consumable); other categories, 99 among them, keep the empty
	/// type label set by ClearItemInfo.
	/// </summary>
	private void SetSupplyItemInfo()
	{
		ItemInfo selectedItemInfo = _selectedItemInfo;
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_selectedItemInfo.iTableID);
		StringMgr.PTR.GetItemStr(selectedItemInfo.iTableID, out string name, out string content);
		_lbSplItemName.text = name;
		_lbSplItemName.color = Const.GetGradeColor(itemTbl.iInfoGrade);
		if (itemTbl.iinfo_category == 98)
		{
			_lbSplItemType.text = name = Localize.Get("txt_material");
		}
		else if (itemTbl.iinfo_category == 100)
		{
			_lbSplItemType.text = name = Localize.Get("txt_consumable");
		}
		_lbSplItemContentTxt.text = content;
	}

	/// <summary>
	/// Resets the panel to the no-selection state: all texts empty, both label groups hidden, Equip
	/// shown with Release and Use hidden, and all eight dim overlays on.
	/// </summary>
	private void ClearItemInfo()
	{
		_pItemSlot.ClearAll();
		_lbItemLevel.text = string.Empty;
		_lbItemName.text = string.Empty;
		_lbItemType.text = string.Empty;
		_lbStatusTxt1.text = string.Empty;
		_lbStatusTxt2.text = string.Empty;
		_lbStatusTxt3.text = string.Empty;
		_lbStatusTxt4.text = string.Empty;
		_lbStatusValue1.text = string.Empty;
		_lbStatusValue2.text = string.Empty;
		_lbStatusValue3.text = string.Empty;
		_lbStatusValue4.text = string.Empty;
		_lbSellPriceValue.text = string.Empty;
		_lbSplItemName.text = string.Empty;
		_lbSplItemType.text = string.Empty;
		_lbSplItemContentTxt.text = string.Empty;
		_tfEquipItemLables.gameObject.SetActive(value: false);
		_tfSupplyItemLables.gameObject.SetActive(value: false);
		ObjectUtils.SetActive(_goBtnEquip, active: true);
		ObjectUtils.SetActive(_goBtnRelease, active: false);
		ObjectUtils.SetActive(_goBtnUse, active: false);
		ObjectUtils.SetActive(_spDimBtnLevelUp, active: true);
		ObjectUtils.SetActive(_spDimBtnEnchant, active: true);
		ObjectUtils.SetActive(_spDimBtnCombine, active: true);
		ObjectUtils.SetActive(_spDimBtnSell, active: true);
		ObjectUtils.SetActive(_spDimBtnDecompose, active: true);
		ObjectUtils.SetActive(_spDimBtnEquip, active: true);
		ObjectUtils.SetActive(_spDimBtnRelease, active: true);
		ObjectUtils.SetActive(_spDimBtnUse, active: true);
	}

	/// <summary>
	/// Compares the selected item with the item in the hero slot of the same kind and writes value
	/// and difference to the four status labels. SWORD reads iWeaponR, SHIELD, BOW and STICK read
	/// iWeaponL, ARMOR and HELM their own slots; BOOTS sets no slot, so the lookup is made with
	/// server id 0.
	/// </summary>
	private void CompareEquipInfo(ItemInfo pSelectedItemInfo, ItemCategory eCategory)
	{
		int equippedServerId = 0;
		switch (eCategory)
		{
		case ItemCategory.SWORD:
			equippedServerId = _heroInfo.pEquip.iWeaponR;
			break;
		case ItemCategory.SHIELD:
		case ItemCategory.BOW:
		case ItemCategory.STICK:
			equippedServerId = _heroInfo.pEquip.iWeaponL;
			break;
		case ItemCategory.ARMOR:
			equippedServerId = _heroInfo.pEquip.iArmor;
			break;
		case ItemCategory.HELM:
			equippedServerId = _heroInfo.pEquip.iHelm;
			break;
		}
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_selectedItemInfo.iTableID);
		// iuse_character is cast to ItemWearable; the print helpers only show differences for
		// ItemWearable.HERO.
		ItemWearable eWearType = (ItemWearable)itemTbl.iuse_character;
		ItemInfo itemInfoFromServerId = InfoMgr.PTR.GetItemInfoFromServerId(equippedServerId);
		// Defence kinds compare physical and magic defence, HP and dodge; weapon kinds compare
		// physical and magic attack, critical damage and critical rate. When no equipped item is
		// found the difference equals the item's own value, e.g. defence 40 shows "40 (+40)" for
		// comparable hero gear.
		switch (eCategory)
		{
		case ItemCategory.ARMOR:
		case ItemCategory.HELM:
		case ItemCategory.SHIELD:
		case ItemCategory.BOOTS:
		{
			int physicalDefenseDiff = pSelectedItemInfo.iDefense_Physical;
			int magicDefenseDiff = pSelectedItemInfo.iDefense_Magic;
			int hpDiff = pSelectedItemInfo.iHP;
			float dodgeDiff = pSelectedItemInfo.fDodge;
			if (itemInfoFromServerId != null)
			{
				physicalDefenseDiff -= itemInfoFromServerId.iDefense_Physical;
				magicDefenseDiff -= itemInfoFromServerId.iDefense_Magic;
				hpDiff -= itemInfoFromServerId.iHP;
				dodgeDiff -= itemInfoFromServerId.fDodge;
			}
			PrintColorIntegerStatus(_lbStatusValue1, pSelectedItemInfo.iDefense_Physical, physicalDefenseDiff, eWearType);
			PrintColorIntegerStatus(_lbStatusValue2, pSelectedItemInfo.iDefense_Magic, magicDefenseDiff, eWearType);
			PrintColorIntegerStatus(_lbStatusValue3, pSelectedItemInfo.iHP, hpDiff, eWearType);
			PrintColorFloatStatus(_lbStatusValue4, pSelectedItemInfo.fDodge, dodgeDiff, eWearType);
			break;
		}
		case ItemCategory.SWORD:
		case ItemCategory.BOW:
		case ItemCategory.STICK:
		{
			int physicalAttackDiff = pSelectedItemInfo.iAttack_Physical;
			int magicAttackDiff = pSelectedItemInfo.iAttack_Magic;
			float criticalDamageDiff = pSelectedItemInfo.fCritical_Damage;
			float criticalRateDiff = pSelectedItemInfo.fCritical_Rate;
			if (itemInfoFromServerId != null)
			{
				physicalAttackDiff -= itemInfoFromServerId.iAttack_Physical;
				magicAttackDiff -= itemInfoFromServerId.iAttack_Magic;
				criticalDamageDiff -= itemInfoFromServerId.fCritical_Damage;
				criticalRateDiff -= itemInfoFromServerId.fCritical_Rate;
			}
			PrintColorIntegerStatus(_lbStatusValue1, pSelectedItemInfo.iAttack_Physical, physicalAttackDiff, eWearType);
			PrintColorIntegerStatus(_lbStatusValue2, pSelectedItemInfo.iAttack_Magic, magicAttackDiff, eWearType);
			PrintColorFloatStatus(_lbStatusValue3, pSelectedItemInfo.fCritical_Damage, criticalDamageDiff, eWearType);
			PrintColorFloatStatus(_lbStatusValue4, pSelectedItemInfo.fCritical_Rate, criticalRateDiff, eWearType);
			break;
		}
		}
	}

	/// <summary>
	/// Items that are not hero gear of the current _heroClass show only the value in the neutral
	/// colour. Otherwise the signed difference is appended: 120 against an equipped 100 gives "120
	/// (+20)" in the up colour, 100 against 100 gives "100 (+0)" neutral, and 80 against 100 gives
	/// "80 (-20)" in the down colour.
	/// </summary>
	private void PrintColorIntegerStatus(UILabel lbStatusTxt, int iItemStatus, int iCompareValue, ItemWearable eWearType)
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_selectedItemInfo.iTableID);
		if (eWearType != ItemWearable.HERO || (int)_heroClass != itemTbl.iuse_class)
		{
			lbStatusTxt.text = $"{iItemStatus:0}";
			lbStatusTxt.color = _colorStatEqual;
		}
		else if (iCompareValue >= 0)
		{
			lbStatusTxt.text = $"{iItemStatus:0} (+{iCompareValue:0})";
			if (iCompareValue > 0)
			{
				lbStatusTxt.color = _colorStatUp;
			}
			else
			{
				lbStatusTxt.color = _colorStatEqual;
			}
		}
		else
		{
			lbStatusTxt.text = $"{iItemStatus:0} ({iCompareValue:0})";
			lbStatusTxt.color = _colorStatDown;
		}
	}

	/// <summary>
	/// Float form of PrintColorIntegerStatus with format "0.##", which rounds to two decimals and
	/// drops trailing zeros: 1.5 with a difference of -0.254 prints "1.5 (-0.25)" in the down
	/// colour.
	/// </summary>
	private void PrintColorFloatStatus(UILabel lbStatusTxt, float iItemStatus, float fCompareValue, ItemWearable eWearType)
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_selectedItemInfo.iTableID);
		if (eWearType != ItemWearable.HERO || (int)_heroClass != itemTbl.iuse_class)
		{
			lbStatusTxt.text = $"{iItemStatus:0.##}";
			lbStatusTxt.color = _colorStatEqual;
		}
		else if (fCompareValue >= 0f)
		{
			lbStatusTxt.text = $"{iItemStatus:0.##} (+{fCompareValue:0.##})";
			if (fCompareValue > 0f)
			{
				lbStatusTxt.color = _colorStatUp;
			}
			else
			{
				lbStatusTxt.color = _colorStatEqual;
			}
		}
		else
		{
			lbStatusTxt.text = $"{iItemStatus:0.##} ({fCompareValue:0.##})";
			lbStatusTxt.color = _colorStatDown;
		}
	}

	/// <summary>
	/// Dispatches by GameObject name; the ItemInfo/Buttons children hooked in onLoadItemInfo and
	/// btnShortcut, btnBundling and btnPlus hooked in onCreate all land here.
	/// </summary>
	private void onClickButtonEvent(GameObject go, UIEffectSound sound)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		switch (go.name)
		{
		case "btnShortcut":
			LobbyUIController.Inst.CbOpenTotalShop(eTotalShopType.SUMMON);
			break;
		case "btnEquip":
		{
			// CheckEquipSlot returns the server id already in the target hero slot; 0 equips at
			// once, anything else first opens a popup that calls EquipItem back.
			int equippedServerId = CheckEquipSlot();
			if (equippedServerId == 0)
			{
				EquipItem(_selectedItemInfo);
			}
			else
			{
				LobbyUIController.Inst.CbEquipItemPopup(_selectedItemInfo, EquipItem);
			}
			break;
		}
		case "btnLevelUp":
		{
			if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Inven)
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
			// Opens the level-up screen with updateUI as callback, then re-reads the selection by
			// the same server id.
			int iServerId = _selectedItemInfo.iServerId;
			if (iServerId != 0)
			{
				LobbyUIController.Inst.CbOpenEquipLvUp(iServerId, updateUI);
				_selectedItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(iServerId);
			}
			break;
		}
		case "btnEnchant":
			ShowEnchantPopup();
			break;
		case "btnCombine":
			ShowCombinePopup();
			break;
		case "btnUse":
			if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.SoulStone)
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
			UseItem();
			break;
		case "btnRelease":
			ReleaseItem();
			break;
		case "btnDecompose":
			RequestItemDecompose();
			break;
		case "btnSell":
		{
			// Material, piece and consumable items open a quantity popup that calls
			// RequestItemSell; other items pass their full iCount to RequestItemSell, which still
			// asks for confirmation.
			bool isEtcItem = CheckIsEtcItem(_selectedItemInfo.iTableID);
			if (isEtcItem)
			{
				LobbyUIController.Inst.ShowItemSellPopup(_selectedItemInfo, RequestItemSell, null);
			}
			else
			{
				RequestItemSell(_selectedItemInfo.iServerId, _selectedItemInfo.iCount);
			}
			break;
		}
		// Toggles bulk-selling mode after clearing the selection: entering hides the detail panel
		// and shows SaleByBulkItem, leaving restores and refreshes the panel; both paths relabel
		// the button and rebuild the grid.
		case "btnBundling":
			_selectedItemInfo = null;
			iSelectedIdx = -1;
			if (!_bIsSellingMode)
			{
				_bIsSellingMode = true;
				ObjectUtils.SetActive(_goItemInfo, active: false);
				_pSaleByBulkItem.Show(updateUI);
			}
			else
			{
				_bIsSellingMode = false;
				ObjectUtils.SetActive(_goItemInfo, active: true);
				_pSaleByBulkItem.Hide();
				UpdateItemInfo();
			}
			SetTextBtnSaleByBulk();
			updateUI();
			break;
		case "btnPlus":
			LobbyUIController.Inst.ShowPuchaseInvenMercSlotPopup(PurchaseInvenSlotPopup.ePopupType.INVENTORY, SetTotalItemCount);
			break;
		case "btnAllSales":
			RequestAllItemSell();
			break;
		}
	}

	/// <summary>
	/// Returns the server id in the hero slot that the selected item's iParts maps to, or 0 when
	/// the table row or hero is missing or the part has no case here.
	/// </summary>
	private int CheckEquipSlot()
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_selectedItemInfo.iTableID);
		if (itemTbl == null)
		{
			return 0;
		}
		PartsNew partsNew = (PartsNew)itemTbl.iParts;
		HeroInfo heroInfo = InfoMgr.PTR.PlayHero();
		if (heroInfo == null)
		{
			return 0;
		}
		int result = 0;
		switch (partsNew)
		{
		case PartsNew.Armor:
			result = heroInfo.pEquip.iArmor;
			break;
		case PartsNew.Helem:
			result = heroInfo.pEquip.iHelm;
			break;
		case PartsNew.Shield:
			result = heroInfo.pEquip.iWeaponL;
			break;
		// The weapon slot depends on the hero: table id 2 reads iWeaponR, 1 reads iWeaponL, any
		// other id falls through to 0.
		case PartsNew.Weapone:
			if (heroInfo.iTableId == 2)
			{
				return heroInfo.pEquip.iWeaponR;
			}
			if (heroInfo.iTableId == 1)
			{
				return heroInfo.pEquip.iWeaponL;
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Shared by the direct path and the confirmation popup; a null item does nothing, otherwise
	/// tryItemEquip works from _selectedItemInfo rather than from the argument.
	/// </summary>
	private void EquipItem(ItemInfo info)
	{
		if (info != null)
		{
			tryItemEquip();
		}
	}

	/// <summary>
	/// Sets which action buttons show and which are dimmed. Without a selection it repeats
	/// ClearItemInfo's state. Hero-equipped items show Release and undim level-up and enchant;
	/// materials and pieces undim only Sell; consumables show Use; other items undim the upgrade
	/// buttons and, for matching hero gear, Equip.
	/// </summary>
	public void SetActiveButtons()
	{
		if (_selectedItemInfo == null)
		{
			ObjectUtils.SetActive(_goBtnEquip, active: true);
			ObjectUtils.SetActive(_goBtnRelease, active: false);
			ObjectUtils.SetActive(_goBtnUse, active: false);
			ObjectUtils.SetActive(_spDimBtnLevelUp, active: true);
			ObjectUtils.SetActive(_spDimBtnEnchant, active: true);
			ObjectUtils.SetActive(_spDimBtnCombine, active: true);
			ObjectUtils.SetActive(_spDimBtnSell, active: true);
			ObjectUtils.SetActive(_spDimBtnDecompose, active: true);
			ObjectUtils.SetActive(_spDimBtnEquip, active: true);
			ObjectUtils.SetActive(_spDimBtnRelease, active: true);
			ObjectUtils.SetActive(_spDimBtnUse, active: true);
			return;
		}
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_selectedItemInfo.iTableID);
		if (itemTbl == null)
		{
			return;
		}
		bool isHeroEquipped = InfoMgr.PTR.CheckHeroEquipItem(_selectedItemInfo.iServerId);
		// This branch does not touch the Equip and Use overlays, so after UpdateItemInfo they keep
		// ClearItemInfo's state.
		if (isHeroEquipped)
		{
			ObjectUtils.SetActive(_goBtnEquip, active: false);
			ObjectUtils.SetActive(_goBtnRelease, active: true);
			ObjectUtils.SetActive(_goBtnUse, active: false);
			ObjectUtils.SetActive(_spDimBtnLevelUp, active: false);
			ObjectUtils.SetActive(_spDimBtnEnchant, active: false);
			ObjectUtils.SetActive(_spDimBtnCombine, active: true);
			ObjectUtils.SetActive(_spDimBtnSell, active: true);
			ObjectUtils.SetActive(_spDimBtnDecompose, active: true);
			ObjectUtils.SetActive(_spDimBtnRelease, active: false);
		}
		else
		{
			if (itemTbl.iinfo_category == 98 || itemTbl.iinfo_category == 99)
			{
				ObjectUtils.SetActive(_goBtnEquip, active: true);
				ObjectUtils.SetActive(_goBtnRelease, active: false);
				ObjectUtils.SetActive(_goBtnUse, active: false);
				ObjectUtils.SetActive(_spDimBtnLevelUp, active: true);
				ObjectUtils.SetActive(_spDimBtnEnchant, active: true);
				ObjectUtils.SetActive(_spDimBtnCombine, active: true);
				ObjectUtils.SetActive(_spDimBtnSell, active: false);
				ObjectUtils.SetActive(_spDimBtnDecompose, active: true);
				ObjectUtils.SetActive(_spDimBtnEquip, active: true);
			}
			else if (itemTbl.iinfo_category == 100)
			{
				ObjectUtils.SetActive(_goBtnEquip, active: false);
				ObjectUtils.SetActive(_goBtnRelease, active: false);
				ObjectUtils.SetActive(_goBtnUse, active: true);
				ObjectUtils.SetActive(_spDimBtnLevelUp, active: true);
				ObjectUtils.SetActive(_spDimBtnEnchant, active: true);
				ObjectUtils.SetActive(_spDimBtnCombine, active: true);
				ObjectUtils.SetActive(_spDimBtnSell, active: false);
				ObjectUtils.SetActive(_spDimBtnDecompose, active: true);
				// The item whose id is Const.FAST_AUTO_TIKET keeps its Use overlay on; other
				// consumables get it cleared.
				if (itemTbl.i_id == Const.FAST_AUTO_TIKET)
				{
					ObjectUtils.SetActive(_spDimBtnUse, active: true);
				}
				else
				{
					ObjectUtils.SetActive(_spDimBtnUse, active: false);
				}
			}
			else
			{
				ObjectUtils.SetActive(_goBtnEquip, active: true);
				ObjectUtils.SetActive(_goBtnRelease, active: false);
				ObjectUtils.SetActive(_goBtnUse, active: false);
				ObjectUtils.SetActive(_spDimBtnLevelUp, active: false);
				ObjectUtils.SetActive(_spDimBtnEnchant, active: false);
				ObjectUtils.SetActive(_spDimBtnCombine, active: false);
				ObjectUtils.SetActive(_spDimBtnSell, active: false);
				// Equip is undimmed only for hero gear (iuse_character 1) whose iuse_class equals
				// the current _heroClass; mercenary gear stays dimmed here.
				if (itemTbl.iuse_character == 1 && (int)_heroClass == itemTbl.iuse_class)
				{
					ObjectUtils.SetActive(_spDimBtnEquip, active: false);
				}
				else
				{
					ObjectUtils.SetActive(_spDimBtnEquip, active: true);
				}
				// Decompose follows iinfo_can_destroy, the same flag _CanDecompose checks.
				if (itemTbl.iinfo_can_destroy == 1)
				{
					ObjectUtils.SetActive(_spDimBtnDecompose, active: false);
				}
				else
				{
					ObjectUtils.SetActive(_spDimBtnDecompose, active: true);
				}
			}
			// Applied after the category branches, so the fixed unsellable list dims Sell whatever
			// a branch set.
			bool canSell = CheckSellingPossible(_selectedItemInfo.iTableID);
			if (!canSell)
			{
				ObjectUtils.SetActive(_spDimBtnSell, active: true);
			}
		}
	}

	/// <summary>
	/// True for categories 98, 99 and 100, the kinds that go through a quantity popup before
	/// selling; false when the table row is missing.
	/// </summary>
	private bool CheckIsEtcItem(int iTableId)
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(iTableId);
		if (itemTbl == null)
		{
			return false;
		}
		if (itemTbl.iinfo_category == 98 || itemTbl.iinfo_category == 99 || itemTbl.iinfo_category == 100)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Asks for confirmation with the item's name and, on the positive answer, shows the loading
	/// overlay and sends the sell request; nothing is shown when the item or its table row is
	/// missing. The lambda keeps iServerId and iSellAmount from this call.
	/// </summary>
	private void RequestItemSell(int iServerId, int iSellAmount)
	{
		ItemInfo itemInfoFromServerId = InfoMgr.PTR.GetItemInfoFromServerId(iServerId);
		if (itemInfoFromServerId != null)
		{
			ItemTbl itemTbl = ItemTblMgr.PTR.Find(itemInfoFromServerId.iTableID);
			if (itemTbl != null)
			{
				StringMgr.PTR.GetItemStr(itemTbl.iString, out string str);
				string txt = string.Format(Localize.Get("ask_sell_item"), str);
				LobbyUIController.Inst.showYesNoQuestion(txt, delegate(QuestionBox.Select sel)
				{
					if (sel == QuestionBox.Select.Positive)
					{
						LobbyUIController.Inst.mLoading.show();
						NetworkMain.Instance.Item_RequestItemSell(iServerId, iSellAmount, _CbItemSell);
					}
				});
			}
		}
	}

	/// <summary>
	/// A nonzero result is shown as the localized name of its eSE_TYPE value. On success the packet
	/// is read in order: gold total, server id, remaining count. A remaining count of 0 or less
	/// removes the item and clears the selection; otherwise the stack takes that count.
	/// </summary>
	private void _CbItemSell(int result, ByteArray packet)
	{
		Networks.Log("_CbItemSell result : " + result);
		LobbyUIController.Inst.mLoading.hide();
		if (result != 0)
		{
			string text = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(text);
			return;
		}
		Message message = new Message(packet);
		int iGold = 0;
		message.Read(out iGold);
		InfoMgr.PTR._kAccountInfo.iGold = iGold;
		InfoMgr.PTR.UpdateTopbar();
		int iServerId = 0;
		int remainCount = 0;
		message.Read(out iServerId);
		message.Read(out remainCount);
		ItemInfo itemInfoFromServerId = InfoMgr.PTR.GetItemInfoFromServerId(iServerId);
		if (remainCount <= 0)
		{
			InfoMgr.PTR.RemoveItemInfoFromServerId(iServerId);
			_selectedItemInfo = null;
		}
		else
		{
			itemInfoFromServerId.iCount = remainCount;
		}
		updateUI();
	}

	/// <summary>
	/// Refuses with a message when _CanDecompose is false. Otherwise it warns when InfoMgr reports
	/// no room for one more material, then asks for confirmation and sends the request for the
	/// selected server id.
	/// </summary>
	private void RequestItemDecompose()
	{
		int iTableID = _selectedItemInfo.iTableID;
		if (_CanDecompose(iTableID))
		{
			bool hasRoom = InfoMgr.PTR.CheckiAvailableMaterialCount(iTableID, 1);
			if (!hasRoom)
			{
				string text2 = Localize.Get("msg_limited_inventory_count");
				LobbyUIController.Inst.showMsgWithBtn(text2);
			}
			LobbyUIController.Inst.showYesNoQuestion(Localize.Get("ask_item_decompose"), delegate(QuestionBox.Select sel)
			{
				if (sel == QuestionBox.Select.Positive)
				{
					LobbyUIController.Inst.mLoading.show();
					NetworkMain.Instance.Item_RequestItemDecomposition(_selectedItemInfo.iServerId, _CbItemDecompose);
				}
			});
		}
		else
		{
			string text = Localize.Get("msg_impossible_decomposition");
			LobbyUIController.Inst.showMsgWithBtn(text);
		}
	}

	/// <summary>
	/// True only when the table row exists and iinfo_can_destroy is nonzero.
	/// </summary>
	private bool _CanDecompose(int itemTblId)
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(itemTblId);
		if (itemTbl == null)
		{
			return false;
		}
		if (itemTbl.iinfo_can_destroy == 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Decompose reply: a nonzero result shows its localized name; on success the selected item is
	/// removed before the packet is read.
	/// </summary>
	private void _CbItemDecompose(int result, ByteArray packet)
	{
		Networks.Log("_CbItemDecompose result : " + result);
		LobbyUIController.Inst.mLoading.hide();
		if (result != 0)
		{
			string text = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(text);
			return;
		}
		int rewardCount = 0;
		// The item is found through _selectedItemInfo, whose server id was sent with the request.
		// The selection must still be the decomposed item when the reply arrives.
		ItemInfo selectedItem = _selectedItemInfo;
		InfoMgr.PTR.RemoveItemInfoFromServerId(selectedItem.iServerId);
		Message message = new Message(packet);
		int bonusCount = 0;
		message.Read(out bonusCount);
		// A flag of 1 means an ItemInfo follows. A new stack counts its whole iCount as the
		// reward; an existing stack reports the increase, e.g. holding 5 and receiving a record
		// with 8 shows a reward of 3 and sets the count to 8.
		if (bonusCount == 1)
		{
			Epic.Marshaler.Read(message, out ItemInfo info);
			ItemInfo itemInfoFromServerId = InfoMgr.PTR.GetItemInfoFromServerId(info.iServerId);
			if (itemInfoFromServerId == null)
			{
				InfoMgr.PTR.AddItemInfo(info);
				rewardCount = info.iCount;
			}
			else
			{
				rewardCount = info.iCount - itemInfoFromServerId.iCount;
				itemInfoFromServerId.iCount = info.iCount;
			}
			LobbyUIController.Inst.DisplayRewardItem(info.iTableID, rewardCount, (Action)null);
		}
		iSelectedIdx = -1;
		_selectedItemInfo = null;
		updateUI();
	}

	/// <summary>
	/// Advances the Inven tutorial step while it is active, then opens the evolve screen for the
	/// selected server id, passing updateUI.
	/// </summary>
	private void ShowEnchantPopup()
	{
		if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Inven)
		{
			TutorialMgr.PTR.TutorialNextStep();
		}
		int iServerId = _selectedItemInfo.iServerId;
		LobbyUIController.Inst.CbOpenEquipEvolve(iServerId, updateUI);
	}

	/// <summary>
	/// Grade 5 or higher gets a message instead of the combine screen: grade 4 opens it, grade 5
	/// does not.
	/// </summary>
	private void ShowCombinePopup()
	{
		ItemInfo selectedItemInfo = _selectedItemInfo;
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(selectedItemInfo.iTableID);
		if (itemTbl.iInfoGrade >= 5)
		{
			LobbyUIController.Inst.showMsgWithBtn(Localize.Get("msg_cant_combine_lvmax"));
		}
		else
		{
			LobbyUIController.Inst.CbOpenItemCombine(selectedItemInfo.iServerId, updateUI);
		}
	}

	/// <summary>
	/// Returns false for a fixed list of seven table ids and true for any other; SetActiveButtons
	/// dims Sell and onClickItems refuses bulk picks for the listed ids.
	/// </summary>
	private bool CheckSellingPossible(int itemTableId)
	{
		bool result = true;
		switch (itemTableId)
		{
		case 11500752:
		case 12500751:
		case 13500755:
		case 14500757:
		case 21500754:
		case 22500753:
		case 23500756:
			result = false;
			break;
		}
		return result;
	}

	/// <summary>
	/// For hero gear, sends an equip request with server id 0 for the item's part. The hero table
	/// id comes from the item class: 3 (archer) gives 1 and 1 (warrior) gives 2; other classes send
	/// 0. Mercenary gear and a missing table row do nothing.
	/// </summary>
	private void ReleaseItem()
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_selectedItemInfo.iTableID);
		if (itemTbl != null && itemTbl.iuse_character == 1)
		{
			int heroTableId = 0;
			switch (itemTbl.iuse_class)
			{
			case 3:
				heroTableId = 1;
				break;
			case 1:
				heroTableId = 2;
				break;
			}
			PartsNew itemParts = GetItemParts(itemTbl.iinfo_category);
			LobbyUIController.Inst.mLoading.show();
			NetworkMain.Instance.Character_RequestHeroEquip(heroTableId, (int)itemParts, 0, _CbReleaseItem);
		}
	}

	/// <summary>
	/// On success the class and part mapping is repeated from _selectedItemInfo, so the selection
	/// must still be the released item; the slot is cleared in InfoMgr, the selection dropped, hero
	/// and transformer stats recomputed and the UI rebuilt.
	/// </summary>
	private void _CbReleaseItem(int result)
	{
		Networks.Log("_CbEquipItem result : " + result);
		LobbyUIController.Inst.mLoading.hide();
		if (result != 0)
		{
			string text = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(text);
			return;
		}
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_selectedItemInfo.iTableID);
		if (itemTbl != null)
		{
			int heroTableId = 0;
			switch (itemTbl.iuse_class)
			{
			case 3:
				heroTableId = 1;
				break;
			case 1:
				heroTableId = 2;
				break;
			}
			PartsNew itemParts = GetItemParts(itemTbl.iinfo_category);
			InfoMgr.PTR.ReleaseEquipItem(0, heroTableId, itemParts);
			_selectedItemInfo = null;
			_heroInfo.UpdateEquipStats();
			InfoMgr.PTR.UpdateTransformerStats();
			updateUI();
		}
	}

	/// <summary>
	/// HELM maps to Helem, ARMOR to Armor, SWORD and STICK to Weapone, SHIELD and BOW to Shield;
	/// any other category, boots included, gives Invalid.
	/// </summary>
	private PartsNew GetItemParts(int categoryIndex)
	{
		PartsNew result = PartsNew.Invalid;
		switch ((ItemCategory)categoryIndex)
		{
		case ItemCategory.HELM:
			result = PartsNew.Helem;
			break;
		case ItemCategory.ARMOR:
			result = PartsNew.Armor;
			break;
		case ItemCategory.SWORD:
		case ItemCategory.STICK:
			result = PartsNew.Weapone;
			break;
		case ItemCategory.SHIELD:
		case ItemCategory.BOW:
			result = PartsNew.Shield;
			break;
		}
		return result;
	}

	/// <summary>
	/// Takes the first matching case: ids 1 to 3 put that PotionType on the team hero, ids 4 to 6
	/// open the mercenary picker for an experience potion, Const.ITEM_TABLE_ID_SUPER_MAHON opens
	/// its shop popup, and category 99 requests a mercenary. The id ranges are cast straight to
	/// PotionType.
	/// </summary>
	private void UseItem()
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_selectedItemInfo.iTableID);
		if (itemTbl.i_id >= 1 && itemTbl.i_id <= 3)
		{
			_selectedPotion = (PotionType)itemTbl.i_id;
			EquipPotion(_selectedPotion);
		}
		else if (itemTbl.i_id >= 4 && itemTbl.i_id <= 6)
		{
			_selectedPotion = (PotionType)itemTbl.i_id;
			LobbyUIController.Inst.CbMercListPopup(SelectedTargetUseExpPotion, null, MercListPopup.SelectMercPopupType.EXP_POTION);
		}
		else if (itemTbl.i_id == Const.ITEM_TABLE_ID_SUPER_MAHON)
		{
			LobbyUIController.Inst.ShowMahonShopPopup(updateUI);
		}
		else if (itemTbl.iinfo_category == 99)
		{
			RequestRebirthMercenary(_selectedItemInfo.iTableID);
		}
	}

	/// <summary>
	/// Finds the first mercenary row whose iEvoStoneId equals the item's table id, takes its
	/// iinfo_base_id, and compares the owned stack with the base row's iInfoBuyMahonCnt. Holding 12
	/// when 30 are needed shows the lack-of-material text with "(12/30)"; otherwise the request is
	/// sent with the base id.
	/// </summary>
	private void RequestRebirthMercenary(int iTableId)
	{
		List<MercenaryTbl> list = MercenaryTblMgr.PTR.LISTS.Values.ToList();
		int baseMercId = 0;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].iEvoStoneId == iTableId)
			{
				baseMercId = list[i].iinfo_base_id;
				break;
			}
		}
		MercenaryTbl mercenaryTbl = MercenaryTblMgr.PTR.Find(baseMercId);
		ItemInfo itemInfoFromItemId = InfoMgr.PTR.GetItemInfoFromItemId(iTableId);
		int iInfoBuyMahonCnt = mercenaryTbl.iInfoBuyMahonCnt;
		int ownedCount = itemInfoFromItemId.iCount;
		if (iInfoBuyMahonCnt > ownedCount)
		{
			string text = Localize.Get("msg_lack_of_material");
			text = $"{text}({ownedCount:0}/{iInfoBuyMahonCnt:0})";
			LobbyUIController.Inst.showMsgWithBtn(text);
		}
		else
		{
			LobbyUIController.Inst.mLoading.show();
			NetworkMain.Instance.Character_RequestMercenaryNew(baseMercId, CbRequestRebirthMercenary);
		}
	}

	/// <summary>
	/// The packet holds a byte count, that many ItemInfo records for the spent stacks, then a
	/// MercenaryInfo. Stacks at 0 or below are removed, others take the new count. A null record or
	/// unknown server id returns at once, leaving the remaining records and the mercenary unread.
	/// </summary>
	private void CbRequestRebirthMercenary(int result, ByteArray packet)
	{
		LobbyUIController.Inst.mLoading.hide();
		if (result != 0)
		{
			string text = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsg(text, isTouchHide: true);
			return;
		}
		Message message = new Message(packet);
		Nettention.Proud.Marshaler.Read(message, out byte itemCount);
		for (byte b = 0; b < itemCount; b = (byte)(b + 1))
		{
			Epic.Marshaler.Read(message, out ItemInfo info);
			if (info == null)
			{
				return;
			}
			ItemInfo itemInfoFromServerId = InfoMgr.PTR.GetItemInfoFromServerId(info.iServerId);
			if (itemInfoFromServerId == null)
			{
				return;
			}
			if (info.iCount <= 0)
			{
				InfoMgr.PTR.RemoveItemInfoFromServerId(info.iServerId);
			}
			else
			{
				itemInfoFromServerId.iCount = info.iCount;
			}
		}
		Epic.Marshaler.Read(message, out MercenaryInfo mercInfo);
		// The mercenary is added and shown as a reward only when its iBaseId equals its iTableId;
		// otherwise an error is logged and nothing is added.
		if (mercInfo.iBaseId != mercInfo.iTableId)
		{
			Debug.LogError("조작이 발생하였습니다!");
		}
		else
		{
			InfoMgr.PTR.AddMercenaryInfo(mercInfo);
			LobbyUIController.Inst.DisplayRewardItem(mercInfo, updateUI);
			if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team)
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
		}
	}

	/// <summary>
	/// Sends each item that neither the hero nor a mercenary has equipped, as a flat list of server
	/// id and count pairs: items 101 (count 1) and 205 (count 7) become [101, 1, 205, 7]. The whole
	/// inventory is used, not the current tab, and the same items are remembered for the reply.
	/// </summary>
	private void RequestAllItemSell()
	{
		List<int> list = new List<int>();
		_lsSelectedItems.Clear();
		int count = InfoMgr.PTR._lsItemInfos.Count;
		for (int i = 0; i < count; i++)
		{
			ItemInfo itemInfo = InfoMgr.PTR._lsItemInfos[i];
			int iServerId = itemInfo.iServerId;
			int iCount = itemInfo.iCount;
			bool isEquipped = InfoMgr.PTR.CheckHeroEquipItem(iServerId);
			if (!isEquipped)
			{
				isEquipped = InfoMgr.PTR.CheckMercEquipItem(iServerId);
				if (!isEquipped)
				{
					list.Add(iServerId);
					list.Add(iCount);
					_lsSelectedItems.Add(itemInfo);
				}
			}
		}
		LobbyUIController.Inst.mLoading.show();
		NetworkMain.Instance.Item_ReqeustSelectedItemSell(list, CbReqeustSelectedItemSell);
	}

	/// <summary>
	/// The reply carries only the gold total, so each remembered count is subtracted from InfoMgr's
	/// current stack, removing it at 0 or below. The selection and the remembered list are then
	/// cleared and a completion message shown.
	/// </summary>
	public void CbReqeustSelectedItemSell(int result, ByteArray packet)
	{
		Networks.Log("CbReqeustSelectedItemSell result : " + result);
		LobbyUIController.Inst.mLoading.hide();
		if (result != 0)
		{
			string text = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(text);
			return;
		}
		Message message = new Message(packet);
		int iGold = 0;
		message.Read(out iGold);
		InfoMgr.PTR._kAccountInfo.iGold = iGold;
		InfoMgr.PTR.UpdateTopbar();
		int count = _lsSelectedItems.Count;
		for (int i = 0; i < count; i++)
		{
			int iServerId = _lsSelectedItems[i].iServerId;
			int iCount = _lsSelectedItems[i].iCount;
			ItemInfo itemInfoFromServerId = InfoMgr.PTR.GetItemInfoFromServerId(iServerId);
			int remainCount = itemInfoFromServerId.iCount - iCount;
			if (remainCount <= 0)
			{
				InfoMgr.PTR.RemoveItemInfoFromServerId(iServerId);
			}
			else
			{
				itemInfoFromServerId.iCount = remainCount;
			}
		}
		_selectedItemInfo = null;
		_lsSelectedItems.Clear();
		string txt = Localize.Get("msg_complete_sales");
		LobbyUIController.Inst.showMsgWithBtn(txt);
		updateUI();
	}

	/// <summary>
	/// Wires the tab group, recycled scroll view, sort dropdown, detail panel via onLoadItemInfo,
	/// empty-inventory shortcut, bulk-sell helper and item-count bar. The sort header and each sort
	/// entry share onClickEventDetailSort; the bar buttons share onClickButtonEvent.
	/// </summary>
	protected override void onCreate()
	{
		base.onCreate();
		mToggleGroup = ObjectUtils.GetChild<EpicToggleGroup>(this, "TopCategoryTabs");
		mToggleGroup.onChangeSelected = onTabChanged;
		mScrollView = ObjectUtils.GetChild<EpicRecycledScrollView>(this, "InventorySlot");
		_tfDetailSort = Utils.GetGameObject(obj, "DetailSort").transform;
		_tfDetailSortList = Utils.GetGameObject(obj, "DetailSort/DetailSortList").transform;
		_lbSeletedSort = Utils.GetGameObject(obj, "DetailSort/lbSelectedSort").GetComponent<UILabel>();
		// The descending-grade entry starts as the chosen label, matching eDetailSort from the
		// constructor.
		_lbPriveSelectedSort = Utils.GetGameObject(obj, "DetailSort/DetailSortList/lbDescendingGradeSort").GetComponent<UILabel>();
		UIEventListener.Get(_tfDetailSort.gameObject).onJJClick = onClickEventDetailSort;
		foreach (Transform item in _tfDetailSortList)
		{
			UIEventListener.Get(item.gameObject).onJJClick = onClickEventDetailSort;
		}
		_goItemInfo = Utils.GetGameObject(obj, "ItemInfo");
		onLoadItemInfo();
		_goEmptyInventory = Utils.GetGameObject(obj, "EmptyInventory");
		GameObject gameObject = Utils.GetGameObject(_goEmptyInventory, "btnShortcut");
		UIEventListener.Get(gameObject).onJJClick = onClickButtonEvent;
		_pSaleByBulkItem = Utils.GetGameObject(obj, "SaleByBulkItem").GetComponent<SaleByBulkItem>();
		_pSaleByBulkItem.OnLoadObject();
		_lbBtnBundling = Utils.GetGameObject(obj, "TotalItemCount/btnBundling/lbTxt").GetComponent<UILabel>();
		gameObject = Utils.GetGameObject(obj, "TotalItemCount/btnBundling");
		UIEventListener.Get(gameObject).onJJClick = onClickButtonEvent;
		_lbTotalItemCount = Utils.GetGameObject(obj, "TotalItemCount/lbCount").GetComponent<UILabel>();
		gameObject = Utils.GetGameObject(obj, "TotalItemCount/btnPlus");
		UIEventListener.Get(gameObject).onJJClick = onClickButtonEvent;
		ScrollViewOverPositionReset();
	}

	/// <summary>
	/// Registers ScrollCor to run both when a scroll-view redraw starts and when it finishes.
	/// </summary>
	private void ScrollViewOverPositionReset()
	{
		mScrollView.setRedrawStartedCallback(delegate
		{
			StartCoroutine(ScrollCor());
		});
		mScrollView.setRedrawFinishedCallback(delegate
		{
			StartCoroutine(ScrollCor());
		});
	}

	/// <summary>
	/// Calls onMoveItems at once and again after each of the next three frames, four calls in all.
	/// </summary>
	private IEnumerator ScrollCor()
	{
		mScrollView.onMoveItems();
		yield return null;
		mScrollView.onMoveItems();
		yield return null;
		mScrollView.onMoveItems();
		yield return null;
		mScrollView.onMoveItems();
	}

	/// <summary>
	/// On each push the grid index resets and the tab becomes HeroEquip during the Inven tutorial
	/// or All otherwise; the toggle group is then set to that tab.
	/// </summary>
	public override void onAddStack(UIRootInvenPanel.InvenUIKey topPanel)
	{
		base.onAddStack(topPanel);
		iSelectedIdx = -1;
		if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Inven)
		{
			eTabMenu = TabMenu.HeroEquip;
		}
		else
		{
			eTabMenu = TabMenu.All;
		}
		mToggleGroup.changeSelectState((int)eTabMenu);
	}

	/// <summary>
	/// Shows the chosen sort name through its label's localize key, rebuilds the whole UI and
	/// relabels the bulk-sell button.
	/// </summary>
	public override void onTopRegistered(UIRootInvenPanel.InvenUIKey topPanel)
	{
		base.onTopRegistered(topPanel);
		string key = _lbPriveSelectedSort.GetComponent<UILocalize>().key;
		_lbSeletedSort.text = Localize.Get(key);
		updateUI();
		SetTextBtnSaleByBulk();
	}

	/// <summary>
	/// Leaving the top drops the selection, clears InfoMgr's new-item records, which CheckNewItem
	/// and SortNewItems read, and advances the Inven or SoulStone tutorial.
	/// </summary>
	public override void onTopReleased(UIRootInvenPanel.InvenUIKey topPanel)
	{
		base.onTopReleased(topPanel);
		_selectedItemInfo = null;
		InfoMgr.PTR.ClearNewItemInfo();
		if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Inven || TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.SoulStone)
		{
			TutorialMgr.PTR.TutorialNextStep();
		}
	}

	/// <summary>
	/// Handles back in order: close the sale confirmation popup if open, defer to the base panel
	/// when not in selling mode, else leave selling mode; true is returned when this panel handled
	/// it.
	/// </summary>
	public override bool onBackPressed()
	{
		if (_pSaleByBulkItem.CheckSaleItemPopup.isActive)
		{
			ObjectUtils.SetActive(_pSaleByBulkItem.CheckSaleItemPopup, active: false);
			return true;
		}
		if (!_bIsSellingMode)
		{
			return base.onBackPressed();
		}
		_bIsSellingMode = false;
		ObjectUtils.SetActive(_goItemInfo, active: true);
		_pSaleByBulkItem.Hide();
		UpdateItemInfo();
		SetTextBtnSaleByBulk();
		mScrollView.redraw();
		return true;
	}

	/// <summary>
	/// makeScrollView must run before SetItemInfoPanelType, which reads the new count of
	/// lstShowingItem to choose the detail or empty panel.
	/// </summary>
	private void updateUI()
	{
		if (_tfDetailSortList.gameObject.activeSelf)
		{
			ObjectUtils.SetActive(_tfDetailSortList, active: false);
		}
		makeScrollView();
		SetItemInfoPanelType();
		UpdateItemInfo();
		SetTotalItemCount();
	}

	/// <summary>
	/// Fills the slot for index idx. Hero-equipped items get the equip mark and a dim icon; in
	/// normal mode the slot is highlighted when idx equals iSelectedIdx; in selling mode a picked
	/// item shows its 1-based pick order.
	/// </summary>
	private void onMakeItems(ListEventHandler listItem, int idx)
	{
		ItemSlot itemSlot = listItem.GetComponent<ItemSlot>();
		itemSlot.SetSlotItem(lstShowingItem[idx]);
		itemSlot.SetSlotScale(0.7f);
		itemSlot.SetPossibleShowTooltip(isActive: false);
		ItemInfo itemInfo = lstShowingItem[idx];
		if (itemInfo == null)
		{
			return;
		}
		bool isHeroEquipped = InfoMgr.PTR.CheckHeroEquipItem(itemInfo.iServerId);
		if (isHeroEquipped)
		{
			itemSlot.SetSelected(iSelectedIdx == idx);
			itemSlot.SetActiveEquip(isActive: true);
			itemSlot.SetActiveDimIcon(isActive: true);
		}
		else if (!_bIsSellingMode)
		{
			itemSlot.SetSelected(iSelectedIdx == idx);
			itemSlot.SetActiveDimIcon(isActive: false, isBoxColiderActive: true);
		}
		else
		{
			List<ItemInfo> lsSelectedItems = _pSaleByBulkItem._lsSelectedItems;
			bool isPicked = false;
			for (int i = 0; i < lsSelectedItems.Count; i++)
			{
				if (itemInfo.iServerId == lsSelectedItems[i].iServerId)
				{
					itemSlot.SetSelected(selected: true, i + 1);
					isPicked = true;
					break;
				}
			}
			// Once nine items are picked, every unpicked slot is dimmed, matching the limit in
			// onClickItems.
			if (lsSelectedItems.Count >= 9 && !isPicked)
			{
				itemSlot.SetActiveDimIcon(isActive: true);
			}
		}
		bool active = CheckNewItem(lstShowingItem[idx].iServerId);
		itemSlot.SetActiveNewIcon(active);
	}

	/// <summary>
	/// True when the server id appears in InfoMgr's new-item list; server id 0 counts as not new.
	/// </summary>
	private bool CheckNewItem(int serverId)
	{
		if (serverId == 0)
		{
			return false;
		}
		List<ItemInfo> lsNewItemInfos = InfoMgr.PTR._lsNewItemInfos;
		bool result = false;
		for (int i = 0; i < lsNewItemInfos.Count; i++)
		{
			if (serverId == lsNewItemInfos[i].iServerId)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// In normal mode a second click on the selected index deselects and any other click selects
	/// that slot's item. In selling mode the selection is cleared; hero-equipped and unsellable
	/// items are ignored, a picked item is released, and an unpicked one is added only while fewer
	/// than nine are picked, via the quantity popup for material, piece and consumable items.
	/// </summary>
	private void onClickItems(GameObject listItem, int idx)
	{
		ItemInfo itemInfo = lstShowingItem[idx];
		if (itemInfo == null)
		{
			return;
		}
		if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Inven || TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.SoulStone)
		{
			TutorialMgr.PTR.TutorialNextStep();
		}
		SoundSpeaker.Inst.Play("Sound/UI/sound_select_item");
		bool isHeroEquipped = InfoMgr.PTR.CheckHeroEquipItem(itemInfo.iServerId);
		bool canSell = CheckSellingPossible(itemInfo.iTableID);
		if (!_bIsSellingMode)
		{
			if (iSelectedIdx == idx)
			{
				iSelectedIdx = -1;
				_selectedItemInfo = null;
			}
			else
			{
				iSelectedIdx = idx;
				_selectedItemInfo = listItem.GetComponent<ItemSlot>().GetItemInfo();
			}
		}
		else
		{
			iSelectedIdx = -1;
			_selectedItemInfo = null;
			if (isHeroEquipped || !canSell)
			{
				return;
			}
			bool wasPicked = false;
			List<ItemInfo> lsSelectedItems = _pSaleByBulkItem._lsSelectedItems;
			for (int i = 0; i < lsSelectedItems.Count; i++)
			{
				if (itemInfo.iServerId == lsSelectedItems[i].iServerId)
				{
					_pSaleByBulkItem.ReleaseSellItem(itemInfo);
					wasPicked = true;
					break;
				}
			}
			if (!wasPicked && lsSelectedItems.Count < 9)
			{
				bool isEtcItem = CheckIsEtcItem(itemInfo.iTableID);
				if (isEtcItem)
				{
					LobbyUIController.Inst.ShowItemSellPopup(itemInfo, _pSaleByBulkItem.AddSellItem, mScrollView.redraw);
				}
				else
				{
					_pSaleByBulkItem.AddSellItem(itemInfo);
				}
			}
		}
		// Both modes end with a grid redraw and a detail refresh; the ignored selling-mode cases
		// return before this.
		mScrollView.redraw();
		UpdateItemInfo();
	}

	/// <summary>
	/// Sets the potion type on the team hero's equipment record locally, without a network request
	/// here, and opens the team management screen.
	/// </summary>
	private void EquipPotion(PotionType type)
	{
		HeroInfo teamHeroInfo = InfoMgr.PTR.GetTeamHeroInfo();
		if (teamHeroInfo != null)
		{
			teamHeroInfo.pEquip.iPotion = (int)type;
			LobbyUIController.Inst.setUI(UIKey.TEAMMANAGE, StackOption.HideBackStack);
		}
	}

	/// <summary>
	/// Mercenary picker callback: uses the potion type saved in UseItem and opens the use popup
	/// when the mercenary exists.
	/// </summary>
	private void SelectedTargetUseExpPotion(int mercServerId)
	{
		MercenaryInfo mercenaryInfo = InfoMgr.PTR.GetMercenaryInfo(mercServerId);
		if (mercenaryInfo != null)
		{
			LobbyUIController.Inst.CbOpenUseExpPotionPopup(mercenaryInfo, _selectedPotion, updateUI);
		}
	}

	/// <summary>
	/// Hero gear goes to _TryHeroEquip; mercenary gear with a helmet, armor, weapon or shield part
	/// opens the mercenary screen in equip mode for that item. Other values do nothing.
	/// </summary>
	private void tryItemEquip()
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_selectedItemInfo.iTableID);
		if (itemTbl == null)
		{
			return;
		}
		switch (itemTbl.iuse_character)
		{
		case 1:
			_TryHeroEquip();
			break;
		case 2:
			switch ((ItemParts)itemTbl.iParts)
			{
			case ItemParts.HELMET:
			case ItemParts.ARMOR:
			case ItemParts.WEAPON:
			case ItemParts.SHIELD:
			{
				// Read before the mercenary screen opens: leaving the inventory (onTopReleased) clears the selection.
				long lItemId = _selectedItemInfo.iServerId;
				UIRootMercManagePanel mercManagePanel = LobbyUIController.Inst.setUI<UIRootMercManagePanel>(UIKey.Merc, StackOption.HideBackStack);
				mercManagePanel.setItemEquipMode(lItemId);
				break;
			}
			}
			break;
		}
	}

	/// <summary>
	/// Sends a hero equip request. The item's iuse_class must equal the hero's main class or be 99.
	/// The part index sent is 1 armor, 2 helmet, 3 right weapon, 4 shield or left weapon; a weapon
	/// of category 9 goes to the left slot. Part and server ids are stored for _CbEquipItem.
	/// </summary>
	private void _TryHeroEquip()
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(_selectedItemInfo.iTableID);
		if (itemTbl == null)
		{
			return;
		}
		HeroInfo heroInfo = InfoMgr.PTR.PlayHero();
		if (heroInfo == null)
		{
			return;
		}
		HeroTbl heroTbl = HeroTblMgr.PTR.Find(heroInfo.iTableId);
		if (itemTbl.iuse_class != heroTbl.iclass_main && itemTbl.iuse_class != 99)
		{
			string txt = Localize.Get("alert_item_cant_equip");
			LobbyUIController.Inst.showMsgWithBtn(txt);
			return;
		}
		_iNewItemIdx = _selectedItemInfo.iServerId;
		_iOldItemIdx = 0;
		int iPartsIdx = 0;
		_eParts = (ItemParts)itemTbl.iParts;
		switch (_eParts)
		{
		case ItemParts.HELMET:
			iPartsIdx = 2;
			_iOldItemIdx = heroInfo.pEquip.iHelm;
			break;
		case ItemParts.ARMOR:
			iPartsIdx = 1;
			_iOldItemIdx = heroInfo.pEquip.iArmor;
			break;
		case ItemParts.SHIELD:
			iPartsIdx = 4;
			_iOldItemIdx = heroInfo.pEquip.iWeaponL;
			break;
		case ItemParts.WEAPON:
			if (itemTbl.iinfo_category == 9)
			{
				iPartsIdx = 4;
				_iOldItemIdx = heroInfo.pEquip.iWeaponL;
			}
			else
			{
				iPartsIdx = 3;
				_iOldItemIdx = heroInfo.pEquip.iWeaponR;
			}
			break;
		}
		LobbyUIController.Inst.mLoading.show();
		NetworkMain.Instance.Character_RequestHeroEquip(heroInfo.iTableId, iPartsIdx, _selectedItemInfo.iServerId, _CbEquipItem);
	}

	/// <summary>
	/// On success the replaced item loses its equip hero id, the new item gets the hero's server
	/// id, and the hero's slot and table-id fields for the stored part are set; the stored state is
	/// reset, stats recomputed, and closing the message opens the team management screen.
	/// </summary>
	private void _CbEquipItem(int result)
	{
		Networks.Log("_CbEquipItem result : " + result);
		LobbyUIController.Inst.mLoading.hide();
		if (result != 0)
		{
			string text = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(text);
			return;
		}
		HeroInfo heroInfo = InfoMgr.PTR.PlayHero();
		ItemInfo itemInfoFromServerId = InfoMgr.PTR.GetItemInfoFromServerId(_iOldItemIdx);
		if (itemInfoFromServerId != null)
		{
			itemInfoFromServerId.lEquipHeroID = 0L;
		}
		ItemInfo itemInfoFromServerId2 = InfoMgr.PTR.GetItemInfoFromServerId(_iNewItemIdx);
		if (itemInfoFromServerId2 != null)
		{
			itemInfoFromServerId2.lEquipHeroID = heroInfo.iServerId;
		}
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(itemInfoFromServerId2.iTableID);
		if (itemTbl == null)
		{
			return;
		}
		switch (_eParts)
		{
		case ItemParts.HELMET:
			heroInfo.pEquip.iHelm = itemInfoFromServerId2.iServerId;
			heroInfo.pEquip.iHelmTblId = itemInfoFromServerId2.iTableID;
			break;
		case ItemParts.ARMOR:
			heroInfo.pEquip.iArmor = itemInfoFromServerId2.iServerId;
			heroInfo.pEquip.iArmorTblId = itemInfoFromServerId2.iTableID;
			break;
		case ItemParts.SHIELD:
			heroInfo.pEquip.iWeaponL = itemInfoFromServerId2.iServerId;
			heroInfo.pEquip.iWeaponlTblId = itemInfoFromServerId2.iTableID;
			break;
		case ItemParts.WEAPON:
			if (itemTbl.iinfo_category == 9)
			{
				heroInfo.pEquip.iWeaponL = itemInfoFromServerId2.iServerId;
				heroInfo.pEquip.iWeaponlTblId = itemInfoFromServerId2.iTableID;
			}
			else
			{
				heroInfo.pEquip.iWeaponR = itemInfoFromServerId2.iServerId;
				heroInfo.pEquip.iWeaponrTblId = itemInfoFromServerId2.iTableID;
			}
			break;
		}
		_iOldItemIdx = 0;
		_iNewItemIdx = 0;
		_eParts = ItemParts.NONE;
		heroInfo.UpdateEquipStats();
		InfoMgr.PTR.UpdateTransformerStats();
		string txt = Localize.Get("msg_item_equip_completed");
		LobbyUIController.Inst.showMsgWithBtn(txt, delegate
		{
			LobbyUIController.Inst.setUI(UIKey.TEAMMANAGE, StackOption.HideBackStack);
		});
	}

	/// <summary>
	/// Outside selling mode an empty grid swaps the detail panel for the empty-inventory view; in
	/// selling mode nothing changes.
	/// </summary>
	private void SetItemInfoPanelType()
	{
		if (!_bIsSellingMode)
		{
			if (lstShowingItem.Count == 0)
			{
				ObjectUtils.SetActive(_goItemInfo, active: false);
				ObjectUtils.SetActive(_goEmptyInventory, active: true);
			}
			else
			{
				ObjectUtils.SetActive(_goItemInfo, active: true);
				ObjectUtils.SetActive(_goEmptyInventory, active: false);
			}
		}
	}

	/// <summary>
	/// Rebuilds lstShowingItem: mercenary-equipped items, items without a table row and rows with
	/// byinven_is_show 0 are dropped, then the tab filter keeps hero gear (iuse_character 1),
	/// mercenary gear (2) without an equip hero id, or category 98, 99 or 100. The grid index
	/// resets because indices change.
	/// </summary>
	private void collectList()
	{
		iSelectedIdx = -1;
		IEnumerable<ItemInfo> infos = InfoMgr.PTR._lsItemInfos.Where(delegate(ItemInfo d)
		{
			bool isMercEquipped = InfoMgr.PTR.CheckMercEquipItem(d.iServerId);
			if (isMercEquipped)
			{
				return false;
			}
			ItemTbl itemTbl = ItemTblMgr.PTR.Find(d.iTableID);
			return itemTbl != null && itemTbl.byinven_is_show != 0;
		});
		switch (eTabMenu)
		{
		case TabMenu.All:
			lstShowingItem = infos.ToList();
			break;
		case TabMenu.HeroEquip:
			lstShowingItem = infos.Where(delegate(ItemInfo d)
			{
				ItemTbl itemTbl2 = ItemTblMgr.PTR.Find(d.iTableID);
				return (itemTbl2 != null) ? ((itemTbl2.iuse_character == 1) ? true : false) : false;
			}).ToList();
			break;
		case TabMenu.MercEquip:
			lstShowingItem = infos.Where(delegate(ItemInfo d)
			{
				if (d.lEquipHeroID != 0)
				{
					return false;
				}
				ItemTbl itemTbl3 = ItemTblMgr.PTR.Find(d.iTableID);
				return (itemTbl3 != null) ? ((itemTbl3.iuse_character == 2) ? true : false) : false;
			}).ToList();
			break;
		case TabMenu.Materials:
			lstShowingItem = infos.Where(delegate(ItemInfo d)
			{
				ItemTbl itemTbl4 = ItemTblMgr.PTR.Find(d.iTableID);
				return (itemTbl4 != null) ? ((itemTbl4.iinfo_category == 98) ? true : false) : false;
			}).ToList();
			break;
		case TabMenu.Piece:
			lstShowingItem = infos.Where(delegate(ItemInfo d)
			{
				ItemTbl itemTbl5 = ItemTblMgr.PTR.Find(d.iTableID);
				return (itemTbl5 != null) ? ((itemTbl5.iinfo_category == 99) ? true : false) : false;
			}).ToList();
			break;
		case TabMenu.Consumable:
			// The SoulStone tutorial advances on every rebuild of this tab while that tutorial is
			// active.
			if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.SoulStone)
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
			lstShowingItem = infos.Where(delegate(ItemInfo d)
			{
				ItemTbl itemTbl = ItemTblMgr.PTR.Find(d.iTableID);
				return (itemTbl != null) ? ((itemTbl.iinfo_category == 100) ? true : false) : false;
			}).ToList();
			break;
		}
		SortingItemList(lstShowingItem);
	}

	/// <summary>
	/// Splits items into groups, sorts each group by eDetailSort and writes the result back into
	/// lsItems, each entry as a new ItemInfo built from the original. Hero gear of classes other
	/// than 1 and 3, and items with no table row or an unmatched category, fall into no group and
	/// leave the list.
	/// </summary>
	private void SortingItemList(List<ItemInfo> lsItems)
	{
		List<ItemInfo> equippedArcherItems = new List<ItemInfo>();
		List<ItemInfo> equippedWarriorItems = new List<ItemInfo>();
		List<ItemInfo> equippedMercItems = new List<ItemInfo>();
		List<ItemInfo> archerItems = new List<ItemInfo>();
		List<ItemInfo> warriorItems = new List<ItemInfo>();
		List<ItemInfo> mercItems = new List<ItemInfo>();
		List<ItemInfo> materialItems = new List<ItemInfo>();
		List<ItemInfo> pieceItems = new List<ItemInfo>();
		List<ItemInfo> consumableItems = new List<ItemInfo>();
		for (int i = 0; i < lsItems.Count; i++)
		{
			ItemInfo itemInfo = new ItemInfo(lsItems[i]);
			ItemTbl itemTbl = ItemTblMgr.PTR.Find(itemInfo.iTableID);
			if (itemTbl == null)
			{
				continue;
			}
			bool isHeroEquipped = InfoMgr.PTR.CheckHeroEquipItem(itemInfo.iServerId);
			if (itemTbl.iuse_character == 1)
			{
				if (itemTbl.iuse_class == 3)
				{
					if (isHeroEquipped)
					{
						equippedArcherItems.Add(itemInfo);
					}
					else
					{
						archerItems.Add(itemInfo);
					}
				}
				else if (itemTbl.iuse_class == 1)
				{
					if (isHeroEquipped)
					{
						equippedWarriorItems.Add(itemInfo);
					}
					else
					{
						warriorItems.Add(itemInfo);
					}
				}
			}
			else if (itemTbl.iuse_character == 2)
			{
				if (itemInfo.lEquipHeroID != 0)
				{
					equippedMercItems.Add(itemInfo);
				}
				else
				{
					mercItems.Add(itemInfo);
				}
			}
			else if (itemTbl.iinfo_category == 98)
			{
				materialItems.Add(itemInfo);
			}
			else if (itemTbl.iinfo_category == 99)
			{
				pieceItems.Add(itemInfo);
			}
			else if (itemTbl.iinfo_category == 100)
			{
				consumableItems.Add(itemInfo);
			}
		}
		switch (eDetailSort)
		{
		case DetailSort.AscendingObtention:
			equippedArcherItems.Sort(AscendingSortByObtention);
			equippedWarriorItems.Sort(AscendingSortByObtention);
			equippedMercItems.Sort(AscendingSortByObtention);
			archerItems.Sort(AscendingSortByObtention);
			warriorItems.Sort(AscendingSortByObtention);
			mercItems.Sort(AscendingSortByObtention);
			materialItems.Sort(AscendingSortByObtention);
			pieceItems.Sort(AscendingSortByObtention);
			consumableItems.Sort(AscendingSortByObtention);
			break;
		case DetailSort.DescendingObtention:
			equippedArcherItems.Sort(DescendingSortByObtention);
			equippedWarriorItems.Sort(DescendingSortByObtention);
			equippedMercItems.Sort(DescendingSortByObtention);
			archerItems.Sort(DescendingSortByObtention);
			warriorItems.Sort(DescendingSortByObtention);
			mercItems.Sort(DescendingSortByObtention);
			materialItems.Sort(DescendingSortByObtention);
			pieceItems.Sort(DescendingSortByObtention);
			consumableItems.Sort(DescendingSortByObtention);
			break;
		case DetailSort.AscendingGrade:
			equippedArcherItems.Sort(AscendingSortByGrade);
			equippedWarriorItems.Sort(AscendingSortByGrade);
			equippedMercItems.Sort(AscendingSortByGrade);
			archerItems.Sort(AscendingSortByGrade);
			warriorItems.Sort(AscendingSortByGrade);
			mercItems.Sort(AscendingSortByGrade);
			materialItems.Sort(AscendingSortByGrade);
			pieceItems.Sort(AscendingSortByGrade);
			consumableItems.Sort(AscendingSortByGrade);
			break;
		case DetailSort.DescendingGrade:
			equippedArcherItems.Sort(DescendingSortByGrade);
			equippedWarriorItems.Sort(DescendingSortByGrade);
			equippedMercItems.Sort(DescendingSortByGrade);
			archerItems.Sort(DescendingSortByGrade);
			warriorItems.Sort(DescendingSortByGrade);
			mercItems.Sort(DescendingSortByGrade);
			materialItems.Sort(DescendingSortByGrade);
			pieceItems.Sort(DescendingSortByGrade);
			consumableItems.Sort(DescendingSortByGrade);
			break;
		case DetailSort.AscendingLevel:
			equippedArcherItems.Sort(AscendingSortByLevel);
			equippedWarriorItems.Sort(AscendingSortByLevel);
			equippedMercItems.Sort(AscendingSortByLevel);
			archerItems.Sort(AscendingSortByLevel);
			warriorItems.Sort(AscendingSortByLevel);
			mercItems.Sort(AscendingSortByLevel);
			materialItems.Sort(AscendingSortByLevel);
			pieceItems.Sort(AscendingSortByLevel);
			consumableItems.Sort(AscendingSortByLevel);
			break;
		case DetailSort.DescendingLevel:
			equippedArcherItems.Sort(DescendingSortByLevel);
			equippedWarriorItems.Sort(DescendingSortByLevel);
			equippedMercItems.Sort(DescendingSortByLevel);
			archerItems.Sort(DescendingSortByLevel);
			warriorItems.Sort(DescendingSortByLevel);
			mercItems.Sort(DescendingSortByLevel);
			materialItems.Sort(DescendingSortByLevel);
			pieceItems.Sort(DescendingSortByLevel);
			consumableItems.Sort(DescendingSortByLevel);
			break;
		}
		// Group order follows the story team hero's main class: class 1 puts warrior gear before
		// archer gear, class 3 the reverse, and equipped hero and mercenary items go to
		// pinnedItems. For any other class no hero gear or equipped mercenary items are added.
		// Unequipped mercenary gear, materials, pieces and consumables follow.
		lsItems.Clear();
		TeamInfo storyTeamInfo = InfoMgr.PTR.GetStoryTeamInfo();
		HeroTbl heroTbl = HeroTblMgr.PTR.Find(storyTeamInfo.iHero);
		List<ItemInfo> pinnedItems = new List<ItemInfo>();
		if (heroTbl.iclass_main == 1)
		{
			for (int j = 0; j < equippedWarriorItems.Count; j++)
			{
				pinnedItems.Add(equippedWarriorItems[j]);
			}
			for (int k = 0; k < equippedArcherItems.Count; k++)
			{
				pinnedItems.Add(equippedArcherItems[k]);
			}
			for (int l = 0; l < equippedMercItems.Count; l++)
			{
				pinnedItems.Add(equippedMercItems[l]);
			}
			for (int m = 0; m < warriorItems.Count; m++)
			{
				lsItems.Add(warriorItems[m]);
			}
			for (int n = 0; n < archerItems.Count; n++)
			{
				lsItems.Add(archerItems[n]);
			}
		}
		else if (heroTbl.iclass_main == 3)
		{
			for (int i = 0; i < equippedArcherItems.Count; i++)
			{
				pinnedItems.Add(equippedArcherItems[i]);
			}
			for (int j = 0; j < equippedWarriorItems.Count; j++)
			{
				pinnedItems.Add(equippedWarriorItems[j]);
			}
			for (int k = 0; k < equippedMercItems.Count; k++)
			{
				pinnedItems.Add(equippedMercItems[k]);
			}
			for (int l = 0; l < archerItems.Count; l++)
			{
				lsItems.Add(archerItems[l]);
			}
			for (int m = 0; m < warriorItems.Count; m++)
			{
				lsItems.Add(warriorItems[m]);
			}
		}
		for (int i = 0; i < mercItems.Count; i++)
		{
			lsItems.Add(mercItems[i]);
		}
		for (int i = 0; i < materialItems.Count; i++)
		{
			lsItems.Add(materialItems[i]);
		}
		for (int i = 0; i < pieceItems.Count; i++)
		{
			lsItems.Add(pieceItems[i]);
		}
		for (int i = 0; i < consumableItems.Count; i++)
		{
			lsItems.Add(consumableItems[i]);
		}
		// New items are moved to the front first, then pinned items are inserted at index 0 one at
		// a time, which reverses them: pinned [A, B, C] end up as C, B, A ahead of the new items.
		SortNewItems(lsItems);
		for (int i = 0; i < pinnedItems.Count; i++)
		{
			lsItems.Insert(0, pinnedItems[i]);
		}
	}

	/// <summary>
	/// Moves items whose server id is in InfoMgr's new-item list to the front of lsItems, sorted by
	/// the current eDetailSort; the remaining items keep their order.
	/// </summary>
	private void SortNewItems(List<ItemInfo> lsItems)
	{
		List<ItemInfo> list = new List<ItemInfo>();
		List<ItemInfo> lsNewItemInfos = InfoMgr.PTR._lsNewItemInfos;
		for (int i = 0; i < lsNewItemInfos.Count; i++)
		{
			if (lsNewItemInfos[i] != null)
			{
				for (int j = 0; j < lsItems.Count; j++)
				{
					if (lsItems[j] == null)
					{
						continue;
					}
					bool removed = false;
					if (lsNewItemInfos[i].iServerId == lsItems[j].iServerId)
					{
						list.Add(lsItems[j]);
						// After RemoveAt, j is stepped back so the element that shifts into index
						// j is checked too.
						lsItems.RemoveAt(j);
						removed = true;
					}
					if (removed)
					{
						j--;
					}
				}
			}
		}
		switch (eDetailSort)
		{
		case DetailSort.AscendingGrade:
			list.Sort(AscendingSortByGrade);
			break;
		case DetailSort.DescendingGrade:
			list.Sort(DescendingSortByGrade);
			break;
		case DetailSort.AscendingObtention:
			list.Sort(AscendingSortByObtention);
			break;
		case DetailSort.DescendingObtention:
			list.Sort(DescendingSortByObtention);
			break;
		case DetailSort.AscendingLevel:
			list.Sort(AscendingSortByLevel);
			break;
		case DetailSort.DescendingLevel:
			list.Sort(DescendingSortByLevel);
			break;
		}
		for (int k = 0; k < list.Count; k++)
		{
			lsItems.Insert(k, list[k]);
		}
	}

	/// <summary>
	/// A different tab clears the selection and leaves selling mode. Only a call with selected true
	/// stores the tab, sets the bright label colour and rebuilds the UI; otherwise just the label
	/// is dimmed.
	/// </summary>
	private void onTabChanged(int index, EpicButton btn, bool selected)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		TabMenu tabMenu = (TabMenu)index;
		if (tabMenu != eTabMenu)
		{
			iSelectedIdx = -1;
			_selectedItemInfo = null;
			if (_bIsSellingMode)
			{
				_bIsSellingMode = false;
				ObjectUtils.SetActive(_goItemInfo, active: true);
				_pSaleByBulkItem.Hide();
				UpdateItemInfo();
				SetTextBtnSaleByBulk();
				mScrollView.redraw();
			}
		}
		if (selected)
		{
			eTabMenu = tabMenu;
		}
		if (selected)
		{
			btn.label.color = new Color32(245, 210, 227, byte.MaxValue);
			updateUI();
		}
		else
		{
			btn.label.color = new Color32(182, 149, 150, byte.MaxValue);
		}
	}

	/// <summary>
	/// Recollects the list and rebuilds the scroll view with one ItemSlot prefab per item plus the
	/// fill and click callbacks.
	/// </summary>
	private void makeScrollView()
	{
		collectList();
		GameObject prefab = ResourceMgr.PTR.LoadObject("Prefab/UINew/ItemSlot");
		mScrollView.make(prefab, lstShowingItem.Count, onMakeItems, onClickItems);
	}

	/// <summary>
	/// Server id ascending; a null item compares equal to anything.
	/// </summary>
	private int AscendingSortByObtention(ItemInfo itemA, ItemInfo itemB)
	{
		if (itemA == null || itemB == null)
		{
			return 0;
		}
		int a = itemA.iServerId;
		int b = itemB.iServerId;
		int result = a.CompareTo(b);
		return result;
	}

	/// <summary>
	/// Server id descending, by swapping the operands; a null item compares equal to anything.
	/// </summary>
	private int DescendingSortByObtention(ItemInfo itemA, ItemInfo itemB)
	{
		if (itemA == null || itemB == null)
		{
			return 0;
		}
		int b = itemA.iServerId;
		int a = itemB.iServerId;
		int result = a.CompareTo(b);
		return result;
	}

	/// <summary>
	/// Grade ascending, ties broken by level ascending, then by server id descending: two grade-3,
	/// level-10 items with ids 40 and 55 put 55 first. A missing table row compares equal.
	/// </summary>
	private int AscendingSortByGrade(ItemInfo itemA, ItemInfo itemB)
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(itemA.iTableID);
		if (itemTbl == null)
		{
			return 0;
		}
		int iInfoGrade = itemTbl.iInfoGrade;
		itemTbl = ItemTblMgr.PTR.Find(itemB.iTableID);
		if (itemTbl == null)
		{
			return 0;
		}
		int iInfoGrade2 = itemTbl.iInfoGrade;
		int result = iInfoGrade.CompareTo(iInfoGrade2);
		if (result == 0)
		{
			int iLv = itemA.iLv;
			int iLv2 = itemB.iLv;
			result = iLv.CompareTo(iLv2);
			if (result == 0)
			{
				int iServerId = itemA.iServerId;
				int b = itemB.iServerId;
				result = b.CompareTo(iServerId);
			}
		}
		return result;
	}

	/// <summary>
	/// Grade descending, ties broken directly by server id descending without looking at level:
	/// grades 5 and 3 put grade 5 first, two grade-5 items put the higher id first.
	/// </summary>
	private int DescendingSortByGrade(ItemInfo itemA, ItemInfo itemB)
	{
		ItemTbl itemTbl = ItemTblMgr.PTR.Find(itemA.iTableID);
		if (itemTbl == null)
		{
			return 0;
		}
		int iInfoGrade = itemTbl.iInfoGrade;
		itemTbl = ItemTblMgr.PTR.Find(itemB.iTableID);
		if (itemTbl == null)
		{
			return 0;
		}
		int iInfoGrade2 = itemTbl.iInfoGrade;
		int result = iInfoGrade2.CompareTo(iInfoGrade);
		if (result == 0)
		{
			int iServerId = itemA.iServerId;
			int iServerId2 = itemB.iServerId;
			result = iServerId2.CompareTo(iServerId);
		}
		return result;
	}

	/// <summary>
	/// Level ascending, then grade ascending, then server id descending; a missing table row on a
	/// level tie compares equal.
	/// </summary>
	private int AscendingSortByLevel(ItemInfo itemA, ItemInfo itemB)
	{
		int iLv = itemA.iLv;
		int iLv2 = itemB.iLv;
		int result = iLv.CompareTo(iLv2);
		if (result == 0)
		{
			ItemTbl itemTbl = ItemTblMgr.PTR.Find(itemA.iTableID);
			if (itemTbl == null)
			{
				return 0;
			}
			int iInfoGrade = itemTbl.iInfoGrade;
			itemTbl = ItemTblMgr.PTR.Find(itemB.iTableID);
			if (itemTbl == null)
			{
				return 0;
			}
			int iInfoGrade2 = itemTbl.iInfoGrade;
			result = iInfoGrade.CompareTo(iInfoGrade2);
			if (result == 0)
			{
				int iServerId = itemA.iServerId;
				int b = itemB.iServerId;
				result = b.CompareTo(iServerId);
			}
		}
		return result;
	}

	/// <summary>
	/// Level descending, then grade descending, then server id descending; a missing table row on a
	/// level tie compares equal.
	/// </summary>
	private int DescendingSortByLevel(ItemInfo itemA, ItemInfo itemB)
	{
		int iLv = itemA.iLv;
		int iLv2 = itemB.iLv;
		int result = iLv2.CompareTo(iLv);
		if (result == 0)
		{
			ItemTbl itemTbl = ItemTblMgr.PTR.Find(itemA.iTableID);
			if (itemTbl == null)
			{
				return 0;
			}
			int iInfoGrade = itemTbl.iInfoGrade;
			itemTbl = ItemTblMgr.PTR.Find(itemB.iTableID);
			if (itemTbl == null)
			{
				return 0;
			}
			int iInfoGrade2 = itemTbl.iInfoGrade;
			result = iInfoGrade2.CompareTo(iInfoGrade);
			if (result == 0)
			{
				int iServerId = itemA.iServerId;
				int b = itemB.iServerId;
				result = b.CompareTo(iServerId);
			}
		}
		return result;
	}

	/// <summary>
	/// The header toggles the dropdown and each entry sets eDetailSort and the header label. Every
	/// click, the header included, ends in makeScrollView, which rebuilds the grid but not the
	/// detail panel.
	/// </summary>
	private void onClickEventDetailSort(GameObject go, UIEffectSound sound)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		onJJSoundPlay(sound);
		switch (go.name)
		{
		case "ItemSlot":
			_selectedItemInfo = go.GetComponent<ItemSlot>().GetItemInfo();
			break;
		case "DetailSort":
			if (_tfDetailSortList.gameObject.activeSelf)
			{
				_tfDetailSortList.gameObject.SetActive(value: false);
			}
			else
			{
				_tfDetailSortList.gameObject.SetActive(value: true);
			}
			break;
		case "lbAscendingObtentionSort":
			eDetailSort = DetailSort.AscendingObtention;
			SetDetialSortLabel(go);
			break;
		case "lbDescendingObtentionSort":
			eDetailSort = DetailSort.DescendingObtention;
			SetDetialSortLabel(go);
			break;
		case "lbAscendingGradeSort":
			eDetailSort = DetailSort.AscendingGrade;
			SetDetialSortLabel(go);
			break;
		case "lbDescendingGradeSort":
			eDetailSort = DetailSort.DescendingGrade;
			SetDetialSortLabel(go);
			break;
		case "lbAscendingLevelSort":
			eDetailSort = DetailSort.AscendingLevel;
			SetDetialSortLabel(go);
			break;
		case "lbDescendingLevelSort":
			eDetailSort = DetailSort.DescendingLevel;
			SetDetialSortLabel(go);
			break;
		}
		makeScrollView();
	}

	/// <summary>
	/// Restores the previous entry's colour, makes go the chosen label, copies its text to the
	/// header, highlights it and closes the dropdown.
	/// </summary>
	private void SetDetialSortLabel(GameObject go)
	{
		if (go == null)
		{
			_lbSeletedSort.text = _lbPriveSelectedSort.text;
		}
		if (_lbPriveSelectedSort != null)
		{
			_lbPriveSelectedSort.color = new Color32(134, 146, 160, byte.MaxValue);
		}
		_lbPriveSelectedSort = go.GetComponent<UILabel>();
		_lbSeletedSort.text = _lbPriveSelectedSort.text;
		_lbPriveSelectedSort.color = new Color32(193, 216, 251, byte.MaxValue);
		_tfDetailSortList.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// The bulk button's text switches between the txt_sale_by_bulk and txt_release_sale keys with
	/// the mode.
	/// </summary>
	private void SetTextBtnSaleByBulk()
	{
		if (!_bIsSellingMode)
		{
			_lbBtnBundling.text = Localize.Get("txt_sale_by_bulk");
		}
		else
		{
			_lbBtnBundling.text = Localize.Get("txt_release_sale");
		}
	}

	/// <summary>
	/// Shows held items against the account capacity, e.g. 57 of 100 as "57/100"; the count covers
	/// InfoMgr's whole item list, including items the grid hides or filters out.
	/// </summary>
	private void SetTotalItemCount()
	{
		int iItemInventoryMax = InfoMgr.PTR._kAccountInfo.iItemInventoryMax;
		int count = InfoMgr.PTR._lsItemInfos.Count;
		_lbTotalItemCount.text = $"{count:0}/{iItemInventoryMax:0}";
	}
}
