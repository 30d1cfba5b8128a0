/*
 * Registers the management screens as prefab builders keyed by resource path. Each builder lays
 * out, child by child and path by path, the objects that a screen's script looks up, with the NGUI
 * widget each path needs, and then adds the screen's script. Management runs the registration
 * steps in turn. ItemSlot comes first because the mercenary list popups and the bulk sale load it
 * by path as their grids' cell template. Small helpers keep shared layouts identical wherever they
 * appear: Parts, ScrollList, PrefabWithout, SkillSlotParts, StoneView, StatusRows and MercRows.
 * The one scene hook, Effects, fills ResourceMgr's effect list when the Lobby scene is built.
 */
using UnityEngine;

/// <summary>The views of managing heroes, items, mercenaries, transformers and teams: the inventory and its
/// item popups, the hero, skill, mercenary, transformer and team screens, and the item slot they share.</summary>
public static partial class Views
{
	/// <summary>
	/// HeroSelectView is absent from this list because ChangePopups registers it before the hero
	/// list popup.
	/// </summary>
	static partial void Management()
	{
		ItemSlotView();
		Effects();
		Inventory();
		ItemPopups();
		HeroScreen();
		HeroSkills();
		TeamScreen();
		ChangePopups();
		Transformers();
		Mercenaries();
	}

	/// <summary>The effect templates the screens and their result popups copy (ResourceMgr's effect
	/// list, as its scene object holds them): blank placeholders with the component each reads its play time from.</summary>
	static void Effects()
	{
		// This runs as part of building the Lobby scene, so it runs again on every return to the
		// lobby. The templates survive scene loads, so the name check stops a later lobby build
		// from adding a second copy of a name. Null entries in the list are passed over, not
		// matched.
		Scene("Lobby", () =>
		{
			foreach (string name in new[] { "FX_ItemUP", "FX_UI_ItemEnchat", "FX_Item_Compose", "FX_ItemSlot", "FX_MonsterLevelUp", "FX_MonsterUp",
				"FX_UI_SkillLevelup_Mon", "FX_Transformer_Compose", "FX_Transformer_UP", "Gacha_FX01_A", "Gacha_FX01_B", "FX_UI_SkillLevelup",
				"Gacha_FX02", "SummonEgg_A1_FX_Idle", "SummonEgg_A1_FX_Opne", "SummonEgg_A2_FX_Idle", "SummonEgg_A2_FX_Opne", "FX_UI_SkillIcon_Cooltime_End", "FX_Monster_Compose" })
				if (!ResourceMgr.PTR._lsEffects.Exists(e => e != null && e.name == name))
				{
					// Each missing name gets a bare object of exactly that name, because the list
					// is searched by name.
					GameObject fx = new GameObject(name);
					fx.AddComponent<ParticleRenderQueue>();
					fx.AddComponent<SelfReturnAtTime>();
					// The template is kept inactive so it neither shows nor runs itself; only what
					// is made from it is used.
					fx.SetActive(false);
					// This keeps the object alive when the lobby is left, so the list entry that
					// persists does not end up pointing at a destroyed object.
					Object.DontDestroyOnLoad(fx);
					ResourceMgr.PTR._lsEffects.Add(fx);
				}
		});
	}

	/// <summary>
	/// Makes the same Part call for each path in turn, with no component type when type is null.
	/// For example, Parts(go, typeof(UILabel), "a", "b") gives a label at "a" and another at "b".
	/// </summary>
	static void Parts(GameObject go, System.Type type, params string[] paths)
	{
		foreach (string p in paths)
			if (type == null) Part(go, p);
			else Part(go, p, type);
	}

