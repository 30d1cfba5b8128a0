/*
 * Drives the lobby's main menu: twelve serialized buttons, the count badges and lock overlay found
 * under some of them, and a login event panel. onCreate caches those child objects and hands the
 * mission and post badges to their managers. show refreshes the inventory and mercenary badges,
 * the farm alarm and the farm lock, and may start a pending tutorial. show registers
 * SwitchFarmAlarm with NotifyMgr and hide clears it, so farm alarm changes reach this panel only
 * while it is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuPanel : UIBase.BaseSubPanel
{
	[SerializeField]
	private GameObject _btnTeam;
	[SerializeField]
	private GameObject _btnHero;
	[SerializeField]
	private GameObject _btnTranformer;
	[SerializeField]
	private GameObject _btnMercenary;
	[SerializeField]
	private GameObject _btnInventory;
	[SerializeField]
	private GameObject _btnRandomShop;
	[SerializeField]
	private GameObject _btnSummonShop;
	[SerializeField]
	private GameObject _btnMission;
	[SerializeField]
	private GameObject _btnPost;
	[SerializeField]
	private GameObject _btnFight;
	[SerializeField]
	private GameObject _btnAdventure;
	[SerializeField]
	private GameObject _btnParm;
	public LoginEventPanel _loginEventPanel;

	private List<GameObject> _lsButtons;

	private GameObject _goAlarmInventory;
	private UILabel _lbAlarmInventory;
	private GameObject _goAlarmMercenary;
	private UILabel _lbAlarmMercenary;
	private GameObject _goAlarmFarm;

	private GameObject _goLockFarm;
	private UILabel _lbLimitLevelOfFarm;

	protected override void onCreate ()
	{
		base.onCreate();
		// Unity stops calling this component's per-frame methods; the panel is driven through show
		// and hide instead.
		enabled = false;

		_lsButtons = new List<GameObject>();

		// The managers receive the badge objects themselves, so they can toggle them without going
		// through this panel.
		MissionMgr.PTR._goLobbyAlarmIcon = Utils.GetGameObject(_btnMission, "MissionAlarm");
		PostMgr.PTR._goLobbyAlarmIcon = Utils.GetGameObject(_btnPost, "PostAlarm");
		_goAlarmInventory = Utils.GetGameObject(_btnInventory, "Alarm");
		_lbAlarmInventory = Utils.GetGameObject(_goAlarmInventory, "lbTxt").GetComponent<UILabel>();
		_goAlarmMercenary = Utils.GetGameObject(_btnMercenary, "Alarm");
		_lbAlarmMercenary = Utils.GetGameObject(_goAlarmMercenary, "lbTxt").GetComponent<UILabel>();

		_loginEventPanel = Utils.GetGameObject(gameObject , "LoginEventPanel").GetComponent<LoginEventPanel>();

		_goAlarmFarm = Utils.GetGameObject(_btnParm, "Alarm");

		_goLockFarm = Utils.GetGameObject(_btnParm, "Lock");
		_lbLimitLevelOfFarm = Utils.GetGameObject(_goLockFarm, "lbLevel").GetComponent<UILabel>();
	}

	public override void show()
	{
		base.show();

		CheckMainLobbyAlram();

		// Applies the current farm state first, then installs the callback for later changes; the
		// assignment replaces whatever callback NotifyMgr held before.
		SwitchFarmAlarm(NotifyMgr.PTR._bIsComplateFarm);
		NotifyMgr.PTR._cbFarmAlram = SwitchFarmAlarm;

		CheckPossibleEnterFarm();

		if (TutorialMgr.PTR.ReleaseTutorial)
		{
			// The flag is cleared before the tutorial opens, so one release starts the tutorial on
			// one show only.
			TutorialMgr.PTR.ReleaseTutorial = false;
			LobbyUIController.Inst.ShowTutorial();
		}
	}

	public override void hide ()
	{
		base.hide ();

		// Drops the callback so NotifyMgr no longer toggles the farm alarm of a hidden panel.
		NotifyMgr.PTR._cbFarmAlram = null;
	}

	public void SwitchFarmAlarm(bool isActive)
	{
		ObjectUtils.SetActive(_goAlarmFarm, isActive);
	}

	public GameObject GetPostButtonObject()
	{
		return _btnPost;
	}

	void initButtons()
	{
		// Hides all twelve buttons, then shows only those that addButtonListByUIName picks for the
		// current top key.
		closeAll();
		_lsButtons.Clear();

		addButtonListByUIName();

		for(int i = 0; i < _lsButtons.Count; i ++)
		{
			_lsButtons[i].SetActive(true);
		}
	}

	public void addButtonListByUIName()
	{
		UIKey pui = LobbyUIController.Inst.topKey;
		// Only UIKey.Home adds buttons; for any other top key the list stays empty and initButtons
		// leaves every button hidden.
		switch(pui)
		{
			case UIKey.Home:
				_lsButtons.Add( _btnTeam );
				_lsButtons.Add( _btnHero );
				_lsButtons.Add( _btnTranformer );
				_lsButtons.Add( _btnMercenary );
				_lsButtons.Add( _btnInventory );
				_lsButtons.Add( _btnRandomShop );
				_lsButtons.Add( _btnSummonShop );
				_lsButtons.Add( _btnMission );
				_lsButtons.Add( _btnPost );
				_lsButtons.Add( _btnFight );
				_lsButtons.Add( _btnAdventure );
				_lsButtons.Add( _btnParm );
				break;
		}
	}

	void closeAll()
	{
		_btnTeam.SetActive(false);
		_btnHero.SetActive(false);
		_btnTranformer.SetActive(false);
		_btnMercenary.SetActive(false);
		_btnInventory.SetActive(false);
		_btnRandomShop.SetActive(false);
		_btnSummonShop.SetActive(false);
		_btnMission.SetActive(false);
		_btnPost.SetActive(false);
		_btnFight.SetActive(false);
		_btnAdventure.SetActive(false);
		_btnParm.SetActive(false);
	}

	void OnClickTutorial ( GameObject go)
	{
	}

	// 메일, 친구 요청 알림
	public void CheckMainLobbyAlram()
	{
		int pItemInfoCount = InfoMgr.PTR._lsNewItemInfos.Count;
		// The badge shows the number of new items, e.g. three entries give "3" and
		// EventInventory(3); with none the badge is hidden and 0 is sent, so the operator side is
		// reset as well.
		if(pItemInfoCount > 0)
		{
			ObjectUtils.SetActive(_goAlarmInventory, true);
			_lbAlarmInventory.text = string.Format("{0}", pItemInfoCount);

			// 신규 아이템 이벤트
			OperatorController.Inst.EventInventory(pItemInfoCount);
		}
		else
		{
			ObjectUtils.SetActive(_goAlarmInventory, false);
			OperatorController.Inst.EventInventory(0);
		}

		int pNewMerCount = InfoMgr.PTR._lsNewAddMercList.Count;
		if (pNewMerCount > 0)
		{
			ObjectUtils.SetActive(_goAlarmMercenary, true);
			_lbAlarmMercenary.text = string.Format("{0}", pNewMerCount);
			OperatorController.Inst.EventMercenary(pNewMerCount);
		}
		else
		{
			ObjectUtils.SetActive(_goAlarmMercenary, false);
			OperatorController.Inst.EventMercenary(0);
		}

		FriendMgr.PTR.CheckNewFriendRequest();
	}

	private void CheckPossibleEnterFarm()
	{
		// Accounts below level 14 see the lock labelled "LV.14"; from level 14 on the lock is
		// hidden.
		int enterLimitLevel = 14;
		int accountLevel = InfoMgr.PTR._kAccountInfo.iAccountLv;
		if (accountLevel < enterLimitLevel)
		{
			ObjectUtils.SetActive(_goLockFarm, true);

			_lbLimitLevelOfFarm.text = string.Format("LV.{0:0}", enterLimitLevel);
		}
		else
		{
			ObjectUtils.SetActive(_goLockFarm, false);
		}
	}
}
