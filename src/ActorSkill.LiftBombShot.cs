/*
 * Runs a multi-phase lift dash and several timed projectile and bomb attacks for an actor. The
 * lift skill is a chain of calls. LiftSkillStart plays the looping start clip, then CorLiftLoop
 * waits one clip length, plays the second clip and starts CorLiftMove. That coroutine steers the
 * actor until it arrives or the animation stops, then LiftSkillEnd plays the third clip, applies
 * hits and schedules EndLiftMove. The attack helpers turn a frame index stored in SkillInfo into
 * seconds (frame / frameRate / AnimationSpeed) and start a coroutine that waits that long. The
 * coroutine then spawns an effect, adds trigger colliders and a kinematic Rigidbody, and hands it
 * to _SetAtk. Shared state includes _iRealSkillID, SkillContext and the animation component _Ani.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 캐릭터가 사용하는 스킬 처리 관련 클래스.
///  - 캐릭터 이동이나 공통 처리 Actor 클래스를 상속
/// </summary>
public partial class ActorSkill : Actor
{
    // 스킬의 이동
    IEnumerator CorLiftMove()
    {
        // A target farther than 15 units is ignored, and the actor dashes to a point 15 units
        // ahead instead. For example, a target 20 units away gives sqrMagnitude 400, which is more
        // than 225, so bTarget becomes false.
        float maxDist = 15.0f;
        Vector3 destPos = transform.position + transform.forward * 15.0f;

        float dist = 0.0f;

        float DashDistance = 0.0f;
        float moveSpeed = 0.0f;

        bool bTarget = false;
		              //목표가 있다?
		if(_tTarget != null)
        {
            bTarget = true;
            // Squared distances are compared so no square root is needed.
            float dis = (_tTarget.transform.position - this.transform.position).sqrMagnitude;
            if(dis> maxDist * maxDist)
            {
                bTarget = false;
            }
        }

        if (bTarget)
        {
            // FindDashDistance gives the range at which the dash counts as having reached the
            // target.
            DashDistance = FindDashDistance(_tTarget);  // 닿는 거리
            // This first distance is a real (non-squared) length, because it only sets the speed
            // below.
            dist = Vector3.Distance(transform.position, _tTarget.position);
        }
        else
        {
            dist = Vector3.Distance(transform.position, destPos);
        }

        // The travel time is the full second clip plus half the third clip. For example, clips of
        // 1.0 s and 0.6 s give 1.3 s, and a 13 unit distance then gives a speed of 10 units per
        // second.
        float moveTime = (LiftSKill.AnimClipSecond != null ? LiftSKill.AnimClipSecond.length : 0.0f)
            + (LiftSKill.AnimClipThird != null ? LiftSKill.AnimClipThird.length * 0.5f : 0.0f);
        // With neither clip present the time is zero, so the skill ends at once instead of
        // dividing by zero.
        if (moveTime <= 0.0f)
        {
            LiftSkillEnd();
            yield break;
        }
        moveSpeed = dist / moveTime;

        bool endAniResulte = false;

        while (true)
        {
            // Waiting one frame first means movement starts on the frame after the dash begins.
            yield return null;

            // On death the context is reset without playing the end clip or calling LiftSkillEnd.
            if (_eState == StateType.DEATH) 
            {
                SkillContext.Reset();
                yield break;
            }

            // The second clip plays with WrapMode.Once, so once it stops the dash ends even if the
            // destination was not reached.
            if (_Ani.isPlaying == false)
            {
                LiftSkillEnd();
                endAniResulte = true;

                yield break;
            }

            if (bTarget)
            {
                // Facing is refreshed every frame, so the local forward Translate below follows a
                // moving target. The reach distance is also recomputed each frame.
                transform.LookAt(_tTarget);
                DashDistance = FindDashDistance(_tTarget);  // 닿는 거리
                // dist is reused from here on as a squared distance, matching the squared
                // comparison below.
                dist = (transform.position - _tTarget.position).sqrMagnitude;
            }
            else
            {
                transform.LookAt(destPos);
                // With no target, the dash stops within 1 unit of the fixed point.
                DashDistance = 1.0f;
                dist = (transform.position - destPos).sqrMagnitude;
            }

            // Reaching the stop range ends the skill once through LiftSkillEnd and exits the loop.
            if (dist <= DashDistance * DashDistance)
            {
                if (!endAniResulte)
                {
                    LiftSkillEnd();
                }

                yield break;
            }

            // The move is along local +Z, which LookAt has just aimed at the destination. Each
            // frame the actor advances moveSpeed times deltaTime.
            transform.Translate(new Vector3(0, 0, 1) * moveSpeed * Time.deltaTime);
        }
    }
    
    void LiftSkillStart()
    {
        // Both the skill data and its start clip must exist, or nothing happens and no coroutine
        // starts.
        if (LiftSKill == null)
            return;

        if(LiftSKill.AnimClip == null)
			return;

        if(IsUser() && TeamMgr.PTR.bIsAutoBattle == true)
        {
            // For the user's hero in auto battle, SendMessage delivers SmSkillUseOnOff(false) to
            // components on this GameObject.
            SendMessage("SmSkillUseOnOff", false);
        }

        _PlaySkillAniSelect(LiftSKill.AnimClip, WrapMode.Loop, false);

        _AniSettingEffectrSound(LiftSKill, AniSetExSound.TYPE_ANI_START, false);

        bDirectionSkillMove = true;
        // The coroutine is started by name with the start clip's length, so the looping start clip
        // repeats until that time has passed.
        StartCoroutine("CorLiftLoop", LiftSKill.AnimClip.length);
    }
    
    IEnumerator CorLiftLoop(float time)
    {
        yield return new WaitForSeconds(time);
        LiftSkillLoop();
        // CorLiftMove is started by string name because EndLiftMove stops it with StopCoroutine
        // using that same name.
        StartCoroutine("CorLiftMove");
    }
    
    void LiftSkillLoop()
    {
        if (LiftSKill == null)
            return;

        // Without a second clip no animation change happens here, but CorLiftLoop still starts
        // CorLiftMove.
        if(LiftSKill.AnimClipSecond == null)
			return;

        _PlaySkillAniSelect(LiftSKill.AnimClipSecond, WrapMode.Once, false);
        _AniSettingEffectrSound(LiftSKill, AniSetExSound.TYPE_ANI_LOOP, false);
    }
    
    void LiftSkillEnd()
    {
        // When the skill data or third clip is missing, the actor returns to IDLE, the move is
        // stopped and the skill animation is ended at once.
        if (LiftSKill == null)
        {
            SmHeroState(StateType.IDLE);
            EndLiftMove();
            _SkillAniEnd();
            return;
        }

        if(LiftSKill.AnimClipThird == null)
        {
            SmHeroState(StateType.IDLE);
            EndLiftMove();
            _SkillAniEnd();
            return;
        }

        // The third clip, its positional move, its end sound and its hits are all applied together
        // when the dash finishes.
        _PlaySkillAniSelect(LiftSKill.AnimClipThird, WrapMode.Once, false);
        AniPlayMovePos(LiftSKill);
        _AniSettingEffectrSound(LiftSKill, AniSetExSound.TYPE_ANI_END, false);
        _Rhit(LiftSKill, LiftSKill.AnimClipThird);

        // F1S1 carries the clip name and its duration as scaled by _AnimationSecond with the
        // skill's AnimationSpeed, for the CO_SKILL_ANI coroutine.
        F1S1 aniInfo = new F1S1();
        aniInfo.s = LiftSKill.AnimClipThird.name;
        aniInfo.f = _AnimationSecond(LiftSKill.AnimClipThird.length, LiftSKill.AnimationSpeed);
        _SwitchCoroutine(CO_SKILL_ANI, aniInfo, true);
        
        if(IsUser() && TeamMgr.PTR.bIsAutoBattle == true)
        {
            // The AI is told to use its next skill 0.1 s after the third clip's raw length.
            SendMessage("SmAiSkillUse", LiftSKill.AnimClipThird.length + 0.1f);
        }

        // EndLiftMove runs after the third clip's raw length, not the speed-scaled duration sent
        // with CO_SKILL_ANI.
        Invoke("EndLiftMove", LiftSKill.AnimClipThird.length);
    }

    void EndLiftMove()
    {
        // EndLiftMove can be reached from LiftSkillEnd's early returns or from the Invoke above.
        StopCoroutine("CorLiftMove");
        SkillContext.Reset();
    }

    // 폭탄 타입
    protected void MoveRangeBomb(SkillInfo info)
    {
        if (info == null)
            return;

        // Only skills flagged for a moving range attack spawn anything.
        if (info.bMoveRangeAttack == false)
            return;

        // The start frame is converted to seconds. For example, frame 30 at 30 fps with
        // AnimationSpeed 1.5 gives 30 / 30 / 1.5 ≈ 0.67 s, so faster animation shortens the delay.
        float time = info.iMoveRangeStartFrame / info.AnimClip.frameRate / info.AnimationSpeed;

        // MoveInfo bundles the skill id and marker objects. The coroutine later re-fetches the
        // full SkillInfo by that id.
        MoveInfo moveInfo = new MoveInfo();
        moveInfo.Clear();
        moveInfo.id = info.iTblId;
        moveInfo.fRadius = info.fMoveRangeRadius;
        moveInfo.fSpeed = info.fMoveRangeSpeed;
        moveInfo.gStartPos = info.gMoveRangeStartPos;
        moveInfo.gEndPos = info.gMoveRangeEndPos;
        moveInfo.gEffect = info.gMoveRangeEffect;

        StartCoroutine(MoveRangeBombCorutn(time, moveInfo));
    }
    
    // 폭탄 이펙트 날리기
    protected IEnumerator MoveRangeBombCorutn(float time, MoveInfo moveInfo)
    {
        yield return new WaitForSeconds(time);

        // The effect comes from EffectPool and is placed at the start marker's transform.
        GameObject gObj = EffectPool.Inst.Get(moveInfo.gEffect);
        if (!gObj)
            yield break;

        Utils.CopyPosForward(gObj.transform, moveInfo.gStartPos.transform);

        // SkillInfo and its table row are looked up after the delay. If either is missing, no
        // attack data is attached.
        SkillInfo info = _mbSkillInfoTarget.GetSkill(moveInfo.id);
        if (info == null)
            yield break;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
            yield break;

        RangeBompCollider bomb = gObj.GetComponent<RangeBompCollider>();
        // A pooled object may already carry RangeBompCollider from an earlier use, so it is reused
        // before a new one is added.
        if (!bomb) bomb = gObj.AddComponent<RangeBompCollider>();

        // The collider's goMine layer is set to this actor's attack layer.
        bomb.goMine.layer = (int)_eAtkLayer;
        bomb._fMaxRadius = moveInfo.fRadius;
        bomb._fSpeed = moveInfo.fSpeed;
        // Radius and speed are set before Init, which receives the start and end marker positions.
        bomb.Init(this, moveInfo.gStartPos.transform.position, moveInfo.gEndPos.transform.position);

        _SetAtk(bomb, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect, info.acHitSound, info.fSoundVolume);
    }

    // 지면공격
    protected void GroundBomb(SkillInfo info)
    {
        if (info == null)
            return; 

        if(info.bGroundBomb == false)
            return;

        // The ground frame is converted to seconds the same way as the other attacks.
        float time = info.fGroundFrame / info.AnimClip.frameRate / info.AnimationSpeed;

        GroundInfo ginfo = new GroundInfo();
        ginfo.Clear();
        ginfo.fTime = time;
        ginfo.nId = info.iTblId;
        ginfo.fRadius = info.fGroundRadius;
        ginfo.fSpeed = info.fGroundSpeed;
        ginfo.gPos = info.gGroundStartPos;
        ginfo.gMoveEffect = info.gMoveEffect;
        ginfo.gBombEffect = info.gGroundEffect;
        // The hit effect slot is filled from gBobEffect, while gGroundEffect becomes the bomb
        // effect.
        ginfo.gHitEffect = info.gBobEffect;

        // The coroutine is started by name with a single GroundInfo argument.
        StartCoroutine("CorGroundBomb", ginfo);
    }

    protected IEnumerator CorGroundBomb(GroundInfo gInfo)
    {
        yield return new WaitForSeconds(gInfo.fTime);

        // The moving effect is the pooled object that carries GroundBombCollider.
        GameObject gObj = EffectPool.Inst.Get(gInfo.gMoveEffect);
        if (!gObj)
            yield break;

        GroundBombCollider groundBomb = gObj.GetComponent<GroundBombCollider>();
        if (!groundBomb)
            groundBomb = gObj.AddComponent<GroundBombCollider>();

        // Without a start marker, the pooled object keeps whatever position it already had.
        if (gInfo.gPos != null)
            Utils.CopyPosForward(gObj.transform, gInfo.gPos.transform);

        groundBomb.goMine.layer = (int)_eAtkLayer;
        groundBomb._fMaxRadius = gInfo.fRadius;
        groundBomb._fSpeed = gInfo.fSpeed;
        groundBomb.Init(this);

        // 터질 이펙트와 타격 이펙트 넘겨주기
        groundBomb.Setting(gInfo.gPos, gInfo.gBombEffect, gInfo.gHitEffect);


        // A second pooled object, made from the hit effect prefab, becomes the damage-carrying
        // BompCollider. If it is obtained, Setting is called again below with this instance in
        // place of the prefab.
        GameObject g = EffectPool.Inst.Get(gInfo.gHitEffect);
        if (g)
        {
            // These lookups happen only when the hit object exists. If either fails, the moving
            // bomb stays set up but carries no BompCollider damage.
            SkillInfo info = _mbSkillInfoTarget.GetSkill(gInfo.nId);
            if (info == null)
                yield break;

            SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
            if (tbl == null)
                yield break;

            BompCollider bomb = g.GetComponent<BompCollider>();
            if (bomb == null)
                bomb = g.AddComponent<BompCollider>();

            bomb.goMine.layer = (int)_eAtkLayer;

            // A zero radius leaves the collider's own _fMaxRadius unchanged.
            if (gInfo.fRadius != 0)
                bomb._fMaxRadius = gInfo.fRadius;

            bomb._fSizeSpeed = gInfo.fSpeed;
            bomb.Init(this, null);
            // updateLock(true) is called after Init and before _SetAtk.
            bomb.updateLock(true);
            _SetAtk(bomb, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect, info.acHitSound, info.fSoundVolume);

            // 벡터가 씹히니까 추가해준다.
            Rigidbody R = g.GetComponent<Rigidbody>();
            // A kinematic Rigidbody without gravity is used so trigger contacts are reported while
            // the object's position is set by code.
            if (!R)
                R = g.AddComponent<Rigidbody>();
            R.isKinematic = true;
            R.useGravity = false;

            // 위치 맞추기
            g.transform.position = gObj.transform.position;

            // The hit object is moved to the moving bomb's position before being handed to
            // groundBomb as its hit object.
            groundBomb.Setting(gInfo.gPos, gInfo.gBombEffect, g);
        }
    }

    // 발사체
    protected void _Mshot(SkillInfo info, float shotSpd)
    {
        // Each projectile entry starts its own delayed coroutine. The coroutine waits p.f1, uses
        // p.f3 as the shot speed and p.f2 as the volume.
        if (info == null || info.bProjectile == false)
            return;

        for (int i = 0; i < info.lsProjectiles.Count; ++i)
        {
            I1F1G2 p = info.lsProjectiles[i];
            float time = p.i / info.AnimClip.frameRate / info.AnimationSpeed;
            _SwitchCoroutine(_MshotCorutn(new I1F3G3A1(info.iTblId, time, info.fSoundVolume, shotSpd, p.g1, p.g2, info.gHitEffect, info.acHitSound)), true);
        }
    }

    /// <summary>
    /// This empty hook lets subclasses receive each spawned ShotCollider along with its hit effect,
    /// sound and volume.
    /// </summary>
    protected virtual void _Mshot(ShotCollider p, SkillInfo info, GameObject fx, AudioClip ac, float volume)
    {
    }

    protected IEnumerator _MshotCorutn(I1F3G3A1 p)
    {
        yield return new WaitForSeconds(p.f1);

        SkillTbl tbl = SkillTblMgr.PTR.Find(p.i);
        if (tbl == null)
            yield break;

        // The pattern sets the shot count: 1 gives 3 shots, 2 gives 5, 3 gives 7, and any other
        // value gives 0 (no shots).
        int iShotAngle = 45;
        int iMaxShot = 0;
        switch (tbl.iShotPattern)
        {
            case 1:// 나란히
                iMaxShot = 3;
                break;
            case 2: // 방사형
                iMaxShot = 5;
                break;
            case 3: 
                iMaxShot = 7;
                break;
        }

        for (int i = 0; i < iMaxShot; ++i)
        {
            // Each shot loads a new instance through ResLoadMgr rather than the effect pool. A
            // failed load stops the remaining shots.
            GameObject g = ResLoadMgr.PTR.LoadGo(p.g1);
            if (!g)
                yield break;

            SkillInfo info = _mbSkillInfoTarget.GetSkill(p.i);
            if (info == null)
                yield break;

            if (p.g2)
                Utils.CopyPosForward(g.transform, p.g2.transform);

            // 방사형의 경우
            g.transform.forward = transform.forward;

            // Each shot is turned around its up axis by 45 - i * (45 / pattern), using integer
            // division. Pattern 1 gives 45, 0 and -45. Pattern 2 (45 / 2 = 22) gives 45, 23, 1,
            // -21 and -43. Pattern 3 gives 45 down to -45 in steps of 15.
            g.transform.Rotate(g.transform.up, (iShotAngle - i * (iShotAngle / tbl.iShotPattern)));

            SphereCollider sph = g.GetComponent<SphereCollider>();
            if (sph == null)
                sph = g.AddComponent<SphereCollider>();

            // The trigger sphere has a fixed radius of 2, set before the kinematic Rigidbody is
            // added.
            sph.radius = 2;
            sph.isTrigger = true;

            Rigidbody R = g.GetComponent<Rigidbody>();
            if (!R)
                R = g.AddComponent<Rigidbody>();
            R.isKinematic = true;
            R.useGravity = false;

            // ShotCollider is added without first checking for an existing one.
            ShotCollider sc = g.AddComponent<ShotCollider>();
            sc._fSpeed = p.f3;

            _Mshot(sc, info, p.g3, p.a, p.f2);
        }
    }

    // 포물 발사체
    protected void _ParabolaShot(SkillInfo info)
    {
        // Parabolic shots set f3 to 0 because the coroutine never reads a speed.
        if (info == null || info.bProjectile == false)
            return;

        for (int i = 0; i < info.lsProjectiles.Count; ++i)
        {
            I1F1G2 p = info.lsProjectiles[i];

            float fframeTime = p.i / info.AnimClip.frameRate / info.AnimationSpeed;

            I1F3G3A1 Par = new I1F3G3A1();
            Par.i = info.iTblId;
            Par.f1 = fframeTime;
            Par.f2 = info.fSoundVolume;
            Par.f3 = 0.0f;
            Par.g1 = p.g1;
            Par.g2 = p.g2;
            Par.g3 = info.gHitEffect;
            Par.a = info.acHitSound;

            _SwitchCoroutine("_ParabolaShotShotCorutn", Par, true);
        }

    }

    protected virtual void _ParabolaShot(ShotCollider p, SkillInfo info, GameObject fx, AudioClip ac, float volume)
    {
    }

    protected IEnumerator _ParabolaShotShotCorutn(I1F3G3A1 p)
    {
        yield return new WaitForSeconds(p.f1);

        // Unlike _MshotCorutn, this coroutine spawns one pooled object per projectile entry.
        GameObject g = EffectPool.Inst.Get(p.g1);
        if (!g)
            yield break;

        SkillInfo info = _mbSkillInfoTarget.GetSkill(p.i);
        if (info == null)
            yield break;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
            yield break;

        if (p.g2)
            Utils.CopyPosForward(g.transform, p.g2.transform);

        SphereCollider sphere = g.GetComponent<SphereCollider>();
        if (null == sphere)
            sphere = g.AddComponent<SphereCollider>();

        ParabolaShotCollider paColl = g.GetComponent<ParabolaShotCollider>();
        if (paColl == null)
        {
            paColl = g.AddComponent<ParabolaShotCollider>();
        }

        // player must be assigned before Init.
        paColl.player = this.gameObject;
        paColl.Init();

        if (sphere)
        {
            sphere.isTrigger = true;
            sphere.enabled = true;

            // The AtkCollider goes on the same object as the sphere and carries the damage data
            // from _SetAtk.
            AtkCollider _pAtkCollider = sphere.gameObject.GetComponent<AtkCollider>();
            if (_pAtkCollider == null)
            {
                _pAtkCollider = sphere.gameObject.AddComponent<AtkCollider>();
            }
            _pAtkCollider.goMine.layer = (int)_eAtkLayer;

            _SetAtk(_pAtkCollider, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect, info.acHitSound, info.fSoundVolume);
        }

    }

    // 연속 발사체
    protected void _RepetitionShot(SkillInfo info, int skillID)
    {
        if (info == null)
            return;

        // The table row is found by the skillID argument, not by info.iTblId.
        SkillTbl tbl = SkillTblMgr.PTR.Find(skillID);
        if (tbl == null)
            return;

        // 지금 하고있는 스킬은 skillID(사실 iRealSkillID) 부터 iRealSkillID + iNextSkillID의 SkillID 스킬을 사용 중이다.
        _iRealSkillID = skillID;

        // SkillContext is notified of skillID with false as its second argument.
        SkillContext.HandleSkillInvoked(skillID, false);

        float fIntervaltime = 0.0f;
        // An interval of 0 leaves the gap between shots at 0 s. For example, 6 frames at 30 fps
        // and speed 1 gives a 0.2 s gap.
        if (tbl.iShotObjtInterval != 0)
        {
            fIntervaltime = tbl.iShotObjtInterval / info.AnimClip.frameRate / info.AnimationSpeed;
        }

        for (int i = 0; i < info.lsProjectiles.Count; ++i)
        {
            I1F1G2 p = info.lsProjectiles[i];
            float fframeTime = p.i / info.AnimClip.frameRate / info.AnimationSpeed;

            // The coroutine reads p.i2 as the shot count, p.f1 as the start delay, and p.f2 as the
            // gap between shots.
            StartCoroutine(_RepetitionCorutn(
                    new I3F2G3A1(i, tbl.iShotObjtNumblr, 40, 
                fframeTime, fIntervaltime, p.g1, p.g2, info.gHitEffect, info.acHitSound)));
        }
    }

    
    protected IEnumerator _RepetitionCorutn(I3F2G3A1 p)
    {
        yield return new WaitForSeconds(p.f1);

        int count = 0;

        // The table row comes from the shared _iRealSkillID, read after the delay rather than
        // taken from the arguments.
        SkillTbl tbl = SkillTblMgr.PTR.Find(_iRealSkillID);
        if (tbl == null)
            yield break;

        // The current clip is slowed to 0.01 speed, which nearly freezes the pose, during the
        // volley. With 5 shots and a 0.2 s gap, speed returns to 1.0 after the wait following the
        // fifth shot, about 1.0 s after the first.
        _Ani[_Ani.clip.name].speed = 0.01f;
        while (true)
        {
            if (count >= p.i2)
            {
                _Ani[_Ani.clip.name].speed = 1.0f;
                yield break;
            }

            GameObject g = ResLoadMgr.PTR.LoadGo(p.g1);
            if (!g)
                yield break;

            if (p.g2)
                Utils.CopyPosForward(g.transform, p.g2.transform);

            // Only an existing SphereCollider is made a trigger; none is added here.
            SphereCollider coll = g.GetComponent<SphereCollider>();
            if (coll != null)
            {
                coll.isTrigger = true;
                coll.enabled = true;
            }
            
            Rigidbody R = g.GetComponent<Rigidbody>();
            if (!R)
                R = g.AddComponent<Rigidbody>();
            R.isKinematic = true;
            R.useGravity = false;

            // SelfDestructFx is added to each loaded shot.
            g.AddComponent<SelfDestructFx>();
            
            count++;

            yield return new WaitForSeconds(p.f2);
        }
    }

    /// <summary>
    /// After p.f1 this repeats p.i times, waiting p.f2 between rounds. Each round loads p.g1 and
    /// hands it to Utils.Attach with p.g2, or to Utils.CopyPosForward with the actor's transform.
    /// It then plays p.a at volume p.f3 on that effect, or on the actor if nothing was loaded.
    /// </summary>
    protected IEnumerator _RepetitionEffectSoundCorutn(I1F3G2A1 p)
    {
        yield return new WaitForSeconds(p.f1);

        int count = 0;
        while (true)
        {
            if (count >= p.i)
            {
                yield break;
            }

            GameObject g = null;

            if (p.g1)
            {
                g = ResLoadMgr.PTR.LoadGo(p.g1);
                if (p.g2)
                    Utils.Attach(g.transform, p.g2.transform);
                else
                    Utils.CopyPosForward(g.transform, transform);
            }

            if (p.a)
            {
                if (g)
                {
                    SoundMgr.PTR.Play(g, SoundType.EFFECT, p.a, false, p.f3);
                }
                else
                {
                    SoundMgr.PTR.Play(gameObject, SoundType.EFFECT, p.a, false, p.f3);
                }
            }

            count++;

            yield return new WaitForSeconds(p.f2);
        }
    }

    // 스크립트로 발사체 처리
    protected void _ScriptTypeShot(SkillInfo info, float shotSpd)
    {
        if (info == null || info.bProjectile == false)
            return;

        for (int i = 0; i < info.lsProjectiles.Count; ++i)
        {
            I1F1G2 p = info.lsProjectiles[i];
            float time = p.i / info.AnimClip.frameRate / info.AnimationSpeed;

            // The coroutine gets the entry index and reads lsProjectiles[index] after its delay.
            _SwitchCoroutine(_ScriptShotCorutn(time, i, info, shotSpd), true);
        }
    }

    protected virtual void _ScriptShot(ShotCollider p, SkillInfo info, GameObject fx, AudioClip ac, float volume)
    {
    }

    protected IEnumerator _ScriptShotCorutn(float time, int index, SkillInfo info, float shotSpd)
    {
        // The table row is checked before the delay, so a missing row ends the shot at once.
        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
            yield break;

        yield return new WaitForSeconds(time);

        I1F1G2 p = info.lsProjectiles[index];

        GameObject g = null;

        // Only the script name "FartEffect" creates an object. Any other name leaves g null, and
        // the coroutine stops below.
        if (info.ScriptName != string.Empty)
        {
            switch (info.ScriptName)
            {
                case "FartEffect":
                {
                    g = ResLoadMgr.PTR.LoadGo(p.g1);
                    if (!g)
                        yield break;

                    if (p.g2)
                        Utils.CopyPosForward(g.transform, p.g2.transform);

                    FartEffect sc = g.GetComponent<FartEffect>();
                    if (sc == null)
                        sc = g.AddComponent<FartEffect>();

                    // Init receives the actor's position at firing time and the given shot speed.
                    sc.Init(this, this.transform.position, shotSpd);
                } break;
            }
        }

        if (!g)
            yield break;
        
        SphereCollider sphere = g.GetComponent<SphereCollider>();
        if (null == sphere)
            sphere = g.AddComponent<SphereCollider>();

        if (sphere)
        {
            sphere.isTrigger = true;
            sphere.enabled = true;

            AtkCollider _pAtkCollider = sphere.gameObject.GetComponent<AtkCollider>();
            if (_pAtkCollider == null)
            {
                _pAtkCollider = sphere.gameObject.AddComponent<AtkCollider>();
            }
            _pAtkCollider.goMine.layer = (int)_eAtkLayer;

            if (_pAtkCollider)
            { 
                _SetAtk(_pAtkCollider, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect, info.acHitSound, info.fSoundVolume);
            }
        }
    }

    // 직선으로 발사될 때
    protected void _Shot(SkillInfo info, SkillTbl tbl)
    {
        if (info == null || info.bProjectile == false)
            return;

        if (tbl == null)
            return;

        // A world boss uses its own coroutine started directly. Other actors go through
        // _ShotCorutn with the table's shot speed as p.f3.
        if (IsMyWorldBoss())
        {
            for (int i = 0; i < info.lsProjectiles.Count; ++i)
            {
                float time = info.lsProjectiles[i].i / info.AnimClip.frameRate / info.AnimationSpeed;
                StartCoroutine(WorldBossShotCorutn(time, info, i));
            }
        }
        else
        {
            for (int i = 0; i < info.lsProjectiles.Count; ++i)
            {
                I1F1G2 p = info.lsProjectiles[i];
                float time = p.i / info.AnimClip.frameRate / info.AnimationSpeed;
                I1F3G3A1 SMResult = new I1F3G3A1();
                SMResult.i = info.iTblId;
                SMResult.f1 = time;
                SMResult.f2 = info.fSoundVolume;
                SMResult.f3 = tbl.fShotSpeed;
                SMResult.g1 = p.g1;
                SMResult.g2 = p.g2;
                SMResult.g3 = info.gHitEffect;
                SMResult.a = info.acHitSound;
                _SwitchCoroutine("_ShotCorutn", SMResult, true);
            }
        }
    }

    protected virtual void _Shot(ShotCollider p, SkillInfo info, GameObject fx, AudioClip ac, float volume)
    {
    }
    
    protected IEnumerator _ShotCorutn(I1F3G3A1 p)
    {
        yield return new WaitForSeconds(p.f1);

        // An actor that is stunned or knocked down when the delay ends fires nothing.
        if(_eState == StateType.STUN || _eState == StateType.DOWN)
        {
            yield break;
        }

            GameObject g = EffectPool.Inst.Get(p.g1);
        if (!g)
            yield break;

        SkillInfo info = _mbSkillInfoTarget.GetSkill(p.i);
        if (info == null)
            yield break;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
            yield break;
        
        if (p.g2)
            Utils.CopyPosForward(g.transform, p.g2.transform);

        Rigidbody R = g.GetComponent<Rigidbody>();
        if (!R)
            R = g.AddComponent<Rigidbody>();
        R.isKinematic = true;
        R.useGravity = false;

        SphereCollider sphere = g.GetComponent<SphereCollider>();
        if (null == sphere)
            sphere = g.AddComponent<SphereCollider>();

        ShotCollider sc = g.GetComponent<ShotCollider>();
        if (sc == null)
            sc = g.AddComponent<ShotCollider>();

        sc.shotRadius = tbl.fShotHitRange;
        sc.Init();
        // For any skill type other than GRAVITY, a speed of 0 becomes 30. GRAVITY skills keep the
        // given speed, including 0.
        if (tbl.srType != SkillType.GRAVITY.ToString())
            sc._fSpeed = p.f3 == 0 ? 30 : p.f3;
        else
            sc._fSpeed = p.f3;

        sc._fLife = tbl.fShotLiftTime;
        sc.maxDist = tbl.fShotRange;

        // For a GameObject whose name contains "tan" (case-insensitive), speed, pass count and
        // range are set from the table, and the sphere radius below is set to 3.
        if(base.name.ToLower().ToString().Contains("tan"))
        {
          sc._fSpeed = tbl.fShotSpeed;
          sc._iPassCnt = tbl.iPenetrateNumber;
          sc.maxDist = tbl.fShotRange;
        }

        // The subclass hook runs before the sphere is made a trigger and given its attack data.
        _Shot(sc, info, p.g3, p.a, p.f2);

        if (sphere)
        {
	        sphere.isTrigger = true;

            if (base.name.ToLower().ToString().Contains("tan"))
            {
              sphere.radius = 3.0f;
            }

            AtkCollider _pAtkCollider = sphere.gameObject.GetComponent<AtkCollider>();
            if (_pAtkCollider == null)
            {
                _pAtkCollider = sphere.gameObject.AddComponent<AtkCollider>();
            }
            _pAtkCollider.goMine.layer = (int)_eAtkLayer;

            _SetAtk(_pAtkCollider, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect, info.acHitSound, info.fSoundVolume);
        }
    }

    protected IEnumerator WorldBossShotCorutn(float time, SkillInfo info, int index)
    {
        yield return new WaitForSeconds(time);

        I1F1G2 pProject = info.lsProjectiles[index];
        // The entry is read after the delay by index.
        if (pProject == null)
            yield break;

        GameObject g = EffectPool.Inst.Get(pProject.g1);
        if (!g)
            yield break;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
            yield break;

        // 방향 설정
        if (pProject.g2)
        {
            // The last projectile always uses its marker. Each earlier one has a 50% chance, from
            // Utils.RandomTF, of using the active hero's transform instead. If no hero is active,
            // it falls back to the marker.
            bool bTarget = false;

            // 보스는 1/2확률로 3틱샷 공격 방향을 달리한다. 1번 공격 방향은 무조건 유저방향을 보게 설정
            if ((info.lsProjectiles.Count - 1) != index)
            {
                bTarget = Utils.RandomTF();
            }


            if (bTarget)
            {
                Hero hero = TeamMgr.PTR.GetActiveHero();
                if (hero != null)
                {
                    Utils.CopyPosForward(g.transform, hero.transform);
                }
                else
                {
                    Utils.CopyPosForward(g.transform, pProject.g2.transform);
                }
            }
            else
            {
                Utils.CopyPosForward(g.transform, pProject.g2.transform);
            }
        }

        SphereCollider sphere = g.GetComponent<SphereCollider>();
        if (null == sphere)
            sphere = g.AddComponent<SphereCollider>();

        // The sphere stays a non-trigger collider for a 0.6 s wind-up, then becomes a trigger
        // before ShotCollider is configured.
        sphere.isTrigger = false;

        yield return new WaitForSeconds(0.6f);

        sphere.isTrigger = true;

        ShotCollider sc = g.GetComponent<ShotCollider>();
        if (sc == null)
            sc = g.AddComponent<ShotCollider>();
        float fRange = tbl.fShotHitRange;

        // The last projectile gets 2 extra units of hit range. For example, 3.0 becomes 5.0.
        if((info.lsProjectiles.Count - 1) == index)
        {
            fRange = tbl.fShotHitRange + 2.0f;
        }

        sc.shotRadius = fRange;
        sc.Init();

        sc._fSpeed = tbl.fShotSpeed;
        // Boss shots have a fixed 1 s life instead of the table value.
        sc._fLife = 1.0f;
        sc.maxDist = tbl.fShotRange;

        _Shot(sc, info, info.gHitEffect, info.acHitSound, info.fSoundVolume);

        if (sphere)
        {
            sphere.isTrigger = true;

            AtkCollider _pAtkCollider = sphere.gameObject.GetComponent<AtkCollider>();
            if (_pAtkCollider == null)
            {
                _pAtkCollider = sphere.gameObject.AddComponent<AtkCollider>();
            }
            _pAtkCollider.goMine.layer = (int)_eAtkLayer;

            _SetAtk(_pAtkCollider, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect, info.acHitSound, info.fSoundVolume);
        }

        // 1.5 s after firing, ShotCollider is removed from the pooled object through
        // Utils.RemoveScript.
        yield return new WaitForSeconds(1.5f);

        Utils.RemoveScript(g, typeof(ShotCollider), true);
    }
 
    // 직선으로 차징 될 때
    protected void _ChargingShot(SkillInfo info, SkillTbl tbl, int chargingLevel = 1)
    {
        // Builds the same payload as the non-boss branch of _Shot and runs it through _ShotCorutn,
        // so a charged shot fires like a straight shot.
        if (info == null || info.bProjectile == false)
            return;

        if (tbl == null)
            return;

        for (int i = 0; i < info.lsProjectiles.Count; ++i)
        {
            I1F1G2 p = info.lsProjectiles[i];
            float time = p.i / info.AnimClip.frameRate / info.AnimationSpeed;
            I1F3G3A1 SMResult = new I1F3G3A1();
            SMResult.i = info.iTblId;
            SMResult.f1 = time;
            SMResult.f2 = info.fSoundVolume;
            SMResult.f3 = tbl.fShotSpeed;
            SMResult.g1 = p.g1;
            SMResult.g2 = p.g2;
            SMResult.g3 = info.gHitEffect;
            SMResult.a = info.acHitSound;
            _SwitchCoroutine("_ShotCorutn", SMResult, true);
        }
    }
    
    /// <summary>
    /// This empty hook lets subclasses handle charged shots.
    /// </summary>
    protected virtual void _ChargingShot(ShotCollider p, SkillInfo info, GameObject fx, AudioClip ac, float volume)
    {
    }

}
