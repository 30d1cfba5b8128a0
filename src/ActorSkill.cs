/*
 * Runs an actor's area skills and its buffs and debuffs. _ArrowRain(SkillInfo) starts one delayed
 * coroutine per projectile entry. Each coroutine takes a pooled effect and places it at an anchor,
 * near the current target or on the nearest monster. For ground entries it then either schedules
 * calls to the overridable _ArrowRain hook or switches a pooled multi-hit collider on and off.
 * _Buff and _Debuff share _lsBuffTarget, _pSkillUseInfo and buffPropertyInfo: _SelectBuffTarget
 * fills the list from the table row and the game mode, each live target gets the two objects by
 * message, and the list is cleared.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public partial class ActorSkill : Actor
{
    //====================
    //declare
    //==================
    protected const string CO_SKILL_ANI = "_SkillAniCoroutine";
    protected Transform _tfTopPosition;
    protected Transform _tfBuffPosition;
    protected Transform _tfCenterPosition;
    /// <summary>
    /// Scratch target list shared by _Buff and _Debuff. _SelectBuffTarget clears and refills it,
    /// and each caller clears it again after sending. Entries may be null or inactive, because
    /// whole manager lists are added; the send loops skip those entries.
    /// </summary>
    List<GameObject> _lsBuffTarget = new List<GameObject>();
    private GameObject _gBuffEffect;
    private GameObject _gDebuffEffect;
    /// <summary>
    /// Read by _Death before it calls StopCoroutine("_CoCheckBuffTime"). Unity's string overload
    /// only stops a coroutine that was started with the same string.
    /// </summary>
    private bool _bIsRunningTimer;
    /// <summary>
    /// Reused for every buff and debuff. Its i, a and eType fields are overwritten on each call
    /// before it is sent to the targets.
    /// </summary>
    public I1E1G1A1 _pSkillUseInfo = new I1E1G1A1();
    List<I1F2S1> _lsBuffTimer = new List<I1F2S1>();
    List<I1F2S1> _lsDebuffTimer = new List<I1F2S1>();
    /// <summary>
    /// fPersent is assigned only when the buff or debuff type matches. Otherwise it keeps whatever
    /// value the previous call wrote.
    /// </summary>
    public BuffPropertyInfo buffPropertyInfo = new BuffPropertyInfo();
    protected int _iRealSkillID = 0;
    public int _iComboCnt = 0;

    public bool bCharging = false;
    public bool bPressResult = false;
    public bool bGuardResult = false;
    public bool bGuardRevengeResult = false;
    private SkillInfo GuardSKill = null;
    private SkillInfo LiftSKill = null;
    private bool _bOnShieldSkill = false;
    private chargingInfo skillInfo = new chargingInfo();
    public int _iOriginSkillId = 0;
    public int _iBaseSkillId = 0;
    private float fChargingTime = 0.7f;
    protected GameObject _gSkill = null;
    public SkillInfoTarget _mbSkillInfoTarget = null;
    public SkillContext SkillContext = null;
    NavMeshHit hit;
    public AttackIntervalSetting IntervalSetting;
    DotInfo dotInfo = new DotInfo();
    public AroundHelping helper;
    protected List<int> lsRandomIndex = new List<int>();
    protected List<int> arryList = new List<int>();
    public bool bPathFinding = false;
    public bool bDirectionSkillMove = false;
    public bool _bStateIsApproachRun = false;
    public bool _bCancleApproachRun = false;
    public Vector3 moveDirection = Vector3.zero;
    PropertySkillInfo propertyInfo = new PropertySkillInfo();
    public bool bIceAniStop = false;
    public float fMinIceAniStopTime;
    public GameObject gIceAniStopEndEffect = null;

    private I1F2 _pMoveSpdParams = new I1F2();
    public bool bDashMoveResult = false;

    public float fTransSkillDirection = 0.0f;
    public float fSkillDirectionlastTime = 0.0f;


    //=====================
    //method
    //=====================
    protected void _ArrowRain(SkillInfo info)
    {
        // Non-projectile skills have no projectile entries to schedule, so they are ignored.
        if (info == null)
            return;

        if (info.bProjectile == false)
            return;

        //공격 방향
        Vector3 pos = (transform.position + transform.forward * 10f);


        // Both points are taken once, from the pose at call time, and passed to every coroutine.
        // For an actor at the origin facing +z, pos is (0,0,10) and pos2 is (0,0,5).
        Vector3 pos2 = (transform.position + transform.forward * 5f);

        SkillInfo skill = info;

        // Entry 0 becomes the launched or aimed effect and every later entry becomes a ground
        // area; _NewArrowRainCorutn branches on the index.
        for (int i = 0; i < skill.lsProjectiles.Count; i++)
        {
            // Turns the entry's frame number into seconds, for example frame 15 of a 30 fps clip
            // gives 0.5 s.
            float time = skill.lsProjectiles[i].i / skill.AnimClip.frameRate;
            // From each entry, f goes in as the damage delay, g1 as the effect prefab and g2 as
            // the optional anchor. The skill's hit effect, sound, tick count range and tick
            // spacing travel with them.
            _SwitchCoroutine(_NewArrowRainCorutn(time, i, skill.iTblId, skill.lsProjectiles[i].f, skill.fSoundVolume,
                skill.lsProjectiles[i].g1, skill.lsProjectiles[i].g2, skill.gHitEffect, skill.acHitSound, pos, pos2,
                skill.nAttackMinCount, skill.nAttackMaxCount, skill.fAttackLoopTime), true);
        }
    }

    /// <summary>
    /// Damage hook reached through CorArrowRain after its delays. The body here is empty, so ticks
    /// do nothing unless a derived class overrides it.
    /// </summary>
    protected virtual void _ArrowRain(GameObject g, SkillInfo info, float dmgtime, GameObject fx, AudioClip ac, float volume)
    {
    }

    protected IEnumerator _NewArrowRainCorutn(float time, int index, int tableId, float damageTime, float soundVolume, GameObject effect, GameObject effectPos, GameObject HitEffect, AudioClip HitSound, Vector3 pos, Vector3 pos2, int min, int max, float loopTime)
    {
        // Waits the frame-derived delay before anything is spawned.
        yield return new WaitForSeconds(time);

        // If the pool returns nothing, this entry is dropped entirely.
        GameObject Effect = EffectPool.Inst.Get(effect);
        if (!Effect)
            yield break;

        // The skill is looked up again after the wait, and the entry ends if it is no longer
        // found.
        SkillInfo info = _mbSkillInfoTarget.GetSkill(tableId);
        if (info == null)
            yield break;

        if (info.bSkillDirection && info.bSkillDirectionPercent)
        {
            // Directional skills in percent mode move the whole effect hierarchy between the
            // SkillDirection and Default layers.
            ChangeLayersRecursively(Effect.transform, LayerType.SkillDirection, LayerType.Default);
        }

        if (index == 0)
        {
            // With an anchor, the effect starts at the anchor's pose and is driven by
            // SelfReturnAtTime, not by physics: it is kinematic with gravity off, bMove is set,
            // speed is 30 and time is 3.
            if (effectPos)
            {
                Utils.CopyPosForward(Effect.transform, effectPos.transform);
                Rigidbody R = Effect.GetComponent<Rigidbody>();
                if (!R)
                {
                    R = Effect.AddComponent<Rigidbody>();
                }
                R.isKinematic = true;
                R.useGravity = false;
                SelfReturnAtTime at = Effect.GetComponent<SelfReturnAtTime>();
                if (at == null)
                    at = Effect.AddComponent<SelfReturnAtTime>();
                at.time = 3;
                at.bMove = true;
                at.fSpeed = 30;

				// Sent only after the SelfReturnAtTime fields above are assigned.
				Effect.SendMessage("SmStartCountTime");
            }
            else
            {
                // Without an anchor, the effect starts 10 units ahead of tfMine and is then
                // snapped toward a target if one is close.
                Utils.CopyPosForward(Effect.transform, tfMine);
                Effect.transform.position += Effect.transform.forward * 10f;
                if (_tTarget)
                {
                    Vector3 corePos = _tTarget.position;

                    // The ExtraPosition/Position_Center child is preferred over the root as the
                    // aim point.
                    Transform targetPos = _tTarget.transform.FindChild("ExtraPosition/Position_Center");
                    if (targetPos)
                    {
                        corePos = targetPos.position;
                    }

                    float dist = Vector3.Distance(Effect.transform.position, corePos);
                    // Within 10 units of the target's center, the effect snaps to the target's
                    // root position, not to the center. Farther away, the nearest monster found by
                    // MonMgr is used. If none is found, the effect stays 10 units ahead.
                    if (dist < 10)
                    {
                        Effect.transform.position = _tTarget.position;
                    }
                    else
                    {
                        Transform Target = MonMgr.PTR.FindNearestMon(transform.position, 10, PlayMode.eGameMode);
                        if (Target)
                        {
                            corePos = Target.position;
                            targetPos = Target.transform.FindChild("ExtraPosition/Position_Center");
                            if (targetPos)
                            {
                                corePos = targetPos.position;
                            }

                            Effect.transform.position = corePos;
                        }
                    }
                }
                else
                {
                    // With no current target, only the nearest-monster lookup is tried.
                    Transform Target = MonMgr.PTR.FindNearestMon(transform.position, 10, PlayMode.eGameMode);
                    if (Target)
                    {
                        Vector3 corePos = Target.position;

                        Transform targetPos = Target.transform.FindChild("ExtraPosition/Position_Center");
                        if (targetPos)
                        {
                            corePos = targetPos.position;
                        }

                        Effect.transform.position = corePos;
                    }
                }
            }
        }
        else
        {
            //일반적인 장판
            if (null == info.gArrowrainColl)
            {
                // Ground area without a collider prefab: it starts at pos and damage comes from
                // the _ArrowRain hook.
                Utils.CopyPosForward(Effect.transform, tfMine);
                Effect.transform.position = pos;
                if (_tTarget)
                {
                    Vector3 hitPos = _tTarget.position;
                    Transform targetPosCenter = _tTarget.FindChild("ExtraPosition/Position_Center");
                    if (targetPosCenter)
                    {
                        hitPos = targetPosCenter.position;
                    }
                    // Squared distance, so 100 and 25 mean 10 and 5 units. At 7 units (49) the
                    // area lands on the target. At 3 units (9) it lands on pos2. At 12 units
                    // (144), or at exactly 25, it stays at pos.
                    float dis = (transform.position - hitPos).sqrMagnitude;

                    if (dis < 100 && dis > 25)//한계치
                    {
                        Effect.transform.position = hitPos;
                    }
                    else if (dis < 25)//거의 타겟과 가깝다
                    {
                        Effect.transform.position = pos2;
                    }
                }

                // The loop bound calls Utils.Random(min, max) on each check. Each started tick
                // waits i * loopTime, then damageTime, before calling the hook.
                for (int i = 0; i < Utils.Random(min,max); i++)
                {
                    StartCoroutine(CorArrowRain(damageTime, (i * loopTime), Effect, info, 0, HitEffect, HitSound, soundVolume));
                }
            }
            //멀티히트 투사체 형식
            else
            {
                // The multi-hit variant needs the table row for its attack type and stops without
                // one.
                SkillTbl thisTbl = SkillTblMgr.PTR.Find(info.iTblId);
                if (null == thisTbl)
                    yield break;

                // A separate pooled collider does the hitting, and the effect is only visual.
                GameObject C = EffectPool.Inst.Get(info.gArrowrainColl);
                if (C == null)
                    yield break;

                MultiHitProjectile collider = C.GetComponent<MultiHitProjectile>();
                if (collider)
                {
                    collider.RadiusRange = (float)(info.fArrowrainRadius);
                }

                // Defaults to the skill's gArrowrainPos. A target closer than 10 units (squared
                // under 100) moves both the effect and the collider onto the target's center.
                Vector3 EPos = info.gArrowrainPos.transform.position;
                if (_tTarget)
                {
                    Vector3 hitPos = _tTarget.position;
                    Transform targetPosCenter = _tTarget.FindChild("ExtraPosition/Position_Center");
                    if (targetPosCenter)
                    {
                        hitPos = targetPosCenter.position;
                    }
                    float dis = (transform.position - hitPos).sqrMagnitude;

                    if (dis < 100)//한계치
                    {
                        EPos = hitPos;
                    }
                }
                Effect.transform.position = EPos;
                C.transform.position = EPos;

                AtkCollider pAtkColli = C.gameObject.GetComponent<AtkCollider>();
                if (pAtkColli != null)
                {
                    // The collider gets this actor's attack layer and ownership so that its hits
                    // count as this actor's.
                    pAtkColli.goMine.layer = (int)_eAtkLayer;       // (내 레이어)
                    pAtkColli.owner = this;
                }
                // Kept inactive until a CorArrowRain tick enables it.
                C.SetActive(false);

                // The count is drawn once here, unlike the ground-area loop above.
                int count = Utils.Random(min, max);
                for (int i = 0; i < count; i++)
                {
                    if (pAtkColli)
                    {
                        // Every tick reconfigures the same shared collider before its coroutine
                        // starts.
                        _SetAtk(pAtkColli, info, (AtkSkillType)thisTbl.iAtkSkillType, info.gHitEffect, info.acHitSound, info.fSoundVolume, true, false);
                    }
                    // Seconds to the hit frame at the skill's animation speed. Frame 30 at 30 fps
                    // and speed 2 gives 0.5 s, so ticks start at 0.5, 0.7, 0.9 s and so on.
                    float fStartTime = info.nArrowrainFrame / info.AnimClip.frameRate / info.AnimationSpeed;
                    StartCoroutine(CorArrowRain(fStartTime + (i * 0.2f), Time.deltaTime + damageTime, C));
                }

                // The collider is handed back one second after the clip's length.
                StartCoroutine(CoMultihitCollReturn(info.AnimClip.length + 1.0f, collider));
            }

            // Both ground branches leave the effect in place (bMove false, speed 0), with time set
            // to 3.
            SelfReturnAtTime at = Effect.GetComponent<SelfReturnAtTime>();
            if (at == null)
                at = Effect.AddComponent<SelfReturnAtTime>();
            at.time = 3;
            at.bMove = false;
            at.fSpeed = 0;

            Effect.SendMessage("SmStartCountTime");
        }
    }

    /// <summary>
    /// Delays, enables the collider, then counts duration down each frame. It disables the collider
    /// when the owner dies or the remaining time goes below zero.
    /// </summary>
    IEnumerator CorArrowRain(float time, float duration, GameObject coll)
    {
        yield return new WaitForSeconds(time);

        coll.SetActive(true);

        while (true)
        {
            if (_eState == StateType.DEATH)
            {
                coll.SetActive(false);
                yield break;
            }

            // The first subtraction runs in the same frame as SetActive(true). The Time.deltaTime
            // added by the caller roughly offsets it, so with damageTime 0 the collider turns off
            // about one frame later.
            duration -= Time.deltaTime;

            if (duration < 0)
            {
                coll.SetActive(false);
                yield break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Packed variant of _NewArrowRainCorutn: f1 is the delay, g1 the effect, i2 the table id, i1
    /// the index and g2 the anchor. Placement follows the same rules. Ground entries use vEp and
    /// vEp2 and a Utils.Random(3, 5) tick bound, and this variant has no collider branch.
    /// </summary>
    protected IEnumerator _ArrowRainCorutn(I2F3G3A1V2 p)
    {
        yield return new WaitForSeconds(p.f1);

        GameObject g = EffectPool.Inst.Get(p.g1);
        if (!g)
            yield break;

        SkillInfo info = _mbSkillInfoTarget.GetSkill(p.i2);
        if (info == null)
            yield break;

        if (info.bSkillDirection && info.bSkillDirectionPercent)
        {
            ChangeLayersRecursively(g.transform, LayerType.SkillDirection, LayerType.Default);
        }

        if (p.i1 == 0)
        {
            if (p.g2)
            {
                Utils.CopyPosForward(g.transform, p.g2.transform);
                Rigidbody R = g.GetComponent<Rigidbody>();
                if (!R)
                {
                    R = g.AddComponent<Rigidbody>();
                }
                R.isKinematic = true;
                R.useGravity = false;
                SelfReturnAtTime at = g.GetComponent<SelfReturnAtTime>();
                if (at == null)
                    at = g.AddComponent<SelfReturnAtTime>();
                at.time = 3;
                at.bMove = true;
                at.fSpeed = 30;

				g.SendMessage("SmStartCountTime");
            }
            else
            {
                Utils.CopyPosForward(g.transform, tfMine);
                g.transform.position += g.transform.forward * 10f;
                if (_tTarget)
                {
                    Vector3 pos = _tTarget.position;
                    Transform targetPos = _tTarget.transform.FindChild("ExtraPosition/Position_Center");
                    if (targetPos)
                    {
                        pos = targetPos.position;
                    }

                    float dist = Vector3.Distance(g.transform.position, pos);
                    if (dist < 10)
                    {
                        g.transform.position = _tTarget.position;
                    }
                    else
                    {
                        Transform Target = MonMgr.PTR.FindNearestMon(transform.position, 10, PlayMode.eGameMode);
                        if (Target)
                        {
                            pos = Target.position;
                            targetPos = Target.transform.FindChild("ExtraPosition/Position_Center");
                            if (targetPos)
                            {
                                pos = targetPos.position;
                            }

                            g.transform.position = pos;
                        }
                    }
                }
                else
                {
                    Transform Target = MonMgr.PTR.FindNearestMon(transform.position, 10, PlayMode.eGameMode);
                    if (Target)
                    {
                        Vector3 pos = Target.position;

                        Transform targetPos = Target.transform.FindChild("ExtraPosition/Position_Center");
                        if (targetPos)
                        {
                            pos = targetPos.position;
                        }

                        g.transform.position = pos;
                    }
                }
            }
        }
        else
        {
            // vEp and vEp2 play the roles of pos and pos2, using the same 5 and 10 unit bands.
            Utils.CopyPosForward(g.transform, tfMine);
            g.transform.position = p.vEp;
            if (_tTarget)
            {
                Vector3 effectPos = _tTarget.position;
                Transform targetPosCenter = _tTarget.FindChild("ExtraPosition/Position_Center");
                if (targetPosCenter)
                {
                    effectPos = targetPosCenter.position;
                }
                float dis = (transform.position - effectPos).sqrMagnitude;

                if (dis < 100 && dis > 25)//한계치
                {
                    g.transform.position = effectPos;
                }
                else if (dis < 25)//거의 타겟과 가깝다
                {
                    g.transform.position = p.vEp2;
                }
            }
            // Ticks are spaced p.f2 apart and get no extra damage delay. p.g3, p.a and p.f3 are
            // the hit effect, sound and volume.
            for (int i = 0; i < Utils.Random(3, 5); i++)
            {
                StartCoroutine(CorArrowRain(i * p.f2, 0, g, info, 0, p.g3, p.a, p.f3));
            }

            SelfReturnAtTime at = g.GetComponent<SelfReturnAtTime>();
            if (at == null)
                at = g.AddComponent<SelfReturnAtTime>();
            at.time = 3;
            at.bMove = false;
            at.fSpeed = 0;

			g.SendMessage("SmStartCountTime");
        }
    }

    /// <summary>
    /// After the first wait, the tick is skipped if the effect has been deactivated. Otherwise it
    /// waits damageTime and then calls the _ArrowRain hook.
    /// </summary>
    IEnumerator CorArrowRain(float time, float damageTime, GameObject g, SkillInfo info, float dmgtime, GameObject fx, AudioClip ac, float volume)
    {
        yield return new WaitForSeconds(time);
        if (!g.activeSelf || !g.activeInHierarchy)
            yield break;

        yield return new WaitForSeconds(damageTime);

        _ArrowRain(g, info, dmgtime, fx, ac, volume);
    }

    /// <summary>
    /// Empty hook for cooldown progress, for derived classes to override.
    /// </summary>
    protected virtual void _CbUpdateCooltime(int skillId, float ratio, float timeCount)
    {
    }

    /// <summary>
    /// Ignores ids of zero or below and skills still in cooldown. Otherwise it invokes the skill
    /// through _InvokeSkill2 with true.
    /// </summary>
    public void SmInvokeAutoActiveSkill(int skillid)
    {
        if (skillid <= 0)
            return;

        if (_mbSkillInfoTarget.IsCooltime(skillid))
            return;

        _InvokeSkill2(skillid, true);
    }

    /// <summary>
    /// Zero means no auto-active skill, and SmAskAutoActiveCooltime then returns without calling
    /// back.
    /// </summary>
    protected virtual int _GetAutoActiveSkillId()
    {
        return 0;
    }

    /// <summary>
    /// The callback gets true while the skill is cooling down. It is not called at all for a null
    /// callback, a null action or a missing skill id.
    /// </summary>
    protected void SmAskAutoActiveCooltime(ActionB1 cb)
    {
        if (cb == null || cb.action == null)
            return;

        int autoActingSkillId = _GetAutoActiveSkillId();

        if (autoActingSkillId <= 0)
            return;

        bool bCooltime = _mbSkillInfoTarget.IsCooltime(autoActingSkillId);
        cb.action(bCooltime);
    }

    /// <summary>
    /// Base death handling runs first. Then the skill context is reset, cooldown checks stop and
    /// buff visuals are cleared.
    /// </summary>
    protected override void _Death()
    {
        base._Death();
        SkillContext.Reset();
        if (_mbSkillInfoTarget) 
            _mbSkillInfoTarget.StopCooltimeCheck(true);

        if (_bIsRunningTimer)
            StopCoroutine("_CoCheckBuffTime");

        _ClearBuffIcon();
        ClearDotBuffEffect();
    }

    //======================================
    //======================================
    //버프
    //======================================
    //======================================
    bool _Buff(SkillInfo skill, SkillType eType = SkillType.NONE)
    {
        if (_eState == StateType.DEATH)
            return false;

        if (skill == null)
            return false;
        
        SkillTbl tbl = SkillTblMgr.PTR.Find(skill.iTblId);
        if (tbl == null)
            return false;

        // 스킬 효과음 위치를 변환해주자~ (이제 소리는 프로젝터 위치에서 발생시키고 끝남)
        Transform basePoint = tfMine;
        // The first effect-sound anchor, when present, replaces the actor as the reference point
        // passed to target selection.
        if (skill.bEffectSound && skill.lsEffectSounds.Count > 0 && skill.lsEffectSounds[0] != null && skill.lsEffectSounds[0].g2 != null)
            basePoint = skill.lsEffectSounds[0].g2.transform;

        _SelectBuffTarget(tbl, basePoint.position);
        if (_lsBuffTarget.Count == 0)
            return false;

        _pSkillUseInfo.i = skill.iTblId;
        _pSkillUseInfo.a = skill.acHitSound;
        _pSkillUseInfo.eType = eType;

        // 보낼 buffProperty 정보를 셋팅 해주자...

        PropertyType eProItem = (PropertyType)Enum.Parse(typeof(PropertyType), tbl.srm_PropertyType);
        buffPropertyInfo.eType = eProItem;           // 프라퍼티 타입
        buffPropertyInfo.fTime = tbl.iTime;  // 지속 시간

        SkillType eType_ = (SkillType)Enum.Parse(typeof(SkillType), tbl.srType); 

        // The amount is applied when the table row is a BUFF, or when the caller passes BUFF for a
        // row of another type.
        if (eType_ == SkillType.BUFF)
        {
            buffPropertyInfo.fPersent = tbl.fm_PropertyPersent;  // 증폭값
        }
        else
        {
            if (eType == SkillType.BUFF)
            {
                buffPropertyInfo.fPersent = tbl.fm_PropertyPersent;  // 증폭값
            }
        }

        // Each live target receives SmBuff, then Smproperty. With SendMessage's default options,
        // Unity logs an error when no component handles a message.
        for (int i = 0; i < _lsBuffTarget.Count; i++)
        {
            GameObject Target = _lsBuffTarget[i];
            
            if (Target == null)
                continue;

            if (!Target.activeInHierarchy)
                continue;

            Target.SendMessage("SmBuff", _pSkillUseInfo);
            Target.SendMessage("Smproperty", buffPropertyInfo);
        }
        // Cleared so the list does not carry targets from this call into the next one.
        _lsBuffTarget.Clear();
        return true;
    }

    /// <summary>
    /// Same flow as _Buff, except that the amount is negated and transformer targets are skipped.
    /// </summary>
    bool _Debuff(SkillInfo skill, SkillType eType = SkillType.NONE)
    {
        if (_eState == StateType.DEATH)
            return false;

        SkillTbl tbl = SkillTblMgr.PTR.Find(skill.iTblId);
        if (tbl == null)
            return false;

        // 스킬 효과음 위치를 변환해주자~ (이제 소리는 프로젝터 위치에서 발생시키고 끝남)
        Transform basePoint = tfMine;
        if (skill.bEffectSound && skill.lsEffectSounds.Count > 0 && skill.lsEffectSounds[0] != null && skill.lsEffectSounds[0].g2 != null)
            basePoint = skill.lsEffectSounds[0].g2.transform;

        _SelectBuffTarget(tbl, basePoint.position);
        if (_lsBuffTarget.Count == 0)
            return false;

        _pSkillUseInfo.i = skill.iTblId;
        _pSkillUseInfo.a = skill.acHitSound;
        _pSkillUseInfo.eType = eType;

        // 보낼 buffProperty 정보를 셋팅 해주자...
        PropertyType eProItem = (PropertyType)Enum.Parse(typeof(PropertyType), tbl.srm_PropertyType);
        buffPropertyInfo.eType = eProItem;           // 프라퍼티 타입
        buffPropertyInfo.fTime = tbl.iTime;  // 지속 시간
        

        SkillType eType_ = (SkillType)Enum.Parse(typeof(SkillType), tbl.srType);

        if (eType_ == SkillType.DEBUFF)
        {
            // A table value of 20 is sent as -20.
            buffPropertyInfo.fPersent = -tbl.fm_PropertyPersent;  // 증폭값  만약 디버프이면 - 값 넣자.....
        }
        else
        {
            if (eType == SkillType.DEBUFF)
            {
                buffPropertyInfo.fPersent = -tbl.fm_PropertyPersent;  // 증폭값  만약 디버프이면 - 값 넣자.....
            }
        }

        for (int i = 0; i < _lsBuffTarget.Count; i++)
        {
            GameObject Target = _lsBuffTarget[i];

            if (Target == null)
                continue;

            if (!Target.activeInHierarchy)
                continue;




            // In PVP, PvpMgr decides which objects are transformers; in STAGE, WORLDBOSS and
            // INFINITY_D, TeamMgr decides. Other modes skip nobody. The continue applies to the
            // enclosing for loop, so a skipped target gets neither message.
            switch (PlayMode.eGameMode)
            {
                case GameMode.PVP:
                    {
                        if (PvpMgr.PTR.checkTransformer(Target) == true)
                        {
                            continue;
                        }
                    }
                    break;

                case GameMode.STAGE:
                case GameMode.WORLDBOSS:
                case GameMode.INFINITY_D:
                    {
                        if (TeamMgr.PTR.checkTransformer(Target) == true)
                        {
                            continue;
                        }
                    }
                    break;
            } 


            Target.SendMessage("SmDebuff", _pSkillUseInfo);
            Target.SendMessage("Smproperty", buffPropertyInfo);
      
        }
        _lsBuffTarget.Clear();
        return true;
    }

    /// <summary>
    /// USER targets the actor itself. TARGET uses TeamMgr.FindTarget within 15, and the hard cast
    /// throws InvalidCastException if this actor is not an ActorAi. ALL depends on the skill type
    /// and the actor type. Other combinations leave the list empty, so the caller returns false.
    /// </summary>
    private void _SelectBuffTarget(SkillTbl tbl, Vector3 basePoint)
    {
        _lsBuffTarget.Clear();

        SkillTarget eTarget = (SkillTarget)Enum.Parse(typeof(SkillTarget), tbl.srTarget);
        SkillType eType = (SkillType)Enum.Parse(typeof(SkillType), tbl.srType);
        
        switch (eTarget)
        {
            case SkillTarget.USER:
                _lsBuffTarget.Add(gameObject);
                break;
            case SkillTarget.TARGET:
                Transform tfTarget = TeamMgr.PTR.FindTarget((ActorAi)this, 15f);
                if (tfTarget)
                {
                    _lsBuffTarget.Add(tfTarget.gameObject);
                }
                break;
            case SkillTarget.ALL:
                // BUFF or HEAL cast by a hero, mercenary or transformer goes to allies. Cast by a
                // monster, it goes through DebuffTarget with the same type.
                if (eType == SkillType.BUFF || eType == SkillType.HEAL)
                {
                    if (_eActorType == ActorType.HERO || _eActorType == ActorType.MERCENARY || _eActorType == ActorType.TRANSFORMER)
                    {
                        BuffTarget();
                    }
                    else if (_eActorType == ActorType.MON)
                        DebuffTarget(eType);
                }
                else if (eType == SkillType.DEBUFF)
                {
                    DebuffTarget(eType);
                }
                
                
                
                break;
        }
    }
    /// <summary>
    /// On the caster's team in STAGE, only active team members are added. Off the team, all
    /// monsters are added, plus the current step's mercenaries on a FARM stage. The other modes add
    /// whole lists or the four PVP slots unfiltered.
    /// </summary>
    private void BuffTarget()
    {
        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                if (IsMyTeam())
                {
                    // 내가 헤어 용병 트랜스포머가 스킬을 사용한 거이면..
                    // 타겟은 팀원....
                    List<GameObject> teamList_ = TeamMgr.PTR._lsTeamMembers;
                    int iCount = teamList_.Count;
                    for (int i = 0; i < iCount; i++)
                    {
                        GameObject gTeam = teamList_[i];
                        if (gTeam == null) continue;

                        if (!gTeam.activeSelf || !gTeam.activeInHierarchy)
                            continue;

                        _lsBuffTarget.Add(gTeam);
                    }
                }
                else
                {
                    // 내가 몬스터거나 다른 팀원 거이면... 
                    // 타겟은 몬스터 들....
                    _lsBuffTarget.AddRange(MonMgr.PTR._lsAllMon);

                    if (StageMgr.PTR.m_eStageType == StageMgr.eType.FARM && StageMgr.PTR._dicOtherMercenary.ContainsKey(StageMgr.PTR._iStep))
                    {
                        List<Mercenary> lsTarget = StageMgr.PTR._dicOtherMercenary[StageMgr.PTR._iStep];
                        for (int i = 0; i < lsTarget.Count; i++)
                        {
                            _lsBuffTarget.Add(lsTarget[i].goMine);
                        }
                    }
                }
                break;

            case GameMode.WORLDBOSS:
            case GameMode.INFINITY_D:
                {
                    if (IsMyTeam())
                    {
                        _lsBuffTarget.AddRange(TeamMgr.PTR._lsTeamMembers);
                    }
                    else
                    {
                        _lsBuffTarget.AddRange(MonMgr.PTR._lsAllMon);
                    }
                }
                break;

            case GameMode.PVP:
                {
                    if (IsMyTeam())
                    {
                        _lsBuffTarget.AddRange(TeamMgr.PTR._lsTeamMembers);
                    }
                    else
                    {
                        _lsBuffTarget.Add(PvpMgr.PTR._gOtherHero);
                        _lsBuffTarget.Add(PvpMgr.PTR._gOtherTransformer);
                        _lsBuffTarget.Add(PvpMgr.PTR._gOtherMercenary1);
                        _lsBuffTarget.Add(PvpMgr.PTR._gOtherMercenary2);

                    }

                }
                break;
        }
    }
    /// <summary>
    /// Picks the side a debuff should hit in each mode. On the caster's team in STAGE, the current
    /// step's FARM mercenaries are added first, and then the skill and actor types choose between
    /// the team members and the active step enemies.
    /// </summary>
    private void DebuffTarget(SkillType type)
    {
        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                if (IsMyTeam() == false)
                {
                    _lsBuffTarget.AddRange(TeamMgr.PTR._lsTeamMembers);
                }
                else
                {
                    // 만약 파밍모드이면 소환된 용병도 포함된다...
                    if (StageMgr.PTR.m_eStageType == StageMgr.eType.FARM && StageMgr.PTR._dicOtherMercenary.ContainsKey(StageMgr.PTR._iStep))
                    {
                        List<Mercenary> lsTarget = StageMgr.PTR._dicOtherMercenary[StageMgr.PTR._iStep];
                        for (int i = 0; i < lsTarget.Count; i++)
                        {
                            _lsBuffTarget.Add(lsTarget[i].goMine);
                        }
                    }

                    // Becomes true for HEAL or BUFF from a non-monster, or for DEBUFF from a
                    // monster, and then team members are added. A hero's DEBUFF leaves it false,
                    // so the step enemies are added.
                    bool isEnemy = false;
                    
                    switch(type)
                    {
                        case SkillType.HEAL:
                            if (_eActorType != ActorType.MON)
                                isEnemy = true;
                            break;
                        case SkillType.BUFF:
                            if (_eActorType != ActorType.MON)
                                isEnemy = true;
                            break;
                        case SkillType.DEBUFF:
                            if (_eActorType == ActorType.MON)
                                isEnemy = true;
                            break;
                    }
                    if (isEnemy == false)                       
                    {
                        List<GameObject> gMons = null;
                        // Filled by reference, and only active enemies are kept.
                        MonMgr.PTR.GetStepEnemy(ref gMons);
                        int iCount = gMons.Count;
                        for (int i = 0; i < iCount; i++)
                        {
                            GameObject g = gMons[i];
                            if (!g.activeSelf || !g.activeInHierarchy)
                                continue;

                            _lsBuffTarget.Add(g);
                        }
                    }
                    else
                    {
                        _lsBuffTarget.AddRange(TeamMgr.PTR._lsTeamMembers);
                    }
                }
                break;

            case GameMode.WORLDBOSS:
            case GameMode.INFINITY_D:
                {
                    if (IsMyTeam() == false)
                    {
                        _lsBuffTarget.AddRange(TeamMgr.PTR._lsTeamMembers);
                    }
                    else
                    {
                        _lsBuffTarget.AddRange(MonMgr.PTR._lsAllMon);
                    }
                }
                break;

            case GameMode.PVP:  // PVP모드에서는 상대가 사용하는 디버프가 나한테 영향을 준다. (내 모든걸 대상으로 해야함...)
                {
                    // Casters on the other side hit this player's hero, transformer and both
                    // mercenaries; this player's casters hit the other side's four slots.
                    if (IsMyTeam() == false)
                    {
                        _lsBuffTarget.Add(PvpMgr.PTR._gMyHero);
                        _lsBuffTarget.Add(PvpMgr.PTR._gMyTransformer);
                        _lsBuffTarget.Add(PvpMgr.PTR._gMyMercenary1);
                        _lsBuffTarget.Add(PvpMgr.PTR._gMyMercenary2);

                    }
                    else
                    {
                        _lsBuffTarget.Add(PvpMgr.PTR._gOtherHero);
                        _lsBuffTarget.Add(PvpMgr.PTR._gOtherTransformer);
                        _lsBuffTarget.Add(PvpMgr.PTR._gOtherMercenary1);
                        _lsBuffTarget.Add(PvpMgr.PTR._gOtherMercenary2);
                    }
                }
                break;
        }
    }
}
