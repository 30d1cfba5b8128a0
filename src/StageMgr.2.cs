/*
 * StageMgr runs one stage scene as a lazily created singleton. _Awake reads the Pos and Steps
 * children, loads the UI, builds per-step respawn rules and clear terms from a stage CSV or farm
 * tables, and creates the team; _Start spawns step 1 and sets up camera and input. ReadScene or
 * ReadFarmScene set the static table id, CSV and BGM beforehand. During play, actor and UI
 * messages fire or remove entries for the current _iStep, and _NextStep then starts the clear
 * sequence or waits for the team to reach the next step. Boss cutaways and an Update-driven zoom
 * run alongside.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Setup happens in overrides of CCoroutine's _Awake and _Start. Named coroutines are started both
/// through _SwitchCoroutine and through StartCoroutine.
/// </summary>
public class StageMgr : CCoroutine
{
    /// <summary>
    /// Chooses where stage content comes from: NORMAL reads the stage CSV, FARM builds three fixed
    /// steps from farm monster tables. The default value 0 is NORMAL. m_eStageType is also checked
    /// for the time limit and for lose versus revival UI.
    /// </summary>
    public enum eType
    {
        NORMAL = 0,
        FARM,
    }

    #region public values
	/// <summary>
	/// Table id of the stage being entered, written by ReadScene or ReadFarmScene. The FARM branch
	/// of _ReadStageInfo keeps only the farm monster rows whose iStage equals it.
	/// </summary>
	public	static int		s_iTblid;				// for farm
	/// <summary>
	/// CSV file name under Csvs/StgMons/ that the NORMAL branch of _ReadStageInfo loads.
	/// ReadFarmScene sets it to an empty string.
	/// </summary>
	public	static string	s_srCsv;				// for farm
    /// <summary>
    /// Music file played by _PlayBgm from Sound/Bgm/. SmAppearBoss replaces it with the stage's
    /// boss track and plays that.
    /// </summary>
    static string s_srBgm;                          // for farm
    
	public	string		_srCsv;					// for farm
	/// <summary>
	/// Read from field 0 of the stage-info CSV line. Used for the stage-name lookup and for the
	/// boss BGM row in SmAppearBoss.
	/// </summary>
	public	int			_iStageId;				// tb_stage -> StgMons 디렉토리안의 파일 이름

    /// <summary>
    /// Stage level from field 1 of the stage-info line. It is passed to MonMgr and added to each
    /// target's level offset in _ReadTarget.
    /// </summary>
    public  int         _iStageLv;
	public	string		_srScene;
	public	Color		_kFogColor;
	/// <summary>
	/// Number of steps: 3 when the stage-info line has four fields, otherwise the value of field 4;
	/// FARM forces 3. _NextStep treats _iStep reaching this value as the final step.
	/// </summary>
	public	int			_iStepCnt;
	/// <summary>
	/// Current step, 1-based. It keys every per-step dictionary here. _arrIsSendStatus is read at
	/// _iStep - 1, so with its three entries the value must stay between 1 and 3.
	/// </summary>
	public	int			_iStep					= 1;

    public  eType       m_eStageType;

    /// <summary>
    /// Set by StageClear. Once true, _NextStep returns at once, so no further step can start.
    /// </summary>
    public bool _bClear;
    public StageIngameUI _mbUiConnector;

    public GameObject _gIngameUi;
	public	GameObject	_gCamera;

    public GameObject gBossCamera;
    public Camera pMainCamera;
    public Color pBackColor;
    /// <summary>
    /// Culling mask captured from the main camera in _InitCamera. It is written back when the skill
    /// tint or the boss cutaway ends.
    /// </summary>
    public int nCullmask = 0;

    /// <summary>
    /// Object built by _ReadPatternObj. It stays inactive until PatternObjMake or
    /// PatternObjCoroutine switches it on, and StageClear destroys it.
    /// </summary>
    GameObject PatternObject = null;
    public Vector3 PatternObjectPos = Vector3.zero;

	/// <summary>
	/// Clear terms per step. A step advances only after every term other than TARGETMOVE, PROTECT
	/// and LIVETIME has been removed from its list.
	/// </summary>
	Dictionary<int, List<StepClearTerms>>	_dicStepClearTerms	= new Dictionary<int, List<StepClearTerms>>();
	/// <summary>
	/// Scratch reference to the term list of whichever step was looked up last. Each TryGetValue
	/// overwrites it, and sets it to null when the step has no entry.
	/// </summary>
	List<StepClearTerms>					_lsStepClearTerms	= null;

	/// <summary>
	/// Respawn rules per step. One-shot rules are removed once fired; event rules stay until their
	/// matching event arrives.
	/// </summary>
	Dictionary<int, List<RespawnRules>>		_dicRespawnRules	= new Dictionary<int, List<RespawnRules>>();
	/// <summary>
	/// Scratch reference like _lsStepClearTerms, pointing at the rule list most recently looked up.
	/// </summary>
	List<RespawnRules>						_lsRespawnRules		= null;
	
	/// <summary>
	/// Step positions keyed 1, 2, 3, ... by the sorted order of the children of Pos. The
	/// stage-clear pose and the clear camera read key 4, so a scene needs a fourth Pos child for
	/// the clear sequence.
	/// </summary>
	public	Dictionary<int, T3>				_dicPos				= new Dictionary<int, T3>();
    /// <summary>
    /// FARM only. For each Pos child, transforms whose names start with E are listed in t1 and
    /// those starting with B in t2; monsters are placed on the first list and enemy-side
    /// mercenaries on the second.
    /// </summary>
    private Dictionary<int, List2T1>        _dicEnemyPos        = new Dictionary<int, List2T1>();
	List<Transform>							_lsSteps			= new List<Transform>();
	Dictionary<int, Step>					_dicSteps			= new Dictionary<int, Step>();
	/// <summary>
	/// Trigger spots from the CSV spot section, with one parent transform per group number.
	/// </summary>
	Dictionary<int, Transform>				_dicSpots			= new Dictionary<int, Transform>();
	/// <summary>
	/// Parents of the target objects from the CSV target section, with one per group number.
	/// </summary>
	Dictionary<int, Transform>				_dicTargets			= new Dictionary<int, Transform>();
	/// <summary>
	/// Enemy-side mercenaries per step, filled for FARM. Emptying a step's list through
	/// RemoveMercenary clears that step's OTHER_MERCENARY_ALLKILL term.
	/// </summary>
	public	Dictionary<int, List<Mercenary>>_dicOtherMercenary	= new Dictionary<int, List<Mercenary>>();
    /// <summary>
    /// The three step holders named 1, 2 and 3 that FindObstacle creates.
    /// </summary>
    List<Transform> lsObstacleStep = new List<Transform>();
    
    /// <summary>
    /// Obstacle objects created by ReadObstacleActive, each tagged with its step so ActiveRemove
    /// can return them to the pool when that step ends.
    /// </summary>
    public List<ActiveEffect> lsActiveEffect = null;
    /// <summary>
    /// Barriers created by ReadObstacleBarrier. BarrierRemove destroys one barrier and drops it
    /// from this list.
    /// </summary>
    public List<BarrierEffect> lsBarrierEffect = null;
    
    public ClearCamera _stageClearEvent = null;
    JogDial _jogdial;

    /// <summary>
    /// Flags and zoom mode read each frame by skillCameraOut, skillCameraDelay and skillCameraIn.
    /// </summary>
    SkillCameraZoomInfo SkillZoomInfo = new SkillCameraZoomInfo();
    /// <summary>
    /// Seconds StageClearEvent waits before the victory sequence. StageClear and
    /// StageClearTimeScale replace it with attack-clip timing when the hero is mid-attack.
    /// </summary>
    public float stageClearUiTime = 1.0f;

    public float fCameraFov = 15.0f;            //카메라 기본값
    /// <summary>
    /// When true, CameraZoom fills only the zoom fields that are still 0 and keeps the rest.
    /// </summary>
    public bool m_bCameraSave = false;          //카메라 줌 옵션 값 유무
    public float fCameraFovMax = 0.0f;          //카메라 최대값
    public float fZoomOutSpeed = 0.0f;          //카메라 줌 나가는 스페드
    public float fZoomInSpeed = 0.0f;           //카메라 줌 들어오는 스페드
    public float fZoomInDelay = 0.0f;           //카메라 줌 인아웃 딜레이

    /// <summary>
    /// Set by the boss-appearance code. StageCameraAniType plays shakes on it while the boss camera
    /// is active.
    /// </summary>
    bossCameraAni pBossCamera;
    public bool bBossAppearResult = false;
    public Transform tBossAppearLight = null;
    public Transform tHeroClearLight = null;
    public Transform TransObstacle;
    /// <summary>
    /// Index _iStep - 1 becomes true once play status for that step has been sent. _NextStep then
    /// ignores further calls for the step. _Awake resets all three entries.
    /// </summary>
    public bool[] _arrIsSendStatus = new bool[3]; //스테이지 클리어시 자동 전송을 막기 위한 체크
    #endregion

    #region private values
    #endregion

    #region properties
    // StageStatistics
    public StageStatistics pStatistics { get; private set; }
    #endregion

	#region custom functions
    /// <summary>
    /// Stores the flag on TeamMgr, then forwards it to the body that is currently in use: the
    /// transformer while transformed, otherwise the hero.
    /// </summary>
    public void SmSwitchAutoBattle(bool b)
    {
        TeamMgr.PTR.bIsAutoBattle = b;

        //변신중이면 CmdixTransformer에 보내고, 아닐 시 CmdixHero에게 오토 키는 명령을 내린다
        if (TeamMgr.PTR.ISTRANSFORMER == true)
            TeamMgr.PTR.GTRANSFORMER.SendMessage("SmSwitchAiOnOff", b);
        else
            TeamMgr.PTR.GHERO.SendMessage("SmSwitchAiOnOff", b);
    }
    /// <summary>
    /// Started by PatternObjMake with a non-zero delay. Example: PatternObjMake(2) shows the object
    /// two seconds later. If StageClear destroyed it in the meantime, the null check ends the
    /// coroutine with nothing done.
    /// </summary>
    IEnumerator PatternObjCoroutine(float time)
    {
        yield return new WaitForSeconds(time);

        //PatternObject 가 없으면 리턴
        if (PatternObject == null)
            yield break;

        PatternObject.SetActive(true);

        PatternObj Pattern = PatternObject.GetComponent<PatternObj>();
        if (!Pattern)
            Pattern = PatternObject.AddComponent<PatternObj>();

        //스테이지에서 만들어오는 패턴오브젝트는 기본적으로 스피드를 5로 준다
        if (Pattern.moveSpeed == 0)
            Pattern.moveSpeed = 5;
    }
	/// <summary>
	/// Runs at the end of _Awake, after the team and the stage monsters exist, so their skill
	/// effects are pooled before play begins.
	/// </summary>
	void effectListPoolCreate()
	{
        //이펙트 가져오기 (플레이어)
        TeamEffectList();

        //이펙트 가져오기 (몬스터)
        MonEffectList();
	}
    /// <summary>
    /// Walks the hero, the transformer if there is one, and each non-null mercenary. For every
    /// skill it pools hit, projectile, attack-scope, stun and sound effects. The hero loop also
    /// pools meteor effects; the transformer and mercenary loops do not call MeteorEffectPool.
    /// </summary>
    void TeamEffectList()
    {
        //스테이지에 참여하는 모든 유닛의 이펙트를 EffectPool에 생성

        Hero pHero = TeamMgr.PTR.GetHero();
        List<SkillInfo> pHeroSkillList = pHero._mbSkillInfoTarget.GetSkillList();
        int Herocount = pHeroSkillList.Count;
        for (int i = 0; i < Herocount; i++)
        {
            SkillInfo skillValue = pHeroSkillList[i];
            EffectPool.hitEffectPool(skillValue);
            EffectPool.ProjectileEffectPool(skillValue);
            EffectPool.AttackScopeEffectPool(skillValue);
			EffectPool.MeteorEffectPool(skillValue);
			EffectPool.StunEffectPool(skillValue);
			EffectPool.EffectSoundPool(skillValue);
		}

        //변신상태 이펙트
        pHero = TeamMgr.PTR.GetTransformer();
        if (pHero != null)
        {
            pHeroSkillList = pHero._mbSkillInfoTarget.GetSkillList();
            Herocount = pHeroSkillList.Count;
            for (int i = 0; i < Herocount; i++)
            {
                SkillInfo skillValue = pHeroSkillList[i];
                EffectPool.hitEffectPool(skillValue);
                EffectPool.ProjectileEffectPool(skillValue);
                EffectPool.AttackScopeEffectPool(skillValue);
				EffectPool.StunEffectPool(skillValue);
				EffectPool.EffectSoundPool(skillValue);
			}
        }
        
        List<Mercenary> lsAllMercenary = TeamMgr.PTR.GetMercenaryList();
        for (int i = 0; i < lsAllMercenary.Count; i++)
        {
            Mercenary pMerceanryValue = lsAllMercenary[i];

            if (pMerceanryValue == null)
                continue;

            List<SkillInfo> pSkillList = pMerceanryValue._mbSkillInfoTarget.GetSkillList();
            int iCount = pSkillList.Count;
            for (int j = 0; j < iCount; j++)
            {
                SkillInfo skillValue = pSkillList[j];
                EffectPool.hitEffectPool(skillValue);
                EffectPool.ProjectileEffectPool(skillValue);
                EffectPool.AttackScopeEffectPool(skillValue);
				EffectPool.StunEffectPool(skillValue);
				EffectPool.EffectSoundPool(skillValue);
			}
        }
	}
    /// <summary>
    /// Pools effects, meteor included, for every enemy in MonMgr._lsAllEnemy. Only monsters already
    /// created during _ReadStageInfo are covered.
    /// </summary>
    void MonEffectList()
    {
        List<Enemy> lsAllEnemy = MonMgr.PTR._lsAllEnemy;
        int iEnemyCount = lsAllEnemy.Count;
        for (int i = 0; i < iEnemyCount; i++)
        {
            Enemy enemy = lsAllEnemy[i];
            List<SkillInfo> pSkillInfo = enemy._mbSkillInfoTarget.GetSkillList();

            for (int j = 0; j < pSkillInfo.Count; j++)
            {
                SkillInfo skillValue = pSkillInfo[j];
                EffectPool.hitEffectPool(skillValue);
                EffectPool.ProjectileEffectPool(skillValue);
				EffectPool.AttackScopeEffectPool(skillValue);
				EffectPool.MeteorEffectPool(skillValue);
				EffectPool.StunEffectPool(skillValue);
				EffectPool.EffectSoundPool(skillValue);
			}
        }
    }
    /// <summary>
    /// Maps a boss object's name to a node name under the boss camera by substring match. Each key
    /// is tried in its exact case and fully lower-cased; keys are tested in order and the first hit
    /// wins. A name written in capitals, such as BILAC_01, matches none and returns null, which
    /// sends StageLastBossApeerCamera to BossAppearCamera.
    /// </summary>
    private string getBossCameraAni(string name)
    {
        if (name.Contains("Bilac") || name.Contains("Bilac".ToLower()))
        {
            return "Bilac";
        }
        else if (name.Contains("OwlGoblin") || name.Contains("OwlGoblin".ToLower()))
        {
            return "OwlGoblin";
        }
        else if (name.Contains("Dente") || name.Contains("Dente".ToLower()))
        {
            return "Dente";
        }
        else if (name.Contains("Wuora") || name.Contains("Wuora".ToLower()))
        {
            return "Wuora";
        }
        else if (name.Contains("Ezegu") || name.Contains("Ezegu".ToLower()))
        {
            return "Ezegu";
        }

        return null;
    }
	#endregion

	#region singleton
	static	StageMgr	_Mgr;
	/// <summary>
	/// Lazy singleton. It reuses _Mgr while that is alive. Otherwise it finds the GameObject named
	/// StageMgr, or creates one, and fetches or adds the component. Unity's bool test treats a
	/// destroyed object as false, and OnDestroy also clears _Mgr, so access after teardown builds a
	/// fresh instance.
	/// </summary>
	public	static StageMgr PTR
	{
		get
		{
			if (!_Mgr)
			{
				GameObject g = GameObject.Find("StageMgr");
				if (!g)
					g = new GameObject("StageMgr");
				_Mgr = g.GetComponent<StageMgr>();
				if (!_Mgr)
					_Mgr = g.AddComponent<StageMgr>();
			}
			return	_Mgr;
		}
	}
    #endregion

    /// <summary>
    /// True from StageClear onward.
    /// </summary>
    public bool ISCLEAR
    {
        get { return _bClear; }
    }

	#region override
    /// <summary>
    /// Toggles the boss point light found by FindBossLight. Does nothing when the scene had none.
    /// </summary>
    void BossAppearLight(bool result)
    {
        if (tBossAppearLight == null)
        {
            return;
        }
        tBossAppearLight.gameObject.SetActive(result);
    }
    /// <summary>
    /// Toggles the victory point light found by FindBossLight. Does nothing when the scene had
    /// none.
    /// </summary>
    void HeroClearLight(bool result)
    {
        if (tHeroClearLight == null)
        {
            return;
        }
        tHeroClearLight.gameObject.SetActive(result);
    }
	#endregion
	#region 
	public static string ReadScene(int tblid)
	{
        PlayMode.Init(GameMode.STAGE);
        InfoMgr.PTR.UpdateTeamStats();
        InfoMgr.PTR.LastUsedTeam = 0;

        StageTbl pStageTbl = StageTblMgr.PTR.Find(tblid);
        if (pStageTbl == null)
        {
            return	null;
        }

        string	_srStageId = pStageTbl.srMonsterAllocate;			// 스테이지 csv 파일명

        // 스테이지 csv 
        string[]	csvs	= ResLoadMgr.PTR.LoadText("Csvs/StgMons/", _srStageId);
        string[] _stageinfo = csvs[1].Split(',');
        if (_stageinfo.Length == 0)
        {
            return	null;
        }
        s_srCsv = _srStageId;
        int _iStageId = Utils.ToInt32(_stageinfo[0]);
        s_iTblid = tblid;
        s_srBgm = pStageTbl.srBgmFileName;

        string	_srScene = _stageinfo[2];
        return	_srScene;
	}
	#endregion


    /// <summary>
    /// Farm counterpart of ReadScene. It selects team slot 3 and looks up the stage table by
    /// ConvertStageId(tblid), yet stores the unconverted tblid in s_iTblid for the farm monster
    /// filter. The scene name is built from the raw id: tblid 5 returns Farm5. s_srCsv is emptied
    /// because farm steps come from tables rather than a CSV.
    /// </summary>
    public static string ReadFarmScene(int tblid)
    {
        InfoMgr.PTR.UpdateTeamStats();
        InfoMgr.PTR.LastUsedTeam = 3;

        StageTbl pStageTbl = StageTblMgr.PTR.Find(StageSelector.ConvertStageId(tblid));
        if (pStageTbl == null)
        {
            return null;
        }

		s_srCsv = string.Empty;

        s_iTblid = tblid;
        s_srBgm = pStageTbl.srBgmFileName;

        return "Farm" + tblid;
    }
    #region state-machine
    /// <summary>
    /// Only mercenary deaths are handled here: the mercenary is removed from the team along with
    /// the in-game UI reference. Other actor types are ignored.
    /// </summary>
    public void SmIamDie( Actor actor )
    {
		if( actor._eActorType == ActorType.MERCENARY )
		{
			TeamMgr.PTR.RemoveMercenary( actor.goMine, _gIngameUi );
		}
    }

	/// <summary>
	/// Passes a hero HP report to RespawnTypeHp as a HEROHP event.
	/// </summary>
	public void SmRespawnTypeHeroHp(int hp)
	{
		RespawnTypeHp(RespawnType.HEROHP, hp);
	}

	/// <summary>
	/// Passes a mercenary HP report to RespawnTypeHp as a MERCENARYHP event.
	/// </summary>
	public void SmRespawnTypeMercenaryHp(int hp)
	{
		RespawnTypeHp(RespawnType.MERCENARYHP, hp);
	}
	#endregion
	#region snap-control
	/// <summary>
	/// This query and the ones below act on the Step component of the current step. When that step
	/// has no Step they do nothing, or return false or 0.
	/// </summary>
	public void SnapPosStep(Transform t)
	{
		Step s = null;
		_dicSteps.TryGetValue(_iStep, out s);
		if (!s)
		{
			return;
		}
		s.SnapPosStep(t);
	}
	public void SnapPosStep(ref Vector3 pos)
	{
		Step s = null;
		_dicSteps.TryGetValue(_iStep, out s);
		if (!s)
		{
			return;
		}
		s.SnapPosStep(ref pos);
	}
	public bool StepClear()
	{
		Step s = null;
		_dicSteps.TryGetValue(_iStep, out s);
		if (!s)
		{
			return false;
		}
		return s.CLEAR;
	}
	/// <summary>
	/// Copies the current step's rectangle into rt and returns whether the step is cleared. rt is
	/// left untouched when there is no Step. _InitCamera hands this method to HeroFollowCamera.Init
	/// as a delegate.
	/// </summary>
	public bool StepRect(ref Rect rt)
	{
		Step s = null;
		_dicSteps.TryGetValue(_iStep, out s);
		if (s)
		{
			rt = s.RECT;
			return s.CLEAR;
		}
		return false;
	}
	public void PointInStep(ref Vector3 v3)
	{
		Step s = null;
		_dicSteps.TryGetValue(_iStep, out s);
		if (s)
		{
			s.PointInStep(ref v3);
		}
	}
    /// <summary>
    /// Returns the current step's maximum z, or 0 when there is no Step.
    /// </summary>
    public float ZmaxInStep()
    {
        Step s = null;
        _dicSteps.TryGetValue(_iStep, out s);
        if (s)
        {
            return s.ZmaxInStep();
        }
        return 0;
    }
    #endregion
    #region respawn-actions
    /// <summary>
    /// Fires the first rule of the current step whose type is e and whose iHp equals hp exactly,
    /// then removes it so it fires only once. The break after Remove is required, because
    /// continuing a foreach over a modified list throws. Example: a HEROHP rule with iHp 50 fires
    /// on hp 50 but not on 49.
    /// </summary>
    public void RespawnTypeHp( RespawnType e, int hp )
	{
		_dicRespawnRules.TryGetValue(_iStep, out _lsRespawnRules);
		if (_lsRespawnRules == null)
		{
			return;
		}
		foreach (RespawnRules p in _lsRespawnRules)
		{
			if (p.eType != e || hp != p.iHp)
				continue;
			MonMgr.PTR.Respawn(p);
			_lsRespawnRules.Remove(p);
			break;
		}
	}
	/// <summary>
	/// Fires and removes the first TANSFORMERAPPEAR rule of the current step. _Respawn leaves these
	/// rules in place so that this call can consume them.
	/// </summary>
	public void RespawnTypeTransformerAppear()
	{
		_dicRespawnRules.TryGetValue(_iStep, out _lsRespawnRules);
		if (_lsRespawnRules == null)
		{
			return;
		}
		foreach (RespawnRules p in _lsRespawnRules)
		{
			if (p.eType != RespawnType.TANSFORMERAPPEAR)
				continue;
			MonMgr.PTR.Respawn(p);
			_lsRespawnRules.Remove(p);
			break;
		}
	}
    /// <summary>
    /// MONCOUNT rules use iHp as a threshold. A rule fires once the step's active enemy count is at
    /// or below it and no summon is running, and then its mercenaries are brought in. Only the
    /// first MONCOUNT rule is considered; if it is not ready the loop breaks, so later waves wait
    /// their turn. FARM uses a threshold of 3.
    /// </summary>
    public void RespawnTypeMonCnt()
    {
        _dicRespawnRules.TryGetValue(_iStep, out _lsRespawnRules);
        if (_lsRespawnRules == null)
        {
            return;
        }
        foreach (RespawnRules p in _lsRespawnRules)
        {
            if (p.eType != RespawnType.MONCOUNT)
                continue;
            // ex) 총 몬스터 갯수가 4마리 일때, 3마리 까지 죽이면 다음 몬스터들이 나온다.
            if (MonMgr.PTR.m_bSummoningMon == true
                || MonMgr.PTR.GetActiveEnemyCount(_iStep) > p.iHp)
                break;
            MonMgr.PTR.Respawn(p);
            _SwitchMercenary(p.lsMercenary, true);
            _lsRespawnRules.Remove(p);
            break;
        }
    }
	/// <summary>
	/// Fires and removes the first HEROMOVE rule whose spot transform has the given name. A step
	/// with no rule list returns at once.
	/// </summary>
	public void HeroMove(string name)
	{
		if (!_dicRespawnRules.TryGetValue(_iStep, out _lsRespawnRules))
			return;

		foreach (RespawnRules p in _lsRespawnRules)
		{
			if (p.eType != RespawnType.HEROMOVE || p.tPos.name != name)
				continue;

            MonMgr.PTR.Respawn(p);
			_lsRespawnRules.Remove(p);
			break;
		}
	}
	/// <summary>
	/// Fires the first TARGETMOVE respawn rule whose object and spot names match. If a TARGETMOVE
	/// clear term also matches, _NextStep is tried. The term itself is not removed; _NextStep lets
	/// TARGETMOVE terms stay and advances once all other terms are gone.
	/// </summary>
	public void TargetMove(string go, string tf)
	{
		if (_dicRespawnRules.TryGetValue(_iStep, out _lsRespawnRules))
		{
			foreach (RespawnRules p in _lsRespawnRules)
			{
				if (p.eType != RespawnType.TARGETMOVE)
					continue;
				if (p.gObj.name != go || p.tPos.name != tf)
					continue;

                MonMgr.PTR.Respawn(p);
				_lsRespawnRules.Remove(p);
				break;
			}
		}

		if (_dicStepClearTerms.TryGetValue(_iStep, out _lsStepClearTerms))
		{
			foreach (StepClearTerms p in _lsStepClearTerms)
			{
				if (p.eType != StepClearType.TARGETMOVE)
					continue;
				if (p.gObj.name != go || p.tPos.name != tf)
					continue;
				_NextStep(ref _lsStepClearTerms);
				break;
			}
		}
	}
	/// <summary>
	/// Sends sendMgrAiOnOff false to every active enemy-side mercenary in every step, not only the
	/// current one.
	/// </summary>
	public void AllAiStop(bool result)
	{
		if (_dicOtherMercenary.Count <= 0)
		{
			return;
		}
		foreach (KeyValuePair<int, List<Mercenary>> kv in _dicOtherMercenary)
		{
			int count = kv.Value.Count;
			for (int i = 0; i < count; ++i)
			{
				Mercenary mer = kv.Value[i];
				if (!mer.goMine.activeSelf)
				{
					continue;
				}
				mer.SendMessage("sendMgrAiOnOff", false);
			}
		}
	}
	/// <summary>
	/// Sends sendMgrAiEnd to every active enemy-side mercenary in every step.
	/// </summary>
	public void AllAiEnd()
	{
		if (_dicOtherMercenary.Count <= 0)
		{
			return;
		}
		foreach (KeyValuePair<int, List<Mercenary>> kv in _dicOtherMercenary)
		{
			int count = kv.Value.Count;
			for (int i = 0; i < count; ++i)
			{
				Mercenary mer = kv.Value[i];
				if (!mer.goMine.activeSelf)
				{
					continue;
				}
				mer.SendMessage("sendMgrAiEnd");
			}
		}
	}
	/// <summary>
	/// Removes a mercenary from the current step's enemy-side list. When the list becomes empty,
	/// the first OTHER_MERCENARY_ALLKILL term is removed and _NextStep is tried. Example: with two
	/// enemy mercenaries in step 1, the first removal returns early. The second clears the term,
	/// and the step advances only if its MONALLKILL term is already gone.
	/// </summary>
	public void RemoveMercenary(Mercenary p_Obj)
	{
		if (_dicOtherMercenary.ContainsKey(_iStep) == true)
		{
			List<Mercenary> mercenary = _dicOtherMercenary[_iStep];
			int count = mercenary.Count;
			for (int i = 0; i < count; ++i)
			{
				if (mercenary[i] == p_Obj)
				{
					mercenary.RemoveAt(i);
					break;
				}
			}
		}
		else
		{
			return;
		}
		if (_dicOtherMercenary[_iStep].Count > 0)
		{
			return;
		}
		//없어지는게 없으면...
		if (_dicStepClearTerms.TryGetValue(_iStep, out _lsStepClearTerms) == false)
		{
			return;
		}
		int stepClearTermsCount = _lsStepClearTerms.Count;
		for (int j = 0; j < stepClearTermsCount; ++j)
		{
			StepClearTerms step = _lsStepClearTerms[j];
			if (step.eType == StepClearType.OTHER_MERCENARY_ALLKILL)
			{
				_lsStepClearTerms.Remove(step);
				break;
			}
		}
		_NextStep(ref _lsStepClearTerms);
	}
	/// <summary>
	/// Picks a target among the current step's enemy-side mercenaries within radius f of v3,
	/// comparing squared distances: f = 5 accepts up to 25. target is both input and output. Only a
	/// qualifying candidate replaces it, and f = 0 leaves it unchanged.
	/// </summary>
	public void EnemyMercenarysDist(ref Transform target, Vector3 v3, SpeInfo speinfo, float f, AttackTarget serchType = AttackTarget.ATTACK_NONE)
	{
		if (f == 0)
			return;

		List<Mercenary> lsMercenarys = null;
		_dicOtherMercenary.TryGetValue(_iStep, out lsMercenarys);
		if (lsMercenarys == null)
			return;

		int count = lsMercenarys.Count;
		for (int i = 0; i < count; ++i)
		{
			Mercenary mercenary = lsMercenarys[i];

			if (mercenary == null)
				continue;

			if( !mercenary.goMine.activeInHierarchy )
				continue;

            // For MCE effects, the mercenary that owns the effect is skipped whenever the list has
            // more than one entry.
            if( lsMercenarys.Count > 1 && speinfo.tOwner != null && "MCE" == speinfo.strSpeTypeName && mercenary.name == speinfo.tOwner.name ) 
                continue;

            if (mercenary._eState == StateType.DEATH)
				continue;

            // World-boss mercenaries are measured from their ExtraPosition/Position_Center child,
            // which must exist and be active. All others are measured from their own position.
            if(mercenary.IsMyWorldBoss()) // 타겟이 3,4 급 보스일 경우
            {
                Transform centerpoint = mercenary.transform.FindChild("ExtraPosition/Position_Center");
                if( !centerpoint )
                    continue;

                if (!centerpoint.gameObject.activeSelf)
                    continue;

                float sqrmagnitude = (centerpoint.position - v3).sqrMagnitude;
                if (sqrmagnitude > f * f)
                    continue;
            }
            else// 타겟이 일반 몬스터일 경우
            {
                if ((mercenary.transform.position - v3).sqrMagnitude > f * f)
					continue;
			}

            // Under ATTACK_NEAR a candidate replaces the target unless the current target is
            // strictly closer; under ATTACK_DISTANT unless it is strictly farther. With any other
            // search type each later candidate overwrites, so the last qualifying one wins.
            if (target)
            {
				float f1 = (target.position - v3).sqrMagnitude;
				float f2 = (mercenary.transform.position - v3).sqrMagnitude;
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

            target = mercenary.transform;
		}
	}
	/// <summary>
	/// Same filtering as EnemyMercenarysDist, but ranked by hit points. targetHp starts from the
	/// incoming target's ActorBase stats (0 without a target) and is updated after each pick.
	/// ATTACK_HPMIN keeps the lower HP, ATTACK_HPMAX the higher, and ties go to the later
	/// candidate. Example with HPMIN and no starting target: candidates at 300, 120 and 120 end on
	/// the third.
	/// </summary>
	public void EnemyMercenarysHp(ref Transform target, Vector3 v3, SpeInfo speinfo, float f, AttackTarget serchType = AttackTarget.ATTACK_NONE)
	{
		if (f == 0)
			return;

		List<Mercenary> lsMercenarys = null;
		_dicOtherMercenary.TryGetValue(_iStep, out lsMercenarys);
		if (lsMercenarys == null)
			return;
		
		int count = lsMercenarys.Count;
		int targetHp = target ? target.GetComponent<ActorBase>().pStats.getHp() : 0;
		for (int i = 0; i < count; ++i)
		{
			Mercenary merce = lsMercenarys[i];

			if (merce == null)
				continue;

			if( !merce.goMine.activeInHierarchy )
				continue;

            if( lsMercenarys.Count > 1 && speinfo.tOwner != null && "MCE" == speinfo.strSpeTypeName && merce.name == speinfo.tOwner.name ) 
                continue;

			if (merce._eState == StateType.DEATH)
				continue;

			if ((merce.transform.position - v3).sqrMagnitude > f * f)
				continue;
			
			if (target)
			{
				switch (serchType)
				{
				     case AttackTarget.ATTACK_HPMIN:
						if (targetHp < merce.pStats.getHp())
							continue;
						break;
					 case AttackTarget.ATTACK_HPMAX:
						if (targetHp > merce.pStats.getHp())
							continue;
						break;
				     default:
					    break;
				}
			}
			target = merce.transform;
			targetHp = merce.pStats.getHp();
		}
	}
	/// <summary>
	/// Appends matches to targets without clearing it first. Normally these are the current step's
	/// enemy-side mercenaries strictly within range of basePos; range 3 means squared distance
	/// below 9. In world-boss mode the range is ignored and every mercenary's Position_Center child
	/// is added instead.
	/// </summary>
	public void EnemyMercenarysWidhinRange(Vector3 basePos, int range, ref List<GameObject> targets)
	{
		List<Mercenary> lsMercenarys = null;
		_dicOtherMercenary.TryGetValue(_iStep, out lsMercenarys);
		if (lsMercenarys == null)
		{
			return;
		}
		// 보스 타입에 따라 예외 처리
		if (PlayMode.bIsWorldboss)
		{
			Transform centerpoint = null;
			for (int i = 0; i < lsMercenarys.Count; i++)
			{
				centerpoint = lsMercenarys[i].transform.FindChild("ExtraPosition/Position_Center");
				if (!centerpoint)
					continue;
				
				targets.Add(centerpoint.gameObject);
			}
			return;
		}

		float v = 0;
		foreach (Mercenary mercenary in lsMercenarys)
		{
            Vector3 vTarget = mercenary.transform.position;

            v = (basePos - vTarget).sqrMagnitude;
			if (v < range * range)
			{
				targets.Add(mercenary.goMine);
			}
		}
	}
	/// <summary>
	/// Removes one MONALLKILL term of the current step and then tries to advance. _NextStep is
	/// called even when no such term was present.
	/// </summary>
	public void SmStepClearTypeMonAllKill()
	{
		_dicStepClearTerms.TryGetValue(_iStep, out _lsStepClearTerms);
		if (_lsStepClearTerms == null)
		{
			return;
		}
		foreach (StepClearTerms p in _lsStepClearTerms)
		{
			if (p.eType != StepClearType.MONALLKILL)
				continue;
			_lsStepClearTerms.Remove(p);
			break;
		}
		_NextStep(ref _lsStepClearTerms);
	}
	/// <summary>
	/// Drops g from every REMOVE and REMOVETIME term of the current step. A term whose object list
	/// ends up empty is removed, and --n keeps the index on the element that slid into its place;
	/// the step's removal timer and the time-limit UI are stopped. MONCOUNT respawns are then
	/// checked before _NextStep is tried. A term listing two objects needs both reported.
	/// </summary>
	public void SmStepClearTypeRemove(GameObject g)
	{
		if (!g)
			return;
		_dicStepClearTerms.TryGetValue(_iStep, out _lsStepClearTerms);
		if (_lsStepClearTerms == null)
		{
			return;
		}
		for (int n = 0; n < _lsStepClearTerms.Count; ++n)
		{
			StepClearTerms s = _lsStepClearTerms[n];
			if (s.eType != StepClearType.REMOVE && s.eType != StepClearType.REMOVETIME)
				continue;
			for (int c = s.lsGos.Count, i = 0; i < c; ++i)
			{
				GameObject r = s.lsGos[i];
				if (g != r)
					continue;

				s.lsGos.Remove(r);
				break;
			}
			if (s.lsGos.Count == 0)
			{
				_lsStepClearTerms.Remove(s);
				--n;
                MonMgr.PTR.StepRemoveTime(_iStep);

                //호위 첼린지의 경우 호위VIP가 죽으면 타이머 제거
                _mbUiConnector.DisableTimeLimit();
            }
        }
        RespawnTypeMonCnt();
		_NextStep(ref _lsStepClearTerms);
	}
    /// <summary>
    /// Undoes the time-limit freeze for each REMOVETIME term of the current step. It unlocks hero
    /// movement, calls SwitchUseSkillButtons(false), restarts the timer with iTime on NORMAL
    /// stages, unfades the widgets and turns monster, mercenary and hero AI back on. A step with
    /// two such terms repeats all of this twice.
    /// </summary>
    public void ReviveClearTypeRemove()
    {
        _dicStepClearTerms.TryGetValue(_iStep, out _lsStepClearTerms);

        if (_lsStepClearTerms == null)
            return;

        //호위목표가 부활함으로 스테이지 상황을 부활전의 상태로 돌려준다.
        foreach (StepClearTerms s in _lsStepClearTerms)
        {
            if (s.eType != StepClearType.REMOVETIME)
                continue;

            Hero pHero = TeamMgr.PTR.GetActiveHero();
            pHero.SetMoveLock(false);
            _mbUiConnector.SwitchUseSkillButtons(false);
            if(m_eStageType == eType.NORMAL)
            {
                _mbUiConnector.StartTimeLimit(s.iTime);
            }
            _gIngameUi.SendMessage("SmFadeWidetPanel", false);
            MonMgr.PTR.SwitchAllAi(true);
            TeamMgr.PTR.SwitchMercenaryAi(true);
            if (TeamMgr.PTR.bIsAutoBattle) TeamMgr.PTR.SwitchHeroAi(true);
            else TeamMgr.PTR.ActiveHero().SendMessage("SmMovingPrevent", false);
        }
    }
	#endregion
	#region player died
	/// <summary>
	/// FARM stages show the lose screen and other stages offer revival. Nothing happens without the
	/// UI connector.
	/// </summary>
	public void HandlePlayerKilled()
	{
		if( _mbUiConnector )
		{
            if(m_eStageType == eType.FARM)
            {
                _mbUiConnector.ShowLose();
            }
            else
            {
				_mbUiConnector.ShowRevival();
			}
		}
	}
	public void HideRivival()
	{
		if( _mbUiConnector )
		{
            _mbUiConnector.HideRevival();
		}
	}
	public void ReturnWorldMap()
	{
		if( _mbUiConnector )
		{
			_mbUiConnector.ReturnToLobby();
		}
	}
	#endregion
    #region unity-methods
    /// <summary>
    /// Clears and drops every collection and reference, and resets the singleton so PTR cannot hand
    /// out this destroyed instance. The scratch lists are cleared as well, which empties the
    /// per-step list they last pointed at.
    /// </summary>
    void OnDestroy()
    {
        _dicStepClearTerms.Clear();
        _dicStepClearTerms	= null;
        _lsStepClearTerms.Clear();
        _lsStepClearTerms	= null;
        _dicRespawnRules.Clear();
        _dicRespawnRules	= null;
        _lsRespawnRules.Clear();
        _lsRespawnRules		= null;
        _dicPos.Clear();
        _dicPos				= null;
        _dicEnemyPos.Clear();
        _dicEnemyPos        = null;
        _lsSteps.Clear();
        _lsSteps			= null;
        _dicSteps.Clear();
        _dicSteps			= null;
        _dicSpots.Clear();
        _dicSpots			= null;
        _dicTargets.Clear();
        _dicTargets			= null;
        _dicOtherMercenary.Clear();
        _dicOtherMercenary  = null;
        lsObstacleStep.Clear();
        lsObstacleStep      = null;
        lsActiveEffect.Clear();
        lsActiveEffect      = null;
        lsBarrierEffect.Clear();
        lsBarrierEffect     = null;
        _gIngameUi			= null;
        _mbUiConnector      = null;
        _Mgr				= null;
    }
    #endregion

    #region unity-methods
    /// <summary>
    /// Builds the stage in a fixed order. Positions and steps come first, then obstacles, because
    /// the ReadObstacle* readers need TransObstacle. The UI comes next, because _ReadStageInfo
    /// passes _gIngameUi to MonMgr, followed by the stage data and the team, which is placed from
    /// _dicPos. Effect pooling runs last because it walks the team and monsters created before it.
    /// </summary>
    protected override void _Awake()
    {
        base._Awake();

        _arrIsSendStatus[0] = false;
        _arrIsSendStatus[1] = false;
        _arrIsSendStatus[2] = false;

        if (!CompareTag("StageMgr"))
        {
            tag = "StageMgr";
        }

        //Stage 준비중
        PlayMode pioneer = GetComponent<PlayMode>();
        if (pioneer == null)
        {
            pioneer = goMine.AddComponent<PlayMode>();
        }

        //스테이지의 기본 셋팅을 게임모드에 가져온다
        PlayMode.Init(GameMode.STAGE);
        pStatistics = new StageStatistics();

        _FindPos();
        _FindSteps();
        FindObstacle();
        _FindIngameUI();
        _SetStageName();
        _ReadStageInfo();
        _CreateTeam();
        
        // Seeds the transform-point statistics with the table id of the team's transformer, when
        // InfoMgr has that transformer.
        int transformerid = TeamMgr.PTR._pTeamInfo.iTransformer;

        TransformerInfo transformerinfo = InfoMgr.PTR.GetTransInfo(transformerid);
        if (transformerinfo != null)
        {
            pStatistics.pTransPoint.Init(transformerinfo.iTableId);
        }

        //이펙트 리스트 미리 생성
        effectListPoolCreate();
    }
    /// <summary>
    /// Runs after _Awake. It spawns the current step's one-shot rules and arms its clear terms,
    /// then sets up camera, joystick and music; the joystick needs _mbUiConnector from
    /// _FindIngameUI. FARM turns the time limit off after _StepClear. FindBossLight hides the boss
    /// and victory lights until they are needed.
    /// </summary>
    protected override void _Start()
    {
        _Respawn();
        _StepClear();
        _InitCamera();
        _jogdial = goMine.AddComponent<JogDial>();
        _jogdial.SetJoyStick(_mbUiConnector.GetJoysticHandler());
        SmSwitchAutoBattle(TeamMgr.PTR.bIsAutoBattle);
        JsonLoader.CheckSoundOption();
       _PlayBgm();

        // Loaded here so that StageClearEvent can call OnClearCamera at the end of the stage.
        _stageClearEvent = ResourceMgr.PTR.LoadGo("Prefab/Stage/ClearCamera").GetComponent<ClearCamera>();
        if(m_eStageType == eType.FARM)
        {
            _mbUiConnector.DisableTimeLimit();
        }
        FindBossLight();
    }
    /// <summary>
    /// Scans all GameObjects for an active root named Background. Under its Lights children it
    /// looks up boss_Point light and victory_Point light and switches each one off. If several
    /// matches exist, the last one found is kept.
    /// </summary>
    void FindBossLight()
    {
        GameObject[] GameObjector = UnityEngine.Object.FindObjectsOfType(typeof(GameObject)) as GameObject[];
        for (int i = 0, icount = GameObjector.Length; i < icount; ++i)
        {
            GameObject fender = GameObjector[i];
            if (fender.activeSelf == false)
                continue;
            if (fender.activeInHierarchy == false)
                continue;
            if (fender.transform.parent != null)
                continue;
            if (fender.transform.name != "Background")
                continue;
            for (int j = 0, jcount = fender.transform.childCount; j < jcount; ++j)
            {
                Transform childTrans = fender.transform.GetChild(j);
                Dbg.Warning(Dbg.DP.DP_EXTRA, string.Format("하이락키 리스트 {0}", childTrans.name));
                if (childTrans.transform.name != "Lights")
                    continue;
                Transform statePoint = childTrans.transform.FindChild("boss_Point light");
                if(statePoint != null)
                {
                    tBossAppearLight = statePoint;
                    tBossAppearLight.gameObject.SetActive(false);
                }
                Transform VictoryPoint = childTrans.transform.FindChild("victory_Point light");
                if (VictoryPoint != null)
                {
                    tHeroClearLight = VictoryPoint;
                    tHeroClearLight.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Asks StringMgr for the strings of _iStageId and sends the first one to the UI. Nothing is
    /// sent when it is null.
    /// </summary>
    void _SetStageName()
    {
        string nm, sm;
        StringMgr.PTR.GetStageStr(_iStageId, out nm, out sm);

        if (nm != null)
            _gIngameUi.SendMessage("SmSetStageName", nm);
    }
    /// <summary>
    /// Turns each child of Pos into a numbered step position. Children are sorted by name with
    /// string.Compare and numbered from 1 in that order, not parsed from their names. Children 1-4
    /// map to keys 1-4, but a child named 10 would sort before 2. Inside each child, the
    /// descendants H, M1 and M2 are stored in t1, t2 and t3.
    /// </summary>
    void _FindPos()
	{
		Transform	trPos	= tfMine.FindChild("Pos");
		if (!trPos)
		{
			return;
		}
		List<Transform> ltr = new List<Transform>();
		for (int i = 0, c = trPos.childCount; i < c; ++i)
		{
			ltr.Add(trPos.GetChild(i));
		}
		ltr.Sort(delegate(Transform l, Transform r)
		{
			return (int) string.Compare(l.name, r.name);
		});
		for (int i = 0, c = ltr.Count; i < c; ++i)
		{
			T3	t3	= new T3();
			// GetComponentsInChildren includes the child itself and all nested descendants, so H,
			// M1, M2 and the E and B points may sit at any depth.
			Transform[] lst = ltr[i].GetComponentsInChildren<Transform>();
			foreach (Transform t in lst)
			{
				switch (t.name)
				{
				case "H":
					t3.t1 = t;
					break;
				case "M1":
					t3.t2 = t;
					break;
				case "M2":
					t3.t3 = t;
					break;
				default:
                    // On FARM stages, every other descendant whose name starts with E or B is
                    // collected for placement. Other names are ignored.
                    if(m_eStageType == eType.FARM)
                    {
                        if (_dicEnemyPos.ContainsKey(i + 1) == false)
                        {
                            List2T1 tt = new List2T1();
                            _dicEnemyPos.Add(i + 1, tt);
                        }
                        if (t.name[0] == 'E')
                        {
                            _dicEnemyPos[i + 1].t1.Add(t);
                        }
                        else if (t.name[0] == 'B')
                        {
                            _dicEnemyPos[i + 1].t2.Add(t);
                        }
                    }
					break;
				}
			}
			_dicPos.Add(i + 1, t3);
		}
	}
	/// <summary>
	/// Adds a Step component to each child of Steps and keys it by the integer parsed from the
	/// child's name. Two children with the same number make Dictionary.Add throw.
	/// </summary>
	void _FindSteps()
	{
		Transform	trSteps = tfMine.FindChild("Steps");
		if (!trSteps)
		{
			return;
		}
		for (int i = 0, c = trSteps.childCount; i < c; ++i)
		{
			_lsSteps.Add(trSteps.GetChild(i));
		}
		_lsSteps.Sort(delegate(Transform l, Transform r)
		{
			return (int) string.Compare(l.name, r.name);
		});
		for (int i = 0, c = _lsSteps.Count; i < c; ++i)
		{
			Transform	t	= _lsSteps[i];
			Step	st	= t.gameObject.AddComponent<Step>() as Step;
			_dicSteps.Add(Utils.ToInt32(t.name), st);
		}
	}
	/// <summary>
	/// Creates an Obstacle holder under this object, with children 1, 2 and 3 at the origin. The
	/// obstacle readers parent pillars and barriers to these by step name. TransObstacle is found
	/// by name, so it refers to the first child called Obstacle.
	/// </summary>
	void FindObstacle()
	{
        GameObject Tobstacle = new GameObject("Obstacle");
        Tobstacle.transform.parent = tfMine;
        Tobstacle.transform.position = Vector3.zero;
        TransObstacle = tfMine.FindChild("Obstacle");

        for(int i = 0; i < 3; ++i)
        {
            GameObject temp = new GameObject("empty");
            temp.transform.name = Convert.ToString(i + 1);
            temp.transform.parent = Tobstacle.transform;
            temp.transform.position = Vector3.zero;
            lsObstacleStep.Add(temp.transform);
        }
	}
    /// <summary>
    /// Loads the in-game UI prefab and links it to this manager. If the prefab or its StageIngameUI
    /// is missing, the method returns early and neither SmSetMgr nor the fade message is sent.
    /// </summary>
    void _FindIngameUI()
    {
        _gIngameUi = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/IngameUI");
        if (!_gIngameUi)
        {
            return;
        }
        _mbUiConnector	= _gIngameUi.GetComponent<StageIngameUI>();
        if (!_mbUiConnector)
        {
            return;
        }

        _gIngameUi.SendMessage("SmSetMgr", goMine);
        _gIngameUi.SendMessage("SmStartFade", true);
    }
	void _ReadStageInfo()
	{
        if(m_eStageType == eType.NORMAL)
        {
		    _srCsv				= StageMgr.s_srCsv;
		    string[] csvs		= ResLoadMgr.PTR.LoadText("Csvs/StgMons/", s_srCsv);
		    int n				= 0;
		    _ReadStageInfo( csvs[++n] );
		    n = _ReadMon( csvs, ++n, _iStageLv, goMine, _gIngameUi);
		    n = _ReadSpot( csvs, ++n );
		    n = _ReadTarget( csvs, ++n, _iStageLv );
            n = _ReadPatternObj(csvs, goMine, ++n);
			for (int i = 0; i < _iStepCnt; ++i)
			{
				n = _ReadRespawnRules(csvs, ++n);
			}
			for (int j = 0; j < _iStepCnt; ++j)
			{
				n = _ReadStageClearTerms(csvs, ++n);
			}
            n = ReadObstacleActive(csvs, ++n);
            n = ReadObstacleBarrier(csvs, ++n);
        }
        else if (m_eStageType == eType.FARM)
        {
            // FARM stages have three steps built from tables. Each step gets a MONALLKILL term and
            // three waves of respawn rules, and enemy-side mercenaries are added afterwards.
            _iStepCnt = 3;
            MonMgr.PTR.Init(goMine);
            _dicStepClearTerms = new Dictionary<int, List<StepClearTerms>>();

            int iStageTblId = s_iTblid;

            Dictionary<int, List<FarmMonsterDataTbl>> dicMonsterTable = new Dictionary<int, List<FarmMonsterDataTbl>>();

            // Scans farm monster rows from id 1 upward and stops at the first id with no row,
            // grouping this stage's rows by wave number. Rows after a gap in the ids are never
            // seen.
            for (int iIndex = 1; ; ++iIndex)
            {
                FarmMonsterDataTbl find = FarmMonsterDataTblMgr.PTR.Find(iIndex);
                if (find == null)
                    break;

                if(find.iStage == iStageTblId)
                {
                    if (dicMonsterTable.ContainsKey(find.iWave) == false)
                        dicMonsterTable.Add(find.iWave, new List<FarmMonsterDataTbl>());
                    dicMonsterTable[find.iWave].Add(find);
                }
            }

			for (int i = 1; i <= 3; ++i)	// stage
			{
                List<RespawnRules> lsRule = new List<RespawnRules>();

                List<StepClearTerms> lsClear = new List<StepClearTerms>();

                // 죽이는 조건
                StepClearTerms cls = new StepClearTerms();
				cls.eType = StepClearType.MONALLKILL;
				lsClear.Add(cls);
				_dicStepClearTerms.Add(i, lsClear);


				for (int j = 0; j < 3; ++j)	// wave
				{
					// 생성 조건
					RespawnRules rules = new RespawnRules();

                    // Row j of wave i. Waves 1-3 each need at least three rows for this stage,
                    // otherwise this lookup throws.
                    FarmMonsterDataTbl tData = dicMonsterTable[i][j];

                    int iMon1 = tData.iMonter1_Id;
                    int iMon2 = tData.iMonter2_Id;
                    int iMon3 = tData.iMonter3_Id;
                    int iMon4 = tData.iMonter4_Id;
                    int iMon5 = tData.iMonter5_Id;
                    int iMon6 = tData.iMonter6_Id;
                    int iMon7 = tData.iMonter7_Id;
                    int iMon8 = tData.iMonter8_Id;
                    int iMon9 = tData.iMonter9_Id;

                    // Up to nine monsters per row. An id with no EnemyTbl entry leaves a null
                    // slot, which is skipped.
                    EnemyTbl[] TEnemy = new EnemyTbl[9];
                    TEnemy[0] = EnemyTblMgr.PTR.Find(iMon1);
                    TEnemy[1] = EnemyTblMgr.PTR.Find(iMon2);
                    TEnemy[2] = EnemyTblMgr.PTR.Find(iMon3);
                    TEnemy[3] = EnemyTblMgr.PTR.Find(iMon4);
                    TEnemy[4] = EnemyTblMgr.PTR.Find(iMon5);
                    TEnemy[5] = EnemyTblMgr.PTR.Find(iMon6);
                    TEnemy[6] = EnemyTblMgr.PTR.Find(iMon7);
                    TEnemy[7] = EnemyTblMgr.PTR.Find(iMon8);
                    TEnemy[8] = EnemyTblMgr.PTR.Find(iMon9);
                    
                    // 0 ~ 9 , 9 ~ 18, 18 ~ 27

					for (int h = 0; h < 9; ++h)
					{
                        if (TEnemy[h] == null)
                            continue;
                        
						// 실제 몬스터
						GameObject go = ResLoadMgr.PTR.LoadGo(TEnemy[h].srPrefab);
						Enemy enemy = go.GetComponent<Enemy>();
						if (enemy == null)
						{
							enemy = go.AddComponent<Enemy>();
						}

                        // Row j uses E points j*9 to j*9+8 of Pos child i. Example: row 1, slot 4
                        // takes point 13, so a fully populated step needs 27 E points.
                        Vector3 vtemp = _dicEnemyPos[i].t1[h + (j * 9)].position;

                        go.transform.position = vtemp;
                        go.transform.rotation = Quaternion.LookRotation( Vector3.back );

                        // Every farm monster takes its enemy level from the ExpTbl row for the
                        // player's farm plunder level.
                        ExpTbl expTable = ExpTblMgr.PTR.Find(InfoMgr.PTR._pFarmPlunderInfo._Level);

                        enemy.SetMonsterInfo(TEnemy[h].i_id, expTable.iFarmGradeEnemyLevel, vtemp );

						// Registered with MonMgr under step i and listed on the rule, which later
						// switches it on.
						MonMgr.PTR.AddMonInStep(i, enemy);
						rules.lsMons.Add(go);
					}


					// The first row's rule is TIME, which _Respawn fires as soon as the step
					// starts. Later rows become MONCOUNT rules that wait until the step's active
					// enemies drop to 3.
					if (j == 0)
					{
						rules.eType = RespawnType.TIME;
                        if (i == 0)
                        {
                            rules.iHp = 2;
                        }
                        else
                        {
                            rules.iHp = 0;
                        }
					}
					else
					{
						rules.eType = RespawnType.MONCOUNT;
						rules.iHp = 3;		// wave box count
					}

					// 여시서 스테이지의 몬스터들과 프로듀서 NPC들을 설정함.
					rules.gObj	= null;
					rules.tPos	= null;

					lsRule.Add(rules);
				}

                // Keeps every monster created for this step hidden until its respawn rule releases
                // it.
                MonMgr.PTR.SwitchOffMonsters();

                _dicRespawnRules.Add(i, lsRule);
			}

            // 용병 설정
            int [] Step         = new int[5] { 1, 1, 2, 2, 3 };
            int [] Position     = new int[5] { 1, 2, 1, 2, 2 };

			for (int j = 0; j < InfoMgr.PTR._lsFarmEnemyTeam.Count; ++j)
			{
				MercenaryInfo pMer = InfoMgr.PTR._lsFarmEnemyTeam[j];
                // Empty slots and table id 0 are skipped, but j still advances, so the placement
                // follows slot position.
                if (pMer == null || pMer.iTableId == 0)
                    continue;

                Mercenary merceanry = CreateMercenary(pMer, MercenaryIndex.FIRST, PvpActorType.OTHER_MERCENARY1);

                if (merceanry)
			    {
				    merceanry.goMine.name += " Other";
                    Transform t = _dicEnemyPos[Step[j]].t2[j % 2];

                    Transform trMerceanry = merceanry.goMine.transform;
                    trMerceanry.position = t.position;
                    trMerceanry.rotation = t.rotation;
                    

                    // Hidden until the wave's rule fires. MercenaryRespawnCoroutine then activates
                    // it and turns its AI on.
                    merceanry.goMine.SetActive( false );


                    if (_dicOtherMercenary.ContainsKey(Step[j]) == true)
                    {
                        _dicOtherMercenary[Step[j]].Add(merceanry);
                    }
                    else
                    {
                        List<Mercenary> lsMer = new List<Mercenary>();
                        lsMer.Add(merceanry);
                        _dicOtherMercenary.Add(Step[j], lsMer);
                    }
                    _dicRespawnRules[Step[j]][Position[j]].lsMercenary.Add(merceanry.goMine);

                    // Adds the OTHER_MERCENARY_ALLKILL term to a step only once, however many
                    // enemy mercenaries it gets.
                    bool IsExist = true;
                    for (int k = 0; k < _dicStepClearTerms[Step[j]].Count; ++k)
                    {
                        if( _dicStepClearTerms[Step[j]][k].eType == StepClearType.OTHER_MERCENARY_ALLKILL )
                        {
                            IsExist = false;
                            break;
                        }
                    }

                    if( IsExist )
                    {
                        StepClearTerms cls = new StepClearTerms();
                        cls.eType = StepClearType.OTHER_MERCENARY_ALLKILL;

                        _dicStepClearTerms[Step[j]].Add(cls);
                    }
			    }
            }
            // Fires step 1's TIME rule here. Because _Respawn removes fired one-shot rules, the
            // second call from _Start does not spawn the first wave again.
            _Respawn();
        }
	}
	/// <summary>
	/// Field layout: 0 stage id, 1 level, 2 scene, 3 fog colour split on '-', and an optional 4
	/// step count (3 when absent). The fog colour is applied to RenderSettings immediately and also
	/// kept in _kFogColor.
	/// </summary>
	void _ReadStageInfo(string csv)
	{
		string[] csvs	= _CsvSplit(csv);
		_iStageId		= Utils.ToInt32(csvs[0]);
        _iStageLv		= Utils.ToInt32(csvs[1]);
		_srScene		= csvs[2];
		RenderSettings.fogColor = Utils.ToColorPalette(csvs[3], '-');
		_kFogColor = RenderSettings.fogColor;
		if (csvs.Length == 4)
		{
            _iStepCnt	= 3;
		}
		else if (csvs.Length >= 5)
		{
			_iStepCnt	= Utils.ToInt32(csvs[4]);
		}
	}
	/// <summary>
	/// Splits a CSV line on commas. An empty result is reported through Dbg.Assert and returns
	/// null.
	/// </summary>
	string[] _CsvSplit(string csv)
	{
		string[] csvs	= csv.Split(',');
		if (csvs.Length == 0)
		{
			Dbg.Assert("StageMgr._CsvSplit()");
			return	null;
		}
		return	csvs;
	}
	/// <summary>
	/// MonMgr parses the monster lines itself. This method only reads the header's last field as
	/// the line count and returns the index of the last monster line.
	/// </summary>
	int	_ReadMon(string[] csvs, int j, int lv, GameObject mgr, GameObject gUi)
	{
		MonMgr.PTR.Init(csvs, j, lv, mgr, gUi);
		string[] s = _CsvSplit(csvs[j]);
		return	j + Utils.ToInt32(s[s.Length - 1]);
	}
	/// <summary>
	/// Spot lines are: group, name, box size x/y/z, position x/y/z. The y position is replaced with
	/// 0, whatever the file says. Each spot becomes a trigger box named name-counter-s under its
	/// group's parent. The counter runs across all groups, and the -s suffix is what _FindGoByTag
	/// recognises. A count of 0 creates no Spots root.
	/// </summary>
	int	_ReadSpot( string[]	csvs, int j )
	{
		string[] s = _CsvSplit(csvs[j]);
		int c = Utils.ToInt32(s[s.Length - 1]);
		if (c == 0)
			return	j + c;

		Transform		root = Utils.NewGameObject("Spots", tfMine).transform;
        int i = 0;
		for (int k = j + 1; k < j + c + 1; ++k)
		{
			string[]	csv = csvs[k].Split(',');
            int n = 0;
			int		q	= Utils.ToInt32(csv[n]);
			string	r	= csv[++n];
			float	h	= Utils.ToFloat(csv[++n]);
			float	g	= Utils.ToFloat(csv[++n]);
			float	f	= Utils.ToFloat(csv[++n]);
			float	x	= Utils.ToFloat(csv[++n]);
			float	y	= Utils.ToFloat(csv[++n]);
            y = 0;
			float	z	= Utils.ToFloat(csv[++n]);
			Transform	p = null;
			_dicSpots.TryGetValue(q, out p);
			if (!p)
			{
				p = Utils.NewGameObject(q.ToString(), root).transform;
				_dicSpots.Add(q, p);
			}
            GameObject	o	= Utils.NewGameObject(string.Format("{0}-{1}-s", r, ++i), p);
			o.transform.position	= new Vector3(x, y, z);
			BoxCollider	bx	= o.AddComponent<BoxCollider>();
			bx.size				= new Vector3(h, g, f);
			bx.isTrigger		= true;
            
			HeroMoveTargetSpot	tst	= o.AddComponent<HeroMoveTargetSpot>();
		}
		return	j + c;
	}

    /// <summary>
    /// Reads the optional pattern-object section. When its count is 0 or its first field is not
    /// PatternObj, it returns j - 1 so the caller's ++n lands on this line again as the first
    /// respawn header. Each line places an enemy prefab at fields 1-3 under a Pattern holder and
    /// sets the holder's trigger box from fields 4-9. With several lines, the last one becomes
    /// PatternObject.
    /// </summary>
    int _ReadPatternObj(string[] csvs, GameObject mgr, int j)
    {
        string[] s = _CsvSplit(csvs[j]);
        int c = Utils.ToInt32(s[s.Length - 1]);
        if (c <= 0)
            return j - 1;

        string r = s[0];
        if (r != "PatternObj")
            return j - 1;

        GameObject obj = new GameObject("Pattern");
        obj.transform.parent = mgr.transform;
        obj.transform.position = Vector3.zero;
        obj.transform.localPosition = Vector3.zero;
        BoxCollider bx = obj.AddComponent<BoxCollider>();
        bx.isTrigger = true;

        for (int k = j + 1; k < j + c + 1; ++k)
        {
            string[] cvs = csvs[k].Split(',');

            // If the id is not in EnemyTbl, r keeps its previous value: the section name or the
            // last prefab path loaded.
            EnemyTbl enemy = EnemyTblMgr.PTR.Find(Utils.ToInt32(cvs[cvs.Length - 1]));
            if (enemy != null)
                r = enemy.srPrefab;

			GameObject temp = ResLoadMgr.PTR.LoadGo(r);
            if (!temp)
                continue;

            temp.SetActive(false);

            float x = Utils.ToFloat(cvs[1]);
            float y = Utils.ToFloat(cvs[2]);
            float z = Utils.ToFloat(cvs[3]);
            temp.name               = cvs[0];
            temp.transform.parent = obj.transform;

            temp.transform.localPosition = Vector3.zero;
            temp.transform.position = Vector3.zero;
            temp.transform.localPosition = new Vector3(x, y, z);
            PatternObject = temp;
            PatternObject.SetActive(false);
            bx.center = new Vector3(Utils.ToFloat(cvs[4]), Utils.ToFloat(cvs[5]), Utils.ToFloat(cvs[6]));
            bx.size = new Vector3(Utils.ToFloat(cvs[7]), Utils.ToFloat(cvs[8]), Utils.ToFloat(cvs[9]));
            PatternObjectPos = bx.center;
        }
        return j + c;
    }
	/// <summary>
	/// Target lines are: group, name, enemy id, level offset, position x/y/z, with y forced to 0.
	/// The offset is added to the stage level, so offset 2 at level 10 gives 12. Each loaded prefab
	/// is renamed with a -id-level-counter-t suffix, which _FindGoByTag routes to _FindTarget.
	/// </summary>
	int	_ReadTarget( string[]	csvs, int j, int lv )
	{
		string[] s = _CsvSplit(csvs[j]);
		int c = Utils.ToInt32(s[s.Length - 1]);
		if (c == 0)
			return	j + c;
		Transform		root = Utils.NewGameObject("Targets", tfMine).transform;
		int i = 0;
		for (int k = j + 1; k < j + c + 1; ++k)
		{
			string[]	cvs = csvs[k].Split(',');
            int n = 0;
			int		q	= Utils.ToInt32(cvs[n]);
			string	r	= cvs[++n];
			int		id	= Utils.ToInt32(cvs[++n]);
			int		tlv	= Utils.ToInt32(cvs[++n]) + lv;
			float	x	= Utils.ToFloat(cvs[++n]);
			float	y	= Utils.ToFloat(cvs[++n]);
			y = 0;
			float	z	= Utils.ToFloat(cvs[++n]);
			Transform	p = null;
			_dicTargets.TryGetValue(q, out p);
			if (!p)
			{
				p = Utils.NewGameObject(q.ToString(), root).transform;
				_dicTargets.Add(q, p);
			}

			EnemyTbl pEnemyTbl = EnemyTblMgr.PTR.Find(id);
			if (pEnemyTbl != null)
				r = pEnemyTbl.srPrefab;
			GameObject	o	= ResLoadMgr.PTR.LoadGo(r);
			if (!o)
			{
				continue;
			}
			o.name		+= string.Format("-{0}-{1}-{2}-{3}", id, tlv, ++i, "t");
			o.transform.parent		= p;
			o.transform.position	= new Vector3(x, y, z);
		}
		return	j + c;
	}
	/// <summary>
	/// Field 4 of the block header holds the number of rules. Each rule consumes its own line plus
	/// the monster lines it lists, and the index of the last consumed line is returned.
	/// </summary>
	int	_ReadRespawnRules( string[]	csvs, int j )
	{
		string[]	s		= _CsvSplit(csvs[j]);
		int		n			= Utils.ToInt32(s[4]);
		for (int i = 0; i < n; ++i)
		{
			j = _ReadRespawnType(csvs, ++j);
		}
		return	j;
	}
	/// <summary>
	/// Builds one respawn rule. Its step comes from field 0 of the rule line, not from the block
	/// being read. Field 1 names the type, and the fields after it depend on the type: a threshold
	/// in iHp, an object from MonMgr or by tag, or a spot. The last field counts the monster-name
	/// lines that follow, and names MonMgr cannot find are dropped.
	/// </summary>
	int	_ReadRespawnType( string[]	csvs, int j )
	{
		string[]	csv	= _CsvSplit(csvs[j]);

		int	step	= Utils.ToInt32(csv[0]);

		List<RespawnRules>	ls	= null;
		_dicRespawnRules.TryGetValue(step, out ls);
		if (ls == null)
		{
			ls = new List<RespawnRules>();
			_dicRespawnRules.Add(step, ls);
		}
		RespawnRules	r	= new RespawnRules();
		r.eType				= _RespawnType(csv[1]);
		switch (r.eType)
		{
		  case RespawnType.HEROHP:
		  case RespawnType.MERCENARYHP:
			{
				r.iHp	= Utils.ToInt32(csv[2]);
				break;
			}
		  case RespawnType.TARGETHP:
			{
				r.iHp		= Utils.ToInt32(csv[2]);
				r.gObj	= MonMgr.PTR.Find(step, csv[3]);
				break;
			}
		  case RespawnType.TIME:
			{
				r.iHp		= Utils.ToInt32(csv[2]);
				break;
			}
		  case RespawnType.TANSFORMERAPPEAR:
			{
				break;
			}
		  case RespawnType.TARGETAPPEAR:
		  case RespawnType.TARGETREMOVE:
			{
				r.gObj		= MonMgr.PTR.Find(step, csv[2]);
				break;
			}
		  case RespawnType.HEROMOVE:
			{
				r.tPos	= _FindSpot(step, csv[2]);
				break;
			}
		  case RespawnType.TARGETMOVE:
			{
				r.gObj	= _FindGoByTag(step, csv[2]);
				r.tPos	= _FindSpot(step, csv[3]);
				break;
			}
		  case RespawnType.BOSSMONAPPEAR:
			{
				r.gObj = MonMgr.PTR.Find(step, csv[2]);
				break;
			}
		  case RespawnType.TARGETDIEAPPEAR:
			{
				r.gObj = MonMgr.PTR.Find(step, csv[2]);
				break;
			}
		}
		int	c	= Utils.ToInt32(csv[csv.Length - 1]);
		for (int i = j + 1; i < j + c + 1; ++i)
		{
			string[]	csv2	= _CsvSplit(csvs[i]);
			GameObject go		= MonMgr.PTR.Find(step, csv2[0]);
			if (go)
			{
				r.lsMons.Add(go);
			}
		}
		ls.Add(r);
		return	j + c;
	}
	/// <summary>
	/// Enum.Parse is case-sensitive. An unknown name yields NONE, which no handler here acts on.
	/// </summary>
	RespawnType	_RespawnType( string type )
	{
		try
		{
			return (RespawnType) Enum.Parse(typeof(RespawnType), type);
		}
		catch (Exception)
		{
			return RespawnType.NONE;
		}

	}
	/// <summary>
	/// Field 4 of the block header counts the clear terms that follow.
	/// </summary>
	int	_ReadStageClearTerms( string[] csvs, int j )
	{
		string[]	s	= _CsvSplit(csvs[j]);

		int n = Utils.ToInt32(s[4]);
		for (int i = 0; i < n; ++i)
		{
			j = _ReadStageClearType(csvs, ++j);
		}
		return	j;
	}
	/// <summary>
	/// Builds one clear term from field 0 (step) and field 1 (type), plus spot, tag or time fields
	/// depending on the type. The last field counts the object lines after it; each is resolved by
	/// _FindGoByTag and skipped when not found.
	/// </summary>
	int	_ReadStageClearType(string[] csvs, int j)
	{
		string[]	csv	= _CsvSplit(csvs[j]);

		int step		= Utils.ToInt32(csv[0]);

		List<StepClearTerms>	ls	= null;
		_dicStepClearTerms.TryGetValue(step, out ls);
		if (ls == null)
		{
			ls = new List<StepClearTerms>();
			_dicStepClearTerms.Add(step, ls);
		}
        StepClearTerms s    = new StepClearTerms();
		s.eType			= _StepClearType(csv[1]);
		switch (s.eType)
		{
		  case     StepClearType.MONALLKILL:
			{
				break;
			}
		  case     StepClearType.HEROMOVE:
			{
				s.tPos						= _FindSpot(step, csv[2]);
				break;
			}
		  case     StepClearType.TARGETMOVE:
			{
				s.gObj	= _FindGoByTag(step, csv[2]);
				s.tPos	= _FindSpot(step, csv[3]);
				break;
			}
		  case     StepClearType.PROTECT:
		  case     StepClearType.REMOVE:
			{
				break;
			}
		  case     StepClearType.LIVETIME:
		  case     StepClearType.REMOVETIME:
			{
				s.iTime						= Utils.ToInt32(csv[2]);
				break;
			}
		}
		int	c	= Utils.ToInt32(csv[csv.Length - 1]);
		for (int i = j + 1; i < j + c + 1; ++i)
		{
			GameObject go	= _FindGoByTag(step, csvs[i]);
			if (go)
			{
				s.lsGos.Add(go);
			}
		}
		ls.Add(s);
		return	j + c;
	}
    /// <summary>
    /// Reads the ObstacleActive section when field 1 of the header says so; otherwise it returns j
    /// - 1 so ReadObstacleBarrier reads the same line. Each line gives step holder, kind, effect
    /// type, loop time, actor id, level, radius and position (fields 9-11). Objects whose info
    /// component exists are listed in lsActiveEffect. With no obstacle root, or past the end of the
    /// data, it returns 0.
    /// </summary>
    int ReadObstacleActive(string[] csvs, int j)
    {
        if (TransObstacle == null)
            return 0;

        if (csvs.Length <= j)
            return 0;

        string[] s = _CsvSplit(csvs[j]);
        if (s[1].ToString() != "ObstacleActive")
            return j -= 1;

        int c = Utils.ToInt32(s[s.Length - 1]);
        for (int i = j + 1; i < j + c + 1; ++i)
        {
            string[] cnt = csvs[i].Split(',');
            Transform _trStep = TransObstacle.FindChild(cnt[0]);
            if (_trStep == null)
                continue;
            switch ((int)Utils.ToInt32(cnt[3]))
            {
                case (int)eObatacleKind.KIND_PILLAR_ACTIVATE:
                case (int)eObatacleKind.KIND_PILLAR_LOOP:
					{
						GameObject go = ObjectUtils.CreateObject(ObjectUtils.LoadPrefab("Prefab/ObstaclePlilart"), _trStep.transform);
						go.transform.name = String.Format("{0}_{1}_{2}_{3}_{4}", go.transform.name, cnt[0], cnt[2], cnt[3], cnt[4]);
						go.transform.position = new Vector3(Utils.ToFloat(cnt[9]), Utils.ToFloat(cnt[10]), Utils.ToFloat(cnt[11]));
						ObstaclePillartInfo info = go.GetComponent<ObstaclePillartInfo>();
						if (info)
						{
							info.effectKind = (eObatacleKind)Utils.ToInt32(cnt[3]);
							info.effectType = (eObatacleEffectType)Utils.ToInt32(cnt[4]);
							info.fLoopTime = Utils.ToFloat(cnt[5]);
							// The effect type selects a fixed skill id. Any other type leaves
							// iSkillId unchanged.
							switch (info.effectType)
							{
								case eObatacleEffectType.EOBATACLEEFFECT_FIRE: info.iSkillId = 11000; break;
								case eObatacleEffectType.EOBATACLEEFFECT_ICE: info.iSkillId = 11001; break;
								case eObatacleEffectType.EOBATACLEEFFECT_ELECTRIC: info.iSkillId = 11002; break;
								case eObatacleEffectType.EOBATACLEEFFECT_POISION: info.iSkillId = 11003; break;
								case eObatacleEffectType.EOBATACLEEFFECT_STON: info.iSkillId = 11004; break;
							}
							info.nActorId = Utils.ToInt32(cnt[6]);
							info.nActorLevel = Utils.ToInt32(cnt[7]);
							info.InitSetting();

							ActiveEffect active = new ActiveEffect();
							active.nStap = Utils.ToInt32(cnt[0]);
							active.gActive = go;
							lsActiveEffect.Add(active);
						}
						break;
					}
                case (int)eObatacleKind.KIND_PILLAR_POS:
					{
						GameObject go = ObjectUtils.CreateObject(ObjectUtils.LoadPrefab("Prefab/ObstaclePos"), _trStep.transform);
						go.transform.name = String.Format("{0}_{1}_{2}_{3}_{4}", go.transform.name, cnt[0], cnt[2], cnt[3], cnt[4]);
						go.transform.position = new Vector3(Utils.ToFloat(cnt[9]), Utils.ToFloat(cnt[10]), Utils.ToFloat(cnt[11]));
						ObstaclePosInfo info = go.GetComponent<ObstaclePosInfo>();
						if (info)
						{
							info.effectKind = (eObatacleKind)Utils.ToInt32(cnt[3]);
							info.effectType = (eObatacleEffectType)Utils.ToInt32(cnt[4]);
							info.fLoopTime = Utils.ToFloat(cnt[5]);
							switch (info.effectType)
							{
								case eObatacleEffectType.EOBATACLEEFFECT_FIRE: info.iSkillId = 11000; break;
								case eObatacleEffectType.EOBATACLEEFFECT_ICE: info.iSkillId = 11001; break;
								case eObatacleEffectType.EOBATACLEEFFECT_ELECTRIC: info.iSkillId = 11002; break;
								case eObatacleEffectType.EOBATACLEEFFECT_POISION: info.iSkillId = 11003; break;
								case eObatacleEffectType.EOBATACLEEFFECT_STON: info.iSkillId = 11004; break;
							}
							info.nActorId = Utils.ToInt32(cnt[6]);
							info.nActorLevel = Utils.ToInt32(cnt[7]);
							info.fReactionRadius = Utils.ToFloat(cnt[8]);
							info.InitSetting();

							ActiveEffect active = new ActiveEffect();
							active.nStap = Utils.ToInt32(cnt[0]);
							active.gActive = go;
							lsActiveEffect.Add(active);
						}
						break;
					}
            }
        }
        return j + c;
    }
    /// <summary>
    /// Reads the ObstacleBarrier section the same way. A barrier line is followed by nBarrierCount
    /// point lines, whose fields 3-5 are coordinates. Both i and j jump past those lines, and since
    /// the loop bound uses j, the bound moves too. Example: a header at j with count 1 and two
    /// points reads lines j+1 to j+3 and returns j+3.
    /// </summary>
    int ReadObstacleBarrier(string[] csvs, int j)
    {
        if (TransObstacle == null)
            return 0;

        if (csvs.Length <= j)
            return 0;

        string[] s = _CsvSplit(csvs[j]);
        if (s[1].ToString() != "ObstacleBarrier")
            return j -= 1;
        int c = Utils.ToInt32(s[s.Length - 1]);
        for (int i = j + 1; i < j + c + 1; ++i)
        {
            string[] cnt = csvs[i].Split(',');
            Transform _trStep = TransObstacle.FindChild(cnt[0]);
            if (_trStep == null)
                continue;
            eObatacleKind effect = (eObatacleKind)Utils.ToInt32(cnt[3]);
            switch ((int)effect)
            {
                case (int)eObatacleKind.KIND_BARRIER:
					{
						GameObject go = ObjectUtils.CreateObject(ObjectUtils.LoadPrefab("Prefab/ObstacleBarrier"), _trStep.transform);
						go.transform.name = String.Format("{0}_{1}_{2}_{3}_{4}", go.transform.name, cnt[0], cnt[2], cnt[3], cnt[4]);
						go.transform.position = new Vector3(Utils.ToFloat(cnt[9]), Utils.ToFloat(cnt[10]), Utils.ToFloat(cnt[11]));
						ObstacleBarrierInfo info = go.GetComponent<ObstacleBarrierInfo>();
						if (info)
						{
							info.effectKind = (eObatacleKind)Utils.ToInt32(cnt[3]);
							info.effectType = (eObatacleEffectType)Utils.ToInt32(cnt[4]);
							info.nBarrierCount = Utils.ToInt32(cnt[5]);
							info.sBarrierDelObj = cnt[6].ToString();
							switch (info.effectType)
							{
								case eObatacleEffectType.EOBATACLEEFFECT_FIRE: info.iSkillId = 11000; break;
								case eObatacleEffectType.EOBATACLEEFFECT_ICE: info.iSkillId = 11001; break;
								case eObatacleEffectType.EOBATACLEEFFECT_ELECTRIC: info.iSkillId = 11002; break;
								case eObatacleEffectType.EOBATACLEEFFECT_POISION: info.iSkillId = 11003; break;
								case eObatacleEffectType.EOBATACLEEFFECT_STON: info.iSkillId = 11004; break;
							}

							BarrierEffect barrier = new BarrierEffect();
							barrier.nStap = Utils.ToInt32(cnt[0]);
							barrier.gBarrier = go;
							barrier.sBarrierDelObj = info.sBarrierDelObj;
							lsBarrierEffect.Add(barrier);

							for (int a = i + 1; a < i + info.nBarrierCount + 1; ++a)
							{
								string[] scnt = csvs[a].Split(',');
								info.BarrierList(Utils.ToFloat(scnt[3]), Utils.ToFloat(scnt[4]), Utils.ToFloat(scnt[5]));
							}
							info.nActorId = Utils.ToInt32(cnt[7]);
							info.nActorLevel = Utils.ToInt32(cnt[8]);
							info.InitSetting();
							j += info.nBarrierCount;
							i += info.nBarrierCount;
						}
						break;
					}
           }
        }
        return j + c;
    }
	StepClearType	_StepClearType( string type )
	{
		if (StepClearType.MONALLKILL.ToString() == type)
		{
			return StepClearType.MONALLKILL;
		}
		if( StepClearType.HEROMOVE.ToString() == type )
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
	/// Resolves a CSV object name by the text after its last hyphen. m asks MonMgr, t searches the
	/// step's targets, and s or anything else gives null. Example: a name ending in -3-12-1-t is
	/// looked up among the targets.
	/// </summary>
	GameObject _FindGoByTag( int step, string name )
	{
		if (string.IsNullOrEmpty(name))
		{
			return null;
		}
		string[]	csvs	= name.Split('-');
		string		str		= csvs[csvs.Length - 1];
		switch (str)
		{
		  case "m":
			{
				return	MonMgr.PTR.Find(step, name);
			}
		  case "s":
			{
				return	null;
			}
		  case "t":
			{
				return	_FindTarget(step, name).gameObject;
			}
		}
		return	null;
	}
	/// <summary>
	/// Creates the team and places it on step 1's positions: hero and transformer on t1 (the
	/// transformer hidden), the first mercenary on t2 and all others on t3. Both hero bodies get an
	/// AudioListener, and every member gets an ally marker. If step 1 has no position, members are
	/// created but neither placed nor marked.
	/// </summary>
	void _CreateTeam()
	{
		TeamMgr.PTR.CreateTeamMember();
        T3 t3 = _StepPos(_iStep);
        if (t3 == null)
        {
            return;
        }
		GameObject hero = TeamMgr.PTR.GetTeamMember(TeamMemberIdx.HERO);
		if (hero)
		{
			hero.transform.position = t3.t1.position;
			hero.AddComponent<AudioListener>();
            Hero his = hero.GetComponent<Hero>();
            if (his)
            {
                his._pNma.Switch( true );
            }
            //아군 머리 위 마커 생성 
            GameObject gOurMarking = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Our");
            Utils.Attach(gOurMarking.transform, hero.transform);
        }

		hero = TeamMgr.PTR.GetTeamMember(TeamMemberIdx.TRANSFORMER);
		if (hero)
		{
			hero.transform.position = t3.t1.position;
			hero.AddComponent<AudioListener>();
			hero.SetActive(false);
            Hero his = hero.GetComponent<Hero>();
            if (his)
            {
                his._pNma.Switch(true);
            }

            //아군 머리 위 마커 생성 
            GameObject gOurMarking = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Our");
            Utils.Attach(gOurMarking.transform, hero.transform);
        }

		List<GameObject> mericenaries = TeamMgr.PTR.Mercenarys;
		for (int i = 0, c = mericenaries.Count; i < c; ++i)
		{
			GameObject p = mericenaries[i];
			if (i == 0)
			{
				p.transform.position = t3.t2.position;
			}
			else
			{
				p.transform.position = t3.t3.position;
			}

			//아군 머리 위 마커 생성 
			GameObject gOurMarking = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Our");
			Utils.Attach(gOurMarking.transform, p.transform);
		}
	}

    /// <summary>
    /// Loads the mercenary prefab named by its table row and adds a new Mercenary to it. A null
    /// info or a failed load returns null. Stats are calculated on the info before SetMercenaryInfo
    /// receives it.
    /// </summary>
    public static Mercenary CreateMercenary(MercenaryInfo p, MercenaryIndex eIdx, PvpActorType e )
	{
		string path = string.Empty;
		if (p == null)
		{
			return null;
		}
		MercenaryTbl r = MercenaryTblMgr.PTR.Find(p.iTableId);
		if (r != null)
		{
			path = r.srPrefab;
		}
		GameObject	g	= ResLoadMgr.PTR.LoadGo(path);
		if (!g)
		{
			return null;
		}
		Mercenary	mer	= g.AddComponent<Mercenary>();
        p.CalculateStats();
		mer.SetMercenaryInfo(eIdx, p, e);
		mer._pNma.Switch(true);
		return	mer;
	}
	/// <summary>
	/// Starts the staggered activation of the given objects. An empty list starts nothing.
	/// </summary>
	void _SwitchMercenary(List<GameObject> ls, bool b)
	{
		if( ls.Count <= 0 )
		{
			return;
		}
		StartCoroutine(MercenaryRespawnCoroutine(ls));
	}
    /// <summary>
    /// For each object in turn, plays the heal-cast effect at its position, waits 0.2 s, then
    /// activates it and turns its AI on. Three objects appear at about 0.2, 0.4 and 0.6 s.
    /// Destroyed entries are skipped without waiting.
    /// </summary>
    IEnumerator MercenaryRespawnCoroutine(List<GameObject> ls)
    {
        int count = ls.Count;
        for (int i = 0; i < count; ++i)
        {
            GameObject g = ls[i];
            if (!g)
            {
                continue;
            }

			GameObject gShield = EffectPool.Inst.Get( "Prefab/Effects/Ch_Common/Skill_HealCast2" );
			if( gShield != null )
			{
				gShield.transform.position = g.transform.position;
				SelfDestructFx self;
				self = gShield.GetComponent<SelfDestructFx>();
				if( !self )
					self = gShield.AddComponent<SelfDestructFx>();
				self._fTime			= 0;
				self.Init();
			}
			yield return new WaitForSeconds(0.2f);
			g.SetActive(true);
            g.SendMessage("SmSwitchAiOnOff", true);
        }
    }

	T3	_StepPos(int step)
	{
		T3	t3	= null;
		_dicPos.TryGetValue(step, out t3);
		return	t3;
	}

    /// <summary>
    /// Position set of the current step, or null.
    /// </summary>
    public T3 nowStepPos()
    {
        T3 t3 = null;
        _dicPos.TryGetValue(_iStep, out t3);
        return t3;
    }

	/// <summary>
	/// Plays s_srBgm looping on this object. An empty name plays nothing.
	/// </summary>
	void _PlayBgm()
	{
        if(!string.IsNullOrEmpty( s_srBgm ))
		    SoundMgr.PTR.Play(goMine, SoundType.BGM, "Sound/Bgm/" + s_srBgm, true);
	}

	
	/// <summary>
	/// Applies the current step's respawn rules. HP threshold types only pass their thresholds on
	/// as messages, and event types stay in the list for later handlers. TARGETAPPEAR,
	/// TARGETREMOVE, BOSSMONAPPEAR, TARGETDIEAPPEAR and TIME fire now and are removed; --i and --c
	/// keep the loop on the element that moved into the freed slot. A random monster is then added
	/// if one is set for this step.
	/// </summary>
	void _Respawn()
	{
		_dicRespawnRules.TryGetValue(_iStep, out _lsRespawnRules);
		if (_lsRespawnRules == null)
		{
            return;
		}
        

		for (int i = 0, c = _lsRespawnRules.Count; i < c; ++i)
		{
			RespawnRules s = _lsRespawnRules[i];
			switch (s.eType)
			{
			  case RespawnType.HEROHP:
				{
					TeamMgr.PTR.GHERO.SendMessage("SmRespawnTypeHeroHp", s.iHp);
					break;
				}
			  case RespawnType.MERCENARYHP:
				{
					List<GameObject>	l = TeamMgr.PTR.Mercenarys;
					for (int j = 0, m = l.Count; j < m; ++j)
					{
						GameObject g = l[j];
						g.SendMessage("SmRespawnTypeMercenaryHp", s.iHp);
					}
					break;
				}
			  case RespawnType.TARGETHP:
				{
					// If the watched object is still inactive, a coroutine polls each frame and
					// sends the threshold once it becomes active.
					if (s.gObj && s.gObj.activeSelf)
					{
						s.gObj.SendMessage("SmRespawnTypeHeroHp", s.iHp);
					}
					else if( s.gObj && !s.gObj.activeSelf )
					{
						_SwitchCoroutine(_RespawnTypeHpCorutn(s));
					}
					break;
				}
			  case RespawnType.TANSFORMERAPPEAR:
				{
					break;
				}
			  case RespawnType.TARGETAPPEAR:
				{
					MonMgr.PTR.RespawnTypeTargetAppear(s);
					break;
				}
			  //TARGETREMOVE/BOSSMONAPPEAR/TARGETDIEAPPEAR는 모두 동일한 동작으로 .m_lsRespawn에서 삭제후 case RespawnType.TIME 호출
			  case RespawnType.TARGETREMOVE:
			  case RespawnType.BOSSMONAPPEAR:
			  case RespawnType.TARGETDIEAPPEAR:
			    {
                    MonMgr.PTR.Respawn(s);
			        break;
			    }
              case RespawnType.TIME:
				{
					MonMgr.PTR.RespawnTypeTime(s);
					_SwitchMercenary(s.lsMercenary, true);
					break;
				}
			}
			switch (s.eType)
			{
			  case RespawnType.TARGETAPPEAR:
			  case RespawnType.TARGETREMOVE:
			  case RespawnType.TIME:
			  case RespawnType.BOSSMONAPPEAR:
			  case RespawnType.TARGETDIEAPPEAR:
				{
					_lsRespawnRules.Remove(s);
					--i;
					--c;
					break;
				}
			}
		}
        

        // 랜덤몬스터 나오게 하기
		if( DevOptions.IS_QUICKSTART )
		{
			if( DevOptions.RANDOM_MON_SHOW_CHECK && DevOptions.RANDOM_MON_SHOW_STEP == _iStep )
			{
				RespawnRandomEnemy(1, DevOptions.RANDOM_MON_SHOW_STEP);
			}
		}
		else
		{
			// Outside quick start, InfoMgr's random monster is spawned when its step matches.
			// RespawnRandomEnemy clears that info, so the monster appears only once.
			RandomMonInfo pRandomMon = InfoMgr.PTR.getRandomMonInfo();
            if (pRandomMon.nRandomMonTblid != 0 && pRandomMon.byStep == _iStep )
			{
                RespawnRandomEnemy(pRandomMon.nRandomMonTblid, pRandomMon.byStep);
			}
		}
	}
	/// <summary>
	/// Arms the current step's clear terms after hiding any running timer. REMOVETIME starts a
	/// timer of iTime seconds on NORMAL stages. LIVETIME and PROTECT start their coroutines only on
	/// step 1; on any other step, meeting one of them returns from the method, so terms after it
	/// are not armed.
	/// </summary>
	void _StepClear()
	{
		_dicStepClearTerms.TryGetValue(_iStep, out _lsStepClearTerms);
		if (_lsStepClearTerms == null)
		{
            return;
		}

        _mbUiConnector.DisableTimeLimit(); // 새로 나타난 클리어 조건 조사를 위해 시간 초과 UI 끄기
        for (int i = _lsStepClearTerms.Count, j = 0; j < i; ++j)
			{
            StepClearTerms s = _lsStepClearTerms[j];
            if (s == null)
                continue;

				// OTHER_MERCENARY_ALLKILL 의 경우, RespawnType.TIME에서 할당 된다.
				switch (s.eType)
				{
				    case StepClearType.REMOVETIME:
						{
                        _mbUiConnector.DisableTimeLimit(); // 시간 초과를 클리어 조건으로 가진 타입이 여럿일 수 있으니 이중으로 UI 끄기.
                        if(m_eStageType == eType.NORMAL)
                        {
                            _mbUiConnector.StartTimeLimit(s.iTime);
                        }

                        break;
						}
				    case StepClearType.LIVETIME:
					    {
						    if( _iStep != 1 )
						    {
						   	    return;
						    }
						    StartCoroutine(_StepClearTypeLiveTimeCorutn(s));
						    break;
					    }
				    case StepClearType.PROTECT:
					    {
						    if( _iStep != 1 )
						    {
                                return;
						    }
						    StartCoroutine(_StepClearTypeProtectCorutn(s));
						    break;
					    }
				}
			}
	}

	/// <summary>
	/// Uses LongStageCamera when the scene has one and disables StageCamera, otherwise the reverse.
	/// The chosen rig gets a HeroFollowCamera started at step 1's hero position (the origin if
	/// none) and given StepRect. The main camera's colour and mask are saved. Inside the boss
	/// camera, Camera001's MainCamera child is enabled before the whole rig is switched off.
	/// </summary>
	void _InitCamera()
	{
        _gCamera = GameObject.Find("LongStageCamera");
        if (_gCamera != null)
        {
            GameObject gBase = GameObject.Find("StageCamera");
            if (gBase != null)
            {
                gBase.SetActive(false);
            }
        }
        else
        {
            _gCamera = GameObject.Find("StageCamera");
            GameObject gLong = GameObject.Find("LongStageCamera");
            if (gLong != null)
            {
                gLong.SetActive(false);
            }
        }

		if( !_gCamera )
		{
			return;
		}

		HeroFollowCamera	cam	= _gCamera.AddComponent<HeroFollowCamera>();


        pMainCamera = Utils.GetGameObject(_gCamera, "MainCamera").GetComponent<Camera>();
        pBackColor = pMainCamera.backgroundColor;
        nCullmask = pMainCamera.cullingMask;

        T3 t3 = _StepPos(_iStep);
        if (t3 != null)
        {
            cam.Init(t3.t1.position, TeamMgr.PTR.ActiveHeroTf(), StepRect );
        }
        else
        {
            cam.Init(Vector3.zero, TeamMgr.PTR.ActiveHeroTf(), StepRect);
        }

       gBossCamera = GameObject.Find("BossCamera");
        //카메라 애니메이션도 똑같이 적용.
        if (gBossCamera)
        {
            Transform[] tt = gBossCamera.GetComponentsInChildren<Transform>();
            for (int i = 0, icount = tt.Length; i < icount; ++i)
            {
                Transform tr = tt[i];
                if (tr.name != "Camera001")
                    continue;

                tr.FindChild("MainCamera").gameObject.SetActive(true);
                break;
            }
            gBossCamera.SetActive(false);
        }
    }
    /// <summary>
    /// Returns the first child of the step's spot group whose name matches exactly, or null.
    /// </summary>
    Transform _FindSpot(int step, string name )
	{
		Transform	t	= null;
		if (!_dicSpots.TryGetValue(step, out t))
		{
			return null;
		}
		for (int i = 0, c = t.childCount; i < c; ++i)
		{
			Transform	last	= t.GetChild(i);
			if (!last)
			{
				continue;
			}
			if (name == last.name)
			{
				return	last;
			}
		}
		return	null;
	}
    /// <summary>
    /// Returns the first active spot of the current step, in child order, whose z is not behind
    /// pos.z. This is not necessarily the nearest spot.
    /// </summary>
    public Transform FindForwardSpot(Vector3 pos)
    {
        Transform s = null;
        if (!_dicSpots.TryGetValue(_iStep, out s))
        {
            return null;
        }
        for (int i = 0, c = s.childCount; i < c; ++i)
        {
            Transform	t	= s.GetChild(i);
            if (!t)
            {
                continue;
            }
            if (t.gameObject.activeSelf == false)
                continue;

            if (t.position.z < pos.z)
                continue;

            return t;
        }
        return null;
    }
	Transform	_FindTarget( int step, string name )
	{
		Transform	t	= null;
		if (!_dicTargets.TryGetValue(step, out t))
		{
			return null;
		}
		for (int i = 0, c = t.childCount; i < c; ++i)
		{
			Transform	child	= t.GetChild(i);
			if (!child)
			{
				continue;
			}
			if (name == child.name)
			{
				return	child;
			}
		}
		return	null;
	}
    /// <summary>
    /// Tries to finish the current step. It stops if status for the step was already sent, if the
    /// stage is cleared, or if any remaining term is not TARGETMOVE, PROTECT or LIVETIME; an empty
    /// list passes. It then removes the step's obstacles, and on the last step starts the clear
    /// sequence. Otherwise it pauses moving targets, clears the Step and delays CorNextStep until a
    /// running attack animation ends.
    /// </summary>
    void _NextStep(ref List<StepClearTerms> ls)
    {
        // 클리어 후, 호위 몬스터가 료칸을 뚫고 들어오는 버그에 의한 수정
		if (_arrIsSendStatus[_iStep - 1])
			return;

		if (_bClear)
			return;

        if (ls == null)
		{
			return;
		}

		// 1. remove singletons
		for (int i = 0, c = ls.Count; i < c; ++i)
		{
			StepClearTerms	s	= ls[i];
			// Any term that an event still has to remove blocks the step here.
			switch (s.eType)
			{
			  case StepClearType.TARGETMOVE:
			  case StepClearType.PROTECT:
			  case StepClearType.LIVETIME:
				{
					break;
				}
			  default:
				{
					return;
				}
			}
		}

        ActiveRemove(_iStep);

		// 2. next step
		if (_iStep >= _iStepCnt)
		{
            if (PlayMode.mUi.ActiveRevivalPopupState) // 혹시 스테이지 종료시 부활 팝업이 켜져있다면 부활 팝업은 끈다.
            {
                HideRivival();
            }
            _gIngameUi.SendMessage("SetStageClear", true);
            StageClear(false);
            return;
		}
		else
		{
			for (int i = 0, c = ls.Count; i < c; ++i)
			{
				StepClearTerms	s	= ls[i];
				if (s.eType == StepClearType.TARGETMOVE)
				{
					// Moving targets pause here. _IsTargetMoveIn re-enables them while waiting for
					// the next step.
					MovingTarget	doc	= s.gObj.GetComponent<MovingTarget>();
                    doc.enabled = false;
				}
			}
		}

		Step	step	= null;
		if (_dicSteps.TryGetValue(_iStep, out step))
		{
			step.Clear();
		}

        float nextStepTime = 0;

        Hero myHero = TeamMgr.PTR.GetActiveHero();
		
        if (myHero != null && myHero._eState == StateType.ATTACK && myHero.GetAni() != null)
		{
			Animation ani   = myHero.GetAni();
			// Remaining clip time plus 0.3 s. Example: a 1.2 s clip played to 0.5 s gives a 1.0 s
			// delay.
			nextStepTime = ani.clip.length - ani[ani.clip.name].time + 0.3f;		
		}

        StartCoroutine("CorNextStep", nextStepTime);
	}
	
    /// <summary>
    /// After the delay, tells the UI and the heroes to head for the next step. It then starts
    /// _NextStepCorutn for _iStep + 1, which waits for the team to arrive.
    /// </summary>
    public IEnumerator CorNextStep(float time)
    {
        yield return  new WaitForSeconds(time);
		if( m_eStageType == eType.NORMAL )
		{
       	 	_SendMsgGoNextStep();
		}
		else if (m_eStageType == eType.FARM)
		{
       		_SendMsgGoNextStep();
		}

		_SwitchCoroutine("_NextStepCorutn", _iStep + 1, false);	// Dialog will invoke the corutine.
        _SwitchCoroutine("_NextStepCorutn", _iStep + 1, true);
    }
    /// <summary>
    /// Ends the stage. It sends play status unless in the battle tutorial, marks the step as sent,
    /// sets _bClear, locks the hero, clears team state and removes the pattern object. If
    /// stageClearDirection starts the slow-motion zoom, that coroutine later starts
    /// StageClearEvent. Otherwise it starts here, waiting the full attack clip plus 0.2 s when the
    /// hero is attacking.
    /// </summary>
    public void StageClear(bool isCheat)
    {
		NetDungeonPlayStatusData _pData = PlayStatusMgr.PTR._playStatusData;
		if (_pData != null && InfoMgr.PTR.gameMode != GameMode.BATTLE_TUTORIAL )
		{
		    NetworkMain.Instance.Stage_NotifyGamePlayStatus(_pData);
			_arrIsSendStatus[_iStep - 1] = true;
	   }

        //더이상 몬스터와 영웅이 부딪히지 않도록 하기위해서 예외적으로 Stage에서 아에 몬스터 타격을 끈다.

        _bClear	    = true;
        Hero act    = TeamMgr.PTR.GetActiveHero();
        act.SetMoveLock(true);
        act.gameObject.SendMessage("SmInitValues");
        _mbUiConnector.SwitchUseSkillButtons(true);
        TeamMgr.PTR.ClearStage();
        PatternObjClear();

        if (!stageClearDirection(isCheat))
        {
            if(act._eState == StateType.ATTACK)
            {
                stageClearUiTime = act.GetAni().clip.length + 0.2f;
            }
            StartCoroutine(StageClearEvent(isCheat));
        }

        _mbUiConnector.PlayClearEffect();
    }
    /// <summary>
    /// Runs under timeScale 0.1, and WaitForSeconds counts scaled time, so the 0.4 s wait lasts
    /// about 4 s of real time. The time scale then returns to 1, and the UI delay becomes the rest
    /// of the hero's attack clip plus 0.2 s.
    /// </summary>
    IEnumerator StageClearTimeScale(bool isCheat, HeroFollowCamera pFollow)
    {
		yield return new WaitForSeconds(0.4f);

        Time.timeScale = 1;
        pFollow.BossKillZoom = false;
		Hero pHero = TeamMgr.PTR.GetActiveHero();
        if(pHero != null && pHero._eState == StateType.ATTACK)
        {
			stageClearUiTime = pHero.GetAni().clip.length - pHero.GetAni()[pHero.GetAni().clip.name].time + 0.2f;
		}
        StartCoroutine(StageClearEvent(isCheat));
    }
    /// <summary>
    /// Fades the widgets and waits stageClearUiTime. Unless fast-auto is on, it then puts the hero
    /// in victory pose at Pos 4, hides the mercenaries, turns off the stage camera and runs the
    /// clear camera at _dicPos[4].t1. After that the UI is told the stage is cleared, monsters are
    /// switched off and the victory animation is timed.
    /// </summary>
    IEnumerator StageClearEvent(bool isCheat )
    {
		_gIngameUi.SendMessage("SmFadeWidetPanel", true);

        //스테이지 클리어 시각효과
        yield return new WaitForSeconds(stageClearUiTime);

        if( !InfoMgr.PTR._pWorldmapInfo.IsFastAuto )
        {
            //영웅을 활성시킨다.
            GameObject myhero = TeamMgr.PTR._gHero;
            if (!myhero.gameObject.activeSelf)
                myhero.gameObject.SetActive(true);

            //승리 포즈를 취하도록한다
            myhero.SendMessage("SmHeroState", StateType.VICTORY);
            HeroClearLight(true);

            yield return null;
            //클리어시 자리 셋팅
            SetStageClearPose();
            List<GameObject> merList = TeamMgr.PTR._lsMercenarys;

            for(int i = 0; i< merList.Count; i++)
            {
            	ObjectUtils.SetActive( merList[i], false );
            }

            yield return null;

            //스테이지 카메라 꺼버림
            _gCamera.SetActive(false);



			HeroInfo heroInfo = InfoMgr.PTR.PlayHero();
			if( heroInfo != null )
			{
				_stageClearEvent.OnClearCamera( (HeroType)heroInfo.iTableId, _dicPos[4].t1 );
			}
        }
        if(_gIngameUi)
		{
            if(m_eStageType == eType.NORMAL)
				_gIngameUi.SendMessage("SmStageCleared", isCheat);

            if(m_eStageType == eType.FARM)
                _gIngameUi.SendMessage("SmStageCleared", isCheat);
		}

        MonMgr.PTR.SwitchOffMonsters();

        VictoryAniSetting();
        
		yield return null;
    }

    public void SwitchStageUI( bool isOn )
    {
		_gIngameUi.SendMessage ("SwitchStageUI", isOn);
    }
    /// <summary>
    /// Turns the transformer back into the hero if needed, stops all team AI and moves the hero to
    /// Pos 4's t1. Mercenaries at indexes 0 and 1 are deactivated; any beyond them are left as they
    /// are.
    /// </summary>
    void SetStageClearPose()
    {
        Transform heroTrans     = TeamMgr.PTR._tHero;
        //스테이지의 클리어시 변신상태로 클리어했을 시 다시 헤로로 변신시켜준다.
        if (TeamMgr.PTR.ISTRANSFORMER == true)
        {
            //변신해약하기전 정지해야하는 위치조정과 구현.
            TeamMgr.PTR._bIsStop = true;
            TeamMgr.PTR.BeTransformer();
        }

        TeamMgr.PTR.teamAllAiStop();
        //스테이지 클리어시 벽에 몬스터가 부딪히는 현상을 방지하기위해 클리어 지점3에 강제로 이동시킨다.
        heroTrans.position      = _dicPos[4].t1.position;
        heroTrans.rotation	    = _dicPos[4].t1.rotation;

        List<GameObject> mercList = TeamMgr.PTR._lsMercenarys;

        for(int i = 0; i < mercList.Count; ++i)
        {
            if( mercList[i] == null )
            {
                continue;
            }
            if ( i == 0 )
            {
                ObjectUtils.SetActive( mercList[i], false );
            }
            else if (i == 1)
            {
                ObjectUtils.SetActive( mercList[i], false );
            }
        }
    }

    /// <summary>
    /// Teleports both hero bodies to the next step's t1, facing it. Active mercenaries go to t2,
    /// switching to t3 from index 1 onward. Example: if mercenary 0 is inactive, mercenary 1 still
    /// goes to t3.
    /// </summary>
    void nextPosmove()
    {
        T3 t3 = _StepPos(_iStep + 1);

		Hero his = TeamMgr.PTR.GetHero();
        if (his)
        {
            his.transform.LookAt(t3.t1.position);
            his.transform.position = t3.t1.position;
        }

		his = TeamMgr.PTR.GetTransformer();
		if (his)
		{
			his.transform.LookAt(t3.t1.position);
			his.transform.position = t3.t1.position;
		}

        Vector3 v = t3.t2.position;
		List<GameObject> mericenaries = TeamMgr.PTR._lsMercenarys;
		for (int i = 0, c = mericenaries.Count; i < c; ++i)
		{
			GameObject p = mericenaries[i];
			if (!p.activeSelf)
			{
				continue;
			}
			if (i == 1)
			{
				v = t3.t3.position;
			}
			p.transform.position = v;
		}
    }
    
    /// <summary>
    /// Once the current step is cleared and is not the last, sends the mercenary with obj's name
    /// toward the next step. Index 0 goes to t2; index 1 and later go to t3.
    /// </summary>
    public void CheckStageClearNextMove(GameObject obj )
    {
        if (_iStep == _iStepCnt)
        {
            return;
        }
        bool clear = StepClear();
        if (!clear)
        {
            return;
        }
        T3 t3 = _StepPos(_iStep + 1);
        Vector3 v = t3.t2.position;

		List<GameObject> mericenaries = TeamMgr.PTR._lsMercenarys;
		for (int i = 0, c = mericenaries.Count; i < c; ++i)
		{
			GameObject p = mericenaries[i];
			if (!p.activeSelf)
			{
				continue;
			}
			if (i == 1)
			{
				v = t3.t3.position;
			}

            if (obj.name != p.name)
                continue;


            p.SendMessage("SmAiStepMove", true);
            p.SendMessage("sendmgrAiNextStepMove", v);
        }
    }
    /// <summary>
    /// Sends the active hero toward the next step's t1. Does nothing on the last step.
    /// </summary>
    public void SendNextStepMove()
    {
        if (_iStep == _iStepCnt)
        {
            return;
        }
        
        T3 t3 = _StepPos(_iStep + 1);

        Hero his = TeamMgr.PTR.GetActiveHero();
        if (his)
        {
            his._NextStepMove = t3.t1;
            his.SendMessage("sendmgrAiNextStepMove", t3.t1.position);
            his.SendMessage("SmAiStepMove", true);
        }
    }
    /// <summary>
    /// Shows the go-next banner, then sends play status outside the battle tutorial and marks this
    /// step as sent, so further _NextStep calls for it return early. Both hero bodies store the
    /// next t1, but only the one matching the current transform state is told to move.
    /// </summary>
    void _SendMsgGoNextStep()
    {
        if (_gIngameUi)
        {
            _gIngameUi.SendMessage("SmShowGoNext");
        }

		NetDungeonPlayStatusData _pData = PlayStatusMgr.PTR._playStatusData;
		if (_pData != null && InfoMgr.PTR.gameMode != GameMode.BATTLE_TUTORIAL)
		{
		    NetworkMain.Instance.Stage_NotifyGamePlayStatus(_pData);
			_arrIsSendStatus[_iStep - 1] = true;
		}

        T3 t3 = _StepPos(_iStep + 1);
        Hero his = TeamMgr.PTR.GetHero();

        if (his)
        {
            his._NextStepMove = t3.t1;
            if (!TeamMgr.PTR.ISTRANSFORMER)
            {
                his.SendMessage("sendmgrAiNextStepMove", t3.t1.position);
                his.SendMessage("SmAiStepMove", true);
            }
        }
        his = TeamMgr.PTR.GetTransformer();
        if (his)
        {
            his._NextStepMove = t3.t1;
            if (TeamMgr.PTR.ISTRANSFORMER)
            {
                his.SendMessage("sendmgrAiNextStepMove", t3.t1.position);
                his.SendMessage("SmAiStepMove", true);
            }
        }


        ShowStartBattle(true);
    }
    /// <summary>
    /// For each TARGETMOVE term of the previous step, re-enables its MovingTarget. It returns false
    /// while any such object is outside the new step's area, and true when there are none. A
    /// missing term list or Step gives false. As a side effect it repoints _lsStepClearTerms at the
    /// previous step's list.
    /// </summary>
    bool _IsTargetMoveIn( int step )
    {
        if (!_dicStepClearTerms.TryGetValue(step - 1, out _lsStepClearTerms))
            return false;

        Step stp = null;
        if (!_dicSteps.TryGetValue(step, out stp))
            return false;

        for (int i = 0, c = _lsStepClearTerms.Count; i < c; ++i)
        {
			StepClearTerms	p	= _lsStepClearTerms[i];
            if( p.eType != StepClearType.TARGETMOVE )
                continue;
            MovingTarget	doc	= p.gObj.GetComponent<MovingTarget>();
            if (!doc.enabled)
            {
                doc.enabled = true;
            }
            if (!stp.IsIn(doc.transform))
                return false;
        }
        return true;
    }
    IEnumerator _RespawnTypeHpCorutn(RespawnRules p)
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
                yield break;
            }
            yield return null;
        }
	}
	/// <summary>
	/// Polls every frame until targets, hero and playing team are all inside the new step. Then it
	/// switches _iStep, updates the UI and MonMgr, clears the rules _lsRespawnRules still refers
	/// to, and spawns and arms the new step. A step number with no Step ends the coroutine with
	/// nothing changed.
	/// </summary>
	IEnumerator _NextStepCorutn(int step)
    {
        Step stp = null;
        if (!_dicSteps.TryGetValue(step, out stp))
            yield break;

        while (true)
        {
            if (_IsTargetMoveIn(step) && HeroStepMoveCheck() && stp.IsIn(TeamMgr.PTR.PlayingTeam()) )
            {
                _iStep = step;
				_mbUiConnector.SetStapCount(_iStepCnt, _iStep);
				MonMgr.PTR.SetStep(_iStep);
				if (_lsRespawnRules != null)
                {
					_lsRespawnRules.Clear();
				}
				_Respawn();
				_StepClear();
				TeamMgr.PTR.EnterStage();

				ShowStartBattle(false);
                yield break;
			}
			yield return	null;
		}
	}

    /// <summary>
    /// Each call also updates mercenaries through MercenaryStepMoveCheck. A hero without the
    /// step-move lock passes at once. A locked hero passes only within 1 unit of _NextStepMove, and
    /// at that point it goes idle and the lock is released.
    /// </summary>
    private bool HeroStepMoveCheck()
    {
        MercenaryStepMoveCheck();
        Hero hero = TeamMgr.PTR.GetActiveHero();
        if (hero.bStepMoveActionLock == false)
            return true;

        float dist = Vector3.Distance(hero._NextStepMove.position, hero.transform.position);
        if (dist > 1.0f)
            return false;
        else
        {
            hero.SmHeroState(StateType.IDLE);
            hero.bStepMoveActionLock = false;
            return true;
        }
    }
    /// <summary>
    /// Sets moving mercenaries idle once they are within 1 unit of their next-step point. Index 0
    /// of the playing team aims at t3 and the rest at t2; entries that are not mercenaries are
    /// skipped.
    /// </summary>
    private void MercenaryStepMoveCheck()
    {
        T3 t3 = _StepPos(_iStep + 1);
        List<Transform> playingTeam = TeamMgr.PTR.PlayingTeam();

        for (int i =0 ;i < playingTeam.Count;i++)
        {
            Mercenary merc = TeamMgr.PTR.GetMercenary(playingTeam[i]);
            if (merc == null)
                continue;
            if (merc._eState == StateType.IDLE)
                continue;
            Vector3 v = t3.t2.position;
            if (i == 0)
                v = t3.t3.position;

            float dist = Vector3.Distance(v, merc.transform.position);
            if (dist < 1.0f)
            {
                merc.SmHeroState(StateType.IDLE);
            }
        }


    }

    IEnumerator _StepClearTypeRemoveTimeCorutn(StepClearTerms p)
    {
        if (p == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(p.iTime);
        for (int i = 0, c = p.lsGos.Count; i < c; ++i)
        {
            GameObject gs = p.lsGos[i];
            if (gs && gs.activeSelf)
            {
                break;
            }
        }
    }
    IEnumerator _StepClearTypeLiveTimeCorutn(StepClearTerms p)
    {
        if (p == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(p.iTime);
        for (int i = 0, c = p.lsGos.Count; i < c; ++i)
        {
            GameObject gs = p.lsGos[i];
            if (!gs)
            {
                break;
            }
        }
    }
    IEnumerator _StepClearTypeProtectCorutn(StepClearTerms p)
    {
        if (p == null)
        {
            yield break;
        }
        
        while (true)
        {
            for (int i = 0, c = p.lsGos.Count; i < c; ++i)
            {
                GameObject gs = p.lsGos[i];
                if (!gs)
                {
                    yield break;
                }
            }
            yield return null;
        }
    }

    public void SmExitStage()
    {
		TeamMgr.PTR.ClearStatus();
	}

    
    #endregion

    #region max 카메라 동작 관련 함수
    /// <summary>
    /// Plays a named animation on the stage camera's HeroFollowCamera. Without the camera or the
    /// component it does nothing.
    /// </summary>
    public void StageCameraAni( string name, bool loop = false )
    {
        if (!_gCamera)
        {
            return;
        }

        HeroFollowCamera	doc	= _gCamera.GetComponent<HeroFollowCamera>();
        if (!doc)
        {
            return;
        }
        doc.SmCameraAniName(name, loop);
    }
    /// <summary>
    /// Maps a shake type to its clip name and plays it on the stage camera if that is active,
    /// otherwise on the boss camera. An unlisted type sends an empty name.
    /// </summary>
    public void StageCameraAniType(CameraAniType type, bool loop = false)
    {
        string szName = string.Empty;
        switch (type)
        {
            case CameraAniType.CAMERA_SHACK_SS: szName = "CameraShake_SS"; break;
            case CameraAniType.CAMERA_SHACK_S: szName = "CameraShake_S"; break;
            case CameraAniType.CAMERA_SHACK_M: szName = "CameraShake_M"; break;
            case CameraAniType.CAMERA_SHACK_L: szName = "CameraShake_L"; break;
        }

        if (_gCamera && _gCamera.activeSelf)
            StageCameraAni(szName, loop);
        else if(gBossCamera && gBossCamera.activeSelf)
            pBossCamera.CameraAniName(szName, loop);
    }
    public void StageCameraShakeEnd()
    {
        if (!_gCamera)
        {
            return;
        }

        HeroFollowCamera	doc	= _gCamera.GetComponent<HeroFollowCamera>();
        if (!doc)
        {
            return;
        }
        doc.SmCameraStop();
    }
    #endregion

    #region camera dicrection move to boss battle.
    /// <summary>
    /// When a boss appears, starts the appearance cutaway if StageLastBossApeerCamera accepts it.
    /// During the cutaway, auto mode stops hero AI and manual mode blocks movement; otherwise
    /// monster AI is switched on. The boss BGM from the stage table row for _iStageId then replaces
    /// the current music.
    /// </summary>
    public void SmAppearBoss(GameObject obj)
    {
        if (obj == null)
            return;
        Enemy pEnemy = MonMgr.PTR.GetEnemy(obj.transform);
        if (null == pEnemy)
            return;

        if (StageLastBossApeerCamera(pEnemy))
        {
            MonMgr.PTR.SwitchAllAi(false);
            TeamMgr.PTR.SwitchMercenaryAi(false);
            if (TeamMgr.PTR.bIsAutoBattle)
            {
                TeamMgr.PTR.SwitchHeroAi(false);
            }
            else
            {
                TeamMgr.PTR.ActiveHero().SendMessage("SmMovingPrevent", true);
            }
        }
        else
        {
            MonMgr.PTR.SwitchAllAi(true);
        }

        StageTbl pStageTbl = StageTblMgr.PTR.Find(_iStageId);
        if (pStageTbl == null)
            return;

        s_srBgm = pStageTbl.srBossBgmFileName;
        _PlayBgm();
    }

    /// <summary>
    /// Reverses the AI freeze applied when the boss appeared.
    /// </summary>
    private void onBossAppearFinished()
    {
        MonMgr.PTR.SwitchAllAi(true);
        TeamMgr.PTR.SwitchMercenaryAi(true);
        if (TeamMgr.PTR.bIsAutoBattle)
        {
            TeamMgr.PTR.SwitchHeroAi(true);
        }
        else
        {
            TeamMgr.PTR.ActiveHero().SendMessage("SmMovingPrevent", false);

        }
    }
    #endregion

    public void ReActionChangeTransformer(TransformerType type)
    {
        if (_mbUiConnector == null)
            return;

        _mbUiConnector.ChangeTransformer(type);
    }

    #region AI를 위한 코드

    /// <summary>
    /// Where AI should head before the next step. From step 1 it returns step 2's t2, from step 2
    /// it returns step 3's t3, and otherwise the next step's t1. On the last step it returns the
    /// origin.
    /// </summary>
    public Vector3 _NextStepPos()
    {
        if (_iStep == _iStepCnt)
            return Vector3.zero;

        T3 pT3Value = _StepPos(_iStep + 1);

        // 다음 몬스터 위치가 맵의 깊숙히 내분이기 때문에 다음 Step 위치로 가기전에 먼저 타격을 하지 않는지 AI 위치수정.
        if (_iStep + 1 == 2)
        { // 두번째 스텝에서는 두번째 스텝 이동전 두번째 스텝 몬스터를 잡아야 하기 때문에 M1으로가지 않도록 수정.
            return pT3Value.t2.position;
        }

        if (_iStep + 1 == 3)
        { // 세번째 스텝에 이동하기 전에는 M2(BOSS)를 잡아야 하기 때문에 M2으로가지 않도록 수정.
            return pT3Value.t3.position;
        }

        return pT3Value.t1.position;
    }

    public void ShowStartBattle(bool isActive)
    {
        if (_gIngameUi == null)
            return;

        _gIngameUi.SendMessage("ShowStartBattle", isActive);

    }

    /// <summary>
    /// Records damage in the statistics, with data.i1 cast to ActorType. Hits by the hero or a
    /// mercenary also push the new transform-point ratio to the UI.
    /// </summary>
    public void SmAddDmg(I3B1 data)
    {
		ActorType type = (ActorType)data.i1;
        pStatistics.AddDmg(type, data.i3, data.b);

		if (type == ActorType.HERO || type == ActorType.MERCENARY)
		{
			float fRatio = pStatistics.pTransPoint.fRatio;
			PlayMode.mUi.SendMessage("SmUpdateTransformPoint", fRatio);
		}
	}

    /// <summary>
    /// Timestamped form of SmAddDmg that also passes the alive and critical flags from the data.
    /// </summary>
    public void SmNewAddDmg(cTransPoint data)
    {
        pStatistics.NewAddDmg(data.acType, data.bAlive, data.bCri, Time.time);
        if (data.acType == ActorType.HERO || data.acType == ActorType.MERCENARY)
        {
            float fRatio = pStatistics.pTransPoint.fRatio;
            PlayMode.mUi.SendMessage("SmUpdateTransformPoint", fRatio);
        }
    }

    public bool IsStagePatternObj()
    {
        if (PatternObject)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// True only when the pattern object exists and is active in the hierarchy.
    /// </summary>
    public bool StagePatternObjActive()
    {
        if (!PatternObject)
            return false;
        

        if (!PatternObject.activeInHierarchy)
            return false;        

        return true;
    }
	/// <summary>
	/// A delay of 0 activates the pattern object at once, adding PatternObj when missing. Any other
	/// delay hands the work to PatternObjCoroutine.
	/// </summary>
	public void PatternObjMake(float time)
	{
		//패턴 오브젝트는 스테이지에 하나만 존재한다는 가정하에 만들었음
        if (time == 0)
        {
            if (PatternObject == null)
                return;

            PatternObject.SetActive(true);
            PatternObj Pattern = PatternObject.GetComponent<PatternObj>();
            if (!Pattern)
                Pattern = PatternObject.AddComponent<PatternObj>();
        }
        else
            _SwitchCoroutine("PatternObjCoroutine", time);
	}
    /// <summary>
    /// Destroy takes effect at the end of the frame. After that, PatternObject compares as null in
    /// Unity, which the other pattern methods test.
    /// </summary>
    public void PatternObjClear()
    {
        if (!PatternObject)
            return;

        Destroy(PatternObject);
    }

    public void SwitchDmgDisplayEffect( bool IsOn )
    {
    	_gIngameUi.SendMessage( "SmSwitchDmgDisplayEffect", IsOn );
    }
    #endregion

    //  ezegu 카메라
    public bool StageLastBossApeerCamera(Enemy enemy)
    {
        //aniclip이 frameRate에 영향을 받는다. frameRate를 바꾸면 clip에 재생되는 속도?가 변경된다.
        //보스마다 AniClip이 다르기 때문에 함수값을 string으로 보낸다.
        string name = getBossCameraAni(enemy.name);
        // Boss names with no dedicated clip, and the battle tutorial, fall back to
        // BossAppearCamera. Otherwise the stage camera is swapped for the boss rig and the first
        // child of the rig node named after the boss is enabled. The rig then moves to the boss,
        // and a bossCameraAni on that node plays clip 0 while the boss enters its appear state.
        // This path returns true.
        if (name == null)
        {
           bool _bBossCamera = BossAppearCamera(enemy);
           return _bBossCamera;
        }

        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Battle)
        {
            bool _bBossCamera = BossAppearCamera(enemy);
            return _bBossCamera;
        }

        _gCamera.SetActive(false);
        gBossCamera.SetActive(true);
        // StageClear보스가 등장할 때 포인트 라이트를 키서 씬을 밝게 한다.
        BossAppearLight(true);
        
        Transform[] tt = gBossCamera.GetComponentsInChildren<Transform>();
        int size = tt.Length;
        for (int i = 0; i < size; ++i)
        {
            Transform tr = tt[i];
            if (tr.name != name)
                continue;
            Transform camera = tr.GetChild(0);
            
            if (camera)
            {
                camera.gameObject.SetActive(true);
                break;
            }
        }

        enemy.SmHeroState(StateType.IDLE);
       
        gBossCamera.transform.position = enemy.transform.position;
        GameObject gBosscamera = gBossCamera.transform.FindChild(name).gameObject;
        
        if (gBosscamera != null)
        {
            pBossCamera = gBosscamera.AddComponent<bossCameraAni>();
            if (pBossCamera != null)
            {
                pBossCamera.CameraAniName(0, false);
                enemy.SmHeroState(StateType.APPEAR);
                _gIngameUi.SendMessage("SmFadeWidetPanel", true);

                ChangeGameObj changeObj = enemy.GetComponent<ChangeGameObj>();
                if (changeObj)
                {
                    AnimationClip aniClip = enemy.GetAni().clip;
                    changeObj.ChangeObjTime(aniClip.length);
                }               
            }

            BossAppearName PosOffset = enemy.gameObject.GetComponent<BossAppearName>();
            if (PosOffset)
            {
                PosOffset.Init(enemy, enemy.GetAni().clip.length, enemy.GetAni().clip.frameRate);
            }
        }
        return true;
    }
    /// <summary>
    /// Generic cutaway, used only on step 3 while the boss camera is inactive. It needs a Boss_cam
    /// node and a Point_Appear point on the enemy. If either is missing, AI is switched back on,
    /// the enemy is shown and false is returned. On success the enemy is hidden, AI is stopped and
    /// CorBossAppearCamera is started.
    /// </summary>
    public bool BossAppearCamera(Enemy enemy)
    {
        if (_iStep != 3)
            return false;

        if (gBossCamera == null || gBossCamera.activeSelf == true)
            return false;

        Transform transCamera = gBossCamera.transform.FindChild("Boss_cam");
        if (transCamera == null)
        {
			MonMgr.PTR.SwitchAllAi(true);
			TeamMgr.PTR.SwitchMercenaryAi(true);
            enemy.gameObject.SetActive(true);
			return false;
        }
        GameObject gSkystars = transCamera.gameObject;
        if (gSkystars == null)
        {
			MonMgr.PTR.SwitchAllAi(true);
			TeamMgr.PTR.SwitchMercenaryAi(true);
            enemy.gameObject.SetActive(true);
			return false;
        }

        // CutSceneMgr의 ThirdBossVideo 를 참조.
        Transform trnasBossAppear = enemy.transform.FindChild("GeneralPosition/Point_Appear");
        if (trnasBossAppear == null)
        {
			MonMgr.PTR.SwitchAllAi(true);
			TeamMgr.PTR.SwitchMercenaryAi(true);
            enemy.gameObject.SetActive(true);
			return false;
        }
        pBossCamera = gSkystars.AddComponent<bossCameraAni>();
        if (pBossCamera == null)
        {
			MonMgr.PTR.SwitchAllAi(true);
			TeamMgr.PTR.SwitchMercenaryAi(true);
            enemy.gameObject.SetActive(true);
			return false;
        }

        enemy.SmHeroState(StateType.IDLE);
        enemy.gameObject.SetActive(false);
        MonMgr.PTR.AllAiOnOff(false);
        MonMgr.PTR.SwitchAllAi(false);

        TeamMgr.PTR.SwitchMercenaryAi(false);
        if (TeamMgr.PTR.bIsAutoBattle)
        {
            TeamMgr.PTR.SwitchHeroAi(false);
        }

        StartCoroutine(CorBossAppearCamera(enemy, trnasBossAppear, pBossCamera));
        return true;
    }
    /// <summary>
    /// Waits 1 s, then checks each frame until the hero is not in a non-combo skill. After a
    /// further 0.3 s it shows the enemy and swaps to the boss camera attached at Point_Appear. The
    /// boss then faces the camera, plays its appear state and has its body collision turned off.
    /// </summary>
    private IEnumerator CorBossAppearCamera(Enemy enemy, Transform transAppear, bossCameraAni cameraAni)
    {
        if (_iStep != 3)
            yield break;

        Hero hero = TeamMgr.PTR.GetActiveHero();
        if (hero == null)
            yield break;

        yield return new WaitForSeconds(1.0f);

        // 보스 등장 카메라로 변경
        while (true)
        {
            yield return null;
            if (hero.SkillContext.HasSkillActivation && hero.SkillContext.bCombo == false)
                continue;

            yield return new WaitForSeconds(0.3f);
            enemy.gameObject.SetActive(true);

            _gCamera.SetActive(false);
            gBossCamera.SetActive(true);
            // StageClear보스가 등장할 때 포인트 라이트를 키서 씬을 밝게 한다.
            BossAppearLight(true);

            hero.SmHeroState(StateType.IDLE);

            Utils.Attach(gBossCamera.transform, transAppear);

            if (cameraAni != null)
            {
                enemy.transform.LookAt(pBossCamera.transform);
				enemy.SmHeroState(StateType.APPEAR);
				_gIngameUi.SendMessage("SmFadeWidetPanel", true);

                BossAppearName bossappear = enemy.gameObject.GetComponent<BossAppearName>();
                if (bossappear)
                {
                    bossappear.Init(enemy, enemy.GetAni().clip.length, enemy.GetAni().clip.frameRate);
                }
                
				enemy.BodyCollOnOff(false);
            }
            break;
        }
    }
    /// <summary>
    /// Ends any boss cutaway. It unfades the widgets, swaps back to the stage camera and stops its
    /// animation, and turns the boss light off. The team and its AI are reactivated, the culling
    /// mask is restored, and the follow camera is refocused on the active hero.
    /// </summary>
    public void BossAppearCameraReturn()
    {
        _gIngameUi.SendMessage("SmFadeWidetPanel", false);
        gBossCamera.SetActive(false);
        _gCamera.SetActive(true);
        _gCamera.SendMessage("SmCameraStop");

        // StageClear보스가 등장할 때 포인트 라이트를 키서 씬을 밝게 한다. 원상복귀.
        BossAppearLight(false);

        MonMgr.PTR.SwitchAllAi(true);
        TeamMgr.PTR.PlayingTeamSetActive(true);

        TeamMgr.PTR.SwitchMercenaryAi(true);

        if (TeamMgr.PTR.bIsAutoBattle)
        {
            TeamMgr.PTR.SwitchHeroAi(true);
        }

        if (_gCamera)
        {
            pMainCamera.cullingMask = nCullmask;
            HeroFollowCamera pHeroFollowCamera = _gCamera.GetComponent<HeroFollowCamera>();
            pHeroFollowCamera.BossTargetSetting(TeamMgr.PTR.GetActiveHero().transform, true, 0);
            pHeroFollowCamera.Begin();
        }
        bBossAppearResult = false;
    }

    #region boss appear name UI Setting
    public void BossAppear(bool isActive, string name = "")
    {
        StageIngameUI ui = _gIngameUi.GetComponent<StageIngameUI>();
        ui.BossAppearUi(isActive, name);
    }
    #endregion

    //스테이지 종료 시간 타이머가 0이 되면 용사의 조작을 멈추게 하는 함수. 뿐만 아니라 필요시 퇴장 UI를 띄운다.
    public void LimitTimeOver()
    {
        // Freezes play in the same way as the boss cutaway, then runs HandlePlayerKilled: FARM
        // shows defeat, NORMAL the revival popup. ReviveClearTypeRemove undoes this freeze for
        // REMOVETIME steps.
        Hero pHero = TeamMgr.PTR.GetActiveHero();
        pHero.SetMoveLock(true);
        _mbUiConnector.SwitchUseSkillButtons(true);
        _mbUiConnector.DisableTimeLimit();
        _gIngameUi.SendMessage("SmFadeWidetPanel", true);
        MonMgr.PTR.SwitchAllAi(false);
        TeamMgr.PTR.SwitchMercenaryAi(false);
        if (TeamMgr.PTR.bIsAutoBattle)
            TeamMgr.PTR.SwitchHeroAi(false);
        else
            TeamMgr.PTR.ActiveHero().SendMessage("SmMovingPrevent", true);

        HandlePlayerKilled();
    }

    /// <summary>
    /// Puts the hero in the victory state and schedules VictoryLoop after the current clip's
    /// length. Invoke counts scaled time.
    /// </summary>
    public void VictoryAniSetting()
    {
     	// 보스를 잡고난 후 용사를 승리포즈로 둔다.
        Hero pValue = TeamMgr.PTR.GetHero();

        if (pValue)
        {
            pValue.SmHeroState(StateType.VICTORY);
            Animation ani = pValue.GetAni();

            float time = ani.clip.length;
            Invoke("VictoryLoop", time);
        }
    }
    private void VictoryLoop()
    {
        Hero pValue = TeamMgr.PTR.GetHero();
        if (pValue)
        {
            pValue.SmHeroState(StateType.IDLE);
        }
    }

    public void JoystickEnable(bool result)
    {
        if (_mbUiConnector == null)
            return;

        _mbUiConnector.GetJoysticHandler().SetEnabled(result);
    }

    /// <summary>
    /// Moves a transform tree onto another layer, skipping any subtree whose name contains
    /// weaponr_coll. When going to Default it descends only into children currently on returnType;
    /// otherwise only into children on Default or SkillFxFront. backColorSetting uses this to move
    /// a model onto SkillDirection and later return the children it finds there to Default.
    /// </summary>
    public static void ChangeLayersRecursively(Transform trans, LayerType type, LayerType returnType = LayerType.Default)
    {
        if (trans.name.ToLower().Contains("weaponr_coll"))
            return;

        trans.gameObject.layer = (int)type;

        int iCount = trans.childCount;
        if (type == LayerType.Default)
        {
            for (int i = 0; i < iCount; ++i)
            {
                Transform childTrans = trans.GetChild(i);
                if (childTrans.gameObject.layer == (int)returnType)
                {
                    ChangeLayersRecursively(childTrans, type, returnType);
                }
            }
        }
        else
        {
            for (int i = 0; i < iCount; ++i)
            {
                Transform childTrans = trans.GetChild(i);
                if (childTrans.gameObject.layer == (int)LayerType.Default || childTrans.gameObject.layer == (int)LayerType.SkillFxFront)
                {
                    ChangeLayersRecursively(childTrans, type, returnType);
                }
            }
        }
    }
    /// <summary>
    /// result true undoes the skill tint: it stops the fade, restores colour and mask, returns the
    /// hero's model children to Default and resets the camera offset. result false limits the
    /// camera to two fixed layers, moves the model children to SkillDirection, shifts the camera
    /// toward obj and starts fading to color. Nothing happens before _InitCamera has found a main
    /// camera.
    /// </summary>
    public void backColorSetting(bool result, Color color, GameObject obj = null)
    {
        if (pMainCamera == null)
            return;

        GameObject gHero = TeamMgr.PTR.ActiveHero();
        HeroFollowCamera pHeroFollowCamera = _gCamera.GetComponent<HeroFollowCamera>();
        int size = gHero.transform.childCount;

        if (result)
        {
            StopCoroutine("StageColorSettingCorutn");
            //원 상복귀
            pMainCamera.backgroundColor = pBackColor;
            pMainCamera.cullingMask = nCullmask;

            for (int i = 0; i < size; ++i)
            {
                Transform Trans = gHero.transform.GetChild(i);
                if (Trans.name.ToLower().Contains("model"))
                {
                    ChangeLayersRecursively(Trans, LayerType.Default, LayerType.SkillDirection);
                }
            }

            if (pHeroFollowCamera)
            {
                pHeroFollowCamera.SkillDiretionOffsetReturn();
                _mbUiConnector.HeroSkillDirection(false);
            }
            
            return;
        }

        //색상 바뀌기
        pMainCamera.cullingMask = 0;
        pMainCamera.cullingMask |= (1 << 9);
        pMainCamera.cullingMask |= (1 << 22);

        for (int i = 0; i < size; ++i)
        {
            Transform Trans = gHero.transform.GetChild(i);
            if (Trans.name.ToLower().Contains("model"))
            {
                ChangeLayersRecursively(Trans, LayerType.SkillDirection, LayerType.Default);
            }
        }

        if (pHeroFollowCamera)
        {
            pHeroFollowCamera.SkillDiretionOffsetchange(obj);
            _mbUiConnector.HeroSkillDirection(true);
        }
        
        StartCoroutine("StageColorSettingCorutn", color);
    }

    /// <summary>
    /// Each frame lowers every channel by 3 + deltaTime on a 0-255 scale, clamps it at the target,
    /// and ends when all three match. Example: red from 1.0 to 0.5 (255 to 127.5) at 60 fps takes
    /// about 43 frames. A channel already below its target jumps up to it on the first frame.
    /// </summary>
    IEnumerator StageColorSettingCorutn( Color color )
    {
        Color _backcolor = pMainCamera.backgroundColor;
        float PreR = 0;
        float PreG = 0;
        float PreB = 0;
        float sendR = color.r * 255;
        float sendG = color.g * 255;
        float sendB = color.b * 255;

        while (true)
        {
            yield return null;

            if (pMainCamera == null)
                yield break;

            PreR = _backcolor.r * 255;
            PreG = _backcolor.g * 255;
            PreB = _backcolor.b * 255;

            PreR -= (3 + Time.deltaTime);
            PreG -= (3 + Time.deltaTime);
            PreB -= (3 + Time.deltaTime);
            
            if (PreR <= sendR)        
                PreR = sendR;     
            if (PreG <= sendG)        
                PreG = sendG;       
            if (PreB <= sendB)      
                PreB = sendB;

            _backcolor.r = PreR / 255;
            _backcolor.g = PreG / 255;
            _backcolor.b = PreB / 255;

            pMainCamera.backgroundColor = _backcolor;

            if (_backcolor.r == color.r && _backcolor.g == color.g && _backcolor.b == color.b)
            {
                yield break;
            }
        }
    }

    /// <summary>
    /// Sends AI toward the next step. For HERO or TRANSFORMER, both bodies store the next t1 and
    /// only the one in use is told to move. For MERCENARY, tran names the mercenary; index 0
    /// targets t2 and later ones t3. If that mercenary is already within 1 unit, the method returns
    /// without a command. Nothing happens on the last step.
    /// </summary>
    public void AiStepMove(ActorType type, Transform tran = null)
    {
        if (_iStep == _iStepCnt)		//현재 다음 스텝의 조건은 스테이지의 마지막에 배치되어있다. 마지막을 올라가서 
        {
            return;
        }
        T3 t3 = _StepPos(_iStep + 1);	//기존 마지막 스텝의 쓰려고 했으나 오류가 생겨서 끝났을 경우 else로 넘ㄱ어 가버린다. t3
        switch (type)
        {
            case ActorType.HERO:
            case ActorType.TRANSFORMER:
                {
                    Hero his = TeamMgr.PTR.GetHero();	//플레이어 캐릭터가 변신상태면 변신캐릭터를 얻어 온다.
                    if (his)
                    {
                        his._NextStepMove = t3.t1;
                        if (!TeamMgr.PTR.ISTRANSFORMER)		//플레이어 캐릭터가 변신상태면 다음 스텝으로 이동하게 해준다. 
                        {
                            his.SendMessage("sendmgrAiNextStepMove", t3.t1.position);
                            his.SendMessage("SmAiStepMove", true);
                        }
                    }
                    his = TeamMgr.PTR.GetTransformer();		//얘는 변신안한 플레이어 캐릭터를 얻어온다.
                    if (his)
                    {
                        his._NextStepMove = t3.t1;
                        if (TeamMgr.PTR.ISTRANSFORMER)		//변신상태면 다음 스텝으로 이동
                        {
                            his.SendMessage("sendmgrAiNextStepMove", t3.t1.position);
                            his.SendMessage("SmAiStepMove", true);
                        }
                    }
                    break;
                }
            case ActorType.MERCENARY:
                {
                    Vector3 v = t3.t2.position;

					List<GameObject> mericenaries = TeamMgr.PTR._lsMercenarys;		//용병들을 리스트로 담아서 그 모든 용병을 순환한다.
					for (int i = 0, c = mericenaries.Count; i < c; ++i)
					{
						GameObject p = mericenaries[i];
						if (!p.activeSelf)		//죽어있는지 검사
						{
							continue;
						}
						if (i == 1)				//용병이 2명일 경우 2번째 용병은 다른 스페이스로 가게 한다.
						{
							v = t3.t3.position;
						}

                        if (tran.gameObject.name != p.name)
                            continue;

                        float calc = Vector3.Distance(v, p.transform.position);        //용사의 ai 이동방식을 사용하기 위해 이동 목표가 용병 현재위치에서 1이하면 움직이지 못하게 한다.
                        if (calc < 1.0f)
                            return;

						p.SendMessage("SmAiStepMove", true);		//p용병을 해당 위치로 이동시킨다. (용병을 SmAiStepMove로 보내고, 목표위치를 넘겨준다.)
                        p.SendMessage("sendmgrAiNextStepMove", v);
                    }
                    break;
                }
        }
    }
     
    public bool GetGameStart()
    {
         return _mbUiConnector.GetGameStart();
    }

    /// <summary>
    /// Spawns a random enemy from RandomEnemyTbl at that table's z offset for step 1, 2 or 3, or z
    /// 0 for any other step. It then clears the random-monster info, so the enemy is spawned only
    /// once.
    /// </summary>
    public void RespawnRandomEnemy(int tableId, int step )
    {
        RandomEnemyTbl pRandomEnemyTbl = RandomEnemyTblMgr.PTR.Find(tableId);
        if (null == pRandomEnemyTbl)
            return;

        EnemyTbl pEnemyTbl = EnemyTblMgr.PTR.Find(pRandomEnemyTbl.itableId);
        if (null == pEnemyTbl)
            return;

        float fPosZ = 0.0f;
        switch( step )
        {
            case 1 : fPosZ = pRandomEnemyTbl.f1StepZ;       break;
            case 2: fPosZ = pRandomEnemyTbl.f2StepZ;        break;
            case 3: fPosZ = pRandomEnemyTbl.f3StepZ;        break;
        }

        string[] split = pEnemyTbl.srPrefab.Split('/');

        MonMgr.PTR.CreateRandomMon(step, pEnemyTbl.srPrefab, pEnemyTbl.i_id, 1, 0.0f, 0.2f, fPosZ, true);

        InfoMgr.PTR.ClearRandomMonInfo();
    }

    #region Stage Clear W 연출 - 변신게이지가 0이 되었을때 보이는 클리어UI 대신 타겟 위치로 카메라가 이동하고 카메라 설정에 따라 화면 연출. 연출후 clearUI
    /// <summary>
    /// Sets up the skill zoom; a zero zoom or zoom-out speed ignores the call. Guard and charge
    /// skills zoom one way: OUT if the base FOV is below the target, else IN. Other skills go and
    /// return, as OUT_IN or IN_OUT, with a delay between. Example: base 15 and zoom 25 on another
    /// skill gives OUT_IN: widen past 25, wait, then narrow below 15.
    /// </summary>
    public void CameraZoom(float zoom, float zoomOut, float zoomIn ,float deray, SkillType type)
    {
        if (zoom == 0 || zoomOut == 0)
            return;

        if (m_bCameraSave)
        {
            if (fCameraFovMax == 0.0f)
                fCameraFovMax = zoom;

            if (fZoomOutSpeed == 0.0f)
                fZoomOutSpeed = zoomOut;

            if (fZoomInSpeed == 0.0f)
                fZoomInSpeed = zoomIn;

            if (fZoomInDelay == 0.0f)
                fZoomInDelay = deray;
        }
        else
        {
            fCameraFovMax = zoom;
            fZoomOutSpeed = zoomOut;
            fZoomInSpeed = zoomIn;
            fZoomInDelay = deray;
        }

        SkillZoomInfo.Clear();

        if (type == SkillType.GUARD
            || type == SkillType.CHAR_GING
            || type == SkillType.CHAR_GING_SHOT)
        {
            if (fCameraFov < fCameraFovMax)
            {
                SkillZoomInfo.bSkillCameraOut = true;
                SkillZoomInfo.eSkillCameraZoonType = SkillCameraInOut.SKILL_CAMERA_OUT;
            }
            else
            {
                SkillZoomInfo.bSkillCameraIn = true;
                SkillZoomInfo.eSkillCameraZoonType = SkillCameraInOut.SKILL_CAMERA_IN;
            }
        }
        else
        {
            if(fCameraFov < fCameraFovMax)
            {
                SkillZoomInfo.bSkillCameraOut = true;
                SkillZoomInfo.eSkillCameraZoonType = SkillCameraInOut.SKILL_CAMERA_OUT_IN;
            }
            else
            {
                SkillZoomInfo.bSkillCameraIn = true;
                SkillZoomInfo.eSkillCameraZoonType = SkillCameraInOut.SKILL_CAMERA_IN_OUT;
            }
        }
    }

    /// <summary>
    /// Ends a held guard or charge zoom by running it the other way. Other skill types change
    /// nothing here.
    /// </summary>
    public void CameraZoomEnd(float zoom, SkillType type)
    {
        if (zoom == 0)
            return;

        if (fCameraFovMax == 0.0f)
            fCameraFovMax = zoom;

        if (type == SkillType.GUARD
            || type == SkillType.CHAR_GING
            || type == SkillType.CHAR_GING_SHOT)
        {
            if (fCameraFov < fCameraFovMax)
            {
                SkillZoomInfo.bSkillCameraIn = true;
                SkillZoomInfo.eSkillCameraZoonType = SkillCameraInOut.SKILL_CAMERA_IN;
            }
            else
            {
                SkillZoomInfo.bSkillCameraOut = true;
                SkillZoomInfo.eSkillCameraZoonType = SkillCameraInOut.SKILL_CAMERA_OUT;
            }
        }

    }
    

    /// <summary>
    /// Runs the zoom phases in the order out, delay, in. A flag set in one phase can act in a later
    /// phase within the same frame.
    /// </summary>
    void Update()
    {
        skillCameraOut();
        skillCameraDelay();
        skillCameraIn();
    }
    /// <summary>
    /// Widens the FOV by fZoomOutSpeed per second. OUT stops past the larger of base and target.
    /// IN_OUT stops past the base, which is its return leg. OUT_IN stops past the target and enters
    /// the delay. Example: 20 per second from 15 to 25 takes about 0.5 s.
    /// </summary>
    void skillCameraOut() //처음에 커짐
    {
        if (!SkillZoomInfo.bSkillCameraOut)
            return;

        if (pMainCamera == null)
            return;

        pMainCamera.fieldOfView += (fZoomOutSpeed * Time.deltaTime);
        switch (SkillZoomInfo.eSkillCameraZoonType)
        {
            case SkillCameraInOut.SKILL_CAMERA_OUT:
                {
                    if (Mathf.Max(fCameraFov, fCameraFovMax) < pMainCamera.fieldOfView)
                    {
                        SkillZoomInfo.bSkillCameraOut = false;
                        SkillZoomInfo.bSkillCameraIn = false;
                        SkillZoomInfo.bSkillCameraDelay = false;
                    }
                }
                break;
            case SkillCameraInOut.SKILL_CAMERA_IN_OUT:
                {
                    if (fCameraFov < pMainCamera.fieldOfView)
                    {
                        SkillZoomInfo.bSkillCameraOut = false;
                        SkillZoomInfo.bSkillCameraDelay = false;
                    }
                }
                break;
            case SkillCameraInOut.SKILL_CAMERA_OUT_IN:
                {
                    if (fCameraFovMax < pMainCamera.fieldOfView)
                    {
                        SkillZoomInfo.bSkillCameraOut = false;
                        SkillZoomInfo.bSkillCameraDelay = false;
                        if (SkillZoomInfo.eSkillCameraZoonType == SkillCameraInOut.SKILL_CAMERA_OUT_IN)
                            SkillZoomInfo.bSkillCameraDelay = true;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Counts fZoomInDelay down by 0.1 per second, so a delay of 0.2 lasts 2 s. At zero or below,
    /// the next leg starts: out for IN_OUT, in for OUT_IN. The field itself is consumed, so a later
    /// zoom uses whatever value CameraZoom leaves in it.
    /// </summary>
    void skillCameraDelay()
    {
        if (!SkillZoomInfo.bSkillCameraDelay)
            return;

        if (pMainCamera == null)
            return;

        if( fZoomInDelay != 0 )
            fZoomInDelay -= (0.1f * Time.deltaTime);
        if (fZoomInDelay <= 0)
        {
            SkillZoomInfo.bSkillCameraDelay = false;
            if(SkillZoomInfo.eSkillCameraZoonType == SkillCameraInOut.SKILL_CAMERA_IN_OUT)
                SkillZoomInfo.bSkillCameraOut = true;
            if (SkillZoomInfo.eSkillCameraZoonType == SkillCameraInOut.SKILL_CAMERA_OUT_IN)
                SkillZoomInfo.bSkillCameraIn = true;
        }
    }
    /// <summary>
    /// Narrows the FOV by fZoomInSpeed per second. IN stops below the smaller of base and target.
    /// IN_OUT stops below the target and enters the delay. OUT_IN stops below the base.
    /// </summary>
    void skillCameraIn()
    {
        if (!SkillZoomInfo.bSkillCameraIn)
            return;

        if (pMainCamera == null)
            return;

        pMainCamera.fieldOfView -= (fZoomInSpeed * Time.deltaTime);
        switch (SkillZoomInfo.eSkillCameraZoonType)
        {
            case SkillCameraInOut.SKILL_CAMERA_IN:
                {
                    if (Mathf.Min(fCameraFov, fCameraFovMax) > pMainCamera.fieldOfView)
                    {
                        SkillZoomInfo.bSkillCameraIn = false;
                        SkillZoomInfo.bSkillCameraOut = false;
                        SkillZoomInfo.bSkillCameraDelay = false;
                    }
                }
                break;
            case SkillCameraInOut.SKILL_CAMERA_IN_OUT:
                {
                    if (fCameraFovMax > pMainCamera.fieldOfView)
                    {
                        SkillZoomInfo.bSkillCameraIn = false;
                        SkillZoomInfo.bSkillCameraDelay = false;
                        if (SkillZoomInfo.eSkillCameraZoonType == SkillCameraInOut.SKILL_CAMERA_IN_OUT)
                            SkillZoomInfo.bSkillCameraDelay = true;
                    }
                }
                break;
            case SkillCameraInOut.SKILL_CAMERA_OUT_IN:
                {
                    if ( fCameraFov > pMainCamera.fieldOfView)
                    {
                        SkillZoomInfo.bSkillCameraIn = false;
                        SkillZoomInfo.bSkillCameraDelay = false;
                    }
                }
                break;
        }
    }
    #endregion

    /// <summary>
    /// Adds to the transform points and pushes the new ratio to the UI.
    /// </summary>
    public void TransPointChange(float point)
    {
        pStatistics.changPoint(point);

        float fRatio = pStatistics.pTransPoint.fRatio;
        PlayMode.mUi.SendMessage("SmUpdateTransformPoint", fRatio);
    }

    /// <summary>
    /// Starts the slow-motion boss-kill zoom. It returns false, leaving StageClear to continue
    /// directly, when there is no follow camera or a skill direction shot is active. Otherwise it
    /// sets timeScale to 0.1 and hands over to StageClearTimeScale.
    /// </summary>
    bool stageClearDirection(bool isCheat)
    {
        if (_gCamera == null)
            return false;

        HeroFollowCamera pFollow = _gCamera.GetComponent<HeroFollowCamera>();
        if (pFollow == null)
            return false;

        if (pFollow.SkillDirection == true)
            return false;

        pFollow.BossKillZoom = true;
        pFollow.BossKillZoomStartPos();

        Time.timeScale = 0.1f;
        StartCoroutine(StageClearTimeScale(isCheat, pFollow));

        return true;
    }

    public void EventTransformerPoint(float ratio )
    {
        _gIngameUi.SendMessage("SmCheckTransPointSkillButtonSet", ratio);
    }

	public void SendMgrSwitchHpBar(bool result)
	{
	}
    #region Stage Obstacle Control
    /// <summary>
    /// Returns the given step's obstacle objects to EffectPool, first cancelling a pillar's
    /// repeating effect. The entries stay in lsActiveEffect.
    /// </summary>
    public void ActiveRemove(int step)
    {
        if (lsActiveEffect.Count == 0)
            return;

        int count = lsActiveEffect.Count;
        for (int i=0; i < count; ++i)
        {
            ActiveEffect msg = lsActiveEffect[i];
            if (msg == null)
                continue;
            if (msg.nStap != step)
                continue;
            GameObject del = msg.gActive;
            if (del == null)
                continue ;
            
            ObstaclePillartInfo temp = del.GetComponent<ObstaclePillartInfo>();
            if( temp )
            {
                temp.CancelInvoke("InvokeTypeEffectPlay");
            }

            EffectPool.Inst.Return(del.gameObject);
        }
    }

    /// <summary>
    /// Removes the first barrier of the current step whose sBarrierDelObj contains target's name,
    /// ignoring case. Its children go back to EffectPool, the entry leaves the list and the barrier
    /// object is destroyed.
    /// </summary>
    public void BarrierRemove(GameObject target)
    {
        if (lsBarrierEffect.Count == 0)
            return;

        int count = lsBarrierEffect.Count;
        for (int i=0; i < count; ++i)
        {
            BarrierEffect msg = lsBarrierEffect[i];
            if (msg == null)
                continue;
            if (msg.nStap != _iStep)
                continue;
            if (!msg.sBarrierDelObj.ToLower().Contains(target.name.ToLower()))
                continue;
            GameObject del = msg.gBarrier;
            
            for( int j = 0, count2 = del.transform.childCount; j < count2; ++j )
            {
                Transform child = del.transform.GetChild(j);
                if (child == null)
                    continue;

                EffectPool.Inst.Return(child.gameObject);

                count2 = del.transform.childCount;
                j--;
            }
            
            lsBarrierEffect.Remove(msg);
            Destroy(del.transform.gameObject);
            break;
        }
    }
    #endregion

}
