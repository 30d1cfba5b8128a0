using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Actor : ActorBase
{
	public MercenaryIndex _eMercIdx = MercenaryIndex.NONE;

	/// <summary>
	/// Backing field for MoveSpeed, which sendNowMgrMoveSpeed hands to a callback.
	/// </summary>
	public float _fMoveSpeed = 5f;
	public float fWalkSpeed = 3f;

	protected const string _ON_ATKCOLLIDER_R = "_OnAtkColliderR";
	protected const string _OFF_ATKCOLLIDER_R = "_OffAtkColliderR";
	protected const string _ON_ATKCOLLIDER_L = "_OnAtkColliderL";
	protected const string _OFF_ATKCOLLIDER_L = "_OffAtkColliderL";

	/// <summary>
	/// Drives layer choice in PvE, IsUser, IsMyTeam and which damage states block a hit reaction.
	/// </summary>
	public ActorType _eActorType;
	/// <summary>
	/// Picks every layer in PvP; in PvE it only separates other-team mercenaries from this side's
	/// mercenaries.
	/// </summary>
	public PvpActorType _ePvpActorType;
	public MonType _eMonType;
	public Transform _tTarget;
	/// <summary>
	/// When null, PlayDamageAni does nothing; its srAttackTiming of "AFTERATTACK" adds an AI
	/// notification after hit reactions.
	/// </summary>
	public AiTypeTbl _pAiTbl;
	public GameObject gMoveUpEffect;
	public bool _bIsAtkPressed;

	// 본체충돌체
	protected Collider _BodyCollider;
	/// <summary>
	/// Put on goMine with gravity off and kinematic on, so Unity can raise trigger events for the
	/// body collider without physics moving the actor.
	/// </summary>
	protected Rigidbody _Rigidbody;
	protected BodyCollider _mbBodyCollider;

	// 우
	protected Collider _AtkColliderR;
	/// <summary>
	/// AtkCollider on the right weapon collider's object; _InitAtkCollider sets its layer and
	/// _SetAtk arms it.
	/// </summary>
	protected AtkCollider _pAtkColliderR;
	/// <summary>
	/// Set only when a weapon object is found that has no collider on it or under it.
	/// </summary>
	protected Renderer _WeaponRRenderer;

	// 좌
	protected Collider _AtkColliderL;
	protected AtkCollider _pAtkColliderL;
	protected Renderer _WeaponLRenderer;

	/// <summary>
	/// Kept so _SetAtk can put any AtkCollider it arms on this actor's attack layer.
	/// </summary>
	protected LayerType _eAtkLayer;

	/// <summary>
	/// Filled by _FindPos; Dictionary.Add throws on a repeated key, so _FindPos must run only once
	/// per actor.
	/// </summary>
	protected Dictionary<string, Transform> _dicPos = new Dictionary<string, Transform>();

	/// <summary>
	/// Sets the attack layer on both weapon colliders and binds them to this actor. It also clears
	/// the hit record, so the first hit after activation always counts.
	/// </summary>
	protected void _InitAtkCollider(LayerType layer)
	{
		_eAtkLayer = layer;

		if (_pAtkColliderR)
		{
			_pAtkColliderR.gameObject.layer = (int)layer;
			_pAtkColliderR.Init(this, null);
		}

		if (_pAtkColliderL)
		{
			_pAtkColliderL.gameObject.layer = (int)layer;
			_pAtkColliderL.Init(this, null);
		}

		// 클리어.
		aniName = string.Empty;
		attackCheck = -1;
		actorName = string.Empty;
	}

	/// <summary>
	/// Each call adds another BodyCollider component, so it should run only once per model, as Init
	/// does.
	/// </summary>
	protected virtual void _FindBodyCollider()
	{
		// Without a BODYCOLLIDER child, _mbBodyCollider stays null, and the layer setup is skipped.
		Transform trfmBodyCollider = _tModel.Find("BODYCOLLIDER");
		if (!trfmBodyCollider)
			return;

		_BodyCollider = trfmBodyCollider.GetComponent<Collider>();
		_BodyCollider.isTrigger = true;

		_mbBodyCollider = trfmBodyCollider.gameObject.AddComponent<BodyCollider>();

		_Rigidbody = goMine.GetComponent<Rigidbody>();
		if (_Rigidbody == null) _Rigidbody = goMine.AddComponent<Rigidbody>();

		_Rigidbody.useGravity = false;
		_Rigidbody.isKinematic = true;

		// All body trigger events for this actor go to _CbBodyTrigger.
		_mbBodyCollider.Init(this, _CbBodyTrigger);
	}

	/// <summary>
	/// Lookup order: an object tagged WEAPONR_COLL, else the first child whose name contains
	/// "WEAPONR". Its collider is taken from the object or its children. A child named with
	/// "WEAPONR_COLL" then replaces that collider. Last, an AtkCollider is found or added.
	/// </summary>
	protected void _FindAtkColliderR()
	{
		GameObject gAtkCollider = ObjectUtils.FindChildByTag(_tModel, "WEAPONR_COLL");
		if(gAtkCollider == null) // 버그 사유로 COMP가 없을시 진행안함.
		{
			// Matches by substring, so a child named, say, WEAPONR_MESH is accepted here.
			Transform result = Utils.FindChildContainName(_tModel, "WEAPONR");
			if (result != null)
			{
				gAtkCollider = result.gameObject;
			}
		}

		if (!gAtkCollider)
			return;

		_AtkColliderR = gAtkCollider.GetComponent<Collider>();
		if (!_AtkColliderR)
			_AtkColliderR = gAtkCollider.GetComponentInChildren<Collider>();

		// pathfind 사용으로 의한 수정 .
		if( !_AtkColliderR ) 
		{
			// Weapon without a collider: only the renderer is kept, and _pAtkColliderR is left as
			// it was.
			_WeaponRRenderer = gAtkCollider.GetComponentInChildren<Renderer>();
			return;
		}

		_AtkColliderR.isTrigger = true;
		// Weapon colliders start off; _OnAtkColliderR turns them on for an attack.
		_AtkColliderR.enabled = false;

		// 추가.
		Transform result1 = Utils.FindChildContainName(_tModel, "WEAPONR_COLL");
		// The collider found so far is turned off and replaced. Unlike the left side, the right
		// collider that results is not a trigger.
		if (result1 != null)
		{
			_AtkColliderR.isTrigger = false;
			_AtkColliderR.enabled = false;
			_AtkColliderR = result1.GetComponent<Collider>();

			if (_AtkColliderR != null)
			{
				_AtkColliderR.isTrigger = false;
				_AtkColliderR.enabled = false;
			}
		}

		if (!_AtkColliderR)
			return;

		// Reuses an existing AtkCollider, so repeated searches through SmAttachWeapon do not stack
		// components.
		_pAtkColliderR = _AtkColliderR.GetComponent<AtkCollider>();
		if (!_pAtkColliderR)
			_pAtkColliderR = _AtkColliderR.gameObject.AddComponent<AtkCollider>();
	}

	/// <summary>
	/// Same search as the right side, without the WEAPONR_COLL replacement step, so the left
	/// collider stays a trigger.
	/// </summary>
	protected void _FindAtkColliderL()
	{
		GameObject gAtkCollider = ObjectUtils.FindChildByTag(_tModel, "WEAPONL_COLL");
		if (gAtkCollider == null) // 버그 사유로 COMP가 없을시 진행안함.
		{
			Transform result = Utils.FindChildContainName(_tModel, "WEAPONL");
			if (result != null)
			{
				gAtkCollider = result.gameObject;
			}
		}

		if (gAtkCollider == null)
			return;

		_AtkColliderL = gAtkCollider.GetComponent<Collider>();
		if (!_AtkColliderL)
			_AtkColliderL = gAtkCollider.GetComponentInChildren<Collider>();

		// pathfind 사용으로 의한 수정.
		if( !_AtkColliderL )
		{
			_WeaponLRenderer = gAtkCollider.GetComponentInChildren<Renderer>();
			return;
		}
	
		_AtkColliderL.isTrigger = true;
		_AtkColliderL.enabled = false;

		_pAtkColliderL = _AtkColliderL.GetComponent<AtkCollider>();
		if (!_pAtkColliderL)
			_pAtkColliderL = _AtkColliderL.gameObject.AddComponent<AtkCollider>();
	}

	/// <summary>
	/// Runs from Init and again from SmAttachWeapon when a weapon is attached.
	/// </summary>
	protected virtual void _FindAtkColliders()
	{
		_FindAtkColliderR();
		_FindAtkColliderL();
	}

	/// <summary>
	/// Only ENTER is handled; any other trigger type is ignored.
	/// </summary>
	void _CbBodyTrigger(Collider c, CTriggerType type)
	{
		switch (type)
		{
			case CTriggerType.ENTER:
				{
					ObstacleHitSetting obj = c.GetComponent<ObstacleHitSetting>();
					// 몬스터는 아군 장애물 통과가능.
					if (obj && obj.goMine.layer == 29 
						&& obj.eTarget == eObatacleTarget.OBATACLE_FRIENDLY
						&& _eActorType == ActorType.MON)
					{ 
						return;
					}
					else 
						_BodyTriggerEnter(c);

				}
				break;
		}
	}

	/// <summary>
	/// Returns the AtkCollider of the entering collider, or null if it has none; it is virtual, so
	/// derived actors can react to the hit.
	/// </summary>
	protected virtual AtkCollider _BodyTriggerEnter(Collider c)
	{
		AtkCollider other = c.GetComponent<AtkCollider>();

		return other;
	}

	/// <summary>
	/// A dead actor stops receiving body triggers and stops dealing weapon hits. Random monsters
	/// keep their damage shaders as they are.
	/// </summary>
	protected override void _Death()
	{
		base._Death();

		if (_BodyCollider)
			_BodyCollider.enabled = false;

		if (_eMonType != MonType.RANDOM_MON)
		{
			_SwitchDmgShader(false);
			_SwitchCriDmgShader(false);
		}
	
		_OffAtkColliderR();
		_OffAtkColliderL();

		// In the world boss the stage manager counts the team down to its fail panel.
		if (PlayMode.bIsWorldboss && (_eActorType == ActorType.HERO || _eActorType == ActorType.MERCENARY))
			BossStageMgr.PTR.CheckTeamDeath(goMine, _GetClipLength(StateType.DEATH));
	}

	/// <summary>
	/// Only the body collider comes back; weapon colliders stay off until the next _OnAtkCollider
	/// call.
	/// </summary>
	protected override void _Revive()
	{
		base._Revive();

		if (_BodyCollider)
			_BodyCollider.enabled = true;
	}

	/// <summary>
	/// Does nothing when no body collider was found.
	/// </summary>
	public void BodyCollOnOff(bool result)
	{
		if (_BodyCollider)
			_BodyCollider.enabled = result;
	}

	public void SmAttachWeapon()
	{
		_FindAtkColliders();
	}

	/// <summary>
	/// Searches again if no right collider was found yet, for example when the weapon was attached
	/// after Init.
	/// </summary>
	protected void _OnAtkColliderR()
	{
		if( !_AtkColliderR ) 
			_FindAtkColliderR();

		if (_AtkColliderR)
			_AtkColliderR.enabled = true;
	}

	/// <summary>
	/// Turns the right collider off and clears the hit record, so the next contact counts as a new
	/// hit.
	/// </summary>
	protected void _OffAtkColliderR()
	{
		if( _AtkColliderR ) 
			_FindAtkColliderR();

		if (_AtkColliderR)
			_AtkColliderR.enabled = false;

		// 클리어.
		aniName = string.Empty;
		attackCheck = -1;
		actorName = string.Empty;
	}

	/// <summary>
	/// Same lazy search as the right side, for the left weapon.
	/// </summary>
	protected void _OnAtkColliderL()
	{
		if (!_AtkColliderL)
			_FindAtkColliderL();

		if (_AtkColliderL)
			_AtkColliderL.enabled = true;
	}

	/// <summary>
	/// Left-hand counterpart of _OffAtkColliderR, including clearing the hit record.
	/// </summary>
	protected void _OffAtkColliderL()
	{
		if (!_AtkColliderL)
			_FindAtkColliderL();

		if (_AtkColliderL)
			_AtkColliderL.enabled = false;

		// 클리어.
		aniName = string.Empty;
		attackCheck = -1;
		actorName = string.Empty;
	}

	/// <summary>
	/// Does nothing without stats or a collider. The collider is moved to this actor's attack layer
	/// before Atk, and the eighth Atk argument is always false here.
	/// </summary>
	public void _SetAtk(AtkCollider ac, SkillInfo info, AtkSkillType e, GameObject hitfx, AudioClip hitac, float volume, bool onlyHit = false, bool bCharging = false)
	{
		if (pStats == null || null == ac)
			return;

		ac.gameObject.layer = (int)_eAtkLayer;
		ac.Atk(this, e, info, hitfx, hitac, volume, onlyHit, false, bCharging);
	}

	// 스킬하나당 여러번의 데미지가 들어오는 현상가능.
	// 레이어 작동이 데미지가 날라가는 객체의 isTrigger, isKinematic (boolean 타입)
	// 2017.04.05 => 1프레임에 2번이상 데이터가날라오는현상 수정.
	private string aniName = string.Empty;
	/// <summary>
	/// Hit record kept on the attacker: aniName is the clip last counted, attackCheck is the
	/// hit-window index (-1 none, 0 after a new record) and actorName is the name of the target
	/// transform.
	/// </summary>
	private int attackCheck = -1;
	private string actorName = string.Empty;

	/// <summary>
	/// Called on the target with the attacker. If the attacker's record names another transform, it
	/// is reset. Transforms with the same name share one record. For a repeat of the recorded clip,
	/// the first hit window whose test passes is compared with attackCheck, and a match returns
	/// false.
	/// </summary>
	public bool firstTrigerrEnter(Actor actor, SkillInfo info)
	{
		if (info == null)
			return false;

		// 추가.
		if (actor.actorName != transform.name)
		{
			actor.aniName = string.Empty;
			actor.attackCheck = -1;
			actor.actorName = string.Empty;
		}

		if (info.AnimClip.name == actor.aniName)
		{
			Animation ani = actor.GetAni();

			if (info.bRightAttack) 
			{
				int iCount = info.lsRightHitFrame.Count;
				for (int i = 0; i < iCount; ++i) {
					I2 f = info.lsRightHitFrame[i];
					// Current frame is clip time times frame rate, truncated: 0.5 s at 30 fps
					// gives frame 15. With i1=10 and i2=20, frame 15 passes because 15 > 10.
					int frame = (int)(ani[info.AnimClip.name].time * info.AnimClip.frameRate);
					if (frame > f.i1 || frame < f.i2) {
						if (actor.attackCheck == i)
							return false;
						actor.attackCheck = i;
						break;
					}
				}
			} 
			else if (info.bLeftAttack) 
			{
				int iCount = info.lsLeftHitFrame.Count;
				for (int i = 0; i < iCount; ++i) {
					I2 f = info.lsLeftHitFrame[i];
					int frame = (int)(ani[info.AnimClip.name].time * info.AnimClip.frameRate);
					if (frame > f.i1 || frame < f.i2) {
						if (actor.attackCheck == i)
							return false;
						actor.attackCheck = i;
						break;
					}
				}
			}
		}

		// Every call that did not return false records this hit. A second contact from the same
		// clip on the same target then matches window 0 against attackCheck 0 and is dropped.
		actor.aniName = info.AnimClip.name;
		actor.attackCheck = 0;
		actor.actorName = transform.name;

		return true;
	}

	/// <summary>
	/// 이동속도값
	/// </summary>
	/// <returns></returns>
	public float MoveSpeed
	{
		get
		{
			return _fMoveSpeed;
		}
		set
		{
			_fMoveSpeed = value;
		}
	}

	/// <summary>
	/// 방향결정  ( Ai결과토대로 변경 됨 )
	/// </summary>
	private bool _bMoveDirectionResult = false; // Ai Result 토대로 변경 
	public bool MoveDirectionResult
	{
		set
		{
			_bMoveDirectionResult = value;
		}
		get
		{
			return _bMoveDirectionResult;
		}
	}

	public virtual void SetActorType(ActorType e)
	{
		_eActorType = e;
	}

	/// <summary>
	/// Each frame this only runs the obstacle check ahead of the actor.
	/// </summary>
	protected override void _Update()
	{
		UpdateTargetCrash();
	}

	/// <summary>
	/// Game modes not listed leave the layers as they are.
	/// </summary>
	protected virtual void _OnActivate()
	{
		switch(PlayMode.eGameMode)
		{
			case GameMode.PVP:	_SetLayerForPvp();	break;
			case GameMode.STAGE:	
			case GameMode.WORLDBOSS:
			case GameMode.INFINITY_D:
				_SetLayerForPve();	break;
		}
	}

	/// <summary>
	/// Heroes and transformers get 17/H_ATKCOLLIDER, and this side's mercenaries get
	/// 19/M_ATKCOLLIDER. Other-team mercenaries get the monsters' pair, 18/ATKCOLLIDER.
	/// </summary>
	private void _SetLayerForPve()
	{
		if (_mbBodyCollider == null) return;

		switch (_eActorType)
		{
			case ActorType.TRANSFORMER:
			case ActorType.HERO:
				_mbBodyCollider.goMine.layer = 17;
				_InitAtkCollider(LayerType.H_ATKCOLLIDER);
				break;


			case ActorType.MERCENARY:
				if (_ePvpActorType == PvpActorType.OTHER_MERCENARY1 || _ePvpActorType == PvpActorType.OTHER_MERCENARY2)
				{
					_mbBodyCollider.goMine.layer = 18;
					_InitAtkCollider(LayerType.ATKCOLLIDER);
				}
				else
				{
					_mbBodyCollider.goMine.layer = 19;
					_InitAtkCollider(LayerType.M_ATKCOLLIDER);
				}
				break;

			case ActorType.MON:
				_mbBodyCollider.goMine.layer = 18;
				_InitAtkCollider(LayerType.ATKCOLLIDER);
				break;
		}
	}

	/// <summary>
	/// This side gets 17 or 19 and the other side gets 20 or 21, each with its matching attack
	/// layer; PvP types not listed keep their layers.
	/// </summary>
	private void _SetLayerForPvp()
	{
		if (_mbBodyCollider == null) return;
		if (_mbBodyCollider.goMine == null) return;

		switch (_ePvpActorType)
		{
			case PvpActorType.MY_HERO:
			case PvpActorType.MY_TRANSFORMER:
				_mbBodyCollider.goMine.layer = 17;
				_InitAtkCollider(LayerType.H_ATKCOLLIDER);
				break;

			case PvpActorType.MY_MERCENARY1:
			case PvpActorType.MY_MERCENARY2:
				_mbBodyCollider.goMine.layer = 19;
				_InitAtkCollider(LayerType.M_ATKCOLLIDER);
				break;

			case PvpActorType.OTHER_HERO:
			case PvpActorType.OTHER_TRANSFORMER:
				_mbBodyCollider.goMine.layer = 20;
				_InitAtkCollider(LayerType.H_OTHER_ATKCOLLIDER);
				break;

			case PvpActorType.OTHER_MERCENARY1:
			case PvpActorType.OTHER_MERCENARY2:
				_mbBodyCollider.goMine.layer = 21;
				_InitAtkCollider(LayerType.M_OTHER_ATKCOLLIDER);
				break;
		}
	}

	// 2017.04.26 충돌포지션
	protected virtual void _FindPos()
	{
		// DamagePos
		Transform PosRoot = tfMine.Find("Pos");
		// Without a Pos child under tfMine nothing is registered, and _GetPos returns null for
		// every name.
		if (!PosRoot)
			return;

		// Keys are the child names, so the lookup names are "Damage" and "Hp".
		Transform find = PosRoot.Find("Damage");
		if (find)
			_dicPos.Add(find.name, find);

		// HpPos
		find = PosRoot.Find("Hp");
		if (find)
			_dicPos.Add(find.name, find);
	}

	/// <summary>
	/// Returns null for any name _FindPos did not register.
	/// </summary>
	protected Transform _GetPos(string name)
	{
		Transform target = null;
		_dicPos.TryGetValue(name, out target);
		return target;
	}

	/// <summary>
	/// 데이지 액션을 플레이 할수있는지?
	/// </summary>
	/// <param name="bCri"></param>
	/// <param name="iHitStiffen"></param>
	public void PlayDamageAni(bool bCri, int iHitStiffen)
	{
		// A critical hit always qualifies. Otherwise a roll of 7 or more qualifies, monsters
		// always qualify, and heroes also qualify when IDLE. A boss in world boss mode never
		// reacts to a non-critical hit.
		if (_pAiTbl == null) return;

		bool aniPlayConditionCheck = false;

		if (bCri) aniPlayConditionCheck = true;
		else
		{
			int iRandom = Utils.Random(10);

			if (iRandom >= 7)
			{
				aniPlayConditionCheck = true;
			}

			if (_eActorType == ActorType.MON)
			{
				aniPlayConditionCheck = true;
			}
			else if (_eActorType == ActorType.HERO)
			{
				if (_eState == StateType.IDLE) aniPlayConditionCheck = true;
			}

			// 월드보스 모드일경우 몬스터 데미지 모션 파괴.
			if (IsMyWorldBoss()) aniPlayConditionCheck = false;
		}

		// If checkDamageAni starts the DAMAGE state, a user-controlled actor outside PvP has its
		// movement control locked, and returnIdle unlocks it. If the reaction is declined,
		// AFTERATTACK AI is told at once.
		if (!aniPlayConditionCheck) return;
		
		// 애니 진행 or 취소
		if (checkDamageAni(iHitStiffen))
		{
			// pvp 에서 몬스터 모션 튕기는버그를 막기위한 조건. 
			if (PlayMode.bIsPvp) return;

			// 2019.01.29 데이타 모션은 플레이어에게만 오직 적용되는 사항으로 변경
			if (!IsUser()) return;

			// SendMessage reaches every component on this GameObject with that method name.
			SendMessage("SmMoveControlResult", true);
		}
		else
		{
			// 추가 .
			if (_pAiTbl.srAttackTiming == "AFTERATTACK")
			{
				SendMessage("sendmgrAiAfterAttack", true);
			}
		}
	}

	/// <summary>
	/// True means the current state blocks a hit reaction. DOWN and STANDUP always block. Bosses
	/// react only in IDLE, RUN or WALK. Other monsters also react in ATTACK, ATTACK_RUN and DAMAGE,
	/// so a normal monster's attack is interrupted while a boss's is not.
	/// </summary>
	private bool DamageAniCondition()
	{
		if (_eState == StateType.DOWN) { return true; }
		else if (_eState == StateType.STANDUP) { return true; }
		else
		{
			switch (_eActorType)
			{
				// 추가 2019.01.08 범위함법 수정(데미지 state -> true)
				case ActorType.MON:
					if (_eMonType == MonType.BOSS)
					{
						if (_eState != StateType.IDLE && _eState != StateType.RUN && _eState != StateType.WALK)
						{
							return true;
						}
					}
					else
					{
						if (_eState != StateType.IDLE && _eState != StateType.RUN && _eState != StateType.WALK && _eState != StateType.ATTACK && _eState != StateType.ATTACK_RUN && _eState != StateType.DAMAGE)
						{
							return true;
						}
					}
					break;

				default:
					if (_eState != StateType.IDLE && _eState != StateType.RUN && _eState != StateType.WALK)
					{
						return true;
					}
					break;
			}
		}

		return false;
	}

	/// <summary>
	/// Returns true only when the DAMAGE state was started. Transformers never react, a zero-length
	/// clip means no reaction, and heroes react only from IDLE. The clip length for hitStiffen
	/// becomes the returnIdle delay.
	/// </summary>
	public bool checkDamageAni(int hitStiffen)
	{
		// 데미지 조건 반환 .
		if (DamageAniCondition()) return false;

		// 변신체는 데미지 상관이 없기에 반환처리.
		if (_eActorType == ActorType.TRANSFORMER) return false;

		float time = _GetClipLength(StateType.DAMAGE, hitStiffen);
		if (time == 0.0f) return false;

		// 2017.05.10 조건식 추가.
		if(_eActorType == ActorType.HERO)
		{
			if(_eState != StateType.IDLE)
			{
				return false;
			}
		}

		_pNma.PathStop();

		SmHeroState(StateType.DAMAGE);
		_SwitchCoroutine("returnIdle", false);

		_SwitchCoroutine("returnIdle", time, true);

		// 2017.05.10 1초에 60번 밀려나는 현상 버그을 위한 코드 추가.
		if(_eActorType == ActorType.HERO)
		{
			_pNma.PathStop();
		}

		return true;
	}

	/// <summary>
	/// Does not touch DOWN or STANDUP. A user-controlled actor outside PvP gets movement control
	/// back before the ATTACK check, so an attacking actor is unlocked without being forced to
	/// idle.
	/// </summary>
	protected IEnumerator returnIdle(float time)
	{
		yield return new WaitForSeconds(time);

		if (_eState == StateType.DOWN) yield break;
		if (_eState == StateType.STANDUP) yield break;
		// 상태값 체크.

		if (!PlayMode.bIsPvp)
		{
			if (IsUser())
			{
				// 상태값 원복.
				SendMessage("SmMoveControlResult", false);
			}
		}

		//2017.09.14 전투력 향상관련 수정. 
		if(_eState == StateType.ATTACK) yield break;

		SmHeroState(StateType.IDLE);
	
		//2019.01.09추가(멈추는상태문제해결)
		_pNma.Resume();

		// 추가 .
		if (_pAiTbl.srAttackTiming == "AFTERATTACK")
		{
			SendMessage("sendmgrAiAfterAttack", true);
		}
	}

	/// <summary>
	/// The active mode's stage manager adjusts the position through ref; in any other mode it comes
	/// back unchanged.
	/// </summary>
	public Vector3 nowStagePosStep(Vector3 destPosition)
	{
		switch (PlayMode.eGameMode)
		{
			// 스테이지 내의 몬스터인지? 충돌검사.
			case GameMode.STAGE: StageMgr.PTR.SnapPosStep(ref destPosition); break;

			// 월드보스 내의 몬스터인지? 충돌검사. 
			case GameMode.WORLDBOSS: BossStageMgr.PTR.SnapPosStep(ref destPosition); break;

			// PVP모드에서의 몬스터인지? 충돌여부 . 
			case GameMode.PVP: PvpMgr.PTR.SnapPosStep(ref destPosition); break;

			case GameMode.INFINITY_D: InfinityStageMgr.PTR.SnapPosStep(ref destPosition); break;
		}
		return destPosition;
	}

	public void sendNowMgrMoveSpeed(ActionF1 result)
	{
		result.action(MoveSpeed);
	}

	/// <summary>
	/// True only for BOSS monsters in world boss mode; this suppresses their normal hit reactions
	/// and picks their damage-point child.
	/// </summary>
	public bool IsMyWorldBoss()
	{
		if (!PlayMode.bIsWorldboss) return false;
		if (_eMonType != MonType.BOSS) return false;

		return true;
	}

	/// <summary>
	///  자동모드진행 
	/// </summary>
	/// <returns></returns>
	public bool IsAutoAiCheck()
	{
		// AI always runs in PvP and for non-user actors; user actors run on AI only with auto
		// battle on.
		if (PlayMode.bIsPvp) return true;
		if (!IsUser()) return true;
		if (!TeamMgr.PTR.bIsAutoBattle) return false;

		return true;
	}

	/// <summary>
	/// False in the three states where the actor has no control.
	/// </summary>
	public bool IsSkillUseSateChcek()
	{
		if (_eState == StateType.DEATH) return false;
		if (_eState == StateType.DOWN) return false;
		if (_eState == StateType.STANDUP) return false;
		return true;
	}

	/// <summary>
	/// Everything except MERCENARY, MON and NONE counts as user-controlled, so HERO and TRANSFORMER
	/// do.
	/// </summary>
	public bool IsUser()
	{
		if (_eActorType == ActorType.MERCENARY) return false;
		if (_eActorType == ActorType.MON) return false;
		if (_eActorType == ActorType.NONE) return false;
		return true;
	}

	/// <summary>
	/// Outside STAGE and PVP, and in non-FARM stages, everyone is on the player's team. FARM stages
	/// and PvP decide by PvP side, and types the switch does not list end at the last checks.
	/// </summary>
	public bool IsMyTeam()
	{
		if (PlayMode.eGameMode == GameMode.STAGE)
		{
			if (StageMgr.PTR.m_eStageType != StageMgr.eType.FARM) { return true; }
		}
		else if (PlayMode.eGameMode == GameMode.PVP)
		{
		}
		else { return true; }

		switch (_eActorType)
		{
			case ActorType.HERO:
				{
					switch (_ePvpActorType)
					{
						case PvpActorType.MY_HERO:
							{ return true; }
						default:
							return false;
					}
				}

			case ActorType.MERCENARY:
				{
					switch(_ePvpActorType)
					{
						case PvpActorType.MY_MERCENARY1:
						case PvpActorType.MY_MERCENARY2:
							{
								return true;
							}
						default:
							return false;
					}
				}

			case ActorType.MON:
				{
					return false;
				}

			case ActorType.TRANSFORMER:
				{
					switch(_ePvpActorType)
					{
						case PvpActorType.MY_TRANSFORMER:
							return true;
						default:
							return false;
					}
				}
		}

		if (_eActorType == ActorType.MON) return false;
		if (_eActorType == ActorType.NONE) return false;

		return true;
	}

	/// <summary>
	/// The damage point is looked up once and cached; when the child is missing the lookup is
	/// retried on each read and Vector3.zero is returned.
	/// </summary>
	Transform _tfDmgPos = null;
    public Vector3 dmgPos
    {
        get
        {
            if (_tfDmgPos == null)
            {
                if (IsMyWorldBoss())
                {
                    _tfDmgPos = ObjectUtils.GetChild(tfMine, "ExtraPosition/Position_Damage");
                }
                else
                {
                    _tfDmgPos = ObjectUtils.GetChild(tfMine, "GeneralPosition/Point_Top");
                }
            }

            if (_tfDmgPos == null)
            {
                return Vector3.zero;
            }

            return _tfDmgPos.position;
        }
    }

	public bool _bIsMoveLock = false;
	public void SetMoveLock(bool IsLocked)
	{
		_bIsMoveLock = IsLocked;
	}

	/// <summary>
	/// Casts 5 units ahead from 1 unit above the feet and acts only while attacking with obstacle
	/// avoidance on. Against a living Enemy with radii 0.5 and 0.7, position updates stop within
	/// 2.2. In STAGE and INFINITY_D they stop when the squared distance has not grown by 0.01 since
	/// the last frame.
	/// </summary>
	private  void UpdateTargetCrash()
	{
		RaycastHit hitInfo;
		Vector3 Pos = transform.position;
		Pos.y = transform.position.y + 1f;

		_pNma.updatePos(true);

		float dist = 0;
		if (Physics.Raycast(Pos, transform.forward, out hitInfo, 5f))
		{
			if (_eState != StateType.ATTACK) return;

			if (_pNma._Nma.obstacleAvoidanceType == ObstacleAvoidanceType.NoObstacleAvoidance) { return; }

			Enemy other = MonMgr.PTR.GetEnemy(hitInfo.transform);
			if (other)
			{
				if (other._eState == StateType.DEATH) { return; }

				dist = Vector3.Distance(transform.position, hitInfo.transform.position);
				float sqdist = (transform.position - hitInfo.transform.position).sqrMagnitude;

				oldMoveDist = _pNma._fRadius + other._pNma._fRadius + 1f;

				if (dist <= oldMoveDist)
				{
					_pNma.updatePos(false);
				}
			}
			else
			{
				switch (PlayMode.eGameMode)
				{
					case GameMode.PVP:

						if (hitInfo.transform.name != transform.name)
						{
							float fRadius = PvpMgr.PTR.getOtherTeamRadius(hitInfo.transform);

							if (fRadius != 0f)
							{
								dist = Vector3.Distance(transform.position, hitInfo.transform.position);

								oldMoveDist = _pNma._fRadius + fRadius + 1f;

								if (dist <= oldMoveDist)
								{
									_pNma.updatePos(false);
								}
							}
						}

						break;

					case GameMode.INFINITY_D:
					case GameMode.STAGE:

						dist = (transform.position - hitInfo.transform.position).sqrMagnitude;

						if (dist - oldMoveDist < 0.01f)
						{
							_pNma.updatePos(false);
						}

						oldMoveDist = dist;

						break;
				}
			}
		}
	}

	/// <summary>
	/// 실행함수들 
	/// </summary>
	#region 2017.03.08.ActionManager 통한 함수처리

	/// <summary>
	/// 현재 상태여부체크
	/// </summary>
	/// <param name="result"></param>
	public virtual void sendmgrNowStateCheck(ActionState1B1 result)
	{
		// The callback gets false first and, on a match, true again, so a receiver that keeps the
		// last value ends up with the answer.
		result.action(false);

		if (result.state == _eState)
		{
			result.action(true);
		}
	}

	/// <summary>
	/// 이동이 불가능한 상태인지?
	/// </summary>
	/// <param name="result"></param>
	public void sendmgrMovingImpossibleCheck(ActionB1 result)
	{
		// Same two-call pattern; true means the actor cannot move in DAMAGE, DOWN, STANDUP or
		// STUN.
		result.action(false);

		switch (_eState)
		{
			case StateType.DAMAGE:
			case StateType.DOWN:
			case StateType.STANDUP:
			case StateType.STUN:
				result.action(true);
				break;
		}
	}

	/// <summary>
	/// A new call replaces the pending end instead of stacking: 2 s at t=0 and then 3 s at t=1 ends
	/// invulnerability at t=4.
	/// </summary>
	public void sendMgrUnbeatable(float time)
	{
		if (bUnbeatable)
		{
			CancelInvoke("returnInvokeUnbeatable");
		}

		bUnbeatable = true;

		Invoke("returnInvokeUnbeatable", time);
	}

	public bool bUnbeatable = false;
	/// <summary>
	/// Shared by the UpdateTargetCrash branches, as a distance threshold against enemies and as the
	/// last squared distance in stages.
	/// </summary>
	public float oldMoveDist;

	/// <summary>
	/// Without a NavMeshAgent it returns early and bUnbeatable stays true; otherwise it restores
	/// low-quality avoidance, with priority 50 for monsters and 49 for the rest.
	/// </summary>
	public void returnInvokeUnbeatable()
	{
		if(_pNma._Nma == null)
		{
			return;
		}
		bUnbeatable = false;
		_pNma._Nma.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;

		// 몬스터에게는 우선순위를 높게줌.
		if (_eActorType == ActorType.MON)
		{
			_pNma._Nma.avoidancePriority = 50;
		}
		else
		{
			_pNma._Nma.avoidancePriority = 49;
		}
	}

	/// <summary>
	/// 특정 이펙트 포지션에서 이펙트 재생 XYZ 
	/// </summary>
	/// <param name="info"></param>
	public void sendmgrEffectSound(EffectSound info)
	{
		// The effect plays after info.fStartTime, in a coroutine, so this returns at once.
		StartCoroutine(EffectSoundCorutn(info));
		info.Clear();
	}

	/// <summary>
	/// Attaches to GeneralPosition/&lt;srEffectPos&gt; (for example GeneralPosition/Point_Top), or
	/// to the actor root if that child is missing. The pooled effect removes itself after 3 s, and
	/// no sound plays if the pool returns nothing.
	/// </summary>
	protected IEnumerator EffectSoundCorutn(EffectSound info)
	{
		yield return new WaitForSeconds(info.fStartTime);

		string pos = string.Format("{0}/{1}", "GeneralPosition", info.srEffectPos);
		Transform form = tfMine.FindChild(pos);

		if (form == null) form = tfMine;

		GameObject g = EffectPool.Inst.Get(info.gEffect);
		if(g == null) yield break;
	
		g.tag = "SkillEffect";

		SelfDestructFx self = g.GetComponent<SelfDestructFx>();
		if (!self) self = g.AddComponent<SelfDestructFx>();

		self._fTime = 3.0f;
		Utils.Attach(g.transform, form);

		if (info.acSound)
		{
			SoundMgr.PTR.Play(goMine, SoundType.EFFECT, info.acSound, false, 1f);
		}
	}

	/// <summary>
	/// 오우거 변신체 날라가는 연출시
	/// </summary>
	/// <param name="up"></param>
	public void TransFormScale(bool up,ActorType type, Transform trans)
	{
		// Only transformers whose name contains "elizabeth", in any case, grow, and only when up
		// is true. Each call adds 0.1 per axis while x is below 1.6, so the scale stops just below
		// 1.7 at most.
		if (type != ActorType.TRANSFORMER) return;

		if (up)
		{
            if (trans.name.ToLower().ToString().Contains("elizabeth"))
            {
                Vector3 scale = trans.localScale;
                if (scale.x < 1.6f)
                {
                    scale.x += 0.1f;
                    scale.y += 0.1f;
                    scale.z += 0.1f;
                    trans.localScale = scale;
                }
            }
        }
	}

	/// <summary>
	///  sendMgrAktCollOff
	/// </summary>
	public void sendMgrAktCollOff()
	{
		// Turns both weapon colliders off and clears the hit record.
		_OffAtkColliderR();
		_OffAtkColliderL();
	}

	/// <summary>
	/// 몬스터의 은신.
	/// </summary>
	/// <param name="info"></param>
	public void SendmgrTransformStart(SkillInfo info)
	{
		// 몬스터만 해당.
		var skillTbl = SkillTblMgr.PTR.Find(info.iTblId);
		// Nothing happens without a skill table entry, and only living monsters transform.
		if (skillTbl == null)
		{
			return;
		}
		if (_eActorType == ActorType.MON)
		{
			// 죽은 몬스터는 은신 효과를 주지 않음. 2018.09.13
			if (_eState == StateType.DEATH) return;

			// One entry of lsTransform is picked at random as the table id of the monster to
			// spawn.
			int iCount = info.lsTransform.Count;
			int iRandom = Utils.Random(iCount);

			int _tblId = info.lsTransform[iRandom].iTableId;

			// 2017.07.26 수정
			StopAllCoroutines();
			SmHeroState(StateType.IDLE);

			SendMessage("SendMsgAniStopEscape");
			transform.gameObject.SetActive(false);

			GameObject go = MonMgr.PTR.TransformMon(_tblId, pStats.getHp(), transform.position);
			TransformReturn trans = go.GetComponent<TransformReturn>();
			if (trans == null) trans = go.AddComponent<TransformReturn>();

			// 변신체에게 복귀정보 넘겨줌.
			trans.gReturnGameObj = gameObject;
			trans.gReturnEffect = info.gTransformEndEffect;
			trans.fReturnTime = skillTbl.iTime;
		}
	}

	/// <summary>
	/// 몬스터의 은신 끝.
	/// </summary>
	/// <param name="info"></param>
	public void SendmgrTransformEnd(GameObject deleteObj)
	{
		// Removes the transformed monster from MonMgr before destroying it, then turns this
		// actor's AI back on by message.
		if( deleteObj )
		{
			MonMgr.PTR.Remove(deleteObj);
			Destroy(deleteObj);
		}

		// 2016.09.07 변신체 원복이 제대로 이루어지지 안는 현상으로 인해.
		transform.SendMessage("sendMgrAiOnOff", true);
	}

    #endregion

    /// <summary>
    /// 초기화.
    /// </summary>
    public override void Init()
    {
        // After base.Init, searches the model for the body collider first and then the weapons.
        base.Init();

        // collider
        // Body
        _FindBodyCollider();

		// Atk
		_FindAtkColliders();
    }

    /// <summary>
    /// Path 검색가능 여부에 따른 Path 검색종류
    /// </summary>
    private Pathfinding ePathfind;
    /// <summary>
    /// Latches: while NONE, the first recognized string sets the value, and later calls return it
    /// unchanged. An unrecognized string leaves NONE, so a later call can still set it.
    /// </summary>
    public Pathfinding PathFindingEnumSetting(string srPath)
	{
		if (ePathfind == Pathfinding.NONE)
		{
			if (srPath.Equals("MONDIS"))
				ePathfind = Pathfinding.PATH_MONDIS;
			else if (srPath.Equals("ESP"))
				ePathfind = Pathfinding.PATH_ESP;
			else if (srPath.Equals("BREAKTH"))
				ePathfind = Pathfinding.PATH_BREAKTH;
			else if (srPath.Equals("HRCOPY"))
				ePathfind = Pathfinding.PATH_HRCOPY;

		} return ePathfind;
	}

	/// <summary>
	/// Path 검색위치 포지션
	/// </summary>
	private PathPosition ePathPos;
	/// <summary>
	/// Same latching as PathFindingEnumSetting, for FRONT, BACK and SAME.
	/// </summary>
	public PathPosition PathPoEnumSetting(string strPos)
	{
		if (ePathPos == PathPosition.NONE)
		{
			if (strPos.Equals("FRONT"))
				ePathPos = PathPosition.POS_FRONT;
			else if (strPos.Equals("BACK"))
				ePathPos = PathPosition.POS_BACK;
			else if (strPos.Equals("SAME"))
				ePathPos = PathPosition.POS_SAME;

		} return ePathPos;
	}

	/// <summary>
	/// 우선 방향 기준에 따른 Enemy검색 종류
	/// </summary>
	private EnemySerch eEnemySerch;
    /// <summary>
    /// Same latching, for METER and STEP.
    /// </summary>
    public EnemySerch EnemySerchEnumSetting(string strSerch)
	{
		if (eEnemySerch == EnemySerch.NONE)
		{
			if (strSerch.Equals("METER"))
				eEnemySerch = EnemySerch.ENEMY_METER;
			else if (strSerch.Equals("STEP"))
				eEnemySerch = EnemySerch.ENEMY_STEP;

		} return eEnemySerch;
	}

	/// <summary>
	/// Hero TARGET 값을 통한 Hero AtkTargetCheck
	/// </summary>
	private AttackTarget eAttackTarget;
    /// <summary>
    /// Not latched: each recognized string overwrites the value, and an unrecognized one returns
    /// the previous result.
    /// </summary>
    public AttackTarget AttackTargetEnumSetting(string strTarget)
	{
		if (strTarget.Equals("NEAR"))
			eAttackTarget = AttackTarget.ATTACK_NEAR;
		else if (strTarget.Equals("HPMIN"))
			eAttackTarget = AttackTarget.ATTACK_HPMIN;
		else if (strTarget.Equals("HPMAX"))
			eAttackTarget = AttackTarget.ATTACK_HPMAX;
		else if (strTarget.Equals("ATKPC"))
			eAttackTarget = AttackTarget.ATTACK_ATKPC;
		else if (strTarget.Equals("ATKME"))
			eAttackTarget = AttackTarget.ATTACK_ATKME;
		else if (strTarget.Equals("DISTANT"))
			eAttackTarget = AttackTarget.ATTACK_DISTANT;
		else if (strTarget.Equals("BOSS"))
			eAttackTarget = AttackTarget.ATTACK_BOSS;
		else if (strTarget.Equals("PCATK"))
			eAttackTarget = AttackTarget.ATTACK_PCATK;

		return eAttackTarget;
	}

	/// <summary>
	/// Hero TARGET 값을 통한 Hero AtkTargetCoolTimeCheck
	/// </summary>
	private AttackTargetDetail eAttackTargetSerch;
    /// <summary>
    /// Always assigns, so an unrecognized string resets the value to TARGET_NONE.
    /// </summary>
    public AttackTargetDetail AttackTargetSerchDetail(string strTarget)
	{
		if (strTarget.Equals("HEHPDOWN"))
			eAttackTargetSerch = AttackTargetDetail.TARGET_HERO_HP_DOWN;
		else if (strTarget.Equals("MEHPDOWN"))
			eAttackTargetSerch = AttackTargetDetail.TARGET_ME_HP_DOWN;
		else if (strTarget.Equals("BOSS"))
			eAttackTargetSerch = AttackTargetDetail.TARGET_BOSS;
		else
			eAttackTargetSerch = AttackTargetDetail.TARGET_NONE;

		return eAttackTargetSerch;
	}

	/// <summary>
	/// Target Attack Check Action
	/// </summary>
	private AttackAction eAttackAntion;
    /// <summary>
    /// Overwrites on a recognized string and keeps the previous action otherwise.
    /// </summary>
    public AttackAction AttackActionEnumSetting(string strAction)
	{
		if (strAction.Equals("ATK"))
			eAttackAntion = AttackAction.ACTION_ATK;
		else if (strAction.Equals("ASKILL"))
			eAttackAntion = AttackAction.ACTION_ASKILL;
		else if (strAction.Equals("DSKILL"))
			eAttackAntion = AttackAction.ACTION_DSKILL;
		else if (strAction.Equals("BSKILL"))
			eAttackAntion = AttackAction.ACTION_BSKILL;
		else if (strAction.Equals("HSKILL"))
			eAttackAntion = AttackAction.ACTION_HSKILL;
		else if (strAction.Equals("MSKILL"))
			eAttackAntion = AttackAction.ACTION_MSKILL;

		return eAttackAntion;
	}

	/// <summary>
	/// Target Attack Check Action Detail
	/// </summary>
	private ActionDetail eAntionDetail;
	/// <summary>
	/// Overwrites on HPUP, HPDOWN or DSKILL and keeps the previous detail otherwise.
	/// </summary>
	public ActionDetail ActionDetailEnumSetting(string detail)
	{
		if (detail.Equals("HPUP"))
			eAntionDetail = ActionDetail.DETAIL_HP_UP;
		else if (detail.Equals("HPDOWN"))
			eAntionDetail = ActionDetail.DETAIL_HP_DOWN;
		else if (detail.Equals("DSKILL"))
			eAntionDetail = ActionDetail.DETAIL_DSKILL;

		return eAntionDetail;
	}

	/// <summary>
	/// Target Attack 타입
	/// </summary>
	private ActionMoveRule eMoveRule;
    /// <summary>
    /// Overwrites on MOVETARGET or DISTARGET and keeps the previous rule otherwise.
    /// </summary>
    public ActionMoveRule ActionMoveRuleEnumSetting(string strRule)
	{
		if (strRule.Equals("MOVETARGET"))
			eMoveRule = ActionMoveRule.MOVERULE_TARGET;
		else if (strRule.Equals("DISTARGET"))
			eMoveRule = ActionMoveRule.MOVERULE_DISTARGET;

		return eMoveRule;
	}
}
