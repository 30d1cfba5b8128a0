/*
 * Runs a mercenary actor. SetMercenaryInfo must run first: it resets the creature, records its
 * slot and side, copies stats, picks the AI table for PvP or PvE, sets speed and the navigation
 * agent, then activates it. The behaviour tree alternates between finding a target or following
 * the hero and attacking. RevivalPos places it around the active hero. The SendMessage handlers
 * answer the hero's queries.
 */
using UnityEngine;
using BTree;
using BTree.Actions;

/// <summary>
/// A mercenary of the team (or of the other side): it follows the hero and fights by its AI.
/// </summary>
public class Mercenary : Creature
{
	/// <summary>
	/// Both stay null until SetMercenaryInfo; the skill getters then give 0.
	/// </summary>
	public MercenaryInfo	_pInfo = null;
	public MercenaryTbl		_pTbl = null;

	public void SetMercenaryInfo(MercenaryIndex idx, MercenaryInfo info, PvpActorType e)
	{
		base.Init();

		_eMercIdx = idx;
		_ePvpActorType = e;
		SetActorType(ActorType.MERCENARY);

		_pInfo = info;
		_pTbl = MercenaryTblMgr.PTR.Find(info.iTableId);
		// An unknown table id stops setup here, leaving stats, AI, speed and activation unset.
		if (_pTbl == null)
			return;

		_SetStats(info.pStats);
		_pAiTbl = AiTypeTblMgr.PTR.Find(PlayMode.bIsPvp ? _pTbl.iai_pvp : _pTbl.iai_pve);
		MoveSpeed = _pTbl.iclass_speed;

		_pNma.InitNma(goMine, MoveSpeed, 0.5f);
		_OnActivate();
	}

	protected override void _InitBTree()
	{
		// The follow step receives the table's sight range and the target callback; the attack
		// node follows it.
		_pBTree = new BTreeSystem(new IfSuccessNext("IfSuccessNext",
				new BTreeStateAction("BTreeStateAction FollowHero",
						new ParallelSuccessNext("ParallelSuccessNext FollowHero",
								new AiStateFindTargetOrFollowHero(goMine, _eActorType, _ePvpActorType, _pNma,
										_pTbl.iclass_sight, MoveSpeed, _CbGetTarget) ) ),
				_NewTargetAttack(MoveSpeed)), 0.02f);
	}

	protected override int _GetNormalAtkId()
	{
		return _pInfo != null ? _pInfo.iSkillAtkId : 0;
	}

	protected override int _GetAutoActiveSkillId()
	{
		return _pInfo != null ? _pInfo.iSkillAutoActive : 0;
	}

	protected override AtkCollider _BodyTriggerEnter(Collider c)
	{
		AtkCollider tr = base._BodyTriggerEnter(c);
		if (!tr) return null;
		// Only hits that the base method turns into an attack collider get the hit setup.
		_totalHitSetting(tr, MoveSpeed);
		return tr;
	}

	// The AI comes back on after the time.
	public void InvokeAiOnOff(float time)
	{
		_SwitchCoroutine(ONAICORUTN, null, false);
		_SwitchCoroutine(ONAICORUTN, time, true);
	}

	/// <summary>
	/// Where a revived mercenary stands: beside, before or behind the hero by its slot.
	/// </summary>
	public Vector3 RevivalPos(PathPosition pos)
	{
		Hero hero = TeamMgr.PTR.GetActiveHero();
		// Without an active hero, it revives where it stands.
		if (hero == null) return tfMine.position;

		Transform t = hero.tfMine;
		// Slot FIRST stands 2 units to the hero's left and any other slot 2 to the right.
		// POS_FRONT and POS_BACK shift that point 2 units along the hero's facing; other positions
		// keep it beside the hero.
		float side = _eMercIdx == MercenaryIndex.FIRST ? -2f : 2f;
		Vector3 v = t.position + t.right * side;
		switch (pos)
		{
			case PathPosition.POS_FRONT:	v += t.forward * 2f; break;
			case PathPosition.POS_BACK:		v -= t.forward * 2f; break;
		}
		return nowStagePosStep(v);
	}

	#region SendMessage
	public void SmAskMyIdx(ActionI1 p)
	{
		p.action((int)_eMercIdx);
	}

	public void SmAskHeroTF(ActionT1 p)
	{
		// A PvP-side mercenary always gets null, even when a hero is active.
		Hero hero = _ePvpActorType == PvpActorType.NONE ? TeamMgr.PTR.GetActiveHero() : null;
		p.action(hero != null ? hero.tfMine : null);
	}

	public void SmHeroRevive(PotionType type)
	{
		// Revives at full maximum HP and refreshes the HP display; the potion type is not used.
		if (pStats == null) return;
		_Revive();
		pStats.Hp(pStats.pMax.iHp);
		_UpdateHpUi();
	}
	#endregion
}
