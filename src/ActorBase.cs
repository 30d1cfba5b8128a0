/*
 * Drives one character's state machine. Each state change looks up a clip in the StateTarget
 * component under the "State" child, plays it, schedules that state's timed effects and sounds in
 * coroutines, and halts or resumes the nav-mesh agent. Init must run first: it finds the model,
 * wing, rim-shader renderers and StateTarget, then sets up animation for in-game or out-game mode.
 * _eState is shared with the root-motion coroutine, which ends as soon as the state changes. The
 * renderer and material lists back the damage-flash shaders, which swap in per-renderer material
 * instances and later restore the saved ones.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
public class ActorBase : CAnimation
{
	/// <summary>
	/// Found by _FindState; while it is null, most state methods return 0 or null right away.
	/// </summary>
	private StateTarget _mbState;
	/// <summary>
	/// Taken from the same "State" child; BodyEffectSetting forwards every successful state change
	/// to it.
	/// </summary>
	private BodyEffect mBodyEffect;
	/// <summary>
	/// Current state, written by _SetState and OutGameSetState; AniPlayPso compares against it
	/// every frame to know when to stop.
	/// </summary>
	public StateType _eState;
	protected Transform _tModel;
	protected GameObject _gModel;

    /// <summary>
    /// Optional "Move" child; its Animation becomes MoveAni, which plays the clips whose bone
    /// offsets push the agent.
    /// </summary>
    protected Transform tMoveModel;
    protected GameObject gMoveModel;
	public  CNavMeshAgent		_pNma = new CNavMeshAgent();
	/// <summary>
	/// Set by FindExtraPos when an "_ExtraPosition" or "ExtraPosition" child exists.
	/// </summary>
	protected Transform tExtraPos;
    /// <summary>
    /// Parent of the effect mount points; _SetState only resets the previous state's effects when
    /// this is set.
    /// </summary>
    protected Transform tGeneralPos;
    /// <summary>
    /// First model descendant whose name contains "WING"; null disables every wing-effect method.
    /// </summary>
    protected Transform tWingPos;
	public	Stats				pStats;
	/// <summary>
	/// Renderers whose shared material uses one of the two rim shaders; the flash, ice and death
	/// shaders all write to these.
	/// </summary>
	protected List<Renderer>	_lsRenderer = new List<Renderer>();
	/// <summary>
	/// Holds each renderer's shared material at the same index as _lsRenderer, so the off-flash
	/// handlers can restore renderer i from entry i.
	/// </summary>
	protected List<Material>	_lsRecoverMaterial = new List<Material>();
	public Transform tModel { get { return _tModel; } }

    #region		Status	Function

	/// <summary>
	/// Answers through the callback with this transform; the flag is false only in DEATH or STUN,
	/// and true in every other state. A null callback gets no reply.
	/// </summary>
	public virtual void SmAskCanFight(ActionT1B1 p)
	{
		if (null == p) return;

		bool b = true;
		switch (_eState)
		{
		case StateType.DEATH:
		case StateType.STUN:
			b = false;
			break;
		}
		p.action(tfMine, b);
	}
	#endregion

	// SmHeroState
    public virtual void SmHeroState(StateType type)
    {
		// IDLE, WALK and RUN loop; every other state plays once. StateSetting and the SkillInfo
		// overload use the same mapping.
		WrapMode mode = WrapMode.Once;
		switch (type)
		{
		case StateType.IDLE:
		case StateType.WALK:
		case StateType.RUN:
			mode = WrapMode.Loop;
			break;
		}
        _SetState(type, mode);
    }
	/// <summary>
	/// A positive fadeTime makes _SetState crossfade over that many seconds instead of switching at
	/// once.
	/// </summary>
	public virtual void StateSetting(StateType type, float fadeTime = 0)
	{
		WrapMode mode = WrapMode.Once;
		switch (type)
		{
		case StateType.IDLE:
		case StateType.WALK:
		case StateType.RUN:
			mode = WrapMode.Loop;
			break;
		}
		_SetState(type, mode, fadeTime);
	}
    /// <summary>
    /// Any nonzero result starts the skill's move clip. That includes the -1 that _SetState returns
    /// for ATTACK, so attacks always try AniPlayMovePos.
    /// </summary>
    public virtual void SmHeroState(SkillInfo Info, StateType type)
    {
        WrapMode mode = WrapMode.Once;
        switch (type)
        {
            case StateType.IDLE:
            case StateType.WALK:
            case StateType.RUN:
                mode = WrapMode.Loop;
                break;
        }
        float nResult = _SetState(type, mode);

        if (nResult != 0)
        {
            AniPlayMovePos(Info);
        }
    }

    /// <summary>
    /// Lets the caller choose the wrap mode instead of the IDLE/WALK/RUN looping rule.
    /// </summary>
    public void StateSetting(StateType type, WrapMode mode)
    {
        _SetState(type, mode);
    }

	/// <summary>
	/// Without a "State" child it asserts and leaves _mbState null, so later state calls do
	/// nothing.
	/// </summary>
	private void _FindState()
	{
		Transform t = tfMine.Find("State");
		if (!t)
		{
			Dbg.Assert(Utils.Hierarchy(tfMine) + "의 [State] 게임오브젝트가 없습니다.");
			return;
		}
		_mbState = t.GetComponent<StateTarget>();
        mBodyEffect = t.GetComponent<BodyEffect>();
	}

    /// <summary>
    /// Only MERCENARY is handled. The DEATH effect list is rebuilt so that a loaded prefab spawns
    /// at trans on the last frame of the death clip. If the prefab or the DEATH info is missing,
    /// nothing changes.
    /// </summary>
    public void RemoveState(ActorType type, Transform trans)
    {
        if(_mbState == null) return;

        switch (type)
        {
            case ActorType.MERCENARY:
                {
                    GameObject Fx = ObjectUtils.LoadPrefab("Prefab/Effects/Ch_Common/Buff_DeBuff/FX_Monster_Die");
                    if (Fx == null) return;

                    StateInfo si = _mbState.GetStateInfo(StateType.DEATH);
                    if (si == null) return;

                    for (int i = 0; i < si.lsFx.Count; i--, i++)
                        si.lsFx.Remove(si.lsFx[i]);

                    StateEffect se = new StateEffect();
                    // Frame index of the clip's end. A 2 s clip at 30 fps gives 60, which
                    // _SetState turns back into 60 / 30 / fAnimSpd seconds of delay.
                    se.iFrame = (int)(si.Ani.length * si.Ani.frameRate);
                    se.fVolume = 0;
                    se.ac = null;
                    se.gFx = Fx;
                    se.tPos = trans;
                    se.isAttach = false;
                    si.lsFx.Add(se);
                }
                break;
        }
    }

    // _SetState
	protected float _SetState(StateType st, WrapMode w, float f = 0)
    {
		// Returns 0 when there is no StateTarget, on a repeated non-DAMAGE state, or when no info
		// or clip is found. Returns -1 for ATTACK. Otherwise it returns the chosen clip's length
		// in seconds, not scaled by animation speed.
		if (!_mbState) return 0;

        // Re-entering the same state is a no-op, except DAMAGE, which falls through so every hit
        // replays the clip and its effects.
        if (_eState == st)
        {
			if (st == StateType.ATTACK) return -1;
			if (st != StateType.DAMAGE) return 0;
		}

        // Cancels delayed effects still queued from the previous state; this works by name because
        // they were started with the string form of StartCoroutine.
        StopCoroutine("_StateEffectCoroutine");

        if (tGeneralPos != null)
        {
            stateEffectReset(_eState);
        }

		// _eState changes before the ATTACK return, so a running AniPlayPso still sees the new
		// state and exits. No clip is played here for ATTACK.
		_eState = st;	
        
		if (_eState == StateType.ATTACK)
        {
			return -1;
		}

        // Turns avoidance back on if _Death had switched it off, and stops any path, so idle or
        // hit actors stand still.
        if (_eState == StateType.IDLE || _eState == StateType.DAMAGE)
        {
            if (_pNma._Nma.obstacleAvoidanceType == ObstacleAvoidanceType.NoObstacleAvoidance)
            {
                _pNma._Nma.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
            }

            _pNma.ResetPath();
            _pNma.PathStop();
        }

		AnimationClip ac = null;
		StateInfo si = null;
		// EVADE and ATTACK_RUN use RUN's info when they have none of their own; stateEffectReset
		// maps them the same way.
		if (_eState == StateType.EVADE || _eState == StateType.ATTACK_RUN)
		{
			si = _mbState.GetStateInfo(st);
			if (si == null) si = _mbState.GetStateInfo(StateType.RUN);
		}else
		{
			si = _mbState.GetStateInfo(st);
		}

		if (si == null) return 0;
		
		ac = si.Ani;
		if (si.lsAni.Count != 0)
		{
			// j comes from Utils.Random(1, 100) and picks a variant only when it lies strictly
			// between that variant's start and end percent; a later match overrides an earlier
			// one. With ranges 0–50 and 50–100, j = 50 matches neither, so si.Ani plays.
			int j = Utils.Random(1, 100);
			
			for(int i=0; i<si.lsAni.Count;i++)
			{
				if (j > si.lsAni[i].fStartPersent && j < si.lsAni[i].fEndPersent)
					ac = si.lsAni[i].Ani;
			}
		}

		if (!ac) return 0;
		// The state's sound plays on this actor before any effect is scheduled.
		if (si.acSound) SoundMgr.PTR.Play(goMine, SoundType.EFFECT, si.acSound, false, si.fSoundVolume);

		for(int i=0; i<si.lsFx.Count; i++)
		{
            StateEffect se = si.lsFx[i];
			// Prefabs not tagged "StateEffect" are skipped, while entries with no prefab are still
			// scheduled for their sound.
			if(se.gFx != null && !se.gFx.CompareTag("StateEffect")) continue;

            // The delay uses the base clip's frame rate even when a variant was picked. Frame 15
            // at 30 fps with speed 0.5 waits 15 / 30 / 0.5 = 1 s.
            float t = (float)se.iFrame / si.Ani.frameRate  / si.fAnimSpd;
			B1F3G1T1A1 p = new B1F3G1T1A1();
			p.b = se.isAttach;
            p.f1 = t;
            p.f2 = se.fVolume;
            p.f3 = si.fAnimSpd;
            p.g = se.gFx;
            p.t = se.tPos;
            p.a = se.ac;
			StartCoroutine("_StateEffectCoroutine", p);
		}

		if (f > 0) _CrossFade(ac, w, f);
		else _PlayAni(ac, w);

        // A state with its own move clip also starts root motion for the state just entered.
        if(si.AniMove != null)
        {
            AnimationClip acMove = si.AniMove;
            AniPlayMovePos(acMove);
        }

        BodyEffectSetting(st);

		return ac.length;
	}

    protected float OutGameSetState(StateType st, WrapMode w, float time, float f = 0)
    {
        // A lighter path for the out-game mode: no effects, sounds, random variants or nav
        // changes, and any repeated state returns 0.
        if (!_mbState) return 0;

        if (_eState == st)
        {
            return 0;
        }

        _eState = st;

        AnimationClip ac = null;
        StateInfo si = _mbState.GetStateInfo(st);
        // STAND falls back to IDLE's info when it has none of its own.
        if(si == null && _eState == StateType.STAND)
        {
            si = _mbState.GetStateInfo(StateType.IDLE);
        }
        //not having standAni,idleAni
        if (si == null) return 0;

        //chAni
        ac = si.Ani;
        if (!ac) return 0;

        if (f > 0) _CrossFade(ac, w, f);
        else _PlayAni(ac, w);

        return ac.length;
    }

	protected virtual void _Death()
	{
		// Avoidance is turned off and the path cleared before the clip plays. The agent itself is
		// disabled only after the death clip's length, or almost at once if _SetState returned 0.
		_pNma._Nma.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
		_pNma._Nma.avoidancePriority = 60;
		_pNma.ResetPath();
		_pNma.PathStop();

		float time = _SetState(StateType.DEATH, WrapMode.Once, 0.3f);
        Invoke("invorkDeath", time);
	}

    /// <summary>
    /// Called only through Invoke by its string name, so renaming it silently stops the agent from
    /// being switched off.
    /// </summary>
    private void invorkDeath()
    {
        _pNma.Switch(false);
    }

	protected virtual void _Revive()
	{
		// REVIVAL loops with a 0.3 s crossfade, and the agent is re-enabled at once rather than
		// after the clip.
		_SetState(StateType.REVIVAL, WrapMode.Loop, 0.3f);
		_pNma.Switch(true);
	}

	protected virtual void _Damage(bool bCri = false)
	{
        // Only the flash shader changes here; no animation state is set.
        if(!bCri)
		    _SwitchDmgShader(true);
        else
            _SwitchCriDmgShader(true);
	}
	
	protected virtual void _Stun(float time = 2)
	{
		_SetState(StateType.STUN, WrapMode.Loop, 0.3f);
	}
	
	protected virtual void _Roll()
	{
		// The DOWN clip length, or 0 when none played, goes to any SmStandUp receiver on this
		// object.
		float time = _SetState(StateType.DOWN, WrapMode.Once);
		SendMessage("SmStandUp", time);
	}

	public bool IsStateResult()
	{
		// True only for DAMAGE and STUN.
		switch(_eState)
		{
		case StateType.DAMAGE:
		case StateType.STUN:
			return true;
		}
		return false;
	}

	public float _GetClipLength(StateType type, float hitStiffen = 0)
	{
		// Returns 0 without a StateTarget; otherwise the lookup, including hitStiffen, is left to
		// StateTarget.
		if (_mbState == null) return 0;

		return _mbState.GetClipLength(type, hitStiffen);
	}

	public StateInfo getStateInfo(StateType type)
	{
		if (_mbState == null) return null;

		StateInfo nowState = _mbState.GetStateInfo(type);
		if (nowState == null) 
			return null;
		return nowState;
	}

	#region SFX, VFX
	/// <summary>
	/// Waits the frame-derived delay and takes an instance from the pool. The instance is parented
	/// to tPos only when isAttach is set; otherwise it copies this actor's position and facing,
	/// even if tPos exists.
	/// </summary>
	protected IEnumerator _StateEffectCoroutine(B1F3G1T1A1 p)
	{
		yield return new WaitForSeconds(p.f1);
		GameObject g = EffectPool.Inst.Get(p.g);
		if (g)
		{
			g.SetActive(true);
			if (p.t)
			{
				if (p.b) Utils.Attach(g.transform, p.t);
				else Utils.CopyPosForward(g.transform, this.transform);
			}
			else Utils.CopyPosForward(g.transform, this.transform);
			// Instances that return themselves to the pool are told to start their timers.
			bool b = false;
			if (g.GetComponent<SelfReturnAtEffectFinished>()) b = true;
			else if (g.GetComponent<SelfReturnAtShuriken>()) b = true;
			else if (g.GetComponent<SelfReturnAtTime>()) b = true;
			if (b) g.SendMessage("SmStartCountTime");
		}
		// The sound follows the effect instance, or the actor when the pool gave nothing.
		if (p.a)
		{
			if (g) SoundMgr.PTR.Play(g, SoundType.EFFECT, p.a, false, p.f2);
			else SoundMgr.PTR.Play(goMine, SoundType.EFFECT, p.a, false, p.f2);
		}
	}

	/// <summary>
	/// Needs tGeneralPos and _mbState to be set. Each direct child of GeneralPosition is searched
	/// for a child named exactly like the prefab, and matches go back to the pool. Sounds are
	/// stopped by clip name.
	/// </summary>
	protected void stateEffectReset(StateType type)
	{
		if (type == StateType.EVADE || type == StateType.ATTACK_RUN)
			type = StateType.RUN;

		StateInfo si = _mbState.GetStateInfo(type);
		if (si == null) return;

		bool b = false;
		for (int i = 0; i < si.lsFx.Count; i++)
		{
			StateEffect se = si.lsFx[i];
			if (se == null) continue;

			if (se.gFx)
			{
				// 캐릭터마다 이펙트 생성위치가 다른 경우가 있는데
				// 기존 방식(si.lsFx[i].gFx.name)으로는 이펙트를 비활성화 시키지 못함
				// 자식 게임오브젝트에서 이펙트를 찾아 비활성화 시키도록 로직 추가
				for (int j = tGeneralPos.childCount, p = 0; p < j; p++)
				{
					// si.lsFx[i].gFx => si프리팹
					Transform t = tGeneralPos.GetChild(p).Find(se.gFx.name);
					if (t)
					{
						b = true;
						EffectPool.Inst.Return(t.gameObject);
					}
				}
			}

			if (se.ac) SoundMgr.PTR.Stop(se.ac.name);
		}
            // If no entry was matched by name, every active model descendant tagged "StateEffect"
            // is returned to the pool instead.
            if (!b)
            {
                Transform[] allGameObject = _tModel.GetComponentsInChildren<Transform>();
                int size = allGameObject.Length;
                for (int i = 0; i < size; ++i)
                {
                    Transform tran = allGameObject[i];
                    if (tran == null) continue;
                    if(!tran.gameObject.activeSelf) continue;
                    if (tran.tag == "StateEffect")
                    {
                        EffectPool.Inst.Return(tran.gameObject);
                    }
                }
            }
	}
	#endregion

    #region MovePos
    /// <summary>
    /// Any failed check also stops a running AniPlayPso, so a skill without a valid move clip ends
    /// the previous root motion.
    /// </summary>
    public void AniPlayMovePos(SkillInfo Info)
    {
        if (Info == null) return;
        if (!Info.bAniMoveClip)
        {
            StopCoroutine("AniPlayPso");
            return;
        }
        if (!Info.AniMoveClip)
        {
            StopCoroutine("AniPlayPso");
            return;
        }
        if (!MoveAni)
        {
            StopCoroutine("AniPlayPso");
            return;
        }

        // The move clip's second-to-last '_' token must occur in the current main clip name. For
        // "Hero_Skill01_Move", "Skill01" must be present, so the name needs at least one
        // underscore.
        string[] strAni = Info.AniMoveClip.name.Split('_');
        if (!_Ani.clip.name.Contains(strAni[strAni.Length - 2]))
        {
            StopCoroutine("AniPlayPso");
            return;
        }

        // Resumes the agent but clears its path, so the coroutine's Move calls drive it with no
        // destination.
        _pNma.Resume();
        _pNma.ResetPath();
        _pNma.PathStop();

        StopCoroutine("AniPlayPso");

        string strName = Info.AniMoveClip.name;
        AnimationClip clip = MoveAni[strName].clip;
        if (!clip)
        {
            return;
        }

        MoveAni.clip = clip;
        MoveAni.Play(clip.name);

        // Passes the current state so the coroutine can end when the state changes.
        StartCoroutine("AniPlayPso", _eState);
    }

    /// <summary>
    /// Used for a StateInfo's own move clip; unlike the SkillInfo overload, it skips the name check
    /// and does not stop a running coroutine on a missing clip.
    /// </summary>
    public void AniPlayMovePos(AnimationClip moveClip)
    {
        if (!moveClip) return;

        if (!MoveAni) return;

        _pNma.Resume();
        _pNma.ResetPath();
        _pNma.PathStop();

        StopCoroutine("AniPlayPso");

        string strName = moveClip.name;
        AnimationClip clip = MoveAni[strName].clip;
        if (!clip)
        {
            return;
        }

        MoveAni.clip = clip;
        MoveAni.Play(clip.name);

        StartCoroutine("AniPlayPso", _eState);
    }

    /// <summary>
    /// Same bone priority as AniPlayPso: Bip003, Bip001, Bip002 use local z, Pelvis uses negated
    /// local y, and 0 is returned when none is found.
    /// </summary>
    float LocalForward(Transform trans)
    {
        Transform grid = Utils.FindChildByName("Bip003", MoveAni.transform);
        if (grid)
            return grid.transform.localPosition.z;

        grid = Utils.FindChildByName("Bip001", MoveAni.transform);
        if (grid)
            return grid.transform.localPosition.z;

        grid = Utils.FindChildByName("Bip002", MoveAni.transform);
        if (grid)
            return grid.transform.localPosition.z;

        grid = Utils.FindChildByName("Pelvis", MoveAni.transform);
        if (grid)
            return -grid.transform.localPosition.y;

        return 0.0f;
    }

    /// <summary>
    /// Converts the bone's frame-to-frame forward offset into agent movement. It ends when _eState
    /// differs from type, or after the clip length plus one frame. On exit the path is halted
    /// unless the new state is RUN.
    /// </summary>
    public IEnumerator AniPlayPso(StateType type)//캐릭터의 Xform 애니메이션
    {
        float fLocalForward = 0.0f;

        bool bLocalPosZ = true;

        Vector3 targetVelocity = Vector3.zero; //경로상의 모든 이동 벡터합 

        Transform grid = Utils.FindChildByName("Bip003", MoveAni.transform);
        if (!grid)
        {
            grid = Utils.FindChildByName("Bip001", MoveAni.transform);
            if (!grid)
            {
                grid = Utils.FindChildByName("Bip002", MoveAni.transform);
                if (!grid)
                {
                    grid = Utils.FindChildByName("Pelvis", MoveAni.transform);
                    if (grid)
                        bLocalPosZ = false;
                }
            }
        }

        // nowTime grows by one deltaTime per loop pass, even when a pass yields more than once.
        float aniTime = MoveAni.clip.length + Time.deltaTime;
        float nowTime = Time.deltaTime;

        Vector3 moveLocalPos = Vector3.zero;

        bool bResult = false;
        while (true)
        {
            if (type != _eState)
            {
                if (_eState != StateType.RUN)
                {
                    _pNma.ResetPath();
                    _pNma.PathStop();
                }

                yield break;
            }

            if (aniTime < nowTime)
            {
                if (_eState != StateType.RUN)
                {
                    _pNma.ResetPath();
                    _pNma.PathStop();
                }

                yield break;
            }

            // The first pass waits one frame so the move animation has sampled before the bone is
            // read.
            if (!bResult)
            {
                bResult = true;
                yield return null;
            }

            if (!_pNma.getUpdatePos()) yield return null;

            if (bLocalPosZ)
				fLocalForward = grid.transform.localPosition.z;
            else	//Root Type
                fLocalForward = -grid.transform.localPosition.y;


            Vector3 pos = Vector3.zero;
            pos.z = fLocalForward;

            // The first reading seeds the previous offset, so the first delta is 0 and no jump
            // happens.
            if (moveLocalPos == Vector3.zero)
                moveLocalPos.z = fLocalForward;


            float dist = Vector3.Distance(moveLocalPos, pos);


            // If the bone goes from 0.10 to 0.25, dist is 0.15 and normal.z is positive, so the
            // agent moves 0.15 along the actor's forward. A falling offset flips the direction.
            Vector3 normal = pos - moveLocalPos;
            normal.Normalize();
            if (normal != Vector3.zero)
            {
                Vector3 myForward = transform.forward;
                myForward *= 1.0f;
                if (normal.z < 0.0f)
                    myForward *= -1.0f;

                targetVelocity = myForward * dist;
                if (targetVelocity == Vector3.zero)
                    yield return null;

                _pNma.Move(targetVelocity);
            }
            else
			{
                yield return null;
			}
            moveLocalPos.z = fLocalForward;


            nowTime += Time.deltaTime;
            yield return null;
        }
    }

    /// <summary>
    /// True when the state's info has a move clip; assumes _mbState is set.
    /// </summary>
    public bool GetMoveAniClip(StateType type)
    {
        StateInfo state = _mbState.GetStateInfo(type);
        if (state == null)
            return false;

        if (!state.AniMove)
            return false;

        return true;
    }

    /// <summary>
    /// Reports the current state through the callback.
    /// </summary>
    public void sendmgrNowState(ActionNowState result)       // 대기상태인지 알아 보기 위한 함수
    {
        result.actionState(_eState);
    }
    #endregion

    #region Fx
    /// <summary>
    /// Adds a runtime effect at frame 0, so it fires on state entry, unless an entry with the same
    /// prefab name already exists. Entries with another prefab name met during the scan are
    /// removed.
    /// </summary>
    public void StateEffectAddToPlay(StateType type, GameObject effect, AudioClip sound = null, Transform pos = null, float volume = 1f, bool attach = false)
    {
        if (effect == null) return;

        StateInfo si = _mbState.GetStateInfo(type);
        if (si == null) return;

        bool b = true;
        for (int i = 0; i < si.lsFx.Count; i++)
        {
            StateEffect se = si.lsFx[i];
            if (se.gFx)
            {
                if (se.gFx.name.Equals(effect.name))
                {
                    b = false;
                    break;
                }
                else
                    si.lsFx.Remove(si.lsFx[i]);
            }
        }

        if (b)
        {
            StateEffect se = new StateEffect();
            se.iFrame = 0;
            se.fVolume = volume;
            se.ac = sound;
            se.gFx = effect;
            // The prefab gets the "StateEffect" tag so that _SetState's tag filter lets it
            // through.
            se.gFx.tag = "StateEffect";
            se.tPos = pos;
            se.isAttach = attach;
            si.lsFx.Add(se);
        }
    }
    #endregion

    private void BodyEffectSetting(StateType type)
    {
        if (mBodyEffect == null) return;

        mBodyEffect.EffectSetting(type);
    }

	/// <summary>
	/// The order matters. _FindModel fills _tModel and _gModel for FindWing and _InitMaterials, and
	/// _FindState must precede _InitAni, whose _SetState(IDLE) needs _mbState. FindGeneralPos runs
	/// last, so that first state change skips stateEffectReset.
	/// </summary>
	public virtual void Init()
	{
		if (!tfMine) _InitTf();

		_FindModel();
        FindWing();
		_InitMaterials();
		_FindState();

        if (PlayMode.eGameMode != GameMode.OUT_GAME)
        {
            _InitAni();
        }
        else
        {
            _InitOutGame();
        }
        FindExtraPos();
        FindGeneralPos();
	}

	protected void _FindModel()
	{
		// Prefers a "Model" child and falls back to "Root". Without either it asserts and returns,
		// leaving _tModel null for the steps after it.
		Transform t = tfMine.Find("Model");
		if (!t) t = tfMine.Find("Root");
		if (!t)
		{
			Dbg.Assert(Utils.Hierarchy(_tModel) + " 의 Model 게임오브젝트가 없습니다.");
			return;
		}
		_tModel = t;
		_gModel = t.gameObject;

        // "Move" is optional; without it MoveAni is never set and move clips are ignored.
        Transform tModel = tfMine.Find("Move");
        if (!tModel)
        {
            return;
        }
        tMoveModel = tModel;
        gMoveModel = tModel.gameObject;
	}

    protected void FindExtraPos()
    {
        Transform pos = tfMine.Find("_ExtraPosition");
        if (pos == null) pos = tfMine.Find("ExtraPosition");
        if (!pos) return;
        tExtraPos = pos;
    }

    protected void FindGeneralPos()
    {
        Transform pos = tfMine.Find("GeneralPosition");
        if (!pos) return;
        tGeneralPos = pos;
    }

    /// <summary>
    /// Takes the first match in GetComponentsInChildren order, which includes the model root
    /// itself.
    /// </summary>
    protected void FindWing()
    {
        Transform[] getComps = _tModel.GetComponentsInChildren<Transform>();
        for (int i = 0; i < getComps.Length; i++)
        {
            if (!getComps[i].name.Contains("WING"))
                continue;

            tWingPos = getComps[i];

            break;
        }
    }

	protected void _InitMaterials()//impact 적용되는 모델 설정
	{
		_lsRenderer.Clear();

		// Inactive children are included, and only renderers on the two rim shaders join the
		// lists.
		Renderer[] getRenderers = _gModel.GetComponentsInChildren<Renderer>(true);
		if (getRenderers == null || getRenderers.Length == 0) return;

		int n = getRenderers.Length;
		for (int i = 0; i < n; i++)
        {
            if (getRenderers[i].sharedMaterial.shader.name == "EpicHero/RimShader" || getRenderers[i].sharedMaterial.shader.name =="EpicHero/AlphaRimShader")
            {
				_lsRenderer.Add(getRenderers[i]);
				_lsRecoverMaterial.Add(getRenderers[i].sharedMaterial);
			}
		}

		InitDmgShaderSetting();
	}

	protected void _InitAni()
	{
		_Ani = _gModel.animation;
		if (!_Ani)
			_Ani = _gModel.GetComponent<Animation>();
		if (_Ani.clip) _srAniName = _Ani.clip.name;

		// _srAniName ends up as the last state whose name contains "Idle", or the default clip
		// name if none does.
		foreach (AnimationState v in _Ani)
		{
			_lsAniStates.Add(v);
			_lsAniClips.Add(v.clip);
			if (v.name.Contains("Idle"))
			{
				_srAniName = v.name;
			}
		}
		_SetState(StateType.IDLE, WrapMode.Loop);

        // The MoveAni lookup runs after the IDLE state is set.
        if (gMoveModel)
        {
            MoveAni = gMoveModel.animation;
        if (!MoveAni)
            MoveAni = gMoveModel.GetComponent<Animation>();
        }
	}

	protected void _InitOutGame()
	{
		_Ani = _gModel.animation;
		if(!_Ani)
			_Ani = _gModel.GetComponent<Animation>();
		if (_Ani.clip) _srAniName = _Ani.clip.name;

		foreach (AnimationState v in _Ani)
		{
			_lsAniStates.Add(v);
			_lsAniClips.Add(v.clip);
			if (v.name.Contains("Idle"))
			{
				_srAniName = v.name;
			}
		}
        // Starts in STAND, which falls back to IDLE when STAND has no info.
        OutGameSetState(StateType.STAND, WrapMode.Loop, 10f);
	}

	/// <summary>
	/// The last material whose _BasicDmg is 2 supplies the normal rim values, and likewise _CriDmg
	/// for critical ones; otherwise the defaults here apply. The results are written to the shared
	/// materials, which changes every user of those material assets.
	/// </summary>
	protected void InitDmgShaderSetting()
	{
        float fDmg = 0.0f;
        float fRimPower = 1.3f;
        Color rimColor = new Color(1, 1, 1, 0.854902f);

        float fCriDmg = 0.0f;
        float fCriRimPower = 1.3f;
        Color criRimColor = new Color(1, 1, 0, 0.9450981f);

        for (int i = 0; i < _lsRenderer.Count; ++i)
        {
            if (!_lsRenderer[i].sharedMaterial.HasProperty("_BasicDmg"))
                continue;
            
            fDmg = _lsRenderer[i].sharedMaterial.GetFloat("_BasicDmg");
            if (fDmg == 2.0f)
            {
                fRimPower = _lsRenderer[i].sharedMaterial.GetFloat("_BasicDmgRimPower");
                rimColor = _lsRenderer[i].sharedMaterial.GetColor("_BasicDmgRimColor");

            }
            fCriDmg = _lsRenderer[i].sharedMaterial.GetFloat("_CriDmg");
            if (fCriDmg == 2.0f)
            {
                fCriRimPower = _lsRenderer[i].sharedMaterial.GetFloat("_CriDmgRimPower");
                criRimColor = _lsRenderer[i].sharedMaterial.GetColor("_CriDmgRimColor");
            }
        }

        for (int i = 0; i < _lsRenderer.Count; ++i)
        {
            if (!_lsRenderer[i].sharedMaterial.HasProperty("_BasicDmg"))
                continue;
            _lsRenderer[i].sharedMaterial.SetFloat("_BasicDmgRimPower", fRimPower);
            _lsRenderer[i].sharedMaterial.SetColor("_BasicDmgRimColor", rimColor);

            _lsRenderer[i].sharedMaterial.SetFloat("_CriDmgRimPower", fCriRimPower);
            _lsRenderer[i].sharedMaterial.SetColor("_CriDmgRimColor", criRimColor);
        }
	}

    /// <summary>
    /// Overwrites both rim settings with the red values here on every shared rim material.
    /// </summary>
    public void InitMonDmgShaderSetting()
    {
        float fRimPower = 1.3f;
        Color rimColor = new Color(1, 0, 0, 1);

        float fCriRimPower = 1.3f;
        Color criRimColor = new Color(1, 0, 0, 1);

        for (int i = 0; i < _lsRenderer.Count; ++i)
        {
            if (!_lsRenderer[i].sharedMaterial.HasProperty("_BasicDmg"))
                continue;

            _lsRenderer[i].sharedMaterial.SetFloat("_BasicDmgRimPower", fRimPower);
			_lsRenderer[i].sharedMaterial.SetColor("_BasicDmgRimColor", rimColor);

            _lsRenderer[i].sharedMaterial.SetFloat("_CriDmgRimPower", fCriRimPower);
			_lsRenderer[i].sharedMaterial.SetColor("_CriDmgRimColor", criRimColor);
        }
    }

	protected void _SetStats(Stats p)
	{
		pStats = p;
	}

    #region stateEffect
	/// <summary>
	/// Reading .material gives each renderer its own instance, which the off handler later
	/// destroys. The rim is set to white and the flag to 1 or 0.
	/// </summary>
	protected virtual void _SwitchDmgShader(bool b)
	{
        Color c = new Color(1, 1, 1, 1);

        for (int i = 0; i < _lsRenderer.Count; ++i)
        {
            if (!_lsRenderer[i])
                continue;
			
			float fDmg = 0.0f;
			if (b)
				fDmg = 1.0f;
            _lsRenderer[i].material.SetColor("_BasicDmgRimColor", c);
			_lsRenderer[i].material.SetFloat("_BasicDmg", fDmg);
        }
		// The _SwitchInvoke pair targets _OffDmgShaderInvoke by name, so renaming that method
		// breaks the reset.
		if (b)
		{
			_SwitchInvoke("_OffDmgShaderInvoke", false, 0);
			_SwitchInvoke("_OffDmgShaderInvoke", true, 0.2f);
		}
	}

	/// <summary>
	/// Relies on _lsRenderer and _lsRecoverMaterial having matching indices to put each saved
	/// material back.
	/// </summary>
	protected void _OffDmgShaderInvoke()
	{
        _SwitchDmgShader(false);

        for (int i = 0; i < _lsRenderer.Count; ++i)
        {
            Destroy(_lsRenderer[i].material);
            _lsRenderer[i].material = _lsRecoverMaterial[i];
        }
	}

    /// <summary>
    /// Critical-hit twin of _SwitchDmgShader, using the _CriDmg properties and its own off handler.
    /// </summary>
    protected virtual void _SwitchCriDmgShader(bool b)
    {
        Color c = new Color(1, 1, 1, 1);

        for (int i = 0; i < _lsRenderer.Count; ++i)
        {
            if (!_lsRenderer[i])
                continue;

            float fDmg = 0.0f;
            if (b)
                fDmg = 1.0f;
            _lsRenderer[i].material.SetColor("_CriDmgRimColor", c);
            _lsRenderer[i].material.SetFloat("_CriDmg", fDmg);
        }
        if (b)
        {
			_SwitchInvoke("_OffCriDmgShaderInvoke", false, 0);
            _SwitchInvoke("_OffCriDmgShaderInvoke", true, 0.2f);
        }
    }

    protected void _OffCriDmgShaderInvoke()
    {
        _SwitchCriDmgShader(false);

        for (int i = 0; i < _lsRenderer.Count; ++i)
        {
            Destroy(_lsRenderer[i].material);
            _lsRenderer[i].material = _lsRecoverMaterial[i];
        }
    }

    /// <summary>
    /// _Dmg is 3.5 while dark and 1.0 otherwise, on the per-renderer instances.
    /// </summary>
    protected virtual void _SwitchDarkShader(bool b)
	{
		int n = _lsRenderer.Count;
		for (int i = 0; i < n; i++)
		{
            if (!_lsRenderer[i])
                continue;

            if (b)
                _lsRenderer[i].material.SetFloat("_Dmg", 3.5f);
			else
                _lsRenderer[i].material.SetFloat("_Dmg", 1.0f);
		}
	}

    /// <summary>
    /// Rim power is always 0.4 here whatever b is; b only sets the flag to 1 or 0.
    /// </summary>
    public void iceShader(bool b)
    {
        Color c = new Color(0, 0.65f, 1, 1);

        for (int i = 0; i < _lsRenderer.Count; ++i)
        {
            if (!_lsRenderer[i])
                continue;

            float fDmg = 0.0f;
            float fRimPower = 1.3f;

            if (b)
                fDmg = 1.0f;
            fRimPower = 0.4f;

            _lsRenderer[i].material.SetColor("_BasicDmgRimColor", c);
            _lsRenderer[i].material.SetFloat("_BasicDmg", fDmg);
            _lsRenderer[i].material.SetFloat("_BasicDmgRimPower", fRimPower);
        }

        // Turning ice off goes to _OffIceShaderInvoke; turning it on passes false for both
        // damage-flash reset handlers.
        if (!b)
        {
            _SwitchInvoke("_OffIceShaderInvoke", true, 0);
        }

        else
        {
			_SwitchInvoke("_OffDmgShaderInvoke", false, 0);
			_SwitchInvoke("_OffCriDmgShaderInvoke", false, 0);
        }
    }

    /// <summary>
    /// Puts back white rim, flag 0 and rim power 1.3 on the instance materials; unlike the other
    /// loops, it has no null check.
    /// </summary>
    protected void _OffIceShaderInvoke()
    {
        Color c = new Color(1, 1, 1, 1);
        float fDmg = 0.0f;
        float fRimPower = 1.3f;

        for (int i = 0; i < _lsRenderer.Count; ++i)
        {
            _lsRenderer[i].material.SetColor("_BasicDmgRimColor", c);
            _lsRenderer[i].material.SetFloat("_BasicDmg", fDmg);
            _lsRenderer[i].material.SetFloat("_BasicDmgRimPower", fRimPower);
        }
    }



    public void SendmgrSkillEffectReset()
    {
        // Every active object tagged "SkillEffect" in the scene goes back to the pool, not only
        // this actor's.
        GameObject[] gCheck = GameObject.FindGameObjectsWithTag("SkillEffect");
        int Checksize = gCheck.Length;
        if (Checksize == 0) return;
        for (int i = 0; i < Checksize; ++i)
        {
            EffectPool.Inst.Return(gCheck[i]);
        }
    }

    /// <summary>
    /// Each DISAPPEAR effect is placed at pos and given a SelfDestructFx with a 3 s timer; its
    /// sound plays on the actor.
    /// </summary>
    public void SendmgrDisappearEffect(Vector3 pos)
    {
        StateInfo si = _mbState.GetStateInfo(StateType.DISAPPEAR);
        if (si == null) return;

        int size = si.lsFx.Count;
        for (int i = 0; i < size; i++)
        {
            StateEffect fx = si.lsFx[i];
            GameObject Disappear = EffectPool.Inst.Get(fx.gFx);

            if (!Disappear) continue;
            Disappear.transform.position = pos;

            SelfDestructFx sdFx = Disappear.GetComponent<SelfDestructFx>();
            if (!sdFx)
            {
                sdFx = Disappear.AddComponent<SelfDestructFx>();
            }
            sdFx._fTime = 3.0f;
            if (fx.ac)
                SoundMgr.PTR.Play(gameObject, SoundType.EFFECT, fx.ac, false, fx.fVolume);
        }
    }

    public void RandomDeathShader(bool deathResult)
    {
        for (int i = 0; i < _lsRenderer.Count; ++i)
        {
            if (!_lsRenderer[i])
                continue;

            // True starts the yellow-green fade and false the red one, each on every renderer's
            // own material instance.
            if (deathResult) StartCoroutine("healCoruotin", _lsRenderer[i].material);
            else StartCoroutine("BombCoruotin", _lsRenderer[i].material);
        }
    }

    /// <summary>
    /// Each frame lowers rim power by 0.01 and raises rim alpha by 0.01 until the power reaches -2.
    /// Starting from 1.3, that takes 330 frames.
    /// </summary>
    IEnumerator healCoruotin(Material mat)
    {
        Color c = new Color(0.94f, 1, 0.0f,0.0f);
		mat.SetColor("_BasicDmgRimColor", c);
		mat.SetFloat("_BasicDmg", 1.0f);
        while (true)
        {
            float fPower = mat.GetFloat("_BasicDmgRimPower");
            if (fPower > -2.0f)
            {
                fPower -= 1.0f * 0.01f;
            }
            mat.SetFloat("_BasicDmgRimPower", fPower);

            Color rimColor = mat.GetColor("_BasicDmgRimColor");
            if (rimColor.a != 1)
            {
                rimColor.a += (1.0f - 0) * 0.01f;
            }
            mat.SetColor("_BasicDmgRimColor", rimColor);

            if (fPower <= -2.0f) yield break;

            yield return null;
        }
    }

    /// <summary>
    /// Same fade as healCoruotin, with a red rim.
    /// </summary>
    IEnumerator BombCoruotin(Material mat)
    {
        Color c = new Color(1f, 0.0f, 0.0f, 0.0f);
        mat.SetColor("_BasicDmgRimColor", c);
        mat.SetFloat("_BasicDmg", 1.0f);
        while (true)
        {
            float fPower = mat.GetFloat("_BasicDmgRimPower");
            if (fPower > -2.0f)
            {
                fPower -= 1.0f * 0.01f;
            }
            mat.SetFloat("_BasicDmgRimPower", fPower);

            Color rimColor = mat.GetColor("_BasicDmgRimColor");
            if (rimColor.a != 1)
            {
                rimColor.a += (1.0f - 0) * 0.01f;
            }
            mat.SetColor("_BasicDmgRimColor", rimColor);

            if (fPower <= -2.0f) yield break;

            yield return null;
        }
    }

    #region WingEffect

    /// <summary>
    /// True only when the hero is Coon or Noo and both the helm and armor ids equal the wing
    /// component's ids for that hero.
    /// </summary>
    public bool tempWingEffectShowCheck(int heroId, int helmTblId, int armorTblId)
    {
        bool bResult = false;
        if (tWingPos == null) return bResult;
        ActorWingEffect wing = tWingPos.GetComponent<ActorWingEffect>();
        if (wing)
        {
            switch ((HeroType)heroId)
            {
                case HeroType.Coon:
                    {
                        if (helmTblId == wing.coonHelmId && armorTblId == wing.coonArmorId)
                            bResult = true;
                    }
                    break;
                case HeroType.Noo:
                    {
                        if(helmTblId == wing.nooHelmId && armorTblId == wing.nooArmorId)
                            bResult = true;
                    }
                    break;
            }
        }
        return bResult;
    }

    /// <summary>
    /// Takes a pooled wing effect and parents it under the WING transform.
    /// </summary>
    public void ShowWingEffect()
    {
        if (tWingPos == null)
        {
            return;
        }

        ActorWingEffect wing = tWingPos.GetComponent<ActorWingEffect>();
        if (wing)
        {
            GameObject gWing = EffectPool.Inst.Get(wing.gWingEffect);
            if (gWing == null)
            {
                return;
            }
                
            Utils.Attach(gWing.transform, tWingPos);
        }
    }

    /// <summary>
    /// Deactivates a direct child of the WING transform named exactly like the wing prefab.
    /// </summary>
    public void HideWingEffect()
    {
        if (tWingPos == null)
        {
            return;
        }
        ActorWingEffect wing = tWingPos.GetComponent<ActorWingEffect>();
        
        if (wing == null)
        {
            return;
        }
            
        Transform tWingChild = tWingPos.FindChild(wing.gWingEffect.name);
        if (tWingChild == null)
        {
            return;
        }
        tWingChild.gameObject.SetActive(false);
    }
    #endregion
    #endregion

    #region Buff

    /// <summary>
    /// Adds fPersent to a max stat and schedules its removal after fTime. Defense and magic attack
    /// truncate it, so 12.7 adds 12. Other types are ignored, and overlapping buffs stack.
    /// </summary>
    public void Smproperty(BuffPropertyInfo info)
    {
        switch (info.eType)
        {
            case PropertyType.PROPERTY_CRI_DMG:
                pStats.pMax.fCriticalDamage += info.fPersent;
                StartCoroutine("CorBuffProperty", info);
                break;
            case PropertyType.PROPERTY_DEF:
                pStats.pMax.iPdef += (int)info.fPersent;
                StartCoroutine("CorBuffProperty", info);
                break;
            case PropertyType.PROPERTY_INT:
                pStats.pMax.iMatk += (int)info.fPersent;
                StartCoroutine("CorBuffProperty", info);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Subtracts the same amount that Smproperty added, with the same truncation, so the stat
    /// returns to its earlier value.
    /// </summary>
    IEnumerator CorBuffProperty(BuffPropertyInfo info)
    {
        yield return new WaitForSeconds(info.fTime);

        switch (info.eType)
        {
            case PropertyType.PROPERTY_CRI_DMG:
                pStats.pMax.fCriticalDamage -= info.fPersent;
                break;
            case PropertyType.PROPERTY_DEF:
                pStats.pMax.iPdef -= (int)info.fPersent;
                break;
            case PropertyType.PROPERTY_INT:
                pStats.pMax.iMatk -= (int)info.fPersent;
                break;
            default:
                break;
        }
    }
    #endregion
}
