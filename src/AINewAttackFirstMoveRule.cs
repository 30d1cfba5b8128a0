/*
 * Moves an actor toward its target for the first action, without the target checks that
 * AINewTargetAttack runs. Each tick it refreshes the move speed through the shared speed callback.
 * It ends at once with Success when that speed is zero or a boss is fighting in world-boss mode,
 * and it fails a non-aggro monster that strays beyond its sight range from where the state began.
 * Otherwise it keeps asking the owner to move until the move callback reports arrival. The stop
 * cases return Success where AINewAttackMoveRule returns Return_Failure.
 */
using BTree;
using UnityEngine;
//몬스터 사정거리 만큼 가까워지면 이동중지, 길찾기 중지
// 첫 액션 스킬 사용 사거리 에서 이동중지
//item 때문에 스피드 체크는 여기서 합니다.
public class AINewAttackFirstMoveRule : AINewAttackMoveRule
{
    /// <summary>
    /// A separate field from the base class's private field of the same name; the constructor wires
    /// this one to the overriding isMoveResult.
    /// </summary>
    ActionB1 moveResult = new ActionB1();
    //------------------------------------------- 생성자
    public AINewAttackFirstMoveRule(string stateName) : base(stateName) { }

    public AINewAttackFirstMoveRule(GameObject owner, Transform target, ActorType eActorType, PvpActorType ePvpActorType, MonType eMontype, float moveSpeed, int sightRange) : this("AINewAttackFirstMoveRule")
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
        // This is the anchor for the sight-range leash in DoTick, and it is taken again each time
        // the state starts.
        vStartPos = _tOwner.position;
    }
    public override void isMoveResult(bool result)
    {
        //해당 자리로 이동했다.
        bNextAiStep = result;
    }

    public override void isSpeedResult(float speed)
    {
        fSpeedResult = speed;
    }

    internal override BRunStatus DoTick()
    {
        _tOwner.SendMessage("sendmgrMoveSpeedUpdate", pSpeedResult);
        fMoveSpeed = fSpeedResult;

        if (fMoveSpeed == 0f)
        {
            return BRunStatus.Success;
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
                // Squared lengths avoid a square root: with nSightRange 5 the limit is 25, so
                // drifting 6 units (36) fails, and a range of 0 fails on any movement at all.
                if (fSqrDist > nSightRange * nSightRange)
                {
                    return BRunStatus.Failure;
                }
            }
        }

        if (bNextAiStep == true)
        {
            _tOwner.SendMessage("sendmgrAttackMoveEnd", pStateResult);
            if (bCheckState == false)
                return BRunStatus.Running;

            return BRunStatus.Success;
        }

        _tOwner.SendMessage("sendmgrAttackMoveRule", moveResult);

        return BRunStatus.Running;
    }
}
