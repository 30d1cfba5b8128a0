/*
 * World-boss version of the repeat attack that skips the AINewTargetAttack checks. It keeps the
 * state Running until the owner reports IDLE, then sends step 2 each tick until bNextAiStep is
 * set. After the interval check passes, it returns Failure where AINewRepeatAttack returns
 * Success.
 */
using BTree;
using UnityEngine;
//월드보스 반복 공격 (2단계 액션)
public class AINewWorldBossRepeatAttack : AINewRepeatAttack
{
    //------------------------------------------- 생성자
    public AINewWorldBossRepeatAttack(string stateName) : base(stateName) { }

    public AINewWorldBossRepeatAttack(GameObject owner, Transform target, ActorType eActorType, PvpActorType ePvpActorType) : this("AINewWorldBossRepeatAttack")
    {
        Init(owner, target, eActorType, ePvpActorType);
        pTarget.action = getTarget;
        pStepResult.action = isStepResult;
        pStateResult.action = isStateResult;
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
        pStateResult.state = StateType.IDLE;
        _tOwner.SendMessage("sendmgrNowStateCheck", pStateResult);
        if (bCheckState == false)
            return BRunStatus.Running;

        if (bNextAiStep == true)
        {
            _tOwner.SendMessage("sendmgrStateIntervalCheck", pInterval);
            if (bIntervalResult == false)
                return BRunStatus.Running;
            // Failure, not Success, is what the enclosing tree sees when a repeat round completes.
            return BRunStatus.Failure;
        }

        pStepResult.i = 2;

        _tOwner.SendMessage("sendmgrAttackAction", pStepResult);

        return BRunStatus.Running;
    }

}
