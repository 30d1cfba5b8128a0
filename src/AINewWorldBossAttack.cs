/*
 * World-boss variant of the first attack turn that skips the AINewTargetAttack target checks
 * entirely. Each tick it waits until the owner reports IDLE. It then sends step 3 when the
 * second-attack condition holds, or step 1 otherwise. Once the step callback sets bNextAiStep, it
 * returns Success after the interval check passes.
 */
using BTree;
using UnityEngine;

//첫턴 공격 
public class AINewWorldBossAttack : AINewFirstAttack
{
    //------------------------------------------- 생성자
    public AINewWorldBossAttack(string stateName) : base(stateName) { }

    public AINewWorldBossAttack(GameObject owner, Transform target, ActorType eActorType, PvpActorType ePvpActorType) : this("AINewWorldBossAttack")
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
        // Because base.DoTick is not called, no target, death or restraint check runs here, and
        // only the owner's IDLE state gates each tick.
        pStateResult.state = StateType.IDLE;


        _tOwner.SendMessage("sendmgrNowStateCheck", pStateResult);
        if (bCheckState == false)
            return BRunStatus.Running;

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
}
