/*
 * Builds and drives a hero's equipment inventory popup. onCreate caches the NGUI widgets and a
 * hidden template slot, and UpdateUI then rebuilds a grid of owned items. The grid only lists
 * items that fit the current hero's class and the part chosen in TeamMgmt and that the hero is not
 * already wearing. Clicking a cell stores that slot and its server id in TeamMgmt.Inst, and
 * SetEquipInfo, SetActiveButton and the action handlers read the selection back from there, so
 * other team screens share it. Equip, release and sell send requests through NetworkMain behind a
 * loading overlay; their callbacks update the local HeroInfo and ItemInfo records, clear the
 * selection and rebuild. Level-up, enchant and combine popups receive UpdateItem or UpdateUI as
 * the callback that refreshes this view.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Depends on BaseUI for the obj root, show/hide and onJJSoundPlay; every lookup below is made
/// under obj.
/// </summary>
public class HeroInventory : BaseUI
{
    /// <summary>
    /// Hero being equipped. It is re-read from InfoMgr.PTR.PlayHero() in onCreate and on every
    /// MakeHeroItems, and the equip and release callbacks write straight into its pEquip fields.
    /// </summary>
    private HeroInfo _heroInfo;

    EquipInfo _pEquipInfo = new EquipInfo();


    GameObject _goItemInfo;
    Transform _tfItemSlotPivot;
    /// <summary>
    /// Large detail slot under ItemSlotPivot that shows the selected item; SetEquipInfo fills it
    /// and ClearEquipInfo empties it.
    /// </summary>
    ItemSlot _pItemSlot;
    UILabel _lbItemLevel;
    UILabel _lbItemName;
    UILabel _lbItemType;

    UIScrollView _svInventory;
    UIGrid _gdInventory;

    UILabel _lbStatusTxt1;
    UILabel _lbStatusTxt2;
    UILabel _lbStatusTxt3;
    UILabel _lbStatusTxt4;

    UILabel _lbStatusValue1;
    UILabel _lbStatusValue2;
    UILabel _lbStatusValue3;
    UILabel _lbStatusValue4;

    UILabel _lbSellPriceValue;
    UISprite _spGoldIcon;

    /// <summary>
    /// Colors for a positive and a negative stat difference in the PrintColor*Status helpers; the
    /// neutral gray for a zero difference is created inline there.
    /// </summary>
    Color32 _colorStatUp;
    Color32 _colorStatDown;

    GameObject _goButtons;

    /// <summary>
    /// Overlay sprites placed on each button; SetActiveButton turns them on and off according to
    /// the current selection.
    /// </summary>
    UISprite _spDimBtnLevelUp;
    UISprite _spDimBtnEnchant;
    UISprite _spDimBtnCombine;
    UISprite _spDimBtnSell;
    UISprite _spDimBtnEquip;
    UISprite _spDimBtnRelease;

    /// <summary>
    /// SetActiveButton only ever shows one of these two buttons at a time.
    /// </summary>
    GameObject _goBtnEquip;
    GameObject _goBtnRelease;

    /// <summary>
    /// Hidden template that is cloned for every grid cell, both the item cells and the blank filler
    /// cells.
    /// </summary>
    ItemSlot _pOriginItemSlot;
    [SerializeField]
    List<ItemInfo> _lsSortedItems = new List<ItemInfo>();

    GameObject _goEmptyInventory;
    GameObject _goRequestSelectItem;

    /// <summary>
    /// Runs once and looks up every widget by its hierarchy path under obj, so renaming a child in
    /// the prefab breaks the matching lookup. Ends with obj hidden until show is called.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();

        _heroInfo = InfoMgr.PTR.PlayHero();
        //-----------------------------------

        _goItemInfo = Utils.GetGameObject(obj, "ItemInfo");
        _tfItemSlotPivot = Utils.GetGameObject(obj, "ItemInfo/ItemSlotPivot").transform;
        _pItemSlot = ItemSlot.GetObject(_tfItemSlotPivot, 0.5f);
        _lbItemLevel = Utils.GetGameObject(obj, "ItemInfo/lbItemLevel").GetComponent<UILabel>();
        _lbItemName = Utils.GetGameObject(obj, "ItemInfo/lbItemName").GetComponent<UILabel>();
        _lbItemType = Utils.GetGameObject(obj, "ItemInfo/lbItemType").GetComponent<UILabel>();

        _svInventory = Utils.GetGameObject(obj, "Inventory/ScrollView").GetComponent<UIScrollView>();
        _gdInventory = Utils.GetGameObject(obj, "Inventory/ScrollView/Grid").GetComponent<UIGrid>();

        _lbSellPriceValue = Utils.GetGameObject(obj, "ItemInfo/lbSellPriceValue").GetComponent<UILabel>();
        // The gold icon is a child of the price label; SetEquipInfo moves it next to the text each
        // time the price is written.
        _spGoldIcon = Utils.GetGameObject(_lbSellPriceValue.gameObject, "spCoinIcon").GetComponent<UISprite>();
        //-----------------------------------

        _lbStatusTxt1 = Utils.GetGameObject(obj, "ItemInfo/lbStatusTxt1").GetComponent<UILabel>();
        _lbStatusTxt2 = Utils.GetGameObject(obj, "ItemInfo/lbStatusTxt2").GetComponent<UILabel>();
        _lbStatusTxt3 = Utils.GetGameObject(obj, "ItemInfo/lbStatusTxt3").GetComponent<UILabel>();
        _lbStatusTxt4 = Utils.GetGameObject(obj, "ItemInfo/lbStatusTxt4").GetComponent<UILabel>();

        _lbStatusValue1 = Utils.GetGameObject(obj, "ItemInfo/lbStatusValue1").GetComponent<UILabel>();
        _lbStatusValue2 = Utils.GetGameObject(obj, "ItemInfo/lbStatusValue2").GetComponent<UILabel>();
        _lbStatusValue3 = Utils.GetGameObject(obj, "ItemInfo/lbStatusValue3").GetComponent<UILabel>();
        _lbStatusValue4 = Utils.GetGameObject(obj, "ItemInfo/lbStatusValue4").GetComponent<UILabel>();
        //-----------------------------------

        _colorStatUp = new Color32(70, 134, 200, 255);
        _colorStatDown = new Color32(241, 24, 65, 255);
        //-----------------------------------

        _goButtons = Utils.GetGameObject(obj, "Buttons");

        _spDimBtnLevelUp = Utils.GetGameObject(_goButtons, "btnLevelUp/spDim").GetComponent<UISprite>();
        _spDimBtnEnchant = Utils.GetGameObject(_goButtons, "btnEnchant/spDim").GetComponent<UISprite>();
        _spDimBtnCombine = Utils.GetGameObject(_goButtons, "btnCombine/spDim").GetComponent<UISprite>();
        _spDimBtnSell = Utils.GetGameObject(_goButtons, "btnSell/spDim").GetComponent<UISprite>();
        _spDimBtnEquip = Utils.GetGameObject(_goButtons, "btnEquip/spDim").GetComponent<UISprite>();
        _spDimBtnRelease = Utils.GetGameObject(_goButtons, "btnRelease/spDim").GetComponent<UISprite>();

        _goBtnEquip = Utils.GetGameObject(_goButtons, "btnEquip");
        _goBtnRelease = Utils.GetGameObject(_goButtons, "btnRelease");

        // Every direct child of Buttons gets the same handler. OnClickEventButton dispatches on
        // GameObject.name, so each button's object name must match one of its case labels.
        foreach (Transform _child in _goButtons.transform)
         {
             UIEventListener.Get(_child.gameObject).onJJClick = OnClickEventButton;
         }
        //-----------------------------------

        _pOriginItemSlot = ItemSlot.GetObject(_svInventory.transform, 1f);
        _pOriginItemSlot.gameObject.AddComponent<UIDragScrollView>().scrollView = _svInventory;
        ObjectUtils.SetActive(_pOriginItemSlot, false);
        //-----------------------------------

        _goEmptyInventory = Utils.GetGameObject(obj, "EmptyInventory");
        _goRequestSelectItem = Utils.GetGameObject(obj, "RequestSelectItem");

        // The shortcut button on the empty-inventory panel goes through the same name-based
        // handler as the case "btnShortcut".
        GameObject goShortBut = Utils.GetGameObject(_goEmptyInventory, "btnShortcut");
        UIEventListener.Get(goShortBut).onJJClick = OnClickEventButton;

        //-----------------------
        obj.SetActive(false);
    }
    /// <summary>
    /// Plays the open sound and then rebuilds everything, so the grid reflects the current InfoMgr
    /// data each time the popup opens.
    /// </summary>
    public override void show()
    {
        base.show();
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        UpdateUI();
    }
    /// <summary>
    /// Plays the same sound as show before handing off to BaseUI.
    /// </summary>
    public override void hide()
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        base.hide();
    }

    /// <summary>
    /// The order matters. MakeHeroItems must run first because it refills _lsSortedItems, which
    /// CheckHavingItem reads. SetEquipInfo fills the detail panel from the selection, and
    /// SetActiveButton comes last because it reads the same selection.
    /// </summary>
    public void UpdateUI()
    {
        MakeHeroItems();

        SetEquipInfo();

        SetActiveButton();
    }

    /// <summary>
    /// Switches between three panels and returns whether the caller should refresh the details. A
    /// selected server id shows the item info and buttons and returns true. With no selection but
    /// some listed items, the prompt shows and it returns false. With no listed items, the empty
    /// panel shows and it returns true. Example: selection 0 with 5 listed items shows the prompt
    /// and returns false.
    /// </summary>
    private bool CheckHavingItem()
    {
        int itemServerId = TeamMgmt.Inst.SelectedItemServerId;
        if (itemServerId != 0)
        {
            ObjectUtils.SetActive(_goEmptyInventory, false);
            ObjectUtils.SetActive(_goRequestSelectItem, false);

            ObjectUtils.SetActive(_goItemInfo, true);
            ObjectUtils.SetActive(_goButtons, true);

            return true;
        }
        else if (_lsSortedItems.Count > 0)
        {
            ObjectUtils.SetActive(_goEmptyInventory, false);
            ObjectUtils.SetActive(_goRequestSelectItem, true);

            ObjectUtils.SetActive(_goItemInfo, false);
            ObjectUtils.SetActive(_goButtons, false);

            return false;
        }
        else
        {
            ObjectUtils.SetActive(_goEmptyInventory, true);
            ObjectUtils.SetActive(_goRequestSelectItem, false);

            ObjectUtils.SetActive(_goItemInfo, false);
            ObjectUtils.SetActive(_goButtons, false);

            return true;
        }
    }

    /// <summary>
    /// Rebuilds the grid from InfoMgr.PTR._lsItemInfos. It clears the old cells, sorts, and keeps
    /// only items that pass the filters below, giving each kept item a clone of the template. It
    /// then updates the panels, pads the grid and repositions it.
    /// </summary>
    public void MakeHeroItems()
    {
        _svInventory.ResetPosition();
        Utils.RemoveChild(_gdInventory.transform);
        // DetachChildren unparents whatever is still under the grid right away, so the child count
        // in FillEmptyInventory only sees the cells made below.
        _gdInventory.transform.DetachChildren();
        _lsSortedItems.Clear();

        List<ItemInfo> ItemInfos = InfoMgr.PTR._lsItemInfos;
        // Sorts InfoMgr's shared list in place with SortByGrade: higher grade first, then higher
        // level, then higher server id. Other readers of that list see the new order.
        ItemInfos.Sort(SortByGrade);

        _heroInfo = InfoMgr.PTR.PlayHero();
        // If there is no hero or hero table entry, the method returns with the grid empty and
        // skips CheckHavingItem, FillEmptyInventory and Reposition.
        if (_heroInfo == null)
        {
            return;
        }

        HeroTbl kTbl = HeroTblMgr.PTR.Find(_heroInfo.iTableId);
        if (kTbl == null)
        {
            return;
        }

        for (int i = 0; i < ItemInfos.Count; i++)
        {
            ItemTbl pItemTable = ItemTblMgr.PTR.Find(ItemInfos[i].iTableID);

            if (pItemTable == null)
            {
                continue;
            }

            // Only items whose table iuse_character equals 1 are listed.
            if (pItemTable.iuse_character != 1)
            {
                continue;
            }

            // 영웅의 클래스와 맞는지 확인
            if (pItemTable.iuse_class != kTbl.iclass_main)
            {
                continue;
            }

            // 테이블 확인하여 부위 정보가 맞는지 확인
            PartsNew ePartsNew = TeamMgmt.Inst.SelectedParts;

            // A part mismatch skips the item in every case but one: table part value 3 while
            // Shield is selected and the hero's table id is 1. Example: Shield selected, iParts 3,
            // hero table id 2 means the item is skipped.
            if (pItemTable.iParts != (int)ePartsNew)
            {
                if (pItemTable.iParts == 3 && ePartsNew == PartsNew.Shield)
                {
                    if (_heroInfo.iTableId != 1)
                        continue;
                }
                else
                    continue;
            }

            // Items already worn by this hero in any of the four slots are left out by server id.
            // Only this hero's pEquip is checked here.
            if (_heroInfo.pEquip.iHelm == ItemInfos[i].iServerId ||
            _heroInfo.pEquip.iArmor == ItemInfos[i].iServerId ||
            _heroInfo.pEquip.iWeaponL == ItemInfos[i].iServerId ||
            _heroInfo.pEquip.iWeaponR == ItemInfos[i].iServerId)
            {
                continue;
            }

            // Every real item cell is named "InvenSlot". OnClickEventButton and SetActiveButton
            // both key on that name.
            ItemSlot itemData = Instantiate(_pOriginItemSlot) as ItemSlot;

            // 이름 변경
            itemData.name = string.Format("InvenSlot");
            itemData.transform.parent = _gdInventory.transform;

            // The template is inactive, so the clone starts inactive and has to be switched on.
            if (!itemData.gameObject.activeSelf)
            {
                itemData.gameObject.SetActive(true);
            }

            itemData.SetSlotItem(ItemInfos[i]);
            itemData.SetDepth(10);
            itemData.SetSlotScale(0.5f);

            // Tooltips are turned off on grid cells; a click on a cell selects it instead.
            itemData.SetPossibleShowTooltip(false);

            UIEventListener.Get(itemData.gameObject).onJJClick = OnClickEventButton;

            // Added in the same order as the grid cells, so the list mirrors the cells that hold
            // items.
            _lsSortedItems.Add(ItemInfos[i]);
        }

        // CheckHavingItem reads the count of this list, while FillEmptyInventory counts the grid's
        // actual children.
        CheckHavingItem();
        FillEmptyInventory();
        _gdInventory.Reposition();
    }

    /// <summary>
    /// Fills the detail panel for TeamMgmt's selected server id, starting from a cleared panel.
    /// With no selection it returns leaving the panel blank.
    /// </summary>
    void SetEquipInfo()
    {
        ClearEquipInfo();

        int itemServerId = TeamMgmt.Inst.SelectedItemServerId;
        if (itemServerId == 0)
        {
            return;
        }

        // Called again here because the selection can change after MakeHeroItems ran, and a set
        // selection needs the info panel and buttons visible.
        CheckHavingItem();

        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(itemServerId);
        if (itemInfo == null)
        {
            // The selected item is no longer known to InfoMgr, so the stored selection is reset to
            // 0 and the panel stays blank.
            TeamMgmt.Inst.SelectedItemServerId = 0;
            return;
        }

        ItemTbl itemTbl = ItemTblMgr.PTR.Find(itemInfo.iTableID);
        if (itemTbl == null)
        {
            return;
        }

        PartsNew selectedParts = TeamMgmt.Inst.SelectedParts;
        // The only mismatch that stops here is table part 3 with Shield selected and a hero table
        // id other than 1. Every other mismatch falls through and is still displayed.
        if (itemTbl.iParts != (int)selectedParts)
        {
            if (itemTbl.iParts == 3 && selectedParts == PartsNew.Shield)
            {
                if (_heroInfo.iTableId != 1)
                    return;
            }
        }

        _pItemSlot.SetSlotItem(itemInfo.iTableID, 0, itemInfo.iEnchant, itemInfo.iLv);
        _pItemSlot.SetPossibleShowTooltip(false);

        _lbItemLevel.text = string.Format("LV.{0}", itemInfo.iLv);

        string strName;
        StringMgr.PTR.GetItemStr(itemInfo.iTableID, out strName);
        _lbItemName.text = strName;

        // The item name is tinted with the color for its iInfoGrade.
        _lbItemName.color = Const.GetGradeColor(itemTbl.iInfoGrade);

        // Maps the table category to a localized type label. Any category outside these six shows
        // "???".
        if (itemTbl.iinfo_category == (int)ItemCategory.ARMOR)
            strName = Localize.Get("txt_item_type_armor");
        else if (itemTbl.iinfo_category == (int)ItemCategory.HELM)
            strName = Localize.Get("txt_item_type_helm");
        else if (itemTbl.iinfo_category == (int)ItemCategory.SWORD)
            strName = Localize.Get("txt_item_type_sword");
        else if (itemTbl.iinfo_category == (int)ItemCategory.SHIELD)
            strName = Localize.Get("txt_item_type_shield");
        else if (itemTbl.iinfo_category == (int)ItemCategory.BOW)
            strName = Localize.Get("txt_item_type_bow");
        else if (itemTbl.iinfo_category == (int)ItemCategory.STICK)
            strName = Localize.Get("txt_item_type_stick");
        else
            strName = "???";

        _lbItemType.text = strName;

        // Weapon categories get attack and critical labels, and armor-type categories get defense,
        // HP and dodge labels. Any other category leaves the status rows blank from
        // ClearEquipInfo.
        switch (itemTbl.iinfo_category)
        {
            case (int)ItemCategory.SWORD:
            case (int)ItemCategory.BOW:
            case (int)ItemCategory.STICK:
                _lbStatusTxt1.text = Localize.Get("txt_physical_attack");
                _lbStatusTxt2.text = Localize.Get("txt_magic_attack");
                _lbStatusTxt3.text = Localize.Get("txt_critical_damage");
                _lbStatusTxt4.text = Localize.Get("txt_critical_rate");

                CompareEquipInfo(itemInfo, (ItemCategory)itemTbl.iinfo_category);
                break;
            case (int)ItemCategory.ARMOR:
            case (int)ItemCategory.HELM:
            case (int)ItemCategory.SHIELD:
                _lbStatusTxt1.text = Localize.Get("txt_physical_defence");
                _lbStatusTxt2.text = Localize.Get("txt_magic_defence");
                _lbStatusTxt3.text = Localize.Get("txt_health_point");
                _lbStatusTxt4.text = Localize.Get("txt_dodge_rate");

                CompareEquipInfo(itemInfo, (ItemCategory)itemTbl.iinfo_category);
                break;
        }

        // "{0:0}" prints the sell price with no decimal places.
        _lbSellPriceValue.text = string.Format("{0:0}", itemTbl.iinfo_sell_price);

        // Runs after the price text is set, so the icon is placed against the text's current width
        // with the label anchored on its right.
        Vector3 vSpritePos = ObjectUtils.GetTextForwardPositionAnchorRight(_spGoldIcon, _lbSellPriceValue);
        _spGoldIcon.transform.localPosition = vSpritePos;

        // Hides the slot's own level and amount labels; the level is already shown in
        // _lbItemLevel.
        Utils.GetGameObject(_pItemSlot.gameObject, "lbLevel").SetActive(false);
        Utils.GetGameObject(_pItemSlot.gameObject, "lbAmount").SetActive(false);
    }

    /// <summary>
    /// Blanks every text field and the detail slot. Label colors are not reset here, because the
    /// PrintColor helpers set a color every time they write.
    /// </summary>
    void ClearEquipInfo()
    {
        _pItemSlot.SetSlotItem(null);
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
    }

    /// <summary>
    /// Shows the selected item's stats beside their difference from the item the hero wears in the
    /// matching slot. SWORD compares against WeaponR; SHIELD, BOW and STICK compare against
    /// WeaponL; ARMOR and HELM compare against their own slots.
    /// </summary>
    void CompareEquipInfo(ItemInfo pSelectedItemInfo, ItemCategory eCategory)
    {
        int iServerId = 0;

        switch (eCategory)
        {
            case ItemCategory.SWORD:
                iServerId = _heroInfo.pEquip.iWeaponR;
                break;
            case ItemCategory.SHIELD:
            case ItemCategory.BOW:
            case ItemCategory.STICK:
                iServerId = _heroInfo.pEquip.iWeaponL;
                break;
            case ItemCategory.ARMOR:
                iServerId = _heroInfo.pEquip.iArmor;
                break;
            case ItemCategory.HELM:
                iServerId = _heroInfo.pEquip.iHelm;
                break;
        }

        ItemTbl itemTable = ItemTblMgr.PTR.Find(pSelectedItemInfo.iTableID);
        ItemWearable eWearable = (ItemWearable)itemTable.iuse_character;
        // When the slot is empty or the worn item is not found, itemInfo is null and the
        // difference equals the full stat. Example: 120 physical attack against nothing equipped
        // shows "120 (+120)", and against a worn 100 it shows "120 (+20)".
        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(iServerId);

        switch (eCategory)
        {
            case ItemCategory.SWORD:
            case ItemCategory.BOW:
            case ItemCategory.STICK:
                int iAttPhysical = pSelectedItemInfo.iAttack_Physical;
                int iAttMagic = pSelectedItemInfo.iAttack_Magic;
                float fCriDamage = pSelectedItemInfo.fCritical_Damage;
                float fCriRate = pSelectedItemInfo.fCritical_Rate;

                if (itemInfo != null)
                {
                    iAttPhysical -= itemInfo.iAttack_Physical;
                    iAttMagic -= itemInfo.iAttack_Magic;
                    fCriDamage -= itemInfo.fCritical_Damage;
                    fCriRate -= itemInfo.fCritical_Rate;
                }

                PrintColorIntegerStatus(_lbStatusValue1, pSelectedItemInfo.iAttack_Physical, iAttPhysical);
                PrintColorIntegerStatus(_lbStatusValue2, pSelectedItemInfo.iAttack_Magic, iAttMagic);
                PrintColorFloatStatus(_lbStatusValue3, pSelectedItemInfo.fCritical_Damage, fCriDamage);
                PrintColorFloatStatus(_lbStatusValue4, pSelectedItemInfo.fCritical_Rate, fCriRate);
                break;

            case ItemCategory.ARMOR:
            case ItemCategory.HELM:
            case ItemCategory.SHIELD:
                int iDefPhysical = pSelectedItemInfo.iDefense_Physical;
                int iDefMagic = pSelectedItemInfo.iDefense_Magic;
                int iHP = pSelectedItemInfo.iHP;
                float fDodge = pSelectedItemInfo.fDodge;

                if (itemInfo != null)
                {
                    iDefPhysical -= itemInfo.iDefense_Physical;
                    iDefMagic -= itemInfo.iDefense_Magic;
                    iHP -= itemInfo.iHP;
                    fDodge -= itemInfo.fDodge;
                }

                PrintColorIntegerStatus(_lbStatusValue1, pSelectedItemInfo.iDefense_Physical, iDefPhysical);
                PrintColorIntegerStatus(_lbStatusValue2, pSelectedItemInfo.iDefense_Magic, iDefMagic);
                PrintColorIntegerStatus(_lbStatusValue3, pSelectedItemInfo.iHP, iHP);
                PrintColorFloatStatus(_lbStatusValue4, pSelectedItemInfo.fDodge, fDodge);
                break;
        }
    }

    /// <summary>
    /// A non-negative difference gets an explicit plus sign: blue when above zero, gray when
    /// exactly zero. A negative difference prints its own minus sign in red. Example: item 80,
    /// difference -20 gives "80 (-20)".
    /// </summary>
    void PrintColorIntegerStatus(UILabel lbStatusTxt, int itemStatus, int compareValue)
    {
        if (compareValue >= 0)
        {
            lbStatusTxt.text = string.Format("{0} (+{1})", itemStatus, compareValue);

            if (compareValue > 0)
                lbStatusTxt.color = _colorStatUp;
            else if (compareValue == 0)
                lbStatusTxt.color = new Color32(210, 210, 210, 255);
        }
        else if (compareValue < 0)
        {
            lbStatusTxt.text = string.Format("{0} ({1})", itemStatus, compareValue);
            lbStatusTxt.color = _colorStatDown;
        }
    }

    /// <summary>
    /// Same rules as the integer version, but both numbers are formatted with up to two decimals.
    /// Example: 1.5 against a worn 1.25 gives "1.5 (+0.25)".
    /// </summary>
    void PrintColorFloatStatus(UILabel lbStatusTxt, float itemStatus, float compareValue)
    {
        if (compareValue >= 0)
        {
            lbStatusTxt.text = string.Format("{0:0.##} (+{1:0.##})", itemStatus, compareValue);

            if (compareValue > 0)
                lbStatusTxt.color = _colorStatUp;
            else if (compareValue == 0f)
                lbStatusTxt.color = new Color32(210, 210, 210, 255);
        }
        else
        {
            lbStatusTxt.text = string.Format("{0:0.##} ({1:0.##})", itemStatus, compareValue);
            lbStatusTxt.color = _colorStatDown;
        }
    }


    /// <summary>
    /// Dispatches every click by the clicked object's name after playing the button's sound. Filler
    /// cells keep the name Instantiate gives them, ending in "(Clone)", so they match no case and
    /// do nothing.
    /// </summary>
    void OnClickEventButton(GameObject go, UIEffectSound sound)
    {
        onJJSoundPlay(sound);

        switch (go.name)
        {
            case "InvenSlot":
                SoundSpeaker.Inst.Play("Sound/UI/sound_select_item");

                // During the Hero tutorial, selecting a cell advances the tutorial by one step.
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                // Toggles the selection first, so the refresh below reads the new state.
                CheckSelected(go);

                // After a deselect with items still listed, CheckHavingItem returns false, hides
                // the info panel and buttons itself, and the refresh is skipped.
                if (CheckHavingItem())
                {
                    SetEquipInfo();
                    SetActiveButton();
                }

                break;

            case "btnEquip":
                // In the Hero tutorial, the step advances and this popup is swapped for HeroStatus
                // before the equip flow below still runs.
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                    TeamMgmt.Inst.HeroInventory.hide();
                    TeamMgmt.Inst.HeroStatus.show();
                }

                ShowEquipPopup();
                break;

            case "btnSell":
                SellingItem();
                break;

            case "btnRelease":
                ReleaseItem();
                break;

            case "btnLevelUp":
                ShowLevelUpPopup();
                break;

            case "btnEnchant":
                ShowEnchantPopup();
                break;

            case "btnCombine":
                ShowCombinePopup();
                break;

            case "btnShortcut":
                LobbyUIController.Inst.CbOpenTotalShop(eTotalShopType.SUMMON);
                break;
        }
    }

    /// <summary>
    /// Opens the combine popup for the selected item and passes UpdateUI, so the whole grid is
    /// rebuilt when the popup calls back.
    /// </summary>
    void ShowCombinePopup()
    {
        int itemServerId = TeamMgmt.Inst.SelectedItemServerId;

        LobbyUIController.Inst.CbOpenItemCombine(itemServerId, new System.Action(UpdateUI));
    }

    /// <summary>
    /// Returns the server id the hero wears in the slot for the selected part: Shield maps to
    /// WeaponL and Weapone to WeaponR. Returns 0 when there is no hero, the slot is empty, or the
    /// part matches no case.
    /// </summary>
    int CheckEquipSlot()
    {
        PartsNew eInvenPartsNew = TeamMgmt.Inst.SelectedParts;
        HeroInfo pHeroInfo = InfoMgr.PTR.PlayHero();

        if (pHeroInfo == null)
        {
            return 0;
        }

        switch (eInvenPartsNew)
        {
            case PartsNew.Armor:
                return pHeroInfo.pEquip.iArmor;

            case PartsNew.Helem:
                return pHeroInfo.pEquip.iHelm;

            case PartsNew.Shield:
                return pHeroInfo.pEquip.iWeaponL;

            case PartsNew.Weapone:
                return pHeroInfo.pEquip.iWeaponR;
        }

        return 0;
    }

    /// <summary>
    /// Equips at once when the slot is empty. Otherwise it opens the equip popup with EquipItem as
    /// its callback.
    /// </summary>
    void ShowEquipPopup()
    {
        int itemServerId = TeamMgmt.Inst.SelectedItemServerId;
        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(itemServerId);
        int serverId = CheckEquipSlot();

        if (serverId == 0)
        {
            EquipItem(itemInfo);
            return;
        }

        LobbyUIController.Inst.CbEquipItemPopup(itemInfo, EquipItem, 0);
    }

    /// <summary>
    /// Sends the equip request and shows the loading overlay, which _CbEquipItem hides. The request
    /// carries the hero table id, the selected part and TeamMgmt's selected server id; info is only
    /// checked for null.
    /// </summary>
    void EquipItem(ItemInfo info)
    {
        if (info == null)
        {
            return;
        }

        PartsNew eInvenPartsNew = TeamMgmt.Inst.SelectedParts;

        if (_heroInfo == null)
        {
            return;
        }

        int itemServerId = TeamMgmt.Inst.SelectedItemServerId;
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Character_RequestHeroEquip(_heroInfo.iTableId, (int)eInvenPartsNew, itemServerId, _CbEquipItem);
    }

    /// <summary>
    /// A non-zero result is cast to eSE_TYPE, and that enum name is used as the localization key of
    /// the error message. On success the local hero and item records are updated to match the new
    /// equip.
    /// </summary>
    void _CbEquipItem(int result)
    {
        Networks.Log("_CbEquipItem result : " + result);
        LobbyUIController.Inst.mLoading.hide();

        if (result != 0)
        {
            string strTemp = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strTemp, null);
            return;
        }

        // Reads the item from TeamMgmt's selected slot, so the selection must still be set when
        // the reply arrives.
        ItemInfo pItemInfo = TeamMgmt.Inst.SelectedItem.GetItemInfo();

        if (pItemInfo != null)
            pItemInfo.lEquipHeroID = _heroInfo.iServerId;

        PartsNew ePartsNew = PartsNew.Invalid;
        ePartsNew = TeamMgmt.Inst.SelectedParts;

        // For each part, the previously worn item's lEquipHeroID is cleared through
        // InitEquipHeroId before the slot's server id and table id are overwritten.
        switch (ePartsNew)
        {
            case PartsNew.Helem:
                InitEquipHeroId(_heroInfo.pEquip.iHelm);
                _heroInfo.pEquip.iHelm = pItemInfo.iServerId;
                _heroInfo.pEquip.iHelmTblId = pItemInfo.iTableID;
                break;

            case PartsNew.Armor:
                InitEquipHeroId(_heroInfo.pEquip.iArmor);
                _heroInfo.pEquip.iArmor = pItemInfo.iServerId;
                _heroInfo.pEquip.iArmorTblId = pItemInfo.iTableID;
                break;

            case PartsNew.Weapone:
                // Hero table id 2 puts a weapon in WeaponR. Hero table id 1 puts it in WeaponL and
                // zeroes WeaponR; the old WeaponL item's hero id is cleared inline.
                if (_heroInfo.iTableId == 2) // 여캐
                {
                    InitEquipHeroId(_heroInfo.pEquip.iWeaponR);
                    _heroInfo.pEquip.iWeaponR = pItemInfo.iServerId;
                    _heroInfo.pEquip.iWeaponrTblId = pItemInfo.iTableID;
                }
                else if (_heroInfo.iTableId == 1) // 남캐
                {
                    ItemInfo pOldWeaponInfo = InfoMgr.PTR.GetItemInfoFromServerId(_heroInfo.pEquip.iWeaponL);
                    if (pOldWeaponInfo != null)
                        pOldWeaponInfo.lEquipHeroID = 0;

                    _heroInfo.pEquip.iWeaponL = pItemInfo.iServerId;
                    _heroInfo.pEquip.iWeaponlTblId = pItemInfo.iTableID;
                    _heroInfo.pEquip.iWeaponR = 0;
                    _heroInfo.pEquip.iWeaponrTblId = 0;
                }
                break;

            // Both hero table ids put a shield in WeaponL; table id 1 also zeroes WeaponR.
            case PartsNew.Shield:
                if (_heroInfo.iTableId == 2) // 여캐
                {
                    InitEquipHeroId(_heroInfo.pEquip.iWeaponL);
                    _heroInfo.pEquip.iWeaponL = pItemInfo.iServerId;
                    _heroInfo.pEquip.iWeaponlTblId = pItemInfo.iTableID;
                }
                else if (_heroInfo.iTableId == 1) // 남캐
                {
                    InitEquipHeroId(_heroInfo.pEquip.iWeaponL);
                    _heroInfo.pEquip.iWeaponL = pItemInfo.iServerId;
                    _heroInfo.pEquip.iWeaponlTblId = pItemInfo.iTableID;
                    _heroInfo.pEquip.iWeaponR = 0;
                    _heroInfo.pEquip.iWeaponrTblId = 0;
                }
                break;
        }

        // The selection is cleared before the rebuild; MakeHeroItems then drops the newly worn
        // item because it filters on pEquip. Afterwards HeroEquipment is refreshed and a power
        // update is announced.
        TeamMgmt.Inst.SelectedItem = null;
        TeamMgmt.Inst.SelectedItemServerId = 0;
        UpdateUI();

        TeamMgmt.Inst.HeroEquipment.UpdateUI();

        InfoMgr.PTR.NotifyPowerUpdated();
    }

    /// <summary>
    /// Needs both a selection and an item table entry for it. UpdateItem is the callback, so only
    /// the selected cell and the detail panel are refreshed rather than the whole grid.
    /// </summary>
    void ShowEnchantPopup()
    {
        int itemServerId = TeamMgmt.Inst.SelectedItemServerId;
        if (itemServerId == 0)
        {
            return;
        }

        ItemTbl itemTbl = InfoMgr.PTR.GetItemTableFromServerId(itemServerId);
        if (itemTbl == null)
        {
            return;
        }

        LobbyUIController.Inst.CbOpenEquipEvolve(itemServerId, UpdateItem);
    }

    /// <summary>
    /// Same flow as enchant but without the table check; UpdateItem refreshes the selected cell
    /// once the popup calls back.
    /// </summary>
    void ShowLevelUpPopup()
    {
        int itemServerId = TeamMgmt.Inst.SelectedItemServerId;
        if (itemServerId == 0)
        {
            return;
        }

        LobbyUIController.Inst.CbOpenEquipLvUp(itemServerId, UpdateItem);
    }

    /// <summary>
    /// Toggles the selection stored in TeamMgmt. Clicking a new slot moves the highlight and stores
    /// that slot's item server id. Clicking the selected slot again clears the slot and sets the id
    /// to 0.
    /// </summary>
    void CheckSelected(GameObject go)
    {
        ItemSlot selectSlot = go.GetComponent<ItemSlot>();

        if (TeamMgmt.Inst.SelectedItem != selectSlot)
        {
            if (TeamMgmt.Inst.SelectedItem != null)
            {
                TeamMgmt.Inst.SelectedItem.SetSelected(false);
            }

            TeamMgmt.Inst.SelectedItem = selectSlot;
            selectSlot.SetSelected(true);

            TeamMgmt.Inst.SelectedItemServerId = selectSlot.GetItemInfo().iServerId;
        }
        else
        {
            TeamMgmt.Inst.SelectedItem = null;
            selectSlot.SetSelected(false);

            TeamMgmt.Inst.SelectedItemServerId = 0;
        }
    }

    /// <summary>
    /// Asks for confirmation with the item's localized name put into the "ask_sell_item" text. On
    /// yes it sends a sell request for the item's whole iCount under the loading overlay.
    /// </summary>
    void SellingItem()
    {
        int itemServerId = TeamMgmt.Inst.SelectedItemServerId;
        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(itemServerId);
        ItemTbl itemTbl = ItemTblMgr.PTR.Find(itemInfo.iTableID);

        string strName;
        StringMgr.PTR.GetItemStr(itemTbl.iString, out strName);

        string strMsg = string.Format(Localize.Get("ask_sell_item"), strName);
        LobbyUIController.Inst.showYesNoQuestion(strMsg,
        (sel) =>
        {
            if (sel == QuestionBox.Select.Positive)
            {
                LobbyUIController.Inst.mLoading.show();
                NetworkMain.Instance.Item_RequestItemSell(itemInfo.iServerId, itemInfo.iCount, _CbItemSell);
            }
        });
    }

    /// <summary>
    /// On success, takes the new gold total from the reply, then removes the item from InfoMgr,
    /// clears the selection and rebuilds. An error result is shown the same way as in _CbEquipItem.
    /// </summary>
    void _CbItemSell(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("_CbItemSell result : " + result);
        LobbyUIController.Inst.mLoading.hide();

        if (result != 0)
        {
            string strTemp = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strTemp, null);
            return;
        }

        //message variable declaration
        Nettention.Proud.Message msg = new Nettention.Proud.Message(packet);

        //message content
        int iGold;
        // The first int of the reply is the account's gold after the sale. It replaces the local
        // value rather than being added to it.
        msg.Read(out iGold);

        InfoMgr.PTR._kAccountInfo.iGold = iGold;
        InfoMgr.PTR.UpdateTopbar();
        //-----------------------------------------//

        ItemSlot pItemSlot = TeamMgmt.Inst.SelectedItem;
        // Reads the sold item from TeamMgmt's selected slot, so the selection must still be set
        // when the reply arrives.
        ItemInfo itemInfo = pItemSlot.GetItemInfo();

        if (itemInfo == null)
        {
            return;
        }

        InfoMgr.PTR.RemoveItemInfoFromServerId(itemInfo.iServerId);

        TeamMgmt.Inst.SelectedItem = null;
        TeamMgmt.Inst.SelectedItemServerId = 0;
        UpdateUI();
    }

    /// <summary>
    /// Release reuses the equip request with server id 0 for the selected part; _CbReleaseItem
    /// handles the reply.
    /// </summary>
    void ReleaseItem()
    {
        PartsNew eInvenPartsNew = TeamMgmt.Inst.SelectedParts;
        if (_heroInfo == null)
        {
            return;
        }

        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Character_RequestHeroEquip(_heroInfo.iTableId, (int)eInvenPartsNew, 0, _CbReleaseItem);
    }

    /// <summary>
    /// On success, zeroes the slot fields for the selected part in the same places _CbEquipItem
    /// filled them. Weapone clears WeaponR for hero table id 2 and WeaponL for table id 1. Shield
    /// clears WeaponL.
    /// </summary>
    void _CbReleaseItem(int result)
    {
        Networks.Log("_CbEquipItem result : " + result);
        LobbyUIController.Inst.mLoading.hide();

        if (result != 0)
        {
            string strTemp = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strTemp, null);
            return;
        }

        PartsNew ePartsNew = PartsNew.Invalid;
        ePartsNew = TeamMgmt.Inst.SelectedParts;

        switch (ePartsNew)
        {
            case PartsNew.Helem:
                _heroInfo.pEquip.iHelm = 0;
                _heroInfo.pEquip.iHelmTblId = 0;
                break;

            case PartsNew.Armor:
                _heroInfo.pEquip.iArmor = 0;
                _heroInfo.pEquip.iArmorTblId = 0;
                break;

            case PartsNew.Weapone:
                if (_heroInfo.iTableId == 2)
                {
                    _heroInfo.pEquip.iWeaponR = 0;
                    _heroInfo.pEquip.iWeaponrTblId = 0;
                }
                else if (_heroInfo.iTableId == 1)
                {
                    _heroInfo.pEquip.iWeaponL = 0;
                    _heroInfo.pEquip.iWeaponlTblId = 0;
                }
                break;

            case PartsNew.Shield:
                _heroInfo.pEquip.iWeaponL = 0;
                _heroInfo.pEquip.iWeaponlTblId = 0;
                break;
        }

        InfoMgr.PTR.ReleaseEquipItem(0, _heroInfo.iTableId, ePartsNew);

        // Uses TeamMgmt's selected slot to find the released item and clear its lEquipHeroID, so a
        // selection must exist here.
        int itemServerId = TeamMgmt.Inst.SelectedItem.GetItemInfo().iServerId;
        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(itemServerId);
        itemInfo.lEquipHeroID = 0;

        TeamMgmt.Inst.SelectedItem = null;
        TeamMgmt.Inst.SelectedItemServerId = 0;
        UpdateUI();

        TeamMgmt.Inst.HeroEquipment.UpdateUI();

        InfoMgr.PTR.NotifyPowerUpdated();
    }

    /// <summary>
    /// Sets button visibility and overlays from the selection. With nothing selected, Equip is
    /// shown and every overlay is on. With a grid cell named "InvenSlot" selected, Equip shows and
    /// its overlays go off. For any other selected slot, Release shows, with the combine and sell
    /// overlays on.
    /// </summary>
    public void SetActiveButton()
    {
        int itemServerId = TeamMgmt.Inst.SelectedItemServerId;
        if (itemServerId == 0)
        {
            ObjectUtils.SetActive(_goBtnEquip, true);
            ObjectUtils.SetActive(_goBtnRelease, false);

            ObjectUtils.SetActive(_spDimBtnLevelUp, true);
            ObjectUtils.SetActive(_spDimBtnEnchant, true);
            ObjectUtils.SetActive(_spDimBtnCombine, true);
            ObjectUtils.SetActive(_spDimBtnSell, true);

            ObjectUtils.SetActive(_spDimBtnEquip, true);
            ObjectUtils.SetActive(_spDimBtnRelease, true);
            return;
        }

        ItemSlot selectSlot = TeamMgmt.Inst.SelectedItem;

        if (TeamMgmt.Inst.SelectedItemServerId == 0)
        {
            ObjectUtils.SetActive(_goBtnEquip, true);
            ObjectUtils.SetActive(_goBtnRelease, false);

            ObjectUtils.SetActive(_spDimBtnLevelUp, true);
            ObjectUtils.SetActive(_spDimBtnEnchant, true);
            ObjectUtils.SetActive(_spDimBtnCombine, true);
            ObjectUtils.SetActive(_spDimBtnSell, true);

            ObjectUtils.SetActive(_spDimBtnEquip, true);
            ObjectUtils.SetActive(_spDimBtnRelease, true);
        }
        else if (TeamMgmt.Inst.SelectedItemServerId != 0 && selectSlot.transform.name == "InvenSlot")
        {
            ObjectUtils.SetActive(_goBtnEquip, true);
            ObjectUtils.SetActive(_goBtnRelease, false);

            ObjectUtils.SetActive(_spDimBtnLevelUp, false);
            ObjectUtils.SetActive(_spDimBtnEnchant, false);
            ObjectUtils.SetActive(_spDimBtnCombine, false);
            ObjectUtils.SetActive(_spDimBtnSell, false);
            ObjectUtils.SetActive(_spDimBtnEquip, false);
        }
        else
        {
            ObjectUtils.SetActive(_goBtnEquip, false);
            ObjectUtils.SetActive(_goBtnRelease, true);

            ObjectUtils.SetActive(_spDimBtnLevelUp, false);
            ObjectUtils.SetActive(_spDimBtnEnchant, false);
            ObjectUtils.SetActive(_spDimBtnCombine, true);
            ObjectUtils.SetActive(_spDimBtnSell, true);

            ObjectUtils.SetActive(_spDimBtnRelease, false);
        }

        // Whatever the layout above, the sell overlay is turned back on for table ids that
        // CheckSellingPossible rejects.
        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(itemServerId);
        bool bValid = CheckSellingPossible(itemInfo.iTableID);
        if (bValid == false)
            ObjectUtils.SetActive(_spDimBtnSell, true);
    }

    /// <summary>
    /// Pads the grid with blank cells. Fewer than 15 cells are filled up to 15. More than 15 are
    /// padded up to the next multiple of 3, and a count already on a multiple of 3 gets a whole
    /// blank row. Examples: 7 gives 8 extra, 15 gives none, 17 gives 1, 18 gives 3. Dragging is
    /// switched off at 12 cells or fewer.
    /// </summary>
    private void FillEmptyInventory()
    {
        int currCount = _gdInventory.GetChildList().Count;
        // iLine is the cell count divided by 15, so exactly 15 cells give 1f and no padding.
        float iLine = currCount / 15f;

        int iAddItemCount = 0;

        if (currCount <= 12)
        {
            _svInventory.enabled = false;
        }
        else
        {
            _svInventory.enabled = true;
        }

        if (iLine == 1f)
        {
            return;
        }
        else if (iLine < 1f)
        {
            iAddItemCount = 15 - currCount;
        }
        else if (iLine > 1f)
        {
            iAddItemCount = 3 - (currCount % 3);
        }

        for (int i = 0; i < iAddItemCount; i++)
        {
            ItemSlot itemData = Instantiate(_pOriginItemSlot) as ItemSlot;

            itemData.transform.parent = _gdInventory.transform;

            if (!itemData.gameObject.activeSelf)
            {
                itemData.gameObject.SetActive(true);
            }

            // Blank cells get no item and keep their Instantiate name, so clicks on them match
            // nothing in OnClickEventButton.
            itemData.SetSlotItem(null);
            itemData.SetDepth(10);
            itemData.SetSlotScale(0.5f);

            UIEventListener.Get(itemData.gameObject).onJJClick = OnClickEventButton;
        }
    }

    /// <summary>
    /// Marks the item with this server id as no longer worn by any hero. An unknown server id, or
    /// an item with table id 0, is left untouched.
    /// </summary>
    void InitEquipHeroId(int serverId)
    {
        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(serverId);

        if (itemInfo == null)
        {
            return;
        }

        if (itemInfo.iTableID != 0)
            itemInfo.lEquipHeroID = 0;
    }

    static Dictionary<string, int> _Dictionary_By_Address = null;

    /// <summary>
    /// Comparison for List.Sort: higher iInfoGrade first, then higher iLv, then higher iServerId.
    /// Example: grade 5 against grade 3 gives 3.CompareTo(5) = -1, so the grade 5 item comes first.
    /// An item with no table entry compares as equal to anything.
    /// </summary>
    int SortByGrade(ItemInfo itemA, ItemInfo itemB)
    {
        ItemTbl tableItemA = ItemTblMgr.PTR.Find(itemA.iTableID);
        if (tableItemA == null)
        {
            return 0;
        }

        int gradeA = tableItemA.iInfoGrade;

        ItemTbl tableItemB = ItemTblMgr.PTR.Find(itemB.iTableID);
        if (tableItemB == null)
        {
            return 0;
        }

        int gradeB = tableItemB.iInfoGrade;

        int result1 = gradeB.CompareTo(gradeA);

        if (result1 == 0)
        {
            int iLvA = itemA.iLv;
            int iLvB = itemB.iLv;

            int result2 = iLvB.CompareTo(iLvA);
            if (result2 == 0)
            {
                int iServerA = itemA.iServerId;
                int iServerB = itemB.iServerId;

                return iServerB.CompareTo(iServerA);
            }
            else
                return result2;
        }
        else
            return result1;
    }

    /// <summary>
    /// Refreshes only the grid cell whose item matches the selected server id. It reloads that
    /// cell's ItemInfo from InfoMgr, marks it selected and makes it TeamMgmt's selected slot. Cells
    /// with no ItemInfo are skipped. The grid is not re-sorted or re-filtered; the detail panel and
    /// HeroEquipment are refreshed afterwards.
    /// </summary>
    public void UpdateItem()
    {
        List<Transform> invenItem = _gdInventory.GetChildList();
        for (int i = 0; i < invenItem.Count; i++)
        {
            ItemSlot child = invenItem[i].GetComponent<ItemSlot>();
            ItemInfo invenInfo = child.GetItemInfo();
            if (invenInfo == null)
            {
                continue;
            }

            int serverId = TeamMgmt.Inst.SelectedItemServerId;
            if (serverId != invenInfo.iServerId)
            {
                continue;
            }

            ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(serverId);
            child.SetSlotItem(itemInfo);
            child.SetSelected(true);

            TeamMgmt.Inst.SelectedItem = child;
            break;
        }

        SetEquipInfo();
        TeamMgmt.Inst.HeroEquipment.UpdateUI();
    }

    /// <summary>
    /// Returns false only for the seven table ids listed; every other table id counts as sellable.
    /// </summary>
    bool CheckSellingPossible(int itemTableId)
    {
        bool bPossibility = true;
        switch (itemTableId)
        {
            case 11500752://검사 시작무기
            case 12500751://마법사 시작무기
            case 13500755://도적 시작무기
            case 14500757://궁수 시작무기
            case 21500754://여검사 시작무기
            case 22500753://여마법사 시작무기
            case 23500756://여도적 시작무기
                bPossibility = false;
                break;

            default:
                break;
        }

        return bPossibility;
    }
}
