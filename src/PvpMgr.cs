/*
 * Runs a PvP match between two teams, each made of a hero, a transformer form and up to two
 * mercenaries. On awake it collects named spawn points under a "Pos" child, adds a Step component
 * and loads the in-game UI. On start it spawns both teams from InfoMgr data, places them at those
 * points and sets up the camera. During the fight, actors and UI reach it mostly through
 * SendMessage: damage events fill two TransformPoint gauges, transform requests swap a hero with
 * its transformer object, death reports shrink the team lists and move the camera, and _EndPose
 * stages the result scene. Per-side actor components sit in static fields set by the Create
 * methods, while the two team lists hold the live transforms that the targeting queries scan.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PvpMgr : CCoroutine
{
	/// <summary>
	/// Backing field for the lazily found or created manager returned by PTR.
	/// </summary>
	static private PvpMgr _Mgr;
	static public PvpMgr PTR
	{
		get
		{
			// Unity's overloaded bool test treats a destroyed component as missing, so a manager
			// destroyed with its scene is found again or recreated on the next access.
			if( !_Mgr )
			{
				// Reuses an existing object named "PvpMgr" before creating a new one, and adds the
				// component only if that object lacks it, so repeated access never stacks
				// managers.
				GameObject go = GameObject.Find("PvpMgr");
				if( !go )
					go = new GameObject("PvpMgr");
				_Mgr = go.GetComponent<PvpMgr>();
				if(_Mgr == null)
					_Mgr = go.AddComponent<PvpMgr>();
			}
			return _Mgr;
		}
	}

	/// <summary>
	/// Transforms of each side's spawned actors, transformer included; SmIamDie removes entries, so
	/// Count is what the win/lose checks in SmIamDie and SmDeathAniEnd read.
	/// </summary>
	public List<Transform> _lsMyTeam = new List<Transform>();
	public List<Transform> _lsOtherTeam = new List<Transform>();
	/// <summary>
	/// Holds only my hero and my mercenaries, in spawn order, never the transformer;
	/// _SetCameraTarget picks the next camera follow target from the front of this list.
	/// </summary>
	public List<Transform> _lsCameraTargets = new List<Transform>();
	/// <summary>
	/// Children of the "Pos" node, filled in _FindPos and searched by exact name in _Pos.
	/// </summary>
	private List<Transform> _lsPos = new List<Transform>();

	public GameObject _gMyHero;						//히어로
	public GameObject _gMyTransformer;				// 트랜스포머		
	public GameObject _gMyMercenary1;		//		용병1		
	public GameObject _gMyMercenary2;		//		용병2		
	/// <summary>
	/// Static so the static Create methods can set them; being static they outlive this instance
	/// and keep their last values until a later Create call overwrites them.
	/// </summary>
	static private Hero realHero;
    static private Hero realTrans;
    static private Mercenary realMyMercenary1;
    static private Mercenary realMyMercenary2;
	/// <summary>
	/// Set once my hero dies; from then on every later death on my side moves the camera to the
	/// first remaining target.
	/// </summary>
	public bool _bHeroDeath = false;

	/// <summary>
	/// Rest field of view that the zoom phases compare against; nothing in this class assigns it,
	/// so it stays 15.
	/// </summary>
	private float fCameraFov = 15.0f;
	/// <summary>
	/// Peak field of view plus out speed, in speed and hold time, all written by CameraZoom;
	/// CameraZoomEnd only fills the peak when it is still 0.
	/// </summary>
	private float fCameraFovMax = 0.0f;
	private float fZoomOutSpeed = 0.0f;
	private float fZoomInSpeed = 0.0f;
	private float fZoomInDelay = 0.0f;
	private SkillCameraZoomInfo SkillZoomInfo = new SkillCameraZoomInfo();
	
	public GameObject _gOtherHero;
	public GameObject _gOtherTransformer;
	public GameObject _gOtherMercenary1;
	public GameObject _gOtherMercenary2;
    static private Hero realOtherHero;
    static private Hero realOtherTrans;
    static private Mercenary realOtherMercenary1;
    static private Mercenary realOtherMercenary2;
	
	public Hero GetMyHero {get {return realHero;}}
	public Hero GetRealMyTrans {get {return realTrans;}}
	public Mercenary GetRealMyMercenary1 {get {return realMyMercenary1;}}
	public Mercenary GetRealMyMercenary2 {get {return realMyMercenary2;}}
	public Hero GetOtherHero {get {return realOtherHero;}}
	public Hero GetRealOtherTrans { get { return realOtherTrans; } }
	public Mercenary GetRealOtherMercenary1 {get {return realOtherMercenary1;}}
	public Mercenary GetRealOtherMercenary2 {get {return realOtherMercenary2;}}
	
	private GameObject _gUi;
	public GameObject _gCamera;
	/// <summary>
	/// pBackColor and nCullmask are copied from this camera in _FindCamera so
	/// backColorSetting(true) can restore them after a skill dims the scene.
	/// </summary>
	public Camera pMainCamera = null;
	public Color pBackColor;
	public int nCullmask;
	/// <summary>
	/// True while the transformer form is the active one on that side; only pvPTransform flips
	/// these, and several queries use them to choose hero or transformer.
	/// </summary>
	private bool bIsHeroTrans = false;
	private bool bIsOtherHeroTrans = false;
	/// <summary>
	/// Enemy chosen by the player through onClickEnemyButton; SmIamDie clears it when that enemy
	/// dies.
	/// </summary>
	private GameObject gMyTeamTarget = null;
	public GameObject GetMyTeamTarget { get { return gMyTeamTarget; } }
	
	/// <summary>
	/// Set by _EndPose and cleared by SmPvpFight; while set, BeTransformer and pvPTransform do
	/// nothing.
	/// </summary>
	private bool bPvpEnd = false;
	public bool ISCLEAR { get { return bPvpEnd; } }

	/// <summary>
	/// Builds a hero from its table row, turns on its navigation component, records it in realHero
	/// or realOtherHero and attaches the side's team marking effect. With no table row the prefab
	/// path stays empty, and a failed model load returns null before any static is set.
	/// </summary>
	public static GameObject CreateHero(HeroInfo info, PvpActorType e, bool myTeam)
	{
		string prefab = string.Empty;
		HeroTbl tbl = HeroTblMgr.PTR.Find(info.iTableId);
		if(tbl != null)
			prefab = tbl.srPrefab;

		GameObject go = ResourceMgr.PTR.LoadHeroModel(prefab);
		if(!go)
			return null;

		// The Hero component is added at runtime, so the loaded prefab does not need to carry one.
		Hero hero = go.AddComponent<Hero>();
		hero.SetHeroInfo(info, e);
		hero._pNma.Switch(true);

		GameObject mark = null;
		if(myTeam)
		{
			realHero = hero;
			mark = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Our");
		}
		else
		{
			realOtherHero = hero;
			mark = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Enemy");
		}
		// The marking is parented under the actor, so it follows it and is destroyed together with
		// it.
		Utils.Attach(mark.transform, go.transform);
		return go;
	}

	/// <summary>
	/// Same steps as CreateHero, but the model comes through ResLoadMgr.LoadGo and the Hero
	/// component is set up with SetTransInfo, writing realTrans or realOtherTrans.
	/// </summary>
	public GameObject CreateTransformer(TransformerInfo info, PvpActorType e, bool myTeam)
	{
		string prefab = string.Empty;
		TransformerTbl tbl = TransformerTblMgr.PTR.Find(info.iTableId);
		if(tbl != null)
			prefab = tbl.srPrefab;

		GameObject go = ResLoadMgr.PTR.LoadGo(prefab);
		if(!go)
			return null;

		Hero trans = go.AddComponent<Hero>();
		trans.SetTransInfo(info, e);
		trans._pNma.Switch(true);

		GameObject mark = null;
		if(myTeam)
		{
			realTrans = trans;
			mark = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Our");
		}
		else
		{
			realOtherTrans = trans;
			mark = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Enemy");
		}
		Utils.Attach(mark.transform, go.transform);
		return go;
	}

	/// <summary>
	/// Unlike the other Create methods this one accepts a null info and returns null, which lets
	/// _CreateOtherTeam pass empty enemy mercenary slots straight in.
	/// </summary>
	public static GameObject CreateMercenary(MercenaryInfo info, MercenaryIndex eIdx, PvpActorType e, bool myTeam)
	{
		string prefab = string.Empty;
		if(info == null)
			return null;

		MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(info.iTableId);
		if(tbl != null)
			prefab = tbl.srPrefab;

		GameObject go = ResLoadMgr.PTR.LoadGo(prefab);
		if(!go)
			return null;

		Mercenary mercenary = go.AddComponent<Mercenary>();
		mercenary.SetMercenaryInfo(eIdx, info, e);
		mercenary._pNma.Switch(true);

		GameObject mark = null;
		if(myTeam)
		{
			mark = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Our");
			// Only my team's marking gets its position raised to y 0.3 before it is attached; the
			// enemy marking keeps its loaded position.
			Vector3 pos = Vector3.zero;
			pos.y = 0.3f;
			mark.transform.position = pos;

			// Index values other than FIRST and SECOND still build the mercenary but leave both
			// static slots unchanged.
			if(eIdx == MercenaryIndex.FIRST)
				realMyMercenary1 = mercenary;
			else if(eIdx == MercenaryIndex.SECOND)
				realMyMercenary2 = mercenary;
		}
		else
		{
			mark = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Enemy");

			if(eIdx == MercenaryIndex.FIRST)
				realOtherMercenary1 = mercenary;
			else if(eIdx == MercenaryIndex.SECOND)
				realOtherMercenary2 = mercenary;
		}
		Utils.Attach(mark.transform, go.transform);
		return go;
	}

	public void SmPvpCameraAniStart()
	{
		// Both camera calls do nothing when no camera object is assigned.
		if(_gCamera)
			_gCamera.SendMessage("SmPvpCameraAniStart");
	}

	public void SmPvpFight()
	{
		if(_gCamera)
			_gCamera.SendMessage("SmPvpFight");
		// Clears the end flag so that transforming works again in a new fight.
		bPvpEnd = false;
	}

	/// <summary>
	/// Broadcasts SmPvpFight to the UI and to every active actor on both sides; inactive entries,
	/// such as a transformer not yet in play, do not get it.
	/// </summary>
	public void SmPvpCameraIntro()
	{
		if(_gUi)
			_gUi.SendMessage("SmPvpFight");

		for(int a=0; a<_lsMyTeam.Count; ++a)
		{
			Transform tf = _lsMyTeam[a];
			if(tf && tf.gameObject.activeSelf)
				tf.SendMessage("SmPvpFight");
		}
		for(int a=0; a<_lsOtherTeam.Count; ++a)
		{
			Transform tf = _lsOtherTeam[a];
			if(tf && tf.gameObject.activeSelf)
				tf.SendMessage("SmPvpFight");
		}
	}

	/// <summary>
	/// The UI is told TIME_OVER, while _EndPose hands the actors LOSE.
	/// </summary>
	public void SmPvpTimeout()
	{
		if(_gUi)
			_gUi.SendMessage("SmPvpResult", PvpResult.TIME_OVER);
		_EndPose(PvpResult.LOSE);
	}

	/// <summary>
	/// Handles an actor's death: removes it from whichever team list holds it, clears the player's
	/// chosen target if that enemy was the one, and switches AI on once a side is down to its last
	/// entry.
	/// </summary>
	public void SmIamDie(Actor actor)
	{
		// The count is read before the removal below, so otherCount equal to 1 means the enemy
		// list held a single entry when this death arrived.
		int otherCount = _lsOtherTeam.Count;
		for(int a=0; a<otherCount; ++a)
		{
			Transform tf = _lsOtherTeam[a];
			if(tf == actor.tfMine)
			{
				// Compared by name, not by reference, against the object chosen in
				// onClickEnemyButton.
				if(gMyTeamTarget != null && tf.name == gMyTeamTarget.name)
				{
					gMyTeamTarget = null;
					_gUi.SendMessage("SmSetOtherTarget", PvpActorType.NONE);
				}
				_lsOtherTeam.Remove(tf);
				break;
			}
		}

		// Once the enemy side is exhausted, my members' AI is switched on and the my-team handling
		// below is skipped.
		if(otherCount == 1)
		{
			TeamMgr.PTR.SwitchMemberAi(true);
			return;
		}

		// Must run before the my-team removal below, because _SetCameraTarget first checks
		// membership in _lsMyTeam and would return early otherwise.
		_SetCameraTarget(actor.tfMine);

		for(int a=0; a<_lsMyTeam.Count; ++a)
		{
			Transform tf = _lsMyTeam[a];
			if(tf == actor.tfMine)
			{
				_lsMyTeam.Remove(tf);
				break;
			}
		}

		// The transformer entry stays in the list unless it dies too, so with hero, transformer
		// and two mercenaries, three removals leave the single entry that triggers this.
		if(_lsMyTeam.Count == 1)
		{
			for(int a=0; a<_lsOtherTeam.Count; ++a)
			{
				// Only enemies still active in the hierarchy get SmSwitchAiOnOff.
				if(!_lsOtherTeam[a].gameObject.activeInHierarchy)
					continue;
				_lsOtherTeam[a].SendMessage("SmSwitchAiOnOff", true);
			}
			TeamMgr.PTR.SwitchMemberAi(true);
		}
	}

	/// <summary>
	/// These Step wrappers hand the call to the Step component added in _FindSteps; without a
	/// "Step" child they leave the argument unchanged, or return false or 0.
	/// </summary>
	public void SnapPosStep(Transform t)
	{
		if(_mbStep)
			_mbStep.SnapPosStep(t);
	}
	public void SnapPosStep(ref Vector3 pos)
	{
		if(_mbStep)
			_mbStep.SnapPosStep(ref pos);
	}
	public bool StepRect(ref Rect rt)
	{
		if(_mbStep)
		{
			// rt is written only when a Step exists; the bool return is the Step's CLEAR value,
			// not whether rt was filled.
			rt = _mbStep.RECT;
			return _mbStep.CLEAR;
		}
		return false;
	}
	public void PointInStep(ref Vector3 v3)
	{
		if(_mbStep)
			_mbStep.PointInStep(ref v3);
	}
	public float ZmaxInStep()
	{
		if(_mbStep)
			return _mbStep.ZmaxInStep();
		return 0.0f;
	}

	/// <summary>
	/// Both getters return the live lists, so callers that add or remove entries change the state
	/// this manager counts on.
	/// </summary>
	public List<Transform> GetMyTeam()
	{
		return _lsMyTeam;
	}
	public List<Transform> GetOtherTeam()
	{
		return _lsOtherTeam;
	}

	/// <summary>
	/// Looks for a my-team entry whose name contains "noo" or "coon" first, and only then for one
	/// containing "trans"; returns null when neither matches.
	/// </summary>
	public Transform ActiveHeroTf()
	{
		for(int a=0; a<_lsMyTeam.Count; ++a)
		{
			Transform tf = _lsMyTeam[a];
			if(tf.name.Contains("noo") || tf.name.Contains("coon"))
				return tf;
		}
		for(int a=0; a<_lsMyTeam.Count; ++a)
		{
			Transform tf = _lsMyTeam[a];
			if(tf.name.Contains("trans"))
				return tf;
		}
		return null;
	}

	public bool IsMyTeam(PvpActorType e, GameObject g)
	{
		List<Transform> team = null;
		// Picks the list from the enum name: any value whose name contains "MY" selects my team.
		// The result then tells whether g's transform is in that list, so it answers "is g in the
		// team named by e".
		if(e.ToString().Contains("MY"))
			team = _lsMyTeam;
		else
			team = _lsOtherTeam;

		for(int a=0; a<team.Count; ++a)
		{
			Transform tf = team[a];
			if(tf == g.transform)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Order matters: the tag and play mode are set first, then spawn points and Step are gathered,
	/// then the UI is loaded and told which object is its manager, all before _Start spawns actors
	/// into those points.
	/// </summary>
	protected override void _Awake()
	{
		base._Awake();			
		// The object is retagged "StageMgr" whatever tag it had before.
		if(!this.CompareTag("StageMgr"))
			this.tag = "StageMgr";

        // 필수는 아니나 있으면 더 좋은것.
		PlayMode playmod = GetComponent<PlayMode>();
		if(playmod == null)
			playmod = goMine.AddComponent<PlayMode>();

		// Puts the shared PlayMode state into PVP mode before anything else reads it.
		PlayMode.Init(GameMode.PVP);
		
		_FindPos();
		_FindSteps();
		_LoadUi();
	}
	/// <summary>
	/// Runs after _Awake has gathered the spawn points; the teams must exist before the gauges are
	/// set up and before _FindCamera, which reads _gMyHero.
	/// </summary>
	protected override void _Start()
	{
		InfoMgr.PTR.UpdateTeamStats();
		// Team slot 1 is forced regardless of the player's last choice.
		InfoMgr.PTR.LastUsedTeam = 1;		// 1번팀 강제 설정.
		_CreateMyTeam();
		_CreateOtherTeam();

		// 자신의 트랜스포머.
		TeamInfo teamInfo = InfoMgr.PTR.GetPvpTeamInfo();
		TransformerInfo transInfo = InfoMgr.PTR.GetTransInfo( teamInfo.iTransformer );
		if ( null != transInfo )
		{
			// Each gauge is set up from its transformer's table id; a side with no transformer
			// info keeps an uninitialized gauge.
			pMyTransPoint.Init(transInfo.iTableId);
		}

		// 상대방의 트랜스포머.	
		PvPEnemyInfo eInfo = InfoMgr.PTR.GetPvpEnemyInfo();
		if ( eInfo != null && eInfo.pTransformer != null )
			pEnemyTransPoint.Init( eInfo.pTransformer.iTableId );
		
		_FindCamera();
		
		_PlayBgm();
	}

	/// <summary>
	/// Keeps every direct child of "Pos" in order; without that node the list stays empty and every
	/// _Pos lookup returns null.
	/// </summary>
	private void _FindPos()
	{
		Transform tPos = tfMine.FindChild("Pos");
		if(!tPos)
			return;
		
		int loop = tPos.childCount;
		for(int a=0; a<loop; ++a)
			_lsPos.Add( tPos.GetChild(a) );
	}
	private void _FindSteps()
	{
		// The Step component is added to the "Step" child at runtime; without that child _mbStep
		// stays null and the Step wrappers fall back to their defaults.
		Transform tStep = tfMine.FindChild("Step");
		if(!tStep)
			return;
		_mbStep = tStep.gameObject.AddComponent<Step>();
	}
	private Step _mbStep;
	
	private void _LoadUi()
	{
		// The UI prefab is loaded once here; SmSetMgr passes this manager's object so the UI can
		// send messages back.
		_gUi = ResourceMgr.PTR.LoadUIGo( "Prefab/UINew/PvpInGameUI" );
		if(_gUi)
			_gUi.SendMessage("SmSetMgr", goMine);
	}
	
	/// <summary>
	/// Spawns my side from the PvP team info. Missing team info or missing hero info creates
	/// nothing, and missing transformer info returns before any mercenary is created.
	/// </summary>
	private void _CreateMyTeam()
	{
		TeamInfo teamInfo = InfoMgr.PTR.GetPvpTeamInfo();
		if ( null == teamInfo )
			return;
			
		HeroInfo heroInfo = InfoMgr.PTR.GetHeroInfo( teamInfo.iHero );
		if ( null == heroInfo )
			return;

		// Hero and transformer both take the "H" point; a scene without it makes myT null and the
		// position copy below fails.
		Transform myT = _Pos("H");
		GameObject hero = CreateHero( heroInfo, PvpActorType.MY_HERO, true );
		if(hero)
		{
			Transform hT = hero.transform;
			hT.position = myT.position;
			hT.rotation = myT.rotation;
			_lsMyTeam.Add(hT);
			
			// The hero goes into the camera list first, so it is the default follow target.
			_lsCameraTargets.Add(hT);
			
			// Both my hero and my transformer carry an AudioListener; _EndPose later disables the
			// transformer's.
			hero.AddComponent<AudioListener>();
			
			_gMyHero = hero;
		}

		TransformerInfo tinfo = InfoMgr.PTR.GetTransInfo( teamInfo.iTransformer );
		if ( null == tinfo )
			return;
			
		GameObject trans = CreateTransformer( tinfo, PvpActorType.MY_TRANSFORMER, true );
		if(trans)
		{
			Transform tT = trans.transform;
			tT.position = myT.position;
			tT.rotation = myT.rotation;
			_lsMyTeam.Add(tT);
			
			trans.AddComponent<AudioListener>();
			// The transformer waits inactive at the hero's spawn point until pvPTransform swaps it
			// in.
			trans.SetActive(false);
			
			_gMyTransformer = trans;
		}
		
		for(int i=0; i<teamInfo.lsMercenary.Count; ++ i)
		{
			int mId = teamInfo.lsMercenary[i];
			MercenaryInfo mInfo = InfoMgr.PTR.GetMercenaryInfo( mId );
			if ( null == mInfo )
				continue;
			
			// The slot index doubles as the mercenary index and as an offset from MY_MERCENARY1,
			// so i = 1 yields the PvpActorType value right after MY_MERCENARY1.
			MercenaryIndex n = (MercenaryIndex)i;
			GameObject mercenary = CreateMercenary( mInfo, n, (PvpActorType)((int)PvpActorType.MY_MERCENARY1+i), true );
			if(mercenary)
			{
				// Slot 0 uses "M1"; every other slot uses "M2" and is stored as _gMyMercenary2.
				if(i == 0)
					myT = _Pos("M1");			
				else
					myT = _Pos("M2");
				Transform mT = mercenary.transform;
				mT.position = myT.position;
				mT.rotation = myT.rotation;
				_lsMyTeam.Add(mT);
				
				_lsCameraTargets.Add(mT);
				
				if(	i == 0)
					_gMyMercenary1 = mercenary;
				else
					_gMyMercenary2 = mercenary;
			}
			
		}
	}
    /// <summary>
    /// Spawns the enemy side from the PvP enemy info; with no enemy info nothing is created.
    /// </summary>
    private void _CreateOtherTeam()
	{
		PvPEnemyInfo eInfo = InfoMgr.PTR.GetPvpEnemyInfo();
		if ( null == eInfo )
			return;
		
		Transform myT = _Pos("OH");
		
		GameObject hero = CreateHero( eInfo.pHero, PvpActorType.OTHER_HERO, false );
		if(hero)
		{
			// The " Other" suffix keeps enemy names apart from my-team copies of the same prefab,
			// which matters because IsMyTeam(Transform), GetTargetState, getTargetNav and the
			// targeting methods match actors by name.
			hero.name = hero.name + " Other";
			Transform hT = hero.transform;
			hT.position = myT.position;
			hT.rotation = myT.rotation;
			_lsOtherTeam.Add(hT);
			
			_gOtherHero = hero;
		}
		
		GameObject trans = CreateTransformer( eInfo.pTransformer, PvpActorType.OTHER_TRANSFORMER, false );
		if(trans)
		{
			trans.name = trans.name + " Other";
			Transform tT = trans.transform;
			tT.position = myT.position;
			tT.rotation = myT.rotation;
			// Enemy transformer, like mine, starts inactive at the hero's "OH" point.
			trans.SetActive(false);
			_lsOtherTeam.Add(tT);
			
			_gOtherTransformer = trans;
		}
		
		GameObject mercenary = CreateMercenary( eInfo.pMercenary1, MercenaryIndex.FIRST, PvpActorType.OTHER_MERCENARY1, false );
		if(mercenary)
		{
			mercenary.name = mercenary.name + " Other";
			myT = _Pos("OM1");
			Transform mT = mercenary.transform;
			mT.position = myT.position;
			mT.rotation = myT.rotation;
			_lsOtherTeam.Add(mT);
            _gOtherMercenary1 = mercenary;
		}
		mercenary = CreateMercenary( eInfo.pMercenary2, MercenaryIndex.SECOND, PvpActorType.OTHER_MERCENARY2, false );
		if(mercenary)
		{
			mercenary.name = mercenary.name + " Other";
			myT = _Pos("OM2");
			Transform mT = mercenary.transform;
			mT.position = myT.position;
			mT.rotation = myT.rotation;
			_lsOtherTeam.Add(mT);
			
			_gOtherMercenary2 = mercenary;
		}
	}

	/// <summary>
	/// Linear search by exact, case-sensitive name; returns null when no spawn point matches.
	/// </summary>
	private Transform _Pos(string name)
	{
		for(int a=0; a<_lsPos.Count; ++a)
		{
			Transform p = _lsPos[a];
			if(name == p.name)
				return p;
		}
		return null;
	}

	private void _PlayBgm()
	{
		SoundMgr.PTR.Play(this.goMine, SoundType.BGM, "Sound/BGM/bgm_old", true);
	}

	/// <summary>
	/// Skips everything when no camera object has been assigned by the time _Start runs.
	/// </summary>
	private void _FindCamera()
	{
		if(!_gCamera)
			return;
		// Saves the main camera's background colour and culling mask here, before any skill
		// changes them, so they can be restored later.
		pMainCamera = Utils.GetGameObject( _gCamera, "MainCamera" ).GetComponent<Camera>();
		pBackColor = pMainCamera.backgroundColor;
		nCullmask = pMainCamera.cullingMask;
		
		// PvpCamera is added at runtime and started from the "H" spawn point aimed at my hero,
		// which is why this runs after _CreateMyTeam.
		PvpCamera deady = _gCamera.AddComponent<PvpCamera>();
		deady.cameraMoveUpdate = true;
		Transform intro = _Pos("H");
		deady.Init(goMine, intro.position, _gMyHero.transform);
	}
	
	/// <summary>
	/// Stages the result: restores camera colours, resets time scale, hides pooled effects, marks
	/// the fight ended, destroys all enemy objects, then moves my actors and the camera to the "E…"
	/// spawn points and sends each actor the result.
	/// </summary>
	private void _EndPose(PvpResult e)
	{
        // Passing true restores the saved background colour and culling mask and stops any running
        // fade.
        backColorSetting(true, Color.black);

        // Time scale is forced back to 1, so a slowed or paused fight does not carry into the
        // result scene.
        Time.timeScale = 1;

        //코스튬 스킬
        EffectPool.Inst.SetActive(false);

		// Set before the actor moves below, so any later transform requests are ignored.
		bPvpEnd = true;
		
		if(_gOtherHero)
			Utils.Destroy(_gOtherHero);
		if(_gOtherTransformer)
			Utils.Destroy(_gOtherTransformer);
		if(_gOtherMercenary1)
			Utils.Destroy(_gOtherMercenary1);
		if(_gOtherMercenary2)
			Utils.Destroy(_gOtherMercenary2);
		// Enemy objects are destroyed and the list emptied, so the win check in SmDeathAniEnd and
		// the enemy queries see no remaining enemies.
		_lsOtherTeam.Clear();

		Transform outro = _Pos("EH");
		if(outro && _gMyHero)

		{
			if(bIsHeroTrans)
				pvPTransform(ref bIsHeroTrans, _gMyHero, _gMyHero.transform, _gMyTransformer, _gMyTransformer.transform);

			// The hero is shown again and my gauge is reset before it is moved to "EH".
			_gMyHero.SetActive(true);
            PvpMgr.PTR.pMyTransPoint.Reset();
			_gMyHero.transform.position = outro.position;
			_gMyHero.transform.rotation = outro.rotation;
			_gMyHero.SendMessage("SmPvpResult", e);
		}
		outro = _Pos("ET");
		if(outro && _gMyTransformer)
		{
			_gMyTransformer.transform.position = outro.position;
			_gMyTransformer.transform.rotation = outro.rotation;
			_gMyTransformer.SetActive(true);
			_gMyTransformer.SendMessage("SmPvpResult", e);
            // With both my hero and my transformer active, the transformer's listener is turned
            // off so only the hero's listens.
            AudioListener a = _gMyTransformer.GetComponent<AudioListener>();
            if (a)
            {
                a.enabled = false;
            }
		}
		outro = _Pos("EM1");
        if (outro && _gMyMercenary1)
		{
			_gMyMercenary1.transform.position = outro.position;
			_gMyMercenary1.transform.rotation = outro.rotation;
            _gMyMercenary1.SendMessage("SmPvpResult", e);
		}
		outro = _Pos("EM2");
        if (outro && _gMyMercenary2)
		{
			_gMyMercenary2.transform.position = outro.position;
			_gMyMercenary2.transform.rotation = outro.rotation;
			_gMyMercenary2.SendMessage("SmPvpResult", e);
		}
		
		// Camera is placed at "ECAMERA" and PvpCamera switched to its clear view, only when both
		// exist.
		outro = _Pos("ECAMERA");
		if(outro && _gCamera)
		{
			_gCamera.transform.position = outro.position;
			_gCamera.transform.rotation = outro.rotation;
			
			PvpCamera pc = _gCamera.GetComponent<PvpCamera>();
			if(pc)
				pc.SetClearCam();
		}
	}
	
	/// <summary>
	/// Updates camera following when one of my actors dies; enemy transforms return at once.
	/// </summary>
	protected void _SetCameraTarget(Transform tf)
	{
		if( ! _IsMyTeam(tf))
			return;
		
		
		// The dead actor is dropped from the follow list; if it is not in the list nothing is
		// removed.
		int loop = _lsCameraTargets.Count;
		for(int a=0; a<loop; ++a)
		{
			Transform obj = _lsCameraTargets[a];
			if(obj == tf)
			{
				_lsCameraTargets.Remove(obj);
				break;
			}
		}	

		if(!_gCamera)
			return;
			
		// With no follow targets left the camera is told to stop.
		if(_lsCameraTargets.Count == 0)
		{
			_gCamera.SendMessage("SmCameraStop");
			return;
		}
		
		// My hero's death moves the camera to the first remaining target and sets _bHeroDeath.
		// Before that, a mercenary death only shrinks the list, since the camera is still on the
		// hero.
		if(tf == _gMyHero.transform)
		{
			_bHeroDeath = true;
			_gCamera.SendMessage("SmSetCameraTarget", _lsCameraTargets[0]);
		}
		else
		{
			if(_bHeroDeath)
				_gCamera.SendMessage("SmSetCameraTarget", _lsCameraTargets[0]);
		}
	}

	/// <summary>
	/// Checks by reference, unlike IsMyTeam(Transform), which compares names.
	/// </summary>
	public bool _IsMyTeam(Transform tf)
	{
		int loop = _lsMyTeam.Count;
		for(int a=0; a<loop; ++a)
		{
			Transform t = _lsMyTeam[a];
			if(t == tf)
				return true;
		}
		return false;
	}

	//======================================================= Point System info
	public TransformPoint pMyTransPoint = new TransformPoint();
    public TransformPoint pEnemyTransPoint = new TransformPoint();

    /// <summary>
    /// One payload object is reused for every gauge update sent to the UI.
    /// </summary>
    F1B1 _pData = new F1B1();

    /// <summary>
    /// Reads actor type from i1 and PvP actor type from i2. Events tagged with one of my actor
    /// types add to the enemy gauge, and events tagged with an enemy actor type add to mine, but
    /// only when the actor type is HERO. The UI gets the gauge ratio either way, with b false for
    /// the enemy gauge and true for mine.
    /// </summary>
    public void SmAddDmg(I3B1 data)
	{
		ActorType eAcType				= (ActorType)data.i1;
		PvpActorType ePvpAcType			= (PvpActorType)data.i2;
	
		switch(ePvpAcType)
		{
		case PvpActorType.MY_HERO :
		case PvpActorType.MY_MERCENARY1 :
		case PvpActorType.MY_MERCENARY2 :
			// i3 and b go to AddTransPoint; the transformer types have no case here, so their
			// events change nothing and send nothing.
			if ( eAcType == ActorType.HERO ) 
                pEnemyTransPoint.AddTransPoint(data.i3, data.b);

			_pData.f		= pEnemyTransPoint.fRatio;
			_pData.b		= false;			// 적.
			_gUi.SendMessage("SmUpdateTransformPoint", _pData);
			break;

		case PvpActorType.OTHER_HERO :
		case PvpActorType.OTHER_MERCENARY1 :
		case PvpActorType.OTHER_MERCENARY2 :
			if ( eAcType == ActorType.HERO ) 
                pMyTransPoint.AddTransPoint(data.i3, data.b);

			_pData.f		= pMyTransPoint.fRatio;
			_pData.b		= true;		// 나.
			_gUi.SendMessage("SmUpdateTransformPoint", _pData);
			break;
		}
	}
	/// <summary>
	/// Same routing as SmAddDmg, but the gauge gets the actor type, the alive and critical flags
	/// and the current Time.time.
	/// </summary>
	public void SmNewAddDmg(cTransPoint data)
	{
		switch(data.pvpAcType)
		{
		case PvpActorType.MY_HERO :
		case PvpActorType.MY_MERCENARY1 :
		case PvpActorType.MY_MERCENARY2 :
			if ( data.acType == ActorType.HERO ) 
                pEnemyTransPoint.NewAddTransPoint(data.acType, data.bAlive, data.bCri, Time.time);

			_pData.f = pEnemyTransPoint.fRatio;
			_pData.b = false;			// 적.
			_gUi.SendMessage("SmUpdateTransformPoint", _pData);
			break;

		case PvpActorType.OTHER_HERO :
		case PvpActorType.OTHER_MERCENARY1 :
		case PvpActorType.OTHER_MERCENARY2 :
			if ( data.acType == ActorType.HERO ) 
                pMyTransPoint.NewAddTransPoint(data.acType, data.bAlive, data.bCri, Time.time);

			_pData.f = pMyTransPoint.fRatio;
			_pData.b = true;		// 나.
			_gUi.SendMessage("SmUpdateTransformPoint", _pData);
			break;
		}
	}


    /// <summary>
    /// Decides the result once a death animation ends. The enemy count is checked first, so if both
    /// lists are down to one entry the player wins.
    /// </summary>
    private void SmDeathAniEnd()
    {
        int   nMyTm = _lsMyTeam.Count; ;
        int   nOtherTm = _lsOtherTeam.Count;

        if ( nOtherTm == 1 )
        {
            // 게임종료, 승리.
            if (_gUi)
                _gUi.SendMessage("SmPvpResult", PvpResult.WIN);
            _EndPose(PvpResult.WIN);
        }
        else if ( nMyTm == 1 )
        {
            // 게임종료, 패배.
            if (_gUi)
                _gUi.SendMessage("SmPvpResult", PvpResult.LOSE);
            _EndPose(PvpResult.LOSE);
        }
    }

    #region Transform
    /// <summary>
    /// True only when that side's gauge allows transforming and its hero is not already
    /// transformed; every actor type other than the two heroes gets false.
    /// </summary>
    public bool isTransCheck(PvpActorType pvpActorType)
    {
        if (pvpActorType == PvpActorType.MY_HERO)
        {
            if (!pMyTransPoint.canTransform())
                return false;

            if (!bIsHeroTrans)
                return true;
        }
        else if (pvpActorType == PvpActorType.OTHER_HERO)
        {
            if (!pEnemyTransPoint.canTransform())
                return false;

            if (!bIsOtherHeroTrans)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 트랙스변신 활용
    /// </summary>
    public void BeTransformer(PvpActorType pvpActorType)
    {
        // Toggles the hero/transformer swap of the given side; ignored once the fight has ended,
        // and any actor type other than the two heroes does nothing.
        if (bPvpEnd)
            return;

		if (pvpActorType == PvpActorType.MY_HERO)
		{
			pvPTransform(ref bIsHeroTrans, _gMyHero, _gMyHero.transform, _gMyTransformer, _gMyTransformer.transform, true);
			return;
		}
		else if (pvpActorType == PvpActorType.OTHER_HERO)
		{
			pvPTransform(ref bIsOtherHeroTrans, _gOtherHero, _gOtherHero.transform, _gOtherTransformer, _gOtherTransformer.transform, false);
			return;
		}
    }

    // bTrans 변신 유무.
    // hero   히어로 오브젝트.
    // heroT  히어로 오브젝트 transform
    // trans  트랜스포머 오브젝트.
    // transT 트랜스포머 오브젝트 transform
    private void pvPTransform(ref bool bTrans, GameObject hero, Transform heroT, GameObject trans, Transform transT, bool myTeam = false)
    {
        // Swaps a hero and its transformer object. When bTrans is true the hero comes back at the
        // transformer's pose and the transformer is hidden. Otherwise the hero is hidden and the
        // transformer appears at the hero's pose. bTrans is flipped in both branches.
        PvpCamera PvpCam = _gCamera.GetComponent<PvpCamera>();

        if (bPvpEnd == true)
            return;

        if(bTrans == true)
        {
            // The hero takes over the transformer's position and rotation, so it reappears where
            // the transformer stood.
            heroT.position = transT.position;							// HERO.
            heroT.rotation = transT.rotation;

            hero.SetActive(true);
            hero.transform.forward = heroT.forward;

            hero.SendMessage("SendmgrTransformerAiChange", false);		// Hero.

            trans.SendMessage("SmSwitchAiOnOff", false);			 // Trans.

            hero.SendMessage("SmAiTimeSwich", true);
            trans.SendMessage("SendmgrSkillEffectReset");

            trans.SendMessage("sendMgrMoveSpeedSetting",-1.0f );
            trans.SendMessage("SmHeroState", StateType.IDLE);

            trans.SendMessage("SendmgrDisappearEffect", hero.transform.position);
			// Only my side ends the camera skill direction, but both sides clear buffs and debuffs
			// on the form being hidden.
			if(myTeam)
				realTrans.EndCameraSkillDirection();
			(myTeam ? realTrans : realOtherTrans).ClearBuffDebuff();
			
            trans.SetActive(false);

            bTrans = false;

            hero.SendMessage("SmHeroState", StateType.NONE);

            if (PvpCam)
            {
				if(myTeam)
					PvpCam.changePosInit(heroT.position, heroT);
            }

            hero.SendMessage("sendmgrAiTransformer", true);

        }
        else
        {
            hero.SendMessage("SmSwitchAiOnOff", false);							// Hero.

            hero.SendMessage("SendmgrSkillEffectReset");
            
            hero.SendMessage("sendMgrMoveSpeedSetting", -1.0f);

			// Skill effects, move speed and AI of the hero are reset before it is hidden, so
			// nothing carries over into the transformer form.
			if(myTeam)
				realHero.EndCameraSkillDirection();
			(myTeam ? realHero : realOtherHero).ClearBuffDebuff();

            hero.SetActive(false);

            bTrans = true;
			
			
			if(myTeam)
			{
				// Name checks run in the order shown and only the first match notifies the UI; a
				// name matching none sends no UI change.
				if( trans.name.Contains("elizabeth") )
					ReActionChangeTransformer(TransformerType.ELIZABETH);

				else if( trans.name.Contains("sonokong") )
					ReActionChangeTransformer(TransformerType.SONOKONG);

				else if( trans.name.Contains("tan") )
					ReActionChangeTransformer(TransformerType.TAN);

				else if( trans.name.Contains("rihul") )
					ReActionChangeTransformer(TransformerType.RIHUL);
			}
			
			transT.position = heroT.position;						// trans.
            transT.rotation = heroT.rotation;

            trans.SetActive(true);

            trans.transform.forward = transT.forward;

            // Scale is reset to 1 first; my transformer is then shrunk to 0.1 and stays small
            // until directionAfterTranform restores it and starts its AI, skill and timer.
            transT.localScale = Vector3.one;

			if(myTeam)
			{
                Vector3 scale = Vector3.zero;
                scale.x = 0.1f;
                scale.y = 0.1f;
                scale.z = 0.1f;

				transT.localScale = scale;
			}
			else
            {

                // The enemy transformer gets AI, weapon, state, its start skill from the table and
                // the UI timer at once, with no shrink step.
                trans.SendMessage("SendmgrTransformerAiChange", true);
                trans.SendMessage("SmAttachWeapon");
                trans.SendMessage("SmHeroState", StateType.NONE);
                trans.SendMessage("SmTransFormStartSkill", realOtherTrans._pTblTrans.iskill_table_id);
                
                if (myTeam)
					_gUi.SendMessage("sendMsgTransTimeStart", true);
				else
                    _gUi.SendMessage("sendMsgTransTimeStart", false);
            }
        }
    }


    /// <summary>
    /// Second half of my own transform: restores my transformer's scale to 1, then starts its AI,
    /// weapon, idle state, opening skill and UI timer, and moves the camera onto it. It assumes
    /// pvPTransform has already swapped my hero out.
    /// </summary>
    public void directionAfterTranform()
    {
        
        Vector3 scale = Vector3.zero;
        scale.x = 1.0f;
        scale.y = 1.0f;
        scale.z = 1.0f;

        _gMyTransformer.transform.localScale = scale;

        _gMyTransformer.SendMessage("SendmgrTransformerAiChange", true);
        _gMyTransformer.SendMessage("SmAttachWeapon");
        _gMyTransformer.SendMessage("SmHeroState", StateType.NONE);
        _gMyTransformer.SendMessage("SmTransFormStartSkill", realTrans._pTblTrans.iskill_table_id);
        _gUi.SendMessage("sendMsgTransTimeStart", true);
        PvpCamera PvpCam = _gCamera.GetComponent<PvpCamera>();
        if (PvpCam)
        {
            PvpCam.changePosInit(_gMyTransformer.transform.position, _gMyTransformer.transform);
        }
    }

	/// <summary>
	/// Resets the side's gauge and calls pvPTransform; since pvPTransform toggles, this turns a
	/// side back only when it is currently transformed.
	/// </summary>
	public void EndTransform(bool isMyTeam)
	{
		if( isMyTeam )
		{
			if(_gMyHero)
			{
                pMyTransPoint.Reset();
				pvPTransform(ref bIsHeroTrans, _gMyHero, _gMyHero.transform, _gMyTransformer, _gMyTransformer.transform, true);
			}
		}
		else
		{
			if(_gOtherHero)
			{
                pEnemyTransPoint.Reset();
				pvPTransform(ref bIsOtherHeroTrans, _gOtherHero, _gOtherHero.transform, _gOtherTransformer, _gOtherTransformer.transform);
			}
		}
	}

    /// <summary>
    /// Reports the per-side transformed flag; every actor type other than the two heroes reads
    /// false.
    /// </summary>
    public bool getIsTransformer(PvpActorType type)
    {
        if (type == PvpActorType.MY_HERO)
            return bIsHeroTrans;
        else if (type == PvpActorType.OTHER_HERO)
            return bIsOtherHeroTrans;

        return false;
    }
	#endregion

	//=================================================================
	public bool IsMyTeam(Transform target)
	{
		// Matches by name against my team list, so a different object with the same name also
		// counts; the " Other" suffix on enemies keeps the two sides apart.
		bool value = false;

		int count = _lsMyTeam.Count;
		for (int i = 0; i < count; ++i)
		{
			Transform tr = _lsMyTeam[i];
			if (tr.name == target.name)
			{
				value = true;
				break;
			}
		}

		return value;
	}

	//======================================================
	/// <summary>
	/// 거리 가까운 녀석을 찾는다.
	/// target 이 null 일때는 아무 녀석이나 찾아 온다.
	/// </summary>
	/// <param name="target"></param>
	/// <param name="owner"></param>
	public void TeamsDist(ref Transform target, Transform owner, SpeInfo speinfo, float f, AttackTarget serchType = AttackTarget.ATTACK_NONE)
	{
		// Chooses a target from the opposing team within distance f of owner. For each in-range,
		// active candidate: with no current target it is taken; ATTACK_NEAR keeps the current one
		// if closer and ATTACK_DISTANT if farther; ATTACK_NONE takes every candidate, so the last
		// one in range wins. f equal to 0 leaves target unchanged.
		if (f == 0.0f) return;

		Vector3 ownerPos = owner.position;

		List<Transform> cTeams = null;

		// Owners not found in my list by name are treated as enemies, so my team becomes the
		// search list.
		bool bIsMyTeam = IsMyTeam(owner);

		if(bIsMyTeam)
		{	
			cTeams = _lsOtherTeam;
		}
		else
		{
			cTeams = _lsMyTeam;
		}

		int count = cTeams.Count;
		for (int i = 0; i < count; ++i)
		{
			Transform tr = cTeams[i];

			if (null == tr) continue;
			
			// When more than one candidate exists and speinfo's type name is "MCE", the candidate
			// named like speinfo.tOwner is skipped.
			if (1 < cTeams.Count && null != speinfo && null != speinfo.tOwner && speinfo.strSpeTypeName == "MCE" && tr.name == speinfo.tOwner.name)
				continue;

            if (!tr.gameObject.activeSelf) continue;

			float value = Vector3.Distance(tr.position, ownerPos);

			// 범위 넘어가는지 체크!
			if (value > f) continue;

			// 타겟이 있는지 체크하고...
			if (target)
			{
				// 이미 가지고 있는 target과 비교!	
				float tValue    = Vector3.Distance(target.position, ownerPos);
				float otherVale = Vector3.Distance(tr.position, ownerPos);

				switch (serchType)
				{
					// Example for ATTACK_NEAR: current target at 4, candidate at 6, so 4 < 6 and
					// the current target is kept; a candidate at 3 replaces it.
					case AttackTarget.ATTACK_NEAR: if (tValue < otherVale) continue; else break;
					case AttackTarget.ATTACK_DISTANT: if (tValue > otherVale) continue; else break;
				}
			}
			
			target = tr;
		}
	}

	/// <summary>
	/// HP가 최소값 가진 녀석을 찾는다.
	/// target 이 null 일때는 아무 녀석이나 찾아 온다.
	/// </summary>
	/// <param name="target"></param>
	/// <param name="owner"></param>
	/// <param name="f"></param>
	public void TeamsHp(ref Transform target, Transform owner, SpeInfo speinfo, float f, AttackTarget serchType = AttackTarget.ATTACK_NONE)
	{
		// Same candidate filter as TeamsDist, but transformers are skipped by name and candidates
		// are compared by HP: ATTACK_HPMIN keeps the current pick when its HP is lower,
		// ATTACK_HPMAX when higher, and ATTACK_NONE ends on the last candidate in range.
		if (f == 0.0f) return;

		Vector3 ownerPos = owner.position;

		List<Transform> cTeams = null;

		bool bIsMyTeam = IsMyTeam(owner);

		if(bIsMyTeam)
		{	
			cTeams = _lsOtherTeam;
		}
		else
		{
			cTeams = _lsMyTeam;
		}

		// cHp is the HP of the candidate being looked at and tHp that of the last one taken; tHp
		// begins at 0, and neither is reset between candidates.
		int cHp = 0;
		int tHp = 0;

		int count = cTeams.Count;
		for (int i = 0; i < count; ++i)
		{
			Transform tr = cTeams[i];

			if (null == tr) continue;

			if (1 < cTeams.Count && null != speinfo && null != speinfo.tOwner && speinfo.strSpeTypeName == "MCE" && tr.name == speinfo.tOwner.name)
				continue;

			if (! tr.gameObject.activeSelf ) continue;
		
			if(bIsMyTeam)
			{
				if(tr.name == _gOtherTransformer.name)
					continue;
			}
			else
			{
				if(tr.name == _gMyTransformer.name)
					continue;
			}

			//크기 비교
			float value = Vector3.Distance(tr.position, ownerPos);
                // 범위 넘어가는지 체크!

			//듀얼.
				if (value > f) continue;

			if (bIsMyTeam)
			{
				// HP comes from the matching actor component, found by name; the mercenary slots
				// are checked only when their objects exist.
				if (tr.name == _gOtherHero.transform.name) cHp = realOtherHero.pStats.getHp();
				else if (_gOtherMercenary1 != null && tr.name == _gOtherMercenary1.transform.name) cHp = realOtherMercenary1.pStats.getHp();
				else if (_gOtherMercenary2 != null && tr.name == _gOtherMercenary2.transform.name) cHp = realOtherMercenary2.pStats.getHp();
			}
			else
			{
				if (tr.name == _gMyHero.transform.name) cHp = realHero.pStats.getHp();
				else if (_gMyMercenary1 != null && tr.name == _gMyMercenary1.transform.name) cHp = realMyMercenary1.pStats.getHp();
				else if (_gMyMercenary2 != null && tr.name == _gMyMercenary2.transform.name) cHp = realMyMercenary2.pStats.getHp();
			}

			// 타겟이 있는지 체크하고...
			if (target)
			{
				switch (serchType)
				{
					case AttackTarget.ATTACK_HPMIN : if (tHp < cHp) continue; else break;
					case AttackTarget.ATTACK_HPMAX: if (tHp > cHp) continue; else break;
				}
			}

			target = tr;
			tHp = cHp;
		}
		
	}

	/// <summary>
	/// Sets target to an opposing hero or mercenary whose own current target name equals
	/// targetName. That name is the owner's team hero for ATTACK_ATKPC or ATTACK_PCATK, the owner
	/// itself for ATTACK_ATKME, and empty otherwise.
	/// </summary>
	public void TeamsMyTarget(ref Transform target, Transform owner, float f, AttackTarget serchType = AttackTarget.ATTACK_NONE)
	{
		if (f == 0.0f) return;

		// Both heroes and the owner must exist; otherwise target is left unchanged.
		if (_gMyHero == null || _gOtherHero == null || owner == null) return;

		bool bIsMyTeam = IsMyTeam(owner);

		string targetName = string.Empty;

		if (serchType == AttackTarget.ATTACK_ATKPC || serchType == AttackTarget.ATTACK_PCATK)
		{
			if (bIsMyTeam )
			{
				targetName = _gMyHero.name;
			}
			else
			{
				targetName = _gOtherHero.name;
			}
		}
		else if (serchType == AttackTarget.ATTACK_ATKME)
		{
			if (bIsMyTeam == true)
			{
				targetName = owner.name;
			}
			else
			{
				targetName = owner.name;
			}
		}
    
		if(bIsMyTeam)
		{
			// Only the first actor whose current target matches is considered; if it fails the
			// isActive == false and not-dead check, later actors are not tried and target stays
			// unchanged.
			if (realOtherHero && realOtherHero._tTarget && targetName == realOtherHero._tTarget.name)
			{
				if (realOtherHero.isActive == false && realOtherHero._eState != StateType.DEATH)
				{
					target = realOtherHero.transform;
					return;
				}
			}
			else if (realOtherMercenary1 && realOtherMercenary1._tTarget && targetName == realOtherMercenary1._tTarget.name)
			{
				if (realOtherMercenary1.isActive == false && realOtherMercenary1._eState != StateType.DEATH)
				{
					target = realOtherMercenary1.transform;
					return;
				}
			}
			else if (realOtherMercenary2 && realOtherMercenary2._tTarget && targetName == realOtherMercenary2._tTarget.name)
			{
				if (realOtherMercenary2.isActive == false && realOtherMercenary2._eState != StateType.DEATH)
				{
					target = realOtherMercenary2.transform;
					return;
				}
			}
		}
		else
		{
			if (realHero && realHero._tTarget && targetName == realHero._tTarget.name)
			{
				if (realHero.isActive == false && realHero._eState != StateType.DEATH)
				{
					target = realHero.transform;
					return;
				}
			}
			else if (realMyMercenary1 && realMyMercenary1._tTarget && targetName == realMyMercenary1._tTarget.name)
			{
				if (realMyMercenary1.isActive == false && realMyMercenary1._eState != StateType.DEATH)
				{
					target = realMyMercenary1.transform;
					return;
				}
			}
			else if (realMyMercenary2 && realMyMercenary2._tTarget && targetName == realMyMercenary2._tTarget.name)
			{
				if (realMyMercenary2.isActive == false && realMyMercenary2._eState != StateType.DEATH)
				{
					target = realMyMercenary2.transform;
					return;
				}
			}
		}
	}

	/// <summary>
	/// True only when the hero or mercenary named like target, on target's own side, is active and
	/// in the given state; transformers are never matched and give false.
	/// </summary>
	public bool GetTargetState(Transform target, StateType state)
	{
		bool value = false;

		bool bIsMyTeam = IsMyTeam(target);

		if (bIsMyTeam)
		{
			if (realHero && realHero.name == target.name)
			{
				if (realHero.isActive == true && realHero._eState == state)
					return true;
			}
			else if (realMyMercenary1 && realMyMercenary1.name == target.name)
			{
				if (realMyMercenary1.isActive == true && realMyMercenary1._eState == state)
					return true;
			}
			else if (realMyMercenary2 && realMyMercenary2.name == target.name)
			{
				if (realMyMercenary2.isActive == true && realMyMercenary2._eState == state)
					return true;
			}
		}
		else
		{
			if (realOtherHero && realOtherHero.name == target.name)
			{
				if (realOtherHero.isActive == true && realOtherHero._eState == state)
					return true;
			}
			else if (realOtherMercenary1 && realOtherMercenary1.name == target.name)
			{
				if (realOtherMercenary1.isActive == true && realOtherMercenary1._eState == state)
					return true;
			}
			else if (realOtherMercenary2 && realOtherMercenary2.name == target.name)
			{
				if (realOtherMercenary2.isActive == true && realOtherMercenary2._eState == state)
					return true;
			}
		}

		return value;
	}
	
	public Transform GetHero(Transform teamTrans)
	{
		// Any transform not found in my list by name counts as enemy, so it gets the enemy hero.
		if (IsMyTeam(teamTrans))
			return _gMyHero.transform;
		else
			return _gOtherHero.transform;
	}

	public Hero GetRealHero(Transform teamTrans)
	{
		// Returns whichever form is active on target's side: the transformer while transformed,
		// otherwise the hero.
		if (IsMyTeam(teamTrans))
            return bIsHeroTrans ? realTrans : realHero;
		else
			return bIsOtherHeroTrans ? realOtherTrans : realOtherHero;
	}

	public bool IsTransFormer(Transform hero)
	{
		if (IsMyTeam(hero))
			return bIsHeroTrans;
		else
			return bIsOtherHeroTrans;
	}

	//=======================================================
	public NavMeshAgent getTargetNav(Transform target)
	{
		// Looks up the NavMeshAgent by name across all eight actor components, my side first;
		// returns null for a null target or a name that matches none.
		if (target == null)
			return null;

		if (realHero && target.name == realHero.transform.name) return realHero._pNma._Nma;
		else if (realTrans && target.name == realTrans.transform.name) return realTrans._pNma._Nma;
		else if (realMyMercenary1 && target.name == realMyMercenary1.transform.name) return realMyMercenary1._pNma._Nma;
		else if (realMyMercenary2 && target.name == realMyMercenary2.transform.name) return realMyMercenary2._pNma._Nma;
		else if (realOtherHero && target.name == realOtherHero.transform.name) return realOtherHero._pNma._Nma;
		else if (realOtherTrans  && target.name == realOtherTrans.transform.name) return realOtherTrans._pNma._Nma;
		else if (realOtherMercenary1 && target.name == realOtherMercenary1.transform.name) return realOtherMercenary1._pNma._Nma;
		else if (realOtherMercenary2 && target.name == realOtherMercenary2.transform.name) return realOtherMercenary2._pNma._Nma;
		else return null;
	}


	//=======================
	public void ReActionChangeTransformer(TransformerType type)
	{
		// Forwards the new transformer type to the UI; without a UI nothing happens.
		if (_gUi == null)
			return;

		_gUi.SendMessage("ChangeTransformerAction", type);
	}
	
	/// <summary>
	/// The hero button does nothing beyond returning; a mercenary button fires that mercenary's
	/// active skill from its table, if the mercenary and its table exist.
	/// </summary>
	public void onClickMyHeroButton(PvpActorType type)
	{
		switch (type)
		{
			case PvpActorType.MY_HERO :
				if(bIsHeroTrans) return;
				break;
			case PvpActorType.MY_MERCENARY1:
				if (realMyMercenary1 == null)
					return;

				if (realMyMercenary1._pTbl == null)
					return;

				realMyMercenary1.gameObject.SendMessage("SmInvokeSkill", realMyMercenary1._pTbl.iskill_user_active);
				break;
			case PvpActorType.MY_MERCENARY2:
				if (realMyMercenary2 == null)
					return;

				if (realMyMercenary2._pTbl == null)
					return;

				realMyMercenary2.gameObject.SendMessage("SmInvokeSkill", realMyMercenary2._pTbl.iskill_user_active);
				break;
		}
	}
	
	/// <summary>
	/// Sets the enemy the player wants my team to attack and tells the UI which slot is chosen. A
	/// transformed enemy hero is targeted through its transformer; a dead or missing target returns
	/// before anything changes.
	/// </summary>
	public void onClickEnemyButton(PvpActorType type)
	{
		switch (type)
		{
			case PvpActorType.OTHER_HERO :
				if (bIsOtherHeroTrans )
				{
					if (realOtherTrans == null)
						return;

					gMyTeamTarget = realOtherTrans.gameObject;
				}
				else
				{
					if (realOtherHero == null)
						return;

					if (realOtherHero._eState == StateType.DEATH)
						return;

					gMyTeamTarget = realOtherHero.gameObject;
				}

				_gUi.SendMessage("SmSetOtherTarget", PvpActorType.OTHER_HERO);
				break;
			case PvpActorType.OTHER_MERCENARY1:
				if (realOtherMercenary1 == null)
					return;

				if (realOtherMercenary1._eState == StateType.DEATH)
					return;

				gMyTeamTarget = realOtherMercenary1.gameObject;
				_gUi.SendMessage("SmSetOtherTarget", PvpActorType.OTHER_MERCENARY1);
				break;
			case PvpActorType.OTHER_MERCENARY2:
				if (realOtherMercenary2 == null)
					return;

				if (realOtherMercenary2._eState == StateType.DEATH)
					return;

				gMyTeamTarget = realOtherMercenary2.gameObject;
				_gUi.SendMessage("SmSetOtherTarget", PvpActorType.OTHER_MERCENARY2);
				break;
		}

		// Reached after any valid choice or an unmatched type; every active member of my team is
		// told to reset its AI so it can pick up the new target.
		int loop = _lsMyTeam.Count;
		for(int a=0; a<loop; ++a)
		{
			Transform tf = _lsMyTeam[a];
			if(tf && tf.gameObject.activeSelf)
			{
				tf.SendMessage("SmPvpAiReset");
			}
		}		
	}

	/// <summary>
	/// Explicit end of the match: tells the UI and stages _EndPose with WIN for true and LOSE for
	/// false.
	/// </summary>
	public void PvpEndResult(bool result)
	{
		if (result == true)
		{
			// 게임종료, 승리.
			if (_gUi)
				_gUi.SendMessage("SmPvpResult", PvpResult.WIN);
			_EndPose(PvpResult.WIN);
		}
		else
		{
			// 게임종료, 패배.
			if (_gUi)
				_gUi.SendMessage("SmPvpResult", PvpResult.LOSE);
			_EndPose(PvpResult.LOSE);
		}	
	}

	/// <summary>
	/// Same choice as GetRealHero for my side: the transformer while transformed, otherwise the
	/// hero.
	/// </summary>
	public Hero GetRealMyHero()
	{
		if (bIsHeroTrans == true)
			return realTrans;
		else
			return realHero;
	}
	
	//==============================================================
	public TransformerTbl GetTransTbl(bool myTeam)
	{
		// Reads the table row for a side's transformer from the saved data, not from the spawned
		// objects; missing team or transformer info gives null.
		TransformerTbl value = null;

		if (myTeam == true)
		{
			TeamInfo teamInfo = InfoMgr.PTR.GetPvpTeamInfo();
			if (null == teamInfo)
				return null;

			TransformerInfo tinfo = InfoMgr.PTR.GetTransInfo(teamInfo.iTransformer);
			if (null == tinfo)
				return null;

			value = TransformerTblMgr.PTR.Find(tinfo.iTableId);

			return value;
		}
		else
		{
			PvPEnemyInfo enemyInfo = InfoMgr.PTR.GetPvpEnemyInfo();
			if (null == enemyInfo) return null;

			value = TransformerTblMgr.PTR.Find(enemyInfo.pTransformer.iTableId);

			return value;
		}
	}

	/// <summary>
	/// 스쿼드 타입에 대한 데미지 계산
	/// </summary>
	/// <param name="attacker"></param>
	/// <param name="dmg"></param>
	/// <returns></returns>
	public int SquadTypeDmg(Actor attacker, int dmg)
	{
		// Scales damage by both squads' types. When my team attacks, the enemy's type goes first
		// and mine second; when the enemy attacks, the order is reversed.
		int value = 0;

		PvpSquadType type = InfoMgr.PTR.GetPvpSquadType();
		PvpSquadType eType = InfoMgr.PTR.GetPvpEnemySquadType();

		if (IsMyTeam(attacker.transform))
		{
			value = SquadTypePercent(eType, type, dmg);
		}
		else
		{
			value = SquadTypePercent(type, eType, dmg);
		}

		return value;
	}

	/// <summary>
	/// NONE as the first type passes damage through. Example with dmg 100: ATTACK against ATTACK
	/// gives Round(105) = 105; DEFENSE against DEFENSE takes tmp = 105 - 100 = 5, giving 95. With
	/// dmg 200, DEFENSE against BALANCE gives 200 - 5 = 195. A second type that matches no branch
	/// leaves value at 0.
	/// </summary>
	private int SquadTypePercent(PvpSquadType type1, PvpSquadType type2, int dmg)
	{
		int value = 0;
		int dmg1 = dmg;
		switch (type1)
		{
			case PvpSquadType.NONE :
				value = dmg;
				break;
			case PvpSquadType.ATTACK:
				if (type2 == PvpSquadType.ATTACK)
				{
					value = (int)Mathf.Round(dmg1 * 1.05f);
				}
				else if (type2 == PvpSquadType.DEFENSE)
				{
					value = dmg1;
				}
				else if (type2 == PvpSquadType.BALANCE)
				{
					value = (int)Mathf.Round(dmg1 * 1.025f);
				}
				break;
			case PvpSquadType.DEFENSE:
				if (type2 == PvpSquadType.ATTACK)
				{
					value = dmg1;
				}
				else if (type2 == PvpSquadType.DEFENSE)
				{
					int tmp = (int)Mathf.Round(dmg1 * 1.05f);
					tmp -= dmg1;
					value = dmg1 - tmp;
				}
				else if (type2 == PvpSquadType.BALANCE)
				{
					int tmp = (int)Mathf.Round(dmg1 * 1.025f);
					tmp -= dmg1;
					value = dmg1 - tmp;
				}
				break;
			case PvpSquadType.BALANCE:
				if (type2 == PvpSquadType.ATTACK)
				{
					value = (int)Mathf.Round(dmg1 * 1.025f);
				}
				else if (type2 == PvpSquadType.DEFENSE)
				{
					value = (int)Mathf.Round(dmg1 * 1.025f);
				}
				else if (type2 == PvpSquadType.BALANCE)
				{
					value = dmg1;
				}
				break;
		}

		return value;
	}

	//======================================================
	public static void ChangeLayersRecursively(Transform trans, LayerType type, LayerType returnType = LayerType.Default)
	{
		// Sets this object's layer, then goes into children on one layer only: returnType children
		// when restoring to Default, Default children otherwise. Children on any other layer, and
		// their subtrees, are left as they are.
		trans.gameObject.layer = (int)type;

		int count = trans.childCount;

		if(type == LayerType.Default)
		{
			for (int i = 0; i < count; ++i)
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
			for (int i = 0; i < count; ++i)
			{
				Transform child = trans.GetChild(i);
				if (child.gameObject.layer == (int)LayerType.Default )
				{
					ChangeLayersRecursively(child, type, returnType);
				}
			}
		}

		
	}

    /// <summary>
    /// true restores the saved background colour and culling mask and puts my active form back on
    /// Default. false limits the camera to layers 9 and 22, moves my active form from Default to
    /// SkillDirection, points the camera offset at obj, and starts fading the background toward
    /// color.
    /// </summary>
    public void backColorSetting(bool result, Color color, GameObject obj = null)
	{
        if (pMainCamera == null)
            return;

		GameObject trans = null;
        
        // Acts on whichever of my forms is active, so a transformed hero gets its transformer
        // recoloured.
        if( bIsHeroTrans == true )
            trans = _gMyTransformer;
        else
            trans = _gMyHero;
		
		PvpCamera pc = _gCamera.GetComponent<PvpCamera>();

		// 색갈 백으로 돌림.
		if (result == true)
		{
            // Stopped by name because it was started by name with StartCoroutine, so a running
            // fade cannot overwrite the restored colour.
            StopCoroutine("StageColorSettingCorutn");

			pMainCamera.backgroundColor = pBackColor;
			pMainCamera.cullingMask = nCullmask;

			ChangeLayersRecursively(trans.transform, LayerType.Default, LayerType.SkillDirection);
			
			if(pc)
				pc.SkillDiretionOffsetReturn();
		}
		else
		{
			pMainCamera.cullingMask = 0;
			pMainCamera.cullingMask |= 1 << 9;
			pMainCamera.cullingMask |= 1 << 22;

			ChangeLayersRecursively(trans.transform, LayerType.SkillDirection, LayerType.Default);
			
			if(pc)
				pc.SkillDiretionOffsetchange(obj);

            StartCoroutine("StageColorSettingCorutn", color);
		}
	}

    /// <summary>
    /// Each frame lowers every 0-255 channel by 3 plus deltaTime and clamps it at the target
    /// channel. From 255 to 0 that takes about 85 frames. A channel already below its target jumps
    /// straight to the target, since the clamp also catches it.
    /// </summary>
    private IEnumerator StageColorSettingCorutn(Color color)
    {

        Color bColor = pMainCamera.backgroundColor;

        float fBr = 0.0f;
        float fBg = 0.0f;
        float fBb = 0.0f;

        float fSr = color.r * 255.0f;
        float fSg = color.g * 255.0f;
        float fSb = color.b * 255.0f;

        while (true)
        {
			// Waits one frame before each step, so the first change shows on the frame after the
			// call.
			yield return null;
            
			if (pMainCamera == null)
                yield break;

            fBr = bColor.r * 255.0f;
            fBg = bColor.g * 255.0f;
            fBb = bColor.b * 255.0f;

            fBr -= 3.0f + Time.deltaTime;
            fBg -= 3.0f + Time.deltaTime;
            fBb -= 3.0f + Time.deltaTime;

            if (fBr <= fSr)
                fBr = fSr;
            if (fBg <= fSg)
                fBg = fSg;
            if (fBb <= fSb)
                fBb = fSb;


            bColor.r = fBr / 255.0f;
            bColor.g = fBg / 255.0f;
            bColor.b = fBb / 255.0f;

            pMainCamera.backgroundColor = bColor;

            if (bColor.r == color.r && bColor.g == color.g && bColor.b == color.b)
                yield break;
        }


    }

	/// <summary>
	/// 상대에 스킬 사용으로 인해 변신 시간을 감소 시킨다.
	/// </summary>
	/// <param name="trans"></param>
	/// <param name="time"></param>
	public void CutTransformingTime(Transform trans, float time)
	{
        // Shortens my transform timer when trans is on my team, otherwise the enemy's timer;
        // without a UI nothing happens.
        if (_gUi == null)
            return;

		if(IsMyTeam(trans))
		{
			_gUi.SendMessage("CutMyTransformingTimer", time);
		}
		else
		{
			_gUi.SendMessage("CutTargetTransformingTimer", time);
		}
	}

	/// <summary>
	/// 상대 피봇 위치의 반지름을 얻어온다.
	/// </summary>
	/// <param name="trans"></param>
	/// <returns></returns>
	public float getOtherTeamRadius(Transform trans)
	{
		// Picks the actor set of trans's own side (my side unless trans is not found in my list),
		// then returns the navigation radius of the live actor with trans's name, checking hero,
		// transformer and mercenaries in order; 0 when none matches or the match is dead.
		Hero realHero = PvpMgr.realHero;
		Hero realTrans = PvpMgr.realTrans;
		Mercenary realmercenary1 = PvpMgr.realMyMercenary1;
		Mercenary realmercenary2 = PvpMgr.realMyMercenary2;

		if (IsMyTeam(trans) == false )
		{
			realHero = PvpMgr.realOtherHero;
			realTrans = PvpMgr.realOtherTrans;
			realmercenary1 = PvpMgr.realOtherMercenary1;
			realmercenary2 = PvpMgr.realOtherMercenary2;
		}

		if (realHero != null && realHero._eState != StateType.DEATH)
		{
			if (realHero._eState == StateType.DEATH) return 0.0f;

			if(realHero.transform.name == trans.name )
				return realHero._pNma._fRadius;
		}

		if (realTrans != null && realTrans._eState != StateType.DEATH)
		{
			if (realTrans._eState == StateType.DEATH) return 0.0f;

			if (realTrans.transform.name == trans.name )
				return realTrans._pNma._fRadius;
		}

		if (realmercenary1 != null && realmercenary1._eState != StateType.DEATH)
		{
			if (realmercenary1._eState == StateType.DEATH) return 0.0f;

			if (realmercenary1.transform.name == trans.name )
				return realmercenary1._pNma._fRadius;
		}

		if (realmercenary2 != null && realmercenary2._eState != StateType.DEATH)
		{
			if (realmercenary2._eState == StateType.DEATH) return 0.0f;

			if (realmercenary2.transform.name == trans.name )
				return realmercenary2._pNma._fRadius;
		}


		return 0.0f;
	}

	//======================================================
	public void CameraZoom(float zoom, float zoomOut, float zoomIn, float deray, SkillType type)
	{
		// Arms a zoom: records the peak, speeds and hold time, clears the old state and picks the
		// phase. For GUARD, CHAR_GING and CHAR_GING_SHOT it is a one-way move, out if the peak is
		// above 15, in otherwise. Other skills go there and back: a peak of 30 gives OUT_IN (widen
		// past 30, hold, narrow below 15), a peak of 10 gives IN_OUT.
		if (zoom == 0.0f || zoomOut == 0.0f) return;

		fCameraFovMax = zoom;
		fZoomOutSpeed = zoomOut;
		fZoomInSpeed = zoomIn;
		fZoomInDelay = deray;

		SkillZoomInfo.Clear();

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

	/// <summary>
	/// Runs the reverse one-way move for the three hold-type skills only: with a peak above 15 it
	/// narrows instead of widening. Other skill types change nothing. The state is not cleared
	/// here, and the peak is filled only when no CameraZoom has set one.
	/// </summary>
	public void CameraZoomEnd(float zoom, SkillType type)
	{
		if (zoom == 0.0f) return;

		if (fCameraFovMax == 0.0f)
		{
			fCameraFovMax = zoom;
		}
	
		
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
	}

	/// <summary>
	/// The three zoom phases run in this fixed order each frame, so a phase that hands over to the
	/// hold step is followed by that hold step in the same frame.
	/// </summary>
	private void Update()
	{
		skillCameraOut();
		skillCameraDelay();
		skillCameraIn();

		// Pressing L ends the match as a loss.
		if (Input.GetKeyDown(KeyCode.L))
		{
			_EndPose(PvpResult.LOSE);
		}
	}

	/// <summary>
	/// Widens the view by fZoomOutSpeed per second. OUT stops once past the larger of 15 and the
	/// peak, IN_OUT once past 15, and OUT_IN once past the peak, where it starts the hold.
	/// </summary>
	private void skillCameraOut()
	{
		if (SkillZoomInfo.bSkillCameraOut == false)
			return;

		if (pMainCamera == null)
			return;

		pMainCamera.fieldOfView += fZoomOutSpeed * Time.deltaTime;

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

	/// <summary>
	/// The hold drains at 0.1 per second, so a hold value of 0.2 lasts about 2 seconds, and 0 ends
	/// it at once. When it ends, IN_OUT goes on to widen and OUT_IN to narrow.
	/// </summary>
	private void skillCameraDelay()
	{
		if (SkillZoomInfo.bSkillCameraDelay == false)
			return;

		if (pMainCamera == null)
			return;

		if (fZoomInDelay != 0.0f)
			fZoomInDelay -= 0.1f * Time.deltaTime;

		if (fZoomInDelay <= 0.0f)
		{
			SkillZoomInfo.bSkillCameraDelay = false;
			if (SkillZoomInfo.eSkillCameraZoonType == SkillCameraInOut.SKILL_CAMERA_IN_OUT)
				SkillZoomInfo.bSkillCameraOut = true;
			if (SkillZoomInfo.eSkillCameraZoonType == SkillCameraInOut.SKILL_CAMERA_OUT_IN)
				SkillZoomInfo.bSkillCameraIn = true;
		}

	}

	/// <summary>
	/// Narrows the view by fZoomInSpeed per second. IN stops below the smaller of 15 and the peak,
	/// IN_OUT below the peak, where it starts the hold, and OUT_IN below 15.
	/// </summary>
	private void skillCameraIn()
	{
		if (SkillZoomInfo.bSkillCameraIn == false)
			return;

		if (pMainCamera == null)
			return;

		pMainCamera.fieldOfView -= fZoomInSpeed * Time.deltaTime;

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

	public void EventTransformerPoint(float ratio)
	{
	}

	/// <summary>
	/// Picks my transformer when obj's name contains its name, ignoring case, and the enemy's
	/// otherwise. It then returns true if that transformer's name contains any of the four listed
	/// names, ignoring case.
	/// </summary>
	public bool checkTransformer(GameObject obj)
	{
		GameObject trans = null;

		if (obj.name.ToLower().Contains(PvpMgr.PTR._gMyTransformer.name.ToLower()))
			trans = PvpMgr.PTR._gMyTransformer;
		else
			trans = PvpMgr.PTR._gOtherTransformer;

		if (trans.transform.name.Contains("Elizabeth"))
		{
			return true;
		}
		else if (trans.transform.name.ToLower().Contains("elizabeth"))
		{
			return true;
		}

		if (trans.transform.name.Contains("Sonokong"))
		{
			return true;
		}
		else if (trans.transform.name.ToLower().Contains("sonokong"))
		{
			return true;
		}

		if (trans.transform.name.Contains("Tan"))
		{
			return true;
		}
		else if (trans.transform.name.ToLower().Contains("tan"))
		{
			return true;
		}

		if (trans.transform.name.Contains("Rihul"))
		{
			return true;
		}
		else if (trans.transform.name.ToLower().Contains("rihul"))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 거리 가까운 녀석을 찾는다.
	/// </summary>
	/// <param name="ls"></param>
	/// <param name="myTeam"></param>
	/// <param name="v3"></param>
	/// <param name="f"></param>
	public void TeamsDistList(ref List<GameObject> ls, bool myTeam, Vector3 v3, float f)
	{
		// Clears ls and fills it with opposing hero and mercenaries strictly closer than f to v3,
		// transformer excluded; myTeam true means the enemies are collected. Squared distance
		// against f * f avoids a square root: with f = 5, an actor at 4 gives 16 < 25 and is
		// added. Inactive or dead actors are not filtered out.
		if (null == ls || f == 0.0f) return;

		ls.Clear();
		Hero Tr = null;
		Mercenary Mer = null;
		Mercenary Mer2 = null;

		if (myTeam)
		{
			Tr = GetOtherHero;
			Mer = GetRealOtherMercenary1;
			Mer2 = GetRealOtherMercenary2;
		}
		else
		{
			Tr = GetMyHero;
			Mer = GetRealMyMercenary1;
			Mer2 = GetRealMyMercenary2;
		}

		if (Tr != null)
		{
			float v = (Tr.transform.position - v3).sqrMagnitude;

			if (v < f * f)
				ls.Add(Tr.gameObject);
		}

		if (Mer != null)
		{
			float v = (Mer.transform.position - v3).sqrMagnitude;

			if (v < f * f)
				ls.Add(Mer.gameObject);
		}

		if (Mer2 != null)
		{
			float v = (Mer2.transform.position - v3).sqrMagnitude;

			if (v < f * f)
				ls.Add(Mer2.gameObject);
		}
	}

	/// <summary>
	/// 가까은 액터 리스트
	/// </summary>
	/// <param name="list"></param>
	/// <param name="myTeam"></param>
	/// <param name="v3"></param>
	/// <param name="range"></param>
	public void TempDistList(ref List<TargetInfo> list, bool myTeam, Vector3 v3, float range)
	{
		// Appends the opposing hero and mercenaries that are active and not dead, each with its
		// squared distance to v3, without clearing the list first. range is only checked for being
		// negative and does not filter by distance. One TargetInfo variable is filled for every
		// entry.
		if (0 > range)
			return;

		TargetInfo info;
		info = new TargetInfo();
		info.Init();
		Hero Tr = null;
		Mercenary Mer = null;
		Mercenary Mer2 = null;

		if (myTeam)
		{
			Tr = GetOtherHero;
			Mer = GetRealOtherMercenary1;
			Mer2 = GetRealOtherMercenary2;
		}
		else
		{
			Tr = GetMyHero;
			Mer = GetRealMyMercenary1;
			Mer2 = GetRealMyMercenary2;
		}

        if (Tr != null)
        {
            if (Tr.gameObject.activeSelf && Tr._eState != StateType.DEATH)
            {
                info.pActor = Tr;
                info.fDist = (v3 - Tr.transform.position).sqrMagnitude;
                list.Add(info);
            }
        }

		if (Mer != null)
		{
            if (Mer.gameObject.activeSelf && Mer._eState != StateType.DEATH)
            {
                info.pActor = Mer;
                info.fDist = (v3 - Mer.transform.position).sqrMagnitude;
                list.Add(info);
            }
		}

		if (Mer2 != null)
		{
            if (Mer2.gameObject.activeSelf && Mer2._eState != StateType.DEATH)
            {
                info.pActor = Mer2;
                info.fDist = (v3 - Mer2.transform.position).sqrMagnitude;
                list.Add(info);
            }
		}
	}

}