	/// <summary>A recycled scroll view (InventorySlot ...) with its Grid: a clip tall enough for every row,
	/// the cell size and the cells per row, as the prefab sets them.</summary>
	static EpicRecycledScrollView ScrollList(GameObject parent, string path, int perLine)
	{
		// The clip region is 100 pixels wide per cell and 100000 tall, so every row of a long list
		// lies inside it. With perLine 5, the clip is 500 by 100000.
		GameObject go = Part(parent, path, typeof(UIPanel));
		go.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 100 * perLine, 100000);
		// The grid's maxPerLine and the view's itemSize (100 by 100, set below) must agree with
		// the clip width above, or cells would fall outside it.
		Part<EpicGridForNGUI>(go, "Grid").maxPerLine = perLine;
		// The private fling state is given an object before the script is used, as a serialized
		// class field would hold one.
		EpicRecycledScrollView view = Script<EpicRecycledScrollView>(go, (g, v) => Set(v, "mFlingBundle", new EpicRecycledScrollView.FlingBundle()));
		view.itemSize = new Vector2(100, 100);
		return view;
	}

	/// <summary>Prefab/UINew/ItemSlot: the icon slot of an item, mercenary, hero or skill.</summary>
	static void ItemSlotView()
	{
		Prefab<ItemSlot>("Prefab/UINew/ItemSlot", (go, s) =>
		{
			s._pItemInfo = new ItemInfo(); // a serializable class field: the editor holds an empty one
			// This is the collider that NGUI's event camera hits, so the slot can take taps.
			go.AddComponent<BoxCollider>();
			// These are the slot's sprite layers, all as direct children. The equip and sale
			// badges also get labels below them.
			Parts(go, typeof(UISprite), "spSlotBg", "spItemIcon", "spFrame", "spPuzzle", "spSelected", "spNewIcon", "spClassIcon", "spBossIcon", "spEquip", "spSellSelected");
			Part(go, "spDimIcon", typeof(UISprite), typeof(BoxCollider));
			Parts(go, typeof(UILabel), "lbLevel", "lbAmount", "lbEnchant", "spEquip/lbTxt", "spSellSelected/lbNumber", "lbLimitLevel");
			// The grade row always has five star sprites; how many of them show is left to
			// ItemSlot.
			for (int i = 1; i <= 5; ++i) Part(go, "Grade/spStar" + i, typeof(UISprite));
		});
	}

	/// <summary>The inventory (lobby key Inven): UIRootInvenPanel with its InvenView, the bulk sale and its check.</summary>
	static void Inventory()
	{
		// The inventory's root panel takes no parts callback, so nothing is built beneath it here.
		Prefab<UIRootInvenPanel>("Prefab/UINew/UIRootInvenPanel");
		Prefab<InvenView>("Prefab/UINew/InvenView", (go, s) =>
		{
			go.AddComponent<UIPanel>();
			GameObject tabs = Part(go, "TopCategoryTabs");
			// Each category tab is a button with a collider and a label, all direct children of
			// TopCategoryTabs.
			foreach (string tab in new[] { "All", "HeroEquip", "MercEquip", "Piece", "Materials", "Consumable" })
			{
				Part(tabs, "Tab" + tab + "/lbTxt", typeof(UILabel));
				Script<EpicButton>(Part(tabs, "Tab" + tab, typeof(BoxCollider)));
			}
			// The toggle group sits on the tabs' parent, so it groups the six tab buttons beneath
			// it.
			Script<EpicToggleGroup>(tabs);
			// The item grid has five cells per row, which makes a clip 500 wide.
			ScrollList(go, "InventorySlot", 5);
			// The sort drop-down has a tappable header and its selected label. Below it are six
			// labels whose localization key is built from a direction and a kind, so Ascending
			// with Level gives lbAscendingLevelSort with the key txt_ascending_level_sort.
			Part(go, "DetailSort", typeof(BoxCollider));
			Part(go, "DetailSort/lbSelectedSort", typeof(UILabel));
			// Each sort label's key, as the code names them elsewhere (txt_descending_grade_sort ...).
			foreach (string dir in new[] { "Ascending", "Descending" })
				foreach (string kind in new[] { "Obtention", "Grade", "Level" })
					Part(go, "DetailSort/DetailSortList/lb" + dir + kind + "Sort", typeof(UILabel), typeof(UILocalize)).GetComponent<UILocalize>().key = "txt_" + dir.ToLower() + "_" + kind.ToLower() + "_sort";
			// The selected item's info has two label sets, one for equipment and one for supplies;
			// the screen shows whichever fits the item.
			GameObject data = Part(go, "ItemInfo/ItemData");
			Part(data, "ItemSlotPivot");
			Parts(data, typeof(UILabel), "EquipItemLables/lbItemLevel", "EquipItemLables/lbItemName", "EquipItemLables/lbItemType", "lbSellPriceValue",
				"SupplyItemLables/lbItemName", "SupplyItemLables/lbItemType", "SupplyItemLables/lbContentTxt");
			// There are four equipment stat rows, each a name and a value: lbStatusTxt1 with
			// lbStatusValue1, up to 4.
			for (int i = 1; i <= 4; ++i) Parts(data, typeof(UILabel), "EquipItemLables/lbStatusTxt" + i, "EquipItemLables/lbStatusValue" + i);
			Part(data, "lbSellPriceValue/spCoinIcon", typeof(UISprite));
			Part(go, "ItemInfo/RequestSelectItem");
			// Each action button has only its dim sprite built, the cover shown when the action is
			// not allowed.
			foreach (string b in new[] { "btnEquip", "btnRelease", "btnUse", "btnLevelUp", "btnEnchant", "btnCombine", "btnSell", "btnDecompose" })
				Part(go, "ItemInfo/Buttons/" + b + "/spDim", typeof(UISprite));
			Part(go, "EmptyInventory/btnShortcut");
			Part(go, "TotalItemCount/btnBundling/lbTxt", typeof(UILabel));
			Part(go, "TotalItemCount/lbCount", typeof(UILabel));
			Part(go, "TotalItemCount/btnPlus");
			// The bulk sale is built with its grid of picked items, its count and price, and its
			// own check popup nested inside.
			GameObject bulk = Part(go, "SaleByBulkItem");
			Part(bulk, "SelectedItems", typeof(UIGrid));
			Parts(bulk, typeof(UILabel), "SelectedCount/lbValue", "SellingPrice/lbValue");
			Part(bulk, "SellingPrice/lbValue/spIcon", typeof(UISprite));
			Part(bulk, "btnSell/spDim");
			GameObject check = Part(bulk, "CheckSaleItemPopup");
			Parts(check, typeof(UILabel), "Base/lbTitle", "lbMessage", "lbPrice");
			Part(check, "DimButtons");
			Part(check, "Buttons/btnCancel");
			Part(check, "Buttons/btnOk");
			Script<CheckSaleItemPopup>(check);
			// The check popup and, below, the bulk sale itself start hidden, as the inventory
			// opens them only on demand.
			check.SetActive(false);
			bulk.AddComponent<SaleByBulkItem>();
			bulk.SetActive(false);
		});
	}

	/// <summary>The inventory's item popups: equip swap, sale amount, slot purchase, level-up, enchant, combine, exp potion.</summary>
	static void ItemPopups()
	{
		// For the equip swap popup, a null type gives bare pivots and buttons.
		Prefab<EquipItemPopup>("Prefab/UINew/EquipItemPopup", (go, s) =>
		{
			Parts(go, null, "EquipItemSlotPivot", "SelectedItemSlotPivot", "Buttons/btnOk", "Buttons/btnCancle");
			Parts(go, typeof(UILabel), "lbEquipName", "lbSelectedName", "lbEquipLv", "lbSelectedLv");
			// The stat rows are numbered with a leading zero, so i = 1 gives lbTitleStatus01,
			// lbBeforeStatus01 and lbAfterStatus01.
			for (int i = 1; i <= 4; ++i) Parts(go, typeof(UILabel), "Stats/lbTitleStatus0" + i, "Stats/lbBeforeStatus0" + i, "Stats/lbAfterStatus0" + i);
		});
		Prefab<ItemSellPopup>("Prefab/UINew/ItemSellPopup", (go, s) =>
		{
			Part(go, "ItemInfo/ItemSlotPivot");
			Parts(go, typeof(UILabel), "ItemInfo/lbName", "ItemInfo/lbAmount", "Price/lbPrice");
			Part(go, "Price/lbPrice/spIcon", typeof(UISprite));
			// The sale amount buttons (minus, plus, max, OK) each get only their dim cover.
			foreach (string b in new[] { "btnSub", "btnAdd", "btnMax", "btnOk" }) Part(go, "Buttons/" + b + "/spDim");
		});
		Prefab<PurchaseInvenSlotPopup>("Prefab/UINew/PurchaseInvenSlotPopup", (go, s) =>
		{
			// The slot purchase popup shows the slot count before and after and the cost.
			Parts(go, typeof(UILabel), "lbPurchaseBeforeSlotCount", "lbPurchaseAfterSlotCount", "Cost/lbCount");
			Parts(go, null, "btnCancel", "btnOk");
		});
		Prefab<ItemLvupView>("Prefab/UINew/ItemLvupView", (go, s) =>
		{
			go.AddComponent<UIPanel>();
			Part(go, "Info/ItemSlotPivot");
			Parts(go, typeof(UILabel), "Info/lbItemLevelName", "Info/lbPrice");
			for (int i = 1; i <= 4; ++i) Parts(go, typeof(UILabel), "Info/lbBeforeStatus0" + i, "Info/lbAfterStatus0" + i, "Info/lbTitleStatus0" + i);
			Part(go, "Info/lbPrice/spGold", typeof(UISprite));
			Parts(go, null, "btnLevelUp/spDim", "Base/spFadeBg", "Effect");
			// The level-up amount is chosen by two toggles, once and max.
			Parts(go, typeof(UIToggle), "Tabs/TabOnce", "Tabs/TabMax");
		});
		Prefab<ItemEvolveView>("Prefab/UINew/ItemEvolveView", (go, s) =>
		{
			go.AddComponent<UIPanel>();
			// AfterItemSlotPivot is built with a dim cover under it; the other paths are bare
			// anchors and effect holders.
			Parts(go, null, "Info/BeforeItemSlotPivot", "Info/AfterItemSlotPivot/spDim", "Material/ItemSlotPivot", "btnOk", "Base/spFadeBg", "Base/spEffect1", "Base/spEffect2", "Effect");
			Parts(go, typeof(UILabel), "Info/lbItemName", "Material/lbMaterialName", "Material/lbMaterialCnt", "Info/lbPrice");
			for (int i = 1; i <= 4; ++i) Parts(go, typeof(UILabel), "Info/lbBeforeStatus0" + i, "Info/lbAfterStatus0" + i, "Info/lbTitleStatus0" + i);
			Part(go, "Info/lbPrice/spGold", typeof(UISprite));
			Part(go, "btnOk/spDim", typeof(UISprite));
		});
		Prefab<ItemCombinePopup>("Prefab/UINew/ItemCombinePopup", (go, s) =>
		{
			// The combine popup has four material pivots, MaterialPivot1 to MaterialPivot4.
			for (int i = 1; i <= 4; ++i) Part(go, "MaterialPivots/MaterialPivot" + i);
			Parts(go, null, "MainItemSlotPivot/Effect", "ResultItemSlotPivot", "Effect", "btnCombine", "btnAuto");
			Part(go, "ScrollView", typeof(UIPanel), typeof(UIScrollView));
			Part(go, "ScrollView/Grid", typeof(UIGrid));
			Part(go, "lbPrice", typeof(UILabel));
			Part(go, "lbPrice/spCoinIcon", typeof(UISprite));
		});
		Prefab<ExpPotionPopup>("Prefab/UINew/ExpPotionPopup", (go, s) =>
		{
			Part(go, "MercInfo/MercSlotPivot");
			Parts(go, typeof(UILabel), "MercInfo/lbBeforeLv", "MercInfo/lbAfterLv", "MercInfo/lbName", "MercInfo/lbExpValue");
			Parts(go, typeof(UISlider), "MercInfo/slExp", "MercInfo/slExpPreview");
			// Each potion size is a tappable toggle with its count label and dim cover.
			foreach (string p in new[] { "SmallPotion", "MediumPotion", "BigPotion" })
			{
				Part(go, "Potions/" + p, typeof(UIToggle), typeof(BoxCollider));
				Part(go, "Potions/" + p + "/lbCount", typeof(UILabel));
				Part(go, "Potions/" + p + "/spDim", typeof(UISprite));
			}
			Parts(go, null, "Buttons/btnMaxCount", "Buttons/btnUse", "Buttons/btnAddCount", "Buttons/btnSubCount", "Effect",
				"ButtonDims/spDimAddBtn", "ButtonDims/spDimSubBtn", "ButtonDims/spDimMaxBtn", "ButtonDims/spDimUseBtn");
		});
	}

	/// <summary>A prefab whose script holds the named fields empty (the code sets them while the screen runs):
	/// the helper's bare children for them are taken away again.</summary>
	static void PrefabWithout<T>(string path, string[] empty, System.Action<GameObject, T> parts) where T : Component
	{
		// The builder first lets Script build the script with its parts. It then clears each named
		// field and removes its child.
		Host.RegisterPrefab(path, go =>
		{
			T script = Script<T>(go, parts);
			foreach (string field in empty)
			{
				// The field is cleared before its object is destroyed, so the script never holds a
				// destroyed object.
				Set(script, field, null);
				// Each name must be a direct child of go as it stands after Script; otherwise Find
				// returns null and .gameObject throws. DestroyImmediate removes the child at once,
				// not at the end of the frame, so it is already gone when the prefab is used.
				Object.DestroyImmediate(go.transform.Find(field).gameObject);
			}
		});
	}

	/// <summary>A skill icon slot (SkillSlot) at path.</summary>
	static SkillSlot SkillSlotView(GameObject parent, string path)
	{
		// A slot embedded in a screen gets the same children as the SkillSlot prefab and then its
		// script.
		return Script<SkillSlot>(SkillSlotParts(Part(parent, path)));
	}

	/// <summary>
	/// These are the children shared by the SkillSlot prefab and the embedded slots: a collider for
	/// taps, four sprites, and a level label inside the level background.
	/// </summary>
	static GameObject SkillSlotParts(GameObject go)
	{
		go.AddComponent<BoxCollider>();
		Parts(go, typeof(UISprite), "spSlotBg", "spSkillIcon", "spSelected", "spBgLevel");
		Part(go, "spBgLevel/lbLevel", typeof(UILabel));
		return go;
	}

	/// <summary>The hero screen (lobby key TEAMMANAGE, TeamMgmt): the hero's gear, stats and skills, and its inventory.</summary>
	static void HeroScreen()
	{
		// The selected item and the skill manager are held empty on this screen, so the children
		// for them are removed after the build.
		PrefabWithout<TeamMgmt>("Prefab/UINew/TeamMgmt", new[] { "_pSelectedItem", "_heroSkillManager" }, (go, s) =>
		{
			// The tabs lead to the other management screens, each a bare object found by path.
			foreach (string tab in new[] { "tabMercenary", "tabTransformer", "tabTeamManage", "tabRebirth" }) Part(go, "Tabs/" + tab);
			GameObject equip = Part(go, "HeroEquipments");
			Parts(equip, typeof(UILabel), "HeroSlot/lbName", "HeroSlot/lbLevel", "slExp/lbExpValue", "BattlePoint/lbValue");
			Parts(equip, typeof(UISprite), "HeroSlot/ClassType/spClassNoo", "HeroSlot/ClassType/spClassCoon");
			// Each equipment pivot (helmet, armor, weapon, shield) gets its icon child. The left
			// and right groups keep their paths as the screen names them.
			foreach (string slot in new[] { "EqipSlotsL/HelmetSlotPivot", "EqipSlotsR/ArmorSlotPivot", "EqipSlotsL/WeaponSlotPivot", "EqipSlotsR/ShieldSlotPivot" })
				Part(equip, slot + "/spEquipIcon");
			Part(equip, "slExp", typeof(UISlider));
			Parts(equip, null, "HeroCamera/Pivot", "btnHeroChange", "Base/spBg");
			Part(equip, "ClipingCollider", typeof(BoxCollider));
			Script<HeroEquipments>(equip);
			GameObject status = Part(go, "HeroStatus");
			foreach (string stat in new[] { "HealthPoint", "PhysicalAttack", "MagicAttack", "AttackSpeed", "CriticalRate", "Recovery", "PhysicalDefence", "MagicDefence", "DodgeRate", "CriticalDamage" })
				Part(status, "Status/Value/lb" + stat, typeof(UILabel));
			Part(status, "Skills/Grid", typeof(UIGrid));
			// The status shows five skill slots, SkillSlot0 to SkillSlot4, in a grid.
			for (int i = 0; i < 5; ++i) SkillSlotView(status, "Skills/Grid/SkillSlot" + i);
			Part(status, "Buttons/btnSkill");
			Script<HeroStatus>(status);
			GameObject inven = Part(go, "HeroInventory");
			Part(inven, "ItemInfo/ItemSlotPivot");
			Parts(inven, typeof(UILabel), "ItemInfo/lbItemLevel", "ItemInfo/lbItemName", "ItemInfo/lbItemType", "ItemInfo/lbSellPriceValue");
			for (int i = 1; i <= 4; ++i) Parts(inven, typeof(UILabel), "ItemInfo/lbStatusTxt" + i, "ItemInfo/lbStatusValue" + i);
			Part(inven, "ItemInfo/lbSellPriceValue/spCoinIcon", typeof(UISprite));
			Part(inven, "Inventory/ScrollView", typeof(UIPanel), typeof(UIScrollView));
			Part(inven, "Inventory/ScrollView/Grid", typeof(UIGrid));
			foreach (string b in new[] { "btnLevelUp", "btnEnchant", "btnCombine", "btnSell", "btnEquip", "btnRelease" })
				Part(inven, "Buttons/" + b + "/spDim", typeof(UISprite));
			Parts(inven, null, "EmptyInventory/btnShortcut", "RequestSelectItem");
			Script<HeroInventory>(inven);
		});
	}

	/// <summary>The hero's skills (HeroSkillManager, opened by the hero status's skill button): level-up list,
	/// swap and the level-up popup; SkillLevelUpWidget the list's row.</summary>
	static void HeroSkills()
	{
		// The prefab's parts callback ignores its script argument and only lays out the shared
		// slot children.
		Prefab<SkillSlot>("Prefab/UINew/SkillSlot", (go, s) => SkillSlotParts(go));
		Prefab<SkillLevelUpWidget>("Prefab/UINew/SkillLevelUpWidget", (go, s) =>
		{
			Parts(go, typeof(UILabel), "lbLvAndName", "lbCoolTime", "lbPrice");
			Parts(go, null, "btnUpgrade", "spBtnLock", "Effect");
			// Each level-up row embeds a skill slot beside its labels and its upgrade button.
			SkillSlotView(go, "SkillSlot");
		});
		Prefab<HeroSkillManager>("Prefab/UINew/HeroSkillManager", (go, s) =>
		{
			GameObject up = Part(go, "HeroSkillLevelUp");
			Part(up, "ScrollView/Grid", typeof(UIGrid));
			Part(up, "btnSwap");
			Script<HeroSkillLevelUp>(up);
			GameObject swap = Part(go, "HeroSkillSwap");
			SkillSlotView(swap, "SkillList/Child/SkillSlot");
			Part(swap, "SkillList/ScrollView/Grid", typeof(UIGrid));
			Part(swap, "HeroSkillInfo/spSkillIcon", typeof(UISprite));
			Parts(swap, typeof(UILabel), "HeroSkillInfo/lbLvAndName", "HeroSkillInfo/lbCoolTime", "HeroSkillInfo/lbDesc", "lbNotice");
			// One equipped slot is built for each SkillType value below MAX, named SkillSlot0
			// onward, so the count follows that enum.
			for (int i = 0; i < (int)SkillType.MAX; ++i) SkillSlotView(swap, "EquipSkill/SkillSlot" + i);
			Script<HeroSkillSwap>(swap);
			GameObject popup = Part(go, "HeroSkillLevelUpPopup");
			Parts(popup, typeof(UILabel), "lbSkillName", "lbPrevLv", "lbAfterLv", "lbPrevStat01", "lbPrevStat02", "lbAfterStat01", "lbAfterStat02", "spPrice");
			Parts(popup, typeof(UISprite), "spPriceIcon", "spSkillIcon");
			Parts(popup, null, "btnOk", "Base/spFadeBg");
			Script<HeroSkillLevelUpPopup>(popup);
		});
	}

	/// <summary>The team screen (lobby key Team, TeamManage): the deck's hero, transformer and mercenaries, the
	/// three supporters, the selected character's info, the deck tabs and the buff slot purchase.</summary>
	static void TeamScreen()
	{
		Prefab<TeamManage>("Prefab/UINew/TeamManage", (go, s) =>
		{
			// The hero icon takes taps through its own collider.
			Part(go, "ActiveTeam/Hero/spHeroIcon", typeof(UISprite), typeof(BoxCollider));
			Parts(go, typeof(UILabel), "ActiveTeam/Hero/lbHeroLevelName", "ActiveTeam/lbBattlePointValue", "ActiveTeam/Base/lbTitle",
				"ActiveTeam/Tabs/spTab1/lbText", "ActiveTeam/Tabs/spTab2/lbText", "CharacterInfo/lbName", "CharacterInfo/Status/lbStatusValue1",
				"CharacterInfo/Status/lbStatusValue2", "CharacterInfo/SuppoterSkill/lbDescription");
			foreach (string slot in new[] { "SlotTransformer", "SlotMerc01", "SlotMerc02" }) Part(go, "ActiveTeam/Slots/" + slot + "/ItemSlotPivot");
			// There are three supporter slots, each tappable, with an item pivot and five state
			// labels: grade, level, empty, lock and ban.
			foreach (string sup in new[] { "Supporter1st", "Supporter2st", "Supporter3st" })
			{
				GameObject slot = Part(go, "Suppoters/Slots/" + sup, typeof(BoxCollider));
				Part(slot, "ItemSlotPivot");
				Parts(slot, typeof(UILabel), "Labels/lbGrade", "Labels/lbLevel", "Labels/lbEmpty", "Labels/lbLock", "Labels/lbBan");
			}
			Part(go, "CharacterInfo/IconSlot/ItemSlotPivot");
			Part(go, "CharacterInfo/btnChange/spDim", typeof(UISprite));
			// Three page toggles choose the deck.
			foreach (string page in new[] { "page1", "page2", "page3" }) Part(go, "Page/" + page, typeof(UIToggle));
			foreach (string tab in new[] { "tabHero", "tabMercenary", "tabTransformer", "tabRebirth" }) Part(go, "Tabs/" + tab);
			GameObject buy = Part(go, "BuySuppoterSlotPopup");
			Part(buy, "Cost/lbCost", typeof(UILabel));
			Parts(buy, null, "Base/spFade", "btnCancel", "btnBuy");
			Script<BuySuppoterSlotPopup>(buy);
			// The supporter slot purchase popup starts hidden until a locked slot asks for it.
			buy.SetActive(false);
			Part(go, "MoveNotice/lbNotice", typeof(UILabel));
			// The move notice gets its label before its script is added.
			Script<MoveNotice>(Part(go, "MoveNotice"));
		});
	}

	/// <summary>The hero choice (lobby key HEROSELECT, the hero screen's change button): the two heroes' cards
	/// with their locks and buy buttons, the blank model anchors, the select button and the unlock popup.</summary>
	static void HeroSelectView()
	{
		Prefab<HeroSelect>("Prefab/UINew/HeroSelect", (go, s) =>
		{
			Part(go, "lbNameLevel", typeof(UILabel));
			Parts(go, null, "Camera/Noo", "Camera/Coon", "ClipingCollider");
			Part(go, "btnSelect/spDim", typeof(UISprite));
			// The cards are one toggle group (the one shown is checked).
			foreach (string card in new[] { "NooCard", "CoonCard", "UnkownCard" })
				Part(go, "ScrollView/Grid/" + card, typeof(UIToggle), typeof(BoxCollider)).GetComponent<UIToggle>().group = 31;
			// Only the two named heroes get a lock with a notice and a buy button; the unknown
			// card has none.
			foreach (string card in new[] { "NooCard", "CoonCard" })
			{
				Parts(go, typeof(UILabel), "ScrollView/Grid/" + card + "/Lock/lbNotice", "ScrollView/Grid/" + card + "/Lock/btnBuy/lbCost");
				Part(go, "ScrollView/Grid/" + card + "/Lock/btnBuy/spDim");
			}
			foreach (string tab in new[] { "tabHero", "tabMercenary", "tabTransformer", "tabTeam" }) Part(go, "Tabs/" + tab);
			GameObject popup = Part(go, "HeroUnlockPopup");
			Part(popup, "lbPrice", typeof(UILabel));
			Parts(popup, null, "Buttons/btnCancel", "Buttons/btnOk");
			// The unlock popup starts hidden.
			popup.SetActive(false);
		});
	}

	/// <summary>The team screen's change popups: the hero list (its two hero cards), the transformer list (its
	/// card template under Child) and the mercenary list (ItemSlot cells in a reused grid).</summary>
	static void ChangePopups()
	{
		HeroSelectView();
		Prefab<HeroListPopup>("Prefab/UINew/HeroListPopup", (go, s) =>
		{
			foreach (string w in new[] { "NooWidget", "CoonWidget" })
			{
				GameObject card = Part(go, "ScrollView/Grid/" + w, typeof(UIToggle), typeof(BoxCollider));
				// Group 32 keeps the hero list's cards from unchecking the hero choice's cards,
				// which use 31.
				card.GetComponent<UIToggle>().group = 32;
				Parts(card, typeof(UISprite), "spIcon", "spIconDim");
				Parts(card, typeof(UILabel), "lbLevel", "Lock/lbTxt");
				Script<HeroListPopupWidget>(card);
			}
			Part(go, "btnSelect/spDim", typeof(UISprite));
		});
		Prefab<TransformerListPopup>("Prefab/UINew/TransformerListPopup", (go, s) =>
		{
			// The card template lives under Child. Odd grades show five stars and even grades
			// four, each as its own row.
			GameObject card = Part(go, "Child/TransformerListPopupWidget", typeof(BoxCollider));
			Parts(card, null, "spSelectedFrame", "UsedIcon");
			Part(card, "spIcon", typeof(UISprite));
			Parts(card, typeof(UILabel), "lbEnchant", "lbName", "Lock/lbTxt");
			for (int k = 1; k <= 5; ++k) Part(card, "OddGrade/Star" + k);
			for (int k = 1; k <= 4; ++k) Part(card, "EvenGrade/Star" + k);
			Script<TransformerListPopupWidget>(card);
			// Child is hidden, so only the copies placed in ScrollView/Grid are shown.
			Part(go, "Child").SetActive(false);
			Part(go, "ScrollView/Grid", typeof(UIGrid));
			Part(go, "btnOk/spDim", typeof(UISprite));
		});
		Prefab<MercListPopup>("Prefab/UINew/MercListPopup", (go, s) =>
		{
			Part(go, "ReuseScrollView", typeof(UIPanel), typeof(UIReuseScrollView));
			// The reuse grid's cell template is the ItemSlot prefab, loaded by path when this
			// popup is built.
			Part<UIReuseGrid>(go, "ReuseScrollView/Grid").m_ScrollViewPrefab = (GameObject)Resources.Load("Prefab/UINew/ItemSlot");
			Parts(go, typeof(UILabel), "Base/spTitleBg/lbTitle", "Base/lbMsg", "btnOk/lbTxt");
			Part(go, "btnOk/spDim");
		});
	}

	/// <summary>A transformer's stone template (TransformerDetailStoneWidget): icon, count, dim; hidden, its copies shown.</summary>
	static void StoneView(GameObject parent, string path)
	{
		// A stone widget has a tappable icon, its count, and two cover sprites.
		GameObject go = Part(parent, path);
		Part(go, "sbStoneIcon", typeof(UISprite), typeof(TouchEventHandler));
		Part(go, "lbCount", typeof(UILabel));
		Parts(go, typeof(UISprite), "spDim", "spDisable");
		Script<TransformerDetailStoneWidget>(go);
		// The stone template is hidden, so only its copies in the sibling Grid are shown.
		go.SetActive(false);
	}

	/// <summary>The transformers (lobby key TRANSFORMERMANAGE, TransformerManageNew): the four kinds' widgets,
	/// owned or locked, their stats and the unlock popup; a widget's icon opens the detail (TransformerDetailNew), whose
	/// buttons open the enchant and evolution popups.</summary>
	static void Transformers()
	{
		Prefab<TransformerManageNew>("Prefab/UINew/TransformerManageNew", (go, s) =>
		{
			Parts(go, typeof(UILabel), "Stat/lbName", "Stat/lbPhysicAtk", "Stat/lbMagicAtk", "Stat/lbTime", "TransformerUnlockPopup/lbPrice");
			Part(go, "TransformerScrollView/Grid", typeof(UIGrid));
			// There are four fixed widgets, Transformer1 to Transformer4. Each has a tappable
			// icon, an owned (Active) side and a locked (Lock) side with a buy button.
			for (int i = 1; i <= 4; ++i)
			{
				GameObject w = Part(go, "TransformerScrollView/Grid/Transformer" + i);
				Part(w, "spIcon", typeof(UISprite), typeof(BoxCollider));
				Parts(w, typeof(UILabel), "lbName", "lbEnchant", "Lock/lbUnlockNotice", "Lock/btnBuy/lbCost");
				Part(w, "Active/spUse", typeof(UISprite));
				for (int k = 1; k <= 5; ++k) Part(w, "Active/OddGrade/Star" + k);
				for (int k = 1; k <= 4; ++k) Part(w, "Active/EvenGrade/Star" + k);
				Part(w, "Active/StoneWidget/Grid", typeof(UIGrid));
				Part(w, "Lock/btnBuy/spDim");
				// Each widget's stone template is built beside the stone grid it is copied into.
				StoneView(w, "Active/StoneWidget/Stone");
				Script<TransformerWidget>(w);
			}
			foreach (string tab in new[] { "tabTeam", "tabHero", "tabMercenary", "tabRebirth" }) Part(go, "Tabs/" + tab);
			Parts(go, null, "TransformerUnlockPopup/Buttons/btnCancel", "TransformerUnlockPopup/Buttons/btnOk");
			// The unlock popup starts hidden.
			Part(go, "TransformerUnlockPopup").SetActive(false);
		});
		Prefab<TransformerDetailNew>("Prefab/UINew/TransformerDetailNew", (go, s) =>
		{
			for (int k = 1; k <= 5; ++k) Part(go, "OddGrade/Star" + k);
			for (int k = 1; k <= 4; ++k) Part(go, "EvenGrade/Star" + k);
			Parts(go, typeof(UILabel), "lbLevel", "lbName", "lbEpicballCnt", "spEpicBallSlot/lbCnt", "lbMatk", "lbPatk", "lbTime", "BattlePoint/lbValue");
			Part(go, "spTransformerIcon", typeof(UISprite));
			// These bare anchors include the 3D model's pivot and collider, the help object, and
			// the evolution, upgrade and equip buttons.
			Parts(go, null, "spEpicBallSlot/spDim", "3dModel/Pivot", "3dModelCollider", "spHelp", "Buttons/btnEvolution", "Buttons/btnUpgrade", "Buttons/btnEquip/spDim");
			Part(go, "StoneWidget/Grid", typeof(UIGrid));
			StoneView(go, "StoneWidget/Stone");
			SkillSlotView(go, "SkillSlot");
			foreach (string tab in new[] { "tabTeamManage", "tabHero", "tabMercenary", "tabRebirth" }) Part(go, "Tabs/" + tab);
		});
		Prefab<TransformerEnchantPopup>("Prefab/UINew/TransformerEnchantPopup", (go, s) =>
		{
			go.AddComponent<UIPanel>();
			Parts(go, null, "ResultSlotPivot", "BeforeSlotPivot", "AfterSlotPivot", "EffectPivot");
			// The enchant takes seven stone material slots, each with a dim cover and an amount
			// label.
			for (int k = 1; k <= 7; ++k)
			{
				Part(go, "MaterialSlots/Stone" + k + "/spDim", typeof(UISprite));
				Part(go, "MaterialSlots/Stone" + k + "/lbAmount", typeof(UILabel));
			}
			Parts(go, typeof(UILabel), "lbName", "lbEnchantCostValue");
			Parts(go, typeof(UISprite), "lbEnchantCostValue/spCoinIcon", "btnEnchant/spDim");
			// It shares its stat rows with the evolution popup and the mercenary enchant and
			// evolve views.
			StatusRows(go);
		});
		Prefab<TransformerEvolutionPopup>("Prefab/UINew/TransformerEvolutionPopup", (go, s) =>
		{
			go.AddComponent<UIPanel>();
			Parts(go, null, "BeforeSlotPivot", "AfterSlotPivot", "MaterialSlotPivot", "EffectPivot", "btnEvolution");
			Parts(go, typeof(UILabel), "lbName", "lbMaterialName", "lbMaterialAmount", "lbEvolutionCostValue");
			Part(go, "lbEvolutionCostValue/spCoinIcon", typeof(UISprite));
			StatusRows(go);
		});
	}

	/// <summary>The six stat labels before and after an enchant or evolution.</summary>
	static void StatusRows(GameObject go)
	{
		// This builds twelve labels in two columns: Status/Before/lbStatus1 to 6 and
		// Status/After/lbStatus1 to 6.
		for (int i = 1; i <= 6; ++i) Parts(go, typeof(UILabel), "Status/Before/lbStatus" + i, "Status/After/lbStatus" + i);
	}

	/// <summary>A mercenary list's rows (MercListItem template, hidden under Child), scroll view and class tabs.</summary>
	static void MercRows(GameObject go)
	{
		// The row template is tappable and is hidden under Child, the same pattern as the
		// transformer list popup.
		go.AddComponent<UIPanel>();
		GameObject row = Part(go, "Child/MercListItem", typeof(BoxCollider));
		Parts(row, null, "ItemSlotPivot", "spLock", "Rebirth/btnRebirth");
		Parts(row, typeof(UILabel), "lbName", "MahonAmount/lbAmount");
		Part(row, "MahonAmount/lbAmount/spIcon", typeof(UISprite));
		Script<MercListItem>(row);
		Part(go, "Child").SetActive(false);
		// The list has one row per line, which gives a clip 100 wide.
		ScrollList(go, "ScrollView", 1);
		Part(go, "TabButton/btn_tab1", typeof(UIToggle));
		// The four class tabs are buttons with colliders, grouped by the toggle group on
		// TabButton. btn_tab1 is a separate toggle.
		foreach (string tab in new[] { "All", "Offense", "Defense", "Support" }) Script<EpicButton>(Part(go, "TabButton/Tab" + tab, typeof(BoxCollider)));
		Script<EpicToggleGroup>(Part(go, "TabButton"));
	}

	/// <summary>The mercenaries (lobby key Merc, XX.UIRootMercManagePanel): the list (MercListView with its row
	/// template), the detail, enchant (with its material template) and evolve views on the panel's own stack.</summary>
	static void Mercenaries()
	{
		Prefab<UIRootMercManagePanel>("Prefab/UINew/XX.UIRootMercManagePanel", (go, s) =>
		{
			Part(go, "Character/Pivot");
			foreach (string tab in new[] { "tabTeamManage", "tabHero", "tabTransformer", "tabRebirth" }) Part(go, "Tabs/" + tab);
			// The panel's private camera fields are set to the Camera components on these two
			// children.
			Set(s, "mModelCamera", Part<Camera>(go, "mModelCamera"));
			Set(s, "mFrontCamera", Part<Camera>(go, "mFrontCamera"));
		});
		Prefab<MercListView>("Prefab/UINew/MercListView", (go, s) =>
		{
			// The main mercenary list and the rebirth list share their rows, scroll view and class
			// tabs; only their extras differ.
			MercRows(go);
			Part(go, "SortingTab", typeof(BoxCollider));
			Part(go, "SortingTab/lbSelectedGrade", typeof(UILabel));
			Part(go, "SortingTab/SortingList/Grid");
			Part(go, "MercCount/lbMercCount", typeof(UILabel));
			foreach (string tab in new[] { "tabHero", "tabTransformer", "tabTeam", "tabRebirth" }) Part(go, "Tabs/" + tab);
			Parts(go, null, "EmptyList/btnShortcut", "MercCount/btnBundling", "MercCount/btnPlus");
		});
		Prefab<MercRebirthList>("Prefab/UINew/MercRebirthList", (go, s) =>
		{
			MercRows(go);
			foreach (string tab in new[] { "tabTeam", "tabHero", "tabTransformer", "tabMercenary" }) Part(go, "Tabs/" + tab);
		});
		Prefab<MercDetailView>("Prefab/UINew/MercDetailView", (go, s) =>
		{
			go.AddComponent<UIPanel>();
			// The detail's front UI is split into two anchors, the left column of skills and
			// status and the right column of level, equipment and inventory.
			GameObject left = Part(go, "FrontUI/AnchorLeft"), right = Part(go, "FrontUI/AnchorRightBtm");
			Parts(left, typeof(UILabel), "lbSuppoterSkill", "lbMahonCnt");
			Parts(left, typeof(UISprite), "Summary/btn_evolve/spDim", "Summary/btn_enchant/spDim");
			Part(left, "Skill", typeof(UIGrid));
			Part(left, "MahonSlotPivot");
			// There are six status labels, lbStatus01 to lbStatus06.
			for (int i = 1; i <= 6; ++i) Part(left, "Status/lbStatus0" + i, typeof(UILabel));
			// Four enchant material pivots are built here.
			for (int i = 1; i <= 4; ++i) Part(left, "EnchantMetarialSlot/ItemSlotPivot" + i);
			Parts(left, null, "Help/btnHelpEvolution", "Help/btnHelpEnchant", "Help/btnHelpDescription");
			Parts(right, typeof(UILabel), "lbLevel", "lbEvolutionValue", "lbName", "sl_expbar/lbExpValue");
			Part(right, "sl_expbar", typeof(UISlider));
			for (int i = 1; i <= 5; ++i) Part(right, "OddGrade/Star" + i);
			for (int i = 1; i <= 4; ++i) Part(right, "EvenGrade/Star" + i);
			Part(right, "Transcend/btnUseItem/spLock", typeof(UISprite));
			Parts(right, null, "Transcend/btnJoiningTeam", "Transcend/btnReleaseTeam", "Transcend/btnFusion", "Transcend/btnSell");
			// Each equipment slot is a tappable button with an icon pivot.
			foreach (string slot in new[] { "Slot_Helm", "Slot_Armor", "Slot_Weapon", "Slot_Shield" })
			{
				Part(right, "Equipments/" + slot + "/IconPivot");
				Script<EpicButton>(Part(right, "Equipments/" + slot, typeof(BoxCollider)));
			}
			GameObject inven = Part(right, "Inventory");
			Part(inven, "ScrollView", typeof(UIPanel), typeof(UIScrollView));
			Part(inven, "ScrollView/Grid", typeof(UIGrid));
			Part(inven, "bgCollider");
			// The detail's inventory has its own scroll view, grid and background collider, and
			// its own script.
			Script<MercDetailInvenView>(inven);
			GameObject info = Part(right, "EquipInfo");
			Part(info, "ItemPivot");
			// These label names, including their -9 suffixes, are the exact names the equip info
			// view looks up.
			Parts(info, typeof(UILabel), "lbName-9", "lbLv2-9", "lbStat1-9", "lbStat2-9", "lbStat3-9", "lbStat4-9", "lbCategory", "Base/lbStat01", "Base/lbStat02", "Base/lbStat03", "Base/lbStat04");
			// The buttons whose names the detail's handler reads (_cbOnClickEquipPopop).
			Parts(info, null, "bgCollider", "Buttons/btnLvUp", "Buttons/btnEvolution", "Buttons/btnEquip");
			Script<MercEquipInfoView>(info);
			Parts(go, null, "FrontUI/AnchorCenter/SelectEnterTeam/MercSlots/FirstSlotPivot", "FrontUI/AnchorCenter/SelectEnterTeam/MercSlots/SecondSlotPivot",
				"FrontUI/AnchorCenter/SelectEnterTeam/btnClose", "ModelArea");
			Part(go, "FrontUI/BattlePoint/lbValue", typeof(UILabel));
		});
		Prefab<MercEnchantView>("Prefab/UINew/MercEnchantView", (go, s) =>
		{
			go.AddComponent<UIPanel>();
			// The enchant view's material area is a bare object; the material widgets are the
			// MercEhchantMaterials prefab registered below.
			Parts(go, null, "Enchant/Materials", "BeforeSlotPivot", "AfterSlotPivot", "Base/spBgFade", "Effect");
			Parts(go, typeof(UILabel), "lbLevel", "lbName", "lbEnchantCostValue");
			Part(go, "lbEnchantCostValue/spCoinIcon", typeof(UISprite));
			Part(go, "btnEnchant/spDim", typeof(UISprite));
			StatusRows(go);
		});
		// The path spells the resource as MercEhchantMaterials, so the string must match exactly
		// wherever it is loaded.
		Prefab<MercEnchantMaterials>("Prefab/UINew/MercEhchantMaterials", (go, s) =>
		{
			// Each material is tappable and has a selected mark and a dim cover.
			go.AddComponent<BoxCollider>();
			Parts(go, typeof(UISprite), "spr_selected", "spDim");
			Part(go, "ItemSlotPivot");
			Part(go, "lbAmount", typeof(UILabel));
		});
		Prefab<MercEvolveView>("Prefab/UINew/MercEvolveView", (go, s) =>
		{
			go.AddComponent<UIPanel>();
			// The evolve view has before and after slots, one material slot, a fade background and
			// an effect holder.
			Parts(go, null, "BeforeSlotPivot", "AfterSlotPivot", "MaterialSlotPivot", "Base/spBgFade", "Effect");
			Parts(go, typeof(UILabel), "lbLevel", "lbName", "lbMaterialName", "lbMaterialAmount", "lbEvolutionCostValue");
			Parts(go, typeof(UISprite), "lbEvolutionCostValue/spCoinIcon", "btnEvolution/spDim");
			StatusRows(go);
		});
		Prefab<PurchaseSalesWithSlotPopup>("Prefab/UINew/PurchaseSalesWithSlotPopup", (go, s) =>
		{
			Part(go, "Base/spTitle/lbTxt", typeof(UILabel));
			Part(go, "SalesMercenary/SlotPivot");
			Parts(go, typeof(UILabel), "SalesMercenary/Price/lbPrice", "SalesMercenary/lbMessage");
			Parts(go, null, "Buttons/btnCancel", "Buttons/btnSell");
		});
		// The bulk sale of free mercenaries (lobby key BundlingMerc, the list's bundling button): their grid of
		// item slots, the nine picked slots, the count, price and sell button, and its check popup.
		Prefab<BundlingMercPanel>("Prefab/UINew/BundlingMercPanel", (go, s) =>
		{
			Set(s, "m_pSelectedMercInfo", new MercenaryInfo()); // a serializable class field: the editor holds an empty one
			Part(go, "ReuseScrollView", typeof(UIPanel), typeof(UIReuseScrollView));
			// As in the mercenary list popup, the grid's cells are copies of the ItemSlot prefab.
			Part<UIReuseGrid>(go, "ReuseScrollView/ReuseGrid").m_ScrollViewPrefab = (GameObject)Resources.Load("Prefab/UINew/ItemSlot");
			// The panel has nine fixed picked slots, Slot1 to Slot9.
			for (int i = 1; i <= 9; ++i) Part(go, "BundlingItem/SelectedItems/Slot" + i);
			Parts(go, typeof(UILabel), "BundlingItem/SelectedCount/lbValue", "BundlingItem/SellingPrice/lbValue");
			Part(go, "BundlingItem/SellingPrice/lbValue/spIcon", typeof(UISprite));
			Part(go, "BundlingItem/btnSell/spDim");
			foreach (string tab in new[] { "tabHero", "tabTransformer", "tabTeam", "tabRebirth" }) Part(go, "Tabs/" + tab);
		});
		// The bulk sale's check (its sell button, and the warning page's OK for a high grade).
		Prefab<CheckSellingPopup>("Prefab/UINew/CheckSellingPopup", (go, s) =>
		{
			// The check has two message pages, the selling message and the warning, whose buttons
			// are built side by side.
			Parts(go, typeof(UILabel), "Base/lbTitle", "SellingMsg/lbMessage", "SellingMsg/lbPrice", "WarningMsg/lbMessage");
			Parts(go, null, "Buttons/btnCancel", "Buttons/btnSell", "Buttons/btnOk");
		});
		Prefab<MercenaryFusionPopup>("Prefab/UINew/MercenaryFusionPopup", (go, s) =>
		{
			Part(go, "MercInfo/ItemSlotPivot");
			Parts(go, typeof(UILabel), "MercInfo/lbNameLevel", "MercInfo/lbCost");
			Part(go, "MercInfo/lbCost/spIcon", typeof(UISprite));
			foreach (string info in new[] { "SkillInfo1", "SkillInfo2" })
			{
				// The two skill upgrades are tappable toggles, each showing its level and effect
				// before and after.
				GameObject skill = Part(go, "MercInfo/SkillUpgrades/" + info, typeof(UIToggle), typeof(BoxCollider));
				Part(skill, "SkillIcon", typeof(UISprite));
				Parts(skill, typeof(UILabel), "lbName", "BeforeLevel", "BeforeEffect", "AfterLevel", "AfterEffect");
			}
			Part(go, "MercList/ReuseScrollView", typeof(UIPanel), typeof(UIReuseScrollView));
			Part(go, "MercList/ReuseScrollView/ReuseGrid", typeof(UIReuseGrid));
			// These are the fusion list's empty state, a Dummy holder, the fusion button and two
			// effect holders.
			Parts(go, null, "MercList/Empty/btnShortcut", "Dummy", "btnFusion", "Effect1", "Effect2");
		});
	}
}
