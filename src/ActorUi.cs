/*
 * Adds on-screen feedback to an AI actor: a floating HP gauge built from a prefab, buff and debuff
 * icons on that gauge, and cooldown, HP and guard updates pushed to the game UI through
 * SendMessage. _InitHpBar must run first. Until it creates the gauge, _hpBar stays null and every
 * gauge call is skipped, while the game UI messages still go out. The gauge follows the actor's
 * enable, disable and death, and a stage boss also feeds its HP ratio to a callback taken from the
 * stage UI.
 */
using UnityEngine;

public class ActorUi : ActorAi
{
	protected GameObject _hpBar;
	private MonsterLifeGauge _pHpBar;
	public System.Action<float> _cbStageBossHp;
	/// <summary>
	/// One notify object is reused for every cooldown message: i1 holds the actor type, set only in
	/// SetActorType, and i2, f and f2 are overwritten on each cooldown update.
	/// </summary>
	protected I3F2 _pCooltimeNotify = new I3F2();

	/*========================================================================================
	- 내 액터 타입 설정.
	========================================================================================*/
	public override void SetActorType(ActorType e)
	{
		base.SetActorType(e);
		_pCooltimeNotify.i1 = (int)_eActorType;	
	}

	/*========================================================================================
	- HpBar 초기화 . 이날 생성때 세팅 해놨던 것 꺼내서 넘겨줘야지..
	========================================================================================*/
	public void _InitHpBar()
	{
		// HUD Manager --------------------------
		if (PlayMode.gUi == null)
			return;

		// An actor without this child never gets a gauge, so _hpBar stays null for its whole life.
		Transform hpBarTr = transform.Find("GeneralPosition/HPBar_Indicator");
		if (hpBarTr==null){
			return;
		}
		
		_hpBar = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GaugeBarForNormalEnemy");
		_pHpBar = _hpBar.GetComponent<MonsterLifeGauge>();
		PlayMode.mUi.SmAddChildGuageUI(_hpBar.transform);
		// The gauge is initialised with the actor type, the PvP actor type and the indicator
		// object found above.
		_hpBar.SendMessage("SmInit", new I2G2((int)_eActorType, (int)_ePvpActorType, hpBarTr.gameObject, null));
		// The gauge starts hidden when goMine is inactive in the hierarchy; OnEnable and OnDisable
		// keep it in step afterwards.
		_hpBar.SetActive(goMine.activeInHierarchy);
		if (PlayMode.bIsStage)
		{
			if (_eMonType == MonType.BOSS)
			{
				// Only a boss in stage mode gets this callback; _UpdateHpUi then passes it every
				// HP ratio, even while the gauge is hidden.
				_cbStageBossHp = StageMgr.PTR._mbUiConnector.SetCbBossHpGage();
			}
		}
	}

	/*========================================================================================
	- 스킬 버튼에 애니메이션 보내기용
	========================================================================================*/
	protected override void _CbUpdateCooltime(int skillId, float ratio, float timeCount)
	{
		base._CbUpdateCooltime(skillId, ratio, timeCount);
		_pCooltimeNotify.i2 = skillId;
		_pCooltimeNotify.f = ratio;
		_pCooltimeNotify.f2 = timeCount;

		// 화면에 출력하는 거니까 PvP, Stage 모드에서만..
		if (PlayMode.eGameMode == GameMode.STAGE ||
			PlayMode.eGameMode == GameMode.PVP ||
			PlayMode.eGameMode == GameMode.WORLDBOSS ||
			PlayMode.eGameMode == GameMode.INFINITY_D)
		{
			// SendMessage runs the receiver during this call, so it sees this skill's values
			// before the next update overwrites the shared object.
			PlayMode.gUi.SendMessage("SmUpdateCooltime", _pCooltimeNotify);
		}

		if (_eActorType == ActorType.MON &&			//내가 몬스터이면서
			_eMonType == MonType.BOSS &&			//내가 보스이면서
			PlayMode.eGameMode == GameMode.STAGE)	//스테이지에서
		{
			// The base returns 0 and StageBossSkillCoolTimeValue does nothing; both are virtual so
			// a derived actor can name its special skill and react to it.
			int skillStageBoss = SmStageBossSkillCoolTime();

			if(skillStageBoss == skillId)			//보스의 특수 스킬이랑 쿨타임 아이디가 같으면
			{
				PlayMode.gUi.SendMessage("SmStageBossSkillCoolTime", _pCooltimeNotify);

				if(ratio <= 0)											//특수기 쿨타임 끝났으면
					StageBossSkillCoolTimeValue(true);
				else													//특수기 쿨타임 진행 중이면
					StageBossSkillCoolTimeValue(false);
			}
		}
	}

	protected virtual void StageBossSkillCoolTimeValue(bool value) {}
	
	protected virtual int SmStageBossSkillCoolTime()
	{
		return 0;
	}

	/*========================================================================================
	- 버프 특수기 등록 처리.
	========================================================================================*/
	protected override void _OnBuffReceived(int skillId)
	{
		base._OnBuffReceived(skillId);
		// The base handling always runs first; only the icon is skipped for a dead actor or one
		// without a gauge.
		if (_eState == StateType.DEATH)
			return;
		if (_hpBar == null)
			return;

		_pHpBar.AddBuffIconInfo(skillId);
	}

