/*
 * Runs the in-game HUD of a world boss fight. On load it locates its widgets by path under _root,
 * creates the player face buttons and registers SwitchTimer with the root panel, and Start fills
 * the skill buttons from the team hero's skill ids. Its public methods route game events to the
 * widgets: cooltimes, HP, boss skill banners, transformation and keyboard presses. The countdown
 * runs through InvokeRepeating every 0.1 s and calls TimeOver when it runs out, while the auto
 * button toggles between auto battle and joystick control.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class WorldBossMainPanel : WorldBossInGameUI.WorldBossChildPanel
{
    #region Inspector Variables
    /// <summary>
    /// The joystick, skill buttons and player button manager are reassigned in OnLoad; Inspector
    /// values remain only where a lookup is skipped.
    /// </summary>
    public JoysticHandler _joystickHandler;
    public SkillButtonHandler _mSkillBtnMain;
    public SkillButtonHandler _mSkillBtn1;
    public SkillButtonHandler _mSkillBtn2;
    public SkillButtonHandler _mSkillBtn3;
    public SkillButtonHandler _mSkillBtn4;
    public SkillButtonHandler _mSkillBtn5;
    public SkillButtonHandler btnTransformer;
    public StagePlayerButtonManager _mPlayerBtnMgr;
    #endregion Inspector Variables
    #region Private Variables

    private WorldBossHpGauge _wbHpGauge;

    private GameObject _gSkill_1;
    private GameObject _gSkill_2;
    private GameObject _gSkill_3;
    private GameObject _gSubSkill_1;
    private GameObject _gSubSkill_2;
    private GameObject _gSubSkill_3;

    /// <summary>
    /// While true, BattleTimer does nothing; it is set once time runs out.
    /// </summary>
    public bool _bIsStop = false;

    private UILabel _lbTimer = null;
    /// <summary>
    /// Whole seconds left, counted down by BattleTimer and seeded from BossStageMgr in OnLoad.
    /// </summary>
    private int _iTimeSec = 0;
    /// <summary>
    /// Tenths within the current second, counted from 10 down to 0.
    /// </summary>
    private int _iTimeMicroSec = 0;

    private EpicButton _btnAutoBtl = null;

    private ChangeTransformerPanel _ChangeElizabethPanel = null;
    private ChangeTransformerPanel _ChangeSonokongPanel = null;
    private ChangeTransformerPanel _ChangeTanPanel = null;
    private ChangeTransformerPanel _ChangeRihulPanel = null;
    #endregion Private Variables
    #region Create And Destroy
    // Use this for initialization
    protected override void OnLoad()
    {
        base.OnLoad();

        // Paths are resolved against _root, so renaming a child in the prefab breaks these
        // lookups.
        _joystickHandler = Utils.GetGameObject(_root, "JoystickPanel/JoystickHandler").GetComponent<JoysticHandler>();

        _lbTimer = Utils.GetGameObject(_root, "AncRT/lbTimer").GetComponent<UILabel>();
        // Adds a new gauge component rather than fetching one, so each OnLoad adds another.
        _wbHpGauge = Utils.GetGameObject(_root, "WorldBossLifeGuage").AddComponent<WorldBossHpGauge>();

        _gSkill_1 = Utils.GetGameObject(_root, "spBossSkill_1");
        _gSkill_2 = Utils.GetGameObject(_root, "spBossSkill_2");
        _gSkill_3 = Utils.GetGameObject(_root, "spBossSkill_3");

        _gSubSkill_1 = Utils.GetGameObject(_root, "spSubBossSkill_1");
        _gSubSkill_2 = Utils.GetGameObject(_root, "spSubBossSkill_2");
        _gSubSkill_3 = Utils.GetGameObject(_root, "spSubBossSkill_3");

        _ChangeElizabethPanel = Utils.GetGameObject(_root, "ChangeElizabethPanel").GetComponent<ChangeTransformerPanel>();
        _ChangeSonokongPanel = Utils.GetGameObject(_root, "ChangeSonokongPanel").GetComponent<ChangeTransformerPanel>();
        _ChangeTanPanel = Utils.GetGameObject(_root, "ChangeTanPanel").GetComponent<ChangeTransformerPanel>();
        _ChangeRihulPanel = Utils.GetGameObject(_root, "ChangeRihulPanel").GetComponent<ChangeTransformerPanel>();

        // Must be set before InitTimeLabel below, which displays it.
        _iTimeSec = BossStageMgr.PTR._iWorldBossTimer;

        // If the "SkillButtons" child is absent, the skill button fields keep their Inspector
        // values.
        Transform tfSkillBtns = ObjectUtils.GetChild(_root, "SkillButtons");
        if (tfSkillBtns != null)
        {
            _mSkillBtnMain = ObjectUtils.GetChild<SkillButtonHandler>(tfSkillBtns, "ButtonMain");

            _mSkillBtn1 = ObjectUtils.GetChild<SkillButtonHandler>(tfSkillBtns, "ButtonSkill1");
            _mSkillBtn2 = ObjectUtils.GetChild<SkillButtonHandler>(tfSkillBtns, "ButtonSkill2");
            _mSkillBtn3 = ObjectUtils.GetChild<SkillButtonHandler>(tfSkillBtns, "ButtonSkill3");
            _mSkillBtn4 = ObjectUtils.GetChild<SkillButtonHandler>(tfSkillBtns, "ButtonSkill4");
            _mSkillBtn5 = ObjectUtils.GetChild<SkillButtonHandler>(tfSkillBtns, "ButtonSkill5");
            btnTransformer = ObjectUtils.GetChild<SkillButtonHandler>(tfSkillBtns, "btnTransformer");

        }
        GameObject go = Utils.GetGameObject(_root, "AncRT/btnOption");
        // Clicks reach OnClickEvent, which dispatches on the GameObject's name.
        UIEventListener.Get(go).onClick = OnClickEvent;

        _CreatePlayerIcons();
        InitTimeLabel();

        // The root panel starts and stops the countdown through this callback.
        _wbRoot._cbTimer = SwitchTimer;

        Transform btnAuto = transform.FindChild("AncRT/btnAuto");
        if (btnAuto != null)
        {
            _btnAutoBtl = btnAuto.GetComponent<EpicButton>();
            _btnAutoBtl.onClick = OnClickEvent;
        }
        _btnAutoBtl.SetState(EpicButton.State.Normal);
    }

    void Start()
    {
        // Skill ids come from the team's hero and use the button fields assigned in OnLoad.
        InitSkillButtons();
    }

    protected override void Show()
    {
        base.Show();
    }

    protected override void Close()
    {
        base.Close();
    }
    #endregion Create And Destroy

    #region Actions

    protected override void OnClickEvent(GameObject btn)
    {
        base.OnClickEvent(btn);

        // Case strings must match the button GameObject names exactly.
        switch (btn.name)
        {
            case "btnOption":
                _wbRoot.ShowPanel(WorldBossInGameUI.WorldBossUIKey.OPTION_PANEL);
                break;
            case "btnAuto":
                SoundMgr.PTR.Play(gameObject, SoundType.EFFECT, "Sound/UI/sound_auto_play_on_off", false);
                // A selected button means auto battle is on: pressing it turns auto off and hands
                // control back to the joystick, and otherwise does the reverse, keeping the button
                // state in step.
                if (_btnAutoBtl.selected == true)
                {
                    BossStageMgr.PTR.SmSwitchAutoBattle(false);
                    _joystickHandler.SetEnabled(true);
                    _btnAutoBtl.SetState(EpicButton.State.Normal);
                }
                else
                {
                    BossStageMgr.PTR.SmSwitchAutoBattle(true);
                    _joystickHandler.SetEnabled(false);
                    _btnAutoBtl.SetState(EpicButton.State.Selected);
                }
                break;
        }
    }
    #endregion actions

    #region Functions

    public void ChangeTransformer(TransformerType type)
    {
        // Transformer types not listed show no panel.
        switch (type)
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

    public JoysticHandler GetJoysticHandler()
    {
        return _joystickHandler;
    }

    public WorldBossHpGauge GetWorldBossHpGauge()
    {
        return _wbHpGauge;
    }

    public void InvokeTransforming()
    {
        _mPlayerBtnMgr.InvokeTransforming(false);
    }

    void _CreatePlayerIcons()
    {
        Transform tfPlayerBtns = ObjectUtils.GetChild(_root, "AncLT");
        if (tfPlayerBtns == null)
        {
            return;
        }

        // Used afterwards for hero and mercenary icons, HP and cooltimes.
        _mPlayerBtnMgr = ResourceMgr.PTR.CreateObject<StagePlayerButtonManager>("Prefab/UINew/PlayerFaceBtns", tfPlayerBtns, Vector3.zero);
    }

    public void UpdateTransformPoint(float ratio)
    {
        // The ratio is passed on unchanged.
        _mPlayerBtnMgr.UpdateTransformPoint(ratio);

        if (ratio <= 1f)
        {
        }

        if (ratio >= 1f)
        {
        }
    }

    #region Skill

    void  InitSkillButtons()
    {
        // Without team or hero info the buttons are left as they were.
        TeamInfo teamInfo = TeamMgr.PTR._pTeamInfo;
        if (teamInfo == null)
        {
            return;
        }

        HeroInfo heroInfo = InfoMgr.PTR.GetHeroInfo(teamInfo.iHero);

        if (heroInfo == null)
        {
            return;
        }

        // The main button takes the attack skill and buttons 1–5 take the hero's five skill ids.
        _mSkillBtnMain.Init(heroInfo.iAtkSkillId);
        _mSkillBtn1.Init(heroInfo.iSkill1Id);
        _mSkillBtn2.Init(heroInfo.iSkill2Id);
        _mSkillBtn3.Init(heroInfo.iSkill3Id);
        _mSkillBtn4.Init(heroInfo.iSkill4Id);
        _mSkillBtn5.Init(heroInfo.iSkill5Id);
    }

    public void InitTransformerSkillButton()
    {

        // In transformer mode only the main button gets the transformer's basic skill and the
        // other five are set to id 0. If the info or table lookup fails, the method returns before
        // the hero icon is switched.
        if(TeamMgr.PTR.ISTRANSFORMER)
        {
            TransformerInfo pInfo = InfoMgr.PTR.PlayTransformer();
            if (pInfo == null)
            {
                return;
            }

            TransformerTbl pTbl = TransformerTblMgr.PTR.Find(pInfo.iTableId);
            if (pTbl == null)
            {
                return;
            }

            _mSkillBtnMain.Init(pTbl.iBasic_skill_table_id);
            _mSkillBtn1.Init(0);
            _mSkillBtn2.Init(0);
            _mSkillBtn3.Init(0);
            _mSkillBtn4.Init(0);
            _mSkillBtn5.Init(0);

        }
        else
        {
            InitSkillButtons();
        }

        // The face icon follows the same transformer flag used to pick the skills.
        _mPlayerBtnMgr.SwitchHeroIcon(TeamMgr.PTR.ISTRANSFORMER);
    }

    public void UpdateCooltime(I3F2 p)
    {
        // The first field of the packet selects the actor type.
        ActorType type = (ActorType)p.i1;
        switch (type)
        {
            case ActorType.HERO:
                // For a hero, the skill id is matched against buttons 1–5 in order and only the
                // first match is updated; the main button is never checked here.
                if (_mSkillBtn1.SkillId == p.i2)
                {
                    _mSkillBtn1.UpdateCooltime(p.f, p.f2);
                }
                else if (_mSkillBtn2.SkillId == p.i2)
                {
                    _mSkillBtn2.UpdateCooltime(p.f, p.f2);
                }
                else if (_mSkillBtn3.SkillId == p.i2)
                {
                    _mSkillBtn3.UpdateCooltime(p.f, p.f2);
                }
                else if (_mSkillBtn4.SkillId == p.i2)
                {
                    _mSkillBtn4.UpdateCooltime(p.f, p.f2);
                }
                else if (_mSkillBtn5.SkillId == p.i2)
                {
                    _mSkillBtn5.UpdateCooltime(p.f, p.f2);
                }
                break;
            case ActorType.MERCENARY:
                // Mercenary cooltimes are forwarded to the player button manager, which locates
                // the mercenary.
                _mPlayerBtnMgr.UpdateMercSkillCooltime(p.i2, p.i3, p.f);
                break;
            default:
                break;
        }
    }

    public void UpdateHpUi(Actor actor)
    {
        float fHpRatio = actor.pStats.HpRatio;

        switch (actor._eActorType)
        {
            case ActorType.HERO:
                _mPlayerBtnMgr.UpdateHeroHp(fHpRatio);
                break;
            case ActorType.MERCENARY:
                _mPlayerBtnMgr.UpdateMercHp(actor._eMercIdx, fHpRatio);
                break;
            default:
                break;
        }
    }

    public void PrintBossSkill(WorldBossInGameUI.BossSkillType type)
    {
        GameObject targetGo = null;
        GameObject targetSubGo = null;
        // Each boss skill type maps to a banner and a sub object; any other type leaves targetGo
        // null, and no animation runs.
        switch (type)
        {
            case WorldBossInGameUI.BossSkillType.DEEP_IMPECT:
                targetGo = _gSkill_1;
                targetSubGo = _gSubSkill_1;
                break;
            case WorldBossInGameUI.BossSkillType.GRAVITY:
                targetGo = _gSkill_2;
                targetSubGo = _gSubSkill_2;
                break;
            case WorldBossInGameUI.BossSkillType.FINAL_DESTINATION:
                targetGo = _gSkill_3;
                targetSubGo = _gSubSkill_3;
                break;
            default:
                break;
        }

        if (targetGo == null)
            return;

        StartCoroutine(ActionSkillLabel(targetGo, targetSubGo));
    }

    /// <summary>
    /// Sequence: the banner is flattened to scale (3,0,1) for one frame and tweened to full size
    /// over 0.5 s. After 0.45 s the sub object is shown, scaled from 1 to 2.5 and faded. One second
    /// later the banner fades over 0.25 s.
    /// </summary>
    IEnumerator ActionSkillLabel(GameObject go, GameObject subGo)
    {
        go.GetComponent<UISprite>().color = new Color(255f, 255f, 255f, 255f);
        go.transform.localScale = new Vector3(3f, 0f, 1f);
        yield return null;

        Vector3 vec = new Vector3(3f, 0f, 1f);
        ActionUI.TwScale(go, vec, Vector3.one, 0.5f);

        yield return new WaitForSeconds(0.45f);

        subGo.SetActive(true);
        ActionUI.ActionScale(subGo, Vector3.one, Vector3.one * 2.5f, 0.5f);
        ActionUI.SwitchActionAlpha(subGo, true, 0.5f);

        yield return new WaitForSeconds(1f);
        ActionUI.SwitchActionAlpha(go, true, 0.25f);
    }
    #endregion Skill

    #region Time
    public void SwitchTimer(bool IsStart)
    {
        if (IsStart)
        {
            // Invoked by method name, so renaming BattleTimer silently stops the countdown; it
            // runs every 0.1 s until cancelled.
            InvokeRepeating("BattleTimer", 0f, 0.1f);
        }

        else
        {
            CancelInvoke("BattleTimer");
        }

    }

    void InitTimeLabel()
    {
        // Pads to at least two digits, e.g. 5 seconds gives "05:00" and 180 gives "180:00".
        string fMesc = string.Format("{0:00}", _iTimeSec);
        string fSecc = string.Format("{0:00}", 0);
        _lbTimer.text = fMesc + ":" + fSecc;
    }

    /// <summary>
    /// Called every 0.1 s. Starting from 60 s with tenths at 0, the first call rolls to 59 and 10
    /// and shows "59:10", then "59:09" through "59:01". The next call rolls to 58, so each second
    /// takes 10 calls.
    /// </summary>
    void BattleTimer()
    {
        if (_bIsStop == true)
            return;

        if (_iTimeMicroSec <= 0)
        {
            _iTimeMicroSec = 10;
            _iTimeSec--;

            // When the seconds reach 0, the stage is told time is over, the timer stops for good
            // and the label switches to localized text and fades; "00" seconds is never shown.
            if (_iTimeSec <= 0)
            {
                BossStageMgr.PTR.TimeOver();
                _iTimeMicroSec = 0;
                _bIsStop = true;
                _lbTimer.text = Localize.Get("txt_worldboss_start");
                ActionUI.SwitchActionAlpha(_lbTimer.gameObject, 1f, 2f, true);
                return;
            }
        }

        string fMesc = string.Format("{0:00}", _iTimeSec);
        string fSecc = string.Format("{0:00}", _iTimeMicroSec);
        _lbTimer.text = fMesc + ":" + fSecc;
        _iTimeMicroSec--;
    }
    #endregion Time

    #region Skill by Keyboard

    /// <summary>
    /// Use Skill From Keyboard.
    /// </summary>
    public void SmUseSkillFromKeyboard(SkillButtonType type)
    {
        SkillButtonHandler handler = null;
        // The Transformer type and unknown types leave the handler null, so nothing is pressed.
        switch (type)
        {
            case SkillButtonType.SkillMain: handler = _mSkillBtnMain; break;
            case SkillButtonType.Skill1: handler = _mSkillBtn1; break;
            case SkillButtonType.Skill2: handler = _mSkillBtn2; break;
            case SkillButtonType.Skill3: handler = _mSkillBtn3; break;
            case SkillButtonType.Skill4: handler = _mSkillBtn4; break;
            case SkillButtonType.Skill5: handler = _mSkillBtn5; break;

            case SkillButtonType.Transformer: break;
            default: handler = null; break;
        }

        if (handler == null)
        {
            return;
        }

        // Imitates an NGUI press by sending OnPress to the button's GameObject.
        handler.SendMessage("OnPress", true);
    }

    public void SmSkillKeyState(bool pressed)
    {
        // Forwards both press and release to the main attack button only, so a held key can keep
        // it pressed.
        _mSkillBtnMain.SendMessage("OnPress", pressed);
    }

    #endregion
    #endregion Functions
}
