/*
 * Repeats the step-2 attack action for as long as the AINewTargetAttack checks succeed. Each tick
 * it sends step 2 to the owner until the step callback sets bNextAiStep, then waits for the attack
 * interval check and returns Success. Any target-check Failure, even with no target, keeps the
 * state Running until the owner reports IDLE.
 */
using BTree;
using UnityEngine;
//반복 공격 (2단계 액션)
public class AINewRepeatAttack : AINewTargetAttack
{
    private bool bEvadeResult;

    protected ActionB1 pEvade = new ActionB1();
    //------------------------------------------- 생성자
    public AINewRepeatAttack(string stateName) : base(stateName) { }

    public AINewRepeatAttack(GameObject owner, Transform target, ActorType eActorType, PvpActorType ePvpActorType) : this("AINewRepeatAttack")
    {
        Init(owner, target, eActorType, ePvpActorType);
        pTarget.action = getTarget;
        pStepResult.action = isStepResult;
        pStateResult.action = isStateResult;
        pInterval.action = isbIntervalResult;
        pEvade.action = isbEvadeResult;
    }

    public override void Init(GameObject owner, Transform target, ActorType eActorType, PvpActorType ePvpActorType)
    {
        base.Init(owner, target, eActorType, ePvpActorType);
    }
    //-------------------------------------------
    public override void OnStateStart()
    {
        bNextAiStep = false;
    }

    internal override BRunStatus DoTick()
    {
        BRunStatus result = base.DoTick();

        switch (result)
        {
            case BRunStatus.Success:
                break;
            case BRunStatus.Failure:
                // Unlike AINewFirstAttack, there is no early exit here for a null target.
                pStateResult.state = StateType.IDLE;

                _tOwner.SendMessage("sendmgrNowStateCheck", pStateResult);
                if (bCheckState == false)
                    return BRunStatus.Running;

                return result;
            default:
                return result;
        }

        if (bNextAiStep == true)
        {
            // The interval reply sets bIntervalResult; while it is false, the state stays Running
            // even though the step is done.
            _tOwner.SendMessage("sendmgrStateIntervalCheck", pInterval);
            if (bIntervalResult == false)
                return BRunStatus.Running;
            return BRunStatus.Success;
        }

        pStepResult.i = 2;

        _tOwner.SendMessage("sendmgrAttackAction", pStepResult);

        return BRunStatus.Running;
    }
    public void isbEvadeResult(bool result)
    {
        bEvadeResult = result;
    }
}
