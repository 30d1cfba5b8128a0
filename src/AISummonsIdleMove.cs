/*
 * Lets a summoned creature wander for a cooldown period and then stop. It shares the IDLE/WALK
 * wandering of AIStageIdleMove, with shorter IDLE pauses of 0.5 to 1.5 seconds, but ends on a
 * timer instead of on damage. fSummonsCooltime counts down by frame time; once it drops below
 * zero, it is reset to the static cooltime, the agent is stopped, IDLE is sent to the owner and
 * the state returns Success. While the owner is DOWN, STUN or STANDUP, the tick does nothing and
 * stays Running.
 */
using BTree;
using UnityEngine;

//소환수가 쿨타임 동안 주변을 배회하는 단계
public class AISummonsIdleMove : BTreeState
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
    private float fWalkSpeed;
    private int nSightRange;
    private Vector3 vRegenPos;
    private Vector3 vDestPos;
    private StateType _eState;

    protected float _fStateTime = 0f;
    protected float _fStateMaxTime = 0f;

    /// <summary>
    /// Holds the remaining wander time. It is reset only at construction and on expiry, so time
    /// left over from an interrupted run carries into the next OnStateStart.
    /// </summary>
    protected float fSummonsCooltime;
    protected ActionT1 pTarget = new ActionT1();

    protected ActionF1 pSpeedResult = new ActionF1();

    protected ActionNowState pStateResult;
    // -------------------쿨타임 변수선언
    public static float cooltime = 2f;
    //------------------------------------------- 생성자
    public AISummonsIdleMove(string stateName) : base(stateName) { }

    public AISummonsIdleMove(GameObject owner, ActorType eActorType, PvpActorType ePvpActorType, CNavMeshAgent nma, float moveSpeed, float walkSpeed, int sightRange) : this("AISummonsIdleMove")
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

        fSummonsCooltime = cooltime;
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
        fMoveSpeed = fSpeedResult;

        //걸을때의 속도 조정을 위한 스피드 체크
        _tOwner.SendMessage("sendmgrWalkSpeedUpdate", pSpeedResult);
        // Taken after fMoveSpeed was copied, since both speed queries reuse pSpeedResult and
        // fSpeedResult.
        fWalkSpeed = fSpeedResult;

       _tOwner.SendMessage("sendmgrNowState", pStateResult);

        switch (nowState)
        {
            // These states also pause the cooldown, because the countdown below is skipped.
            case StateType.DOWN:
            case StateType.STUN:
            case StateType.STANDUP:
                return BRunStatus.Running;
        }

        //쿨타임만큼 하고 멈추게
        if (fSummonsCooltime != 0f)
        {
            // For example, starting from 2 with a steady 0.016-second frame, the value first drops
            // below zero after 126 ticks.
            fSummonsCooltime -= Time.deltaTime;
            Dbg.Warning(4, string.Format("fSummonsCooltime_{0}", fSummonsCooltime));

            //쿨타임이 끝나면 정지하게 한다
            if (fSummonsCooltime < 0f)
            {
                // Reset before returning so that the next run starts with a full cooldown.
                fSummonsCooltime = cooltime;
                _pNma.ResetPath();
                _pNma.PathStop();
                vDestPos = Vector3.zero;
                // Sent directly rather than through _SetState, so _eState is not updated, and a
                // later _SetState(WALK) after an interrupted walk counts as no change.
                _tOwner.SendMessage("SmHeroState", StateType.IDLE);
                return BRunStatus.Success;
            }
        }

        StrollOrIdle();

        return BRunStatus.Running;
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
            // With a zero run speed, every request becomes IDLE, so the summon only pauses until
            // the cooldown ends.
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

                //쿨타임을 할때의 대기 상태시간
                _fStateMaxTime = Random.Range(0.5f, 1.5f);
            }
            //걷기 상태
            else if (state == StateType.WALK)
            {
                _fStateMaxTime = Random.Range(2f, 4f);
            }
        }
        _eState = state;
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
            // Zero velocity with a destination set falls to the else branch below, which picks a
            // fresh point.
            case StateType.WALK:
                //걸을때를 체크해야한다.
                _pNma.setSpeed(fWalkSpeed);
                //길도 정해지고, 이동중이면
                if (vDestPos != Vector3.zero && _pNma.getVelocity() != Vector3.zero)
                {
                    //남은 거리가 0.5 이하이거나 허용시간을 넘어서면
                    float sqrDist = (vDestPos - _tOwner.position).sqrMagnitude;
                    // Squared lengths again: a point 0.3 away gives 0.09, which is below 0.25, and
                    // switches to IDLE.
                    if (sqrDist < 0.5f * 0.5f || _fStateTime > _fStateMaxTime)
                    {
                        _SetState(StateType.IDLE);
                    }
                }
                else
                {
                    _SetDestination();
                    // The new path uses the run speed; the walk speed is set on later WALK ticks.
                    _pNma.SetDestination(vDestPos, fMoveSpeed);
                }
                break;
        }
    }

    protected void _SetDestination() //위치 선정
    {
        switch (PlayMode.eGameMode)
        {
            // Other game modes leave vDestPos unchanged, so while it is zero the else branch
            // retries on every tick.
            case GameMode.STAGE:
                StageMgr.PTR.PointInStep(ref vDestPos);

                break;
            case GameMode.INFINITY_D:
                InfinityStageMgr.PTR.PointInStep(ref vDestPos);
                break;
        }
    }

}
