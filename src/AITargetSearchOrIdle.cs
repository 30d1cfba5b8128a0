/*
 * Behaviour-tree node for an actor that waits for a target while idling or wandering around its
 * regen point. Each tick it refreshes run and walk speeds from the owner and attacks at once when
 * the owner reports a pulled helper target. It attacks an existing target according to
 * strAttackTiming, or else runs the base target search. While the owner is in the DAMAGE state it
 * halts navigation; otherwise StrollOrIdle cycles IDLE, WALK and RUN on random timers set by
 * _SetState.
 */
using UnityEngine;
using BTree;

public class AITargetSearchOrIdle : AITargetSearch
{
	protected CNavMeshAgent _pNma;

	// 기본 상태들 콜백 ( 어그로 몹 한동안 어그로 풀리지 않게 설정 )
	protected bool bAfterAttackResult;

	protected bool bStateResult;
	protected float fSpeedResult;
	protected float fWalkSpeedResult;
	protected bool bHelpResult;
	protected Transform tMyAttacker = null;

	/// <summary>
	/// Distance limit used both for how far the owner may stray from vRegenPos before running back
	/// and for how close a target must be under STARTATTACK; it is always compared squared.
	/// </summary>
	private int nSightRange;
	private float fMoveSpeed;
	private float fWalkSpeed;
    private Vector3 vRegenPos;
    /// <summary>
    /// Current wander point. Vector3.zero means no point is set, which makes the WALK state choose
    /// a new one.
    /// </summary>
    private Vector3 vDestPos;
	private string strAttackTiming;

	private StateType _eState;
	protected float _fStateTime;
	protected float _fStateMaxTime;

	// 콜백 함수
	protected ActionB1 pAfterAttackResult = new ActionB1();
	protected ActionState1B1 pStateResult = new ActionState1B1();
	protected ActionF1 pSpeedResult = new ActionF1();
	protected ActionF1 pWalkSpeedResult = new ActionF1();
	protected ActionT1B1 pHelpResult = new ActionT1B1();

	// 한동안 공격 몬스터 설정 콜백
	protected ActionT1 pMyAttackerResult = new ActionT1();

	public AITargetSearchOrIdle(string stateName) : base(stateName) { }

	public AITargetSearchOrIdle(
			GameObject owner		// 컨트롤 할 오브젝트
		,	ActorType eActorType	// 타입설정
		,	PvpActorType ePvpActorType	// PVP타입설정
		,	CNavMeshAgent nma		// nma
		,	Vector3 regenPos		// 리젠위치
        ,   int sightRange		// 찾을 범위 ( 리젠 위치 수정 )
		,	float speed				// 달리기 속도 ( 변화 가능 )
		,	float walkSpeed			// 걷기 속도
		,	string attackTiming		// 어그로 공격 방식 ( 어디서부터 추격하는 방식인지 )
	) : this("AITargetSearchOrIdle")
	{
		this.owner = owner;
		if (owner)
		{
			_tOwner = owner.transform;
		}

		_eActorType = eActorType;
		_ePvpActorType = ePvpActorType;

		vRegenPos	= regenPos;
        nSightRange     = sightRange;
		fMoveSpeed      = speed;
		fWalkSpeed	= walkSpeed;
		strAttackTiming = attackTiming;
		_pNma		= nma;

		// 콜백 초기화
		pTargetResult.action = isTargetResult;

		pHelpResult.action = isHelpResult;
		pAfterAttackResult.action = isAfterAttackResult;
		pStateResult.action = isStateResult;
		pSpeedResult.action = isSpeedResult;
		pWalkSpeedResult.action = isWalkSpeedResult;

		pMyAttackerResult.action = isMyAttackerResult;
	}

	public override void OnStateStart()
	{
		_tTarget = null;

		// Example: with nSightRange 10 and the owner 12 units from vRegenPos, 144 exceeds 100 and
		// the actor runs home. A zero move speed means it only idles.
		if (fMoveSpeed != 0.0f)
		{
			float nMoveSqrMagnitude = (vRegenPos - _tOwner.transform.position).sqrMagnitude;

			if (nMoveSqrMagnitude > nSightRange * nSightRange)
			{
				_SetState(StateType.RUN);
			}
			else
			{
				_SetState(StateType.WALK);
			}
		}
		else
			_SetState(StateType.IDLE);
	}

