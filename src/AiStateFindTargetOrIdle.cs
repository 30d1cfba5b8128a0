/*
 * Wanders while looking for a target: each tick it first tries to find one and returns Success
 * when it does, and in PvP it returns Failure at once rather than wandering. Otherwise it
 * alternates between IDLE and WALK phases of random length. In WALK it walks toward a point picked
 * by the current game mode's stage manager. _SetState is the only place that changes the phase; it
 * shares the phase timer, the time limit and the destination with DoTick, and reports every phase
 * change to the owner through SmHeroState.
 */
using UnityEngine;

public class AiStateFindTargetOrIdle : AiStateFindTarget
{
    protected CNavMeshAgent _pNma;
    protected float         _fSpeed;
    protected Vector3       _vDestination;
    /// <summary>
    /// Current phase; _SetState compares against it so that entry effects run only on an actual
    /// change.
    /// </summary>
    StateType       _eState;
    /// <summary>
    /// Seconds spent in the current phase; every _SetState call sets it back to 0.
    /// </summary>
    protected float _fStateTime;
    /// <summary>
    /// Random limit for the current phase, 1 to 3 s for IDLE and 2 to 4 s for WALK.
    /// </summary>
    protected float _fStateMaxTime;

    public AiStateFindTargetOrIdle(GameObject owner, ActorType at, PvpActorType pvpActor, CNavMeshAgent nma, int sight, float speed, System.Func<Transform> getTarget)
        : base(owner , at, pvpActor, sight, getTarget)
    {
        this._pNma  = nma;
        this._fSpeed    = speed;

        // Routes the base class's _pCanFight callback to _CbCanHited.
        _pCanFight.action = _CbCanHited;

    }

    public override void OnStateStart()
    {

        // The destination is picked before the first phase so that WALK has a point to head for.
        _SetDestination();

        // A zero speed means the actor can never walk, so it starts idle.
        if(_fSpeed != 0)
        {
            _SetState(StateType.WALK);
        }
        else
        {
            _SetState(StateType.IDLE);
        }
    }

    internal override BTree.BRunStatus DoTick()
    {
        bool bFind = _FindTarget();
        if(bFind)
        {
            // Vector3.zero marks "no destination", so the WALK case picks a new point the next
            // time it runs.
            _vDestination = Vector3.zero;
            _fStateTime = 0;
            return BTree.BRunStatus.Success;
        }

        if( PlayMode.bIsPvp && !bFind  )
        {
            return BTree.BRunStatus.Failure;
        }


        // The phase timer only advances on ticks where no target was found.
        _fStateTime += Time.deltaTime;
        switch (_eState)
        {
            case StateType.IDLE:
                {
                    if(_fStateTime > _fStateMaxTime)
                    {
                        _SetDestination();
                        _SetState(StateType.WALK);
                    }
                }

                break;
            case StateType.WALK:
                {
                    // A zero destination means none has been picked, for example after a target
                    // was found and cleared it.
                    if(_vDestination == Vector3.zero)
                    {
                        _SetDestination();
                        _SetState(StateType.WALK);
                    }

                    _pNma.Resume();
                    // Wandering moves at a quarter of the configured speed, so a speed of 8 walks
                    // at 2.
                    _pNma.SetDestination(_vDestination, _fSpeed/4);

                    float fDis = (_vDestination - owner.transform.position).sqrMagnitude;
                    // 0.25 is a squared distance, so the walk counts as arrived within 0.5 units.
                    if(fDis < 0.25f)
                    {
                        _SetState(StateType.IDLE);
                        return BTree.BRunStatus.Running;
                    }

                    // The walk ends on its time limit even if the point was not reached.
                    if(_fStateTime > _fStateMaxTime)
                    {
                        _SetState(StateType.IDLE);
                        return BTree.BRunStatus.Running;
                    }
                }
                break;
        }


        return BTree.BRunStatus.Running;
    }

    protected void _SetState(StateType state)
    {
        // A zero speed turns any requested phase into IDLE.
        if( _fSpeed == 0 )
        {
            state = StateType.IDLE;
        }

        // Entering IDLE clears the path and destination, and entering WALK resumes the agent.
        // Re-entering the same phase keeps its limit but still resets the timer below.
        if(_eState != state)
        {
            if(state == StateType.IDLE)
            {
                _pNma.ResetPath();
                _vDestination = Vector3.zero;
                _fStateMaxTime = UnityEngine.Random.Range(1.0f, 3.0f);
            }
            else if(state == StateType.WALK)
            {
                _pNma.Resume();
                _fStateMaxTime = UnityEngine.Random.Range(2.0f, 4.0f);
            }
        }

        _eState = state;

        _fStateTime = 0;

        if( owner != null)
        {
            owner.SendMessage("SmHeroState", _eState);
        }
    }

    protected void _SetDestination()
    {
        // Only STAGE and INFINITY_D pick a point; in other modes _vDestination keeps its current
        // value.
        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                StageMgr.PTR.PointInStep(ref _vDestination);
                break;
            case GameMode.INFINITY_D:
                InfinityStageMgr.PTR.PointInStep(ref _vDestination);
                break;
        }
    }
}
