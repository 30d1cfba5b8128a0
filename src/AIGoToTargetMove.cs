/*
 * Behaviour-tree state that moves its owner toward a target it fetches at start through
 * "SmGetTarget". Each tick refreshes the move speed from the owner. While the owner reports the
 * ATTACK state, it issues no move. Otherwise it asks the owner to move and succeeds once the
 * owner's handler reports the next step is ready. Monsters with ALWAYS targeting give up once they
 * are farther than the sight range from where this run began.
 */
using BTree;
using UnityEngine;

public class AIGoToTargetMove : BTreeState
{
	protected Transform _tOwner;

	protected ActorType _eActorType;

	protected PvpActorType _ePvpActorType;

	protected ActionB1 pResult = new ActionB1();

	protected ActionT1 pTarget = new ActionT1();

	private bool bNextAiStep;

	protected ActionF1 pSpeedResult = new ActionF1();

	protected float fSpeedResult;

	protected ActionState1B1 pStateResult = new ActionState1B1();

	protected bool bCheckState;

	protected Transform _tTarget;

	protected Vector3 vTargetMoveStartPos;

	private float fMoveSpeed;

	private int nSightRange;

	public AIGoToTargetMove(string stateName)
		: base(stateName)
	{
	}

	public AIGoToTargetMove(GameObject owner, ActorType eActorType, PvpActorType ePvpActorType, float moveSpeed, int sightRange)
		: this("AIGoToTargetMove")
	{
		this.owner = owner;
		if ((bool)owner)
		{
			_tOwner = owner.transform;
		}
		_eActorType = eActorType;
		_ePvpActorType = ePvpActorType;
		pResult.action = isResult;
		pSpeedResult.action = isSpeedResult;
		pStateResult.action = isStateResult;
		pTarget.action = getTarget;
		fMoveSpeed = moveSpeed;
		nSightRange = sightRange;
	}

	public override void OnStateStart()
	{
		// Record the start point that the sight-range leash in DoTick measures from.
		vTargetMoveStartPos = _tOwner.position;
		_tOwner.SendMessage("SmGetTarget", pTarget);
	}

	internal override BRunStatus DoTick()
	{
		_tOwner.SendMessage("sendmgrMoveSpeedUpdate", pSpeedResult);
		// The speed is whatever the last callback wrote; if no handler responds, the previous
		// value stays.
		fMoveSpeed = fSpeedResult;
		if (_tTarget == null)
		{
			return BRunStatus.Failure;
		}
		if (fMoveSpeed == 0f)
		{
			return BRunStatus.Success;
		}
		pStateResult.state = StateType.ATTACK;
		_tOwner.SendMessage("sendmgrNowStateCheck", pStateResult);
		// While attacking, keep running without issuing a move.
		if (bCheckState)
		{
			return BRunStatus.Running;
		}
		_tOwner.SendMessage("sendmgrGoToTargetMove", pResult);
		if (bNextAiStep)
		{
			return BRunStatus.Success;
		}
		if (_eActorType == ActorType.MON)
		{
			Enemy enemy = MonMgr.PTR.GetEnemy(_tOwner);
			if (enemy == null)
			{
				return BRunStatus.Failure;
			}
			if (enemy.targetingType == EnemyTargeting.ALWAYS)
			{
				// Compare squared distances to avoid a square root. For example, with a sight
				// range of 10 the state fails once the squared distance exceeds 100, that is,
				// beyond 10 units from the start.
				float sqrMagnitude = (vTargetMoveStartPos - _tOwner.position).sqrMagnitude;
				if (sqrMagnitude > (float)(nSightRange * nSightRange))
				{
					return BRunStatus.Failure;
				}
			}
		}
		else if (_eActorType == ActorType.HERO || _eActorType == ActorType.TRANSFORMER)
		{
			// Heroes and transformers refresh their target every tick.
			_tOwner.SendMessage("SmGetTarget", pTarget);
			if (pTarget == null)
			{
				return BRunStatus.Failure;
			}
		}
		return BRunStatus.Running;
	}

	protected void isResult(bool result)
	{
		bNextAiStep = result;
	}

	protected void getTarget(Transform t)
	{
		_tTarget = t;
	}

	public void isSpeedResult(float speed)
	{
		fSpeedResult = speed;
	}

	protected void isStateResult(bool result)
	{
		bCheckState = result;
	}
}
