/*
 * Extends the target search for an owner that follows a hero. When no target is found outside PVP,
 * it asks the owner for its slot index and hero transform, then runs to a formation point around
 * the hero or idles when close, and stays Running.
 */
using UnityEngine;
using BTree;

public class AiStateFindTargetOrFollowHero : AiStateFindTarget
{
    protected const float DISTANCE = 6.0f;

    protected int _iMyIdx;
    protected CNavMeshAgent _pNma;
	protected Transform _tHero;
    protected float _fSpeed;
	protected ActionI1 _pCb = new ActionI1();
    protected ActionT1 _pHeroCb = new ActionT1();
    protected ActionF1 _pNowMoveSpeed = new ActionF1();

    protected bool _bIsAccel;

	public AiStateFindTargetOrFollowHero(GameObject owner,
		ActorType at, PvpActorType pvpActor,
        CNavMeshAgent nma, 
		int sight, float speed,
		System.Func<Transform> getTarget)
		: base(owner, at, pvpActor, sight, getTarget)
	{
        _pNma = nma;
		_fSpeed = speed;
		_pCb.action = _CbMyIdx;
        _pHeroCb.action = _CbGetHero;
        _pCanFight.action = _CbCanHited;
        _pNowMoveSpeed.action = fNowMoveSpeed;
    }

    /// <summary>
    /// Unlike the base class, starting this state does not clear _tTarget.
    /// </summary>
    public override void OnStateStart()
    {
    }

    internal override BRunStatus DoTick()
    {
		bool bAct = _FindTarget();
		if (bAct)
		{
			return BRunStatus.Success;
		}
        else if (PlayMode.bIsPvp && bAct == false)
        {
            return BRunStatus.Failure;
        }
		
		owner.SendMessage("SmAskMyIdx", _pCb);
        owner.SendMessage("SmAskHeroTF", _pHeroCb);
        if (_tHero == null)
        {
            return BRunStatus.Failure;
        }

        float angle = _tHero.eulerAngles.y;
        // Example: hero yaw 0 and slot 0 give 120 degrees, so the point lies about 5.2 units along
        // x and 3 back along z at DISTANCE 6. Slot 1 uses 240 degrees.
        angle += 120 * (_iMyIdx + 1);
        Vector3 pos = _tHero.position;
        pos.x += Mathf.Sin(angle * Mathf.Deg2Rad) * DISTANCE;
        pos.z += Mathf.Cos(angle * Mathf.Deg2Rad) * DISTANCE;

		// Distance is measured to the hero itself, not to the formation point.
		float lenght = (_tHero.position - _tOwner.position).sqrMagnitude;

		if (lenght > DISTANCE * DISTANCE)
		{
			// At 12 units or more, acceleration latches on and doubles the speed. It stays on
			// until the owner is back within 6 units.
			if (lenght >= (DISTANCE * 2.0f) * (DISTANCE * 2.0f))
			{
				_bIsAccel = true;
			}
			_pNma.Resume();
			owner.SendMessage("SmHeroState", StateType.RUN);
			// The owner's current move speed, if reported, replaces _fSpeed before any doubling.
			owner.SendMessage("sendNowMgrMoveSpeed", _pNowMoveSpeed);
			float speed = _bIsAccel ? _fSpeed * 2 : _fSpeed;
			_pNma.SetDestination(pos, speed);
		}
		else
		{
			_bIsAccel = false;
			_pNma.ResetPath();
			owner.SendMessage("SmHeroState", StateType.IDLE);
		}
        return BRunStatus.Running;
    }

    protected void _CbMyIdx(int idx)
    {
        _iMyIdx = idx;
    }

    protected void _CbGetHero(Transform tf)
    {
        _tHero = tf;
    }
    protected void fNowMoveSpeed(float speed)
    {
        _fSpeed = speed;
    }
}
