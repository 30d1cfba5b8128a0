/*
 * Flies a pooled effect toward an actor after a 0.4-second delay and re-reads the target each
 * frame: the actor's center point if found, otherwise its root. On arrival it returns itself to
 * EffectPool. If the actor isn't dead and the amount is nonzero, it also heals the actor by that
 * amount, shows it, refreshes the HP UI and attaches an end effect. Init must run before Update.
 */
using UnityEngine;

public class targetMoveEffect : MonoBehaviour
{
    public float   fSpeed = 10;
    private Actor  pActor ;
    private Transform tTrans;
    private Transform tCenterPosition;
    private Vector3 vDestPos = Vector3.zero;
    private float  fStartTime;
    private int    nReturnDamage;
    private GameObject gEndEffect;

    void Start()
    {
    
    }

    void Update()
    {
        // Counts down the start delay, and the effect stays still until the delay passes zero.
        fStartTime -= Time.deltaTime;
        if ( fStartTime > 0 )
            return;
        if ( tCenterPosition == null )
        {
            vDestPos = pActor.transform.position ;
        }
        else
        {
            vDestPos = tCenterPosition.position;
        }
        Vector3 pDir = vDestPos - this.transform.position;
        pDir.Normalize();
        this.transform.position+= pDir.normalized * (fSpeed * Time.deltaTime);
        // A squared distance under 2, about 1.41 units, counts as arrival.
        if ( (this.transform.position - vDestPos).sqrMagnitude  < 2.0f )
        {
            EffectPool.Inst.Return( this.gameObject );
           
            if (pActor._eState == StateType.DEATH)
                return;
            
            // 리턴 데미지가 있으면 데미지 뷰 출력
            if(nReturnDamage != 0)
            {
                PlayMode.mUi.SmPrintDot(pActor, nReturnDamage, DotType.DOT_TYPE_HEAL);
                pActor.pStats.Hp(nReturnDamage);
                pActor.SendMessage("SendMsgUpdateHpUi");

                // 리턴 엔드 이펙트 출력
            GameObject eff = EffectPool.Inst.Get(gEndEffect);
				
				if (eff)
				{
					Utils.Attach(eff.transform, pActor.transform);
					eff.transform.position = vDestPos;
				}
            }
        }
    }

    public void Init( Actor actor , Transform trans , int damage , GameObject endEffect)
    {

        pActor = actor;
        tTrans = trans;
        nReturnDamage = damage;
        fStartTime = 0.4f;
        tCenterPosition = actor.transform.FindChild("GeneralPosition/Point_Center");
        gEndEffect = endEffect;
    }
}
