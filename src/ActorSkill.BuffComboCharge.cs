/*
 * Handles what an actor does when skills land on it or are cast by it. Buffs and debuffs arrive by
 * SendMessage as SmBuff or SmDebuff and are applied to pStats. Each is shown as a pooled effect
 * attached to _tfTopPosition and tracked in _lsBuffTimer or _lsDebuffTimer until the one
 * _CoCheckBuffTime coroutine expires it. Heals go to targets picked by _SelectBuffTarget and land
 * in ReceiveHeal. Normal attacks chain through _ComboAttack and _NormalAttackCoroutine, which
 * record the stage index in SkillContext so the next press can check it, and AutoComboCoroutine
 * drives the same path on a timer. Charging skills run CorChargingAttack, whose hold time
 * GetChargingTime can shorten, and teleport skills run TeleportSkillStart and then
 * TeleportSkillEnd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public partial class ActorSkill : Actor
{
    #region BUFF, DEBUFF

    /// <summary>
    /// Shared body of SmBuff and SmDebuff. The list and effect are chosen by the table's srType
    /// first and p.eType second, so either one marking BUFF or DEBUFF is enough. Timer entries are
    /// built as (id, 0, duration, formula), and that same order is read back in the duplicate check
    /// and in _CoCheckBuffTime.
    /// </summary>
    void _ApplyReceiveBuff(I1E1G1A1 p)
    {
        // A dead actor, missing data or a table miss for p.i ends the call before any effect,
        // sound or stat change.
        if (_eState == StateType.DEATH)
            return;

        if (p == null)
            return;

        if(pStats == null)
            return;

        SkillTbl tbl = SkillTblMgr.PTR.Find(p.i);
        if (tbl == null)
            return;


        // Timers stays null only on the final else, which returns, so every later use sees one of
        // the two lists.
        List<I1F2S1> Timers = null;
        if (tbl.srType == SkillType.BUFF.ToString())
        {
            Timers = _lsBuffTimer;
        }
        else if (p.eType == SkillType.BUFF)
        {
            Timers = _lsBuffTimer;
        }
        else if (tbl.srType == SkillType.DEBUFF.ToString())
        {
            Timers = _lsDebuffTimer;
        }
        else if (p.eType == SkillType.DEBUFF)
        {
            Timers = _lsDebuffTimer;
        }
        else
        {
            return;
        }

        // 리스트 검사
        for (int i = 0; i < Timers.Count; ++i)
        {
            // 스킬 버프, 디버프매칭이 같다면
            if (Timers[i].i == p.i)
            {
                // Reapplying the same id only resets f1, which _CoCheckBuffTime counts up toward
                // f2, so the duration restarts from zero; stats, effect and sound are not applied
                // a second time.
                Timers[i].f1 = 0f;
                return;
            }
            // 스킬 버프 공식이 같다면
            if (Timers[i].sr == tbl.srFormula)
            {
                // A different skill with the same srFormula is dropped entirely, so two entries
                // sharing a formula never stack even when their ids differ.
                return;
            }
        }

        // 현재 이펙트 중복은 불가로, 중첩됬을떄를 기준으로 잡고 수치에 대한 변화만 처리

        SkillEffectTbl Etbl = SkillEffectTblMgr.PTR.Find(p.i);

        // The earlier effect is returned to the pool before a new one is fetched, so only one buff
        // effect is tracked in _gBuffEffect.
        if (tbl.srType == SkillType.BUFF.ToString() || p.eType == SkillType.BUFF)
        {
            if (_gBuffEffect != null)
            {
                EffectPool.Inst.Return(_gBuffEffect);
            }
            if (Etbl != null)
            {
                _gBuffEffect = EffectPool.Inst.Get(Etbl.srHitEffect);
            }

            if (_gBuffEffect != null)
            {
                // 위치설정
                Utils.Attach(_gBuffEffect.transform, _tfTopPosition);

                // 이펙트가 없어질떄의 처리
                SelfReturnAtTime Sr = _gBuffEffect.GetComponent<SelfReturnAtTime>();
                if (Sr == null)
                {
                    // A pooled effect without its own SelfReturnAtTime gets one set to 2 seconds,
                    // while one that already has it keeps its own time; SmStartCountTime then
                    // starts the countdown.
                    Sr = _gBuffEffect.AddComponent<SelfReturnAtTime>();
                    Sr.time = 2.0f;
                }

                _gBuffEffect.SendMessage("SmStartCountTime");
            }
        }
        else if (tbl.srType == SkillType.DEBUFF.ToString() || p.eType == SkillType.DEBUFF)
        {
            // Same replacement as the buff branch, applied to _gDebuffEffect.
            if (_gDebuffEffect != null)
            {
                EffectPool.Inst.Return(_gDebuffEffect);
            }
            if (Etbl != null)
            {
                _gDebuffEffect = EffectPool.Inst.Get(Etbl.srHitEffect);
            }

            if (_gDebuffEffect != null)
            {
                // 위치설정
                Utils.Attach(_gDebuffEffect.transform, _tfTopPosition);

                // 이펙트가 없어질떄의 처리
                SelfReturnAtTime Sr = _gDebuffEffect.GetComponent<SelfReturnAtTime>();
                if (Sr == null)
                {
                    Sr = _gDebuffEffect.AddComponent<SelfReturnAtTime>();
                    Sr.time = 2.0f;
                }

                _gDebuffEffect.SendMessage("SmStartCountTime");
            }
        }

        // 버프 사운드 재생
        if (p.a != null)
        {
            // 버프 사운드 재생
            SoundMgr.PTR.Play(this.gameObject, SoundType.EFFECT, p.a);
        }

        // Only mercenaries pass a skill-level bonus into GetBuffStat; every other actor type
        // passes 0.
        float fGetBuffBase = 0f;
        // 용병은 스킬레벨에 맞게 보너스 스텟 생성
        if (_eActorType == ActorType.MERCENARY)
        {
            fGetBuffBase = SkillLevelBuff(p.i);
        }

        StatsType Property = ExtensionMethod.GetBuffStat(tbl, pStats.pBase, fGetBuffBase);

        // When no stat change can be built, the call ends here. The effect and sound have already
        // started, and no timer entry is added.
        if (Property == null)
        {
            return;
        }

        // If AddBuff or AddDebuff returns false, no timer entry is added, so nothing is later
        // removed for this skill.
        bool bApplyResult = false;
        if (tbl.srType == SkillType.BUFF.ToString() || p.eType == SkillType.BUFF)
        {
            bApplyResult = pStats.AddBuff(p.i, Property);
            if (bApplyResult)
            {
                _OnBuffReceived(tbl.i_id);
            }
        }
        else if (tbl.srType == SkillType.DEBUFF.ToString() || p.eType == SkillType.DEBUFF)
        {
            bApplyResult = pStats.AddDebuff(p.i, Property);
            if (bApplyResult)
            {
                _OnDebuffReceived(tbl.i_id);
            }
        }

        if (bApplyResult)
        {
            // tbl.iTime becomes f2, the seconds _CoCheckBuffTime waits. For example, 5 expires the
            // entry after about 5 seconds of scaled frame time.
            Timers.Add(new I1F2S1(tbl.i_id, 0.0f, (float)tbl.iTime, tbl.srFormula));
        }

        // _bIsRunningTimer keeps a single checker running. It is started by name, so
        // StopCoroutine("_CoCheckBuffTime") can end it.
        if (!_bIsRunningTimer)
        {
            StartCoroutine("_CoCheckBuffTime");
        }
    }

    // 버프 스킬을 받았음을 알려줌
    public void SmBuff(I1E1G1A1 p)
    {
        // Both message handlers share one body. The buff or debuff side is picked from the table
        // and p.eType, not from which message was sent.
        _ApplyReceiveBuff(p);
    }

    // 디버프 스킬을 받았음을 알려줌
    public void SmDebuff(I1E1G1A1 p)
    {
        _ApplyReceiveBuff(p);
    }

    /// <summary>
    /// Runs while either list has entries. Once a frame it adds Time.deltaTime to each f1, and when
    /// f1 reaches f2 it removes the stat from pStats, calls the matching removal hook only if
    /// pStats had it, and drops the entry.
    /// </summary>
    IEnumerator _CoCheckBuffTime()
    {
        _bIsRunningTimer = true;
        while (_lsBuffTimer.Count > 0 || _lsDebuffTimer.Count > 0)
        {
            // Yielding first means an entry added this frame starts counting on the next one.
            yield return null;

            // BUFF
            for (int i = 0; i < _lsBuffTimer.Count; ++i)
            {
                _lsBuffTimer[i].f1 += Time.deltaTime;

                if (_lsBuffTimer[i].f1 >= _lsBuffTimer[i].f2)
                {
                    int skillId = _lsBuffTimer[i].i;
                    bool removed = pStats.RemoveBuff(skillId);
                    if (removed)
                    {
                        _OnBuffRemoved(skillId);
                    }

                    _lsBuffTimer.RemoveAt(i);
                    // After RemoveAt, the following entry shifts into index i, so stepping back
                    // keeps it from skipping its update this frame.
                    i -= 1;
                }
            }

            // DEBUFF
            for (int i = 0; i < _lsDebuffTimer.Count; ++i)
            {
                _lsDebuffTimer[i].f1 += Time.deltaTime;
                if (_lsDebuffTimer[i].f1 >= _lsDebuffTimer[i].f2)
                {
                    int skillId = _lsDebuffTimer[i].i;
                    bool removed = pStats.RemoveDebuff(skillId);
                    if (removed)
                    {
                        _OnDebuffRemoved(skillId);
                    }

                    _lsDebuffTimer.RemoveAt(i);
                    i -= 1;
                }
            }
        }

        // Cleared once both lists are empty, so the next applied buff starts a fresh checker.
        _bIsRunningTimer = false;
    }

    virtual protected void _OnBuffReceived(int skillId)
    {
    }

    /// <summary>
    /// The shared effect is returned only once pStats holds no buffs, so with two buffs running it
    /// stays until the last expires. Overrides that skip the base call keep the effect attached.
    /// </summary>
    virtual protected void _OnBuffRemoved(int skillId)
    {
        // _gBuffEffect 이펙트 핸들에 대한 처리
        // 남은 버프 카운트를 체크하여 처리
        if (pStats.lsBuff.Count == 0)
        {
            EffectPool.Inst.Return(_gBuffEffect);
            _gBuffEffect = null;
        }
    }

    virtual protected void _OnDebuffReceived(int skillId)
    {
    }

    /// <summary>
    /// Same rule as _OnBuffRemoved, checked against pStats.lsDebuff and _gDebuffEffect.
    /// </summary>
    virtual protected void _OnDebuffRemoved(int skillId)
    {
        // _gDebuffEffect 이펙트 핸들에 대한 처리
        // 남은 디버프 카운트를 체크하여 처리
        if (pStats.lsDebuff.Count == 0)
        {
            EffectPool.Inst.Return(_gDebuffEffect);
            _gDebuffEffect = null;
        }
    }

    /// <summary>
    /// Returns both pooled effects when present and leaves the fields themselves unchanged.
    /// </summary>
    private void _ClearBuffIcon()
    {
        if (_gBuffEffect != null)
        {
            EffectPool.Inst.Return(_gBuffEffect);
        }

        if (_gDebuffEffect != null)
        {
            EffectPool.Inst.Return(_gDebuffEffect);
        }
    }

    /// <summary>
    /// Removes every tracked buff and debuff at once, running the same removal hooks as natural
    /// expiry.
    /// </summary>
    public void ClearBuffDebuff()
    {
        if (_lsBuffTimer.Count > 0)
        {
            // i-- then i++ leaves i at 0, so each pass handles the first entry and RemoveAt
            // shrinks the list until Count is 0.
            for (int i = 0; i < _lsBuffTimer.Count; i--, i++)
            {
                int nSkillId = _lsBuffTimer[i].i;
                if (pStats.RemoveBuff(nSkillId))
                {
                    _OnBuffRemoved(nSkillId);
                }

                _lsBuffTimer.RemoveAt(i);
            }
        }

        if (_lsDebuffTimer.Count > 0)
        {
            for (int i = 0; i < _lsDebuffTimer.Count; i--, i++)
            {
                int nSkillId = _lsDebuffTimer[i].i;
                if (pStats.RemoveDebuff(nSkillId))
                {
                    _OnDebuffRemoved(nSkillId);
                }

                _lsDebuffTimer.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Walks every child of tGeneralPos and returns the effects parented under each one to the
    /// pool.
    /// </summary>
    void ClearDotBuffEffect( )
    {
        if( tGeneralPos == null )
            return;

        var num = tGeneralPos.childCount;
        for( int i=0; i<num; ++i )
        {
            var child = tGeneralPos.GetChild( i );
            if( child )
            {
                var len = child.childCount;
                // The inner loop runs the child count taken before any return and reads slot c
                // rather than k. c advances only when that slot yields no transform, so after each
                // return the same slot is read again.
                int c = 0;
                for( int k=0; k<len; ++k )
                {
                    Transform tDotEffect = child.GetChild( c );
                    if (tDotEffect)
                        EffectPool.Inst.Return( tDotEffect.gameObject );
                    else { c+=1; }
                }
            }
        }
    }
    #endregion

    #region HEAL

    /// <summary>
    /// Started by name, so StopCoroutine("HealCoroutine") can end it. Each target works out its own
    /// heal amount in ReceiveHeal from the table's fHealHPPer.
    /// </summary>
    virtual protected void _Heal(SkillInfo info, SkillTbl tbl)
    {
        StartCoroutine("HealCoroutine", new I1F1Skill1( tbl.iHealHP, 0.0f, info ) );
    }

    IEnumerator HealCoroutine(I1F1Skill1 data)
    {
        yield return new WaitForSeconds(data.f);

        SkillTbl tbl = SkillTblMgr.PTR.Find( data.info.iTblId );
        // _SelectBuffTarget fills _lsBuffTarget around this actor. Destroyed or inactive entries
        // are skipped, and each remaining target gets ReceiveHeal by message.
        _SelectBuffTarget(tbl, tfMine.position);
        for (int i = 0; i < _lsBuffTarget.Count; ++i)
        {
            GameObject Target = _lsBuffTarget[i];
            if (Target == null)
                continue;
            if (!Target.gameObject.activeSelf)
                continue;
            if (!Target.gameObject.activeInHierarchy)
                continue;

            Target.SendMessage("ReceiveHeal", data.info );
        }
    }

    public virtual void ReceiveHeal(SkillInfo skill)
    {
        // A dead actor takes no heal.
        if (_eState == StateType.DEATH)
            return;

        SkillTbl skillTbl = SkillTblMgr.PTR.Find( skill.iTblId );

        // HP회복
        int nMaxHp = pStats.getMaxHp();
        // Heals a share of max HP. With getMaxHp() at 2000 and fHealHPPer at 15, the amount is
        // 2000 * 0.15 = 300, and the int cast drops any fraction. fMaxHp holds this heal amount,
        // not the max HP, and the same number is printed as the heal dot.
        float fPersent = skillTbl.fHealHPPer;
        float fMaxHp = (float)nMaxHp * (fPersent / 100.0f);

        pStats.Hp((int)fMaxHp);

        // 이펙트 생성
        GameObject gEffect = null;

        SkillEffectTbl Etbl = SkillEffectTblMgr.PTR.Find( skill.iTblId );
        if (Etbl != null)
        {
            gEffect = EffectPool.Inst.Get(Etbl.srHitEffect);
        }

        // Without a hit effect the call ends here, so the heal number and sound are skipped even
        // though HP was already restored.
        if (gEffect == null)
            return;

        // The effect is placed at the GeneralPosition/Point_Bottom child when it exists, otherwise
        // at the actor's root.
        var tGeneralPosition = tfMine.FindChild( "GeneralPosition/Point_Bottom" );
        if( tGeneralPosition )
            gEffect.transform.position = tGeneralPosition.position;
        else
            gEffect.transform.position = tfMine.position;

        // 이펙트가 없어질떈 처리
        bool bSelfReturn = false;


        SelfReturnAtEffectFinished tmpReturnEffect = gEffect.GetComponent<SelfReturnAtEffectFinished>();
        if (tmpReturnEffect)
            bSelfReturn = true;

        SelfReturnAtShuriken tmpReturnShuriken = gEffect.GetComponent<SelfReturnAtShuriken>();
        if (tmpReturnShuriken)
            bSelfReturn = true;

        SelfReturnAtTime tmpReturnTime = gEffect.GetComponent<SelfReturnAtTime>();
        if (tmpReturnTime)
            bSelfReturn = true;

        // The start message is sent only when one of the three self-return components is present;
        // an effect with none of them is not told to count down.
        if (bSelfReturn)
        {
            gEffect.SendMessage("SmStartCountTime");
        }

        // 데미지 출력
        PlayMode.mUi.SmPrintDot(this, (int)fMaxHp, DotType.DOT_TYPE_HEAL);

        // 회복 사운드 재생
        if (skill.acHitSound != null)
        {
            // 회복 사운드 재생
            SoundMgr.PTR.Play(this.gameObject, SoundType.EFFECT, skill.acHitSound);
        }
    }
    #endregion

    // 버프스킬 확인용도
    public void testBuffSkill()
    {
        // Test path that applies a fixed table entry to USER targets. It writes srTarget,
        // srFormula and fFormulaRatio on the entry returned by Find before using it.
        SkillTbl tbl = SkillTblMgr.PTR.Find(83);
        if (tbl == null)
            return;

        tbl.srTarget = "USER";

        _SelectBuffTarget(tbl, this.transform.position);

        if (_lsBuffTarget.Count == 0)
            return;

        // 버프 효과 구조체 사전 처리
        tbl.srFormula = "MonAtk";
        tbl.fFormulaRatio = 40f;
        _pSkillUseInfo.i = 83;
        _pSkillUseInfo.a = null;


        // Enum.Parse throws if srm_PropertyType or srType does not name a member of its enum.
        PropertyType eType = (PropertyType)Enum.Parse(typeof(PropertyType), tbl.srm_PropertyType);
        buffPropertyInfo.eType = eType;
        buffPropertyInfo.fTime = tbl.iTime;

        SkillType skillType = (SkillType)Enum.Parse(typeof(SkillType), tbl.srType);

        // fPersent is written only for DEBUFF entries; otherwise buffPropertyInfo keeps whatever
        // value it already held.
        if (skillType == SkillType.DEBUFF)
        {
            buffPropertyInfo.fPersent = -tbl.fm_PropertyPersent;
        }

        for (int i = 0; i < _lsBuffTarget.Count; i++)
        {
            GameObject Target = _lsBuffTarget[i];
            if (Target == null)
                continue;
            if (!Target.activeInHierarchy)
                continue;

            // In PVP, STAGE, WORLDBOSS and INFINITY_D, targets that the matching manager reports
            // through checkTransformer are skipped; other modes send to every active target.
            switch (PlayMode.eGameMode)
            {
                case GameMode.PVP:
                    if (PvpMgr.PTR.checkTransformer(Target))
                        continue;
                    break;
                case GameMode.STAGE:
                case GameMode.WORLDBOSS:
                case GameMode.INFINITY_D:
                    if (TeamMgr.PTR.checkTransformer(Target))
                        continue;
                    break;
            }

            // SmDebuff reaches _ApplyReceiveBuff, which still picks buff or debuff from the table
            // rather than from the message name.
            Target.SendMessage("SmDebuff", _pSkillUseInfo);
            Target.SendMessage("Smproperty", buffPropertyInfo);
        }

        _lsBuffTarget.Clear();
    }

    /// <summary>
    /// Runs only the receive and remove hooks, iTime seconds apart, without touching pStats or the
    /// timer lists. In this class _OnBuffReceived does nothing, and _OnBuffRemoved returns the buff
    /// effect only if no buff remains.
    /// </summary>
    public void useSkillIcon(int skillId)
    {
        SkillTbl tbl = SkillTblMgr.PTR.Find(skillId);
        if (tbl == null)
            return;


        _OnBuffReceived(tbl.i_id);

        StartCoroutine( CorUseSkillIcon( tbl.iTime, tbl.i_id ) );
    }

    IEnumerator CorUseSkillIcon( float time, int skillid )
    {
        yield return new WaitForSeconds( time );
        _OnBuffRemoved( skillid );
    }

    /// <summary>
    /// Returns 0.1 once when the UI combo flag is set and clears the flag, so later calls go back
    /// to fChargingTime. CorChargingAttack keeps the smaller value with Mathf.Min, so the one-off
    /// 0.1 lasts for the whole charge.
    /// </summary>
    public float GetChargingTime()
    {
        if (PlayMode.mUi.CheckComboActiv())
        {
            // 스킬이 모두 시전 된후 콤보공격 활성화가 될시 이후 단발 타격을 위한 처리
            PlayMode.mUi.setComboActiv(false);
            return 0.1f;
        }
        return fChargingTime;
    }

    #region NORMAL

    /// <summary>
    /// Handles an attack press. With an active skill that allows combos it queues the next stage,
    /// and with no active skill it restarts from the first. An active skill without the combo flag,
    /// such as a charge, which records false, ignores the press.
    /// </summary>
    protected void _ComboAttack()
    {
        if (SkillContext.HasSkillActivation && !SkillContext.bCombo)
            return;

        if ( SkillContext.HasSkillActivation && SkillContext.bCombo)
        {
            // This index is compared with the one _NormalAttackCoroutine recorded through
            // HandleSkillInvoked(_iComboCnt - 1, ...). _iComboCnt is raised below before that
            // coroutine records the new stage, so a second press in between computes a different
            // index and is dropped, leaving one stage queued per hit.
            int CurrentSkillID = _iComboCnt - 1;
            SkillInfo info = _mbSkillInfoTarget.GetCombo(ref _iComboCnt);

            if( info == null )
                return;
            if( info.bCombo == false )
                return;
            if( SkillContext.CurrentSkillID != CurrentSkillID )
                return;
            // Chaining stops once the recorded index passes 3, that is, after the fourth stage.
            if( CurrentSkillID > 3 )
                return;

            int nowFrame = (int)(_Ani[info.AnimClip.name].time * info.AnimClip.frameRate);

            // Outside the combo window the press is ignored unless auto battle is on. With a
            // window of 10 to 20, a clip time of 0.5 s at 30 fps gives frame 15, which is
            // accepted.
            if( nowFrame < info.iComboBeginFrame || nowFrame > info.iComboEndFrame)
            {
                if( TeamMgr.PTR.bIsAutoBattle == false )
                    return;
            }

            // Wraps back to 1 after the last stage: with 4 stages, 4 becomes 5 and then 1.
            ++_iComboCnt;
            if (_mbSkillInfoTarget.GetComboCount() < _iComboCnt)
                _iComboCnt = 1;

            // Started by name, so NormalCharging's StopCoroutine("_NormalAttackCoroutine") can
            // cancel a queued stage. The restart in the else branch passes an IEnumerator, which
            // that name-based stop does not reach.
            StartCoroutine("_NormalAttackCoroutine", info);

            if ( TeamMgr.PTR.bIsAutoBattle == false )
            {
                // In manual play, any pending move-frame coroutine is also switched off and
                // SmMoveFrame false is sent.
                _SwitchCoroutine("_MoveFrameCoroutine", null, false);
                SendMessage("SmMoveFrame", false);
            }
        }
        else
        {
            if (_iBaseSkillId != 0)
            {
                _iComboCnt = (int)(_iBaseSkillId - (_iBaseSkillId - 1));
            }else
                _iComboCnt = 1;

            // SkillContext.Reset clears the previous chain, and passing null plays the first stage
            // without waiting.
            SkillContext.Reset();
            StartCoroutine(_NormalAttackCoroutine(null));
        }
    }

    /// <summary>
    /// With a SkillInfo, it waits frame by frame until that stage's animation reaches
    /// iComboEndFrame, then plays whatever stage _iComboCnt now points to. With null it plays that
    /// stage at once.
    /// </summary>
    protected IEnumerator _NormalAttackCoroutine(SkillInfo skillInfo)
    {
        if (skillInfo != null)
        {
            while(true)
            {
                yield return null;
                int nowFrame = (int)(_Ani[skillInfo.AnimClip.name].time * skillInfo.AnimClip.frameRate);
                //콤보 가능 프레임에 도달하면
                if(skillInfo.iComboEndFrame <= nowFrame)
                {
                    break;
                }
            }
        }

        // _ComboAttack has already advanced _iComboCnt, so this fetches the new stage, while
        // skillInfo is the stage that just finished.
        SkillInfo info = _mbSkillInfoTarget.GetCombo(ref _iComboCnt);
        if (info == null)
            yield break;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
            yield break;

        // The previous stage's CO_SKILL_ANI is stopped before the new clip plays.
        StopCoroutine(CO_SKILL_ANI);
        _SwitchCoroutine("_ShotCorutn", null, false);

        _iRealSkillID = _iComboCnt;
        if( _eActorType == ActorType.HERO || _eActorType == ActorType.TRANSFORMER )
        {
            // Heroes and transformers are held in place while attacking, except in PvP.
            if (!PlayMode.bIsPvp)
                SendMessage("SmMovingPrevent", true);
        }

        int nSkillTBLid = 0;
        // The first stage passes 0 to targetSetting; later stages pass the table id of the stage
        // that just ended.
        if (skillInfo != null)
            nSkillTBLid = skillInfo.iTblId;

        targetSetting( nSkillTBLid );



        _PlaySkillAni( info, true);
        SmHeroState( info , StateType.ATTACK );

        //공격 실행 시 콤보 스킬 ID와 가능 여부 넘김
        SkillContext.HandleSkillInvoked(_iComboCnt - 1, info.bCombo);

        // Only non-looping clips get a CO_SKILL_ANI timer, set to the clip length as adjusted by
        // _AnimationSecond for AnimationSpeed.
        if (_Ani.wrapMode != WrapMode.Loop)
        {
            F1S1 fs = new F1S1();
            fs.s = info.AnimClip.name;
            fs.f = _AnimationSecond(info.AnimClip.length, info.AnimationSpeed);
            _SwitchCoroutine(CO_SKILL_ANI, fs, true);
        }

        //콜라이더
        _ColliderSetting(info, tbl.srType);

        //투사체
        _Shot(info, tbl);

        //무브프레임
        _MoveFrame(info);

        //앞으로 이동
        _ForwardSetting(info);

        //스킬 캠
        _SkillCamara(info);

        //스킬 범위 표시
        _AttackScope(info);

        //광역 폭발
        MoveRangeBomb(info);

        //지형 폭발
        GroundBomb(info);

        //스킬 FX, SOUND AS(오디오 밸런스)
        _SkillFxSound(info);

        // The fourth stage, the last one _ComboAttack chains from, also sets the attack interval
        // from its clip length and frame rate.
        if (_iComboCnt == 4)
        {
            attackIntervalSetting(info.AnimClip.length, info.AnimClip.frameRate);
        }
    }

    /// <summary>
    /// Repeats once per frame while the attack-pressed flag stays set.
    /// </summary>
    IEnumerator AutoAttackLoop()
    {
        while (_bIsAtkPressed)
        {
            if (_eActorType == ActorType.HERO || _eActorType == ActorType.TRANSFORMER)
            {
                Hero hero = TeamMgr.PTR.GetActiveHero();

                // A step-move lock on the active hero ends the loop and clears the pressed flag,
                // so the button has to be pressed again.
                if (hero && hero.bStepMoveActionLock)
                {
                    _bIsAtkPressed = false;
                    yield break;
                }
            } 

            if (_eActorType == ActorType.HERO || _eActorType == ActorType.TRANSFORMER)
            {
                HeroInfo hInfo = InfoMgr.PTR.PlayHero();

                // The base attack id is taken from the played hero only while idle, so a change
                // does not swap skills in the middle of an attack.
                if (hInfo.iAtkSkillId != _iBaseSkillId && _eState == StateType.IDLE)
                {
                    _iBaseSkillId = hInfo.iAtkSkillId;
                }
            }

            SkillInfo info = _mbSkillInfoTarget.GetSkill(_iBaseSkillId);
            if (info == null)
            {
                yield return null;
            }

            SkillInfo CurrentInfo = _mbSkillInfoTarget.GetCombo(ref _iComboCnt);
            int nowFrame = (int)(_Ani[CurrentInfo.AnimClip.name].time * CurrentInfo.AnimClip.frameRate);

            if (nowFrame >= CurrentInfo.iComboBeginFrame || nowFrame <= CurrentInfo.iComboEndFrame)
            {
                SmInvokeSkill3(_iBaseSkillId);
            }

            yield return null;
        }
    }

    /// <summary>
    /// A MoveFrame of 0 means the skill has no move frame, and in PvP the coroutine is never
    /// started.
    /// </summary>
    protected void _MoveFrame(SkillInfo info)
    {
        if (info.MoveFrame == 0f)
            return;

        if ( PlayMode.bIsPvp == false )
            _SwitchCoroutine("_MoveFrameCoroutine", info, true);
    }

    /// <summary>
    /// For heroes and transformers, first sends SmMoveControlResult false. While movement input is
    /// held and the frame is before MoveFrame, it keeps sending SmMoveFrame false. Once MoveFrame
    /// is reached, it sends SmMoveFrame true and SmMoveControlResult true. It ends without that
    /// when the actor goes idle or the frame equals the last one; a 1.0 s clip at 30 fps ends at
    /// frame 30.
    /// </summary>
    protected IEnumerator _MoveFrameCoroutine(SkillInfo info)
    {
        if (_eActorType != ActorType.HERO && _eActorType != ActorType.TRANSFORMER)
            yield break;

        SendMessage("SmMoveControlResult", false);
        while (true)
        {
            yield return null;

            if (_eState == StateType.IDLE)
                yield break;

            if (!MoveDirectionResult)
                continue;

            int MaxFrame = (int)(info.AnimClip.length * info.AnimClip.frameRate);
            int nowFrame = (int)(_Ani[info.AnimClip.name].time * info.AnimClip.frameRate);
            if (nowFrame == MaxFrame)
                yield break;

            SendMessage("SmMoveFrame", false);


            if (info.MoveFrame > nowFrame)
                continue;

            SendMessage("SmMoveFrame", true);
            SendMessage("SmMoveControlResult", true);

            yield break;
        }
    }

    /// <summary>
    /// Always returns true; the run goes through _SwitchCoroutine with the combo count as the press
    /// limit.
    /// </summary>
    public bool AutoComboAttack()
    {
        int comboCount = _mbSkillInfoTarget.GetComboCount();
        _SwitchCoroutine("AutoComboCoroutine", comboCount, true);
        return true;
    }

    /// <summary>
    /// Each pass checks whether skills may be used. Heroes in PvP or auto battle stop on movement
    /// input, and any actor stops after maxCount presses, on no target, or on a dead target.
    /// Otherwise it presses through _ComboAttack and waits out the stage.
    /// </summary>
    protected IEnumerator AutoComboCoroutine(int maxCount)
    {
        int count = 0;

        bool result = false;
        while (true)
        {
            if (IsSkillUseSateChcek() == false)
                yield break;

            if (!_mbSkillInfoTarget)
                yield break;

            if( _eActorType == ActorType.HERO || _eActorType == ActorType.TRANSFORMER )
            {
                if( PlayMode.bIsPvp )
                {
                    if( MoveDirectionResult )
                        yield break;
                }
                else if( TeamMgr.PTR.bIsAutoBattle )
                {
                    if( MoveDirectionResult )
                        yield break;
                }
            }

            if (count >= maxCount)
            {
                result = true;
            }

            if (_tTarget == null)
            {
                result = true;
            }
            else
            {
                switch (_eActorType)
                {
                    
                    // Player-side actors read the target's death from PvpMgr in PvP and from
                    // MonMgr otherwise. A target MonMgr returns null for is treated as alive.
                    case ActorType.HERO:
                    case ActorType.MERCENARY:
                    case ActorType.TRANSFORMER:
                        {
							if( PlayMode.bIsPvp )
							{
								bool check = PvpMgr.PTR.GetTargetState( _tTarget, StateType.DEATH );
								if( check )
								{
									result = true;
								}
							}
							else
							{
								Enemy mon = MonMgr.PTR.GetEnemy( _tTarget );
								if( mon != null && mon._eState == StateType.DEATH )
								{
									result = true;
								}
							}
						}
						break;
                    // Monsters look the target up as a mercenary first; if it is not one, the
                    // active hero's state is checked instead.
                    case ActorType.MON:
                        {
                            // PVE - Target Check
                            // 용병
                            Mercenary mer = TeamMgr.PTR.GetMercenary(_tTarget);
                            if (mer == null)
                            {
                                // 적의 타겟이 주인공
                                Hero hero = TeamMgr.PTR.GetActiveHero();
                                if (hero && hero._eState == StateType.DEATH)
                                {
                                    result = true;
                                }
                            }
                            else
                            {
                                // 적의 타겟이 용병
                                if (mer._eState == StateType.DEATH)
                                    result = true;
                            }
                        }
                        break;
                    default: break;
                }
            }
            if (result)
                yield break;
            _ComboAttack();
            SkillInfo CurrentInfo = _mbSkillInfoTarget.GetCombo(ref _iComboCnt);
            if( CurrentInfo == null )
                yield break;
            // The wait is the combo end frame in seconds. iComboEndFrame 24 at 30 fps with
            // AnimationSpeed 1.2 gives 24 / 30 / 1.2 ≈ 0.67 s.
            float comboTime = CurrentInfo.iComboEndFrame / CurrentInfo.AnimClip.frameRate / CurrentInfo.AnimationSpeed;
            
            count += 1;

            yield return new WaitForSeconds(comboTime);
        }
    }
    
    #endregion
    #region CHARGING 차징 스킬

    /// <summary>
    /// Starts a charge: plays the first clip, sets bCharging and hands the rest to
    /// CorChargingAttack. skillInfo is one field reused for every charge; it is cleared and
    /// refilled here, and the running coroutine reads that same object.
    /// </summary>
    public void NormalCharging(SkillInfo info)
    {
        if (info == null) return;
        if (info.AnimClip == null) return;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
            return;

        // AI 일시정지
        if( IsUser() && TeamMgr.PTR.bIsAutoBattle )
			SendMessage("SmSkillUseOnOff", false);

		TransPointSub( tbl );
        _PlaySkillAni(info, false);

		_AniSettingEffectrSound(info, AniSetExSound.TYPE_ANI_START, false);

		_SkillCamaraZoom(tbl);

        bCharging = true;

        SmHeroState(info, StateType.ATTACK);

        float fTime = info.AnimClip.length;

        skillInfo.Clear();
        skillInfo.info = info;
        skillInfo.time = fTime;
        StartCoroutine("CorChargingAttack", skillInfo);
        // Stops name-started normal attack stages and AniPlayPso so they do not override the
        // charge clip.
        StopCoroutine("_NormalAttackCoroutine");
        StopCoroutine("AniPlayPso");

        // Recording the base skill with combo false makes _ComboAttack ignore presses during the
        // charge.
        SkillContext.HandleSkillInvoked(_iBaseSkillId, false);
    }

    /// <summary>
    /// After the first clip, loops the second clip until the charge resolves. levelTime counts the
    /// hold, and endTime counts up to the threshold and is set to 0 once the loop effect starts.
    /// Dying, or releasing before the threshold, cancels; bCharging turning false after the
    /// threshold fires the charged shot.
    /// </summary>
    IEnumerator CorChargingAttack( chargingInfo info)
    {
        yield return new WaitForSeconds(info.time);//차징 애니메이션 재생시간

        // A skill without a second or third clip ends the charge here and goes back to idle.
        if (info.info.AnimClipSecond == null || info.info.AnimClipThird == null)
        {
            SmHeroState(StateType.IDLE);
            bCharging = false;
            yield break;
        }

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.info.iTblId);
        if (tbl == null)
            yield break;

        //차징 logic 시작

        //2차 모션         

        _PlaySkillAniSelect(info.info.AnimClipSecond, WrapMode.Loop, false);
        int nChargingLevel = 1;

        // Both counters start at one frame's delta rather than 0, because endTime == 0 marks that
        // the threshold has already passed.
        float   endTime = Time.deltaTime;
        float   levelTime = Time.deltaTime;
        // Once the combo flag is seen, the shorter charging time holds for the rest of this charge.
        float   fCurChargingTime = fChargingTime;
        while (true)
        {
            yield return null;
            fCurChargingTime = Mathf.Min(fCurChargingTime, GetChargingTime());
            // Cancel: the actor died, or the button was released before levelTime reached the
            // threshold. Start and loop effects are returned, and unless dead, a 0.1 s
            // CO_SKILL_ANI with an empty clip name runs.
            if (_eState == StateType.DEATH ||  (bPressResult == false && levelTime < fCurChargingTime) )
            {
				EffectPoolReturn( info.info, "GeneralPosition/Point_Bottom", AniSetExSound.TYPE_ANI_START );
				EffectPoolReturn( info.info, "GeneralPosition/Point_Bottom", AniSetExSound.TYPE_ANI_LOOP );

                if ( _eState != StateType.DEATH )
                {
                    F1S1 fs = new F1S1();
                    fs.s = string.Empty;
                    fs.f = 0.1f;
                    _SwitchCoroutine(CO_SKILL_ANI, fs, true);
                }

                skillCameraZoomEnd(info.info);
                bCharging = false;
                yield break;
            }

            // bCharging is false either because it was cleared elsewhere or by the combo shortcut
            // below. Before the threshold this still cancels; after it, the charged shot fires.
            if (bCharging == false)
            {
                // 여기서 모든 상태를 정리..

                // 버튼이 UP이 되면 차징샷에 들어갑니다...
                if (levelTime < fCurChargingTime)
                {
					EffectPoolReturn( info.info, "GeneralPosition/Point_Bottom", AniSetExSound.TYPE_ANI_START );

					if ( _eState != StateType.DEATH )
                    {
                        F1S1 fs = new F1S1();
                        fs.s = string.Empty;
                        fs.f = 0.1f;
                        _SwitchCoroutine(CO_SKILL_ANI, fs, true);
                    }
                    bCharging = false;
                    yield break;
                }

                // 차징 공격시 목표를 바라보게
                if( _tTarget != null )
                    transform.LookAt(_tTarget);
                                
                // The shot uses nChargingLevel, which stays 1 in this coroutine.
                _ChargingShot( info.info, tbl, nChargingLevel);
                EffectPoolReturn( info.info, "GeneralPosition/Point_Bottom", AniSetExSound.TYPE_ANI_LOOP );

				_PlaySkillAniSelect( info.info.AnimClipThird, WrapMode.Once, false );
				AniPlayMovePos(info.info);

				if ( _Ani.wrapMode != WrapMode.Loop )
                {
                    F1S1 fs = new F1S1();
                    fs.s = info.info.AnimClipThird.name;
                    fs.f = _AnimationSecond( info.info.AnimClipThird.length, info.info.AnimationSpeed );
                    _SwitchCoroutine( CO_SKILL_ANI, fs, true );
                }

				_AniSettingEffectrSound(info.info, AniSetExSound.TYPE_ANI_END, false);

				_SkillCamara(info.info);
				skillCameraZoomEnd(info.info);

                // 스킬 범위 표시
                if (info.info.bAttackScope)
                {
                    for (int i = 0; i < info.info.lsAttackScope.Count; ++i)
                    {
                        I1F1G2 p = info.info.lsAttackScope[i];

                        // Converts each scope entry's p.i to seconds of the third clip. 15 at 30
                        // fps with AnimationSpeed 1.5 gives 15 / 30 / 1.5 ≈ 0.33 s.
                        float fTime = p.i / info.info.AnimClipThird.frameRate / info.info.AnimationSpeed;
                        bool bCharResult = false;
                        // True only when the combo flag was set, because fCurChargingTime then
                        // holds 0.1, which is below fChargingTime.
                        if( fCurChargingTime < fChargingTime )
                        {
                            bCharResult = true;
                        }

                        StartCoroutine(_AttackScopeCoroutine(new I1F2G2B1(info.info.iTblId, fTime, p.f, p.g1, p.g2, bCharResult )));
                    }
                }

                if ( IsUser() && TeamMgr.PTR.bIsAutoBattle )
                {
                    // SmAiSkillUse gets the third clip's length plus 0.1 s.
                    SendMessage("SmAiSkillUse", info.info.AnimClipThird.length + 0.1f );
                }

                yield break;
            }

            // Threshold passed: the start effect goes and the loop effect plays. After this,
            // releasing no longer cancels, and the loop waits for bCharging to be cleared. Under
            // the combo shortcut it is cleared here, so with 0.1 the shot fires on the next frame
            // without a release, since levelTime is already at least 0.1.
            if (endTime != 0f && endTime > fCurChargingTime)
            {
                // 차징스킬 1차.
                EffectPoolReturn( info.info, "GeneralPosition/Point_Bottom", AniSetExSound.TYPE_ANI_START );
                _AniSettingEffectrSound(info.info, AniSetExSound.TYPE_ANI_LOOP, false);

                endTime = 0f;
                if( fCurChargingTime < fChargingTime )
                {
                    bCharging = false;
                }
            }


            levelTime += Time.deltaTime;

            if( endTime != 0f )
            {
                endTime += Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Acts only on skills with a nonzero fChargingStartFrame. After the first clip's length, if
    /// the button is still held, the animation timer stops and SmChargingSkill takes over; a
    /// release by then ends it quietly.
    /// </summary>
    IEnumerator CorChargingSkill(SkillInfo info)
    {
        if (info.fChargingStartFrame == 0f)
            yield break;

        float time = info.AnimClip.length;
        yield return new WaitForSeconds(time);

        if (!bPressResult)
            yield break;

        StopCoroutine(CO_SKILL_ANI);
        SmChargingSkill();
    }

    #endregion

    /// <summary>
    /// Runs only for skills flagged bTeleport; tbl is not used.
    /// </summary>
    void TeleportSkill(SkillInfo info, SkillTbl tbl)
    {
        if (info.bTeleport == false)
            return;
        
        TeleportSkillStart(info);
    }

    /// <summary>
    /// Needs both the first and third clips. bDirectionSkillMove is set and CO_SKILL_ANI stopped
    /// before TeleportSkillEnd takes over.
    /// </summary>
    void TeleportSkillStart(SkillInfo info)
    {
        if (info.AnimClip == null || info.AnimClipThird == null)
            return;

		SmHeroState(StateType.ATTACK);

        // 겹침 방지
        if( _eActorType == ActorType.MERCENARY || _eActorType == ActorType.MON )
        {
            SendMessage("SmSkillUseOnOff", false);
        }

        _PlaySkillAniSelect( info.AnimClip, WrapMode.Once, false );
		_AniSettingEffectrSound(info, AniSetExSound.TYPE_ANI_START, false);

		bDirectionSkillMove = true;
        StopCoroutine(CO_SKILL_ANI);
        StartCoroutine("TeleportSkillEnd", info);
    }

    /// <summary>
    /// Waits nTeleportFrame in seconds (12 at 30 fps and speed 1 gives 0.4 s), moves the actor,
    /// waits 0.1 s, then plays the third clip with its hits, effects and buff or debuff
    /// application.
    /// </summary>
    IEnumerator TeleportSkillEnd(SkillInfo info)
    {
        float time = info.nTeleportFrame / info.AnimClip.frameRate / info.AnimationSpeed;

        yield return new WaitForSeconds(time);

        StopCoroutine(CO_SKILL_ANI);


        if (info.eTeleportType == TeleportType.TELEPORT_TARGET)
        {
            if (_tTarget == null)
            {
                targetSetting( info.iTblId );
            }
            
            // With no target even after targetSetting, an empty CO_SKILL_ANI with 0 time runs, and
            // the skill ends without moving, hitting or applying buffs.
            if( _tTarget == null )
            {
                F1S1 fsEmpty = new F1S1();
                fsEmpty.s = string.Empty;
                fsEmpty.f = 0f;
                _SwitchCoroutine(CO_SKILL_ANI, fsEmpty, true);
                yield break;
            }

            float DashDistance = FindDashDistance( _tTarget );
            float dist = Vector3.Distance(transform.position, _tTarget.position );
            dist -= DashDistance;

            // Moves along the current forward direction by the distance to the target minus the
            // dash distance, for example 10 - 2 = 8 units. It lands short of the target only when
            // the actor already faces it.
            transform.position = transform.position + transform.forward * dist;
        }
        else if (info.eTeleportType == TeleportType.TELEPORT_RANDOM_POS)
        {
            float ragne = Utils.Random(10f, 15f, 1);
            transform.position = GetRanddomPos(ragne);

            MyMoveAniSpeed(info);
        }

        yield return new WaitForSeconds(0.1f);

        _PlaySkillAniSelect( info.AnimClipThird, WrapMode.Once, false );
        AniPlayMovePos(info);
        _AniSettingEffectrSound(info, AniSetExSound.TYPE_ANI_END, false);

        _Rhit(info, info.AnimClipThird);
        _Lhit(info, info.AnimClipThird);

        F1S1 fs = new F1S1();
        fs.s = info.AnimClipThird.name;
        fs.f = _AnimationSecond(info.AnimClipThird.length, info.AnimationSpeed);

        _SwitchCoroutine(CO_SKILL_ANI, fs, true);


        // A user actor in auto battle, and any mercenary or monster, reports the third clip's
        // length plus 0.1 s through SmAiSkillUse.
        if ( IsUser() && TeamMgr.PTR.bIsAutoBattle )
        {
            SendMessage("SmAiSkillUse", info.AnimClipThird.length + 0.1f );
        }

        if (_eActorType == ActorType.MERCENARY || _eActorType == ActorType.MON)
        {
            SendMessage("SmAiSkillUse", info.AnimClipThird.length + 0.1f );
        }

        // 마무리 용병은 Ani 과 다르게 돔
		Invoke( "EndLiftMove", info.AnimClipThird.length );

        // HitBuffDebuff runs right after the third clip starts, not when EndLiftMove fires at the
        // clip's end.
        HitBuffDebuff(this, info);


    }

}