	internal override BRunStatus DoTick()
	{
		// 이속 갱신
		_tOwner.SendMessage("sendmgrMoveSpeedUpdate", pSpeedResult);
		// Result fields keep their last value if the receiver does not answer, so a missing reply
		// reuses the previous speed.
		fMoveSpeed = fSpeedResult;

		// 걷기 이속 갱신
		_tOwner.SendMessage("sendmgrWalkSpeedUpdate", pWalkSpeedResult);
		fWalkSpeed = fWalkSpeedResult;

		// 만약 땡긴 타겟이 있다면 바로 공격
		bHelpResult = false;
		// bHelpResult was cleared just before, so only a true answer during this call triggers the
		// attack.
		_tOwner.SendMessage("sendmgrHelperSetting", pHelpResult);    
		if(bHelpResult)
		{
			vDestPos = Vector3.zero;
			return BRunStatus.Success;
		}

		// 타겟이 있다면 바로 공격
		if( _tTarget && _tTarget.gameObject.activeInHierarchy )
		{
            switch (strAttackTiming)
			{
				// 시작과 동시에 공격
				case "STARTATTACK":
					// 한동안 어그로 체크 ( 타겟은 나중에 히트 당한 몬스터 )
					_tOwner.SendMessage("sencdmgrMyAttackerSetting", pMyAttackerResult);
					// With an attacker on record the target is attacked at any distance; without
					// one, only inside nSightRange.
					if (tMyAttacker != null)
					{
						_tOwner.SendMessage("SmFindTarget", _tTarget);
						vDestPos = Vector3.zero;
						return BRunStatus.Success;
					}
                    else
                    {
                        float TargetSqrMagnitude = (_tOwner.position - _tTarget.position).sqrMagnitude;
                        if (TargetSqrMagnitude < nSightRange * nSightRange)
                        {
                            _tOwner.SendMessage("SmFindTarget", _tTarget);
						    vDestPos = Vector3.zero;
						    return BRunStatus.Success;
                        }
                    }
                    // Unrecognised timing values and failed checks fall through to the damage
                    // check and wandering.
                    break;
				// 공격 끝난 후 추격
				case "AFTERATTACK":
					_tOwner.SendMessage("sendmgrAiAfterAttackCheck", pAfterAttackResult);
					if (bAfterAttackResult == true)
					{
						_tOwner.SendMessage("SmFindTarget", _tTarget);
						vDestPos = Vector3.zero;
						return BRunStatus.Success;
					}
					break;
			}
		}
		else
		{
			// A target found here is only stored; the branch above acts on it on the next tick.
			switch (PlayMode.eGameMode)
			{
				case GameMode.STAGE:
				case GameMode.WORLDBOSS:
				case GameMode.INFINITY_D:
	                StageTargetSerch();
					break;

				case GameMode.PVP:
                    PvpTargetSerch();
					break;
			}
		}

		// The owner answers whether it is currently in the DAMAGE state. While it is, the path is
		// cleared and wandering pauses.
		pStateResult.state = StateType.DAMAGE;
		_tOwner.SendMessage("sendmgrNowStateCheck", pStateResult);
		if (bStateResult == true)
		{
            _pNma.ResetPath();
			_pNma.PathStop();
            return BRunStatus.Running;
        }

		// 타겟이 없고 행동을 협소해야하므로 타겟이 없을 경우로 설정 ( 없으면 어그로 시스템 사용 X )
		StrollOrIdle();

		return BRunStatus.Running;
	}

	// -------------------------------------------------------------
	protected void _SetState(StateType state)
	{
		// An actor with no move speed is forced to IDLE whatever state is requested.
		if (fMoveSpeed == 0.0f)
			state = StateType.IDLE;

		// Timer ranges are drawn only on a real change, but _fStateTime is reset and SmHeroState
		// sent on every call, so re-entering the same state restarts its existing timer.
		if (_eState != state)
		{
			if (state == StateType.IDLE)
			{
				_pNma.ResetPath();
				_pNma.PathStop();
				vDestPos = Vector3.zero;

				_fStateMaxTime = Random.Range(1.0f, 3.0f);
			}
			else if (state == StateType.WALK)
			{
				_fStateMaxTime = Random.Range(2.0f, 4.0f);
			}
			else if (state == StateType.RUN)
			{
				_fStateMaxTime = Random.Range(10.0f, 11.0f);
			}
		}

		_eState = state;
		_fStateTime = 0.0f;

		if( _tOwner != null )
			_tOwner.SendMessage("SmHeroState", _eState);
	}

