/*
 * Shows one floating combat readout (hit, critical, miss, heal, damage over time or guard-revenge
 * effect) pinned to a world position. A caller sets the two cameras with SetCamera, then calls one
 * start method, which picks a child label or object, shows it with the number, stores the world
 * position and restarts that child's scale, alpha and position tweens. Each frame Update maps the
 * stored world position through the game camera to screen space and back through the UI camera.
 * Once elapsed time reaches totalTime it hides every child and invokes m_EndCallBack, which
 * DamageUIManager uses to return the instance to its pool.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class DamageText : BaseBehaviour
{
    /// <summary>
    /// Lifetime in seconds, compared against mElapsedTime, which every start and
    /// PlayEffectGuardRevenge reset to zero through initialize.
    /// </summary>
    public float totalTime;
    public float upSpeedPreSec;
    public float upSpeedDecrease;

    float mElapsedTime;     // 경과된 시간

    Vector3 mStartWorldPos; // 월드 시작 위치.

    /// <summary>
    /// Both set only by SetCamera; while the game camera is null Update returns early, so the text
    /// neither follows its target nor reaches the expiry check.
    /// </summary>
    Camera _pGameCamera;
    Camera _pUICamera;

    public delegate void EndCallBack();
    /// <summary>
    /// Invoked on every Update frame after expiry until the GameObject is deactivated; the pool's
    /// End handler deactivates it on the first call.
    /// </summary>
    public EndCallBack m_EndCallBack;

    public UILabel lbDamage;
    public TweenScale damageTs;
    public TweenAlpha damageTa;
    public TweenPosition damageTp;

    public UILabel lbAtk;
    public TweenScale atkTs;
    public TweenAlpha atkTa;
    public TweenPosition atkTp;

    public UILabel lbMercAtk;
    public TweenScale mercAtkTs;
    public TweenAlpha mercAtkTa;
    public TweenPosition mercAtkTp;

    public UILabel lbHeal;
    public TweenScale healTs;
    public TweenAlpha healTa;
    public TweenPosition healTp;

    public UILabel lbCritical;
    public TweenScale criticalTs;
    public TweenAlpha criticalTa;
    public TweenPosition criticalTp;

    public GameObject _goMiss;
    public TweenScale MissTs;
    public TweenAlpha MissTa;
    public TweenPosition MissTp;

    public GameObject goGuardRevengeEffect;

    /// <summary>
    /// Hides every display child so that only the one a later start call activates is visible.
    /// </summary>
    protected override void onCreate()
    {
        ObjectUtils.SetActive(_goMiss, false);
        ObjectUtils.SetActive(lbDamage, false);
        ObjectUtils.SetActive(lbAtk, false);
        ObjectUtils.SetActive(lbMercAtk, false);
        ObjectUtils.SetActive(lbHeal, false);
        ObjectUtils.SetActive(lbCritical, false);
        ObjectUtils.SetActive(goGuardRevengeEffect, false);
    }

    void Update()
    {
        mElapsedTime += Time.deltaTime;

        if (_pGameCamera == null) // Caching 실패.
            return;

        if (mStartWorldPos != Vector3.zero) // Zero is a miss: the controller starts it with no position.
        {
            Vector3 screenPos = _pGameCamera.WorldToScreenPoint(mStartWorldPos);
            // Screen coordinates are the bridge between the two cameras, so the UI element lands
            // over the world point whatever the UI camera's projection.
            trf.position = _pUICamera.ScreenToWorldPoint(screenPos);

            // 드래곤 본 에디터에서 작업을 z depth 0 으로 실행이 되어 사라지는 경우가 있어. 
            // 매번 체크해서 안나오는 경우에 대한 방어 코드 입니다.
            Vector3 pos = transform.localPosition;
            pos.z = 0f;
            transform.localPosition = pos;
        }

        // Expiry hides every child rather than only the one shown, since the instance does not
        // record which start method was used.
        if (mElapsedTime >= totalTime)
        {
            ObjectUtils.SetActive(_goMiss, false);
            ObjectUtils.SetActive(lbDamage, false);
            ObjectUtils.SetActive(lbAtk, false);
            ObjectUtils.SetActive(lbMercAtk, false);
            ObjectUtils.SetActive(lbHeal, false);
            ObjectUtils.SetActive(lbCritical, false);
            ObjectUtils.SetActive(goGuardRevengeEffect, false);

            if (m_EndCallBack != null)
                m_EndCallBack();
        }
    }

    void initialize()
    {
        mElapsedTime = 0;
    }

    public void SetCamera(Camera gameCam, Camera uiCam)
    {
        _pGameCamera = gameCam;
        _pUICamera = uiCam;
    }
    /// <summary>
    /// 뎀지 폰트 초기화 함수
    /// </summary>
    /// <param name="worldPos">출력할 월드 좌표</param>
    void start( Vector3 worldPos, int dmgNumber, UILabel label = null, GameObject obj = null )
    {
        initialize();

        if( label != null )
        {
            ObjectUtils.SetActive( label, true );
            label.text = string.Format( "{0}", dmgNumber );
        }
        if( obj != null )
        {
            ObjectUtils.SetActive( obj, true );
        }
        mStartWorldPos = worldPos;
    }

    /// <summary>
    /// 플레이어 공격시 total damage 표시
    /// </summary>
    public void startPlayerHit( Vector3 worldPos, bool isCritical, int number )
    { 
        // Zero or negative amounts show the miss object with no number; the mercenary and damaged
        // variants use the same rule.
        if(number <= 0)
        {
            start(worldPos, number, null, _goMiss);
            PlayTween(MissTs, MissTa, MissTp);
            return;
        }

        // Critical hits use the critical label and tweens; normal hits use the attack set.
        if(isCritical)
        {
            start(worldPos, number, lbCritical, null);
            PlayTween(criticalTs, criticalTa, criticalTp);
        }
        else
        {
            start(worldPos, number, lbAtk, null);
            PlayTween(atkTs, atkTa, atkTp);
        }
    }

    /// <summary>
    /// 용병 공격시 damage 표시
    /// </summary>
	public void startMercHit( Vector3 worldPos, bool isCritical, int number )
    {
        if(number <= 0)
        {
            start(worldPos, number, null, _goMiss);
            PlayTween(MissTs, MissTa, MissTp);
            return;
        }

        if(isCritical)
        {
            start(worldPos, number, lbCritical, null);
            PlayTween(criticalTs, criticalTa, criticalTp);
        }
        else
        {
            start(worldPos, number, lbMercAtk, null);
            PlayTween(mercAtkTs, mercAtkTa, mercAtkTp);
        }

        // Sent only for mercenary hits that are not misses, because the miss branch returns
        // earlier.
        PlayMode.gUi.SendMessage("SmPlayerHitEnemyEvent");
    }

    /// <summary>
    /// 플레이어 피격시 damage 표시
    /// </summary>
	public void startPlayerDamaged( Vector3 worldPos, bool isCritical, int number )
    {
        if(number <= 0)
        {
            start(worldPos, number, null, _goMiss);
            PlayTween(MissTs, MissTa, MissTp);
            return;
        }

        // Critical and normal incoming damage both use the damage label and its tweens.
        if(isCritical)
        {
            start(worldPos, number, lbDamage, null);
            PlayTween(damageTs, damageTa, damageTp);
        }
        else
        {
            start(worldPos, number, lbDamage, null);
            PlayTween(damageTs, damageTa, damageTp);
        }
    }

    /// <summary>
    /// Resetting before playing makes a reused instance restart each tween from its first frame;
    /// Play(true) runs them forward.
    /// </summary>
    void PlayTween(TweenScale scale, TweenAlpha alpha, TweenPosition position)
    {
        scale.ResetToBeginning();
        alpha.ResetToBeginning();
        position.ResetToBeginning();
        scale.Play(true);
        alpha.Play(true);
        position.Play(true);
    }

    /// <summary>
    /// 플레이어 도트 딜 표시
    /// </summary>
    public void startDot(Vector3 worldPos, DotType type, int dmg)
    {
        // DotType values not listed here show nothing, yet the instance still expires after
        // totalTime.
        switch(type)
        {
        case DotType.DOT_TYPE_HEAL:
            start(worldPos, dmg, lbHeal, null);
            PlayTween(healTs, healTa, healTp);
            break;
        case DotType.DOT_TYPE_DAMAGE:
        case DotType.DOT_TYPE_POISON:
        case DotType.DOT_TYPE_FIRE:
            start(worldPos, dmg, lbAtk, null);
            PlayTween(atkTs, atkTa, atkTp);
            break;
        }
    }
    /// <summary>
    /// 플레이어가 데미지받을 경우 틱 딜 표시
    /// </summary>
    public void startDamagedDot(Vector3 worldPos, DotType type, int dmg)
    {
        // Same mapping as startDot, except damaging ticks use the incoming-damage label instead of
        // the attack label.
        switch(type)
        {
        case DotType.DOT_TYPE_HEAL:
            start(worldPos, dmg, lbHeal, null);
            PlayTween(healTs, healTa, healTp);
            break;
        case DotType.DOT_TYPE_DAMAGE:
        case DotType.DOT_TYPE_POISON:
        case DotType.DOT_TYPE_FIRE:
            start(worldPos, dmg, lbDamage, null);
            PlayTween(damageTs, damageTa, damageTp);
            break;
        }
    }
    /// <summary>
    /// Shows only the effect object, with no label, number or tweens; with no effect assigned it
    /// returns before resetting the timer or the position.
    /// </summary>
    public void PlayEffectGuardRevenge(Vector3 worldPos) 
    {
        if (goGuardRevengeEffect == null)
            return;

        ObjectUtils.SetActive(goGuardRevengeEffect, true);
        initialize();
        mStartWorldPos = worldPos;
    }
}
