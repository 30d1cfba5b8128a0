/*
 * Root controller of the world boss battle UI. onCreate attaches the matching WorldBossChildPanel
 * subclass to each of four named panels under the camera and hides all but the main one. Start
 * stores each panel's show and close callbacks in dictionaries keyed by WorldBossUIKey, so
 * ShowPanel and ClosePanel can open or close a panel by key. The Sm methods relay battle events
 * such as damage, buffs, cooldowns, boss skills, transformation, and clear or failure to the main
 * panel or a result panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldBossInGameUI : BaseIngameUI
{
    public enum WorldBossUIKey
    {
        MAIN_PANEL,
        OPTION_PANEL,
        FAIL_RESULT_PANEL,
        CLEAR_RESULT_PANEL,
    }

    public enum BossSkillType
    {
        /// <summary>
        /// Numbering starts at 1, so GRAVITY is 2 and FINAL_DESTINATION is 3.
        /// </summary>
        DEEP_IMPECT = 1,
        GRAVITY,
        FINAL_DESTINATION,
    }

    /// <summary>
    /// Base for the four panels. Awake runs OnLoad, which points _cbShow and _cbClose at the
    /// virtual Show and Close, so calls through the delegates reach subclass overrides.
    /// </summary>
    public class WorldBossChildPanel : MonoBehaviour
    {
        protected WorldBossInGameUI _wbRoot;
        protected GameObject _root;
        public GameObject _Root { get { return _root; } }
        public System.Action _cbShow;
        public System.Action _cbClose;

        void Awake()
        {
            OnLoad();
        }

        protected virtual void OnLoad()
        {
            _root = gameObject;
            _cbShow = Show;
            _cbClose = Close;
            // Expects the WorldBossInGameUI component two transforms above the panel; with other
            // nesting, _wbRoot is null.
            _wbRoot = base.transform.parent.parent.GetComponent<WorldBossInGameUI>();
        }

        protected virtual void Show()
        {
            if (!_root.activeSelf)
            {
                _root.SetActive(true);
            }
        }

        protected virtual void Close()
        {
            if (_root.activeSelf)
            {
                _root.SetActive(false);
            }
        }

        /// <summary>
        /// Unlike Close, this is not virtual, so it hides the panel without any subclass Close
        /// logic. onCreate uses it for the initial hiding.
        /// </summary>
        public void Disable()
        {
            if (_root.activeSelf)
            {
                _root.SetActive(false);
            }
        }

        protected virtual void OnClickEvent(GameObject btn)
        {
            
        }

        protected virtual void ReturnLobby()
        {
            // Unpauses first. In quick-start dev mode the method stops there, and the battle scene
            // stays loaded.
            _wbRoot.OffPause();
            
            if (DevOptions.IS_QUICKSTART)
                return;

            BossStageMgr.PTR.ExitStage();
            // Sets the lobby's target screen to the world boss key before loading the Lobby scene.
            LobbyUIController.moveTo = UIKey.Worldboss;
            LoadScene.ShowLoadScene("Lobby");
        }
    }
    //------------------------------------ UI 스크립트 변수------------------------------------------
    public static WorldBossInGameUI Inst = null;
    private Transform _root = null;
    private UIPanel _mWbPanel = null;
    private WorldBossMainPanel _mainPanel;
    public WorldBossMainPanel _MainPanel { get { return _mainPanel; } }
    private WorldBossOptionPanel _optionPanel;
    private WorldBossFailResultPanel _failResultPanel;
    private WorldBossClearResultPanel _clearResultPanel;

    // 게이지 패널들
    public MonsterLifeGauge _pHeroHpGuage;
    public MonsterLifeGauge _pMerc1HpGuage = null;
    public MonsterLifeGauge _pMerc2HpGuage = null;

    public GameObject _goBattleStart;
    public StageTitle _pStageTitle;

	private GameObject _goBossSkillEffect;
	
	CameraFade _mFade;
	
    /// <summary>
    /// Filled once in Start. Each key can be added only once, because Dictionary.Add throws on a
    /// duplicate key.
    /// </summary>
    private Dictionary<WorldBossUIKey, System.Action> _cbShow = new Dictionary<WorldBossUIKey, System.Action>();
    private Dictionary<WorldBossUIKey, System.Action> _cbClose = new Dictionary<WorldBossUIKey, System.Action>();
    public System.Action<bool> _cbTimer;

    protected override void onCreate()
    {
        base.onCreate();
        if (!gameObject.CompareTag("UIController"))
            gameObject.tag = "UIController";

        _mWbPanel = GetComponent<UIPanel>();
        _root = camera.transform;

        // AddComponent runs the panel's Awake at once when its GameObject is active, so _cbShow
        // and _cbClose are already set when Start copies them.
        _mainPanel = Utils.GetGameObject(_root.gameObject, "MainPanel").AddComponent<WorldBossMainPanel>();
        _optionPanel = Utils.GetGameObject(_root.gameObject, "OptionPanel").AddComponent<WorldBossOptionPanel>();
        // The option and result panels are hidden right after creation; SetActiveUIPanel below
        // activates the main panel.
        _optionPanel.Disable();
        _failResultPanel = Utils.GetGameObject(_root.gameObject, "FailResultPanel").AddComponent<WorldBossFailResultPanel>();
        _failResultPanel.Disable();
        _clearResultPanel = Utils.GetGameObject(_root.gameObject, "ClearResultPanel").AddComponent<WorldBossClearResultPanel>();
        _clearResultPanel.Disable();

		// Kept as a template that SmFinalDestinyEffect clones on each use.
		_goBossSkillEffect = Utils.GetGameObject(_root.gameObject, "Child/spBossSkillEffect");
		
        _pStageTitle = Utils.GetGameObject(_root.gameObject, "StageStartTitle").GetComponent<StageTitle>();
        _mFade = ObjectUtils.GetChild<CameraFade>(_root, "FadePanel");
		
        tfGaugeRoot = ObjectUtils.GetChild(camera.transform, "GaugeUIRoot");
        tfDamageRoot = ObjectUtils.GetChild(camera.transform, "DamageUI");

        _goBattleStart = Utils.GetGameObject(obj, "Camera/StartTxt");
        Inst = this;

        SetActiveUIPanel(true);
        MakeComboUI(_mainPanel.gameObject);
    }

    protected override void Start()
    {
        base.Start();
        SetUIDelegate(WorldBossUIKey.MAIN_PANEL, _mainPanel._cbShow, _mainPanel._cbClose);
        SetUIDelegate(WorldBossUIKey.OPTION_PANEL, _optionPanel._cbShow, _optionPanel._cbClose);
        SetUIDelegate(WorldBossUIKey.FAIL_RESULT_PANEL, _failResultPanel._cbShow, _failResultPanel._cbClose);
        SetUIDelegate(WorldBossUIKey.CLEAR_RESULT_PANEL, _clearResultPanel._cbShow, _clearResultPanel._cbClose);
    }

    private void SetUIDelegate(WorldBossUIKey panel, System.Action cbShow, System.Action cbClose)
    {
        _cbShow.Add(panel, cbShow);
        _cbClose.Add(panel, cbClose);
    }

    public void ShowPanel(WorldBossUIKey panel)
    {
        // A delegate that was null at Start is skipped. A key that was never registered makes the
        // indexer throw KeyNotFoundException, e.g. if this is called before Start.
        if (_cbShow[panel] != null)
        {
            _cbShow[panel]();
        }
    }

    public void ClosePanel(WorldBossUIKey panel)
    {
        if (_cbClose[panel] != null)
        {
            _cbClose[panel]();
        }
    }

    public override void SmPlayerHitEnemyEvent()
    {
        // Without a combo calculator, the hit is not passed to the base class either.
        if (ComboCalculation == null) return;
        base.SmPlayerHitEnemyEvent();
        ComboCalculation.PrintCombo();
    }

    public JoysticHandler GetJoysticHandler()
    {
        return _mainPanel._joystickHandler;
    }

    protected override void _OnResume()
    {

    }

    /// <summary>
    /// Pausing opens the option panel; _OnResume does not close it.
    /// </summary>
    protected override void _OnPause()
    {
        ShowPanel(WorldBossUIKey.OPTION_PANEL);
    }

    public override void SwitchUIVisible(bool IsOn)
    {
        base.SwitchUIVisible(IsOn);

        _mainPanel._joystickHandler.SwitchTouchState(IsOn);
    }

    void SetActiveUIPanel( bool isActive )
    {
        ObjectUtils.SetActive(_mainPanel, isActive);
    }

    //Monster Damage
    protected override void _OnPrintDmg(Actor actor, int dmg, bool critical, DamageText dText, Actor attaker = null)
    {
        // The attacker is not forwarded to the base call; it is only used below to choose the hit
        // text style.
        base._OnPrintDmg(actor, dmg, critical, dText, null);

        Vector3 pos = actor.dmgPos;
        switch (actor._eActorType)
        {
            case ActorType.HERO:
            case ActorType.MERCENARY:
                dText.startPlayerDamaged(pos, critical, dmg);
                break;
            // Hero or transformer attackers get the player hit style, and any other attacker gets
            // the mercenary style. With no attacker, no monster damage text is printed here.
            case ActorType.MON:
                if(attaker != null)
                {
                    if (attaker._eActorType == ActorType.HERO || attaker._eActorType == ActorType.TRANSFORMER)
                    {
                        dText.startPlayerHit(pos, critical, dmg);
                    }
                    else
                    {
                        dText.startMercHit(pos, critical, dmg);
                    }
                }

                break;
        }
    }

    protected override void _OnPrintDot(Actor actor, int dmg, DotType type, DamageText dText)
    {
        base._OnPrintDot(actor, dmg, type, dText);

        Vector3 pos = actor.dmgPos;
        switch (actor._eActorType)
        {
            case ActorType.HERO:
            case ActorType.MERCENARY:
                dText.startDot(pos, type, dmg);
                break;
            // Hero-side and monster dot damage use different text methods; other actor types show
            // nothing.
            case ActorType.MON:
                dText.startDamagedDot(pos, type, dmg);
                break;
        }
    }

    protected override void OnPrintGuardRevenge(Actor actor, DamageText dText)
    {
        base.OnPrintGuardRevenge(actor, dText);
        Vector3 pos = actor.dmgPos;
        if(actor._eActorType == ActorType.HERO)
        {
            dText.PlayEffectGuardRevenge(pos);
        }
    }

    public override void ReceiveBuff(Actor actor, int skillId)
    {
        base.ReceiveBuff(actor, skillId);
        _mainPanel._mPlayerBtnMgr.AddBuffIcon(actor, skillId);
    }

    public override void RemoveBuff(Actor actor, int skillId)
    {
        base.RemoveBuff(actor, skillId);
        _mainPanel._mPlayerBtnMgr.RemoveBuffIcon(actor, skillId);
    }

    private void SmRemoveMercenaryToUi(int idx)
    {
        _mainPanel._mPlayerBtnMgr.SetMercenaryDead(idx);
    }

    private void SmUpdateCooltime(I3F2 p)
    {
        _mainPanel.UpdateCooltime(p);
    }

    //------------------변신 게이지 부분--------------------------
    public void SmUpdateTransformPoint(float ratio)
    {

    }

    void SmTransformerPointIsZero()
    {
        // Clears the transform point in the stage statistics, then reports a ratio of 0.
        BossStageMgr.PTR.pStatistics.pTransPoint.fCurrent = 0.0f;
        SmUpdateTransformPoint(0.0f);
    }

    public void SmInitTransformerSkillButton()
    {
        _mainPanel.InitTransformerSkillButton();
    }

    public void SmChangeTransformer(TransformerType type)
    {
        _MainPanel.ChangeTransformer(type);
    }

	void SmStartFade( bool isFadeIn )
	{
		if (isFadeIn)
		{
			// Both directions last 2 seconds and have no completion callback.
			_mFade.FadeIn(null, 2.0f);
		}
		else
		{
			_mFade.FadeOut(null, 2.0f);	
		}
	}
	
    void SmSetDamageWorldBossGuage(BossHpGage gage)
    {
        // Passes whether the main panel is active, so the gauge only starts its trailing effect
        // while the main UI is shown.
        bool isOn = _MainPanel.gameObject.activeSelf;
        _mainPanel.GetWorldBossHpGauge().SetDamage(gage.iDmg, gage.IMaxHp, isOn);
    }

    void SmUpdateHpUi(Actor actor)
    {
        _mainPanel.UpdateHpUi(actor);
    }

    void SmDeepImpact()
    {
        _mainPanel.PrintBossSkill(BossSkillType.DEEP_IMPECT);
    }


    void SmGravity()
    {
        _mainPanel.PrintBossSkill(BossSkillType.GRAVITY);
    }

    void SmDestination()
    {
        _mainPanel.PrintBossSkill(BossSkillType.FINAL_DESTINATION);
    }

    public void OnPause()
    {
        Utils.Pause(true);
    }

    public void OffPause()
    {
        Utils.Pause(false);
    }

    public void SmTimer(bool IsStart)
    {
        // Invokes _cbTimer without a check; the result panels call the same delegate with false
        // when shown.
        _cbTimer(IsStart);
    }

    //-------------------- 보스전 UI 부분-------------
    public void SmClearBossStage()
    {
        // Runs the clear panel's Show, which stops the timer and sends a result request to the
        // server.
        ShowPanel(WorldBossUIKey.CLEAR_RESULT_PANEL);
    }

    public void SmFailBossStage()
    {
        ShowPanel(WorldBossUIKey.FAIL_RESULT_PANEL);
    }

    public void SmInvokeTransforming(bool isDebug)
    {
        _mainPanel._mPlayerBtnMgr.InvokeTransforming(isDebug);
    }

    //최후의 심판 쓸 때 이펙트
    public void SmFinalDestinyEffect()
    {
        if (_goBossSkillEffect == null)
            return;

        // Each call adds a new clone under the camera root and activates it; the template itself
        // is left untouched.
        GameObject obj = GameObject.Instantiate(_goBossSkillEffect) as GameObject;

        Utils.AddChild(_root.gameObject, obj);
        obj.SetActive(true);
    }

    #region 키보드 세팅
    public void SmUseSkillFromKeyboard(SkillButtonType type)
    {
        _mainPanel.SmUseSkillFromKeyboard(type);
    }

    public void InvokeTransforming()
    {
        _mainPanel.InvokeTransforming();
    }

    public void SmSkillKeyState(bool pressed)
    {
        _mainPanel.SmSkillKeyState(pressed);
    }
    #endregion

    #region 키보드, 마우스 입력 부분
    private void SmUseSkillFromInput(int idx)
    {
        _mainPanel._mPlayerBtnMgr.SmUseSkill(idx);
    }
    #endregion


    public void SmStartBattle(System.Action cbEnd)
    {
        string bossName = Localize.Get("btn_world_boss");
        // The boss name is looked up from the same enemy id that the clear panel uses for its
        // level label.
        int eTblId = Const.WORLDBOSS_DIGINI_TABLE_ID;
        string charName;
        StringMgr.PTR.GetEnemyStr(eTblId, out charName);
        _pStageTitle.ActionWorldboss(bossName, charName, cbEnd);
    }

    public void SwitchFadeMainPanel(bool isActive, float durantion = 0.5f)
    {
        // isActive is negated before it is passed. The gauge root and main panel fade together
        // over the given duration.
        ActionUI.SwitchActionAlpha(tfGaugeRoot.gameObject, !isActive, durantion);
        ActionUI.SwitchActionAlpha(_mainPanel.gameObject, !isActive, durantion);
    }

    public void SmCheckTransPointSkillButtonSet(float ratio)
    {
        // Applies the same transform point ratio to the main skill button and the five numbered
        // ones.
        _mainPanel._mSkillBtnMain.CheckTransPointSkillButtonSet(ratio);
        _mainPanel._mSkillBtn1.CheckTransPointSkillButtonSet(ratio);
        _mainPanel._mSkillBtn2.CheckTransPointSkillButtonSet(ratio);
        _mainPanel._mSkillBtn3.CheckTransPointSkillButtonSet(ratio);
        _mainPanel._mSkillBtn4.CheckTransPointSkillButtonSet(ratio);
        _mainPanel._mSkillBtn5.CheckTransPointSkillButtonSet(ratio);
    }
    protected override void SetGuardDamage(I2F1 data)
    {
        _mainPanel._mPlayerBtnMgr.SetGuardDamage(data);
    }
    protected override void SetShieldTypeHpBar(I2B1 data)
    {
        _mainPanel._mPlayerBtnMgr.SetShieldTypeHpBar(data);
    }
}
