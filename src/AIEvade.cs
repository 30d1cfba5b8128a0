/*
 * Behaviour-tree state that moves its owner away from a target. Each tick first runs EvadeCheck to
 * decide whether to evade. Its SendMessage calls to the owner and the target get data back through
 * callback objects, which fill bCheckState, sEvadeSetting and vEvadePos. Once a non-zero
 * destination exists, EvadeMove steps the owner toward it until it is within one unit.
 */
using BTree;
using System;
using UnityEngine;

public class AIEvade : BTreeState
{
	protected Transform _tOwner;

	protected ActorType _eActorType;

	protected PvpActorType _ePvpActorType;

	private Func<Transform> _fcGetTarget;

	private Transform tEvadeTarget;

	private bool bCheckState;

	private EvadeSetting sEvadeSetting;

	protected float fMoveSpeed;

	protected ActionState1B1 pStateResult = new ActionState1B1();

	protected ActionVector3 pEvadePos = default(ActionVector3);

	private Vector3 vEvadePos = Vector3.zero;

	protected ActionEvade pEvadeInfo = default(ActionEvade);

	protected string strEvadeType = string.Empty;

	public AIEvade(string stateName)
		: base(stateName)
	{
	}

	public AIEvade(GameObject owner, ActorType eActorType, PvpActorType ePvpActorType, Func<Transform> getTarget, float moveSpeed, string EvadeType)
		: this("AIEvade")
	{
		this.owner = owner;
		if ((bool)owner)
		{
			_tOwner = owner.transform;
		}
		_eActorType = eActorType;
		_ePvpActorType = ePvpActorType;
		_fcGetTarget = getTarget;
		// Bind the callbacks so message receivers can write their results into this instance's
		// fields.
		pStateResult.action = isStateResult;
		pEvadePos.action = EvadePos;
		pEvadeInfo.action = EvadeInfo;
		tEvadeTarget = null;
		fMoveSpeed = moveSpeed;
		strEvadeType = EvadeType;
	}

	/// <summary>
	/// Clear the destination so each run of the state decides afresh; tEvadeTarget is kept across
	/// runs.
	/// </summary>
	public override void OnStateStart()
	{
		vEvadePos = Vector3.zero;
	}

	internal override BRunStatus DoTick()
	{
		if (strEvadeType == "ENONE")
		{
			return BRunStatus.Success;
		}
		if (fMoveSpeed == 0f)
		{
			return BRunStatus.Success;
		}
		Transform transform = _fcGetTarget();
		// A target whose name contains "spot" is deactivated, and the state fails instead of
		// evading.
		if ((bool)transform && transform.name.ToLower().ToString().Contains("spot"))
		{
			transform.gameObject.SetActive(false);
			return BRunStatus.Failure;
		}
		// Vector3.zero also means "no destination yet", so a destination exactly at the origin is
		// treated as none.
		if (vEvadePos == Vector3.zero)
		{
			if (EvadeCheck())
			{
				return BRunStatus.Success;
			}
		}
		else if (EvadeMove())
		{
			return BRunStatus.Failure;
		}
		return BRunStatus.Running;
	}

	/// <summary>
	/// Returns true when no evasion should happen. It returns false only after a destination is
	/// obtained, and then records the target.
	/// </summary>
	private bool EvadeCheck()
	{
		if (_eActorType == ActorType.TRANSFORMER)
		{
			return true;
		}
		if (_fcGetTarget == null)
		{
			return true;
		}
		Transform transform = _fcGetTarget();
		if (transform == null)
		{
			return true;
		}
		if (!transform.gameObject.activeInHierarchy)
		{
			return true;
		}
		switch (strEvadeType)
		{
		case "EHIT":
			pEvadePos.info = sEvadeSetting;
			// SendMessage runs receivers synchronously, so any position the owner's handler
			// reports is already in vEvadePos when the check below reads it.
			_tOwner.SendMessage("sendmgrEvadeCheck", pEvadePos);
			if (vEvadePos == Vector3.zero)
			{
				return true;
			}
			break;
		case "EATK":
		case "EHP":
		case "ELV":
			// Skip if this target, matched by name, was the one last evaded.
			if ((bool)tEvadeTarget && tEvadeTarget.name == transform.name)
			{
				return true;
			}
			pStateResult.state = StateType.EVADE;
			transform.SendMessage("sendmgrNowStateCheck", pStateResult);
			if (bCheckState)
			{
				return true;
			}
			transform.SendMessage("sendMgrEvade", pEvadeInfo);
			// A level of 0 in the settings the target reports means no evasion.
			if (sEvadeSetting.iLevel == 0)
			{
				return true;
			}
			pEvadePos.info = sEvadeSetting;
			_tOwner.SendMessage("sendmgrEvadeCheck", pEvadePos);
			if (vEvadePos == Vector3.zero)
			{
				return true;
			}
			break;
		}
		tEvadeTarget = transform;
		return false;
	}

	private bool EvadeMove()
	{
		float sqrMagnitude = (_tOwner.transform.position - vEvadePos).sqrMagnitude;
		// More than one unit away (squared distance above 1) keeps moving. Within one unit counts
		// as arrived, which DoTick reports as Failure.
		if (sqrMagnitude > 1f)
		{
			_tOwner.SendMessage("sendmgrEvadeMove", vEvadePos);
			return false;
		}
		return true;
	}

	protected void isStateResult(bool result)
	{
		bCheckState = result;
	}

	protected void EvadePos(Vector3 pos)
	{
		vEvadePos = pos;
	}

	protected void EvadeInfo(EvadeSetting Info)
	{
		sEvadeSetting = Info;
	}
}
