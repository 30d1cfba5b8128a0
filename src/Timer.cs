/*
 * Runs a process-wide set of second-based countdowns and pushes each value to at most one
 * subscriber per kind. Update adds up unscaled frame time, and once a full second has passed,
 * CountDownPerSecond lowers every positive counter by one. Each registered callback then receives
 * its counter's current value. Other code writes the public counters and subscribes through
 * Register and Unregister. When the stamina counter is at zero and stamina is below its cap,
 * CheckStamina asks the server for fresh base info at most once per 10 s, and _CbBaseInfo reopens
 * that request gate.
 */
using UnityEngine;
using System;

public sealed class Timer : BaseBehaviour
{
	/// <summary>
	/// Selects which callback slot Register and Unregister touch; NONE matches no case, so passing
	/// it changes nothing.
	/// </summary>
	public enum TimerType
	{
		NONE,
	
		STAMINA_TOPBAR_MAIN,
		STAMINA_TOPBAR_SUB,

		PVP_REMAIN_COOL_TIME,
		PVP_USER_LIST_REFRESH_TIME,
		PVP_STAMINA_RECOVERY_TIME,

		REFRESH_MAHON_TRADE_SHOP,
		REFRESH_EQUIPMENT_TRADE_SHOP,
		REFRESH_PVP_TRADE_SHOP,
		REFRESH_WORLDBOSS_TRADE_SHOP,
		REFRESH_NORMAL_TRADE_SHOP,

		FREE_MAHON_SHOP,
		FREE_HERO_EQUIPMENT_SHOP,
		FREE_MERC_EQUIPMENT_SHOP,

		FARM,
		PVP_OPEN_REMAIN_TIME,
		WORLDBOSS_OPEN_REMAIN_TIME,
		INFINITY_DUNGEON_TIME,
	}

	/// <summary>
	/// True while a base-info request is in flight; it stops CheckStamina from sending another
	/// until _CbBaseInfo clears it.
	/// </summary>
	private bool   _bIsRequestBaseInfo = false;
	/// <summary>
	/// Time.time of the last request; because it starts at 0, the first request can go out only
	/// once Time.time exceeds 10 s.
	/// </summary>
	private float  _fRequestTime;

	private static Timer  Inst = null;
	/// <summary>
	/// Creates the instance on first access on a new GameObject named Timer, kept across scene
	/// loads by DontDestroyOnLoad, so Update keeps ticking whatever scene is active.
	/// </summary>
	public  static Timer  PTR
	{
		get
		{
			if (null == Inst)
			{
				GameObject goInst = new GameObject();
				if (null != goInst)
				{
					goInst.name = "Timer";
					DontDestroyOnLoad(goInst);					
					Inst = goInst.AddComponent<Timer>();
				}
			}
			return Inst;
		}
	}

	/// <summary>
	/// After Clear, the next PTR access builds a new instance whose counters are all zero and whose
	/// callback slots are all empty.
	/// </summary>
	public  void	Clear()
	{
		Inst = null;
		Destroy(gameObject);
	}



	public void StartTimer()
	{
	}


	/// <summary>
	/// Remaining seconds per countdown, written from outside and floored at zero by
	/// CountDownPerSecond. _iFarmReflashPlunderListTime is counted down too, but no callback
	/// receives it.
	/// </summary>
	public int	_iStaminaRecoveryTime		= 0;	
	public int	_iPvpRemainCoolTime   		= 0;
	public int	_iPvpUserListRefreshTime	= 0;
	public int	_iPvpStaminaRecoveryTime 	= 0;

	public int	_iFreeTimerMahonShop 			= 0;
	public int	_iFreeTimerHeroEquipmentShop 	= 0;
	public int	_iFreeTimerMercEquipmentShop 	= 0;

	public int	_iFarmTimePrograss			   = 0;
	public int	_iFarmReflashPlunderListTime   = 0;

	public int	_iRefreshTimerMahonTradeShop 		= 0;
	public int	_iRefreshTimerEquipmentTradeShop 	= 0;
	public int 	_iRefreshTimerPVPTradeShop 		= 0;
	public int	_iRefreshTimerWorldBossTradeShop	= 0;
	public int 	_iRefreshTimerNormalTradeShop		= 0;
	public int 	_iPvpOpenRemainTime = 0;
	public int 	_iWorldbossOpenRemainTime = 0;
	public int 	_iInfinityDungeonOpenRemainTime = 0;

	/// <summary>
	/// One delegate per countdown kind; Register replaces rather than adds, so a second subscriber
	/// for the same kind displaces the first.
	/// </summary>
	private Action<int>	_cbStaminaTopbarMain;
	private Action<int>	_cbStaminaTopbarSub;

	private Action<int>	_cbPvpRemainCoolTime;
	private Action<int>	_cbPvpUserListRefreshTime;
	private Action<int>	_cbPvpStaminaRecoveryTime;

