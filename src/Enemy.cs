/*
 * Runs one enemy actor: it sets the enemy up from table data, answers behaviour-tree callbacks,
 * calculates damage taken and cleans up when it dies. SetMonsterInfo, SetTrnasMonsterInfo and
 * SetObstacleInfo look up _pTbl by table id, build _pInfo stats and, for the first two, choose
 * _eMonType from the table grade and _pAiTbl from the game mode. _InitBTree reads _pTbl and
 * _eMonType, so it only builds a tree once one of those setup calls has filled them. The sendmgr*
 * callbacks answer through the result object they receive. The move callbacks store a chosen skill
 * in aiUseSkillId, and sendmgrAttackAction and attackSkilluse then use that skill.
 * _bIsStageBossSkillGuageMax, kept in step by StageBossSkillCoolTimeValue, overrides which skill a
 * boss chooses.
 */
using System;
using System.Collections.Generic;
using BTree;
using UnityEngine;

public class Enemy : Creature
{
    /// <summary>
    /// Stays null until a setup method finds a table row; _GetHpRatio checks for that. Holds the
    /// table id, the level and the stats from CalculateStats.
    /// </summary>
    public EnemyInfo	_pInfo = null;
    /// <summary>
    /// The EnemyTbl row for this enemy. Each setup method returns right after a failed lookup, so
    /// every later setup step is skipped.
    /// </summary>
    public EnemyTbl		_pTbl = null;
    /// <summary>
    /// The spawn position passed to setup; _InitBTree hands it to _MonStageAttack for MON and
    /// non-world-boss BOSS trees.
    /// </summary>
    Vector3				vRegenpos;
    public Transform	BossAppearanceInfo;
	/// <summary>
	/// Holds the marker prefab after setup has loaded it as a hidden child; SetTargetMarking only
	/// toggles it when it is non-null.
	/// </summary>
	GameObject			_gTargetMarking;

	int					_iIndex		  = 0;	// 고유번호

	/// <summary>
	/// Starts true and is overwritten by StageBossSkillCoolTimeValue. While it is true, a stage
	/// boss's choice ends in SmStageBossSkillCoolTime, and attackSkilluse uses aiUseSkillId as is
	/// instead of calling GetSkillId.
	/// </summary>
	bool				_bIsStageBossSkillGuageMax = true;

    /// <summary>
    /// Clears any insanity state stored under the departing mercenary, keyed by its GameObject
    /// name.
    /// </summary>
    public void SmMercenaryRemoved(GameObject mercenary)
    {
        ClearInsanityState(mercenary.name);
    }

    protected override float _GetHpRatio()
    {
        if (_pInfo == null)
        {
            return 0f;
        }

        // The division is done in float so integer HP does not truncate; for example, 300 current
        // over 1200 max gives 0.25.
        float numerator	 = _pInfo.pStats.iHp;
        float denominator= _pInfo.pStats.pMax.iHp;

        return numerator / denominator;
    }

    // 목표가 있을 경우 쫒아가기 (원거리수정)
    public void sendmgrGoToTargetMove(ActionB1 result)
    {
        // The class range is only the fallback; when a skill row is found for the chosen skill,
        // its fAttackValidRange replaces it.
        float fatkRange = _pTbl.iclass_range;
        // Outside the world boss, first picks a skill from the AI table's second action:
        // ACTION_ATK takes a random normal attack, and any other action asks GetSkillId.
        if (!IsMyWorldBoss())
        {
            string srSecondAction = ReturnSecondAttack();
            AttackAction actionCheck = AttackActionEnumSetting(srSecondAction);

            switch (actionCheck)
            {
                case AttackAction.ACTION_ATK:
                    {
                        aiUseSkillId = GetRandomNormalId();
                    }
                    break;
                default:
                    {
                        float fCooltime = 0.0f;
                        aiUseSkillId = GetSkillId(actionCheck,
                                                  ActionStep.STEP_NONE,
                                                  ref fCooltime,
                                                  _pTbl.iskill_user_active,
                                                  _pTbl.iskill_auto_active);
                    }
                    break;
            }
        }

        // In stage mode a boss's choice is made again here and replaces the one above.
        if (PlayMode.eGameMode == GameMode.STAGE)
        {
            if (_pTbl == null)
            {
                return;
            }
            else
            {
                if (_eMonType == MonType.BOSS)
                {
                    // STEP_FIRST takes the auto active skill, or the normal attack when a cooldown
                    // is running. STEP_SECOND tries the user active skill, then the auto active
                    // one, then the normal attack, skipping any skill still on cooldown.
                    ActionStep eStep = ActionStep.STEP_FIRST;
                    if (checkSecondAttack())
                    {
                        eStep = ActionStep.STEP_SECOND;
                    }

                    switch (eStep)
                    { 
                        case ActionStep.STEP_FIRST:
                            {
                                aiUseSkillId = _pTbl.iskill_auto_active;
                                if (_mbSkillInfoTarget.IsCooltime(nUseSkillId))
                                {
                                    aiUseSkillId = _GetNormalAtkId();
                                }
                            }
                            break;
                        case ActionStep.STEP_SECOND:
                            {
                                if (!_mbSkillInfoTarget.IsCooltime(_pTbl.iskill_user_active))
                                {
                                    aiUseSkillId = _pTbl.iskill_user_active;
                                }
                                else if (!_mbSkillInfoTarget.IsCooltime(_pTbl.iskill_auto_active))
                                {
                                    aiUseSkillId = _pTbl.iskill_auto_active;
                                }
                                else
                                {
                                    aiUseSkillId = _GetNormalAtkId();
                                }
                            }
                            break;
                    }

                    // While the gauge flag is set, the result above is replaced: the auto active
                    // skill if its id is nonzero, otherwise the user active one.
                    if (_bIsStageBossSkillGuageMax)
                    {
                        aiUseSkillId = SmStageBossSkillCoolTime();
                    }
                }
            }
        }

        SkillTbl	skillInfo  = SkillTblMgr.PTR.Find(aiUseSkillId);
        if (skillInfo != null)
        {
            fatkRange = skillInfo.fAttackValidRange;
        }

        float		fdelta	   = fatkRange;

        if (_BodyCollider)
        {
            // Half the body's depth is added so the stop distance is measured from the body's
            // edge; for example, range 3 and a collider 2 deep give 4.
            fdelta = fatkRange + (_BodyCollider.bounds.size.z / 2);
        }
       
        if (skillInfo != null)
        {
            // The type is compared by enum name string; heal and buff skills report success at
            // once without moving.
            if (skillInfo.srType == SkillType.HEAL.ToString() || skillInfo.srType == SkillType.BUFF.ToString())
            {
                result.action(true);
                return;
            }
        }
        
        // The bool returned by GoToTargetMoveResult, called with the stop distance and current
        // speed, becomes the callback's answer.
        if (GoToTargetMoveResult(fdelta,MoveSpeed))
        {
            result.action(true);
            return;
        }

        result.action(false);
    }

