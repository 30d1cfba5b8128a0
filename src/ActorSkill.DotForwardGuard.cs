/*
 * Adds skill behaviours to the actor: picking a point around it, timed combo-order reverts,
 * damage- and heal-over-time ticks, forward dashes along the nav mesh, ground-targeted area
 * strikes and a guard stance with a counter window. Entry points read the skill's table row or
 * SkillInfo, copy timing values into shared fields such as dotInfo, GuardSKill and LiftSKill, and
 * hand the per-frame work to coroutines. Several coroutines are started and stopped by name, so a
 * new call replaces the one already running. Frame counts from data become seconds by dividing by
 * the clip frame rate and then by the animation speed. The flags bGuardResult and
 * bGuardRevengeResult link GuardSkillSetting, the guard loop and GuardRevengeSetting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class ActorSkill	: Actor 
{
	/// <summary>
	/// Tries the eight compass directions around the actor's own facing, snaps each candidate with
	/// nowStagePosStep, and keeps only those whose snapped point still lies at least range away.
	/// Diagonals are unnormalised (length about 1.414), so with range 4 they test a point about
	/// 5.66 away. A kept point is then used only for its direction: the result always sits exactly
	/// range from the actor along it.
	/// </summary>
	public Vector3 GetRanddomPos(float range)
	{
		List<Vector3> _lsDist = new List<Vector3>();
		Vector3 _Target = Vector3.zero;
		
		for(int i = 0; i < 8; i++)
		{
			switch(i)
			{
			case 0:
				{ 					
					_Target = transform.forward; 
				} break;
			case 1:
				{ 
					_Target = transform.forward + transform.right; 					
				} break;
			case 2:
				{ 					
					_Target = transform.right; 
					Dbg.Warning(Color.red, "오른쪽");
				} break;
			case 3:
				{ 
					_Target = -transform.forward + transform.right;					
				} break;
			case 4:
				{ 					
					_Target = -transform.forward; 
				} break;
			case 5:
				{ 
					_Target = -transform.forward + -transform.right; 					
				} break;
			case 6:
				{ 					
					_Target = -transform.right; 
				} break;
			case 7:
				{ 
					_Target = transform.forward + -transform.right; 					
				} break;
			}
						
			// The candidate is snapped before measuring, so a direction whose snapped point is
			// pulled back closer than range is dropped by the two checks below.
			Vector3 _TargetPos = nowStagePosStep(transform.position + _Target * range);
						
			float _Dist = (transform.position - _TargetPos).sqrMagnitude;			
			float _DistFloat = Vector3.Distance(transform.position, _TargetPos);
			
			// The squared and plain distance tests reject the same cases; a candidate must pass
			// both to be kept.
			if( (range * range) > _Dist){ continue; }
			if( (range) > _DistFloat)	{ continue; }
						
			_lsDist.Add(_TargetPos);
		}
		
		int _iCount = _lsDist.Count;
		// The index is drawn from the kept directions only; when none of the eight passes the
		// filter above, the actor's own position is returned.
		if (0 == _iCount) { return transform.position; }
		int _iRandomIdx = Utils.Random(0, _iCount-1);
		
		// Normalising discards how far the snapped point was, so a diagonal kept at 5.66 still
		// yields a final point 4 away when range is 4.
		Vector3 _SubDefenceDir = (_lsDist[_iRandomIdx] - transform.position).normalized;
		
		Vector3 _SubDefencePos = transform.position + _SubDefenceDir * range;
		
		return _SubDefencePos;
	}
		
	/// <summary>
	/// Switches the target component's combo order to the skill's combo type, then schedules a
	/// revert to COMBO_FIRST after the table's iTime seconds. Nothing happens for a null info, a
	/// missing table row, no target component, a dead actor or a skill without bComboOrderChange.
	/// </summary>
	public void	ComboOrderChange(SkillInfo skillInfo)
	{
		if (skillInfo == null) { return; }
		SkillTbl _Tbl = SkillTblMgr.PTR.Find(skillInfo.iTblId);
		if (_Tbl == null) { return; }
		
		if(null == _mbSkillInfoTarget){ return; }
		if(StateType.DEATH == _eState){ return; }
		if(false == skillInfo.bComboOrderChange){ return; }

		_mbSkillInfoTarget.ComboOrderChange(skillInfo.eComboType);

        // Stopping by name before starting restarts the revert timer, so only the latest combo
        // change's delay counts.
        StopCoroutine("CorComboOrderChange");
        StartCoroutine("CorComboOrderChange", _Tbl.iTime); // 콤보되돌림
	}
	
	/// <summary>
	/// Runs only from ComboOrderChange; after the wait it resets the order whatever happened
	/// meanwhile, unless stopped first.
	/// </summary>
	private	IEnumerator CorComboOrderChange(float time)
	{
		yield return new WaitForSeconds(time);
		_mbSkillInfoTarget.ComboOrderChange(eCOMBO_ORDER.COMBO_FIRST);
	}
	
	/// <summary>
	/// Immediate form of the revert, without touching the pending timer.
	/// </summary>
	public	void	ReturnComboOrder()
	{
		if(null == _mbSkillInfoTarget){ return; }
		_mbSkillInfoTarget.ComboOrderChange(eCOMBO_ORDER.COMBO_FIRST);
	}
	
	/// <summary>
	/// Starts a damage-over-time effect from the skill's table row. It exits early for the actor's
	/// own world boss, for an object whose lowercased name contains "bilac", for null input or row,
	/// for zero chance, total percent, total time or repeat time, for a failed chance roll, and for
	/// a parsed type of value 0.
	/// </summary>
	public void DotDmg(SkillInfo info)
	{
		if (IsMyWorldBoss())
		{
			return;
		}
		if (this.transform.name.ToLower().Contains("bilac"))
		{
			return;
		}


		if (info == null)
		{
			return;
		}

		SkillTbl _Tbl = SkillTblMgr.PTR.Find(info.iTblId);
		if (_Tbl == null) { return; }

		if (0f == _Tbl.fm_dotPersent) { return; }
		if (0f == _Tbl.fm_dotTotalPersent || 0f == _Tbl.fm_dotTotalTime || 0f == _Tbl.fm_dotRepeatTime) { return; }

		// 확률체크
		float _fData = Utils.Random100F(1);
		// The effect proceeds only when fm_dotPersent is not below the value drawn by Random100F.
		if (_Tbl.fm_dotPersent < _fData)
		{
			return;
		}

		// srm_dotType must match a DotType member name exactly; Enum.Parse throws for any other
		// string.
		DotType _Type = (DotType)System.Enum.Parse(typeof(DotType), _Tbl.srm_dotType);

		if (0 == (int)_Type) { return; }

		// Stopping the running CorDot before refilling the shared dotInfo means one
		// damage-over-time runs at a time and a new one replaces the old.
		StopCoroutine("CorDot");

		dotInfo.Clear();
		dotInfo.fTime = _Tbl.fm_dotTotalTime;
		dotInfo.fRepeatTime = _Tbl.fm_dotRepeatTime;
		dotInfo.fPersent = _Tbl.fm_dotTotalPersent;
		dotInfo.type = _Type;
		dotInfo.gEffect = info.gDotBuffEffect;

		StartCoroutine("CorDot", dotInfo);
	}

	/// <summary>
	/// Attaches the buff effect, works out a per-tick damage, then on every repeat interval
	/// subtracts it from HP until the total time is reached, the actor dies or a stage is cleared.
	/// Example: max HP 1000, total percent 30, time 5, repeat 1 gives 300 total over 5 ticks, 60
	/// per tick.
	/// </summary>
	private IEnumerator CorDot(DotInfo info)
	{
		Transform tPos = this._tfTopPosition;
		// Fire effects sit at the centre point; every other type uses the top point.
		if (info.type == DotType.DOT_TYPE_FIRE) { tPos = this._tfCenterPosition; }

		var buffEffect = EffectPool.Inst.Get(info.gEffect);
		if (buffEffect != null && tPos != null)
		{
			// Children whose name contains the new effect's name go back to the pool so the same
			// effect is not stacked on the anchor.
			int countDot = tPos.childCount;
			if (countDot != 0)
			{
				int tempCount = 0;
				for (int i = 0; i < countDot; i++)
				{
					// tempCount only advances past children that are kept, so after a matching
					// child is returned the same index is read again for the next child.
					var child = tPos.GetChild(tempCount);
					if (child)
					{
						if (child.name.Contains(buffEffect.name))
						{
							EffectPool.Inst.Return(child.gameObject);
						}
						else
						{
							tempCount++;
						}
					}
				}
			}

			Utils.Attach(buffEffect.transform, tPos);
		}

		float _fTotalTime = 0;
		float _fPersent = info.fPersent * 0.01f;

		float _fTotalDmg = this.pStats.pMax.iHp * _fPersent;

		// Integer tick count: time 5 and repeat 2 give 2 ticks, so the total is split over 2
		// rather than 2.5.
		int _iCount = (int)(info.fTime / info.fRepeatTime);
		int _iDmg = (int)(_fTotalDmg / _iCount);

		// Caps one tick at 15% of max HP. Example: max HP 1000, total 100% over 2 ticks would be
		// 500 per tick, cut to 150.
		if (this.pStats.pMax.iHp * 0.15f < _iDmg)
		{
			_iDmg = (int)(this.pStats.pMax.iHp * 0.15f);
		}

		// Development override replaces the computed tick damage with a fixed value when both
		// options are on.
		if (DevOptions.IS_QUICKSTART &&
			 DevOptions.MONSTER_DAMEGE)
		{
			_iDmg = DevOptions.MONSTER_DAMEGE_NUM;
		}

		while (true)
		{
			// The first tick lands one repeat interval after start, not immediately.
			yield return new WaitForSeconds(info.fRepeatTime);

			if (this._eState == StateType.DEATH) 
			{
				EffectPool.Inst.Return(buffEffect);
				yield break; 
			}
			if (PlayMode.eGameMode == GameMode.STAGE && StageMgr.PTR._bClear)
			{
				EffectPool.Inst.Return(buffEffect); 
				yield break; 
			}

			// For the actor's own world boss each tick is also forwarded to the boss gauge UI as a
			// BossHpGage message.
			if (IsMyWorldBoss())
			{
				BossHpGage gage;

				gage.iDmg = _iDmg;
				gage.IMaxHp = pStats.pMax.iHp;

				BossStageMgr.PTR._BossUiConnector.SendMessage("SmSetDamageWorldBossGuage", gage);
			}

			PlayMode.mUi.SmPrintDot(this, _iDmg, info.type);

			// When Hp reports false for the subtraction the actor dies; a hero also requests
			// revival timed to the current clip's length.
			if (false == this.pStats.Hp(-_iDmg))
			{			
					_Death();
				

				if (this._eActorType == ActorType.HERO)
				{
					SendMessage("SendmsgHeroRevival", _Ani.clip.length);
				}
			}
			
			SendMessage("SendMsgUpdateHpUi");

			// Elapsed time is summed per tick, so with time 5 and repeat 2 the effect ends after
			// the third tick at 6.
			_fTotalTime += info.fRepeatTime;

			if (_fTotalTime >= info.fTime)
			{
				EffectPool.Inst.Return(buffEffect);
				yield break;
			}
		}
	}


	/// <summary>
	/// Heal counterpart of DotDmg with the same table checks and chance roll, but it proceeds only
	/// for DOT_TYPE_HEAL.
	/// </summary>
	public void DotHeal(SkillInfo skillInfo)
	{
		if (skillInfo == null)
		{
			return;
		}

		SkillTbl _Tbl = SkillTblMgr.PTR.Find(skillInfo.iTblId);
		if (_Tbl == null) { return; }

		if (0f == _Tbl.fm_dotPersent) { return; }
		if (0f == _Tbl.fm_dotTotalPersent || 0f == _Tbl.fm_dotTotalTime || 0f == _Tbl.fm_dotRepeatTime) { return; }

		// 확률체크
		float _fData = Utils.Random100F(1);
		if (_Tbl.fm_dotPersent < _fData)
		{
			return;
		}

		DotType _Type = (DotType)System.Enum.Parse(typeof(DotType), _Tbl.srm_dotType);

		if (DotType.DOT_TYPE_HEAL != _Type) { return; }

		// Both coroutines are stopped, so a heal also cancels a running damage-over-time.
		StopCoroutine("CorDot");
		StopCoroutine("CorHeal");

		dotInfo.Clear();		
		dotInfo.fTime = _Tbl.fm_dotTotalTime;
		dotInfo.fRepeatTime = _Tbl.fm_dotRepeatTime;
		dotInfo.fPersent = _Tbl.fm_dotTotalPersent;
		dotInfo.type = _Type;
		// Start delay in seconds: 15 frames at 30 fps with speed 1.5 gives 0.5 / 1.5, about 0.33
		// s.
		dotInfo.fFrame = (_Tbl.fm_dotFrame / skillInfo.AnimClip.frameRate) / skillInfo.AnimationSpeed; 
		
		StartCoroutine("CorHeal", dotInfo);
	}
	
	/// <summary>
	/// Waits the frame-based delay, then adds an equal share of max HP every repeat interval until
	/// the total time passes or the actor dies. Unlike CorDot it has no 15% per-tick cap and no
	/// effect handling.
	/// </summary>
	private IEnumerator CorHeal(DotInfo info)
	{
		yield return new WaitForSeconds(info.fFrame);

		float _fTotalTime = 0;
		float _fPersent = info.fPersent * 0.01f;

		float _fTotalDmg = this.pStats.pMax.iHp * _fPersent;

		int _iCount = (int)(info.fTime / info.fRepeatTime);
		
		int _iDmg = (int)(_fTotalDmg / _iCount);
		while (true)
		{
			yield return new WaitForSeconds(info.fRepeatTime);

			if (this._eState == StateType.DEATH) { yield break; }

			PlayMode.mUi.SmPrintDot(this, _iDmg, info.type);

			pStats.Hp(_iDmg);

			SendMessage("SendMsgUpdateHpUi");

			_fTotalTime += info.fRepeatTime;

			if (_fTotalTime >= info.fTime)
			{
				yield break;
			}
		}
	}
		
	/// <summary>
	/// Prepares a forward dash for skills with bForward or bForwardControl. It makes the rigidbody
	/// kinematic and gravity-free, picks a distance, and starts either one _ForwardCoroutine or one
	/// _ForwardControlCoroutine per control entry.
	/// </summary>
	protected void		_ForwardSetting(SkillInfo info)
	{
		if (!info.bForward && !info.bForwardControl)
		{
			return;
		}

		Rigidbody _pRigidbody = this.gameObject.GetComponent<Rigidbody>();
		if (null == _pRigidbody)
		{
			_pRigidbody = this.gameObject.AddComponent<Rigidbody>();
		}

		_pRigidbody.isKinematic = true;
		_pRigidbody.useGravity = false;
		
		float _DIST = info.fForwardDistance;

		// A false result means the point beyond the target is blocked, so the dash length is based
		// on the current distance to the target instead.
		bool _bTargetResult = targetJostleCheck(info);
		
		if(false == _bTargetResult)
		{
			_DIST = Vector3.Distance(this.transform.position, _tTarget.transform.position);
			
			// When the target is nearer than the forward distance the difference is negative and
			// the method returns with no dash; otherwise the full forward distance is used.
			if(_DIST < info.fForwardDistance)
			{
				if(0 > (_DIST - info.fForwardDistance))
				{
					return;
				}
				
				_DIST = _DIST - info.fForwardDistance;
			}
			else
			{
				_DIST = info.fForwardDistance;
			}
		}

		if (info.bForward)
		{
			Vector3 _Dir = this.transform.position + (this.transform.forward * _DIST);
			_Dir.y = this.transform.position.y;

			// NavMeshAgent.Raycast stops at the nav mesh edge, so the destination is clamped to
			// where the ray ended.
			if (_pNma._Nma.enabled)
			{
				_pNma._Nma.Raycast(_Dir, out hit);
				_Dir = hit.position;

				// With a target that has an ExtraPosition/Position_Center child, the length is
				// re-measured to the clamped point and never exceeds fForwardDistance.
				if (_tTarget)
				{
					Transform _pTransform = _tTarget.FindChild("ExtraPosition/Position_Center");
					if (_pTransform)
					{
						_DIST = Vector3.Distance(this.transform.position, _Dir);

						if (_DIST > info.fForwardDistance)
						{
							_DIST = info.fForwardDistance;
						}
					}
				}
			}

			// 시작 프레임, 팅겨지는 프레임, 마지막 프레임(전부 초로 변경한다.)
			F4V1S1 p = new F4V1S1();
			// Start, middle and end frames become seconds: frame 10 at 30 fps and speed 2 is about
			// 0.167 s.
			p.f1 = info.iSforwardFrame / info.AnimClip.frameRate / info.AnimationSpeed;
			p.f2 = info.iMforwardFrame / info.AnimClip.frameRate / info.AnimationSpeed;
			p.f3 = info.iEforwardFrame / info.AnimClip.frameRate / info.AnimationSpeed;
			p.f4 = _AnimationSecond(info.AnimClip.length, info.AnimationSpeed);

			p.s = info.AnimClip.name;

			// 목표지점 : 
			p.v = _Dir;

			float _iSpeed = info.fForwardSpeed;

			// Heroes outside a combo dash without obstacle avoidance at priority 51 until the
			// coroutine restores it.
			if (false == info.bCombo && _eActorType == ActorType.HERO)
			{
				this._pNma._Nma.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
				this._pNma._Nma.avoidancePriority = 51;
			}

			this.StopCoroutine("_ForwardControlCoroutine");
			this.StartCoroutine(_ForwardCoroutine(p, _iSpeed, this.transform.position, _DIST));
		}
		else if (info.bForwardControl)
		{
			// Every control entry starts its own coroutine in the same frame; they run side by
			// side, each waiting its own start delay.
			int _iCount = info.lsFowardControl.Count;
			for (int _ii = 0; _ii < _iCount; ++_ii)
			{
				// 시작 프레임, 마지막 프레임, 목표지점(전부 초로 변경한다.)
				I2F3 _Info = info.lsFowardControl[_ii];

				F4 p = new F4();
				p.f1 = _Info.i1 / info.AnimClip.frameRate / info.AnimationSpeed;
				float _fEnd = _Info.i2 / info.AnimClip.frameRate / info.AnimationSpeed;
				p.f2 = _fEnd - p.f1;
				// Speed in units per second and signed distance along forward come straight from
				// the entry's floats.
				p.f3 = _Info.f1; // speed
				p.f4 = _Info.f2; // dist

				this._pNma._Nma.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
				this._pNma._Nma.avoidancePriority = 60;

				this.StopCoroutine("_ForwardCoroutine(");
				this.StartCoroutine("_ForwardControlCoroutine", p);
			}
			return;
		}
	}

	/// <summary>
	/// Returns false when the dash would be blocked: the point fForwardDistance past the target
	/// along this actor's forward, after nav mesh clamping, ends within 0.2 of the target. Outside
	/// PVP a target that MonMgr cannot resolve also gives false. No target or a non-forward skill
	/// gives true.
	/// </summary>
	private	bool targetJostleCheck(SkillInfo info)
	{		
		if(null == _tTarget)
		{
			return true;
		}
				
		if(info.bForward == true)
		{
			Vector3 _dir = _tTarget.position + (this.transform.forward * info.fForwardDistance);
						
			switch(PlayMode.eGameMode)
			{			
			case GameMode.PVP:
				{
					// In PVP the target's agent comes from PvpMgr; the ray is still cast with this
					// actor's own agent.
					NavMeshAgent _pAgent = PvpMgr.PTR.getTargetNav(_tTarget);

					if (_pAgent.enabled )
					{
						_pNma._Nma.Raycast(_dir, out hit);
						
						_dir = hit.position;
					}

					float _distance = Vector3.Distance(_tTarget.position, _dir);
					
					if(_distance < 0.2f)
					{
						return false;
					}
				} break;
			default:
				{
					Enemy _pEnemy = MonMgr.PTR.GetEnemy(_tTarget);
					if(null == _pEnemy)
					{
						return false;
					}
					
					if (_pEnemy._pNma._Nma.enabled )
					{
						_pNma._Nma.Raycast(_dir, out hit);
						
						_dir = hit.position;
					}
										
					float _distance = Vector3.Distance(_tTarget.position, _dir);
					
					if(_distance < 0.2f)
					{
						return false;
					}
				} break;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Waits the start delay, then each frame moves along forward by speed times delta time until a
	/// stop condition. Example: speed 12 at 60 fps moves 0.2 per frame. A positive maxDist dashes
	/// forward and stops past that distance; zero or negative moves backward.
	/// </summary>
	protected	IEnumerator	_ForwardCoroutine(F4V1S1 p, float speed, Vector3 starPos, float maxDist)
	{
		yield return new WaitForSeconds(p.f1);
		
		bool _bStop = false;
		float f = 0;
		float _fEndTime = 0;
        Vector3 movePosition = Vector3.zero;
		
		while (true)
		{
			yield return null;

			// While the active hero holds a step-move lock, the dash ends at once and the stage is
			// asked to continue the step move.
			if (_eActorType == ActorType.HERO ||
                _eActorType == ActorType.TRANSFORMER)
			{
				Hero hero = TeamMgr.PTR.GetActiveHero();

				if (hero)
				{
					if (hero.bStepMoveActionLock)
					{
						StageMgr.PTR.SendNextStepMove();
						yield break;
					}					
				}
			}
			
			f = Time.deltaTime;
			
			float _fTime = _Ani[p.s].time;
			
			// Stops when the clip's state time is 0 or passes the end time f3, or when frames
			// spent moving pass f3.
			if(0 == _fTime){ _bStop = true; }
			if(p.f3 < _fTime){ _bStop = true; }
			if(p.f3 < _fEndTime){ _bStop = true; }
			
			float _fDis = Vector3.Distance(starPos, this.transform.position);
			
			if(maxDist > 0)
			{
				if(_fDis > maxDist){ _bStop = true; }
			}
			else if(0 < (_fDis + maxDist))
			{
				_bStop = true;
			}
						
			if(StateType.DEATH == this._eState){ _bStop = true; }
			
			if(true == _bStop)
			{
				// Restores low-quality avoidance only if the dash set it to none, then clears any
				// path the agent held.
				if(ObstacleAvoidanceType.NoObstacleAvoidance == _pNma._Nma.obstacleAvoidanceType)
				{
					_pNma.setObstacleAvoidanceType(base._eActorType, base._eMonType, ObstacleAvoidanceType.LowQualityObstacleAvoidance);
				}
				
				_pNma.ResetPath();
				
				_bStop = false;
							
				yield break;
			}
			
			// Once the animation passes the middle time f2 the speed drops to 1 for the rest of
			// the dash; f2 of 0 skips this.
			if (p.f2 != 0) // 시간이 없으면 전부다 0 으로 들어오는데 그럴 경우에 강제 시간을 줌.			
			{
				if (p.f2 < _fTime)
				{
					speed = 1;
				}
			}

            if (maxDist > 0)
            {
                movePosition = this.transform.forward * (speed * f);
            }
            else
            {
                movePosition = -this.transform.forward * (speed * f);
            }

            _pNma.Move(movePosition);

            _fEndTime += Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Waits the start delay, fixes a destination f4 ahead along forward, clamps it to the nav mesh
	/// and snaps it with the current mode's manager, then moves forward at speed f3 each frame.
	/// </summary>
	protected	IEnumerator	_ForwardControlCoroutine(F4 p)
	{
		yield return new WaitForSeconds(p.f1);
		
		bool _bStop = false;
        float _fTime = 0;

        Vector3 destPosition = transform.position + (this.transform.forward * p.f4);

        if (_pNma._Nma.enabled)
        {
            _pNma._Nma.Raycast(destPosition, out hit);

            destPosition = hit.position;
        }

        if (PlayMode.bIsStage)
        {
            StageMgr.PTR.SnapPosStep(ref destPosition);
        }
        else if (PlayMode.bIsWorldboss)
        {
            BossStageMgr.PTR.SnapPosStep(ref destPosition);
        }
        else if (PlayMode.bIsPvp)
        {
            PvpMgr.PTR.SnapPosStep(ref destPosition);
        }
        else if (PlayMode.bIsInfinity)
        {
            InfinityStageMgr.PTR.SnapPosStep(ref destPosition);
        }

        float _iDist = Vector3.Distance(transform.position, destPosition);

        // Deadline from distance over speed: 6 units at speed 12 ends 0.5 s later.
        float _time = (_iDist / p.f3) + Time.time;      

		while (true)
		{
			yield return null;

			if (_eActorType == ActorType.HERO ||
                _eActorType == ActorType.TRANSFORMER)
			{
				Hero hero = TeamMgr.PTR.GetActiveHero();

				if (hero)
				{
					if (hero.bStepMoveActionLock)
					{
						StageMgr.PTR.SendNextStepMove();
						yield break;
					}					
				}
			}
			
			_fTime += Time.deltaTime;
			
			// Stops at the deadline, within 0.1 of the destination, or when the actor returns to
			// IDLE.
			if (_time < Time.time)
			{
				_bStop = true;
			}
			float _iDist2 = Vector3.Distance(transform.position, destPosition);

			if (_iDist2 <= 0.1f) 
			{
				_bStop = true;
			}
						
			if(StateType.IDLE == this._eState) { _bStop = true; }

			if (true == _bStop)
			{
				if (ObstacleAvoidanceType.NoObstacleAvoidance == this._pNma._Nma.obstacleAvoidanceType)
				{
					this._pNma._Nma.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
				}
				
				this._pNma.ResetPath();

				_bStop = false;

				yield break;
			}
			// Movement follows the current forward, not a path to destPosition, so the destination
			// only sets the deadline and the closeness check.
			Vector3 movePosition = this.transform.forward * (p.f3 * Time.deltaTime);

            _pNma.Move(movePosition);
		}
	}
	
	/// <summary>
	/// Places up to three ground strikes for a bGroundTarget skill. The first hits the target's
	/// position and the next two are 10 units off it, in directions from a shuffled list. In a
	/// stage a boss monster always aims at the active hero.
	/// </summary>
	protected	void		_GroundTarget(SkillInfo info)
	{
		if(null == info){ return; }
		if(!info.bGroundTarget){ return; }
		
		if(ActorType.MON == _eActorType && MonType.BOSS == _eMonType)
		{
			if (PlayMode.bIsStage)
			{
				Hero _pHero = TeamMgr.PTR.GetActiveHero();
				_tTarget = _pHero.transform;
			}
		}
		
		if(null == _tTarget){ return; }
						
		lsRandomIndex.Clear();
		// The shuffled values are cast to GroundTarget below; strike ii uses entry ii-1.
		Utils.RandomSuffle(1, 4, ref lsRandomIndex);
        
        for(int ii = 0; ii < info.lsGTarget.Count; ++ii)
        {
            if (_eState == StateType.DEATH)
            {
                break;
            }

			// At most three strikes even if lsGTarget holds more.
			if(3 <= ii){ break; }

            cGroundTarget _pGroundTarget = info.lsGTarget[ii];

            Vector3 _Pos = _tTarget.transform.position;

            if (0 != ii )
            {
                switch( (GroundTarget)lsRandomIndex[ii-1] )
                {
                    case GroundTarget.UP: 
                        {
                            _Pos = _tTarget.transform.position + (_tTarget.transform.forward * 10);
                        } break;
                    case GroundTarget.DOWN: 
                        {
                            _Pos = _tTarget.transform.position + (-_tTarget.transform.forward * 10);
                        } break;
                    case GroundTarget.LEFT: 
                        {
                            _Pos = _tTarget.transform.position + (-_tTarget.transform.right * 10);
                        } break;
                    case GroundTarget.RIGHT: 
                        {
                            _Pos = _tTarget.transform.position + (_tTarget.transform.right* 10);
                        } break;
                }
            }

            // Warning effect time from frames: read frame 15 at 30 fps and speed 1 is 0.5 s.
            float _iReadFrame = (_pGroundTarget.iReadFrame / info.AnimClip.frameRate) / info.AnimationSpeed;
            _SwitchCoroutine(_GroundReadTargetCorutn(_iReadFrame, info, _Pos, _pGroundTarget.gReadEffect, _pGroundTarget.acReadSound), true);

            float _iBlowFrame = (_pGroundTarget.iBlowFrame / info.AnimClip.frameRate) / info.AnimationSpeed;

            if (0 != ii)
            {
                // Later strikes are staggered: blow frame 30 at 30 fps gives 1 s, and strike 2
                // lands at 1 + 1.0 = 2 s.
                _iBlowFrame += (ii * 0.5f);
            }
            
            _SwitchCoroutine(_GroundBlowTargetCorutn(_iBlowFrame, _pGroundTarget.fRadius, info, _Pos, _pGroundTarget.gBlowEffect, _pGroundTarget.acBlowSound), true);
        }
	}
	
	/// <summary>
	/// After the delay, unless the actor died, places a pooled warning effect at the strike point,
	/// sets it to self-destruct with time 1 and plays the sound from this actor.
	/// </summary>
	protected IEnumerator _GroundReadTargetCorutn(float time, SkillInfo info, Vector3 pos, GameObject effect, AudioClip sound)
	{
        yield return new WaitForSeconds(time);
		if(_eState == StateType.DEATH) { yield break; }
		
		GameObject _pren = EffectPool.Inst.Get(effect);
		
		if(null == _pren){ yield break; }

		SelfDestructFx _pSelf = _pren.GetComponent<SelfDestructFx>();

		if (null == _pSelf)
		{
			_pSelf = _pren.AddComponent<SelfDestructFx>();
		}

		_pSelf._fTime = 1;


        _pren.transform.position = pos;

        if (sound)
        {
            SoundMgr.PTR.Play(goMine, SoundType.EFFECT, sound);
        }
	}

	/// <summary>
	/// The table row is looked up before waiting so a missing row cancels the strike at once. After
	/// the delay the pooled effect gets a trigger sphere of the given radius carrying an
	/// AtkCollider on this actor's attack layer, configured by _SetAtk, and self-destructs with
	/// time 2.
	/// </summary>
	protected IEnumerator _GroundBlowTargetCorutn(float time, float radius,SkillInfo info, Vector3 pos, GameObject effect, AudioClip sound)
	{
		SkillTbl _pSkillTbl = SkillTblMgr.PTR.Find(info.iTblId);
		if(null == _pSkillTbl){ yield break; }

        yield return new WaitForSeconds(time);
		if(_eState == StateType.DEATH) { yield break; }

		GameObject _pBlowEffect = EffectPool.Inst.Get(effect);

		if(null == _pBlowEffect){ yield break; }

		_pBlowEffect.transform.position = pos;
		
		SphereCollider _pSphereCollider = _pBlowEffect.GetComponent<SphereCollider>();
		
		if(null == _pSphereCollider)
		{
			_pSphereCollider = _pBlowEffect.AddComponent<SphereCollider>();
		}

		_pSphereCollider.radius = radius;
        
        if (_pSphereCollider)
        {
            _pSphereCollider.isTrigger = true;
			_pSphereCollider.enabled = true;

            AtkCollider _pAtkCollider = _pSphereCollider.gameObject.GetComponent<AtkCollider>();

            if (null == _pAtkCollider)
            {
                _pAtkCollider = _pSphereCollider.gameObject.AddComponent<AtkCollider>();
            }

            _pAtkCollider.goMine.layer = (int)this._eAtkLayer;
            _SetAtk(_pAtkCollider, info, (AtkSkillType)(_pSkillTbl.iAtkSkillType), info.gHitEffect, info.acHitSound, info.fSoundVolume);
        }
					
        SelfDestructFx _pSelf = _pBlowEffect.GetComponent<SelfDestructFx>();

        if (null == _pSelf)
        {
			_pSelf = _pBlowEffect.AddComponent<SelfDestructFx>();
        }

        _pSelf._fTime = 2;

        if (sound)
        {
            SoundMgr.PTR.Play(goMine, SoundType.EFFECT, sound);
        }
	}

    /// <summary>
    /// Acts as a toggle on bGuardResult: the first call enters the guard stance, a call while
    /// guarding ends it.
    /// </summary>
    public void GuardSkillSetting(SkillInfo info, SkillTbl tbl)
    {
        if (!bGuardResult)
        {
            GuardLoop(info);
        }
        else
        {
            GuardEnd(info);
        }
    }

    /// <summary>
    /// Plays the skill's first clip looping, marks the guard active, starts the timing loop and
    /// stores the skill in GuardSKill for the later end or counter.
    /// </summary>
    private void GuardLoop(SkillInfo info)
    {
        if (info.AnimClip == null) { return; }

        this._pNma._Nma.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;

        this._Ani.clip = info.AnimClip;
        this._PlaySkillAniSelect(this._Ani.clip, WrapMode.Loop, false);

        bGuardResult = true;

        this.StartCoroutine("CorGuardLoop", info);

        this.GuardSKill = info;

        this._AniSettingEffectrSound(this.GuardSKill, AniSetExSound.TYPE_ANI_START, false);

        // The user's skill input is switched off while guarding in PVP, or outside PVP only under
        // auto battle.
        if (PlayMode.bIsPvp)
        {
            if (IsUser())
            {
                SendMessage("SmSkillUseOnOff", false);
            }
        }
        else
        {
            if (IsUser() && TeamMgr.PTR.bIsAutoBattle)
            {
                SendMessage("SmSkillUseOnOff", false);
            }
        }
    }

    /// <summary>
    /// Times the guard from its start. For the first 0.5 s bGuardRevengeResult is true; after more
    /// than 1 s the guard ends by itself. Death clears both flags and resets the skill context.
    /// </summary>
    private IEnumerator CorGuardLoop(SkillInfo info)
    {
        float _fStartTime = Time.deltaTime;
        float _fEndTime = 0;

        while (true)
        {
            yield return null;

            if (_eState == StateType.DEATH)
            {
                bGuardResult = false;
                bGuardRevengeResult = false;
                this.SkillContext.Reset();
                
                yield break;
            }

            // The first frame only starts the elapsed count so later comparisons measure from the
            // guard's start.
            if (0 == _fEndTime)
            {
                _fEndTime += Time.deltaTime;
                continue;
            }

            if ((_fEndTime - _fStartTime) > 1)
            {
                GuardEnd(info);
                
                yield break;
            }

            if (0 <= (_fEndTime - _fStartTime) &&
                0.5f > (_fEndTime - _fStartTime))
            {
                bGuardRevengeResult = true;
            }
            else
            {
                bGuardRevengeResult = false;
            }

            _fEndTime += Time.deltaTime;
        }
    }
		    
    /// <summary>
    /// Ends the guard with the second clip played once, then queues the rest of the skill sequence.
    /// Without a second clip it returns and leaves the guard state untouched.
    /// </summary>
    private void GuardEnd(SkillInfo info)
    {
        if (null == info.AnimClipSecond)
        {
            return;
        }

        this.StopCoroutine(CO_SKILL_ANI);
        
        this.StopCoroutine("CorGuardLoop");
        
        this._Ani.clip = info.AnimClipSecond;
        this._PlaySkillAniSelect(this.GuardSKill.AnimClipSecond, WrapMode.Once, false);

        this._AniSettingEffectrSound(this.GuardSKill, AniSetExSound.TYPE_ANI_LOOP, false);
                
		if (_Ani.wrapMode != WrapMode.Loop)
		{
            // The next skill animation step is queued with the third clip (none without one),
            // starting after the second clip's scaled length.
            F1S1 p = new F1S1();
            p.s = null != this.GuardSKill.AnimClipThird ? this.GuardSKill.AnimClipThird.name : string.Empty;
            p.f = _AnimationSecond(this.GuardSKill.AnimClipSecond.length, this.GuardSKill.AnimationSpeed);
            
			this._SwitchCoroutine(CO_SKILL_ANI, p, true);
		}
		
		bGuardResult = false;
        bGuardRevengeResult = false;

        skillCameraZoomEnd(info);

        this._pNma._Nma.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;

        if (PlayMode.bIsPvp)
        {
            if (IsUser())
            {
                // Auto skill use is scheduled 0.1 s after the second clip's length, under the same
                // PVP and auto-battle rule as in GuardLoop.
                SendMessage("SmAiSkillUse", (this.GuardSKill.AnimClipSecond.length + 0.1f));
            }
        }
        else
        {
            if (IsUser() && TeamMgr.PTR.bIsAutoBattle)
            {
                SendMessage("SmAiSkillUse", (this.GuardSKill.AnimClipSecond.length + 0.1f));
            }
        }
    }

    /// <summary>
    /// Counterattack: plays the third clip once, moves with it, briefly slows time, applies the hit
    /// and clears the guard flags. Heroes also get invulnerability for the clip length, the
    /// guard-revenge UI cue and the support shield.
    /// </summary>
    private void GuardRevenge(SkillInfo info)
    {
        this.StopCoroutine(CO_SKILL_ANI);
        
        this.StopCoroutine("CorGuardLoop");
        
        this._PlaySkillAniSelect(this.GuardSKill.AnimClipThird, WrapMode.Once, false);

        skillCameraZoomEnd(this.GuardSKill);

        this.AniPlayMovePos(this.GuardSKill);
        
        _AniSettingEffectrSound(this.GuardSKill, AniSetExSound.TYPE_ANI_END, false);
        this.timeScaleSetting(this.GuardSKill.AnimClipThird);
                
		if (_Ani.wrapMode != WrapMode.Loop)
		{
            F1S1 p = new F1S1();
            p.s = this.GuardSKill.AnimClipThird.name;
            p.f = _AnimationSecond(this.GuardSKill.AnimClipThird.length, this.GuardSKill.AnimationSpeed);
            
			this._SwitchCoroutine(CO_SKILL_ANI, p, true);
		}
		
		bGuardResult = false;
        bGuardRevengeResult = false;
        
        this._Rhit(this.GuardSKill, this.GuardSKill.AnimClipThird);
		
		this._pNma._Nma.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;

        if (PlayMode.bIsPvp)
        {
            if (IsUser())
            {
                SendMessage("SmAiSkillUse", (this.GuardSKill.AnimClipThird.length + 0.1f));
            }
        }
        else
        {
            if (IsUser() && TeamMgr.PTR.bIsAutoBattle)
            {
                SendMessage("SmAiSkillUse", (this.GuardSKill.AnimClipThird.length + 0.1f));
            }
        }

        if (base._eActorType == ActorType.HERO)
        {
            skillUnbeatableTimeSetting(this.GuardSKill.AnimClipThird.length);
        }

        PlayGuardRevengeEffect();

        SupportShieldSkill(info);
    }

    private void PlayGuardRevengeEffect()
    {
        if (_eActorType != ActorType.HERO) { return; }

        BaseIngameUI _Ui = PlayMode.mUi;
        if (null == _Ui) { return; }

        _Ui.SmPrintGuardRevenge(this);
    }

    /// <summary>
    /// Called with the attacker while guarding. It returns false when not guarding or when the
    /// guard skill or its third clip is missing; otherwise it ends or counters and returns true.
    /// </summary>
    public bool GuardRevengeSetting(Actor attacker)
    {
        if (null == attacker)
        {
            return false;
        }

        // Reach is 5 from the attacker's position, or 20 from its ExtraPosition/Position_Center
        // child when present.
        float _fDist = 5;

        Vector3 _v3Pos = attacker.transform.position;

        Transform _reposition = attacker.transform.FindChild("ExtraPosition/Position_Center");

        if (_reposition)
        {
            _v3Pos = _reposition.position;
            _fDist = 20;
        }
                
        if (false == bGuardResult)
        {
            return false;
        }

        if (null == GuardSKill)
        {
            return false;
        }

        if (null == GuardSKill.AnimClipThird)
        {
            return false;
        }

        // A counter needs the 0.5 s window and an attacker in reach; out of reach or after the
        // window the guard just ends.
        if (bGuardRevengeResult)
        {
            float _iDist = Vector3.Distance(_v3Pos, this.transform.position);

            if (_iDist > _fDist)
            {
                GuardEnd(this.GuardSKill);
                return true;
            }

            GuardRevenge(this.GuardSKill);
        }
        else
        {
            GuardEnd(this.GuardSKill);
        }

        return true;
    }

    /// <summary>
    /// Slows time to 0.3 only if it is at exactly 1, so an existing slow-motion is never stacked.
    /// </summary>
    private void timeScaleSetting(AnimationClip clip)
    {
        if (null == clip)
        {
            return;
        }

        if (Time.timeScale != 1.0f)
        {            
            return;
        }

        Time.timeScale = 0.3f;
        
        // Lasts two clip frames: at 30 fps that is about 0.067 s of scaled time, about 0.22 s in
        // real time since WaitForSeconds runs at the scaled rate.
        float _fTime = 2 / (float)clip.frameRate;
        StartCoroutine("CorReturnTimeScale", _fTime);

        return;
    }

    private IEnumerator CorReturnTimeScale(float time)
    {
        yield return new WaitForSeconds(time);
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// Picks a target for the skill if none is set, stores it as LiftSKill and stops the skill
    /// animation coroutine before starting the lift.
    /// </summary>
    public void LiftSkillSetting(SkillInfo info, SkillTbl tbl)
    {
        if(null == info)
        {
            return;
        }
                
        if(null == _tTarget)
        {
            targetSetting(info.iTblId);
        }
                
        LiftSKill = info;

        this.StopCoroutine(CO_SKILL_ANI);

        this.LiftSkillStart();
    }
}