	private Action<int>	_cbRefreshTimerMahonTradeShop;
	private Action<int>	_cbRefreshTimerEqupmentTradeShop;
	private Action<int>	_cbRefreshTimerPVPTradeShop;
	private Action<int>	_cbRefreshTimerWorldBossTradeShop;
	private Action<int>	_cbRefreshTimerNormalTradeShop;

	private Action<int>	_cbFreeTimerMahonShop;
	private Action<int>	_cbFreeTimerHeroEquipmentShop;
	private Action<int>	_cbFreeTimerMercEquipmentShop;

	private Action<int>	_cbFarmTimePrograss;

	private Action<int>	_cbPvpOpenRemainTime;
	private Action<int>	_cbWorldbossOpenRemainTime;
	private Action<int>	_cbInfinityDungeonOpenRemainTime;


	/// <summary>
	/// _fCurrentdTime is the total unscaled time seen by Update, and _fRefreshedTime is the moment
	/// of the last tick.
	/// </summary>
	float 	_fRefreshedTime 	= 0;
	float 	_fCurrentdTime 	= 0;
	// Update is called once per frame
	void Update ()
	{
		// Unscaled time keeps the countdowns running when Time.timeScale is 0 or slowed.
		_fCurrentdTime += Time.unscaledDeltaTime;
		float		_fRemineTime	= _fCurrentdTime - _fRefreshedTime;
		if(_fRemineTime >= 1.0f)
		{
			_fRemineTime = 0;
			// The tick resets to the current time rather than adding 1 s, so the leftover fraction
			// is dropped. With frames at 0.6 and 1.05 s, the tick fires at 1.05 and the next waits
			// until 2.05 s. A single 3 s frame also yields only one tick, so counters can fall
			// behind real time.
			_fRefreshedTime = _fCurrentdTime;
						
			// Counting down before the callbacks means subscribers see the decremented value: a
			// counter set to 5 is first reported as 4.
			CountDownPerSecond();
			if(null != _cbStaminaTopbarMain) 	_cbStaminaTopbarMain(_iStaminaRecoveryTime);
			if(null != _cbStaminaTopbarSub) 	_cbStaminaTopbarSub(_iStaminaRecoveryTime);

			if(null != _cbPvpRemainCoolTime) 	_cbPvpRemainCoolTime(_iPvpRemainCoolTime);
			if(null != _cbPvpUserListRefreshTime) 	_cbPvpUserListRefreshTime(_iPvpUserListRefreshTime);
			if(null != _cbPvpStaminaRecoveryTime) 	_cbPvpStaminaRecoveryTime(_iPvpStaminaRecoveryTime);

			if(null != _cbRefreshTimerMahonTradeShop) 		_cbRefreshTimerMahonTradeShop(_iRefreshTimerMahonTradeShop);
			if(null != _cbRefreshTimerEqupmentTradeShop) 	_cbRefreshTimerEqupmentTradeShop(_iRefreshTimerEquipmentTradeShop);
			if(null != _cbRefreshTimerPVPTradeShop) 		_cbRefreshTimerPVPTradeShop(_iRefreshTimerPVPTradeShop);
			if(null != _cbRefreshTimerWorldBossTradeShop) 	_cbRefreshTimerWorldBossTradeShop(_iRefreshTimerWorldBossTradeShop);
			if(null != _cbRefreshTimerNormalTradeShop) 		_cbRefreshTimerNormalTradeShop(_iRefreshTimerNormalTradeShop);

			if(null != _cbFreeTimerMahonShop) 		_cbFreeTimerMahonShop(_iFreeTimerMahonShop);
			if(null != _cbFreeTimerHeroEquipmentShop) 	_cbFreeTimerHeroEquipmentShop(_iFreeTimerHeroEquipmentShop);
			if(null != _cbFreeTimerMercEquipmentShop) 	_cbFreeTimerMercEquipmentShop(_iFreeTimerMercEquipmentShop);

			if(null != _cbFarmTimePrograss)		_cbFarmTimePrograss(_iFarmTimePrograss);

			if(null != _cbPvpOpenRemainTime)			_cbPvpOpenRemainTime(_iPvpOpenRemainTime);
			if(null != _cbWorldbossOpenRemainTime)		_cbWorldbossOpenRemainTime(_iWorldbossOpenRemainTime);
			if(null != _cbInfinityDungeonOpenRemainTime)	_cbInfinityDungeonOpenRemainTime(_iInfinityDungeonOpenRemainTime);
		}
	}

