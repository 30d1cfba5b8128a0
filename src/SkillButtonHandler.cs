/*
 * Drives one in-battle skill button: onCreate caches the button, cooldown overlay, timer, dim
 * overlay, point label and a cooldown-end effect, and Init binds the button to a skill table row.
 * Presses come from the EpicButton callback, Unity's OnPress or ButtonClickedFromAI and reach
 * HandleButtonClicked. Unless cooldown, a lock, revival or death blocks it, that method sends
 * SmInvokeSkill3 for attack or SmInvokeSkill for other skills to the active hero. A transformer
 * button instead sends InvokeTransforming to the global UI. UpdateCooltime is fed each cooldown
 * tick, CheckTransPointSkillButtonSet dims skills whose point share exceeds the current ratio, and
 * Update turns a held attack into a charge after 0.4 seconds.
 */
using System;
using UnityEngine;
public class SkillButtonHandler : BaseBehaviour
{
    /// <summary>
    /// Time of the last press; both values are set together on a press and zeroed once the hero is
    /// charging, and zero in both means no hold is being tracked.
    /// </summary>
    float fPressOnTime;
    float fPressOffTime;
    /// <summary>
    /// The active hero, fetched in Start and again on each accepted press.
    /// </summary>
    private Hero pHero;

    /// <summary>
    /// Set in the inspector or through Init; onCreate logs an error when it is Invalid.
    /// </summary>
    public SkillButtonType ButtonType;
    private bool _bIsCooltime;

    private enum ButtonStateType
    {
        ReadyToUse,
        CoolingDown,
        Lack,
    }

    [SerializeField]
    int _iSkillId;
    [SerializeField]
    int _iBaseSkillId;

    /// <summary>
    /// Setting this shows or hides the cooldown sprite and always shows the active frame;
    /// UpdateCooltime writes the backing field directly, so it skips these side effects.
    /// </summary>
    public bool bIsCooltime
    {
        get
        {
            return _bIsCooltime;
        }
        set
        {
            _bIsCooltime = value;

            _sprCooltime.cachedGameObject.SetActive(_bIsCooltime);
            ObjectUtils.SetActive(_spSkillActiveFrame, true);
        }
    }
    /// <summary>
    /// Transformer point cap from its table row; ratio scales it for the label, so a cap of 100
    /// with ratio 0.35 shows 35/100.
    /// </summary>
    float _fTransPointMax;
    float _fRatio;
    public float ratio
    {
        set
        {
            _fRatio = value;
            float sp = _fTransPointMax * _fRatio;
            _lbPoint.text = string.Format("{0}/{1}", sp, _fTransPointMax);
        }
    }
    EpicButton _mBtn;
    UISprite _sprCooltime;
    UISprite _spSkillActiveFrame;
    GameObject _goDim;

    UILabel _lbPoint;
    GameObject _goEffect;
    public UILabel _lbTimer;

    public bool canUse { get { return _mBtn.isEnabled; } }

    /// <summary>
    /// When set, a press only toggles the active frame and is otherwise ignored.
    /// </summary>
    private bool _bIsDisable = false;
    public bool IsDisable
    {
        get {
            return _bIsDisable;
        }
        set {
            _bIsDisable = value;
        }
    }

    public int SkillId
    {
        get { return _iSkillId; }
    }

    public int BaseSkillId
    {
        get { return _iBaseSkillId; }
    }

