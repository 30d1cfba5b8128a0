/*
 * Drives the top-left battle HUD: one hero face button and up to two mercenary face buttons, each
 * showing HP, guard damage, buff icons and a skill gauge. At creation it binds the child objects
 * named "Hero", "Mercenary1" and "Mercenary2" and routes their clicks through one handler. At
 * Start it reads the team from TeamMgr and InfoMgr, caches table ids, sets icons and records each
 * mercenary's user active skill in a two-slot cooldown array. A hero click attempts a
 * transformation, whose duration a coroutine counts down on the hero gauge; a mercenary click
 * forwards that mercenary's skill id to its game object by message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 게임플레이할때 좌상단 UI.
/// 이 UI 에 포함된 클래스는 모두 이 클래스안에서 처리되게 한다.
/// 
/// 체력바
/// 영웅버튼
/// 변신버튼
/// 용병버튼
/// </summary>
public class StagePlayerButtonManager : BaseBehaviour
{
    /// <summary>
    /// Replaced by _InitButttonObject with the component on the "Hero" child whenever that child
    /// exists.
    /// </summary>
    [SerializeField]
    private StageFaceButton _mbHero;
    /// <summary>
    /// _InitButttonObject replaces this with a new two-slot array: slot 0 is "Mercenary1", slot 1
    /// is "Mercenary2". A slot stays null when its child is absent, which is why most methods
    /// null-check before use.
    /// </summary>
    [SerializeField]
    private StageFaceButton[] _mbMercenarys;

    /// <summary>
    /// Snapshot of TeamMgr.PTR.Mercenarys, rebuilt on each InitFaceButtons call; SmUseSkill sends
    /// skill messages to these objects.
    /// </summary>
    GameObject[] _arMercObject;

    /// <summary>
    /// Filled by InitTeamMemberInfos; InitFaceButtons returns before touching any button when
    /// HeroTblMgr has no row for it.
    /// </summary>
    int _iHeroTblid;
    int _iTransTblId;

    /// <summary>
    /// One entry per team mercenary, filled by InitTeamMemberInfos. The array stays null when the
    /// team has no mercenaries, and a single entry stays null when its mercenary info is missing;
    /// both cases are skipped in InitFaceButtons.
    /// </summary>
    I2[] _arMercId;
    /// <summary>
    /// Total and remaining transform seconds, set by TransformCoroutine; remaining divided by total
    /// drives the hero gauge.
    /// </summary>
    private float fTotalTransformTime;
    private float fRemainTransformTime;
    /// <summary>
    /// Set only when InitTeamMemberInfos runs to its end, so a team with a missing hero or
    /// transformer, or with no mercenaries, is re-read on every InitFaceButtons call.
    /// </summary>
    private bool _bInitTeamInfo = false;

    /// <summary>
    /// Indexed by mercenary slot: i holds the user active skill table id and b is true while that
    /// skill cools down. A null slot means no usable active skill was found, so SmUseSkill ignores
    /// clicks on it.
    /// </summary>
    private I1B1[] _pCooltime = new I1B1[2];

    public const string SM_USE_SKILL = "SmUseSkill";

    /// <summary>
    /// data.i1 picks the actor type and, for mercenaries, data.i2 picks the slot; data.f goes to
    /// the button. Example: i1 = MERCENARY, i2 = SECOND reaches slot 1. Any other actor type is
    /// ignored.
    /// </summary>
    public void SetGuardDamage(I2F1 data)
    {
        switch ((ActorType)data.i1)
        {
            case ActorType.HERO:
                _mbHero.SetGuardDamage(data.f);
                break;

            case ActorType.MERCENARY:
                switch ((MercenaryIndex)data.i2)
                {
                    case MercenaryIndex.FIRST:
                        if (_mbMercenarys[0] != null)
                        {
                            _mbMercenarys[0].SetGuardDamage(data.f);
                        }
                        break;

                    case MercenaryIndex.SECOND:
                        if (_mbMercenarys[1] != null)
                        {
                            _mbMercenarys[1].SetGuardDamage(data.f);
                        }
                        break;
                }
                break;

        }
    }
    /// <summary>
    /// Same routing as SetGuardDamage, passing data.b to the chosen button.
    /// </summary>
    public void SetShieldTypeHpBar(I2B1 data)
    {
        switch ((ActorType)data.i1)
        {
            case ActorType.HERO:
                _mbHero.SetShieldTypeHpBar(data.b);
                break;

            case ActorType.MERCENARY:
                switch ((MercenaryIndex)data.i2)
                {
                    case MercenaryIndex.FIRST:
                        if (_mbMercenarys[0] != null)
                        {
                            _mbMercenarys[0].SetShieldTypeHpBar(data.b);
                        }
                        break;

                    case MercenaryIndex.SECOND:
                        if (_mbMercenarys[1] != null)
                        {
                            _mbMercenarys[1].SetShieldTypeHpBar(data.b);
                        }
                        break;
                }
                break;
        }
    }

    protected override void onCreate()
    {
        base.onCreate();
        // Binds the child buttons and click handlers that every other method indexes.
        _InitButttonObject();
    }

    protected override void Start()
    {
        base.Start();

        InitFaceButtons();

        // Only per-frame callbacks stop; the public methods still work and StartCoroutine still
        // runs on a disabled component, so the transform countdown is not affected.
        enabled = false;
    }

    /// <summary>
    /// Team info is loaded lazily on the first call. Every mercenary button is hidden first and
    /// only slots that pass all checks below are re-initialised. SetMercenaryRevival calls this
    /// again to refresh the HUD.
    /// </summary>
    public void InitFaceButtons()
    {
        if (_bInitTeamInfo == false)
        {
            InitTeamMemberInfos();
        }

        HeroTbl tblHero = HeroTblMgr.PTR.Find(_iHeroTblid);
        if (tblHero == null)
        {
            return;
        }

        // 영웅
        _mbHero.Init(tblHero.srIcon, eTeam.HERO);
        // Starts the hero gauge empty; TransformCoroutine and UpdateTransformPoint fill it later.
        _mbHero.SetSkillGuageValue(0f, true);

        // 용병
        foreach (StageFaceButton mb in _mbMercenarys)
        {
            if (mb == null)
            {
                continue;
            }
            mb.obj.SetActive(false);
        }
        // Rebuilt every call, so a refresh after revival picks up the current mercenary objects.
        _arMercObject = new GameObject[TeamMgr.PTR.Mercenarys.Count];
        for (int i = 0; i < TeamMgr.PTR.Mercenarys.Count; ++i)
        {
            _arMercObject[i] = TeamMgr.PTR.Mercenarys[i];

        }

        TeamInfo pInfo = TeamMgr.PTR._pTeamInfo;
        // Team slot i maps to button i, cooldown slot i and mercenary id entry i.
        for (int i = 0; i < pInfo.lsMercenary.Count; ++i)
        {
            StageFaceButton mbtn = _mbMercenarys[i];
            if (mbtn == null)
            {
                continue;
            }

            // 용병이 소환된 적 없으면 all zero
            if (_arMercId == null || _arMercId[i] == null)
                continue;
            if (_arMercId[i].i1 == 0)
                continue;

            // i2 of the entry is used as the mercenary table id.
            MercenaryTbl tblMerc = MercenaryTblMgr.PTR.Find(_arMercId[i].i2);
            if (tblMerc == null)
            {
                continue;
            }

            // Slot 0 is initialised as MERCENARY1 and slot 1 as MERCENARY2.
            if (i == 0)
            {
                mbtn.Init(tblMerc.srIcon, eTeam.MERCENARY1);
            }

            if (i == 1)
            {
                mbtn.Init(tblMerc.srIcon, eTeam.MERCENARY2);
            }

            // A zero id means no user active skill: the circular gauge is hidden and the cooldown
            // slot is left unchanged.
            int userActiveSkillTableId = tblMerc.iskill_user_active;
            if (userActiveSkillTableId == 0)
            {
                // 이 용병은 액티브 스킬이 없다
                mbtn.SwitchCircularGaugeState(false);
            }
            else
            {
                SkillTbl skillTbl = SkillTblMgr.PTR.Find(userActiveSkillTableId);
                if (skillTbl != null)
                {
                    // 기본 휠 액티브 용병...
                    _pCooltime[i] = new I1B1();
                    _pCooltime[i].i = userActiveSkillTableId;
                    _pCooltime[i].b = false;

                    _mbMercenarys[i].SwitchCircularGaugeState(true);
                }
            }
        }
    }

    public void SetMercenaryDead(int idx)
    {
        // Out-of-range or unbound slots are ignored.
        if (_mbMercenarys.Length <= idx)
        {
            return;
        }

        if (_mbMercenarys[idx] == null)
        {
            return;
        }
        _mbMercenarys[idx].SetDead();
    }

    public void SetMercenaryRevival(int idx)
    {
        if (_mbMercenarys.Length <= idx)
        {
            return;
        }

        if (_mbMercenarys[idx] == null)
        {
            return;
        }

        _mbMercenarys[idx].SetRevival();

        // Refreshes icons and the mercenary object snapshot; team info is not re-read once it has
        // loaded.
        InitFaceButtons();
    }

    /// <summary>
    /// Reads in order hero, transformer, mercenaries. A missing hero or transformer info returns
    /// before _bInitTeamInfo is set, so the read is retried next time.
    /// </summary>
    public void InitTeamMemberInfos()
    {
        TeamInfo pInfo = TeamMgr.PTR._pTeamInfo;

        // 주인공을 주입해 넣는다.
        HeroInfo hero = InfoMgr.PTR.GetHeroInfo(pInfo.iHero);
        if (hero == null)
        {
            return;
        }
        this._iHeroTblid = hero.iTableId;

        // 서브변신체 넣는다.
        TransformerInfo trans = InfoMgr.PTR.GetTransInfo(pInfo.iTransformer);
        if (trans == null)
        {
            return;
        }
        _iTransTblId = trans.iTableId;

        if (pInfo.lsMercenary.Count == 0)
        {
            // 용병이 한명도 없는 거다
            return;
        }

        // 팀이 선택한 실제 게임에 등장하게 될 용병...
        _arMercId = new I2[pInfo.lsMercenary.Count];
        for (int i = 0; i < pInfo.lsMercenary.Count; ++i)
        {
            MercenaryInfo merc = InfoMgr.PTR.GetMercenaryInfo(pInfo.lsMercenary[i]);
            if (merc == null)
            {
                continue;
            }
            _arMercId[i] = new I2(merc.iServerId, merc.iTableId);
        }

        _bInitTeamInfo = true;
    }

    /// <summary>
    /// Each of the three children gets both an NGUI UIEventListener click and the button's own
    /// callback, both leading to _cbOnClickEvent.
    /// </summary>
    void _InitButttonObject()
    {
        Transform trfObject;

        trfObject = trf.FindChild("Hero");
        if (trfObject != null)
        {
            _mbHero = trfObject.GetComponent<StageFaceButton>();
            UIEventListener.Get(_mbHero.gameObject).onClick = _cbOnClickEvent;

            if (_mbHero != null)
            {
                _mbHero.SetCallback((obj) => { _cbOnClickEvent(obj); });
            }
        }

        // Always two slots, whatever the team size.
        _mbMercenarys = new StageFaceButton[2];
        trfObject = trf.FindChild("Mercenary1");
        if (trfObject != null)
        {
            _mbMercenarys[0] = trfObject.GetComponent<StageFaceButton>();
            UIEventListener.Get(_mbMercenarys[0].gameObject).onClick = _cbOnClickEvent;

            if (_mbMercenarys[0] != null)
            {
                _mbMercenarys[0].SetCallback((obj) => { _cbOnClickEvent(obj); });
            }
        }

        trfObject = trf.FindChild("Mercenary2");
        if (trfObject != null)
        {
            _mbMercenarys[1] = trfObject.GetComponent<StageFaceButton>();
            UIEventListener.Get(_mbMercenarys[1].gameObject).onClick = _cbOnClickEvent;

            if (_mbMercenarys[1] != null)
            {
                _mbMercenarys[1].SetCallback((obj) => { _cbOnClickEvent(obj); });
            }
        }
    }

    /// <summary>
    /// 좌상단 모든 버튼 이벤트 처리
    /// </summary>
    /// <param name="btn"></param>
    void _cbOnClickEvent(GameObject btn)
    {
        // Dispatch goes by object name, so the child names looked up in _InitButttonObject must
        // match these cases.
        switch (btn.name)
        {
            case "Hero":
                {
                    // Hero clicks do nothing during the battle tutorial group or in world boss
                    // mode.
                    if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Battle)
                    {
                        return;
                    }

                    if (InfoMgr.PTR.gameMode == GameMode.WORLDBOSS)
                        return;

                    InvokeTransforming();
                }
                break;

            case "Mercenary1":
                SmUseSkill(0);
                break;

            case "Mercenary2":
                SmUseSkill(1);
                break;
        }
    }

    /// <summary>
    /// Fires only when the slot has a recorded skill that is not cooling down.
    /// </summary>
    public void SmUseSkill(int idx)
    {
        if (_pCooltime[idx] == null)
        {
            return;
        }

        if (_pCooltime[idx].b)
        {
            return;
        }

        GameObject go = null;
        // With one mercenary object, idx 0 or 1 both use object 0; with two or more, idx selects
        // the object directly. Example: Length 1, idx 1 reaches _arMercObject[0].
        if (_arMercObject.Length <= 1)
        {
            if (idx <= 1)
            {
                go = _arMercObject[0];
            }
        }
        else
        {
            go = _arMercObject[idx];
        }

        if (go != null)
        {
            // Unity's SendMessage calls SmInvokeSkill on the object's components, passing the
            // skill table id.
            go.SendMessage("SmInvokeSkill", _pCooltime[idx].i);
        }
    }

    /// <summary>
    /// Refuses when already transformed or when no transformer is available. Each game-mode case
    /// returns early on a failed check; isDebug only skips the transform-point check.
    /// </summary>
    public void InvokeTransforming(bool isDebug = false)
    {
        // 이미 변신된 상태이다
        if (TeamMgr.PTR.ISTRANSFORMER == true)
        {
            return;
        }

        // 변신체가 있는 상황...
        if (TeamMgr.PTR.IsNowTransFormer() == false)
        {
            return;
        }

        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                {
                    if (isDebug == false &&
                        StageMgr.PTR.pStatistics.pTransPoint.canTransform() == false)
                    {
                        return;
                    }

                    // The existing comment describes the check: while any stage pattern object is
                    // on screen, transforming is refused.
                    if (StageMgr.PTR.IsStagePatternObj() == true)
                    {
                        // 이건 스테이지 패턴 오브젝트가 하나라도 화면에 존재하고 있을때 딜레이 체크
                        return;
                    }

                    Hero hero = TeamMgr.PTR.GetActiveHero();
                    if (hero == null)
                    {
                        return;
                    }

                    if (hero.bStepMoveActionLock == true)
                    {
                        // 스텝이동 중이었다?
                        return;
                    }

                    if (hero._eState == StateType.REVIVAL ||
                        hero._eState == StateType.STUN)
                    {
                        return;
                    }

                    if (hero.bIceAniStop == true)
                    {
                        return;
                    }

                    if (hero.bDashMoveResult == true)
                    {
                        return;
                    }

                    // Order: become the transformer, rebuild its skill buttons, then reset the
                    // points so the gauge refills from empty.
                    TeamMgr.PTR.BeTransformer();

                    StageMgr.PTR._mbUiConnector.InitTransformerSkillButton();
                    StageMgr.PTR.pStatistics.pTransPoint.Reset();
                }
                break;

            case GameMode.WORLDBOSS:
                {
                    if (isDebug == false &&
                        BossStageMgr.PTR.pStatistics.pTransPoint.canTransform() == false)
                    {
                        return;
                    }

                    TeamMgr.PTR.BeTransformer();

                    BossStageMgr.PTR._gIngameUi.SendMessage("SmInitTransformerSkillButton");
                    BossStageMgr.PTR.pStatistics.pTransPoint.Reset();
                }
                break;
            case GameMode.INFINITY_D:
                {
                    if (isDebug == false &&
                        InfinityStageMgr.PTR.pTransPoint.canTransform() == false)
                    {
                        return;
                    }

                    TeamMgr.PTR.BeTransformer();
                    InfinityStageMgr.PTR._mGui.InitTransformerSkillButton();
                    InfinityStageMgr.PTR.pTransPoint.Reset();

                }
                break;
        }


        // Reached only when no check above returned; starts the timed countdown that ends the
        // transformation.
        StartCoroutine(TransformCoroutine());
    }

    public void UpdateHeroHp(float ratio)
    {
        _mbHero.SetBarValue(ratio);
    }

    public void UpdateMercHp(MercenaryIndex eIdx, float ratio)
    {
        // Uses the enum's integer value directly as the slot index.
        _mbMercenarys[(int)eIdx].SetBarValue(ratio);
    }

    /// <summary>
    /// Duration comes from the transformer table's istatus_cooltime. Each frame the remaining time
    /// drops by Time.deltaTime when allowed and the hero gauge shows remaining/total. Example:
    /// total 10, after 2.5 s of counting, remaining 7.5 gives a gauge of 0.75. When time runs out,
    /// EndTransformer runs unless TeamMgr reports _bIsStop.
    /// </summary>
    IEnumerator TransformCoroutine()
    {
        TransformerInfo info = InfoMgr.PTR.PlayTransformer();
        if (info == null)
        {
            yield break;
        }

        TransformerTbl trfTbl = TransformerTblMgr.PTR.Find(info.iTableId);
        if (trfTbl == null)
        {
            yield break;
        }

        fTotalTransformTime = trfTbl.istatus_cooltime;

        if (TeamMgr.PTR.GetTransformer()._pTblTrans != null)
        {
            fTotalTransformTime = TeamMgr.PTR.GetTransformer()._pTblTrans.istatus_cooltime;
            fTotalTransformTime = 10f;
        }

        fRemainTransformTime = fTotalTransformTime;

        while (fRemainTransformTime > 0f)
        {
            switch (PlayMode.eGameMode)
            {
                // STAGE pauses the countdown during the battle tutorial group or while the boss
                // camera is active; WORLDBOSS pauses only for the tutorial; INFINITY_D never
                // pauses.
                case GameMode.STAGE:
                    if (TutorialMgr.PTR.GetTutorialGroup() != TutorialOrder.Battle &&
                        StageMgr.PTR.gBossCamera.activeSelf == false)
                    {
                        fRemainTransformTime -= Time.deltaTime;
                    }
                    break;
                case GameMode.WORLDBOSS:
                    if (TutorialMgr.PTR.GetTutorialGroup() != TutorialOrder.Battle)
                    {
                        fRemainTransformTime -= Time.deltaTime;
                    }
                    break;
                case GameMode.INFINITY_D:
                    fRemainTransformTime -= Time.deltaTime;
                    break;
            }

            // The loop runs only while remaining is above 0, so a zero total never reaches this
            // division.
            float ratio = fRemainTransformTime / fTotalTransformTime;
            _mbHero.SetSkillGuageValue(ratio, true);

            yield return null;
        }

        if (TeamMgr.PTR._bIsStop == false)
        {
            TeamMgr.PTR.EndTransformer();
        }
    }

    /// <summary>
    /// Shares the hero gauge with TransformCoroutine, which overwrites it each frame during a
    /// countdown.
    /// </summary>
    public void UpdateTransformPoint(float ratio)
    {
        _mbHero.SetSkillGuageValue(ratio, true);
    }

    /// <summary>
    /// The first slot holding skillId gives the answer. An unknown id returns false, so it is
    /// treated as ready.
    /// </summary>
    public bool IsMercenaryCoolTime(int skillId)
    {
        for (int i = 0; i < _pCooltime.Length; ++i)
        {
            if (_pCooltime[i] == null)
            {
                continue;
            }

            if (skillId != _pCooltime[i].i)
            {
                continue;
            }

            return _pCooltime[i].b;
        }

        // 인수로 받은 스킬아이디로 스킬 기록을 찾을 수 없다...?
        return false;
    }

    /// <summary>
    /// A ratio above 0 marks the skill as cooling down; 0 or less marks it ready. The gauge shows 1
    /// - ratio: ratio 0.25 gives 0.75, and ratio 0 gives a full gauge. Calls for a different skill
    /// id than the recorded one are ignored.
    /// </summary>
    public void UpdateMercSkillCooltime(int skillId, int mercIdx, float ratio)
    {
        if (_pCooltime.Length <= mercIdx)
        {
            return;
        }

        if (_pCooltime[mercIdx] == null)
        {
            return;
        }

        if (_pCooltime[mercIdx].i != skillId)
        {
            return;
        }

        if (ratio > 0f)
        {
            _pCooltime[mercIdx].b = true;
        }
        else
        {
            _pCooltime[mercIdx].b = false;
        }

        _mbMercenarys[mercIdx].SetSkillGuageValue(1f - ratio, false);
    }

    /// <summary>
    /// Hero and transformer share the hero button; mercenaries go to the slot given by _eMercIdx.
    /// Other actor types are ignored.
    /// </summary>
    public void AddBuffIcon(Actor actor, int buffId)
    {
        switch (actor._eActorType)
        {
            case ActorType.HERO:
            case ActorType.TRANSFORMER:
                _mbHero.AddBuffIcon(buffId);
                break;

            case ActorType.MERCENARY:
                _mbMercenarys[(int)actor._eMercIdx].AddBuffIcon(buffId);
                break;
        }
    }

    /// <summary>
    /// Same routing as AddBuffIcon.
    /// </summary>
    public void RemoveBuffIcon(Actor actor, int buffId)
    {
        switch (actor._eActorType)
        {
            case ActorType.HERO:
            case ActorType.TRANSFORMER:
                _mbHero.RemoveBuffIcon(buffId);
                break;

            case ActorType.MERCENARY:
                _mbMercenarys[(int)actor._eMercIdx].RemoveBuffIcon(buffId);
                break;
        }
    }

    /// <summary>
    /// Picks the transformer icon or the hero icon from the team's table rows. A null or empty icon
    /// leaves the current icon in place.
    /// </summary>
    public void SwitchHeroIcon(bool isTransformer)
    {
        string icon = null;

        TeamInfo team = TeamMgr.PTR._pTeamInfo;
        if (team == null)
        {
            return;
        }

        if (isTransformer == true)
        {
            TransformerInfo trs = InfoMgr.PTR.GetTransInfo(team.iTransformer);
            TransformerTbl trsTbl = TransformerTblMgr.PTR.Find(trs.iTableId);
            icon = trsTbl.srIcon;
        }
        else
        {
            HeroInfo info = InfoMgr.PTR.GetHeroInfo(team.iHero);
            HeroTbl hero = HeroTblMgr.PTR.Find(info.iTableId);
            icon = hero.srIcon;
        }

        if (string.IsNullOrEmpty(icon) == false)
        {
            _mbHero.SetIcon(icon);
        }
    }
}
