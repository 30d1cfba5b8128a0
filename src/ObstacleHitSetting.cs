/*
 * Turns a spawned effect into an attacker. ObstacleSetting, called after the skill and actor
 * fields are filled, adds one Enemy component as the attack's owner and sizes the sphere trigger
 * to the skill's fShotHitRange. When a body on layer 17 or 19 enters, AttackTarget builds a
 * SkillInfo whose status effects depend on eEffectType and passes it to Enemy._SetAtk through an
 * AtkCollider on this object.
 */
using UnityEngine;

public class ObstacleHitSetting : GmCollider
{
    SphereCollider          _sphere;
    CapsuleCollider         capsule;


    public eObatacleKind eEffectKind;
    public eObatacleEffectType eEffectType;

    public int iSkillid = 0;

    public int nActorId;
    public int nActorLevel;

    public eObatacleTarget eTarget;

    public GameObject gFireEffect;
    public GameObject gElecEffect;
    public GameObject gPoiEffect;

    public GameObject gIceEffect1;
    public GameObject gIceEffect2;
    public GameObject gIceEffect3;
    public GameObject gIceEndEffect;

	/// <summary>
	/// Created once by ObstacleSetting and reused for every hit after that.
	/// </summary>
	Enemy pEnemy = null;

    SkillTbl pSkillTble = null;

    void Awake()
    {
        var childRnd = goMine.GetComponentInChildren<Renderer>();
        if (childRnd)
        {
            var cbi = childRnd.gameObject.AddComponent<CBecameInvisible>();
            cbi.Init(goMine);
        }
    }

    public void ObstacleSetting()
    {
		// Both guards mean repeated calls keep the first Enemy, with its first position, and the
		// first skill table. A later change to iSkillid is not reloaded.
		if( pEnemy == null )
		{
			pEnemy = gameObject.AddComponent<Enemy>();
			pEnemy.SetObstacleInfo( nActorId, nActorLevel, transform.position );
		}

        if (pSkillTble == null)
        {
            pSkillTble = SkillTblMgr.PTR.Find(iSkillid);

            // Fetched lazily because Awake in this class never assigns it.
            if (!_sphere)
                _sphere = GetComponent<SphereCollider>();

            if (_sphere && pSkillTble != null)
            {
                _sphere.radius = pSkillTble.fShotHitRange;
            }
        }
    }

    protected override void _TriggerEnter(Collider c)
    {
        var bc = c.GetComponent<BodyCollider>();
        if (!bc)
            return;
        // Bodies on any other layer cause no attack.
        if (bc.goMine.layer != 17 && bc.goMine.layer != 19)
            return;

        this.AttackTarget(bc);

    }

    public void AttackTarget(BodyCollider bc)
    {
        if (bc.owner == null)
            return;

        if (iSkillid == 0)
            return;

        // pSkillTble is only assigned after pEnemy exists, so passing this check guarantees pEnemy
        // is set for _SetAtk.
        if( pSkillTble == null )
            return;

        AtkCollider ac = gameObject.GetComponent<AtkCollider>();
        if (ac == null)
            ac = gameObject.AddComponent<AtkCollider>();

        // A new SkillInfo is made for each hit. Fire knocks back 5 units at speed 10 and adds a
        // damage-over-time buff. Stone knocks back the same way without the buff. Other types
        // carry only the table id.
        SkillInfo si3 = new SkillInfo();

        si3.iTblId = iSkillid;

        switch (eEffectType)
        {
            case eObatacleEffectType.EOBATACLEEFFECT_FIRE:
                si3.bRoll = true;
                si3.fRollDistance = 5f;
                si3.fRollSpeed = 10f;
            
                si3.bDotBuff = true;
                si3.gDotBuffEffect = gFireEffect;
                break;
            case eObatacleEffectType.EOBATACLEEFFECT_ICE:
                si3.bAniStop = true;
                // Ice freezes the animation at frame 0, shows three effects and plays
                // gIceEndEffect at the end.
                si3.nAniStopFrame = 0;

                si3.gAniStopEffect.Add(gIceEffect1);
                si3.gAniStopEffect.Add(gIceEffect2);
                si3.gAniStopEffect.Add(gIceEffect3);
                si3.gAniStopEnEffect = gIceEndEffect;
                break;
            case eObatacleEffectType.EOBATACLEEFFECT_ELECTRIC:
                si3.bStun = true;
                si3.gStunFx = gElecEffect;
                break;
            case eObatacleEffectType.EOBATACLEEFFECT_POISION:
                si3.bDotBuff = true;
                si3.gDotBuffEffect = gPoiEffect;
                break;
            case eObatacleEffectType.EOBATACLEEFFECT_STON:

                si3.bRoll = true;
                si3.fRollDistance = 5f;
                si3.fRollSpeed = 10f;
                break;

        }

        if (ac.owner == null)
        {
            ac.owner = pEnemy;
        }
		
        pEnemy._SetAtk(ac, si3, (AtkSkillType)pSkillTble.iAtkSkillType, si3.gHitEffect, si3.acHitSound, si3.fSoundVolume, false, false);


        // Matches the layer ObstacleBarrierInfo gives the effect on spawn.
        gameObject.layer = 29;
    }
}
