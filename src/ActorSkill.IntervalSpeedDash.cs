/*
 * Runs the timed side effects of an actor's skills and attacks: attack and counter intervals,
 * calls for nearby monsters to help, move-speed changes, buffs, pulls, slow-motion skill
 * direction, world-boss body colliders, invulnerability, dashes and cone stuns. Most entry points
 * read a SkillInfo, turn a frame number into seconds as frame / clip frameRate / AnimationSpeed,
 * and start a coroutine that acts after that delay. IntervalSetting is shared by the interval
 * methods: attackIntervalSetting must run before attackCounterSetting, and
 * sendmgrStateIntervalCheck clears it once the interval has run out. Cross-object effects go
 * through SendMessage or the MonMgr, TeamMgr, PvpMgr and BossStageMgr singletons. The dash uses
 * two coroutines started by name, and whichever finishes first stops the other.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class ActorSkill : Actor {

    //공격 인터벌 세팅(자신의 공격 속도 라고 생각할 것.)
    protected void attackIntervalSetting( float aniTime, float aniRate ) {
        // The delay is drawn in frames from the AI table's min/max range. Dividing by aniRate
        // turns it into seconds: 30 frames at a rate of 30 gives 1 second.
        int iData = Utils.Random( _pAiTbl.iAttackIntervalFrameMin , _pAiTbl.iAttackIntervalFrameMax);
        // Earlier interval values are cleared first, so a new attack always restarts the window
        // from Time.time.
        IntervalSetting.intervalClear();
        IntervalSetting.startTime = Time.time;
        IntervalSetting.intervalTime = iData / aniRate;
        //총 인터벌 시간은 다음 공격으로 갈 수 있는 시간 + 다음 공격의 애니메이션 시간
        IntervalSetting.totalIntervalTime = IntervalSetting.startTime + IntervalSetting.intervalTime + aniTime;
    }
    
    //카운터 시간 체크(공격 인터벌에 영향이 있을것으로 생각됨
    protected void attackCounterSetting() {
        // A startTime of 0 means no attack interval is running, so there is nothing for the
        // counter to shorten.
        if ( IntervalSetting.startTime == 0 )
            return;
        // Once a counter has been set for this interval, later calls return here until the
        // interval is cleared.
        if ( IntervalSetting.counterStartTime != 0 ) //중복방지
            return;
        int iData = Utils.Random( _pAiTbl.iCounterAttackFrameMin , _pAiTbl.iCounterAttackFrameMax);

        IntervalSetting.counterClear();
        IntervalSetting.counterStartTime = Time.time;
        // Counter frames are counted at a fixed 30 per second, not at the clip's rate, so 15
        // frames gives 0.5 s.
        IntervalSetting.counterTime = iData / 30f;

        //최종 인터벌 타임에서 다음 인터벌 타임을 제거한 시간으로 정한다.
        float fnnextterm = IntervalSetting.totalIntervalTime - IntervalSetting.intervalTime;
        //카운터 타임이 최종 인터벌 타임보다 큰 경우 인터벌을 체우는 시간에 맞게 변경한다.
        if (IntervalSetting.totalIntervalTime > fnnextterm + IntervalSetting.counterTime) {
            // The total is only ever lowered, to start + aniTime + counterTime. Example: start 10,
            // interval 2, aniTime 1 gives a total of 13; a counter of 0.5 s gives 11 + 0.5 = 11.5
            // < 13, so the total becomes 11.5. A counter longer than the interval leaves the total
            // unchanged.
            IntervalSetting.totalIntervalTime = fnnextterm + IntervalSetting.counterTime;
        }
    }

    /// <summary>
    /// Recruits monsters within iAroundHelfMeter of this monster to attack its target. It never
    /// runs in PvP or world-boss play, or for non-monsters.
    /// </summary>
    protected void aroundHelp(Actor suspect) {
        if (PlayMode.bIsPvp)
            return;
        if (PlayMode.bIsWorldboss)
            return;
        if (_pAiTbl == null)
            return;
        if (_eActorType != ActorType.MON)
            return;
        if (_pAiTbl.srAroundHelf == "AROUNDNONE")
            return;
        // A monster that is already being helped recruits nobody, so a call for help does not
        // spread from helper to helper.
        if (helper.isAroundHelping)
            return;
        // If this monster has no target yet, the attacker passed in becomes that target, and every
        // helper is given it.
        if (_tTarget == null)
            _tTarget = suspect.transform;

        List<Enemy> monsters = new List<Enemy>();
        MonMgr.PTR.GetEnemys(ref monsters, _pAiTbl.iAroundHelfMeter, gameObject.transform);

        int iLength = monsters.Count;
        for (int i = 0; i < iLength; i++) {
            Enemy monster = monsters[i];
            if (monster == null) continue;
            // Each helper's earlier help state is cleared before it is pointed at this monster and
            // at the shared target.
            monster.helper.Clear();
            monster.helper.isAroundHelping = true;
            monster.helper.helpTarget = gameObject.transform;
            monster.helper.target = _tTarget;
            monster.targetingType = EnemyTargeting.TARGETING_DAMEGE;
        }
    }

    /// <summary>
    /// Reports through the callback whether the actor may act again. It always sends false first,
    /// then sends true only when the actor is IDLE and Time.time has reached totalIntervalTime, so
    /// a listener can get two calls in one check.
    /// </summary>
    public virtual void sendmgrStateIntervalCheck(ActionB1 result) {
        result.action(false);
        if (_eState != StateType.IDLE)
            return;
        if (IntervalSetting.totalIntervalTime > Time.time)
            return;
        // The interval state is cleared before true is reported, so the next attack has to set up
        // a new interval.
        IntervalSetting.AllClear();
        result.action(true);
    }

    public void sendmgrPathFindReset() {
        bPathFinding = false;
    }

    #region 스킬 이펙트 관련 Time , Color , anioSpeed

    /// <summary>
    /// Handles move-speed skills that take effect at a fixed frame; an iStartFrame of -1 marks the
    /// hit-triggered case handled by HitMoveSpeedSetting.
    /// </summary>
    protected void _MoveSpeedSetting(SkillInfo info) {
        if (info == null) return;
        if (!info.bMoveSpeed) return;
        if (info.iStartFrame == -1) return;

        // Example: iStartFrame 15 on a 30 fps clip played at speed 1.5 gives 15 / 30 / 1.5 ≈ 0.33
        // s.
        float fAnimTime = info.iStartFrame / info.AnimClip.frameRate / info.AnimationSpeed;
        // Packs the table id (i), the delay (f1), speed, duration (f2, f3) and the radius (f4) for
        // the coroutine.
        StartCoroutine(_MoveSpeedCoroutine(new I1F4(info.iTblId, fAnimTime,
            info.fMoveSpeed, info.fMoveSpeedTime, info.fMoveSpeedDistance)));
        if (IsMyWorldBoss()) {
            BossStageMgr.PTR.StagestandardCameraAni(BossStageMgr.PTR._gGCamera, "Dijini_Skill_Deepimpact", WrapMode.Once);
        }
    }

    /// <summary>
    /// After the delay, copies speed and duration into the shared _pMoveSpdParams. A non-monster
    /// caster sends them to monsters within f4; a monster caster sends them to the whole playing
    /// team, with no distance check.
    /// </summary>
    protected IEnumerator _MoveSpeedCoroutine(I1F4 p) {
        yield return new WaitForSeconds(p.f1);
        _pMoveSpdParams.i = p.i;
        _pMoveSpdParams.f1 = p.f2;
        _pMoveSpdParams.f2 = p.f3;
        // This comparison uses Unity's overloaded equality, so it catches an actor destroyed
        // during the wait.
        if(this==null || transform==null) yield break;
        if (_eActorType != ActorType.MON) {		
            List<GameObject> ls = new List<GameObject>();
			MonMgr.PTR.MonsList( ref ls , transform.position , p.f4 );
			if(ls==null || ls.Count==0)	yield break;
			for(int i=0;i<ls.Count;i++) {
				if(!ls[i].gameObject.activeInHierarchy) continue;
				ls[i].SendMessage("sendMgrMoveSpeedSetting" , _pMoveSpdParams);
			}
		}
		else {
			List<Transform>	list	=	TeamMgr.PTR.PlayingTeam();
			for( int i = 0 ; i < list.Count ; i++ ) {
				list[i].SendMessage("sendMgrMoveSpeedSetting" , _pMoveSpdParams);
			}
		}
    }

    public void HitMoveSpeedSetting(SkillInfo pInfo) {
        if (pInfo == null) return;
        if (!pInfo.bMoveSpeed) return;
        // Only skills without a start frame are applied here, on hit, to this actor itself, and
        // never on the player's own world boss.
        if (pInfo.iStartFrame != -1) return;
        if (IsMyWorldBoss()) return;
        if (this == null || transform == null) return;

        _pMoveSpdParams.i = pInfo.iTblId;
        _pMoveSpdParams.f1 = pInfo.fMoveSpeed;
        _pMoveSpdParams.f2 = pInfo.fMoveSpeedTime;
        SendMessage("sendMgrMoveSpeedSetting", _pMoveSpdParams);
    }

    #endregion

    #region 버프디버프 관련

    /// <summary>
    /// A buff is sent to the given actor, which applies it through its own SmHitBuff; a debuff is
    /// applied by this actor through _Debuff. Other skill types do nothing.
    /// </summary>
    public void HitBuffDebuff(Actor actor, SkillInfo info) {
        if (info == null)
            return;
        if (!info.bBuffDebuff)
            return;
        switch (info.eType) {
            case SkillType.BUFF:
                actor.SendMessage("SmHitBuff", info);
                break;
            case SkillType.DEBUFF:
                _Debuff( info , info.eType );
                break;
        }
    }

    public void SmHitBuff(SkillInfo info) {
        if (info == null)
            return;
        _Buff(info, info.eType);
    }

    #endregion

    #region pull

    /// <summary>
    /// The pull starts after istartPullFrame, converted to seconds the same way as other frame
    /// delays.
    /// </summary>
    protected void PullSetting(SkillInfo info) {
        if (info == null) return;
        if (!info.bPull) return;

        float fAnimTime = info.istartPullFrame / info.AnimClip.frameRate / info.AnimationSpeed;

        StartCoroutine(pullCoroutine(fAnimTime, info));
    }

    protected IEnumerator pullCoroutine(float time , SkillInfo info) {
        yield return new WaitForSeconds(time);
        List<GameObject> _ls = new List<GameObject>();

        // The pull centre is the caster's position unless the skill names a separate pull point.
        Vector3 pullPos = transform.position;
        if (info.gPullPos != null) {
            pullPos = info.gPullPos.transform.position;
        }

        // Picks whom to pull by game mode and side: heroes pull monsters, monsters pull team
        // members, and a world-boss monster pulls members within 50 units of the stage centre. Any
        // mode not listed leaves the list empty.
        switch (PlayMode.eGameMode) {
            case GameMode.INFINITY_D:
            case GameMode.STAGE:
            case GameMode.WORLDBOSS:
                if (_eActorType != ActorType.MON) {
                    MonMgr.PTR.Mons(ref _ls, pullPos, info.fPullDistance);
                }
                else {
                    if (PlayMode.bIsWorldboss) {
                        Transform trans = BossStageMgr.PTR.GetBossStagePos("CENTER");
                        TeamMgr.PTR.TeamsDistList(ref _ls, trans.position, 50f);
                    }
                    else {
                        TeamMgr.PTR.TeamsDistList(ref _ls, pullPos, info.fPullDistance);
                    }
                }
                break;
            case GameMode.PVP:
                bool myTeam = PvpMgr.PTR._IsMyTeam(transform);
                PvpMgr.PTR.TeamsDistList(ref _ls, myTeam, pullPos, info.fPullDistance);
                break;
        }

        if (_ls.Count == 0) yield break;

        // iPullFrame gives the pull duration in seconds, for example 30 frames at 30 fps and speed
        // 1 is 1 s.
        float endTime = info.iPullFrame / info.AnimClip.frameRate / info.AnimationSpeed;
        float nowTime = 0;

        bool stopResult = false;
        while (true) {
            yield return null;
            // When elapsed time passes endTime the loop still runs one more pass, then stops at
            // the check below.
            if (endTime < nowTime) {
                stopResult = true;
            }
            for (int i = 0; i < _ls.Count; i++) {
                if (_ls[i] == null) continue;
                if (!_ls[i].gameObject.activeSelf) continue;

                // The player's own world boss always pulls toward the current stage centre, so the
                // centre is read again for each target.
                if (IsMyWorldBoss()) {
                    Transform trans = BossStageMgr.PTR.GetBossStagePos("CENTER");
                    pullPos = trans.position;
                }

                float dist = (pullPos - _ls[i].transform.position).sqrMagnitude;
                // Targets already within 3 units (9 in squared distance) are left in place, so
                // they stop just short of the centre.
                if (dist < 9f) continue;

                Vector3 direction = (pullPos - _ls[i].transform.position);
                direction.Normalize();
                // Targets move by fPullSpeed units per second toward the centre, scaled by frame
                // time.
                _ls[i].transform.position += direction * info.fPullSpeed * Time.deltaTime;
            }
            if(stopResult) yield break;
            nowTime +=  Time.deltaTime;
        }
    }

    #endregion

    #region SkillDirection 관련

    /// <summary>
    /// Decides by a roll whether this cast gets the slow-motion skill direction, and returns the
    /// result. The bSkillDirectionPercent flag it sets is the gate StartCameraSkillDirection checks
    /// later.
    /// </summary>
    protected bool SkillDirectionSetting(SkillInfo info) {
        if (info == null) return false;
        if (!OptionMgr.PTR._bActiveSkillDirection) return false;
        if (!info.bSkillDirection) return false;

        if (PlayMode.bIsPvp) {
            Hero hero = PvpMgr.PTR.GetRealMyHero();
            // In PvP only the player's real hero, matched by GameObject name, gets the effect.
            if (hero.name != gameObject.name) return false;
        }

        switch (PlayMode.eGameMode) {
            case GameMode.STAGE:
                // On stages the HP bars are switched off before the roll, so this happens even
                // when the roll fails.
                StageMgr.PTR.SendMgrSwitchHpBar(false);
                break;
        }

        // The flag is reset first so a failed roll leaves it false and StartCameraSkillDirection
        // skips this cast.
        info.bSkillDirectionPercent = false;
        if (DevOptions.IS_QUICKSTART) {
            if (!DevOptions.SKILL_DIRECTION) return false;

            float per = Utils.Random(10f, 100f, 1);
            if (per > DevOptions.SKILL_DIRECTION_PER) return false;
        }
        else {
            float per = info.fSkillDirectionPercent;
            if (PlayMode.bIsPvp)
                per += 20f;

            float myPer = Utils.Random(10f, 100f, 1);
            if (myPer > per) return false;
        }
        info.bSkillDirectionPercent = true;

        // endTime is the iEndSkillFrame delay in seconds; it times the stop effect and is added in
        // front of the slow-motion delay.
        float endTime = 0;
        endTime = info.iEndSkillFrame / info.AnimClip.frameRate / info.AnimationSpeed;
        if (info.gStopEffect != null) {
            StartCoroutine(EndSkillEventCoroutine(endTime, info));
        }

        // A fSkillDirectionTime of 0 means a stop effect only, with no slow-motion phase.
        if (info.fSkillDirectionTime == 0f) return true;
        float time = info.iSkillDirectionFrame / info.AnimClip.frameRate / info.AnimationSpeed + endTime;
        StartCoroutine(SkillDirectionCoroutine(time, info));
        return true;

    }

    /// <summary>
    /// Freezes game time when the skill's stop frame is reached and shows the stop effect. The stop
    /// length and the real-time start go into fields, because scaled time no longer moves while
    /// timeScale is 0.
    /// </summary>
    protected IEnumerator EndSkillEventCoroutine(float time, SkillInfo info) {
        yield return new WaitForSeconds(time);

        fTransSkillDirection = info.fStopTime;
        fSkillDirectionlastTime = Time.realtimeSinceStartup;
        Time.timeScale = 0;

        GameObject gEffect = EffectPool.Inst.Get(info.gStopEffect);
        if (gEffect) {
            // Moves the effect and its Default-layer children onto the SkillDirection layer.
            ChangeLayersRecursively(gEffect.transform, LayerType.SkillDirection);

            if (info.gStopEffectPos != null) {
                Utils.Attach(gEffect.transform, info.gStopEffectPos.transform);
            }

            // The effect is given an EffectRealTimeUpdate component if it has none, with an end
            // time of 0.8.
            EffectRealTimeUpdate realTime = gEffect.GetComponent<EffectRealTimeUpdate>();
            if (realTime == null) {
                realTime = gEffect.AddComponent<EffectRealTimeUpdate>();
            }
            realTime.fEndTime = 0.8f;
            realTime.Init();
        }

        if (info.fStopTime != 0f) yield break;
        yield return new WaitForSeconds(info.fStopTime);
    }

    /// <summary>
    /// After the delay, slows the game to a fifth of normal speed for fSkillDirectionTime seconds
    /// of real time, then ends the direction.
    /// </summary>
    protected IEnumerator SkillDirectionCoroutine(float time, SkillInfo info) {
        yield return new WaitForSeconds(time);
        Time.timeScale = 0.2f;

        // Real time is used because the slowed scaled time would stretch the effect five times.
        // nowTime starts at 0, so the first check never ends the loop early.
        float endTime = Time.realtimeSinceStartup + info.fSkillDirectionTime;
        float nowTime = 0;

        while (true) {
            yield return null;
            if (endTime < nowTime) {

                EndCameraSkillDirection();
                yield break;

            }
            nowTime = Time.realtimeSinceStartup;
        }
    }

    #endregion

    #region BodyCollide

    /// <summary>
    /// Only a world-boss BOSS with a body collider is affected, and RHIT and LHIT skills are left
    /// out. For other skills the collider and the centre marker are turned off for the whole clip.
    /// </summary>
    protected void _BodyColliderSetting(SkillInfo info) {
        if (info == null) return;
        if (!_BodyCollider) return;
        if (!PlayMode.bIsWorldboss) return;
        if (_eMonType != MonType.BOSS) return;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl != null) {
            if (tbl.srType == SkillType.RHIT.ToString()) return;
            if (tbl.srType == SkillType.LHIT.ToString()) return;

        }

        _BodyCollider.enabled = false;
        float fAnimTime = _AnimationSecond(info.AnimClip.length, info.AnimationSpeed);
        Transform centerTrans = transform.FindChild("ExtraPosition/Position_Center");
        if (centerTrans) {
            centerTrans.gameObject.SetActive(false);
        }
        StartCoroutine(_BodyColliderCoroutine(fAnimTime));
        // Team AI is reset after the boss's collider and centre marker are switched off.
        TeamMgr.PTR.MemberAiReset();
    }

    /// <summary>
    /// Turns the body collider and the centre marker back on after the clip's length.
    /// </summary>
    protected IEnumerator _BodyColliderCoroutine(float time) {
        yield return new WaitForSeconds(time);
        _BodyCollider.enabled = true;
        Transform tTrans = transform.FindChild("ExtraPosition/Position_Center");
        if (tTrans) {
            tTrans.gameObject.SetActive(true);
        }
    }

    #endregion

    private void ShowWorldBossSkillName(SkillType type) {
        if (!IsMyWorldBoss()) return;

        BossStageMgr.PTR.ShowSkillName(type);
    }

    //캐릭터가 idle 세팅이 유지안돼는 경우를 대비해서 추가해둠
    protected void _InvokeSmAttackStiffen() {
        // Any clip whose speed is exactly 0.0001 (a frozen clip) is set back to normal speed 1.
        int iClipCount = _Ani.GetClipCount();
        for (int i = 0; i < iClipCount; i++) {
            AnimationClip tempClip = _FindClip(i);
            if (!tempClip) continue;
            if (_Ani[tempClip.name].speed == 0.0001f) {
                _Ani[tempClip.name].speed = 1;
            }
        }
    }

    //스킬 리셋 세팅
    public void SendmgrSkillReset() {
        if (_gSkill != null) {
            // The skill object is told to stop its cooldown check before the shared skill context
            // is reset.
            _gSkill.SendMessage("StopCooltimeCheck", false);
        }
        SkillContext.Reset();
    }

    #region 스킬연출 및 배경색 변경

    /// <summary>
    /// Tints the background for the base skill's direction. It only runs when
    /// SkillDirectionSetting's roll succeeded for that skill.
    /// </summary>
    public void StartCameraSkillDirection(int skillId) {
        if (PlayMode.bIsPvp || PlayMode.bIsWorldboss) {
            // In PvP or world-boss play, a quick-start session with skill direction turned off
            // skips the effect.
            if (DevOptions.IS_QUICKSTART && !DevOptions.SKILL_DIRECTION) return;
        }
        if (!OptionMgr.PTR._bActiveSkillDirection) return;

        if (PlayMode.bIsPvp) {
            Hero hero = PvpMgr.PTR.GetRealMyHero();
            if (hero.name != gameObject.name) return;
        }

        SkillInfo info = _mbSkillInfoTarget.GetSkill(_iBaseSkillId);
        if (info == null) return;
        if (!info.bSkillDirection) return;
        if (!info.bSkillDirectionPercent) return;

        switch (PlayMode.eGameMode) {
            case GameMode.STAGE:
                StageMgr.PTR.backColorSetting(false, info.cBackGoundColor, info.gSkillDirectionPos);
                break;
            case GameMode.PVP:
                PvpMgr.PTR.backColorSetting(false, info.cBackGoundColor, info.gSkillDirectionPos);
                break;
            case GameMode.WORLDBOSS:
                BossStageMgr.PTR.backColorSetting(false, info.cBackGoundColor, info.gSkillDirectionPos);
                break;
            case GameMode.INFINITY_D:
                InfinityStageMgr.PTR.backColorSetting(false, info.cBackGoundColor, info.gSkillDirectionPos);
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Puts time scale back to 1 before choosing a mode, so time resumes even in modes with no
    /// background to restore.
    /// </summary>
    public void EndCameraSkillDirection() {
        Time.timeScale = 1;
        switch (PlayMode.eGameMode) {
            case GameMode.STAGE:
                StageMgr.PTR.backColorSetting(true, Color.black, null);
                break;
            case GameMode.PVP:
                PvpMgr.PTR.backColorSetting(true, Color.black, null);
                break;
            case GameMode.WORLDBOSS:
                BossStageMgr.PTR.backColorSetting(true, Color.black, null);
                break;
            case GameMode.INFINITY_D:
                InfinityStageMgr.PTR.backColorSetting(true, Color.black, null);
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Sets the layer on this transform and goes down only into matching children. When the target
    /// is layer 0, only children on returnType are changed; otherwise only children on Default are.
    /// Children on other layers, and everything below them, keep their layers.
    /// </summary>
    public static void ChangeLayersRecursively(Transform trans, LayerType type, LayerType returnType= LayerType.Default) {
        trans.gameObject.layer = (int)type;
        int cnt = trans.childCount;

        if ((int)type == 0) {
            for (int i = 0; i < cnt; i++) {
                Transform child = trans.GetChild(i);
                if (child.gameObject.layer == (int)returnType)
                    ChangeLayersRecursively(child, type, returnType);
            }
        }
        else {
            for (int i = 0; i < cnt; i++) {
                Transform child = trans.GetChild(i);
                if (child.gameObject.layer == (int)LayerType.Default)
                    ChangeLayersRecursively(child, type, returnType);
            }
        }
    }

    #endregion
    #region 무적
    //개인 무적
    public void _PersonalUnbeatable(SkillInfo info) {
        if (!info.bPersonalUnbeatable)
            return;
        // Invulnerability for fKeepUnbeatableTime, after which the nav agent's obstacle avoidance
        // is refreshed for this actor's type.
        SendMessage("sendMgrUnbeatable", info.fKeepUnbeatableTime);
        if (_pNma != null) {
            _pNma.setObstacleAvoidanceType(_eActorType, _eMonType);
        }
    }
    //충돌 통과
    private void _CrashPass(SkillInfo info) {
        if (!info.bCrashPass)
            return;
        // Pass-through uses the same invulnerability message with fKeepCrashPassTime, and also
        // refreshes obstacle avoidance.
        SendMessage("sendMgrUnbeatable", info.fKeepCrashPassTime);
        if (_pNma != null) {
            _pNma.setObstacleAvoidanceType(_eActorType, _eMonType);
        }
    }
    //스킬의 무적 세팅으로 영웅의 무적 시간을 세팅
    private void skillUnbeatableTimeSetting(float time) {
		// Applies only in stage play, and only to actors that are neither monsters nor
		// transformers.
		if(!PlayMode.bIsStage)			return;
        if (_eActorType == ActorType.MON || _eActorType == ActorType.TRANSFORMER)
            return;
        SendMessage("sendMgrUnbeatable", time);
    }
    //스킬 무적: the skill can be used only while its HP condition holds (own HP, or any one of the
    //team's, at or below nUnbeatablePercent); the actor is then invulnerable from frame
    //nUnbeatableFrame of the clip to its end.
    private bool unbeatableSetting(SkillTbl tbl, SkillInfo info) {
        if (!info.bUnbeatable)
            return true;

        // The percent becomes a ratio: 30 gives 0.3, so under MY_HP_DOWN_TYPE an HP ratio of 0.4
        // blocks the skill.
        float fPer = info.nUnbeatablePercent * 0.01f;
        if (info.eUnbeatableAction == UnbeatableActionType.MY_HP_DOWN_TYPE && pStats.HpRatio > fPer)
            return false;
        if (info.eUnbeatableAction == UnbeatableActionType.TEAM_HP_DOWN_TYPE) {
            bool bDown = false;
            // Monsters check every active, living enemy; other actors check every living member of
            // the playing team. One member at or below the ratio is enough.
            if (_eActorType == ActorType.MON) {
                foreach (Enemy e in MonMgr.PTR._lsAllEnemy)
                    bDown |= e && e.isActive && e._eState != StateType.DEATH && e.pStats.HpRatio <= fPer;
            }
            else {
                foreach (Transform t in TeamMgr.PTR.PlayingTeam()) {
                    Actor a = t ? t.GetComponent<Actor>() : null;
                    bDown |= a && a._eState != StateType.DEATH && a.pStats.HpRatio <= fPer;
                }
            }
            if (!bDown)
                return false;
        }

        AnimationClip clip = info.AnimClip;
        // The start frame is divided by frameRate only, not by AnimationSpeed. Without a clip, the
        // start and the duration are both 0.
        float fStart = clip ? info.nUnbeatableFrame / clip.frameRate : 0f;
        StartCoroutine(_UnbeatableCoroutine(info, fStart, clip ? clip.length - fStart : 0f));
        return true;
    }
    private IEnumerator _UnbeatableCoroutine(SkillInfo info, float fStart, float fTime) {
        yield return new WaitForSeconds(fStart);
        // An actor that died during the wait gets no invulnerability, effect or sound.
        if (_eState == StateType.DEATH)
            yield break;

        SendMessage("sendMgrUnbeatable", fTime);
        GameObject gEffect = EffectPool.Inst.Get(info.gUnbeatableEffect);
        if (gEffect)
            Utils.Attach(gEffect.transform, info.tEffectPos ? info.tEffectPos : transform);
        if (info.acUnbeatableSound)
            SoundMgr.PTR.Play(goMine, SoundType.EFFECT, info.acUnbeatableSound, false, info.fSoundVolume);
    }
    #endregion
    #region 몬스터 랜덤 스킬 스피드 조절
    /// <summary>
    /// 몬스터스킬
    /// </summary>
    public bool RandomMonSkill(int skillId) {
        // Returns false, with no setup run, if the table row, the skill info component or the
        // skill info is missing. Otherwise it runs camera, zoom, stun, attack scope, boss collider
        // and sound setup in that order.
        SkillTbl tbl = SkillTblMgr.PTR.Find(skillId);
        if (tbl == null)
            return false;
        if (_mbSkillInfoTarget == null)
            return false;
        SkillInfo info = _mbSkillInfoTarget.GetSkill(skillId);
        if (info == null)
            return false;
        _SkillCamara(info);
        _SkillCamaraZoom(tbl);
        SkillStunSetting(info);
        _AttackScope(info);
        _BodyColliderSetting(info);
        _SkillFxSound(info);
        return true;
    }
    #endregion
    public bool DashMove(SkillInfo info, int skillid) {
        if (_tTarget == null)
            return false;

        if (!info.bDashAtk)
            return false;

        // Refuses to dash while a non-combo skill is active, or while the actor is down or
        // standing up.
        if (_eState == StateType.ATTACK
             && SkillContext.HasSkillActivation
             && !SkillContext.bCombo)
            return false;

        if (_eState == StateType.DOWN || _eState == StateType.STANDUP)
                return false;

        // Distances are compared squared. The target must be at least 5.5 units away (30.25) and
        // no farther than fDashDistance. Example: at 10 units, 100 ≥ 30.25 passes, but with
        // fDashDistance 8 the check 100 > 64 refuses.
        float Length = (_tTarget.transform.position - transform.position).sqrMagnitude;
        if (Length < 5.5f * 5.5f)
            return false;
        if (Length > info.fDashDistance * info.fDashDistance)
            return false;
        bDirectionSkillMove = true;
        // Started by name so CorDashMove2 can stop it by name.
        StartCoroutine("CorDashMove", info);
        SmHeroState(StateType.ATTACK);
        return true;

    }


    /// <summary>
    /// Plays the dash skill's first clip once, then loops its second clip while moving straight
    /// ahead until the target point is reached. CorDashMove2 runs alongside and ends the dash after
    /// one loop-clip length if the target point is not reached first.
    /// </summary>
    IEnumerator CorDashMove(SkillInfo info) {
        if (_tTarget == null) yield break;
        float speed = info.fDashSpeed;

        if (info.iDashSKillId == 0) {

            yield break;
        }

        SkillInfo skill = _mbSkillInfoTarget.GetSkill(info.iDashSKillId);
        if (skill == null) {

            yield break;
        }

        if (skill.AnimClip == null) {
            yield break;
        }

        if (skill.AnimClipSecond == null) {
            yield break;
        }

        bDashMoveResult = true;

        // The actor faces the target once; later movement follows that facing and does not steer.
        transform.LookAt(_tTarget);

        _Ani.clip = skill.AnimClip;
        _PlaySkillAniSelect(_Ani.clip, WrapMode.Once, false);
        _AniSettingEffectrSound(skill, AniSetExSound.TYPE_ANI_START, false);

        //첫번째 애니메이션.
        yield return new WaitForSeconds(_Ani.clip.length);

        _Ani.clip = skill.AnimClipSecond;
        _PlaySkillAniSelect(_Ani.clip, WrapMode.Loop, false);
        _AniSettingEffectrSound(skill, AniSetExSound.TYPE_ANI_LOOP, false);

        // Copies the dash skill id onto the skill passed to CorDashMove2, since that coroutine
        // only gets the skill.
        skill.iDashSKillId = info.iDashSKillId;
        StartCoroutine("CorDashMove2", skill);

        float moveSpeed = speed;

        float DashDistance = FindDashDistance(_tTarget);


        // The target's position is read once, so the dash runs to where the target stood when the
        // loop began.
        Vector3 targetPos = _tTarget.position;

        while (_tTarget != null) {
            yield return null;
            float dis = (transform.position - targetPos).sqrMagnitude;
            if (dis <= DashDistance * DashDistance) {
                // Arrival stops the timeout coroutine, so the dash skill is invoked only from this
                // branch.
                StopCoroutine("CorDashMove2");
                //이펙트 리턴 처리
                Transform tTrans = tfMine.FindChild("GeneralPosition/Point_Bottom");
                if (tTrans && skill.lsSecondEffectSounds != null) {
                    int tempCount = 0;
                    for (int i = 0; i < skill.lsSecondEffectSounds.Count; i++) {
                        // Second-phase effects are found under Point_Bottom by the effect's name
                        // and returned to the pool.
                        Transform effect = tTrans.FindChild(skill.lsSecondEffectSounds[i].gEffect.name);
                        if (effect != null) {
                            EffectPool.Inst.Return(effect.gameObject);
                        }
                        else {
                            //이팩트 없으면 다음 단계로
                            tempCount++;
                        }
                    }
                }

                _AniSettingEffectrSound(skill, AniSetExSound.TYPE_ANI_END, false);
                _InvokeSkill2(info.iDashSKillId, true);
                bDashMoveResult = false;
                yield break;
            }

            // A target lost during the dash ends it without invoking the skill and clears both
            // dash flags.
            if (_tTarget == null) {
                bDirectionSkillMove = false;
                bDashMoveResult = false;
                yield break;
            }
            transform.Translate(new Vector3(0, 0, 1) * moveSpeed * Time.deltaTime);
        }
    }
    /// <summary>
    /// Timeout path: after one length of the loop clip it returns the loop effects, plays the end
    /// effect, invokes the dash skill and stops CorDashMove.
    /// </summary>
    IEnumerator CorDashMove2(SkillInfo info) {
        yield return new WaitForSeconds(info.AnimClipSecond.length);

        //이펙트 리턴 처리
        Transform tTrans = tfMine.FindChild("GeneralPosition/Point_Bottom");
        if (tTrans && info.lsSecondEffectSounds != null) {
            for (int i = 0; i < info.lsSecondEffectSounds.Count; i++) {
                Transform effect = tTrans.FindChild(info.lsSecondEffectSounds[i].gEffect.name);
                if (effect == null) continue;
                EffectPool.Inst.Return(effect.gameObject);
            }
        }

        _AniSettingEffectrSound(info, AniSetExSound.TYPE_ANI_END, false);
        //이팩트 리턴 처리 끝
        _InvokeSkill2(info.iDashSKillId, true);
        StopCoroutine("CorDashMove");
    }

    #region 스킬이 끝날 나타나는 이펙드 표시 및 스턴

    /// <summary>
    /// 스킬에서 발동하는 스턴
    /// </summary>
    private void SkillStunSetting(SkillInfo pSKill) {
        // Only cone stuns that have an effect, a non-zero stun time in the table and a successful
        // roll against fStunPercent go on.
        if (!pSKill.bStun)
            return;
        if (pSKill.gStunFx == null)
            return;
        if (pSKill.eStunType != StunType.TYPE_CONE)
            return;

        SkillTbl tbl = SkillTblMgr.PTR.Find(pSKill.iTblId);
        if (tbl == null)
            return;

        if (tbl.fStunTime == 0f) return;
        float fPercentage = Utils.Random100F(1);
        if (tbl.fStunPercent < fPercentage)
            return;

        // Only non-monster casters stun, and only monsters.
        if (_eActorType != ActorType.MON) {
            List<Enemy> lsEnemys = new List<Enemy>();
            MonMgr.PTR.GetEnemys(ref lsEnemys);

            for (int i = 0; i < lsEnemys.Count; i++) {
                Enemy enemy = lsEnemys[i];
                if (enemy == null) continue;
                // Enemies whose name contains this actor's name are skipped.
                if (enemy.name.Contains(transform.name)) continue; //이름으로 비교 어떤 편인지 영웅인지 몬스터인지 구별
                if (enemy._eState == StateType.STUN) continue;

                float distance = (transform.position - enemy.transform.position).sqrMagnitude;
                // Range is compared squared, so fStunRange 4 lets in targets up to 16 in squared
                // distance.
                if (distance > pSKill.fStunRange * pSKill.fStunRange) continue;
                float targetAngle = Utils.ContAngle(transform.forward, enemy.transform.position - transform.position);
                // Targets whose angle from forward lies between 45 and 270 are skipped; only
                // angles up to 45 or from 270 on are hit.
                if (targetAngle > 45f && targetAngle < 270f) continue; //범위회전값

                enemy.StateEffectAddToPlay(StateType.STUN, pSKill.gStunFx, null, _tfTopPosition);

                // The stun effect shows at once; the stun itself follows after fStunFrame in
                // seconds, such as 15 frames at 30 fps and speed 1 giving 0.5 s.
                float time = pSKill.fStunFrame / (pSKill.AnimClip.frameRate) / pSKill.AnimationSpeed;
                StartCoroutine(CorSkillStunSetting(time, tbl.fStunTime, enemy));
            }
        }
    }

    private IEnumerator CorSkillStunSetting(float time, float stunTime, Enemy enemy) {
        yield return new WaitForSeconds(time);
        // Stuns for stunTime, cancels any pending returnIdle coroutine and schedules _ReturnIdle
        // for when the stun ends.
        enemy._Stun(stunTime);
        enemy._SwitchCoroutine("returnIdle", false);
        enemy._SwitchInvoke("_ReturnIdle", true, stunTime);
    }

    #endregion

    #region 이동속도 등의 버프
    /// <summary>
    /// 횟수로 결정
    /// </summary>
    /// <param name="info"></param>
    public void MyMoveAniSpeed(SkillInfo info) {
        if (info == null)
            return;
        if (!info.bMyMoveAniSpeed)
            return;

        // fMySpeedPer is the chance out of 100; any roll above it cancels the boost.
        float percent = Utils.Random100F(1);
        if (percent > info.fMySpeedPer) return;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
            return;

        if (info.fMyMoveAniTime == 0f)
            return;
        if (MoveSpeed == 0f)
            return;
        if (_pNma._Nma == null)
            return;

        // SendmsgRealSpeedSetting is sent before the multiplier is applied and again on restore.
        SendMessage("SendmsgRealSpeedSetting");

        // Example: a MoveSpeed of 4 with fMyMoveSpeed 1.5 gives 6 for the nav agent.
        MoveSpeed = MoveSpeed * info.fMyMoveSpeed;
        _pNma.setSpeed(MoveSpeed);
        // Restarting the restore coroutine means the latest boost's duration counts and earlier
        // timers are dropped.
        StopCoroutine("CorMyReturnSpeed");
        StartCoroutine("CorMyReturnSpeed", info.fMyMoveAniTime);
    }

    /// <summary>
    /// After the duration, unless the actor is dead, resets speed through SendmsgRealSpeedSetting,
    /// sets the run clip back to speed 1 and returns any speed-up effect.
    /// </summary>
    public IEnumerator CorMyReturnSpeed(float time) {
        yield return new WaitForSeconds(time);
        if (_eState == StateType.DEATH) yield break;
        SendMessage("SendmsgRealSpeedSetting");
        _pNma.setSpeed(MoveSpeed);
        
        AnimationClip clip = _FindClipContains("run");
        if (clip != null)
            SetAnimationSpeed(clip, 1f);

        if (gMoveUpEffect != null) {
            EffectPool.Inst.Return(gMoveUpEffect);
            gMoveUpEffect = null;
        }
    }
    /// <summary>
    /// 빠르게 , 스킬로 결정 * 타겟 (스코프 음영 들어옴.)
    /// </summary>
    public void TargetMoveAniSpeed(SkillInfo info) {
        if (info == null)
            return;
        if (!info.bTargetMoveAniSpeed)
            return;

        float percent = Utils.Random100F(1);
        if (percent > info.fTargetSpeedPer) return;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
            return;
        if (info.fMoveAniTime == 0f && tbl.iTime == 0)
            return;
        // With no duration on the skill, the table's iTime is used and written back into info, so
        // later casts use it too.
        if (info.fMoveAniTime == 0f)
            info.fMoveAniTime = tbl.iTime;
        if (!info.bTargetMoveAniSpeed)
            return;
        if (MoveSpeed == 0f)
            return;
        if (_pNma._Nma == null)
            return;

        AnimationClip clip = _FindClipContains("run");
        // The run clip's playback speed follows the move speed change.
        if (clip != null)
            SetAnimationSpeed(clip, info.fTargetAniSpeed);

        SendMessage("SendmsgRealSpeedSetting");

        MoveSpeed = MoveSpeed * info.fTargetMoveSpeed;
        _pNma.setSpeed(MoveSpeed);
        // The speed-up effect is shown only for real speed-ups (multiplier above 1), and only when
        // none is already shown. It is shared with the restore coroutines.
        if (info.fTargetMoveSpeed > 1f) {
            if (info.gSpeedUpEffect != null) {
                if (gMoveUpEffect == null) {
                    gMoveUpEffect = EffectPool.Inst.Get(info.gSpeedUpEffect);
                    if (gMoveUpEffect != null) {
                        if (info.gSpeedUpEffectPos != null) {
                            Utils.Attach(gMoveUpEffect.transform, info.gSpeedUpEffectPos.transform);
                        }
                        else {
                            Utils.Attach(gMoveUpEffect.transform, transform);
                        }

                    }
                }
            }
        }

        // Restarting the restore coroutine means the latest cast's duration counts and earlier
        // timers are dropped.
        StopCoroutine("CorTargetMoveAniSpeed");
        StartCoroutine("CorTargetMoveAniSpeed", info.fMoveAniTime);
    }
    /// <summary>
    /// Same restore as CorMyReturnSpeed: unless the actor is dead, it resets speed, sets the run
    /// clip back to 1 and returns the shared speed-up effect.
    /// </summary>
    public IEnumerator CorTargetMoveAniSpeed(float time) {

        yield return new WaitForSeconds(time);
        if (_eState == StateType.DEATH) yield break;
        SendMessage("SendmsgRealSpeedSetting");


        _pNma.setSpeed(MoveSpeed);

        AnimationClip clip = _FindClipContains("run");
        if (clip != null)
            SetAnimationSpeed(clip, 1f);

        if (gMoveUpEffect != null) {
            EffectPool.Inst.Return(gMoveUpEffect);
            gMoveUpEffect = null;
        }
    }
    #endregion
}
