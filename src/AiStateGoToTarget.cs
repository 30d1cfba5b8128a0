/*
 * Moves the owner toward its target until the target is within attack distance. OnStateStart asks
 * the owner, via SmAskTargetDis, for the target and attack distance. It then turns the owner
 * toward the target and, if the target is out of range, clears any old path and switches the owner
 * to RUN. Each DoTick measures the squared distance and returns Success once in range. It returns
 * Failure if it cannot move, and otherwise refreshes the speed and move-blocked state through
 * SendMessage callbacks before steering the agent. In world boss mode, bosses never move and
 * succeed at once.
 */
using BTree;
using UnityEngine;

/// <summary>
/// 把Owner靠近Target，并且贴到比AtkDis小一点的距离
/// </summary>
public class AiStateGoToTarget : BTreeState
{
    protected Transform                 _tOwner;
    protected CNavMeshAgent             _pNma;
    protected ActorType                 _eActorType;

    private MonType _eMonType;
    protected Transform                 _tTarget;
    protected float                     _fAtkDis;
    protected float                     _fSpeed;
    protected bool bStateResult;
    /// <summary>
    /// The owner answers SmAskTargetDis through this callback, which _CbAskTargetDis uses to
    /// overwrite _tTarget and _fAtkDis.
    /// </summary>
    protected ActionT1F1 _pAskTargetDis = new ActionT1F1();
    protected Vector3 _v3 = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);

    /// <summary>
    /// The owner reports its current move speed through this callback, which is wired to
    /// fNowMoveSpeed.
    /// </summary>
    protected ActionF1 _pNowMoveSpeed = new ActionF1();
    /// <summary>
    /// The owner reports whether movement is blocked through this callback, which is wired to
    /// isMovingResult.
    /// </summary>
    protected ActionB1 pMovingResult = new ActionB1();

    //初始化脑子
    public AiStateGoToTarget(GameObject owner, ActorType eActorType, MonType eMonType, CNavMeshAgent nma, float speed)
        : base("AiStateGoToTarget")
    {
        this.owner      = owner;
        // With no owner, _tOwner stays null; OnStateStart then returns early and DoTick returns
        // Failure.
        if(owner)
        {
            _tOwner = owner.transform;
        }
        _eActorType     = eActorType;
        _eMonType = eMonType;
        _pNma = nma;
        _fSpeed = speed;
        _pAskTargetDis.action = _CbAskTargetDis;
        _pNowMoveSpeed.action = fNowMoveSpeed;
        pMovingResult.action = isMovingResult;
    }

    //设定目标
    public Transform TARGET { set { _tTarget = value; } }
    public float ATKDIS { set { _fAtkDis = value; } }

    public override void OnStateStart()
    {
        if (!_tOwner) return;

        // If the owner's handler invokes the callback, target and attack distance are replaced
        // before the range check below.
        if (_pAskTargetDis != null)
        {
            _tOwner.SendMessage("SmAskTargetDis", _pAskTargetDis);
        }


        /// 此AI模式不移动
        if( PlayMode.bIsWorldboss )
        {
            if( _eMonType == MonType.BOSS )
            {
                return;
            }
        }

        if (_tTarget)
        {
            _tOwner.LookAt(_tTarget);

            Vector3 pos = _tTarget.position;

            if( PlayMode.bIsWorldboss )
            {
                // In world boss mode, the target point is the named child if the target has one,
                // and the target's own position otherwise.
                Transform t = _tTarget.transform.FindChild("ExtraPosition/Position_Center");
                if( t == null )
                {
                    pos = _tTarget.position;
                }
                else
                {
                    pos = t.position;
                }
            }

            // Squared distances are compared, so an attack distance of 3 means in range when fDis
            // is 9 or less.
            float fDis = (_tOwner.position - pos).sqrMagnitude;
            if (fDis > _fAtkDis * _fAtkDis)
            {
                // Stops the previous path before RUN is shown; DoTick sets the new destination.
                _pNma.ResetPath();          //关键
                _pNma.PathStop();
                _tOwner.SendMessage("SmHeroState", StateType.RUN);
            }
        }
    }

    //此状态为固定方式，无需复写
    internal override BRunStatus DoTick()
    {
        // Returns Failure while the owner, the agent or the target is missing.
        if (!_tOwner || _pNma == null || !_tTarget)
            return BRunStatus.Failure;

        /// 此AI模式不移动
        if (PlayMode.bIsWorldboss)
        {
            if (_eMonType == MonType.BOSS)
            {
                return BRunStatus.Success;
            }
        }

        Vector3 pos = _tTarget.position;

        if (PlayMode.bIsWorldboss)
        {
            Transform t = _tTarget.transform.FindChild("ExtraPosition/Position_Center");
            if (t == null)
            {
                pos = _tTarget.position;
            }
            else
            {
                pos = t.position;
            }
        }

        float fDis = (_tOwner.position - pos).sqrMagnitude;
        // An actor that cannot move and is out of range gives up instead of waiting.
        if(_fSpeed <= 0 && fDis > _fAtkDis * _fAtkDis)
        {
            return BRunStatus.Failure;
        }

        if (fDis <= _fAtkDis * _fAtkDis)
        {
            // In range, the agent is stopped so the next state starts from a standstill.
            _pNma.Stop();

            return BRunStatus.Success;
        }

        //상대방의 결빙이를 체크하여 흐름을 계속한다.
        if (movingpossibleCheck() == false) return BRunStatus.Running;

        _tOwner.SendMessage("SmHeroState", StateType.RUN);
        // The owner may update _fSpeed through fNowMoveSpeed before SetDestination uses it.
        _tOwner.SendMessage("sendNowMgrMoveSpeed", _pNowMoveSpeed);

        _pNma.SetDestination(pos, _fSpeed);
        return BRunStatus.Running;
    }

    protected void _CbAskTargetDis(Transform t, float f)
    {
        _tTarget = t;
        _fAtkDis = f;
    }

    protected void fNowMoveSpeed(float speed)
    {
        _fSpeed = speed;
    }

    public void isMovingResult(bool result)
    {
        bStateResult = result;
    }

    /// <summary>
    /// 상대방의 결빙이를 체크한다.
    /// 마족증강Ⅱ 적용사... 
    /// </summary>
    private bool movingpossibleCheck()
    {
        // bStateResult only changes if the owner invokes pMovingResult, so otherwise the last
        // reported value is reused; true means movement is blocked.
        _tOwner.SendMessage("sendmgrMovingImpossibleCheck", pMovingResult);

        if (bStateResult == true) return false;

        return true;
    }
}
