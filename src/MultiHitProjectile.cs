/*
 * A player projectile whose sphere trigger radius is rescaled every frame from RadiusRange, and
 * which goes back to EffectPool instead of being destroyed.
 */
using UnityEngine;

public class MultiHitProjectile : ProjectileCollider
{
	[HideInInspector]
	public float					DestroyTime			= 2.0f;			// 얼마나 지속되는가

	[HideInInspector]
	public float					EndTime;

    [HideInInspector]
    public int iHitCount;
    [HideInInspector]
    public float fHitRepeat;

    //====================================================================
    //====================================================================
    public float					RadiusRange			= 1.0f;			// 스플린터 추가 반경.

	private float					DefaultRadius		= 1.0f;			// 기본 구체 반경.

	//====================================================================
	//====================================================================
	private SphereCollider			sphere;


	private void Awake()
	{
		// Awake overwrites any TypeID set in the inspector.
		TypeID		= COLLIDERTYPE.COLL_PLAYER_MULTIHITROJECTILE;

        // The as cast yields null when the collider is not a SphereCollider; Update then leaves
        // the radius alone.
        sphere = collider as SphereCollider;                        // 스플린터의 구체
	}

    //=========================================================================
    //=========================================================================
    private void Update()
	{
		if (sphere != null)
			sphere.radius	= DefaultRadius * RadiusRange;							// 스플린터의 충돌 범위는 RadiusRange에 의해서 변할 수 있다.
	}

    //=========================================================================
    //=========================================================================
    public void ReturnObj()
    {
        EffectPool.Inst.Return(this.gameObject);
    }
}
