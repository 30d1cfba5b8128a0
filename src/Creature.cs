using System.Collections.Generic;
using UnityEngine;
using BTree;
using BTree.Actions;

/// <summary>
/// A living actor in battle (hero, mercenary, monster): it takes hits from attack colliders and
/// "SmDmg" messages, works out the damage, shows it and reports it to the stage manager, and
/// builds the monster behaviour trees.
/// </summary>
public class Creature : ActorUi
{
	public EnemyTargeting targetingType;

	// HP percent at which the stage's HP respawn rule fires (0: none)
	protected int _iRespawnHp = 0;

	// the attack and critical damage the hit being taken recorded when it was made (AtkCollider.Atk)
	protected int _iHitAtk;
	protected float _fHitCrid;

	// the last one that hit it: a STARTATTACK monster then chases at any range
	protected Transform _tMyAttacker;

	public bool isActive		{ get { return goMine.activeInHierarchy; } }
	public bool isActiveSelf	{ get { return goMine.activeSelf; } }

	// the skill the AI chose to use next
	protected int aiUseSkillId
	{
		get { return nUseSkillId; }
		set { nUseSkillId = value; }
	}

	#region virtual
	// The agent is bound before Init: the first state (IDLE) already reads it.
	protected override void _Awake()
	{
		base._Awake();
		_pNma.InitNma(goMine, MoveSpeed, 0.5f);
	}

	protected virtual float _GetHpRatio()
	{
		if (pStats == null) return 0f;
		return pStats.HpRatio;
	}

	/// <summary>
	/// The attack the hit recorded against this creature's defence of its type.
	/// </summary>
	protected virtual int _CalculateDmg(bool isCri, AtkSkillType ast, Actor suspect)
	{
		int def = ast == AtkSkillType.MAGIC ? pStats.pMax.iMdef : pStats.pMax.iPdef;
		if (isCri)
			return Formula.CriticalDamage(_iHitAtk, def, pStats.pMax.iHp, _fHitCrid);
		return Formula.Damage(_iHitAtk, def, pStats.pMax.iHp);
	}

	// A hero's (or transformer's) skill adds the skill's attack at its level: the player's own
	// skill levels, or the PvP rival's for the rival's hero.
	int _SkillDmg(Actor attacker, SkillInfo info, int dmg)
	{
		if (info == null || !attacker.IsUser())
			return dmg;
		SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
		if (attacker._ePvpActorType >= PvpActorType.OTHER_HERO)
			return HeroSkillManager.GetPvpOrtheHeroSkillDamage(dmg, tbl);
		return HeroSkillManager.GetSkillDamage(dmg, tbl);
	}

	protected virtual int _GetNormalAtkId()
	{
		return 0;
	}

	// The stage manager hears of the death; a farm's rival mercenary leaves its step's list; in PvP the
	// manager checks the win or loss when the death clip ends.
	protected override void _Death()
	{
		base._Death();
		if (PlayMode.bIsStage && _ePvpActorType == PvpActorType.OTHER_MERCENARY1)
			StageMgr.PTR.RemoveMercenary((Mercenary)this);
		GameObject mgr = PlayMode.gMgr;
		if (mgr == null) return;
		mgr.SendMessage("SmIamDie", this, SendMessageOptions.DontRequireReceiver);
		if (PlayMode.bIsPvp)
			Invoke("_DeathAniEnd", _GetClipLength(StateType.DEATH));
	}

	void _DeathAniEnd()
	{
		PlayMode.gMgr.SendMessage("SmDeathAniEnd");
	}

	// The AI's attack (a hero's or mercenary's tree; Enemy has its own): the normal attack.
	public void sendmgrAttackAction(ActionB1ParamI1 result)
	{
		result.action(_eState != StateType.DAMAGE && SmInvokeSkillAction(_GetNormalAtkId()));
	}

	// The AI's approach: run to the target until it is in the normal attack's reach from the body's edge.
	public void sendmgrAttackMoveRule(ActionB1 result)
	{
		SkillTbl tbl = SkillTblMgr.PTR.Find(_GetNormalAtkId());
		float reach = (tbl != null ? tbl.fAttackValidRange : 0f) + (_BodyCollider ? _BodyCollider.bounds.size.z / 2 : 0f);
		result.action(GoToTargetMoveResult(reach, MoveSpeed));
	}

	public void sendmgrMoveSpeedUpdate(ActionF1 result)
	{
		result.action(MoveSpeed);
	}

	// An appearance plays its clip once, then the creature stands idle: its AI waits for APPEAR to end.
	public override void SmHeroState(StateType type)
	{
		base.SmHeroState(type);
		if (type == StateType.APPEAR)
			Invoke("_EndAppear", _GetClipLength(StateType.APPEAR));
	}

	void _EndAppear()
	{
		if (_eState == StateType.APPEAR)
			SmHeroState(StateType.IDLE);
	}
	#endregion

