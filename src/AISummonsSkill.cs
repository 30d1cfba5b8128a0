/*
 * Behaviour-tree node that plays a summons skill and waits for its animation. While fAniTime is
 * zero it asks the owner to start the skill, passing pActionAniTime so that getAniTime can store
 * the reported time; it then counts that time down each tick and succeeds once it runs out.
 */
using UnityEngine;
using BTree;

public class AISummonsSkill : BTreeState
{
	protected Transform _tOwner;
	protected CNavMeshAgent _pNma;

	protected ActorType _eActorType;
	protected PvpActorType _ePvpActorType;

	protected Transform _tTarget;

	protected StateType nowState;

	protected float fAniTime;

	protected ActionNowState pStateResult = new ActionNowState();
	protected ActionAniTime pActionAniTime = new ActionAniTime();

	public AISummonsSkill(string stateName) : base(stateName)
	{
	}

	public AISummonsSkill(GameObject owner, ActorType eActorType, PvpActorType ePvpActorType, CNavMeshAgent nma)
		: this("AISummonsSkill")
	{
		this.owner = owner;
		if (owner)
		{
			_tOwner = owner.transform;
		}

		_pNma = nma;

		_eActorType = eActorType;
		_ePvpActorType = ePvpActorType;

		pStateResult.actionState = getStateResult;
		pActionAniTime.actionAniTime = getAniTime;
	}

	public override void OnStateStart()
	{
		_tTarget = null;
	}

	internal override BRunStatus DoTick()
	{
		// A reported time of zero leaves fAniTime at zero, so the request is sent again on the
		// next tick.
		if (fAniTime == 0)
		{
			_tOwner.SendMessage("SendMgrSummonsSkillAction", pActionAniTime);
		}
		else
		{
			fAniTime -= Time.deltaTime;

			// Example: 0.5 s at 0.02 s per frame lasts about 25 ticks; resetting to zero lets the
			// next run send a new request.
			if (fAniTime < 0.0f)
			{
				fAniTime = 0.0f;
				return BRunStatus.Success;
			}
		}


		return BRunStatus.Running;
	}

	public void getStateResult(StateType result)
	{
		nowState = result;
	}

	public void getAniTime(float time)
	{
		fAniTime = time;
	}
}
