/*
 * Runs the first attack turn once the AINewTargetAttack checks succeed. Each tick it asks the
 * owner whether the second-attack condition holds and sends action step 3 if so, otherwise step 1.
 * The owner's reply through pStepResult sets bNextAiStep, after which the state only waits for the
 * attack interval check before returning Success. When the target checks fail but a target is
 * still held, the state waits for the owner to report IDLE before passing the Failure up.
 */
using BTree;
using UnityEngine;

//첫턴 공격 
public class AINewFirstAttack : AINewTargetAttack
{
    /// <summary>
    /// Written by isConditionResult and read right after the condition message is sent.
    /// </summary>
    public bool bConditionResult;
    public ActionB1 conditionResult = new ActionB1();
    //------------------------------------------- 생성자
    public AINewFirstAttack(string stateName) : base(stateName) { }

    public AINewFirstAttack(GameObject owner, Transform target, ActorType eActorType, PvpActorType ePvpActorType) : this("AINewFirstAttack")
    {
        Init(owner, target, eActorType, ePvpActorType);
        pTarget.action = getTarget;
        pStepResult.action = isStepResult;
        pStateResult.action = isStateResult;
        conditionResult.action = isConditionResult;
        pInterval.action = isbIntervalResult;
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
                // A null target fails at once; a target that failed one of the other checks keeps
                // the state Running until the owner reports IDLE.
                if (_tTarget == null)
                    return BRunStatus.Failure;

                // pStateResult is shared with the base death check, so the queried state must be
                // set before each send; at this point bCheckState means the owner is idle.
                pStateResult.state = StateType.IDLE;

                _tOwner.SendMessage("sendmgrNowStateCheck", pStateResult);
                if (bCheckState == false)
                    return BRunStatus.Running;

                return result;
            default:
                return result;
        }

        //------------액션 스킬 체크가 끝난후
        //스킬 사용기준이 t/f -> true

        if (bNextAiStep == true)
        {
            _tOwner.SendMessage("sendmgrStateIntervalCheck", pInterval);
            if (bIntervalResult == false)
                return BRunStatus.Running;
            return BRunStatus.Success;
        }

        //다음스텝 액션을 위한 
        if (SecondAttack() == false)
        {
            //그러면 첫액션을 실행함.
            FirstAttack();
        }

        return BRunStatus.Running;
    }

    public BRunStatus FirstAttack()
    {
        // Step 1 is the first action; SecondAttack sends 3 for the follow-up, and DoTick returns
        // Running itself.
        pStepResult.i = 1; //단계설정

        //AttackActioning 단계를 알려줌
        _tOwner.SendMessage("sendmgrAttackAction", pStepResult);

        return BRunStatus.Running;
    }

    public bool SecondAttack()
    {
        if (secondAttackCondition() == false)
            return false;

        //3단계 값을 건네주어 두번째 공격을 실행시킴.
        pStepResult.i = 3;
        _tOwner.SendMessage("sendmgrAttackAction", pStepResult);
        return true;
    }

    protected bool secondAttackCondition()
    {
        _tOwner.SendMessage("sendmgrSecondAttackCondition", conditionResult);
        return bConditionResult;
    }

    protected void isConditionResult(bool result)
    {
        bConditionResult = result;
    }
}