    protected override void onCreate()
    {
        base.onCreate();
        _mBtn = GetComponent<EpicButton>();
        // The EpicButton press callback is the main press path.
        _mBtn.onPress = _cbOnPressed;
        _sprCooltime = ObjectUtils.GetChild<UISprite>(this, "Cooltime");
        _lbTimer = Utils.GetGameObject(gameObject, "lbTimer").GetComponent<UILabel>();
        _goDim = Utils.GetGameObject(gameObject, "spDim");
        _lbPoint = Utils.GetGameObject(gameObject, "lbPoint").GetComponent<UILabel>();

        GameObject go = Utils.GetGameObject(gameObject, "Effect"); ;
        // The cooldown-end effect is created once under the Effect child and kept hidden until
        // PlayEffect.
        _goEffect = ResourceMgr.PTR.GetEffect("FX_UI_SkillIcon_Cooltime_End",go);
        ObjectUtils.SetActive(_goEffect, false);

        _spSkillActiveFrame = Utils.GetGameObject(gameObject, "Background/spActiveFrame").GetComponent<UISprite>();

        if (ButtonType == SkillButtonType.Invalid)
        {
            Debug.LogError("Wrong SkillButtonType");
        }
        // Run with ratio 0, so a transformer button starts with its frame hidden, and a skill with
        // a nonzero point cost starts dimmed.
        CheckTransPointSkillButtonSet(0);


        // The transformer label starts at 0 over the playing transformer's cap; with no playing
        // transformer the cap stays 0.
        if (ButtonType == SkillButtonType.Transformer)
        {
            TransformerInfo transInfo = InfoMgr.PTR.PlayTransformer();
            if (transInfo != null)
            {
                TransformerTbl tblTrans = TransformerTblMgr.PTR.Find(transInfo.iTableId);

                if (tblTrans == null)
                {
                    return;
                }
                _fTransPointMax = tblTrans.ichang_point;
                _lbPoint.text = string.Format("0/{0}", _fTransPointMax);
            }
        }
    }
    protected override void Start()
    {
        base.Start();
        // In stage mode the transformer button is hidden on stages 1001 and 1002.
        if (InfoMgr.PTR.gameMode == GameMode.STAGE && ButtonType == SkillButtonType.Transformer)
        {
            if (StageMgr.PTR._iStageId == 1001 || StageMgr.PTR._iStageId == 1002)
            {
                ObjectUtils.SetActive(gameObject,false);
            }
            
        }

        pHero = TeamMgr.PTR.GetActiveHero();
    }
    
    void SetButtonOutLineColor()
    {
        HeroInfo info = InfoMgr.PTR.GetTeamHeroInfo();

        if (info == null)
        {
            return;
        }

        if (null == _spSkillActiveFrame)
        {
            return;
        }

        // The attack frame depends on the team hero's table id, with ids 1 and 2 each getting
        // their own sprite, and all five skill types share one sprite. While a transformer is
        // active, the frame is overwritten with the same sprite as table id 2's attack, whatever
        // the type.
        if (ButtonType == SkillButtonType.Attack)
        {
            if (info.iTableId == 1)
            {
                _spSkillActiveFrame.spriteName = "ui_btn_attack_noo_active";
            }
            else if (info.iTableId == 2)
            {
                _spSkillActiveFrame.spriteName = "ui_btn_attack_coon_active";
            }
        }
        else if (ButtonType == SkillButtonType.Skill1
            || ButtonType == SkillButtonType.Skill2
            || ButtonType == SkillButtonType.Skill3
            || ButtonType == SkillButtonType.Skill4
            || ButtonType == SkillButtonType.Skill5)
        {
            _spSkillActiveFrame.spriteName = "ui_skill_active";
        }

        if (TeamMgr.PTR.ISTRANSFORMER)
        {
            _spSkillActiveFrame.spriteName = "ui_btn_attack_coon_active";
        }
    }

    /// <summary>
    /// The type is set before the shared Init so the frame sprite is chosen for it.
    /// </summary>
    public void Init(int skillId, SkillButtonType type)
    {
        ButtonType = type;
        Init(skillId);
    }

    public void Init(int skillId)
    {
        // A skill id missing from the table hides the button and leaves the previous ids in place.
        SkillTbl tblSkill = SkillTblMgr.PTR.Find(skillId);
        if (tblSkill == null)
        {
            ObjectUtils.SetActive(this, false);
            return;
        }

        SetButtonOutLineColor();

        _iSkillId = skillId;
        _iBaseSkillId = tblSkill.ibase_id;
        ObjectUtils.SetActive(this, true);

        // The icon is replaced unless the table's icon is Atlas-icon.
        if (tblSkill.srIcon.Equals("Atlas-icon") == false)
        {
            _mBtn.sprite.SetSpriteSet(tblSkill.srIcon);
        }
        SetButtonState(ButtonStateType.ReadyToUse);
    }