	private void CountDownPerSecond()
	{
		// Stamina is the only counter with a zero action: every tick it spends at 0 triggers a
		// stamina check.
		if (0 < _iStaminaRecoveryTime)
		{
			--_iStaminaRecoveryTime;
		}
		else
		{
			CheckStamina();
		}

		// Each counter is lowered only while positive, so values stop at 0, and negative values
		// written from outside are left unchanged.
		if (0 < _iPvpRemainCoolTime) 	 			--_iPvpRemainCoolTime;
		if (0 < _iPvpUserListRefreshTime) 	 		--_iPvpUserListRefreshTime;

		if (0 < _iRefreshTimerMahonTradeShop) 		--_iRefreshTimerMahonTradeShop;
		if (0 < _iPvpStaminaRecoveryTime) 		--_iPvpStaminaRecoveryTime;

		if (0 < _iRefreshTimerEquipmentTradeShop) 	--_iRefreshTimerEquipmentTradeShop;
		if (0 < _iRefreshTimerPVPTradeShop) 		--_iRefreshTimerPVPTradeShop;
		if (0 < _iRefreshTimerWorldBossTradeShop)		--_iRefreshTimerWorldBossTradeShop;
		if (0 < _iRefreshTimerNormalTradeShop)		--_iRefreshTimerNormalTradeShop;


		if (0 < _iFreeTimerMahonShop) 			--_iFreeTimerMahonShop;
		if (0 < _iFreeTimerHeroEquipmentShop)			--_iFreeTimerHeroEquipmentShop;
		if (0 < _iFreeTimerMercEquipmentShop)			--_iFreeTimerMercEquipmentShop;

		if (0 < _iFarmTimePrograss) 			--_iFarmTimePrograss;
		if (0 < _iFarmReflashPlunderListTime)		--_iFarmReflashPlunderListTime;

		if(0 < _iPvpOpenRemainTime)	--_iPvpOpenRemainTime;
		if(0 < _iWorldbossOpenRemainTime)	--_iWorldbossOpenRemainTime;
		if(0 < _iInfinityDungeonOpenRemainTime)	--_iInfinityDungeonOpenRemainTime;
	}

	/// <summary>
	/// Stores rcv as the sole callback for type, replacing any earlier one; passing null has the
	/// same effect as Unregister.
	/// </summary>
	public void Register( Action<int> rcv, TimerType type )
	{
		switch( type )
		{
		case TimerType.STAMINA_TOPBAR_MAIN:
			_cbStaminaTopbarMain = rcv;
			break;
		case TimerType.STAMINA_TOPBAR_SUB:
			_cbStaminaTopbarSub = rcv;
			break;

		case TimerType.PVP_REMAIN_COOL_TIME:
			_cbPvpRemainCoolTime = rcv;
			break;	
		case TimerType.PVP_USER_LIST_REFRESH_TIME:
			_cbPvpUserListRefreshTime = rcv;
			break;
		case TimerType.PVP_STAMINA_RECOVERY_TIME:
			_cbPvpStaminaRecoveryTime = rcv;
			break;
			
		case TimerType.REFRESH_MAHON_TRADE_SHOP:
			_cbRefreshTimerMahonTradeShop = rcv;
			break;
		case TimerType.REFRESH_EQUIPMENT_TRADE_SHOP:
			_cbRefreshTimerEqupmentTradeShop = rcv;
			break;
		case TimerType.REFRESH_PVP_TRADE_SHOP:
			_cbRefreshTimerPVPTradeShop = rcv;
			break;
		case TimerType.REFRESH_WORLDBOSS_TRADE_SHOP:
			_cbRefreshTimerWorldBossTradeShop = rcv;
			break;
		case TimerType.REFRESH_NORMAL_TRADE_SHOP:
			_cbRefreshTimerNormalTradeShop = rcv;
			break;
			
		case TimerType.FREE_MAHON_SHOP:
			_cbFreeTimerMahonShop = rcv;
			break;
		case TimerType.FREE_HERO_EQUIPMENT_SHOP:
			_cbFreeTimerHeroEquipmentShop = rcv;
			break;
		case TimerType.FREE_MERC_EQUIPMENT_SHOP:
			_cbFreeTimerMercEquipmentShop = rcv;
			break;

		case TimerType.FARM:
			_cbFarmTimePrograss = rcv;
			break;
		case TimerType.PVP_OPEN_REMAIN_TIME:
			_cbPvpOpenRemainTime = rcv;
			break;
		case TimerType.WORLDBOSS_OPEN_REMAIN_TIME:
			_cbWorldbossOpenRemainTime = rcv;
			break;
		case TimerType.INFINITY_DUNGEON_TIME:
			_cbInfinityDungeonOpenRemainTime = rcv;
			break;
		}
	}