	#region hit
	protected override AtkCollider _BodyTriggerEnter(Collider c)
	{
		AtkCollider ac = base._BodyTriggerEnter(c);
		if (!ac || ac.owner == null || ac.owner == this)
			return null;
		if (_eState == StateType.DEATH)
			return null;
		if (!firstTrigerrEnter(ac.owner, ac.skillInfo))
			return null;
		if (!ac.Pass())
			return null;

		_Hit(ac.owner, ac.skillInfo, ac.eAtkSkillType, ac.iAtk, ac.fCrir, ac.fCrid, ac.Fx, ac.Ac, ac.fVolume, ac.bOnlyHit, ac.bOneKill);
		return ac;
	}

	/// <summary>
	/// What a hit does besides the damage: camera shake, buffs and debuffs, slow, dot, stun, roll,
	/// knockback, freeze and hold of the skill.
	/// </summary>
	protected void _totalHitSetting(AtkCollider tr, float speed)
	{
		if (tr == null || tr.bOnlyHit || _eState == StateType.DEATH)
			return;
		_HitReaction(tr.owner, tr.skillInfo);
	}

	void _HitReaction(Actor owner, SkillInfo info)
	{
		if (owner == null || info == null)
			return;

		HitCameraShake(owner, info);
		HitBuffDebuff(owner, info);
		HitMoveSpeedSetting(info);
		DotDmg(info);
		_Stun(owner, info);
		_Roll(owner, info, owner.transform);
		_Nkockback(owner.transform.position, info);
		TargetAniStop(info);
		TargetMoveStop(info);
	}

	/// <summary>
	/// Damage from an attack: a dodge takes none, a critical one is rolled from the ratio the
	/// attack recorded; the shield takes it first. Returns the damage dealt.
	/// </summary>
	protected int _Hit(Actor attacker, SkillInfo info, AtkSkillType ast, int atk, float crir, float crid, GameObject fx, AudioClip ac, float volume, bool onlyHit, bool oneKill)
	{
		if (pStats == null || attacker == null || attacker.pStats == null)
			return 0;
		if (_eState == StateType.DEATH)
			return 0;

		bool cri = false;
		int dmg;
		if (oneKill)
		{
			dmg = pStats.iHp;
		}
		else
		{
			if (pStats.pMax.fDodge > 0f && Utils.Random100F(1) < pStats.pMax.fDodge)
				return 0;
			cri = Utils.Random100F(1) < crir;
			_iHitAtk = atk;
			_fHitCrid = crid;
			dmg = _SkillDmg(attacker, info, _CalculateDmg(cri, ast, attacker));
		}

		if (IsMyWorldBoss())
		{
			BossHpGage gage;
			gage.iDmg = dmg;
			gage.IMaxHp = pStats.pMax.iHp;
			BossStageMgr.PTR._BossUiConnector.SendMessage("SmSetDamageWorldBossGuage", gage);
		}

		bool alive = true;
		if (OnShieldSkill && !oneKill)
			UpdateGuardHpUI(dmg);
		else
			alive = pStats.Hp(-dmg);

		if (PlayMode.mUi != null)
			PlayMode.mUi.SmPrintDmg(this, dmg, cri, attacker);

		if (fx)
		{
			GameObject g = EffectPool.Inst.Get(fx);
			if (g) g.transform.position = _tfCenterPosition ? _tfCenterPosition.position : tfMine.position;
		}
		if (ac)
			SoundMgr.PTR.Play(goMine, SoundType.EFFECT, ac, false, volume);

		_ReportDmg(attacker, dmg, cri);

		if (!alive)
		{
			_Death();
			if (_eActorType == ActorType.HERO)
				SendMessage("SendmsgHeroRevival", _GetClipLength(StateType.DEATH));
			return dmg;
		}

		_UpdateHpUi();
		respawnTargetHpCheck();

		if (!onlyHit && info != null)
		{
			SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
			PlayDamageAni(cri, tbl != null ? tbl.iHitStiffen : 0);
		}

		_tMyAttacker = attacker.transform;
		ChangeTarget(attacker);
		aroundHelp(attacker);
		return dmg;
	}

