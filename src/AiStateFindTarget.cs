/*
 * Behaviour-tree node that picks the nearest valid enemy for its owner. _FindTarget fills
 * _lsTargets from the team, monster or PVP manager for the current game mode. It drops candidates
 * that answer SmAskCanFight with false and, outside PVP, those beyond _iSight, then sends the
 * nearest survivor to the owner with SmFindTarget. When nothing remains, stage mode can fall back
 * to the _fcGetTarget delegate within 1.5 times the sight, and a stage hero or transformer left
 * without a target asks the owner to move to the next step.
 */
using System.Collections.Generic;
using UnityEngine;
using BTree;

public class AiStateFindTarget : BTreeState
{
	protected Transform _tOwner;
	protected ActorType _eActorType;
	protected PvpActorType _ePvpActorType;

	protected int _iSight;
	protected Transform _tTarget;
	protected bool _bKeepTarget;
	/// <summary>
	/// Loop index shared with _CbCanHited, which removes rejected candidates and steps it back.
	/// </summary>
	protected int _i;
	protected bool _bStapMove;

	protected List<Transform> _lsTargets = new List<Transform>();
	protected ActionT1B1 _pCanFight = new ActionT1B1();
	protected ActionB1ParamI1 _pMoveParam = new ActionB1ParamI1();

	private System.Func<Transform> _fcGetTarget;
    Transform tPos;

	public AiStateFindTarget(string name)
		: base(name)
	{
	}

	public AiStateFindTarget(GameObject owner,
		ActorType eActorType, PvpActorType ePvpActorType,
		int sight, System.Func<Transform> getTarget
	)
		: this("AiStateFindTarget")
	{
		this.owner = owner;
		if (owner)
		{
			_tOwner = owner.transform;
		}

		_eActorType = eActorType;
		_ePvpActorType = ePvpActorType;
		_iSight = sight;
		_fcGetTarget = getTarget;

		_pCanFight.action = _CbCanHited;
		_pMoveParam.action = _pMoveResult;
        
        // Optional centre point. When it is found, sight distances are measured from it instead of
        // the owner's pivot.
        tPos = _tOwner.FindChild("ExtraPosition/Position_Center");
	}

	public override void OnStateStart()
	{
		_tTarget = null;
	}

	internal override BRunStatus DoTick()
	{
		bool bAct = _FindTarget();
		if (bAct)
		{
			return BRunStatus.Success;
		}
		return BRunStatus.Failure;
	}

	/// <summary>
	/// Returns true only when a target was chosen and sent to the owner.
	/// </summary>
	protected bool _FindTarget()
	{
		if (!_tOwner)
		{
			return false;
		}

		switch (PlayMode.eGameMode)
		{
			case GameMode.STAGE:
				_FindTargetToStage();
				break;

			case GameMode.WORLDBOSS:
                _FindTargetToBossStage();
				break;


			case GameMode.PVP:
				_FindTargetToPvp();
				break;

			case GameMode.INFINITY_D:
				_FindTargetToInfinityDungeon();
				break;
		}

		if (_lsTargets.Count == 0)
		{
			return false;
		}

		// 전투 가능한 애들만 추리기
		for (_i = 0; _i < _lsTargets.Count; _i++)
		{
			// Destroyed or inactive candidates are skipped without being asked, so they stay in
			// the list.
			Transform tf = _lsTargets[_i];
			if (!tf || !tf.gameObject.activeInHierarchy)
			{
				continue;
			}

			// Because SendMessage is synchronous, a false answer removes tf and decrements _i
			// inside this call, so the loop does not skip the next entry.
			tf.SendMessage("SmAskCanFight", _pCanFight);
		}

		if (!PlayMode.bIsPvp)
		{
			// 소지역 이탈 처리
			for (int i = 0; i < _lsTargets.Count; i++)
			{
				Transform tf = _lsTargets[i];
				Vector3 vPos = _tOwner.position;
                if( tPos != null )
                    vPos = tPos.position;
                
				Vector3 otherPos = tf.position;
                if (PlayMode.bIsWorldboss)
                {
                    // World-boss candidates are measured from their centre child when they have
                    // one.
                    Transform ttf = tf.transform.FindChild("ExtraPosition/Position_Center");
                    if (!ttf)
                    {
                        otherPos = tf.position;
                    }

                    else
                    {
                        otherPos = ttf.position;
                    }
                }

                float length = (otherPos - vPos).sqrMagnitude;
                // Example: _iSight 20 keeps candidates up to 400 squared units away. Removing tf
                // and stepping i back re-checks the entry that shifted into its slot.
                if (length > _iSight * _iSight)
                {
                    _lsTargets.Remove(tf);
                    i--;
                }
			}
		}

		if (_lsTargets.Count == 0)
		{
			if (PlayMode.bIsPvp)
			{
				return false;
			}

            if (PlayMode.bIsStage)
            {
                Transform Target = _fcGetTarget();
                if (Target != null)
                {
                    Vector3 vPos = _tOwner.position;
                    if (tPos != null)
                        vPos = tPos.position;

                    float diffLength = (vPos - Target.position).sqrMagnitude;

                    // Example: _iSight 10 widens the fallback radius to 15, accepting 225 squared
                    // units or less.
                    if (diffLength <= _iSight * 1.5f * (_iSight * 1.5f))
                        _tTarget = Target;
                    else
                        _tTarget = null;
                }
            }
		}
		else
		{
			// Utils.Nearest is given the owner's pivot position, not tPos.
			_tTarget = Utils.Nearest(_tOwner.position, ref _lsTargets);
		}

		if (!_tTarget)
		{
            // Only stage heroes and transformers ask to move on; _pMoveResult records a refusal in
            // _bStapMove.
            if (_eActorType == ActorType.HERO || _eActorType == ActorType.TRANSFORMER)
            {
				if (PlayMode.bIsStage)
				{
                    _tOwner.SendMessage("SmNextStepMove", _pMoveParam);
				}
			}
			return false;
		}

		if (_tTarget)
		{
			_tOwner.SendMessage("SmFindTarget", _tTarget);
		}

		return true;
	}

