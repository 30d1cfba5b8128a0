/*
 * Shows the detail panel for one transformer: grade stars, icon, name and enchant level, epic ball
 * stock, attack stats, the seven growth stones, battle point and a 3D model that can be turned by
 * dragging. Init must store the table row and the player's info before onTopRegistered runs,
 * because that method redraws everything through UpdateUI. It also dims the equip button when this
 * transformer is already on the story team. Clicks on stones and on the epic ball slot open an
 * item source popup. Evolve and upgrade open popups that send the new info back through
 * UpdateTransfomerInfo, and equip sends a team change request whose answer arrives in
 * _CbTeamChange. The stone widgets are cloned once in onCreate and reused on every redraw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TransformerDetailNew : UIBase.MainPanel
{
    private TransformerTbl _pTbl;
    private TransformerInfo _pInfo;
    private GameObject _goOddGrade;
    private GameObject _goEvenGrade;
    private UISprite _spTransformerIcon;
    private UILabel _lbEnchantLv;
    private UILabel _lbName;
    private SkillSlot _pSkillSlot;
    /// <summary>
    /// Last counted number of epic balls (item table id 14). It is never reset, so it keeps its old
    /// value when the inventory has no such entry.
    /// </summary>
    private int _iEpicBallCount;
    private UILabel _lbEpicBallCount;
    private UILabel _lbSlotEpicBallCount;
    private GameObject _goEpicBallDim;
    private UILabel _lbMatk;
    private UILabel _lbPatk;
    private UILabel _lbTime;
    private GameObject _btnEvolution;
    private GameObject _btnUpgrade;
    private GameObject _btnEquip;
    private GameObject _goDimBtnEquip;
    private UIGrid _gdStoneGrid;
    private TransformerDetailStoneWidget _pStone;
    private Transform _tfModelPivot;
    [SerializeField]
    protected int _iStone1TblId;
    [SerializeField]
    protected int _iStone2TblId;
    [SerializeField]
    protected int _iStone3TblId;
    [SerializeField]
    protected int _iStone4TblId;
    [SerializeField]
    protected int _iStone5TblId;
    [SerializeField]
    protected int _iStone6TblId;
    [SerializeField]
    protected int _iStone7TblId;
    private UILabel _lbBattlePoint;
    /// <summary>
    /// Odd grades use a row of five stars and even grades a row of four, so the lit stars can stay
    /// centered.
    /// </summary>
    private GameObject[] _arrOddGradeStars = new GameObject[5];
    private GameObject[] _arrEvenGradeStars = new GameObject[4];
    /// <summary>
    /// InitStones fills this with seven clones; indices 0 to 6 match the objects named Stone1 to
    /// Stone7.
    /// </summary>
    protected List<TransformerDetailStoneWidget> _lsStoneWidgets = new List<TransformerDetailStoneWidget>();
    /// <summary>
    /// Holds one entry for each growth stone the player owns. It is rebuilt on each UpdateStones,
    /// and _CanEnchant checks its count.
    /// </summary>
    protected List<I2> _lsStoneIdCounts = new List<I2>();
    /// <summary>
    /// Reused on every click: it is cleared first and then holds the single item passed to the
    /// source popup.
    /// </summary>
    protected List<ItemLackPopup.I3> _lsStones = new List<ItemLackPopup.I3>();

    #region UnityCallbacks
    protected override void onCreate()
    {
        base.onCreate();

        _goOddGrade = Utils.GetGameObject(base.gameObject, "OddGrade");
        _goEvenGrade = Utils.GetGameObject(base.gameObject, "EvenGrade");
        _arrOddGradeStars[0] = Utils.GetGameObject(_goOddGrade, "Star1");
        _arrOddGradeStars[1] = Utils.GetGameObject(_goOddGrade, "Star2");
        _arrOddGradeStars[2] = Utils.GetGameObject(_goOddGrade, "Star3");
        _arrOddGradeStars[3] = Utils.GetGameObject(_goOddGrade, "Star4");
        _arrOddGradeStars[4] = Utils.GetGameObject(_goOddGrade, "Star5");
        _arrEvenGradeStars[0] = Utils.GetGameObject(_goEvenGrade, "Star1");
        _arrEvenGradeStars[1] = Utils.GetGameObject(_goEvenGrade, "Star2");
        _arrEvenGradeStars[2] = Utils.GetGameObject(_goEvenGrade, "Star3");
        _arrEvenGradeStars[3] = Utils.GetGameObject(_goEvenGrade, "Star4");
        _lbEnchantLv = Utils.GetGameObject(base.gameObject, "lbLevel").GetComponent<UILabel>();
        _spTransformerIcon = Utils.GetGameObject(base.gameObject, "spTransformerIcon").GetComponent<UISprite>();
        _lbName = Utils.GetGameObject(base.gameObject, "lbName").GetComponent<UILabel>();
        _lbEpicBallCount = Utils.GetGameObject(base.gameObject, "lbEpicballCnt").GetComponent<UILabel>();
        _lbSlotEpicBallCount = Utils.GetGameObject(base.gameObject, "spEpicBallSlot/lbCnt").GetComponent<UILabel>();
        _goEpicBallDim = Utils.GetGameObject(base.gameObject, "spEpicBallSlot/spDim");
        _gdStoneGrid = Utils.GetGameObject(base.gameObject, "StoneWidget/Grid").GetComponent<UIGrid>();
        _pStone = Utils.GetGameObject(base.gameObject, "StoneWidget/Stone").GetComponent<TransformerDetailStoneWidget>();
        _tfModelPivot = Utils.GetGameObject(base.gameObject, "3dModel/Pivot").GetComponent<Transform>();
        _lbMatk = Utils.GetGameObject(base.gameObject, "lbMatk").GetComponent<UILabel>();
        _lbPatk = Utils.GetGameObject(base.gameObject, "lbPatk").GetComponent<UILabel>();
        _lbTime = Utils.GetGameObject(base.gameObject, "lbTime").GetComponent<UILabel>();
        _pSkillSlot = Utils.GetGameObject(base.gameObject, "SkillSlot").GetComponent<SkillSlot>();
        _btnEvolution = Utils.GetGameObject(base.gameObject, "Buttons/btnEvolution");
        UIEventListener.Get(_btnEvolution, UIEffectSound.NONE).onJJClick = OnClickEvent;
        _btnUpgrade = Utils.GetGameObject(base.gameObject, "Buttons/btnUpgrade");
        UIEventListener.Get(_btnUpgrade, UIEffectSound.NONE).onJJClick = OnClickEvent;
        _btnEquip = Utils.GetGameObject(base.gameObject, "Buttons/btnEquip");
        UIEventListener.Get(_btnEquip).onJJClick = OnClickEvent;
        _goDimBtnEquip = Utils.GetGameObject(_btnEquip, "spDim");

        // Every direct child of Tabs gets the same handler, and onClickTabs tells the tabs apart
        // by object name.
        GameObject tabs = Utils.GetGameObject(base.gameObject, "Tabs");
        foreach (Transform tf in tabs.transform)
        {
            UIEventListener.Get(tf.gameObject, UIEffectSound.NONE).onJJClick = onClickTabs;
        }

        GameObject goModelCollider = Utils.GetGameObject(base.gameObject, "3dModelCollider");
        // Dragging on this collider turns the model pivot; see onDrag.
        UIEventListener.Get(goModelCollider).onDrag = onDrag;

        GameObject goShopEpicBall = Utils.GetGameObject(base.gameObject, "spEpicBallSlot");
        UIEventListener.Get(goShopEpicBall, UIEffectSound.NONE).onJJClick = OnClickEvent;

        GameObject goHelp = Utils.GetGameObject(base.gameObject, "spHelp");
        UIEventListener.Get(goHelp, UIEffectSound.NONE).onJJClick = OnClickEvent;

        _lbBattlePoint = Utils.GetGameObject(base.gameObject, "BattlePoint/lbValue").GetComponent<UILabel>();
        // The stone widgets are created here, once, before any UpdateStones call indexes into
        // _lsStoneWidgets.
        InitStones();
    }

    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);
        // Needs Init to have run first, because UpdateUI and the check below read _pTbl and
        // _pInfo.
        UpdateUI();

        TeamInfo tIno = InfoMgr.PTR.GetStoryTeamInfo();
        bool bTransEquip = false;
        if(tIno.iTransformer == _pInfo.iServerId)
        {
            bTransEquip = true;
        }
        // The dim overlay on the equip button is shown when the story team's transformer already
        // has this server id.
        _goDimBtnEquip.SetActive(bTransEquip);
        SetSkillIcon();
    }
    public override bool onBackPressed()
    {
        // Leaving the panel during the transformer tutorial moves the tutorial on by one step.
        if(TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }

        return base.onBackPressed();
    }
    #endregion

    /// <summary>
    /// UpdateGrade also rebuilds the 3D model and may set the name text. UpdateName then sets the
    /// name again and adds the grade color and the enchant level.
    /// </summary>
    public void UpdateUI()
    {
        UpdateGrade();
        UpdateTransformerIcon();
        UpdateName();
        UpdateEpicBall();
        UpdateStats();
        UpdateStones();
        SetBattlePoint();
    }

    void SetSkillIcon()
    {
        // Shows the skill from the table row and marks the slot as an equipped transformer skill.
        _pSkillSlot.SetSkillSlotSet(_pTbl.iskill_table_id, false);
        _pSkillSlot.SetOption(SkillSlot.SlotOption.EquipSkill, SkillSlot.eSKILL_TYPE.TRANSFORMER);
    }

    #region Interface
    public void Init(TransformerTbl tbl, TransformerInfo info)
    { _pTbl = tbl; _pInfo = info; }
    #endregion

    #region Event
    /// <summary>
    /// Opens another lobby panel chosen by tab name and hides the back stack. A tab with any other
    /// name only plays the sound.
    /// </summary>
    void onClickTabs(GameObject btn, UIEffectSound sound)
    {
        onJJSoundPlay(sound);
        SoundMgr.PTR.Play(base.gameObject, SoundType.EFFECT, "Sound/UI/sound_basic_button", false);
        switch (btn.name)
        {
            case "tabTeamManage":
                LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
                break;
            case "tabHero":
                LobbyUIController.Inst.setUI(UIKey.TEAMMANAGE, StackOption.HideBackStack);
                break;
            case "tabMercenary":
                LobbyUIController.Inst.setUI(UIKey.Merc, StackOption.HideBackStack);
                break;
            case "tabRebirth":
                LobbyUIController.Inst.setUI(UIKey.Rebirth, StackOption.HideBackStack);
                break;
        }
    }
    /// <summary>
    /// Turns the model about the vertical axis by one degree per unit of horizontal drag, with the
    /// sign reversed. A drag of delta.x = 12 turns the pivot by -12 degrees on top of its current
    /// rotation.
    /// </summary>
    void onDrag(GameObject go, Vector2 delta)
    {
        Quaternion rot = _tfModelPivot.localRotation;
        rot *= Quaternion.AngleAxis(-delta.x * 1f, Vector3.up);
        _tfModelPivot.localRotation = rot;
    }
    /// <summary>
    /// Routes every button click by the clicked object's name. Stone and epic ball clicks open a
    /// source popup and return; every other click goes through the name checks below.
    /// </summary>
    void OnClickEvent(GameObject btn, UIEffectSound sound)
    {
        onJJSoundPlay(sound);
        _lsStones.Clear();
        bool bOpenPopup = false;

        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
        switch (btn.name)
        {
            // Stone1 to Stone7 are the names InitStones gives the clones. Each one opens the popup
            // for the table id that UpdateStones stored for that slot.
            case "Stone1":
                _lsStones.Add(ItemLackPopup.I3.Make(_iStone1TblId, 1, 1));
                bOpenPopup = true;
                break;
            case "Stone2":
                _lsStones.Add(ItemLackPopup.I3.Make(_iStone2TblId, 1, 1));
                bOpenPopup = true;
                break;
            case "Stone3":
                _lsStones.Add(ItemLackPopup.I3.Make(_iStone3TblId, 1, 1));
                bOpenPopup = true;
                break;
            case "Stone4":
                _lsStones.Add(ItemLackPopup.I3.Make(_iStone4TblId, 1, 1));
                bOpenPopup = true;
                break;
            case "Stone5":
                _lsStones.Add(ItemLackPopup.I3.Make(_iStone5TblId, 1, 1));
                bOpenPopup = true;
                break;
            case "Stone6":
                _lsStones.Add(ItemLackPopup.I3.Make(_iStone6TblId, 1, 1));
                bOpenPopup = true;
                break;
            case "Stone7":
                _lsStones.Add(ItemLackPopup.I3.Make(_iStone7TblId, 1, 1));
                bOpenPopup = true;
                break;
            case "spEpicBallSlot":
                // This is the same table id 14 that UpdateEpicBall counts in the inventory.
                _lsStones.Add(ItemLackPopup.I3.Make(14, 1, 1));
                bOpenPopup = true;
                break;
        }

        if (bOpenPopup)
        {
            // The popup is given a callback that hides this panel.
            LobbyUIController.Inst.showItemOriginPopup(delegate { hide(); }, _lsStones);
            return;
        }
        // The name is matched by substring, so any name containing btnEvolution is enough.
        if (btn.name.Contains("btnEvolution"))
        {
            // A next id of 0 marks the last grade, so only a notice is shown.
            if(_pTbl.iinfo_next_id == 0)
            {
                LobbyUIController.Inst.showMsgInKey("msg_notice_max_grade", true);
            }
            else
            {
                // On success the popup hands back the new info. UpdateTransfomerInfo then reloads
                // the table row and redraws the panel.
                LobbyUIController.Inst.ShowTransformerEvolvePopup(_pInfo, UpdateTransfomerInfo);
            }      
            return;
        }
        if (btn.name.Contains("btnUpgrade"))
        {
            // The tutorial moves on once on the click and, further down, once more when an enchant
            // result comes back.
            if(TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans)
            {
                TutorialMgr.PTR.TutorialNextStep();
            }

            // The enchant level stops at 5; at 5 or above only the max notice appears.
            if(_pInfo.iEnchantLv >= 5)
            {
                LobbyUIController.Inst.showMsgInKey("msg_notice_max_enchant", true);
            }
            else
            {
                LobbyUIController.Inst.ShowTransformerEnchantPopup(_pInfo, (TransformerInfo info) => 
                {
                    UpdateTransfomerInfo(info);

                    if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans)
                    {
                        TutorialMgr.PTR.TutorialNextStep();
                    }
                });
            }
        }
        if (btn.name.Contains("btnEquip"))
        {
            TeamInfo tInfo = InfoMgr.PTR.GetStoryTeamInfo();
            int iLeftId = tInfo.GetMercIdByIndex(0);
            int iRightId = tInfo.GetMercIdByIndex(1);

            // Asks for slot 1 of the team to use this transformer's server id. The loading overlay
            // stays up until _CbTeamChange hides it.
            LobbyUIController.Inst.mLoading.show();
            NetworkMain.Instance.BaseInfo_RequestTeamTransChange(1,
                _pInfo.iServerId, _CbTeamChange);
        }
        switch(btn.name)
        {
            // Help shows a description popup for the current info.
            case "spHelp":
                LobbyUIController.Inst.ShowHelpPopupDescription(_pInfo);
                break;
        }
    }
    #endregion

    #region Update
    /// <summary>
    /// 강화 하기 위한 조건 : 재료 구슬 7개 
    /// </summary>
    bool _CanEnchant()
    {
        // The count reaches 7 only when all seven grow-table items were found and owned, since
        // _SetStoneIconSprite adds an entry only for an owned item.
        if (_lsStoneIdCounts.Count != 7) return false;

        return true;
    }

    void UpdateGrade()
    {
        // With no table row, nothing is drawn.
        if (_pTbl == null) return;

        SetGrade();

        // The frame sprite name and the atlas act only as guards here: if either is missing, the
        // model and the name are not refreshed.
        var spr = MonsterItem.GetColorFrameSprName(_pTbl.iinfo_grade);
        if (string.IsNullOrEmpty(spr)) return;
        UIAtlas uAtlas = ResourceMgr.PTR.GetAtlas("PbMonsterIcon");
        if (uAtlas == null) return;

        MakeTransformerModel();

        string strTrans = null;
        StringMgr.PTR.GetChangeMonStr(_pTbl.iString, out strTrans);
        if (!string.IsNullOrEmpty(strTrans))
        {
            _lbName.text = strTrans;
        }
    }
    void SetGrade()
    {
        if (_pTbl == null) return;

        // Grade parity picks the row. Each case lights as many stars as the grade, centered: grade
        // 3 lights stars 2 to 4 of five, and grade 2 lights stars 2 and 3 of four. Grades outside
        // 1 to 5 leave the stars as they were.
        int n = _pTbl.iinfo_grade % 2;
        if(n != 0)
        {
            ObjectUtils.SetActive(_goOddGrade, true);
            ObjectUtils.SetActive(_goEvenGrade, false);
            switch(_pTbl.iinfo_grade)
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
            switch (_pTbl.iinfo_grade)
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
    void MakeTransformerModel()
    {
        if (_pInfo == null) return;

        // A previous model is removed only when one exists, and then the pivot rotation is reset
        // to 180 degrees, which undoes any drag.
        int iChild = _tfModelPivot.childCount;
        if(iChild != 0)
        {
            Utils.RemoveChild(_tfModelPivot);
            _tfModelPivot.localRotation = Quaternion.AngleAxis(180f, Vector3.up);
        }
        
        // _pInfo is passed by reference, so this call can replace it.
        GameObject goTrans = TeamMgr.CreateTransformerGo(ref _pInfo);
        if (goTrans != null)
        {
            Utils.Attach(goTrans.transform, _tfModelPivot);
            ObjectUtils.ResetTransform(goTrans);
            // After the reset, the model is turned 180 degrees, scaled by 360, and moved with all
            // its children onto the pivot's layer.
            goTrans.transform.Rotate(0f, 180f, 0f);
            goTrans.transform.localScale = Vector3.one * 360f;
            ObjectUtils.SetLayerAllChildren(goTrans, _tfModelPivot.gameObject.layer);
            goTrans.gameObject.AddComponent<HeroLobbyStandAni>();
        }
    }

    void UpdateTransformerIcon()
    {
        if (_pTbl == null) return;

        string spIconName = _pTbl.srIcon;
        _spTransformerIcon.SetSpriteSet(spIconName);
    }

    void UpdateName()
    {
        if (_pTbl == null) return;
        if (_lbName == null) return;

        string strTrans = null;
        StringMgr.PTR.GetChangeMonStr(_pTbl.iString, out strTrans);
        if (!string.IsNullOrEmpty(strTrans))
        {
            _lbName.text = strTrans;
        }

        _lbName.color = (Color)Const.GetGradeColor(_pTbl.iinfo_grade);
        // Shows the enchant level with a plus sign, for example "+3" for level 3.
        _lbEnchantLv.text = "+" + _pInfo.iEnchantLv.ToString();
    }
    void UpdateEpicBall()
    {
        if (_pTbl == null) return;

        // 에픽볼 수량을 가져옴
        foreach (ItemInfo item in InfoMgr.PTR.ItemInfos)
        {
            // Takes the count from the first inventory entry with table id 14.
            if (item.iTableID == 14)
            {
                _iEpicBallCount = item.iCount;
                break;
            }
        }
        // 전체 에픽볼 개수 업데이트
        if (_lbEpicBallCount)
        {
            // At grade 5 or above the total reads MAX. Otherwise it shows owned over needed, for
            // example "3/10" with 3 balls and imarble_amount_next of 10.
            if(_pTbl.iinfo_grade >= 5)
            {
                _lbEpicBallCount.text = string.Format("MAX");
            }
            else
            {
                _lbEpicBallCount.text = string.Format("{0}/{1}", _iEpicBallCount, _pTbl.imarble_amount_next);
            }           
        }
        // 슬롯에 에픽볼 개수 업데이트
        _lbSlotEpicBallCount.text = string.Format("{0}", _iEpicBallCount);
        // Having fewer than needed turns the slot count grey and shows the dim overlay. With 3 of
        // 10 the slot is dimmed; with 10 of 10 it is not.
        if (_iEpicBallCount < _pTbl.imarble_amount_next)
        {
            _lbSlotEpicBallCount.color = new Color32(113, 123, 135, 255);
            _goEpicBallDim.SetActive(true);
        }
        else
        {
            _lbSlotEpicBallCount.color = new Color32(230, 230, 244, 255);
            _goEpicBallDim.SetActive(false);
        }
    }
    void UpdateStats()
    {
        if (_pTbl == null) return;
        
        // The stats are worked out against the story team's hero.
        int iHeroInfoId = InfoMgr.PTR.GetStoryTeamInfo().iHero;
        HeroInfo hInfo = InfoMgr.PTR.GetHeroInfo(iHeroInfoId);
        Stats hStats = hInfo.pStats;

        // ori holds this transformer's pure base stats at its enchant level and supplies the "+"
        // part of each label.
        Stats ori = _pInfo.GetCalcPureBaseStats(hStats, _pInfo.iEnchantLv);
        
        _pInfo.CalculateStats(hStats);

        if(_lbPatk)
        {
            int _nValue = hStats.pMax.iPatk;
            int _nAdd = ori.pBase.iPatk;
            // For example, a hero max physical attack of 1200 and a base addition of 150 give
            // "1200 +150".
            _lbPatk.text = string.Format("{0:0} +{1:0}",_nValue, _nAdd);
        }
        if(_lbMatk)
        {
            int _nValue = hStats.pMax.iMatk;
            int _nAdd = ori.pBase.iMatk;
            _lbMatk.text = string.Format("{0:0} +{1:0}", _nValue, _nAdd);
        }
        if(_lbTime)
        {
            string strSec = Localize.Get("txt_time_second");
            // Shows the cooldown in seconds, followed by the localized seconds suffix.
            _lbTime.text = string.Format("{0}{1}", _pTbl.istatus_cooltime, strSec);
        }
    }
    void UpdateStones()
    {
        if (_pTbl == null) return;

        // The grow table lists the seven stone items. If it is missing, the stones and
        // _lsStoneIdCounts keep their previous state.
        TransformerGrowTbl growTbl = TransformerGrowTblMgr.PTR.Find(_pTbl.iinfo_grow_table_id);
        if (growTbl == null) return;

        _lsStoneIdCounts.Clear();

        // Indices 0 to 6 require InitStones to have created all seven widgets.
        _SetStoneIconSprite(growTbl.iitem_id_1, _lsStoneWidgets[0], ref _iStone1TblId);
        _SetStoneIconSprite(growTbl.iitem_id_2, _lsStoneWidgets[1], ref _iStone2TblId);
        _SetStoneIconSprite(growTbl.iitem_id_3, _lsStoneWidgets[2], ref _iStone3TblId);
        _SetStoneIconSprite(growTbl.iitem_id_4, _lsStoneWidgets[3], ref _iStone4TblId);
        _SetStoneIconSprite(growTbl.iitem_id_5, _lsStoneWidgets[4], ref _iStone5TblId);
        _SetStoneIconSprite(growTbl.iitem_id_6, _lsStoneWidgets[5], ref _iStone6TblId);
        _SetStoneIconSprite(growTbl.iitem_id_7, _lsStoneWidgets[6], ref _iStone7TblId);
    }
    /// <summary>
    /// 마석 스프라이트 설정
    /// </summary>
    protected void _SetStoneIconSprite(int id, TransformerDetailStoneWidget widget, ref int tblid)
    {
        // An unknown item id returns before anything changes, so the slot keeps its previous table
        // id and look.
        ItemTbl itemTbl = ItemTblMgr.PTR.Find(id);
        if (itemTbl == null)
        {
            return;
        }
        // The id is stored even when the player lacks the item, so clicking the slot still opens
        // its source popup.
        tblid = id;

        bool bHas = false;
        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromItemId(id);
        if (itemInfo != null)
        {
            bHas = true;
            _lsStoneIdCounts.Add(new I2(id, itemInfo.iCount));
        }

        widget.SetIcon(itemTbl.srIcon);
        widget.SwitchEnable(bHas);
        // A missing item gets the disable overlay, a clickable icon, the dim overlay and a count
        // of 0 in grey.
        if (bHas == false)
        {
            widget.SwitchIcon(true);
            widget.SetDim(true);
            if(itemInfo == null)
            {
                widget.SetCount(0);
            }
        }
        else
        {
            // An owned item gets its icon, its real count and no dim.
            widget.SetIcon(itemTbl.srIcon);
            widget.SetCount(itemInfo.iCount);
            widget.SetDim(false);
        }        
    }

    void InitStones()
    {
        if (_gdStoneGrid == null || _pStone == null) return;

        // OnClickEvent matches on the names Stone1 to Stone7 given here.
        for (int i = 0; i < 7; i++)
        {
            // The template _pStone itself stays in place; only the clones are activated and added
            // to the grid.
            TransformerDetailStoneWidget newStone = GameObject.Instantiate(_pStone) as TransformerDetailStoneWidget;
            newStone.gameObject.SetActive(true);
            newStone.name = string.Format("Stone" + (i+1));

            Utils.AddChild(_gdStoneGrid.gameObject, newStone.gameObject);
            UIEventListener.Get(newStone.gameObject, UIEffectSound.NONE).onJJClick = OnClickEvent;
            _lsStoneWidgets.Add(newStone);
        }
        // The grid lays out its new children again.
        UIGrid grid = _gdStoneGrid.GetComponent<UIGrid>();
        if (grid)
        {
            grid.Reposition();
        }
    }
    #endregion

    #region Network CallBckFuncs
    /// <summary>
    /// A non-zero result is cast to eSE_TYPE, and its enum name is used as the localization key for
    /// the error message. On 0, the returned team is stored and the Team panel opens.
    /// </summary>
    void _CbTeamChange(int result, object objTeam)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("_CbTemChange result : " + result);
        if (result != 0)
        {
            string strFail = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strFail);
            return;
        }

        TeamInfo tInfo = (TeamInfo)objTeam;
        InfoMgr.PTR.UpdateTeam(tInfo);
        LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
    }
    #endregion

    #region Popup Event
    /// <summary>
    /// Callback for the evolve and enchant popups. The new info is kept even if its table row is
    /// not found, but in that case _pTbl stays old and nothing is redrawn.
    /// </summary>
    public void UpdateTransfomerInfo(TransformerInfo info)
    {
        if (info == null) return;
        _pInfo = info;
        TransformerTbl tbl = TransformerTblMgr.PTR.Find(info.iTableId);
        if (tbl == null) return;
        _pTbl = tbl;

        UpdateUI();
    }

    private void SetBattlePoint()
    {
        if (_pInfo == null) return;

        // Looks up the row from _pInfo's own table id rather than from _pTbl, then takes the
        // battle point at that grade.
        TransformerTbl pTbl = TransformerTblMgr.PTR.Find(_pInfo.iTableId);
        if (pTbl == null) return;

        int nPoint = _pInfo.pStats.GetBattlePoint(1, pTbl.iinfo_grade, 1);
        _lbBattlePoint.text = string.Format("{0:0}", nPoint);
    }
    #endregion
}
