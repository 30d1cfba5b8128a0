/*
 * Behaviour-tree node that makes sure a hero has transformed. In stage and world-boss modes for
 * ActorType.HERO, and in PVP for either side's hero, it asks the team or PVP manager whether a
 * transformation is already active, and succeeds if one is. Otherwise it sends the owner
 * sendMsgPvpTrans with _pTrans and returns Running while the owner's answer, stored through
 * isTransResult, is true.
 */
using UnityEngine;
using BTree;

public class AIStateTransformer : BTreeState
{

	protected Transform _tOwner;

	protected ActorType _eActorType;
	protected PvpActorType _ePvpActorType;

	protected bool isTransFomer;

	protected ActionB1ParamI1 _pTrans = new ActionB1ParamI1();

	public AIStateTransformer(string stateName)
		: base(stateName)
	{
	}

	public AIStateTransformer(GameObject owner, ActorType eActorType, PvpActorType ePvpActorType)
		: this("AIStateTransformer")
	{
		this.owner = owner;
		if (owner)
		{
			_tOwner = owner.transform;
		}

		_eActorType = eActorType;
		_ePvpActorType = ePvpActorType;

		// 콜백 초기화
		_pTrans.action = isTransResult;
	}
		
	public override void OnStateStart()
	{
	}

	internal override BRunStatus DoTick()
	{
		bool bTrans = false;

		switch (PlayMode.eGameMode)
		{
			case GameMode.STAGE:
			case GameMode.WORLDBOSS:
			{
				if( _eActorType != ActorType.HERO )
					return BRunStatus.Success;

				bTrans = TeamMgr.PTR.ISTRANSFORMER;
				_pTrans.i = (int)_eActorType;

				break;
			}
			case GameMode.PVP:
			{
				if (_ePvpActorType != PvpActorType.MY_HERO && _ePvpActorType != PvpActorType.OTHER_HERO)
					return BRunStatus.Success;
				
				bTrans = PvpMgr.PTR.getIsTransformer(_ePvpActorType);
				_pTrans.i = (int)_ePvpActorType;

				break;
			}
		}

		if( bTrans )
		{
			return BRunStatus.Success;
		}

		// SendMessage runs synchronously, so any answer the receiver gives through _pTrans is
		// already in isTransFomer when the next lines read it.
		owner.SendMessage("sendMsgPvpTrans", _pTrans);

		if (isTransFomer == true)
			return BRunStatus.Running;
		else
			return BRunStatus.Success;
	}

	// 결과값 콜백 함수 1
	protected void isTransResult(bool result)
	{
		isTransFomer = result;
	}
}
