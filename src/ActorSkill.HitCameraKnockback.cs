/*
 * Runs the combat side of a skill for an actor: it times the left and right attack colliders from
 * hit-frame lists, triggers camera shake and zoom for the current game mode, and spawns area bombs
 * and multi-hit colliders. It also applies knockback, stun, roll and stand-up to the actor that
 * was hit. SmInvokeSkillAction is the entry point that calls most of the setup methods in order.
 * Each method looks up the SkillInfo's SkillTbl by iTblId and converts animation frame numbers to
 * seconds as frame / frameRate / AnimationSpeed. Work that spans several frames runs in
 * coroutines, many of them started by name so they can be stopped or replaced by name.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 스킬 기능
/// </summary>
public partial class ActorSkill : Actor
{
	/// <summary>
	/// 오른손 히트체크
	/// </summary>
	/// <param name="p"></param>
	protected void _Rhit(SkillInfo p)
	{
		// Returns early for a null skill or a skill that does not hit with the right hand. Each
		// entry in lsRightHitFrame is a pair: the frame that switches the collider on (i1) and the
		// frame that switches it off (i2).
		if (p == null || !p.bRightAttack) return;
		
		int c = p.lsRightHitFrame.Count;
		if (c == 0) return;

        // DASH skills are timed against their third clip; every other skill type uses the main
        // clip.
        AnimationClip clip = p.AnimClip;

        SkillTbl tbl = SkillTblMgr.PTR.Find(p.iTblId);
        if (tbl == null) return;
        if (tbl != null)
        {
            if (tbl.srType == SkillType.DASH.ToString())
            {
                clip = p.AnimClipThird;
            }
        }

        if (clip == null) return;
        // The right hand uses plain timers from the moment of the call, so the timing does not
        // follow the animation's actual position. For example, i1 = 15 on a 30 fps clip at speed
        // 1.5 gives 15 / 30 / 1.5 = 0.33 s.
        for (int i = 0; i < c; i++ )
        {
            I2 ci2 = p.lsRightHitFrame[i];

            float time = ci2.i1 / clip.frameRate / p.AnimationSpeed;
            StartCoroutine(AtkColliderOnTime(time, false)); // 시간계산_타격콜라이더 on

            // b is true only for this client's own world boss and is passed as the last argument
            // of _SetAtk.
            bool b = false;
            if(IsMyWorldBoss() == true)
            {
                b = true;
            }

            // The collider is configured in this same call, before the on-timer started above
            // resumes from its wait.
            _SetAtk(_pAtkColliderR, p, (AtkSkillType)tbl.iAtkSkillType, p.gHitEffect, p.acHitSound, p.fSoundVolume, b);

            float time2 = ci2.i2 / clip.frameRate / p.AnimationSpeed;
            StartCoroutine(AtkColliderOffTime(time2, false));
        }
    }

    /// <summary>
    /// 오른손 틱상관없이
    /// </summary>
    /// <param name="p"></param>
    /// <param name="clip"></param>
    protected void _Rhit(SkillInfo p, AnimationClip clip)
    {
        // Same as the overload above, except that the caller chooses the clip. There is no DASH
        // substitution and no null check on clip here, so the caller must pass a clip.
        if (p == null || !p.bRightAttack) return;

        int c = p.lsRightHitFrame.Count;
        if (c == 0) return;

        SkillTbl tbl = SkillTblMgr.PTR.Find(p.iTblId);
        if (tbl == null) return;
        
        for (int i = 0; i < c; i++)
        {
            I2 ci2 = p.lsRightHitFrame[i];

            float time = ci2.i1 / clip.frameRate / p.AnimationSpeed;
            StartCoroutine(AtkColliderOnTime(time, false)); // 시간계산_타격콜라이더 on

            bool b = false;
            if (IsMyWorldBoss() == true)
            {
                b = true;
            }

            _SetAtk(_pAtkColliderR, p, (AtkSkillType)tbl.iAtkSkillType, p.gHitEffect, p.acHitSound, p.fSoundVolume, b);
            float time2 = ci2.i2 / clip.frameRate / p.AnimationSpeed;
            StartCoroutine(AtkColliderOffTime(time2, false));
        }
    }

    /// <summary>
    /// 왼손 히트체크
    /// </summary>
    /// <param name="p"></param>
    protected void _Lhit(SkillInfo p)
    {
        // Unlike the right hand, the left hand polls the Animation state, so the on and off points
        // follow the clip's real playback position, including pauses and speed changes.
        if (p == null || !p.bLeftAttack) return;

        int c = p.lsLeftHitFrame.Count;
        if (c == 0) return;

        SkillTbl tbl = SkillTblMgr.PTR.Find(p.iTblId);
        if (tbl == null) return;

        for (int i = 0; i < c; i++)
        {
            I2 ci2 = p.lsLeftHitFrame[i];

            // Frame numbers are passed unconverted; AtkColliderOn compares them to the clip's
            // current frame.
            StartCoroutine(AtkColliderOn(ci2.i1, p.AnimClip, true)); // 시간계산_타격콜라이더 on

            bool b = false;
            if (IsMyWorldBoss() == true)
            {
                b = true;
            }

            _SetAtk(_pAtkColliderL, p, (AtkSkillType)tbl.iAtkSkillType, p.gHitEffect, p.acHitSound, p.fSoundVolume, b);
            StartCoroutine(AtkColliderOff(ci2.i2, p.AnimClip, true));
        }
    }

    /// <summary>
    /// 왼손 히트체크
    /// </summary>
    /// <param name="p"></param>
    /// <param name="clip"></param>
    protected void _Lhit(SkillInfo p, AnimationClip clip)
    {
        if (p == null || !p.bLeftAttack) return;

        int c = p.lsLeftHitFrame.Count;
        if (c == 0) return;

        SkillTbl tbl = SkillTblMgr.PTR.Find(p.iTblId);
        if (tbl == null) return;

        for (int i = 0; i < c; i++)
        {
            I2 ci2 = p.lsLeftHitFrame[i];

            // The clip parameter replaces p.AnimClip both for frame polling and as the Animation
            // state key.
            StartCoroutine(AtkColliderOn(ci2.i1, clip, true)); // 시간계산_타격콜라이더 on

            bool b = false;
            if (IsMyWorldBoss() == true)
            {
                b = true;
            }

            _SetAtk(_pAtkColliderL, p, (AtkSkillType)tbl.iAtkSkillType, p.gHitEffect, p.acHitSound, p.fSoundVolume, b);
            StartCoroutine(AtkColliderOff(ci2.i2, clip, true));
        }
    }

    /// <summary>
    /// Waits one frame first, then checks every frame. It fires the on-switch once the state's
    /// time, converted to a whole frame, reaches startFrame. For example, at time 0.52 s on a 30
    /// fps clip, nowFrame = 15. It does nothing if there is no Animation component.
    /// </summary>
    private IEnumerator AtkColliderOn(int startFrame, AnimationClip clip, bool left)
    {
        if (!_Ani) yield break;

        while (true)
        {
            yield return null;

            // The state is looked up by clip name, so the clip must be registered on _Ani under
            // that name.
            int nowFrame = (int)(_Ani[clip.name].time * clip.frameRate);
            if (startFrame <= nowFrame)
            {
                if (left)
                {
                    _SwitchInvoke(_ON_ATKCOLLIDER_L, true);
                }
                else
                {
                    _SwitchInvoke(_ON_ATKCOLLIDER_R, true);
                }
                
                yield break;
            }
        }
    }

    /// <summary>
    /// Checks before yielding, so the off-switch can fire in the same frame the coroutine starts.
    /// </summary>
    private IEnumerator AtkColliderOff(int endFrame, AnimationClip clip, bool left)
    {
        if (!_Ani) yield break;

        // Fallback deadline of one unscaled clip length after the start. For example, with a
        // length of 1.2 s started at t = 10, the collider is switched off once 10 + 1.2 would be
        // passed next frame, even if endFrame is never reached.
        float aniLength = clip.length + Time.time;
        while (true)
        {
            int nowFrame = (int)(_Ani[clip.name].time * clip.frameRate);
            if (endFrame <= nowFrame || aniLength < Time.time + Time.deltaTime)
            {
                if (left)
                {
                    _SwitchInvoke(_OFF_ATKCOLLIDER_L, true);
                }
                else
                {
                    _SwitchInvoke(_OFF_ATKCOLLIDER_R, true);
                }
                
                yield break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Time-based on-switch used by the right-hand hit check; the side is chosen by left.
    /// </summary>
    private IEnumerator AtkColliderOnTime(float time, bool left)
    {
        yield return new WaitForSeconds(time);

        if (left)
        {
            _SwitchInvoke(_ON_ATKCOLLIDER_L, true);
        }
        else
        {
            _SwitchInvoke(_ON_ATKCOLLIDER_R, true);
        }
    }

    /// <summary>
    /// Time-based counterpart that switches the collider off after time seconds.
    /// </summary>
    private IEnumerator AtkColliderOffTime(float time, bool left)
    {
        yield return new WaitForSeconds(time);

        if (left)
        {
            _SwitchInvoke(_OFF_ATKCOLLIDER_L, true);
        }
        else
        {
            _SwitchInvoke(_OFF_ATKCOLLIDER_R, true);
        }
    }

    /// <summary>
    /// 스킬 카메라 흔들림
    /// </summary>
    /// <param name="info"></param>
    protected void _SkillCamara(SkillInfo info)
    {
        // Camera type 0 means no camera effect. Types 1 and 3 are scheduled here when the skill
        // starts. Type 2 is applied on hit by HitCameraShake.
        if (info == null) return;

        AnimationClip clip = info.AnimClip;
        if (clip == null) return;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
        {
            return;
        }

        if (tbl.im_camera_type == 0)
        {
            return;
        }

        //카메라 연출 시전 카메라 처리
        if (tbl.im_camera_type == 1 || tbl.im_camera_type == 3)
        {
            //카메라 흔들리기.
            float fFrame = tbl.fm_camera_frame / info.AnimClip.frameRate / info.AnimationSpeed;

            cCamaraShakeInfo pCamaraInfo = new cCamaraShakeInfo();
            pCamaraInfo.fStartTime = fFrame;
            pCamaraInfo.nCamaraKind = tbl.im_camera_kind;

            // Type 1 plays a single shake; type 3 keeps shaking (bShakeLoop) until stopped.
            switch (tbl.im_camera_type)
            {
                case 1:
                case 2: // 프레임x 히트때 카메라흔들리기
                    pCamaraInfo.bShakeLoop = false;
                    break;
                case 3: // 프레임o ~ x까지 반복 흔들리기
                    pCamaraInfo.bShakeLoop = true;
                    break;
            }

            // Stopping by name cancels any shake still waiting from an earlier skill of this actor
            // before the new one is queued.
            StopCoroutine("_CameraFxCorutn");
            StartCoroutine("_CameraFxCorutn", pCamaraInfo);

            // A nonzero end frame schedules two things for the same moment: the shake stops, and a
            // second camera animation plays without looping.
            if (tbl.fm_camera_EndFrame != 0)
            {
                //카메라 흔들림 종료
                float fEndFrame = tbl.fm_camera_EndFrame / info.AnimClip.frameRate / info.AnimationSpeed;

                StopCoroutine("_CameraFxEndCorutn");
                StartCoroutine("_CameraFxEndCorutn", fEndFrame);

                //종료 줌아웃
                cCamaraShakeInfo pCamaraInfoEndFrame = new cCamaraShakeInfo();
                pCamaraInfoEndFrame.fStartTime = fEndFrame;
                // Table id 11011 uses camera kind 2 for this closing animation; every other skill
                // uses kind 4.
                if (info.iTblId == 11011)
                {
                    pCamaraInfoEndFrame.nCamaraKind = 2;
                }
                else
                {
                    pCamaraInfoEndFrame.nCamaraKind = 4;
                }
                
                pCamaraInfoEndFrame.bShakeLoop = false;
                StartCoroutine("_CameraFxCorutn", pCamaraInfoEndFrame);
            }

        }
    }
    /// <summary>
    /// 히트시 카메라 흔들림 현재 몬스터 카메라만적용
    /// </summary>
    /// <param name="attacker"></param>
    /// <param name="info"></param>
    protected void HitCameraShake(Actor attacker, SkillInfo info)
    {
        // Only hits from attackers other than mercenaries and monsters shake the camera. Only
        // camera type 2 applies, and only in STAGE and WORLDBOSS modes.
        if (attacker._eActorType == ActorType.MERCENARY || attacker._eActorType == ActorType.MON)
        {
            return;
        }

        if(info == null)
        {
            return;
        }

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
        {
            return;
        }

        if (tbl.im_camera_type != 2)
        {
            return;
        }

        switch(PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                StageMgr.PTR.StageCameraAniType((CameraAniType)tbl.im_camera_kind, false);
                break;
            case GameMode.WORLDBOSS:
                BossStageMgr.PTR.StageCameraAniType((CameraAniType)tbl.im_camera_kind, false);
                break;
        }
        
    }

    /// <summary>
    /// Enum.Parse throws if srType is not the name of a SkillType member. Zoom is applied only in
    /// STAGE and INFINITY_D; PVP and WORLDBOSS are explicit no-ops.
    /// </summary>
    protected void _SkillCamaraZoom(SkillTbl tbl)
    {
		if(tbl == null)
		{
			return;
		}

        SkillType pType = (SkillType)System.Enum.Parse(typeof(SkillType), tbl.srType);
		switch(PlayMode.eGameMode)
		{
		case GameMode.STAGE:
            StageMgr.PTR.CameraZoom(tbl.fm_camera_Zoom, tbl.fm_camera_ZoomOut, tbl.fm_camera_ZoomIn, tbl.fm_camera_ZoomDelay, pType);
			break;
		case GameMode.PVP:
			break;
		case GameMode.WORLDBOSS:
			break;
		case GameMode.INFINITY_D:
            InfinityStageMgr.PTR.CameraZoom(tbl.fm_camera_Zoom, tbl.fm_camera_ZoomOut, tbl.fm_camera_ZoomIn, tbl.fm_camera_ZoomDelay, pType);
			break;
		}
    }

	/// <summary>
	/// Public counterpart that ends the zoom. info is not null-checked, so a null argument throws.
	/// </summary>
	public void skillCameraZoomEnd(SkillInfo info)
	{
		SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
		if(tbl == null)
		{
			return;
		}

        SkillType pType = (SkillType)System.Enum.Parse(typeof(SkillType), tbl.srType);
		switch(PlayMode.eGameMode)
		{
		case GameMode.STAGE:
            StageMgr.PTR.CameraZoomEnd(tbl.fm_camera_Zoom, pType);
			break;
		case GameMode.PVP:
			break;
		case GameMode.WORLDBOSS:
			break;
		case GameMode.INFINITY_D:
            InfinityStageMgr.PTR.CameraZoomEnd(tbl.fm_camera_Zoom, pType);
			break;
		}
	}

    /// <summary>
    /// 범위공격 true면 나에게 범위 스킬에 타겟팅되고 아니면 내가보낸 범위스킬에 타겟팅된 위치에서 소환됨
    /// </summary>
    /// <param name="info"></param>
    protected void _AttackScope(SkillInfo info)
    {
        // Charging and charge-shot skills never spawn scope bombs here. Every other skill with
        // bAttackScope spawns one bomb per lsAttackScope entry: a frame, a radius, an effect and
        // an optional location object.
        if (info == null) return;

		if (!info.bAttackScope) return;

		SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
		if(tbl == null)
		{
			return;
		}

		if(SkillType.CHAR_GING.ToString() == tbl.srType)
		{
			return;
		}

		if(SkillType.CHAR_GING_SHOT.ToString() == tbl.srType)
		{
			return;
		}

        for (int i = 0; i < info.lsAttackScope.Count; i++)
        {
            I1F1G2 s = info.lsAttackScope[i];

            // Without a clip the delay stays 0, so the bomb is placed after the first wait instead
            // of at a frame.
            float time = 0f;
            if (info.AnimClip != null)
            {
                time = s.i / info.AnimClip.frameRate / info.AnimationSpeed;
            }

            // Passes the skill id rather than the SkillInfo; the coroutine looks the skill up
            // again when it fires.
            StartCoroutine(_AttackScopeCoroutine(new I1F2G2B1(info.iTblId, time, s.f, s.g1, s.g2, false)));
        }
    }

    /// <summary>
    /// Waits fStartTime seconds, then plays the requested camera animation on the stage manager of
    /// the current mode. Modes other than STAGE and WORLDBOSS do nothing.
    /// </summary>
    protected IEnumerator _CameraFxCorutn(cCamaraShakeInfo p)
    {
        yield return new WaitForSeconds(p.fStartTime);
        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                StageMgr.PTR.StageCameraAniType((CameraAniType)p.nCamaraKind, p.bShakeLoop);
                break;
            case GameMode.WORLDBOSS:
                BossStageMgr.PTR.StageCameraAniType((CameraAniType)p.nCamaraKind, p.bShakeLoop);
                break;
        }
    }

    /// <summary>
    /// Ends the shake after time seconds. STAGE uses its shake-end call; WORLDBOSS stops the
    /// animation on the boss stage camera.
    /// </summary>
    protected IEnumerator _CameraFxEndCorutn(float time)
    {
        yield return new WaitForSeconds(time);
        switch (PlayMode.eGameMode)
        {
            case GameMode.STAGE:
                StageMgr.PTR.StageCameraShakeEnd();
                break;
            case GameMode.WORLDBOSS:
                BossStageMgr.PTR.StageCameraAniStop(BossStageMgr.PTR._gGCamera);
                break;
        }
    }


    /// <summary>
    /// 스킬 애니메이션 재생
    /// </summary>
    /// <param name="p"></param>
    /// <returns></returns>
    protected IEnumerator _SkillAniCoroutine(F1S1 p)
    {
        if(!IsMyWorldBoss())
        {
            _SkillAniStarted();
        }
       
        yield return new WaitForSeconds(p.f);
        while (true)
        {
            yield return null;
            if (!_Ani.IsPlaying(p.s))
            {
                // A hero also stops its forward-movement coroutines by name when the skill
                // animation ends.
                if (_eActorType == ActorType.HERO)
                {
                    StopCoroutine("_ForwardCoroutine(");
                    StopCoroutine("_ForwardControlCoroutine");
                }

                _SkillAniEnd();
                yield break;
            }
        }
    }

    /// <summary>
    /// 스킬 범위 체크
    /// </summary>
    /// <param name="p"></param>
    /// <returns></returns>
    protected IEnumerator _AttackScopeCoroutine(I1F2G2B1 p) //I id, F1 time, F2 radius, G1 bombfx, G2 location
    {
        // After the delay, the bomb is dropped entirely if the caster is down, standing up, dead
        // or stunned. Being interrupted therefore cancels any pending scope bombs.
        yield return new WaitForSeconds(p.f1);

		if(_eState == StateType.DOWN)
		{
			yield break;
		}

		if(_eState == StateType.STANDUP)
		{
			yield break;
		}
		
		if(_eState == StateType.DEATH)
		{
			yield break;
		}
		
		if(_eState == StateType.STUN)
		{
			yield break;
		}

		GameObject g = EffectPool.Inst.Get(p.g1);
        if (!g) yield break;

        // The skill is fetched again by id, so the hit data comes from the current SkillInfo for
        // that id.
        SkillInfo info = _mbSkillInfoTarget.GetSkill(p.i);
        if (info == null) yield break;

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null) yield break;

        // The pooled effect gets the bomb behaviour added if it lacks one, so any effect prefab
        // can serve as a bomb.
        BompCollider bomb = g.GetComponent<BompCollider>();
        if (bomb == null)
        {
            bomb = g.AddComponent<BompCollider>();
        }

        // Putting the bomb on the caster's attack layer decides which colliders it can hit.
        bomb.goMine.layer = (int)_eAtkLayer;
        bomb.InitBomp(p.f2);
        bomb.Init(this, null);

        _SetAtk(bomb, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect, info.acHitSound, info.fSoundVolume, false, p.b1);

        // Unity reports trigger contacts only when at least one side has a Rigidbody. Making it
        // kinematic with gravity off keeps the bomb exactly where it is placed.
        Rigidbody R = g.GetComponent<Rigidbody>();
        if (!R)
        {
            R = g.AddComponent<Rigidbody>();
        }
        R.isKinematic = true;
        R.useGravity = false;


        // Placed at the entry's location object if given, otherwise at the caster, copying
        // position and forward.
        if (p.g2 != null)
        {
			Utils.CopyPosForward(g.transform, p.g2.transform);
        }
        else
        {
            Utils.CopyPosForward(g.transform, transform);
        }
    }

    /// <summary>
    /// 스킬 애니매이션 끝났다고 알림
    /// </summary>
    protected virtual void _SkillAniEnd()
    {
        // In the DAMAGE state the method returns before anything else, so the skill context and
        // bDirectionSkillMove are left unchanged.
        if (_eState == StateType.DAMAGE)
        {
            return;
        }
        
        // A running actor keeps RUN; any other state returns to IDLE.
        if (_eState != StateType.RUN)
        {
            SendMessage("SmHeroState", StateType.IDLE);

        }

        // Outside PVP, a user-controlled actor gets movement unlocked again; SmInvokeSkillAction
        // locked it when the skill started.
        if (IsUser())
        {
            if (!PlayMode.bIsPvp)
            {
                SendMessage("SmMovingPrevent", false);
                SendMessage("SmMoveFrame", false);  // 이동스킬 사용중 표시
            }
        }
        this.SkillContext.Reset();
        bDirectionSkillMove = false;
	}

    /// <summary>
    /// Empty hook that subclasses override; it is called when a skill animation starts.
    /// </summary>
    protected virtual void _SkillAniStarted()
    {
        
    }

    /// <summary>
    /// 애니메이션 재생시간 구하기
    /// </summary>
    /// <returns></returns>
    protected float _AnimationSecond(float length, float speed)
    {
		// At speed 1 the length is returned unrounded. Otherwise the length is divided by the
		// speed and passed to Utils.DecimalPlace with 2. For example, 1.5 / 1.2 = 1.25.
		if(speed == 1)
		{
			return length;
		}

		float time = length / speed;
		time = Utils.DecimalPlace(time, 2);

        return time;
    }

    /// <summary>
    /// 스킬 연타 타격 탄막 전부 소환
    /// </summary>
    /// <param name="info"></param>
    protected void _MultiHitAttack(SkillInfo info)
    {
        if (info == null)
        {
            return;
        }

        if (!info.bMultiHitScope)
        {
            return;
        }

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
        {
            return;
        }

        // If the pool returns nothing for the collider, no multi-hit happens at all.
        GameObject go_Coll = EffectPool.Inst.Get(info.pMultiHitInfo.Coll);

        if (go_Coll == null)
        {
            return;
        }

        MultiHitProjectile collider = go_Coll.GetComponent<MultiHitProjectile>(); //회수용 멀티콜라이더 수집
        if (collider)
        {
            collider.RadiusRange = info.pMultiHitInfo.fRadius;
        }

        // When a position object is set, the collider is attached to it, so it follows that
        // object.
        if (info.pMultiHitInfo.Pos)
        {
            Utils.Attach(go_Coll.transform, info.pMultiHitInfo.Pos.transform);
        }
        
        AtkCollider atk = go_Coll.gameObject.GetComponent<AtkCollider>();
        if (atk != null)
        {
            atk.goMine.layer = (int)_eAtkLayer;
            atk.owner = this; //data
        }

        // Kept inactive until the first entry's start time arrives.
        go_Coll.SetActive(false);

        int count = info.lsMultiHitColl.Count;

        
        for (int i = 0; i < count; i++)
        {
            // _SetAtk is called once per entry on the same AtkCollider, with true as its last
            // argument.
            if (atk)
            {
                _SetAtk(atk, info, (AtkSkillType)tbl.iAtkSkillType, info.gHitEffect, info.acHitSound, info.fSoundVolume, true);
            }

            multiColl iF2 = info.lsMultiHitColl[i];
            // Start frame to seconds. For example, iSFrame 12 at 24 fps and speed 2 gives 0.25 s.
            float time = iF2.iSFrame / info.AnimClip.frameRate / info.AnimationSpeed;
            StartCoroutine(_MultiHitAttackCoroutine(time, iF2.iEFrame, go_Coll, info.AnimClip));
        }

        // The collider is returned to the pool one unscaled clip length after the skill starts.
        StartCoroutine(CoMultihitCollReturn(info.AnimClip.length, collider));
    }

    /// <summary>
    /// Activates the collider after time seconds. It then checks each frame, before yielding, and
    /// deactivates it when the actor dies or the clip's current frame exceeds endFrame.
    /// </summary>
    protected IEnumerator _MultiHitAttackCoroutine(float time, int endFrame, GameObject coll, AnimationClip clip)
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

            int nowFrame = (int)(_Ani[clip.name].time * clip.frameRate);
            if (nowFrame > endFrame)
            {
                coll.SetActive(false);
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Returns the pooled multi-hit object after the delay, if the component still exists.
    /// </summary>
    private IEnumerator CoMultihitCollReturn(float time, MultiHitProjectile collider)
    {
        yield return new WaitForSeconds(time);
        if (collider)
        {
            collider.ReturnObj();
        }
    }

    /// <summary>
    /// 밀림
    /// </summary>
    /// <param name="info"></param>
    protected void _Nkockback(Vector3 ownerPos, SkillInfo info)
    {
        // Knockback is skipped when the skill has none, when the actor is down or standing up, and
        // for BOSS monsters.
        if (info == null) return;

        if (!info.bKnockback)
        {
            return;
        }

        if (_eState == StateType.DOWN)
        {
            return;
        }

        if (_eState == StateType.STANDUP)
        {
            return;
        }

        if (_eMonType == MonType.BOSS)
        {
            return;
        }
        
        I1F2V1 _IFV = new I1F2V1();
        _IFV.i = 0;
        _IFV.f1 = info.fKnockbackDistance; //distance
        _IFV.f2 = info.fKnockbackSpeed;
        _IFV.pos = ownerPos;

        // ownerPos is the point the actor is pushed away from.
        _SwitchCoroutine("_NkockbackCoroutine", _IFV);
    }

    /// <summary>
    /// Pushes the actor away from p.pos by p.f1 units at p.f2 units per second, through the
    /// navigation mover.
    /// </summary>
    protected IEnumerator _NkockbackCoroutine(I1F2V1 p)
    {
        if(_eState == StateType.DEATH)
        {
            yield break;
        }

        _pNma.ResetPath();
        _pNma.Resume();

        Vector3 dir = (transform.position - p.pos).normalized;
        Vector3 destPosition = transform.position + (dir * p.f1);

        // oldTime is the deadline: now plus travel time. For example, 3 units at 6 per second
        // gives now + 0.5 s. endTime starts at now and accumulates deltaTime, so it tracks elapsed
        // time.
        float oldTime = Time.time + (Vector3.Distance(transform.position, destPosition) / p.f2);
        float endTime = Time.time;

        Vector3 movePosition = Vector3.zero;

        bool stopResult = false;

        while(true)
        {
            yield return null;

            float dis = (transform.position - destPosition).sqrMagnitude;
            // Stops within 0.2 units of the destination (squared, 0.04), on death, or once the
            // deadline has passed.
            if(dis <= 0.2f * 0.2f)
            {
                stopResult = true;
            }

            if(_eState == StateType.DEATH)
            {
                stopResult = true;
            }
            if (oldTime < endTime)
            {
                stopResult = true;
            }

            if(stopResult == true)
            {
                stopResult = false;
                yield break;
            }

            // Each frame moves speed × deltaTime along the fixed direction. If the actor stands
            // exactly at p.pos, the normalized direction is zero and the actor does not move.
            movePosition = dir * (p.f2 * Time.deltaTime);

            _pNma.Move(movePosition);

            endTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// 스턴
    /// </summary>
    /// <param name="attacker"></param>
    /// <param name="info"></param>
    protected void _Stun(Actor attacker, SkillInfo info)
    {
        // Requires an attacker and a stun skill. It skips an actor already stunned, this client's
        // own world boss, a stun time of 0, and any actor whose transform name contains the string
        // checked below.
        if (attacker == null) return;

        if (info == null) return;

        if (_eState == StateType.STUN)
        {
            return;
        }

		if (!info.bStun) return;

        if (IsMyWorldBoss() == true)
        {
            return;
        }
        
        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
        {
            return;
        }

        if (tbl.fStunTime == 0)
        {
            return;
        }

        if (this.transform.name.ToLower().Contains("bilac") == true )
        {
            return;
        }
     
        // The stun applies only when the roll is at or below fStunPercent. For example, with 30 a
        // roll of 45 returns, and a roll of 20 stuns.
        float percent = Utils.Random100F();
        if (tbl.fStunPercent < percent)
        {
            return;
        }

        StateEffectAddToPlay(StateType.STUN, info.gStunFx, null, _tfTopPosition);
        _Stun(tbl.fStunTime);
        // Clears the navigation path and stops pathing so the actor stays in place while stunned.
        _pNma.ResetPath();
        _pNma.Resume();
        _pNma.PathStop();
        
        // Cancels any pending return to idle, then schedules _ReturnIdle after fStunTime to end
        // the stun.
        _SwitchCoroutine("returnIdle", false);
        _SwitchInvoke("_ReturnIdle", true, tbl.fStunTime);
    }

    // 스턴 풀어줄때
    protected void _ReturnIdle()
    {
        // A dead actor is left dead; otherwise the state goes back to looping IDLE with a 0.3 s
        // blend.
        if (_eState == StateType.DEATH)
        {
            return;
        }

        _SetState(StateType.IDLE, WrapMode.Loop, 0.3f);
    }

    /// <summary>
    /// Passes the stun time to the base implementation unchanged; the default is 2.
    /// </summary>
    protected override void _Stun(float time = 2)
    {
        base._Stun(time);
    }

    /// <summary>
    /// 이동
    /// </summary>
    /// <param name="info"></param>
    protected void _Roll(Actor owner, SkillInfo info, Transform Actrans)
    {
        // Knocks the actor down or makes it roll away from the attacker. fDownPer takes priority
        // over the skill's bRoll settings. Down and standing-up actors, and names containing the
        // checked string, are skipped.
        if (info == null)
        {
            return;
        }

        SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
        if (tbl == null)
        {
            return;
        }

        if (!info.bRoll && tbl.fDownPer == 0)
        {
            return;
        }

        if (this.transform.name.ToLower().Contains("bilac") == true)
        {
            return;
        }

        if (_eState == StateType.DOWN)
        {
            return;
        }

        if (_eState == StateType.STANDUP)
        {
            return;
        }


        float distance = 0;
        float speed = 0;

		if(tbl.fDownPer != 0)
		{
			// The down chance passes only when the roll is below fDownPer. For example, with 40 a
			// roll of 39 proceeds and a roll of 40 returns.
			int nPercent = Utils.Random100I();
			if(tbl.fDownPer <= nPercent)
			{
				return;
			}

			distance = tbl.fDownDistance;
			speed = tbl.fDownSpeed;
		}
		else if(info.bRoll)
		{
			distance = info.fRollDistance;
			speed = info.fRollSpeed;
		}
		
		Vector3 ownerPos = owner.tfMine.position;

		// For this client's own world boss, the passed transform replaces the owner's position as
		// the source point.
		if (owner.IsMyWorldBoss() == true)
		{
			ownerPos = Actrans.position;
		}

        Vector3 dir = (ownerPos - transform.position).normalized;

        // Faces the attacker; the roll coroutine then moves the actor in the opposite direction.
        this.transform.forward = dir; // 굴림


        if(owner.IsMyWorldBoss() == true && owner.transform.name.ToLower().ToString().Contains("dijini") )
        {
            dijiniRollDiretion(Actrans, info.AnimClip.name); 
        }

        _Roll();

        // If GetMoveAniClip(DOWN) returns true, the method stops here and no roll movement is
        // started.
        bool clip = GetMoveAniClip(StateType.DOWN);

        if (clip)
        {
            return;
        }


        // Cancels the actor's own attack and skill coroutines and resets the skill context before
        // the roll, so the roll cannot overlap a skill.
        _SwitchCoroutine("returnIdle", false);
        StopCoroutine("_NormalAttackCoroutine");
        _SwitchCoroutine(CO_SKILL_ANI, null, false);
		_SwitchCoroutine("_ShotCorutn", null, false);
        this.SkillContext.Reset();

		I1F2V1 pIFV = new I1F2V1();
		pIFV.i = 0;
		pIFV.f1 = distance;//굴림당하는 거리
		pIFV.f2 = speed;
		pIFV.pos = ownerPos;

        _SwitchCoroutine("_RollCoroutine", pIFV, true);

        // For a hero, SmMoveControlResult is sent with true here; _StandupCoroutine sends false
        // when the actor is back to idle.
        if(_eActorType == ActorType.HERO)
        {
            SendMessage("SmMoveControlResult", true);
        }
        

        bDirectionSkillMove = false;
    }

    protected IEnumerator _RollCoroutine(I1F2V1 p)
    {
        if (_eState == StateType.DEATH)
        {
            yield break;
        }

        // Same timed push as the knockback, but the destination is first adjusted by
        // nowStagePosStep and then replaced by the navigation raycast's hit position.
        Vector3 dir = (transform.position - p.pos).normalized;
        Vector3 destPosition = transform.position + (dir * p.f1);
        destPosition = nowStagePosStep(destPosition);


        _pNma._Nma.Raycast(destPosition, out hit);
        destPosition = hit.position;


        float oldTime = Time.time + (Vector3.Distance(transform.position, destPosition) / p.f2);
        float endTime = Time.time;

        Vector3 movePosition = Vector3.zero;	// 매번 움직일 벡터

        bool stopResult = false; //상황에 따른 멈춤 코루틴 종료

        while (true)
        {
            yield return null;

            float dis = (transform.position - destPosition).sqrMagnitude;
            // Stops within 0.5 units of the destination (squared, 0.25), on death, or after the
            // deadline.
            if (dis <= 0.25f)
            {
                stopResult = true;
            }

            if (_eState == StateType.DEATH)
            {
                stopResult = true;
            }
            if (oldTime < endTime)
            {
                stopResult = true;
            }

            if (stopResult == true)
            {
                // A hero has movement unlocked when the roll ends, whichever condition stopped it.
                if (_eActorType == ActorType.HERO)
                {
                    SendMessage("SmMovingPrevent", false);
                    SendMessage("SmMoveFrame", false);
                }

                stopResult = false;

                yield break;
            }

            movePosition = dir * (p.f2 * Time.deltaTime);

            // The path is cleared every frame so that no path-following competes with the manual
            // move.
            _pNma.ResetPath();
            _pNma.Resume();

            _pNma.Move(movePosition, p.f2);

            endTime += Time.deltaTime;
        }
    }

    public virtual void SmStandUp(float time)
    {
        // Stops the skill animation watcher, unlocks a user's movement outside PVP and resets the
        // skill context, then schedules the stand-up after time seconds.
        StopCoroutine(CO_SKILL_ANI);

        if (IsUser())
        {
            if (!PlayMode.bIsPvp)
            {
                SendMessage("SmMovingPrevent", false);
                SendMessage("SmMoveFrame", false);  // 이동스킬 사용중 표시
            }
        }

        this.SkillContext.Reset();
        _SwitchCoroutine("_StandupCoroutine", time, true);
    }

    protected IEnumerator _StandupCoroutine(float time)
    {
        yield return new WaitForSeconds(time);
        // Plays STANDUP once and waits the clip length that _SetState returns before switching to
        // looping IDLE.
        float cliplength = _SetState(StateType.STANDUP, WrapMode.Once, 0.3f);

        yield return new WaitForSeconds(cliplength);

        _SetState(StateType.IDLE, WrapMode.Loop, 0.3f);


        if (PlayMode.bIsPvp == false)
        {	
			if(_eActorType == ActorType.HERO)
			{
                SendMessage("SmMoveControlResult", false);
			}
        }

        // Auto-AI actors are told to resume their AI once they are standing.
        if (IsAutoAiCheck())
        {
            SendMessage("SmStandUpAiStart");
        }
    }

    #region 동작 스킬

    /// <summary>
    /// 아바타 스킬 애니메이션 등록 처리
    /// </summary>
    /// <param name="info"></param>
    void _PlaySkillAni(SkillInfo info, bool crossFade = true)
    {
        // Sets the playback speed before anything else, so the speed is applied even when a
        // special type returns early below.
        SetAnimationSpeed(info.AnimClip, info.AnimationSpeed);

		SkillTbl pTbl = SkillTblMgr.PTR.Find(info.iTblId);

		if(pTbl == null)
		{
			return;
		}

		//char_guard
		if(SkillType.GUARD.ToString() == pTbl.srType)
		{
			GuardSkillSetting(info, pTbl);
			return;
		}
		else if(SkillType.LIFT_MOVE.ToString() == pTbl.srType)
		{
			LiftSkillSetting(info, pTbl);
			return;
		}
        else if (SkillType.TELEPORT.ToString() == pTbl.srType)
        {
            TeleportSkill(info, pTbl);
            return;
        }

		// Outside PVP, a transformer actor plays the clip without cross-fading while
		// TeamMgr.PTR.ISTRANSFORMER is true.
		if (!PlayMode.bIsPvp && _eActorType == ActorType.TRANSFORMER && TeamMgr.PTR.ISTRANSFORMER)
		{
			crossFade = false;
		}

        _Ani.clip = info.AnimClip;

        //dash 스킬은 third클립 쓰기
        if (SkillType.DASH.ToString() == pTbl.srType)
        {
            _Ani.clip = info.AnimClipThird;
        }

        if (crossFade)
        {
            _CrossFade(_Ani.clip, WrapMode.Once);
        }
        else
        {
            _PlayAni(_Ani.clip, WrapMode.Once);
        }

    }

    /// <summary>
    /// 제자리공격 스킬모션
    /// </summary>
    /// <param name="clip"></param>
    /// <param name="mode"></param>
    /// <param name="crossFade"></param>
    void _PlaySkillAniSelect(AnimationClip clip, WrapMode mode = WrapMode.Once, bool crossFade = false)
    {
        // Plays an arbitrary clip, by default once and without cross-fade, and makes it the
        // Animation's default clip.
        _Ani.clip = clip;

        if (crossFade)
        {
            _CrossFade(clip, mode);
        }
        else
        {
            _PlayAni(clip, mode);
        }
    }
    #endregion

    /// <summary>
    /// Divides every child particle system's start lifetime by speed. For example, speed 2 halves a
    /// 1 s lifetime to 0.5 s. Each call divides again, so calling it twice on the same object
    /// compounds.
    /// </summary>
    protected void _effectSpeedSetting(GameObject g, float speed = 1f)
    {
        if (!g)
        {
            return;
        }

        ParticleSystem[] EffectOne = g.transform.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < EffectOne.Length; ++i)
        {
            EffectOne[i].startLifetime = EffectOne[i].startLifetime / speed;
        }
    }

    #region 딜집
    public void SmTransFormStartSkill(int skillId)
    {
        // Starts the transform skill. Outside PVP the AI is re-enabled only in auto battle; in PVP
        // it always is, after the skill clip's length.
        _iBaseSkillId = skillId;

        _bCancleApproachRun = true;
        _InvokeSkill2(skillId, false);


        if (PlayMode.bIsPvp == false)
        {
            bool autobattle = TeamMgr.PTR.bIsAutoBattle;
            if(autobattle == false)
            {
                return;
            }
        }

        SkillInfo info = _mbSkillInfoTarget.GetSkill(skillId);

        if (info != null)
        {
            _SwitchCoroutine("_TransAiStart", info.AnimClip.length);
        }
       
    }

    public void SmTransFormEndSkill(int skillId)
    {
        // Runs the end skill through the normal invoke path, with approach running cancelled.
        _iBaseSkillId = skillId;

        _bCancleApproachRun = true;
        SmInvokeSkill(_iBaseSkillId);
    }

    /// <summary>
    /// Turns the AI back on after the delay.
    /// </summary>
    protected IEnumerator _TransAiStart(float time)
    {
        yield return new WaitForSeconds(time);

        SendMessage("SmSwitchAiOnOff", true);
    }
    #endregion 딜집

    /// <summary>
    /// Returns false without side effects when the actor's state does not allow a skill, when the
    /// skill is unknown, or when its table is missing.
    /// </summary>
    public bool SmInvokeSkillAction(int skill)
    {
        if (!IsSkillUseSateChcek())
        {
            return false;
        }

        if (!_mbSkillInfoTarget)
        {
            return false;
        }

        _iBaseSkillId = skill;

        SkillInfo s = _mbSkillInfoTarget.GetSkill(_iBaseSkillId);

        if (s == null)
        {
            return false;
        }

        SkillTbl tbl = SkillTblMgr.PTR.Find(s.iTblId);

		if(tbl == null)
		{
			return false;
		}

		//사정거리 체크
		if(MoveSpeed == 0)
		{
            if (_tTarget != null)
            {
                float distacne = (transform.position - _tTarget.position).sqrMagnitude;
                if (distacne > (tbl.fAttackValidRange * tbl.fAttackValidRange))
                {
                    return false;
                }
            }
        }
		

        // Combo skills skip this whole setup block and only reach the shared invoke, targeting and
        // cooldown steps below.
        if (!s.bCombo)
        {
            if (PlayMode.bIsStage || PlayMode.bIsInfinity)
            {
                if (IsUser())
                {
                    if (TeamMgr.PTR.bIsAutoBattle == false)
                    {
                        // In stage or infinity mode, a manually controlled user cannot start a new
                        // non-combo skill while another skill is active, unless the active context
                        // allows combos.
                        if (this.SkillContext.HasSkillActivation) 
                        {
                            if (this.SkillContext.bCombo == false)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            if (unbeatableSetting(tbl, s) == false)
            {
                return false;
            }
            
            // Running attack, skill, shot and move coroutines are cancelled first, so the setup
            // calls below start from a clean state.
            StopCoroutine("_NormalAttackCoroutine"); //스킬 애니
            _SwitchCoroutine(CO_SKILL_ANI, null, false);
            _SwitchCoroutine("_ShotCorutn", null, false);
            _SwitchCoroutine("_MoveFrameCoroutine", null, false);
			
            _ColliderSetting(s, tbl.srType);
            _MoveFrame(s); //스킬사거리 함수
            _ForwardSetting(s);
            _SkillCamara(s);

            bool bIsDirection = SkillDirectionSetting(s);

            // Camera zoom and stun setup apply only when SkillDirectionSetting returns false.
            if (!bIsDirection)
            {
                _SkillCamaraZoom(tbl);
                SkillStunSetting(s);
            }

            _AttackScope(s);
            _PlaySkillAni(s);

            _MultiHitAttack(s);
            _MoveSpeedSetting(s);
            PullSetting(s);
            MoveRangeBomb(s);

            GroundBomb(s);
            _BodyColliderSetting(s);
            TransPointSub(tbl);

            DotHeal(s);

            // The end watcher is started only when the wrap mode is not Loop. Its wait is the clip
            // length scaled by the skill's speed.
            if (_Ani.wrapMode != WrapMode.Loop)
            {
                F1S1 animCoroutine = new F1S1();
                animCoroutine.s = s.AnimClip.name;
                animCoroutine.f = _AnimationSecond(s.AnimClip.length, s.AnimationSpeed);
                _SwitchCoroutine(CO_SKILL_ANI, animCoroutine);
            }


            _SkillFxSound(s);

            // Outside PVP, a user's movement is locked and the skill is registered with the skill
            // context, which _SkillAniEnd resets later.
            if (!PlayMode.bIsPvp)
            {
                if (IsUser())
                {
                    SendMessage("SmMovingPrevent", true);
                    this.SkillContext.HandleSkillInvoked(_iBaseSkillId);
                }
            }

            SendMessage("SmHeroState", StateType.ATTACK);
            SmHeroState(s, StateType.ATTACK);
        }

        _InvokeSkill(s);
        TargetSelectSetting(s);
        attackIntervalSetting(s.AnimClip.length, s.AnimClip.frameRate);
        bPathFinding = true;

        // The cooldown starts for combo and non-combo skills alike. The invulnerability timing
        // below applies only to heroes using non-combo skills.
        _mbSkillInfoTarget.StartCooldown(skill);
        if (_eActorType == ActorType.HERO && !s.bCombo)
        {
            skillUnbeatableTimeSetting(s.AnimClip.length);
        }
        
        return true;
    }
}