    public void InitBtnTransformer(bool isOn)
    {
        // Visibility is applied first, so buttons that are not transformers, and the early returns
        // below, still get shown or hidden.
        gameObject.SetActive(isOn);
        if (ButtonType != SkillButtonType.Transformer)
        {
            return;
        }

        // The icon needs the team's transformer info and its table row; if either is missing, the
        // sprite stays unchanged.
        TeamInfo teamInfo = TeamMgr.PTR._pTeamInfo;
        if (teamInfo == null)
        {
            return;
        }
        TransformerInfo trans = InfoMgr.PTR.GetTransInfo(teamInfo.iTransformer);
        if (trans == null)
            return;
        TransformerTbl transTbl = TransformerTblMgr.PTR.Find(trans.iTableId);
        if (transTbl == null)
            return;

        // Same cap setup as in onCreate, taken from the playing transformer.
        if (ButtonType == SkillButtonType.Transformer)
        {
            TransformerInfo transInfo = InfoMgr.PTR.PlayTransformer();
            if (transInfo != null)
            {
                TransformerTbl tblTrans = TransformerTblMgr.PTR.Find(transInfo.iTableId);

                if (tblTrans == null)
                {
                    return;
                }
                _fTransPointMax = tblTrans.ichang_point;
                _lbPoint.text = string.Format("0/{0}", _fTransPointMax);
            }
        }

        _mBtn.sprite.SetSpriteSet(transTbl.srTransIcon);

        // The cooldown overlay and active frame start hidden; CheckTransPointSkillButtonSet shows
        // the frame once the ratio reaches 1.
        _sprCooltime.cachedGameObject.SetActive(false);
        _spSkillActiveFrame.cachedGameObject.SetActive(false);

    }

    public void UpdateCooltime(float ratio, float time)
    {
        // The first tick of a cooldown disables the button and shows the overlay.
        if (!_bIsCooltime)
        {
            _bIsCooltime = true;
            SetButtonState(ButtonStateType.CoolingDown);
        }

        if (ratio > 0)
        {
            if (!_sprCooltime.gameObject.activeSelf)
            {
                ObjectUtils.SetActive(_sprCooltime.gameObject, true);
            }
        }

        // ratio sets the overlay fill; at 0 or below the cooldown ends and the button is enabled
        // again.
        _sprCooltime.fillAmount = ratio;

        if (ratio <= 0)
        {
            _bIsCooltime = false;
            _lbTimer.gameObject.SetActive(false);
            SetButtonState(ButtonStateType.ReadyToUse);
        }

        if (_lbTimer == null)
        {
            return;
        }

        _lbTimer.gameObject.SetActive(true);

        // The timer drops the fraction and adds one, so 2.3 seconds left shows 3 and 0.2 shows 1.
        _lbTimer.text = string.Format("{0}", (int)time + 1);

        // At zero the timer is hidden again, and the end effect plays unless StageIngameUI has its
        // UI disabled.
        if (time <= 0)
        {
            _lbTimer.gameObject.SetActive(false);
        }

        bool bIsDisableUI = StageIngameUI._bIsDisableUI;

        if (time <= 0 && bIsDisableUI == false)
        {
            PlayEffect();
        }
    }

    private void SetButtonState(SkillButtonHandler.ButtonStateType buttonState)
    {
        // Only ReadyToUse and CoolingDown change anything; Lack has no case.
        switch (buttonState)
        {
            case ButtonStateType.ReadyToUse:
                _mBtn.setEnable(true);
                if (_sprCooltime != null)
                {
                    ObjectUtils.SetActive(_sprCooltime, false);
                }
                break;

            case ButtonStateType.CoolingDown:
                _mBtn.setEnable(false);
                if (_sprCooltime != null)
                {
                    ObjectUtils.SetActive(_sprCooltime, true);
                }
                break;
        }
    }

	private void _cbOnPressed(GameObject obj, bool isPressed)
	{
        // The active frame follows the press even when the button is disabled.
        _spSkillActiveFrame.enabled = isPressed;

        if (IsDisable)
            return;

        // A transformer press or release sends InvokeTransforming with false to the global UI and
        // skips the skill path.
        if (ButtonType == SkillButtonType.Transformer)
        {
            PlayMode.gUi.SendMessage("InvokeTransforming", false);
            return;
        }

        HandleButtonClicked(ButtonType, isPressed);
    }

    public void CheckTransPointSkillButtonSet(float ratio)
    {
        if (_spSkillActiveFrame == null)
        {
            return;
        }

        if(ButtonType == SkillButtonType.Transformer)
        {
            if(ratio >= 1)
            {
                ObjectUtils.SetActive(_spSkillActiveFrame,true);

            }
            else
            {
                ObjectUtils.SetActive(_spSkillActiveFrame, false); 
            }
        }

        // For any type except attack, fm_transPoint_sub divided by 100 is compared with the ratio;
        // a share above the ratio shows the dim overlay, otherwise it is hidden.
        if (ButtonType != SkillButtonType.Attack)
        {
            SkillTbl skillTbl = SkillTblMgr.PTR.Find(SkillId);
            if(skillTbl == null)
            {
                return;
            }
            // 0 => Dim Process is not necessary
            if(skillTbl.fm_transPoint_sub == 0)
            {
                return;
            }

           float SkillPercentage = skillTbl.fm_transPoint_sub / 100;

            if(SkillPercentage > ratio)
            {
                ObjectUtils.SetActive(_goDim, true);
            }
            else
            {
                ObjectUtils.SetActive(_goDim, false);
        }

        }

    }