	private void StrollOrIdle()
	{
		_fStateTime += Time.deltaTime;

		switch (_eState)
		{
			case StateType.IDLE:
				if (_fStateTime > _fStateMaxTime)
				{
					Vector3 nLength = vRegenPos - _tOwner.transform.position;
					
					float nMoveSqrMagnitude = nLength.sqrMagnitude;

					if (nMoveSqrMagnitude > nSightRange * nSightRange)
					{
						_SetState(StateType.RUN);
					}
					else
					{
						_SetState(StateType.WALK);
					}
				}
				break;

			case StateType.WALK:
				if (fWalkSpeed == 0.0f)
				{
					// Fallback of a quarter of the run speed: 8 gives 2. DoTick overwrites
					// fWalkSpeed every tick, so this is recomputed whenever the owner reports
					// zero.
					fWalkSpeed = fMoveSpeed / 4.0f;
				}

				_pNma.setSpeed(fWalkSpeed);

				// An active wander ends in IDLE within 0.5 units of the point (0.25 squared) or
				// when the timer expires. With no point, or with the agent stopped, a new point is
				// chosen and issued.
				if (vDestPos != Vector3.zero && _pNma.getVelocity() != Vector3.zero)
				{
					Vector3 nLength = vDestPos - _tOwner.transform.position;
					
					float nMoveSqrMagnitude = nLength.sqrMagnitude;

					if (nMoveSqrMagnitude < 0.25f || _fStateTime > _fStateMaxTime)
					{
						_SetState(StateType.IDLE);
					}
				}
				else
				{
					_SetDestination();
					_pNma.SetDestination(vDestPos,fWalkSpeed);
				}
				break;

			case StateType.RUN:
				// RUN heads back to vRegenPos at full speed. It drops to IDLE within 0.5 units of
				// it, or once the agent's destination matches the current position to 0.001 units;
				// a stopped agent has the regen destination issued again.
				float speed = fMoveSpeed;

				_pNma.setSpeed(speed);
             
                if (_pNma.getVelocity() == Vector3.zero)
                {
                    _pNma.SetDestination(vRegenPos,speed);

                    // 현재 위치와 목적지 하나 비교
					float TargetLength = Vector3.Distance(_pNma.GetDestination(), _tOwner.position);
					if (TargetLength <= 0.001f)
					{
						_SetState(StateType.IDLE);
                    }
				}
                else
                {
                    float RegenLength = Vector3.Distance(vRegenPos, _tOwner.position);
					if (RegenLength < 0.5f)
					{
				        _SetState(StateType.IDLE);
                    }
                    else
                    {
                        float TargetLength = Vector3.Distance(_pNma.GetDestination(), _tOwner.position);
					    if (TargetLength <= 0.001f)
					    {
						    _SetState(StateType.IDLE);
                        }
                    }
				}
				break;
		}
	}

	//-----------------------------------
	// vDestPos
	protected void _SetDestination()
	{
		// Only stage and infinity-dungeon modes fill vDestPos; in other modes it keeps its value.
		switch (PlayMode.eGameMode)
		{
			case GameMode.STAGE:
                StageMgr.PTR.PointInStep(ref vDestPos);
				break;

			case GameMode.INFINITY_D:
                InfinityStageMgr.PTR.PointInStep(ref vDestPos);
				break;
		}
	}

	// ---------------------------------
	// 콜백 결과함수

	// 2.어그로 몬스터 결과 함수
	public void isAfterAttackResult(bool result)
	{
		bAfterAttackResult = result;
	}

	// 3,4 이동가능 상태 결과 함수
	public void isStateResult(bool result)
	{
		bStateResult = result;
	}

	// 5 이속 결과 함수
	public void isSpeedResult(float speed)
	{
		fSpeedResult = speed;
	}

	// 6 걷기 이속 결과 함수
	public void isWalkSpeedResult(float speed)
	{
		fWalkSpeedResult = speed;
	}

	// 7 원군 몬스터 결과 함수
	protected void isHelpResult(Transform target, bool result)
	{
		_tTarget = target;
		bHelpResult = result;
	}

	// 8 마지막 한동안 어그로 몬스터 설정 결과 함수
	public void isMyAttackerResult(Transform trans)
	{
		tMyAttacker = trans;
	}
}
