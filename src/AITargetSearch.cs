/*
 * Behaviour-tree node that finds an attack target by sending the owner query messages, whose
 * receivers answer through pTargetResult or pPvpTargetResult and so write _tTarget and
 * bNextAiStep. DoTick picks the query chain by game mode and passes any target found to the owner
 * with SmFindTarget. It fails when there is no target, and otherwise stays Running until
 * bNextAiStep says to move on.
 */
using UnityEngine;
using BTree;

public class AITargetSearch : BTreeState
{
	protected Transform _tOwner;

	protected ActorType _eActorType;

	protected PvpActorType _ePvpActorType;

	protected bool bNextAiStep;
	protected bool bPvpTargetResult;

	protected Transform _tTarget;

	// 콜백 함수
	protected ActionT1B1 pTargetResult = new ActionT1B1();
	protected ActionT2 pPvpTargetResult = new ActionT2();

	public AITargetSearch(string stateName) : base(stateName)
	{
	}

	public AITargetSearch(GameObject owner, ActorType eActorType, PvpActorType ePvpActorType)
		: this("AITargetSearch")
	{
		this.owner = owner;
		if (owner)
		{
			_tOwner = owner.transform;
		}

		_eActorType = eActorType;
		_ePvpActorType = ePvpActorType;

		// 콜백 초기화
		pTargetResult.action = isTargetResult;
		pPvpTargetResult.action = isPvpTargetResult;
	}

	public override void OnStateStart()
	{
		_tTarget = null;
	}

	/// <summary>
	/// Game modes not listed run no query, so _tTarget keeps whatever it held on the previous tick.
	/// </summary>
	internal override BRunStatus DoTick()
	{
		switch (PlayMode.eGameMode)
		{
			case GameMode.STAGE:
			case GameMode.INFINITY_D:
				StageTargetSerch();
				break;

			case GameMode.WORLDBOSS:
				BossStageSerch();
				break;

			case GameMode.PVP:
				PvpTargetSerch();
				break;
		}

		if (_tTarget != null)
		{
            _tOwner.SendMessage("SmFindTarget", _tTarget);
		}
		else
		{
			return BRunStatus.Failure;
		}

		if (bNextAiStep)
		{
			return BRunStatus.Success;
		}
		return BRunStatus.Running;

	}

	/// <summary>
	/// Queries run in priority order and stop at the first one that leaves _tTarget set. _tTarget
	/// is not cleared between ticks, so a target kept from an earlier tick ends the chain after the
	/// first query unless that query's callback overwrites it.
	/// </summary>
	public void StageTargetSerch()
	{
		//강제 끌어들이기
		_tOwner.SendMessage("sendmgrTargetThirdSerch", pTargetResult);
		if (_tTarget != null)
		{
			return;
		}
		//현재 타겟
		_tOwner.SendMessage("sendmgrTargetFirstSerch", pTargetResult);
		if (_tTarget != null)
		{
			return;
		}
		//외부에서 마지막으로 시전한 액티브스킬
		_tOwner.SendMessage("sendmgrTargetSecondSerch", pTargetResult);
		if (_tTarget != null)
		{
			return;
		}
		// 어그로 센더
		if (_eActorType != ActorType.MON)
		{
			_tOwner.SendMessage("sendmgrTargetLastSerch", pTargetResult);
			if (_tTarget != null)
			{
				return;
			}
		}

		// 주변 몬스터 검색
		if (_eActorType == ActorType.HERO || _eActorType == ActorType.TRANSFORMER)
		{
			_tOwner.SendMessage("sendmgrSpotmove", pTargetResult);
			if (_tTarget != null)
			{
				return;
			}
		}
	}

	public void BossStageSerch()
	{
		_tOwner.SendMessage("sendmgrBossTargetSerch", pTargetResult);
		if (_tTarget != null)
		{
			return;
		}
	}

	public void PvpTargetSerch()
	{
		// The requesting owner travels inside the callback object. A found target sets
		// bNextAiStep, so a PVP search succeeds on the same tick.
		pPvpTargetResult.owner = _tOwner;
		_tOwner.SendMessage("sendmgrPvpTargetSerch", pPvpTargetResult);

		if (_tTarget != null)
		{
			bNextAiStep = true;
			return;
		}
	}

	// 결과값 콜백 함수 1
	protected void isTargetResult(Transform target, bool result)
	{
		_tTarget = target;

		bNextAiStep = result;
	}

	// 결과값 콜백 함수 2
	protected void isPvpTargetResult(Transform target)
	{
		_tTarget = target;
	}
}