    // 타겟까지 도착/ 공격 /모션 시작 

    public void sendmgrAttackAction(ActionB1ParamI1 result)
    {
        // Failure is reported first, so returning early while damaged leaves false as the answer.
        result.action(false);
        if (_eState == StateType.DAMAGE)
        {
            return;
        }

        string		   srActionCheck = string.Empty;    
        // The tree passes the step as an int in result.i. A step with no case below, such as
        // STEP_NONE, leaves the action string empty.
        ActionStep	   aStep		 = (ActionStep)result.i;     

        switch (aStep)
        { 
            case ActionStep.STEP_FIRST :
                {
                    srActionCheck = _pAiTbl.srFirstAction;
                }
                break;
            case ActionStep.STEP_SECOND:
                {
                    srActionCheck = _pAiTbl.srSecondAction;
                }
                break;
            case ActionStep.STEP_REPEAT:
                {
                    srActionCheck = _pAiTbl.srRepeatAction; 
                }
                break;
        }

        AttackAction actionCheck = AttackActionEnumSetting(srActionCheck);
        bool		 bResult	 = false;
        
		switch (actionCheck)
        {
            case AttackAction.ACTION_ATK:
                {
                    // A world boss ignores the step; attackSkilluse then picks a random skill for
                    // it.
                    if (IsMyWorldBoss())
                    {
                        bResult = attackSkilluse(actionCheck);
                        result.action(bResult);
                    }
                    else
                    {
                        // A skill chosen earlier by a move callback is tried first; if
                        // attackSkilluse refuses it, for example during a cooldown, the normal
                        // attack is used instead.
                        if (aiUseSkillId != 0)
                        {
                            bResult = attackSkilluse(actionCheck,aStep);
                            if (!bResult)
                            {
                                bResult = SmInvokeSkillAction(_GetNormalAtkId());
                            }
                        }
                        else
                        {
                            // With no chosen skill, a random normal attack is used.
                            bResult = SmInvokeSkillAction(GetRandomNormalId());
                        }
                        result.action(bResult);
                    }
                }
                break;
            default:
                {
                    if (IsMyWorldBoss())
                    {
                        bResult = attackSkilluse(actionCheck);
                        result.action(bResult);
                    }
                    else
                    {
                        // Any non-ATK action follows the same order: the step-based skill first,
                        // then the normal attack if that fails.
                        bResult = attackSkilluse(actionCheck,aStep);
                        if (!bResult)
                        {
                            bResult = SmInvokeSkillAction(_GetNormalAtkId());
                        }
                        result.action(bResult);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Returns whether a skill was invoked. The STEP_NONE default is what the world boss calls use.
    /// </summary>
    public bool attackSkilluse(AttackAction action, ActionStep step = ActionStep.STEP_NONE)
    {
        int  nSkillId	   = 0;
        bool bResult	   = false;

        if (IsMyWorldBoss())
        {
            // World bosses invoke a random skill and start no cooldown coroutine here.
            nSkillId = _GetRandomSkillId();
            bResult	 = SmInvokeSkillAction(nSkillId);
        }
        else
        {
            float fCooltime   = 0.0f;
            int   iAutoUseSkillID = 0;

            // The cooldown is read from the chosen skill's row. GetSkillId receives fCooltime by
            // ref and may overwrite it.
            if (aiUseSkillId != 0)
            {
                SkillTbl	skillInfo  = SkillTblMgr.PTR.Find(aiUseSkillId);
                if (skillInfo != null)
                {
                    fCooltime = skillInfo.fCooltime;
                }
            }

			bool isCondition = false;

			// Only a BOSS with the gauge flag set bypasses GetSkillId, whatever the game mode.
			if (_eMonType == MonType.BOSS)
			{
				if (_bIsStageBossSkillGuageMax)
				{
					isCondition = true;
				}
			}

			if (isCondition)
			{
				iAutoUseSkillID = aiUseSkillId;
			}
			else
            {
				iAutoUseSkillID = GetSkillId(action, step, ref fCooltime, _pTbl.iskill_user_active, _pTbl.iskill_auto_active);
			}

			// A skill that is still cooling down is not invoked; the false return lets the callers
			// fall back to the normal attack.
			if (_mbSkillInfoTarget.IsCooltime(iAutoUseSkillID))
            {
                return false;
            }

            nSkillId = iAutoUseSkillID;
            bResult  = SmInvokeSkillAction(nSkillId);
            if (bResult)
            {
                // A cooldown coroutine starts only after a successful cast with a positive
                // cooldown; for example, skill 1001 with 5 s is passed as I1F2(1001, 5, 0).
                if (fCooltime > 0f)
                {
                    _SwitchCoroutine("_NormalAtkCooltime", new I1F2(nSkillId, fCooltime, 0f), true);
                }
            }
        }

        return bResult;
    }

    // 제자리 계속 때림.
    public void sendmgrAttackMoveRule(ActionB1 result)
    {
        // Reports false when there is no target or the enemy is taking damage.
        bool bResult		 = false;

        if (_tTarget == null)
        {
            result.action(bResult);
            return;
        }

		if (_eState == StateType.DAMAGE)
		{
			result.action(bResult);
			return;
		}

		float fatkRange = _pTbl.iclass_range;

        // The same skill choice as sendmgrGoToTargetMove, except that a zero result from
        // GetSkillId falls back to a random normal attack.
        if (!IsMyWorldBoss())
        {
            string srSecondAction = ReturnSecondAttack();
            AttackAction actionCheck = AttackActionEnumSetting(srSecondAction);

            switch (actionCheck)
            {
                case AttackAction.ACTION_ATK:
                    {
                        aiUseSkillId = GetRandomNormalId();
                    }
                    break;
                default:
                    {
                        float fCooltime = 0.0f;
                        aiUseSkillId = GetSkillId(actionCheck,
                                                  ActionStep.STEP_NONE,
                                                  ref fCooltime,
                                                  _pTbl.iskill_user_active,
                                                  _pTbl.iskill_auto_active);
                        if (aiUseSkillId == 0)
                        {
                            aiUseSkillId = GetRandomNormalId();
                        }
                    }
                    break;
            }

            // Here the boss override requires stage mode and BOSS type together.
            if (PlayMode.eGameMode == GameMode.STAGE && _eMonType == MonType.BOSS)
            {
                ActionStep eStep = ActionStep.STEP_FIRST;
                if (checkSecondAttack())
                {
                    eStep = ActionStep.STEP_SECOND;
                }

                switch (eStep)
                {
                    case ActionStep.STEP_FIRST:
                        {
                            aiUseSkillId = _pTbl.iskill_auto_active;
                            if (_mbSkillInfoTarget.IsCooltime(nUseSkillId))
                            {
                                aiUseSkillId = _GetNormalAtkId();
                            }
                        }
                        break;
                    case ActionStep.STEP_SECOND:
                        {
                            if (!_mbSkillInfoTarget.IsCooltime(_pTbl.iskill_user_active))
                            {
                                aiUseSkillId = _pTbl.iskill_user_active;
                            }
                            else if (!_mbSkillInfoTarget.IsCooltime(_pTbl.iskill_auto_active))
                            {
                                aiUseSkillId = _pTbl.iskill_auto_active;
                            }
                            else
                            {
                                aiUseSkillId = _GetNormalAtkId();
                            }
                        }
                        break;
                }

                if (_bIsStageBossSkillGuageMax)
                {
                    aiUseSkillId = SmStageBossSkillCoolTime();
                }
            }
        }

        SkillTbl	skillInfo  = SkillTblMgr.PTR.Find(aiUseSkillId);
        if (skillInfo != null)
        {
            fatkRange = skillInfo.fAttackValidRange;
        }

        if (skillInfo != null)
        {
            if (skillInfo.srType == SkillType.HEAL.ToString() || skillInfo.srType == SkillType.BUFF.ToString())
            {
                result.action(true);
                return;
            }
        }

        float		fdelta	   = fatkRange;

        if (_BodyCollider)
        {
            fdelta = fatkRange + (_BodyCollider.bounds.size.z / 2);
        }

        if (skillInfo != null)
        {
            if (fdelta < skillInfo.fAttackValidRange)
            {
                fdelta = skillInfo.fAttackValidRange;
            }

            if (skillInfo.srType == SkillType.HEAL.ToString() || skillInfo.srType == SkillType.BUFF.ToString())
            {
                result.action(true);
                return;
            }
        }

        float fdistance = Vector3.Distance(transform.position, _tTarget.position);
        // The AI table's move rule picks the behaviour. MOVETARGET chases the target; DISTARGET
        // backs off to keep its distance. Any other value reports false.
        string srInformation = _pAiTbl.srAttackMoveRule;

        switch (srInformation)
        {
			case "MOVETARGET":
				{
					// Chases while outside the stop distance and reports false. Inside it, stops
					// the agent, goes idle and reports true.
					if (fdistance > fdelta)
					{
						transform.LookAt(_tTarget);
						_pNma.SetDestination(_tTarget.position, MoveSpeed);
						_SetState(StateType.ATTACK_RUN, WrapMode.Loop);
						_pNma._Nma.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
						bResult = false;
					}
					else
					{
						_pNma.ResetPath();
						_pNma.PathStop();
						_SetState(StateType.IDLE, WrapMode.Loop);
						bResult = true;
					}
				}
				break;
			case "DISTARGET":
				{
					// Only repositions once the agent has fully stopped; while it is still moving
					// the result stays false.
					if (_pNma._Nma.velocity == Vector3.zero)
					{
						// A positive value means the target is inside range by that much. For
						// example, a stop distance of 6 and a target distance of 2 give 4; 4 is
						// not below 3, half of 6, so the enemy moves 4 units. At distance 4 the
						// value is 2, which is below 3, so it reports true without moving.
						float fNowDistance = fdelta - fdistance;

						// 공격 범위 체크
						float fDelta = fNowDistance;
						if (fDelta == 0f)
						{
							result.action(true);
							return;
						}

						// 벽보다 작다면 이동하지 않고 턴.
						if (fDelta > 0 && fDelta < fdelta / 2)
						{
							result.action(true);
							return;
						}

						// The chosen direction is scaled by fDelta. The diagonal cases are not
						// normalised, so they move about 1.41 times as far: an fDelta of 4 gives
						// about 5.66 units. A negative fDelta, when the target is out of range,
						// flips the direction, so a backward pick moves forward.
						int iRandomMove = Utils.Random(4);
						Vector3 vCompute = Vector3.zero;

						switch (iRandomMove)
						{
							// 뒤로 이동
							case 0:
								{
									vCompute = -this.transform.forward;
								}
								break;
							// 우측 편 이동
							case 1:
								{
									vCompute = this.transform.right;
								}
								break;
							// 좌측 편 이동
							case 2:
								{
									vCompute = -this.transform.right;
								}
								break;
							// 뒤 우측 45도
							case 3:
								{
									vCompute = (-this.transform.forward + this.transform.right);
								}
								break;
							// 뒤 좌측 45도
							case 4:
								{
									vCompute = (-this.transform.forward + -this.transform.right);
								}
								break;
						}

						// 예상한 이동 Vector를 현재 내 위치에 더해서 도착지 발견
						Vector3 vArrivePoint = this.transform.position + (vCompute * fDelta);
						// The computed point goes through nowStagePosStep before it is used.
						vArrivePoint = nowStagePosStep(vArrivePoint);

						// 도착지가 본인일 경우 움직이지 않으니 다시 계산
						float fDis = (vArrivePoint - transform.position).sqrMagnitude;
						if (fDis < 1.0f)
						{
							iRandomMove = Utils.Random(4);
							vCompute = Vector3.zero;

							switch (iRandomMove)
							{
								// 앞으로 이동
								case 0:
									{
										vCompute = this.transform.forward;
									}
									break;
								// 우측 편 이동
								case 1:
									{
										vCompute = this.transform.right;
									}
									break;
								// 좌측 편 이동
								case 2:
									{
										vCompute = -this.transform.right;
									}
									break;
								// 앞 우측 45도
								case 3:
									{
										vCompute = (this.transform.forward + this.transform.right);
									}
									break;
								// 앞 좌측 45도
								case 4:
									{
										vCompute = (this.transform.forward + -this.transform.right);
									}
									break;
							}
							vArrivePoint = this.transform.position + (vCompute * fDelta);
							vArrivePoint = nowStagePosStep(vArrivePoint);
						}

						// Heads for the point in the ATTACK_RUN state with obstacle avoidance off,
						// and reports true.
						_pNma.SetDestination(vArrivePoint, MoveSpeed);
						_SetState(StateType.ATTACK_RUN, WrapMode.Loop);
						_pNma._Nma.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;

						bResult = true;
					}
				}
				break;
		}

        result.action(bResult);
    }

    /// <summary>
    /// Applies a temporary speed change with a hit effect; it does nothing once the enemy is dead.
    /// </summary>
    public void sendMgrMoveSpeedSetting(I1F2 data)
    {
        if (_eState == StateType.DEATH)
        {
            return;
        }

        // f1 scales the table speed in tenths: f1 10 leaves it unchanged, and f1 5 turns a speed
        // of 4 into 2.
        MoveSpeed = _pTbl.iclass_speed * (data.f1 * 0.1f);
        _pNma.setSpeed(MoveSpeed);

        // data.i is both the skill effect id for the hit effect and the id passed to useSkillIcon.
        SkillEffectTbl skillEffect = SkillEffectTblMgr.PTR.Find(data.i);
        if (skillEffect != null)
        {
            GameObject goFx = EffectPool.Inst.Get(skillEffect.srHitEffect);
            if (goFx != null)
            {
                Utils.Attach(goFx.transform, _tfTopPosition);

                bool bExceptional = false;

                // Pooled effects with any of the three self-return components are told to start
                // their countdown.
                if (goFx.GetComponent<SelfReturnAtEffectFinished>())
                {
                    bExceptional = true;
                }
                if (goFx.GetComponent<SelfReturnAtShuriken>())
                {
                    bExceptional = true;
                }
                if (goFx.GetComponent<SelfReturnAtTime>())
                {
                    bExceptional = true;
                }
                if (bExceptional)
                {
                    goFx.SendMessage("SmStartCountTime");
                }
            }
        }

        useSkillIcon(data.i);

        // MoveSpeedReturn receives the effect id, the duration from f2 and the table base speed.
        I1F2 result = new I1F2();
        result.i = data.i;
        result.f1 = data.f2;
        result.f2 = _pTbl.iclass_speed;
        StartCoroutine("MoveSpeedReturn", result);
    }

    /// <summary>
    /// World bosses are never stiffened.
    /// </summary>
    public void SmAttackstiffen(float stiffenTime)
    {
        if (IsMyWorldBoss())
        {
            return;
        }

        // Slows the current clip almost to a stop; _InvokeSmAttackStiffen runs after stiffenTime
        // seconds.
        _Ani[_Ani.clip.name].speed = 0.0001f;
        Invoke("_InvokeSmAttackStiffen", stiffenTime);
    }

    public void sendMgrEvade(ActionEvade Evade)
    {
        // World bosses and the ENONE condition return without calling Evade.action at all.
        EvadeSetting result = new EvadeSetting(0, 0, 0);
        if (IsMyWorldBoss())
        {
            return;
        }
        if (_pAiTbl.srEvadeCondition == "ENONE")
        {
            return;
        }
        result.iHp = pStats.iHp;
        // The attack point is the mean of max physical and magic attack, truncated: 100 and 61
        // give 80.
        result.iAttackPoint = (int)((pStats.pMax.iPatk + pStats.pMax.iMatk) * 0.5f);
        result.iLevel = _pInfo.iLv;

        Evade.action(result);
    }

    public void sendmgrEvadeCheck(ActionVector3 pos)
    {
        // Zero is reported first, so every early return means no evasion.
        pos.action(Vector3.zero);

        if (isEvadeResult)
        {
            return;
        }

        int iTargetCheck = 0;
        int iThisCheck = 0;

        // Chooses what to compare. EHIT always compares 1 with 0, and an unknown condition leaves
        // both at 0, which returns just below.
        switch (_pAiTbl.srEvadeCondition)
        {
            case "ELV":
                {
                    iTargetCheck = pos.info.iLevel;
                    iThisCheck = _pInfo.iLv;
                }
                break;
            case "EHP":
                {
                    iTargetCheck = pos.info.iHp;
                    iThisCheck = pStats.iHp;
                }
                break;
			case "EATK":
				{
					iTargetCheck = pos.info.iAttackPoint;
					iThisCheck = (int)((pStats.pMax.iPatk + pStats.pMax.iMatk) * 0.5f);
				}
				break;
			case "EHIT":	// 피격횟수
			{
				iTargetCheck = 1;
				iThisCheck = 0;
			}
			break;
            default:
                break;
        }

        if (iTargetCheck == iThisCheck)
        {
            return;
        }

        // With detail 0, evasion happens only when the target's value exceeds this enemy's; with
        // any other detail, only when it is lower. For example, ELV with detail 0, target level 12
        // and own level 10 evades.
        if (_pAiTbl.byEvadeConditionDetail == 0)
        {
            if (iTargetCheck < iThisCheck)
            {
                return;
            }
        }
        else
        {
            if (iTargetCheck > iThisCheck)
            {
                return;
            }
        }

        // Aims straight behind, sight plus 5 units away: a sight of 10 gives 15.
        Vector3		arrive = transform.position + ((-transform.forward) * (_pTbl.iclass_sight + 5f));
        arrive = nowStagePosStep(arrive);

        NavMeshHit hitdata;
        // The destination becomes the point where the navmesh ray toward it stops, so a blocked
        // path is cut short.
        _pNma._Nma.Raycast(arrive, out hitdata);
        arrive = hitdata.position;

        pos.action(arrive);
        _pNma.SetDestination(arrive, MoveSpeed);
        _SetState(StateType.EVADE, WrapMode.Loop);
    }

    protected bool	firstPathFind()
    {
        // bResult starts true and every listed case keeps it true, so the first pathfinding pass
        // returns true for any value.
        Pathfinding ePathCheck = PathFindingEnumSetting(_pAiTbl.srPathFinding);
        bool bResult = true;

        switch (ePathCheck)
        {
            case Pathfinding.PATH_NONE:
            case Pathfinding.PATH_MONDIS:
            case Pathfinding.PATH_ESP:
            case Pathfinding.PATH_BREAKTH:
            case Pathfinding.PATH_HRCOPY:
            {
                bResult = true;
            }
            break;
        }

        return bResult;
    }

    protected bool  AfterPathFind()
    {
        bool bResult = false;

        // After the first pass, only these three after-battle actions allow pathfinding.
        switch (_pAiTbl.srAfterBattleAction)
        {
            case "POSITION":
            case "ENEMYSEARCH":
            case "MOVE":
            {
                bResult = true;
            }
            break;
        }
        return bResult;
    }

    public void sendmgrPathFind(ActionB1 result)
    {
		// While taking damage, the current path is cleared and the agent stopped before reporting
		// false.
		if(_eState == StateType.DAMAGE)
		{
			_pNma.ResetPath();
			_pNma.PathStop();
			result.action(false);
			return;
		}

        bool bResult = false;

        // bPathFinding chooses between the first-pass and later-pass checks.
        if (!bPathFinding)
        {
            bResult = firstPathFind();
        }
        else
        {
            bResult = AfterPathFind();
        }

        result.action(bResult);
    }

    public void sendmgrMoveSpeedUpdate(ActionF1 result)
    {
        result.action(MoveSpeed);
    }

    public void sendmgrWalkSpeedUpdate(ActionF1 result)
    {
        result.action(fWalkSpeed);
    }

    public void sendmgrTargetingType(EnemyTargeting type)
    {
        targetingType = type;
    }

	public int EnemyIndex
	{
		get { return _iIndex;	}
		set { _iIndex = value;	}
	}

	protected override void _Awake()
    {
        base._Awake();
    }

	/// <summary>
	/// Keeps the local flag in step with the base class so the skill-choice code in this class sees
	/// the same value.
	/// </summary>
	protected override void StageBossSkillCoolTimeValue(bool value)
	{
		base.StageBossSkillCoolTimeValue(value);

		_bIsStageBossSkillGuageMax = value;
	}

	/// <summary>
	/// The order matters: base.Init, then the table row, then stats, mode scaling, type, AI table,
	/// speeds and finally nav activation. A missing table row returns before any of these.
	/// </summary>
	public void SetMonsterInfo(int tableId, int lv, Vector3 regenPos)
    {
        base.Init();

        SetActorType(ActorType.MON);

        _pTbl		= EnemyTblMgr.PTR.Find(tableId); ;
        if (_pTbl == null)
        {
            return;
        }

        _pInfo		= new EnemyInfo();
        _pInfo.iTableId		= tableId;
        _pInfo.iLv			= lv;
        _pInfo.CalculateStats();

        // The world boss with this table id takes its max and current HP from BossStageMgr rather
        // than from its own stats.
        if (_pInfo.iTableId == Const.WORLDBOSS_DIGINI_TABLE_ID)
        {
            _pInfo.pStats.pMax.iHp = BossStageMgr.iHpMax;
            _pInfo.pStats.iHp = BossStageMgr.iHpNow;
            _pInfo.pStats.iPrevHp = BossStageMgr.iHpNow;
        }

        _SetStats(_pInfo.pStats);

        // Stage enemies are scaled after _SetStats; the stage factor is read from the stage table.
        if (InfoMgr.PTR.gameMode == GameMode.STAGE)
        {
            AddStatusStageAccumulate();
        }

        // Grade 1 is a normal monster, 2 a boss, 3 and 4 timed random monsters, and 5 a summoned
        // monster. Any other grade leaves _eMonType unchanged.
        switch (_pTbl.iinfo_grade)
        {
            case 1:
                {
                    _eMonType = MonType.MON;
                }
                break;
            case 2:
                {
                    _eMonType = MonType.BOSS;
                }
                break;
            case 3:
            case 4:
                {
                    _eMonType = MonType.RANDOM_MON;
                    RandomEnemyTbl info = RandomEnemyTblMgr.PTR.FindTableId(tableId);	// table id 로 체크 후 변경.

					if (info != null)
                    {
                        // An existing timer component is reused so that two are never attached;
                        // its time comes from the random-enemy row's fEndTime.
                        ObjDestroyTimeSetting resist = gameObject.GetComponent<ObjDestroyTimeSetting>();
                        if (resist == null)
                        {
                            resist = gameObject.AddComponent<ObjDestroyTimeSetting>();
                        }
                        resist.InitSetting(info.fEndTime);
                    }
                }
                break;
            case 5:
                {
                    _eMonType = MonType.SUMMONS_MON;
                }
                break;
        }

        // PvE modes use iai_pve and PVP uses iai_pvp; any other mode leaves _pAiTbl as it was.
        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
            case GameMode.WORLDBOSS:
            case GameMode.INFINITY_D:
                {
                    _pAiTbl		= AiTypeTblMgr.PTR.Find(_pTbl.iai_pve); ;
                }
                break;
            case GameMode.PVP:
                {
                    _pAiTbl		= AiTypeTblMgr.PTR.Find(_pTbl.iai_pvp); ;
                }
                break;
        }

        MoveSpeed	= _pTbl.iclass_speed;
        fWalkSpeed	= _pTbl.iclass_walk_speed;

        vRegenpos		  = regenPos;
        _pNma.InitNma(goMine, MoveSpeed, 0.5f);
        _OnActivate();

        GameObject originGo = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Enemy");

        // The loaded marker is attached as a child named TargetMarking, centred on the enemy and
        // hidden until SetTargetMarking shows it.
        if (originGo)
        {
            _gTargetMarking = originGo;
            _gTargetMarking.name = "TargetMarking";

            Utils.AddChild(this.gameObject, _gTargetMarking);
            _gTargetMarking.transform.localPosition = Vector3.zero;
            _gTargetMarking.SetActive(false);
        }

        MakeTargetCollider();

        bool	bVisibilityCheck = false;
		// The flag means only the first renderer gets CBecameVisibleActor.
		for (int i = 0; i < _lsRenderer.Count; ++i)
        {
            if (!bVisibilityCheck)
            {
                bVisibilityCheck = true;
                _lsRenderer[i].gameObject.AddComponent<CBecameVisibleActor>();
            }
        }
    }

	/// <summary>
	/// Same as SetMonsterInfo, except that HP comes from the caller, only grades 1 and 2 map to a
	/// type, and AI table 70 is used whatever the game mode.
	/// </summary>
	public void SetTrnasMonsterInfo(int tableId, int lv, int hp, Vector3 regenPos)
	{
		base.Init();

		SetActorType(ActorType.MON);

		_pTbl = EnemyTblMgr.PTR.Find(tableId); ;
		if (_pTbl == null)
		{
			return;
		}

		_pInfo = new EnemyInfo();
		_pInfo.iTableId = tableId;
		_pInfo.iLv = lv;
		_pInfo.CalculateStats();

		// Max, current and previous HP are all set to hp. Stage scaling below still multiplies
		// them, so hp 1000 with a factor of 1.5 becomes 1500.
		_pInfo.pStats.pMax.iHp = hp;
		_pInfo.pStats.iHp = hp;
		_pInfo.pStats.iPrevHp = hp;

		_SetStats(_pInfo.pStats);

		if (InfoMgr.PTR.gameMode == GameMode.STAGE)
		{
			AddStatusStageAccumulate();
		}

		switch (_pTbl.iinfo_grade)
		{
			case 1:
				{
					_eMonType = MonType.MON;
				}
				break;
			case 2:
				{
					_eMonType = MonType.BOSS;
				}
				break;
		}

		_pAiTbl = AiTypeTblMgr.PTR.Find(70);

		MoveSpeed = _pTbl.iclass_speed;
		fWalkSpeed = _pTbl.iclass_walk_speed;

		vRegenpos = regenPos;
		_pNma.InitNma(goMine, MoveSpeed, 0.5f);
		_OnActivate();

		GameObject originGo = ResLoadMgr.PTR.LoadGo("Prefab/Effects/TeamMarking_Enemy");

		if (originGo)
		{
			_gTargetMarking = originGo;
			_gTargetMarking.name = "TargetMarking";

			Utils.AddChild(this.gameObject, _gTargetMarking);
			_gTargetMarking.transform.localPosition = Vector3.zero;
			_gTargetMarking.SetActive(false);
		}

		MakeTargetCollider();

		bool bVisibilityCheck = false;
		for (int i = 0; i < _lsRenderer.Count; ++i)
		{
			if (!bVisibilityCheck)
			{
				bVisibilityCheck = true;
				_lsRenderer[i].gameObject.AddComponent<CBecameVisibleActor>();
			}
		}
	}

	public void SetBossAppearanceInfo(Transform info)
    {
        BossAppearanceInfo = info;
    }

    /// <summary>
    /// Builds stats and an attack collider on the obstacle effect layer only; there is no
    /// base.Init, AI table, nav setup or marker.
    /// </summary>
    public void SetObstacleInfo(int tableId, int lv, Vector3 regenPos)
    {
        SetActorType(ActorType.MON);

        _pTbl = EnemyTblMgr.PTR.Find(tableId); ;
        if (_pTbl == null)
        {
            return;
        }

        _pInfo = new EnemyInfo();
        _pInfo.iTableId = tableId;
        _pInfo.iLv = lv;
        _pInfo.CalculateStats();

        _SetStats(_pInfo.pStats);
        _InitAtkCollider(LayerType.OBSTACLE_EFFECT_COLLIDER);
    }

    /// <summary>
    /// Adds a child on layer 30 holding a trigger sphere; its TargetCollider records the actor type
    /// and the owner.
    /// </summary>
    void MakeTargetCollider()
    {
        GameObject go = Utils.NewGameObject(LayerType.TARGET_COLLIDER.ToString());
        if (go == null)
        {
            return;
        }

        Utils.AddChild(this.gameObject, go);
        go.layer = 30;
        go.transform.localPosition = Vector3.zero;

        SphereCollider coll	= go.AddComponent<SphereCollider>();
        coll.isTrigger		= true;

        if (coll)
        {
            if (_BodyCollider)
            {
                // The radius is the body collider's full x width, or 1 when there is no body
                // collider.
                coll.radius = _BodyCollider.bounds.size.x;
            }
            else
            {
                coll.radius = 1f;
            }

            TargetCollider targetCollider	= go.AddComponent<TargetCollider>();
            targetCollider.actorType		= _eActorType;
            targetCollider.owner			= this.gameObject;
        }
    }

    protected override void _OnActivate()
    {
        base._OnActivate();

        if (PlayMode.bIsWorldboss)
        {
            // In world boss mode, after base activation, both max and current HP are set to the
            // boss manager's current HP.
            pStats.pMax.iHp = _pInfo.pStats.iHp = BossStageMgr.iHpNow;
        }
    }

    protected override void _InitBTree()
    {
        BTree.Actions.IfSuccessNext queen = null;
        // With no table row, no tree is built.
        if (_pTbl == null)
        {
            return;
        }

        int iSight = _pTbl.iclass_sight;

        // MON and non-world-boss BOSS enemies share the stage-attack-then-target-attack root.
        // World bosses, random monsters and summoned monsters each get their own root. The tree is
        // created with 0.02.
        switch (_eMonType)
        {
            case MonType.MON:
                {
                    queen = new BTree.Actions.IfSuccessNext("IfSuccessNext", _MonStageAttack(vRegenpos, MoveSpeed, iSight), _NewMonTargetAttack(MoveSpeed, iSight));
                }
                break;
            case MonType.BOSS:
                {
                    if (IsMyWorldBoss())
                    {
                        queen = new BTree.Actions.IfSuccessNext("IfSuccessNext", _NewWorldBosstargetAttack(MoveSpeed, iSight));
                    }
                    else
                    {
                        queen = new BTree.Actions.IfSuccessNext("IfSuccessNext", _MonStageAttack(vRegenpos, MoveSpeed, iSight), _NewMonTargetAttack(MoveSpeed, iSight));
                    }
                }
                break;
            case MonType.RANDOM_MON:
                {
                    queen = new BTree.Actions.IfSuccessNext("IfSuccessNext", _RandomMonMove(iSight));
                }
                break;
            case MonType.SUMMONS_MON:
                {
                    queen = new BTree.Actions.IfSuccessNext("IfSuccessNext", _SummonsMonMove(iSight));
                }
                break;
        }

        _pBTree = new BTreeSystem(queen, 0.02f);
    }

    protected override AtkCollider _BodyTriggerEnter(Collider c)
    {
        AtkCollider tr = base._BodyTriggerEnter(c);
        if (!tr)
        {
            return null;
        }

        // Hit handling runs only when the base class returns an attack collider; it passes the
        // current move speed along.
        _totalHitSetting(tr, MoveSpeed);

        return tr;
    }

    protected override int _CalculateDmg(bool isCri, AtkSkillType ast, Actor suspect)
    {
        // The attacker's stats are set against this enemy's defence and max HP: Patk against Pdef
        // for physical hits, Matk against Mdef for magic. A critical hit also passes the
        // attacker's critical damage; any other skill type deals 0.
        if (ast == AtkSkillType.PHYSICS)
        {
            if (isCri)
            {
                return Formula.CriticalDamage(suspect.pStats.pMax.iPatk, pStats.pMax.iPdef, pStats.pMax.iHp, suspect.pStats.pMax.fCriticalDamage);
            }
            return Formula.Damage(suspect.pStats.pMax.iPatk, pStats.pMax.iPdef, pStats.pMax.iHp);
        }
        else if (ast == AtkSkillType.MAGIC)
        {
            if (isCri)
            {
                return Formula.CriticalDamage(suspect.pStats.pMax.iMatk, pStats.pMax.iMdef, pStats.pMax.iHp, suspect.pStats.pMax.fCriticalDamage);
            }
            return Formula.Damage(suspect.pStats.pMax.iMatk, pStats.pMax.iMdef, pStats.pMax.iHp);
        }
        return 0;
    }

    protected override void _Death()
    {
        base._Death();

        if (pStats != null)
        {
            // Forces HP to 0 even if the death did not come from damage.
            if (pStats.iHp != 0)
            {
                pStats.iHp = 0;
            }
        }

        // A summoned-type enemy removes, by table id, every summon listed in its summon skills.
        if (_eMonType == MonType.SUMMONS_MON)
        {
            for (int i = 0; i < _mbSkillInfoTarget.ls.Count; ++i)
            {
                SkillInfo info = _mbSkillInfoTarget.ls[i];
                if (info == null)
                {
                    continue;
                }
                if (!info.bSummons)
                {
                    continue;
                }

                for (int j = info.lsSummons.Count, Count = 0; Count < j; ++Count)
                {
                    cSummonsMon sum = info.lsSummons[Count];
                    if (sum == null)
                    {
                        continue;
                    }

                    MonMgr.PTR.SummonMonRemove(sum.nTblId);
                }
            }
        }

        // Stage deaths leave the monster list, set the clear UI delay to the current clip's length
        // and remove this enemy's barrier. Infinity mode uses its own removal; other modes skip
        // this cleanup.
        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                {
                    MonMgr.PTR.Remove(goMine);

                    if (_Ani.clip)
                    {
                        StageMgr.PTR.stageClearUiTime = _Ani.clip.length;
                    }

                    StageMgr.PTR.BarrierRemove(goMine);
                }
                break;
            case GameMode.INFINITY_D:
                {
                    MonMgr.PTR.RemoveForInfinity(this);
                }
                break;
        }
    }

    /// <summary>
    /// A public way into the death sequence for callers outside the class.
    /// </summary>
    public void RemoveTimeDeath()
    {
        _Death();
    }

    protected override int _GetNormalAtkId()
    {
        return _pTbl.iskill_normak_attack;
    }

    protected override int _GetAutoActiveSkillId()
    {
        return _pTbl.iskill_auto_active;
    }

    public void SetTargetMarking(bool _isTarget)
    {
        if (_gTargetMarking == null)
        {
            return;
        }

        // 죽었다면.
        if (TeamMgr.PTR.bIsAutoBattle || _eState == StateType.DEATH)
        {
            if (_gTargetMarking.activeSelf)
            {
                _gTargetMarking.SetActive(false);
            }
            return;
        }

        _gTargetMarking.SetActive(_isTarget);
    }

    /// <summary>
    /// Multiplies the stats by the stage's accumulate factor. Integer stats truncate: Patk 105
    /// times 1.5 gives 157.
    /// </summary>
    private void AddStatusStageAccumulate()
    {
        if (pStats == null)
        {
            return;
        }

        int nStageId = StageMgr.PTR._iStageId;

        StageTbl stage = StageTblMgr.PTR.Find(nStageId);
        if (stage == null)
        {
            return;
        }

        pStats.pMax.iHp = (int)(pStats.pMax.iHp * stage.fStage_accumulate);

        // Current and previous HP are reset to the new max, replacing any HP set before this call.
        pStats.iHp = pStats.pMax.iHp;
        pStats.iPrevHp = pStats.pMax.iHp;

        pStats.pMax.iHpRecover = (int)(pStats.pMax.iHpRecover * stage.fStage_accumulate);

        pStats.pMax.iPatk = (int)(pStats.pMax.iPatk * stage.fStage_accumulate);
        pStats.pMax.iPdef = (int)(pStats.pMax.iPdef * stage.fStage_accumulate);

        pStats.pMax.iMatk = (int)(pStats.pMax.iMatk * stage.fStage_accumulate);
        pStats.pMax.iMdef = (int)(pStats.pMax.iMdef * stage.fStage_accumulate);

        pStats.pMax.iAtkSpeed = (int)(pStats.pMax.iAtkSpeed * stage.fStage_accumulate);

        pStats.pMax.fDodge = pStats.pMax.fDodge * stage.fStage_accumulate;

        pStats.pMax.fCriticalRatio = pStats.pMax.fCriticalRatio * stage.fStage_accumulate;
        pStats.pMax.fCriticalDamage = pStats.pMax.fCriticalDamage * stage.fStage_accumulate;
    }

    public override void ReceiveHeal(SkillInfo skill)
    {
        base.ReceiveHeal(skill);
        // Refreshes the HP display after the base class applies the heal.
        _UpdateHpUi();
    }

    protected override int SmStageBossSkillCoolTime()
    {
        //skill1 or skill2
        if (_pTbl.iskill_auto_active != 0)
        {
            return _pTbl.iskill_auto_active;
        }
        else
        {
            return _pTbl.iskill_user_active;
        }
    }

    public void SendmsgRealSpeedSetting()
    {
        if (_pTbl != null)
        {
            // Resets MoveSpeed to the table speed; the agent's speed is not changed here.
            MoveSpeed = _pTbl.iclass_speed;
        }
    }

    // 소환몹 처리
    public void SummonMonsterSetting(int createid)
    {
        // Spawns every summon listed on this enemy's summon skills, skipping entries with no table
        // row.
        for (int i = 0; i < _mbSkillInfoTarget.ls.Count; ++i)
        {
            SkillInfo info = _mbSkillInfoTarget.ls[i];
            if (info == null)
            {
                continue;
            }
            if (!info.bSummons)
            {
                continue;
            }

            for (int j = info.lsSummons.Count, Count = 0; Count < j; ++Count)
            {
                cSummonsMon sum = info.lsSummons[Count];
                if (sum == null)
                {
                    continue;
                }

                EnemyTbl add = EnemyTblMgr.PTR.Find(sum.nTblId);
                if (add == null)
                {
                    continue;
                }

                // The new id is createid plus the entry's index plus 100, so createid 5 with index
                // 2 gives 107. The prefab comes from the summon's own table row, and the last
                // three arguments are passed as zero.
                MonMgr.PTR.SummonsCreateMon(createid + sum.nIndex + 100, add.srPrefab, sum.nTblId, sum.nLevel, 0f, 0f, 0f);
            }
        }
    }
}