	protected void _CbCanHited(Transform t, bool b)
	{
		// Candidates that answer true, and calls that arrive after the list is empty, are ignored.
		if (_lsTargets.Count == 0 || b)
		{
			return;
		}

		_lsTargets.Remove(t);
		_i--;
	}

	protected void _pMoveResult(bool result)
	{
		if (result)
		{
			return;
		}
		_bStapMove = true;
	}

	// 스테이지
	protected void _FindTargetToStage()
	{
		_lsTargets.Clear();
		switch (_eActorType)
		{
			case ActorType.MON:
				{
					List<Transform> _lsTargs = TeamMgr.PTR.PlayingTeam();
					// 검색 목록에 등록
					_lsTargets.AddRange(_lsTargs);
				}
				break;
			case ActorType.HERO:
			case ActorType.MERCENARY:
            case ActorType.TRANSFORMER:
                {
		            List<GameObject> _lsTargs = new List<GameObject>();
		            // MonMgr.PTR.Mons fills a temporary GameObject list for the owner position and
		            // 60.0f; null entries are skipped when copying transforms.
		            MonMgr.PTR.Mons(ref _lsTargs, _tOwner.position, 60.0f);

                    for (int i=0; i < _lsTargs.Count; i++)
                    {
                        if (_lsTargs[i] != null)
                        {
                            _lsTargets.Add(_lsTargs[i].transform);
                        }
                    }
                }
                break;
		}
	}


	//-----------------------------------------------------------
        protected void _FindTargetToBossStage()
	{
		// The world-boss search gathers candidates the same way as the stage search.
		_lsTargets.Clear();
		switch (_eActorType)
		{
			case ActorType.MON:
				{
					List<Transform> _lsTargs = TeamMgr.PTR.PlayingTeam();
					// 검색 목록에 등록
					_lsTargets.AddRange(_lsTargs);
				}
				break;
			case ActorType.HERO:
			case ActorType.MERCENARY:
            case ActorType.TRANSFORMER:
                {
		            List<GameObject> _lsTargs = new List<GameObject>();
		            MonMgr.PTR.Mons(ref _lsTargs, _tOwner.position, 60.0f);

                    for (int i=0; i < _lsTargs.Count; i++)
                    {
                        if (_lsTargs[i] != null)
                        {
                            _lsTargets.Add(_lsTargs[i].transform);
                        }
                    }
                }
                break;
		}
	}
	//-------------------------------------------------------------

	// PVP
	protected void _FindTargetToPvp()
	{
		// Unlisted PVP types leave the list empty, so _FindTarget returns false.
		_lsTargets.Clear();
		List<Transform> _lsTargs = null;
		switch (_ePvpActorType)
		{
			case PvpActorType.MY_HERO:
			case PvpActorType.MY_TRANSFORMER:
			case PvpActorType.MY_MERCENARY1:
			case PvpActorType.MY_MERCENARY2:
				{
					_lsTargs = PvpMgr.PTR.GetOtherTeam();
				}
				break;
			case PvpActorType.OTHER_HERO:
			case PvpActorType.OTHER_TRANSFORMER:
			case PvpActorType.OTHER_MERCENARY1:
			case PvpActorType.OTHER_MERCENARY2:
				{
					_lsTargs = PvpMgr.PTR.GetMyTeam();
				}
				break;
		}
		if (_lsTargs != null)
		{
			_lsTargets.AddRange(_lsTargs);
		}
	}

	// 무한던전
	protected void _FindTargetToInfinityDungeon()
	{
		_lsTargets.Clear();
		switch (_eActorType)
		{
			case ActorType.MON:
				{
					List<Transform> _lsTargs = TeamMgr.PTR.PlayingTeam();
					// 검색 목록에 등록
					_lsTargets.AddRange(_lsTargs);
				}
				break;
			case ActorType.HERO:
			case ActorType.MERCENARY:
            case ActorType.TRANSFORMER:
				{
					_lsTargets.Clear();
					// Here Mons writes straight into _lsTargets by reference.
					MonMgr.PTR.Mons(ref _lsTargets, _tOwner.position, 60.0f);
				}
				break;
		}
	}
}
