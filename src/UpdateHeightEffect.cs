/*
 * Moves a pooled effect vertically with its actor's skeleton bone while the actor is in ATTACK,
 * keeping its own x and z, and returns it to EffectPool when its lifetime runs out. Init must run
 * first to set the actor, the lifetime, the bone and the bone's starting height.
 */
using UnityEngine;

public class UpdateHeightEffect : MonoBehaviour
{
    private Transform tBone = null;
    private Actor pActor;
    private float fEndTime = 0;
    private float fDefaultPosY;
    private Vector3 vNewPosition = Vector3.zero;
    private void Start()
    {
       
    }

    void Update()
    {
        if ( tBone != null && pActor != null && pActor._eState == StateType.ATTACK )
        {
            vNewPosition.x = this.transform.position.x;
            // y is the bone's rise since Init, not its world height: a bone at 1.2 then at 1.5
            // gives y 0.3.
            vNewPosition.y = tBone.position.y - fDefaultPosY;
            vNewPosition.z = this.transform.position.z;
            this.transform.position = vNewPosition;
        }

        if ( fEndTime != 0 )
        {
            fEndTime -= Time.deltaTime;
            if ( fEndTime < 0 )
            {
                EffectPool.Inst.Return( this.gameObject );
                // Zero means no timer, so resetting here stops repeat returns.
                fEndTime = 0;
            }
        }
    }

    public void Init( Actor actor, float time )
    {
        pActor = actor;
        tBone = null;
        fEndTime = time;
        BoneSetting();
    }

    void BoneSetting()
    {
        // The first match wins, in the order Bip003, Bip001, Bip002, then Pelvis.
        tBone = Utils.FindChildByName( "Bip003", pActor.transform ) ;
        if ( !tBone )
        {
            tBone = Utils.FindChildByName( "Bip001", pActor.transform );
            if ( !tBone )
            {
                tBone = Utils.FindChildByName( "Bip002", pActor.transform );
                if ( !tBone )
                {
                    tBone = Utils.FindChildByName( "Pelvis", pActor.transform );
                }
            }
        }

        fDefaultPosY = tBone.position.y;
    }
}
