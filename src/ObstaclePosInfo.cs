/*
 * Works like the pillar obstacle, but places both effects at vTargetPos, the position of the actor
 * that triggered it, and delays the typed effect by only 0.5 seconds. A trigger now needs a body
 * with an owner. InitSetting also resizes the sphere collider when fReactionRadius is nonzero, so
 * it must run after Awake has cached _sphere. In timer mode the trigger path returns early and
 * vTargetPos is never set, so both effects appear at Vector3.zero.
 */
using UnityEngine;

public class ObstaclePosInfo : GmCollider
{
	SphereCollider _sphere;							// 범위
	public float _fMaxRadius = 6.0f;
	public GameObject CautionEffect;
	public GameObject FireEffect;
	public GameObject IceEffect;
	public GameObject ElectricEffect;
	public GameObject PoisionEffect;
	public GameObject StonEffect;
	public eObatacleKind effectKind;				//이펙트 종류
	public eObatacleEffectType effectType;			//이펙트 타입
	public float fLoopTime = 0;						//이펙트 루프 타임
	public int nActorId = 0;
	public int nActorLevel = 0;
	
	//TempVar---------------A
	float fTempLoopTime = 0;						//이펙트 시간
	/// <summary>
	/// Trigger cooldown in seconds. A nonzero value blocks the trigger callbacks, and Update clamps
	/// it to exactly 0.
	/// </summary>
	float fPlayTime = 0;							//콜라이더와 플레이의 쿨타임.
	public float fReactionRadius=0;					//리액션 범위
	//skill---------------------A
	public int iSkillId = 0;
	SkillTbl mTbl = null;
	/// <summary>
	/// Set in BodyCollSetting and read later by both effect methods, including the delayed one.
	/// </summary>
	Vector3 vTargetPos = Vector3.zero;
	//skill---------------------A
	
	void Awake()
	{
		Renderer _tempRend = goMine.GetComponentInChildren<Renderer>();
		
		if( _tempRend )
		{
			CBecameInvisible _tempCom = _tempRend.gameObject.AddComponent<CBecameInvisible>();
			_tempCom.Init( goMine );
		}
		
		_sphere = collider as SphereCollider;
	}
	
	// Update is called once per frame
	void Update()
	{
		if( 0 != fPlayTime )
		{
			fPlayTime -= Time.deltaTime;
			if( 0 > fPlayTime )
			{
				fPlayTime = 0;
			}
		}
		// Timer mode. Once fTempLoopTime runs out, it restarts from the skill table cooldown,
		// or from fLoopTime when iSkillId has no table row.
		if( 0 != fTempLoopTime )
		{
			// The timer reloads from the table cooldown, or from fLoopTime when there is no table
			// row. Because it reloads only when it is nonzero, a zero cooldown stops it after one
			// firing.
			fTempLoopTime -= Time.deltaTime;
			if( 0 >= fTempLoopTime )
			{
				fTempLoopTime = fLoopTime;
				if(mTbl!=null)
				{
					fTempLoopTime = mTbl.fCooltime;
				}
				UpdateObstacle();
				return;
			}
		}
	}
	
	public void InitSetting()
	{
		mTbl = SkillTblMgr.PTR.Find(iSkillId);
		fTempLoopTime = fLoopTime;
		// A zero fReactionRadius keeps the collider's existing radius. The radius is also left
		// alone when the collider is not a SphereCollider.
		if(_sphere!=null)
		{
			if(fReactionRadius!=0)
			{
				_sphere.radius = fReactionRadius;
			}
		}

	}
	
	protected override void _TriggerEnter( Collider c )
	{
		// The trigger path runs only when fLoopTime is 0 and the cooldown has expired.
		if( 0 != fPlayTime )
			return;
		if( 0 != fLoopTime )
			return;
		
		BodyCollider _bodyCollider = c.GetComponent<BodyCollider>();
		if( !_bodyCollider )
			return;
		
		BodyCollSetting( _bodyCollider );
	}
	
