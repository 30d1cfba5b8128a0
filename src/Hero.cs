using UnityEngine;
using BTree;
using BTree.Actions;

/// <summary>
/// The player's hero, or the transformer it turns into (SetTransInfo). It moves by the joystick,
/// walks to the next step of the stage, and its AI fights while auto battle is on.
/// </summary>
public class Hero : Creature
{
	public HeroInfo			_pInfo = null;
	public HeroTbl			_pTbl = null;
	public TransformerInfo	_pInfoTrans = null;
	public TransformerTbl	_pTblTrans = null;

	public Transform	_NextStepMove = null;	// the spot of the next step the hero walks to
	public bool			bStepMoveActionLock;	// the walk to the next step is on: no skills, no AI

	bool _bAiTransformer;	// the AI may transform

	public void SetHeroInfo(HeroInfo info, PvpActorType e)
	{
		base.Init();

		_ePvpActorType = e;
		SetActorType(ActorType.HERO);

		_pInfo = info;
		_pTbl = HeroTblMgr.PTR.Find(info.iTableId);
		if (_pTbl == null)
			return;

		_SetStats(info.pStats);
		_pAiTbl = AiTypeTblMgr.PTR.Find(PlayMode.bIsPvp ? _pTbl.iai_pvp : _pTbl.iai_pve);
		MoveSpeed = _pTbl.iclass_speed;

		_pNma.InitNma(goMine, MoveSpeed, 0.5f);
		_OnActivate();
	}

	public void SetTransInfo(TransformerInfo info, PvpActorType e)
	{
		base.Init();

		_ePvpActorType = e;
		SetActorType(ActorType.TRANSFORMER);

		_pInfoTrans = info;
		_pTblTrans = TransformerTblMgr.PTR.Find(info.iTableId);
		if (_pTblTrans == null)
			return;

		_SetStats(info.pStats);
		_pAiTbl = AiTypeTblMgr.PTR.Find(PlayMode.bIsPvp ? _pTblTrans.iai_pvp : _pTblTrans.iai_pve);
		MoveSpeed = _pTblTrans.iclass_speed;

		_pNma.InitNma(goMine, MoveSpeed, 0.5f);
		_OnActivate();
	}

	// The nearest monster in sight is the target (none: the walk to the next step), then the attack.
	protected override void _InitBTree()
	{
		int sight = _pTbl != null ? _pTbl.iclass_sight : _pTblTrans.iclass_sight;
		_pBTree = new BTreeSystem(new IfSuccessNext("IfSuccessNext",
				new BTreeStateAction("BTreeStateAction FindTarget",
						new ParallelSuccessNext("ParallelSuccessNext FindTarget",
								new AiStateFindTarget(goMine, _eActorType, _ePvpActorType, sight, _CbGetTarget) ) ),
				_NewTargetAttack(MoveSpeed)), 0.02f);
	}

	protected override int _GetNormalAtkId()
	{
		if (_pTbl != null) return _pTbl.iskill_atk;
		if (_pTblTrans != null) return _pTblTrans.iBasic_skill_table_id;
		return 0;
	}

	protected override AtkCollider _BodyTriggerEnter(Collider c)
	{
		AtkCollider tr = base._BodyTriggerEnter(c);
		if (!tr) return null;
		_totalHitSetting(tr, MoveSpeed);
		return tr;
	}

	/// <summary>
	/// Joystick move: turns to the direction and moves at the speed, inside the step.
	/// </summary>
	public void HeroMove(Vector3 dir, float speed)
	{
		if (_eState == StateType.DEATH || dir == Vector3.zero)
			return;

		tfMine.forward = dir;
		Vector3 pos = tfMine.position + dir.normalized * speed * Time.deltaTime;
		tfMine.position = nowStagePosStep(pos);
	}

	// A pattern object of the stage is made when the hero walks into its spot (the "Pattern" box).
	public void PatternObjMakeCondition()
	{
		StageMgr mgr = StageMgr.PTR;
		if (!mgr.IsStagePatternObj() || mgr.StagePatternObjActive())
			return;
		Transform box = mgr.transform.Find("Pattern");
		if (box && box.GetComponent<BoxCollider>().bounds.Contains(tfMine.position))
			mgr.PatternObjMake(0f);
	}

	public void SmHpPotionUse(PotionType type)
	{
		if (pStats == null || _eState == StateType.DEATH) return;

		int percent = 0;
		switch (type)
		{
			case PotionType.Small:	percent = 30;	break;
			case PotionType.Medium:	percent = 60;	break;
			case PotionType.Max:	percent = 100;	break;
		}
		pStats.Hp(pStats.pMax.iHp * percent / 100);
		_UpdateHpUi();
	}

	public void SmUpdateEquip()
	{
		if (_pInfo == null) return;
		_pInfo.UpdateEquipStats();
	}

	#region SendMessage
	public void sendmgrAiTransformer(bool result)
	{
		_bAiTransformer = result;
	}

	public void sendMsgPvpTrans(ActionB1ParamI1 p)
	{
		p.action(_bAiTransformer);
	}

	public void SendmgrTransformerAiChange(bool result)
	{
		sendMgrAiOnOff(result && TeamMgr.PTR.bIsAutoBattle);
	}

	public void SmAiTimeSwich(bool result)
	{
		_SwitchCoroutine(ONAICORUTN, null, false);
		if (result) _SwitchCoroutine(ONAICORUTN, 1f, true);
	}

	public void SmHeroRevive(PotionType type)
	{
		if (pStats == null) return;
		_Revive();
		SmHpPotionUse(type);
	}

	// The revival popup waits for the death clip.
	public void SendmsgHeroRevival(float time)
	{
		if (PlayMode.gUi)
			PlayMode.gUi.SendMessage("SmShowRevivalPopup", time, SendMessageOptions.DontRequireReceiver);
	}

	// false: a walk to the next step is waiting.
	public void SmNextStepMove(ActionB1ParamI1 p)
	{
		p.action(_NextStepMove == null);
	}

	public void SmNextStepClear()
	{
		_NextStepMove = null;
		bStepMoveActionLock = false;
	}

	public void SmIsNowTransformer(ActionB1 p)
	{
		p.action(_eActorType == ActorType.TRANSFORMER && goMine.activeInHierarchy);
	}
	#endregion
}
