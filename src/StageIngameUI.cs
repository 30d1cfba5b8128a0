/*
 * Runs the in-battle UI of a stage. onCreate finds the camera's widgets by path, wires their
 * buttons, and creates the question box, the player face buttons and the change panel for the
 * played transformer. Start plays an optional cutscene and then the start title, whose end
 * callback starts the timer, auto battle and the widgets. Game code reaches the UI through Inst
 * and the Sm methods, which pass HP, cooldowns, buffs, damage text and transform points on to the
 * skill buttons and the StagePlayerButtonManager. Death, revival, clear and fail go through the
 * revival popup, the question and message boxes and a fail coroutine before the lobby scene loads,
 * while a tutorial coroutine scripts the first battle and LateUpdate turns actor visibility into
 * enemy-direction arrows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using KSPlugins;

/// <summary>
/// Members that are used here but not declared here, such as _gMgr, _mMsgBox, tfGaugeRoot,
/// tfDamageRoot, trf, obj and camera, come from BaseIngameUI. The overrides below call the base
/// first and then add stage handling.
/// </summary>
public class StageIngameUI : BaseIngameUI
{
    /// <summary>
    /// Holds the children of the tutorial prefab's TutorialPanel, in hierarchy order. ActionLoop
    /// reads indices 0 to 4, so that panel needs at least five children in that order.
    /// </summary>
    private List<GameObject> _lsLayer = new List<GameObject>();
    /// <summary>
    /// Scratch holder for the localized tutorial line that is on screen.
    /// </summary>
    private string _strTxt = string.Empty;

    /// <summary>
    /// Set at the end of onCreate and cleared in OnDestroy, so it is null before creation finishes
    /// and after the UI is destroyed.
    /// </summary>
    public static StageIngameUI Inst = null;

    // stage
    GameObject _goTutorialPanel;
    /// <summary>
    /// The TutorialPanel child of _goTutorialPanel. Only SetTutorialMode sets it.
    /// </summary>
    GameObject _tutorialPanel;

    BandiWindow _bandiWindow;
    GameObject _goWidgetPanel;
    GameObject _goPausePanel;
    StageClearPopup _pStageClearPopup;
    FarmClearResultPopup _FarmClearResultPanel;           
    InfinityClearPanel _pInfinityClearPanel;
    BossAppearPanel _mBossAppearPanel;

    GameObject _ChangeSonokongPanelObj;
    GameObject _ChangeElizabethPanelObj;
    GameObject _ChangeTanPanelObj;
    GameObject _ChangeRihulPanelObj;

    ChangeTransformerPanel _ChangeSonokongPanel;       //  변신 연출 패널
    ChangeTransformerPanel _ChangeElizabethPanel;       //  변신 연출 패널
    ChangeTransformerPanel _ChangeTanPanel;       //  변신 연출 패널
    ChangeTransformerPanel _ChangeRihulPanel;       //  변신 연출 패널

    QuestionBox _mQBox;
    StagePlayerButtonManager PlayerBtnMgr;
    CameraFade _mFade;
    JoysticHandler JoystickHandler;
    GameObject _goGoNext;
    GameObject _goBlood;
    
    StageDpsUpdator _mDpsUpdater;
    UILabel _lbTimer;
    UILabel _lbTimeLimit;
    GameObject _goTimeLimit;

    GameObject _goDmgDisplayEffect;
    GameObject _goStartBattleTxt;

    GameObject _goRespawnBoss;
    UILabel _lbBossName;
    GameObject _goStageStabUI;
    UILabel _lbStageStapCnt;
    HpGauge _pBossHpGauge;                         
    GameObject _goStageFailPanel;

	/// <summary>
	/// Revival popup. It is hidden at init and shown by ShowRevival.
	/// </summary>
	GameObject _goRevivalPopup;
    UILabel _lbRevivalNeedRubyCnt;
    UILabel _lbRevivalHavingRubyCnt;
    /// <summary>
    /// Set after a paid server revival succeeds. Once it is true, ShowRevival and ReturnToLobby
    /// treat the stage as having no further revival.
    /// </summary>
    bool _isRevival = false;

    GameObject _goEnemyDirection;
    GameObject _goArrowL;
    GameObject _goArrowR;

    SkillButtonHandler SkillButtonMain;
    SkillButtonHandler SkillButton1;
    SkillButtonHandler SkillButton2;
    SkillButtonHandler SkillButton3;
    SkillButtonHandler SkillButton4;
    SkillButtonHandler SkillButton5;
    SkillButtonHandler btnTransformer;

    Transform _tfUiParent;
    GameObject _goPotion;       //  포션 사용버튼
    UISprite _spPotionIcon;     // 포션 아이콘
    UILabel _lbPotionCnt;       // 포션 갯수
    /// <summary>
    /// Potions usable in this stage. SetPotion caps it at 2 and _UsePotion lowers it.
    /// </summary>
    int _iPotionCnt;
    public int iPotionCnt { get { return _iPotionCnt; } }

    /// <summary>
    /// Static, so it is shared by every instance and keeps its value after this UI is destroyed.
    /// SmFadeWidetPanel sets it to whether the widget panel was last faded out.
    /// </summary>
    public static bool _bIsDisableUI = false;

    /// <summary>
    /// Answers cb with the first usable hero skill, checked in the order Skill1 to Skill4, and
    /// falls back to the main attack. SkillButton5 is never checked, and a null cb gets no answer.
    /// </summary>
    void SmAskUsableHeroSkill(ActionGenerals<SkillButtonType> cb)
    {
        if (cb != null)
        {
            if (SkillButton1.canUse)
            {
                // Skill 1
                cb.action(SkillButton1.ButtonType);
                return;
            }
            else if (SkillButton2.canUse)
            {
                // Skill 2
                cb.action(SkillButton2.ButtonType);
                return;
            }
            else if (SkillButton3.canUse)
            {
                // Skill 3
                cb.action(SkillButton3.ButtonType);
                return;
            }
            else if (SkillButton4.canUse)
            {
                // Skill 4
                cb.action(SkillButton4.ButtonType);
                return;
            }
            else
            {
                // main
                cb.action(SkillButtonMain.ButtonType);
            }
        }
    }

    /// <summary>
    /// Auto battle toggle. SetAutoBattleState and clicks handled in _cbOnClickAction set its state.
    /// </summary>
    EpicButton _btnAutoBtl;
    public MonsterLifeGauge _pHeroHpGuage;
    public MonsterLifeGauge _pMerc1HpGuage;
    public MonsterLifeGauge _pMerc2HpGuage;
    GameObject _goClearEffect;
    StageTitle _pStageStartTitle;

    /// <summary>
    /// Once true, app-pause handling and the enemy arrows in LateUpdate stop. In stage mode,
    /// revival prompts also stop.
    /// </summary>
    bool _bIsStageClear = false;
    public void SetStageClear(bool isClear)
    {
        _bIsStageClear = isClear;
    }

    #region Stage Clear
    /// <summary>
    /// Shows the result screen for the mode. Quick start mode shows only a notice. Both the clear
    /// popup and the infinity panel must have been found at init; otherwise nothing happens, not
    /// even the DPS or widget changes.
    /// </summary>
    void SmStageCleared(bool isCheat)
    {
        if (DevOptions.IS_QUICKSTART)
        {
            _mMsgBox.showWithButton("스테이지 클리어.\n오프라인 모드에서는 결과 화면을 볼수 없음.", null);
            return;
        }

        if (_pStageClearPopup == null)
			return;

        if (_pInfinityClearPanel == null)
            return;
		
		// DPS updates stop and the widget panel is hidden before the result screen opens, so the
		// HUD does not keep changing behind it.
		_mDpsUpdater.enabled = false;

        ObjectUtils.SetActive(_goWidgetPanel, false);

        switch(PlayMode.eGameMode)
        {
            case GameMode.INFINITY_D:
            _pInfinityClearPanel.show();
                break;

            default:
                // In this branch any stage type other than NORMAL uses the farm result panel,
                // shown as a win (true). The loss case is shown from _cbReturnToLobby with false.
                if (StageMgr.PTR.m_eStageType == StageMgr.eType.NORMAL)
                {
                    _pStageClearPopup.show(_gMgr, isCheat);
                }
                else
                {
                    _FarmClearResultPanel.show(_gMgr, true);
                }
                break;
        }
    }
    #endregion

    /// <summary>
    /// Greys out the face button of the mercenary at idx. SmRevivalMercenaryToUi undoes it.
    /// </summary>
    void SmRemoveMercenaryToUi(int idx)
	{
        PlayerBtnMgr.SetMercenaryDead(idx);
	}

    void SmRevivalMercenaryToUi(int idx)
    {
        PlayerBtnMgr.SetMercenaryRevival(idx);
    }

    // A fallen hero: once its death clip has played, the stage's manager
    // offers the revival (a farm its loss).
    void SmShowRevivalPopup(float time)
    {
        // Invoke finds the method by name, so _HandlePlayerKilled must keep that name. time is the
        // delay in seconds.
        Invoke("_HandlePlayerKilled", time);
    }

    void _HandlePlayerKilled()
    {
        // Hands the outcome to the game manager. With SendMessage's default options, _gMgr must
        // have a receiver named HandlePlayerKilled.
        _gMgr.SendMessage("HandlePlayerKilled");
    }

    void SmUsePotionToUI()
    {

    }

    void SmShowGoNext()
    {
        // Started by name, so StopCoroutine("GoNextCoroutine") can stop it. Calling this again
        // while one runs starts a second blinker on the same object.
        StartCoroutine("GoNextCoroutine");
    }

    IEnumerator GoNextCoroutine()
    {
        // Blinks the go-next marker. Its active state flips every 0.4 s, and after 4 s it is
        // forced off, which gives about ten flips.
        float entireDuration = 4f;
        float goStateDuration = 0.4f;

        float startTime = Time.time;
        float goCurrentStateStartTime = startTime;

        while (true) {
            float elapsed = Time.time - startTime;

            // Checked on every frame because the object can be destroyed while the coroutine runs.
            if (_goGoNext == null) yield break;
            
            if (elapsed >= entireDuration) {
                _goGoNext.SetActive(false);
                yield break;
            }
           
            float goElapsed = Time.time - goCurrentStateStartTime;

            if (goElapsed >= goStateDuration) {
                _goGoNext.SetActive(!_goGoNext.activeSelf);
                goCurrentStateStartTime = Time.time;
            }

            // yield return 0 waits one frame, the same as yield return null.
            yield return 0;
        }
    }

    public void SmInvokeTransforming(bool isDebug)
    {
        // Forwards to the button manager, passing isDebug through. InvokeTransforming does the
        // same.
        PlayerBtnMgr.InvokeTransforming(isDebug);
    }

    public override void SmUpdateHpUi(Actor actor)
    {
        base.SmUpdateHpUi(actor);

        // HpRatio is read after the base update. The hero and mercenary face buttons take this
        // ratio.
        float ratio = actor.pStats.HpRatio;
        switch (actor._eActorType)
        {
            case ActorType.HERO:
                PlayerBtnMgr.UpdateHeroHp(ratio);
                // The blood overlay stays on while the hero's HP is below 30%. A ratio of 0.25
                // turns it on, and 0.3 or more turns it off.
                OnBlood(ratio < 0.3f);
                break;

            case ActorType.MERCENARY:
                // 경비병 체력 출력 안함
                if (actor._ePvpActorType != PvpActorType.OTHER_MERCENARY1
                    && actor._ePvpActorType != PvpActorType.OTHER_MERCENARY2)
                {
                    // Mercenaries tagged as the other side's (OTHER_MERCENARY1 or
                    // OTHER_MERCENARY2) get no face-button HP update.
                    PlayerBtnMgr.UpdateMercHp(actor._eMercIdx, ratio);
                }
                break;
        }
    }

    /// <summary>
    /// p.i1 holds the actor type. For the hero, p.i2 is matched against each button's BaseSkillId
    /// in the order Skill1 to Skill5, and only the first match receives p.f and p.f2; an id that
    /// matches none is ignored. For a mercenary, p.i2, p.i3 and p.f go to the button manager, and
    /// p.f2 is not used.
    /// </summary>
    public void SmUpdateCooltime(I3F2 p)
    {
        ActorType actorType = (ActorType)p.i1;

        switch (actorType)
        {
            case ActorType.HERO:

                if (SkillButton1.BaseSkillId == p.i2)
                {
                    SkillButton1.UpdateCooltime(p.f, p.f2);
                }

                else if (SkillButton2.BaseSkillId == p.i2)
                {
                    SkillButton2.UpdateCooltime(p.f, p.f2);
                }

                else if (SkillButton3.BaseSkillId == p.i2)
                {
                    SkillButton3.UpdateCooltime(p.f, p.f2);
                }

                else if (SkillButton4.BaseSkillId == p.i2)
                {
                    SkillButton4.UpdateCooltime(p.f, p.f2);
                }
                else if (SkillButton5.BaseSkillId == p.i2)
                {
                    SkillButton5.UpdateCooltime(p.f, p.f2);
                }

                break;

            case ActorType.MERCENARY:
                PlayerBtnMgr.UpdateMercSkillCooltime(p.i2, p.i3, p.f);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Only p.f is read; it is the value for the boss skill cooldown gauge.
    /// </summary>
    public void SmStageBossSkillCoolTime(I3F2 p)
    {
        _pBossHpGauge.SetBossSkillCoolTimeGuage(p.f);
    }

    /// <summary>
    /// ratio is the transform charge. At 1 or less it is shown on the transformer button, and at 1
    /// or more the button leaves cooldown. At exactly 1 both happen. At 1.2 only the cooldown is
    /// cleared, and the button keeps the last ratio it was given.
    /// </summary>
    public void SmUpdateTransformPoint(float ratio)
    {
        PlayerBtnMgr.UpdateTransformPoint(ratio);

        if (ratio <= 1)
        {
            btnTransformer.ratio = ratio;
        }
        if (ratio >= 1)
        {
            btnTransformer.bIsCooltime = false;
        }
    }

    /// <summary>
    /// Replies whether a skill can be used. For the hero, param.i2 is matched against SkillId on
    /// Skill1 to Skill4, unlike SmUpdateCooltime, which matches BaseSkillId; if nothing matches
    /// there is no reply. For a mercenary, the reply is IsMercenaryCoolTime(param.i2).
    /// </summary>
    public void SmAskCooltime(ActionB1ParamI2 param)
    {
        if (param.action == null)
            return;

        ActorType actorType = (ActorType)param.i1;
        if (actorType == ActorType.HERO)
        {
            if (SkillButton1.SkillId == param.i2)
            {
                param.action(SkillButton1.canUse);
            }
            else if (SkillButton2.SkillId == param.i2)
            {
                param.action(SkillButton2.canUse);
            }
            else if (SkillButton3.SkillId == param.i2)
            {
                param.action(SkillButton3.canUse);
            }
            else if (SkillButton4.SkillId == param.i2)
            {
                param.action(SkillButton4.canUse);
            }
        }
        else if (actorType == ActorType.MERCENARY)
        {
            bool isCoolTime = PlayerBtnMgr.IsMercenaryCoolTime(param.i2);

            if (param.action != null)
                param.action(isCoolTime);
        }
    }

    void SmAppearBoss(ActionVoid cb)
    {

    }

    void AppearBoss(bool isActive)
    {
        if (_goRespawnBoss == null)
            return;
        _goRespawnBoss.SetActive(isActive);
    }

    void AppearBoss(bool isActive, string bossName)
    {
        if (_goRespawnBoss == null && _lbBossName == null)
            return;

        _goRespawnBoss.SetActive(isActive);
        _lbBossName.text = bossName;
    }

    /// <summary>
    /// Shows or hides the boss banner and sets the boss name. While the banner is up, the tutorial
    /// panel is hidden if it was loaded. Hiding the banner advances TutorialMgr to its next step.
    /// </summary>
    public void BossAppearUi(bool isActive, string bossName)
    {
        if (_goRespawnBoss == null && _lbBossName == null)
            return;
				
        _goRespawnBoss.SetActive(isActive);
        _lbBossName.text = bossName;

		if( _goTutorialPanel != null )
			ObjectUtils.SetActive( _goTutorialPanel, !isActive );

        if (!isActive)
            TutorialMgr.PTR.TutorialNextStep();
    }

    /// <summary>
    /// True fades the widget panel out over 0.3 s and false fades it in. The static _bIsDisableUI
    /// records the choice.
    /// </summary>
    void SmFadeWidetPanel(bool isOff)
    {
        ActionUI.SwitchActionAlpha(_goWidgetPanel, isOff, 0.3f);

        _bIsDisableUI = isOff;
    }

    /// <summary>
    /// Only a chat whose s1 equals the notice tag exactly is shown. The game pauses while that
    /// message box is open and resumes when it closes. Any other chat is ignored.
    /// </summary>
    void OnReceiveChat(S2 chat)
    {
        // 공지사항 메시지인 경우 팝업
        if (chat.s1 == "[공지]")
        {
            string msg = string.Format("{0} : {1}", chat.s1, chat.s2);

            Utils.Pause(true);
            _mMsgBox.showWithButton(msg, () => {
                Utils.Pause(false);
            });

            return;
        }
    }


    /// <summary>
    /// Maps the key to its button and simulates a press with SendMessage("OnPress", true). Buttons
    /// hidden in the hierarchy, as in the tutorial, are ignored, and so are types with no button
    /// here. No release is sent.
    /// </summary>
    public void SmUseSkillFromKeyboard(SkillButtonType type)
    {
        SkillButtonHandler hand = null;
        switch (type)
        {
            case SkillButtonType.SkillMain:
                hand = SkillButtonMain;
                break;
            case SkillButtonType.Skill1:
                hand = SkillButton1;
                break;
            case SkillButtonType.Skill2:
                hand = SkillButton2;
                break;
            case SkillButtonType.Skill3:
                hand = SkillButton3;
                break;
            case SkillButtonType.Skill4:
                hand = SkillButton4;
                break;
            case SkillButtonType.Skill5:
                hand = SkillButton5;
                break;
        }
        if (hand == null || hand.gameObject.activeInHierarchy == false) return;
        hand.SendMessage("OnPress", true);
    }

    /// <summary>
    /// Passes the transform charge to all six skill buttons and the transformer button, so each can
    /// adjust to the current charge.
    /// </summary>
    public void SmCheckTransPointSkillButtonSet(float ratio)
    {
        SkillButtonMain.CheckTransPointSkillButtonSet(ratio);
        SkillButton1.CheckTransPointSkillButtonSet(ratio);
        SkillButton2.CheckTransPointSkillButtonSet(ratio);
        SkillButton3.CheckTransPointSkillButtonSet(ratio);
        SkillButton4.CheckTransPointSkillButtonSet(ratio);
        SkillButton5.CheckTransPointSkillButtonSet(ratio);
        btnTransformer.CheckTransPointSkillButtonSet(ratio);
    }

    public void SmSkillKeyState(bool pressed)
    {
        // Keyboard press and release reach only the main attack button.
        SkillButtonMain.SendMessage("OnPress", pressed);
        
    }

    void SmUseSkillFromInput(int idx)
    {
        // idx is passed unchanged to the button manager, which chooses the skill.
        PlayerBtnMgr.SmUseSkill(idx);
    }

    void SmSetStageName(string stageName)
	{
		// The stage name label is looked up under the camera by path on each call. If the path is
		// missing, the call does nothing.
		Transform cameraTrf = camera.transform;
		UILabel lb = ObjectUtils.GetChild<UILabel> (cameraTrf, "WidgetPanel/AncLT/lbStageName");
		if (lb == null)
			return;

		lb.text = stageName;
	}

    void SmStartFade(bool isFadeIn)
	{
        // Both directions take 2 s, and this overload passes no completion callback.
        if (isFadeIn)
        {
            _mFade.FadeIn(null, 2.0f);
        }
        else
        {
            _mFade.FadeOut(null, 2.0f);
        }
	}

    /// <summary>
    /// param.b chooses fade in (true) or fade out, and param.action is given to CameraFade as its
    /// callback.
    /// </summary>
    void SmStartFade(ActionB1ParamB1 param)
    {
        if (param.b)
		{
            _mFade.FadeIn(param.action, 2.0f);
		}
		else
		{
            _mFade.FadeOut(param.action, 2.0f);
		}
    }

    public void SmSwitchHpBar(bool isActive)      //  hp바 enabled 조정
	{
        // tfGaugeRoot is resolved in _InitGameObjects, so this call needs init to have run.
        ObjectUtils.SetActive( tfGaugeRoot.gameObject, isActive );
	}

    /// <summary>
    /// isShow is not read; the DPS updater is always deactivated.
    /// </summary>
    void SmSwitchDpsLabel(bool isShow)
	{
        // 비활성화 처리
        ObjectUtils.SetActive( _mDpsUpdater, false );
	}

    // 데미지 임팩트 이팩트 on/off
    void SmSwitchDmgDisplayEffect(bool IsOn)
    {
        // Direct SetActive, so _goDmgDisplayEffect must have been found at init.
        _goDmgDisplayEffect.SetActive(IsOn);
    }

    // 위젯 판넬 on/off
    void SwitchWidgetPanel(bool isOn, float durantion)
    {
        // SwitchActionAlpha's flag means off, as in SmFadeWidetPanel, so isOn is inverted. The
        // fade always takes 0.2 s, and durantion is not read.
        ActionUI.SwitchActionAlpha( _goWidgetPanel, !isOn, 0.2f);
        return;
    }

    /// <summary>
    /// Loads the level-up panel prefab, parents it under the camera at unit scale and local z 1000,
    /// then starts it with the item reward and the account levels before and after. The object is
    /// returned to the caller.
    /// </summary>
    public GameObject DisplayUserLevelUpPanel( int itemId, int amount, int iAccountLevelBefore, int iAccountLevelAfter, Action cbClose = null )
	{
		GameObject obj = ResourceMgr.PTR.LoadUIGo ("Prefab/UINew/UserLevelUpPanel");
        obj.transform.parent = _tfUiParent;
		obj.transform.localScale = Vector3.one;
        Vector3 pos = obj.transform.localPosition;
        pos.Set( 0.0f, 0.0f, 1000.0f );
        obj.transform.localPosition = pos;

        UserLevelUpPanel levelUpPanel = obj.GetComponent<UserLevelUpPanel>();
        levelUpPanel.show( itemId, amount, iAccountLevelBefore, iAccountLevelAfter, cbClose );

        return obj;
    }

	public override void SmPlayerHitEnemyEvent()
	{
		base.SmPlayerHitEnemyEvent();

        // The combo count is printed after the base hit handling, once per player hit.
        ComboCalculation.PrintCombo();
	}

    protected override void SetGuardDamage(I2F1 data)
    {
        // Guard damage and the shield HP bar are drawn on the face buttons, so the two overrides
        // pass their data straight through.
        PlayerBtnMgr.SetGuardDamage(data);
    }

    protected override void SetShieldTypeHpBar(I2B1 data)
    {
        PlayerBtnMgr.SetShieldTypeHpBar(data);
    }

    /// <summary>
    /// Runs only on the tutorial stage id. It loads the in-game tutorial prefab under this object,
    /// collects the TutorialPanel children as step layers that each advance the tutorial on click,
    /// and switches the game mode to BATTLE_TUTORIAL. It then stops AI, hides every skill button
    /// and the auto battle button, and starts the scripted ActionLoop.
    /// </summary>
    public void SetTutorialMode()
    {
        if (StageMgr.PTR._iStageId != Const.TUTORIAL_STAGE_ID)
            return;

        _goTutorialPanel = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/TutorialInGame");
        Utils.AddChild(gameObject, _goTutorialPanel);
        _tutorialPanel = Utils.GetGameObject(_goTutorialPanel, "TutorialPanel");

        // Hierarchy order sets the layer indices that ActionLoop uses.
        foreach (Transform child in _tutorialPanel.transform)
        {
            _lsLayer.Add(child.gameObject);
            UIEventListener.Get( child.gameObject ).onClick = onClickEvent;
        }
        
        _bandiWindow = Utils.GetGameObject(_goTutorialPanel, "BandiWindow").GetComponent<BandiWindow>();

        InfoMgr.PTR.gameMode = GameMode.BATTLE_TUTORIAL;
		SwitchAI(false);

		SetTutorialButtonType(false, false, false, false, false, false, false);
		ObjectUtils.SetActive(_btnAutoBtl, false);

        // 다른 곳에서 코루틴으로 처리시간이 필요하여 코루틴을 보호하기 위해 다른 함수에서 호출
        StartCoroutine(ActionLoop());
    }

    /// <summary>
    /// Shows or hides each skill button and the transformer button. ActionLoop calls it to unlock
    /// buttons as each lesson begins.
    /// </summary>
    void SetTutorialButtonType(bool main, bool skill1, bool skill2, bool skill3, bool skill4, bool skill5, bool trans)
	{
		ObjectUtils.SetActive( SkillButtonMain.gameObject, main );
		ObjectUtils.SetActive( SkillButton1.gameObject, skill1 );
		ObjectUtils.SetActive( SkillButton2.gameObject, skill2 );
		ObjectUtils.SetActive( SkillButton3.gameObject, skill3 );
		ObjectUtils.SetActive( SkillButton4.gameObject, skill4 );
		ObjectUtils.SetActive( SkillButton5.gameObject, skill5 );
		ObjectUtils.SetActive( btnTransformer.gameObject, trans );
	}

    void onClickEvent( GameObject obj )
    {
        TutorialMgr.PTR.TutorialNextStep();
    }

    /// <summary>
    /// Scripted battle tutorial. Each WaitingLoop holds until TutorialMgr._bCanNextStep is true.
    /// Around each explanation the hero is move-locked and AI is stopped, and both are released for
    /// the practice part. The gates in order are the hero passing z 15, StageMgr._iStep reaching 2,
    /// the hero passing z 75, _iStep reaching 3, and then the boss at half HP or the hero at a
    /// third.
    /// </summary>
    IEnumerator ActionLoop()
    {
        TutorialMgr.PTR.C2STutorialStartSign( TutorialOrder.Battle );
        Transform hero = TeamMgr.PTR._tHero;

        // With no hero, or no Hero component, the script ends without running any lesson.
        if( hero == null )
            yield break;

        Hero pHero = hero.GetComponent<Hero>();

        if (pHero == null)
            yield break;

        // 튜토리얼 체력 설정
        pHero.pStats.pMax.iHp = 1000;
        pHero.pStats.iHp = 1000;
        pHero.pStats.iPrevHp = 1000;
        // Movement stays locked through the opening dialogue.
        pHero._bIsMoveLock = true;
		yield return new WaitForSeconds( 2f );

        // 개요
        _bandiWindow.SwitchPanel( true );
		_strTxt = Localize.Get( "tutorial_battle01" );
        _bandiWindow.ShowBandiMsg( _strTxt, BandiFace.WINK );

        yield return StartCoroutine( WaitingLoop() );
		_strTxt = Localize.Get( "tutorial_battle02" );
        _bandiWindow.ShowBandiMsg( _strTxt, BandiFace.WINK );
		yield return StartCoroutine( WaitingLoop() );
		_strTxt = Localize.Get( "tutorial_battle03" );
        _bandiWindow.ShowBandiMsg( _strTxt, BandiFace.NORMAL );
        yield return StartCoroutine(WaitingLoop());
        _bandiWindow.SwitchPanel( false );

        // 전진 조작
		_strTxt = Localize.Get( "tutorial_battle04" );
        SetLayerText(_lsLayer[0], _strTxt, true);
        yield return StartCoroutine(WaitingLoop());
        ObjectUtils.SetActive(_lsLayer[0], false);
        // The hero can move only after the forward-move layer is dismissed.
        hero.GetComponent<Hero>()._bIsMoveLock = false;

        // main 스킬 조작로 넘어가는 거 조건 추가
        while (hero.position.z <= 15f)
        {
            // The hero transform is read again each frame in case TeamMgr replaces it. The loop
            // ends once the hero passes z 15.
            hero = TeamMgr.PTR._tHero;
            yield return null;
        }
        hero.GetComponent<Hero>()._bIsMoveLock = true;

        // 메인스킬
		_strTxt = Localize.Get( "tutorial_battle05" );
        SetLayerText(_lsLayer[1], _strTxt, true);
        // Only the main attack button is visible for this lesson.
        SetTutorialButtonType(true, false, false, false, false, false, false);
        yield return StartCoroutine(WaitingLoop());
        ObjectUtils.SetActive(_lsLayer[1], false);
        hero.GetComponent<Hero>()._bIsMoveLock = false;

        SwitchAI(true);

        // Waits for stage step 2 with AI on, so the hero fights through the wave.
        while (StageMgr.PTR._iStep != 2)
            yield return null;

        hero.GetComponent<Hero>()._bIsMoveLock = true;
        SwitchAI(false);
		_bandiWindow.SwitchPanel( true );
		_strTxt = Localize.Get( "tutorial_battle06" );
        _bandiWindow.ShowBandiMsg( _strTxt, BandiFace.WINK );
        yield return StartCoroutine(WaitingLoop());
		_strTxt = Localize.Get( "tutorial_battle07" );
        _bandiWindow.ShowBandiMsg( _strTxt, BandiFace.WINK );
        yield return StartCoroutine(WaitingLoop());
        _bandiWindow.SwitchPanel( false );

        // 스킬1,2번째.
		_strTxt = Localize.Get( "tutorial_battle08" );
        SetLayerText(_lsLayer[2], _strTxt, true);
        // Main, Skill3 and Skill4 become visible for this lesson.
        SetTutorialButtonType(true, false, false, true, true, false, false);
        yield return StartCoroutine(WaitingLoop());
        ObjectUtils.SetActive(_lsLayer[2], false);

        pHero._bIsMoveLock = false;

        SwitchAI(true);

        // Waits until the hero passes z 75, reading the hero again each frame.
        while (hero.position.z <= 75f)
        {
            hero = TeamMgr.PTR._tHero;
            yield return null;
        }
		
		while (hero.position.z <= 75f)
		{
            hero = TeamMgr.PTR._tHero;
			yield return new WaitForSeconds( 2f );
		}

		yield return StartCoroutine( WaitingLoop() );

        // 모든 스킬레이어
		hero.GetComponent<Hero>()._bIsMoveLock = true;
		_strTxt = Localize.Get( "tutorial_battle08" );
        SetLayerText(_lsLayer[3], _strTxt, true);
        SwitchAI(false);
		// Every hero skill button is shown, and the transformer button stays hidden.
		SetTutorialButtonType(true, true, true, true, true, true, false);
        yield return StartCoroutine(WaitingLoop());
        SwitchAI(true);
        pHero._bIsMoveLock = false;
        ObjectUtils.SetActive(_lsLayer[3], false);
        SwitchAI(true);

        // Waits for stage step 3, with movement and AI released.
        while (StageMgr.PTR._iStep != 3)
            yield return null;

        pHero._bIsMoveLock = true;
        SwitchAI(false);
		yield return StartCoroutine( WaitingLoop() );
        pHero._bIsMoveLock = false;
        SwitchAI(true);
        
		// MonMgr must have a boss object by this point, because GetComponent is called on it
		// directly.
		GameObject gBoss = MonMgr.PTR._gBoss;
		Enemy pBoss = gBoss.GetComponent<Enemy>();
        
		// The limits use integer division. With a boss max HP of 1000 the loop breaks at 500 or
		// lower, and with a hero max of 1000 it breaks at 333 or lower.
		while (true)
        {
			// 보스 체력이 절반 이하로 떨어질 때까지 대기
			if ( pBoss != null && pBoss._pInfo.pStats.iHp <= pBoss._pInfo.pStats.pMax.iHp / 2)
			{
				break;
			}
			
			// 히어로 체력이 1/3 이하로 떨어지면 튜토리얼 다음 단계로 넘어감
			if (pHero._pInfo.pStats.iHp <= pHero._pInfo.pStats.pMax.iHp / 3)
			{
				break;
			}

            yield return null;
        }

        // Slows the game to 5% speed for the transform lesson, leaves only the transformer button,
        // and fills the transform point with EventTransformerPoint(1f). After the last step it
        // transforms through the stage's UI connector.
        Time.timeScale = 0.05f;
        hero.GetComponent<Hero>()._bIsMoveLock = true;
        SwitchAI(false);
        _strTxt = Localize.Get("tutorial_battle09");
        SetLayerText(_lsLayer[4], _strTxt, true);

        // 변신 버튼
        SetTutorialButtonType(false, false, false, false, false, false, true);

        StageMgr.PTR.EventTransformerPoint(1f);

        yield return StartCoroutine(WaitingLoop());
        TutorialMgr.PTR.C2STutorialStartSign(TutorialOrder.Battle);
        SwitchAI(true);
        ObjectUtils.SetActive(_lsLayer[4], false);
        hero.GetComponent<Hero>()._bIsMoveLock = false;
        StageMgr.PTR._mbUiConnector.InvokeTransforming(true);
    }

    /// <summary>
    /// Writes msg into the layer's lbMsg label and shows or hides the layer. GetComponent is called
    /// on the child found by name, so each layer must contain lbMsg.
    /// </summary>
    void SetLayerText(GameObject layer, string msg, bool isActive)
    {
        UILabel lb = Utils.GetGameObject(layer, "lbMsg").GetComponent<UILabel>();
        if (lb == null)
            return;

        lb.text = msg;

        ObjectUtils.SetActive( layer, isActive );
    }

    /// <summary>
    /// The flag is cleared after it is seen, so one raised flag releases only one wait.
    /// </summary>
    IEnumerator WaitingLoop()
    {
        while (!TutorialMgr.PTR._bCanNextStep)
            yield return null;

        TutorialMgr.PTR._bCanNextStep = false;
    }

    /// <summary>
    /// Mercenary AI is switched directly. Turning monster AI off starts StopMonAI, which turns
    /// every monster's AI off again on each frame, so monsters stay off until SwitchAI(true) stops
    /// that coroutine by name and turns them back on.
    /// </summary>
    void SwitchAI(bool isOn)
    {
        TeamMgr.PTR.SwitchMercenaryAi( isOn );
        if (isOn == true)
        {
            StopCoroutine("StopMonAI");
            MonMgr.PTR.SwitchAllAi(true);
            return;
        }

        StartCoroutine("StopMonAI", isOn);
    }

    /// <summary>
    /// IsPlay is fixed when the coroutine starts, so with false the loop ends only when the
    /// coroutine is stopped.
    /// </summary>
    IEnumerator StopMonAI(bool IsPlay)
    {
        while(!IsPlay)
        {
            MonMgr.PTR.SwitchAllAi(false);
            yield return null;
        }
    }
    
    //////////////////////////////////////////////////
    // 포션 관련
    //////////////////////////////////////////////////
    void SetPotion()
    {
        // Reads the team hero's equipped potion. Without a hero nothing changes.
        HeroInfo pHero = InfoMgr.PTR.GetTeamHeroInfo();
        if (pHero == null)
            return;

        // 캐릭터에 장착된 포션 아디이 가져 옴.
        ItemInfo pInfo = InfoMgr.PTR.GetItemInfoFromItemId(pHero.pEquip.iPotion);
        // 가져온 아이템 아이디 기준으로 테이블 정보 검색
        ItemTbl pTable = null;

        // If no owned item matches the equipped potion, the button is hidden.
        if (pInfo != null)
        {
            _goPotion.SetActive(true);

            // 아이템 테이블 정보 가져옴
            pTable = ItemTblMgr.PTR.Find(pInfo.iTableID);

            // 아이템 아이콘 설정
            _spPotionIcon.SetSpriteSet(pTable.srIcon);

            // 아이템 갯수 설정
            _iPotionCnt = pInfo.iCount;
            // At most two potions can be used in a stage. Owning 5 gives 2, and owning 1 gives 1.
            if (_iPotionCnt >= 2)
            {
                _iPotionCnt = 2;
                _lbPotionCnt.text = _iPotionCnt.ToString();
            }
            else
                _lbPotionCnt.text = _iPotionCnt.ToString();
        }
        else
        {
            _goPotion.SetActive(false);
        }
    }

    // 포션 사용
    void _UsePotion()
    {
        // Does nothing while the potion button is hidden, and hiding the button is how uses stop
        // once the count runs out.
        if (!_goPotion.activeSelf)
            return;

        if (_iPotionCnt <= 0)
        {
            _goPotion.SetActive(false);
        }

        HeroInfo pHero = InfoMgr.PTR.GetTeamHeroInfo();
        if (pHero == null)
            return;

        // The stage count and its label drop before the heal is applied. The equipped potion id is
        // cast to PotionType for TeamMgr.
        _iPotionCnt--;

        // 아이템 갯수 설정
        _lbPotionCnt.text = _iPotionCnt.ToString();

        // 주인공 체력 회복 
        TeamMgr.PTR.UseHpPotion((PotionType)pHero.pEquip.iPotion);

        // 잔여 포션 수량이 없을때 포션 버튼 비활성화
        if (_iPotionCnt <= 0)
        {
            _goPotion.SetActive(false);
        }

        // The inventory item also loses one. At 0 it is clamped and removed by passing its
        // iTableID.
        ItemInfo pInfo = InfoMgr.PTR.GetItemInfoFromItemId(pHero.pEquip.iPotion);
        // 포션 사용
        if( pInfo != null )
        {
            pInfo.iCount--;

            // 감소하려는 갯수가 0보다 작을때
            if (pInfo.iCount <= 0)
            {
                pInfo.iCount = 0;
                InfoMgr.PTR.RemoveItemInfoFromItemId( pInfo.iTableID );
            }
        }
    }

    /// <summary>
    /// Same as SmInvokeTransforming; Cheat is passed through to the button manager.
    /// </summary>
    public void InvokeTransforming(bool Cheat = false)
    {
        PlayerBtnMgr.InvokeTransforming(Cheat);
    }

    /// <summary>
    /// Counts one transformer use, then shows the change panel for type. _InitGameObjects creates
    /// only the panel that matches the played transformer's prefab, so the others stay null.
    /// </summary>
    public void ChangeTransformer( TransformerType type )
    {
        PlayStatusMgr.PTR.UseTransformerCount();

        switch ( type )
        {
            case TransformerType.ELIZABETH:
                _ChangeElizabethPanel.show();
                break;

            case TransformerType.SONOKONG:
                _ChangeSonokongPanel.show();
                break;

            case TransformerType.TAN:
                _ChangeTanPanel.show();
                break;

            case TransformerType.RIHUL:
                _ChangeRihulPanel.show();
                break;
        }
    }
    
    /// <summary>
    /// With the default true, every skill button and the transformer button are disabled. Passing
    /// false enables them again.
    /// </summary>
    public void SwitchUseSkillButtons(bool isOff = true)
    {
        SkillButtonMain.IsDisable = isOff;

        SkillButton1.IsDisable = isOff;
        SkillButton2.IsDisable = isOff;
        SkillButton3.IsDisable = isOff;
        SkillButton4.IsDisable = isOff;
        SkillButton5.IsDisable = isOff;

        btnTransformer.IsDisable = isOff;
    }

    /// <summary>
    /// Ignored once the stage is cleared. Otherwise the base handles the pause, and going to the
    /// background also opens the pause panel. Coming back does not resume; the player presses the
    /// resume button.
    /// </summary>
    protected override void OnApplicationPause(bool isPause)
    {
        if (_bIsStageClear)
            return;

        base.OnApplicationPause(isPause);
        
        if (isPause == true)
        {
            _OnPause();
        }
    }

    /// <summary>
    /// If the pause panel is already open there is nothing to do. A fade that is still visible
    /// (alpha not 0) is faded out over 2 s so the pause panel can be seen, and then the game
    /// pauses.
    /// </summary>
    protected override void _OnPause()
    {
        if (_goPausePanel.activeInHierarchy)
            return;

        if(_mFade != null && _mFade.GetAlpha() != 0)
        {
            _mFade.FadeOut(null, 2f);
        }

        ObjectUtils.SetActive(_goPausePanel, true);

        Utils.Pause(true);
    }

    /// <summary>
    /// Unpauses first, then hides the pause panel; this reverses _OnPause.
    /// </summary>
    protected override void _OnResume()
    {
        Utils.Pause( false );
        ObjectUtils.SetActive(_goPausePanel, false);
    }

    /// <summary>
    /// Creates PlayerBtnMgr under WidgetPanel/AncLT. If that anchor is missing, PlayerBtnMgr stays
    /// null, and the forwarding calls in this class use it without a check.
    /// </summary>
    void _CreatePlayerIcons()
    {
        Transform pParentWidget = ObjectUtils.GetChild(camera.gameObject, "WidgetPanel/AncLT");
        if (pParentWidget == null)
            return;

        PlayerBtnMgr = ResourceMgr.PTR.CreateObject<StagePlayerButtonManager>("Prefab/UINew/PlayerFaceBtns", pParentWidget, Vector3.zero);
    }
   
    /// <summary>
    /// Pauses the game while the box is open. Closing it unpauses and then calls onClose. With no
    /// message box, nothing is shown and onClose never runs.
    /// </summary>
    public void ShowMsg(string msg, Action onClose = null)
    {
        if (_mMsgBox == null)
            return;

        Utils.Pause(true);
        _mMsgBox.showWithButton(msg, () => {
            Utils.Pause(false);
            if(onClose != null)
            onClose();
        });
    }

    /// <summary>
    /// 부활 연출
    /// </summary>
	public void HideRevival()
	{
        if (_goRevivalPopup == null)
            return;

        ObjectUtils.SetActive(_goRevivalPopup, false);

        _bIsActiveRevivalPopup = true;
	}

    /// <summary>
    /// Decides what a hero death leads to. In stage mode after a clear, nothing happens. In the
    /// tutorial, the game leaves for the lobby home. In stage mode, high special dungeons, stage
    /// ids 1001 to 1003 and a stage already revived once go straight to ReturnToLobby. Otherwise
    /// the revival popup opens with the ruby cost and the balance, and all AI stops until a choice
    /// is made.
    /// </summary>
    public void ShowRevival()
    {
        if (InfoMgr.PTR.gameMode == GameMode.STAGE && _bIsStageClear )
			return;

        // 튜토리얼에서 주인공이 죽었을 경우 모든 걸 튜토리얼을 버리고 로비로 나감.
        if(InfoMgr.PTR.gameMode == GameMode.BATTLE_TUTORIAL)
        {
            InfoMgr.PTR.gameMode = GameMode.OUT_GAME;
            LobbyUIController.moveTo = UIKey.Home;
            LoadScene.ShowLoadScene("Lobby");
            return;
        }

		if (InfoMgr.PTR.gameMode == GameMode.STAGE)
		{
			int iStageID = StageMgr.PTR._iStageId;
			bool bHighSpecialStage = WorldmapManager.IsHighSpecialDungeon( iStageID );
			// Stage ids 1001, 1002 and 1003 get the same stand-alone treatment here and in
			// ReturnToLobby.
			bool bStandAloneDungeonStage = (iStageID == 1001 || iStageID == 1002 || iStageID == 1003);

            if( bHighSpecialStage || bStandAloneDungeonStage || _isRevival )
			{
				ReturnToLobby();
				return;
			}
		}

		if (_goRevivalPopup == null)
			return;

		ObjectUtils.SetActive(_goRevivalPopup, true);

        _bIsActiveRevivalPopup = true;

        // {0:0} prints the cost as a whole number.
        _lbRevivalNeedRubyCnt.text = string.Format("{0:0}", Const.RIVIAL_NEED_RUBY_AMOUNT);

        string txt = Localize.Get("txt_having_ruby_count");

        // Quick start mode shows a balance of 0 instead of reading the account.
        int RubyCount = DevOptions.IS_QUICKSTART ? 0 : InfoMgr.PTR._kAccountInfo.iCash;

        _lbRevivalHavingRubyCnt.text = string.Format("{0} : {1:0}", txt, RubyCount);

        // AI stays off until a revival succeeds or the fail flow ends it.
        MonMgr.PTR.SwitchAllAi(false);
        TeamMgr.PTR.SwitchMercenaryAi(false);
    }

    /// <summary>
    /// Behaves as if Ok (the positive button) were chosen in the return-to-lobby question.
    /// </summary>
    public void ShowLose()
    {
        _cbReturnToLobby(QuestionBox.Select.Positive);
    }

	/// <summary>
	/// Needs the question box. Tutorial mode returns to the title scene and still runs the checks
	/// below. Quick start only logs and stops. In stage mode, a stage without a penalty (ids 1001
	/// to 1003, or after a revival) shows a plain message whose close runs the parameterless
	/// _cbReturnToLobby. Other stages ask OK/Cancel with a penalty warning. Infinity mode loads the
	/// lobby at the infinity dungeon with no prompt.
	/// </summary>
	public void ReturnToLobby()
	{
		if (_mQBox == null)
			return;

        if (InfoMgr.PTR.gameMode == GameMode.BATTLE_TUTORIAL)
		{
			// 로비로 장면전환하여 다시 튜토리얼로 전환.
			NetworkMain.Instance.ReturnToTitieScene();
		}
		
		// 접속 종료 시 불이익이 없음
		if( DevOptions.IS_QUICKSTART )
		{
			EpicEditorTools.DevTool.ShowDevModeLog();
			return;
		}

		if (InfoMgr.PTR.gameMode == GameMode.STAGE)
        {
			int iStageID = StageMgr.PTR._iStageId;
			bool bStandAloneDungeonStage = (iStageID == 1001 || iStageID == 1002 || iStageID == 1003);

			// 지배의 땅은 부활이 없으므로, 지배의 땅이 스테이지 실패 시 불이익이 없음.
			if( bStandAloneDungeonStage || _isRevival )
			{
				string msg = Localize.Get("msg_return_to_lobby");
				_mMsgBox.showWithButton( msg, _cbReturnToLobby);
				return;
			}
			
			string msgPenalty = Localize.Get("msg_notice_penalty_of_stop_battle");
			string msgAskReturn = Localize.Get("msg_ask_back_to_lobby");
			string msg1 = string.Format("{0}\n{1}", msgPenalty, msgAskReturn );
			// Only the positive choice continues, handled by the QuestionBox.Select overload of
			// _cbReturnToLobby.
			_mQBox.show(msg1, QuestionBox.Type.OkCancel, _cbReturnToLobby);
		}
		else if ( InfoMgr.PTR.gameMode == GameMode.INFINITY_D )
		{
            LobbyUIController.moveTo = UIKey.INFINITY_DUNGEON;
            LoadScene.ShowLoadScene("Lobby");
        }
    }

    /// <summary>
    /// Loads the hero's main skill and five skill ids into the buttons and sets the transformer
    /// button to its hero-form mode (true). Returns without changes when the team or hero info is
    /// missing.
    /// </summary>
    public void InitSkillButtons()
    { 
        TeamInfo pTeam = TeamMgr.PTR._pTeamInfo;
        if (pTeam == null)
            return;

        HeroInfo pHeroInfo = InfoMgr.PTR.GetHeroInfo(pTeam.iHero);
        if (pHeroInfo == null)
            return;

        SkillButtonMain.Init(pHeroInfo.iAtkSkillId);
        SkillButton1.Init(pHeroInfo.iSkill1Id);
        SkillButton2.Init(pHeroInfo.iSkill2Id);
        SkillButton3.Init(pHeroInfo.iSkill3Id);
        SkillButton4.Init(pHeroInfo.iSkill4Id);
        SkillButton5.Init(pHeroInfo.iSkill5Id);
        btnTransformer.InitBtnTransformer(true);
    }

    /// <summary>
    /// In transformer form, the main button takes the transformer's basic skill and the other five
    /// get id 0. In hero form, the hero's skills are restored. The face icon is then switched to
    /// match, except that missing transformer info returns before that switch.
    /// </summary>
    public void InitTransformerSkillButton()
    {
        if(TeamMgr.PTR.ISTRANSFORMER)
        {
            TransformerInfo currentTransformer = InfoMgr.PTR.PlayTransformer();
            if (currentTransformer == null)
                return;

            TransformerTbl trans = TransformerTblMgr.PTR.Find(currentTransformer.iTableId);
            if (trans == null)
                return;

            SkillButtonMain.Init(trans.iBasic_skill_table_id);
            SkillButton1.Init(0);
            SkillButton2.Init(0);
            SkillButton3.Init(0);
            SkillButton4.Init(0);
            SkillButton5.Init(0);
            btnTransformer.InitBtnTransformer(false);
        }
        else
        {
            InitSkillButtons();
        }

        PlayerBtnMgr.SwitchHeroIcon(TeamMgr.PTR.ISTRANSFORMER);
    }

    /// <summary>
    /// Returns the GameObject of a hero skill button. Any other type, the transformer included,
    /// gives null.
    /// </summary>
    public GameObject GetSkillButtonGo(SkillButtonType bType)
    {
        SkillButtonHandler hand = null;
        switch (bType)
        {
            case SkillButtonType.SkillMain:
                hand = SkillButtonMain;
                break;
            case SkillButtonType.Skill1:
                hand = SkillButton1;
                break;
            case SkillButtonType.Skill2:
                hand = SkillButton2;
                break;
            case SkillButtonType.Skill3:
                hand = SkillButton3;
                break;
            case SkillButtonType.Skill4:
                hand = SkillButton4;
                break;
            case SkillButtonType.Skill5:
                hand = SkillButton5;
                break;
            default:
                hand = null;
                break;
        }

        if (hand == null) return null;

        return hand.obj;
    }

    /// <summary>
    /// Only Ok (the positive button) acts. Resume comes first so the pause panel and game pause are lifted before AI is
    /// ended. A farm run then shows its result panel marked as a loss; every other run shows the
    /// fail panel in slow motion.
    /// </summary>
    void _cbReturnToLobby( QuestionBox.Select select )
	{
        if (select == QuestionBox.Select.Positive)
        {
            _OnResume();
            ObjectUtils.SetActive( _goRevivalPopup, false );
            MonMgr.PTR.AllAiEnd();
            TeamMgr.PTR.teamAllAiEnd();

            // 농장일때 패배처리
            if (PlayMode.eGameMode == GameMode.STAGE && StageMgr.PTR.m_eStageType == StageMgr.eType.FARM)
            {
                StageMgr.PTR.AllAiEnd();
                _FarmClearResultPanel.show(_gMgr, false);
                return;
            }

            ObjectUtils.SetActive(_goStageFailPanel, true);
            StartCoroutine(ShowStageFailPanel());
            // ShowStageFailPanel counts unscaled time, so the fail panel stays for 2 real seconds
            // even at 0.2 speed.
            Time.timeScale = 0.2f;
        }
    }

    /// <summary>
    /// Runs when the no-penalty message box from ReturnToLobby closes. It hides the pause panel,
    /// shows the fail panel and slows time, without resuming or ending AI first.
    /// </summary>
    void _cbReturnToLobby()
    {
        ObjectUtils.SetActive(_goPausePanel, false);
        ObjectUtils.SetActive(_goStageFailPanel, true);
        Time.timeScale = 0.2f;
        StartCoroutine(ShowStageFailPanel());
    }

    /// <summary>
    /// Waits 2 s of unscaled time and restores normal speed. It then loads the lobby at the daily
    /// dungeon screen if this stage is a daily dungeon, or at the world map otherwise.
    /// </summary>
    IEnumerator ShowStageFailPanel()
    {
        float time = 0f;
        while (true)
        {
            time += Time.unscaledDeltaTime;
            if (time < 2.0f)
            {
                yield return null;
                continue;
            }
            break;
        }
        Time.timeScale = 1f;

        int iStageID = StageMgr.PTR._iStageId;
        bool bIsDailyDungeon = InfoMgr.PTR.CheckThisStageIsDailyDungeon(iStageID);
        if( bIsDailyDungeon )
        {
            LobbyUIController.moveTo = UIKey.LobbyDailyDungeon;
        }
        else
        {
            LobbyUIController.moveTo = UIKey.Worldmap;
        }

        LoadScene.ShowLoadScene("Lobby");
    }

    /// <summary>
    /// The buttons are told apart by GameObject name, so the prefab names btnOk and btnCancle must
    /// stay as they are.
    /// </summary>
    void onClickRevival( GameObject go )
    {
        switch (go.name)
        {
            case "btnOk":
                {
                    // Quick start revives for free: full HP, blood off, AI back on, and a full
                    // transform point in stage mode. It does not set _isRevival.
                    if( DevOptions.IS_QUICKSTART )
                    {
                        TeamMgr.PTR.ActiveHero().SendMessage( "SmHeroRevive", PotionType.Max );
                        PlayerBtnMgr.UpdateHeroHp(1f);
                        OnBlood( false );
                        MonMgr.PTR.SwitchAllAi( true );
                        TeamMgr.PTR.SwitchMercenaryAi( true );
                        
                        if (InfoMgr.PTR.gameMode == GameMode.STAGE)
                        {
                            StageMgr.PTR.pStatistics.pTransPoint.SetTransPontMax();
                        }
                        ObjectUtils.SetActive( _goRevivalPopup, false );

                        return;
                    }
                    
                    int iCurRubyCnt = InfoMgr.PTR._kAccountInfo.iCash;
                    // Revival is requested only when cash is strictly above the cost. A balance
                    // equal to the cost gets the not-enough message.
                    if ( iCurRubyCnt <= Const.RIVIAL_NEED_RUBY_AMOUNT )
                    {
                        string msg = Localize.Get( "msg_not_enough_ruby" );
                        _mMsgBox.showWithButton( msg, null );
                    }
                    else
                    {
                        // The flag is lowered before the request, and the popup stays open until
                        // the server answers.
                        _bIsActiveRevivalPopup = false;
                        NetworkMain.Instance.RequestHeroRevive( _cbRequestHeroRevive );
                    }
                }
                break;

            case "btnCancle":
				if( DevOptions.IS_QUICKSTART )
					return;
                
				ReturnToLobby();
                break;
        }
    }

    /// <summary>
    /// On failure, the result code's enum name is the string-table key for the message, and the
    /// popup stays open. On success, the packet's first value is the new cash balance. The hero
    /// then revives at full HP, AI restarts, _isRevival is set so a later death offers no second
    /// revival, and auto battle is restored from the saved option.
    /// </summary>
    void _cbRequestHeroRevive(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("_cbRequestHeroRevive result : " + (eSE_TYPE)result);

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string result_key = ((eSE_TYPE)result).ToString();                          // 처리 결과 코드 마다 String Table 참조키는 네이밍으로 간다
            string msg = Networks.Msg.Get(result_key);
            _mMsgBox.showWithButton(msg, null);

            return;
        }

        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);
        int iCash;
        message.Read(out iCash);
        InfoMgr.PTR._kAccountInfo.iCash = iCash;

        TeamMgr.PTR.ActiveHero().SendMessage("SmHeroRevive", PotionType.Max);
        PlayerBtnMgr.UpdateHeroHp(1f);
        OnBlood(false);
        MonMgr.PTR.SwitchAllAi(true);
        TeamMgr.PTR.SwitchMercenaryAi(true);

        if (InfoMgr.PTR.gameMode == GameMode.STAGE)
        {
            StageMgr.PTR.pStatistics.pTransPoint.SetTransPontMax();
        }
        
		_isRevival = true;
        ObjectUtils.SetActive(_goRevivalPopup, false);

        bool result_b = OptionMgr.PTR._bAutoBattle;
        SetAutoBattleState(result_b);
    }

    /// <summary>
    /// Shared click handler for the pause, potion and auto battle buttons, told apart by GameObject
    /// name. Names it does not know are ignored.
    /// </summary>
    void _cbOnClickAction(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnPause":
                SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
                _OnPause();
                break;
            case "btnPotion":
                SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
                _UsePotion();
                break;
            case "btnAutoBtl":
                SoundMgr.PTR.Play(gameObject, SoundType.EFFECT, "Sound/UI/sound_auto_play_on_off", false);
                Hero hero = TeamMgr.PTR.GetActiveHero();
                // Auto battle cannot be toggled while the hero's step-move lock is on.
                if (hero && hero.bStepMoveActionLock)
                    return;

                if (_btnAutoBtl.selected)
                {
                    _gMgr.SendMessage("SmSwitchAutoBattle", false);
                    _btnAutoBtl.SetState(EpicButton.State.Normal);
                    // The new state is saved right away, so it carries over to later stages
                    // through OptionMgr.
                    OptionMgr.PTR._bAutoBattle = false;
                    OptionMgr.PTR.Save();
                    
                }
                else
                {
                    _gMgr.SendMessage("SmSwitchAutoBattle", true);
                    _btnAutoBtl.SetState(EpicButton.State.Selected);
                    OptionMgr.PTR._bAutoBattle = true;
                    OptionMgr.PTR.Save();
                }
                // Any toggle marks the run as auto-played, whether auto was turned on or off.
                PlayStatusMgr.PTR.SetIsAutoPlayed();
                break;
        }
    }

    /// <summary>
    /// Applies the auto state to the game manager and the button without saving the option. Skipped
    /// while the hero's step-move lock is on.
    /// </summary>
    void SetAutoBattleState(bool isAuto)
    {
        Hero hero = TeamMgr.PTR.GetActiveHero();
        if (hero && hero.bStepMoveActionLock)
            return;

        if (isAuto)
        {
            _gMgr.SendMessage("SmSwitchAutoBattle", true);
            _btnAutoBtl.SetState(EpicButton.State.Selected);
        }
        else
        {
            _gMgr.SendMessage("SmSwitchAutoBattle", false);
            _btnAutoBtl.SetState(EpicButton.State.Normal);
        }
    }

    /// <summary>
    /// Pause panel buttons: exit goes through ReturnToLobby's prompts, and resume unpauses.
    /// </summary>
    void _cbOnClickPause( GameObject btn )
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
        switch (btn.name)
        {
            case "btnExit":
                ReturnToLobby();
                break;

            case "btnResume":
                _OnResume();                
                break;
        }
    }

    public void ShowStartBattle( bool IsActive )
    {
        // Shown and hidden by the caller; nothing here hides it on a timer.
        _goStartBattleTxt.SetActive(IsActive);
    }

    /// <summary>
    /// Resolves widgets by path under this object. Most lookups call GetComponent directly on the
    /// result, so a renamed child throws here. The widget panel is found before the transformer
    /// panels, which are parented under it.
    /// </summary>
    private void _InitGameObjects()
    {
        // Widget Panel.
        Transform goPausePanel = ObjectUtils.GetChild(this, "Camera/PausePanel");
        if (goPausePanel != null)
        {
            _goPausePanel = goPausePanel.gameObject;

            EpicButton[] ar = _goPausePanel.GetComponentsInChildren<EpicButton>();
            foreach (EpicButton rhs in ar)
            {
                rhs.onClick = _cbOnClickPause;
            }

            ObjectUtils.SetActive(_goPausePanel, false);
        }

        // The question box sits at z 500 under the camera and gets panel depth 1300, so it draws
        // above panels with a lower depth. It starts hidden.
        _mQBox = ResourceMgr.PTR.CreateObject<QuestionBox>("Prefab/UINew/QuestionBox", camera.transform, new Vector3(0f, 0f, 500.0f) );
        UIPanel panel = _mQBox.GetComponent<UIPanel>();
        if( panel != null )
        {
            panel.depth = 1300;
        }
        _mQBox.hide();			

        _goWidgetPanel = Utils.GetGameObject(gameObject, "Camera/WidgetPanel");
        // goPausePanel is reused as a scratch Transform for each popup lookup, and each popup
        // found starts inactive.
        goPausePanel = trf.FindChild("Camera/StageClearPopup");
        if (goPausePanel != null)
        {
            _pStageClearPopup = goPausePanel.GetComponent<StageClearPopup>();
            if (_pStageClearPopup != null)
            {
                _pStageClearPopup.gameObject.SetActive(false);
            }
        }

        goPausePanel = trf.FindChild("Camera/FarmClearResultPanel");
        if (goPausePanel != null)
        {
            _FarmClearResultPanel = goPausePanel.GetComponent<FarmClearResultPopup>();
            if (_FarmClearResultPanel != null)
            {
                _FarmClearResultPanel.gameObject.SetActive(false);
            }
        }

        goPausePanel = trf.FindChild("Camera/InfinityClearPanel");
        if (goPausePanel != null)
        {
            _pInfinityClearPanel = goPausePanel.GetComponent<InfinityClearPanel>();
            if (_pInfinityClearPanel != null)
            {
                _pInfinityClearPanel.gameObject.SetActive(false);
            }
        }

        goPausePanel = trf.FindChild("Camera/BossAppearPanel");
        if (goPausePanel != null)
        {
            _mBossAppearPanel = goPausePanel.GetComponent<BossAppearPanel>();
            if (_mBossAppearPanel != null)
            {
                ObjectUtils.SetActive( _mBossAppearPanel, false );
            }
        }

        // A played transformer must exist here, and only its change panel is instantiated. The
        // prefab name chooses the panel by substring, checked in the order Elizabeth, Sonokong,
        // Tan, Rihul, and the first match wins.
        TransformerInfo info = InfoMgr.PTR.PlayTransformer();
        TransformerTbl table = TransformerTblMgr.PTR.Find(info.iTableId);
        
        if( table.srPrefab.Contains( "Elizabeth" ) || table.srPrefab.ToLower().Contains("elizabeth"))
        {
            _ChangeElizabethPanelObj = KSResource.AssetBundleInstantiate("Prefab/UI/Transformer/ChangeElizabethPanel", false);
            goPausePanel = _ChangeElizabethPanelObj.transform;
            if (goPausePanel != null)
            {
                _ChangeElizabethPanel = goPausePanel.GetComponent<ChangeTransformerPanel>();
                if (_ChangeElizabethPanel != null)
                {
                    ObjectUtils.SetActive( _ChangeElizabethPanel, false );
                }

                // The panel is parented under the widget panel and then reset to unit scale.
                goPausePanel.parent = _goWidgetPanel.transform;
                _ChangeElizabethPanelObj.transform.localScale = Vector3.one;
            }
        }
        else if(table.srPrefab.Contains("Sonokong") || table.srPrefab.ToLower().Contains("sonokong"))
        {
            _ChangeSonokongPanelObj = KSResource.AssetBundleInstantiate("Prefab/UI/Transformer/ChangeSonokongPanel", false);
            goPausePanel = _ChangeSonokongPanelObj.transform;
            if (goPausePanel != null)
            {
                _ChangeSonokongPanel = goPausePanel.GetComponent<ChangeTransformerPanel>();
                if (_ChangeSonokongPanel != null)
                {
                    ObjectUtils.SetActive(_ChangeSonokongPanel, false);
                }

                goPausePanel.parent = _goWidgetPanel.transform;
                _ChangeSonokongPanelObj.transform.localScale = Vector3.one;
            }
        }
        else if (table.srPrefab.Contains("Tan") || table.srPrefab.ToLower().Contains("tan"))
        {
            _ChangeTanPanelObj = KSResource.AssetBundleInstantiate("Prefab/UI/Transformer/ChangeTanPanel", false);
            goPausePanel = _ChangeTanPanelObj.transform;
            if (goPausePanel != null)
            {
                _ChangeTanPanel = goPausePanel.GetComponent<ChangeTransformerPanel>();
                if (_ChangeTanPanel != null)
                {
                    ObjectUtils.SetActive(_ChangeTanPanel, false);
                }

                goPausePanel.parent = _goWidgetPanel.transform;
                _ChangeTanPanelObj.transform.localScale = Vector3.one;
            }
        }
        else if (table.srPrefab.Contains("Rihul") || table.srPrefab.ToLower().Contains("rihul"))
        {
            _ChangeRihulPanelObj = KSResource.AssetBundleInstantiate("Prefab/UI/Transformer/ChangeRihulPanel", false);
            goPausePanel = _ChangeRihulPanelObj.transform;
            if (goPausePanel != null)
            {
                _ChangeRihulPanel = goPausePanel.GetComponent<ChangeTransformerPanel>();
                if (_ChangeRihulPanel != null)
                {
                    ObjectUtils.SetActive(_ChangeRihulPanel, false);
                }

                goPausePanel.parent = _goWidgetPanel.transform;
                _ChangeRihulPanelObj.transform.localScale = Vector3.one;
            }
        }

        // tfGaugeRoot and tfDamageRoot are base fields that the gauge and damage text code relies
        // on.
        tfGaugeRoot = ObjectUtils.GetChild( this, "Camera/WidgetPanel/GaugeUIRoot" );
        _mFade = ObjectUtils.GetChild<CameraFade>(this, "Camera/FadePanel");

        goPausePanel = trf.FindChild("Camera/WidgetPanel/AncRT/GoGoTexture");
        if (goPausePanel != null)
        {
            _goGoNext = goPausePanel.gameObject;
        }

        tfDamageRoot = ObjectUtils.GetChild(this, "Camera/WidgetPanel/DamageUI");
        JoystickHandler = Utils.GetGameObject(gameObject, "Camera/JoystickPanel/JoystickHandler").GetComponent<JoysticHandler>();
        _goBlood = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/spBlood");
        
        SkillButtonMain = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRB/ButtonMain").GetComponent<SkillButtonHandler>();
        SkillButton1 = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRB/ButtonSkill1").GetComponent<SkillButtonHandler>();
        SkillButton2 = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRB/ButtonSkill2").GetComponent<SkillButtonHandler>();
        SkillButton3 = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRB/ButtonSkill3").GetComponent<SkillButtonHandler>();
        SkillButton4 = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRB/ButtonSkill4").GetComponent<SkillButtonHandler>();
		SkillButton5 = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRB/ButtonSkill5").GetComponent<SkillButtonHandler>();
        btnTransformer = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRB/btnTransformer").GetComponent<SkillButtonHandler>();
        
        _goStageStabUI = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRT/StageWave");
        _lbStageStapCnt = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRT/StageWave/lbStap" ).GetComponent<UILabel>();
        // The boss HP gauge and the wave counter swap places through SetUIAppearBoss.
        _pBossHpGauge = Utils.GetGameObject(obj, "Camera/WidgetPanel/AncRT/HpGauge").GetComponent<HpGauge>();
        
        _goStartBattleTxt = Utils.GetGameObject( gameObject, "Camera/ScreenEffect/spStartBattleTxt" );

        _goRespawnBoss = Utils.GetGameObject(gameObject, "Camera/AppearBossPanel");        //  보스 등장 ui
        _lbBossName = Utils.GetGameObject(_goRespawnBoss, "lbName").GetComponent<UILabel>();        //  보스 이름
        
        _goStageFailPanel = Utils.GetGameObject(obj, "Camera/StageFailPanel");
        _pStageStartTitle = Utils.GetGameObject(obj, "Camera/StageStartTitle").GetComponent<StageTitle>();

		// Both revival popup buttons share onClickRevival, which tells them apart by name.
		_goRevivalPopup = Utils.GetGameObject(gameObject, "Camera/RevivalPopup");
        GameObject goBtn = Utils.GetGameObject(_goRevivalPopup, "btnOk");
        UIEventListener.Get(goBtn).onClick = onClickRevival;
        goBtn = Utils.GetGameObject(_goRevivalPopup, "btnCancle");
        UIEventListener.Get(goBtn).onClick = onClickRevival;
        _lbRevivalNeedRubyCnt = Utils.GetGameObject(_goRevivalPopup, "Ruby/lbNeedRubyCnt").GetComponent<UILabel>();
        _lbRevivalHavingRubyCnt = Utils.GetGameObject(_goRevivalPopup, "Ruby/lbhavingRubyCnt").GetComponent<UILabel>();

		ObjectUtils.SetActive(_goRevivalPopup, false);

        _tfUiParent = Utils.GetGameObject(gameObject, "Camera").transform;
        // The potion button and the auto battle button both feed _cbOnClickAction.
        _goPotion = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRB/btnPotion");      // 포션 버튼
        _spPotionIcon = Utils.GetGameObject( _goPotion, "spItemIcon" ).GetComponent<UISprite>();    // 포션 아이콘
        _lbPotionCnt = Utils.GetGameObject( _goPotion, "lbCnt" ).GetComponent<UILabel>();         // 포션 갯수
        if (_goPotion != null)
        {
            EpicButton pButton = _goPotion.GetComponent<EpicButton>();
            pButton.onClick = _cbOnClickAction;
        }

        Transform goChild = trf.FindChild("Camera/WidgetPanel/AncRT/btnAutoBtl");
        if (goChild != null)
        {
            _btnAutoBtl = goChild.GetComponent<EpicButton>();
            _btnAutoBtl.onClick = _cbOnClickAction;
        }

        // The DPS label is found by name anywhere under trf. SmStageCleared disables it on clear.
        goChild = Utils.FindChildByName("DpsLabel", trf);
        if( goChild != null )
            _mDpsUpdater = goChild.GetComponent<StageDpsUpdator>();

        _lbTimer = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRT/spTimeBg/lbTimer").GetComponent<UILabel>();
        _lbTimeLimit = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRT/spTimeLimitBg/lbTimeLimit").GetComponent<UILabel>();
        _goTimeLimit = Utils.GetGameObject(gameObject, "Camera/WidgetPanel/AncRT/spTimeLimitBg");

        // The auto battle button starts unselected. ShowStart later applies the saved option.
        _btnAutoBtl.SetState(EpicButton.State.Normal);
        _goDmgDisplayEffect = Utils.GetGameObject(gameObject, "Camera/ScreenEffect/spDmgDisplayEffect");
        _goEnemyDirection = Utils.GetGameObject(obj, "Camera/WidgetPanel/EnemyDirection");
        _goArrowL = Utils.GetGameObject(_goEnemyDirection, "spArrowL");
        _goArrowR = Utils.GetGameObject(_goEnemyDirection, "spArrowR");
        ObjectUtils.SetActive(_goEnemyDirection, false);

        GameObject goEffectRoot = Utils.GetGameObject(gameObject, "Camera/UIEffect"); 
        // The clear effect is created once here, and PlayClearEffect restarts it.
        _goClearEffect = ResourceMgr.PTR.GetEffect("FX_Focus", goEffectRoot);

        MakeComboUI(_goWidgetPanel);
    }

    /// <summary>
    /// Order matters. Widgets are resolved before buttons are wired and before the face buttons are
    /// created, the widget panel is faded out until the start title ends, and Inst is set last.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();

        m_ListVisibleObject = new List<KeyValuePair<Actor, bool>>();

        // The tag is forced to UIController, so lookups by that tag find this object.
        if (!CompareTag("UIController"))
            tag = "UIController";

        _InitGameObjects();

          // 스테이지 공용 이벤트 처리 
        Transform pRParent = ObjectUtils.GetChild(this, "Camera/WidgetPanel/AncRT");
        if (pRParent != null)
        {
            // Every EpicButton under the top-right anchor goes to _cbOnClickAction, which reacts
            // only to the names it knows.
            EpicButton[] ar = pRParent.GetComponentsInChildren<EpicButton>();

            foreach (EpicButton rhs in ar)
            {
                rhs.onClick = _cbOnClickAction;
            }
        }

        _goPauseExitBtn = Utils.GetGameObject(obj, "Camera/PausePanel/btnExit");
        UIEventListener.Get(_goPauseExitBtn).onClick = _cbOnClickPause;
        GameObject goChild = Utils.GetGameObject(obj, "Camera/PausePanel/btnResume");
        UIEventListener.Get(goChild).onClick = _cbOnClickPause;

        _CreatePlayerIcons();
		
		ObjectUtils.AddComponent<ShowFps>(this);
		
		SmFadeWidetPanel(true);

        Inst = this;
    }

    /// <summary>
    /// Exit button of the pause panel. It is hidden during the battle tutorial.
    /// </summary>
    GameObject _goPauseExitBtn;

    /// <summary>
    /// Skill buttons are loaded first. The battle tutorial plays its cutscene, then sets the wave
    /// count, enters tutorial mode and shows the start title. A first play of stage 1 plays
    /// cutscene 1 before the title. Any other start shows the title at once.
    /// </summary>
    protected override void Start()
    {
        base.Start();

        // 사용가능한 스킬버튼 설정
        InitSkillButtons();
        
        // 튜토리얼 모드일 시 시작 컷신을 송출하고 튜토리얼 세팅.
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Battle)
        {
            ObjectUtils.SetActive(_goPauseExitBtn, false);
            StoryPanel.ShowStageStartCutScene(Const.TUTORIAL_STAGE_ID, () =>
            {
                SetStapCount(StageMgr.PTR._iStepCnt, StageMgr.PTR._iStep);
                SetTutorialMode();
                ShowStart();
            });
            
            return;
        }

        // 처음 하는 플레이고 스테이지가 1-1 일 때 컷신 출력.
        if (InfoMgr.PTR.gameMode == GameMode.STAGE && 
            InfoMgr.PTR._pWorldmapInfo.IsFirstPlay &&
            StageMgr.PTR._iStageId == 1)
        {            
            StoryPanel.ShowStageStartCutScene(1, () =>
            {
                SetStapCount(StageMgr.PTR._iStepCnt, StageMgr.PTR._iStep);
                ShowStart();
            });

            return;
        }

        ShowStart();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        Inst = null;
    }

    /// <summary>
    /// The end callback is set before the title starts. When the title ends, auto battle is
    /// restored from options (except in the battle tutorial), the team enters the stage, the play
    /// timer starts, the widgets fade in and the joystick is released.
    /// </summary>
    public void ShowStart()
    {
        _pStageStartTitle._cbEnd = () =>
        {
            // 게임 시작 시 인포메이션 스위치 onOff
            if (TutorialMgr.PTR.GetTutorialGroup() != TutorialOrder.Battle)
            {
                bool result = OptionMgr.PTR._bAutoBattle;
                SetAutoBattleState(result);
            }

            TeamMgr.PTR.EnterStage();

            SwitchTimer(true);
            SmFadeWidetPanel(false);
            JoystickHandler.HandleRelease();
        };

        // 노말 던전, 마을 던전 스테이지 인트로 표출
        switch (InfoMgr.PTR.gameMode)
        {
            case GameMode.STAGE:
                {
                    if (StageMgr.PTR.m_eStageType == StageMgr.eType.NORMAL)
                    {
                        // A normal stage's title is the localized stage word plus the world-stage
                        // string. The subtitle comes from the stage's string entry, and the
                        // description is not used.
                        StageTbl table = StageTblMgr.PTR.Find(StageMgr.PTR._iStageId);

                        if (table != null)
                        {
                            int iStageID = StageMgr.PTR._iStageId;
                            string stageHead = Localize.Get("txt_stage");
                            string strWorldAndStage = WorldmapManager.GetStageStringFromStageId(iStageID);

                            string title = string.Format("{0} {1}", stageHead, strWorldAndStage);
                            string subTitle = "";

                            string desc;
                            StringMgr.PTR.GetStageStr(table.iString, out subTitle, out desc);

                            _mFade.FadeIn(null, 0.1f);
                            _pStageStartTitle.Action(title, subTitle);
                        }
                    }
                    else if (StageMgr.PTR.m_eStageType == StageMgr.eType.FARM)
                    {
                        // A farm title uses the plunder target's nickname.
                        string title = string.Format("{0} {1}", InfoMgr.PTR._pFarmPlunderInfo._Nick, Localize.Get("txt_farm_start_title"));
                        string subTitle = Localize.Get("txt_farm_start_subtitle");

                        _pStageStartTitle.Action(title, subTitle);
                    }
                }
                break;

            case GameMode.INFINITY_D:
                {
                    int iFloor = InfinityStageMgr._iCurrentLv;

                    string title = string.Empty;

                    string head = Localize.Get("txt_infinite_info_floor");
                    Language lang = OptionMgr.PTR.eLanguage;
                    // Floor order depends on language. For floor 12, Korean and Chinese put the
                    // number first with no space, and English puts the head word first with a
                    // space. Other languages get an empty title.
                    switch (lang)
                    {
                        case Language.Korean:
                        case Language.Chinese:
                            title = string.Format("{0}{1}", iFloor, head);
                            break;
                        case Language.English:
                            title = string.Format("{0} {1}", head, iFloor);
                            break;
                    }

                    string subTitle = Localize.Get("btn_infinity_dungeon");

                    _pStageStartTitle.Action(title, subTitle);
                }
                break;

            default:
                _pStageStartTitle.Action(string.Empty, string.Empty);
                break;
        }
    }

    /// <summary>
    /// True while the start title object is still active. Always false in the battle tutorial.
    /// </summary>
    public bool GetGameStart()
    {
        if (InfoMgr.PTR.gameMode == GameMode.BATTLE_TUTORIAL)
        {
            return false;
        }

        return _pStageStartTitle.gameObject.activeSelf;
    }

	public void OnBlood(bool IsOn)
	{
		// Direct SetActive, so _goBlood must have been found at init.
		_goBlood.SetActive(IsOn);
	}

    public StagePlayerButtonManager GetPlayerBtnMgr()
    {
        return PlayerBtnMgr;
    }

    public JoysticHandler GetJoysticHandler()
    {
        return JoystickHandler;
    }

    public void JoystickEnable(bool result)
    {
        JoystickHandler.SetEnabled(result);
    }

    public override void SwitchUIVisible( bool isOn )
    {
        ActionUI.SwitchActionAlpha( _goWidgetPanel, isOn );
    }
    
    /// <summary>
    /// Writes "now/max", for example 2/5 for step 2 of 5. SetInfinityStepText writes the same label
    /// in the order wave/maxWave.
    /// </summary>
    public void SetStapCount( int maxStep, int nowStep )
    {
        string strTxt = string.Format("{0}/{1}", nowStep, maxStep);
        _lbStageStapCnt.text = strTxt;
    }

    public void SetInfinityStepText(int wave, int maxWave)
    {
        string strTxt = string.Format("{0}/{1}", wave, maxWave);
        _lbStageStapCnt.text = strTxt;
    }

    public override void ReceiveBuff(Actor actor, int skillId)
    {
        base.ReceiveBuff(actor, skillId);

        // The buff icon is added on the face buttons after the base handles the buff. RemoveBuff
        // mirrors this.
        PlayerBtnMgr.AddBuffIcon(actor, skillId);
    }

    public override void RemoveBuff(Actor actor, int skillId)
    {
        base.RemoveBuff(actor, skillId);

        PlayerBtnMgr.RemoveBuffIcon(actor, skillId);
    }
    
    /// <summary>
    /// When a player-side actor is hit, it shows damage-taken text. A monster shows hero-style text
    /// when hit by the hero or a transformer and mercenary-style text otherwise, and shows no text
    /// here when the attacker is null. The attacker is not passed to the base.
    /// </summary>
    protected override void _OnPrintDmg(Actor actor, int dmg, bool critical, DamageText dText, Actor attaker = null)
    {
        base._OnPrintDmg(actor, dmg, critical, dText);

        Vector3 p = actor.dmgPos;

		// 노멀 데미지 출력
		switch (actor._eActorType)
        {
            case ActorType.HERO:
            case ActorType.MERCENARY:
            case ActorType.TRANSFORMER:
                dText.startPlayerDamaged(p, critical, dmg);
                break;
            
            case ActorType.MON:
                if (attaker != null)
                {
                    if (attaker._eActorType == ActorType.HERO || attaker._eActorType == ActorType.TRANSFORMER)
                        dText.startPlayerHit(p, critical, dmg);
                    else
                        dText.startMercHit(p, critical, dmg);
                }

                break;
        }
    }

    /// <summary>
    /// Damage over time on heroes and mercenaries uses startDot, and on monsters startDamagedDot.
    /// Other actor types get no text here.
    /// </summary>
    protected override void _OnPrintDot(Actor actor, int dmg, DotType type, DamageText dText)
    {
        base._OnPrintDot(actor, dmg, type, dText);

        Vector3 p = actor.dmgPos;

        switch (actor._eActorType)
        {
            case ActorType.HERO:
            case ActorType.MERCENARY:
                dText.startDot(p, type, dmg);
                break;

            case ActorType.MON:
                dText.startDamagedDot(p, type, dmg);
                break;
        }


    }

    protected override void OnPrintGuardRevenge(Actor actor, DamageText dText)
    {
        base.OnPrintGuardRevenge(actor, dText);

        Vector3 p = actor.dmgPos;

        // Only the hero shows the guard revenge effect.
        if (actor._eActorType == ActorType.HERO)
        {
            dText.PlayEffectGuardRevenge(p);
        }
    }

    /// <summary>
    /// A ratio of 0 or less ends the boss fight UI: the wave counter comes back and the gauge is
    /// reset to full for the next boss.
    /// </summary>
    public void SetBossHpGage(float ratio)
    {
        if ( ratio <= 0 )
        {
            SetUIAppearBoss( false );
			_pBossHpGauge.SetHpSlider( 1 );
            return;
        }
		
		_pBossHpGauge.SetHpSlider( ratio );
    }

    /// <summary>
    /// Gives out SetBossHpGage as a callback through which an HP ratio can be reported.
    /// </summary>
    public Action<float> SetCbBossHpGage()
    {
        return SetBossHpGage;
    }

    public void SetUIAppearBoss( bool isBossBattle )
    {
        ObjectUtils.SetActive( _goStageStabUI, !isBossBattle );
		ObjectUtils.SetActive( _pBossHpGauge.gameObject, isBossBattle );
    }

    /// <summary>
    /// Starts PlayTimer at once and then every second. Passing false does nothing.
    /// </summary>
    public void SwitchTimer(bool isTimeStart)
    {
        if (isTimeStart)
        {
            InvokeRepeating("PlayTimer", 0, 1);
        }
    }

    int _iTime = 0;
    int _iTimeMin = 0;
    int _iTimeSec = 0;

    /// <summary>
    /// Shows the elapsed time before counting it, so the first tick shows 00:00. With _iTime at 125
    /// the label reads 02:05. The count after the increment goes to PlayStatusMgr as the battle
    /// time.
    /// </summary>
    private void PlayTimer()
    {
        _iTimeMin = _iTime / 60;
        _iTimeSec = _iTime % 60;

        string Min = string.Format("{0:00}", _iTimeMin);
        string Sec = string.Format("{0:00}", _iTimeSec);

        _lbTimer.text = Min + ":" + Sec;

        _iTime++;

        PlayStatusMgr.PTR.SetBattleTime( _iTime );
    }

    /// <summary>
    /// Starts a countdown shown as mm:ss.cc. A time of 75 becomes 1 min, 15 s and 99 hundredths.
    /// The parameterless overload is invoked by name every 0.01 s. With 30 s or more, the label
    /// colour is reset to white.
    /// </summary>
    public void StartTimeLimit(int time)
    {
        _goTimeLimit.SetActive( true );
        if (time >= 30)
            _lbTimeLimit.color = new Color(1, 1, 1);
        _iTimeLimitMin = time / 60;
        _iTimeLimitSec = time % 60;
        _iTimeLimitMSec = 99;
        InvokeRepeating("StartTimeLimit", 0, 0.01f);
    }

    /// <summary>
    /// Hides the countdown and cancels its tick by name.
    /// </summary>
    public void DisableTimeLimit()
    {
        _goTimeLimit.SetActive(false);
        CancelInvoke("StartTimeLimit");
    }

    int _iTimeLimitMin = 0;
    int _iTimeLimitSec = 0;
    int _iTimeLimitMSec = 0;

    /// <summary>
    /// Each tick takes one hundredth. At 0 hundredths it borrows a second and resets to 99. At 0
    /// seconds it borrows a minute and sets the seconds to 59, leaving the hundredths at 0 for that
    /// tick. The alert colour is set when hundredths are 0, seconds 30 or fewer and minutes 0. Once
    /// all three are 0, LimitTimeOver is called on each tick until the tick is cancelled.
    /// </summary>
    private void StartTimeLimit()
    {
        if (0 >= _iTimeLimitMSec && 30 >= _iTimeLimitSec && 0 >= _iTimeLimitMin)
            _lbTimeLimit.color = new Color(0.85882354f, 0.18039216f, 0.25882354f);

        if (0 < _iTimeLimitMSec)
        {
            _iTimeLimitMSec--;
        }
        else
        {
            if (0 < _iTimeLimitSec)
            {
                _iTimeLimitSec--;
                _iTimeLimitMSec = 99;
            }
            else
            {
                if (0 < _iTimeLimitMin)
                {
                    _iTimeLimitMin--;
                    _iTimeLimitSec = 59;
                }
                else
                {
                    StageMgr.PTR.LimitTimeOver();
                }
            }
        }

        string minute = string.Format("{0:00}", _iTimeLimitMin);
        string second = string.Format("{0:00}", _iTimeLimitSec);
        string mSec = string.Format("{0:00}", _iTimeLimitMSec);

        _lbTimeLimit.text = minute + ":" + second + "." + mSec;
    }

    /// <summary>
    /// The arrows are updated only when the indicator is shown.
    /// </summary>
    public void SetEnemyDirection(bool isActive, bool bLeft, bool bRight)
    {
        ObjectUtils.SetActive(_goEnemyDirection, isActive);
        if (isActive)
        {
            ObjectUtils.SetActive(_goArrowL, bLeft);
            ObjectUtils.SetActive(_goArrowR, bRight);
        }
    }

    /// <summary>
    /// Switching off and then on restarts the effect from its start.
    /// </summary>
    public void PlayClearEffect()
    {
        if (_goClearEffect == null)
            return;

        ObjectUtils.SetActive(_goClearEffect, false);
        ObjectUtils.SetActive(_goClearEffect, true);
    }

    /// <summary>
    /// On success, the reward type byte is stored. Types 1 and 2 carry one int count. Type 3
    /// carries an item whose count is added to an owned item with the same server id. Any other
    /// type leaves the cleared box info holding only the type. Errors show the message keyed by the
    /// result code's enum name.
    /// </summary>
    void _cbRequestRandomMonsterReward(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("_cbRequestRandomMonsterReward result : " + (eSE_TYPE)result);

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string result_key = ((eSE_TYPE)result).ToString();                          // 처리 결과 코드 마다 String Table 참조키는 네이밍으로 간다
            string msg = Networks.Msg.Get(result_key);

            _mMsgBox.showWithButton(msg, null);

            return;
        }

        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

        InfoMgr.PTR.BoxInfo.Clear();

        byte eType;
        message.Read(out eType);

        InfoMgr.PTR.BoxInfo.TreasureType = eType;

        switch (eType)
        {
            case 1:
                int iRubyCount;
                message.Read(out iRubyCount);
                InfoMgr.PTR.BoxInfo.TreasureCount = iRubyCount;
                break;
            case 2:
                int iGoldCount;
                message.Read(out iGoldCount);
                InfoMgr.PTR.BoxInfo.TreasureCount = iGoldCount;
                break;
            case 3:
                ItemInfo item;
                Epic.Marshaler.Read(message, out item);

                ItemInfo item_kit = InfoMgr.PTR.GetItemInfoFromServerId(item.iServerId);
                if (item_kit != null)
                {
                    item_kit.iCount += item.iCount;
                }

                InfoMgr.PTR.BoxInfo.TreasureCount = item.iCount;
                InfoMgr.PTR.BoxInfo.itemInfo = item;
                break;
        }
    }

    public void RandomMonsterReward()
    {
        // The result is handled in _cbRequestRandomMonsterReward.
        NetworkMain.Instance.RequestRandomMonsterReward(_cbRequestRandomMonsterReward);
    }

    /// <summary>
    /// Actors with a flag: true after the last SmVisibleActor call, false after SmInVisibleActor.
    /// The list is created in onCreate, and LateUpdate prunes it.
    /// </summary>
    List<KeyValuePair<Actor, bool>> m_ListVisibleObject = null;

    /// <summary>
    /// Adds the actor or updates its existing entry, so each actor appears at most once.
    /// SmInVisibleActor does the same with false.
    /// </summary>
    public override void SmVisibleActor(Actor obj)
    {
        int Index = 0;
        if (ContaintVisibleObject(obj, out Index) == false)
        {
            m_ListVisibleObject.Add(new KeyValuePair<Actor, bool>(obj, true));
        }
        else
        {
            m_ListVisibleObject[Index] = new KeyValuePair<Actor, bool>(obj, true);
        }
    }

    public override void SmInVisibleActor(Actor obj)
    {
        int Index = 0;
        if (ContaintVisibleObject(obj, out Index) == false)
        {
            m_ListVisibleObject.Add(new KeyValuePair<Actor, bool>(obj, false));
        }
        else
        {
            m_ListVisibleObject[Index] = new KeyValuePair<Actor, bool>(obj, false);
        }
    }

    /// <summary>
    /// Linear search by reference. index is 0 when the actor is not found.
    /// </summary>
    bool ContaintVisibleObject(Actor obj, out int index)
    {
        index = 0;
        for (int i = 0; i < m_ListVisibleObject.Count; i++)
        {
            if (m_ListVisibleObject[i].Key == obj)
            {
                index = i;
                return true;
            }
        }
        return false;
    }

    private bool bHeroSkillDirection = false;
    /// <summary>
    /// While true, LateUpdate hides the enemy arrows.
    /// </summary>
    public void HeroSkillDirection(bool result)
    {
        bHeroSkillDirection = result;
    }
    
    /// <summary>
    /// Walks the list backwards, so RemoveAt does not shift the entries still to visit, and drops
    /// null, hidden or dead actors. If any tracked actor is visible, the arrows are hidden.
    /// Otherwise each off-screen actor marks left when its model's z is below the main camera's and
    /// right otherwise, so both arrows can show at once.
    /// </summary>
    private void LateUpdate()
    {
        if (_bIsStageClear)
            return;

        if(bHeroSkillDirection)
        {
            SetEnemyDirection(false, false, false);
            return;
        }

        bool bLeft = false;
        bool bRight = false;
        bool bIsPlayer = false;

        for (int i = m_ListVisibleObject.Count - 1; i >= 0; i--)
        {
            if (m_ListVisibleObject[i].Key == null
                || m_ListVisibleObject[i].Key.tModel.gameObject.activeInHierarchy == false
                || m_ListVisibleObject[i].Key._eState == StateType.DEATH)
            {
                m_ListVisibleObject.RemoveAt(i);
            }
            else if (m_ListVisibleObject[i].Value == true)
            {
                bIsPlayer = true;
            }
            else if (Camera.main != null)
            {
                Vector3 p = m_ListVisibleObject[i].Key.tModel.position - Camera.main.transform.position;
                if (p.z < 0)
                {
                    bLeft = true;
                }
                else
                {
                    bRight = true;
                }
            }
        }

		if( bIsPlayer )
		{
			SetEnemyDirection(false, false, false);
		}
		else if (bLeft || bRight)
        {
            SetEnemyDirection(true, bLeft, bRight);
        }
        else
        {
            SetEnemyDirection(false, bLeft, bRight);
        }

    }


}
