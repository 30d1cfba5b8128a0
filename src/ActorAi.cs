/*
 * Runs an actor's behaviour-tree AI on top of ActorSkill, and answers the target, movement and
 * condition queries that the tree's action nodes send back. _OnActivate builds the tree through
 * the virtual _InitBTree, but only when an AI table is present. The AI is then driven by three
 * coroutines, switched by name: one resets the tree, one ticks it every frame until _pBTree
 * becomes null, and one waits a delay and then starts the tick. Stun, roll, skill use, step moves,
 * PvP events and on/off messages stop and restart these coroutines in set orders. The sendmgr
 * handlers report results through callback objects, usually first with a null/false default and
 * then with the found value.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System;
using BTree;
using BTree.Actions;
using System.Collections.Generic;

public class ActorAi : ActorSkill
{
	#region var func()
	/// <summary>
	/// Each value equals the name of a coroutine method in this class. AiOnOff passes the same
	/// names as literals, so a rename must change both places.
	/// </summary>
	protected const string AICORUTN = "_AiCorutn";
	protected const string AICORUTNRESET = "_AiCorutnReset";
	protected const string ONAICORUTN = "_OnAiCorutn";

	/// <summary>
	/// Null means there is no AI. _AiCorutn leaves its loop, and every reset call is skipped.
	/// sendMgrAiEnd sets it to null, and only _InitBTree, reached from _OnActivate, can give it a
	/// value again.
	/// </summary>
	protected BTree.BTreeSystem _pBTree;
	/// <summary>
	/// Holds tOwner and strSpeTypeName, which GetInsanityInfo and sendmgrSkillMceCheck read. It is
	/// also passed to every team, PvP and monster search call.
	/// </summary>
	public SpeInfo _selfState = new SpeInfo();
	/// <summary>
	/// Written by SmSwitchAiOnOffCo and SmAiResetOnCo. For user-controlled actors,
	/// SmSwitchAiOnOffCo writes the flag on the team's hero and transformer rather than on this
	/// actor.
	/// </summary>
	protected bool _AiSwicthOnOff;
	private bool isForcedIdle;
	/// <summary>
	/// Cleared by sendMgrEvadeInit when the named actor is the current target.
	/// </summary>
	public bool isEvadeResult;
	/// <summary>
	/// Stored by sendmgrAiAfterAttack and read back by sendmgrAiAfterAttackCheck. Nothing else in
	/// this class touches it.
	/// </summary>
	protected bool isAfterAttack;

	public float fSettingSkillDist;

	public int nUseSkillId;

	public string myAttacker = string.Empty;
	/// <summary>
	/// '+'-separated text that ChangeTarget splits and matches against a suspect's name. It is
	/// emptied only when ChangeTarget switches targets.
	/// </summary>
	public StringBuilder sbAttacker = new StringBuilder();

	public bool getAiOnOff
	{
		get{ return _AiSwicthOnOff; }
	}
	public SpeInfo getSpeInfo
	{
		get { return _selfState; }
	}
	#endregion

	#region base func()
	protected override void _OnActivate()
	{
		base._OnActivate();
		// Without an AI table no tree is built. _pBTree then stays null, and the tick coroutine
		// exits on its first pass.
		if(_pAiTbl != null) _InitBTree();
	}

	/// <summary>
	/// The base version builds nothing, so subclasses that want AI must assign _pBTree here.
	/// </summary>
	protected virtual void _InitBTree() { }

	protected override void _Death()
	{
		_StopAllCoroutines();
		base._Death();
	}

	/// <summary>
	/// Only auto-AI actors that are not the player's own world boss pause their AI. The skill
	/// animation and tick are stopped, and any pending delayed start is cancelled. A new delayed
	/// start is then scheduled for the stun time, so with the default the tick resumes after 2
	/// seconds.
	/// </summary>
	protected override void _Stun(float time = 2f)
	{
		base._Stun(time);

		if(!IsAutoAiCheck()) return;

		if(IsMyWorldBoss()) return;

		_SwitchCoroutine(CO_SKILL_ANI, false);
		_SwitchCoroutine(AICORUTN, false);
		_SwitchCoroutine(ONAICORUTN, null, false);

		_SwitchCoroutine(ONAICORUTN, time, true);
	}

	/// <summary>
	/// Stops the same coroutines as _Stun but schedules no delayed restart. Some later message,
	/// such as SmStandUpAiStart, must bring the AI back.
	/// </summary>
	protected override void _Roll()
	{
		base._Roll();

		if(!IsAutoAiCheck())
			return;

		_SwitchCoroutine(CO_SKILL_ANI, false);
		_SwitchCoroutine(AICORUTN, false);
		_SwitchCoroutine(ONAICORUTN, null, false);
	}
	#endregion

	#region Tree Setting
	protected BTree.BTreeState _AutoActiveSkill(int skillId)
	{
		// Wraps a single AiStateAutoActiveSkill node for the given skill id in a parallel
		// success-next action.
		return new BTreeStateAction("BTreeStateAction AutoActiveSkill",
				new ParallelSuccessNext("ParallelSuccessNext AutoActiveSkill",
						new AiStateAutoActiveSkill(goMine, skillId) ) );
	}

	protected BTree.BTreeState _NewTargetAttack(float moveSpeed)
	{
		// Nodes that take _tTarget receive the Transform the field refers to at build time, so
		// later reassignments of the field are not passed to them. AIEvade instead gets
		// _CbGetTarget and reads the current target on each call. The move rule here gets a sight
		// range of 0.
		return new BTreeStateAction("BTreeStateAction NewTargetAttack",
				new ParallelSuccessNext("ParallelSuccessNext NewTargetAttack",
						new AINewFirstAttack(goMine, _tTarget, _eActorType, _ePvpActorType),
						new AINewAttackMoveRule(goMine, _tTarget, _eActorType, _ePvpActorType,
								_eMonType, moveSpeed, 0),
						new AINewRepeatAttack(goMine, _tTarget, _eActorType, _ePvpActorType),
						new AIEvade(goMine, _eActorType, _ePvpActorType, _CbGetTarget, moveSpeed, _pAiTbl.srEvadeCondition) ) );
	}

	protected BTree.BTreeState _NewMonTargetAttack(float moveSpeed, int sightRange)
	{
		// Monster variant: a first-move rule and a trailing regular move rule are both given
		// sightRange, around the same attack, repeat and evade nodes.
		return new BTreeStateAction("BTreeStateAction NewTargetAttack",
				new ParallelSuccessNext("ParallelSuccessNext NewTargetAttack",
						new AINewFirstAttack(goMine, _tTarget, _eActorType, _ePvpActorType),
						new AINewAttackFirstMoveRule(goMine, _tTarget, _eActorType, _ePvpActorType,
								_eMonType, moveSpeed, sightRange),
						new AINewRepeatAttack(goMine, _tTarget, _eActorType, _ePvpActorType),
						new AIEvade(goMine, _eActorType, _ePvpActorType, _CbGetTarget, moveSpeed, _pAiTbl.srEvadeCondition),
						new AINewAttackMoveRule(goMine, _tTarget, _eActorType, _ePvpActorType,
								_eMonType, moveSpeed, sightRange) ) );
	}

	protected BTree.BTreeState _NewWorldBosstargetAttack(float moveSpeed, int sightRange)
	{
		// World bosses get only their own attack and repeat-attack nodes, with no move rule and no
		// evade node.
		return new BTreeStateAction("BTreeStateAction NewTargetAttack",
				new ParallelSuccessNext("ParallelSuccessNext NewTargetAttack",
						new AINewWorldBossAttack(goMine, _tTarget, _eActorType, _ePvpActorType),
						new AINewWorldBossRepeatAttack(goMine, _tTarget, _eActorType, _ePvpActorType) ) );
	}
	#endregion

	#region Coroutines
	protected IEnumerator _AiCorutnReset()
	{
		// Resets once and finishes in the same frame. It does not start ticking; callers pair it
		// with AICORUTN or ONAICORUTN.
		if (_pBTree != null)
			_pBTree.Reset();

		yield break;
	}
	protected IEnumerator _AiCorutn()
	{
		// Ticks once per frame. The null check runs every frame, so setting _pBTree to null ends
		// the loop on the next pass, and the loop never restarts itself.
		while (true)
		{
			if(_pBTree != null)
				_pBTree.SendTick();
			else break;

			yield return null;
		}
	}
	protected IEnumerator _OnAiCorutn(float f)
	{
		// Callers pass 0 for a restart as soon as possible, the stun time, or a skill clip length.
		// The wait always ends by starting the tick, never by resetting the tree.
		yield return new WaitForSeconds(f);
		_SwitchCoroutine(AICORUTN, true);
	}

	protected override void _SkillAniEnd()
	{
		base._SkillAniEnd();

		// A set flag forces one return to looping idle with a 0.3 blend after the base handler has
		// run, then clears itself.
		if(isForcedIdle)
		{
			_SetState(StateType.IDLE, WrapMode.Loop, 0.3f);
			isForcedIdle = false;
		}
	}

	/// <summary>
	/// Given to AIEvade so evasion always reads the live target.
	/// </summary>
	protected Transform _CbGetTarget()
	{
		return _tTarget;
	}

	public void sendMgrEvadeInit(string name)
	{
		// A missing target is ignored, and the evade result is cleared only on an exact name
		// match.
		if(_tTarget == null) return;

		if(_tTarget.name == name)
		{
			isEvadeResult = false;
		}
	}

	public void sendMgrAiOnOff(bool result)
	{
		// The nav path is cleared and stopped whichever way the switch goes.
		_pNma.ResetPath();
		_pNma.PathStop();

		if(!result)
		{
			_SwitchCoroutine(AICORUTNRESET, false);
			_SwitchCoroutine(CO_SKILL_ANI, false);
			_SwitchCoroutine(AICORUTN, false);
			_SwitchCoroutine(ONAICORUTN, null, false);
		}
		else
		{
			// Turning on resets the tree and then asks for a zero-delay start. The tick itself is
			// started through ONAICORUTN, not directly.
			_SwitchCoroutine(AICORUTNRESET, true);
			_SwitchCoroutine(ONAICORUTN, 0, true);
		}
	}

	public void sendMgrAiEnd()
	{
		_pNma.ResetPath();
		_pNma.PathStop();

		// Stops the tick and drops the tree, so later reset and tick coroutines find null and do
		// nothing until _OnActivate builds a new tree.
		_SwitchCoroutine(AICORUTN, false);
		_pBTree = null;
	}



	public void GetInsanityInfo(ref Transform trans, ref string type)
	{
		// A non-null tOwner makes ChangeTarget keep the current target.
		trans = _selfState.tOwner;
		type = _selfState.strSpeTypeName;
	}

	public void AiOnOff(bool result)
	{
		// Unlike sendMgrAiOnOff, this leaves the nav path, the skill animation and an already
		// running tick untouched. Only the reset and the delayed start are switched.
		if(!result)
		{
			_SwitchCoroutine("_AiCorutnReset", false);
			_SwitchCoroutine("_OnAiCorutn", null, false);
		}
		else
		{
			_SwitchCoroutine("_AiCorutnReset", true);
			_SwitchCoroutine("_OnAiCorutn", 0, true);
		}
	}

	public void ChangeTarget(Actor suspect)
	{
		// Dead actors never change target.
		if(_eState == StateType.DEATH) return;

		//현재 타겟이 없을경우는 재세팅이 되는것이다. 위에서는 예외로 나가지만, 밑에서는 예외가 되지 않겠지.
		if(_tTarget == null)
		{
			_tTarget = suspect.transform;
			return;
		}
		// Same or contained name: the suspect already is the target.
		if(_tTarget.name.Contains(suspect.transform.name))
			return;

		Transform trans = null;
		string type = string.Empty;
		GetInsanityInfo(ref trans, ref type);
		// Actors with an owner keep their target.
		if(trans != null) return;

		// A switch needs at least three '+'-separated parts, the last part contained in the
		// suspect's name, and three parts contained in it counted from the front. For example,
		// "Ka+Ka+Ka" against a suspect named "Ka_1" reaches a count of 3 at the third part, so the
		// target switches and the text is emptied. With "Ka+Lo+Ka" the count stops at 2 and
		// nothing changes.
		string[] strA = sbAttacker.ToString().Split('+');
		if(strA.Length < 3) return;

		if(suspect.name.Contains(strA[strA.Length - 1]))
		{
			int nL = strA.Length;
			int nS = 0;
			for(int i = 0; i < nL; i++)
			{
				if(suspect.name.Contains(strA[i]))
				{
					++nS;
				}
				if(nS >= 3)
				{
					this._tTarget = suspect.transform;
					sbAttacker.Remove(0, sbAttacker.Length);
					break;
				}
			}
		}
	}
	#endregion

	#region pvp
	public void SmPvpFight()
	{
		// Starts the tick directly, with no reset and no delay. Heroes also send
		// sendmgrAiTransformer true to the other components on their object.
		_SwitchCoroutine(AICORUTN, true);
		if(_eActorType == ActorType.HERO)
			SendMessage("sendmgrAiTransformer", true);
	}

	public void SmPvpAiReset()
	{
		if (_pBTree != null)
			_pBTree.Reset();
	}

	public void SmPvpResult(PvpResult e)
	{
		//죽지 않는 애들이 코루틴의 방해를 받지 않도록.
		_StopAllCoroutines();

		// Results other than WIN and LOSE play no pose, but their delayed return is still
		// scheduled.
		if(e == PvpResult.WIN)
			_SetState(StateType.VICTORY, WrapMode.Once, 0f);
		else if(e == PvpResult.LOSE)
			_SetState(StateType.DEFEAT, WrapMode.Once, 0f);

		// The wait uses the length of the animation's clip read right after _SetState, so the
		// follow-up state comes when that clip ends.
		if (_Ani)
			_SwitchCoroutine(_PvpEndIdlereturn(_Ani.clip.length, e), true);
	}

	protected IEnumerator _PvpEndIdlereturn(float time, PvpResult e)
	{
		yield return new WaitForSeconds(time);

		// A win returns to looping idle, and a mercenary whose name contains "battaley" is also
		// deactivated. A loss holds DEFEAT_LOOP.
		if(e == PvpResult.WIN)
		{
			_SetState(StateType.IDLE, WrapMode.Loop, 0f);

			if (_eActorType == ActorType.MERCENARY)
			{
				if (name.Contains("battaley"))
					gameObject.SetActive(false);

			}
		}
		else if(e == PvpResult.LOSE)
		{
			_SetState(StateType.DEFEAT_LOOP, WrapMode.Loop, 0f);
		}
	}

	public void SmFindTarget(Transform t)
	{
		_tTarget = t;
	}
	public void SmGetTarget(ActionT1 t)
	{
		// Reports the current target, which may be null, to the caller's callback.
		t.action(_tTarget);
	}
	public void SmAskTargetDis(ActionT1F1 p)
	{
		// Nothing is reported when the callback is null or the base skill has no table row.
		// Otherwise the caller gets the target together with that skill's valid attack range.
		if(p == null) return;

		SkillTbl pSkillTbl = SkillTblMgr.PTR.Find( _iBaseSkillId );
		if(pSkillTbl == null) return;

		p.action( _tTarget, pSkillTbl.fAttackValidRange );
	}
	public override SkillInfo SmInvokeSkill2()
	{
		//스킬 사용관련 코루틴 종료, 주변스킬 발사
		SkillInfo pInfo = base.SmInvokeSkill2();
		// When the base invocation fails, the AI is left untouched.
		if(pInfo == null) return null;

		//Ai쪽 관련 종료
		if(_pBTree != null)
			_pBTree.Reset();

		// Order matters: the tick stops, the old pending start is cancelled, and a new one is
		// scheduled for the skill's clip length, so the AI resumes when the skill animation ends.
		_SwitchCoroutine(AICORUTN, false);
		_SwitchCoroutine(ONAICORUTN, null, false);
		_SwitchCoroutine(ONAICORUTN, pInfo.AnimClip.length, true);

		return pInfo;
	}

	public void SmStandUpAiStart()
	{
		_SwitchCoroutine( ONAICORUTN, 0, true );
	}

	protected void SmSwitchAiOnOff(B2 data)
	{
		// Both branches forward b1. b2 only decides whether an attacking actor also has
		// isForcedIdle cleared.
		bool bResult = data.b2;

		//스탠드업을 하고있지 않을때
		if(!bResult) SmSwitchAiOnOff(data.b1);
		//스탠드업을 하고있을때
		else
		{
			if(_eState == StateType.ATTACK)
			{
				SmSwitchAiOnOff(data.b1);
				isForcedIdle = false;
			}
			else SmSwitchAiOnOff(data.b1);
		}
	}
	IEnumerator SmSwitchAiOnOffCo(bool result)
	{
		while(true)
		{
			yield return null;

			// Waits frame by frame while the actor is down, standing up, attacking or appearing.
			// The switch is then applied once and the coroutine ends.
			if (_eState == StateType.DOWN || _eState == StateType.STANDUP || _eState == StateType.ATTACK ||
				_eState == StateType.APPEAR)
			{
				continue;
			}
			else
			{
				if(result == false)
				{
					if(_pBTree != null)
						_pBTree.Reset();

					// User actors store the flag on the team's hero and transformer. If the active
					// hero is locked in a step move, the coroutine stops here, leaving the tick
					// and reset coroutines as they are.
					if(IsUser())
					{
						TeamMgr.PTR.GetHero()._AiSwicthOnOff = false;
						if(TeamMgr.PTR.GetTransformer() != null)
						{
							TeamMgr.PTR.GetTransformer()._AiSwicthOnOff = false;
						}

						Hero pHero = TeamMgr.PTR.GetActiveHero();
						if (pHero && pHero.bStepMoveActionLock)
							yield break;
					}
					else
					{
						_AiSwicthOnOff = false;
					}

					// After the skill context is reset and the actor returns to idle, the nav
					// agent resumes rather than stops.
					SkillContext.Reset();
					_SetState(StateType.IDLE, WrapMode.Loop, 0.3f);
					_pNma.ResetPath();
					_pNma.Resume();

					// Only outside PvP do user actors tell their own components to lift movement
					// prevention and turn off the transformer AI.
					if (IsUser() && !PlayMode.bIsPvp)
					{
						SendMessage("SmMovingPrevent", false);
						SendMessage("SmMoveControlResult", false);
						SendMessage("sendmgrAiTransformer", false);
					}

					_SwitchCoroutine(AICORUTNRESET, false);
					_SwitchCoroutine(AICORUTN, false);
				}
				else
				{
					// The nav agent is switched on before any flag or coroutine changes.
					_pNma.Switch(true);

					if(IsUser())
					{
						// In PvP the user's own flag is set false, and non-user actors get false
						// as well, yet the tick still starts below.
						if(!PlayMode.bIsPvp)
						{
							TeamMgr.PTR.GetHero()._AiSwicthOnOff = true;
							if(TeamMgr.PTR.GetTransformer() != null)
							{
								TeamMgr.PTR.GetTransformer()._AiSwicthOnOff = true;
							}
						
							Hero pHero = TeamMgr.PTR.GetActiveHero();
							if (pHero && pHero.bStepMoveActionLock)
								yield break;

							//단독 현재 조작중인 캐릭터가 비활성화 상태가 아닐때만
							//즉 파티플레이였을때
							if(goMine.activeInHierarchy)
							{
								SendMessage("SmMovingPrevent", true);
								SendMessage("sendmgrAiTransformer", true);
							}
						}
						else  _AiSwicthOnOff = false;
					}
					else  _AiSwicthOnOff = false;

					// Reset is requested before the tick so the first tick runs on a fresh tree.
					_SwitchCoroutine(AICORUTNRESET, true);
					_SwitchCoroutine(AICORUTN, true);
				}
			}
			break;
		}
	}

	protected void SmSwitchAiOnOff(bool aiResult)
	{
		// Dead actors ignore the switch.
		if (_eState == StateType.DEATH) return;

		Hero pHero = null;
		// Outside PvP, heroes and transformers drop the request while the active hero is locked in
		// a step move.
		if(_eActorType == ActorType.HERO || _eActorType == ActorType.TRANSFORMER)
		{
			if(PlayMode.bIsPvp)
			{
				if(PvpMgr.PTR.IsMyTeam(transform))
				{
					pHero = PvpMgr.PTR.GetMyHero;
				}
				else
				{
					pHero = PvpMgr.PTR.GetOtherHero;
				}
			}
			else
			{
				pHero = TeamMgr.PTR.GetActiveHero();
				if (pHero && pHero.bStepMoveActionLock)
					return;
			}
		}

		// Started by method name, so the name string must match SmSwitchAiOnOffCo.
		StartCoroutine("SmSwitchAiOnOffCo", aiResult);
	}

	protected void SmAiResetOn()
	{
		if (_eState == StateType.DEATH) return;
		// Started by method name, so the string must match SmAiResetOnCo.
		StartCoroutine("SmAiResetOnCo");
	}

	IEnumerator SmAiResetOnCo()
	{
		while(true)
		{
			yield return null;

			// Waits through the same blocking states as SmSwitchAiOnOffCo, then runs one full
			// reset cycle.
			if (_eState == StateType.DOWN || _eState == StateType.STANDUP || _eState == StateType.ATTACK ||
				_eState == StateType.APPEAR)
			{
				continue;
			}
			else
			{
				if(_pBTree != null)
					_pBTree.Reset();

				// The flag is lowered while coroutines are stopped and the actor returns to idle,
				// then raised again before reset and tick restart.
				_AiSwicthOnOff = false;
				_StopAllCoroutines();

				SkillContext.Reset();
				_SetState(StateType.IDLE, WrapMode.Loop, 0.3f);
				_pNma.ResetPath();
				_pNma.Resume();

				_AiSwicthOnOff = true;

				_SwitchCoroutine(AICORUTNRESET, true);
				_SwitchCoroutine(AICORUTN, true);

				// Only active user objects outside PvP get movement prevention and transformer AI
				// turned back on.
				if (IsUser() && !PlayMode.bIsPvp && gameObject.activeSelf)
				{
					SendMessage("SmMovingPrevent", true);
					SendMessage("sendmgrAiTransformer", true);
				}
			}

			break;
		}
	}

	protected void SmAiSkillUse(float time)
	{
		// Pauses the AI for time seconds. The tree is reset, the path cleared, and the tick
		// restarted through a delayed start.
		if(_pBTree != null)
			_pBTree.Reset();
		
		_pNma.ResetPath();
		_pNma.Resume();

		_SwitchCoroutine(AICORUTN, false);
		_SwitchCoroutine(ONAICORUTN, time, true);
	}

	protected void SmSkillUseOnOff(bool result)
	{
		// Turning off stops the tick without cancelling a pending delayed start. Turning on only
		// schedules a zero-delay start.
		if(!result)
		{
			if ( _pBTree != null)
				_pBTree.Reset();

			_pNma.ResetPath();
			_pNma.Resume();

			_SwitchCoroutine(AICORUTN, false);
		}
		else
		{
			_SwitchCoroutine(ONAICORUTN, 0, true);
		}
	}

	public void SmAiStepMove(bool aiResult)
	{
		// User actors respond only during auto battle.
		if(IsUser() && !TeamMgr.PTR.bIsAutoBattle) return;

		// False ends the step move: the actor goes back to idle and the reset and tick coroutines
		// restart. True pauses the AI by resetting the tree and stopping both the tick and any
		// pending start. User actors get movement prevention in both cases.
		if(!aiResult)
		{
			_SetState( StateType.IDLE, WrapMode.Loop, 0.3f );
			_SwitchCoroutine(AICORUTNRESET, true);
			_SwitchCoroutine(AICORUTN, true);
			if(IsUser()) SendMessage("SmMovingPrevent", true);
		}
		else
		{
			if(_pBTree != null)
				_pBTree.Reset();

			_SwitchCoroutine(AICORUTN, false);
			_SwitchCoroutine(ONAICORUTN, null, false);

			if(IsUser()) SendMessage("SmMovingPrevent", true);
		}
	}
	#endregion

	#region ai용 탐색 시스템
	#region 선가중치찾기
	public void sendmgrTargetFirstSerch(ActionT1B1 result)
	{
		// The callback first gets (null, false) as the default and is called again with (t, true)
		// only on a hit. The range comes from the table, or is 100 for ENEMY_STEP.
		EnemySerch eSerch = EnemySerchEnumSetting(_pAiTbl.srEnemySearch);
		AttackTarget eATarget = AttackTargetEnumSetting(_pAiTbl.srAttackTarget1);

		result.action(null, false);
		float fMeter = _pAiTbl.iEnemySearchMeter;
		if(eSerch == EnemySerch.ENEMY_STEP)
		{
			fMeter = 100f;
		}

		// Monsters and opposing mercenaries (OTHER_MERCENARY1/2) search the team side. Every other
		// actor searches monsters.
		Transform t = null;
		if(_eActorType != ActorType.MON)
		{
			if(_eActorType == ActorType.MERCENARY)
			{
				if(_ePvpActorType == PvpActorType.OTHER_MERCENARY1 || _ePvpActorType == PvpActorType.OTHER_MERCENARY2)
				{
					t = TargetTeamSerch(fMeter, eATarget);
				}
				else t = TargetMonSerch(fMeter, eATarget);
			}
			else t = TargetMonSerch(fMeter, eATarget);
		}
		else t = TargetTeamSerch(fMeter, eATarget);

		if(t == null)
		{
			return;
		}

		result.action(t, true);
	}

	public void sendmgrTargetSecondSerch(ActionT1B1 result)
	{
		EnemySerch eSerch = EnemySerchEnumSetting(_pAiTbl.srEnemySearch);
		// Same as the first search but uses the second attack-target kind, and it reports (t,
		// true) even when t is null.
		AttackTarget eATarget = AttackTargetEnumSetting(_pAiTbl.srAttackTarget2);

		result.action(null, false);
		float fMeter = _pAiTbl.iEnemySearchMeter;
		if(eSerch == EnemySerch.ENEMY_STEP)
		{
			fMeter = 100f;
		}

		Transform t = null;
		if(_eActorType != ActorType.MON)
		{
			if(_eActorType == ActorType.MERCENARY)
			{
				if(_ePvpActorType == PvpActorType.OTHER_MERCENARY1 || _ePvpActorType == PvpActorType.OTHER_MERCENARY2)
				{
					t = TargetTeamSerch(fMeter, eATarget);
				}
				else t = TargetMonSerch(fMeter, eATarget);
			}
			else t = TargetMonSerch(fMeter, eATarget);
		}
		else t = TargetTeamSerch(fMeter, eATarget);

		result.action(t, true);
	}

	public void sendmgrTargetThirdSerch(ActionT1B1 result)
	{
		EnemySerch eSerch = EnemySerchEnumSetting(_pAiTbl.srEnemySearch);
		AttackTarget eATarget = AttackTargetEnumSetting(_pAiTbl.srAttackTarget3);
		// Conditions come from the first detail column. The threshold percent comes from
		// iAttackTarget3Detail_2.
		AttackTargetDetail eATDetail = AttackTargetSerchDetail(_pAiTbl.srAttackTarget3Detail_1);

		result.action(null, false);

		//몬은 내리고 보고
		if(_eActorType == ActorType.MON)
		{
			return;
		}


		float fMeter = _pAiTbl.iEnemySearchMeter;
		if(eSerch == EnemySerch.ENEMY_STEP)
		{
			fMeter = 100f;
		}


		// In stage mode, opposing mercenaries skip the HP conditions and go straight to the
		// search.
		if(!(PlayMode.eGameMode == GameMode.STAGE && (_ePvpActorType == PvpActorType.OTHER_MERCENARY1
				|| _ePvpActorType == PvpActorType.OTHER_MERCENARY2)))
		{
			switch(eATDetail)
			{
				case AttackTargetDetail.TARGET_HERO_HP_DOWN:

					//타겟타입이 영웅이면서, 조건이 체력이하일때
					if(_eActorType == ActorType.HERO || _eActorType == ActorType.TRANSFORMER)
					{
						result.action(null, false);
						return;
					}
					else
					{
						Hero pMostValuable = TeamMgr.PTR.GetActiveHero();
				
						float fHerosHp = pMostValuable.pStats.getMaxHp() * ( _pAiTbl.iAttackTarget3Detail_2 * 0.01f );
						if( pMostValuable.pStats.getHp() > (int)fHerosHp)
						{
							result.action(null, false);
							return;
						}
						
						if(pMostValuable._tTarget == null)
						{
							result.action(null, false);
							return;
						}
						
						if(eATarget == AttackTarget.ATTACK_PCATK)
						{
							result.action(pMostValuable._tTarget, true);
							return;
						}
					}

					break;

				case AttackTargetDetail.TARGET_ME_HP_DOWN:

					// Same threshold rule applied to this actor's own HP.
					float fMeHp = pStats.getMaxHp() * ( _pAiTbl.iAttackTarget3Detail_2 * 0.01f );
					if( pStats.getHp() > (int)fMeHp)
					{
						result.action(null, false);
						return;
					}

					break;

				case AttackTargetDetail.TARGET_BOSS:
					break;
			}
		}
		


		Transform t = null;
		if(_eActorType != ActorType.MON)
		{
			if(_eActorType == ActorType.MERCENARY)
			{
				if(_ePvpActorType == PvpActorType.OTHER_MERCENARY1 || _ePvpActorType == PvpActorType.OTHER_MERCENARY2)
				{
					t = TargetTeamSerch(fMeter, eATarget);
				}
				else t = TargetMonSerch(fMeter, eATarget);
			}
			else t = TargetMonSerch(fMeter, eATarget);
		}
		else t = TargetTeamSerch(fMeter, eATarget);

		if(t == null)
		{
			result.action(null, false);
			return;
		}

		result.action(t, true);
	}

	public void sendmgrTargetLastSerch(ActionT1B1 result)
	{

		result.action(null, false);

		// Mercenaries may keep their current target instead of searching. This happens without
		// path finding when the table says PATH_HRCOPY, and with path finding when the
		// after-battle action is "POSITION". In either case, a missing target leaves only the
		// false default.
		Pathfinding eSearch = PathFindingEnumSetting(_pAiTbl.srPathFinding);
		if(_eActorType == ActorType.MERCENARY)
		{
			if(bPathFinding == false)
			{
				if(eSearch == Pathfinding.PATH_HRCOPY)
				{
					if(_tTarget != null)
						result.action(_tTarget, true);
					return;
				}
			}
			else
			{
				if(_pAiTbl.srAfterBattleAction == "POSITION")
				{
					if(_tTarget != null)
						result.action(_tTarget, true);
					return;
				}
			}
		}


		// Otherwise the nearest enemy within 100 is reported as true, even when none is found.
		Transform t = null;
		if(_eActorType != ActorType.MON)
		{
			if(_eActorType == ActorType.MERCENARY)
			{
				if(_ePvpActorType == PvpActorType.OTHER_MERCENARY1 || _ePvpActorType == PvpActorType.OTHER_MERCENARY2)
				{
					t = TargetTeamSerch(100, AttackTarget.ATTACK_NEAR);
				}
				else t = TargetMonSerch(100, AttackTarget.ATTACK_NEAR);
			}
			else t = TargetMonSerch(100, AttackTarget.ATTACK_NEAR);
		}
		else t = TargetTeamSerch(100, AttackTarget.ATTACK_NEAR);

		result.action(t, true);
	}

	public void sendmgrSpotmove(ActionT1B1 result)
	{
		// Only stage mode answers. In other modes the callback is never called.
		if(PlayMode.eGameMode == GameMode.STAGE)
		{
			result.action(null, false);

			Transform t = StageMgr.PTR.FindForwardSpot(transform.position);

			result.action(t, true);
		}
	}
		
	//주로 영웅들의 타겟 탐색 기준.
	public Transform TargetTeamSerch(float range, AttackTarget target)
	{
		Transform tReturn = null;

		// ATTACK_ATKPC falls back to a plain nearest search. ATTACK_ATKME tries this actor's own
		// attackers first and then the nearest. Kinds not listed, such as ATTACK_PCATK or
		// ATTACK_BOSS, return null.
		switch(target)
		{
			case AttackTarget.ATTACK_NEAR:
			case AttackTarget.ATTACK_DISTANT:
				TeamMgr.PTR.TeamsDist(ref tReturn, tfMine, _selfState, range, target);
				break;
			case AttackTarget.ATTACK_HPMIN:
			case AttackTarget.ATTACK_HPMAX:
				TeamMgr.PTR.TeamsHp(ref tReturn, tfMine, _selfState, range, target);
				break;
			case AttackTarget.ATTACK_ATKPC:
				TeamMgr.PTR.TeamsDist(ref tReturn, tfMine, _selfState, range, AttackTarget.ATTACK_NEAR);
				break;

			case AttackTarget.ATTACK_ATKME:
				TeamMgr.PTR.TeamsMyTarget(ref tReturn, tfMine, _selfState, range, AttackTarget.ATTACK_NEAR);
				if(tReturn == null)
				{
					TeamMgr.PTR.TeamsDist(ref tReturn, tfMine, _selfState, range, AttackTarget.ATTACK_NEAR);
				}
				break;
		}
			

		return tReturn;
	}

	public void sendmgrBossTargetSerch(ActionT1B1 result)
	{
		result.action(null, false);

		Transform target = null;

		// Non-monsters get the nearest monster within 100. Monsters get null, still reported as
		// true.
		if(_eActorType != ActorType.MON)
		{
			Transform monTarget = null;
			MonMgr.PTR.EnemysDist(ref monTarget, tfMine.position, _selfState, 100f, AttackTarget.ATTACK_NEAR);
			target = monTarget;
		}

		result.action(target, true);
	}

	//pvp전투 용 타겟 geter
	public void sendmgrPvpTargetSerch(ActionT2 result)
	{
		// Priority order: the team-wide target set for the player's own side, if active; then the
		// HP-detail rules; then the first kind within the table range; then the second kind within
		// that range; then the second kind within 100. If all of these fail, only the initial null
		// remains.
		result.action(null);

		EnemySerch eSerch = EnemySerchEnumSetting(_pAiTbl.srEnemySearch);
		AttackTarget eATarget = AttackTargetEnumSetting(_pAiTbl.srAttackTarget1);
		AttackTargetDetail eATDetail = AttackTargetSerchDetail(_pAiTbl.srAttackTarget3Detail_1);

		float fMeter = _pAiTbl.iEnemySearchMeter;
		if(eSerch == EnemySerch.ENEMY_STEP)
		{
			fMeter = 100f;
		}


		//화면 내에 누군가에 의해 적합한 타겟이 지정되었다면 해당 타겟을 우선으로 쫒는다.
		Transform t = null;
		if(PvpMgr.PTR.IsMyTeam(transform) && PvpMgr.PTR.GetMyTeamTarget != null && PvpMgr.PTR.GetMyTeamTarget.gameObject.activeInHierarchy)
		{
			t = PvpMgr.PTR.GetMyTeamTarget.transform;
			result.action(t);
			return;
		}


		switch(eATDetail)
		{
			case AttackTargetDetail.TARGET_HERO_HP_DOWN:

				// Unlike the stage search, both PvP HP rules need HP strictly below the threshold,
				// and they only trigger an early search. A miss falls through to the normal order.
				if(_eActorType == ActorType.MERCENARY)
				{
					Hero pMostValuable = PvpMgr.PTR.GetRealHero(transform);

					if(pMostValuable != null)
					{
						float fHerosHp = pMostValuable.pStats.getMaxHp() * ( _pAiTbl.iAttackTarget3Detail_2 * 0.01f );
						if( pMostValuable.pStats.getHp() < (int)fHerosHp)
						{
							t = TargetPvpTeamSerch(fMeter, eATarget);
							if(t)
							{
								result.action(t);
								return;
							}
						}
					}
				}

				break;

			case AttackTargetDetail.TARGET_ME_HP_DOWN:

				float fMeHp = pStats.getMaxHp() * ( _pAiTbl.iAttackTarget3Detail_2 * 0.01f );
				if( pStats.getHp() < (int)fMeHp)
				{
					t = TargetPvpTeamSerch(fMeter, eATarget);
					if(t)
					{
						result.action(t);
						return;
					}
				}

				break;
		}

		//선가중치에 합당한 타겟 반경에서 먼저 검색한다.
		t = TargetPvpTeamSerch(fMeter, eATarget);
		if(t)
		{
			result.action(t);
			return;
		}
		//못찾았을때는 지가중치에 해당하는 타겟을 우선으로한다.
		eATarget = AttackTargetEnumSetting(_pAiTbl.srAttackTarget2);
		t = TargetPvpTeamSerch(fMeter, eATarget);
		if(t)
		{
			result.action(t);
			return;
		}
		//그래도 못찾았을때는 범위를 갱신한후 지가중치에 해당하는 타겟을 우선으로한다.
		t = TargetPvpTeamSerch(100f, eATarget);
		if(t)
		{
			result.action(t);
			return;
		}
	}

	//주로 영웅들의 타겟 탐색 기준.
	public Transform TargetPvpTeamSerch(float range, AttackTarget target)
	{
		Transform tReturn = null;

		// ATTACK_ATKPC and ATTACK_ATKME both ask for ATTACK_ATKME attackers. ATTACK_PCATK asks
		// with its own kind. All three fall back to the nearest enemy. ATTACK_BOSS and unlisted
		// kinds return null.
		switch(target)
		{
			case AttackTarget.ATTACK_NEAR:
			case AttackTarget.ATTACK_DISTANT:
				PvpMgr.PTR.TeamsDist(ref tReturn, tfMine, _selfState, range, target);
				break;
			case AttackTarget.ATTACK_HPMIN:
			case AttackTarget.ATTACK_HPMAX:
				PvpMgr.PTR.TeamsHp(ref tReturn, tfMine, _selfState, range, target);
				break;
			case AttackTarget.ATTACK_ATKPC:
			case AttackTarget.ATTACK_ATKME:
				PvpMgr.PTR.TeamsMyTarget(ref tReturn, tfMine, range, AttackTarget.ATTACK_ATKME);
				if(tReturn == null)
				{
					PvpMgr.PTR.TeamsDist(ref tReturn, tfMine, _selfState, range, AttackTarget.ATTACK_NEAR);
				}
				break;	

			//적이 공격하는 팀 기준 (전체 다 때려라.)
			case AttackTarget.ATTACK_PCATK:
				PvpMgr.PTR.TeamsMyTarget(ref tReturn, tfMine, range, target);
				if(tReturn == null)
				{
					PvpMgr.PTR.TeamsDist(ref tReturn, tfMine, _selfState, range, AttackTarget.ATTACK_NEAR);
				}
				break;
		}


		return tReturn;
	}

	//주로 몹들의 타겟 탐색 기준.
	public Transform TargetMonSerch(float range, AttackTarget target)
	{
		Transform tReturn = null;

		// In stage mode, a second query over enemy mercenaries receives the monster result through
		// the same ref.
		switch(target)
		{
			case AttackTarget.ATTACK_NEAR:
			case AttackTarget.ATTACK_DISTANT:
				MonMgr.PTR.EnemysDist(ref tReturn, tfMine.position, _selfState, range, target);
				//스테이지만
				if(PlayMode.eGameMode == GameMode.STAGE)
				{
					StageMgr.PTR.EnemyMercenarysDist(ref tReturn, tfMine.position, _selfState, range, target);
				}
				break;
			case AttackTarget.ATTACK_HPMIN:
			case AttackTarget.ATTACK_HPMAX:
				MonMgr.PTR.EnemysHp(ref tReturn, tfMine.position, _selfState, range, target);

				//스테이지만
				if(PlayMode.eGameMode == GameMode.STAGE)
				{
					StageMgr.PTR.EnemyMercenarysHp(ref tReturn, tfMine.position, _selfState, range, target);
				}
				break;
			case AttackTarget.ATTACK_ATKPC:
			case AttackTarget.ATTACK_ATKME:
				
				GameObject goTarget = null;

				// ATTACK_ATKPC looks for enemies targeting the active hero's object, and
				// ATTACK_ATKME for those targeting this object. On a miss it falls back to the
				// nearest. The stage mercenary fallback still passes the original kind.
				if(target == AttackTarget.ATTACK_ATKPC)
				{
					goTarget = TeamMgr.PTR.ActiveHero();
				}
				//검색 서클이 나의 공격 대상
				else if(target == AttackTarget.ATTACK_ATKME)
				{
					goTarget = gameObject;
				}
				MonMgr.PTR.EnemysTarget(ref tReturn, tfMine.position, goTarget, _selfState, range, target);

				if(tReturn == null)
				{
					MonMgr.PTR.EnemysDist(ref tReturn, tfMine.position, _selfState, range, AttackTarget.ATTACK_NEAR);

					//스테이지만
					if(PlayMode.eGameMode == GameMode.STAGE)
					{
						StageMgr.PTR.EnemyMercenarysDist(ref tReturn, tfMine.position, _selfState, range, target);
					}
				}
				break;
			case AttackTarget.ATTACK_BOSS:
				// Picks a boss-type monster without any range limit.
				MonMgr.PTR.EnemyTypeTarget(ref tReturn, MonType.BOSS);
				break;
		}

		return tReturn;
	}
		
	/// <summary>
	/// Returns true only when the target is in range and the actor has been stopped and set to
	/// idle. It returns false with no target, while damaged (also stopping the path), or while
	/// running toward the target.
	/// </summary>
	protected bool GoToTargetMoveResult(float targetDist, float speed)
	{
		if( _tTarget == null)
		{
			return false;
		}

		if(_eState == StateType.DAMAGE)
		{
			_pNma.ResetPath();
			_pNma.PathStop();
			return false;
		}
		float fReaction = 0.3f;
		if(_eActorType == ActorType.TRANSFORMER)
		{
			fReaction = 0.0f;
		}


		// When the target has a center child, the squared distance to it is compared with
		// targetDist squared. Otherwise the target's pivot is used with 0.5 added. For targetDist
		// 2 that is 4 versus 6.25, so an actor 2.3 away (5.29) runs toward a center child but
		// stops beside a plain target.
		Transform cPos = _tTarget.FindChild("ExtraPosition/Position_Center");
		if(cPos != null)
		{
			float dist = (transform.position - cPos.position).sqrMagnitude;
			
			if( dist > (targetDist * targetDist) )
			{
				_pNma.SetDestination(cPos.position, speed);
				// The center-child branch always blends with 0.3, so transformers get their zero
				// reaction time only in the other branch.
				_SetState(StateType.RUN, WrapMode.Loop, 0.3f);
				return false;
			}
		}
		else
		{
			float dist = (transform.position - _tTarget.position).sqrMagnitude;
			if( dist > (targetDist + 0.5f) * (targetDist + 0.5f) )
			{
				_pNma.SetDestination(_tTarget.position, speed);
				_SetState(StateType.RUN, WrapMode.Loop, fReaction);
				return false;
			}
		}

		_pNma.ResetPath();
		_pNma.PathStop();
		_SetState(StateType.IDLE, WrapMode.Loop, fReaction);
		return true;
	}
	#endregion
	public bool checkSecondAttack()
	{
		// HPUP needs HP strictly above the percentage in iSecondActionDetail_2, and HPDOWN
		// strictly below it. Unknown conditions return false.
		switch(_pAiTbl.srSecondActionDetail_1)
		{
			case "HPUP":
				if(pStats.getHp() > pStats.getMaxHp()*(_pAiTbl.iSecondActionDetail_2*0.01f))
				{
					return true;
				}
				else
					return false;
			case "HPDOWN":
				if(pStats.getHp() < pStats.getMaxHp()*(_pAiTbl.iSecondActionDetail_2*0.01f))
				{
					return true;
				}
				else
					return false;
			//idle로 돌았을때 팀의 hp비율이 어떻냐.
			case "TEAMDOWN":
				//current 스테이지 아닌데도, 우선 지가중이 gMine > gTeam으로 간다.
				//그과정에서 hp업에 대해서도 연산을 실행 하는데, 스테이지가 아닐 때. 
				//충돌이 생기기 때문에 예외를 둠. 근데, 이걸 넣게 되면, 인던이나 다른 컨텐츠 모드가 생길 때 또 수정되어야함.
				//몬은 공용으로 사용 되는 readyai이기 때문에 
				GameMode eMode = PlayMode.eGameMode;
				switch(eMode)
				{
					case GameMode.STAGE:

						// A stage monster returns true as soon as any active enemy is below its
						// own percentage of max HP.
						if(_eActorType == ActorType.MON)
						{
							///모든 몬의 현재 체력으로 접근해야함.
							List<Enemy> pMons = new List<Enemy>();
							MonMgr.PTR.GetEnemys(ref pMons);
							
							for(int i = 0; i < pMons.Count; i++)
							{
								Enemy pEnemy = pMons[i];
								if(!pEnemy.gameObject.activeInHierarchy) continue;
			
								if( pEnemy.pStats.getHp() < pEnemy.pStats.getMaxHp() * (_pAiTbl.iSecondActionDetail_2 * 0.01f) )
								{
									return true;
								}
							}
						}
						else
						{
							// Stage non-monsters sum the hero and all non-null mercenaries. For
							// example, 400/1000 plus 300/500 gives 700, which is below 1500 × 0.5
							// = 750 with a detail value of 50, so the result is true.
							int nTeamsMaxHp = 0;
							int nTeamsCurHp = 0;
							
							//중요하거나 라이프값에 영향을 줄만한 캐릭터에 따른 임시변수 조작
							Hero pHero = TeamMgr.PTR.GetHero();
							if(pHero != null)
							{
								nTeamsMaxHp += pHero.pStats.getMaxHp();
								nTeamsCurHp += pHero.pStats.getHp();
							}
							
							//가변.
							List<Mercenary> pList = TeamMgr.PTR.GetMercenaryList();
							for(int i = 0; i < pList.Count; i++)
							{
								Mercenary pMercenary = pList[i];
								if(pMercenary == null) continue;
								
								nTeamsMaxHp += pMercenary.pStats.getMaxHp();
								nTeamsCurHp += pMercenary.pStats.getHp();
							}
							
							if(nTeamsCurHp < nTeamsMaxHp * (_pAiTbl.iSecondActionDetail_2 * 0.01f))
							{
								return true;
							}
						}
						break;
					//대부분의 경우에 체력변화는 현피컨텐츠에서 발생될 것이기 때문에 있는것.
					default:
						if(pStats.getHp() < pStats.getMaxHp() * (_pAiTbl.iSecondActionDetail_2 * 0.01f))
						{
							return true;
						}
						break;
				}
				return false;
		}
		return false;
	}

	public string ReturnSecondAttack()
	{
		// Defaults to the first action. It switches to the second action under the same conditions
		// as checkSecondAttack, except that stage non-monsters never switch because no team sum is
		// taken.
		string s = _pAiTbl.srFirstAction;
		switch(_pAiTbl.srSecondActionDetail_1)
		{
		case "HPUP":
			if(pStats.getHp() > pStats.getMaxHp()*(_pAiTbl.iSecondActionDetail_2*0.01f))
			{
				s = _pAiTbl.srSecondAction;
			}
			break;
		case "HPDOWN":
			if(pStats.getHp() < pStats.getMaxHp()*(_pAiTbl.iSecondActionDetail_2*0.01f))
			{
				s = _pAiTbl.srSecondAction;
			}
			break;
			//idle로 돌았을때 팀의 hp비율이 어떻냐.
		case "TEAMDOWN":
			//current 스테이지 아닌데도, 우선 지가중이 gMine > gTeam으로 간다.
			//그과정에서 hp업에 대해서도 연산을 실행 하는데, 스테이지가 아닐 때. 
			//충돌이 생기기 때문에 예외를 둠. 근데, 이걸 넣게 되면, 인던이나 다른 컨텐츠 모드가 생길 때 또 수정되어야함.
			//몬은 공용으로 사용 되는 readyai이기 때문에 
			GameMode eMode = PlayMode.eGameMode;
			switch(eMode)
			{
			case GameMode.STAGE:
				
				if(_eActorType == ActorType.MON)
				{
					///모든 몬의 현재 체력으로 접근해야함.
					List<Enemy> pMons = new List<Enemy>();
					MonMgr.PTR.GetEnemys(ref pMons);
					
					for(int i = 0; i < pMons.Count; i++)
					{
						Enemy pEnemy = pMons[i];
						if(!pEnemy.gameObject.activeInHierarchy) continue;

						if( pEnemy.pStats.getHp() < pEnemy.pStats.getMaxHp() * (_pAiTbl.iSecondActionDetail_2 * 0.01f) )
						{
							s = _pAiTbl.srSecondAction;
							break;
						}
					}
				}
				break;
			default:
				
				if( pStats.getHp() < pStats.getMaxHp() * (_pAiTbl.iSecondActionDetail_2 * 0.01f) )
				{
					s = _pAiTbl.srSecondAction;
				}
				break;
			}
			break;
		}
		return s;
	}

	public void sendmgrSecondAttackCondition(ActionB1 retult)
	{
		// Forwards checkSecondAttack's result to the callback.
		bool bReturn = checkSecondAttack();

		retult.action(bReturn);
	}
	#endregion

	#region AI 행동 및 회피 매서드
	public void sendmgrAttackMoveEnd(ActionState1B1 result)
	{
		// Each call first reports false. MOVETARGET finishes at once with low-quality avoidance. A
		// missing or disabled agent also finishes.
		result.action(false);


		//공격 후 무브 룰에 따른 조건문 분기
		if(_pAiTbl.srAttackMoveRule == "MOVETARGET")
		{
			_pNma.setObstacleAvoidanceType(_eActorType, _eMonType, ObstacleAvoidanceType.LowQualityObstacleAvoidance);
			result.action(true);
		}
		//공격 후 아무것도 하지 않는 조건인 doNothing이 있었으나, 아예 일어나지 않는 룰이 타당해서 지양하기로 함.
		//_pNma는 무조건 있어야함. 아마도 유닛형변환의 버그같음.
		else if(_pNma._Nma == null || !_pNma._Nma.enabled)
		{
			result.action(true);
		}
		else
		{
			// While damaged, movement stops and the step is not finished.
			if(_eState == StateType.DAMAGE)
			{
				_pNma.ResetPath();
				_pNma.PathStop();
				result.action(false);
				return;
			}

			//펫으로 인해 원하지 않는 이동사태가 발생됨을 방지함.
			if(_pNma._Nma.velocity != Vector3.zero)
			{
				result.action(false);
				return;
			}

			//아직 도착을 안햇궁. 다시 태스크 시작!
			float fRange = (transform.position - _pNma._Nma.destination).sqrMagnitude;
			// Arrival means within 0.5 units (0.25 squared). Arrival stops the path, sets idle,
			// restores low-quality avoidance and reports true. Otherwise the same destination is
			// set again and false is reported.
			if(fRange < 0.25f)
			{
				_pNma.ResetPath();
				_pNma.PathStop();

				_SetState(StateType.IDLE, WrapMode.Loop, 0.3f);
				_pNma.setObstacleAvoidanceType(_eActorType, _eMonType, ObstacleAvoidanceType.LowQualityObstacleAvoidance);
				result.action(true);	
			}
			else
			{
				_pNma.SetDestination(_pNma._Nma.destination, MoveSpeed);
				_SetState(StateType.RUN, WrapMode.Loop, 0.3f);	//배회하는 것처럼 보이기위해, 갱신한다.
				result.action(false);
			}
		}
	}

	//capture 후의 액션은 아니고, step에서 nextPos를 받으니, init함.
	public void sendmgrAiNextStepMove( Vector3 nextPos )
	{
		// Dead actors, and user actors outside auto battle, ignore the step.
		if (_eState == StateType.DEATH)
			return;

		if(IsUser() && !TeamMgr.PTR.bIsAutoBattle) return;

		// Users and mercenaries stop ticking and resume the path before the move coroutine starts.
		if(IsUser() || _eActorType == ActorType.MERCENARY )
		{
			_pNma.ResetPath();
			_pNma.Resume();
			_SwitchCoroutine(AICORUTN, false);
		}

		// Started by method name for every actor type, including monsters, whose coroutine ends
		// after its first frame.
		StartCoroutine("aiMoveCoroutine", nextPos);
	}
	IEnumerator aiMoveCoroutine(Vector3 nextPos)
	{
		while(true)
		{
			yield return null;
			if(_eActorType == ActorType.MON)
			{
				yield break;
			}

			//지가 주인(자신과, 변형체유닛이)
			if(_eActorType == ActorType.HERO || _eActorType == ActorType.TRANSFORMER)
			{
				Hero pMostValuable = TeamMgr.PTR.GetHero();
				if(pMostValuable)
				{
					//마프 처리후 next가 null 일수도
					if( pMostValuable._NextStepMove == null )
						yield break;
	
					pMostValuable.bStepMoveActionLock = true;
                    pMostValuable._bIsAtkPressed = false;
				}

				pMostValuable = TeamMgr.PTR.GetTransformer();
				if(pMostValuable)
				{
					if( pMostValuable._NextStepMove == null )
						yield break;
					
					pMostValuable.bStepMoveActionLock = true;
					pMostValuable._bIsAtkPressed = false;
				}
			}

			// Waits while attacking, then runs to nextPos at 18 for mercenaries and 20 for
			// everyone else.
			if(_eState == StateType.ATTACK)
			{
				continue;
			}
			else
			{
				if(_eActorType == ActorType.MERCENARY)
					_pNma.SetDestination(nextPos, 18f);
				else
					_pNma.SetDestination(nextPos, 20f);

				_SetState(StateType.RUN, WrapMode.Loop, 0.3f);
			}

			break;
		}
	}

	public void sendmgrAiAfterAttack(bool result)
	{
		isAfterAttack = result;
	}

	public void sendmgrAiAfterAttackCheck(ActionB1 result)
	{
		result.action(isAfterAttack);
	}

	//evasion에서 보낸 결과를
	public void sendmgrEvadeMove(Vector3 pos)
	{
		// Moves at this actor's move speed and enters looping EVADE.
		_pNma.SetDestination(pos, MoveSpeed);
		_SetState(StateType.EVADE, WrapMode.Loop, 0.3f);
	}

	public void sendmgrHelperSetting(ActionT1B1 result)
	{
		// Answers only while the helper is around helping; the helper's target also becomes this
		// actor's target.
		if(helper.isAroundHelping)
		{
			this._tTarget = helper.target;
			result.action(helper.target, true);
		}
	}

	public void sendmgrHelperClear()
	{
		// Only monsters clear their helper.
		if(_eActorType != ActorType.MON) return;

		helper.Clear();
	}
	#endregion

	#region auto skill check method
	public void sendmgrSkillMceCheck(ActionMecCheck result)
	{
		// Reports true only for an owned actor whose type is "MCE" and whose owner's name matches
		// result.target. The game mode's rule must also pass.
		result.action(false);

		Transform myMaster = _selfState.tOwner;
		if(myMaster != null)
		{
			if(_selfState.strSpeTypeName != "MCE")
			{
				return;
			}

			//타입이 서로 같으면
			//위임이 된 상태이기때문에, 소환수 소환자 관계가 명명백백하다.
			//내가 소환자가 아니야.
			if(_selfState.tOwner.name != result.target.name)
			{
				return;
			}

			switch(PlayMode.eGameMode)
			{
				//게임모드별 특이사항
				case GameMode.STAGE:
				case GameMode.INFINITY_D:
					//스테이지는 그대로, 용병입장에서는 몬수 파악
					if(_eActorType == ActorType.MON)
					{
						int nAliveHeros = TeamMgr.PTR.PlayingTeam().Count;
						if(nAliveHeros == 1)
						{
							return;
						}
					}
					else
					{
						int nAliveMons = MonMgr.PTR.StepMonsCount();
						if(nAliveMons == 1)
						{
							return;
						}
					}
					break;
				case GameMode.WORLDBOSS:
					return;
				case GameMode.PVP:
					//pvp쪽. 내 팀에서의 쿠멜정령체 판단후, 내팀 소지자수 판단
					if(PvpMgr.PTR._IsMyTeam(transform))
					{
						int nAliveOthers = PvpMgr.PTR.GetOtherTeam().Count;
						if(nAliveOthers == 1)
						{
							return;
						}
					}
					else
					{
						int nAliveOthers = PvpMgr.PTR.GetMyTeam().Count;
						if(nAliveOthers == 1)
						{
							return;
						}
					}
					break;
			}
			

			//소환자가 나와 같고 자아가 false면... true로 올림.
			result.action(true);
		}

	}

	#endregion
}
