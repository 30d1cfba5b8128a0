/*
 * Keeps the registry of one stage's monsters and answers range and target queries over it. Init
 * and the Create/Summons methods instantiate each prefab through _LoadMon under a per-step root,
 * add an Enemy, and file it in _lsAllMon, _lsAllEnemy and the step lists of _dicMons, while
 * SummonMon keeps _lsSummonedEnemy in step with what is switched on. In STAGE mode the Enemy
 * queries read only that summoned list. Respawn rules switch hidden monsters on through staggered
 * coroutines that can open the boss camera, and Remove is the death path that fires pending rules
 * and notifies the manager object passed to Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Reached as a scene-wide instance through PTR; every coroutine below is started on this
/// component, so they stop if its GameObject is disabled or destroyed.
/// </summary>
public class MonMgr : CCoroutine
{
    /// <summary>
    /// Holds every monster GameObject created here in creation order, hidden ones included. Within
    /// this class entries leave only through RemoveForInfinity, so destroyed objects stay listed
    /// and each loop over it guards with a null or bool check.
    /// </summary>
    public List<GameObject> _lsAllMon = new List<GameObject>();
    /// <summary>
    /// Set by _CreateMon when a name contains "boss" or the table grade is 2; with several such
    /// monsters the last one created wins.
    /// </summary>
    public GameObject _gBoss = null;           // 보스몹의 참조를... Camera ani의 처리를 위한...
    /// <summary>
    /// Raised by _SwitchMons just before MonRespawnCoroutine starts and lowered when that coroutine
    /// has walked its whole list, so outside code can wait for a staggered respawn to finish.
    /// </summary>
    public bool m_bSummoningMon = false; // MonRespawnCoroutine 기다려

    /// <summary>
    /// Receives the SmStepClearTypeRemove, SmStepClearTypeMonAllKill and SmAppearBoss messages;
    /// either Init overload must run before Remove or LastBossAppearCo, which send to it without a
    /// null check.
    /// </summary>
    GameObject _gMgr = null;
    /// <summary>
    /// Running counter handed out as EnemyIndex with post-increment by _CreateMon and
    /// SummonsCreateMon; CreateRandomMon and TransformMon read _iMonIdxTemp + 1 without advancing
    /// it.
    /// </summary>
    int _iMonIdxTemp = 0;

    // 존재하는 몹리스트들
    protected Dictionary<int, List<GameObject>> _dicMons = new Dictionary<int, List<GameObject>>();
    /// <summary>
    /// Hands out the live dictionary rather than a copy, so a caller that edits these lists changes
    /// what every step query here sees.
    /// </summary>
    public Dictionary<int, List<GameObject>> StepMon
    {
        get { return _dicMons; }
    }

    // 각 step별로 참조하는 몹 오브젝트
    protected Dictionary<int, GameObject> _dicSteps = new Dictionary<int, GameObject>();

    // 소환된 모든 몬스터의 참조
    public List<Enemy> _lsAllEnemy = new List<Enemy>();
    public class SummonedEnemy
    {
        public int m_iIndex;
        public Enemy m_Enemy;
    }
    /// <summary>
    /// Enemies currently switched on. SummonMon(true) appends without looking for an existing entry
    /// and SummonMon(false) removes only the first match, so the list follows show/hide calls
    /// rather than GameObject state.
    /// </summary>
    public List<Enemy> _lsSummonedEnemy = new List<Enemy>();

    // step setting
    public int _iStep = 1;  // 내가 몇 스텝인가를 기억할 변수

    // remove당할 몹들의 참조 (target)
    public List<RespawnRules> _lsTargetRemoves = new List<RespawnRules>();

    // 보스몹 출현 참조값
    public List<RespawnRules> _lsBossMonAppears = new List<RespawnRules>();

    // target이 죽을때 나오는 몬스터
    public List<RespawnRules> _lsTargetAppears = new List<RespawnRules>();

    /// <summary>
    /// 몹들에 대한 인스턴스에 대한 접근성을 가지고 있다.
    /// </summary>
    static MonMgr _Mgr = null;
    /// <summary>
    /// Lazy singleton: reuses a scene object named "MonMgr" or creates one, then reuses or adds the
    /// component. Unity's bool test on a destroyed component is false, so a destroyed cached
    /// instance is looked up again.
    /// </summary>
    public static MonMgr PTR
    {
        get
        {
            if (!_Mgr)
            {
                GameObject gScene = GameObject.Find("MonMgr");
                if (!gScene)
                {
                    gScene = new GameObject("MonMgr");
                }
                _Mgr = gScene.GetComponent<MonMgr>();
                if (!_Mgr)
                {
                    _Mgr = gScene.AddComponent<MonMgr>();
                }
            }
            return _Mgr;
        }
    }

    public List<GameObject> ALLMON
    {
        get { return _lsAllMon; }
    }

    public List<Enemy> ALLEnemy
    {
        get { return _lsAllEnemy; }
    }

    ~MonMgr()
    {
    }

    /// <summary>
    /// The header row csvs[z] carries the row count in its last comma field, and rows z+1 ..
    /// z+count each hold step, prefab, table id, level, x, y, z. For example with z = 3 and a
    /// header ending in ",2", rows 4 and 5 are read and get createids 1 and 2.
    /// </summary>
    public void Init(string[] csvs, int z, int stagelv, GameObject mgr, GameObject gUi)
    {
        _gMgr = mgr;

        // 몬스터의 총 갯수가 csvs[z]에 있다...
        // 그리고 1 입력을 해줘야 한다.
        string[] v = csvs[z].Split(',');
        int iLen = Utils.ToInt32(v[v.Length - 1]);

        for (int i = z + 1; i < z + 1 + iLen; i++)
        {
            string[] words = csvs[i].Split(',');
            int uniqueid = 0;
            // uniqueid is a column cursor advanced by pre-increment, giving columns 0 step, 1
            // prefab, 2 table id, 3 level, 4 x, 5 y, 6 z; every row needs all seven fields or the
            // indexer throws.
            int iStep = (int)Utils.ToInt32(words[uniqueid]);
            string srPrefab = words[++uniqueid];
            int iMonTblId = (int)Utils.ToInt32(words[++uniqueid]);
            // The stage level is added to the row's level, so a row level of 2 with stagelv 5
            // creates a level 7 monster.
            int iLevel = (int)Utils.ToInt32(words[++uniqueid]) + stagelv;
            float fPX = Utils.ToFloat(words[++uniqueid]);
            float fPY = Utils.ToFloat(words[++uniqueid]);
            // The y column is still parsed above, but outside world boss mode every monster is
            // placed at height 0.
            if (PlayMode.bIsWorldboss == false)
            {
                fPY = 0.0f;
            }
            float fPZ = Utils.ToFloat(words[++uniqueid]);

            // When the table has an entry for this id its prefab path replaces the CSV prefab
            // column, which then only matters for ids missing from the table.
            EnemyTbl table = EnemyTblMgr.PTR.Find(iMonTblId);
            if (table != null)
            {
                srPrefab = table.srPrefab;
            }
            // i - z turns the row index into a 1-based creation id that ends up in the object name
            // built by _LoadMon.
            _CreateMon(i - z, iStep, srPrefab, iMonTblId, iLevel, fPX, fPY, fPZ, mgr, gUi);
        }
    }


    /// <summary>
    /// Boss stage용.
    /// </summary>
    public void Init(GameObject mgr)
    {
        // Only the manager reference is stored; no lists are touched, so monsters must then be
        // registered by other methods such as AddMonInStep or SummonsCreateMon.
        _gMgr = mgr;
    }

    /// *csvs[0] = totalCount
    public void Load(string csv)
    {
        // Only the step roots are reset. _LoadMon instantiates and parents but adds no Enemy, so
        // nothing loaded here enters _lsAllMon, _lsAllEnemy, _dicMons or the summoned list.
        _dicSteps.Clear();

        string[] csvs = ResLoadMgr.PTR.LoadText("Csvs/StageMons/", csv);
        // Row 0 is skipped and the row index itself becomes the creation id, so the first monster
        // row gets id 1.
        for (int i = 1; i < csvs.Length; i++)    // not used at [0]
        {
            string[] words = csvs[i].Split(',');
            int iStep = (int)Utils.ToInt32(words[0]);
            string srPrefab = words[1];
            int iMonTblId = (int)Utils.ToInt32(words[2]);
            // Unlike Init, the CSV level is used as is, with no stage level added.
            int iLevel = (int)Utils.ToInt32(words[3]);
            float fPX = Utils.ToFloat(words[4]);
            float fPY = Utils.ToFloat(words[5]);
            // The parsed y value is discarded in every mode here, while Init keeps it for world
            // boss stages.
            fPY = 0.0f;
            float fPZ = Utils.ToFloat(words[6]);

            EnemyTbl table = EnemyTblMgr.PTR.Find(iMonTblId);
            if (table != null)
            {
                srPrefab = table.srPrefab;
            }
            _LoadMon(i, iStep, srPrefab, iMonTblId, iLevel, fPX, fPY, fPZ);
        }
    }

    /// <summary>
    /// 몹리스트들을 가지고 오는 곳이다.
    /// 스킬이 가지고 있는데... 
    /// </summary>
    /// <returns>GameObject를 돌려준다.</returns>
    /// <param name="v3">V3.</param>
    /// <param name="f">F.</param>
    public void Mons(ref List<GameObject> ls, Vector3 v3, float f)
    {
        // A null list or zero radius returns with ls untouched, not cleared. A negative radius
        // behaves like its absolute value because only f * f is compared.
        if (ls == null) return;
        if (f == 0.0f) return;

        ls.Clear();

        // Every monster ever created is scanned, whatever its step; outside world boss mode hidden
        // monsters pass too, since no active check is made on them.
        for (int i = 0; i < _lsAllMon.Count; i++)
        {
            GameObject gMon = _lsAllMon[i];
            if (!gMon) continue;
            if (PlayMode.bIsWorldboss)
            {
                // In world boss mode distance is taken from the ExtraPosition/Position_Center
                // child; monsters without that child, or with it switched off, are skipped.
                Transform gCenterPosition = gMon.transform.FindChild("ExtraPosition/Position_Center");
                if (!gCenterPosition) continue;
                if (!gCenterPosition.gameObject.activeSelf) continue;
                float fDistAnother = (gCenterPosition.position - v3).sqrMagnitude;
                if (fDistAnother > (f * f)) continue;
            }
            else
            {
                // Squared distances avoid a square root and the test is inclusive: with f = 5 the
                // limit is 25, and a monster offset (3, 4, 0) from v3 has sqrMagnitude 25, so it
                // is kept.
                float fDist = (gMon.transform.position - v3).sqrMagnitude;
                if (fDist > (f * f)) continue;
            }

            ls.Add(gMon);
        }
    }

    // MONSTER LIST transform
    public void Mons(ref List<Transform> ls, Vector3 v3, float f)
    {
        if (ls == null) return;
        if (f == 0.0f) return;

        ls.Clear();

        for (int i = 0; i < _lsAllMon.Count; i++)
        {
            GameObject gMon = _lsAllMon[i];
            if (!gMon) continue;

            if (PlayMode.bIsWorldboss)
            {
                Transform gCenterPosition = gMon.transform.FindChild("ExtraPosition/Position_Center");
                if (!gCenterPosition) continue;
                // This overload tests activeInHierarchy on the centre child while the GameObject
                // overload tests activeSelf, so a centre under a disabled parent is rejected here
                // but accepted there.
                if (!gCenterPosition.gameObject.activeInHierarchy) continue;
                float fDistAnother = (gCenterPosition.position - v3).sqrMagnitude;
                if (fDistAnother > (f * f)) continue;
            }
            else if ((gMon.transform.position - v3).sqrMagnitude > (f * f)) continue;

            ls.Add(gMon.transform);
        }
    }

    /// <summary>
    /// Collects live, active enemies within f of target that are in IDLE or WALK state; target must
    /// not be null because its position is read for every candidate that passes the state checks.
    /// </summary>
    public void GetEnemys(ref List<Enemy> ls, float f, Transform target)
    {
        if (ls == null) return;
        if (f == 0.0f) return;

        ls.Clear();

        List<Enemy> lsEnemys = null;
        // STAGE mode reads only switched-on enemies; other modes read every registered enemy and
        // rely on the activeInHierarchy test to drop hidden ones.
        if (PlayMode.eGameMode == GameMode.STAGE)
        {
            lsEnemys = _lsSummonedEnemy;
        }
        else
        {
            lsEnemys = _lsAllEnemy;
        }

        for (int i = 0; i < lsEnemys.Count; i++)
        {
            Enemy enemy = lsEnemys[i];
            if (enemy == null) continue;
            if (enemy.goMine.activeInHierarchy == false) continue;
            if (enemy._eState == StateType.DEATH) continue;
            if (enemy._eState != StateType.IDLE
                && enemy._eState != StateType.WALK) continue;
            if ((enemy.transform.position - target.position).sqrMagnitude > (f * f)) continue;
            ls.Add(enemy);
        }
    }

    /// <summary>
    /// Takes no range and has no null guard on ls; it returns every active enemy of the chosen list
    /// that is not in DEATH state.
    /// </summary>
    public void GetEnemys(ref List<Enemy> ls)
    {
        ls.Clear();

        List<Enemy> lsEnemys = null;
        if (PlayMode.eGameMode == GameMode.STAGE)
        {
            lsEnemys = _lsSummonedEnemy;
        }
        else
        {
            lsEnemys = _lsAllEnemy;
        }

        for (int i = 0; i < lsEnemys.Count; i++)
        {
            Enemy enemy = lsEnemys[i];
            if (enemy == null) continue;
            if (enemy.goMine.activeInHierarchy == false) continue;
            if (enemy._eState == StateType.DEATH) continue;
            ls.Add(enemy);
        }
    }

    // Enemy 추가.
    public void EnemysHp(ref Transform target, Vector3 v3, SpeInfo speinfo, float f, AttackTarget serchType = AttackTarget.ATTACK_NONE)
    {
        // target is both input and output: it is never reset, so if no enemy passes the filters
        // the caller's value comes back unchanged. minHp holds the hp of the enemy most recently
        // written to target.
        if (0f == f) return;

        int minHp = 0;

        List<Enemy> lsEnemys = null;
        if (PlayMode.eGameMode == GameMode.STAGE)
        {
            lsEnemys = _lsSummonedEnemy;
        }
        else
        {
            lsEnemys = _lsAllEnemy;
        }

        for (int i = 0; i < lsEnemys.Count; i++)
        {
            Enemy gEnemy = lsEnemys[i];
            if (gEnemy == null) continue;
            if (gEnemy.goMine.activeInHierarchy == false) continue;
            // With more than one enemy and an "MCE" effect, the enemy sharing the effect owner's
            // name is skipped; speinfo is dereferenced here without a null check.
            if (lsEnemys.Count > 1)
            {
                if (speinfo.tOwner != null)
                {
                    if (speinfo.strSpeTypeName == "MCE")
                    {
                        if (gEnemy.name == speinfo.tOwner.name) continue;
                    }
                }
            }
            if (gEnemy._eState == StateType.DEATH) continue;
            if ((gEnemy.transform.position - v3).sqrMagnitude > (f * f)) continue;
            // Once target is set, the switch compares each candidate with minHp and skips it,
            // otherwise the candidate replaces target. For ATTACK_HPMAX with target passed in null
            // and hps 30, 50, 40: 30 is taken, 50 replaces it, 40 is skipped, giving 50. Any other
            // search type lets the last passing enemy win.
            if (target)
            {
                switch (serchType)
                {
                    case AttackTarget.ATTACK_HPMIN:
                        if (minHp < gEnemy.pStats.getHp()) continue;
                        break;
                    case AttackTarget.ATTACK_HPMAX:
                        if (minHp > gEnemy.pStats.getHp()) continue;
                        break;
                }
            }
            target = gEnemy.transform;
            minHp = gEnemy.pStats.getHp();
        }
    }
    /// <summary>
    /// Same selection shape as EnemysHp, but ranked by distance to v3; unlike EnemysHp, a null
    /// speinfo is allowed here.
    /// </summary>
    public void EnemysDist(ref Transform target, Vector3 v3, SpeInfo speinfo, float f, AttackTarget serchType = AttackTarget.ATTACK_NONE)
    {
        if (0f == f) return;

        List<Enemy> lsEnemys = null;
        if (PlayMode.eGameMode == GameMode.STAGE)
        {
            lsEnemys = _lsSummonedEnemy;
        }
        else
        {
            lsEnemys = _lsAllEnemy;
        }

        for (int i = 0; i < lsEnemys.Count; i++)
        {
            Enemy gEnemy = lsEnemys[i];
            if (gEnemy == null) continue;
            if (gEnemy.goMine.activeInHierarchy == false) continue;
            if (gEnemy._eState == StateType.DEATH) continue;
            // Enemies whose table grade is 4 are never chosen by this search.
            if (gEnemy._pTbl.iinfo_grade == 4) continue;
            if (lsEnemys.Count > 1 && speinfo != null)
            {
                if (speinfo.tOwner != null)
                {
                    if (speinfo.strSpeTypeName == "MCE")
                    {
                        if (gEnemy.name == speinfo.tOwner.name) continue;
                    }
                }
            }
            if (gEnemy._eState == StateType.DEATH) continue;
            // The caller's own world boss is measured from its Position_Center child, like the
            // world boss branches of Mons, while every other enemy uses its root position.
            if (gEnemy.IsMyWorldBoss())
            {
                Transform gCenterPosition = gEnemy.transform.FindChild("ExtraPosition/Position_Center");
                if (!gCenterPosition) continue;
                if (!gCenterPosition.gameObject.activeSelf) continue;
                float fDistAnother = (gCenterPosition.position - v3).sqrMagnitude;
                if (fDistAnother > (f * f)) continue;
            }
            else if ((gEnemy.transform.position - v3).sqrMagnitude > (f * f)) continue;

            // The comparison uses root positions for both sides. With ATTACK_NEAR, a current
            // target at squared distance 9 and a candidate at 4 gives 9 < 4 false, so the
            // candidate replaces it; ATTACK_DISTANT keeps whichever is farther, and other types
            // keep the last one checked.
            if (target)
            {
                float targetDist = (target.position - v3).sqrMagnitude;
                float searchDist = (gEnemy.transform.position - v3).sqrMagnitude;

                switch (serchType)
                {
                    case AttackTarget.ATTACK_NEAR:
                        if (targetDist < searchDist) continue;
                        break;
                    case AttackTarget.ATTACK_DISTANT:
                        if (targetDist > searchDist) continue;
                        break;
                }
            }

            target = gEnemy.transform;
        }
    }

    /// <summary>
    /// Picks an enemy within f of v3 whose own _tTarget has the same name as targetOBJ; targetOBJ
    /// must not be null, and speinfo must not be null when the list holds more than one enemy.
    /// </summary>
    public void EnemysTarget(ref Transform target, Vector3 v3, GameObject targetOBJ, SpeInfo speinfo, float f, AttackTarget serchType = AttackTarget.ATTACK_NONE)
    {
        if (f == 0.0f)
            return;

        List<Enemy> lsEnemys = null;
        if (PlayMode.eGameMode == GameMode.STAGE)
        {
            lsEnemys = _lsSummonedEnemy;
        }
        else
        {
            lsEnemys = _lsAllEnemy;
        }

        for (int i = 0; i < lsEnemys.Count; i++)
        {
            Enemy gEnemy = lsEnemys[i];
            if (gEnemy == null)
                continue;
            if (gEnemy.gameObject.activeInHierarchy == false)
                continue;
            if (lsEnemys.Count > 1)
            {
                if (speinfo.tOwner != null)
                {
                    if (speinfo.strSpeTypeName == "MCE")
                    {
                        if (gEnemy.name == speinfo.tOwner.name) continue;
                    }
                }
            }
            if (gEnemy._eState == StateType.DEATH)
                continue;
            if ((gEnemy.transform.position - v3).sqrMagnitude > (f * f))
                continue;
            if (gEnemy._tTarget == null)
                continue;
            if (!gEnemy._tTarget.name.Equals(targetOBJ.name))
                continue;
            // Once a target is held, each further match replaces it only when Utils.Random(2)
            // returns something other than 0, so the result varies between calls when several
            // enemies qualify.
            if (target)
            {
                int r = Utils.Random(2);
                if (r == 0) continue;
            }

            target = gEnemy.transform;
        }
    }

    /// <summary>
    /// Returns the first active, living enemy of the given type in list order and stops there;
    /// target keeps the caller's value when none matches.
    /// </summary>
    public void EnemyTypeTarget(ref Transform target, MonType type)
    {
        List<Enemy> lsEnemys = null;
        if (PlayMode.eGameMode == GameMode.STAGE)
        {
            lsEnemys = _lsSummonedEnemy;
        }
        else
        {
            lsEnemys = _lsAllEnemy;
        }

        for (int i = 0; i < lsEnemys.Count; i++)
        {
            Enemy gEnemy = lsEnemys[i];
            if (gEnemy == null) continue;
            if (gEnemy.gameObject.activeSelf == false) continue;
            if (gEnemy._eState == StateType.DEATH) continue;
            if (gEnemy._eMonType != type) continue;
            target = gEnemy.transform;
            break;
        }
    }

    /// <summary>
    /// v3에서 몹이 있는가의 여부를 체크한다.
    /// </summary>
    /// <returns>0보다 큰 경우에는 몹이 있는 경우이고, 0인 경우에는 몹이 없는 경우다.</returns>
    /// <param name="v3">체크할 위치</param>
    /// <param name="range">체크할 거리</param>
    public int Mons(Vector3 v3, float range)
    {
        // Only the current step's list is counted, and a zero range is allowed here, unlike the
        // Mons overloads above that return on zero.
        if (0.0f > range) return 0;

        List<GameObject> ls = null;
        if (!_dicMons.TryGetValue(_iStep, out ls))
        {
            return 0;
        }

        return Utils.NearCount(v3, range, ref ls);
    }

    /// <summary>
    /// v3에서 몹들만 골라서 가지고 오는 곳이다.
    /// </summary>
    /// <returns> 몹들을 돌려준다.</returns>
    /// <param name="v3">체크할 위치</param>
    /// <param name="range">체크할 거리</param>
    public void MonsList(ref List<GameObject> list, Vector3 v3, float range)
    {
        // A negative range returns before the clear, leaving the caller's list as it was;
        // otherwise the list is cleared even when the current step has no monsters.
        if (0.0f > range) return;

        list.Clear();

        List<GameObject> ls = null;
        if (!_dicMons.TryGetValue(_iStep, out ls))
        {
            return;
        }

        int count = ls.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject mon = ls[i];
            if (mon == null) continue;

            // Uses the true distance with an inclusive test and no active check, so hidden
            // monsters of the current step are returned as well.
            float fdist = Vector3.Distance(v3, mon.transform.position);
            if (fdist > range) continue;

            list.Add(mon);
        }
    }

    /// <summary>
    /// Results are appended without clearing, and _lsAllEnemy is scanned in every game mode. fDist
    /// stores the squared distance: with range 3, an enemy 2 units away is kept with fDist 4.
    /// </summary>
    public void EnemyDistList(ref List<TargetInfo> list, Vector3 v3, float range)
    {
        if (0.0f > range) return;

        for (int i = 0; i < _lsAllEnemy.Count; i++)
        {
            Enemy enemy = _lsAllEnemy[i];
            if (enemy == null) continue;
            if (enemy.gameObject.activeInHierarchy == false) continue;
            if (enemy._eState == StateType.DEATH) continue;

            float fdist = (v3 - enemy.transform.position).sqrMagnitude;
            if (range * range < fdist) continue;

            TargetInfo info = new TargetInfo();
            info.Init();
            info.pActor = enemy;
            info.fDist = fdist;

            list.Add(info);
        }
    }

    /// <summary>
    /// ls에서 name인 것 1개만 골라서 가지고 오는 곳이다..
    /// </summary>
    /// <returns>name인 GameObject를 돌려준다.</returns>
    public GameObject Find(int step, string name)
    {
        // Matches the full name ignoring case, returning the first hit in the step's list; name
        // must not be null.
        List<GameObject> ls = null;
        if (!_dicMons.TryGetValue(step, out ls))
        {
            return null;
        }

        int count = ls.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject mon = ls[i];
            if (name.ToLower() == mon.name.ToLower()) return mon;
        }

        return null;
    }

    public void StepRemoveTime(int step)
    {
        List<GameObject> ls = null;
        _dicMons.TryGetValue(step, out ls);
        if (ls == null) return;

        int count = ls.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject gMon = ls[0];
            if (gMon == null) break;

            // Hidden monsters are switched on and registered as summoned before RemoveTimeDeath is
            // called on them.
            if (!gMon.activeSelf)
            {
                gMon.SetActive(true);
                SummonMon(gMon, true);
            }
            Enemy enemy = MonMgr.PTR.GetEnemy(gMon.transform);
            enemy.RemoveTimeDeath();
        }
    }

    /// <summary>
    /// v3에서 mon 1개 중 가장 가까이 있는 놈을 가지고 오는 곳이다.
    /// </summary>
    /// <returns>몹을 돌려준다.</returns>
    /// <param name="v3">체크할 위치</param>
    /// <param name="range">체크할 거리</param>
    public Transform FindNearestMon(Vector3 v3, float range)
    {
        // Only the current step's list is searched, and the choice of nearest is left to
        // Utils.Nearest.
        if (0.0f > range) return null;

        List<GameObject> ls = null;
        if (!_dicMons.TryGetValue(_iStep, out ls))
        {
            return null;
        }

        GameObject gMon = Utils.Nearest(v3, range, ref ls);
        if (gMon)
        {
            return gMon.transform;
        }

        return null;
    }

    public Transform FindNearestMon(Vector3 v3, float range, GameMode mode)
    {
        if (0.0f > range) return null;

        List<GameObject> ls = null;
        if (!_dicMons.TryGetValue(_iStep, out ls))
        {
            return null;
        }

        // In world boss mode the first monster in list order whose active centre child lies within
        // range is returned, not the nearest one.
        if (mode == GameMode.WORLDBOSS)
        {
            Transform trTarget = null;
            for (int i = 0; i < ls.Count; i++)
            {
                Transform gCenterPosition = ls[i].transform.FindChild("ExtraPosition/Position_Center");
                if (!gCenterPosition) continue;
                if (!gCenterPosition.gameObject.activeInHierarchy) continue;
                float fDistAnother = (gCenterPosition.position - v3).sqrMagnitude;
                if (fDistAnother > (range * range)) continue;

                trTarget = ls[i].transform;
                break;
            }
            return trTarget;
        }
        else
        {
            GameObject gMon = Utils.Nearest(v3, range, ref ls);
            if (gMon)
            {
                return gMon.transform;
            }
        }

        return null;
    }


    // 필드 internal 서치 
    public void FindMonWidhinRange(Vector3 basePos, int range, ref List<GameObject> targets)
    {
        // The list is cleared first. In world boss mode basePos and range are ignored and every
        // monster with a Position_Center child is returned, active or not.
        targets.Clear();

        if (PlayMode.bIsWorldboss)
        {
            for (int i = 0; i < _lsAllMon.Count; i++)
            {
                if (!_lsAllMon[i]) continue;
                Transform gCenterPosition = _lsAllMon[i].transform.FindChild("ExtraPosition/Position_Center");
                if (!gCenterPosition) continue;

                targets.Add(_lsAllMon[i]);
            }
        }
        else
        {
            float fDist = 0;
            Vector3 v3Target;
            for (int i = 0; i < _lsAllMon.Count; i++)
            {
                if (!_lsAllMon[i]) continue;
                v3Target = _lsAllMon[i].transform.position;
                fDist = (basePos - v3Target).sqrMagnitude;
                // Elsewhere the test is strict on the squared distance, so with range 3 a monster
                // exactly 3 units away is excluded, unlike the inclusive Mons overloads.
                if (fDist < (range * range))
                {
                    targets.Add(_lsAllMon[i]);
                }
            }
        }
    }


    /// <summary>
    /// Mon을 Remove한다.
    /// </summary>
    /// <returns><c>true</c>, if for infinity was removed, <c>false</c> otherwise.</returns>
    /// <param name="enemy">Enemy.</param>
    public bool RemoveForInfinity(Enemy enemy)
    {
        // Removal runs in order: _lsAllEnemy, then _lsAllMon, then the step 1 list. An early false
        // return leaves the earlier removals in place, and the step 1 key must exist because the
        // indexer throws KeyNotFoundException otherwise.
        if (enemy == null) return false;
        bool bResult = false;
        for (int i = 0; i < _lsAllEnemy.Count; i++)
        {
            if (enemy == _lsAllEnemy[i])
            {
                _lsAllEnemy.Remove(enemy);
                bResult = true;
            }
        }
        if (!bResult) return false;

        bResult = false;
        for (int i = 0; i < _lsAllMon.Count; i++)
        {
            if (enemy.goMine == _lsAllMon[i])
            {
                _lsAllMon.Remove(enemy.goMine);
                bResult = true;
            }
        }
        if (!bResult) return false;

        List<GameObject> lsMonster = _dicMons[1];
        if (lsMonster == null) return false;

        bResult = false;
        for (int i = 0; i < lsMonster.Count; i++)
        {
            if (enemy.goMine == lsMonster[i])
            {
                lsMonster.Remove(enemy.goMine);
                bResult = true;
            }
        }


        // The infinity stage is told about the removal whenever the first two removals succeeded,
        // even if the monster was not in the step 1 list; the return value reports only that last
        // list.
        InfinityStageMgr.PTR.StageClear(enemy, false);
        return bResult;
    }


    /// <summary>
    /// gGame 인 존제는 remove한다.
    /// </summary>
    /// <param name="g">G.</param>
    public void Remove(GameObject g)
    {
        // Death path, run in order: pending TARGETREMOVE, BOSSMONAPPEAR and TARGETDIEAPPEAR rules
        // are checked against g, then its Enemy is zeroed and taken off the current step, and the
        // manager is told. At most one TARGETREMOVE rule fires per call.
        for (int i = 0; i < _lsTargetRemoves.Count; i++)
        {
            RespawnRules r = _lsTargetRemoves[i];
            if (r.gObj && (g == r.gObj))
            {
                _SwitchMons(r.lsMons, true);
                _lsTargetRemoves.Remove(r);
                // Breaking right after Remove keeps the loop from indexing the list it just
                // shortened.
                break;
            }
        }

        for (int i = 0; i < _lsBossMonAppears.Count; i++)
        {
            RespawnRules r = _lsBossMonAppears[i];
            // g is removed from each boss rule's watch list, and the first rule left empty starts
            // the boss appearance; at most one boss rule fires per call.
            for (int j = 0; j < r.lsMons.Count; j++)
            {
                GameObject mon = r.lsMons[j];
                if (g == mon)
                {
                    r.lsMons.Remove(mon);
                    break;
                }
            }

            if (r.lsMons.Count == 0)
            {
                // The boss waits 1 second by default; if the active hero is attacking, it waits
                // for the rest of the hero's animation clip plus 0.5 seconds. For example a 2.0 s
                // clip at time 1.2 gives a wait of 1.3 s.
                float fDieWaitTime = 1f;

                Hero hero = TeamMgr.PTR.GetActiveHero();
                if (hero != null)
                {
                    if (hero._eState == StateType.ATTACK)
                    {
                        Animation ani = hero.GetAni();
                        if (ani != null)
                        {
                            float length = ani.clip.length;
                            float time = ani[ani.clip.name].time;
                            fDieWaitTime = length - time + 0.5f;
                        }
                    }
                }

                _lsBossMonAppears.Remove(r);

                StartCoroutine(LastBossAppearCo(fDieWaitTime, r));
                break;
            }
        }

        float nPadding = 0;
        for (int i = 0; i < _lsTargetAppears.Count; i++)
        {
            RespawnRules r = _lsTargetAppears[i];
            if (r.gObj && (g == r.gObj))
            {
                // The spawned monsters start on the dead target's position and alternate around
                // it: index 0 stays put, 1 goes +3 on x, 2 goes -3, 3 goes +5, 4 goes -5, because
                // each odd index stores its offset in nPadding for the even index after it.
                int iLen = r.lsMons.Count;

                for (int iMon = 0; iMon < iLen; iMon++)
                {
                    GameObject gMon = r.lsMons[iMon];
                    if (!gMon) continue;

                    gMon.transform.position = r.gObj.transform.position;
                    if (iMon != 0)
                    {
                        Vector3 v3Pos = gMon.transform.position;
                        if (iMon % 2 == 0)
                        {
                            v3Pos.x -= nPadding;
                        }
                        else
                        {
                            v3Pos.x += iMon + 2;
                            nPadding = iMon + 2;
                        }
                        gMon.transform.position = v3Pos;
                    }

                    _SwitchMon(gMon, true);
                    // Sent to every spawned monster, including one _SwitchMon left alone because
                    // it was already active; SendMessage without options logs an error if no
                    // component handles it.
                    gMon.SendMessage("sendMgrUnbeatable", 1f);
                }

                _lsTargetAppears.Remove(r);
                break;
            }
        }


        // If no Enemy matches g's name, the method returns here, so g stays in the step list and
        // the manager receives no message, though any rules above have already fired.
        Enemy enemy = GetEnemy(g.transform);
        if (enemy == null) return;
        enemy._pInfo.pStats.iHp = 0;
        enemy.respawnTargetHpCheck();
        enemy.SetTargetMarking(false);


        List<GameObject> ls = null;
        _dicMons.TryGetValue(_iStep, out ls);

        // 몹들이 존재하지 않는다.
        if (ls != null)
        {
            // 몬스터 하나 죽였다.
            ls.Remove(g);
        }

        SummonMon(g, false);
        _gMgr.SendMessage("SmStepClearTypeRemove", g, SendMessageOptions.DontRequireReceiver);

        // 모두 잡았는가?를 확인하여라..
        if (ls == null || ls.Count == 0)
        {
            _gMgr.SendMessage("SmStepClearTypeMonAllKill", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Returns the first enemy whose name equals target's name or contains it ignoring case, so a
    /// short name matches any longer one and list order decides between them.
    /// </summary>
    public Enemy GetEnemy(Transform target)
    {
        for (int i = 0; i < _lsAllEnemy.Count; i++)
        {
            Enemy enemy = _lsAllEnemy[i];
            if (enemy == null) continue;
            if ((enemy.name != target.name) && (!enemy.name.ToLower().Contains(target.name.ToLower()))) continue;

            return enemy;
        }

        return null;
    }

    /// <summary>
    /// Counts active monsters of the step only during stage play and returns 0 in other modes; in
    /// stage play the step key must exist because the indexer is used without TryGetValue.
    /// </summary>
    public int GetActiveEnemyCount(int p_iStep)
    {
        int activeEnemyCount = 0;

        if (PlayMode.bIsStage)
        {
            for (int i = 0; i < _dicMons[p_iStep].Count; i++)
            {
                if (_dicMons[p_iStep][i].activeSelf)
                    activeEnemyCount++;
            }
        }

        return activeEnemyCount;
    }

    /// <summary>
    /// The ref list is replaced by the dictionary's own list for the current step, not a copy, and
    /// becomes null when the step has none.
    /// </summary>
    public void GetStepEnemy(ref List<GameObject> list)
    {
        if (_dicMons.TryGetValue(_iStep, out list) == false)
        {
            return;
        }
    }

    /// <summary>
    /// Waits p.iHp seconds before switching on the rule's monsters.
    /// </summary>
    public void RespawnTypeTime(RespawnRules p)
    {
        if (p == null) return;
        StartCoroutine(_RespawnTypeTimeCorutn(p));
    }

    /// <summary>
    /// The rule's monsters are switched on in the first frame its gObj is found active.
    /// </summary>
    public void RespawnTypeTargetAppear(RespawnRules p)
    {
        if (p == null) return;
        StartCoroutine(_RespawnTypeTargetAppearCorutn(p));
    }

    /// <summary>
    /// The HP, move, transform and count rules switch their monsters on at once, while
    /// TARGETREMOVE, BOSSMONAPPEAR and TARGETDIEAPPEAR rules are queued until Remove sees the
    /// relevant death. Any other type is ignored.
    /// </summary>
    public void Respawn(RespawnRules p)
    {
        if (p == null) return;

        switch (p.eType)
        {
            case RespawnType.HEROHP:
            case RespawnType.MERCENARYHP:
            case RespawnType.TARGETHP:
                {
                    // Only the HP-based rule types advance the tutorial, and only while the Battle
                    // tutorial group is running.
                    if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Battle)
                        TutorialMgr.PTR.TutorialNextStep();
                    _SwitchMons(p.lsMons, true);
                }
                break;

            case RespawnType.TANSFORMERAPPEAR:
            case RespawnType.HEROMOVE:
            case RespawnType.TARGETMOVE:
                {
                    _SwitchMons(p.lsMons, true);
                }
                break;

            case RespawnType.TARGETREMOVE:
                {
                    _lsTargetRemoves.Add(p);
                }
                break;

            case RespawnType.MONCOUNT:
                {
                    _SwitchMons(p.lsMons, true);
                }
                break;

            case RespawnType.BOSSMONAPPEAR:
                {
                    _lsBossMonAppears.Add(p);
                }
                break;

            case RespawnType.TARGETDIEAPPEAR:
                {
                    _lsTargetAppears.Add(p);
                }
                break;
        }
    }

    /// <summary>
    /// Every step-scoped query here follows this value. Pending TARGETREMOVE rules are dropped,
    /// while queued boss and target-death rules carry over to the new step.
    /// </summary>
    public void SetStep(int i)
    {
        _iStep = i;
        _lsTargetRemoves.Clear();
    }

    public void RemoveMercenary(GameObject mercenary)
    {
        if (!mercenary) return;

        List<GameObject> ls = null;
        if (!_dicMons.TryGetValue(_iStep, out ls))
        {
            return;
        }

        int count = ls.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject mon = ls[i];
            if (!mon.activeSelf) continue;
            // Only active monsters of the current step are told; each must handle
            // SmMercenaryRemoved or Unity logs an error.
            mon.SendMessage("SmMercenaryRemoved", mercenary);
        }
    }

    /// <summary>
    /// True only when mon is in the current step's list and active, so monsters of other steps or
    /// hidden ones return false.
    /// </summary>
    public bool IsMon(GameObject mon)
    {
        if (!mon) return false;

        List<GameObject> ls = null;
        if (!_dicMons.TryGetValue(_iStep, out ls))
        {
            return false;
        }

        int count = ls.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject gObj = ls[i];
            if (!gObj || !gObj.activeSelf) continue;

            if (mon == gObj) return true;
        }

        return false;
    }

    /// <summary>
    /// Creates the step's root object under tfMine the first time the step is seen and reuses it
    /// afterwards; the root is kept even when the prefab then fails to load and null is returned.
    /// </summary>
    GameObject _LoadMon(int createid, int step, string prefab, int tableid, int lv, float px, float py, float pz)
    {
        // Step별로 존재하는 몹들의 목록을 구분하여 만든다.
        GameObject gRoot = null;
        _dicSteps.TryGetValue(step, out gRoot);
        if (!gRoot)
        {
            if (!tfMine)
            {
                _InitTf();
            }
            gRoot = Utils.NewGameObject(step.ToString(), tfMine);
            _dicSteps.Add(step, gRoot);
        }

        GameObject g = ResLoadMgr.PTR.LoadGo(prefab);
        if (!g) return null;

        // Builds names like "Goblin-101-3-2-m" from table id 101, level 3 and creation id 2.
        // GetEnemy and lsBossCheck match on these names, so this suffix format has to stay stable.
        g.name += "-" + tableid  + "-" + lv + "-" + createid + "-m";
        g.transform.parent = gRoot.transform;
        g.transform.position = new Vector3(px, py, pz);

        return g;
    }

    void _CreateMon(int createid, int step, string prefab, int montblid, int lv, float px, float py, float pz, GameObject mgr, GameObject gui)
    {
        GameObject g = _LoadMon(createid, step, prefab, montblid, lv, px, py, pz);
        if (!g) return;

        // SetMonsterInfo must run before the boss test below, which reads the table it sets up.
        Enemy e = g.AddComponent<Enemy>();
        e.SetMonsterInfo(montblid, lv, g.transform.position);

        if (g.name.ToLower().Contains("boss") || e._pTbl.iinfo_grade == 2)
        {
            _gBoss = g;
        }

        Transform temp = g.transform.FindChild("GeneralPosition/Point_Appearance");
        if (temp)
        {
            e.SetBossAppearanceInfo(temp);
        }
        else
        {
            e.SetBossAppearanceInfo(null);
        }

        // Outside world boss mode every monster is turned 180 degrees about y after it is placed.
        if (PlayMode.bIsWorldboss == false)
            g.transform.Rotate(0, 180, 0);

        // 몬스터를 Active 상태로해주고 Summon 시켜준다.
        if (PlayMode.bIsWorldboss)
        {
            g.SetActive(true);
            SummonMon(g, true);
        }
        else
        {
            g.SetActive(false);
            SummonMon(g, false);
        }
        _lsAllMon.Add(g);
        _lsAllEnemy.Add(e);
        e.EnemyIndex = _iMonIdxTemp++;

        // step별 몬스터 목록에 추가한다.
        List<GameObject> ls = null;
        if (!_dicMons.TryGetValue(step, out ls))
        {
            ls = new List<GameObject>();
            ls.Add(g);
            _dicMons.Add(step, ls);
        }
        else
        {
            ls.Add(g);
        }

        // 몬스터가 사망했을 때의 잔상 설정을 한다.
        e.InitMonDmgShaderSetting();

        // A world boss of type BOSS is moved to y = -200, while a stage boss gets the boss marking
        // effect attached instead.
        if (PlayMode.bIsWorldboss)
        {
            if (e._eMonType == MonType.BOSS)
            {
                Vector3 vTemp = Vector3.zero;
                vTemp.y = -200f;
                e.transform.position = vTemp;
            }
        }
        else if (e._eMonType == MonType.BOSS)
        {
            //스테이지 보스 이팩트 박아주신곳
            GameObject goEffect = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Boss");
            Utils.Attach(goEffect.transform, e.transform);
        }
        if (e._pTbl != null)
        {
            // The table's body size is used for all three axes of the scale.
            e.transform.localScale = new Vector3(e._pTbl.fbody_size, e._pTbl.fbody_size, e._pTbl.fbody_size);
            BossAppearName bossAppearName = e.gameObject.GetComponent<BossAppearName>();
            if (bossAppearName != null)
            {
                // A BossAppearName component survives only on grade 2 monsters, which are moved
                // with their children onto the BOSSCHANGE layer.
                if (e._pTbl.iinfo_grade != 2)
                {
                    Utils.RemoveScript(e.gameObject, typeof(BossAppearName), true);
                }
                else
                {
                    e.gameObject.layer = (int)LayerType.BOSSCHANGE;
                    AllChangeLayers(e.transform, LayerType.BOSSCHANGE);
                }
            }
        }

        
        if (e._pTbl.iinfo_grade == 5)
        {
            // Grade 5 monsters get extra summon setup keyed by their creation id.
            e.SummonMonsterSetting(createid); 
        }
    }

    public static void AllChangeLayers(Transform trans, LayerType type)
    {
        // Sets the layer on trans and recurses into each child.
        trans.gameObject.layer = (int)type;

        foreach (Transform child in trans)
        {
            // A child whose name contains "bodycollider" keeps its layer, and so does its whole
            // subtree, because the recursion does not enter it.
            if(child.name.ToLower().Contains("bodycollider"))
            {
                //충돌체 제외
                continue;
            }
            if (child.name.ToLower().Contains("weaponr") && (child.name.Length < 7))
            {
                //웨폰 제외
                continue;
            }
            if (child.name.ToLower().Contains("weaponl") && (child.name.Length < 7))
            {
                //웨폰 제외
                continue;
            }
            AllChangeLayers(child, type);
        }
    }

    void _SwitchMon(GameObject g, bool b)
    {
        // An already active object is left alone, so calling with false only affects objects that
        // are already hidden.
        if (!g || g.activeSelf) return;

        g.SetActive(b);
        SummonMon(g, b);

        //보스 연출 나왔을때에는, 이곳에서 케어 하면 안된다..
        if (PlayMode.bIsStage && StageMgr.PTR.gBossCamera.activeSelf)
        {
            return;
        }

        StartCoroutine(SwichMonCoroutine(g));
    }

    void SummonMon(GameObject g, bool b)
    {
        if (g == null) return;
        // Objects without an Enemy component are ignored, leaving the summoned list unchanged.
        Enemy enemyObj = g.GetComponent<Enemy>();
        if (enemyObj == null) return;
        SummonMon(enemyObj, b);
    }

    void SummonMon(Enemy g, bool b)
    {
        if (g == null) return;

        if (b)
        {
            _lsSummonedEnemy.Add(g);
        }
        else
        {
            for (int i = 0; i < _lsSummonedEnemy.Count; i++)
            {
                if (_lsSummonedEnemy[i] == g)
                {
                    _lsSummonedEnemy.RemoveAt(i);
                    break;
                }
            }
        }
    }

    //! 몹들이 처음 소환 되었을떄 AI_Start 해주는 곳이다.
    IEnumerator SwichMonCoroutine(GameObject obj)
    {
        // After a 1 second wait it checks once per frame: it stops without sending in non-stage
        // play or once the boss appearance flag is set, and sends SmAIStart on the first frame
        // GetGameStart() returns false.
        yield return new WaitForSeconds(1f);

        while (true)
        {
            if (!PlayMode.bIsStage)
                yield break;

            // 보스 등장 연출이 나오고 있을때는 AI_Start를 꺼주어야 한다.
            if (StageMgr.PTR.bBossAppearResult)
                yield break;

            if (!StageMgr.PTR.GetGameStart())
            {
                // With the quick-start option on, AI start also needs MON_AI_ENABLED; without
                // quick start it is sent whenever the object is still alive and active.
                if (DevOptions.IS_QUICKSTART)
                {
                    if (DevOptions.MON_AI_ENABLED)
                    {
                        if (obj != null && obj.activeInHierarchy)
                            obj.SendMessage("SmAIStart");
                    }
                }
                else
                {
                    if (obj != null && obj.activeInHierarchy)
                        obj.SendMessage("SmAIStart");
                }

                yield break;
            }

            yield return null;
        }
    }

    // 2D 등장 연출을 위해 몬스터 껏다가, 딜레이를 두번째 스폰 시킨다. - 보스만
    void _SwitchMons(List<GameObject> ls, bool b)
    {
        // The boss delay counts only in stage play on stage step 3; otherwise it is forced to 0.
        float fBossCheckResult = lsBossCheck(ls);

        if (!PlayMode.bIsStage)
        {
            fBossCheckResult = 0.0f;
        }
        else if (StageMgr.PTR._iStep != 3)
        {
            fBossCheckResult = 0.0f;
        }

        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                {
                    // In STAGE mode a boss list goes through the 0.5 s delayed boss path, while an
                    // ordinary list gets the staggered effect respawn and raises m_bSummoningMon
                    // first.
                    if (fBossCheckResult != 0.0f)
                    {   // boss mon
                        StartCoroutine(BossAppearCo(fBossCheckResult, ls, b));
                    }
                    else
                    {   // target
                        m_bSummoningMon = true;
                        StartCoroutine(MonRespawnCoroutine(ls, b));
                    }
                }
                break;

            default:
                // Every other mode uses the boss path, which with a 0 delay switches the list on
                // and looks for a boss to announce.
                StartCoroutine(BossAppearCo(fBossCheckResult, ls, b));
                break;
        }
    }

    /// <summary>
    /// Returns 0.5, the boss delay in seconds, when any listed monster's name contains the name of
    /// a registered enemy of table grade 2; otherwise it returns 0.
    /// </summary>
    float lsBossCheck(List<GameObject> ls)
    {
        int count = ls.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject mon = ls[i];
            if (!mon) continue;

            for (int j = 0; j < _lsAllEnemy.Count; j++)
            {
                Enemy gCurrEnemy = _lsAllEnemy[j];
                if (gCurrEnemy == null) continue;
                if (!mon.name.ToLower().Contains(gCurrEnemy.name.ToLower())) continue;
                if (gCurrEnemy._pTbl.iinfo_grade == 2)
                {
                    return 0.5f;
                }
            }
        }

        return 0.0f;
    }

    IEnumerator BossAppearCo(float time, List<GameObject> ls, bool b)
    {
        // 기다렸다..보스 이펙트.
        yield return new WaitForSeconds(time);

        bool bresultBoss = false;
        int count = ls.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject gMon = ls[i];
            if (!gMon) continue;
            _SwitchMon(gMon, b);

            for (int j = 0; j < _lsAllEnemy.Count; j++)
            {
                Enemy gCurrEnemy = _lsAllEnemy[j];
                if (!gCurrEnemy) continue;
                if (!gMon.name.ToLower().Contains(gCurrEnemy.name.ToLower())) continue;
                // Besides grade 2, a name containing "dijini" also counts as a boss; the boss
                // camera is triggered once after the whole list is switched on.
                if (gCurrEnemy._pTbl.iinfo_grade == 2 || gMon.name.ToLower().Contains("dijini"))
                {
                    bresultBoss = true;
                }
            }
        }
        if (bresultBoss)
            BossAppearDirect();
    }

    /// <summary>
    /// Waits, then starts the boss camera only if the object still exists; it does not switch the
    /// object on itself.
    /// </summary>
    IEnumerator BossAppearCo(float time, GameObject ls)
    {
        // 기다렸다..보스 이펙트.
        yield return new WaitForSeconds(time);

        GameObject gMon = ls;
        if (gMon)
        {            
            BossAppearDirect();
        }
    }

    /// <summary>
    /// List<GameObject> ls의 몹들의 AI_Start 하기 전 DimSmoke 이펙트 적용 _SwichMon 2 sec 적용 후 몬스터 살아나게 만드는 함수
    /// </summary>
    /// <param name="ls">몬스터 리스트.</param>
    /// <param name="b">몬스터 활성여부.</param>
    IEnumerator MonRespawnCoroutine(List<GameObject> ls, bool b)
    {
        // Each monster gets a pooled regeneration effect and is switched on 0.2 s later, so with
        // five monsters the last appears 1.0 s after the start. Null entries are skipped without
        // waiting.
        int count = ls.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject gMon = ls[i];
            if (!gMon) continue;

            GameObject gShield = EffectPool.Inst.Get("Prefab/Effects/Ch_Common/Monster_Regeneration_FX");
            if (gShield != null)
            {
                gShield.transform.position = gMon.transform.position;
                SelfDestructFx self = gShield.GetComponent<SelfDestructFx>();
                if (!self)
                {
                    self = gShield.AddComponent<SelfDestructFx>();
                }
                // The SelfDestructFx is reused or added, then reset with _fTime 0 and Init before
                // each use.
                self._fTime = 0f;
                self.Init();
            }

            yield return new WaitForSeconds(0.2f);

            _SwitchMon(gMon, b);
        }

        m_bSummoningMon = false;
    }

    IEnumerator _RespawnTypeTimeCorutn(RespawnRules p)
    {
        yield return new WaitForSeconds(p.iHp);
        _SwitchMons(p.lsMons, true);
    }

    IEnumerator _RespawnTypeTargetAppearCorutn(RespawnRules p)
    {
        // A rule without a watched object ends at once, so its monsters never appear.
        if ((p == null) || (!p.gObj)) yield break;

        while (true)
        {
            if (p.gObj.activeSelf)
            {
                _SwitchMons(p.lsMons, true);
                yield break;
            }

            yield return null;
        }
    }

    public void ClearStage()
    {
        SwitchAllAi(false);
    }

    public void SwitchAllAi(bool isPlay)
    {
        for (int i = 0; i < _lsAllMon.Count; i++)
        {
            GameObject gObj = _lsAllMon[i];
            if (gObj == null) continue;
            if (!gObj.activeInHierarchy) continue;

            // b1 carries the on or off flag; b2 is always true in both AI switch methods.
            B2 param = new B2();
            param.b1 = isPlay;
            param.b2 = true;
            gObj.SendMessage("SmSwitchAiOnOff", param);
        }
    }

    public void SwitchTargetAiOnOff(bool isPlay, GameObject target)
    {
        for (int i = 0; i < _lsAllMon.Count; i++)
        {
            GameObject gObj = _lsAllMon[i];
            if (gObj == null) continue;
            if (gObj.activeInHierarchy == false) continue;

            // Only monsters whose name equals target's exactly are switched; target must not be
            // null.
            if (target.name != gObj.name) continue;
            B2 param = new B2();
            param.b1 = isPlay;
            param.b2 = true;
            gObj.SendMessage("SmSwitchAiOnOff", param);
        }
    }

    public void WorldBossCoolTimeAllStart()
    {
        for (int i = 0; i < _lsAllEnemy.Count; i++)
        {
            Enemy enemy = _lsAllEnemy[i];
            if (enemy == null) continue;
            if (enemy.gameObject.activeInHierarchy == false) continue;
            if (enemy._eState == StateType.DEATH) continue;
            // Cooldowns start only for living, active enemies that report IsMyWorldBoss.
            if (!enemy.IsMyWorldBoss()) continue;
            enemy._mbSkillInfoTarget.StartAllCooltime();
        }
    }

    /// <summary>
    /// Registers an Enemy created elsewhere without checking for duplicates and without adding it
    /// to the summoned list, so STAGE-mode queries skip it until something calls SummonMon for it.
    /// </summary>
    public void AddMonInStep(int step, Enemy e)
    {
        if (!_dicMons.ContainsKey(step))
        {
            _dicMons.Add(step, new List<GameObject>());
        }
        _dicMons[step].Add(e.goMine);
        _lsAllEnemy.Add(e);
        _lsAllMon.Add(e.goMine);
        if (e._eMonType == MonType.BOSS)
        {
            e.gameObject.layer = (int)LayerType.BOSSCHANGE;
            AllChangeLayers(e.transform, LayerType.BOSSCHANGE);
            // The boss camera is started through BossAppearCo with no delay once a BOSS-type enemy
            // is registered.
            StartCoroutine(BossAppearCo(0f, e.goMine));
        }
    }

    public void SwitchOffMonsters()
    {
        for (int i = 0; i < _lsAllEnemy.Count; i++)
        {
            if (_lsAllEnemy[i] == null) continue;
            if (_lsAllEnemy[i].gameObject.activeSelf)
            {
                _lsAllEnemy[i].gameObject.SetActive(false);
            }
        }
        // The summoned list is emptied outright, while the step lists and _lsAllMon keep every
        // monster.
        _lsSummonedEnemy.Clear();
    }

    public void SetTargetMarking(Transform tar)
    {
    }

    /// <summary>
    /// 현재 Stage에 출현한 보스몬스터 연출을 보여준다
    /// </summary>
    private void BossAppearDirect()
    {
        // In STAGE mode nothing happens without a boss camera object. Otherwise the first active,
        // living BOSS-type enemy in list order is handed to the manager for the current mode, and
        // modes other than the three listed do nothing.
        if (PlayMode.eGameMode == GameMode.STAGE)
        {
            if (!StageMgr.PTR.gBossCamera)
            {
                return;
            }
        }

        Enemy findEnemy = null;
        for (int i = 0; i < _lsAllEnemy.Count; i++)
        {
            if (_lsAllEnemy[i] == null) continue;
            if (!_lsAllEnemy[i].gameObject.activeSelf) continue;
            if (_lsAllEnemy[i]._eState == StateType.DEATH) continue;
            if (_lsAllEnemy[i]._eMonType == MonType.BOSS)
            {
                findEnemy = _lsAllEnemy[i];
                break;
            }
        }
        if (!findEnemy)
            return;

        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                StageMgr.PTR.BossAppearCamera(findEnemy);
                break;

            case GameMode.WORLDBOSS:
                BossStageMgr.PTR.setWorldboss(findEnemy);
                break;

            case GameMode.INFINITY_D:
                InfinityStageMgr.PTR.BossAppearCamera(findEnemy);
                break;
        }
    }

    public void MonSetActive(bool result, MonType type)
    {
        for (int i = 0; i < _lsAllEnemy.Count; i++)
        {
            Enemy enemy = _lsAllEnemy[i];
            if (enemy == null) continue;
            if (enemy._eState == StateType.DEATH) continue;
            if (enemy._eMonType != type) continue;
            // Every living enemy of the type is set to the requested state and registered or
            // unregistered, whatever state it was already in.
            enemy.gameObject.SetActive(result);
            SummonMon(enemy.goMine, result);
        }
    }

    public void ChangeMon(GameObject delObj, Transform newObj)
    {
        List<GameObject> ls = null;
        _dicMons.TryGetValue(_iStep, out ls);

        if (ls != null)
        {
            // delObj leaves the current step and the summoned list; Destroy takes effect at the
            // end of the frame and leaves a destroyed reference in _lsAllMon that later loops
            // skip.
            ls.Remove(delObj);
        }

        SummonMon(delObj, false);
        Destroy(delObj);

        for (int i = 0; i < _lsAllMon.Count; i++)
        {
            GameObject gMon = _lsAllMon[i];
            if (gMon == null) continue;
            // Each hidden monster whose name contains newObj's name, ignoring case, is switched
            // on, so one call can show several monsters.
            if (gMon.name.ToLower().ToString().Contains(newObj.name.ToLower()))
            {
                _SwitchMon(gMon, true);
            }
        }
    }

    public void AllAiOnOff(bool result)
    {
        List<GameObject> ls = null;
        if (_dicMons.TryGetValue(_iStep, out ls) == false)
        {
            return;
        }

        // Only active monsters of the current step receive the message.
        for (int i = 0; i < ls.Count; i++)
        {
            GameObject gMon = ls[i];
            if (gMon == null) continue;
            if (gMon.activeSelf == false) continue;
            gMon.transform.SendMessage("sendMgrAiOnOff", result);
        }
    }

    public void AllAiEnd()
    {
        List<GameObject> ls = null;
        if (_dicMons.TryGetValue(_iStep, out ls) == false)
        {
            return;
        }

        for (int i = 0; i < ls.Count; i++)
        {
            GameObject gMon = ls[i];
            if (gMon == null) continue;
            if (gMon.activeSelf == false) continue;
            gMon.transform.SendMessage("sendMgrAiEnd");
        }
    }

    IEnumerator LastBossAppearCo(float time, RespawnRules p)
    {
        yield return new WaitForSeconds(time);
        // The rule's boss object is shown, registered as summoned, and announced to the manager;
        // p.gObj must be set on every BOSSMONAPPEAR rule.
        p.gObj.SetActive(true);
        SummonMon(p.gObj, true);
        _gMgr.SendMessage("SmAppearBoss", p.gObj);
    }

    public int StepMonsCount()
    {
        List<GameObject> ls = null;
        if (_dicMons.TryGetValue(_iStep, out ls) == false)
        {
            return 0;
        }

        // The count includes hidden monsters still listed for the current step.
        return ls.Count;
    }

    public void CreateRandomMon(int step, string prefab, int montblid, int lv, float px, float py, float pz, bool active = true)
    {
        // The creation id is the current size of _lsAllMon; with 12 monsters created so far the
        // new name ends in "-12-m".
        int createid = _lsAllMon.Count;

        GameObject g = _LoadMon(createid, step, prefab, montblid, lv, px, py, pz);
        if (!g) return;

        Enemy e = g.AddComponent<Enemy>();
        e.SetMonsterInfo(montblid, lv, g.transform.position);


        if (PlayMode.bIsWorldboss == false)
            g.transform.Rotate(0, 180, 0);

        _lsAllMon.Add(g);
        _lsAllEnemy.Add(e);
        e.EnemyIndex = _iMonIdxTemp + 1;

        // step별 몬스터 목록에 추가한다.
        List<GameObject> ls = null;
        if (!_dicMons.TryGetValue(step, out ls))
        {
            ls = new List<GameObject>();
            ls.Add(g);
            _dicMons.Add(step, ls);
        }
        else
        {
            ls.Add(g);
        }

        e.InitMonDmgShaderSetting();

        e.gameObject.SetActive(active);
        SummonMon(e.goMine, active);

        // The AI-start coroutine runs only when both AI table fields are non-zero, even when the
        // monster is created active.
        if (e._pTbl.iai_pve != 0 && e._pTbl.iai_pvp != 0)
        {
            StartCoroutine(SwichMonCoroutine(g));
        }

        //Monster_selfbuff 태우기
        ChangeGameObj changeObj = e.gameObject.GetComponent<ChangeGameObj>();
        // A ChangeGameObj component, when present, builds its changed form right after creation.
        if (changeObj != null)
        {
            changeObj.createChangeMon();
        }
    }

    public void ActiveMonsterAllKill()
    {
        // Sends _Death to every active monster through PTR, which is this same component when it
        // is the scene instance.
        for (int i = 0; i < PTR._lsAllMon.Count; i++)
        {
            GameObject monster = PTR._lsAllMon[i];
            if (monster == null || monster.activeInHierarchy == false) continue;
            monster.SendMessage("_Death");
        }
    }

    /// <summary>
    /// 몬스터 변신 시켜주기
    /// </summary>
    /// <param name="tblId">변신시킬 몬스터 테이블Id</param>
    /// <param name="nowHp">변신시킬 몬스터 hp값</param>
    /// <param name="pos">변신시킬 몬스터 위치</param>
    public GameObject TransformMon(int tblId, int nowHp, Vector3 pos)
    {
        //하지만 이 경우처럼 몬스터 수가 증가하는 경우에는 정상 작동 보장 못함..
        //ex) 몬스터가 8마리의 N 스테이지에서 보스가 각각의 몬스터를 변신시켜 몬스터가 20마리가 된 상황에서 다른 몬스터 소환..?!

        EnemyTbl tbl = EnemyTblMgr.PTR.Find(tblId);
        if (tbl == null) return null;

        int createid = _lsAllMon.Count;
        // The transformed monster is placed in the current step at level 1 and starts with the hp
        // passed in rather than the table's.
        GameObject g = _LoadMon(createid, _iStep, tbl.srPrefab, tblId, 1, pos.x, pos.y, pos.z);
        if (!g) return null;

        Enemy e = g.AddComponent<Enemy>();
        e.SetTrnasMonsterInfo(tblId, 1, nowHp, g.transform.position);

        if (PlayMode.bIsWorldboss == false)
            g.transform.Rotate(0, 180, 0);

        _lsAllMon.Add(g);
        _lsAllEnemy.Add(e);

        List<GameObject> ls = null;
        if (_dicMons.TryGetValue(_iStep, out ls) == false)
        {
            ls = new List<GameObject>();
            ls.Add(g);
            _dicMons.Add(_iStep, ls);
        }
        else
        {
            ls.Add(g);
        }

        e.EnemyIndex = _iMonIdxTemp + 1;
        e.InitMonDmgShaderSetting();

        // Unlike CreateRandomMon, it is always shown, summoned and queued for AI start.
        e.gameObject.SetActive(true);
        SummonMon(e.goMine, true);
        StartCoroutine(SwichMonCoroutine(g));

        return g;
    }

    //< logic

    public GameObject SummonsCreateMon(int createid, string prefab, int montblid, int lv, float px, float py, float pz)
    {
        GameObject g = _LoadMon(createid, _iStep, prefab, montblid, lv, px, py, pz);
        if (!g) return null;

        // The "Summons-" prefix goes before the suffixed name, for example
        // "Summons-Bat-205-2-7-m".
        g.name = "Summons-" + g.name;

        Enemy e = g.AddComponent<Enemy>();
        e.SetMonsterInfo(montblid, lv, g.transform.position);

        // It stays hidden and out of the summoned list until SummonMonShow finds it by table id.
        g.SetActive(false);
        SummonMon(g, false);

        _lsAllMon.Add(g);
        _lsAllEnemy.Add(e);
        e.EnemyIndex = _iMonIdxTemp++;



        // step별 몬스터 목록에 추가한다.
        List<GameObject> ls = null;
        if (!_dicMons.TryGetValue(_iStep, out ls))
        {
            ls = new List<GameObject>();
            ls.Add(g);
            _dicMons.Add(_iStep, ls);
        }
        else
        {
            ls.Add(g);
        }

        e.InitMonDmgShaderSetting();

        if (e._pTbl != null)
        {
            e.transform.localScale = new Vector3(e._pTbl.fbody_size, e._pTbl.fbody_size, e._pTbl.fbody_size);
        }

        return g;
    }

    /// <summary>
    /// Every hidden enemy with the table id is moved to pos and shown, so several matches end up
    /// stacked on the same spot.
    /// </summary>
    public void SummonMonShow(int tableId, Vector3 pos)
    {
        for (int i = 0; i < _lsAllEnemy.Count; i++)
        {
            Enemy gEnemy = _lsAllEnemy[i];
            if (!gEnemy) continue;
            if (gEnemy.gameObject.activeSelf) continue;
            if (gEnemy._pTbl.i_id != tableId) continue;

            gEnemy.transform.position = pos;

            // 몬스터를 Active 상태로해주고 Summon 시켜준다.
            GameObject gShield = EffectPool.Inst.Get("Prefab/Effects/Ch_Common/Monster_Regeneration_FX");
            if (gShield != null)
            {
                gShield.transform.position = gEnemy.transform.position;
                SelfDestructFx self = gShield.GetComponent<SelfDestructFx>();
                if (!self)
                {
                    self = gShield.AddComponent<SelfDestructFx>();
                }
                self._fTime = 0f;
                self.Init();
            }

            // The string form of StartCoroutine is used with a single argument, so the coroutine
            // has to keep the name CorSummonsMonShow.
            StartCoroutine("CorSummonsMonShow", gEnemy);
        }
    }
    IEnumerator CorSummonsMonShow(Enemy gEnemy)
    {
        // The 0.2 s delay lets the regeneration effect play first, matching the stagger in
        // MonRespawnCoroutine.
        yield return new WaitForSeconds(0.2f);
        _SwitchMon(gEnemy.gameObject, true);
    }

    /// <summary>
    /// 소환몬스터 제거
    /// </summary>
    public void SummonMonRemove(int tblId)
    {
        for (int i = 0; i < _lsAllMon.Count; i++)
        {
            GameObject gMon = _lsAllMon[i];
            if (!gMon) continue;
            if(gMon.activeSelf) continue;
            // Matches the first hidden monster whose table id equals tblId.
            Enemy eMon = gMon.GetComponent<Enemy>();
            if (eMon == null || eMon._pTbl == null || eMon._pTbl.i_id != tblId) continue;
           
            // Remove runs the full death path first, including the all-kill message if the step
            // list empties, and Destroy then leaves a destroyed reference in _lsAllMon.
            Remove(gMon);
            Destroy(gMon);
            break;
        }
    }
}
