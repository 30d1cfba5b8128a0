/*
 * Runs one floor of the infinity stage, using the spawn-table row whose id equals the static
 * _iCurrentLv. onCreate copies that row's four monster slots into WaveMonsterInfo, reads the
 * marker transforms and builds the UI; Start then creates the team and camera and fills the enemy
 * pool for every wave. Update moves Ready to Start to Play, and Start places the team, counts the
 * waves and spawns the first one. Each kill goes through StageClear, which lowers m_iMonCount and
 * ends the floor after the last wave or the boss; SmDeathAniEnd then starts the next wave once the
 * count is zero. Every frame Update also steps a skill-camera field-of-view zoom, and
 * backColorSetting fades the background colour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InfinityStageMgr : BaseBehaviour
{
	#region 몬스터 추가
	/// <summary>
	/// Read only by _RandomEnemyId, which can return any entry, including the first one marked
	/// dummy.
	/// </summary>
	public static readonly int[] MONSTER_IDS = new int[]
	{
		9999,		// dummy
		11, 3011, 3021, 3026, 101, 1006, 6021,
		1003, 1004, 1005, 85, 1101, 1103 };
	#endregion

	/// <summary>
	/// Set from the loaded IngameUI prefab in _CreateIngameUI; onCreate, Start and StageClear use
	/// it afterwards without checking it.
	/// </summary>
	public StageIngameUI _mGui;

	Transform _tfEnemyContainer;

	/// <summary>
	/// Filled by _FindPos with the children H, M1 and M2 of Pos. Callers index it directly, so a
	/// missing marker throws KeyNotFoundException.
	/// </summary>
	Dictionary<string, Transform> _dicActorPos = new Dictionary<string, Transform>();
	/// <summary>
	/// Pos children whose names start with E, in hierarchy order. A way index (pattern value minus
	/// one) selects the marker where a group spawns.
	/// </summary>
	List<Transform> _lsEnemyPos = new List<Transform>();

	/// <summary>
	/// A Step added to the first child of Steps. It stays null when there is none, and GetStepRect
	/// then reports no bounds.
	/// </summary>
	Step _mStep;

	EnemyPool _mEnemyPool;
    List<int> _lstUsedPos = new List<int>();

	public ClearCamera _stageClearEvent;
	/// <summary>
	/// Set in Start from the ClearHeroesPos markers. t1 is both the hero's clear pose and the clear
	/// camera's anchor.
	/// </summary>
	public T3 _ClearPos;
	public HeroFollowCamera mCam;
	public TransformPoint pTransPoint = new TransformPoint();

    /// <summary>
    /// Returns the enemy to the pool. m_iMonCount is lowered only in StageClear, so the next wave
    /// starts here only after StageClear has counted this kill.
    /// </summary>
    void SmDeathAniEnd(Enemy enemy)
	{
		_mEnemyPool.Put(enemy);

		if (m_iMonCount == 0)
		{
			StartWave();   
		}
	}

    // OLD TransPoint
	public void SmAddDmg(I3B1 data)
    {
        // i1 carries the actor type and i3 the amount. Only hits by the hero or a mercenary add
        // points and refresh the gauge.
        ActorType t = (ActorType)data.i1;
        int i = data.i3;

        if (t == ActorType.HERO || t == ActorType.MERCENARY)
        {
			bool b = data.b;

			pTransPoint.AddTransPoint(i, b);

            float p = pTransPoint.fRatio;
            _mGui.SendMessage("SmUpdateTransformPoint", p);
        }
    }

	// NEW TransPoint
	public void SmNewAddDmg(cTransPoint data)
	{
		// Records every actor type with the current time, but only hero or mercenary hits push the
		// new ratio. The push goes to PlayMode.mUi rather than _mGui.
		pTransPoint.NewAddTransPoint(data.acType, data.bAlive, data.bCri, Time.time);
		if (data.acType == ActorType.HERO || data.acType == ActorType.MERCENARY)
		{
			float fRatio = pTransPoint.fRatio;
			PlayMode.mUi.SendMessage("SmUpdateTransformPoint", fRatio);
		}
	}

	// Event by Transform Point
	public void TransPointChange(float point)
	{
		// Sets the gauge directly and then sends the recalculated ratio to the UI.
		pTransPoint.ChangeTransPoint(point);
		float fRatio = pTransPoint.fRatio;
		_mGui.SendMessage("SmUpdateTransformPoint", fRatio);
	}

    public void SmIamDie(Actor actor)
    {
        // Hero death goes to _SetGameOver, and a dead mercenary is removed from its team slot.
        // Other actor types are ignored.
        switch (actor._eActorType)
        {
            case ActorType.HERO:
            {
                _SetGameOver();
            }
            break;

            case ActorType.MERCENARY:
            {
                // 슬롯의 등록된 용병을 리무브 시킨다.
                TeamMgr.PTR.RemoveMercenary(actor.goMine, _mGui.obj);
            }
            break;
        }
    }

    public void SmExitStage()
    {
        TeamMgr.PTR.ClearStatus();
    }

    public void SmSwitchAutoBattle(bool b)
    {
        TeamMgr.PTR.bIsAutoBattle = b;
        // AI is switched on the transformer while transformed, otherwise on the hero. The
        // auto-battle flag is stored either way.
        if (TeamMgr.PTR.ISTRANSFORMER == true)
        {
            TeamMgr.PTR.GTRANSFORMER.SendMessage("SmSwitchAiOnOff", b);
        }
        else
        {
            TeamMgr.PTR.GHERO.SendMessage("SmSwitchAiOnOff", b);
        }
    }

    public static InfinityStageMgr PTR { get; private set; }

	/// <summary>
	/// Static, so it outlives this instance. It must hold a valid table id before onCreate runs,
	/// because onCreate reads the spawn row with it.
	/// </summary>
	public static int _iCurrentLv
	{
		get { return m_iCurrentLv; }
		set { m_iCurrentLv = value; }
	}

	#region 스테이지 진행 상태 관리자

	/// <summary>
	/// Update advances Ready to Start to Play, and StageClear sets End. No shown code enters Event.
	/// </summary>
	public enum eStageState
	{
		Ready = 0,
		Start,
		Play,
		Event,
		End
	}

	eStageState m_eStageStatus = eStageState.Ready;
    
    public eStageState _eStageStatus
	{
		get { return m_eStageStatus; }
        private set { m_eStageStatus = value; }
	}

	#endregion


	/// <summary>
	/// The order matters here. PlayMode is initialised before the table is read, the UI exists
	/// before _SetStageName and the JogDial hookup, and the markers are found before Start
	/// positions anything.
	/// </summary>
	protected override void onCreate()
	{
        base.onCreate();

        PTR = this;

        if (!CompareTag("StageMgr"))
			tag = "StageMgr";
		PlayMode mode = GetComponent<PlayMode>();
		if (mode == null)
			mode = obj.AddComponent<PlayMode>();
        PlayMode.Init(GameMode.INFINITY_D);
        
		/// 무한의 탑 변경
		var infinityTableData = getTable(_iCurrentLv);

        #region 몬스터 추가
        // Four parallel slots. Slot k's id, level and count describe one monster group, and the
        // wave patterns pick slots by index.
        WaveMonsterInfo.m_iMonID = new int[4] { infinityTableData.iMonsterID_1,
                                                infinityTableData.iMonsterID_2,
                                                infinityTableData.iMonsterID_3,
                                                infinityTableData.iMonsterID_4 };
		WaveMonsterInfo.m_iMonLV = new int[4] { infinityTableData.iMonsterLv_1,
                                                infinityTableData.iMonsterLv_2,
                                                infinityTableData.iMonsterLv_3,
                                                infinityTableData.iMonsterLv_4 };
		WaveMonsterInfo.m_iMonCount = new int[4] { infinityTableData.iEnermyCount_1,
                                                infinityTableData.iEnermyCount_2,
                                                infinityTableData.iEnermyCount_3,
                                                infinityTableData.iEnermyCount_4 };
		
		// The pool key for wave monsters is the monster id itself. ReserveEnemyPool pushes and
		// SummonEnemys pops with this same key, so the two match; the boss instead uses a hash of
		// its prefab path on both sides.
		var lstMonsterPrefabHash = new List<int>();
        for (int mon = 0; mon < 4; mon++)
            lstMonsterPrefabHash.Add(WaveMonsterInfo.m_iMonID[mon]);

        WaveMonsterInfo.m_iMonPrefabHash = lstMonsterPrefabHash.ToArray();
        #endregion

        if (!CompareTag("StageMgr"))
			tag = "StageMgr";


        // _FindPos must run before _CreateTeam and _InitCamera in Start, because both read the H
        // marker.
        _FindPos();
        _FindSteps();
        _CreateIngameUI();
		_SetStageName();

		_mEnemyPool = ObjectUtils.GetChild<EnemyPool>(this, "EnemyPool");
		_tfEnemyContainer = ObjectUtils.GetChild(this, "Enemy");

		JogDial _dial = obj.AddComponent<JogDial>();
		_dial.SetJoyStick(_mGui.GetJoysticHandler());

		m_eStageStatus = eStageState.Ready;

		Debug.Log(m_iCurrentLv);
    }

	protected override void Start()
    {
        base.Start();

		// 로비에서 포지션 셋팅을 한 값이 인게임에 영속화 되도록 조치..
		{
			// Stats are refreshed and slot 4 is chosen before _CreateTeam, so the team built in
			// this stage comes from that preset slot.
			InfoMgr.PTR.UpdateTeamStats();

			// 무한의 탑에서는 팀 프리셋의 마지막 슬롯을 사용한다.
			InfoMgr.PTR.LastUsedTeam = 4;
		}

        // The team must exist before _InitCamera (which follows the active hero) and before
        // TeamEffectList (which reads its skills).
        _CreateTeam();
        _InitCamera();

		
		// If no transformer info is found, pTransPoint is not initialised for this run.
		int infoTransIdex = TeamMgr.PTR._pTeamInfo.iTransformer;
		TransformerInfo transInfo = InfoMgr.PTR.GetTransInfo(infoTransIdex);
		if(transInfo != null)
		{
			pTransPoint.Init(transInfo.iTableId);
		}

		_mGui.SwitchTimer(true);
		_mGui.DisableTimeLimit();

		// 스테이지 종료 카메라
		_stageClearEvent = ResourceMgr.PTR.LoadGo("Prefab/Stage/ClearCamera").GetComponent<ClearCamera>();
		// 포지션 설정
		_ClearPos.t1 = Utils.GetGameObject(this.obj, "Pos/ClearHeroesPos/H").transform;
		_ClearPos.t2 = Utils.GetGameObject(this.obj, "Pos/ClearHeroesPos/M1").transform;
		_ClearPos.t3 = Utils.GetGameObject(this.obj, "Pos/ClearHeroesPos/M2").transform;

		// Needs WaveMonsterInfo from onCreate and the EnemyPool child found there.
		ReserveEnemyPool();
		TeamEffectList();
    }

	protected void Update()
	{
		// Ready waits until the UI reports GetGameStart() as false, then unlocks the hero that
		// _CreateTeam locked. Start runs one frame only: it resets counters through _SetFloor and
		// spawns wave one.
		switch (m_eStageStatus)
		{
		case eStageState.Ready:
			{
				if (_mGui.GetGameStart()== false)
				{
					m_eStageStatus = eStageState.Start;

					Hero hero = TeamMgr.PTR.GetActiveHero();
					if (hero)
						hero.SetMoveLock(false);
				}
			}
			break;
		case eStageState.Start:
			{
				_SetFloor();
				m_eStageStatus = eStageState.Play;

				StartWave();
			}
			break;
		case eStageState.Play:
			{

			}
			break;
		case eStageState.Event:
			{
			}
			break;
		case eStageState.End:
			break;
		default:
			break;
		}

		// The zoom steps run every frame in whatever state the stage is in. The out, delay, in
		// order lets a phase hand off to the next within the same frame.
		skillCameraOut();
		skillCameraDelay();
		skillCameraIn();
	}

	void _SwitchClearStageTrigger()
	{
	}

	void _SetMonsters()
	{
		// m_iWave is still the zero-based index of the wave being spawned here, because StartWave
		// increments it only after this call.
		_lstUsedPos.Clear();
		MonMgr.PTR._lsAllEnemy.Clear();

		var infinityTableData = getTable(_iCurrentLv);

		if (infinityTableData == null)
			return;

		int[] mon_Pattern = new int[4] { infinityTableData.iPattern_1,
										infinityTableData.iPattern_2,
										infinityTableData.iPattern_3,
										infinityTableData.iPattern_4 };

		// Pattern 1 counts slots 0 and 1, pattern 2 counts slots 2 and 3, and pattern 3 counts all
		// four. For example, pattern 3 with counts 2, 3, 1, 1 expects 7 kills.
		if (m_iWave < m_iMaxWave)
		{
			// The full count is set before the spawn coroutine starts, so StageClear can decrement
			// it even though spawns arrive over several seconds.
			m_iMonCount = 0;
			
			if (mon_Pattern[m_iWave] == 1)
			{
				m_iMonCount += WaveMonsterInfo.m_iMonCount[0];
                m_iMonCount += WaveMonsterInfo.m_iMonCount[1];
			}
			if (mon_Pattern[m_iWave] == 2)
			{
				m_iMonCount += WaveMonsterInfo.m_iMonCount[2];
                m_iMonCount += WaveMonsterInfo.m_iMonCount[3];
			}
			if (mon_Pattern[m_iWave] == 3)
			{
				m_iMonCount += WaveMonsterInfo.m_iMonCount[0];
                m_iMonCount += WaveMonsterInfo.m_iMonCount[1];
				m_iMonCount += WaveMonsterInfo.m_iMonCount[2];
                m_iMonCount += WaveMonsterInfo.m_iMonCount[3];
			}

			StartCoroutine(SummonEnemy(infinityTableData, WaveMonsterInfo, m_iWave));
		}
		else
		{
            // Once every pattern wave is used, the boss wave expects exactly one kill.
            m_iMonCount = 1;
			_SetBossEnemy(infinityTableData);
		}
	}
	

	IEnumerator SummonEnemy(InfinitySpawnInfoTbl tbl, SummonMonsterInfo WaveMonsterInfo, int p_iWay)
	{
		// Pattern 3 spawns slots 0 and 2 together at ways 0 and 1, then slots 1 and 3 at the same
		// ways 1.6 s later. Other patterns spawn their two slots 1.6 s apart at way pattern−1; for
		// example, pattern 2 uses slots 2 and 3 at _lsEnemyPos[1].
		int[] iWay = new int[4] { tbl.iPattern_1, tbl.iPattern_2, tbl.iPattern_3, tbl.iPattern_4 };

		if (iWay[p_iWay] == 3)
		{
			{
                int enemyCnt = WaveMonsterInfo.m_iMonCount[0];
				StartCoroutine(SummonEnemys(0, 0, WaveMonsterInfo.m_iMonCount[0], WaveMonsterInfo));
				StartCoroutine(SummonEnemys(1, 2, WaveMonsterInfo.m_iMonCount[2], WaveMonsterInfo));

				yield return new WaitForSeconds(1.6f);

				StartCoroutine(SummonEnemys(0, 1, WaveMonsterInfo.m_iMonCount[1], WaveMonsterInfo));
				StartCoroutine(SummonEnemys(1, 3, WaveMonsterInfo.m_iMonCount[3], WaveMonsterInfo));	
			}
		}
		else
		{
			for (int imon = 0; imon < WaveMonsterInfo.m_iMonID.Length; imon++)
			{
				if ((imon == 0 || imon == 1) && (iWay[p_iWay] == 2))
					continue;
				if ((imon == 2 || imon == 3) && (iWay[p_iWay] == 1))
					continue;

                int enemyCnt = WaveMonsterInfo.m_iMonCount[imon];
				StartCoroutine(SummonEnemys(iWay[p_iWay] - 1, imon, enemyCnt, WaveMonsterInfo));

				yield return new WaitForSeconds(1.6f);
			}
		}

		yield return null;
	}

	IEnumerator SummonEnemys(int p_iWay, int p_iMon, int p_enemyCnt, SummonMonsterInfo WaveMonsterInfo)
	{
		// Spawns one enemy every 0.3 s, all at the same way marker. Each is parented, registered
		// with MonMgr and has its AI switched on.
		for (int i = 0; i < p_enemyCnt; i++)
		{
			int lv = WaveMonsterInfo.m_iMonLV[p_iMon];
			Enemy enemy = _mEnemyPool.Pop(WaveMonsterInfo.m_iMonPrefabHash[p_iMon]);

			Vector3 vCenterPos = Vector3.zero;
			PointInStep(ref vCenterPos);

			enemy.tfMine.parent = _tfEnemyContainer;
			MonMgr.PTR.AddMonInStep(1, enemy);

			_LocateEnemy(enemy.tfMine, p_iWay);

			enemy.SendMessage("SmSwitchAiOnOff", true);

			yield return new WaitForSeconds(0.3f);
		}
	}
	
	void _SetBossEnemy(InfinitySpawnInfoTbl tbl)
    {
        // Pops by the prefab-path hash that ReserveEnemyPool used when it pushed the boss, and
        // places the boss at way iBossPattern−1.
        EnemyTbl enemyTbl = EnemyTblMgr.PTR.Find(tbl.iBoss_ID);

        Enemy enemy = _mEnemyPool.Pop(Utils.GetHash(enemyTbl.srPrefab));
        enemy.tfMine.parent = _tfEnemyContainer;
        MonMgr.PTR.AddMonInStep(1, enemy);

        _LocateEnemy(enemy.tfMine, tbl.iBossPattern - 1);
        enemy.SendMessage("SmSwitchAiOnOff", true);
    }

	void _LocateEnemy(Transform tfEnemy, int iWayIndex)
	{
		// iWayIndex must be inside _lsEnemyPos. Way 0 is the first E marker in hierarchy order.
		Transform tfWayPos = _lsEnemyPos[iWayIndex];

		Utils.CopyPosForward(tfEnemy, tfWayPos);
	}
	
	void _FindSteps()
	{
		Transform TF_Steps = trf.FindChild("Steps");
		if (!TF_Steps)
			return;

		// Only the first child of Steps gets a Step, whatever the child count.
		int iCount = TF_Steps.childCount;
		if (iCount > 0)
		{
			Transform tfStep = TF_Steps.GetChild(0);
			_mStep = tfStep.gameObject.AddComponent<Step>();
		}
	}

    void _InitCamera()
    {
        HeroFollowCamera _camera;

        // Camera
        GameObject gameCamera = GameObject.Find("StageCamera");
        // Without a StageCamera both pMainCamera and mCam stay null. The zoom and colour methods
        // check for that, but _SetFloor reads mCam directly.
        if (!gameCamera)
            return;
        _camera = gameCamera.AddComponent<HeroFollowCamera>();
        pMainCamera = Utils.GetGameObject(gameCamera, "MainCamera").GetComponent<Camera>();

		// The original background colour and culling mask are saved so that backColorSetting and
		// BossAppearCameraReturn can restore them.
		pBackColor = pMainCamera.backgroundColor;
		nCullmask = pMainCamera.cullingMask;

		// GetStepRect is passed as the camera's bounds callback.
		_camera.Init(_dicActorPos["H"].position, TeamMgr.PTR.ActiveHeroTf(), new HeroFollowCamera.RefFuncRect(GetStepRect), null);
		mCam = _camera;
    }

    void _SetStageName()
    {
        string sText3 = Localize.Get("txt_infinite_info_floor");
        string sStageName = string.Empty;

        Language eLang = OptionMgr.PTR.eLanguage;
        // Korean and Chinese put the floor number before the text, and English puts it after. For
        // example, floor 12 in English becomes "<text> 12". Any other language sends an empty
        // name.
        switch (eLang)
        {
            case Language.Chinese:
            case Language.Korean:
                sStageName = string.Format("{0:0}{1}", _iCurrentLv, sText3);
                break;
            case Language.English:
                sStageName = string.Format("{0} {1:0}", sText3, _iCurrentLv);
                break;

            default:
                break;
        }

        _mGui.SendMessage("SmSetStageName", sStageName);
    }

    void _CreateIngameUI()
    {
		GameObject gui = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/IngameUI");
		if (!gui)
			return;

		_mGui = gui.GetComponent<StageIngameUI>();
		if (!_mGui)
			return;

		// Sends this manager to the UI, hides the DPS label and starts the fade-in.
		_mGui.SendMessage("SmSetMgr", this.gameObject);
		_mGui.SendMessage("SmSwitchDpsLabel", false);
		_mGui.SendMessage("SmStartFade", true);
    }

    void _FindPos()
    {
		Transform TF_Pos = trf.FindChild("Pos");
		if (!TF_Pos)
			return;

		_dicActorPos.Clear();
		_lsEnemyPos.Clear();

		// Only direct children of Pos are scanned. A repeated H, M1 or M2 makes Dictionary.Add
		// throw, and other names such as ClearHeroesPos are skipped.
		int iChildCount = TF_Pos.childCount;
		Transform tfPos = null;
		for (int i = 0; i < iChildCount; ++i)
		{
			tfPos = TF_Pos.GetChild(i);

			switch (tfPos.name)
			{
				case "H":
				case "M1":
				case "M2":
					{
						_dicActorPos.Add(tfPos.name, tfPos);
					}
					break;
				default: 
					{
						if (tfPos.name.StartsWith("E"))
							_lsEnemyPos.Add(tfPos);
					}
					break;
			}
		}
    }

	void _SetFloor()
	{       
		// Every wave counter is reset before the table is read, so a missing row leaves zero
		// waves.
		m_iBossWave = m_iMonCount = m_iMaxWave = m_iWave = 0;
		_SetStageName();

		// Only the camera's z is moved to the H marker; x and y are kept.
		Transform tfHeroCamera = mCam.tfMine;
		Vector3 v3 = tfHeroCamera.position;
		v3.z = _dicActorPos["H"].position.z;
		tfHeroCamera.position = v3;

		GameObject gPlayer = TeamMgr.PTR.GetTeamMember(TeamMemberIdx.HERO);
		if (gPlayer)
		{
			Utils.CopyPosForward(gPlayer.transform, _dicActorPos["H"]);
		}

		gPlayer = TeamMgr.PTR.GetTeamMember(TeamMemberIdx.TRANSFORMER);
		if (gPlayer)
		{
			Utils.CopyPosForward(gPlayer.transform, _dicActorPos["H"]);
		}
		
		// The first mercenary goes to M1 and every later one to M2.
		var lsMerc = TeamMgr.PTR.Mercenarys;
		for (int i = 0; i < lsMerc.Count; i++)
		{
			GameObject merc = lsMerc[i];

			if (i == 0)
			{
				Utils.CopyPosForward(merc.transform, _dicActorPos["M1"]);
			}
			else
			{
				Utils.CopyPosForward(merc.transform, _dicActorPos["M2"]);
			}
		}

		var infinityTableData = getTable(_iCurrentLv);

		if (infinityTableData == null)
			return;

		// Each pattern above zero adds a wave. For example, patterns 1, 2, 0, 0 with iBoss_Appear
		// 1 give m_iMaxWave 2 and m_iBossWave 1. Waves read patterns from index 0 up, so the
		// nonzero patterns are expected to come first.
		if (infinityTableData.iPattern_1 > 0)
			m_iMaxWave++;
		
		if (infinityTableData.iPattern_2 > 0)
			m_iMaxWave++;

        if (infinityTableData.iPattern_3 > 0)
            m_iMaxWave++;

        if (infinityTableData.iPattern_4 > 0)
            m_iMaxWave++;

		if (infinityTableData.iBoss_Appear > 0)
			m_iBossWave++;
    }

    void StartWave()
    {
		// After StageClear sets End, the SmDeathAniEnd call that follows spawns nothing.
		if (_eStageStatus == eStageState.End)
			return;
        
		// Acts only when the current wave has no monsters left.
		if (m_iMonCount == 0)
        {
			if (m_iWave < m_iMaxWave)
			{
				_SetMonsters();

				m_iWave++;
				// The UI shows the wave as one-based, for example 1/2 after the first spawn.
				_mGui.SetInfinityStepText(m_iWave, m_iMaxWave);
			}
			else
			{
				// With m_iWave equal to m_iMaxWave, _SetMonsters takes its boss branch.
				if(m_iBossWave > 0)
					_SetMonsters();
			}
        }
    }

	static InfinitySpawnInfoTbl getTable(int tblId)
	{
		// A linear scan matching i_id. It returns null when no row matches.
		for (int i = 0; i < InfinitySpawnInfoTblMgr.PTR.LISTS.Count; i++)
		{
			var tbl = InfinitySpawnInfoTblMgr.PTR.LISTS.Values[i];

			if (tblId == tbl.i_id)
			{
				return tbl;
			}
		}

		return null;
	}

    //=================================================================================================
    public struct SummonMonsterInfo
    {
        /// <summary>
        /// Four parallel arrays indexed by slot 0 to 3, filled in onCreate.
        /// </summary>
        public int[] m_iMonID;
        public int[] m_iMonLV;
        public int[] m_iMonCount;
        public int[] m_iMonPrefabHash;
    }

    /// <summary>
    /// A struct, so the coroutines get a copy, but the arrays inside it are shared references.
    /// </summary>
    private SummonMonsterInfo WaveMonsterInfo = new SummonMonsterInfo();

    /// <summary>
    /// The number of pattern waves already started.
    /// </summary>
    private int m_iWave = 0;
    private int m_iMaxWave = 0;
    private int m_iBossWave = 0;
    /// <summary>
    /// Monsters still expected in the current wave. It is set when a wave spawns and lowered per
    /// kill in StageClear.
    /// </summary>
    private int m_iMonCount = 0;

    [SerializeField] private static int m_iCurrentLv;
	
    void ReserveEnemyPool()
	{
		var infinityTableData = getTable(_iCurrentLv);

		if (infinityTableData == null)
			return;

		int[] mon_Pattern = new int[4] { infinityTableData.iPattern_1,
										infinityTableData.iPattern_2,
										infinityTableData.iPattern_3,
										infinityTableData.iPattern_4 };

		// Each row maps a pattern value to the slots that wave uses, and -1 means none. A pattern
		// outside 0 to 3 would index past this table.
		int[,] params_ =
		  {   { -1, -1, -1, -1},		//dummy
			   { 0, 1, -1, -1},
			   { 2, 3, -1, -1},
			   { 0, 1, 2, 3} };

		// Every wave reserves its own copies. For example, patterns 1, 1, 0, 0 with slot counts 2
		// and 3 push (2+3)×2 = 10 enemies.
		for (int wave = 0; wave < 4; wave++)
		{
			for (int param = 0; param < 4; param++)
			{
				int monSet = params_[mon_Pattern[wave], param];
				if (monSet < 0)
					continue;

				EnemyTbl pEnemyTbl = EnemyTblMgr.PTR.Find(WaveMonsterInfo.m_iMonID[monSet]);
				for (int i = 0; i < WaveMonsterInfo.m_iMonCount[monSet]; i++)
				{
					_mEnemyPool.Push(pEnemyTbl.i_id, WaveMonsterInfo.m_iMonLV[monSet], WaveMonsterInfo.m_iMonPrefabHash[monSet], pEnemyTbl.srPrefab);
				}
			}
		}

		// The boss is reserved whenever an id is set, whether or not iBoss_Appear enables the boss
		// wave.
		if (infinityTableData.iBoss_ID != 0)
		{
			EnemyTbl pEnemyTbl = EnemyTblMgr.PTR.Find(infinityTableData.iBoss_ID);
			_mEnemyPool.Push(infinityTableData.iBoss_ID, infinityTableData.iBoss_LV, Utils.GetHash(pEnemyTbl.srPrefab), pEnemyTbl.srPrefab);
		}

		_mEnemyPool.PreCache();
	}


	void _CreateTeam()
	{
		TeamMgr.PTR.CreateTeamMember();

		GameObject gHero = TeamMgr.PTR.GetTeamMember(TeamMemberIdx.HERO);
		if (gHero)
		{
			// The hero starts on H with the AudioListener and stays move-locked until Update
			// leaves Ready.
			Utils.CopyPosForward(gHero.transform, _dicActorPos["H"]);
			gHero.AddComponent<AudioListener>();

			Hero hero = gHero.GetComponent<Hero>();
			if (hero)
            {
                hero._pNma.Switch(true);
                hero.SetMoveLock(true);
            }


			GameObject effect = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Our");
			Utils.Attach(effect.transform, gHero.transform);
		}

		/// 트랜스포머.
		gHero = TeamMgr.PTR.GetTeamMember(TeamMemberIdx.TRANSFORMER);
		if (gHero)
		{
			// The transformer waits on H but inactive until the team transforms.
			Utils.CopyPosForward(gHero.transform, _dicActorPos["H"]);
			gHero.AddComponent<AudioListener>();
			gHero.SetActive(false);

			Hero hero = gHero.GetComponent<Hero>();
			if (hero)			
				hero._pNma.Switch(true);

			GameObject effect = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Our");
			Utils.Attach(effect.transform, gHero.transform);
		}

		var lsMerc = TeamMgr.PTR.Mercenarys;
		for (int i = 0; i < lsMerc.Count; i++)
		{
			Mercenary merc = lsMerc[i].GetComponent<Mercenary>();

			if (i == 0)
			{
				Utils.CopyPosForward(merc.tfMine, _dicActorPos["M1"]);
			}
			else
			{
				Utils.CopyPosForward(merc.tfMine, _dicActorPos["M2"]);
			}

			merc._pNma.Switch(true);

			GameObject effect = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Our");
			Utils.Attach(effect.transform, merc.tfMine);
		}
	}
    //=================================================================================================
    #region 보스 출현 ( 점유 중인 모든 컨트롤 및 포스트 프로세스 )

    public bool BossAppearCamera(Enemy enemy)
    {
        // Only bosses get the intro; anything else returns false. It freezes monster AI and
        // mercenary AI, idles and locks the hero, and stops hero AI only in auto battle.
        if (null == enemy || MonType.BOSS != enemy._eMonType) return false;

        enemy.SmHeroState(StateType.IDLE);

        MonMgr.PTR.AllAiOnOff(false);
        
        Hero hero = TeamMgr.PTR.GetActiveHero();
        hero.SmHeroState(StateType.IDLE);
        hero.SetMoveLock(true);

        TeamMgr.PTR.SwitchMercenaryAi(false);

        if (TeamMgr.PTR.bIsAutoBattle)
        {
            TeamMgr.PTR.SwitchHeroAi(false);
        }

        enemy.SmHeroState(StateType.APPEAR);

        _mGui.SendMessage("SmFadeWidetPanel", true);

        HeroFollowCamera cam = mCam;
        if (cam) cam.BossTargetSetting(enemy.transform, false, 500f);

        BossAppearName name = enemy.gameObject.GetComponent<BossAppearName>();
        if (name) name.Init(enemy, enemy.GetAni().clip.length, enemy.GetAni().clip.frameRate);

        enemy.BodyCollOnOff(false);

		// 보스 등장 시 블러 제외
		pMainCamera.cullingMask = 0;
		// Only the Actor and Monster layers stay visible during the intro. BossAppearCameraReturn
		// restores the mask saved in _InitCamera.
		pMainCamera.cullingMask |= (1 << (int)LayerType.Actor);
		pMainCamera.cullingMask |= (1 << (int)LayerType.Monster);
        
        return true;
    }

    public void BossAppearCameraReturn()
    {
        // Undoes BossAppearCamera: the UI, monster and team AI, the saved culling mask and the
        // camera target on the hero. It also unlocks hero movement.
        _mGui.SendMessage("SmFadeWidetPanel", false);
        pMainCamera.gameObject.SetActive(true);

        MonMgr.PTR.MonSetActive(true, MonType.BOSS);
        MonMgr.PTR.SwitchAllAi(true);

        TeamMgr.PTR.PlayingTeamSetActive(true);
        TeamMgr.PTR.SwitchMercenaryAi(true);

        if (TeamMgr.PTR.bIsAutoBattle)
        {
            TeamMgr.PTR.SwitchHeroAi(true);
        }

		if (pMainCamera)
		{
			pMainCamera.cullingMask = nCullmask;

			HeroFollowCamera cam = mCam;
			cam.BossTargetSetting(TeamMgr.PTR.GetActiveHero().transform, true, 0f);
			cam.Begin();
		}

		Hero hero = TeamMgr.PTR.GetActiveHero();
		if (hero)
			hero.SetMoveLock(false);
    }

	/// <summary>
	/// 보스등장글씨 관련 애셋 생성 및 UI 생성 관련 함수
	/// </summary>
	/// <param name="isActive">on/off bool</param>
	/// <param name="name">보스 이름</param>
	public void BossAppear(bool isActive, string name = "")
	{
		// _mGui is already a StageIngameUI, so this lookup returns a component on the same object.
		StageIngameUI bossUI = _mGui.GetComponent<StageIngameUI>();
		bossUI.BossAppearUi(isActive, name);
	}

	#endregion

	#region About Skill Camera
	private SkillCameraZoomInfo SkillZoomInfo = new SkillCameraZoomInfo();

	/// <summary>
	/// The resting field of view that every zoom phase measures against.
	/// </summary>
	private float fCameraFov = 15f;
	private float fCameraFovMax = 0f;
	
	private float fZoomOutSpeed = 0f;
	private float fZoomInSpeed = 0f;
	private float fZoomInDelay = 0f;

	public void CameraZoom(float zoom, float zoomOut, float zoomIn, float deray, SkillType type)
	{
		// A zero zoom or zero zoom-out speed leaves any running zoom unchanged.
		if (zoom == 0 || zoomOut == 0)
			return;

        fCameraFovMax = zoom;
        fZoomOutSpeed = zoomOut;
        fZoomInSpeed = zoomIn;
        fZoomInDelay = deray;

        SkillZoomInfo.Clear();

		// Guard and charging skills zoom one way, and CameraZoomEnd reverses them later. Other
		// skills round-trip: with target 30 and rest 15 the camera widens past 30, waits, then
		// narrows below 15 (OUT_IN).
		if (type == SkillType.GUARD || type == SkillType.CHAR_GING || type == SkillType.CHAR_GING_SHOT)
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
			if (fCameraFov < fCameraFovMax)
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

	public void CameraZoomEnd(float zoom, SkillType type)
	{
		if (zoom == 0)
			return;

		// If no CameraZoom set a target, this zoom value becomes it.
		if (fCameraFovMax == 0)
		{
			fCameraFovMax = zoom;
		}

		// Reverses a one-way zoom. With target 30 the camera narrows until it is below min(15, 30)
		// = 15. For other skill types this does nothing.
		if (type == SkillType.GUARD || type == SkillType.CHAR_GING || type == SkillType.CHAR_GING_SHOT)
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
		else
		{
		}
	}

	private void skillCameraOut()
	{
		if (SkillZoomInfo.bSkillCameraOut == false)
			return;

		if (pMainCamera == null)
			return;

		// The speed is in degrees per second, applied every frame until the phase's limit is
		// passed.
		pMainCamera.fieldOfView += (fZoomOutSpeed * Time.deltaTime);

		switch (SkillZoomInfo.eSkillCameraZoonType)
		{
		case SkillCameraInOut.SKILL_CAMERA_OUT:
			if (Mathf.Max(fCameraFov, fCameraFovMax) < pMainCamera.fieldOfView)
			{
                SkillZoomInfo.bSkillCameraOut = false;
                SkillZoomInfo.bSkillCameraIn = false;
                SkillZoomInfo.bSkillCameraDelay = false;
			}
			break;
		case SkillCameraInOut.SKILL_CAMERA_IN_OUT:
			if (fCameraFov < pMainCamera.fieldOfView)
			{
                SkillZoomInfo.bSkillCameraOut = false;
                SkillZoomInfo.bSkillCameraDelay = false;
			}
			break;
		case SkillCameraInOut.SKILL_CAMERA_OUT_IN:
			// An OUT_IN widen ends past the target and hands off to the delay phase.
			if (fCameraFovMax < pMainCamera.fieldOfView)
			{
                SkillZoomInfo.bSkillCameraOut = false;
                SkillZoomInfo.bSkillCameraDelay = false;

				if (SkillZoomInfo.eSkillCameraZoonType == SkillCameraInOut.SKILL_CAMERA_OUT_IN)
					SkillZoomInfo.bSkillCameraDelay = true;
			}
			break;
		}
		
	}

	private void skillCameraDelay()
	{
		if (SkillZoomInfo.bSkillCameraDelay == false)
			return;

		if (pMainCamera == null)
			return;

		// A zero delay returns before the hand-off below, so the second leg is never started.
		if (fZoomInDelay == 0f)
			return;

		// The delay drains at 0.1 per second, so a value of 0.1 lasts about one second. It is used
		// up, and the next CameraZoom sets it again.
		fZoomInDelay -= 0.1f * Time.deltaTime;
		if (fZoomInDelay <= 0f)
		{
            SkillZoomInfo.bSkillCameraDelay = false;

			if (SkillZoomInfo.eSkillCameraZoonType == SkillCameraInOut.SKILL_CAMERA_IN_OUT)
                SkillZoomInfo.bSkillCameraOut = true;

			if (SkillZoomInfo.eSkillCameraZoonType == SkillCameraInOut.SKILL_CAMERA_OUT_IN)
                SkillZoomInfo.bSkillCameraIn = true;
		}
	}

	private void skillCameraIn()
	{
		if (SkillZoomInfo.bSkillCameraIn == false)
			return;

		if (pMainCamera == null)
			return;

		pMainCamera.fieldOfView -= (fZoomInSpeed * Time.deltaTime);

		switch (SkillZoomInfo.eSkillCameraZoonType)
		{
		case SkillCameraInOut.SKILL_CAMERA_IN:
			if (Mathf.Min(fCameraFov, fCameraFovMax) > pMainCamera.fieldOfView)
			{
                SkillZoomInfo.bSkillCameraIn = false;
                SkillZoomInfo.bSkillCameraOut = false;
                SkillZoomInfo.bSkillCameraDelay = false;
			}
			break;
		case SkillCameraInOut.SKILL_CAMERA_IN_OUT:
			// An IN_OUT narrow ends below the target and hands off to the delay, which then starts
			// the widen back past the rest value.
			if (fCameraFovMax > pMainCamera.fieldOfView)
			{
                SkillZoomInfo.bSkillCameraIn = false;
                SkillZoomInfo.bSkillCameraDelay = false;

				if (SkillZoomInfo.eSkillCameraZoonType == SkillCameraInOut.SKILL_CAMERA_IN_OUT)
                    SkillZoomInfo.bSkillCameraDelay = true;
			}
			break;
		case SkillCameraInOut.SKILL_CAMERA_OUT_IN:
			if (fCameraFov > pMainCamera.fieldOfView)
			{
                SkillZoomInfo.bSkillCameraIn = false;
                SkillZoomInfo.bSkillCameraDelay = false;
			}
			break;
		}
		
	}

	#endregion

    #region 보스 클리어 ( 점유 중인 모든 컨트롤 및 포스트 프로세스 )
    public void StageClear(Enemy enemy, bool isCheat)
    {
        // Every kill lowers the count, boss kills included.
        m_iMonCount--;

        // A normal kill ends the floor only when the last pattern wave has spawned, no boss wave
        // is set and the count has reached zero. For example, with 2 waves and 5 monsters in wave
        // 2, the fifth kill of wave 2 ends it. A boss kill ends it at once.
        if (enemy._eMonType != MonType.BOSS)
        {
            if (m_iWave != m_iMaxWave) return;
            if (m_iBossWave > 0) return;
            if (m_iMonCount > 0) return;
        }

        m_eStageStatus = eStageState.End;

        Hero hero = TeamMgr.PTR.GetActiveHero();
        hero.SetMoveLock(true);
        hero.gameObject.SendMessage("SmInitValues");
        
        _mGui.SwitchUseSkillButtons(true);
        TeamMgr.PTR.ClearStage();

        StartCoroutine(StageClearEvent(isCheat));

        // The scale is set to 0.1, and WaitForSeconds uses scaled time, so StageClearTimeScale's
        // 0.5 s lasts about 5 real seconds. The check skips restarting while the scale is already
        // 0.1.
        if (Time.timeScale != 0.1f)
        {
            Time.timeScale = 0.1f;
            StartCoroutine("StageClearTimeScale");

            HeroFollowCamera followCam = mCam;
            if (followCam)
            {
                followCam.BossKillZoom = true;
                followCam.BossKillZoomStartPos();
            }
        }

        CheckMercenaryDeathSetTeam();
    }

    private void CheckMercenaryDeathSetTeam()
    {
        List<Mercenary> MercenaryList = new List<Mercenary>();
        MercenaryList = TeamMgr.PTR.GetMercenaryList();
        int MercServerId_1 = 0;
        int MercServerId_2 = 0;

        // A dead or absent mercenary reports server id 0 for its slot.
        for (int i = 0; i < MercenaryList.Count; ++i)
        {
            if (MercenaryList[i]._eMercIdx == MercenaryIndex.FIRST)
            {
                if (MercenaryList[i]._eState == StateType.DEATH)
                {
                    MercServerId_1 = 0;
                }
                else
                {
                    MercServerId_1 = MercenaryList[i]._pInfo.iServerId;
                }
            }
            else if (MercenaryList[i]._eMercIdx == MercenaryIndex.SECOND)
            {
                if (MercenaryList[i]._eState == StateType.DEATH)
                {
                    MercServerId_2 = 0;
                }
                else
                {
                    MercServerId_2 = MercenaryList[i]._pInfo.iServerId;
                }
            }
        }


        NetworkMain.Instance.BaseInfo_RequestTeamMercenaryChange(
                                5, MercServerId_1, MercServerId_2,
                                cbRequestTeamMercenaryChange);
    }

    private void cbRequestTeamMercenaryChange(int result, object packet)
    {
        Networks.Log("cbRequestTeamMercenaryChange result : " + result);

        // A nonzero result shows the localized name of that error code in the lobby UI and leaves
        // local team data unchanged.
        if (result != 0)
        {
            var msg = Localize.Get(((eSE_TYPE)result).ToString());

            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }


        // On success the packet is a TeamInfo, which replaces the stored team before power is
        // recalculated.
        TeamInfo teamInfo = (TeamInfo)packet;

        InfoMgr.PTR.UpdateTeam(teamInfo);
        InfoMgr.PTR.NotifyPowerUpdated();
    }


    IEnumerator StageClearTimeScale()
    {
        yield return new WaitForSeconds(0.5f);

        Time.timeScale = 1f;
    }

    void _SetGameOver()
    {
    }

    IEnumerator StageClearEvent(bool isCheat)
    {
        _mGui.SendMessage("SmFadeWidetPanel", true);
        // This wait is in scaled time while the 0.1 slow motion runs. That is about 5 real seconds
        // for the first 0.5 s, then 0.5 s at normal speed.
        yield return new WaitForSeconds(1f);

		// In fast-auto mode the pose and clear-camera sequence is skipped, but the UI and monster
		// shutdown below still run.
		if (InfoMgr.PTR._pWorldmapInfo.IsFastAuto == false)
		{
			GameObject hero = TeamMgr.PTR._gHero;
			if (hero.gameObject.activeSelf == false)
				hero.gameObject.SetActive(true);
			hero.SendMessage("SmHeroState", StateType.VICTORY);

			ObjectUtils.SetActive(_tfEnemyContainer.gameObject, false);

			// One frame passes between hiding the enemies, posing the hero and hiding the
			// mercenaries.
			yield return null;

			SetStageClearPose();

			List<GameObject> lsMerc = TeamMgr.PTR._lsMercenarys;
			for (int i = 0; i < lsMerc.Count; i++)
				ObjectUtils.SetActive(lsMerc[i], false);

			yield return null;

			pMainCamera.gameObject.SetActive(false);

			HeroInfo myHero_info = InfoMgr.PTR.PlayHero();

			if (myHero_info != null)
				_stageClearEvent.OnClearCamera((HeroType)myHero_info.iTableId, _ClearPos.t1);
		}
      
        if (_mGui)
            _mGui.SendMessage("SmStageCleared", false);

		MonMgr.PTR.SwitchOffMonsters();
		VictoryAniSetting();
        yield return null;
    }

    private void SetStageClearPose()
    {
        Transform tfHero = TeamMgr.PTR._tHero;

		// A transformed team is first reverted to the hero, so the pose below moves the hero's
		// transform.
		if (TeamMgr.PTR.ISTRANSFORMER)
		{
			TeamMgr.PTR._bIsStop = true;
			TeamMgr.PTR.BeTransformer();
		}

        TeamMgr.PTR.teamAllAiStop();
        
        tfHero.position = _ClearPos.t1.position;
        tfHero.rotation = _ClearPos.t1.rotation;      
    } 
    #endregion

    #region 승리
    public void VictoryAniSetting()
    {
        Hero hero = TeamMgr.PTR.GetHero();
        if (hero)
        {
            hero.SmHeroState(StateType.VICTORY);
            Animation ani = hero.GetAni();
            float aniTime = ani.clip.length;
            // Invoke uses scaled time, so the hero goes back to idle after the victory clip's
            // length.
            Invoke("VictoryLoop", aniTime);
        }
    }

    void VictoryLoop()
    {
        Hero hero = TeamMgr.PTR.GetHero();
        if(hero)
        {
            hero.SmHeroState(StateType.IDLE);
        }
    }
    #endregion

    // 트랜스포머 변경시 UI 다리 초기화
	public void ReActionChangeTransformer(TransformerType type)
	{
		if (_mGui == null)
			return;

		_mGui.ChangeTransformer(type);
	}

	public void JoystickEnable(bool result)
	{
		if (_mGui == null)
			return;

		var _dial = _mGui.GetJoysticHandler();
		_dial.SetEnabled(result);
	}

	// Revival Event
	public void HandlePlayerKilled()
	{
		if (_mGui)
		{
			_mGui.ShowRevival();
		}
	}

    #region 트랜스포인트 부르는 스크립트.
    public void EventTransformerPoint(float ratio)
    {
        _mGui.SmCheckTransPointSkillButtonSet(ratio);
    }

	#endregion

	#region 배경 Clear Color 설정.

	public bool GetStepRect(ref Rect rt)
	{
		// Without a Step this returns false and leaves rt unchanged. Otherwise it gives the step
		// rectangle and its CLEAR flag.
		if (!_mStep)
			return false;

		rt = _mStep.RECT;
		return _mStep.CLEAR;
	}

	public void SnapPosStep(ref Vector3 pos)
	{
		if (_mStep != null)
			_mStep.SnapPosStep(ref pos);
	}

	public void SnapPosStep(Transform trf)
	{
		if (_mStep != null)
			_mStep.SnapPosStep(trf);
	}

	public void PointInStep(ref Vector3 v3)
	{
		// Always returns the H marker's position, whether or not a Step exists.
		v3 = _dicActorPos["H"].position;
	}

	int _RandomEnemyId()
	{
		// The integer Random.Range excludes its maximum, so any index from 0 to Length−1 can come
		// out.
		int idx = Random.Range(0, MONSTER_IDS.Length);
		return MONSTER_IDS[idx];
	}
	#endregion
	#region AboutSetState
	public bool ISCLEAR
	{
		get
		{
			return _eStageStatus == eStageState.End;
		}
	}

	public bool ISSTART
	{
		get
		{
			return _eStageStatus == eStageState.Ready;
		}
	}
	#endregion

	#region 배경색 setting
	private Camera pMainCamera;

	public Color pBackColor;
	private int nCullmask;
	
	
	public void backColorSetting(bool result, Color color, GameObject obj = null)
	{
		if (pMainCamera == null)
			return;

		if (mCam == null)
			return;

		GameObject hero = TeamMgr.PTR.ActiveHero();
		
		// true restores the saved colour and mask and moves the hero's SkillDirection objects back
		// to Default. StopCoroutine by name only stops a coroutine started by name, which is why
		// the string form is used for both calls.
		if (result == true)
		{
			StopCoroutine("StageColorSettingCorutn");
			pMainCamera.backgroundColor = pBackColor;
			pMainCamera.cullingMask = nCullmask;
			ChangeLayersRecursively(hero.transform, LayerType.Default, LayerType.SkillDirection);

			if(mCam != null)
			{
				mCam.SkillDiretionOffsetReturn();
				_mGui.HeroSkillDirection(false);
			}
		}
		else
		{
			// Only the SkillColor and BgEffect layers stay visible. The hero's Default-layer
			// objects move to SkillDirection, and the colour fade starts.
			pMainCamera.cullingMask = 0;
			pMainCamera.cullingMask |= (1 << (int)LayerType.SkillColor);
			pMainCamera.cullingMask |= (1 << (int)LayerType.BgEffect);
			ChangeLayersRecursively(hero.transform, LayerType.SkillDirection, LayerType.Default);

			if(mCam != null)
			{
				mCam.SkillDiretionOffsetchange(obj);
				_mGui.HeroSkillDirection(true);
			}

			StartCoroutine("StageColorSettingCorutn", color);
		}
		
	}

	IEnumerator StageColorSettingCorutn(Color color)
	{
		
		Color bColor = pMainCamera.backgroundColor;
		
		float fBr = 0f;
		float fBg = 0f;
		float fBb = 0f;

		// Channels are handled on a 0–255 scale.
		float fSr = color.r * 255f;
		float fSg = color.g * 255f;
		float fSb = color.b * 255f;

		while(true)
		{

			yield return null;

			if (pMainCamera == null)
				break;

			fBr = bColor.r * 255f;
			fBg = bColor.g * 255f;
			fBb = bColor.b * 255f;

			// Each frame takes about 3 units off each channel, so 255 down to 0 takes roughly 85
			// frames.
			fBr -= 3f + Time.deltaTime;
			fBg -= 3f + Time.deltaTime;
			fBb -= 3f + Time.deltaTime;

			// Clamping at the target means a channel that starts below its target jumps up to it
			// on the first frame.
			if (fBr <= fSr)
				fBr = fSr;
			if (fBg <= fSg)
				fBg = fSg;
			if (fBb <= fSb)
				fBb = fSb;

			bColor.r = fBr / 255f;
			bColor.g = fBg / 255f;
			bColor.b = fBb / 255f;

			pMainCamera.backgroundColor = bColor;

			// The loop ends once all three channels sit on the target, or when the camera is gone.
			if (bColor.r == color.r
				&& bColor.g == color.g
				&& bColor.b == color.b)
				break;

		}
	}


	public static void ChangeLayersRecursively(Transform trans, LayerType type, LayerType returnType = LayerType.Default)
	{
		// The root always takes the new layer. The loop recurses only into children on returnType
		// (when restoring to Default) or on Default (otherwise), and leaves other branches
		// untouched.
		trans.gameObject.layer = (int)type;
		int i_ChildCount = trans.childCount;

		if(type == LayerType.Default)
		{
			for (int i = 0; i < i_ChildCount; i++)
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
			for (int i = 0; i < i_ChildCount; i++)
			{
				Transform child = trans.GetChild(i);
				if (child.gameObject.layer == (int)LayerType.Default)
				{
					ChangeLayersRecursively(child, type, returnType);
				}
			}
		}
		
	}

	#endregion

	#region Team SkillInfo List
	private void TeamEffectList()
	{
		Hero hero = TeamMgr.PTR.GetHero();
		List<SkillInfo> sklInfo = hero._mbSkillInfoTarget.GetSkillList();
		int infoCnt = sklInfo.Count;

		// The hero's skills also preload meteor effects; the transformer and mercenary loops below
		// do not.
		for (int i = 0; i < infoCnt; i++)
		{
			SkillInfo pskfo = sklInfo[i];

			EffectPool.hitEffectPool(pskfo);
			EffectPool.ProjectileEffectPool(pskfo);
			EffectPool.AttackScopeEffectPool(pskfo);
			EffectPool.MeteorEffectPool(pskfo);
			EffectPool.StunEffectPool(pskfo);
			EffectPool.EffectSoundPool(pskfo);
		}

		hero = TeamMgr.PTR.GetTransformer();
		if (hero != null)
		{
			sklInfo = hero._mbSkillInfoTarget.GetSkillList();
			infoCnt = sklInfo.Count;

			for (int i = 0; i < infoCnt; i++)
			{
				SkillInfo pskfo = sklInfo[i];

				EffectPool.hitEffectPool(pskfo);
				EffectPool.ProjectileEffectPool(pskfo);
				EffectPool.AttackScopeEffectPool(pskfo);
				EffectPool.StunEffectPool(pskfo);
				EffectPool.EffectSoundPool(pskfo);
			}
		}
		
		List<Mercenary> saBuffer = TeamMgr.PTR.GetMercenaryList();
		for(int i = 0; i < saBuffer.Count; i++)
		{
			Mercenary merc = saBuffer[i];
			
			// Null entries in the mercenary list are skipped.
			if (merc == null)
				continue;

			sklInfo = merc._mbSkillInfoTarget.GetSkillList();
			infoCnt = sklInfo.Count;

			for(int j = 0; j < infoCnt; j++)
			{
				SkillInfo pskfo = sklInfo[j];

				EffectPool.hitEffectPool(pskfo);
				EffectPool.ProjectileEffectPool(pskfo);
				EffectPool.AttackScopeEffectPool(pskfo);
				EffectPool.StunEffectPool(pskfo);
				EffectPool.EffectSoundPool(pskfo);
			}
		}
	}
	#endregion

}
