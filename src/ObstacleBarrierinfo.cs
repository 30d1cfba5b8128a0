/*
 * Turns a configured obstacle into a pooled visual effect that carries the obstacle's skill data.
 * Awake attaches a CBecameInvisible helper to the first child renderer and makes a capsule
 * collider a trigger. After the public fields are set, InitSetting looks up the skill by iSkillId
 * and schedules InvokeTypeEffectPlay 1.3 seconds later. That method takes the prefab matching
 * effectType from EffectPool, parents it here and copies skill, kind, type and actor data into its
 * ObstacleHitSetting before calling ObstacleSetting. BarrierList separately records positions for
 * effect types whose prefab is assigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleBarrierInfo : GmCollider
{
    /// <summary>
    /// Both fields come from `as` casts in Awake, so whichever does not match the collider's shape
    /// stays null.
    /// </summary>
    SphereCollider			_sphere;
    CapsuleCollider         capsule;

    public GameObject FireEffect;
    public GameObject IceEffect;
    public GameObject ElectricEffect;
    public GameObject PoisionEffect;
    public GameObject StonEffect;

    public eObatacleKind effectKind;
    public eObatacleEffectType effectType;
    /// <summary>
    /// Read when InitSetting runs and again when the delayed spawn copies it, so it must be set
    /// before InitSetting.
    /// </summary>
    public int	iSkillId	= 0;
    public int	nActorId;
    public int	nActorLevel;
    SkillTbl mTbl = null;

    public int nBarrierCount = 0;
    public string sBarrierDelObj;

    public List<GameObject> lsBarrierObj = null;
    public List<Vector3> lsBarrierPos = null;

    /// <summary>
    /// Stays null until the delayed spawn produces an effect that has this component, and keeps its
    /// last value if a later spawn fails.
    /// </summary>
    public ObstacleHitSetting pObstaclehitsetting = null;

    void	Awake()
    {
        var childRnd = goMine.GetComponentInChildren<Renderer>();
        if ( childRnd )
        {
            // The helper goes on the renderer's object, not this one, and is handed goMine.
            var cbi = childRnd.gameObject.AddComponent<CBecameInvisible>();
            cbi.Init( goMine );
        }

        _sphere = collider as SphereCollider;
        capsule = collider as CapsuleCollider;
        if (capsule != null)
        {
            // Only a capsule collider is forced into trigger mode.
            capsule.isTrigger = true;
        }

    }


    void Update()
    {
    }

    public void InitSetting()
    {
        // The effect is not spawned here; effectPlay only schedules it.
        mTbl = SkillTblMgr.PTR.Find(iSkillId);

        effectPlay();
    }

    public void BarrierList( float x, float y, float z )
    {
        // Each case only rejects the position when that type's prefab is unassigned; an effectType
        // outside these five cases always records it.
        switch (effectType)
        {
            case eObatacleEffectType.EOBATACLEEFFECT_FIRE:
                if(FireEffect == null)
                {
                    return;
                }
                break;
            case eObatacleEffectType.EOBATACLEEFFECT_ICE:
                if(IceEffect == null)
                {
                    return;
                }
                break;
            case eObatacleEffectType.EOBATACLEEFFECT_ELECTRIC:
                if(ElectricEffect == null)
                {
                    return;
                }
                break;
            case eObatacleEffectType.EOBATACLEEFFECT_POISION:
                if(PoisionEffect == null)
                {
                    return;
                }
                break;
            case eObatacleEffectType.EOBATACLEEFFECT_STON:
                if(StonEffect == null)
                {
                    return;
                }
                break;
        }

        lsBarrierPos.Add( new Vector3( x, y, z ) );
    }

    private void effectPlay()
	{
        TypeEffectPlay();
	}

    private void TypeEffectPlay()
    {
        // Invoke finds the method by this exact name string, and the fields are read when it fires
        // 1.3 seconds later. Calling InitSetting twice schedules two spawns.
        Invoke("InvokeTypeEffectPlay", 1.3f);
    }
    private void InvokeTypeEffectPlay()
    {
        GameObject go = null;
        switch (effectType)
        {
            case eObatacleEffectType.EOBATACLEEFFECT_FIRE:
                go = EffectPool.Inst.Get(FireEffect);
                break;
            case eObatacleEffectType.EOBATACLEEFFECT_ICE:
                go = EffectPool.Inst.Get(IceEffect);
                break;
            case eObatacleEffectType.EOBATACLEEFFECT_ELECTRIC:
                go =  EffectPool.Inst.Get(ElectricEffect);
                break;
            case eObatacleEffectType.EOBATACLEEFFECT_POISION:
                go = EffectPool.Inst.Get(PoisionEffect);
                break;
            case eObatacleEffectType.EOBATACLEEFFECT_STON:
                go = EffectPool.Inst.Get(StonEffect);
                break;
        }
        // Reached when effectType matches none of the cases or the pool returns nothing; the
        // obstacle then has no effect.
        if( go == null )
        {
            return;
        }

        Utils.Attach(go.transform, transform);
        // The world position is set after attaching, so the effect ends up exactly at this
        // obstacle.
        go.transform.position = transform.position;
        go.layer		= 29;

        pObstaclehitsetting = go.GetComponent<ObstacleHitSetting>();
        if (pObstaclehitsetting)
        {
            pObstaclehitsetting.iSkillid = iSkillId;

            pObstaclehitsetting.eEffectKind = effectKind;
            pObstaclehitsetting.eEffectType = effectType;

            pObstaclehitsetting.nActorId = nActorId;
            pObstaclehitsetting.nActorLevel = nActorLevel;

            // Runs last because ObstacleSetting reads the skill id and actor fields just copied.
            pObstaclehitsetting.ObstacleSetting();
        }
    }
}
