/*
 * Base attack-move step. It first runs the AINewTargetAttack target checks and passes any
 * non-Success status straight up, then moves the actor toward the target. The move speed is
 * re-read through pSpeedResult every tick: a zero speed ends the step with Return_Failure, and a
 * boss in world-boss mode skips moving with Success. A non-aggro monster that leaves its sight
 * range around the start position fails. Move requests go to the owner each tick until
 * isMoveResult sets bNextAiStep, after which the step waits for the owner's move-end check before
 * returning Return_Failure.
 */
using BTree;
using UnityEngine;
//몬스터 사정거리 만큼 가까워지면 이동중지, 길찾기 중지
//item 때문에 스피드 체크는 여기서 합니다.
public class AINewAttackMoveRule : AINewTargetAttack
{
    protected MonType _eMontype;
    protected Vector3 vStartPos;
    protected int nSightRange;

    protected float fMoveSpeed;

    protected float fSpeedResult;

    protected ActionF1 pSpeedResult = new ActionF1();

    ActionB1 moveResult = new ActionB1();
    //------------------------------------------- 생성자
    public AINewAttackMoveRule(string stateName) : base(stateName) { }

    /// <summary>
    /// sightRange defaults to 0, which makes the non-aggro leash fail on any displacement from the
    /// start position.
    /// </summary>
    public AINewAttackMoveRule(GameObject owner, Transform target, ActorType eActorType, PvpActorType ePvpActorType, MonType eMontype, float moveSpeed, int sightRange = 0) : this("AINewAttackMoveRule")
    {
        Init(owner, target, eActorType, ePvpActorType);

        _eMontype = eMontype;

        pTarget.action = getTarget;

        moveResult.action = isMoveResult;

        pStateResult.action = isStateResult;

        fMoveSpeed = moveSpeed;

        nSightRange = sightRange;

        pSpeedResult.action = isSpeedResult;
    }

    public override void Init(GameObject owner, Transform target, ActorType eActorType, PvpActorType ePvpActorType)
    {
        base.Init(owner, target, eActorType, ePvpActorType);
    }
    //-------------------------------------------
    public override void OnStateStart()
    {
        bNextAiStep = false;
        vStartPos = _tOwner.position;
    }
    public virtual void isMoveResult(bool result)
    {
        //해당 자리로 이동했다.
        bNextAiStep = result;
    }

    public virtual void isSpeedResult(float speed)
    {
        fSpeedResult = speed;
    }

    internal override BRunStatus DoTick()
    {
        // Only a present, active, unrestrained and living target lets the move continue; Failure,
        // Running and every other status pass through unchanged.
        BRunStatus result = base.DoTick();

        switch (result)
        {
            case BRunStatus.Success:
                break;
            default:
                return result;
        }

        // fSpeedResult is copied right after the message, so it holds whatever the speed callback
        // last delivered; if nothing has set it yet it is 0 and the step ends with Return_Failure.
        _tOwner.SendMessage("sendmgrMoveSpeedUpdate", pSpeedResult);
        fMoveSpeed = fSpeedResult;

        if (fMoveSpeed == 0f)
        {
            return BRunStatus.Return_Failure;
        }

        //월드보스 모드일경우 이동을 막습니다.
        if (PlayMode.bIsWorldboss && _eMontype == MonType.BOSS)
        {
            return BRunStatus.Success;
        }

        //몬스터일 경우
        if (_eActorType == ActorType.MON)
        {
            Enemy goEnemy = MonMgr.PTR.GetEnemy(_tOwner);
            if (goEnemy == null)
            {
                return BRunStatus.Failure;
            }

            if (goEnemy.targetingType == EnemyTargeting.NONAGGRO)
            {
                Vector3 fDist = vStartPos - _tOwner.position;

                // 시작 위치에서 시야 범위를 벗어나면 안됨
                float fSqrDist = fDist.sqrMagnitude; // 거리 길이
                if (fSqrDist > nSightRange * nSightRange)
                {
                    return BRunStatus.Failure;
                }
            }
        }

        if (bNextAiStep == true)
        {
            // The end message carries pStateResult, and until its callback sets bCheckState the
            // step keeps returning Running.
            _tOwner.SendMessage("sendmgrAttackMoveEnd", pStateResult);
            if (bCheckState == false)
                return BRunStatus.Running;
            return BRunStatus.Return_Failure;
        }

        _tOwner.SendMessage("sendmgrAttackMoveRule", moveResult);

        return BRunStatus.Running;
    }
}