	/*========================================================================================
	- 버프 특수기 제거 처리.
	========================================================================================*/
	protected override void _OnBuffRemoved(int skillId)
	{
		base._OnBuffRemoved(skillId);
		if (_eState == StateType.DEATH)
			return;
		if (_hpBar == null)
			return;

		_pHpBar.RemoveBuffIconInfo(skillId);
	}

	/*========================================================================================
	- 디버프 특수기 등록 처리.
	========================================================================================*/
	protected override void _OnDebuffReceived(int skillId)
	{
		// Debuffs use the same AddBuffIconInfo call as buffs, so the gauge shows both kinds
		// through one icon list.
		base._OnDebuffReceived(skillId);
		if (_eState == StateType.DEATH)
			return;
		if (_hpBar == null)
			return;

		_pHpBar.AddBuffIconInfo(skillId);
	}

	/*========================================================================================
	- 디버프 특수기 제거 처리.
	========================================================================================*/
	protected override void _OnDebuffRemoved(int skillId)
	{
		base._OnDebuffRemoved(skillId);
		if (_eState == StateType.DEATH)
			return;
		if (_hpBar == null)
			return;

		_pHpBar.RemoveBuffIconInfo(skillId);
	}

	/*========================================================================================
	- 오브젝트가 활성화되면서..
	========================================================================================*/
	protected virtual void OnEnable()
	{
		if (_hpBar != null)
			_hpBar.SetActive(true);
	}

	/*========================================================================================
	- 오브젝트가 비활성화되면서..
	========================================================================================*/
	protected virtual void OnDisable()
	{
		if (_hpBar != null)
			_hpBar.SetActive(false);

		// The disable stops _FinalDestinationCorutn2; the slow motion it set ends with it.
		if (_bFinalDestinationSlow)
		{
			Time.timeScale = 1f;
			_bFinalDestinationSlow = false;
		}
	}

	/*========================================================================================
	- 사망 함수..
	========================================================================================*/
	protected override void _Death()
	{
		base._Death();

		// HpBar Destroy. 나는 끌 시점이 없다..
		if (_hpBar != null)
			Destroy(_hpBar.gameObject);
	}

	/*========================================================================================
	- HP UI를 갱신
	========================================================================================*/
	protected virtual void _UpdateHpUi()
    {
		if (_hpBar != null)
		{
			// For example, 250 of 1000 HP gives 0.25, and that same ratio goes to both the gauge
			// and the boss callback.
			float ratio = (float)pStats.iHp / (float)pStats.pMax.iHp;
			if(_hpBar.activeSelf == true && _hpBar.activeInHierarchy == true)
				_hpBar.SendMessage("SmUpdateHpUi", ratio);
			if (_cbStageBossHp != null)
			{
				_cbStageBossHp(ratio);
			}
		}

		// The game UI receives the actor itself rather than the ratio, and gets it whether or not
		// a gauge exists.
		if (PlayMode.gUi)
			PlayMode.gUi.SendMessage("SmUpdateHpUi", this);
	}

	/*========================================================================================
	- 보호막 HP UI를 갱신
	========================================================================================*/
	protected void UpdateGuardHpUI(int dmg)
	{
		// The damage is applied before the ratio is read, so the ratio reflects the new value,
		// e.g. 30 left of 100 gives 0.3. A false result clears OnShieldSkill.
		bool result = pStats.SetDamagedGuardHp(dmg);
		float ratio = (float)pStats.iGuardHp / (float)pStats.iGuardMaxHp;
		if(result == false)
		{
			OnShieldSkill = false;
		}

		if (_hpBar != null)
		{
			if (_hpBar.activeSelf == true && _hpBar.activeInHierarchy == true)
			{
				_hpBar.SendMessage("SetGuardDamage", ratio);
			}				
		}

		// Actor type and _eMercIdx identify to the game UI whose guard changed.
		I2F1 data = new I2F1();
		data.i1 = (int)_eActorType;
		data.i2 = (int)_eMercIdx;
		data.f = ratio;
		
		if (PlayMode.gUi)
			PlayMode.gUi.SendMessage("SetGuardDamage", data);
	}

	protected override void SetUseShieldSkill(bool IsUse)
	{
		base.SetUseShieldSkill(IsUse);

		if(IsUse == false)
		{
			// Turning the shield off refills the guard to its maximum, so the next activation
			// starts from full guard HP.
			pStats.SetGuardHp(pStats.iGuardMaxHp);
		}

		if (_hpBar != null && _hpBar.activeSelf == true && _hpBar.activeInHierarchy == true)
		{
			_hpBar.SendMessage("SetShieldTypeHpBar", IsUse);			
		}				

		// The game UI always gets the switch, while the gauge above gets it only while active.
		I2B1 data = new I2B1();
		data.i1 = (int)_eActorType;
		data.i2 = (int)_eMercIdx;
		data.b = IsUse;

		if (PlayMode.gUi != null)
			PlayMode.gUi.SendMessage("SetShieldTypeHpBar", data);
	}
}