	/// <summary>
	/// Clears only the slot for type; the matching counter keeps counting down.
	/// </summary>
	public void Unregister( TimerType type )
	{
		switch( type )
		{
		case TimerType.STAMINA_TOPBAR_MAIN:
			_cbStaminaTopbarMain = null;
			break;
		case TimerType.STAMINA_TOPBAR_SUB:
			_cbStaminaTopbarSub = null;
			break;

		case TimerType.PVP_REMAIN_COOL_TIME:
			_cbPvpRemainCoolTime = null;
			break;
		case TimerType.PVP_USER_LIST_REFRESH_TIME:
			_cbPvpUserListRefreshTime = null;
			break;
		case TimerType.PVP_STAMINA_RECOVERY_TIME:
			_cbPvpStaminaRecoveryTime = null;
			break;
			

		case TimerType.REFRESH_MAHON_TRADE_SHOP:
			_cbRefreshTimerMahonTradeShop = null;
			break;
		case TimerType.REFRESH_EQUIPMENT_TRADE_SHOP:
			_cbRefreshTimerEqupmentTradeShop = null;
			break;
		case TimerType.REFRESH_PVP_TRADE_SHOP:
			_cbRefreshTimerPVPTradeShop = null;
			break;
		case TimerType.REFRESH_WORLDBOSS_TRADE_SHOP:
			_cbRefreshTimerWorldBossTradeShop = null;
			break;
		case TimerType.REFRESH_NORMAL_TRADE_SHOP:
			_cbRefreshTimerNormalTradeShop = null;
			break;


		case TimerType.FREE_MAHON_SHOP:
			_cbFreeTimerMahonShop = null;
			break;
		case TimerType.FREE_HERO_EQUIPMENT_SHOP:
			_cbFreeTimerHeroEquipmentShop = null;
			break;
		case TimerType.FREE_MERC_EQUIPMENT_SHOP:
			_cbFreeTimerMercEquipmentShop = null;
			break;

		case TimerType.FARM:
			_cbFarmTimePrograss = null;
			break;
		case TimerType.PVP_OPEN_REMAIN_TIME:
			_cbPvpOpenRemainTime = null;
			break;
		case TimerType.WORLDBOSS_OPEN_REMAIN_TIME:
			_cbWorldbossOpenRemainTime = null;
			break;
		case TimerType.INFINITY_DUNGEON_TIME:
			_cbInfinityDungeonOpenRemainTime = null;
			break;
		}
	}

	private void CheckStamina()
	{
		int iMaxStamina 	= InfoMgr.PTR._iMaxStamina;
		int iCurStamina 	= InfoMgr.PTR._kAccountInfo.iStamina;

		// At or above the cap nothing is requested, even though the counter sits at 0.
		if (iMaxStamina <= iCurStamina) return;

		if (false == _bIsRequestBaseInfo)
		{
			// Uses scaled Time.time, unlike Update, so this 10 s spacing stretches when timeScale
			// is below 1.
			float fRemineTime 	= Time.time - _fRequestTime;
			if (fRemineTime >	10.0f)
			{
				// The flag is raised right after sending, so ticks during the wait skip the
				// request. A request at 12 s allows the next one, after its reply, no earlier than
				// 22 s.
				NetworkMain.Instance.BaseInfo_RequestAll( _CbBaseInfo );
				_fRequestTime 		= Time.time;
				_bIsRequestBaseInfo = true;
			}
		}
	}

	private void _CbBaseInfo(int result)
	{
		Networks.Log("_CbBaseInfo result : " + result);
		// A non-zero result is cast to eSE_TYPE, and its name is used as the localization key.
		// This path clears _bIsRequestBaseInfo, so CheckStamina may request again after 10 s.
		if(result != 0)
		{
			_bIsRequestBaseInfo = false;
			string msg = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(msg, null);
			return;
		}
		
			
		InfoMgr.PTR.UpdateTopbar();

		// Cleared on success, which lets the next zero-stamina tick request again.
		_bIsRequestBaseInfo = false;
	}

	/// <summary>
	/// Drops every subscriber at once; the counters and the stamina request state stay as they are.
	/// </summary>
	public void AllUnregister()
	{
		_cbStaminaTopbarMain 				= null;
		_cbStaminaTopbarSub 				= null;

		_cbPvpRemainCoolTime 				= null;
		_cbPvpUserListRefreshTime			= null;
		_cbPvpStaminaRecoveryTime 			= null;

		_cbRefreshTimerMahonTradeShop 		= null;
		_cbRefreshTimerEqupmentTradeShop 	= null;
		_cbRefreshTimerPVPTradeShop 		= null;
		_cbRefreshTimerWorldBossTradeShop 	= null;
		_cbRefreshTimerNormalTradeShop		= null;

		_cbFreeTimerMahonShop 				= null;
		_cbFreeTimerHeroEquipmentShop 		= null;
		_cbFreeTimerMercEquipmentShop 		= null;

		_cbFarmTimePrograss 				= null;
		_cbPvpOpenRemainTime				= null;
		_cbWorldbossOpenRemainTime			= null;
		_cbInfinityDungeonOpenRemainTime		= null;
	}
}
