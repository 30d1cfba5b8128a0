/*
 * Runs actor skills. A table skill id is resolved to a base id and its SkillInfo. A non-combo
 * skill then sets up colliders, movement, camera, animation timing, and timed effects and sounds.
 * After that the skill action is chosen by its table type, and the actor moves to the ATTACK state
 * with a cooldown. Charging skills start only after the playing clip reaches a charge frame, and
 * the approach and dash coroutines move the actor toward _tTarget. Effect coroutines wait a delay
 * taken from a frame number, take an object from EffectPool, place it by ParticleSpaceType, and
 * may turn its collider into an attack collider. _iBaseSkillId, _iComboCnt, _tTarget and _eState
 * are shared by all these steps, so _iBaseSkillId must be set before the lookups that read it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Actor 스킬 관련 
/// </summary>
public partial class ActorSkill : Actor
{
    /// <summary>
    /// 스킬 호출
    /// </summary>
    /// <returns></returns>
    virtual public SkillInfo SmInvokeSkill2()
    {
        // A base id of 0 means no skill is selected, so nothing is invoked and the caller gets
        // null.
        if (!_mbSkillInfoTarget || _iBaseSkillId == 0)
            return null;
        // The holder is keyed by base id, not by the table id that _InvokeSkill2 receives.
        SkillInfo pInfo = _mbSkillInfoTarget.GetSkill(_iBaseSkillId);


        if (pInfo == null)
            return null;

        // The invocation happens only after the lookup succeeds, so a null return always means
        // nothing was started.
        SmInvokeSkill(_iBaseSkillId);
        return pInfo;
    }

    /// <summary>
    /// 몬스터 연속된 스킬사용
    /// </summary>    
    public void SmRandomMonSkill(int skillId)
    {
        // Passes the id on unchanged to RandomMonSkill.
        RandomMonSkill(skillId);
    }
    
    /// <summary>
    /// 차징 스킬 사용
    /// </summary>
    public void SmChargingSkill()
    {
        // Charging needs a skill holder, a non-idle actor and an uncleared stage. Any one of these
        // failing ends the request silently.
        if (!_mbSkillInfoTarget)
            return;
        if (_eState == StateType.IDLE)
            return;
        if (PlayMode.bIsStage && StageMgr.PTR.ISCLEAR)
            return;

        // The combo counter is passed by ref, so the shared _iComboCnt may be changed by this
        // lookup.
        SkillInfo info = _mbSkillInfoTarget.GetCombo(ref _iComboCnt);
        if (info == null)
            return;

        // 대쉬스킬 사용중 조이스틱이 바뀜
        if( SkillContext.HasSkillActivation && SkillContext.bCombo==false && info.iDashSKillId != SkillContext.CurrentSkillID)
            return;

        // 대쉬스킬 사용중 조이스틱 변경 없이 대쉬스킬 발동 중일때
        if (info.iDashSKillId != 0 && info.iDashSKillId == SkillContext.CurrentSkillID)
        {
            //info.iDashSKillId 의 사용된 첫번째 스킬을 찾아야한다.
            info = _mbSkillInfoTarget.GetSkill(SkillContext.CurrentSkillID);
            // The combo entry is replaced by the running dash skill's info, so the frame gate
            // below compares against that skill's clips and charge frame.
            if (info == null)
                return;
            // Without an Animation component the dash frame gate is skipped and charging goes on.
            Animation pAni = GetAni();
            if (pAni != null)
            {
                // 대쉬 스킬의 세번째 애니메이션 실행중이 이면 안돈다.
                if (pAni.clip.name != info.AnimClipThird.name)
                    return;

                // The frame is the clip state's time in seconds times the clip frame rate,
                // truncated. For example, 0.5 s at 30 fps gives frame 15, so an
                // fChargingStartFrame of 20 still blocks the charge.
                int currFrame = (int)(_Ani[info.AnimClipThird.name].time * info.AnimClipThird.frameRate);
                // 대쉬 스킬의 cancel frame보다 작을시 return;
                if (info.fChargingStartFrame > currFrame)
                    return;
            }
        }
        else             // 대쉬스킬 발동 중이 아닐때
        {
            // Non-dash skills use the same gate against their main clip. Charging cannot start
            // before the current clip reaches fChargingStartFrame.
            int currFrame = (int)(_Ani[info.AnimClip.name].time * info.AnimClip.frameRate);

            if (info.fChargingStartFrame > currFrame)
                return;
        }

        // The press flag must still be set after the frame gates pass. Otherwise the charge is
        // dropped.
        if (!bPressResult)
            return;
        // Only the first skill in the holder whose table type is CHAR_GING or CHAR_GING_SHOT is
        // used. Every path inside the loop ends with break once such a skill is found.
        List<SkillInfo> skillList = _mbSkillInfoTarget.GetSkillList();

        for (int a = skillList.Count, i = 0; i < a; ++i)
        {
            SkillInfo skill = skillList[i];

            if (skill == null)
                continue;

            // Entries with no table row are skipped and do not stop the search.
            SkillTbl tbl = SkillTblMgr.PTR.Find(skill.iTblId);

            if (tbl == null)
                continue;

            if (tbl.srType != SkillType.CHAR_GING.ToString() &&
                tbl.srType != SkillType.CHAR_GING_SHOT.ToString())
                continue;

            // If the actor is already attacking with this same charging skill, nothing is
            // restarted.
            if (_eState == StateType.ATTACK && _iBaseSkillId == tbl.ibase_id)
                break;

            // The base id is stored before the charge begins, because later lookups such as
            // DashAttack read _iBaseSkillId.
            _iBaseSkillId = tbl.ibase_id;

            // With false, the skill-animation coroutine is stopped. The true form with a payload
            // is what starts it.
            _SwitchCoroutine(CO_SKILL_ANI, null, false);
            NormalCharging(skill);

            break;
        }
    }

    /// <summary>
    /// 스킬 호출
    /// </summary>
    /// <returns></returns>    
    protected virtual bool _InvokeSkill2(int skillId, bool crossFade = true)
    {
        // Invocation is refused when the actor's state disallows skills or movement is locked. In
        // both cases no ids are changed.
        if (IsSkillUseSateChcek() == false)
            return false;

        //캐릭터 이동 잠금 상태
        if (_bIsMoveLock)
            return false;

        // skillId is a table id. ibase_id keys the SkillInfo holder and cooldowns, while
        // _iOriginSkillId keeps the exact table id that was invoked.
        SkillTbl skillTbl = SkillTblMgr.PTR.Find(skillId);
        if (skillTbl == null)
            return false;

        // Both ids are written before the holder check, so a failed lookup below still leaves them
        // changed.
        _iBaseSkillId = skillTbl.ibase_id;
        _iOriginSkillId = skillTbl.i_id;

        // Same guard as SmInvokeSkill2. A base id of 0 means the table row has no usable skill.
        if (!_mbSkillInfoTarget || _iBaseSkillId == 0)
            return false;

        // A missing SkillInfo aborts before any coroutine is stopped or any state changes.
        SkillInfo pInfo = _mbSkillInfoTarget.GetSkill(_iBaseSkillId);
        if (pInfo == null)
            return false;

        // Only non-combo skills get the full setup. Combo entries go straight to _InvokeSkill,
        // which runs _ComboAttack.
        if (!pInfo.bCombo)
        {
            // Outside PvP, a user-controlled actor cannot start a new non-combo skill while a
            // non-combo activation recorded in SkillContext is still live.
            if (!PlayMode.bIsPvp && IsUser() && this.SkillContext.HasSkillActivation && this.SkillContext.bCombo == false)
                return false;

            // unbeatableSetting can veto the skill. It runs before anything is stopped, so a veto
            // leaves the current action untouched.
            if (unbeatableSetting(skillTbl, pInfo) == false)
                return false;

            // The normal attack, the previous skill timer, the shot and the move-frame coroutines
            // are stopped first, so timers from the previous action do not run alongside the new
            // one.
            StopCoroutine("_NormalAttackCoroutine");

            _SwitchCoroutine(CO_SKILL_ANI, null, false);
            _SwitchCoroutine("_ShotCorutn", null, false);

            _SwitchCoroutine("_MoveFrameCoroutine", null, false);

            _ColliderSetting(pInfo, skillTbl.srType);                   // 공격 콜라이더 설정 

            _MoveFrame(pInfo);                                          // 스킬 공격시 이동 처리
            _ForwardSetting(pInfo);                                     // 스킬 공격 방향 설정
            _SkillCamara(pInfo);                                        // 메인 카메라 설정
            // When SkillDirectionSetting returns true a directional presentation is in use, and
            // the zoom camera and stun setup are skipped.
            bool DeScriptCheck = SkillDirectionSetting(pInfo);          //지정 방향 연출 설정

            if (DeScriptCheck == false)
            {
                _SkillCamaraZoom(skillTbl);                                 // 스킬 연출 카메라 설정
                SkillStunSetting(pInfo);                                    //스턴 처리
            }

            _AttackScope(pInfo);                                        // 공격 시 하위 타켓 검색 유닛 숫자
            _PlaySkillAni(pInfo, crossFade);                            // 스킬 공격 애니 플레이
            _MultiHitAttack(pInfo);                                     // 액터의 멀티히트 공격
            _MoveSpeedSetting(pInfo);                                   //이동속도 처리
            PullSetting(pInfo);                                         //끌어오기 처리
            MoveRangeBomb(pInfo);                                       //이동범위 폭발
            GroundBomb(pInfo);                                          // 지면 폭발
            MyMoveAniSpeed(pInfo);                                      //애니메이션 스킬 이동속도
            _BodyColliderSetting(pInfo);                                //몬스터 체력바 설정
            TransPointSub(skillTbl);
            DotHeal(pInfo);                                             //도트 힐
            ComboOrderChange(pInfo);                                    //콤보 순서 변경


            // The timed end of the skill animation is set only for non-looping animation and never
            // for TELEPORT. The payload carries the main clip name and a duration from
            // _AnimationSecond.
            if (_Ani.wrapMode != WrapMode.Loop && skillTbl.srType != SkillType.TELEPORT.ToString())
            {
                // DASH takes its duration from the third clip, and every other type uses the main
                // clip. The clip name is always the main clip's.
                F1S1 s = new F1S1();
                s.s = pInfo.AnimClip.name;

                if (skillTbl.srType == SkillType.DASH.ToString())
                    s.f = _AnimationSecond(pInfo.AnimClipThird.length, pInfo.AnimationSpeed);
                else
                    s.f = _AnimationSecond(pInfo.AnimClip.length, pInfo.AnimationSpeed);

                // Starts the skill-animation coroutine with the payload built above. This is the
                // one the earlier calls with false stop.
                _SwitchCoroutine(CO_SKILL_ANI, s, true);
            }

            // Queues the timed effects and sounds listed for this skill. Each one runs in its own
            // coroutine.
            _SkillFxSound(pInfo);                                       // 시작 이펙트, 사운드 처리

            // For the local player outside PvP, movement input is blocked and the activation is
            // recorded with combo false. The non-combo guard above and SmChargingSkill read that
            // record.
            if (!PlayMode.bIsPvp && IsUser())
            {
                // 내 조작에 의한 스킬 공격시 이동 방지
                SendMessage("SmMovingPrevent", true);
                SkillContext.HandleSkillInvoked(_iBaseSkillId, false);
            }
        }

        // This runs for both combo and non-combo skills and does the type-specific action.
        _InvokeSkill(pInfo);

        // 타겟 설정
        TargetSelectSetting(pInfo);

        // 오토모드 관련
        if (!(
              skillTbl.srType == SkillType.GUARD.ToString() ||
              skillTbl.srType == SkillType.LIFT_MOVE.ToString()))
        {
            // GUARD and LIFT_MOVE never notify the AI. In PvP every user actor sends SmAiSkillUse
            // with the main clip length, and in other modes only during auto battle.
            if (PlayMode.bIsPvp)
            {
                // 자신이 아바타 인것만 처리
                if (IsUser())
                    SendMessage("SmAiSkillUse", pInfo.AnimClip.length);
            }
            else
            {
                // pvp 아닌 모드에서는 오토모드일때만 처리
                if (IsUser() && TeamMgr.PTR.bIsAutoBattle)
                    SendMessage("SmAiSkillUse", pInfo.AnimClip.length);
            }
        }

        // 스킬 상태로 변경
        if (pInfo.bCombo == false)
        {
            // Non-combo skills pass their info along with the ATTACK state. Combo entries only
            // switch the state.
            SmHeroState(pInfo, StateType.ATTACK);
        }
        else
        {
            SmHeroState(StateType.ATTACK);
        }

        // 스킬 쿨다운 적용
        _mbSkillInfoTarget.StartCooldown(_iBaseSkillId);

        // Only heroes using non-combo skills get invulnerability, timed from the main clip length.
        if (_eActorType == ActorType.HERO && !pInfo.bCombo)
            skillUnbeatableTimeSetting(
                pInfo.AnimClip.length
            );

        return true;
    }

    //스킬을 사용 할때 타겟을 설정하는 분
    protected void targetSetting(int tblId)
    {

        // skill may be null. In that case the stage search below falls back to a radius of 20.
        SkillTbl skill = SkillTblMgr.PTR.Find(tblId);

        /////Pvp 중이면 타겟 자동
        bool bPvpAndAutoTargeting = false;

        // In PVP, turning toward the target is always automatic. In STAGE, WORLDBOSS and
        // INFINITY_D it is automatic for non-user actors and for the user only in auto battle. In
        // every other mode it is off.
        switch (PlayMode.eGameMode)
        {
            case GameMode.PVP: bPvpAndAutoTargeting = true; break;

            case GameMode.STAGE:
            case GameMode.WORLDBOSS:
            case GameMode.INFINITY_D:

                if (!IsUser())
                { bPvpAndAutoTargeting = true; }
                else
                {
                    bPvpAndAutoTargeting = TeamMgr.PTR.bIsAutoBattle;
                }
                break;
        }

        Transform enemyZone = null;

        // 몬스터면 무조건 바라보기
        if (!PlayMode.bIsWorldboss && _eActorType == ActorType.MON)
        {
            // Monsters outside world boss mode never search for a target. They only turn toward an
            // existing one and then return.
            if (_tTarget)
            {
                // The Point_Center child is preferred as the look target, and the target root is
                // used when that child is missing.
                enemyZone = _tTarget.transform.FindChild("GeneralPosition/Point_Center");

                // 히어로 타겟 설정시 에러
                if (enemyZone != null)
                    transform.LookAt(enemyZone);
                else
                    transform.LookAt(_tTarget);

            }
            return;
        }

        #region NEW_TARGETING
        // A target is searched for only when none is held, and the search depends on the mode. In
        // stage and infinity modes only heroes and transformers search.
        if (PlayMode.bIsStage || PlayMode.bIsInfinity)
        {
            if (_eActorType == ActorType.HERO || _eActorType == ActorType.TRANSFORMER)
            {
                // 타겟이 없으면
                if (_tTarget == null)
                {
                    // The default radius is 20, replaced by the table's fAttackValidRange when a
                    // row exists.
                    float r = 20.0f;
                    if (skill != null)
                        r = skill.fAttackValidRange;

                    // The search result replaces _tTarget, and a failed search ends targeting with
                    // no turn.
                    Transform target = TeamMgr.PTR.FindTarget((ActorAi)this, r);

                    _tTarget = target;

                    if (_tTarget == null)
                        return;
                }
            }
        }
        else if (PlayMode.bIsPvp)
        {
            // In PvP the nearest team target within 50 units is taken, and only when no target is
            // held.
            if (_tTarget == null)
            {
                Transform _tTargetTemp = null;

                // 원형 구조에 따른 범위 판정
                PvpMgr.PTR.TeamsDist(ref _tTargetTemp, transform, null, 50f, AttackTarget.ATTACK_NEAR);

                _tTarget = _tTargetTemp;
            }
        }
        else if (PlayMode.bIsWorldboss)
        {
            // 타겟이 없으면
            Transform target = MonMgr.PTR.FindNearestMon(transform.position, 20, PlayMode.eGameMode);

            // In world boss mode the nearest monster within 20 replaces _tTarget on every call,
            // even when a target was already held.
            _tTarget = target;

            if (_tTarget == null)
                return;
        }
        
        // Every mode ends here when no target is found, so the facing code below never sees a null
        // target.
        if (_tTarget == null)
        {
            return;
        }

        // pvp, wb, 1v1은 그냥 공격
        if (bPvpAndAutoTargeting)
        {
            // Point_Center is looked up once here and reused by both facing branches below.
            enemyZone = _tTarget.transform.FindChild("GeneralPosition/Point_Center");

            // Without directional input the actor always faces the target. With it, the actor
            // turns only when ContAngle is below 65 or above 250. For example, 30 turns the actor
            // and 120 keeps its input facing.
            if (!MoveDirectionResult)
            {
                // 히어로 타겟 설정시 에러
                if (enemyZone != null)
                    transform.LookAt(enemyZone);
                else
                    transform.LookAt(_tTarget);
            }
            else
            {
                float angle = Utils.ContAngle(transform.forward, _tTarget.position - transform.position);

                if (angle < 65f || angle > 250f)
                {
                    // 히어로 타겟 설정시 에러
                    if (enemyZone != null)
                        transform.LookAt(enemyZone);
                    else
                        transform.LookAt(_tTarget);
                }
            }
        }
        // 일반모드는 강제 타겟도 사용한다
        else
        {
            // In manual modes only user actors turn, and only while an active hero exists.
            if (!IsUser())
                return;

            Hero curHero = TeamMgr.PTR.GetActiveHero();
            if (curHero != null)
            {
                if (!MoveDirectionResult)
                {
                    enemyZone = _tTarget.transform.FindChild("GeneralPosition/Point_Center");

                    if (enemyZone != null)       // 히어로 타겟 설정시 에러
                        transform.LookAt(enemyZone);
                    else
                        transform.LookAt(_tTarget);
                }
                else
                {
                    // Same angle window as the automatic branch. Here Point_Center is looked up
                    // only when a turn is needed.
                    float angle = Utils.ContAngle(transform.forward, _tTarget.position - transform.position);

                    if (angle < 65f || angle > 250f)
                    {
                        // 히어로 타겟 설정시 에러
                        enemyZone = _tTarget.transform.FindChild("GeneralPosition/Point_Center");

                        if (enemyZone != null)
                            transform.LookAt(enemyZone);
                        else
                            transform.LookAt(_tTarget);
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// A dash is only for manual play. It needs the first combo hit and a skill with bDashAtk.
    /// </summary>
    private void DashAttack(Transform target)
    {
        // A destroyed or missing target ends the call before any lookup.
        if (!target)
            return;
        // 자동 전투시는 통과
        if (TeamMgr.PTR.bIsAutoBattle)
            return;

        SkillInfo pInfo = _mbSkillInfoTarget.GetSkill(_iBaseSkillId);
        if (pInfo == null)
            return;

        if (target != null && _iComboCnt == 1 && pInfo.bDashAtk)
        {
            // Squared distances avoid a square root. With fDashDistance 5 the limit is 25, so a
            // target 4 units away (16) starts the dash.
            float dis = (target.transform.position - transform.position).sqrMagnitude;
            if (dis <= pInfo.fDashDistance * pInfo.fDashDistance)
            {
                // bDirectionSkillMove stays true for the whole dash. DashAttacLoop clears it on
                // every exit path.
                bDirectionSkillMove = true;
                StartCoroutine(DashAttacLoop(pInfo, target));
            }
        }
    }

    /// <summary>
    /// Each frame the loop faces the target and moves forward. It stops once the actor is within
    /// FindDashDistance or the target is gone.
    /// </summary>
    IEnumerator DashAttacLoop(SkillInfo p, Transform target)
    {
        while (target != null)
        {
            float dis = (transform.position - target.position).sqrMagnitude;
            transform.LookAt(target);
            // The stop distance is recomputed each frame, because it depends on the target's
            // current NavMeshAgent.
            float DashDistance = FindDashDistance(target);

            // For example, radii 0.5 and 0.5 give a stop distance of 2, so the dash ends at a
            // squared distance of 4 or less.
            if (dis <= DashDistance * DashDistance)
            {
                bDirectionSkillMove = false;
                yield break;
            }

            // The move is along local Z after LookAt, so the actor goes straight at the target at
            // fDashSpeed units per second.
            transform.Translate((new Vector3(0, 0, 1)) * p.fDashSpeed * Time.deltaTime);

            if (target == null)
            {
                bDirectionSkillMove = false;
                yield break;
            }

            yield return null;
        }
        bDirectionSkillMove = false;
    }

    /// <summary>
    /// The actor runs toward _tTarget until it is within fApproachDistance and then invokes the
    /// skill. _tTarget is read before any null check, so the caller must set it first.
    /// </summary>
    IEnumerator ApproachAtackRange(int skillId, SkillInfo pSkill)
    {
        // This starting distance is measured once. The loop leaves through break or yield break,
        // not through its condition.
        float distance = (transform.position - _tTarget.position).sqrMagnitude;

        while (distance >= pSkill.fApproachDistance * pSkill.fApproachDistance)
        {
            // Directional input or a cancel request stops the approach: the nav path is reset and
            // both approach flags are cleared, with no skill invoked.
            if (MoveDirectionResult || _bCancleApproachRun)
            {
                _pNma.ResetPath();
                _pNma.Resume();
                _bCancleApproachRun = false;
                _bStateIsApproachRun = false;
                yield break;
            }

            if (_tTarget == null)
                yield break;

            // This fresh distance is what decides arrival on each frame.
            float dis = (transform.position - _tTarget.position).sqrMagnitude;

            // The run speed comes from the class speed of the hero that InfoMgr reports as
            // playing.
            HeroInfo heroInfo = InfoMgr.PTR.PlayHero();
            if (heroInfo == null)
                yield break;

            HeroTbl heroTbl = HeroTblMgr.PTR.Find(heroInfo.iTableId);

            float range = pSkill.fApproachDistance;
            float speed = heroTbl.iclass_speed;

            // On arrival the path is cleared and the loop breaks, so the code after the loop
            // decides what to invoke.
            if (dis <= range * range)
            {
                _pNma.ResetPath();
                _pNma.Resume();
                _bStateIsApproachRun = false;
                break;
            }


            // If the actor entered ATTACK during the approach, the skill is invoked at once and
            // the approach ends.
            if (_eState == StateType.ATTACK)
            {
                _InvokeSkill2(skillId);
                yield break;
            }
            _pNma.SetDestination(_tTarget.position, speed);
            transform.LookAt(_tTarget);

            // The RUN state and _bStateIsApproachRun mark an approach in progress, which callers
            // can cancel through _bCancleApproachRun.
            SmHeroState(StateType.RUN);
            _bStateIsApproachRun = true;
            yield return null;
        }

        // This check uses the starting distance. An actor that began out of range and arrived
        // calls SmInvokeSkill3 with the base id, while one that began in range reaches DashMove
        // and _InvokeSkill2.
        if (distance > pSkill.fApproachDistance * pSkill.fApproachDistance)
        {
            SmInvokeSkill3(_iBaseSkillId);
            yield break;
        }

        // When DashMove returns true it has taken over, and _InvokeSkill2 is not called here.
        if (DashMove(pSkill, skillId))
            yield break;

        _InvokeSkill2(skillId);
    }

    /// <summary>
    /// The stop distance is both agents' radii plus one unit. It falls back to 1 when either agent
    /// or the target is missing.
    /// </summary>
    private float FindDashDistance(Transform target)
    {
        if (target == null)
            return 1.0f;

        NavMeshAgent pTargetNav = target.GetComponent<NavMeshAgent>();
        if (pTargetNav == null)
            return 1.0f;

        NavMeshAgent pMineNav = transform.GetComponent<NavMeshAgent>();
        if (pMineNav == null)
            return 1.0f;

        return (pTargetNav.radius + pMineNav.radius + 1.0f);
    }

    /// <summary>
    /// The action is done by table type. The result is false only for a null info, a missing table
    /// row, or a failing buff or debuff.
    /// </summary>
    protected bool _InvokeSkill(SkillInfo p)
    {
        if (p == null)
            return false;

        SkillTbl info = SkillTblMgr.PTR.Find(p.iTblId);
        if (info == null)
            return false;

        // _CrashPass runs for every skill, combo or not, before the branch.
        _CrashPass(p);

        if (p.bCombo)
        {
            _ComboAttack();
        }
        else
        {
            // 기력 사용
            if (_eActorType == ActorType.HERO)
                PlayStatusMgr.PTR.SetHeroSkillUseCount();

            // Enum.Parse throws if srType is not a SkillType member name, so the table strings
            // must match the enum exactly.
            SkillType type = (SkillType)Enum.Parse(typeof(SkillType), info.srType);

            // ROLL skips target selection, so a roll keeps its own facing.
            if (type != SkillType.ROLL)
            {
                targetSetting(p.iTblId);
            }

            // 스크립트가 있으면
            if (p.ScriptName != string.Empty)
            {
                _ScriptTypeShot(p, info.fShotSpeed);
                return true;
            }

            // 스킬 액션 처리
            switch (type)
            {
                case SkillType.SHOT:
                case SkillType.ASHOT:
                case SkillType.GTSHOT:
                    _Shot(p, info);
                    break;
                case SkillType.TRSHOT:
                    _TripleShot(p);
                    break;
                case SkillType.ARROWRAIN:
                    _ArrowRain(p);
                    break;
                case SkillType.MSHOT:
                    _Mshot(p, info.fShotSpeed);
                    break;
                case SkillType.SPE:
                    _Spe(p, info.i_id);
                    break;
                case SkillType.BUFF:
                    // Buff and debuff results are returned directly, so their failure makes
                    // _InvokeSkill false.
                    return _Buff(p, SkillType.NONE);
                case SkillType.DEBUFF:
                    return _Debuff(p, SkillType.NONE);
                case SkillType.DEEP_IMPACT:
                    _DeepInpact(p, info.fShotSpeed);
                    // DEEP_IMPACT, GRAVITY and FINAL_DESTINATION also show the world boss skill
                    // name.
                    ShowWorldBossSkillName(type);
                    break;
                case SkillType.GRAVITY:
                    _Shot(p, info);
                    ShowWorldBossSkillName(type);
                    break;
                case SkillType.FINAL_DESTINATION:
                    _FinalDestination(p);
                    ShowWorldBossSkillName(type);
                    break;
                case SkillType.HEAL:
                    _Heal(p, info);
                    break;
                case SkillType.ROLL:
                    // ROLL calls _CrashPass a second time.
                    _CrashPass(p);
                    break;
                case SkillType.PASHOT:
                    _ParabolaShot(p);
                    break;
                case SkillType.GROUND_TARGET:
                    _GroundTarget(p);
                    break;
                case SkillType.SHIELD:
                    ShileldSkill(p);
                    break;
                case SkillType.DOT:
                    // DOT fires a shot only when the table gives a nonzero shot speed. Its melee
                    // hit comes from the right-hand collider set in _ColliderSetting.
                    if (info.fShotSpeed != 0)
                        _Shot(p, info);
                    break;
                case SkillType.TARGET_TRANSFORM:
                    TransformerTarget(p);
                    break;
                case SkillType.SUMMONS:
                    SummonsMonster(p);
                    break;
            }
        }

        return true;
    }

    /// <summary>
    /// Each extra effect is delayed by its frame divided by the clip frame rate and the animation
    /// speed. For example, frame 15 at 30 fps and speed 1.5 gives 0.333 s. Without a main clip the
    /// delay is 0.
    /// </summary>
    protected void _SkillFxSound(SkillInfo info)
    {
        if (info == null)
            return;

        if (info.bEffectSound == false)
            return;

        for (int i = 0; i < info.lsPlusEffectSounds.Count; i++)
        {
            F2E1G2A1 fx = info.lsPlusEffectSounds[i];

            float time = 0;
            if (info.AnimClip != null)
                time = (fx.f1 / info.AnimClip.frameRate) / info.AnimationSpeed;

            // The packed data keeps the table id, space type, delay, volume, animation speed,
            // effect, anchor and audio. The coroutine reads them back as i, e, f1, f2, f3, g1, g2
            // and a.
            _SwitchCoroutine(
                _SkillFxSoundCorutn(new I1E1F3G2A1(info.iTblId, fx.e, time, fx.f2, info.AnimationSpeed, fx.g1, fx.g2, fx.a)), true
            );
        }
    }

    /// <summary>
    /// Waits the delay, then spawns one pooled effect and plays one sound. If the actor is dead,
    /// down, standing up or stunned by then, both are skipped.
    /// </summary>
    protected IEnumerator _SkillFxSoundCorutn(I1E1F3G2A1 p)
    {
        yield return new WaitForSeconds(p.f1);

        if (_eState == StateType.DEATH || _eState == StateType.DOWN ||
            _eState == StateType.STANDUP || _eState == StateType.STUN)
            yield break;

        // The skill is looked up again after the wait, so a skill removed in the meantime cancels
        // the effect.
        SkillInfo info = _mbSkillInfoTarget.GetSkill(p.i);
        if (info == null)
            yield break;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);

        if (tbl == null)
            yield break;

        // 이펙트 처리
        GameObject g = EffectPool.Inst.Get(p.g1);

        if (g)
        {
            // 스킬 방향성 사용 중일때만 가능
            if (info.bSkillDirection && info.bSkillDirectionPercent)
            {
                // Moves the effect's SkillDirection layers to Default, and only when both
                // direction flags are set on the skill.
                ChangeLayersRecursively(g.transform, LayerType.SkillDirection, LayerType.Default);
            }

            g.tag = "SkillEffect";
            SelfDestructFx self = g.GetComponent<SelfDestructFx>();
            if (!self)
                self = g.AddComponent<SelfDestructFx>();

            // Only a negative lifetime is changed, to 0. A positive _fTime set on the prefab is
            // kept.
            if (self._fTime <= 0)
                self._fTime = 0f;

            // Init runs after the lifetime is settled, so it sees the final _fTime.
            self.Init();

            // 이펙트 위치설정
            if (p.g2 != null)
            {
                // WORLD copies the anchor's position and the actor's facing, and LOCAL parents the
                // effect to the anchor. The TARGET types use _tTarget the same way and fall back
                // to the anchor's position when there is no target.
                switch (p.e)
                {
                    case ParticleSpaceType.LOCAL:
                    case ParticleSpaceType.WORLD:

                        if (p.e == ParticleSpaceType.WORLD)
                        {
                            g.transform.position = p.g2.transform.position;
                            g.transform.forward = transform.forward;
                        }

                        else if (p.e == ParticleSpaceType.LOCAL)
                        {
                            Utils.Attach(g.transform, p.g2.transform);
                        }
                        break;

                    case ParticleSpaceType.TARGET_LOCAL:
                    case ParticleSpaceType.TARGET_WORLD:
                        if (_tTarget)
                        {
                            if (p.e == ParticleSpaceType.TARGET_WORLD)
                                g.transform.position = _tTarget.transform.position;
                            else if (p.e == ParticleSpaceType.TARGET_LOCAL)
                                Utils.Attach(g.transform, _tTarget.transform);
                        }
                        else
                        {
                            g.transform.position = p.g2.transform.position;
                        }
                        break;
                }
            }
            else
            {
                // 발사겔 이펙트 처리
                if (IsMyWorldBoss())
                {
                    // When there is no anchor, the player's own world boss places the effect at
                    // the stage's FINAL_POS with y forced to 0.2. Other actors copy their own
                    // position and forward.
                    Vector3 FinalPos = new Vector3();

                    FinalPos = BossStageMgr.PTR._BossStagePos("FINAL_POS").transform.position;
                    FinalPos.y = 0.2f;
                    g.transform.position = FinalPos;
                }
                else
                    Utils.CopyPosForward(g.transform, transform);
            }

            // Scales the effect's speed by the skill's animation speed.
            _effectSpeedSetting(g, p.f3);

            // 이펙트 콜라이더 처리
            SphereCollider sphere = g.GetComponent<SphereCollider>();

            // A sphere collider takes precedence. The capsule is checked only when no sphere
            // exists, so an effect is armed through one collider at most.
            if (sphere)
            {
                sphere.isTrigger = true;
                sphere.enabled = true;

                AtkCollider atk = sphere.gameObject.GetComponent<AtkCollider>();

                if (atk == null)
                    atk = sphere.gameObject.AddComponent<AtkCollider>();

                if (atk)
                {
                    // The effect object's layer is set to the actor's attack layer, which decides
                    // what the hit trigger can touch.
                    g.layer = (int)_eAtkLayer;

                    _SetAtk(
                        atk, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect,
                        info.acHitSound, info.fSoundVolume, false, false
                    );
                }
            }
            else
            {
                // The capsule path matches the sphere path except that it also calls atk.Init(1).
                CapsuleCollider capsule = g.GetComponent<CapsuleCollider>();

                if (capsule)
                {
                    capsule.isTrigger = true;
                    capsule.enabled = true;

                    AtkCollider atk = capsule.gameObject.GetComponent<AtkCollider>();

                    if (atk == null)
                        atk = capsule.gameObject.AddComponent<AtkCollider>();

                    if (atk)
                    {
                        g.layer = (int)_eAtkLayer;

                        _SetAtk(
                            atk, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect,
                            info.acHitSound, info.fSoundVolume, false, false
                        );

                        atk.Init(1);
                    }
                }
            }
            #region BUFF_OR_DEBUFF_DETECTING_TARGET_MOVING
            // For buffs and debuffs, a TargetMoveCollider on the effect is set up from the table
            // so the effect travels toward _tTarget.
            if (tbl.srType == SkillType.BUFF.ToString() || tbl.srType == SkillType.DEBUFF.ToString())
            {
                TargetMoveCollider tMColl = g.GetComponent<TargetMoveCollider>();

                if (tMColl)
                {
                    tMColl.shotRadius = tbl.fShotHitRange;
                    tMColl.m_nPassCnt = tbl.iPenetrateNumber;
                    // A shot speed of 0 in the table is replaced by 30.
                    tMColl._fSpeed = tbl.fShotSpeed == 0f ? 30f : tbl.fShotSpeed;

                    tMColl.Init();

                    // The 3-second life is set after Init.
                    tMColl._fLife = 3.0f;

                    tMColl.m_tTarget = _tTarget;
                    tMColl.maxDist = tbl.fShotRange;
                    tMColl.maxLeght = tbl.fShotRange;

                    // Unity sends trigger events only when a Rigidbody is involved, so one is
                    // added if missing. Kinematic with no gravity keeps physics from moving the
                    // effect.
                    Rigidbody R = g.GetComponent<Rigidbody>();
                    if(!R)
                        R = g.AddComponent<Rigidbody>();
                    R.isKinematic = true;
                    R.useGravity = false;                                
                }                                
            }
            #endregion
        }

        // 사운드 처리
        if (p.a)
        {
            // The sound plays even when no effect object came from the pool.
            SoundMgr.PTR.Play(goMine, SoundType.EFFECT, p.a, false, p.f2);
        }
    }

    /// <summary>
    /// Chooses the effect list for one charging phase: start, loop or end. Each entry is timed with
    /// the same frame-to-seconds formula and started as its own coroutine.
    /// </summary>
    public void _AniSettingEffectrSound( SkillInfo info, AniSetExSound type, bool aniResult = false)
    {
        if (info == null)
            return;

        if (info.bAniSettingEffectSound == false)
            return;

        float time = 0;
        FxSoundSet p = new FxSoundSet();

        // With aniResult true, the loop and end phases time their entries against the main clip
        // instead of the second or third clip.
        switch (type)
        {
            case AniSetExSound.TYPE_ANI_START:
                // A missing clip returns before any entry is scheduled, because the frame rate is
                // needed for the delay.
                if (info.AnimClip == null)
                    return;

                for (int i = 0; i < info.lsFirstEffectSounds.Count; i++)
                {
                    p = info.lsFirstEffectSounds[i];

                    time = (p.fFrame / info.AnimClip.frameRate) / info.AnimationSpeed;

                    // StartCoroutine is used directly rather than _SwitchCoroutine, so repeated
                    // calls stack their effects.
                    StartCoroutine(corChargingEffectSound(time, p));
                }
                break;

            case AniSetExSound.TYPE_ANI_LOOP:
                AnimationClip temp1 = null;

                if (!aniResult)
                    temp1 = info.AnimClipSecond;
                else
                    temp1 = info.AnimClip;

                if (temp1 == null)
                    return;

                for (int i = 0; i < info.lsSecondEffectSounds.Count; i++)
                {
                    p = info.lsSecondEffectSounds[i];

                    time = (p.fFrame / temp1.frameRate) / info.AnimationSpeed;

                    StartCoroutine(corChargingEffectSound(time, p));
                }
                break;

            case AniSetExSound.TYPE_ANI_END:
                AnimationClip temp2 = null;

                if (!aniResult)
                    temp2 = info.AnimClipThird;
                else
                    temp2 = info.AnimClip;

                if (temp2 == null)
                    return;

                for (int i = 0; i < info.lsThirdEffectSounds.Count; i++)
                {
                    p = info.lsThirdEffectSounds[i];

                    time = (p.fFrame / temp2.frameRate) / info.AnimationSpeed;

                    StartCoroutine(corChargingEffectSound(time, p));
                }
                break;
        }
    }

    /// <summary>
    /// Returns to the pool the effects parented under the child of the actor whose name matches
    /// name.
    /// </summary>
    public void EffectPoolReturn(string name, string effectName = "")
    {
        Transform findEffects = tfMine.FindChild(name);

        if (findEffects == null)
            return;

        int cnt = findEffects.GetChildCount();

        // With a filter, only the first child whose name contains effectName, case-insensitively,
        // is returned.
        if(effectName != string.Empty)
        {
            for (int i = 0; i < cnt; i++)
            {
                Transform target = findEffects.GetChild(i);

                if (!target.name.ToLower().Contains(effectName.ToLower()))
                    continue;

                EffectPool.Inst.Return(target.gameObject);
                break;
            }
        }
        else
        {
            // Without a filter, child 0 is read on every pass, and the pass count is fixed from
            // the child count taken before the loop.
            for (int i = 0; i < cnt; i++)
            {
                Transform chlid = findEffects.GetChild(0);
                EffectPool.Inst.Return(chlid.gameObject);
            }
        }
    }

    /// <summary>
    /// For one phase, returns to the pool the children of the named child whose names match that
    /// phase's effect list.
    /// </summary>
    public void EffectPoolReturn(SkillInfo info, string name, AniSetExSound type)
    {
        int index = 0;

        switch (type)
        {
            case AniSetExSound.TYPE_ANI_START:
                Transform findStarts = tfMine.FindChild(name);

                if(findStarts != null && info.lsFirstEffectSounds != null)
                {
                    for (int i = 0; i < info.lsFirstEffectSounds.Count; i++)
                    {
                        // index moves on only when a lookup misses, so after a hit the same effect
                        // name is searched again on the next pass. index never passes i, so it
                        // stays inside the list.
                        Transform findStart = findStarts.FindChild(info.lsFirstEffectSounds[index].gEffect.name);

                        if (findStart != null)
                        {
                            EffectPool.Inst.Return(findStart.gameObject);
                        }
                        else
                            index++;
                    }
                }
                break;

            case AniSetExSound.TYPE_ANI_LOOP:
                Transform findLoops = tfMine.FindChild(name);

                if (findLoops != null && info.lsSecondEffectSounds != null)
                {
                    for (int i = 0; i < info.lsSecondEffectSounds.Count; i++)
                    {
                        Transform findLoop = findLoops.FindChild(info.lsSecondEffectSounds[index].gEffect.name);

                        if (findLoop != null)
                        {
                            EffectPool.Inst.Return(findLoop.gameObject);
                        }
                        else
                            index++;
                    }
                }
                break;

            case AniSetExSound.TYPE_ANI_END:
                Transform findEnds = tfMine.FindChild(name);

                if (findEnds != null && info.lsThirdEffectSounds != null)
                {
                    for (int i = 0; i < info.lsThirdEffectSounds.Count; i++)
                    {
                        Transform findEnd = findEnds.FindChild(info.lsThirdEffectSounds[index].gEffect.name);

                        if (findEnd != null)
                        {
                            EffectPool.Inst.Return(findEnd.gameObject);
                        }
                        else
                            index++;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Charging-phase counterpart of _SkillFxSoundCorutn. It has no state check and no collider
    /// setup, and the effect lifetime is always reset to 0.
    /// </summary>
    private IEnumerator corChargingEffectSound(float time, FxSoundSet info)
    {
        yield return new WaitForSeconds(time);

        // After the delay the pooled effect is placed by the same space-type rules as the skill
        // effects above.
        GameObject gEffect = EffectPool.Inst.Get(info.gEffect);

        if (gEffect)
        {
            gEffect.tag = "SkillEffect";

            SelfDestructFx self = gEffect.GetComponent<SelfDestructFx>();
            if (!self)
                self = gEffect.AddComponent<SelfDestructFx>();

            self._fTime = 0;
            self.Init();

            if (info.gPos != null)
            {
                switch (info.ePosType)
                {
                    case ParticleSpaceType.LOCAL:
                    case ParticleSpaceType.WORLD:

                        if (info.ePosType == ParticleSpaceType.WORLD)
                        {
                            gEffect.transform.position = info.gPos.transform.position;
                            gEffect.transform.forward = transform.forward;
                        }
                        else if (info.ePosType == ParticleSpaceType.LOCAL)
                        {
                            Utils.Attach(gEffect.transform, info.gPos.transform);
                        }
                        break;

                    case ParticleSpaceType.TARGET_LOCAL:
                    case ParticleSpaceType.TARGET_WORLD:
                        if (_tTarget)
                        {
                            if (info.ePosType == ParticleSpaceType.TARGET_WORLD)
                                gEffect.transform.position = _tTarget.transform.position;
                            else if (info.ePosType == ParticleSpaceType.TARGET_LOCAL)
                                Utils.Attach(gEffect.transform, _tTarget.transform);
                        }
                        else
                            gEffect.transform.position = info.gPos.transform.position;
                        break;
                }
            }
            else
            {
                if (IsMyWorldBoss())
                {
                    Vector3 FinalPos = new Vector3();

                    FinalPos = BossStageMgr.PTR._BossStagePos("FINAL_POS").transform.position;
                    FinalPos.y = 0.2f;
                    gEffect.transform.position = FinalPos;
                }
                else
                    Utils.CopyPosForward(gEffect.transform, transform);
            }
        }

        // The sound is independent of the effect and plays at the entry's own volume.
        if (info.gAudio)
        {
            SoundMgr.PTR.Play(goMine, SoundType.EFFECT, info.gAudio, false, info.fVolme);
        }
    }

    // 액션에 리턴되는 스킬 방식에 따라 콜라이더 설정
    protected void _ColliderSetting(SkillInfo p, string type)
    {
        // GUARD and TELEPORT get no attack collider. RHIT, DOT and DASH use the right hand, LHIT
        // the left, and BHIT and DRIVE both. Any other type sets nothing here.
        if (SkillType.GUARD.ToString() == type)
            return;
        if (SkillType.TELEPORT.ToString() == type)
            return;
        if (SkillType.RHIT.ToString() == type)
        {
            _Rhit(p);
        }

        else if (SkillType.LHIT.ToString() == type)
        {
            _Lhit(p);
        }

        else if (SkillType.BHIT.ToString() == type)
        {
            _Rhit(p);
            _Lhit(p);
        }

        else if (SkillType.DRIVE.ToString() == type)
        {
            _Rhit(p);
            _Lhit(p);
        }
        else if (SkillType.DOT.ToString() == type)
        {
            _Rhit(p);
        }
        else if (SkillType.DASH.ToString() == type)
        {
            _Rhit(p);
        }
    }
}