    /// <summary>
    /// 스킬 누를때와는 다르게 선택된 상태 여부만 체크
    /// 키 누른 상태에서 state값 강제변화가 있었을때 처리용함수
    /// </summary>
    void CheckSendButtonHoldState(bool isPressed)
    {
        // A disabled button always reports released.
        if (IsDisable)
            isPressed = false;

        GameObject goPlayer = TeamMgr.PTR.ActiveHero();
        if (null == goPlayer)
        {
            return;
        }

        if(null == pHero)
        {
            pHero = TeamMgr.PTR.GetActiveHero();
        }

        // While the hero's step-move lock is set, the hold state is not forwarded.
        if (pHero.bStepMoveActionLock)
        {
                return;
        }
        if (ButtonType == SkillButtonType.Attack)
        {
            goPlayer.SendMessage("SmSetComboPressState",
                isPressed
                );
        }
    }

    void OnPress(bool isPressed)
    {
        // Unity's OnPress message feeds the same path as the EpicButton callback.
        _cbOnPressed(obj, isPressed);
    }
    void ButtonClickedFromAI()
    {
        // Lets AI fire a press without touching the button's visuals.
        HandleButtonClicked(ButtonType, true);
    }

    void HandleButtonClicked(SkillButtonType skillType, bool isPressed = true)
    {
        // For attack the hold flag is written before any check, so a release clears it even during
        // cooldown or a lock.
        if (skillType == SkillButtonType.Attack)
        {
            pHero.bPressResult = isPressed;
        }

        if (_bIsCooltime)
            return;
        
        if (pHero.bStepMoveActionLock)
            return;
        if (pHero._bIsMoveLock)
            return;

        if (pHero._eState == StateType.REVIVAL) // 부활중 
        {
            return;
        }

        if (pHero._eState == StateType.DEATH) // 사망중
        {
            return;
        }

        if (isPressed == true)
        {
            // On a press the result flag keeps the value just set for Attack (held), and a skill
            // press clears it.
            pHero.bPressResult = ButtonType == SkillButtonType.Attack;

            // pHero is refreshed before the press times are recorded and the skill message is
            // sent.
            pHero = TeamMgr.PTR.GetActiveHero();
            // Both times equal the press time, which Update uses to measure the 0.4 second hold.
            fPressOnTime = Time.time;
            fPressOffTime = Time.time;
            if (ButtonType == SkillButtonType.Attack)
            {
                pHero.SendMessage("SmInvokeSkill3", SkillId);
            }

            if (ButtonType != SkillButtonType.Attack)
            {
                pHero.SendMessage("SmInvokeSkill", SkillId);
            }
        }
    }

    void _CbSkillUsed(bool isActivated)
    {
        if (isActivated)
        {
           
        }
        
    }

    void Update()
    {
        if (pHero == null)
        {
            return;
        }

        if (pHero._eState == StateType.DEATH)
        {
            return;
        }

        // Once the hero is charging, the press times are zeroed so no further charge or attack
        // message is sent for this press.
        if (pHero.bCharging)
        {
            fPressOffTime = 0;
            fPressOnTime = 0;
            return;
        }

        if (!pHero.bPressResult)
            return;

        if (fPressOffTime == 0 && fPressOnTime == 0)
            return;

        // deltaTime is added so the hold counts the frame in progress; past 0.4 seconds the charge
        // message is sent every frame.
        if (Time.time + Time.deltaTime - fPressOnTime > 0.4f && Time.time + Time.deltaTime - fPressOffTime > 0.4f)
        {
            if (pHero.isActiveSelf)
                pHero.gameObject.SendMessage("SmChargingSkill");

            return;
        }

        // Within the first 0.4 seconds, an idle hero is sent the attack again.
        if (pHero._eState == StateType.IDLE)
        {
            if (pHero.isActiveSelf)
                pHero.gameObject.SendMessage("SmInvokeSkill3", SkillId);
        }
    }
    private void PlayEffect()
    {
        // Deactivating first restarts the effect even when it is still active.
        ObjectUtils.SetActive(_goEffect, false);
        ObjectUtils.SetActive(_goEffect, true);
    }
}
