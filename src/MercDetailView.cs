/*
 * Shows and edits one mercenary's details in the mercenary management screen: level and
 * experience, grade stars, skills, stats, equipment, enchant materials, evolution stones, team
 * buff text and battle point. The stack callbacks from the root panel drive its lifetime:
 * onAddStack clears the current mercenary, SetMercData stores one and triggers _UpdateUI, and
 * onTopRegistered redraws whenever the panel returns to the top. Equipping, joining or leaving the
 * story team and selling each send a network request. Each response callback updates the InfoMgr
 * caches, then redraws the panel or moves to another screen. _mMercData and _eParts carry the
 * selected mercenary and equipment part from the tap to the response handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;
using KSPlugins;

/// <summary>
/// A child panel of UIRootMercManagePanel's stack. mRoot, obj and trf come from the base class and
/// are used for model registration, the front camera and reparenting.
/// </summary>
public class MercDetailView : UIRootMercManagePanel.MercManageChildPanel
{
    #region ### UI Object ###
    /// <summary>
    /// Root of the front-facing widgets. onAddStack registers it with the root's front camera, and
    /// onPopStack moves it back under this panel's transform.
    /// </summary>
    private GameObject _gFrontUI = null;

    //general status
    private UILabel _lbLevel = null;
    private UISlider _slExpBar = null;
    private UILabel _lbExpValue = null;
    private UIGrid _gdSkillList = null;

    /// <summary>
    /// Three skill slots, all created in onCreate under the same skill grid. SetSkillSlots
    /// recreates any of them that is null before filling it.
    /// </summary>
    private SkillSlot _pAutoActiveSkill = null;
    private SkillSlot _pUserActiveSkill = null;
    private SkillSlot _pPassiveSkill = null;

    [SerializeField]
    private MercenaryInfo _mMercData;
    /// <summary>
    /// Six stat labels. SetStatus fills them in this order: HP, physical attack, magic attack,
    /// dodge, physical defence, magic defence.
    /// </summary>
    private UILabel _lbStatus01 = null;
    private UILabel _lbStatus02 = null;
    private UILabel _lbStatus03 = null;
    private UILabel _lbStatus04 = null;
    private UILabel _lbStatus05 = null;
    private UILabel _lbStatus06 = null;

    /// <summary>
    /// Enchant material slots. Slot 1 shows the grow table row's base item, and slots 2 to 4 show
    /// its three needed items.
    /// </summary>
    private ItemSlot _pMaterialSlot1 = null; 
    private ItemSlot _pMaterialSlot2 = null;
    private ItemSlot _pMaterialSlot3 = null;
    private ItemSlot _pMaterialSlot4 = null;
    private UILabel _lbEvolutionLv = null;

    /// <summary>
    /// Star objects for odd grades (five) and for even grades (four). Only the group that matches
    /// the grade's parity is active.
    /// </summary>
    private GameObject[] _arrOddGradeStars = new GameObject[5];
    private GameObject[] _arrEvenGradeStars = new GameObject[4];
    private GameObject _goOddGrade = null;
    private GameObject _goEvenGrade = null;
    /// <summary>
    /// Slot and count label for the evolution stone that the mercenary table names for this
    /// mercenary.
    /// </summary>
    private ItemSlot _pMahonSlot = null;
    private UILabel _lbMahonCnt = null;
    
    private UISkillTooltip _mTooltip = null;
    private GameObject _btJoinTeam = null;
    private GameObject _btReleaseTeam = null;
    /// <summary>
    /// Maps each equipment part to the pivot its icon is built under. Only pivots found during
    /// initUIComponents are added, and _UpdateSlot visits only those.
    /// </summary>
    private Dictionary<ItemParts, Transform> dicEquipIconPivot = null;

    private MercDetailInvenView _pItemInven = null;
    private UILabel _lbMercName = null;
    private MercEquipInfoView _mEquipInfoView = null;

    private GameObject _goModel = null;
    /// <summary>
    /// Equipment part of the pending equip action. It is set by a slot tap or by EquipItem, sent as
    /// an int in the equip request, and switched on when the response arrives. Invalid means no
    /// part is chosen.
    /// </summary>
    private PartsNew _eParts;
    private UILabel _lbSuppoterSkill = null;
    private UISprite _spDimEvolution = null;
    private UISprite _spDimEnchant = null;
    private UISprite _spDimExpPotion = null;

    /// <summary>
    /// The "enter team" popup and its two mercenary slots, one for each story team slot.
    /// </summary>
    private GameObject _goEnterTeamPopup;
    private Transform _tfFirstSlotPivot;
    private Transform _tfSecondSlotPivot;
    private ItemSlot _pFirstSlot;
    private ItemSlot _pSecondSlot;
    private ChangeMercInfo _pChangedMercInfo;

	private UILabel _lbBattlePoint = null;
    #endregion

    /// <summary>
    /// Team index, slot index and mercenary server id of the most recent team-slot request, as
    /// written by RequestEnterTeamSlot.
    /// </summary>
    private struct ChangeMercInfo
    {
        public int teamIndex;
        public int mercSlotIndex;
        public int mercServerId;
    }

    /// <summary>
    /// Runs once when the panel is built. initUIComponents must run before the skill slots are
    /// created, because it looks up _gdSkillList, which they are parented to.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();
        _gFrontUI = ObjectUtils.GetChild(obj, "FrontUI").gameObject;
        initUIComponents();
        _lbSuppoterSkill = Utils.GetGameObject(obj, "FrontUI/AnchorLeft/lbSuppoterSkill").GetComponent<UILabel>();
        // The three skill slots are added to the grid in this order. The grid's Reposition in
        // SetSkillSlots lays them out.
        _pAutoActiveSkill = SkillSlot.GetObject(_gdSkillList.transform);
        _pUserActiveSkill = SkillSlot.GetObject(_gdSkillList.transform);
        _pPassiveSkill = SkillSlot.GetObject(_gdSkillList.transform);
        _spDimEvolution = Utils.GetGameObject(obj, "FrontUI/AnchorLeft/Summary/btn_evolve/spDim").GetComponent<UISprite>();
        _spDimEnchant = Utils.GetGameObject(obj, "FrontUI/AnchorLeft/Summary/btn_enchant/spDim").GetComponent<UISprite>();
        _spDimExpPotion = Utils.GetGameObject(obj, "FrontUI/AnchorRightBtm/Transcend/btnUseItem/spLock").GetComponent<UISprite>();

		_goEnterTeamPopup = Utils.GetGameObject(obj, "FrontUI/AnchorCenter/SelectEnterTeam");
		_tfFirstSlotPivot = Utils.GetGameObject(_goEnterTeamPopup, "MercSlots/FirstSlotPivot").transform;
		_tfSecondSlotPivot = Utils.GetGameObject(_goEnterTeamPopup, "MercSlots/SecondSlotPivot").transform;
		// Popup mercenary slots are built at 0.7 scale under their pivots.
		_pFirstSlot = ItemSlot.GetObject(_tfFirstSlotPivot, 0.7f);
		_pSecondSlot = ItemSlot.GetObject(_tfSecondSlotPivot, 0.7f);

		// onClickEventEnterTeamPopup switches on these object names, so they must match its case
		// labels.
		_pFirstSlot.name = "FirstSlot";
		_pSecondSlot.name = "SecondSlot";

		UIEventListener.Get(_pFirstSlot.gameObject).onClick = onClickEventEnterTeamPopup;
		UIEventListener.Get(_pSecondSlot.gameObject).onClick = onClickEventEnterTeamPopup;

		GameObject goButton = Utils.GetGameObject(_goEnterTeamPopup, "btnClose");
		// The close button goes through the same handler and is matched by its name "btnClose".
		UIEventListener.Get(goButton).onClick = onClickEventEnterTeamPopup;

        goButton = Utils.GetGameObject(obj, "ModelArea");
        // Dragging over the model area rotates the registered 3D model through _CbOnDrag.
        UIEventListener.Get(goButton).onDrag = _CbOnDrag;

		_lbBattlePoint = Utils.GetGameObject(obj, "FrontUI/BattlePoint/lbValue").GetComponent<UILabel>();
    }

    //virtual UINew_Base
    public override void hide()
    {
        base.hide();
    }

    //virtual MercPanelView
    public override void show(UIRootMercManagePanel root)
    {
        base.show(root);
    }

    //virtual MercUIStack
    public override void onAddStack(UIRootMercManagePanel.MercUIStack topPanel)
    {
        // Each push onto the stack starts with no mercenary and no selected part and with the sub
        // views closed, so the caller must call SetMercData after the panel is added.
        base.onAddStack(topPanel);
        mRoot.registerFrontCamera(_gFrontUI);

        closeAllSubView();
        _mMercData = null;
        _eParts = PartsNew.Invalid;
    }

    //virtual 
    public override void onTopRegistered(UIRootMercManagePanel.MercUIStack topPanel)
    {
        base.onTopRegistered(topPanel);
        // When the panel comes back to the top, for example after closing the evolve or enchant
        // view, a mercenary that is still set is reloaded and fully redrawn.
        if (_mMercData != null)
        {
            SetMercData(_mMercData);
        }

        // The team popup is always closed when the panel becomes the top panel again.
        ObjectUtils.SetActive(_goEnterTeamPopup, false);
    }

    //virtual MercUIStack
    public override void onTopReleased(UIRootMercManagePanel.MercUIStack topPanel)
    {
        base.onTopReleased(topPanel);

        // Leaving the top destroys any open skill tooltip and clears the root's model, so the
        // model has to be registered again by _UpdateUI.
        if (_mTooltip != null)
        {
            UnityEngine.Object.Destroy(_mTooltip.obj);
            _mTooltip = null;
        }

        mRoot.ClearModel();
    }

    //virtual MercUIStack
    public override void onPopStack(UIRootMercManagePanel.MercUIStack topPanel)
    {
        base.onPopStack(topPanel);
        // Returns the front UI to this panel's transform at the local origin and blanks the name
        // label.
        _gFrontUI.transform.parent = trf;
        _gFrontUI.transform.localPosition = Vector3.zero;
        _lbMercName.text = null;
    }

    /// <summary>
    /// Returns true only when it closed an open tooltip, which consumes the back press. Otherwise
    /// it returns false and the caller handles back.
    /// </summary>
    public override bool onBackPressed()
    {
        if(null != _mTooltip)
        {
            UnityEngine.Object.Destroy(_mTooltip.obj);
            _mTooltip = null;

            return true;
        }

        return false;
    }

    //public method
    public void SetMercData(MercenaryInfo data)
    {
        // Stores the mercenary and redraws everything from it. _UpdateUI immediately reloads it
        // from InfoMgr by server id.
        _mMercData = data;
        _UpdateUI();
    }

    /// <summary>
    /// Equips an item chosen outside the equipment slots. The item is looked up by server id, then
    /// the inventory list and the pick handler are used just as a slot tap would use them.
    /// </summary>
    public void EquipItem(long itemSvrId)
    {
        ItemInfo item = InfoMgr.PTR.GetItemInfoFromServerId(itemSvrId);
        // From the inventory no slot was tapped: the item's own part (ItemParts and PartsNew share the
        // values) is the slot, and its list opens as a tap on an empty slot opens it, for the pick to close.
        _eParts = (PartsNew)ItemTblMgr.PTR.Find(item.iTableID).iParts;
        _pItemInven.showList(_mMercData, (ItemParts)_eParts, _cbOnClickItem);
        _cbOnClickItem(item);
    }

    #region ### UI Update Fuctions ###
    /// <summary>
    /// Full redraw. It reloads the mercenary from InfoMgr, registers its model with the root, then
    /// fills the name, level, experience, enchant level, grade, skills, stats, material slots,
    /// evolution stones, team buff and battle point. The name is coloured by the table grade.
    /// </summary>
    private void _UpdateUI()
    {
        //갱신된 정보를 가져온다
        _mMercData = InfoMgr.PTR.GetMercenaryInfo(_mMercData.iServerId);

        // Keeps the returned model object so that _CbOnDrag can rotate it.
        _goModel = mRoot.registerModel(_mMercData.iServerId);

        string name = null;
        MercenaryTbl tblData = MercenaryTblMgr.PTR.Find(_mMercData.iTableId);
        StringMgr.PTR.GetMonsterStr(tblData.i_id, 0, out name);
        _lbMercName.text = name;
        _lbMercName.color = Const.GetGradeColor(tblData.iinfo_grade);

        //Status
        _lbLevel.text = string.Format("Lv {0:0}", _mMercData.iLv);
        // At the table's max level the bar is emptied and shown as "MAX". Otherwise the bar shows
        // progress toward the next level.
        if(tblData.iMaxLevel == _mMercData.iLv)
        {
            _slExpBar.value = 0.0f;
            _lbExpValue.text = "MAX";
        }
        else
        {
            int grade = tblData.iinfo_grade;
            int checkGradeLv = _mMercData.iLv + 1;
            // The required experience comes from the table row for the mercenary's grade and the
            // next level. For example, 150 experience toward a need of 600 gives a bar of 0.25 and
            // the text "150/600".
            int maxExpCond = ExpMercenaryTblMgr.PTR.GetMaxExpValue(grade, checkGradeLv);
            // If no positive requirement is found, the method returns here, and the enchant label
            // and everything after it are not refreshed by this call.
            if(maxExpCond <= 0)
            {
                return;
            }

            int desExpValue = _mMercData.iExp;
            _slExpBar.value = (float)desExpValue / (float)maxExpCond;
            _lbExpValue.text = string.Format("{0:0}/{1:0}", _mMercData.iExp, maxExpCond);
        }

        // The enchant level is shown with a leading plus, for example an enchant level of 3 reads
        // "+3".
        string strLvValue = string.Format("+" + _mMercData.iEnchantLv.ToString());
        _lbEvolutionLv.text = strLvValue;

        //skill slots
        SetGrade();
        // SetStatus must run before SetBattlePoint at the end, because it calls CalculateStats and
        // SetBattlePoint reads the same pStats.
        SetSkillSlots(_mMercData);
        SetStatus(_mMercData);
        _UpdateEnchantState();
        _UpdateEvolveState();
        _UpdateSlot();
        SetEnchantMaterialSlot();
        SetCheckMahonCount();
        SetTeamBuffLabel();

        int maxLv = tblData.iMaxLevel;
        int currentLv = _mMercData.iLv;
        // The experience potion button is covered by its lock sprite once the mercenary is at or
        // above the table's max level.
        if (maxLv <= currentLv)
        {
            ObjectUtils.SetActive(_spDimExpPotion, true);
        }
        else
        {
            ObjectUtils.SetActive(_spDimExpPotion, false);
        }
		SetBattlePoint(_mMercData);
    }

    /// <summary>
    /// Fills the three skill slots from the mercenary's skill ids. A skill id of 0 hides the slot.
    /// The passive slot is cleared instead of hidden. Active skills use their stored levels, and
    /// the passive always shows level 1.
    /// </summary>
    private void SetSkillSlots(MercenaryInfo pMercInfo)
    {
        // Also stores the mercenary, because this method is passed to the fusion popup as its
        // callback and can run outside _UpdateUI.
        _mMercData = pMercInfo;
        if (_pAutoActiveSkill == null)
        {
            _pAutoActiveSkill = SkillSlot.GetObject(_gdSkillList.transform);
        }

        if (_mMercData.iSkillUserActive == 0)
        {
            ObjectUtils.SetActive(_pAutoActiveSkill.gameObject, false);
        }
        else
        {
            ObjectUtils.SetActive(_pAutoActiveSkill.gameObject, true);
            _pAutoActiveSkill.SetSkillSlotSet(pMercInfo.iSkillUserActive,
                                              pMercInfo.iSkillUserActiveLv, false);
            _pAutoActiveSkill.SetOption(SkillSlot.SlotOption.EquipSkill, SkillSlot.eSKILL_TYPE.MERCENARY);
        }


        if (_pUserActiveSkill == null)
        {
            _pUserActiveSkill = SkillSlot.GetObject(_gdSkillList.transform);
        }

        if (_mMercData.iSkillAutoActive == 0)
        {
            ObjectUtils.SetActive(_pUserActiveSkill.gameObject, false);
        }
        else
        {
            ObjectUtils.SetActive(_pUserActiveSkill.gameObject, true);
            _pUserActiveSkill.SetSkillSlotSet(pMercInfo.iSkillAutoActive, 
                                              pMercInfo.iSkillAutoActiveLv, false);
            _pUserActiveSkill.SetOption(SkillSlot.SlotOption.EquipSkill, SkillSlot.eSKILL_TYPE.MERCENARY);
        }


        if (_pPassiveSkill == null)
        {
            _pPassiveSkill = SkillSlot.GetObject(_gdSkillList.transform);
        }

        if (_mMercData.iPassiveSkill1Id == 0)
        {
            _pPassiveSkill.Clear();
        }
        else
        {
            ObjectUtils.SetActive(_pPassiveSkill.gameObject, true);
            _pPassiveSkill.SetSkillSlotSet(pMercInfo.iPassiveSkill1Id,
                                           1, false);
            _pPassiveSkill.SetOption(SkillSlot.SlotOption.EquipSkill, SkillSlot.eSKILL_TYPE.MERCENARY);
        }

        // Re-lays out the grid after slots have been shown or hidden.
        _gdSkillList.Reposition();
    }

    /// <summary>
    /// Recomputes the mercenary's stats and writes the max values into the six labels. Dodge is a
    /// float rounded by "{0:0}", so 12.6 shows as "13".
    /// </summary>
    private void SetStatus(MercenaryInfo pMercInfo)
    {
        pMercInfo.CalculateStats();
        Stats MercenaryStatus = pMercInfo.pStats;
        string strValue = string.Format("{0}", MercenaryStatus.pMax.iHp);
        _lbStatus01.text = strValue; 

        strValue = string.Format("{0}", MercenaryStatus.pMax.iPatk);
        _lbStatus02.text = strValue;

        strValue = string.Format("{0}", MercenaryStatus.pMax.iMatk);
        _lbStatus03.text = strValue;

        strValue = string.Format("{0:0}", MercenaryStatus.pMax.fDodge);
        _lbStatus04.text = strValue;

        strValue = string.Format("{0}", MercenaryStatus.pMax.iPdef);
        _lbStatus05.text = strValue;

        strValue = string.Format("{0}", MercenaryStatus.pMax.iMdef);
        _lbStatus06.text = strValue;
    }

    /// <summary>
    /// Shows grade stars. Odd grades use the five-star group and even grades the four-star group,
    /// with stars switched on from the centre outward.
    /// </summary>
    private void SetGrade()
    {
        if (_mMercData == null)
        {
            return;
        }
        // Nothing changes if there is no mercenary or no table row.
        MercenaryTbl data = MercenaryTblMgr.PTR.Find(_mMercData.iTableId);
        if (data == null)
        {
            return;
        }

        //grd_type(1:일반 등급, 2:고 등급) / Mathf.abs(1,2) 
        int grdType = Mathf.Abs(data.iinfo_grade % Mathf.Abs(2));
        //진화등급별 별이미지 갯수 적합하게 수정 2014에 02.18
        if (grdType != 0) //홀수형
        {
            // The parity check takes grade % 2: grade 3 gives 1, so the odd group is used and
            // stars 2 to 4 are lit. Grade 4 gives 0, so all four even stars are lit. Grades other
            // than 1 to 5 leave the stars as they were.
            ObjectUtils.SetActive(_goOddGrade, true);
            ObjectUtils.SetActive(_goEvenGrade, false);
            switch (data.iinfo_grade)
            {
                case 1:
                    ObjectUtils.SetActive(_arrOddGradeStars[0], false);
                    ObjectUtils.SetActive(_arrOddGradeStars[1], false);
                    ObjectUtils.SetActive(_arrOddGradeStars[2], true);
                    ObjectUtils.SetActive(_arrOddGradeStars[3], false);
                    ObjectUtils.SetActive(_arrOddGradeStars[4], false);
                    break;
                case 3:
                    ObjectUtils.SetActive(_arrOddGradeStars[0], false);
                    ObjectUtils.SetActive(_arrOddGradeStars[1], true);
                    ObjectUtils.SetActive(_arrOddGradeStars[2], true);
                    ObjectUtils.SetActive(_arrOddGradeStars[3], true);
                    ObjectUtils.SetActive(_arrOddGradeStars[4], false);
                    break;
                case 5:
                    ObjectUtils.SetActive(_arrOddGradeStars[0], true);
                    ObjectUtils.SetActive(_arrOddGradeStars[1], true);
                    ObjectUtils.SetActive(_arrOddGradeStars[2], true);
                    ObjectUtils.SetActive(_arrOddGradeStars[3], true);
                    ObjectUtils.SetActive(_arrOddGradeStars[4], true);
                    break;
            }
        }
        else
        {
            ObjectUtils.SetActive(_goOddGrade, false);
            ObjectUtils.SetActive(_goEvenGrade, true);
            switch (data.iinfo_grade)
            {    
                case 2:
                    ObjectUtils.SetActive(_arrEvenGradeStars[0], false);
                    ObjectUtils.SetActive(_arrEvenGradeStars[1], true);
                    ObjectUtils.SetActive(_arrEvenGradeStars[2], true);
                    ObjectUtils.SetActive(_arrEvenGradeStars[3], false);
                    break;
                case 4:
                    ObjectUtils.SetActive(_arrEvenGradeStars[0], true);
                    ObjectUtils.SetActive(_arrEvenGradeStars[1], true);
                    ObjectUtils.SetActive(_arrEvenGradeStars[2], true);
                    ObjectUtils.SetActive(_arrEvenGradeStars[3], true);
                    break;
            }
        }
    }

    /// <summary>
    /// Fills the four enchant material slots with owned and required counts. Once the enchant level
    /// reaches the table's iMaxEnchant, the enchant button is dimmed and every slot shows the ban
    /// icon.
    /// </summary>
    private void SetEnchantMaterialSlot()
    {        
        if (_mMercData == null)
        {
            return;
        }

        MercenaryTbl pMercTblData = MercenaryTblMgr.PTR.Find(_mMercData.iTableId);

        if (pMercTblData == null)
        {
            return;
        }

        if (_mMercData.iEnchantLv >= pMercTblData.iMaxEnchant)
        {
            ObjectUtils.SetActive(_spDimEnchant, true);
            _pMaterialSlot1.SetOnlyIcon(ItemSlot.eSlotType.BAN, 0.5f);
            _pMaterialSlot2.SetOnlyIcon(ItemSlot.eSlotType.BAN, 0.5f);
            _pMaterialSlot3.SetOnlyIcon(ItemSlot.eSlotType.BAN, 0.5f);
            _pMaterialSlot4.SetOnlyIcon(ItemSlot.eSlotType.BAN, 0.5f);
        }
        else
        {
            // The grow row is found by adding the enchant level to the base grow table id. For
            // example, base id 2000 at enchant level 3 reads row 2003.
            int growTid = pMercTblData.iinfo_grow_table_id + _mMercData.iEnchantLv;
            
            MercenaryGrowTbl pMercGrowTbl = MercenaryGrowTblMgr.PTR.Find(growTid);

            // A missing grow row leaves the slots and the dim sprite as they were.
            if (pMercGrowTbl == null)
            {
                return;
            }

            int itemCnt1 = 0;
            int itemCnt2 = 0;
            int itemCnt3 = 0;
            int itemCnt4 = 0;

            // An item the player does not hold has no ItemInfo, so its owned count stays 0.
            ItemInfo pItemInfo = InfoMgr.PTR.GetItemInfoFromItemId(pMercGrowTbl.iitem_base_id);
            if (pItemInfo != null)
            {
                itemCnt1 = pItemInfo.iCount;
            }

            pItemInfo = InfoMgr.PTR.GetItemInfoFromItemId(pMercGrowTbl.iitem_need_id_1);
            if (pItemInfo != null)
            {
                itemCnt2 = pItemInfo.iCount;
            }

            pItemInfo = InfoMgr.PTR.GetItemInfoFromItemId(pMercGrowTbl.iitem_need_id_2);
            if (pItemInfo != null)
            {
                itemCnt3 = pItemInfo.iCount;
            }

            pItemInfo = InfoMgr.PTR.GetItemInfoFromItemId(pMercGrowTbl.iitem_need_id_3);
            if (pItemInfo != null)
            {
                itemCnt4 = pItemInfo.iCount;
            }

            _pMaterialSlot1.SetSlotMaterial(pMercGrowTbl.iitem_base_id,
                                            itemCnt1,
                                            pMercGrowTbl.iitem_base_amount);

            _pMaterialSlot2.SetSlotMaterial(pMercGrowTbl.iitem_need_id_1,
                                            itemCnt2,
                                            pMercGrowTbl.iitem_need_amount_1); ;

            _pMaterialSlot3.SetSlotMaterial(pMercGrowTbl.iitem_need_id_2,
                                            itemCnt3,
                                            pMercGrowTbl.iitem_need_amount_2);

            _pMaterialSlot4.SetSlotMaterial(pMercGrowTbl.iitem_need_id_3,
                                            itemCnt4,
                                            pMercGrowTbl.iitem_need_amount_3);
            // The enchant button is undimmed only after all four slots are filled.
            ObjectUtils.SetActive(_spDimEnchant, false);
        }
    }

    /// <summary>
    /// Shows the evolution stone icon and "owned/needed" counts. At grade 5 or above it shows "MAX"
    /// and dims the evolve button. When the player is short, the owned count is wrapped in NGUI
    /// colour tags and shown in red.
    /// </summary>
    private void SetCheckMahonCount()
    {
        MercenaryTbl pMercTblData = MercenaryTblMgr.PTR.Find(_mMercData.iTableId);
        if (pMercTblData == null)
        {
            return;
        }

        //Set Evolution Stone Icon
        _pMahonSlot.SetSlotItem(pMercTblData.iEvoStoneId);

        // The needed count comes from the mercenary table, and the owned count is looked up by the
        // stone's item id.
        int needMahonCount = pMercTblData.iinfo_need_mahon;

        int haveMahonCount = TempUtils.GetItemCnt(pMercTblData.iEvoStoneId);

        if (pMercTblData.iinfo_grade >= 5)
        {
            _lbMahonCnt.text = string.Format("MAX");
            _spDimEvolution.gameObject.SetActive(true);
        }
        else if (haveMahonCount < needMahonCount)
        {
            _lbMahonCnt.text = string.Format("[ff0000]{0:0}[-]/{1:0}", haveMahonCount, needMahonCount);
            // When the player is short, the evolve button stays undimmed. Only the max-grade case
            // dims it.
            _spDimEvolution.gameObject.SetActive(false);
        }
        else
        {
            _lbMahonCnt.text = string.Format("{0:0}/{1:0}", haveMahonCount, needMahonCount);
            _spDimEvolution.gameObject.SetActive(false);
        }

        //장비 정보 팝업창에 선택된 아이템을 리드로우 해준다.
        if (_mEquipInfoView != null && _mEquipInfoView.isActive)
        {
            _mEquipInfoView.Redraw();
        }
    }

    /// <summary>
    /// Rebuilds the equipment icons. Each known pivot is emptied, then gets a 0.5-scale icon for
    /// the item whose server id is stored in the mercenary's equipment for that part.
    /// </summary>
    private void _UpdateSlot()
    {
        foreach (var data in dicEquipIconPivot)
        {
            int ServerId = 0;
            int TableId = 0;

            switch (data.Key)
            {
                case ItemParts.HELMET:
                    ServerId = _mMercData.pEquip.iHelm;
                    TableId = _mMercData.pEquip.iHelmTblId;
                    break;

                case ItemParts.ARMOR:
                    ServerId = _mMercData.pEquip.iArmor;
                    TableId = _mMercData.pEquip.iArmorTblId;
                    break;

                case ItemParts.WEAPON:
                    ServerId = _mMercData.pEquip.iWeaponR;
                    TableId = _mMercData.pEquip.iWeaponrTblId;
                    break;

                case ItemParts.SHIELD:
                    ServerId = _mMercData.pEquip.iWeaponL;
                    TableId = _mMercData.pEquip.iWeaponlTblId;
                    break;
                default:
                    break;
            }

            // Old icons are removed first, so an empty part ends up with no icon.
            ObjectUtils.ClearChilds(data.Value);

            // A part with both ids at 0 is treated as unequipped.
            if (ServerId == 0 && TableId == 0)
            {
                continue;
            }

			ItemSlot slot = ItemSlot.GetObject(data.Value, 0.5f);
			ItemInfo item = InfoMgr.PTR.GetItemInfoFromServerId(ServerId);
			slot.SetSlotItem(item);
			// The icon's own collider is switched off so it does not catch the tap on the slot.
			slot.collider.enabled = false;
			slot.SetDepth(10);
        }
    }

    //진화
    private void _UpdateEvolveState()
    {
        if (!_CanEvolve())
        {
            return;
        }

        MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(_mMercData.iTableId);
        int itemCnt = 0;
        if (tbl.iEvoStoneId > 0)
        {
            itemCnt = TempUtils.GetItemCnt(tbl.iEvoStoneId);
            if (itemCnt < tbl.iinfo_need_mahon)
            {
                return;
            }
        }
    }

    //초월
    private void _UpdateEnchantState()
    {
        if (!_CanEnchant(false))
        {
            return;
        }

        MercenaryTbl tblMerc = MercenaryTblMgr.PTR.Find(_mMercData.iTableId);
        MercenaryGrowTbl tblGrow = MercenaryGrowTblMgr.PTR.Find(tblMerc.iinfo_grow_table_id);
        int itemCnt = 0;
        if (tblGrow == null)
        {
            Dbg.Error(2, _mMercData.iServerId + " MonGrow Table data not founded(Tbl Id : " + _mMercData.iTableId + ")");
            return;
        }

        if (tblGrow.iitem_base_id > 0)
        {
            itemCnt = TempUtils.GetItemCnt(tblGrow.iitem_base_id);
            if (itemCnt < tblGrow.iitem_base_amount)
            {
                return;
            }
        }

        if (tblGrow.iitem_need_id_1 > 0)
        {
            itemCnt = TempUtils.GetItemCnt(tblGrow.iitem_need_id_1);
            if (itemCnt < tblGrow.iitem_need_amount_1)
            {
                return;
            }
        }

        if (tblGrow.iitem_need_id_2 > 0)
        {
            itemCnt = TempUtils.GetItemCnt(tblGrow.iitem_need_id_2);
            if (itemCnt < tblGrow.iitem_need_amount_2)
            {
                return;
            }
        }

        if (tblGrow.iitem_need_id_3 > 0)
        {
            itemCnt = TempUtils.GetItemCnt(tblGrow.iitem_need_id_3);
            if (itemCnt < tblGrow.iitem_need_amount_3)
            {
                return;
            }
        }
    }
    #endregion

    #region ### MercenaryEquipment Change ###
    /// <summary>
    /// Evolution is possible only when the mercenary table row exists and names a next id other
    /// than 0.
    /// </summary>
    bool _CanEvolve()
    {
        MercenaryTbl tblMerc = MercenaryTblMgr.PTR.Find(_mMercData.iTableId);

        if (tblMerc == null)
        {
            return false;
        }

        if (tblMerc.iinfo_next_id == 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Handles buttons in the equipment info popup. Level-up and evolution open their popups with a
    /// callback that redraws this panel. Equip opens the inventory filtered by the item's category.
    /// </summary>
    void _cbOnClickEquipPopop(int itemSvrId, string btnName)
    {
        switch (btnName)
        {
            case "btnLvUp":
                LobbyUIController.Inst.CbOpenEquipLvUp(itemSvrId, () =>
                {
                    _UpdateUI();
                });
                break;
            case "btnEvolution":
                LobbyUIController.Inst.CbOpenEquipEvolve(itemSvrId, () =>
                {
                    _UpdateUI();
                });
                break;
            case "btnEquip":
                // The category is read from the item table row found through the item's table id.
                // If no row is found, nothing opens.
                int itemTid = InfoMgr.PTR.GetItemTableIdFromServerId(itemSvrId);
                ItemTbl itemInfo = ItemTblMgr.PTR.Find(itemTid);

                if (itemInfo != null)
                {
                    closeAllSubView();
                    _pItemInven.showList(_mMercData, (ItemParts)itemInfo.iinfo_category, _cbOnClickItem);
                }
                break;
        }
    }

    /// <summary>
    /// Handles a tap on an equipment slot button. The button name picks the part, which is stored
    /// in _eParts, and its equipped item. An empty slot opens the inventory list for that part. An
    /// equipped slot opens the equipment info popup.
    /// </summary>
    void _cbOnClickEquip(GameObject btn)
    {
        Dbg.Log(2, "onClickEquip, btnName : " + btn);

        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        int itemSvrId = 0;
        ItemParts category = ItemParts.NONE;

        switch (btn.name)
        {
            case "Slot_Helm":
                // During the mercenary tutorial group, a helmet slot tap advances the tutorial.
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Merc)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                itemSvrId = _mMercData.pEquip.iHelm;
                _eParts = PartsNew.Helem;
                category = ItemParts.HELMET;
                break;

            case "Slot_Armor":
                itemSvrId = _mMercData.pEquip.iArmor;
                _eParts = PartsNew.Armor;
                category = ItemParts.ARMOR;
                break;

            case "Slot_Weapon":
                itemSvrId = _mMercData.pEquip.iWeaponR;
                _eParts = PartsNew.Weapone;
                category = ItemParts.WEAPON;
                break;

            case "Slot_Shield":
                itemSvrId = _mMercData.pEquip.iWeaponL;
                _eParts = PartsNew.Shield;
                category = ItemParts.SHIELD;
                break;
            default:
                // An unknown button clears the selected part and does nothing else.
                _eParts = PartsNew.Invalid;
                return;
        }

        if (itemSvrId == 0)
        {
            // The info popup is hidden here because the inventory list replaces it.
            _pItemInven.showList(_mMercData, category, _cbOnClickItem);
            _mEquipInfoView.hide();
        }
        else
        {
            // For an equipped slot, both sub views are closed before the info popup is shown with
            // the item.
            closeAllSubView();
            _mEquipInfoView.ShowData(itemSvrId);
        }
    }

    /// <summary>
    /// Called with the item picked from the inventory list. A null item closes the list without a
    /// request. Otherwise the equip request is sent for the part stored in _eParts, with a loading
    /// overlay shown.
    /// </summary>
    void _cbOnClickItem(ItemInfo item)
    {
        _pItemInven.hide();

        if (item == null)
        {
            return;
        }

        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Character_RequestMercenaryEquip(_mMercData.iServerId, (int)_eParts, item.iServerId, _CbEquipItem);
    }

    /// <summary>
    /// Equip response. A non-zero result shows the message for that error code. On success the
    /// packet holds the mercenary server id and then the new item's server id, which must be read
    /// in that order.
    /// </summary>
    void _CbEquipItem(int result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.show();
        Networks.Log("_CbEquipItem result : " + result);
        LobbyUIController.Inst.mLoading.hide();

        if (result != 0)
        {
            string msg = Networks.Msg.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        Nettention.Proud.Message packetMsg = new Nettention.Proud.Message(packet);
        int iMercSid;
        packetMsg.Read(out iMercSid);

        MercenaryInfo mercInfo = InfoMgr.PTR.GetMercenaryInfo(iMercSid);
        _mMercData = mercInfo;
        int currItemSvrId = 0;

        int changeItemSvrId;
        packetMsg.Read(out changeItemSvrId);
        ItemInfo item = InfoMgr.PTR.GetItemInfoFromServerId(changeItemSvrId);
        // The new item is marked as owned by this mercenary in the cached item info.
        item.lEquipHeroID = iMercSid;

        // _eParts, set before the request, decides which equipment field receives the new item.
        // The old server id is kept in currItemSvrId.
        switch (_eParts)
        {
            case PartsNew.Helem:
                currItemSvrId = _mMercData.pEquip.iHelm;
                _mMercData.pEquip.iHelm = item.iServerId;
                _mMercData.pEquip.iHelmTblId = item.iTableID;
                break;
            case PartsNew.Armor:
                currItemSvrId = _mMercData.pEquip.iArmor;
                _mMercData.pEquip.iArmor = item.iServerId;
                _mMercData.pEquip.iArmorTblId = item.iTableID;
                break;
            case PartsNew.Shield:
                currItemSvrId = _mMercData.pEquip.iWeaponL;
                _mMercData.pEquip.iWeaponL = item.iServerId;
                _mMercData.pEquip.iWeaponlTblId = item.iTableID;
                break;
            case PartsNew.Weapone:
                currItemSvrId = _mMercData.pEquip.iWeaponR;
                _mMercData.pEquip.iWeaponR = item.iServerId;
                _mMercData.pEquip.iWeaponrTblId = item.iTableID;
                break;
        }

        ItemInfo currItem = InfoMgr.PTR.GetItemInfoFromServerId(currItemSvrId);
        // The replaced item, if there was one, is marked as no longer equipped by setting its
        // owner to 0.
        if (currItem != null)
        {
            currItem.lEquipHeroID = 0;
        }

        // Equipment stats are recomputed before the redraw, so the stat labels and battle point
        // reflect the new item. Then listeners are told that power changed.
        _mMercData.UpdateEquipStats();
        _UpdateUI();

        InfoMgr.PTR.NotifyPowerUpdated();
    }

    /// <summary>
    /// Checks whether enchanting is allowed, in this order: the enchant level is below 5, the grow
    /// row for the base grow id exists, and the mercenary has reached the row's minimum level. When
    /// showMsg is true, a failed check shows its own message.
    /// </summary>
    private bool _CanEnchant(bool showMsg)
    {
        if (_mMercData.iEnchantLv >= 5)
        {
            if (showMsg)
            {
                LobbyUIController.Inst.showMsgInKey("msg_cant_enchant_lvmax", true, null);
            }
            return false;
        }

        MercenaryTbl tblMerc = MercenaryTblMgr.PTR.Find(_mMercData.iTableId);
        MercenaryGrowTbl tblGrow = MercenaryGrowTblMgr.PTR.Find(tblMerc.iinfo_grow_table_id);

        if (tblGrow == null)
        {
            if (showMsg)
            {
                LobbyUIController.Inst.showMsgInKey("msg_cant_enchant", true, null);
            }
            return false;
        }

        if (tblGrow.iinfo_limit_lv > _mMercData.iLv)
        {
            if (showMsg)
            {
                // The limit message is a format string that receives the required level.
                string cmt = Localize.Get("msg_cant_enchant_limit_lv");
                string dest = string.Format(cmt, tblGrow.iinfo_limit_lv);
                LobbyUIController.Inst.showMsg(dest, true, null);
            }
            return false;
        }

        return true;
    }

    #endregion

    #region ### Battle Team Change ###
    /// <summary>
    /// True when the id appears in the story team's mercenary list.
    /// </summary>
    private bool _IsTeamMember(int mercId)
    {
        TeamInfo info = InfoMgr.PTR.GetStoryTeamInfo();
        foreach (int id in info.lsMercenary)
        {
            if (mercId == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Removes this mercenary from the story team. It finds the slot holding its server id and
    /// requests that slot with server id 0. If the mercenary is not in the team, nothing is sent.
    /// </summary>
    void ReleaseTeamMerc()
    {
        TeamInfo pTeamInfo = InfoMgr.PTR.GetStoryTeamInfo();
        if (pTeamInfo == null)
        {
            return;
        }

        int mercSvrId = _mMercData.iServerId;
        if (mercSvrId == 0)
        {
            Debug.LogError("ReleaseMerc: Mercenary server Id is null!");
            return;
        }

        for (int i = 0; i < pTeamInfo.lsMercenary.Count; ++i)
        {
            if (mercSvrId == pTeamInfo.lsMercenary[i])
            {
                RequestEnterTeamSlot(0, i, 0);
                break;
            }
        }
    }

    /// <summary>
    /// Loads the message box prefab, fills it with the "already in team" text and parents it under
    /// the front UI. It is destroyed 0.8 seconds later.
    /// </summary>
    private void MakeWarningMessage()
    {
        GameObject goMsgBox = KSResource.AssetBundleInstantiate("Prefab/UI/Widget/MessageBox", false);
        if (goMsgBox != null)
        {
            GameObject msgBox = goMsgBox;
            msgBox.transform.localPosition = Vector3.zero;
            UILabel lbMessage = Utils.FindChildContainName(msgBox.transform, "lb_msg").GetComponent<UILabel>();
            if (lbMessage != null)
            {
                lbMessage.text = Localize.Get("msg_already_entered_team");
            }

            // Parented without identity, so the prefab keeps its local position and scale under
            // the front UI.
            _AddChild(_gFrontUI, msgBox);
            StartCoroutine(DestroyWarningMessage(msgBox));
        }
    }

    /// <summary>
    /// Waits 0.8 seconds, destroys the box, then sends a back press to the lobby controller.
    /// </summary>
    IEnumerator DestroyWarningMessage(GameObject go)
    {
        yield return new WaitForSeconds(0.8f);
        GameObject.Destroy(go);
        LobbyUIController.Inst.onBackPressed();
    }

    /// <summary>
    /// Team change response. A non-zero result shows the localized message for that error code. On
    /// success the team cache is updated, and the join or release button is shown depending on
    /// whether this mercenary now sits in story team slot 0 or 1.
    /// </summary>
    void _CbTeamChange(int Result, object objTeam)
    {
        Networks.Log("_CbTemChange result : " + Result);
        LobbyUIController.Inst.mLoading.hide();

        if (Result != 0)
        {
            string msg = Localize.Get(((eSE_TYPE)Result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        TeamInfo tmpTeamInfo = (TeamInfo)objTeam;
        InfoMgr.PTR.UpdateTeam(tmpTeamInfo);

        if (_mMercData.iServerId == InfoMgr.PTR.GetStoryTeamInfo().lsMercenary[0] || _mMercData.iServerId == InfoMgr.PTR.GetStoryTeamInfo().lsMercenary[1])
        {
            ObjectUtils.SetActive(_btJoinTeam, false);
            ObjectUtils.SetActive(_btReleaseTeam, true);
        }
        else
        {
            ObjectUtils.SetActive(_btJoinTeam, true);
            ObjectUtils.SetActive(_btReleaseTeam, false);
        }

        // The team popup is closed and both of its slots are emptied after any successful change.
        ObjectUtils.SetActive(_goEnterTeamPopup, false);

        _pFirstSlot.ClearAll();
        _pSecondSlot.ClearAll();
    }
    #endregion

    /// <summary>
    /// Parents child to parent and copies the parent's layer. Returns false, doing nothing, when
    /// either is null.
    /// </summary>
    protected bool _AddChild(GameObject parent, GameObject child, bool identity = false)
    {
        if (child != null && parent != null)
        {
            Transform ct = child.transform;
            // With identity, the child is reset to the parent's origin with unit scale and no
            // rotation.
            if (identity)
            {
                ct.parent = parent.transform;
                ct.localPosition = Vector3.zero;
                ct.localRotation = Quaternion.identity;
                ct.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                // Without identity, the child's local position and scale are saved before
                // reparenting and restored after, so the child keeps its prefab layout relative to
                // the new parent. Its rotation is reset.
                Vector3 pos = ct.localPosition;
                Vector3 scale = ct.localScale;
                ct.parent = parent.transform;
                ct.localPosition = pos;
                ct.localRotation = Quaternion.identity;
                ct.localScale = scale;
            }
            child.layer = parent.layer;

            return true;
        }
        return false;
    }
    #region NGUI> UI Object Initialize
    //UI Object Initialize
    void initUIComponents()
    {
        // Looks up every widget by its path under FrontUI and wires the click handlers. The skill
        // grid lookup here must happen before onCreate creates the skill slots.
        string strPath = "FrontUI/";
        _pItemInven = Utils.GetGameObject(gameObject, "FrontUI/AnchorRightBtm/Inventory").GetComponent<MercDetailInvenView>();

        Transform MahonSlotPivot = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/MahonSlotPivot").transform;
        // The evolution stone slot and the four material slots are built at 0.28 scale with depth
        // 10.
        _pMahonSlot = ItemSlot.GetObject(MahonSlotPivot, 0.28f);
        _pMahonSlot.SetDepth(10);
        _lbMahonCnt = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/lbMahonCnt").GetComponent<UILabel>();

        // The evolve and enchant buttons both go to onClickEvent, which switches on their names.
        GameObject goButton = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/Summary/btn_evolve");
        UIEventListener.Get(goButton).onClick = this.onClickEvent;

        goButton = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/Summary/btn_enchant");
        UIEventListener.Get(goButton).onClick = this.onClickEvent;

        string strFind = strPath + "AnchorRightBtm/lbLevel";
        _lbLevel = ObjectUtils.GetChild<UILabel>(this, strFind);

        strFind = strPath + "AnchorRightBtm/sl_expbar";
        _slExpBar = ObjectUtils.GetChild<UISlider>(this, strFind);

        _lbExpValue = Utils.GetGameObject(_slExpBar.gameObject, "lbExpValue").GetComponent<UILabel>();

        dicEquipIconPivot = new Dictionary<ItemParts, Transform>();

        //skil slot
        _gdSkillList = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/Skill").GetComponent<UIGrid>();

        //Stats Create
        _lbStatus01 = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/Status/lbStatus01").GetComponent<UILabel>();
        _lbStatus02 = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/Status/lbStatus02").GetComponent<UILabel>();
        _lbStatus03 = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/Status/lbStatus03").GetComponent<UILabel>();
        _lbStatus04 = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/Status/lbStatus04").GetComponent<UILabel>();
        _lbStatus05 = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/Status/lbStatus05").GetComponent<UILabel>();
        _lbStatus06 = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/Status/lbStatus06").GetComponent<UILabel>();

        Transform TraMaterialItemSlot1 = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/EnchantMetarialSlot/ItemSlotPivot1").transform;
        _pMaterialSlot1 = ItemSlot.GetObject(TraMaterialItemSlot1, 0.28f);

        Transform TraMaterialItemSlot2 = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/EnchantMetarialSlot/ItemSlotPivot2").transform;
        _pMaterialSlot2 = ItemSlot.GetObject(TraMaterialItemSlot2,0.28f);
        
        Transform TraMaterialItemSlot3 = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/EnchantMetarialSlot/ItemSlotPivot3").transform;
        _pMaterialSlot3 = ItemSlot.GetObject(TraMaterialItemSlot3,0.28f);

        Transform TraMaterialItemSlot4 = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/EnchantMetarialSlot/ItemSlotPivot4").transform;
        _pMaterialSlot4 = ItemSlot.GetObject(TraMaterialItemSlot4, 0.28f);

        _pMaterialSlot1.SetDepth(10);
        _pMaterialSlot2.SetDepth(10);
        _pMaterialSlot3.SetDepth(10);
        _pMaterialSlot4.SetDepth(10);

        //grade view 추가
        _lbEvolutionLv = Utils.GetGameObject(gameObject, "FrontUI/AnchorRightBtm/lbEvolutionValue").GetComponent<UILabel>();
        // The odd and even star groups each hold children named Star1 onward. The array order is
        // the star order that SetGrade relies on.
        _goOddGrade = Utils.GetGameObject(gameObject, "FrontUI/AnchorRightBtm/OddGrade");
        _goEvenGrade = Utils.GetGameObject(gameObject, "FrontUI/AnchorRightBtm/EvenGrade");
        _arrOddGradeStars[0] = Utils.GetGameObject(_goOddGrade, "Star1");
        _arrOddGradeStars[1] = Utils.GetGameObject(_goOddGrade, "Star2");
        _arrOddGradeStars[2] = Utils.GetGameObject(_goOddGrade, "Star3");
        _arrOddGradeStars[3] = Utils.GetGameObject(_goOddGrade, "Star4");
        _arrOddGradeStars[4] = Utils.GetGameObject(_goOddGrade, "Star5");
        _arrEvenGradeStars[0] = Utils.GetGameObject(_goEvenGrade, "Star1");
        _arrEvenGradeStars[1] = Utils.GetGameObject(_goEvenGrade, "Star2");
        _arrEvenGradeStars[2] = Utils.GetGameObject(_goEvenGrade, "Star3");
        _arrEvenGradeStars[3] = Utils.GetGameObject(_goEvenGrade, "Star4");

        strFind = strPath + "AnchorRightBtm/Equipments/"; 
        Transform tranEquip = ObjectUtils.GetChild(this, strFind);
        GameObject pGradeBtnGrp = Utils.GetGameObject(gameObject, "FrontUI/AnchorRightBtm/Transcend");
        // Every child of the Transcend group is sent to onClickEvent, which matches the button
        // names it knows and ignores the rest.
        foreach (Transform item in pGradeBtnGrp.transform)
        {
            UIEventListener.Get(item.gameObject).onClick = this.onClickEvent;
        }

        // Every EpicButton under Equipments gets the slot tap handler, which tells the slots apart
        // by object name.
        EpicButton[] btns = tranEquip.GetComponentsInChildren<EpicButton>();
        foreach (EpicButton btn in btns)
        {
            btn.onClick = this._cbOnClickEquip;
        }

        strFind = "Slot_Helm/IconPivot";
        // Each equipment pivot is added only if it exists, so a missing slot is skipped by
        // _UpdateSlot.
        Transform itemTran = ObjectUtils.GetChild(tranEquip, strFind);
        if (itemTran != null)
        {
            dicEquipIconPivot.Add(ItemParts.HELMET, itemTran);
        }

        strFind = "Slot_Armor/IconPivot";
        itemTran = ObjectUtils.GetChild(tranEquip, strFind);
        if (itemTran != null)
        {
            dicEquipIconPivot.Add(ItemParts.ARMOR, itemTran);
        }

        strFind = "Slot_Weapon/IconPivot";
        itemTran = ObjectUtils.GetChild(tranEquip, strFind);
        if (itemTran != null)
        {
            dicEquipIconPivot.Add(ItemParts.WEAPON, itemTran);
        }

        strFind = "Slot_Shield/IconPivot";
        itemTran = ObjectUtils.GetChild(tranEquip, strFind);
        if (itemTran != null)
        {
            dicEquipIconPivot.Add(ItemParts.SHIELD, itemTran);
        }

        //Text
        _lbMercName = ObjectUtils.GetChild<UILabel>(this, "FrontUI/AnchorRightBtm/lbName");

        // The join button is looked up as a Transform and is left null if missing. The release
        // button is looked up directly.
        strFind = strPath + "AnchorRightBtm/Transcend/btnJoiningTeam";
        Transform TfJoinTeam = ObjectUtils.GetChild(this, strFind);
        if (TfJoinTeam != null)
        {
            _btJoinTeam = TfJoinTeam.gameObject;
        }

        strFind = strPath + "AnchorRightBtm/Transcend/btnReleaseTeam";
        _btReleaseTeam = Utils.GetGameObject(gameObject, strFind);

        strFind = strPath + "AnchorRightBtm/EquipInfo";
        _mEquipInfoView = ObjectUtils.GetChild<MercEquipInfoView>(this, strFind);
        // Buttons in the equipment info popup report back through _cbOnClickEquipPopop.
        _mEquipInfoView.SetBtnEventCb(_cbOnClickEquipPopop);


        // Both sub views start hidden.
        closeAllSubView();

        GameObject goHelp = Utils.GetGameObject(gameObject, "FrontUI/AnchorLeft/Help");

        GameObject pBtnHelp = Utils.GetGameObject(goHelp, "btnHelpEvolution");
        UIEventListener.Get(pBtnHelp).onClick = OnClickHelpButton;

        pBtnHelp = Utils.GetGameObject(goHelp, "btnHelpEnchant");
        UIEventListener.Get(pBtnHelp).onClick = OnClickHelpButton;

        pBtnHelp = Utils.GetGameObject(goHelp, "btnHelpDescription");
        UIEventListener.Get(pBtnHelp).onClick = OnClickHelpButton;
    }

    /// <summary>
    /// Hides the inventory list and the equipment info popup together.
    /// </summary>
    void closeAllSubView()
    {
        ObjectUtils.SetActive(_pItemInven, false);
        ObjectUtils.SetActive(_mEquipInfoView, false);
    }

    //GameObject.onClickEvent
    override public void onClickEvent(GameObject btn)
    {
        // Dispatches the panel's buttons by object name. Evolve and enchant first advance the
        // mercenary tutorial if it is active, then push their view onto the root stack with the
        // mercenary when the check passes.
        switch (btn.name)
        {
            case "btn_evolve":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Merc)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                // If evolution is not possible, a max-level alert is shown instead.
                if (_CanEvolve())
                {
                    MercEvolveView pChildView = mRoot.setUI<MercEvolveView>(
                        UIRootMercManagePanel.MercUIStack.Evolve, StackOption.AddTo);
                    pChildView.setData(_mMercData);
                }
                else
                {
                    LobbyUIController.Inst.showMsgInKey("alert_cant_evolution_maxlv", true, null);
                }
                break;
            case "btn_race_type":
                break;
            case "btn_enchant":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Merc)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                // _CanEnchant(true) shows its own reason when it fails, so there is no else branch
                // here.
                if (_CanEnchant(true))
                {
                    MercEnchantView pChildView = mRoot.setUI<MercEnchantView>(
                        UIRootMercManagePanel.MercUIStack.Enchant, StackOption.AddTo);
                    pChildView.setMercData(_mMercData);
                }
                break;

            case "btnJoiningTeam":
                ShowEnterTeam();
                break;
            case "btnReleaseTeam":
                ReleaseTeamMerc();
                break;
            case "btnUseItem":
                // The experience potion popup gets _UpdateUI as its callback, so the panel redraws
                // after a potion is used.
                LobbyUIController.Inst.CbOpenUseExpPotionPopup(_mMercData, PotionType.ExpSmall, _UpdateUI);
                break;
            case "btnFusion":
                // Only the skill slots are refreshed through the fusion popup's callback.
                LobbyUIController.Inst.ShowMercenaryFusionPopup(_mMercData, SetSkillSlots);
                break;
            case "btnSell":
                // The sale popup gets RequestMercenarySell as its callback, so the sale is sent
                // from there.
                LobbyUIController.Inst.ShowMercSalesWithSlotPopup(_mMercData, RequestMercenarySell);
                break;
        }
    }
    #endregion
    
    #region TouchEvent
    /// <summary>
    /// Rotates the model about its Y axis by the negative horizontal drag. A 10-unit drag to the
    /// right turns it by -10 degrees. It does nothing while no model is registered.
    /// </summary>
    void _CbOnDrag(GameObject btn, Vector2 delta)
    {
        if (null == _goModel)
            return;

        _goModel.transform.Rotate(0, -delta.x, 0);
    }
    #endregion

    /// <summary>
    /// Builds the team buff text from the skill named by the mercenary table's team buff id.
    /// </summary>
    void SetTeamBuffLabel()
    {
        MercenaryTbl pMercTbl = MercenaryTblMgr.PTR.Find(_mMercData.iTableId);
        if (pMercTbl == null)
        {
            return;
        }

        SkillTbl pSkillTbl = SkillTblMgr.PTR.Find(pMercTbl.iskill_teambuff);
        if (pSkillTbl == null)
        {
            return;
        }

        string strHeroStatus = string.Empty;
        float fHeroIncreaseValue = 0f;
        string strMercStatus = string.Empty;
        float fMercIncreaseValue = 0f;

        // For the hero, only the first non-zero stat is used, in the order HP, physical attack,
        // physical defence, magic attack, magic defence, dodge, critical rate, critical damage.
        // For example, HP 0 and physical attack 5 gives physical attack with 5.
        if (pSkillTbl.fh_status_hp != 0) { strHeroStatus = Localize.Get("txt_health_point"); fHeroIncreaseValue = pSkillTbl.fh_status_hp; }
        else if (pSkillTbl.fh_status_attack_physical != 0) { strHeroStatus = Localize.Get("txt_physical_attack"); fHeroIncreaseValue = pSkillTbl.fh_status_attack_physical; }
        else if (pSkillTbl.fh_status_defense_physical != 0) { strHeroStatus = Localize.Get("txt_physical_defence"); fHeroIncreaseValue = pSkillTbl.fh_status_defense_physical; }
        else if (pSkillTbl.fh_status_attack_magic != 0) { strHeroStatus = Localize.Get("txt_magic_attack"); fHeroIncreaseValue = pSkillTbl.fh_status_attack_magic; }
        else if (pSkillTbl.fh_status_defense_magic != 0) { strHeroStatus = Localize.Get("txt_magic_defence"); fHeroIncreaseValue = pSkillTbl.fh_status_defense_magic; }
        else if (pSkillTbl.fh_status_dodge != 0) { strHeroStatus = Localize.Get("txt_dodge_rate"); fHeroIncreaseValue = pSkillTbl.fh_status_dodge; }
        else if (pSkillTbl.fh_status_critical_rate != 0) { strHeroStatus = Localize.Get("txt_critical_rate"); fHeroIncreaseValue = pSkillTbl.fh_status_critical_rate; }
        else if (pSkillTbl.fh_status_critical_damage != 0) { strHeroStatus = Localize.Get("txt_critical_damage"); fHeroIncreaseValue = pSkillTbl.fh_status_critical_damage; }

        // The mercenary side picks its stat by the same ordered checks on the fm fields.
        if (pSkillTbl.fm_status_hp != 0) { strMercStatus = Localize.Get("txt_health_point"); fMercIncreaseValue = pSkillTbl.fm_status_hp; }
        else if (pSkillTbl.fm_status_attack_physical != 0) { strMercStatus = Localize.Get("txt_physical_attack"); fMercIncreaseValue = pSkillTbl.fm_status_attack_physical; }
        else if (pSkillTbl.fm_status_defense_physical != 0) { strMercStatus = Localize.Get("txt_physical_defence"); fMercIncreaseValue = pSkillTbl.fm_status_defense_physical; }
        else if (pSkillTbl.fm_status_attack_magic != 0) { strMercStatus = Localize.Get("txt_magic_attack"); fMercIncreaseValue = pSkillTbl.fm_status_attack_magic; }
        else if (pSkillTbl.fm_status_defense_magic != 0) { strMercStatus = Localize.Get("txt_magic_defence"); fMercIncreaseValue = pSkillTbl.fm_status_defense_magic; }
        else if (pSkillTbl.fm_status_dodge != 0) { strMercStatus = Localize.Get("txt_dodge_rate"); fMercIncreaseValue = pSkillTbl.fm_status_dodge; }
        else if (pSkillTbl.fm_status_critical_rate != 0) { strMercStatus = Localize.Get("txt_critical_rate"); fMercIncreaseValue = pSkillTbl.fm_status_critical_rate; }
        else if (pSkillTbl.fm_status_critical_damage != 0) { strMercStatus = Localize.Get("txt_critical_damage"); fMercIncreaseValue = pSkillTbl.fm_status_critical_damage; }

        string strText = string.Empty;

        string strHero = Localize.Get("txt_hero");
        string strMerc = Localize.Get("txt_mercenary");
        string strIncrease = Localize.Get("txt_increase");

        // Hero text takes priority, and the mercenary text is used only when no hero value is set.
        // With neither, the label becomes empty. The value is printed followed by a percent sign
        // inside NGUI colour tags.
        if (strHeroStatus != null && fHeroIncreaseValue != 0)
        {
            strText = string.Format("[B9C4D3]{0} {1} {2}[-] [3CD717]{3}%[-] ", strHero, strHeroStatus, strIncrease, fHeroIncreaseValue);
        }
        else if (strMercStatus != null && fMercIncreaseValue != 0)
        {
            strText = string.Format("[B9C4D3]{0} {1} {2}[-] [3CD717]{3}%[-] ", strMerc, strMercStatus, strIncrease, fMercIncreaseValue);
        }

        _lbSuppoterSkill.text = string.Format(strText);
    }
    #region EnterTeam - Pupup
    /// <summary>
    /// Opens the team popup and fills its slots from the current team.
    /// </summary>
    private void ShowEnterTeam()
    {
        ObjectUtils.SetActive(_goEnterTeamPopup, true);
        SetEnterTeamSlots();
    }

    /// <summary>
    /// Fills the two popup slots from the first two mercenary ids of team 0 in InfoMgr's team list.
    /// An id with no cached mercenary leaves its slot empty.
    /// </summary>
    void SetEnterTeamSlots()
    {
        int svrId1 = InfoMgr.PTR._lsTeamInfo[0].lsMercenary[0];
        int svrId2 = InfoMgr.PTR._lsTeamInfo[0].lsMercenary[1];
        MercenaryInfo merc1 = InfoMgr.PTR.GetMercenaryInfo(svrId1);
        MercenaryInfo merc2 = InfoMgr.PTR.GetMercenaryInfo(svrId2);

        if (merc1 != null)
        {
            _pFirstSlot.SetSlotMercenary(merc1);
        }
        else
        {
            _pFirstSlot.ClearAll();
        }

        if (merc2 != null)
        {
            _pSecondSlot.SetSlotMercenary(merc2);
        }
        else
        {
            _pSecondSlot.ClearAll();
        }
    }
    #endregion

    #region EnterTeam - Slot Click Events
    /// <summary>
    /// Handles the popup. The slot objects named in onCreate choose team slot 0 or 1, and close
    /// hides the popup and empties both slots.
    /// </summary>
    void onClickEventEnterTeamPopup(GameObject go)
    {
        SoundMgr.PTR.Play(gameObject, SoundType.EFFECT, "Sound/UI/sound_basic_button", false);

        switch (go.name)
        {
            case "FirstSlot":
                ChangeTeamMerc(0);
                break;

            case "SecondSlot":
                ChangeTeamMerc(1);
                break;
            case "btnClose":
                ObjectUtils.SetActive(_goEnterTeamPopup, false);
                _pFirstSlot.ClearAll();
                _pSecondSlot.ClearAll();
                break;
        }
    }
    #endregion
    #region TeamChange
    /// <summary>
    /// Puts this mercenary into story team slot 0 or 1. An empty slot sends the request at once. An
    /// occupied slot first asks for confirmation and sends only on a positive answer. Other indexes
    /// do nothing.
    /// </summary>
    void ChangeTeamMerc(int slotIndex)
    {
        TeamInfo pTeamInfo = InfoMgr.PTR.GetStoryTeamInfo();
        if (pTeamInfo == null)
        {
            return;
        }
        if (slotIndex == 0)
        {
            MercenaryInfo merc = InfoMgr.PTR.GetMercenaryInfo(pTeamInfo.lsMercenary[0]);
            if (merc == null)
            {
                RequestEnterTeamSlot(0, slotIndex, _mMercData.iServerId);
            }
            else if (merc != null)
            {
                string msg = Localize.Get("msg_ask_change_mercenary");
                LobbyUIController.Inst.showOkCancelQuestion(msg, (QuestionBox.Select sel) =>
                {
                    if (sel == QuestionBox.Select.Positive)
                    {
                        RequestEnterTeamSlot(0, slotIndex, _mMercData.iServerId);
                    }
                });
            }
        }

        else if (slotIndex == 1)
        {
            MercenaryInfo merc = InfoMgr.PTR.GetMercenaryInfo(pTeamInfo.lsMercenary[1]);
            if (merc == null)
            {
                RequestEnterTeamSlot(0, slotIndex, _mMercData.iServerId);
            }
            else
            {
                string msg = Localize.Get("msg_ask_change_mercenary");
                LobbyUIController.Inst.showOkCancelQuestion(msg, (QuestionBox.Select sel) =>
                {
                    if (sel == QuestionBox.Select.Positive)
                    {
                        RequestEnterTeamSlot(0, slotIndex, _mMercData.iServerId);
                    }
                });
            }
        }
    }

    /// <summary>
    /// Sends the team's full pair of mercenaries. For slot 0, the pair is the given id plus the
    /// current second mercenary. For slot 1, it is the current first mercenary plus the given id.
    /// For example, a team of (7, 9) with id 4 in slot 1 sends (7, 4), and a release of slot 0
    /// sends (0, 9).
    /// </summary>
    void RequestEnterTeamSlot(int teamIndex, int mercSlotIndex, int mercServerId)
    {
        int mercSvrId = 0;
        int beforeMercSvrId = 0;
        if (mercSlotIndex == 0)
        {
            mercSvrId = mercServerId;
            beforeMercSvrId = InfoMgr.PTR.GetStoryTeamInfo().lsMercenary[1];
        }
        else if (mercSlotIndex == 1)
        {
            mercSvrId = InfoMgr.PTR.GetStoryTeamInfo().lsMercenary[0];
            beforeMercSvrId = mercServerId;
        }

        // Records the request details. The team index is stored as 0 whatever teamIndex is passed.
        _pChangedMercInfo.teamIndex = 0;
        _pChangedMercInfo.mercSlotIndex = mercSlotIndex;
        _pChangedMercInfo.mercServerId = mercServerId;

        // The loading overlay stays up until _CbTeamChange hides it.
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.BaseInfo_RequestTeamMercenaryChange(1, mercSvrId, beforeMercSvrId, _CbTeamChange);
    }
    #endregion

    /// <summary>
    /// Opens help content by button name. Evolution and enchant show fixed system messages, and the
    /// description button shows this mercenary's description.
    /// </summary>
    void OnClickHelpButton(GameObject btn)
    {
        if (btn.name.Equals("btnHelpEvolution"))
        {
            LobbyUIController.Inst.ShowHelpPopupContents(eSYSTEM_MSG_INDEX.MercenaryEvolution);
        }
        else if (btn.name.Equals("btnHelpEnchant"))
        {
            LobbyUIController.Inst.ShowHelpPopupContents(eSYSTEM_MSG_INDEX.MercenaryEnchant);
        }
        else if (btn.name.Equals("btnHelpDescription"))
        {
            LobbyUIController.Inst.ShowHelpPopupDescription(_mMercData);
        }
    }

	/// <summary>
	/// Shows the battle point computed from the mercenary's current stats, level and table grade.
	/// It relies on SetStatus having recalculated the stats earlier in the same redraw.
	/// </summary>
	private void SetBattlePoint(MercenaryInfo info)
	{
		if (info == null)
		{
			return;
		}

		MercenaryTbl mercTbl = MercenaryTblMgr.PTR.Find(info.iTableId);
		if (mercTbl == null)
		{
			return;
		}

		int batlePoint = info.pStats.GetBattlePoint(info.iLv, mercTbl.iinfo_grade, 1);
		_lbBattlePoint.text = string.Format("{0:0}", batlePoint);
	}

    /// <summary>
    /// Sends a sale request listing only this mercenary's server id, with a loading overlay shown
    /// until the response.
    /// </summary>
    void RequestMercenarySell()
    {
        List<int> mercSvrId = new List<int>();
        mercSvrId.Add(_mMercData.iServerId);

        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Character_RequestMercenarySell(mercSvrId, CbRequestMercenarySell);
    }

    /// <summary>
    /// Sale response. A non-zero result shows the localized error. On success the packet holds the
    /// new gold total followed by the full mercenary list, read in that order.
    /// </summary>
    private void CbRequestMercenarySell(int result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("CbRequestMercenarySell result : " + ((eSE_TYPE)result).ToString());

        if (result != 0)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        Nettention.Proud.Message packetMsg = new Nettention.Proud.Message(packet);
        int gold;
        packetMsg.Read(out gold);
        // Gold is replaced with the server's value, not adjusted, and the top bar is refreshed.
        InfoMgr.PTR._kAccountInfo.iGold = gold;
        InfoMgr.PTR.UpdateTopbar();

        List<MercenaryInfo> mercList;
        Epic.Marshaler.Read(packetMsg, out mercList);
        // The cached mercenary list is cleared and refilled from the response, which drops the
        // sold mercenary. The screen then switches to the mercenary list and hides the back stack.
        InfoMgr.PTR._lsMercenaryInfos.Clear();
        InfoMgr.PTR._lsMercenaryInfos.AddRange(mercList);

        //판매완료 후 인벤토리 화면으로 이동한다
        LobbyUIController.Inst.setUI(UIKey.Merc, StackOption.HideBackStack);
    }
}
