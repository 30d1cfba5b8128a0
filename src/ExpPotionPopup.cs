/*
 * Lets the player choose how many of three experience potions (small, medium, big) to give one
 * mercenary, previews the resulting level and experience, and sends the request to the server.
 * JJInit binds labels, sliders, potion slots and buttons once. show picks a potion, loads the
 * mercenary through InitUI and redraws everything through UpdateUI. The add and subtract presses
 * change the selected potion's use count, and Update repeats that change while a button is held.
 * After a successful server reply, input stays locked until ExpCalculator finishes animating the
 * gauge and calls FinishIncreaseExpGauge, which reloads the popup and unlocks it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class ExpPotionPopup : SyriLix.JJPopupBase
{
    /// <summary>
    /// Holds the state of one potion size: the use count chosen in this popup and the owned count
    /// that GetHavingCount loads. AddUseCount and SubUseCount keep the use count between zero and
    /// the owned count.
    /// </summary>
    public class Potion
    {
        public UILabel _lbCount;
        public UIToggle _toggle;
        public UISprite _spDim;

        public int _iUseCount;
        public int _iHavingCount;

        public Potion(){
        }

        /// <summary>
        /// Active means the dim sprite is hidden, so SetActive(false) greys the slot out.
        /// </summary>
        public void SetActive(bool isActive)
        {
            ObjectUtils.SetActive(_spDim, !isActive);
        }
    }

    /// <summary>
    /// Records which of the add and subtract buttons is held, so Update knows which way to repeat.
    /// </summary>
    private enum eAddSub
    {
        ADD = 0,
        SUB = 1,
    }
    
    private MercenaryInfo _pMercInfo;
    private int _iMaxLv = 0;
    /// <summary>
    /// Level and in-level experience the mercenary would have after the chosen potions.
    /// SetExpPreviewGauge recomputes them, and the code compares them with _iMaxLv to block further
    /// additions.
    /// </summary>
    private int _iPreviewLv = 0;
    private int _iPreviewExp = 0;
    
    private ItemSlot _pMercSlot;
    private UILabel _lbBeforeLv;
    private UILabel _lbAfterLv;
    private UILabel _lbName;
    private UISlider _slExp;
    private UISlider _slExpPreview;
    private UILabel _lbExpValue;
    
    /// <summary>
    /// Experience given by one potion of each size. SetExpPreviewGauge multiplies each slot's use
    /// count by these values.
    /// </summary>
    private const int SMALL_POTION_VALUE = 100;
    private const int MEDIUM_POTION_VALUE = 500;
    private const int BIG_POTION_VALUE = 1000;

    /// <summary>
    /// JJInit fills this list in the fixed order small, medium, big, and the code relies on indices
    /// 0, 1 and 2 throughout.
    /// </summary>
    private List<Potion> _vecPotion = new List<Potion>();
    private Potion _pSelectedPotion = null;
    private PotionType _eSelectedPotionType = PotionType.ExpSmall;

    private bool _isPressed = false;
    
    /// <summary>
    /// Timing for hold-to-repeat in Update. The first repeat comes after startMacroDelay seconds.
    /// After that there is one step every addCntDelay seconds, and the interval shrinks by
    /// addCntReduction after each step.
    /// </summary>
    private float startMacroDelay = 0.5f;
    private float addCntDelay = 0.05f;
    private float addCntReduction = 0.01f;
    private float startMacroDelayTime = 0;
    private float addCntDelayTime = 0;

    [SerializeField]
    private eAddSub _eSelectAddSub = eAddSub.ADD;
    [SerializeField]
    private float _fCountDeleyTime = 0f;
    [SerializeField]
    private float _fCountSpeed = 0f;
    private const float fMaxSpeed = 0.05f;
    private const float fMinimumSpeed = 0.1f;

    /// <summary>
    /// Dim overlays for the add, subtract, max and use buttons, in that index order. SetDimButtons
    /// toggles them.
    /// </summary>
    private GameObject[] _arrDimButtons = new GameObject[4];
    /// <summary>
    /// Set while the server result is being animated. While it is set, JJClickEvent and
    /// OnClickPotion do nothing.
    /// </summary>
    private bool _isDontTouch = false;

    private GameObject _goEffect = null;
    /// <summary>
    /// Set through SetCloseCb and called from hide.
    /// </summary>
    private Action _cbClose = null;
    
    public override void JJInit()
    {
        base.JJInit();
        
        // Every child is found by its path under obj, so the prefab hierarchy must match these
        // names.
        Transform tfMercSlot = Utils.GetGameObject(obj, "MercInfo/MercSlotPivot").transform;
        _pMercSlot = ItemSlot.GetObject(tfMercSlot, 0.6f);
        _pMercSlot.SetDepth(10);
        _lbBeforeLv = Utils.GetGameObject(obj, "MercInfo/lbBeforeLv").GetComponent<UILabel>();
        _lbAfterLv = Utils.GetGameObject(obj, "MercInfo/lbAfterLv").GetComponent<UILabel>();
        _lbName = Utils.GetGameObject(obj, "MercInfo/lbName").GetComponent<UILabel>();
        _slExp = Utils.GetGameObject(obj, "MercInfo/slExp").GetComponent<UISlider>();
        _slExpPreview = Utils.GetGameObject(obj, "MercInfo/slExpPreview").GetComponent<UISlider>();
        _lbExpValue = Utils.GetGameObject(obj, "MercInfo/lbExpValue").GetComponent<UILabel>();
        _slExp.value = 0;
        _slExpPreview.value = 0;
        
        //소 포션
        Potion potion = new Potion();
        potion._lbCount = Utils.GetGameObject(obj, "Potions/SmallPotion/lbCount").GetComponent<UILabel>();
        potion._toggle = Utils.GetGameObject(obj, "Potions/SmallPotion").GetComponent<UIToggle>();
        potion._spDim = Utils.GetGameObject(obj, "Potions/SmallPotion/spDim").GetComponent<UISprite>();
        _vecPotion.Add(potion);

        //중 포션
        potion = new Potion();
        potion._lbCount = Utils.GetGameObject(obj, "Potions/MediumPotion/lbCount").GetComponent<UILabel>();
        potion._toggle = Utils.GetGameObject(obj, "Potions/MediumPotion").GetComponent<UIToggle>();
        potion._spDim = Utils.GetGameObject(obj, "Potions/MediumPotion/spDim").GetComponent<UISprite>();
        _vecPotion.Add(potion);

        //대 포션
        potion = new Potion();
        potion._lbCount = Utils.GetGameObject(obj, "Potions/BigPotion/lbCount").GetComponent<UILabel>();
        potion._toggle = Utils.GetGameObject(obj, "Potions/BigPotion").GetComponent<UIToggle>();
        potion._spDim = Utils.GetGameObject(obj, "Potions/BigPotion/spDim").GetComponent<UISprite>();
        _vecPotion.Add(potion);
        // The small potion is selected by default until show picks another.
        _pSelectedPotion = _vecPotion[0];
        
        GameObject goSmall = Utils.GetGameObject(obj, "Potions/SmallPotion");
        // All three slots share one handler, which tells them apart by GameObject name.
        UIEventListener.Get(goSmall).onClick = OnClickPotion;
        GameObject goMedium = Utils.GetGameObject(obj, "Potions/MediumPotion");
        UIEventListener.Get(goMedium).onClick = OnClickPotion;
        GameObject goBig = Utils.GetGameObject(obj, "Potions/BigPotion");
        UIEventListener.Get(goBig).onClick = OnClickPotion;

        // The max and use buttons go through JJClickEvent, which branches on the button name.
        JJButtonEvent("Buttons/btnMaxCount", UIEffectSound.NONE);
        JJButtonEvent("Buttons/btnUse", UIEffectSound.NONE);
        
        //증,감버튼
        GameObject goAdd = Utils.GetGameObject(obj, "Buttons/btnAddCount");
        // Add and subtract use onPress instead of onClick, so that holding them drives the repeat
        // in Update.
        UIEventListener.Get(goAdd).onPress = OnPressButton;
        GameObject goSub = Utils.GetGameObject(obj, "Buttons/btnSubCount");
        UIEventListener.Get(goSub).onPress = OnPressButton;

        _arrDimButtons[0] = Utils.GetGameObject(obj, "ButtonDims/spDimAddBtn");
        _arrDimButtons[1] = Utils.GetGameObject(obj, "ButtonDims/spDimSubBtn");
        _arrDimButtons[2] = Utils.GetGameObject(obj, "ButtonDims/spDimMaxBtn");
        _arrDimButtons[3] = Utils.GetGameObject(obj, "ButtonDims/spDimUseBtn");

        GameObject goBase = Utils.GetGameObject(obj, "Effect");
        // The level-up effect is created once and kept hidden; PlayEffect restarts it.
        _goEffect = ResourceMgr.PTR.GetEffect("FX_MonsterLevelUp", goBase);
        ObjectUtils.SetActive(_goEffect, false); 
    }

    public void show(MercenaryInfo info, PotionType type = PotionType.ExpSmall)
    {
        //초기화
        switch(type){
            case PotionType.ExpSmall:
                _vecPotion[0]._toggle.value = true;
                _eSelectedPotionType = PotionType.ExpSmall;
                _pSelectedPotion = _vecPotion[0];
                break;
            case PotionType.ExpMedium:
                _vecPotion[1]._toggle.value = true;
                _eSelectedPotionType = PotionType.ExpMedium;
                _pSelectedPotion = _vecPotion[1];
                break;
            case PotionType.ExpMax:
                _vecPotion[2]._toggle.value = true;
                _eSelectedPotionType = PotionType.ExpMax;
                _pSelectedPotion = _vecPotion[2];
                break;
        }
        
        // For a null mercenary the selection is still set, but the popup is neither refreshed nor
        // activated.
        if (info == null) return;
        InitUI(info);
        UpdateUI();

        ObjectUtils.SetActive(obj, true);
    }

    public override void hide()
    {
        base.hide();
        _cbClose();
    }

    /// <summary>
    /// The order matters. Owned counts must load before SetUseCount prints them. SetExpGauge zeroes
    /// the preview slider before SetExpPreviewGauge redraws it. SetDimButtons then reads the
    /// preview level that was just computed.
    /// </summary>
    private void UpdateUI()
    {
        //각종 명칭, 이미지 셋
        SetMercInfo();
        
        //포션 수량 셋
        GetHavingCount();

        //경험치 게이지 셋
        SetExpGauge();

        //사용 수량 셋
        SetUseCount();

        //예상 경험치 게이지 셋
        SetExpPreviewGauge();

        //슬롯 선택
        SetSlotDim();
        
        //특정 버튼 선택
        SetDimButtons();
    }

    void Update()
    {
        // While the current experience slider is full, the effect is switched off and on again
        // every frame.
        if(_slExp.value >= 1f)
            PlayEffect();

        // Auto-repeat runs only while the selected count is between 1 and one below the owned
        // count. The first press in OnPressButton makes the first step, so holding subtract stops
        // at zero and holding add stops at the owned count.
        if(_pSelectedPotion._iHavingCount <= _pSelectedPotion._iUseCount || _pSelectedPotion._iUseCount <= 0)
            return;

        if(!_isPressed)
            return;

        // Repeating starts only after the button has been held for startMacroDelay seconds in
        // total. OnPressButton resets this timer on release.
        startMacroDelayTime += Time.deltaTime;
        if(startMacroDelayTime < startMacroDelay)
            return;

        addCntDelayTime += Time.deltaTime;
        if(addCntDelayTime < addCntDelay)
            return;
        
        // Each repeat shortens the interval by addCntReduction. Once the interval falls to
        // addCntReduction or below, it is set to fMinimumSpeed.
        addCntDelay -= addCntReduction;
        if(addCntDelay <= addCntReduction)
            addCntDelay = fMinimumSpeed;

        if(_eSelectAddSub == eAddSub.ADD)
            AddUseCount();
        else
            SubUseCount();

        // Repeats refresh only the count labels and the preview; the button dims are updated at
        // the next full UpdateUI.
        SetUseCount();
        SetExpPreviewGauge();

        // Reset after each step so the next step waits a full addCntDelay.
        addCntDelayTime = 0f;
    }

    protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound = UIEffectSound.NONE)
    {
        // Ignored while the gauge animation after a potion use is running.
        if(_isDontTouch) return;
        base.JJClickEvent(ButtonObj, sound);

        switch(ButtonObj.name)
        {
            case "btnMaxCount":
                // Raises the selected potion's count to the amount that reaches max level, or to
                // the owned count, then redraws.
                SetMaxExpPreviewGauge();
                UpdateUI();
                break;

            case "btnUse":
                SoundSpeaker.Inst.Play("Sound/UI/sound_merc_and_skill_level_up");
                RequestUseExpPotion();
                break;
        }
    }

    void OnClickPotion(GameObject potion)
    {
        if(_isDontTouch)
            return;

        // Only the active type changes here. Counts already chosen on other potions stay as they
        // are and still count toward the preview.
        switch(potion.name)
        {
            case "SmallPotion":
                _eSelectedPotionType = PotionType.ExpSmall;
                _pSelectedPotion = _vecPotion[0];
                break;
            case "MediumPotion":
                _eSelectedPotionType = PotionType.ExpMedium;
                _pSelectedPotion = _vecPotion[1];
                break;
            case "BigPotion":
                _eSelectedPotionType = PotionType.ExpMax;
                _pSelectedPotion = _vecPotion[2];
                break;
        }
        
        SetDimButtons();
    }

    /// <summary>
    /// On release, the hold timer is cleared and the repeat interval is restored. On press, one
    /// step is applied at once and the direction is recorded for Update.
    /// </summary>
    void OnPressButton(GameObject btn, bool isPressed)
    {
        _isPressed = isPressed;
        if(!isPressed)
        {
            startMacroDelayTime = 0;
            addCntDelay = fMaxSpeed;
            return;
        }

        switch(btn.name)
        {
            case "btnAddCount":
                _eSelectAddSub = eAddSub.ADD;
                AddUseCount();
                break;
            case "btnSubCount":
                _eSelectAddSub = eAddSub.SUB;
                SubUseCount();
                break;
        }

        UpdateUI();
    }

    void SetMercInfo()
    {
        if(_pMercInfo == null)
            return;

        //슬롯 셋
        _pMercSlot.SetSlotMercenary(_pMercInfo);
        _lbBeforeLv.text = string.Format("LV.{0:0}", _pMercInfo.iLv);
        //이름 셋
        var names = string.Empty;
        var desc = string.Empty;
        StringMgr.PTR.GetMercenaryStr(_pMercInfo.iTableId, out names, out desc);
        _lbName.text = names;
        // The name colour follows the table grade. Without a table row, the previous colour stays.
        MercenaryTbl mercTbl = MercenaryTblMgr.PTR.Find(_pMercInfo.iTableId);
        if(mercTbl == null) return;
        _lbName.color = Const.GetGradeColor(mercTbl.iinfo_grade);
    }

    void GetHavingCount()
    {
        // Owned counts are read by item id, one id per slot in small, medium, big order. A missing
        // item counts as zero.
        ItemInfo info = InfoMgr.PTR.GetItemInfoFromItemId(6);
        if(info != null)
            _vecPotion[0]._iHavingCount = info.iCount;
        else
            _vecPotion[0]._iHavingCount = 0;    
               
        info = InfoMgr.PTR.GetItemInfoFromItemId(5);
        if(info != null)
            _vecPotion[1]._iHavingCount = info.iCount;
        else
            _vecPotion[1]._iHavingCount = 0;

        info = InfoMgr.PTR.GetItemInfoFromItemId(4);
        if(info != null)
            _vecPotion[2]._iHavingCount = info.iCount;
        else
            _vecPotion[2]._iHavingCount = 0;
    }

    /// <summary>
    /// Shows "used/owned" for each of the three slots.
    /// </summary>
    void SetUseCount()
    {
        int havingCount = _vecPotion[0]._iHavingCount;
        int useCount = _vecPotion[0]._iUseCount;
        _vecPotion[0]._lbCount.text = string.Format("{0:0}/{1:0}", useCount, havingCount);

        havingCount = _vecPotion[1]._iHavingCount;
        useCount = _vecPotion[1]._iUseCount;
        _vecPotion[1]._lbCount.text = string.Format("{0:0}/{1:0}", useCount, havingCount);

        havingCount = _vecPotion[2]._iHavingCount;
        useCount = _vecPotion[2]._iUseCount;
        _vecPotion[2]._lbCount.text = string.Format("{0:0}/{1:0}", useCount, havingCount);
    }

    void AddUseCount()
    {
        // Adding stops once the preview already reaches max level, so the preview level must be
        // current when this runs.
        if(_iPreviewLv >= _iMaxLv)
            return;

        int havingCount = _pSelectedPotion._iHavingCount;
        int useCount = _pSelectedPotion._iUseCount;
        if(havingCount <= useCount)
            return;

        _pSelectedPotion._iUseCount ++;
    }

    void SubUseCount()
    {
        int havingCount = _pSelectedPotion._iHavingCount;
        int useCount = _pSelectedPotion._iUseCount;
        if(0 >= useCount)
            return;

        _pSelectedPotion._iUseCount --;
    }

    public void SetCloseCb(Action cb)
    {
        _cbClose = cb;
    }

    /// <summary>
    /// Draws the mercenary's actual progress. The bar for level L uses the table value for L + 1,
    /// the same value SetExpPreviewGauge looks up first. A table value of zero or less leaves the
    /// labels and slider unchanged.
    /// </summary>
    void SetExpGauge()
    {
        if(_pMercInfo == null)
            return;

        //레벨별 풀게이지수치 구함
        int grade = _pMercInfo.iGrade;
        int lv = _pMercInfo.iLv + 1;
        int maxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(grade, lv);
        if(maxExp <= 0) 
            return;
        
        //현재 경험치
        int myExp = _pMercInfo.iExp;
        
        // At max level the bar is shown empty with a MAX label instead of a ratio.
        if(_pMercInfo.iLv == _iMaxLv)
        {
            _lbAfterLv.text = string.Format("LV.{0:0}(MAX)", _pMercInfo.iLv);
            _lbExpValue.text = string.Format("MAX");
            _slExp.value = 0;
        }
        else
        {
            _lbAfterLv.text = string.Format("LV.{0:0}", _pMercInfo.iLv);
            _lbExpValue.text = string.Format("{0:0}/{1:0}", myExp, maxExp);
            _slExp.value = (float)myExp / (float)maxExp;
        }

        // The preview slider is cleared here; SetExpPreviewGauge, which UpdateUI calls afterwards,
        // redraws it.
        _slExpPreview.value = 0;
    }

    /// <summary>
    /// Adds the experience from every slot's use count to the current experience and carries it
    /// across level thresholds. Example: level 5 with 50 exp and 3 small potions gives 350. If
    /// level 6 needs 200, one pass gives level 6 with 150. If level 7 needs 300, the next pass
    /// breaks, and the label shows 150/300.
    /// </summary>
    void SetExpPreviewGauge()
    {   
        if(_pMercInfo == null)
            return;

        // A mercenary already at max level keeps its previous preview values.
        if(_pMercInfo.iLv == _iMaxLv)
            return;

        _iPreviewLv = _pMercInfo.iLv;
        _iPreviewExp = _pMercInfo.iExp;

        int overExp = 0;
        int newExp = 0;
        int maxExp = 0;
        int grade = _pMercInfo.iGrade;

        //총 획득 경험치
        newExp += _vecPotion[0]._iUseCount * SMALL_POTION_VALUE;
        newExp += _vecPotion[1]._iUseCount * MEDIUM_POTION_VALUE;
        newExp += _vecPotion[2]._iUseCount * BIG_POTION_VALUE;
        newExp += _iPreviewExp;
        _iPreviewExp = newExp;

        while(true)
        {
            //반복문 맨처음 _iPreviewLv 일때 수치를 계산하기 때문에 cm_exp 테이블엔 (_iMaxLv + 1)까지의 값이 들어있어야 한다
            maxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(grade, _iPreviewLv + 1);
            // When the next level has no table value, the current level's value is used instead.
            if(maxExp <= 0)
                maxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(grade, _iPreviewLv);

            // Only whether levelupCount is positive matters; each pass subtracts one threshold and
            // moves up one level. overExp can go negative on the last pass, but by then
            // _iPreviewExp already holds the last non-negative remainder.
            int levelupCount = newExp / maxExp;
            overExp = newExp - maxExp;
            newExp = overExp;

            //레벨업 안했으면 반복 멈춤
            if(levelupCount <= 0)
                break;
            
            //레벨업 했는데 맥스레벨이면 경험치 없앰
            if(_iPreviewLv >= _iMaxLv)
            {
                _iPreviewExp = 0;
                break;
            }
            //레벨업 했으면 레벨올리고 다시 계산
            else
            {
                _iPreviewLv += 1;
                _iPreviewExp = newExp;
            }
        }

        // maxExp here is the threshold from the last loop pass, the one for the level after the
        // preview level.
        if(_iPreviewLv >= _iMaxLv)
        {
            _lbAfterLv.text = string.Format("LV.{0:0}(MAX)", _iPreviewLv);
            _slExpPreview.value = 0;
            _lbExpValue.text = string.Format("MAX");
            _lbExpValue.color = new Color32(238, 241, 219, 255);
        }
        else
        {
            _lbAfterLv.text = string.Format("LV.{0:0}", _iPreviewLv);
            _slExpPreview.value = (float)_iPreviewExp / (float)maxExp;
            _lbExpValue.text = string.Format("{0:0}/{1:0}", _iPreviewExp, maxExp); 
            _lbExpValue.color = new Color32(238, 241, 219, 255);
        }
    }

    /// <summary>
    /// Tries counts 0, 1, 2 and so on for the selected potion, recomputing the preview each time.
    /// It stops at the first count whose preview reaches max level, or at the owned count. Counts
    /// chosen on the other slots stay and are included in every preview.
    /// </summary>
    void SetMaxExpPreviewGauge()
    {
        if(_pMercInfo == null)
            return;

        int havingCount = _pSelectedPotion._iHavingCount;
        if(havingCount <= 0)
            return;

        for(int i=0; i<=havingCount; i++)
        {
            // This check runs before the next count is assigned, so the count that first reached
            // max level is the one kept.
            if(_iPreviewLv >= _iMaxLv)
                break;
            
            _pSelectedPotion._iUseCount = i;
            SetExpPreviewGauge();
            SetUseCount();
        }
    }

    /// <summary>
    /// With nothing chosen, all slots look normal. Once any count is positive, only the selected
    /// type stays undimmed.
    /// </summary>
    void SetSlotDim()
    {
        if(_vecPotion[0]._iUseCount <= 0 && 
           _vecPotion[1]._iUseCount <= 0 && 
           _vecPotion[2]._iUseCount <= 0)
        {
            _vecPotion[0].SetActive(true);
            _vecPotion[1].SetActive(true);
            _vecPotion[2].SetActive(true);
        }
        else
        {
            switch(_eSelectedPotionType)
            {
                case PotionType.ExpSmall:
                    _vecPotion[0].SetActive(true);
                    _vecPotion[1].SetActive(false);
                    _vecPotion[2].SetActive(false);
                    break;
                case PotionType.ExpMedium:
                    _vecPotion[0].SetActive(false);
                    _vecPotion[1].SetActive(true);
                    _vecPotion[2].SetActive(false);
                    break;
                case PotionType.ExpMax:
                    _vecPotion[0].SetActive(false);
                    _vecPotion[1].SetActive(false);
                    _vecPotion[2].SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Sends only the selected potion's type and count; counts chosen on other slots are not sent.
    /// A zero count shows a message instead.
    /// </summary>
    private void RequestUseExpPotion()
    {
        int iUseCount = _pSelectedPotion._iUseCount;
        if(iUseCount <= 0)
        {
            string msg = Localize.Get("msg_need_select_exp_potion");
            LobbyUIController.Inst.showMsgWithBtn(msg);
            return;
        }
        
        // The loading indicator stays up until _cbUseExpPotion hides it.
        LobbyUIController.Inst.mLoading.show();

        NetworkMain.Instance.Item_RequestItemUseExpPotion(_pMercInfo.iServerId, 
                                                          (int)_eSelectedPotionType, 
                                                          iUseCount, 
                                                          _cbUseExpPotion);
    }

    private void _cbUseExpPotion(int result, Nettention.Proud.ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        if(result != 0)
        {
            // A non-zero result is turned into an eSE_TYPE name, which is used as the localization
            // key for the error message.
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg);
            return;
        }

        // Fields are read in this fixed order: potion item server id, used count, mercenary server
        // id, new level, new experience. The order must match the server's packet layout.
        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

        int iUseExpPotionItemServerId = 0;
        message.Read(out iUseExpPotionItemServerId);
        ItemInfo info = InfoMgr.PTR.GetItemInfoFromServerId(iUseExpPotionItemServerId);
        
        int iUseCount = 0;
        message.Read(out iUseCount);
        InfoMgr.PTR.SetExpPotionCnt(_eSelectedPotionType, iUseExpPotionItemServerId, iUseCount);
        // The snapshot is taken before the new level and experience are written into _pMercInfo,
        // so ExpCalculator receives both the earlier and the updated values.
        MercenaryInfo beforeMercenaryInfo = CopyMercenaryInfo(_pMercInfo);

        int iServerId = 0;
        message.Read(out iServerId);
        MercenaryInfo mercInfo = InfoMgr.PTR.GetMercenaryInfo(iServerId);
        // The stored mercenary replaces the local reference only when its server id matches.
        if(mercInfo.iServerId == _pMercInfo.iServerId)
            _pMercInfo = mercInfo;
        
        int lv = 0;
        message.Read(out lv);
        if(_pMercInfo != null)
            _pMercInfo.iLv = lv;

        int exp = 0;
        message.Read(out exp);
        if(_pMercInfo != null)
            _pMercInfo.iExp = exp;

        //각종 버튼 비활성화
        _isDontTouch = true;
        NoFadeBgTouchDestroy = true;
        SetDimButtons(true);

        // The callback is registered before CalcMercExpBar starts, so the popup is unlocked when
        // ExpCalculator calls it.
        ExpCalculator.Inst.SetCallBack(FinishIncreaseExpGauge);
        ExpCalculator.Inst.CalcMercExpBar(beforeMercenaryInfo, _pMercInfo, ref _slExp, ref _lbExpValue, ref _lbBeforeLv);

        InfoMgr.PTR.NotifyPowerUpdated();
	}

    /// <summary>
    /// Reloads the mercenary, which clears all use counts, then redraws and re-enables input.
    /// </summary>
    private void FinishIncreaseExpGauge()
    {
        InitUI(_pMercInfo);
        UpdateUI();

        //버튼 다시 활성화
        _isDontTouch = false;
        NoFadeBgTouchDestroy = false;
    }

    /// <summary>
    /// Loads the mercenary and resets the preview. If its table row is missing, the max level and
    /// use counts keep their previous values.
    /// </summary>
    private void InitUI(MercenaryInfo info)
    {
        if(info == null)
            return;

        _pMercInfo = info;
        _iPreviewLv = info.iLv;
        _iPreviewExp = info.iExp;
        MercenaryTbl mercTbl = MercenaryTblMgr.PTR.Find(info.iTableId);
        if(mercTbl == null)
            return;

        _iMaxLv = mercTbl.iMaxLevel;
        _slExpPreview.value = 0;

        _vecPotion[0]._iUseCount = 0;
        _vecPotion[1]._iUseCount = 0;
        _vecPotion[2]._iUseCount = 0;
    }

    /// <summary>
    /// Copies ids, grade, enchant level, level, experience and max stats into a new object; other
    /// fields keep their defaults. The nested pStats block fills the stats object the new
    /// MercenaryInfo already holds; it does not assign a new one.
    /// </summary>
    MercenaryInfo CopyMercenaryInfo(MercenaryInfo info)
    {
        return new MercenaryInfo()
        {
            iServerId = info.iServerId,
            iTableId = info.iTableId,
            iGrade = info.iGrade,
            iEnchantLv = info.iEnchantLv,
            iLv = info.iLv,
            iExp = info.iExp,
            pStats = 
            {
                pMax =
                {
                    iHp         = info.pStats.pMax.iHp,
                    iHpRecover  = info.pStats.pMax.iHpRecover,
                    iPatk       = info.pStats.pMax.iPatk,
                    iPdef       = info.pStats.pMax.iPdef,
                    iMatk       = info.pStats.pMax.iMatk,
                    iMdef       = info.pStats.pMax.iMdef
                }
            }
        };
    }

    /// <summary>
    /// Switching the effect off and then on restarts it.
    /// </summary>
    void PlayEffect()
    {
        ObjectUtils.SetActive(_goEffect, false);
        ObjectUtils.SetActive(_goEffect, true);
    }

    /// <summary>
    /// Passing true dims all four buttons whatever the counts are.
    /// </summary>
    void SetDimButtons(bool isAllDim = false)
    {
        if(isAllDim)
        {
            ObjectUtils.SetActive(_arrDimButtons[0], true);
            ObjectUtils.SetActive(_arrDimButtons[1], true);
            ObjectUtils.SetActive(_arrDimButtons[2], true);
            ObjectUtils.SetActive(_arrDimButtons[3], true);
        }
        else
        {
            int useCount = _pSelectedPotion._iUseCount;
            int havingCount = _pSelectedPotion._iHavingCount;

            //증가 버튼
            if(useCount >= havingCount || _iMaxLv <= _iPreviewLv)
                ObjectUtils.SetActive(_arrDimButtons[0], true);
            else
                ObjectUtils.SetActive(_arrDimButtons[0], false);

            //감소 버튼
            if(useCount <= 0)
                ObjectUtils.SetActive(_arrDimButtons[1], true);
            else
                ObjectUtils.SetActive(_arrDimButtons[1], false);

            //max 버튼
            if(useCount >= havingCount || havingCount <= 0 || _iMaxLv <= _iPreviewLv)
                ObjectUtils.SetActive(_arrDimButtons[2], true);
            else
                ObjectUtils.SetActive(_arrDimButtons[2], false);

            //사용 버튼
            if(useCount <= 0 || _iMaxLv <= _pMercInfo.iLv)
                ObjectUtils.SetActive(_arrDimButtons[3], true);
            else
                ObjectUtils.SetActive(_arrDimButtons[3], false);
        }
    }
}
