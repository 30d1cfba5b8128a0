/*
 * Runs a world boss stage. On awake it builds the team, loads the in-game UI and reads a stage CSV
 * that lays out monsters, trigger spots, targets, and the respawn rules and clear terms for each
 * step. On start it applies the rules for the current step and sets up the follow camera, joystick
 * and music. ReadScene must run first, because it stores in static fields the CSV name that
 * _ReadStageInfo later loads. At runtime other objects call in through public methods and
 * SendMessage handlers for damage, deaths, HP thresholds and skill zooms, and this class passes
 * the results on to MonMgr, TeamMgr and the UI.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System;

public class BossStageMgr : CCoroutine
{
    /// <summary>
    /// Damage and transform-point totals for this run; created in _Awake and fed by SmAddDmg,
    /// SmNewAddDmg and TransPointChange.
    /// </summary>
    public StageStatistics pStatistics { get; private set; }
    private static BossStageMgr _Mgr;
    private static Dictionary<string, int> act;
    /// <summary>
    /// Lazy singleton accessor. Unity's object truthiness treats a destroyed instance as missing,
    /// so the lookup runs again: it finds the GameObject named BossStageMgr, creates it if absent,
    /// and adds this component if the object lacks one.
    /// </summary>
    public static BossStageMgr PTR
    {
        get
        {
            if (!_Mgr)
            {
                GameObject goMgr = GameObject.Find("BossStageMgr");
                if (!goMgr)
                {
                    goMgr = new GameObject("BossStageMgr");
                }
                _Mgr = goMgr.GetComponent<BossStageMgr>();
                if (!_Mgr)
                {
                    _Mgr = goMgr.AddComponent<BossStageMgr>();
                }
            }
            return _Mgr;
        }
    }
    /// <summary>
    /// Current step number. It starts at 1 and is the key used to pick this step's respawn rules
    /// and clear terms from the dictionaries below.
    /// </summary>
    public int _iStep = 1;
    /// <summary>
    /// Clear terms grouped by the step number in the first CSV column; one step may list several
    /// terms.
    /// </summary>
    private Dictionary<int, List<StepClearTerms>> _dicStepClearTerms = new Dictionary<int, List<StepClearTerms>>();
    /// <summary>
    /// Respawn rules grouped by step. _Respawn, RespawnTypeHp and RespawnTypeTransformerAppear
    /// remove entries as they fire, so each stored list shrinks during play.
    /// </summary>
    private Dictionary<int, List<RespawnRules>> _dicRespawnRules = new Dictionary<int, List<RespawnRules>>();
    /// <summary>
    /// Parent transform for each step, built by _ReadSpot; its children are trigger spots that
    /// _FindSpot searches by full generated name.
    /// </summary>
    private Dictionary<int, Transform> _dicSpots = new Dictionary<int, Transform>();
    /// <summary>
    /// Parent transform for each step, built by _ReadTarget; its children are the loaded target
    /// objects that _FindTarget searches by name.
    /// </summary>
    private Dictionary<int, Transform> _dicTargets = new Dictionary<int, Transform>();
    /// <summary>
    /// Direct children of the Pos child, collected once in _FindPos and searched linearly by name
    /// in _Pos.
    /// </summary>
    private List<Transform> _lsPos = new List<Transform>();
    private List<StepClearTerms> _lsStepClearTerms;
    private List<RespawnRules> _lsRespawnRules;
    private Step _mStep;
    /// <summary>
    /// One payload object reused for every camera animation message; StageCameraAni overwrites its
    /// fields before each send.
    /// </summary>
    protected ActionCameraAni _pCameraAni = new ActionCameraAni();
    public static int s_iTblid;
    /// <summary>
    /// Set by ReadScene before the stage scene exists and read back in _ReadStageInfo, which is why
    /// it is static rather than an instance field.
    /// </summary>
    public static string s_srCsv;
    public string _srCsv;
    public int _iStageId;
    public int _iStageLv;
    public string _srScene;
    public Color _kFogColor;
    /// <summary>
    /// Step count taken from the stage row; it decides how many respawn blocks and how many
    /// clear-term blocks _ReadStageInfo reads.
    /// </summary>
    public int _iStepCnt;
    public static int iBossId;
    public static int iHpNow = 0;
    public static int iHpMax = 0;

    /// <summary>
    /// Registers the boss used by the appearance sequence and by BossHpIsZero; until this is
    /// called, WorldBossAppearAni does nothing.
    /// </summary>
    public void setWorldboss(Enemy boss)
    {
        Worldboss = boss;
    }
    private Enemy Worldboss;

    /// <summary>
    /// Resolves the scene to load for a stage table id. It refreshes team stats, records world boss
    /// as the last used team mode, and looks up the stage table. It then loads that table's monster
    /// CSV and returns the third column of row 1. The CSV name and table id are kept statically for
    /// the manager created in the next scene. Returns null when the table id is unknown.
    /// </summary>
    public static string ReadScene(int tblid)
    {
        InfoMgr.PTR.UpdateTeamStats();
        InfoMgr.PTR.LastUsedTeam = (int)GameMode.WORLDBOSS;

        StageTbl st = StageTblMgr.PTR.Find(tblid);
        if (st == null)
        {
            return null;
        }
        string[] csvs = ResLoadMgr.PTR.LoadText("Csvs/BossStgMons/", st.srMonsterAllocate);
        string[] cols = csvs[1].Split(',');
        if (cols.Length == 0)
        {
            return null;
        }
        s_srCsv = st.srMonsterAllocate;
        int iGold = Utils.ToInt32(cols[0]);
        s_iTblid = tblid;
        return cols[2];
    }
    /// <summary>
    /// Order matters here. The UI must exist before _ReadStageInfo, because _ReadMon passes it to
    /// MonMgr.Init. Positions must be collected before _CreateTeam places members at them. Effect
    /// pools are filled last, because they walk the skill lists of the team and monsters created
    /// above.
    /// </summary>
    protected override void _Awake()
    {
        base._Awake();
        // Gives this object the StageMgr tag.
        if (!CompareTag("StageMgr"))
            tag = "StageMgr";
        // Makes sure a PlayMode component is on this object before the play mode statics are set
        // up for world boss.
        PlayMode setm = this.GetComponent<PlayMode>();
        if (setm == null)
            setm = goMine.AddComponent<PlayMode>();
        PlayMode.Init(GameMode.WORLDBOSS);

        if (!CompareTag("StageMgr"))
            tag = "StageMgr";
        pStatistics = new StageStatistics();
        _FindPos();
        _FindSteps();
        _FindIngameUI();
        _ReadStageInfo();
        _CreateTeam();
        // Seeds the transform-point gauge from the current team's transformer table entry; without
        // transformer info the gauge keeps whatever StageStatistics set up.
        int tid = TeamMgr.PTR._pTeamInfo.iTransformer;
        TransformerInfo info = InfoMgr.PTR.GetTransInfo(tid);
        if (info != null)
        {
            pStatistics.pTransPoint.Init(info.iTableId);
        }
        effectListPoolCreate();

        goMine.AddComponent<ShowFps>();
        goMine.AddComponent<InGameDebug>();

    }
    /// <summary>
    /// Runs after _Awake, so the step 1 respawn rules and clear terms can rely on the monsters,
    /// spots and targets already built. The joystick is bound to a handler from the UI loaded in
    /// _FindIngameUI, so that UI must have loaded.
    /// </summary>
    protected override void _Start()
    {
        _Respawn();
        _StepClear();
        _InitCamera();
        JogDial joyStick =  goMine.AddComponent<JogDial>();
        joyStick.SetJoyStick(_BossUiConnector.GetJoysticHandler());

        JsonLoader.CheckSoundOption();
        _PlayBgm();
    }
    #region etcFunc
    /// <summary>
    /// Caches the children of the Pos child; without a Pos child the list stays empty and every
    /// _Pos lookup returns null.
    /// </summary>
    private void _FindPos()
    {
        Transform tfPos = tfMine.FindChild("Pos");
        if (!tfPos)
        {
            return;
        }
        for (int i = 0; i < tfPos.childCount; ++i)
        {
            _lsPos.Add(tfPos.GetChild(i));
        }
    }
    /// <summary>
    /// Returns the first cached position whose name matches exactly, or null when none does.
    /// </summary>
    private Transform _Pos(string name)
    {
        for (int i = 0; i < _lsPos.Count; ++i)
        {
            if (name != _lsPos[i].name)
            {
                continue;
            }
            return _lsPos[i].transform;
        }
        return null;
    }

    /// <summary>
    /// Maps index 0 to 5 onto DEEP1 to DEEP6 and any other index to DEEP1. The named position must
    /// exist under Pos, since .gameObject is read from the _Pos result.
    /// </summary>
    public GameObject _DeepPos(int index)
    {
        switch (index)
        {
            case 0: return _Pos("DEEP1").gameObject;
            case 1: return _Pos("DEEP2").gameObject;
            case 2: return _Pos("DEEP3").gameObject;
            case 3: return _Pos("DEEP4").gameObject;
            case 4: return _Pos("DEEP5").gameObject;
            case 5: return _Pos("DEEP6").gameObject;
            default: return _Pos("DEEP1").gameObject;
        }

    }

    /// <summary>
    /// The name must exist under Pos, since .gameObject is read from the _Pos result;
    /// GetBossStagePos returns the transform, or null, instead.
    /// </summary>
    public GameObject _BossStagePos(string name)
    {
        return _Pos(name).gameObject;
    }
    private void _FindSteps()
    {
        Transform tfSteps = tfMine.FindChild("Step");
        if (!tfSteps)
        {
            return;
        }
    }
    
    public GameObject _gIngameUi;
    public WorldBossInGameUI _BossUiConnector;
    /// <summary>
    /// Loads the world boss UI prefab, hands it this object through SmSetMgr, then starts its fade.
    /// If the prefab or its WorldBossInGameUI component is missing, neither message is sent.
    /// </summary>
    private void _FindIngameUI()
    {
       _gIngameUi = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/WorldBossInGameUI");
        if ( !_gIngameUi )
        {
            return;
        }
       _BossUiConnector = _gIngameUi.GetComponent<WorldBossInGameUI>();
        if (!_BossUiConnector)
        {
            return;
        }
        _gIngameUi.SendMessage("SmSetMgr", gameObject);
        _gIngameUi.SendMessage("SmStartFade", true);
    }
    #endregion
    #region ReadStageInfo
    /// <summary>
    /// Reads the stage CSV as a run of blocks, with j always pointing at the last row consumed. Row
    /// 1 is the stage row; then come the monster, spot and target blocks, then _iStepCnt respawn
    /// blocks and _iStepCnt clear-term blocks. Each reader gets ++j, its header row, and returns
    /// the index of its last row. Example: a monster header at row 2 with count 3 covers rows 2 to
    /// 5, so _ReadMon returns 5 and the spot header is read from row 6.
    /// </summary>
    private void _ReadStageInfo()
    {
        // Quick start skips ReadScene, so the CSV name is fixed here instead of taken from the
        // static field.
        if (DevOptions.IS_QUICKSTART)
        {
            s_srCsv = "WorldBossStage";
        }
        _srCsv = s_srCsv;
        string[] csvs = ResLoadMgr.PTR.LoadText("Csvs/BossStgMons/", s_srCsv);
        int j = 0;
        _ReadStageInfo(csvs[++j]);
        j = _ReadMon(csvs, ++j, _iStageLv);
        j = _ReadSpot(csvs, ++j);
        j = _ReadTarget(csvs, ++j, _iStageLv);
        for (int i = 0; i < _iStepCnt; ++i)
        {
            j = _ReadRespawnRules(csvs, ++j);
        }
        for (int i = 0; i < _iStepCnt; ++i)
        {
            j = _ReadStageClearTerms(csvs, ++j);
        }
    }
    /// <summary>
    /// Parses the stage row: id, level, scene name, fog colour, and optionally the step count.
    /// Exactly four columns means three steps; five or more takes the count from the fifth column.
    /// </summary>
    private void _ReadStageInfo(string csv)
    {
        string[] cols = _CsvSplit(csv);
        _iStageId = Utils.ToInt32(cols[0]);
        _iStageLv = Utils.ToInt32(cols[1]);
        _srScene = cols[2];
        /* 안개 설정 */
        RenderSettings.fogColor = Utils.ToColorPalette(cols[3], '-');
        // The fog colour parsed from a dash-separated value is also kept in _kFogColor.
        _kFogColor = RenderSettings.fogColor;
        if (cols.Length == 4) /* 3스텝 이상인 경우 */
        {
            _iStepCnt = 3;
        }
        else if (cols.Length >= 5) /* 4스텝 이상인 경우 */
        {
            _iStepCnt = Utils.ToInt32(cols[4]);
        }
    }
    /// <summary>
    /// Plain comma split with no quote handling, so a value cannot itself contain a comma.
    /// </summary>
    private string[] _CsvSplit(string csv)
    {
        string[] cols = csv.Split(',');
        if (cols.Length == 0)
        {
            Dbg.Assert("BossStageMgr._CsvSplit()");
            return null;
        }
        return cols;
    }
    /// <summary>
    /// MonMgr reads the monster block itself, starting at header row j. Here only the header's last
    /// column, the monster row count, is read to work out where the block ends.
    /// </summary>
    private int _ReadMon(string[] csvs, int j, int lv)
    {
        MonMgr.PTR.Init(csvs, j, lv, goMine, _gIngameUi);
        string[] cols = _CsvSplit(csvs[j]);
        return j + (Utils.ToInt32(cols[cols.Length - 1]));
    }
    /// <summary>
    /// Builds trigger spots from the block under header j, whose last column gives the row count.
    /// Each row is step, name, width, height, depth, x, y, z. The y value is read but every spot is
    /// placed at height 0. Returns j + count, the index of the last spot row.
    /// </summary>
    private int _ReadSpot(string[] csvs, int j)
    {
        string[] cols = _CsvSplit(csvs[j]);
        int count = Utils.ToInt32(cols[cols.Length - 1]);
        // With no rows the Spots parent is not created, and _FindSpot finds nothing for any step.
        if (count == 0)
        {
            return j + count;
        }
        /* 생성 재사용이므로 지우지 않고 생성만 하는 시스템 */
        Transform tfSpots = Utils.NewGameObject("Spots", tfMine).transform;
        int index = 0;
        // Covers rows j+1 to j+count inclusive. The index counter runs across all steps, so if the
        // third row overall is "2,Gate,...", it becomes Gate-3-s under Spots/2. CSV rules that
        // refer to a spot must use this generated name.
        for (int i = j + 1; i < j + count + 1; ++i)
        {
            string[] vals = csvs[i].Split(',');
            int iCol = 0;
            int iStep = Utils.ToInt32(vals[iCol]);
            string srName = vals[++iCol];
            float fW = Utils.ToFloat(vals[++iCol]);
            float fH = Utils.ToFloat(vals[++iCol]);
            float fD = Utils.ToFloat(vals[++iCol]);
            float fX = Utils.ToFloat(vals[++iCol]);
            float fY = Utils.ToFloat(vals[++iCol]);
            fY = 0;
            float fZ = Utils.ToFloat(vals[++iCol]);
            Transform tfSpot = null;
            // Spots of the same step share one parent named after the step number, created the
            // first time that step appears.
            _dicSpots.TryGetValue(iStep, out tfSpot);
            if (!tfSpot)
            {
                tfSpot = Utils.NewGameObject(iStep.ToString(), tfSpots).transform;
                _dicSpots.Add(iStep, tfSpot);
            }
            GameObject goSpot = Utils.NewGameObject(string.Format("{0}-{1}-s", srName, ++index), tfSpot);
            goSpot.transform.position = new Vector3(fX, fY, fZ);
            // A trigger box sized from the width, height and depth columns; as a trigger it
            // reports overlaps without blocking movement.
            BoxCollider collder = goSpot.AddComponent<BoxCollider>();
            collder.size = new Vector3(fW, fH, fD);
            collder.isTrigger = true;
        }
        return j + count;
    }
    /// <summary>
    /// Loads target objects from the block under header j. Each row is step, prefab, enemy table
    /// id, level offset, x, y, z. The level is the stage level plus the offset, so stage level 10
    /// with offset 2 gives 12. The y value is read but targets are placed at height 0.
    /// </summary>
    private int _ReadTarget(string[] csvs, int j, int lv)
    {
        string[] cols = _CsvSplit(csvs[j]);
        int iCount = Utils.ToInt32(cols[cols.Length - 1]);
        if (iCount == 0)
        {
            return j + iCount;
        }
        Transform tfTargets = Utils.NewGameObject("Targets", tfMine).transform;
        int index = 0;
        for (int i = j + 1; i < j + iCount + 1; ++i)
        {
            string[] vals = csvs[i].Split(',');
            int o = 0;
            int iStep = Utils.ToInt32(vals[o]);
            string srPrefab = vals[++o];
            int iTblid = Utils.ToInt32(vals[++o]);
            int iLv = lv + Utils.ToInt32(vals[++o]);
            float fX = Utils.ToFloat(vals[++o]);
            float fY = Utils.ToFloat(vals[++o]);
            fY = 0;
            float fZ = Utils.ToFloat(vals[++o]);
            Transform tfTarget = null;
            _dicTargets.TryGetValue(iStep, out tfTarget);
            if (!tfTarget)
            {
                tfTarget = Utils.NewGameObject(iStep.ToString(), tfTargets).transform;
                _dicTargets.Add(iStep, tfTarget);
            }
            // An enemy table entry with this id overrides the prefab path given in the CSV.
            EnemyTbl et = EnemyTblMgr.PTR.Find(iTblid);
            if (et != null) srPrefab = et.srPrefab;
            GameObject goTarget = ResLoadMgr.PTR.LoadGo(srPrefab);
            // A prefab that fails to load is skipped before the index is incremented, so failed
            // rows do not use up an index number.
            if (!goTarget) continue;
            // Appends -tblid-lv-index-t to the loaded object's name. The trailing t is what
            // _FindGoByTag uses to route a lookup to _FindTarget. For example, table id 501 at
            // level 12 as the first target gives "<prefab name>-501-12-1-t".
            goTarget.name += string.Format("-{0}-{1}-{2}-{3}", iTblid, iLv, ++index, "t");
            goTarget.transform.parent = tfTarget;
            goTarget.transform.position = new Vector3(fX, fY, fZ);
        }
        return j + iCount;
    }
    /// <summary>
    /// Reads one respawn block. The header's fifth column gives the number of rule rows; each rule
    /// row may be followed by its own monster rows. Returns the index of the last row consumed.
    /// </summary>
    private int _ReadRespawnRules(string[] csvs, int j)
    {
        string[] cols = _CsvSplit(csvs[j]);
        int iTypeCount = Utils.ToInt32(cols[4]);
        for (int i = 0; i < iTypeCount; ++i)
        {
            j = _ReadRespawnType(csvs, ++j);
        }
        return j;
    }
    /// <summary>
    /// Parses one rule row: step, type, then type-specific parameters, with the monster-row count
    /// in the last column. The rule is added to its step's list even when its type is unknown.
    /// </summary>
    private int _ReadRespawnType(string[] csvs, int j)
    {
        string[] cols = _CsvSplit(csvs[j]);
        int iStep = Utils.ToInt32(cols[0]);
        List<RespawnRules> ls = null;
        _dicRespawnRules.TryGetValue(iStep, out ls);
        if (ls == null)
        {
            ls = new List<RespawnRules>();
            _dicRespawnRules.Add(iStep, ls);
        }
        RespawnRules rp = new RespawnRules();
        rp.eType = _RespawnType(cols[1]);
        // HP types read a threshold from the third column, and TARGETHP also names its target
        // monster in the fourth. TIME reuses iHp as a delay in seconds. HEROMOVE and TARGETMOVE
        // resolve spots, so _ReadSpot must already have built them.
        switch (rp.eType)
        {
            case RespawnType.HEROHP:
            case RespawnType.MERCENARYHP:
                rp.iHp = Utils.ToInt32(cols[2]);
                break;
            case RespawnType.TARGETHP:
                rp.iHp = Utils.ToInt32(cols[2]);
                rp.gObj = MonMgr.PTR.Find(iStep, cols[3]);
                break;
            case RespawnType.TANSFORMERAPPEAR:
                break;
            case RespawnType.TARGETAPPEAR:
            case RespawnType.TARGETREMOVE:
                rp.gObj = MonMgr.PTR.Find(iStep, cols[2]);
                break;
            case RespawnType.TIME:
                rp.iHp = Utils.ToInt32(cols[2]);
                break;
            case RespawnType.HEROMOVE:
                rp.tPos = _FindSpot(iStep, cols[2]);
                break;
            case RespawnType.TARGETMOVE:
                rp.gObj = _FindGoByTag(iStep, cols[2]);
                rp.tPos = _FindSpot(iStep, cols[3]);
                break;
            case RespawnType.BOSSMONAPPEAR:
                rp.gObj = MonMgr.PTR.Find(iStep, cols[2]);
            break;
        }
        // Monster rows use only their first column as the name. Names MonMgr cannot find are
        // dropped, but their rows are still stepped over.
        int iMonCount = Utils.ToInt32(cols[cols.Length - 1]);
        for (int i = j + 1; i < j + iMonCount + 1; ++i)
        {
            string[] vals = csvs[i].Split(',');
            GameObject goMon = MonMgr.PTR.Find(iStep, vals[0]);
            if (!goMon)
            {
                continue;
            }
            rp.lsMons.Add(goMon);
        }
        ls.Add(rp);
        return j + iMonCount;
    }
    /// <summary>
    /// Enum.Parse matches names case-sensitively. An unknown name is logged and becomes NONE, which
    /// no case in _Respawn handles.
    /// </summary>
    private RespawnType _RespawnType(string type)
    {
        try
        {
            return (RespawnType)(System.Enum.Parse(typeof(RespawnType), type));
        }
        catch (System.Exception e)
        {
            Dbg.Error(5, e.Message);
            return RespawnType.NONE;
        }
    }
    /// <summary>
    /// Same layout as _ReadRespawnRules: the header's fifth column is the number of clear-term rows
    /// that follow.
    /// </summary>
    private int _ReadStageClearTerms(string[] csvs, int j)
    {
        string[] cols = _CsvSplit(csvs[j]);
        int iTypeCount = Utils.ToInt32(cols[4]);
        for (int i = 0; i < iTypeCount; ++i)
        {
            j = _ReadStageClearType(csvs, ++j);
        }
        return j;
    }
    /// <summary>
    /// Parses one clear-term row: step, type, then spot or object names, with the count of object
    /// rows that follow in the last column.
    /// </summary>
    private int _ReadStageClearType(string[] csvs, int j)
    {
        string[] cols = _CsvSplit(csvs[j]);
        int iStep = Utils.ToInt32(cols[0]);
        List<StepClearTerms> ls = null;
        _dicStepClearTerms.TryGetValue(iStep, out ls);
        if (ls == null)
        {
            ls = new List<StepClearTerms>();
            _dicStepClearTerms.Add(iStep, ls);
        }
        StepClearTerms sc = new StepClearTerms();
        sc.eType = _StepClearType(cols[1]);
        switch (sc.eType)
        {
            case StepClearType.MONALLKILL:
                break;
            case StepClearType.HEROMOVE:
                sc.tPos = _FindSpot(iStep, cols[2]);
                break;
            case StepClearType.TARGETMOVE:
                sc.gObj = _FindGoByTag(iStep, cols[2]);
                sc.tPos = _FindSpot(iStep, cols[3]);
                break;
            case StepClearType.PROTECT:
            case StepClearType.REMOVE:
                break;
            case StepClearType.LIVETIME:
            case StepClearType.REMOVETIME:
                sc.iTime = Utils.ToInt32(cols[2]);
                break;
        }
        int iGoCount = Utils.ToInt32(cols[cols.Length - 1]);
        // The whole object row is used as the name, so each row must hold only the generated
        // object name; names that resolve to nothing are skipped.
        for (int i = j + 1; i < j + iGoCount + 1; ++i)
        {
            GameObject go = _FindGoByTag(iStep, csvs[i]);
            if (!go)
            {
                continue;
            }
            sc.lsGos.Add(go);
        }
        ls.Add(sc);
        return j + iGoCount;
    }
    /// <summary>
    /// Exact, case-sensitive name match. Unlike _RespawnType, an unknown name returns NONE without
    /// logging.
    /// </summary>
    private StepClearType _StepClearType(string type)
    {
        if (StepClearType.MONALLKILL.ToString() == type)
        {
            return StepClearType.MONALLKILL;
        }
        if (StepClearType.HEROMOVE.ToString() == type)
        {
            return StepClearType.HEROMOVE;
        }
        if (StepClearType.TARGETMOVE.ToString() == type)
        {
            return StepClearType.TARGETMOVE;
        }
        if (StepClearType.PROTECT.ToString() == type)
        {
            return StepClearType.PROTECT;
        }
        if (StepClearType.REMOVE.ToString() == type)
        {
            return StepClearType.REMOVE;
        }
        if (StepClearType.LIVETIME.ToString() == type)
        {
            return StepClearType.LIVETIME;
        }
        if (StepClearType.REMOVETIME.ToString() == type)
        {
            return StepClearType.REMOVETIME;
        }
        return StepClearType.NONE;
    }
    /// <summary>
    /// Routes a generated name by its last dash segment: m asks MonMgr, t searches that step's
    /// targets, and s or any other suffix gives null. For example, "Orc-501-12-1-t" goes to
    /// _FindTarget. A t name must exist, since .gameObject is read from the result.
    /// </summary>
    private GameObject _FindGoByTag(int step, string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        string[] vals = name.Split('-');
        string tag = vals[vals.Length - 1];
        switch (tag)
        {
            case "m": return MonMgr.PTR.Find(step, name);
            case "s": return null;
            case "t": return _FindTarget(step, name).gameObject;
        }
        return null;
    }
    #endregion

    /// <summary>
    /// Places the team at the H position. The hero gets the audio listener, has navigation switched
    /// on and joins _pPlayTeamList. The transformer is placed at the same point but left inactive
    /// and kept out of the list. The first mercenary goes to M2 and the rest to M1; all of them
    /// join the list that CheckTeamDeath uses to decide defeat.
    /// </summary>
    private void _CreateTeam()
    {
        TeamMgr.PTR.CreateTeamMember();
        Transform tf = _Pos("H");
        GameObject goTeamMember = TeamMgr.PTR.GetTeamMember(TeamMemberIdx.HERO, 0);
        if (goTeamMember)
        {
            goTeamMember.transform.position = tf.position;
            goTeamMember.transform.rotation = tf.rotation;
            goTeamMember.AddComponent<AudioListener>();
            Hero hero = goTeamMember.GetComponent<Hero>();
            if (hero)
            {
                hero._pNma.Switch(true);
            }
            _pPlayTeamList.Add(goTeamMember);
        }
        goTeamMember = TeamMgr.PTR.GetTeamMember(TeamMemberIdx.TRANSFORMER, 0);
        if (goTeamMember)
        {
            goTeamMember.transform.position = tf.position;
            goTeamMember.transform.rotation = tf.rotation;
            goTeamMember.AddComponent<AudioListener>();
            goTeamMember.SetActive(false);
            Hero hero = goTeamMember.GetComponent<Hero>();
            if (hero)
            {
                hero._pNma.Switch(true);
            }
        }
        List<GameObject> lsMerc = TeamMgr.PTR.Mercenarys;
        for (int i = 0; i < lsMerc.Count; ++i)
        {
            GameObject goMerc = lsMerc[i];
            if (i == 0)
            {
                tf = _Pos("M2");
                goMerc.transform.position = tf.position;
            }
            else
            {
                tf = _Pos("M1");
                goMerc.transform.position = tf.position;
            }
            _pPlayTeamList.Add(goMerc);
        }
    }
    private void _PlayBgm()
    {
        SoundMgr.PTR.Play(goMine, SoundType.BGM, "Sound/EpicHero/BGM/Game_Dungeon-01_Master_120720_2", true);
    }
    /// <summary>
    /// Applies the current step's respawn rules. Rules that fire at once are removed after firing.
    /// HP and transformer rules stay in the list until RespawnTypeHp or
    /// RespawnTypeTransformerAppear matches them.
    /// </summary>
    private void _Respawn()
    {
        // _lsRespawnRules is the list stored in the dictionary, so removals here also change the
        // stored rules for this step.
        _dicRespawnRules.TryGetValue(_iStep, out _lsRespawnRules);
        if (_lsRespawnRules == null)
        {
            return;
        }
        for (int i = 0; i < _lsRespawnRules.Count; ++i)
        {
            RespawnRules p = _lsRespawnRules[i];
            switch (p.eType)
            {
                case RespawnType.HEROHP:
                    TeamMgr.PTR.GHERO.SendMessage("SmRespawnTypeHeroHp", p.iHp);
                    break;

                case RespawnType.MERCENARYHP:
                    for (int j = 0; j < TeamMgr.PTR.Mercenarys.Count; ++j)
                    {
                        GameObject goMercenary = TeamMgr.PTR.Mercenarys[j];
                        goMercenary.SendMessage("SmRespawnTypeMercenaryHp", p.iHp);
                    }
                    break;

                case RespawnType.TARGETHP:
                    // An active target receives the HP threshold now. An inactive one receives it
                    // from a coroutine once it becomes active. A missing target receives nothing.
                    if (p.gObj && p.gObj.activeSelf)
                    {
                        p.gObj.SendMessage("SmRespawnTypeHeroHp", p.iHp);
                    }
                    else if (p.gObj && !p.gObj.activeSelf)
                    {
                        _SwitchCoroutine(_RespawnTypeHpCorutn(p), true);
                    }
                    break;

                case RespawnType.TANSFORMERAPPEAR:

                    break;

                case RespawnType.TARGETAPPEAR:
                    MonMgr.PTR.RespawnTypeTargetAppear(p);
                    break;

                case RespawnType.TARGETREMOVE:
                    MonMgr.PTR.Respawn(p);
                    break;

                case RespawnType.BOSSMONAPPEAR:
                    MonMgr.PTR.Respawn(p);
                    break;

                case RespawnType.TIME:
                    MonMgr.PTR.RespawnTypeTime(p);
                    // A zero delay is raised to 0.1 seconds before the boss appearance sequence is
                    // scheduled.
                    float fTime = p.iHp;
                    if (p.iHp == 0)
                    {
                        fTime = 0.1f;
                    }
                    StartCoroutine(_appearCamera(fTime));
                    break;
            }
            // One-shot rule types leave the list, and decrementing i stops the loop from skipping
            // the rule that shifts into this slot. With [TIME, HEROHP], removing TIME at index 0
            // moves HEROHP to index 0, and --i makes the next pass read index 0 again.
            switch (p.eType)
            {
                case RespawnType.TARGETAPPEAR:
                case RespawnType.TARGETREMOVE:
                case RespawnType.TIME:
                case RespawnType.BOSSMONAPPEAR:
                    _lsRespawnRules.Remove(p);
                    --i;
                    break;
            }
        }
    }
    /// <summary>
    /// Starts watcher coroutines for the current step's timed and protect terms; other term types
    /// start nothing here.
    /// </summary>
    private void _StepClear()
    {
        _dicStepClearTerms.TryGetValue(_iStep, out _lsStepClearTerms);
        if (_lsStepClearTerms == null)
        {
            return;
        }
        for (int i = 0; i < _lsStepClearTerms.Count; ++i)
        {
            StepClearTerms p = _lsStepClearTerms[i];
            switch (p.eType)
            {
                case StepClearType.REMOVETIME:
                    StartCoroutine(_StepClearTypeRemoveTimeCorutn(p));
                    break;

                case StepClearType.LIVETIME:
                    StartCoroutine(_StepClearTypeLiveTimeCorutn(p));
                    break;

                case StepClearType.PROTECT:
                    StartCoroutine(_StepClearTypeProtectCorutn(p));
                    break;
            }
        }
    }
    private GameObject _gSCamera = null;
    #region 카메라 관련
    public GameObject _gGCamera = null;
    public Camera pMainCamera;
    public Color pBackColor;
    public int nCullmask;
    /// <summary>
    /// Adds HeroFollowCamera to the scene's BossCamera and caches the main camera's background
    /// colour and culling mask, so backColorSetting can restore them. The follow camera starts at
    /// the H position, tracks the active hero and uses StepRect as its bounds callback. Without
    /// BossCamera, pMainCamera stays null and the zoom and colour methods return early.
    /// </summary>
    private void _InitCamera()
    {
        _gGCamera = GameObject.Find("BossCamera");
        if (!_gGCamera)
        {
            return;
        }
        HeroFollowCamera comp = _gGCamera.AddComponent<HeroFollowCamera>();
        pMainCamera = Utils.GetGameObject(_gGCamera, "MainCamera").GetComponent<Camera>();
        pBackColor = pMainCamera.backgroundColor;
        nCullmask = pMainCamera.cullingMask;
        Vector3 v3 = _Pos("H").position;
        GameObject bossCameraPos = PTR._BossStagePos("DEFAULT_CAMERA");
        comp.Init(v3, TeamMgr.PTR.ActiveHeroTf(), new HeroFollowCamera.RefFuncRect(StepRect), bossCameraPos);
        _gSCamera = GameObject.Find("StartCamara");
        if (!_gSCamera)
        {
            return;
        }
    }
    #endregion cam
    #region FindFunc
    /// <summary>
    /// Finds a spot by its full generated name within one step; returns null when the step has no
    /// spots or no child matches.
    /// </summary>
    private Transform _FindSpot(int step, string name)
    {
        Transform tfTarget = null;
        if (!_dicSpots.TryGetValue(step, out tfTarget))
        {
            return null;
        }

        for (int i = 0; i < tfTarget.childCount; ++i)
        {
            Transform go = tfTarget.GetChild(i);
            if (go && name == go.name)
            {
                return go;
            }
        }
        return null;
    }

    /// <summary>
    /// Finds a target by its full generated name within one step; returns null when the step has no
    /// targets or no child matches.
    /// </summary>
    private Transform _FindTarget(int step, string name)
    {
        Transform tfTarget = null;
        if (!_dicTargets.TryGetValue(step, out tfTarget))
        {
            return null;
        }

        for (int i = 0; i < tfTarget.childCount; ++i)
        {
            Transform go = tfTarget.GetChild(i);
            if (go && name == go.name)
            {
                return go;
            }
        }
        return null;
    }
    #endregion

    public bool _bClear = false;
    /// <summary>
    /// Marks the stage cleared, lets the team and monster managers clear their state, and tells the
    /// UI when it exists.
    /// </summary>
    public void StageClear()
    {
        _bClear = true;
        TeamMgr.PTR.ClearStage();
        MonMgr.PTR.ClearStage();
        if (_gIngameUi)
        {
            _gIngameUi.SendMessage("SmStageCleared");
        }
    }
    public bool ISCLEAR
    {
        get
        {
            return _bClear;
        }
    }
    private void _SendMsgGoNextStep()
    {
        if (_gIngameUi)
        {
            _gIngameUi.SendMessage("SmShowGoNext");
        }
    }

    /// <summary>
    /// Copies the current step's rectangle into rt and returns that step's clear flag. With no step
    /// object, rt is left untouched and false is returned.
    /// </summary>
    public bool StepRect(ref Rect rt)
    {
        if (!_mStep)
        {
            return false;
        }
        rt = _mStep.RECT;
        return _mStep.CLEAR;
    }
    /// <summary>
    /// This and the next methods pass through to the current step; with no step object they do
    /// nothing or return 0.
    /// </summary>
    public void PointInStep(ref Vector3 v3)
    {
        if (!_mStep)
        {
            return;
        }
        _mStep.PointInStep(ref v3);
    }
    public float ZmaxInStep()
    {
        if (!_mStep)
        {
            return 0;
        }
        return _mStep.ZmaxInStep();
    }
    public void SnapPosStep(Transform t)
    {
        if (!_mStep)
        {
            return;
        }
        _mStep.SnapPosStep(t);
    }
    public void SnapPosStep(ref Vector3 pos)
    {
        if (!_mStep)
        {
            return;
        }
        _mStep.SnapPosStep(ref pos);
    }
    /// <summary>
    /// Fires the first rule of the given type whose threshold equals hp exactly, then removes it.
    /// Each call therefore fires at most one rule, and a rule fires only once. A HEROHP rule of 50
    /// fires only when 50 is reported, not 49.
    /// </summary>
    public void RespawnTypeHp(RespawnType e, int hp)
    {
        _dicRespawnRules.TryGetValue(_iStep, out _lsRespawnRules);
        if (_lsRespawnRules == null)
        {
            return;
        }
        for (int i = 0; i < _lsRespawnRules.Count; ++i)
        {
            RespawnRules p = _lsRespawnRules[i];
            if (e != p.eType || hp != p.iHp)
            {
                continue;
            }
            MonMgr.PTR.Respawn(p);
            _lsRespawnRules.Remove(p);
            break;
        }
    }
    /// <summary>
    /// Fires and removes the first transformer-appear rule of the current step, if there is one.
    /// </summary>
    public void RespawnTypeTransformerAppear()
    {
        _dicRespawnRules.TryGetValue(_iStep, out _lsRespawnRules);
        if (_lsRespawnRules == null)
        {
            return;
        }
        for (int i = 0; i < _lsRespawnRules.Count; ++i)
        {
            RespawnRules p = _lsRespawnRules[i];
            if (p.eType != RespawnType.TANSFORMERAPPEAR)
            {
                continue;
            }
            MonMgr.PTR.Respawn(p);
            _lsRespawnRules.Remove(p);
            break;
        }
    }
    /// <summary>
    /// SendMessage entry points that turn HP notifications into respawn rule matches.
    /// </summary>
    public void SmRespawnTypeHeroHp(int hp)
    {
        RespawnTypeHp(RespawnType.HEROHP, hp);
    }
    public void SmRespawnTypeMercenaryHp(int hp)
    {
        RespawnTypeHp(RespawnType.MERCENARYHP, hp);
    }

    /// <summary>
    /// Only mercenary deaths reach the UI, identified by the mercenary index cast to int.
    /// </summary>
    public void SmIamDie(Actor actor)
    {
        if (actor._eActorType == ActorType.MERCENARY)
        {
            int iMercIdx = (int)(actor._eMercIdx);
            _gIngameUi.SendMessage("SmRemoveMercenaryToUi", iMercIdx);
        }
    }

    /// <summary>
    /// Polls every frame until the target object is active, then sends the HP threshold once.
    /// </summary>
    private IEnumerator _RespawnTypeHpCorutn(RespawnRules p)
    {
        if (p == null)
        {
            yield break;
        }
        while (true)
        {
            if (p.gObj && p.gObj.activeSelf)
            {
                p.gObj.SendMessage("SmRespawnTypeHeroHp", p.iHp);
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Waits iTime seconds, then scans the listed objects for one that is still active.
    /// </summary>
    private IEnumerator _StepClearTypeRemoveTimeCorutn(StepClearTerms p)
    {
        if (p == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(p.iTime);
        for (int i = 0; i < p.lsGos.Count; ++i)
        {
            GameObject go = p.lsGos[i];
            if (go && go.activeSelf)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Waits iTime seconds, then scans the listed objects for one that has been destroyed.
    /// </summary>
    private IEnumerator _StepClearTypeLiveTimeCorutn(StepClearTerms p)
    {
        if (p == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(p.iTime);
        for (int i = 0; i < p.lsGos.Count; ++i)
        {
            GameObject go = p.lsGos[i];
            if (!go)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Checks every frame and ends as soon as any listed object has been destroyed; with an empty
    /// list it runs until stopped.
    /// </summary>
    private IEnumerator _StepClearTypeProtectCorutn(StepClearTerms p)
    {
        if (p == null)
        {
            yield break;
        }
        while (true)
        {
            for (int i = 0; i < p.lsGos.Count; ++i)
            {
                GameObject go = p.lsGos[i];
                if (!go)
                {
                    yield break;
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Clears buffs from the stored stats of the current team's hero and transformer; does nothing
    /// when there is no team info.
    /// </summary>
    public void ExitStage()
    {
        TeamInfo info = TeamMgr.PTR._pTeamInfo;
        if (info == null)
        {
            return;
        }
        HeroInfo hinfo = InfoMgr.PTR.GetHeroInfo(info.iHero);
        if (hinfo != null)
        {
            hinfo.pStats.ClearBuff();
        }
        TransformerInfo tinfo = InfoMgr.PTR.GetTransInfo(info.iTransformer);
        if (tinfo != null)
        {
            tinfo.pStats.ClearBuff();
        }
    }
    /// <summary>
    /// Maps the four shake sizes to one-shot camera animations; other types do nothing.
    /// </summary>
    public void StageCameraAniType(CameraAniType type, bool loop = false)
    {
        if (!_gGCamera)
        {
            return;
        }
        switch (type)
        {
            case CameraAniType.CAMERA_SHACK_SS:
                StageCameraAni(BossStageCameraAni.CAMERA_ANI_SHAKE_SS, WrapMode.Once);
                break;
            case CameraAniType.CAMERA_SHACK_S:
                StageCameraAni(BossStageCameraAni.CAMERA_ANI_SHAKE_S, WrapMode.Once);
                break;
            case CameraAniType.CAMERA_SHACK_M:
                StageCameraAni(BossStageCameraAni.CAMERA_ANI_SHAKE_M, WrapMode.Once);
                break;
            case CameraAniType.CAMERA_SHACK_L:
                StageCameraAni(BossStageCameraAni.CAMERA_ANI_SHAKE_L, WrapMode.Once);
                break;
        }
    }
    /// <summary>
    /// Sends the animation to the MainCamera child of BossCamera through the shared payload; does
    /// nothing until _InitCamera has found BossCamera.
    /// </summary>
    public void StageCameraAni(BossStageCameraAni aniType, WrapMode mode = WrapMode.Loop)
    {
        if (!_gGCamera)
        {
            return;
        }
        Transform tfCamera = _gGCamera.transform.FindChild("MainCamera");
        if (!tfCamera)
        {
            return;
        }

        _pCameraAni.aniType = aniType;
        _pCameraAni.mode = mode;
        tfCamera.SendMessage("SmCameraAni", _pCameraAni);
    }

    /// <summary>
    /// The passed object only gates the call; the clip is played by name on the HeroFollowCamera
    /// attached to _gGCamera.
    /// </summary>
    public void StagestandardCameraAni(GameObject camara, string name, WrapMode mode = WrapMode.Once)
    {
        if (!camara)
        {
            return;
        }
        HeroFollowCamera camaraz =  _gGCamera.GetComponent<HeroFollowCamera>();
        if (!camaraz)
        {
            return;
        }
       camaraz.SmCameraAniName(name, false);
    }

    /// <summary>
    /// Sends the stop message to the MainCamera child of the given object.
    /// </summary>
    public void StageCameraAniStop(GameObject camara)
    {
        if (!camara)
        {
            return;
        }

        Transform tfCamera = camara.transform.FindChild("MainCamera");
        if (!tfCamera)
        {
            return;
        }

        tfCamera.SendMessage("SmCameraStop");
    }
    /// <summary>
    /// Freezes monster and mercenary AI while the UI plays the appearance. The UI is handed
    /// onBossAppearFinished as a callback that turns both back on.
    /// </summary>
    public void AppearBoss()
    {
        MonMgr.PTR.SwitchAllAi(false);
        TeamMgr.PTR.SwitchMercenaryAi(false);
        ActionVoid avoid = new ActionVoid();
        avoid.action = this.onBossAppearFinished;
        _gIngameUi.SendMessage("SmAppearBoss", avoid);
    }
    private void onBossAppearFinished()
    {
        MonMgr.PTR.SwitchAllAi(true);
        TeamMgr.PTR.SwitchMercenaryAi(true);
    }


    /// <summary>
    /// Living hero and mercenaries added by _CreateTeam; the stage is lost when this list empties.
    /// </summary>
    protected List<GameObject> _pPlayTeamList = new List<GameObject>();
    /// <summary>
    /// Removes the dead member. If none remain, it stops monster AI and shows failure after
    /// deathTime. Otherwise, if the camera was following the dead member, the camera moves to the
    /// first remaining one. The match is found by name, but removal is by reference.
    /// </summary>
    public void CheckTeamDeath(GameObject obj, float deathTime)
    {
        for (int i = 0; i < _pPlayTeamList.Count; i++)
        {
            if (_pPlayTeamList[i].name != obj.name)
                continue;

            _pPlayTeamList.Remove(obj);
            break;
        }

        if (_pPlayTeamList.Count == 0)
        {
            MonMgr.PTR.SwitchAllAi(false);
            StartCoroutine(WorldBossClearFail(deathTime));
        }
        else
        {
            HeroFollowCamera hfc = _gGCamera.GetComponent<HeroFollowCamera>();
            if (hfc)
            {
                if (hfc.IsNowTarget(obj))
                    hfc.changePosInit(_pPlayTeamList[0].transform.position, _pPlayTeamList[0].transform);
            }
        }
    }


    /// <summary>
    /// Sets trans to type, then recurses only into children still on the source layer: returnType
    /// when converting to Default, Default otherwise. A child on any other layer keeps its layer,
    /// and so does its whole subtree. Converting a hero to SkillDirection changes its Default
    /// children but leaves alone a child on another layer and everything under it.
    /// </summary>
    public static void ChangeLayersRecursively(Transform trans,LayerType type, LayerType returnType = LayerType.Default)
    {
        trans.gameObject.layer = (int)type;

        int childCount = trans.childCount;
        if (type == LayerType.Default)
        {
            for (int i = 0; i < childCount; i++)
            {
                Transform child = trans.GetChild(i);
                if (child.gameObject.layer == (int)returnType)
                {
                    ChangeLayersRecursively(child, type, returnType);
                }
            }
        }
        else
        {
            for (int i = 0; i < childCount; i++)
            {
                Transform child = trans.GetChild(i);
                if (child.gameObject.layer == (int)LayerType.Default)
                {
                    ChangeLayersRecursively(child, type, returnType);
                }
            }
        }
    }

    /// <summary>
    /// true ends the skill-direction view: it stops the fade, restores the cached colour and mask,
    /// and returns the active hero to Default. false limits rendering to layers 9 and 22, moves the
    /// hero to SkillDirection, lets the follow camera offset toward obj, and fades the background
    /// toward color.
    /// </summary>
    public void backColorSetting(bool result, Color color, GameObject obj = null)
    {
        if (pMainCamera == null)
        {
            return;
        }
        GameObject nowHero = TeamMgr.PTR.ActiveHero();
        HeroFollowCamera skcam = _gGCamera.GetComponent<HeroFollowCamera>();
        if (result)
        {
            // The fade was started by name, and Unity's StopCoroutine(string) stops only
            // coroutines started with that name.
            StopCoroutine("StageColorSettingCorutn"); 
            pMainCamera.backgroundColor = pBackColor;
            pMainCamera.cullingMask = nCullmask;

            ChangeLayersRecursively(nowHero.transform, LayerType.Default, LayerType.SkillDirection);
            if (skcam)
                skcam.SkillDiretionOffsetReturn();
        }
        else
        {
            pMainCamera.cullingMask = 0;
            pMainCamera.cullingMask |= 1 << 9;
            pMainCamera.cullingMask |= 1 << 22;

            ChangeLayersRecursively(nowHero.transform, LayerType.SkillDirection, LayerType.Default);
            if (skcam)
                skcam.SkillDiretionOffsetchange(obj);

            StartCoroutine("StageColorSettingCorutn",color);
        }
    }

    /// <summary>
    /// Each frame lowers every background channel by 3 + deltaTime on the 0 to 255 scale, clamped
    /// at the target's channel, and stops once all three match. Channels only move down, so one
    /// already below its target is set to it at once. Red 200 toward 50 takes about 50 frames; red
    /// 20 toward 100 jumps to 100 on the first frame.
    /// </summary>
    IEnumerator StageColorSettingCorutn(Color color)
    {
        // make color RGB 0~255
        Color bColor = pMainCamera.backgroundColor;
        float fBr = 0;  //back 
        float fBg = 0;
        float fBb = 0;
        float fSr = color.r * 255;  // stage
        float fSg = color.g * 255;    
        float fSb = color.b * 255;
        while (true)
        {
            yield return null;
            if (pMainCamera == null)
            {
                yield break;
            }
            fBr = bColor.r * 255;
            fBg = bColor.g * 255;
            fBb = bColor.b * 255;
            fBr -= (3 + Time.deltaTime);
            fBg -= (3 + Time.deltaTime);
            fBb -= (3 + Time.deltaTime);
            if (fBr <= fSr)
            { fBr = fSr; }
            if (fBg <= fSg)
            { fBg = fSg; }
            if (fBb <= fSb)
            { fBb = fSb; }
            bColor.r = fBr / 255;
            bColor.g = fBg / 255;
            bColor.b = fBb / 255;
            pMainCamera.backgroundColor = bColor;
            // Alpha is neither changed nor compared.
            if (bColor.r == color.r && bColor.g == color.g && bColor.b == color.b)
            {
                yield break;
            }
        }
    }

    public void ChangeTransformer(TransformerType type)
    {
        _gIngameUi.SendMessage("SmChangeTransformer", type);
    }
    #region world boss
    /// <summary>
    /// Schedules each APPEAR-state effect at the APPEAR_EFFECT_POS point, hides the boss, and
    /// starts WorldBossAppearAniCo with a 2.2 second wait. Does nothing when no boss was registered
    /// through setWorldboss.
    /// </summary>
    public void WorldBossAppearAni()
    {        
        if (Worldboss==null)
        {
            return;
        }
        Transform BossAppearPos = _Pos("APPEAR_EFFECT_POS");
        StateInfo toright = Worldboss.getStateInfo(StateType.APPEAR);
        for (int i = 0; i < toright.lsFx.Count; i++)
        {
            StateEffect fx = toright.lsFx[i];
            // The effect delay is frame / frameRate / speed; frame 30 at 30 fps with speed 2 gives
            // 0.5 seconds.
            float time = fx.iFrame / toright.Ani.frameRate / toright.fAnimSpd;
            B1F3G1T1A1 b1f3g1t1 = new B1F3G1T1A1();
            b1f3g1t1.b = fx.isAttach;
            b1f3g1t1.f1 = time;
            b1f3g1t1.f2 = fx.fVolume;
            b1f3g1t1.f3 = toright.fAnimSpd;
            b1f3g1t1.g = fx.gFx;
            b1f3g1t1.t = BossAppearPos;
            b1f3g1t1.a = fx.ac;
            StartCoroutine("BossStateEffectCoroutine", b1f3g1t1);
        }

        // Hidden here so WorldBossAppearAniCo can move it to the origin and reactivate it.
        Worldboss.gameObject.SetActive(false);
        StartCoroutine("WorldBossAppearAniCo",2.2f);
    }
    public Transform GetBossStagePos(string name)
    {
        Transform pos = _Pos(name);
        return pos;
    }
    /// <summary>
    /// Stores the auto battle flag and switches AI only on whichever form is currently active,
    /// transformer or hero.
    /// </summary>
    public void SmSwitchAutoBattle(bool b)
    {
        TeamMgr.PTR.bIsAutoBattle = b;
        if (TeamMgr.PTR.ISTRANSFORMER)
        {
            TeamMgr.PTR.GTRANSFORMER.SendMessage("SmSwitchAiOnOff", b);
        }
        else
        {
            TeamMgr.PTR.GHERO.SendMessage("SmSwitchAiOnOff", b);
        }
    }
    #endregion
    #region stage camera control

    /// <summary>
    /// Stores the zoom settings for the coroutines. Guard and charging skills zoom one way and stay
    /// there until CameraZoomEnd. Other skills zoom to the target, wait the delay and return to the
    /// resting field of view. The direction depends on whether the resting view is below the
    /// target. A zero zoom or zero zoom-out speed is ignored.
    /// </summary>
    public void CameraZoom(float zoom, float zoomOut, float zoomIn, float deray, SkillType type)
    {
        if (zoom == 0 || zoomOut == 0)
        {
            return;
        }
        fCameraFovMax = zoom;
        fZoomOutSpeed = zoomOut;
        fZoomInSpeed = zoomIn;
        fZoomInDelay = deray;
        if (type == SkillType.GUARD || type == SkillType.CHAR_GING || type == SkillType.CHAR_GING_SHOT)
        {
            if (fCameraFov < fCameraFovMax)
                StartCoroutine("CorCameraOut", fCameraFovMax);
            else
                StartCoroutine("CorCameraIn", fCameraFovMax);
        }
        else
        {
            if (fCameraFov < fCameraFovMax)
                StartCoroutine("CameraOutInCoroutine", fCameraFovMax);
            else
                StartCoroutine("CameraInOutCoroutine", fCameraFovMax);
        }
    }

    /// <summary>
    /// For guard and charging skills, moves the camera back toward the resting field of view,
    /// choosing in or out by which side the stored target was on. If no target was stored yet, zoom
    /// becomes the target. Other skill types do nothing.
    /// </summary>
    public void CameraZoomEnd(float zoom, SkillType type)
    {
        if (zoom == 0)
        {
            return;
        }
        if (fCameraFovMax == 0)
        {
            fCameraFovMax = zoom;
        }
        if (type == SkillType.GUARD || type == SkillType.CHAR_GING || type == SkillType.CHAR_GING_SHOT)
        {
            if (fCameraFov < fCameraFovMax)
                StartCoroutine("CorCameraIn", fCameraFov);
            else
                StartCoroutine("CorCameraOut", fCameraFov);
        }
    }

    #endregion
    #region boss stage camera control

    /// <summary>
    /// Field-of-view target and per-frame speeds set by CameraZoom. fCameraFov is the resting view
    /// of 15 that the return zooms aim for.
    /// </summary>
    float fCameraFovMax;
    float fZoomOutSpeed;
    float fZoomInSpeed;
    float fZoomInDelay;
    float fCameraFov = 15f;

    /// <summary>
    /// Widens by fZoomOutSpeed each frame until at or past zoom, waits fZoomInDelay, then narrows
    /// until at or below the resting view. Steps are per frame and not clamped: from 15 toward 30
    /// at 4 per frame, the view goes 19, 23, 27, 31 and stops at 31.
    /// </summary>
    IEnumerator CameraOutInCoroutine(float zoom)
    {
        if (pMainCamera == null)
        {
            yield break;
        }
        while (true)
        {
            pMainCamera.fieldOfView += fZoomOutSpeed;
            if (zoom <= pMainCamera.fieldOfView)
            {
                break;
            }
            yield return null;
        }
        yield return new WaitForSeconds(fZoomInDelay);
        while (true)
        {
            pMainCamera.fieldOfView -= fZoomInSpeed;
            if (fCameraFov >= pMainCamera.fieldOfView)
            {
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Mirror of CameraOutInCoroutine: narrows by fZoomInSpeed each frame to zoom, waits, then
    /// widens back to at least the resting view.
    /// </summary>
    IEnumerator CameraInOutCoroutine(float zoom)
    {
        if (pMainCamera == null)
        {
            yield break;
        }
        while (true)
        {
            pMainCamera.fieldOfView -= fZoomInSpeed;
            if (zoom >= pMainCamera.fieldOfView)
            {
                break;
            }
            yield return null;
        }
        yield return new WaitForSeconds(fZoomInDelay);
        while (true)
        {
            pMainCamera.fieldOfView += fZoomOutSpeed;
            if (fCameraFov <= pMainCamera.fieldOfView)
            {
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Forwards the transformer point ratio to the UI so it can update the skill button.
    /// </summary>
    public void EventTransformerPoint(float ratio)
    {
        _gIngameUi.SendMessage("SmCheckTransPointSkillButtonSet",ratio);
    }

    /// <summary>
    /// One-way widen by fZoomOutSpeed each frame until at or past zoom, with no return step.
    /// </summary>
    IEnumerator CorCameraOut(float zoom)
    {
        if (pMainCamera == null)
        {
            yield break;
        }
        while (true)
        {
            pMainCamera.fieldOfView += fZoomOutSpeed;
            if (zoom <= pMainCamera.fieldOfView)
            {
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// One-way narrow by fZoomInSpeed each frame until at or below zoom, with no return step.
    /// </summary>
    IEnumerator CorCameraIn(float zoom)
    {
        if (pMainCamera == null)
        {
            yield break;
        }
        while (true)
        {
            pMainCamera.fieldOfView -= fZoomInSpeed;
            if (zoom >= pMainCamera.fieldOfView)
            {
                break;
            }
            yield return null;
        }
    }
    #endregion

    /// <summary>
    /// data.i1 carries the actor type. Hero and mercenary damage also refresh the transform gauge
    /// ratio shown in the UI.
    /// </summary>
    public void SmAddDmg(I3B1 data)
    {
        ActorType act = (ActorType)data.i1;
        pStatistics.AddDmg(act, data.i3, data.b);
        if (act == ActorType.HERO || act == ActorType.MERCENARY)
        {
            float ratio = pStatistics.pTransPoint.fRatio;
            _gIngameUi.SendMessage("SmUpdateTransformPoint", ratio);
        }
    }
    /// <summary>
    /// Like SmAddDmg, but timestamps the hit with Time.time and sends the ratio through
    /// PlayMode.mUi instead of the stage UI.
    /// </summary>
    public void SmNewAddDmg(cTransPoint data)
    {
        pStatistics.NewAddDmg(data.acType, data.bAlive, data.bCri, Time.time);
        if (data.acType == ActorType.HERO || data.acType == ActorType.MERCENARY)
        {
            float ratio = pStatistics.pTransPoint.fRatio;
            PlayMode.mUi.SendMessage("SmUpdateTransformPoint", ratio);
        }
    }
    /// <summary>
    /// Changes the transform point total directly and pushes the new ratio to the UI.
    /// </summary>
    public void TransPointChange(float point)
    {
        pStatistics.changPoint(point);
        float ratio = pStatistics.pTransPoint.fRatio;
        _gIngameUi.SendMessage("SmUpdateTransformPoint", ratio);
    }

    /// <summary>
    /// After the TIME rule's delay, freezes monster and mercenary AI and locks hero movement before
    /// the appearance animation. Monster AI and hero movement come back in the start-battle
    /// callback in WorldBossAppearAniCo; mercenary AI comes back after the appear clip.
    /// </summary>
    IEnumerator _appearCamera(float time)
    {
		yield return new WaitForSeconds(time);
			MonMgr.PTR.SwitchAllAi(false);
			TeamMgr.PTR.SwitchMercenaryAi(false);
			Hero hero = TeamMgr.PTR.GetActiveHero();
			if (hero)
			{
				hero.SetMoveLock(true);
			}
			WorldBossAppearAni();
    }

	/// <summary>
	/// Restarts boss cooldowns and turns monster AI back on.
	/// </summary>
	public void TimeOver()
	{
        MonMgr.PTR.WorldBossCoolTimeAllStart();
		MonMgr.PTR.SwitchAllAi(true);
	}

    /// <summary>
    /// Plays the death camera clip and schedules the clear UI for when the boss's DEATH clip ends,
    /// so the boss must have been registered through setWorldboss.
    /// </summary>
    public void BossHpIsZero()
    {
        StagestandardCameraAni(_gGCamera, "Dijini_Death", WrapMode.Once);
        float time = Worldboss. _GetClipLength(StateType.DEATH, 0);
        // Invoke calls the method by name after time seconds.
        Invoke("invokebossClearUi", time);
    }

    void invokebossClearUi()
    {
        if (_BossUiConnector)
        {
            _BossUiConnector.SendMessage("SmClearBossStage");
        }
    }
    /// <summary>
    /// Only these three boss skills send a name message to the UI; other types show nothing.
    /// </summary>
    public void ShowSkillName(SkillType type)
    {
        if (!_BossUiConnector)
        {
            return;
        }
        switch (type)
        {
            case SkillType.DEEP_IMPACT:
                _BossUiConnector.SendMessage("SmDeepImpact");
                break;
            case SkillType.GRAVITY:
                _BossUiConnector.SendMessage("SmGravity");
                break;
            case SkillType.FINAL_DESTINATION:
                _BossUiConnector.SendMessage("SmDestination");
                break;
        }
    }
    /// <summary>
    /// Waits for the death time passed to CheckTeamDeath, then shows failure and clears the
    /// monsters.
    /// </summary>
    private IEnumerator WorldBossClearFail(float time)
    {
        yield return new WaitForSeconds(time);
        if (_BossUiConnector)
        {
            _BossUiConnector.SendMessage("SmFailBossStage");
        }
        MonMgr.PTR.ClearStage();
    }

    public int _iWorldBossTimer = 10;
    /// <summary>
    /// Adds to a running total with no cap or reset here.
    /// </summary>
    public void SetBossDamagePoint(int damage)
    {
        _iBossDamagePoint += damage;
    }
    public int _iBossDamagePoint = 0;

    /// <summary>
    /// Registers the start-battle callback with the UI first, then waits time. After that, each
    /// frame it moves the boss to the world origin and activates it, retrying while a parent keeps
    /// it inactive in the hierarchy. It then plays APPEAR and waits that clip's length before
    /// mercenary AI returns. A missing boss or animation ends the coroutine early.
    /// </summary>
    private IEnumerator WorldBossAppearAniCo(float time)
    {
        // The callback restarts boss cooldowns and monster AI, unlocks hero movement, fades the
        // main panel in and resets the joystick handler with HandleRelease.
        _BossUiConnector.SmStartBattle(()=>{
            MonMgr.PTR.WorldBossCoolTimeAllStart();
			MonMgr.PTR.SwitchAllAi(true);
			Hero hero = TeamMgr.PTR.GetActiveHero();
			if (hero)
			{
				hero.SetMoveLock(false);
			}
			_BossUiConnector.SwitchFadeMainPanel(true, 0.5f);
			_BossUiConnector._MainPanel._joystickHandler.HandleRelease();
        });
        yield return new WaitForSeconds(time);
        float appearTime = 0f;
        while (true)
        {
            yield return null;
            if (Worldboss == null)
            {
                yield break;
            }
            Worldboss.transform.position = Vector3.zero;
            Worldboss.gameObject.SetActive(true);
            if (Worldboss.gameObject.activeInHierarchy == false)
            {
                continue;
            }
            Worldboss.SmHeroState(StateType.APPEAR);
            Animation ani = Worldboss.GetAni();
            if (ani == null)
            {
                yield break;
            }
            appearTime = ani.clip.length;
           break;
        }
        yield return new WaitForSeconds(appearTime);
        TeamMgr.PTR.SwitchMercenaryAi(true);
    }
    /// <summary>
    /// After f1 seconds, takes an effect from the pool. With a transform, it attaches when b is set
    /// and otherwise copies position and forward; without one, it uses this object's transform.
    /// Effects carrying any of the three self-return components start their countdown. Sound a
    /// plays at volume f2 on the effect or, if there is none, on this object.
    /// </summary>
    protected IEnumerator BossStateEffectCoroutine(B1F3G1T1A1 p)
    {
        yield return new WaitForSeconds(p.f1);
        GameObject goEffect = EffectPool.Inst.Get(p.g);
        if (goEffect)
        {
            if (p.t)
            {
                if (p.b)
                {
                    Utils.Attach(goEffect.transform, p.t);
                }
                else
                {
                    Utils.CopyPosForward(goEffect.transform, p.t);
                }
            }
            else
            {
                Utils.CopyPosForward(goEffect.transform, transform);
            }
            bool bReturn = false;
            if (goEffect.GetComponent<SelfReturnAtEffectFinished>())
            {
                bReturn = true;
            }

            if (goEffect.GetComponent<SelfReturnAtShuriken>())
            {
                bReturn = true;
            }

            if (goEffect.GetComponent<SelfReturnAtTime>())
            {
                bReturn = true;
            }

            if (bReturn)
            {
                goEffect.SendMessage("SmStartCountTime");
            }
        }
        if (p.a)
        {
            if (goEffect)
            {
                SoundMgr.PTR.Play(goEffect, SoundType.EFFECT, p.a, false, p.f2);
            }
            else
            {
                SoundMgr.PTR.Play(goMine, SoundType.EFFECT, p.a, false, p.f2);
            }
        }
    }

    /// <summary>
    /// Prewarms effect pools from every skill of the team and the monsters, so it must run after
    /// _CreateTeam and _ReadStageInfo have created them.
    /// </summary>
    private void effectListPoolCreate()
    {
        // 팀 체크
        TeamEffectList();
        MonEffectList();
    }

    /// <summary>
    /// Hero and transformer skills skip the meteor pool, while mercenary skills also fill it. Null
    /// mercenary entries are skipped; the hero and transformer must exist.
    /// </summary>
    private void TeamEffectList()
    {
        // 히어로 
        Hero hero;
        List<SkillInfo> _skillList;
        int iCount;

        hero = TeamMgr.PTR.GetHero();
        _skillList = hero._mbSkillInfoTarget.GetSkillList();
        iCount = _skillList.Count;
        for (int i = 0; i < iCount; ++i)
        {
            SkillInfo sInfo = _skillList[i];
            EffectPool.hitEffectPool(sInfo);
            EffectPool.ProjectileEffectPool(sInfo);
            EffectPool.AttackScopeEffectPool(sInfo);
            EffectPool.StunEffectPool(sInfo);
            EffectPool.EffectSoundPool(sInfo);
        }

        // 트랜스포머
        hero = TeamMgr.PTR.GetTransformer();
        _skillList = hero._mbSkillInfoTarget.GetSkillList();
        iCount = _skillList.Count;
        for (int i = 0; i < iCount; ++i)
        {
            SkillInfo sInfo = _skillList[i];
            EffectPool.hitEffectPool(sInfo);
            EffectPool.ProjectileEffectPool(sInfo);
            EffectPool.AttackScopeEffectPool(sInfo);
            EffectPool.StunEffectPool(sInfo);
            EffectPool.EffectSoundPool(sInfo);
        }

        // 용병
        List<Mercenary> _mercList = TeamMgr.PTR.GetMercenaryList();
        for (int j = 0; j < _mercList.Count; ++j)
        {
            Mercenary mceanery = _mercList[j];
            if (mceanery == null) continue;
            _skillList = mceanery._mbSkillInfoTarget.GetSkillList();
            iCount = _skillList.Count;
            for (int i = 0; i < iCount; ++i)
            {
                SkillInfo sInfo = _skillList[i];
                EffectPool.hitEffectPool(sInfo);
                EffectPool.ProjectileEffectPool(sInfo);
                EffectPool.AttackScopeEffectPool(sInfo);
                EffectPool.MeteorEffectPool(sInfo);
                EffectPool.StunEffectPool(sInfo);
                EffectPool.EffectSoundPool(sInfo);
            }
        }
    }
    /// <summary>
    /// Walks every enemy MonMgr created for the stage and fills all six pools, meteor included,
    /// from each skill.
    /// </summary>
    private void MonEffectList()
    {
        // 몬스터
        List<Enemy> _monList = MonMgr.PTR._lsAllEnemy;

        int count = _monList.Count;
        for (int j = 0; j < count; ++j)
        {
            Enemy mceanery = _monList[j];
            List<SkillInfo> list = mceanery._mbSkillInfoTarget.GetSkillList();
            for (int i = 0; i < list.Count; ++i)
            {
                SkillInfo sInfo = list[i];
                EffectPool.hitEffectPool(sInfo);
                EffectPool.ProjectileEffectPool(sInfo);
                EffectPool.AttackScopeEffectPool(sInfo);
                EffectPool.MeteorEffectPool(sInfo);
                EffectPool.StunEffectPool(sInfo);
                EffectPool.EffectSoundPool(sInfo);
            }
        }
    }
}
