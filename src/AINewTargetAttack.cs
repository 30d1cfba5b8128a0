/*
 * Common base for the attack states. It holds the owner, the target and the callback holders that
 * other components fill in through SendMessage. DoTick fetches the current target from the owner
 * and returns Success only when all of these hold: the target exists, is active in the hierarchy
 * and has no "spot" in its name, the owner's restraint check is clear, and the target does not
 * report DEATH. AINewAttackMoveRule, AINewFirstAttack and AINewRepeatAttack call it first and
 * treat any other status as a reason to stop or wait.
 */
using BTree;
using UnityEngine;

//공격을 준비하는 단계
public class AINewTargetAttack : BTreeState
{
    protected Transform _tOwner;
    protected ActorType _eActorType;
    protected PvpActorType _ePvpActorType;

    /// <summary>
    /// Set by step or move callbacks in derived states and cleared in their OnStateStart.
    /// </summary>
    protected bool bNextAiStep = false;

    protected Transform _tTarget;

    protected int nStepAction = 0;

    /// <summary>
    /// Holds the shared answer for every state query sent through pStateResult; its meaning depends
    /// on which state was asked about last.
    /// </summary>
    protected bool bCheckState;

    protected StateType eNowState; //현재상태

    protected bool bIntervalResult; //공격 인터벌 체크

    protected bool bActionMecCheck;//스턴,침묵이 걸림

    protected ActionT1 pTarget = new ActionT1();
    protected ActionB1ParamI1 pStepResult = new ActionB1ParamI1();
    protected ActionState1B1 pStateResult = new ActionState1B1();
    protected ActionMecCheck pActionMecCheck;
    protected ActionB1 pInterval = new ActionB1();

    //------------------------------------------- 생성자
    public AINewTargetAttack(string stateName) : base(stateName) { }

    public AINewTargetAttack(GameObject owner, Transform target, ActorType eActorType, PvpActorType ePvpActorType) : this("AINewTargetAttack")
    {
        this.owner = owner;
        if (owner) _tOwner = owner.transform;
        _eActorType = eActorType;
        _ePvpActorType = ePvpActorType;
        pTarget.action = getTarget;
    }

    public virtual void Init(GameObject owner, Transform target, ActorType eActorType, PvpActorType ePvpActorType)
    {
        this.owner = owner;
        if (owner) _tOwner = owner.transform;
        _eActorType = eActorType;
        _ePvpActorType = ePvpActorType;
        pStateResult.action = isStateResult;
        pActionMecCheck.action = isActionMecCheck;
    }
    //-------------------------------------------

    public override void OnStateStart()
    {
        _tOwner.SendMessage("SmGetTarget", pTarget);
    }

    internal override BRunStatus DoTick()
    {
        // The target is re-read every tick; getTarget overwrites _tTarget with whatever the owner
        // supplies, possibly null.
        _tOwner.SendMessage("SmGetTarget", pTarget);

        if (_tTarget == null)
        {
            return BRunStatus.Failure;
        }
        //타겟의 상탯값이 비활성화면
        if (!_tTarget.gameObject.activeInHierarchy)
        {
            return BRunStatus.Failure;
        }
        //타겟의 이름이 spot이면 (평시-아티펙트타겟지점취급-탐색실패)
        if (_tTarget.name.ToLower().Contains("spot"))
        {
            // ToLower makes the match case-insensitive, so names such as "Spot" or "SPOT_1" fail
            // as well.
            return BRunStatus.Failure;
        }

        pActionMecCheck.target = _tTarget;

        _tOwner.SendMessage("sendmgrSkillMceCheck", pActionMecCheck);

        if (bActionMecCheck)
        {
            // The target is dropped, so the next tick has to fetch it again before any check can
            // pass.
            _tTarget = null;
            return BRunStatus.Failure;
        }

        //현재 상태가 Death가 아니면 실행, 그게 아니면 Failure
        pStateResult.state = StateType.DEATH;
        _tTarget.SendMessage("sendmgrNowStateCheck", pStateResult);
        if (bCheckState == true)
            return BRunStatus.Failure;

        return BRunStatus.Success;
    }

    protected void getTarget(Transform target)
    {
        _tTarget = target;
    }

    protected void isStepResult(bool result)
    {
        bNextAiStep = result;
    }

    protected void isStateResult(bool result) //죽음 체크
    {
        bCheckState = result;
    }

    protected void isbIntervalResult(bool result)
    {
        bIntervalResult = result;
    }

    protected void isActionMecCheck(bool result)
    {
        bActionMecCheck = result;
    }
}