	protected override void _TriggerStay( Collider c )
	{	
		if( 0 != fPlayTime )
			return;
		if( 0 != fLoopTime )
			return;
		
		BodyCollider _bodyCollider = c.GetComponent<BodyCollider>();
		if( !_bodyCollider )
			return;
		BodyCollSetting( _bodyCollider );
	}
	
	void BodyCollSetting( BodyCollider bc)
	{
		if( 17 != bc.goMine.layer && 19 != bc.goMine.layer)
			return;
		
		// Unlike the pillar variant, a body without an owner actor is rejected, because the target
		// position comes from that owner.
		if( null == bc.owner )
		{
			return;
		}
		Actor mActor = bc.owner;
		if( ActorType.TRANSFORMER == mActor._eActorType )
		{
			return;
		}
		// The actor's position is taken once, here. The effects land where the actor stood at
		// trigger time, not where it stands 0.5 seconds later.
		vTargetPos = mActor.transform.position;
		// The cooldown defaults to 8 seconds unless the skill table row supplies one.
		fPlayTime = 8;
		if(mTbl!=null)
		{
			fPlayTime = mTbl.fCooltime;
		}
		UpdateObstacle();
	}
	
	void UpdateObstacle()
	{
		CautionEffectPlay();
		TypeEffectPlay();
	}
	
	void CautionEffectPlay()
	{
		GameObject goInstance = EffectPool.Inst.Get(CautionEffect);
		if( null == goInstance )
			return;
		SelfDestructFx fx = goInstance.GetComponent<SelfDestructFx>();
		if( null == fx )
		{
			fx = goInstance.AddComponent<SelfDestructFx>();
		}
		fx._fTime = 0.0f;
		fx.Init();
		// The warning effect is placed on the target, not on the obstacle itself.
		goInstance.transform.position = vTargetPos;
	}
	
	void TypeEffectPlay()
	{
		// The method name string must match InvokeTypeEffectPlay.
		Invoke("InvokeTypeEffectPlay", 0.5f);
	}
	
	void InvokeTypeEffectPlay()
	{
		GameObject goInstance = null;	
		// An unmatched effectType or a null prefab spawns nothing.
		switch (effectType)
		{
		case eObatacleEffectType.EOBATACLEEFFECT_FIRE:
			if(FireEffect==null)
				return;
			goInstance = EffectPool.Inst.Get(FireEffect);
			break;
		case eObatacleEffectType.EOBATACLEEFFECT_ICE:
			if(IceEffect==null)
				return;
			goInstance = EffectPool.Inst.Get(IceEffect);
			break;
		case eObatacleEffectType.EOBATACLEEFFECT_ELECTRIC:
			if(ElectricEffect==null)
				return;
			goInstance = EffectPool.Inst.Get(ElectricEffect);
			break;
		case eObatacleEffectType.EOBATACLEEFFECT_POISION:
			if(PoisionEffect==null)
				return;
			goInstance = EffectPool.Inst.Get(PoisionEffect);
			break;
		case eObatacleEffectType.EOBATACLEEFFECT_STON:
			if(StonEffect==null)
				return;
			goInstance = EffectPool.Inst.Get(StonEffect);
			break;
		}
		
		if( null == goInstance )
			return;
		SelfDestructFx fx = goInstance.GetComponent<SelfDestructFx>();
		if( null == fx )
		{
			fx = goInstance.AddComponent<SelfDestructFx>();
		}
		fx._fTime = 0.0f;
		fx.fCollActiveTime = 3.0f;
		fx.Init();
		goInstance.transform.position = vTargetPos;
		// The hit effect goes on layer 29. Its ObstacleHitSetting fields are filled before
		// ObstacleSetting is called.
		goInstance.layer = 29;
		ObstacleHitSetting hitSetting;
		hitSetting = goInstance.GetComponent<ObstacleHitSetting>();
		if(hitSetting)
		{
			hitSetting.iSkillid = iSkillId;
			hitSetting.eEffectType = effectType;
			hitSetting.nActorId = nActorId;
			hitSetting.nActorLevel = nActorLevel;
			hitSetting.ObstacleSetting();
		}
	}
}
