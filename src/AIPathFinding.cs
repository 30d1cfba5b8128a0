/*
 * Moves the actor along a path until it is within range of its action target. Each tick the owner
 * is asked to path-find, and the state succeeds once the path callback reports arrival through
 * bNextAiStep. Heroes and transformers in stage or infinity mode first ask whether to advance to
 * the next step, and leave with Failure if the answer is true. Monsters clear their helpers every
 * tick. Reset asks the owner to drop the current path.
 */
using BTree;
using UnityEngine;
//액션 사거리 안에 도착할 때까지 길찾기 이동
public class AIPathFinding : BTreeState
{
    protected Transform _tOwner;
    protected ActorType _eActorType;
    protected PvpActorType _ePvpActorType;

    private bool bNextAiStep = false;
    protected bool bCheckState;
    protected bool bNextStepMoveResult;

    protected ActionB1 pPathResult = new ActionB1();
    protected ActionState1B1 pStateResult = new ActionState1B1();
    protected ActionB1ParamI1 pNextStepMoveResult = new ActionB1ParamI1();
    // ------------------------------------------  생성자 
    public AIPathFinding(string stateName) : base(stateName) { }

    public AIPathFinding(GameObject owner, ActorType eActorType, PvpActorType ePvpActorType) : this("AIPathFinding")
    {
        this.owner = owner;
        if (owner) _tOwner = owner.transform;
        _eActorType = eActorType;
        _ePvpActorType = ePvpActorType;
        pPathResult.action = isPathResult;
        pStateResult.action = isStateResult;
        pNextStepMoveResult.action = isNextStepMoveResult;
    }
    // -----------------------------------------

    public override void OnStateStart()
    {
        if (_eActorType == ActorType.MON)
        {
            _tOwner.SendMessage("sendmgrAiAfterAttack", false);
        }
    }

    internal override BRunStatus DoTick()
    {

        if (PlayMode.bIsStage == true || PlayMode.bIsInfinity == true)
        {
            if (_eActorType == ActorType.HERO || _eActorType == ActorType.TRANSFORMER)
            {
                // A true reply in bNextStepMoveResult ends this state with Failure before any path
                // request is sent.
                _tOwner.SendMessage("SmNextStepMove", pNextStepMoveResult);
                if (bNextStepMoveResult == true)
                    return BRunStatus.Failure;
            }
        }

        if (_eActorType == ActorType.MON)
        {
            owner.SendMessage("sendmgrHelperClear");
        }

        owner.SendMessage("sendmgrPathFind", pPathResult);

        // bNextAiStep is not cleared when the state starts, so it keeps the last value delivered
        // by isPathResult.
        if (bNextAiStep == true)
        {
            return BRunStatus.Success;
        }
        return BRunStatus.Running;
    }

    protected internal override void Reset()
    {
        //액션 타갯 패스를 초기화 시킨다
        //ex)연속공격중 선두대상이 사거리에서 벗어났음.
        owner.SendMessage("sendmgrPathFindReset", pPathResult);
    }

    //----- 액션2를 실행할 만큼 다가갔는가?
    protected void isPathResult(bool result)
    {
        bNextAiStep = result;
    }

    protected void isStateResult(bool result)
    {
        bCheckState = result;
    }

    protected void isNextStepMoveResult(bool result)
    {
        bNextStepMoveResult = result;
    }
}