	// The stage manager counts the damage and fills the transformation gauge with it.
	void _ReportDmg(Actor attacker, int dmg, bool cri)
	{
		GameObject mgr = PlayMode.gMgr;
		if (mgr == null) return;

		I3B1 data = new I3B1();
		data.i1 = (int)attacker._eActorType;
		data.i2 = (int)attacker._ePvpActorType;
		data.i3 = dmg;
		data.b = cri;
		mgr.SendMessage("SmAddDmg", data, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Once HP falls to the percent a stage HP respawn rule waits for, the manager is told once.
	/// </summary>
	public void respawnTargetHpCheck()
	{
		if (_iRespawnHp <= 0 || pStats == null)
			return;
		if (pStats.HpRatio * 100f > _iRespawnHp)
			return;

		int hp = _iRespawnHp;
		_iRespawnHp = 0;

		GameObject mgr = PlayMode.gMgr;
		if (mgr == null) return;
		switch (_eActorType)
		{
			case ActorType.MON:
				if (PlayMode.bIsStage) StageMgr.PTR.RespawnTypeHp(RespawnType.TARGETHP, hp);
				break;
			case ActorType.MERCENARY:
				mgr.SendMessage("SmRespawnTypeMercenaryHp", hp, SendMessageOptions.DontRequireReceiver);
				break;
			default:
				mgr.SendMessage("SmRespawnTypeHeroHp", hp, SendMessageOptions.DontRequireReceiver);
				break;
		}
	}
	#endregion

	#region SendMessage
	public void SmDmg(AtkHelper p)
	{
		if (p == null) return;
		if (_Hit(p.owner, p.skillInfo, p.eAtkSkillType, p.iAtk, p.fCrir, p.fCrid, p.Fx, p.Ac, p.fVolume, false, false) > 0)
			_HitReaction(p.owner, p.skillInfo);
	}

	public void sendMgrOneKill(AtkCollider ac)
	{
		if (ac == null) return;
		_Hit(ac.owner, ac.skillInfo, ac.eAtkSkillType, ac.iAtk, ac.fCrir, ac.fCrid, ac.Fx, ac.Ac, ac.fVolume, ac.bOnlyHit, ac.bOneKill);
	}

	public void sencdmgrMyAttackerSetting(ActionT1 result)
	{
		result.action(_tMyAttacker);
	}

	// A pattern object's death collider kills what runs into it.
	public void SendmgrDeathCollider()
	{
		if (pStats == null || _eState == StateType.DEATH)
			return;
		pStats.Hp(-pStats.iHp);
		_Death();
		if (_eActorType == ActorType.HERO)
			SendMessage("SendmsgHeroRevival", _GetClipLength(StateType.DEATH));
	}

	public void SmRespawnTypeHeroHp(int hp)
	{
		_iRespawnHp = hp;
		respawnTargetHpCheck();
	}

	public void SmRespawnTypeMercenaryHp(int hp)
	{
		_iRespawnHp = hp;
		respawnTargetHpCheck();
	}

	public void SendMsgUpdateHpUi()
	{
		_UpdateHpUi();
	}

	public void SmAIStart()
	{
		if (_eState == StateType.DEATH) return;
		sendMgrAiOnOff(true);
	}

	public void SmInsanityState(SpeInfo info)
	{
		if (info == null || _eState == StateType.DEATH) return;
		_selfState = info;
		if (info.tOwner != null) _tTarget = info.tOwner;
		_SwitchInvoke("_EndInsanityState", true, info.fKeepTime);
	}

	void _EndInsanityState()
	{
		_selfState = new SpeInfo();
	}

	public void ClearInsanityState(string ownerName)
	{
		if (_selfState.tOwner == null || _selfState.tOwner.name != ownerName)
			return;
		_SwitchInvoke("_EndInsanityState", false);
		_EndInsanityState();
	}

	public void SendMsgAniStopEscape()
	{
		AniStopEscape();
	}

	public void SmBecameVisible()
	{
	}
	#endregion

	#region skill choice
	public int GetRandomNormalId()
	{
		return _GetNormalAtkId();
	}

	protected int _GetRandomSkillId()
	{
		if (_mbSkillInfoTarget == null) return _GetNormalAtkId();
		return _mbSkillInfoTarget.RandomSkill();
	}

	/// <summary>
	/// The skill of an AI action: ATK the normal attack, ASKILL the auto active skill, the others
	/// the user active skill. cooltime gets that skill's cool time.
	/// </summary>
	public int GetSkillId(AttackAction action, ActionStep step, ref float cooltime, int userActive, int autoActive)
	{
		int id;
		switch (action)
		{
			case AttackAction.ACTION_ATK:		id = _GetNormalAtkId(); break;
			case AttackAction.ACTION_ASKILL:	id = autoActive; break;
			default:							id = userActive; break;
		}

		SkillTbl tbl = SkillTblMgr.PTR.Find(id);
		if (tbl == null) return 0;
		cooltime = tbl.fCooltime;
		return id;
	}
	#endregion

	#region monster trees
	protected BTreeState _MonStageAttack(Vector3 regenPos, float moveSpeed, int sightRange)
	{
		return new BTreeStateAction("BTreeStateAction MonStageAttack",
				new ParallelSuccessNext("ParallelSuccessNext MonStageAttack",
						new AITargetSearchOrIdle(goMine, _eActorType, _ePvpActorType, _pNma, regenPos, sightRange,
								moveSpeed, fWalkSpeed, _pAiTbl.srAttackTiming) ) );
	}

	protected BTreeState _RandomMonMove(int sightRange)
	{
		return new BTreeStateAction("BTreeStateAction RandomMonMove",
				new ParallelSuccessNext("ParallelSuccessNext RandomMonMove",
						new AIStageIdleMove(goMine, _eActorType, _ePvpActorType, _pNma, MoveSpeed, fWalkSpeed, sightRange) ) );
	}

	protected BTreeState _SummonsMonMove(int sightRange)
	{
		return new BTreeStateAction("BTreeStateAction SummonsMonMove",
				new IfSuccessNext("IfSuccessNext SummonsMonMove",
						new AISummonsIdleMove(goMine, _eActorType, _ePvpActorType, _pNma, MoveSpeed, fWalkSpeed, sightRange),
						new AISummonsSkill(goMine, _eActorType, _ePvpActorType, _pNma) ) );
	}
	#endregion
}
