/*
 * Applies skill side effects to an actor: a timed move-stop, a timed property effect, a
 * teleport-dash toward the target, a freeze that stops the animation and ends on a timer or early
 * through AniStopEscape, a delayed area hit placed on the target, life drain, chain damage,
 * summons, and mercenary skill-level bonuses from the level table. Timed work runs in coroutines,
 * many started by string name so a later call can stop and restart them by name. TargetAniStop may
 * stop every coroutine on the actor, so it first restores any speed a pending move-stop saved in
 * fMoveStopSpeed. The three skill-level methods share one lookup: a linear search of the level
 * table, a team slot picked from the game mode, then a level-indexed value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class ActorSkill : Actor
{
	// The speed the last move-stop saved. TargetAniStop puts it back when it stops CorTargetMoveStop.
	float fMoveStopSpeed = 0f;

	/// <summary>
	/// Roots the actor for info.fMoveStopTime seconds: it attaches the effect, saves the current
	/// speed both in a local and in fMoveStopSpeed, sets speed and agent speed to 0 while the AI is
	/// switched off, then starts CorTargetMoveStop with the saved speed.
	/// </summary>
	public void TargetMoveStop(SkillInfo info)
	{
		if(IsMyWorldBoss())
		{
			return;
		}
		if(info == null)
		{
			return;
		}
		if(info.bMoveStop == false)
		{
			return;
		}
		if(_pNma._Nma == null)
		{
			return;
		}
		// With speed already 0, a second move-stop returns here, so it never saves 0 as the speed
		// to restore and only the first coroutine puts the speed back.
		if(MoveSpeed == 0f)
		{
			return;
		}
		if(_eState == StateType.DEATH || _eState == StateType.STUN)
		{
			return;
		}

		GameObject gEffect = EffectPool.Inst.Get(info.gDotBuffEffect);
		if(gEffect != null && _tfTopPosition != null)
		{
			Utils.Attach(gEffect.transform, _tfTopPosition);
		}
		// Sent before MoveSpeed is read, so the saved speed is whatever this handler leaves in
		// MoveSpeed.
		SendMessage("SendmsgRealSpeedSetting");
		float fSpeed = MoveSpeed;
		fMoveStopSpeed = fSpeed;
		MoveSpeed = 0f;
		transform.SendMessage("sendMgrAiOnOff", false);
		_pNma.setSpeed(0f);
		transform.SendMessage("sendMgrAiOnOff", true);
		// DOWN and STANDUP are left as they are, so a knock-down is not cut short by IDLE.
		if(_eState != StateType.DOWN && _eState != StateType.STANDUP)
		{
			SmHeroState(StateType.IDLE);
		}
		StartCoroutine(CorTargetMoveStop(info.fMoveStopTime, fSpeed, gEffect));
	}

	/// <summary>
	/// Restores the speed it was given as an argument, not the current MoveSpeed. If the actor died
	/// during the wait it exits at once, without restoring speed, switching AI on or returning the
	/// effect. The AI is switched back on only 0.2 seconds after the speed and IDLE state are set.
	/// </summary>
	IEnumerator CorTargetMoveStop(float time, float speed, GameObject gEffect)
	{
		yield return new WaitForSeconds(time);
		if(_eState == StateType.DEATH)
		{
			yield break;
		}
		MoveSpeed = speed;
		transform.SendMessage("sendMgrAiOnOff", false);
		_pNma.setSpeed(MoveSpeed);
		SmHeroState(StateType.IDLE);
		yield return new WaitForSeconds(0.2f);
		transform.SendMessage("sendMgrAiOnOff", true);
		if(gEffect != null)
		{
			EffectPool.Inst.Return(gEffect);
		}
	}

	/// <summary>
	/// Heroes only. fm_transPoint_sub is a percent taken off the stage's trans point: 25 becomes
	/// TransPointChange(-0.25). Game modes other than the three listed change nothing.
	/// </summary>
	public void TransPointSub(SkillTbl tbl)
	{
		if(tbl == null)
		{
			return;
		}
		if(_eActorType != ActorType.HERO)
		{
			return;
		}
		if(tbl.fm_transPoint_sub == 0f)
		{
			return;
		}

		switch(PlayMode.eGameMode)
		{
		case GameMode.STAGE:
			StageMgr.PTR.TransPointChange(-(tbl.fm_transPoint_sub * 0.01f));
			break;
		case GameMode.WORLDBOSS:
			BossStageMgr.PTR.TransPointChange(-(tbl.fm_transPoint_sub * 0.01f));
			break;
		case GameMode.INFINITY_D:
			InfinityStageMgr.PTR.TransPointChange(-(tbl.fm_transPoint_sub * 0.01f));
			break;
		}
	}

	/// <summary>
	/// Monsters only: the target AI is switched off at once and the disappear sequence starts 0.2
	/// seconds later, by name.
	/// </summary>
	public void SendmgrRanmdomDisappear(Transform trans)
	{
		if(_eActorType == ActorType.MON)
		{
			MonMgr.PTR.SwitchTargetAiOnOff(false, gameObject);
			StartCoroutine("CorRanmdomDisappear", 0.2f);
		}
	}

	/// <summary>
	/// Plays DISAPPEAR, hides the shadow and waits the length of _Ani.clip as read after the state
	/// change. It then removes the linked ChangeGameObj enemy and this actor from MonMgr before
	/// destroying each, so the manager keeps no destroyed object.
	/// </summary>
	public IEnumerator CorRanmdomDisappear(float time)
	{
		yield return new WaitForSeconds(time);
		SmHeroState(StateType.DISAPPEAR);
		Transform tShadow = tfMine.Find("shadow_plane");
		if((bool)tShadow)
		{
			tShadow.gameObject.SetActive(false);
		}

		float aniTime = _Ani.clip.length;
		if((bool)_BodyCollider)
		{
			_BodyCollider.isTrigger = false;
		}

		yield return new WaitForSeconds(aniTime);

		ChangeGameObj changeObj = gameObject.GetComponent<ChangeGameObj>();
		if((bool)changeObj)
		{
			Enemy box = MonMgr.PTR.GetEnemy(changeObj.obj.transform);
			if(box != null)
			{
				MonMgr.PTR.Remove(box.gameObject);
				Destroy(box.gameObject);
			}
		}

		MonMgr.PTR.Remove(gameObject);
		Destroy(gameObject);
	}

	/// <summary>
	/// Rolls Utils.Random100F(1) against fPropertyPersendt: with a percent of 30, a roll of 42.5
	/// returns and a roll of 12 goes on. A running CorProperty is stopped and restarted, so
	/// repeated hits restart the timer instead of stacking. The shared propertyInfo is cleared and
	/// refilled before it is handed to the coroutine.
	/// </summary>
	public void PropertySetting(SkillInfo info)
	{
		if(info == null)
		{
			return;
		}
		if(info.bPropertySetting == false)
		{
			return;
		}
		if(_pNma._Nma == null)
		{
			return;
		}

		float fPer = Utils.Random100F(1);
		if(fPer > info.fPropertyPersendt)
		{
			return;
		}

		StopCoroutine("CorProperty");
		propertyInfo.Clear();
		propertyInfo.fTime = info.fPropertyTime;
		if(IsMyWorldBoss())
		{
			propertyInfo.gEffect = null;
		}
		else
		{
			propertyInfo.gEffect = info.gDotBuffEffect;
		}
		StartCoroutine("CorProperty", propertyInfo);
	}

	/// <summary>
	/// Before attaching, returns to the pool any child of _tfTopPosition whose name contains the
	/// new effect's name, so the same effect is not shown twice. The effect goes back to the pool
	/// after info.fTime.
	/// </summary>
	IEnumerator CorProperty(PropertySkillInfo info)
	{
		GameObject gEffect = EffectPool.Inst.Get(info.gEffect);
		if(gEffect != null && _tfTopPosition != null)
		{
			int countDot = _tfTopPosition.childCount;
			if(countDot != 0)
			{ 
				int tempCount = 0;
				// tempCount advances only past children that are kept; after a Return the same
				// index is read again, which expects the returned child to leave _tfTopPosition so
				// the next child moves into its index.
				for(int i = 0; i < countDot; i++)
				{
					Transform tChild = _tfTopPosition.GetChild(tempCount);
					if((bool)tChild)
					{
						if(tChild.name.Contains(gEffect.name))
						{
							EffectPool.Inst.Return(tChild.gameObject);
						}
						else
						{
							tempCount++;
						}
					}
				}
			}

			Utils.Attach(gEffect.transform, _tfTopPosition);
		}

		yield return new WaitForSeconds(info.fTime);
		if(gEffect != null)
		{
			EffectPool.Inst.Return(gEffect);
		}
	}

	/// <summary>
	/// Returns true only when the teleport starts; every failed check returns false and changes
	/// nothing. On success it plays the clip, places the effect after a frame-based delay, moves
	/// after the whole clip, and locks directional movement through bDirectionSkillMove.
	/// </summary>
	public bool Teleport(SkillInfo info)
	{
		if(IsMyWorldBoss())
		{
			return false;
		}
		if(info == null)
		{
			return false;
		}
		if(info.bTeleportSet == false)
		{
			return false;
		}
		if(_eState == StateType.ATTACK)
		{
			return false;
		}
		if(_pNma._Nma == null)
		{
			return false;
		}
		if(info.TeleportSetAnim == null)
		{
			return false;
		}
		if(_tTarget == null)
		{
			return false;
		}

		// TELEPORT_TARGET needs the target within 30 degrees either side of forward: an angle of
		// 20 or 345 passes, 90 fails.
		if(info.eTeleportSetType == TeleportType.TELEPORT_TARGET)
		{
			float fAngle = Utils.ContAngle(transform.forward, _tTarget.transform.position - transform.position);
			if(!(fAngle < 30f) && !(fAngle > 330f))
			{
				return false;
			}
		}

		// Squared distances avoid a square root. With nTeleportSetLength 9 the target must lie
		// between 3 and 9 units away (squared 9 to 81).
		float dist = (_tTarget.transform.position - transform.position).sqrMagnitude;

		if(dist > (info.nTeleportSetLength * info.nTeleportSetLength))
		{
			return false;
		}
		if(dist < ((info.nTeleportSetLength / 3f) * (info.nTeleportSetLength / 3f)))
		{
			return false;
		}

		_Ani.clip = info.TeleportSetAnim;
		_PlayAni(_Ani.clip, WrapMode.Once);

		float time = 0f;
		if(info.TeleportSetAnim != null)
		{
			// Converts the effect frame to seconds: frame 15 at 30 fps with AnimationSpeed 1.5
			// gives 15 / 30 / 1.5 = 0.333 seconds.
			time = info.nTeleportSetFrame / info.TeleportSetAnim.frameRate / info.AnimationSpeed;
		}

		StartCoroutine("CorTeleportMove", info.TeleportSetAnim.length);
		StartCoroutine(CorTeleportEffect(time, info.gTeleportSetEffect, info.gTeleportSetPos));

		if((bool)info.TeleportSetSound)
		{
			SoundMgr.PTR.Play(goMine, SoundType.EFFECT, info.TeleportSetSound, false, 1f);
		}

		bDirectionSkillMove = true;
		return true;
	}

	IEnumerator CorTeleportEffect(float time, GameObject effect, GameObject pos)
	{
		yield return new WaitForSeconds(time);

		GameObject gEffect = EffectPool.Inst.Get(effect);
		if(gEffect != null && pos != null)
		{
			Utils.Attach(gEffect.transform, pos.transform);
		}
	}

	/// <summary>
	/// Steps along the actor's forward, not straight at the target, by the current distance minus
	/// FindDashDistance: at 8 units with a dash distance of 1.5 it moves 6.5. It then clears the
	/// movement lock and invokes the base skill. If the target is gone it exits with the lock still
	/// set.
	/// </summary>
	IEnumerator CorTeleportMove(float time)
	{
		yield return new WaitForSeconds(time);

		if(_tTarget == null)
		{
			yield break;
		}
		float DashDistance = FindDashDistance(_tTarget);
		float dist = Vector3.Distance(transform.position, _tTarget.position);
		dist -= DashDistance;
		transform.position = transform.position + (transform.forward * dist);
		bDirectionSkillMove = false;
		_InvokeSkill2(_iBaseSkillId, true);
	}

	/// <summary>
	/// Takes a pooled shield effect, places it at Point_Bottom or else at the actor root, and turns
	/// it to face from the actor toward suspectPos. It then gives it a SelfDestructFx with _fTime 0
	/// and calls Init.
	/// </summary>
	protected void MakeEffectShield(Vector3 suspectPos)
	{
		GameObject pEffect = EffectPool.Inst.Get("Prefab/Effects/Ch_Common/eff_shield");
		if(pEffect != null)
		{
			Transform tIndfloat = tfMine.FindChild("GeneralPosition/Point_Bottom");
			if((bool)tIndfloat)
			{
				pEffect.transform.position = tIndfloat.position;
			}
			else
			{
				pEffect.transform.position = tfMine.position;
			}

			Vector3 vDir = (suspectPos - transform.position);
			vDir.Normalize();
			pEffect.transform.forward = vDir;

			SelfDestructFx self = pEffect.GetComponent<SelfDestructFx>();
			if(!(bool)self)
			{
				self = pEffect.AddComponent<SelfDestructFx>();
			}

			self._fTime = 0f;
			self.Init();
		}
	}

	/// <summary>
	/// Freezes the actor: it disables its Animation, turns on the ice shader, attaches a randomly
	/// picked effect at Point_Bottom, clears the navigation path, then starts CorTargetAniStop to
	/// end the freeze. A skill whose table row has iTime 0 never freezes.
	/// </summary>
	public void TargetAniStop(SkillInfo info)
	{
		if(info == null)
		{
			return;
		}
		if(info.bAniStop == false)
		{
			return;
		}

		SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
		if(tbl == null)
		{
			return;
		}
		if(tbl.iTime == 0)
		{
			return;
		}

		Animation ani = GetAni();
        if (ani == null)
        {
            return;
        }

        // Stops an earlier freeze timer by name, so a second freeze restarts the timer.
        StopCoroutine("CorTargetAniStop");
		if(ani.enabled)
		{
			int count = info.gAniStopEffect.Count;
			int index = Utils.Random(count);

			GameObject gEffect = EffectPool.Inst.Get(info.gAniStopEffect[index]);
			if(gEffect != null)
			{
				SelfDestructFx self = gEffect.GetComponent<SelfDestructFx>();
				if(!(bool)self)
				{
					self = gEffect.AddComponent<SelfDestructFx>();
				}
				self._fTime = 50f;
				self.Init();

				Transform tTarget = tfMine.FindChild("GeneralPosition/Point_Bottom");
				if((bool)tTarget)
				{
					Utils.Attach(gEffect.transform, tTarget);
				}
				else
				{
					Utils.Attach(gEffect.transform, transform);
				}

				gEffect.transform.forward = transform.forward;

				iceShader(true);
			}
		}

		TransformReturn tr = gameObject.GetComponent<TransformReturn>();
		if(tr != null)
		{
			tr.fReturnTime = 0f;
		}
		bIceAniStop = true;
		// AniStopEscape refuses while this is nonzero; in this file only the end of the freeze
		// sets it back to 0.
		fMinIceAniStopTime = 0.5f;
		ani.enabled = false;
		// Clears the agent's path and stops it, so the frozen actor has no path left to follow.
		_pNma.ResetPath();
		_pNma.Resume();
		_pNma.PathStop();

		// Kept so AniStopEscape can play the end effect if the freeze is broken before the timer
		// ends.
		gIceAniStopEndEffect = info.gAniStopEnEffect;

		if(_eActorType == ActorType.MON || _eActorType == ActorType.MERCENARY)
		{
			// Stops every coroutine on this actor, including a pending CorTargetMoveStop or
			// CorTeleportMove. CorTargetAniStop must be started after this call, or it would be
			// stopped too. The speed a pending move-stop saved is put back first, as its
			// coroutine can no longer restore it.
			if(MoveSpeed == 0f)
			{
				MoveSpeed = fMoveStopSpeed;
				_pNma.setSpeed(MoveSpeed);
			}
			StopAllCoroutines();
		}
		else if(IsUser() == true)
		{
			// Users lose their coroutines only in auto battle; otherwise CorTargetMoveStop and
			// others keep running.
			if(TeamMgr.PTR.bIsAutoBattle == true)
			{
				StopAllCoroutines();
			}
		}

		StartCoroutine("CorTargetAniStop", info);
	}

	/// <summary>
	/// Ends the freeze after a time from Utils.Random(iTime - 1, iTime + 1): iTime 3 gives a value
	/// bounded by 2 and 4. It then undoes TargetAniStop: enables the animation, clears the ice
	/// flags, goes to IDLE, switches the AI back on for the same actor types that lost their
	/// coroutines, removes the ice shader and Point_Bottom effects, and plays the end effect.
	/// </summary>
	IEnumerator CorTargetAniStop(SkillInfo info)
	{
		SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
		if(tbl == null)
		{
			yield break;
		}
		if(tbl.iTime == 0)
		{
			yield break;
		}

		Animation ani = GetAni();
		if(ani == null)
		{
			yield break;
		}

		float time = Utils.Random(tbl.iTime - 1, tbl.iTime + 1);
		yield return new WaitForSeconds(time);

		ani.enabled = true;
		bIceAniStop = false;
		fMinIceAniStopTime = 0f;
		SmHeroState(StateType.IDLE);
		if(_eActorType == ActorType.MON || _eActorType == ActorType.MERCENARY)
		{
			SendMessage("SmSwitchAiOnOff", true);
		}
		else if(IsUser() == true)
		{
			if(TeamMgr.PTR.bIsAutoBattle == true)
			{
				SendMessage("SmSwitchAiOnOff", true);
			}
		}

		iceShader(false);
		EffectPoolReturn("GeneralPosition/Point_Bottom");

		GameObject gEffect = EffectPool.Inst.Get(info.gAniStopEnEffect);
		if(gEffect != null)
		{
			SelfDestructFx self = gEffect.GetComponent<SelfDestructFx>();
			if(!(bool)self)
			{
				self = gEffect.AddComponent<SelfDestructFx>();
			}

			// A negative _fTime is raised to 0 before Init.
			if(self._fTime <= 0f)
			{
				self._fTime = 0f;
			}
			self.Init();

			gEffect.transform.position = transform.position;
			gEffect.transform.forward = transform.forward;

			// Cleared so AniStopEscape does not play the end effect a second time.
			gIceAniStopEndEffect = null;
		}
	}

	/// <summary>
	/// Runs only for skills whose table type is DOT and whose info has bTargetSelect set.
	/// </summary>
	public void TargetSelectSetting(SkillInfo pInfo)
	{
		if(pInfo == null)
		{
			return;
		}

		SkillTbl tbl = SkillTblMgr.PTR.Find(pInfo.iTblId);
		if(tbl == null)
		{
			return;
		}
		if(tbl.srType != SkillType.DOT.ToString())
		{
			return;
		}

		if(pInfo.bTargetSelect == false)
		{
			return;
		}

		StartCoroutine("CorTargetSelectSetting", pInfo);
	}

	/// <summary>
	/// The range check runs once, before the delay, against fShotHitRange squared. After the
	/// frame-based delay it places a marker effect and then a hit-range object at the target. The
	/// range object gets a OneTargetCollider on the attack layer sized to fShotHitRange, and a
	/// kinematic, gravity-free Rigidbody so trigger contacts are reported without physics moving
	/// it.
	/// </summary>
	IEnumerator CorTargetSelectSetting(SkillInfo pInfo)
	{
		if(_tTarget == null)
		{
			yield break;
		}

		SkillTbl tbl = SkillTblMgr.PTR.Find(pInfo.iTblId);
		if(tbl == null)
		{
			yield break;
		}

		if(pInfo.gTargetSelectRangeEffect == null)
		{
			yield break;
		}

		float dist = (transform.position - _tTarget.position).sqrMagnitude;
		if((tbl.fShotHitRange * tbl.fShotHitRange) < dist)
		{
			yield break;
		}

		float time = pInfo.nTargetSelectFrame / pInfo.AnimClip.frameRate / pInfo.AnimationSpeed;
		yield return new WaitForSeconds(time);

		GameObject gEffect = ResLoadMgr.PTR.LoadGo(pInfo.gTargetSelectEffect);
		if(!(bool)gEffect)
		{
			yield break;
		}

		SelfDestructFx self = gEffect.GetComponent<SelfDestructFx>();
		if(self == null)
		{
			self = gEffect.AddComponent<SelfDestructFx>();
		}
		self.Init();

		Utils.CopyPosForward(gEffect.transform, _tTarget.transform);

		GameObject gRangeEffect = ResLoadMgr.PTR.LoadGo(pInfo.gTargetSelectRangeEffect);
		if(!(bool)gRangeEffect)
		{
			yield break;
		}

		OneTargetCollider coll = gRangeEffect.AddComponent<OneTargetCollider>();
		coll.goMine.layer = (int)_eAtkLayer;
		coll.Init(this, null);
		coll.setInit(tbl.fShotHitRange, 1f);
		_SetAtk(coll, pInfo, (AtkSkillType)tbl.iAtkSkillType, pInfo.gHitEffect, pInfo.acHitSound, pInfo.fSoundVolume, false, false);

		Rigidbody R = gRangeEffect.GetComponent<Rigidbody>();
		if(!(bool)R)
		{
			R = gRangeEffect.AddComponent<Rigidbody>();
		}
		R.isKinematic = true;
		R.useGravity = false;

		// Placed after the collider and attack are set up, at the target's position at that
		// moment, not where it stood when the skill started.
		Utils.CopyPosForward(gRangeEffect.transform, _tTarget.transform);
	}

	/// <summary>
	/// Life drain: Random100I is checked against fBloodPersent cut to an int, then the heal is
	/// damage times fBloodQuantity percent, rounded up: 137 damage at 15 gives 20.55, so 21. With
	/// no travel effect the heal applies at once; otherwise the amount and end effect go to a
	/// targetMoveEffect.
	/// </summary>
	public void BloodDamageReturn(SkillInfo pInfo, Actor actor, int damage)
	{
		if(pInfo.bBlood == false)
		{
			return;
		}
		if(damage == 0)
		{
			return;
		}
		if(pInfo.fBloodQuantity == 0)
		{
			return;
		}
		if(pInfo.fBloodPersent == 0)
		{
			return;
		}

		int nRand = Utils.Random100I();
		if(nRand > (int)pInfo.fBloodPersent)
		{
			return;
		}

		float fPer = pInfo.fBloodQuantity * 0.01f;
		int iDamage = (int)System.Math.Ceiling(damage * fPer);

		if(pInfo.gBloodEffect == null)
		{
			PlayMode.mUi.SmPrintDot(actor, iDamage, DotType.DOT_TYPE_HEAL);
			actor.pStats.Hp(iDamage);
			actor.SendMessage("SendMsgUpdateHpUi");

			GameObject pEffect = EffectPool.Inst.Get(pInfo.gBloodEndEffect);
			if((bool)pEffect)
			{
				Utils.Attach(pEffect.transform, _tfCenterPosition);
			}
		}
		else
		{
			GameObject pEffect = EffectPool.Inst.Get(pInfo.gBloodEffect);
			if(pEffect != null)
			{
				Utils.Attach(pEffect.transform, _tfCenterPosition);

				targetMoveEffect move = pEffect.GetComponent<targetMoveEffect>();
				if(move == null)
				{
					move = pEffect.AddComponent<targetMoveEffect>();
				}

				move.Init(actor, transform, iDamage, pInfo.gBloodEndEffect);
			}
		}
	}

	/// <summary>
	/// Draws a percent between nChainDamage[0] and nChainDamage[1], then rounds damage times that
	/// percent up: 40 percent of 250 gives 100. The effect starts at the center point, or at the
	/// root when there is none, and ChainAttackScript gets the jump speed, range, target count and
	/// hit effect.
	/// </summary>
	public void ChainAttackDamage(SkillInfo pInfo, int damage, Actor attack)
	{
		if(damage == 0)
		{
			return;
		}
		if(pInfo.bChainAttack == false)
		{
			return;
		}
		if(pInfo.nChainDamage[0] == 0 && pInfo.nChainDamage[1] == 0)
		{
			return;
		}

		GameObject pEffect = EffectPool.Inst.Get(pInfo.gChainEffect);
		if(pEffect == null)
		{
			return;
		}

		if(_tfCenterPosition == null)
		{
			Utils.Attach(pEffect.transform, transform);
		}
		else
		{
			Utils.Attach(pEffect.transform, _tfCenterPosition);
		}

		ChainAttackScript chain = pEffect.GetComponent<ChainAttackScript>();
		if(chain == null)
		{
			chain = pEffect.AddComponent<ChainAttackScript>();
		}

		int iDamage = Utils.Random(pInfo.nChainDamage[0], pInfo.nChainDamage[1]);
		float fPer = iDamage * 0.01f;
		iDamage = (int)System.Math.Ceiling(damage * fPer);

		chain.Init(pInfo.iTblId, 
			_eActorType, 
			transform,
			pInfo.fChainMoveSpeed, 
			iDamage, 
			pInfo.fTargetListRange, 
			pInfo.gChainHitEffect,
			attack,
            pInfo.nTargetCount);
	}

	/// <summary>
	/// Reports 0 first, then invokes only the first SUMMONS skill in the list. If that leaves the
	/// actor in ATTACK, it reports the current clip length as well, so the caller can receive two
	/// values.
	/// </summary>
	public void SendMgrSummonsSkillAction(ActionAniTime result)
	{
		result.actionAniTime(0f);

		List<SkillInfo> list = _mbSkillInfoTarget.GetSkillList();
		int nCount = list.Count;

		for(int i = 0; i < nCount; i++)
		{
			SkillInfo info = list[i];
			if(info == null)
			{
				continue;
			}

			SkillTbl tbl = SkillTblMgr.PTR.Find(info.iTblId);
			if(tbl == null)
			{
				continue;
			}

			if(tbl.srType != SkillType.SUMMONS.ToString())
			{
				continue;
			}

			SmInvokeSkillAction(tbl.i_id);
			break;
		}

		if(_eState == StateType.ATTACK && GetAni() != null)
		{
			result.actionAniTime(GetAni().clip.length);
		}
	}

    /// <summary>
    /// Breaks a freeze early, only while the animation is off, bIceAniStop is set and
    /// fMinIceAniStopTime has reached 0. It does what CorTargetAniStop does at its end, also resets
    /// SkillContext for actors other than monsters and mercenaries, and stops the pending timer so
    /// it cannot run again.
    /// </summary>
    public void AniStopEscape()
    {
        Animation ani = GetAni();
        if (ani == null) return;
        if (ani.enabled) return;
        if (!bIceAniStop) return;
        if (fMinIceAniStopTime != 0f) return;

        ani.enabled = true;
        bIceAniStop = false;
		fMinIceAniStopTime = 0f;
        SmHeroState(StateType.IDLE);
        if (_eActorType == ActorType.MON || _eActorType == ActorType.MERCENARY)
        {
            SendMessage("SmSwitchAiOnOff", true);
        }
        else 
        {
            SkillContext.Reset();

            if (IsUser() == true && TeamMgr.PTR.bIsAutoBattle == true)
            {
                SendMessage("SmSwitchAiOnOff", true);
            }
        }

        StopCoroutine("CorTargetAniStop");
        iceShader(false);
        EffectPoolReturn("GeneralPosition/Point_Bottom");

        GameObject gEffect = EffectPool.Inst.Get(gIceAniStopEndEffect);
        if (gEffect != null)
        {
            SelfDestructFx self = gEffect.GetComponent<SelfDestructFx>();
            if (!(bool)self)
            {
                self = gEffect.AddComponent<SelfDestructFx>();
            }

            if (self._fTime <= 0f)
            {
                self._fTime = 0f;
            }
            self.Init();

            gEffect.transform.position = transform.position;
            gEffect.transform.forward = transform.forward;

            gIceAniStopEndEffect = null;
        }
    }

	/// <summary>
	/// Releases the directional movement lock that Teleport sets.
	/// </summary>
	public void MoveLockClear()
	{
		bDirectionSkillMove = false;
	}

	/// <summary>
	/// Returns the percent bonus for skillId at the mercenary's level, or 0 when there is no table
	/// row, no team, no mercenary or the level is outside 1 to 5. The search leaves levelTbl at the
	/// last row read, hence the second id check after the loop. Team slots: NORMAL stage 1, PVP 2,
	/// world boss 3, FARM stage 4, INFINITY_D 5, anything else 0.
	/// </summary>
	public float SkillLevelBuff(int skillId)
	{
		TeamInfo pInfo = null;
		MercenaryInfo mInfo = null;
		MercenarySkillLevelTbl levelTbl = null;
		int nCount = MercenarySkillLevelTblMgr.PTR.LISTS.Count;

		for(int i = 0; i < nCount; i++)
		{
			levelTbl = MercenarySkillLevelTblMgr.PTR.Find(i);
			if(levelTbl == null)
			{
				continue;
			}

			if(levelTbl.iSkill_id == skillId)
			{
				break;
			}
		}

		if(levelTbl == null || levelTbl.iSkill_id != skillId)
		{
			return 0f;
		}

		if(levelTbl.fSkillValue_Per_Lv1 == 0f)
		{
			return 0f;
		}

		int tryCheck = 0;
		// Reads the mode from InfoMgr.PTR.gameMode, while SkillLevelDmg reads PlayMode.eGameMode.
		switch(InfoMgr.PTR.gameMode)
		{
		case GameMode.STAGE:
			if(StageMgr.PTR.m_eStageType == StageMgr.eType.NORMAL)
			{
				tryCheck = 1;
			}
			else if(StageMgr.PTR.m_eStageType == StageMgr.eType.FARM)
			{
				tryCheck = 4;
			}
			break;
		case GameMode.WORLDBOSS:
			tryCheck = 3;
			break;
		case GameMode.PVP:
			tryCheck = 2;
			break;
		case GameMode.INFINITY_D:
			tryCheck = 5;
			break;
		}

		// FIRST uses lsMercenary[0] and SECOND uses lsMercenary[1]; any other index leaves mInfo
		// null and gives 0.
		if(_eMercIdx == MercenaryIndex.FIRST)
		{
			pInfo = InfoMgr.PTR.GetTeamInfo(tryCheck);
			if(pInfo == null)
			{
				return 0f;
			}

			mInfo = InfoMgr.PTR.GetMercenaryInfo(pInfo.lsMercenary[0]);
		}
		else if(_eMercIdx == MercenaryIndex.SECOND)
		{
			pInfo = InfoMgr.PTR.GetTeamInfo(tryCheck);
			if(pInfo == null)
			{
				return 0f;
			}

			mInfo = InfoMgr.PTR.GetMercenaryInfo(pInfo.lsMercenary[1]);
		}

		if(mInfo == null)
		{
			return 0f;
		}
		float fPer = 0f;

		// The user-active skill is checked before the auto-active one, so a skill in both slots
		// takes the user-active level.
		if(mInfo.iSkillUserActive == skillId)
		{
			if(mInfo.iSkillUserActiveLv == 1)
			{
				fPer = levelTbl.fSkillValue_Per_Lv1;
			}
			else if(mInfo.iSkillUserActiveLv == 2)
			{
				fPer = levelTbl.fSkillValue_Per_Lv2;
			}
			else if(mInfo.iSkillUserActiveLv == 3)
			{
				fPer = levelTbl.fSkillValue_Per_Lv3;
			}
			else if(mInfo.iSkillUserActiveLv == 4)
			{
				fPer = levelTbl.fSkillValue_Per_Lv4;
			}
			else if(mInfo.iSkillUserActiveLv == 5)
			{
				fPer = levelTbl.fSkillValue_Per_Lv5;
			}
		}
		else if(mInfo.iSkillAutoActive == skillId)
		{
			if(mInfo.iSkillAutoActiveLv == 1)
			{
				fPer = levelTbl.fSkillValue_Per_Lv1;
			}
			else if(mInfo.iSkillAutoActiveLv == 2)
			{
				fPer = levelTbl.fSkillValue_Per_Lv2;
			}
			else if(mInfo.iSkillAutoActiveLv == 3)
			{
				fPer = levelTbl.fSkillValue_Per_Lv3;
			}
			else if(mInfo.iSkillAutoActiveLv == 4)
			{
				fPer = levelTbl.fSkillValue_Per_Lv4;
			}
			else if(mInfo.iSkillAutoActiveLv == 5)
			{
				fPer = levelTbl.fSkillValue_Per_Lv5;
			}
		}
		return fPer;
	}
	/// <summary>
	/// Same lookup as SkillLevelBuff, but adds a flat integer bonus and takes the mercenary index
	/// as an argument: damage 120 at level 3 with a Lv3 value of 15 returns 135. Any failed lookup
	/// returns damage unchanged.
	/// </summary>
	public int SkillLevelDmg(int damage, MercenaryIndex index, int skillId)
	{
		TeamInfo pInfo = null;
		MercenaryInfo mInfo = null;
		MercenarySkillLevelTbl levelTbl = null;
		int nCount = MercenarySkillLevelTblMgr.PTR.LISTS.Count;

		for(int i = 0; i < nCount; i++)
		{
			levelTbl = MercenarySkillLevelTblMgr.PTR.Find(i);
			if(levelTbl == null)
			{
				continue;
			}

			if(levelTbl.iSkill_id == skillId)
			{
				break;
			}
		}

		if(levelTbl == null || levelTbl.iSkill_id != skillId)
		{
			return damage;
		}

		if(levelTbl.iSkillValue_integer_Lv1 == 0)
		{
			return damage;
		}

		int tryCheck = 0;
		switch(PlayMode.eGameMode)
		{
		case GameMode.STAGE:
			if(StageMgr.PTR.m_eStageType == StageMgr.eType.NORMAL)
			{
				tryCheck = 1;
			}
			else if(StageMgr.PTR.m_eStageType == StageMgr.eType.FARM)
			{
				tryCheck = 4;
			}
			break;
		case GameMode.PVP:
			tryCheck = 2;
			break;
		case GameMode.WORLDBOSS:
			tryCheck = 3;
			break;
		case GameMode.INFINITY_D:
			tryCheck = 5;
			break;
		}

		if(index == MercenaryIndex.FIRST)
		{
			pInfo = InfoMgr.PTR.GetTeamInfo(tryCheck);
			if(pInfo == null)
			{
				return damage;
			}

			mInfo = InfoMgr.PTR.GetMercenaryInfo(pInfo.lsMercenary[0]);
		}
		else if(index == MercenaryIndex.SECOND)
		{
			pInfo = InfoMgr.PTR.GetTeamInfo(tryCheck);
			if(pInfo == null)
			{
				return damage;
			}
			
			mInfo = InfoMgr.PTR.GetMercenaryInfo(pInfo.lsMercenary[1]);
		}

		if(mInfo == null)
		{
			return damage;
		}
		int lvValue = 0;

		if(mInfo.iSkillUserActive == skillId)
		{
			if(mInfo.iSkillUserActiveLv == 1)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv1;
			}
			else if(mInfo.iSkillUserActiveLv == 2)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv2;
			}
			else if(mInfo.iSkillUserActiveLv == 3)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv3;
			}
			else if(mInfo.iSkillUserActiveLv == 4)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv4;
			}
			else if(mInfo.iSkillUserActiveLv == 5)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv5;
			}
		}
		else if(mInfo.iSkillAutoActive == skillId)
		{
			if(mInfo.iSkillAutoActiveLv == 1)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv1;
			}
			else if(mInfo.iSkillAutoActiveLv == 2)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv2;
			}
			else if(mInfo.iSkillAutoActiveLv == 3)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv3;
			}
			else if(mInfo.iSkillAutoActiveLv == 4)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv4;
			}
			else if(mInfo.iSkillAutoActiveLv == 5)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv5;
			}
		}
		return (damage + lvValue);
	}
	/// <summary>
	/// Flat bonus for PvP: the mercenary comes from PvpMgr by side and slot, not from team info. It
	/// uses the same table search, level selection and unchanged return on a missing row.
	/// </summary>
	public int PvpMercSkillLevelDmg(int damage, PvpActorType type, int skillId)
	{
		MercenaryInfo mInfo = null;
		MercenarySkillLevelTbl levelTbl = null;
		int nCount = MercenarySkillLevelTblMgr.PTR.LISTS.Count;

		for(int i = 0; i < nCount; i++)
		{
			levelTbl = MercenarySkillLevelTblMgr.PTR.Find(i);
			if(levelTbl == null)
			{
				continue;
			}

			if(levelTbl.iSkill_id == skillId)
			{
				break;
			}
		}

		if(levelTbl == null || levelTbl.iSkill_id != skillId)
		{
			return damage;
		}

		if(levelTbl.iSkillValue_integer_Lv1 == 0)
		{
			return damage;
		}

		switch(type)
		{
		case PvpActorType.MY_MERCENARY1:
			mInfo = PvpMgr.PTR.GetRealMyMercenary1._pInfo;
			break;
		case PvpActorType.MY_MERCENARY2:
			mInfo = PvpMgr.PTR.GetRealMyMercenary2._pInfo;
			break;
		case PvpActorType.OTHER_MERCENARY1:
			mInfo = PvpMgr.PTR.GetRealOtherMercenary1._pInfo;
			break;
		case PvpActorType.OTHER_MERCENARY2:
			mInfo = PvpMgr.PTR.GetRealOtherMercenary2._pInfo;
			break;
		}

		int lvValue = 0;

		if(mInfo.iSkillUserActive == skillId)
		{
			if(mInfo.iSkillUserActiveLv == 1)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv1;
			}
			else if(mInfo.iSkillUserActiveLv == 2)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv2;
			}
			else if(mInfo.iSkillUserActiveLv == 3)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv3;
			}
			else if(mInfo.iSkillUserActiveLv == 4)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv4;
			}
			else if(mInfo.iSkillUserActiveLv == 5)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv5;
			}
		}
		else if(mInfo.iSkillAutoActive == skillId)
		{
			if(mInfo.iSkillAutoActiveLv == 1)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv1;
			}
			else if(mInfo.iSkillAutoActiveLv == 2)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv2;
			}
			else if(mInfo.iSkillAutoActiveLv == 3)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv3;
			}
			else if(mInfo.iSkillAutoActiveLv == 4)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv4;
			}
			else if(mInfo.iSkillAutoActiveLv == 5)
			{
				lvValue = levelTbl.iSkillValue_integer_Lv5;
			}
		}

		return (damage + lvValue);
	}
}
