/*
 * Makes an actor wander around the current stage step. The state alternates between IDLE, lasting
 * a random 1 to 3 seconds, and WALK, lasting at most 2 to 4 seconds, and each change sends the new
 * state to the owner for animation. Every tick it refreshes the run and walk speeds and the
 * owner's current state. A DAMAGE state stops the navigation agent and ends the wandering with
 * Success; otherwise the state keeps Running. Destinations come from the stage or infinity
 * manager, and a zero run speed keeps the actor idle.
 */
using BTree;
using UnityEngine;

//스테이지에서 대기하며 주변을 배회하는 단계
public class AIStageIdleMove : BTreeState
{
    protected Transform _tOwner;
    protected CNavMeshAgent _pNma;
    protected ActorType _eActorType;
    protected PvpActorType _ePvpActorType;

    protected float fSpeedResult;

    protected StateType nowState;

    protected Transform _tTarget;
    protected Vector3 vTargetMoveStartPos;
    private float fMoveSpeed;
    /// <summary>
    /// Starts at 2 regardless of the walkSpeed argument and is replaced from the owner on every
    /// tick.
    /// </summary>
    private float fWalkSpeed;
    private int nSightRange;
    private Vector3 vRegenPos;
    /// <summary>
    /// Vector3.zero marks "no destination", so a picked point exactly at the origin is treated the
    /// same way.
    /// </summary>
    private Vector3 vDestPos;
    private StateType _eState;

    protected float _fStateTime = 0f;
    protected float _fStateMaxTime = 0f;

    protected ActionT1 pTarget = new ActionT1();

    protected ActionF1 pSpeedResult = new ActionF1();

    protected ActionNowState pStateResult;
    //------------------------------------------- 생성자
    public AIStageIdleMove(string stateName) : base(stateName) { }

    public AIStageIdleMove(GameObject owner, ActorType eActorType, PvpActorType ePvpActorType, CNavMeshAgent nma, float moveSpeed, float walkSpeed, int sightRange) : this("AIStageIdleMove")
    {
        this.owner = owner;
        if (owner) _tOwner = owner.transform;
        _pNma = nma;
        _eActorType = eActorType;
        _ePvpActorType = ePvpActorType;
        pSpeedResult.action = isSpeedResult;
        pStateResult.actionState = getStateResult;
        fMoveSpeed = moveSpeed;
        fWalkSpeed = 2f;
        nSightRange = sightRange;
        pTarget.action = getTarget;

    }

    public override void OnStateStart()
    {
        _tTarget = null;
        //스테이지는 돌아다닌다.
        //단, 속도가 0이면 그 반경내에서 안돌아다닌다.
        if (fMoveSpeed != 0f)
        {
            _SetState(StateType.WALK);
        }
        else
        {
            _SetState(StateType.IDLE);
        }
    }

    internal override BRunStatus DoTick()
    {
        //피격 등에의한 속도 조정 위한 스피드 체크
        _tOwner.SendMessage("sendmgrMoveSpeedUpdate", pSpeedResult);
        // Copied before the next message reuses pSpeedResult, which overwrites fSpeedResult with
        // the walk speed.
        fMoveSpeed = fSpeedResult;

        //걸을때의 속도 조정을 위한 스피드 체크
        _tOwner.SendMessage("sendmgrWalkSpeedUpdate", pSpeedResult);
        fWalkSpeed = fSpeedResult;

       _tOwner.SendMessage("sendmgrNowState", pStateResult);

        switch (nowState)
        {
            case StateType.DAMAGE:
                // Refreshes _tTarget, which OnStateStart cleared, before the path is stopped and
                // the state ends.
                _tOwner.SendMessage("SmGetTarget", pTarget);
                _pNma.ResetPath();
                _pNma.PathStop();
                vDestPos = Vector3.zero;

                return BRunStatus.Success;
            default:
                StrollOrIdle();
                return BRunStatus.Running;
        }
    }

    public void isSpeedResult(float speed)
    {
        fSpeedResult = speed;
    }

    public void getStateResult(StateType result)
    {
        nowState = result;
    }

    protected void getTarget(Transform target)
    {
        _tTarget = target;
    }

    protected void _SetState(StateType state)
    {
        //속도가 0이면 멈춘다.
        if (fMoveSpeed == 0f)
        {
            // This override also covers the IDLE-to-WALK switch in StrollOrIdle. A stopped actor
            // therefore goes from IDLE back to IDLE, keeps its earlier duration and restarts the
            // timer.
            state = StateType.IDLE;
        }
        //상태 변화가 될때
        if (_eState != state)
        {
            //대기 상태
            if (state == StateType.IDLE)
            {
                _pNma.ResetPath();
                _pNma.PathStop();
                vDestPos = Vector3.zero;

                _fStateMaxTime = Random.Range(1f, 3f);
            }
            //걷기 상태
            else if (state == StateType.WALK)
            {
                _fStateMaxTime = Random.Range(2f, 4f);
            }
        }
        _eState = state;
        // The timer restarts even when the state is unchanged.
        _fStateTime = 0;
        //애니매이션을 변환시켜준다.
        if (_tOwner != null)
            _tOwner.SendMessage("SmHeroState", _eState);
    }

    private void StrollOrIdle()
    {
        _fStateTime += Time.deltaTime;
        switch (_eState)
        {
            case StateType.IDLE:
                if (_fStateTime > _fStateMaxTime)
                {
                    _SetState(StateType.WALK);
                }
                break;
            // The arrival check runs only while a destination is set and the agent is moving; a
            // stopped agent with a destination falls to the else branch and gets a new point.
            case StateType.WALK:
                //걸을때를 체크해야한다.
                _pNma.setSpeed(fWalkSpeed);
                //길도 정해지고, 이동중이면
                if (vDestPos != Vector3.zero && _pNma.getVelocity() != Vector3.zero)
                {
                    //남은 거리가 0.5 이하이거나 허용시간을 넘어서면
                    float sqrDist = (vDestPos - _tOwner.position).sqrMagnitude;
                    // These are squared lengths: a point 0.4 away gives 0.16, which is below 0.25,
                    // and ends the walk.
                    if (sqrDist < 0.5f * 0.5f || _fStateTime > _fStateMaxTime)
                    {
                        _SetState(StateType.IDLE);
                    }
                }
                else
                {
                    _SetDestination();
                    // The path uses the run speed, while setSpeed applies the walk speed on the
                    // following WALK ticks.
                    _pNma.SetDestination(vDestPos, fMoveSpeed);
                }
                break;
        }
    }

    protected void _SetDestination() //위치 선정
    {
        // In any other game mode, vDestPos keeps its current value.
        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                StageMgr.PTR.PointInStep(ref vDestPos);

                break;
            case GameMode.INFINITY_D:
                InfinityStageMgr.PTR.PointInStep(ref vDestPos);
                break;
        }
    }

}
