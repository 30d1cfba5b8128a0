/*
 * Builds and tracks the player's team: a hero, an alternate transformer form that takes the hero's
 * place, and mercenaries, each made from a table row, a loaded prefab and an added actor
 * component. A singleton reached through PTR holds the instance state, while static fields keep
 * the last hero and transformer built and the mercenaries created since the last Awake, and many
 * team queries read those statics. Members are driven mainly through Unity SendMessage calls that
 * switch AI, reset skills or revive them. BeTransformer swaps the active form per game mode and
 * flips ISTRANSFORMER, which ActiveHero, ActiveHeroTf and GetActiveHero follow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using KSPlugins;

/// <summary>
/// A MonoBehaviour so that the transform swap can use StartCoroutine, StopCoroutine and Invoke for
/// its timed steps; callers normally reach it through PTR rather than a scene reference.
/// </summary>
public class TeamMgr : MonoBehaviour
{
    /// <summary>
    /// Chosen by CreateTeamMember from the InfoMgr getter that matches the current game mode.
    /// ClearStatus and MercenarysRevival read it without a null check, so they rely on
    /// CreateTeamMember having set it first.
    /// </summary>
    public TeamInfo _pTeamInfo;
    /// <summary>
    /// Live mercenary GameObjects. RemoveMercenary deletes entries and MercenarysRevival appends
    /// revived ones at the end, so an entry's index here can differ from its slot in _lsTeamMembers
    /// or _lsMercenaryNew.
    /// </summary>
    public List<GameObject> _lsMercenarys = new List<GameObject>();

    public GameObject _gHero;
    public Transform _tHero;

    /// <summary>
    /// Layout set by CreateTeamMember: hero at index 0, transformer at index 1, then mercenaries in
    /// slot order. If the transformer could not be built, mercenaries start at index 1.
    /// GetTeamMember and MercenarysRevival index into this layout.
    /// </summary>
    public List<GameObject> _lsTeamMembers = new List<GameObject>();
    /// <summary>
    /// Parallel to _lsTeamMembers, holding the actor components in the same order;
    /// MercenarysRevival overwrites both lists at the same index.
    /// </summary>
    public List<ActorAi> _lsTeamMember = new List<ActorAi>();
    /// <summary>
    /// Shared scratch list. PlayingTeam, RealPlayingTeam and IsPlayingTeam each clear and refill
    /// it, so a list returned by one of them changes as soon as any of them runs again.
    /// </summary>
    public List<Transform> _lsPlayingTeam = new List<Transform>();
    /// <summary>
    /// Static, so it holds the Hero from the most recent CreateHero call no matter which TeamMgr
    /// instance is asking; GetHero, GetActiveHero and the transform code read it.
    /// </summary>
    private static Hero realHero;

    /// <summary>
    /// Only the PTR getter assigns this; a TeamMgr added to a scene some other way is not stored
    /// here.
    /// </summary>
    private static TeamMgr _Mgr = null;
    public bool _bIsStop = false;
    /// <summary>
    /// Lazily creates a GameObject named "TeamMgr" carrying this component the first time it is
    /// read while no instance is cached, and returns the cached one afterwards.
    /// </summary>
    public static TeamMgr PTR
    {
        get
        {
            if (null == _Mgr)
            {
                GameObject go = new GameObject("TeamMgr");
                _Mgr = go.AddComponent<TeamMgr>();
            }
            return _Mgr;
        }
    }



    private bool _bIsAutoBattle;

    /// <summary>
    /// PvP mode always reports auto battle, whatever was stored. The setter still writes the field
    /// in PvP, and that value is what the getter returns once PvP is off.
    /// </summary>
    public bool bIsAutoBattle
    {
        get
        {
            if (PlayMode.bIsPvp)
                return true;

            return _bIsAutoBattle;
        }
        set { _bIsAutoBattle = value; }
    }


    //변신 트렌스폼 설정
    private bool _bIsTransformer;
    /// <summary>
    /// True while the transformer form is the active one. Only the BeTransformer branches and code
    /// outside this class through the setter change it; ActiveHero, ActiveHeroTf and GetActiveHero
    /// pick hero or transformer by it.
    /// </summary>
    public bool ISTRANSFORMER
    {
        get { return _bIsTransformer; }
        set { _bIsTransformer = value; }
    }
    public GameObject _gTransformer;
    public Transform _tTransformer;
    /// <summary>
    /// Static like realHero: the Hero made by the most recent CreateTransformer call, used by the
    /// swap and EndTransformer for its table and skills.
    /// </summary>
    private static Hero transHero;

    public List<GameObject> Mercenarys
    {
        get { return _lsMercenarys; }
    }

    public GameObject GHERO
    {
        get { return _gHero; }
    }

    public GameObject GTRANSFORMER
    {
        get { return _gTransformer; }
    }

    ~TeamMgr()
    {

    }
    /// <summary>
    /// Static registry filled by CreateMercenary and patched in place by MercenarysRevival. Because
    /// it is static it outlives any one TeamMgr, so Awake clears it. Null checks on its entries use
    /// Unity's overloaded comparison, which also treats destroyed components as null.
    /// </summary>
    private static List<Mercenary> _lsMercenaryNew = new List<Mercenary>();
    void Awake()
    {
        // Empties the static registry so mercenaries left over from an earlier TeamMgr do not show
        // up in RealPlayingTeam, GetMercenary or the target searches.
        _lsMercenaryNew.Clear();
    }
    void Start()
    {
        // IsNowTransFormer hands pNowTrans to the hero and then reads isNowTrans, which only
        // IsNowTransResult writes, so this callback must be in place before that check is used.
        pNowTrans.action = IsNowTransResult;
    }


    //용병+주인공의 생성 과 관련..
    public static Hero CreateHero(ref HeroInfo p)
    {
        // Loads the model, adds a Hero component with no PvP role, reuses or adds HeroMove with
        // the hero's move speed, and records the result as realHero. It returns null only when the
        // model fails to load.
        GameObject go = CreateHeroGo(ref p);
        if (!go)
            return null;
        Hero pHero = go.AddComponent<Hero>();
        pHero.SetHeroInfo(p, PvpActorType.NONE);

        // The prefab may already carry a HeroMove; reusing it avoids a second mover on the same
        // object.
        HeroMove move = go.gameObject.GetComponent<HeroMove>();
        if (!move)
        {
            move = go.gameObject.AddComponent<HeroMove>();
        }
        move.hero = pHero;
        move.WalkingSpeed = pHero.MoveSpeed;

        // Overwritten on every call, so after two calls GetHero returns the second hero.
        realHero = pHero;

        // Only when the navigation component exists is it given hero obstacle avoidance at low
        // quality.
        if (pHero._pNma != null)
        {
            pHero._pNma.setObstacleAvoidanceType(ActorType.HERO, MonType.NONE, ObstacleAvoidanceType.LowQualityObstacleAvoidance);
        }

        return pHero;
    }

    /// <summary>
    /// Looks up the hero table row by iTableId and loads its prefab through
    /// ResourceMgr.LoadHeroModel, unlike the mercenary and transformer builders, which use
    /// ResLoadMgr.LoadGo. The ref parameter is only read.
    /// </summary>
    public static GameObject CreateHeroGo(ref HeroInfo p)
    {

        string prefab = string.Empty;

        HeroTbl tbl = HeroTblMgr.PTR.Find(p.iTableId);
        if (tbl != null)
        {
            prefab = tbl.srPrefab;
        }

        var go = ResourceMgr.PTR.LoadHeroModel(prefab);
        if (!go)
            return null;

        return go;
    }


    /// <summary>
    /// Builds a Mercenary on a loaded prefab, registers it in the static list, sets navigation and
    /// obstacle avoidance, scales it by the table body size and removes any BossAppearName
    /// component. Returns null only when the prefab fails to load.
    /// </summary>
    public static Mercenary CreateMercenary(ref MercenaryInfo p, int index)
    {

        GameObject go = CreateMercenaryGo(ref p, index);
        if (!go)
            return null;

        // The slot position is cast straight to the enum, so slot 0 becomes MercenaryIndex value
        // 0, slot 1 value 1, and so on.
        var MercenaryIndex = (MercenaryIndex)index;
        Mercenary pMercenary = go.AddComponent<Mercenary>();

        pMercenary.SetMercenaryInfo(MercenaryIndex, p,PvpActorType.NONE);
        // Registered here, before the rest of setup, in the list that GetMercenary,
        // RealPlayingTeam and the target searches read.
        _lsMercenaryNew.Add(pMercenary);
        pMercenary._pNma.Switch(true);

        if (pMercenary._pNma != null)
        {
            pMercenary._pNma.setObstacleAvoidanceType(ActorType.MERCENARY, MonType.NONE, ObstacleAvoidanceType.LowQualityObstacleAvoidance);
        }

        if (pMercenary._pTbl != null)
        {
            // Uniform scale from the table: a fbody_size of 1.2 gives a localScale of (1.2, 1.2,
            // 1.2).
            pMercenary.transform.localScale = new Vector3(pMercenary._pTbl.fbody_size, pMercenary._pTbl.fbody_size, pMercenary._pTbl.fbody_size);
        }

        // Prefabs shared with boss use may carry BossAppearName; Utils.RemoveScript strips it from
        // a team mercenary.
        BossAppearName name = pMercenary.gameObject.GetComponent<BossAppearName>();
        if (name)
        {
            Utils.RemoveScript(pMercenary.gameObject, typeof(BossAppearName), true);
        }

        return pMercenary;
    }


    /// <summary>
    /// Looks up the mercenary table row by the info's table id and instantiates its prefab through
    /// ResLoadMgr.LoadGo, returning null when loading fails.
    /// </summary>
    public static GameObject CreateMercenaryGo(ref MercenaryInfo p, int index)
    {

        string prefab = string.Empty;

        MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(p.iTableId);

        if (tbl != null)
        {
            prefab = tbl.srPrefab;
        }

        var go = ResLoadMgr.PTR.LoadGo(prefab);
        if (!go)
            return null;

        return go;
    }

    /// <summary>
    /// Same lookup and load keyed by a bare table id, for callers that have no MercenaryInfo.
    /// </summary>
    public static GameObject CreateMercenaryGo(int iMercenaryTblId)
    {
        string prefab = string.Empty;

        MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(iMercenaryTblId);

        if (tbl != null)
        {
            prefab = tbl.srPrefab;
        }

        var go = ResLoadMgr.PTR.LoadGo(prefab);
        if (!go)
            return null;

        return go;
    }


    //트랜스포미 생성

    public static Hero CreateTransformer(ref TransformerInfo p)
    {
        // Builds the transformer form the way CreateHero builds the hero, but with SetTransInfo
        // and a Rigidbody, and records it as transHero. Returns null only when the prefab fails to
        // load.
        GameObject go = CreateTransformerGo(ref p);

        if (!go)
            return null;
        Hero pTrans = go.AddComponent<Hero>();
        pTrans.SetTransInfo(p,PvpActorType.NONE);

        // The body is made kinematic with gravity off, so Unity physics neither drops nor pushes
        // it; it moves only through HeroMove and navigation.
        Rigidbody move = go.GetComponent<Rigidbody>();
        if (move == null)
        {
            move = go.AddComponent<Rigidbody>();
        }
        move.useGravity = false;
        move.isKinematic = true;

        //혹시 몰라서 Rigidbody 컴포넌트 확인하고 없으면 한번 더 생성.

        HeroMove nmove = go.gameObject.GetComponent<HeroMove>();
        if (!nmove)
        {
            nmove = go.gameObject.AddComponent<HeroMove>();
        }
        nmove.hero = pTrans;
        nmove.WalkingSpeed = pTrans.MoveSpeed;

        // Overwritten on every call; GetTransformer and the swap code use the latest one.
        transHero = pTrans;

        if (pTrans._pNma != null)
        {
            pTrans._pNma.setObstacleAvoidanceType(ActorType.TRANSFORMER, MonType.NONE, ObstacleAvoidanceType.LowQualityObstacleAvoidance);
        }


        return pTrans;

    }
    /// <summary>
    /// Looks up the transformer table row and instantiates its prefab through ResLoadMgr.LoadGo,
    /// returning null on load failure.
    /// </summary>
    public static GameObject CreateTransformerGo(ref TransformerInfo p)
    {
        string prefab = string.Empty;

        TransformerTbl tbl = TransformerTblMgr.PTR.Find(p.iTableId);
        if (tbl != null)
        {
            prefab = tbl.srPrefab;
        }

        var go = ResLoadMgr.PTR.LoadGo(prefab);
        if (!go)
            return null;

        return go;
    }

    /// <summary>
    /// Unlike the other builders it returns null at once when no table row exists, and it loads
    /// srPrefab1 through KSResource.DontDestroyAssetBundleInstantiate rather than ResLoadMgr.
    /// </summary>
    public static GameObject CreateOperatorGo(int tableId)
    {
        string prefab = string.Empty;

        OperatorTbl tbl = OperatorTblMgr.PTR.Find(tableId);
        if (tbl == null)
            return null;


        prefab = tbl.srPrefab1;

        GameObject go = KSResource.DontDestroyAssetBundleInstantiate(prefab, false);

        if (!go)
            return null;

        return go;
    }





    public void Init()
    {
    }

    //용병 홍품 + 주인공
    public List<GameObject> CreateTeamMember()
    {
        // Stage mode uses the story team for NORMAL stages and the farm team for any other stage
        // type. Modes with no case here leave _pTeamInfo as it was, which may be a team from an
        // earlier call or null.
        if (InfoMgr.PTR.gameMode == GameMode.STAGE)
        {
            if (StageMgr.PTR.m_eStageType == StageMgr.eType.NORMAL)
                _pTeamInfo = InfoMgr.PTR.GetStoryTeamInfo();
            else
                _pTeamInfo = InfoMgr.PTR.GetFarmTeamInfo();
        }
        if (InfoMgr.PTR.gameMode == GameMode.WORLDBOSS)
        {
            _pTeamInfo = InfoMgr.PTR.GetWorldBossTeamInfo();
        }
        if (InfoMgr.PTR.gameMode == GameMode.INFINITY_D)
        {
            _pTeamInfo = InfoMgr.PTR.GetInfinityTeamInfo();
        }
        if (InfoMgr.PTR.gameMode == GameMode.FARM)
        {
            _pTeamInfo = InfoMgr.PTR.GetFarmTeamInfo();
        }
        // Returns before anything is created when no team applies. The member lists are not
        // cleared first, so a second successful call appends after the first team.
        if (_pTeamInfo == null)
            return null;

        // 0
        HeroInfo heroInfo = InfoMgr.PTR.GetHeroInfo(_pTeamInfo.iHero);
        if (heroInfo == null)
            return null;

        Hero hero = TeamMgr.CreateHero(ref heroInfo);

        _gHero = hero.goMine;
        _tHero = hero.tfMine;
        // The hero always goes in at index 0 of both member lists.
        _lsTeamMembers.Add(_gHero);
        _lsTeamMember.Add(hero);

        // 0
        TransformerInfo transInfo = InfoMgr.PTR.GetTransInfo(_pTeamInfo.iTransformer);
        // A missing transformer record returns null after the hero has already been created and
        // listed.
        if (transInfo == null)
            return null;

        Hero transTeam = TeamMgr.CreateTransformer(ref transInfo);
        if (transTeam != null)
        {
            _gTransformer = transTeam.goMine;
            _tTransformer = transTeam.tfMine;
            _lsTeamMembers.Add(_gTransformer);
            _lsTeamMember.Add(transTeam);
        }

        // 1 ~ 5
        for (int i = 0; i < _pTeamInfo.lsMercenary.Count; ++i)
        {
            // i is the slot position in lsMercenary. A slot whose info is missing is skipped but
            // still uses up its i, so MercenaryIndex and the name suffix below always follow the
            // slot position.
            int MercenaryTableId = _pTeamInfo.lsMercenary[i];

            MercenaryInfo mercenaryInfo = InfoMgr.PTR.GetMercenaryInfo(MercenaryTableId);
            if (mercenaryInfo == null)
                continue;



            Mercenary mercenary = TeamMgr.CreateMercenary(ref mercenaryInfo, i);

            if (mercenary)
            {
                _lsMercenarys.Add(mercenary.goMine);
                _lsTeamMembers.Add(mercenary.goMine);
                _lsTeamMember.Add(mercenary);

                if (PlayMode.bIsWorldboss)
                {
                    // In world boss mode each mercenary is turned 180 degrees about the vertical
                    // axis.
                    mercenary.transform.Rotate(0f, 180f, 0f);
                }

                // The role name is built from the slot: slot 0 gives "MY_MERCENARY1", slot 2 gives
                // "MY_MERCENARY3". Enum.Parse throws an ArgumentException if no such PvpActorType
                // name exists.
                mercenary._ePvpActorType = (PvpActorType)(int)System.Enum.Parse(typeof(PvpActorType), "MY_MERCENARY" + (i + 1));
            }
        }

        // Only updated when at least one mercenary exists, so an empty team keeps the previous
        // count.
        if (_lsMercenarys.Count > 0)
        {
            mercenartCount = _lsMercenarys.Count;
        }

        // Returns the manager's own list, not a copy.
        return _lsTeamMembers;
    }


    /// <summary>
    /// HERO and TRANSFORMER use the enum's integer value directly as an index, returning null when
    /// the list is that short. Other values treat i as 1-based: with five members, i = 3 reads
    /// index 2, the first mercenary when a transformer exists.
    /// </summary>
    public GameObject GetTeamMember(TeamMemberIdx e, int i = 0)
    {
        if (_lsTeamMembers.Count == 0)
            return null;

        switch (e)
        {
            case TeamMemberIdx.HERO:
            case TeamMemberIdx.TRANSFORMER:
                {
                    int max = _lsTeamMembers.Count;
                    if ((int)e < max)
                    {
                        return _lsTeamMembers[(int)e];
                    }
                    else
                        return null;

                }
            default:
                if (_lsTeamMembers.Count <= 2 || _lsTeamMembers.Count < i)
                    return null;
                return _lsTeamMembers[i - 1];
        }
    }

    /// <summary>
    /// Returns whichever form ISTRANSFORMER marks as active; the AI, playing-team and revert code
    /// all route through this choice.
    /// </summary>
    public GameObject ActiveHero()
    {
        if (ISTRANSFORMER)
            return _gTransformer;
        return _gHero;
    }

    public Transform ActiveHeroTf()
    {
        if (ISTRANSFORMER)
            return _tTransformer;
        return _tHero;
    }

    /// <summary>
    /// Reads the static references, so it returns the latest created hero or transformer rather
    /// than the objects stored on this instance.
    /// </summary>
    public Hero GetActiveHero()
    {
        if (ISTRANSFORMER)
            return transHero;
        return realHero;
    }

    public Hero GetHero()
    {
        return realHero;
    }


    public Hero GetTransformer()
    {
        return transHero;
    }



    /// <summary>
    /// Matches by GameObject name and returns the first live registry entry with that name, or null
    /// when none matches.
    /// </summary>
    public Mercenary GetMercenary(Transform trans)
    {
        for (int i = 0, max = _lsMercenaryNew.Count; i < max; ++i)
        {
            Mercenary m = _lsMercenaryNew[i];

            if (m == null)
                continue;
            if (m.transform.name != trans.name)
                continue;

            return m;
        }
        return null;
    }

    /// <summary>
    /// Hands out the static registry itself, so callers see later additions, revivals and the Awake
    /// clear.
    /// </summary>
    public List<Mercenary> GetMercenaryList()
    {
        return _lsMercenaryNew;
    }


    //------------------------------

    public void ClearStage()
    {
        // Turns mercenary AI off before the active form's AI.
        SwitchMercenaryAi(false);
        SwitchHeroAi(false);
    }

    /// <summary>
    /// Works over RealPlayingTeam, so only members not in the DEATH state are messaged, and of
    /// those only the ones whose own GameObject is active.
    /// </summary>
    public void teamAllAiStop()
    {
        List<Transform> playingTeam = RealPlayingTeam();

        for (int i = 0, max = playingTeam.Count; i < max; ++i)
        {
            Transform power = playingTeam[i];
            if (!power.gameObject.activeSelf)
                continue;
            power.SendMessage("sendMgrAiOnOff", false);
        }
    }

    public void teamAllAiEnd()
    {
        List<Transform> playingTeam = RealPlayingTeam();

        for (int i = 0, max = playingTeam.Count; i < max; ++i)
        {
            Transform power = playingTeam[i];
            if (!power.gameObject.activeSelf)
                continue;
            power.SendMessage("sendMgrAiEnd");
        }
    }

    /// <summary>
    /// Uses _lsMercenarys, from which RemoveMercenary drops dead mercenaries, and skips any entry
    /// not active in the hierarchy.
    /// </summary>
    public void SwitchMercenaryAi(bool isPlay)
    {
        for (int i = 0; i < _lsMercenarys.Count; ++i)
        {
            GameObject go = _lsMercenarys[i];
            if (go == null || !go.activeInHierarchy)
                continue;

            go.SendMessage("SmSwitchAiOnOff", isPlay);
        }
    }

    /// <summary>
    /// Messages only the active form; the inactive one keeps its AI state.
    /// </summary>
    public void SwitchHeroAi(bool isPlay)
    {
        GameObject hero = ActiveHero();
        if (hero == null || !hero.activeInHierarchy)
            return;

        hero.SendMessage("SmSwitchAiOnOff", isPlay);
    }

    public void SwitchMemberAi(bool isPlay)
    {
        SwitchMercenaryAi(isPlay);
        SwitchHeroAi(isPlay);
    }

    public void MercenaryAiReset()
    {
        for (int i = 0; i < _lsMercenarys.Count; ++i)
        {
            GameObject go = _lsMercenarys[i];
            if (go == null || !go.activeInHierarchy)
                continue;

            go.SendMessage("SmAiResetOn");
        }
    }

    public void HeroAiReset()
    {
        GameObject hero = ActiveHero();
        if (hero == null || !hero.activeInHierarchy)
            return;

        hero.SendMessage("SmAiResetOn");
    }

    /// <summary>
    /// Mercenary AI is always reset, the active form's only in auto battle, which includes every
    /// PvP match.
    /// </summary>
    public void MemberAiReset()
    {
        MercenaryAiReset();

        if (bIsAutoBattle)
        {
            HeroAiReset();
        }
    }


    /// <summary>
    /// Goes through TeamMgr.PTR, so it acts on the singleton even if called on another instance.
    /// The step-move lock is cleared on both hero and transformer, but the step-move messages go
    /// only to the active form; mercenary AI is switched on last.
    /// </summary>
    public void EnterStage()
    {
        GameObject hero = TeamMgr.PTR.ActiveHero();
        if (hero)
        {
            Hero p = TeamMgr.PTR.GetHero();
            if (p)
            {
                p.bStepMoveActionLock = false;
                p._NextStepMove = null;
            }
            p = TeamMgr.PTR.GetTransformer();
            if (p)
            {
                p.bStepMoveActionLock = false;
                p._NextStepMove = null;
            }
            hero.SendMessage("SmNextStepClear");
            hero.SendMessage("SmAiStepMove", false);
        }
        SwitchMercenaryAi(true);
    }

    //용병죽으면 대체
    public void RemoveMercenary(GameObject g, GameObject gUi)
    {
        // MonMgr is told first. The UI receives the mercenary's index in the current live list,
        // which shifts as others are removed: with A, B, C live and A removed, B's index becomes
        // 0. An unknown g sends nothing and removes nothing.
        MonMgr.PTR.RemoveMercenary(g);
        for (int i = 0; i < _lsMercenarys.Count; ++i)
        {
            if (g == _lsMercenarys[i])
            {
                gUi.SendMessage("SmRemoveMercenaryToUi", i);
                break;
            }
        }
        _lsMercenarys.Remove(g);
    }

    /// <summary>
    /// Collects the active form if its GameObject is active, plus every non-null active mercenary
    /// from _lsMercenarys, into the shared list.
    /// </summary>
    public List<Transform> PlayingTeam()
    {
        _lsPlayingTeam.Clear();

        GameObject hero = ActiveHero();
        if (hero.activeSelf)
            _lsPlayingTeam.Add(hero.transform);
        for (int i = 0; i < _lsMercenarys.Count; ++i)
        {
            GameObject go = _lsMercenarys[i];
            if (!go)
                continue;
            if (!go.activeSelf)
                continue;

            _lsPlayingTeam.Add(go.transform);
        }

        return _lsPlayingTeam;
    }

    /// <summary>
    /// Differs from PlayingTeam: membership is decided by state rather than activeSelf and
    /// mercenaries come from the static registry, so a dead but active member is left out while an
    /// alive but deactivated one is included.
    /// </summary>
    public List<Transform> RealPlayingTeam()
    {
        _lsPlayingTeam.Clear();
        Hero actor = GetActiveHero();

        if (actor._eState != StateType.DEATH)
            _lsPlayingTeam.Add(actor.transform);

        for (int i = 0, max = _lsMercenaryNew.Count; i < max; ++i)
        {
            Mercenary merData = _lsMercenaryNew[i];

            if (merData == null)
                continue;

            if (merData._eState == StateType.DEATH)
                continue;

            _lsPlayingTeam.Add(merData.transform);
        }

        return _lsPlayingTeam;
    }

    /// <summary>
    /// Appends rather than clearing list. The active form is added only when alive and not in
    /// transformer form, so the transformer never appears. fDist is squared: an actor offset by (3,
    /// 4, 0) from v3 gets 25.
    /// </summary>
    public void TempDistList(ref List<TargetInfo> list, Vector3 v3, float range)
    {
        if (0.0f > range)
            return;

        TargetInfo temp = new TargetInfo();
        temp.Init();


        Hero hero = GetActiveHero();
        if (hero._eState != StateType.DEATH && !ISTRANSFORMER)
        {
            temp.pActor = hero;
            temp.fDist = (v3 - hero.transform.position).sqrMagnitude;
            list.Add(temp);
        }

        for (int i = 0, max = _lsMercenaryNew.Count; i < max; ++i)
        {
            Mercenary mer = _lsMercenaryNew[i];

            if (mer == null)
                continue;

            if (mer._eState == StateType.DEATH)
                continue;

            temp.Init();
            temp.pActor = mer;
            temp.fDist = (v3 - mer.transform.position).sqrMagnitude;
            list.Add(temp);
        }
    }
    /// <summary>
    /// Rebuilds the shared list with the PlayingTeam rules, overwriting whatever an earlier call
    /// returned, then compares GameObject identity with go.
    /// </summary>
    public bool IsPlayingTeam(GameObject go)
    {
        _lsPlayingTeam.Clear();

        GameObject hero = ActiveHero();
        if (hero.activeSelf)
            _lsPlayingTeam.Add(hero.transform);
        for (int i = 0; i < _lsMercenarys.Count; ++i)
        {
            GameObject m = _lsMercenarys[i];
            if (m.activeSelf)
                _lsPlayingTeam.Add(m.transform);
        }

        for (int i = 0; i < _lsPlayingTeam.Count; ++i)
        {
            Transform tr = _lsPlayingTeam[i];
            if (go == tr.gameObject)
                return true;
        }
        return false;
    }

    /// <summary>
    /// RealPlayingTeam ignores activeSelf, so a call with false followed by one with true
    /// re-enables the same members as long as none has died in between.
    /// </summary>
    public void PlayingTeamSetActive(bool result)
    {
        List<Transform> playingTeam = RealPlayingTeam();

        for (int i = 0, max = playingTeam.Count; i < max; ++i)
        {
            Transform power = playingTeam[i];

            power.gameObject.SetActive(result);
        }
    }

    /// <summary>
    /// Does nothing unless the transformer is active, the hero object is hidden and the current
    /// mode's stage is not cleared; world boss mode has no clear check. It sends the end skill and
    /// schedules the revert after that skill's animation length.
    /// </summary>
    public void EndTransformer()
    {
        if (!ISTRANSFORMER)
            return;

        if (_gHero.activeSelf)
            return;

        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
            case GameMode.FARM:
                if (StageMgr.PTR.ISCLEAR) return;
                break;
            case GameMode.INFINITY_D:
                if (InfinityStageMgr.PTR.ISCLEAR) return;
                break;
            case GameMode.PVP:
                if (PvpMgr.PTR.ISCLEAR) return;
                break;
        }

        SkillTbl tbl = SkillTblMgr.PTR.Find(transHero._pTblTrans.iend_skill_table_id);
        if (tbl == null)
            return;
        SkillInfo skinfo = transHero._mbSkillInfoTarget.GetSkill(transHero._pTblTrans.iend_skill_table_id);
        if (skinfo == null)
            return;

        transHero.SendMessage("SmTransFormEndSkill", transHero._pTblTrans.iend_skill_table_id);

        // Started by name so that StageModeBeTransformer can cancel it with
        // StopCoroutine("CorBeTransformer").
        StartCoroutine("CorBeTransformer", skinfo.AnimClip.length);
    }

    /// <summary>
    /// After the end-skill animation time, BeTransformer reverts to the hero, then the mode's UI
    /// resets its transformer skill button. FARM and PVP have no case in BeTransformer, so no swap
    /// happens in those modes.
    /// </summary>
    IEnumerator CorBeTransformer(float time)
    {
        yield return new WaitForSeconds(time);

        BeTransformer();
        //변신 종료 시점.
        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                StageMgr.PTR._mbUiConnector.InitTransformerSkillButton();
                break;
            case GameMode.WORLDBOSS:
                BossStageMgr.PTR._gIngameUi.SendMessage("SmInitTransformerSkillButton");
                break;
            case GameMode.INFINITY_D:
                InfinityStageMgr.PTR._mGui.InitTransformerSkillButton();
                break;
        }
    }

    /// <summary>
    /// Dispatches the toggle by game mode; each mode's method reverts when ISTRANSFORMER is true
    /// and transforms otherwise.
    /// </summary>
    public void BeTransformer()
    {
        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                StageModeBeTransformer();
                break;
            case GameMode.WORLDBOSS:
                WorldBossModeBeTransformer();
                break;
            case GameMode.INFINITY_D:
                InfinityModeBeTransformer();
                break;
        }
    }

    /// <summary>
    /// Revert branch: stops any pending CorBeTransformer so the delayed call from EndTransformer
    /// cannot toggle the form again after this revert, moves the hero onto the transformer's pose,
    /// refocuses the camera, hides the transformer and clears ISTRANSFORMER last.
    /// </summary>
    private void StageModeBeTransformer()
    {
        if (ISTRANSFORMER)
        {
            StopCoroutine("CorBeTransformer");

            _tHero.position = _tTransformer.position;
            _tHero.rotation = _tTransformer.rotation;
            _gHero.SetActive(true);
            _gHero.transform.forward = _tHero.forward;
            _gHero.SendMessage("SendmgrTransformerAiChange", false);

            switch (PlayMode.eGameMode)
            {
                case GameMode.STAGE:
                    if (StageMgr.PTR._gCamera)
                    {
                        HeroFollowCamera follow = StageMgr.PTR._gCamera.GetComponent<HeroFollowCamera>();
                        follow.changePosInit(_tHero.position, _tHero);
                    }
                    break;
                case GameMode.INFINITY_D:
                    if (InfinityStageMgr.PTR.mCam)
                    {
                        HeroFollowCamera follow = InfinityStageMgr.PTR.mCam;
                        follow.changePosInit(_tHero.position, _tHero);
                    }
                    break;
            }

            _gHero.SendMessage("SmHeroState", StateType.APPEAR);
            _gHero.SendMessage("SendmgrSkillReset");
            _gHero.SendMessage("SendMsgUpdateHpUi");

            // Resets the pTransPoint counter held in StageMgr's statistics when the hero returns.
            StageMgr.PTR.pStatistics.pTransPoint.Reset();

            // Delay equals the length of the hero's current animation clip just after APPEAR was
            // sent: a 1.5 second clip runs appearAniPlay 1.5 seconds later.
            Invoke("appearAniPlay", TeamMgr.realHero.GetAni().clip.length);

            if (bIsAutoBattle)
            {
                _gTransformer.SendMessage("SmSwitchAiOnOff", false);
            }

            _gTransformer.SendMessage("SendmgrSkillEffectReset");
            _gTransformer.SendMessage("sendMgrMoveSpeedSetting", -1.0f);
            _gTransformer.SendMessage("SmHeroState", StateType.IDLE);
            _gTransformer.SendMessage("SendmgrDisappearEffect", _gHero.transform.position);

            transHero.EndCameraSkillDirection();
            transHero.ClearBuffDebuff();


            _gTransformer.SendMessage("SendmgrSkillReset");
            _gTransformer.SendMessage("sendMgrAktCollOff");
            _gTransformer.SetActive(false);
            ISTRANSFORMER = false;
        }
        else
        {
            // Transform branch: the hero's AI is switched off in auto battle, its effects, buffs
            // and move locks are cleared, and it is hidden before the transformer is placed and
            // shown.
            if (bIsAutoBattle)
            {
                _gHero.SendMessage("sendmgrAiTransformer", false);
                _gHero.SendMessage("SmSwitchAiOnOff", false);
            }
            _gHero.SendMessage("SendmgrSkillEffectReset");
            _gHero.SendMessage("sendMgrMoveSpeedSetting", -1.0f);

            TeamMgr.realHero.EndCameraSkillDirection();
            TeamMgr.realHero.ClearBuffDebuff();

            TeamMgr.realHero.MoveLockClear();
            TeamMgr.realHero.OnShieldSkill = false;

            _gHero.SendMessage("sendMgrAktCollOff");
            _gHero.SetActive(false);

            switch (PlayMode.eGameMode)
            {
                case GameMode.STAGE:

                    // The ToLower check makes matching case-insensitive, and the first match in
                    // the listed order wins; a name containing none of the four leaves
                    // ReActionChangeTransformer uncalled.
                    if (_gTransformer.name.Contains("Elizabeth") || _gTransformer.name.ToLower().Contains("elizabeth"))
                    {
                        StageMgr.PTR.ReActionChangeTransformer(TransformerType.ELIZABETH);
                    }
                    else if (_gTransformer.name.Contains("Sonokong") || _gTransformer.name.ToLower().Contains("sonokong"))
                    {
                        StageMgr.PTR.ReActionChangeTransformer(TransformerType.SONOKONG);
                    }
                    else if (_gTransformer.name.Contains("Tan") || _gTransformer.name.ToLower().Contains("tan"))
                    {
                        StageMgr.PTR.ReActionChangeTransformer(TransformerType.TAN);
                    }
                    else if (_gTransformer.name.Contains("Rihul") || _gTransformer.name.ToLower().Contains("rihul"))
                    {
                        StageMgr.PTR.ReActionChangeTransformer(TransformerType.RIHUL);
                    }

                    // If the transformer still holds a step-move lock, StageMgr is asked for the
                    // next step move.
                    if (transHero.bStepMoveActionLock)
                    {
                        StageMgr.PTR.SendNextStepMove();
                    }

                    StageMgr.PTR.JoystickEnable(false);

                    break;

                case GameMode.INFINITY_D:
                    if (_gTransformer.name.Contains("Elizabeth") || _gTransformer.name.ToLower().Contains("elizabeth"))
                    {
                        InfinityStageMgr.PTR.ReActionChangeTransformer(TransformerType.ELIZABETH);
                    }
                    else if (_gTransformer.name.Contains("Sonokong") || _gTransformer.name.ToLower().Contains("sonokong"))
                    {
                        InfinityStageMgr.PTR.ReActionChangeTransformer(TransformerType.SONOKONG);
                    }
                    else if (_gTransformer.name.Contains("Tan") || _gTransformer.name.ToLower().Contains("tan"))
                    {
                        InfinityStageMgr.PTR.ReActionChangeTransformer(TransformerType.TAN);
                    }
                    else if (_gTransformer.name.Contains("Rihul") || _gTransformer.name.ToLower().Contains("rihul"))
                    {
                        InfinityStageMgr.PTR.ReActionChangeTransformer(TransformerType.RIHUL);
                    }

                    InfinityStageMgr.PTR.JoystickEnable(false);
                    break;
                case GameMode.WORLDBOSS:
                    break;
            }

            // Set before the transformer is shown, so ActiveHero already returns the transformer
            // from this point.
            ISTRANSFORMER = true;
            transHero._eState = StateType.ATTACK;


            // The transformer takes the hero's position and rotation, so the swap happens in
            // place.
            _tTransformer.position = _tHero.position;
            _tTransformer.rotation = _tHero.rotation;

            _gTransformer.SetActive(true);

            _gTransformer.transform.forward = _tTransformer.forward;

            // The transformer starts at scale 0.1; directionAfterTranform later sets it back to 1.
            Vector3 newscale = Vector3.zero;
            newscale.x = 0.1f;
            newscale.y = 0.1f;
            newscale.z = 0.1f;

            _tTransformer.localScale = newscale;
        }
    }

    //변신 연출 (확축)
    public void directionAfterTranform()
    {
        // Completes a stage or world boss transformation: full scale, transformer AI on, joystick
        // and camera handed to the transformer per mode, weapon attached, then its start skill
        // from iskill_table_id. InfinityModeBeTransformer does these steps itself and never
        // shrinks the transformer.
        Vector3 newscale = Vector3.zero;
        newscale.x = 1.0f;
        newscale.y = 1.0f;
        newscale.z = 1.0f;

        _tTransformer.localScale = newscale;


        _gTransformer.SendMessage("SendmgrTransformerAiChange", true);

        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
            {
                StageMgr.PTR.JoystickEnable(true);
                StageMgr.PTR.RespawnTypeTransformerAppear();
                if (StageMgr.PTR._gCamera)
                {
                    HeroFollowCamera follow = StageMgr.PTR._gCamera.GetComponent<HeroFollowCamera>();
                    follow.changePosInit(_tTransformer.position, _tTransformer);
                }
                break;
            }
            case GameMode.INFINITY_D:
            {
                InfinityStageMgr.PTR.JoystickEnable(true);
                if (InfinityStageMgr.PTR.mCam)
                {
                    HeroFollowCamera follow = InfinityStageMgr.PTR.mCam;
                    follow.changePosInit(_tTransformer.position, _tTransformer);
                }
                break;
            }
            case GameMode.WORLDBOSS:
            {
                if (BossStageMgr.PTR._gGCamera)
                {
                    HeroFollowCamera follow = BossStageMgr.PTR._gGCamera.GetComponent<HeroFollowCamera>();
                    follow.changePosInit(_tTransformer.position, _tTransformer);
                }
                break;
            }
        }

        _gTransformer.SendMessage("SmAttachWeapon");
        _gTransformer.SendMessage("SmHeroState", StateType.NONE);
        _gTransformer.SendMessage("SmTransFormStartSkill", transHero._pTblTrans.iskill_table_id);
    }

    /// <summary>
    /// Runs through Invoke once the hero's appear animation is over. Auto battle turns the AI timer
    /// and transformer AI back on; manual play releases the movement block. A pending step-move
    /// lock on the hero is passed to StageMgr.
    /// </summary>
    void appearAniPlay()
    {
        if (bIsAutoBattle)
        {
            ActiveHero().SendMessage("SmAiTimeSwich", true);
            ActiveHero().SendMessage("sendmgrAiTransformer", true);
        }
        else
        {
            ActiveHero().SendMessage("SmMovingPrevent", false);
            ActiveHero().SendMessage("SmMoveControlResult", false);
        }

        ActiveHero().SendMessage("SmHeroState", StateType.NONE);

        if (TeamMgr.realHero.bStepMoveActionLock)
        {
            StageMgr.PTR.SendNextStepMove();
        }
    }

    /// <summary>
    /// Same revert and transform steps as the stage version, but with BossStageMgr's camera and
    /// statistics, no coroutine stop, no attack-collider message and no joystick change.
    /// </summary>
    private void WorldBossModeBeTransformer()
    {
        if (ISTRANSFORMER)
        {
            _tHero.position = _tTransformer.position;
            _tHero.rotation = _tTransformer.rotation;
            _gHero.SetActive(true);
            _gHero.transform.forward = _tHero.forward;
            _gHero.SendMessage("SendmgrTransformerAiChange", false);

            if (BossStageMgr.PTR._gGCamera)
            {
                HeroFollowCamera follow = BossStageMgr.PTR._gGCamera.GetComponent<HeroFollowCamera>();
                follow.changePosInit(_tHero.position, _tHero);
            }

            _gHero.SendMessage("SmHeroState", StateType.APPEAR);
            _gHero.SendMessage("SendmgrSkillReset");
            _gHero.SendMessage("SendMsgUpdateHpUi");

            BossStageMgr.PTR.pStatistics.pTransPoint.Reset();

            Invoke("appearAniPlay", TeamMgr.realHero.GetAni().clip.length);

            if (bIsAutoBattle)
            {
                _gTransformer.SendMessage("SmSwitchAiOnOff", false);
            }

            _gTransformer.SendMessage("SendmgrSkillEffectReset");
            _gTransformer.SendMessage("sendMgrMoveSpeedSetting", -1.0f);
            _gTransformer.SendMessage("SmHeroState", StateType.IDLE);
            _gTransformer.SendMessage("SendmgrDisappearEffect", _gHero.transform.position);

            transHero.EndCameraSkillDirection();
            transHero.ClearBuffDebuff();

            _gTransformer.SetActive(false);
            ISTRANSFORMER = false;
        }
        else
        {
            if (bIsAutoBattle)
            {
                _gHero.SendMessage("sendmgrAiTransformer", false);
                _gHero.SendMessage("SmSwitchAiOnOff", false);
            }

            _gHero.SendMessage("SendmgrSkillEffectReset");
            _gHero.SendMessage("sendMgrMoveSpeedSetting", -1.0f);

            TeamMgr.realHero.EndCameraSkillDirection();
            TeamMgr.realHero.ClearBuffDebuff();

            TeamMgr.realHero.MoveLockClear();
            TeamMgr.realHero.OnShieldSkill = false;

            _gHero.SetActive(false);

            // Here the names are matched case-sensitively against lowercase text only, so a
            // transformer named "Elizabeth_A" matches none of the four.
            if (_gTransformer.name.Contains("elizabeth"))
            {
                BossStageMgr.PTR.ChangeTransformer(TransformerType.ELIZABETH);
            }
            else if (_gTransformer.name.Contains("sonokong"))
            {
                BossStageMgr.PTR.ChangeTransformer(TransformerType.SONOKONG);
            }
            else if (_gTransformer.name.Contains("tan"))
            {
                BossStageMgr.PTR.ChangeTransformer(TransformerType.TAN);
            }
            else if (_gTransformer.name.Contains("rihul"))
            {
                BossStageMgr.PTR.ChangeTransformer(TransformerType.RIHUL);
            }

            ISTRANSFORMER = true;
            _tTransformer.position = _tHero.position;
            _tTransformer.rotation = _tHero.rotation;

            _gTransformer.SetActive(true);

            _gTransformer.transform.forward = _tTransformer.forward;

            Vector3 newscale = Vector3.zero;
            newscale.x = 0.1f;
            newscale.y = 0.1f;
            newscale.z = 0.1f;

            _tTransformer.localScale = newscale;
        }
    }

    /// <summary>
    /// Infinity mode swaps in one step: the AI and movement messages that appearAniPlay sends later
    /// in the other modes are sent at once, and the camera is found through Camera.main, searching
    /// its parents when the main camera lacks HeroFollowCamera.
    /// </summary>
    private void InfinityModeBeTransformer()
    {
        if (ISTRANSFORMER)
        {
            _tHero.position = _tTransformer.position;
            _tHero.rotation = _tTransformer.rotation;
            _gHero.SetActive(true);
            _gHero.SendMessage("SendmgrTransformerAiChange", false);


            if (bIsAutoBattle)
            {
                _gTransformer.SendMessage("SmSwitchAiOnOff", false);
                _gHero.SendMessage("SmAiTimeSwich", true);
                _gHero.SendMessage("sendmgrAiTransformer", true);
            }
            else
            {
                _gHero.SendMessage("SmMovingPrevent", false);
                _gHero.SendMessage("SmMoveControlResult", false);
            }

            _gHero.SendMessage("SendmgrSkillReset");
            _gHero.SendMessage("SendMsgUpdateHpUi");

            //카메라 연출중지
            transHero.EndCameraSkillDirection();
            transHero.ClearBuffDebuff();
            //화면연출강제종료.

            InfinityStageMgr.PTR.pTransPoint.Reset();

            _gTransformer.SendMessage("sendMgrMoveSpeedSetting", -1.0f);
            _gTransformer.SendMessage("SmHeroState", StateType.IDLE);

            _gTransformer.SetActive(false);
            ISTRANSFORMER = false;

            _gHero.SendMessage("SmHeroState", StateType.NONE);

            if (UnityEngine.Camera.main != null)
            {
                HeroFollowCamera follow = Camera.main.GetComponent<HeroFollowCamera>();
                if (follow == null)
                {
                    follow = ObjectUtils.FindInParents<HeroFollowCamera>(Camera.main.transform);
                }

                follow.changePosInit(_tHero.position, _tHero);
            }
        }
        else
        {
            // The transform direction shows the transformer at full size and starts its skill
            // directly, with no 0.1 scale step and no directionAfterTranform call.
            _tTransformer.position = _tHero.position;
            _tTransformer.rotation = _tHero.rotation;

            _gTransformer.SetActive(true);
            _gTransformer.SendMessage("SendmgrTransformerAiChange", true);

            if (bIsAutoBattle)
            {
                _gHero.SendMessage("sendmgrAiTransformer", false);
                _gHero.SendMessage("SmSwitchAiOnOff", false);
            }

            TeamMgr.realHero.EndCameraSkillDirection();
            TeamMgr.realHero.ClearBuffDebuff();

            TeamMgr.realHero.MoveLockClear();
            TeamMgr.realHero.OnShieldSkill = false;

            _gHero.SendMessage("sendMgrMoveSpeedSetting", -1.0f);

            _gHero.SetActive(false);
            ISTRANSFORMER = true;

            _gTransformer.SendMessage("SmAttachWeapon");
            _gTransformer.SendMessage("SmHeroState", StateType.NONE);

            if (UnityEngine.Camera.main != null)
            {
                HeroFollowCamera follow = Camera.main.GetComponent<HeroFollowCamera>();
                if (follow == null)
                {
                    follow = ObjectUtils.FindInParents<HeroFollowCamera>(Camera.main.transform);
                }

                follow.changePosInit(_tTransformer.position, _tTransformer);
            }

            _gTransformer.SendMessage("SmTransFormStartSkill", transHero._pTblTrans.iskill_table_id);
        }
    }


    /// <summary>
    /// Always targets the hero's GameObject, even while the transformer form is active.
    /// </summary>
    public void UseHpPotion(PotionType type)
    {
        Hero hero = GHERO.GetComponent<Hero>();

        if (hero != null)
        {
            hero.SmHpPotionUse(type);
        }
    }

    //기절상태, 넉백 등 … ISTRANSFORMER가 TRUE면 Return false

    public ActionB1 pNowTrans = new ActionB1();
    public bool isNowTrans = false;
    /// <summary>
    /// Returns false while transformed or while the hero is hidden. Otherwise the hero receives
    /// pNowTrans through SendMessage, which runs synchronously, and the answer is read from
    /// isNowTrans, which keeps its last value if the hero never replies.
    /// </summary>
    public bool IsNowTransFormer()
    {
        if (ISTRANSFORMER)
            return false;

        if (!_gHero.activeSelf)
            return false;

        _gHero.SendMessage("SmIsNowTransformer", pNowTrans);

        if (!isNowTrans)
            return false;

        return true;


    }

    /// <summary>
    /// Target of pNowTrans.action, assigned in Start.
    /// </summary>
    private void IsNowTransResult(bool result)
    {
        isNowTrans = result;
    }

    /// <summary>
    /// Set by CreateTeamMember from the size of _lsMercenarys when it is non-zero.
    /// </summary>
    public int mercenartCount = 0;



    /// <summary>
    /// Replaces ls with alive members within f of v3, comparing squared distances: f = 5 gives a
    /// limit of 25, so a member at offset (3, 4, 0) is kept. An f of 0 returns before ls is
    /// cleared, leaving its old contents.
    /// </summary>
    public void TeamsDistList(ref List<GameObject> ls, Vector3 v3, float f)
    {
        if (ls == null || f == 0.0f)
            return;

        ls.Clear();

        List<Transform> playingTeam = PTR.RealPlayingTeam();

        for (int i = 0; i < playingTeam.Count; ++i)
        {
            GameObject go = playingTeam[i].gameObject;
            if ((go.transform.position - v3).sqrMagnitude > f * f)
                continue;

            ls.Add(go);
        }
    }

    /// <summary>
    /// Scans alive, active members within f of owner and updates target by reference, starting from
    /// whatever target already holds. With the "MCE" spe type and more than one member, the owner
    /// itself is skipped by name.
    /// </summary>
    public void TeamsDist(ref Transform target, Transform owner, SpeInfo speinfo, float f, AttackTarget serchType = AttackTarget.ATTACK_NONE)
    {
        if (f == 0.0f)
            return;

        Vector3 v3 = owner.position;
        List<Transform> playingTeam = PTR.RealPlayingTeam();

        for (int i = 0; i < playingTeam.Count; ++i)
        {
            Transform target1 = playingTeam[i];

            if (target1 == null)
                continue;

            if (playingTeam.Count > 1 &&
                speinfo.tOwner != null &&
                speinfo.strSpeTypeName == "MCE")
            {
                if (target1.name == speinfo.tOwner.name)
                    continue;
            }

            if (!target1.gameObject.activeSelf)
                continue;

            if ((target1.position - v3).sqrMagnitude > f * f)
                continue;

                // NEAR keeps the current pick when it is strictly closer, so ties go to the later
                // candidate: a pick at squared distance 16 is replaced by one at 9. DISTANT does
                // the reverse, and any other search type makes the last candidate win.
                if (target)
            {
                //1인 경우
                float f1 = (target.position - v3).sqrMagnitude;

                //1와 2 조건 비교
                float f2 = (target1.position - v3).sqrMagnitude;

                switch (serchType)
                {
                    case AttackTarget.ATTACK_NEAR:
                        if (f1 < f2)
                            continue;
                        break;

                    case AttackTarget.ATTACK_DISTANT:
                        if (f1 > f2)
                            continue;
                        break;
                    default:
                        break;
                }

            }

            //2인 경우
            target = target1;
        }
    }

    /// <summary>
    /// Like TeamsDist, but picks by HP and requires activeInHierarchy. f1 is the candidate's HP,
    /// found through the active form or the registry by name; f2 holds the HP recorded for the
    /// current pick, starts at 0 and is updated only when a candidate is taken.
    /// </summary>
    public void TeamsHp(ref Transform target, Transform owner, SpeInfo speinfo, float f, AttackTarget serchType = AttackTarget.ATTACK_NONE)
    {
        if (f == 0.0f)
            return;

        Vector3 v3 = owner.position;
        List<Transform> playingTeam = PTR.RealPlayingTeam();
        int f2 = 0;
        int f1 = 0;
        for (int i = 0; i < playingTeam.Count; ++i)
        {
            Transform target1 = playingTeam[i];

            if (target1 == null)
                continue;

            if (playingTeam.Count > 1 &&
                speinfo.tOwner != null &&
                speinfo.strSpeTypeName == "MCE")
            {
                if (target1.name == speinfo.tOwner.name)
                    continue;
            }

            if (!target1.gameObject.activeInHierarchy)
                continue;

            if ((target1.position - v3).sqrMagnitude > f * f)
                continue;
            //체력 재는 부분 

            if (target1.name == ActiveHeroTf().name)
                f1 = GetActiveHero().pStats.getHp();
            else
            {
                for (int k = 0, max = _lsMercenaryNew.Count; k < max; ++k)
                {
                    if (_lsMercenaryNew[k] == null)
                        continue;
                    if (target1.name != _lsMercenaryNew[k].transform.name)
                        continue;

                    f1 = _lsMercenaryNew[k].pStats.getHp();
                    break;
                }
            }

            
                // With HPMIN and no starting target, candidates at 500 then 300 HP: the first is
                // taken and f2 becomes 500; for the second 500 < 300 fails, so it is taken and f2
                // becomes 300.
                if (target)
            { 
                //f->체력 f2->체력2  

                //체력과  비교 체력
                switch (serchType)
                {
                    case AttackTarget.ATTACK_HPMIN:
                        if (f2 < f1)
                            continue;
                        break;

                    case AttackTarget.ATTACK_HPMAX:
                        if (f2 > f1)
                            continue;
                        break;
                    default:
                        break;
                }

            }

            //2인 경우
            target = target1;
            f2 = f1;
        }
    }

    /// <summary>
    /// Leaves target on the last alive, active member within range, in RealPlayingTeam order, for
    /// which a current target was found. The hero test matches the real hero's name through _tHero,
    /// not the active form.
    /// </summary>
    public void TeamsMyTarget(ref Transform target, Transform owner, SpeInfo speinfo, float f, AttackTarget serchType = AttackTarget.ATTACK_NONE)
    {
        if (f == 0.0f)
            return;

        Vector3 v3 = owner.position;
        List<Transform> playingTeam = PTR.RealPlayingTeam();
        Transform Mytarget = null;
        for (int i = 0; i < playingTeam.Count; ++i)
        {
            Transform target1 = playingTeam[i];

            if (target1 == null)
                continue;

            if (playingTeam.Count > 1 &&
                speinfo.tOwner != null &&
                speinfo.strSpeTypeName == "MCE")
            {
                if (target1.name == speinfo.tOwner.name)
                    continue;
            }

            if (!target1.gameObject.activeSelf)
                continue;

            if ((target1.position - v3).sqrMagnitude > f * f)
                continue;

            if (target1.name == _tHero.name)
                Mytarget = realHero._tTarget;
            else
            {
                for (int k = 0, max = _lsMercenaryNew.Count; k < max; ++k)
                {
                    if (_lsMercenaryNew[k] == null)
                        continue;
                    if (target1.name != _lsMercenaryNew[k].transform.name)
                        continue;

                    Mytarget = _lsMercenaryNew[k]._tTarget;
                    break;
                }
            }
            if (Mytarget == null)
                continue;

            //2인 경우
            target = target1;
        }
    }

    /// <summary>
    /// Clears buffs and debuffs on the stored info records for the team's hero, transformer and
    /// each mercenary slot, not on the spawned actors.
    /// </summary>
    public void ClearStatus()
    {
        // 0
        HeroInfo heroInfo = InfoMgr.PTR.GetHeroInfo(_pTeamInfo.iHero);

        if (heroInfo != null)
        {
            heroInfo.pStats.ClearBuff();
            heroInfo.pStats.ClearDebuff();
        }

        // 0
        TransformerInfo transInfo = InfoMgr.PTR.GetTransInfo(_pTeamInfo.iTransformer);

        if (transInfo != null)
        {
            transInfo.pStats.ClearBuff();
            transInfo.pStats.ClearDebuff();
        }

        // 1 ~ 5
        for (int i = 0; i < _pTeamInfo.lsMercenary.Count; ++i)
        {
            int MercenaryTableId = _pTeamInfo.lsMercenary[i];

            MercenaryInfo mercenaryInfo = InfoMgr.PTR.GetMercenaryInfo(MercenaryTableId);

            if (mercenaryInfo == null)
                continue;

            mercenaryInfo.pStats.ClearBuff();
            mercenaryInfo.pStats.ClearDebuff();
        }
    }

    /// <summary>
    /// teamIndex counts only non-zero slots and indexes both the registry and _lsTeamMembers at 2 +
    /// teamIndex, the layout CreateTeamMember builds. With lsMercenary = [101, 0, 205], slot 0 uses
    /// teamIndex 0 and slot 2 uses teamIndex 1, stored at member index 3.
    /// </summary>
    public void MercenarysRevival()
    {
        if (_pTeamInfo.lsMercenary.Count == 0)
            return;
        int teamIndex = 0;

        for (int i = 0; i < _pTeamInfo.lsMercenary.Count; ++i)
        {
            if (_pTeamInfo.lsMercenary[i] == 0)
                continue;
            // A null registry entry means the mercenary object is gone, so it is rebuilt;
            // otherwise the existing one is revived in place.
            if (_lsMercenaryNew[teamIndex] == null)
            {
                int MercenaryTableId = _pTeamInfo.lsMercenary[i];
                MercenaryInfo mercenaryInfo = InfoMgr.PTR.GetMercenaryInfo(MercenaryTableId);

                if (mercenaryInfo == null)
                    continue;
                // Built by hand rather than through CreateMercenary so the new component replaces
                // its registry slot instead of being appended to the static list.
                GameObject go = CreateMercenaryGo(ref mercenaryInfo, i);
                if (!go)
                    continue;

                var MercenaryIndex = (MercenaryIndex)i;
                Mercenary pMercenary = go.AddComponent<Mercenary>();
                pMercenary.SetMercenaryInfo(MercenaryIndex, mercenaryInfo, PvpActorType.NONE);
                _lsMercenaryNew[teamIndex] = pMercenary;
                pMercenary._pNma.Switch(true);

                if (pMercenary._pNma != null)
                {
                    pMercenary._pNma.setObstacleAvoidanceType(ActorType.MERCENARY, MonType.NONE, ObstacleAvoidanceType.LowQualityObstacleAvoidance);
                }

                if (pMercenary)
                {
                    _lsMercenarys.Add(pMercenary.goMine);
                    _lsTeamMembers[2 + teamIndex] = pMercenary.goMine;
                    _lsTeamMember[2 + teamIndex] = pMercenary;

                    if (PlayMode.bIsWorldboss)
                    {
                        pMercenary.transform.Rotate(0f, 180f, 0f);
                    }

                    GameObject markingEffect = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Our");
                    Utils.Attach(markingEffect.transform, pMercenary.goMine.transform);



                    switch (PlayMode.eGameMode)
                    {
                        case GameMode.STAGE:
                            StageMgr.PTR._gIngameUi.SendMessage("SmRevivalMercenaryToUi", i);
                            break;
                    }

                    // The rebuilt mercenary stays unbeatable for 2 seconds, its AI is switched on
                    // 2 seconds later through InvokeAiOnOff, and it is placed at its POS_BACK
                    // revival position.
                    pMercenary.SendMessage("sendMgrUnbeatable", 2f);
                    pMercenary.InvokeAiOnOff(2f);

                    Vector3 MercenaryPos = pMercenary.RevivalPos(PathPosition.POS_BACK);
                    pMercenary.transform.position = MercenaryPos;
                }

                // A pooled revive effect is attached to the new object; SelfDestructFx is added if
                // missing, and Init runs before _fTime is set to 2 seconds.
                GameObject myTethering = EffectPool.Inst.Get("Prefab/Effects/Ch_Common/Buff_DeBuff/FX_Monster_revive");
                if (myTethering)
                {
                    Utils.Attach(myTethering.transform, go.transform);
                    SelfDestructFx selfDes = myTethering.GetComponent<SelfDestructFx>();
                    if (!selfDes)
                    {
                        selfDes = myTethering.AddComponent<SelfDestructFx>();
                    }
                    selfDes.Init();
                    selfDes._fTime = 2.0f;
                }

            }
            else
            {
                Mercenary thisMercenary = _lsMercenaryNew[teamIndex];
                if (thisMercenary)
                {
                    // Only a mercenary in the DEATH state gets the delayed AI switch; every
                    // mercenary on this path is revived with PotionType.Max, made unbeatable for 2
                    // seconds, moved to its back position and has its AI switched on at once.
                    if (thisMercenary._eState == StateType.DEATH)
                    {
                        thisMercenary.InvokeAiOnOff(2f);
                    }

                    thisMercenary.SendMessage("SmHeroRevive", PotionType.Max);
                    thisMercenary.SendMessage("sendMgrUnbeatable", 2f);

                    switch (PlayMode.eGameMode)
                    {
                        case GameMode.STAGE:
                            StageMgr.PTR._gIngameUi.SendMessage("SmRevivalMercenaryToUi", i);
                            break;
                    }

                    Vector3 MercenaryPos = thisMercenary.RevivalPos(PathPosition.POS_BACK);
                    thisMercenary.transform.position = MercenaryPos;

                    thisMercenary.SendMessage("SmSwitchAiOnOff", true);

                    GameObject skillEffect = EffectPool.Inst.Get("Prefab/Effects/Ch_Common/Skill_Heal");
                    if (skillEffect)
                    {
                        Utils.Attach(skillEffect.transform, thisMercenary.transform);
                        SelfDestructFx selfDes = skillEffect.GetComponent<SelfDestructFx>();
                        if (!selfDes)
                        {
                            selfDes = skillEffect.AddComponent<SelfDestructFx>();
                        }
                        selfDes.Init();
                        selfDes._fTime = 2.0f;
                    }
                }
            }
            teamIndex++;
        }
    }

    /// <summary>
    /// Finds the nearest enemy monster within f; in stage mode the same ref target is then passed
    /// to the enemy-mercenary search, so that search starts from the monster result.
    /// </summary>
    public Transform FindTarget(ActorAi actor, float f)
    {

        //몬스터찾기
        Transform target = null;

        MonMgr.PTR.EnemysDist(ref target, actor.tfMine.position, actor._selfState, f, AttackTarget.ATTACK_NEAR);

        if (PlayMode.eGameMode == GameMode.STAGE)
        {
            StageMgr.PTR.EnemyMercenarysDist(ref target, actor.tfMine.position, actor._selfState, f, AttackTarget.ATTACK_NEAR);
        }

        return target;
    }

    /// <summary>
    /// True when the object's name contains any of the four transformer names, ignoring case
    /// through ToLower, so a name such as "Stand" also returns true because it contains "tan".
    /// </summary>
    public bool checkTransformer(GameObject obj)
    {
        if (obj.transform.name.Contains("Elizabeth") || obj.transform.name.ToLower().Contains("elizabeth"))
        {
            return true;
        }
        else if (obj.transform.name.Contains("Sonokong") || obj.transform.name.ToLower().Contains("sonokong"))
        {
            return true;
        }
        else if (obj.transform.name.Contains("Tan") || obj.transform.name.ToLower().Contains("tan"))
        {
            return true;
        }
        else if (obj.transform.name.Contains("Rihul") || obj.transform.name.ToLower().Contains("rihul"))
        {
            return true;
        }

        return false;
    }
}
