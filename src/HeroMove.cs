/*
 * Drives the hero from joystick input. SmJogDial stores the latest direction and toggles the
 * hero's AI during auto battle. Update then checks game mode, hero lock flags and state in turn,
 * and either returns, only turns the hero, sets IDLE, or moves it at walkingSpeed in RUN state.
 * Most of the state it reads and writes lives on the shared Hero object. LateUpdate runs after
 * movement so the game manager can snap the new position to the current step.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class HeroMove : MonoBehaviour
{
	[HideInInspector]
	public Vector3 MovementDirection;
	/// <summary>
	/// Last non-zero input, kept so the hero finishes turning toward it after the stick is
	/// released; reset to zero once facing it.
	/// </summary>
	public Vector3 TempDirection;

	[SerializeField]
	private bool			_PreventMoving;
	[HideInInspector]
	public Hero				hero;
	[SerializeField]
	private bool			_bMoveFram;
	[SerializeField]
	private bool			bMoveControlResult;

	private float			walkingSpeed = 10.0f;
	private Quaternion		rotation;
	private Animation		Ani;
	/// <summary>
	/// Keeps SmJogDial from calling AiOnOff(true) again on every zero input after auto battle has
	/// already handed control back to the AI.
	/// </summary>
	private bool			bCheckAuto = false;

	private GUIStyle		pGreenStyle = new GUIStyle();
	private Enemy			_pEnemy;

	public float WalkingSpeed
	{
		get	{ return walkingSpeed; }
		set	{ walkingSpeed = value; }
	}

	[HideInInspector]
	public bool PreventMoving
	{
		get	{ return _PreventMoving; }
		set	{ _PreventMoving = value; }
	}

    //=========================================================================
    //=========================================================================
    private void Awake()
	{
		PreventMoving = false;
		pGreenStyle.normal.textColor = Color.green;
	}

	//=========================================================================
	//=========================================================================
	private void Update()
	{
		// In STAGE, input is ignored once the stage is cleared or while GetGameStart is true;
		// otherwise PatternObjMakeCondition runs every frame before movement. INFINITY_D only
		// checks its clear flag, and other modes go straight on.
		switch (PlayMode.eGameMode)
		{
			case GameMode.STAGE:
				if (StageMgr.PTR.ISCLEAR == true)
					return;

				if (StageMgr.PTR.GetGameStart() == true)
					return;

				hero.PatternObjMakeCondition();
				break;

			case GameMode.INFINITY_D:
				{
					if (InfinityStageMgr.PTR.ISCLEAR == true)
						return;
				}
				break;
		}
		
		// Step actions and the ice stop freeze all handling; the move lock also forces IDLE every
		// frame.
		if (hero.bStepMoveActionLock == true)
			return;

        if (hero.bIceAniStop == true)
            return;

        if (hero._bIsMoveLock == true)
		{
			hero.SmHeroState(StateType.IDLE);
			return;
		}

        if (hero._eState == StateType.DAMAGE || hero._eState == StateType.DOWN || hero._eState == StateType.STANDUP || hero._eState == StateType.STUN ||
		   (hero._eState == StateType.APPEAR || hero._eState == StateType.REVIVAL || hero._eState == StateType.DEATH))
            return;

        //{ 20171107 : 플레이어 공격 중 이동 방향 버튼 누를 시
        if (hero._eState == StateType.ATTACK && MovementDirection.sqrMagnitude > 0)
        {
            var kAni = hero.GetAni();
            if( kAni != null )
            {
                // The frame is clip time times frame rate, truncated: 0.05 s at 30 fps is frame 1.
                // Turning is allowed only on frames 0 and 1, and the attack is never cancelled
                // here.
                int nCurframe = (int)(kAni[kAni.clip.name].time * kAni.clip.frameRate);
                if (nCurframe < 2)
                {
                    rotation = Quaternion.LookRotation(MovementDirection);
                    hero.transform.rotation = Quaternion.Slerp(hero.transform.rotation, rotation, Time.deltaTime * 20);
                }
            }
            return;
        }//}

        // With the AI on, input moves the hero only during auto battle; otherwise the AI keeps
        // control.
        if (hero.getAiOnOff == true)
		{
			if (TeamMgr.PTR.bIsAutoBattle && MovementDirection != Vector3.zero)
			{
				transform.forward	= MovementDirection;
				hero.HeroMove(MovementDirection, walkingSpeed);
				hero.SmHeroState(StateType.RUN);

				bMoveControlResult	= false;
				hero.SkillContext.Reset();
			}

			return;
		}
		else
		{
            if (hero.bDirectionSkillMove == true)
                return;

            if (MovementDirection.sqrMagnitude > 0)
			{
				rotation		= Quaternion.LookRotation(MovementDirection);
				// A factor of deltaTime × 30 covers about half the remaining angle per frame at 60
				// fps; after release, the factor 15 turns more slowly.
				hero.transform.rotation = Quaternion.Slerp(hero.transform.rotation, rotation, Time.deltaTime * 30);

				TempDirection	= MovementDirection;
			}
			else if (TempDirection != Vector3.zero && transform.forward != TempDirection)
			{
				rotation		= Quaternion.LookRotation(TempDirection);
				hero.transform.rotation = Quaternion.Slerp(hero.transform.rotation, rotation, Time.deltaTime * 15);
			}
			else
				TempDirection	= Vector3.zero;


			// During an attack, unless SmMoveControlResult set the flag, the hero may only finish
			// turning and does not move.
			if (hero._eState == StateType.ATTACK && (bMoveControlResult == false))
			{
				if (TempDirection != Vector3.zero && transform.forward != TempDirection)
				{
					rotation = Quaternion.LookRotation(TempDirection);
					hero.transform.rotation = Quaternion.Slerp(hero.transform.rotation, rotation, Time.deltaTime * 15);
				}

				return;
			}
		}

        if (MovementDirection.magnitude <= float.Epsilon)
		{
			if (hero._eState == StateType.ATTACK)
			{
				Ani				= hero.GetAni();

				// A still-playing attack clip is left to finish; once it stops, the hero drops to
				// IDLE.
				if (Ani && Ani.IsPlaying(Ani.clip.name))
				{
					return;
				}
			}

			// While an approach run is active, the hero is neither idled nor moved here.
			if (hero._bStateIsApproachRun == false)
			{
				hero.SmHeroState(StateType.IDLE);
				return;
			}
		}

		if(hero._bStateIsApproachRun == false)
		{
			// Running resets SkillContext and the control flag, so a move cancels any pending
			// skill state.
			transform.forward	= MovementDirection;
			hero.HeroMove(MovementDirection, walkingSpeed);
			hero.SmHeroState(StateType.RUN);

			bMoveControlResult	= false;
			hero.SkillContext.Reset();
        }

        //=================================
        //=================================
        if (Input.GetKeyDown(KeyCode.P))
		{
			hero._bStateIsApproachRun = false;
		}
		//=================================
	}

	private void LateUpdate()
	{
		// SendMessage calls SnapPosStep on components of the manager's object, after this frame's
		// movement has been applied.
		if (PlayMode.eGameMode == GameMode.STAGE || PlayMode.eGameMode == GameMode.INFINITY_D)
			PlayMode.gMgr.SendMessage("SnapPosStep", this.transform);
	}

	//=========================================================================
	//=========================================================================
	public void SmJogDial(Vector3 v3)
	{
		MovementDirection = v3;
		
		// Non-zero input marks the hero as moving and cancels an approach run before any state
		// check.
		if (v3 == Vector3.zero)
		{
			hero.MoveDirectionResult = false;
		}
		else
		{
			hero.MoveDirectionResult = true;
			hero._bStateIsApproachRun = false;
		}

		if (hero._eState == StateType.DEATH ||
			hero._eState == StateType.STANDUP ||
			hero._eState == StateType.DOWN ||
			hero._eState == StateType.REVIVAL)
			return;
		
		if (v3 == Vector3.zero)
		{
			// In auto battle, a release hands control back to the AI once; if the hero is
			// attacking, this waits for the next zero input.
			if (TeamMgr.PTR.bIsAutoBattle && bCheckAuto == false)
			{
				// MovementDirection이 입력되지 않았는데 처음 들어 온 것이 ATTACK임,.,
				if (hero._eState == StateType.ATTACK)
				{
					return;
				}

				hero.AiOnOff(true);
				bCheckAuto			= true;
			}
		}
		else
		{
			if (TeamMgr.PTR.bIsAutoBattle)
			{
				hero.AiOnOff(false);
				bCheckAuto			= false;

				if (hero._eState == StateType.ATTACK)
				{
					// A non-combo skill in progress is not interrupted. Otherwise the named
					// coroutines are stopped, though StopCoroutine by name only affects coroutines
					// this component started under that name.
					if (hero.SkillContext.HasSkillActivation && hero.SkillContext.bCombo == false)
						return;
					
					StopCoroutine("_NormalAttackCoroutine");
					StopCoroutine("_SkillAniCoroutine");
					StopCoroutine("_ShotCorutn");
				}
			}
		}
	}

	public void SmMovingPrevent(bool result)
	{
		// While the AI is on, a prevent flag that is already set cannot be cleared through this
		// call.
		if (hero.getAiOnOff && PreventMoving == true) return;
		PreventMoving = result;
	}

	public void SmMoveFrame(bool result)
	{
		_bMoveFram = result;
	}

	public void SmMoveControlResult(bool result)
	{
		bMoveControlResult = result;
	}

	//=========================================================================
	//=========================================================================
	private bool MoveFrameSetting()
	{
		if (_bMoveFram == false)
			return false;
		
		if (MovementDirection.magnitude <= float.Epsilon)
			return false;
		
		// During a combo skill, moving is allowed only on the last step: with _iComboCnt 3,
		// CurrentSkillID must be 2.
		if (hero.SkillContext.HasSkillActivation && hero.SkillContext.bCombo && hero.SkillContext.CurrentSkillID != hero._iComboCnt -1)
			return false;
		
		PreventMoving = false;
		_bMoveFram = false;
		hero.SkillContext.Reset();
		return true;
	}

    //=========================================================================
    //=========================================================================
    private void TargetSetting()
    {
		if ( PlayMode.bIsWorldboss == true )
			return;

        if (TeamMgr.PTR.bIsAutoBattle)
			return;

		float fDIST = 50.0f;

		RaycastHit hit;
		Vector3 v3Pos = transform.position;
		// The ray starts at height 2 along the hero's facing and reaches 50 units; DrawRay shows
		// only in the editor Scene view.
		v3Pos.y =  2.0f;
		Debug.DrawRay(v3Pos, transform.forward * fDIST, Color.red);

		// A dead target loses its marking and is dropped before a new one is looked for.
		if (hero._tTarget)
		{
			_pEnemy = hero._tTarget.GetComponent<Enemy>();
			if (_pEnemy._eState == StateType.DEATH)
			{
				if (_pEnemy)
					_pEnemy.SetTargetMarking(false);

				hero._tTarget = null;
			}
		}

		if (Physics.Raycast(v3Pos, transform.forward, out hit, fDIST))
		{
			// Only a collider named like LayerType.TARGET_COLLIDER becomes the target, and MonMgr
			// marks it.
			if (hit.collider.name == LayerType.TARGET_COLLIDER.ToString())
			{
				hero._tTarget = hit.transform;

				MonMgr.PTR.SetTargetMarking(hero._tTarget);
			}
		}
    }
}
