/*
 * Shows the lobby mission popup: missions from MissionMgr.PTR._lsMissionData are split into daily,
 * weekly, monthly and story lists, and the selected tab's list is shown in a reusable scroll grid
 * of MissionListItem cells. Each cell shows its mission's name, progress and reward, plus one
 * button chosen by the mission's state. The button either navigates to another lobby screen or
 * hands the mission back to the panel's RequestMissionClear. That method checks for room, sends
 * the claim, and cbMissionClear applies the reply to account data and rebuilds the list. The
 * TakeAll coroutine repeats the claim for each reward-ready mission in the tab, pacing itself on
 * bIsTakeAll and bIsRewardSendToServer, which only the claim path and its reply change.
 */
using Epic;
using Nettention.Proud;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// A reusable grid cell: onCreate caches its child widgets once, and UpdateData rebinds the same
/// instance to whichever ReuseMissionData the grid hands it, so each bind must reset every label,
/// slot and button.
/// </summary>
public class MissionListItem : UIReuseScrollViewCell
{
	/// <summary>
	/// Assigned on every SetDataSet call, before the table lookup can fail.
	/// </summary>
	public NetMissionData _pMission;
	public Mission_QuestTbl _pTlb;
	public int _iResultCount;
	/// <summary>
	/// Assigned only after the table row is found.
	/// </summary>
	public int _iMissionId;

	UILabel _lbName;
	UILabel _lbDesc;
	UILabel _lbClearRate;
	UISlider _slClearRate;
	Transform _tfItemSlotPivot;
	ItemSlot _pItemSlot;
	GameObject _btnReward;
	GameObject _btnGoToMission;
	GameObject _btnImpossible;
	GameObject _btnCleared;
	GameObject _goDim;
	
    /// <summary>
    /// Copied from the bound mission in CheckMissionClear; SetButtonType uses it to choose the one
    /// visible button.
    /// </summary>
    public MissionStateType _eMissionStateType;

	/// <summary>
	/// Both callbacks come from the panel through ReuseMissionData: closing the panel and claiming
	/// this cell's reward.
	/// </summary>
	private Action _cbClosePanel;
	private Action<NetMissionData> _cbRequestMissionClear;

	/// <summary>
	/// This cell-level flag is distinct from the panel's bIsTakeAll; TakeAll waits only on the
	/// panel's fields.
	/// </summary>
	private bool _bIsTakeAll = false;
	public bool IsTakeAll
	{
		get { return _bIsTakeAll; }
		set { _bIsTakeAll = value; }
	}

	private bool _bIsRewardSendToServer = false;
	public bool IsRewardSendToServer
	{
		get { return _bIsRewardSendToServer; }
		set { _bIsRewardSendToServer = value; }
	}

	/// <summary>
	/// Children are found by name, so they must match the prefab. The three clickable buttons share
	/// onClickEvent, which dispatches on the GameObject name; btnCleared gets no listener.
	/// </summary>
	protected override void onCreate()
	{
		base.onCreate();

		_lbName = Utils.GetGameObject(gameObject, "lbName").GetComponent<UILabel>();
		_lbDesc = Utils.GetGameObject(gameObject, "lbDesc").GetComponent<UILabel>();
		_lbClearRate = Utils.GetGameObject(gameObject, "lbClearRate").GetComponent<UILabel>();
		_slClearRate = Utils.GetGameObject(gameObject, "SlClearRate").GetComponent<UISlider>();
		_tfItemSlotPivot = Utils.GetGameObject(gameObject, "ItemSlotPivot").transform;
		// The slot is created once per cell and reused by every later bind.
		_pItemSlot = ItemSlot.GetObject(_tfItemSlotPivot, 0.5f);
		_pItemSlot.SetDepth(10);

		_btnReward = Utils.GetGameObject(gameObject, "btnReward");
		_btnGoToMission = Utils.GetGameObject(gameObject, "btnGoToMission");
		_btnImpossible = Utils.GetGameObject(gameObject, "btnImpossible");
		_btnCleared = Utils.GetGameObject(gameObject, "btnCleared");
		_goDim = Utils.GetGameObject(gameObject, "spDim");

		UIEventListener.Get(_btnReward).onClick = onClickEvent;
		UIEventListener.Get(_btnGoToMission).onClick = onClickEvent;
		UIEventListener.Get(_btnImpossible).onClick = onClickEvent;
	}

	/// <summary>
	/// UpdateMissionList feeds the grid only ReuseMissionData, and this cast relies on that.
	/// </summary>
	public override void UpdateData(IReuseCellData CellData)
	{
		ReuseMissionData data = CellData as ReuseMissionData;

		_cbClosePanel = data.m_cbHide;
		_cbRequestMissionClear = data.m_cbRequestMissionClear;
		SetDataSet(data.m_pMissionData);
	}

	/// <summary>
	/// When the mission's table row is missing, the method returns before labels, icon and buttons
	/// are refreshed.
	/// </summary>
	public void SetDataSet(NetMissionData data)
	{
		_pMission = data;
		_pTlb = Mission_QuestTblMgr.PTR.Find(data.iTableID);

		if (_pTlb == null)
			return;

		_iMissionId = data.iTableID;

		string strMissionName;
		// Title and description are keyed by the table row's i_id, not by the server data.
		StringMgr.PTR.GetMissionNewTitleStr(_pTlb.i_id, out strMissionName);
		string strMissionDesc;
		StringMgr.PTR.GetMissionNewDescStr(_pTlb.i_id, out strMissionDesc);

		_lbName.text = strMissionName;
		_lbDesc.text = strMissionDesc;

		SetRewardItemIcon();
		CheckMissionClear();
	}

	/// <summary>
	/// A reward id of 0 draws the icon named by srIcon with the reward count; any other id draws
	/// the item from the item table. Either way the tooltip is disabled. A null srIcon or a missing
	/// item row leaves the slot untouched.
	/// </summary>
	private void SetRewardItemIcon()
	{
		int rewardItemID = _pMission.rewardTblId;
		int rewardItemCount = _pMission.rewardCnt;

		if(rewardItemID == 0)
		{
			if (_pMission.srIcon == null)
				return;

			_pItemSlot.SetOnlyIcon(_pMission.srIcon, 1, rewardItemCount);
			_pItemSlot.SetPossibleShowTooltip(false);
		}
		else if(rewardItemID != 0)
		{
			ItemTbl rewardItemTbl = ItemTblMgr.PTR.Find(rewardItemID);

			if (rewardItemTbl == null)
				return;

			_pItemSlot.SetSlotItem(rewardItemID, rewardItemCount);
			_pItemSlot.SetPossibleShowTooltip(false);
		}
	}

	/// <summary>
	/// Buttons are set first, then progress. In the Cleared or Reward state it shows max/max and a
	/// full bar whatever resultCnt is: maxCount 5 gives "5/5". Otherwise resultCnt 3 of maxCount 5
	/// gives "3/5" and a slider value of 0.6.
	/// </summary>
	private void CheckMissionClear()
	{
		_eMissionStateType = _pMission.eState;

		SetButtonType(_eMissionStateType);

		int iMaxCount = _pMission.maxCount;
		int iResultCount = _pMission.resultCnt;

		if (_eMissionStateType == MissionStateType.Cleared || _eMissionStateType == MissionStateType.Reward)
		{
			// Format index 1 is used on both sides, so both numbers print maxCount.
			_lbClearRate.text = string.Format("{1}/{1}", iMaxCount, iMaxCount);
			_slClearRate.value = 1f;
		}
		else
		{
			_lbClearRate.text = string.Format("{0}/{1}", iResultCount, iMaxCount);
			_slClearRate.value = (float)_pMission.resultCnt / (float)iMaxCount;
		}
	}

	/// <summary>
	/// Dispatch is by button name. For go-to-mission the panel is closed after GoToMissionArea
	/// returns, whatever branch it took. Impossible only plays the sound. Reward passes the bound
	/// mission to the panel's claim path.
	/// </summary>
	private void onClickEvent(GameObject btn)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		switch (btn.name)
		{
			case "btnGoToMission":	GoToMissionArea();
									_cbClosePanel();
									break;
			case "btnImpossible":	break;
			case "btnReward":		_cbRequestMissionClear(_pMission);
									break;
		}
	}

	/// <summary>
	/// Maps the mission's uiKey to a lobby screen opened with HideBackStack; keys with no case do
	/// nothing.
	/// </summary>
	private void GoToMissionArea()
	{
		switch (_pMission.uiKey)
		{
			case UI_KEY.HeroManage:		LobbyUIController.Inst.setUI(UIKey.TEAMMANAGE, StackOption.HideBackStack);
				break;
			case UI_KEY.MercManage:		LobbyUIController.Inst.setUI(UIKey.Merc, StackOption.HideBackStack);
				break;
			case UI_KEY.TransManage:	LobbyUIController.Inst.setUI(UIKey.TRANSFORMERMANAGE, StackOption.HideBackStack);
				break;
			case UI_KEY.Pvp:
				// Below account level 10 a localized message is shown and no screen opens.
				if (InfoMgr.PTR._kAccountInfo.iAccountLv < 10)
				{
					string msg = Localize.Get("account_limit_pvp_failed");
					LobbyUIController.Inst.showMsg(msg, true);
					return;
				}
				LobbyUIController.Inst.setUI(UIKey.pvpNew, StackOption.HideBackStack);
				break;
			case UI_KEY.Inventory:		LobbyUIController.Inst.setUI(UIKey.Inven, StackOption.HideBackStack);
				break;
			case UI_KEY.Adventure:	GoToWorldmapStage();
				break;
		}
	}

	/// <summary>
	/// A stage id of 0 opens the world map with no popup. Otherwise the stage popup opens if the
	/// stage has a StageInfo, equals the last cleared stage id, or is an open special stage. Any
	/// other stage only shows msg_cant_enter.
	/// </summary>
	private void GoToWorldmapStage()
	{
		int iStageID = _pMission.stageId;

		if (iStageID == 0)
		{
			LobbyUIController.Inst.setUI<WorldmapPanel>(UIKey.Worldmap, StackOption.HideBackStack);
			return;
		}

		// Queried up front but consulted only when the normal stage check fails.
		bool bIsOpenSpecialStage = InfoMgr.PTR.GetSpecialStageOpenState(iStageID); // 스페셜 스테이지
		bool bIsCanGoStage = false;

		StageInfo stageInfo = InfoMgr.PTR.GetStageInfoFromTableId(iStageID);

		if(stageInfo != null || iStageID == InfoMgr.PTR.GetLastClearStageId())
		{
			bIsCanGoStage = true;
		}

		if(bIsCanGoStage)
		{
			WorldmapPanel Worldmap_Panel = LobbyUIController.Inst.setUI<WorldmapPanel>(UIKey.Worldmap, StackOption.HideBackStack);
			Worldmap_Panel.ShowStageInfoPopup(iStageID);
			_cbClosePanel();
		}
		else if (bIsOpenSpecialStage)
		{
			WorldmapPanel Worldmap_Panel = LobbyUIController.Inst.setUI<WorldmapPanel>(UIKey.Worldmap, StackOption.HideBackStack);
			Worldmap_Panel.ShowStageInfoPopup(iStageID);
			_cbClosePanel();
		}
		else
		{
			LobbyUIController.Inst.showMsgInKey("msg_cant_enter", true);
		}
	}

	/// <summary>
	/// All four buttons and the dim are hidden first so a reused cell never keeps a previous
	/// mission's button. prograss and GoToMission share the go button, Cleared also shows the dim,
	/// and unlisted states leave everything hidden.
	/// </summary>
	private void SetButtonType(MissionStateType type)
	{
		_btnImpossible.SetActive(false);
		_btnGoToMission.SetActive(false);
		_btnReward.SetActive(false);
		_btnCleared.SetActive(false);
		_goDim.SetActive(false);

		switch(type)
		{
			case MissionStateType.Reward:		_btnReward.SetActive(true);
				break;
            case MissionStateType.prograss:
			case MissionStateType.GoToMission:	_btnGoToMission.SetActive(true);
				break;
			case MissionStateType.Impossible:	_btnImpossible.SetActive(true);
				break;
			case MissionStateType.Cleared:		_btnCleared.SetActive(true);
												_goDim.SetActive(true);
				break;
		}
	}
}

/// <summary>
/// Owns the tab lists, the scroll grid and the claim flow; the list is rebuilt from MissionMgr on
/// show, on a tab change and after every successful claim reply.
/// </summary>
public class MissionPanel : BaseUI
{
	public enum MISSION_TYPE
	{
		DAILY,
		WEEKLY,
		MONTHLY,
		STORY
	}

	UIToggle _tgDailyTab;

	/// <summary>
	/// Reset to DAILY in show. The tab handlers compare against it to skip reloading when the
	/// current tab is clicked again.
	/// </summary>
	MISSION_TYPE _eSelectMissionType;

	UIReuseScrollView _svReuseScrollView;
	UIReuseGrid _grReuseGrid;

	/// <summary>
	/// Badges 01 to 04 belong to the daily, weekly, monthly and story tabs, in the order
	/// SetMissionTypeClearCount fills them.
	/// </summary>
	GameObject _goClearCnt01;
    GameObject _goClearCnt02;
	GameObject _goClearCnt03;
    GameObject _goClearCnt04;

    GameObject _goMissionListItem;
    /// <summary>
    /// Active when the selected tab has no mission in the Reward state. The button's click still
    /// starts TakeAll, which then claims nothing and shows the completion message.
    /// </summary>
    GameObject _goBtnTakeAllDim;

	MissionRewardPopup	_pMissionRewardPopup;

	/// <summary>
	/// bIsTakeAll is true while TakeAll is claiming. A refusal, a lack of room or the end of the
	/// loop clears it, and while it is set cbMissionClear skips the per-claim reward display.
	/// bIsRewardSendToServer is set only by a successful claim reply.
	/// </summary>
	bool bIsTakeAll;
	bool bIsRewardSendToServer;
	/// <summary>
	/// Replaced only when show is given a non-null callback, so an earlier one survives later
	/// shows. It runs when a single claim's reward display is closed.
	/// </summary>
	Action _cbTakeRewardGold;

	/// <summary>
	/// Rebuilt by SortMissionType on every UpdateMissionList; TakeAll and CheckRewardListCount read
	/// whichever list matches the selected tab.
	/// </summary>
	List<NetMissionData> _lsDailyMissionData = new List<NetMissionData>();
	List<NetMissionData> _lsWeeklyMissionData = new List<NetMissionData>();
	List<NetMissionData> _lsMonthlyMissionData = new List<NetMissionData>();
	List<NetMissionData> _lsStoryMissionData = new List<NetMissionData>();
	List<MissionListItem> _lsMissionItem = new List<MissionListItem>();


	/// <summary>
	/// Paths are relative to obj. The fade background and Take All go through onJJSoundClick, and
	/// every child of Tabs gets onClickTabs, so tab object names must match that method's cases.
	/// </summary>
	protected override void onCreate()
	{
		base.onCreate();

		_svReuseScrollView = Utils.GetGameObject(obj, "ReuseScrollView").GetComponent<UIReuseScrollView>();
		_grReuseGrid = Utils.GetGameObject(obj, "ReuseScrollView/ReuseGrid").GetComponent<UIReuseGrid>();
        
		_tgDailyTab = Utils.GetGameObject(obj, "Tabs/btnDaily").GetComponent<UIToggle>();

		_goClearCnt01 = Utils.GetGameObject(obj, "ClearLabels/ClearCnt01");
		_goClearCnt02 = Utils.GetGameObject(obj, "ClearLabels/ClearCnt02");
		_goClearCnt03 = Utils.GetGameObject(obj, "ClearLabels/ClearCnt03");
		_goClearCnt04 = Utils.GetGameObject(obj, "ClearLabels/ClearCnt04");

		_goMissionListItem = Utils.GetGameObject(obj, "Child/MissionListItem");
		_pMissionRewardPopup = Utils.GetGameObject(obj, "RewardViewPopup").GetComponent<MissionRewardPopup>();
        
		GameObject go = Utils.GetGameObject(obj, "Base/spFadeBg");
		UIEventListener.Get(go).onJJClick = onJJSoundClick;

        go = Utils.GetGameObject(obj, "btnTakeAll");
        _goBtnTakeAllDim = Utils.GetGameObject(go, "spDim");
        UIEventListener.Get(go).onJJClick = onJJSoundClick;

		go = Utils.GetGameObject(obj, "Tabs");
		foreach (Transform childTrans in go.transform)
		{
			UIEventListener.Get(childTrans.gameObject).onJJClick = onClickTabs;
		}
	}

	/// <summary>
	/// Registers this panel with MissionMgr and always reopens on the daily tab.
	/// </summary>
	public void show(Action cb = null)
	{
		base.show();

		if(cb != null)
			_cbTakeRewardGold = cb;

		MissionMgr.PTR._pMissionPopup = obj.GetComponent<MissionPanel>();

		_tgDailyTab.value = true;
		_eSelectMissionType = MISSION_TYPE.DAILY;
		
        UpdateMissionList();
	}

	public override void hide()
	{
		base.hide();
	}

	/// <summary>
	/// Resets the scroll position and empties the grid, has MissionMgr sort its data, and splits it
	/// into the tab lists. It then wraps each mission of the selected tab in a ReuseMissionData
	/// carrying its index, the panel's hide and RequestMissionClear. Cells are added without
	/// refreshing, then refreshed once. The badges and the Take All dim are updated last.
	/// </summary>
	public void UpdateMissionList()
	{
        _svReuseScrollView.ResetPosition();
		_grReuseGrid.ClearItem(false);

		// SortMissionType keeps the manager's order, so this call sets the order inside every tab.
		MissionMgr.PTR.SortMissionData();

		SortMissionType();
		List<NetMissionData> lsSortMissionData = new List<NetMissionData>();

		int iMissionCount = 0;

		switch (_eSelectMissionType)
		{
			case MISSION_TYPE.DAILY: lsSortMissionData.AddRange(_lsDailyMissionData);
									iMissionCount = _lsDailyMissionData.Count;
									break;
			case MISSION_TYPE.WEEKLY: lsSortMissionData.AddRange(_lsWeeklyMissionData);
									iMissionCount = _lsWeeklyMissionData.Count;
									break;
			case MISSION_TYPE.MONTHLY: lsSortMissionData.AddRange(_lsMonthlyMissionData);
									iMissionCount = _lsMonthlyMissionData.Count;
									break;
			case MISSION_TYPE.STORY: lsSortMissionData.AddRange(_lsStoryMissionData);
									iMissionCount = _lsStoryMissionData.Count;
									break;
		}

		for (int i = 0; i < iMissionCount; i++)
		{
			ReuseMissionData reuseMissionData = new ReuseMissionData();
			reuseMissionData.Index = i;
			reuseMissionData.m_pMissionData = lsSortMissionData[i];
			reuseMissionData.m_cbHide = hide;
			reuseMissionData.m_cbRequestMissionClear = RequestMissionClear;
			_grReuseGrid.AddItem(reuseMissionData, false);
		}

		_grReuseGrid.UpdateAllCellData();

		SetMissionTypeClearCount();
		CheckRewardListCount();
    }

	/// <summary>
	/// Exists on an empty list returns false, so an empty tab shows the dim.
	/// </summary>
	private void CheckRewardListCount()
	{
		bool bIsHaveRewardList = true;

		switch (_eSelectMissionType)
		{
			case MISSION_TYPE.DAILY: bIsHaveRewardList = _lsDailyMissionData.Exists(data => data.eState == MissionStateType.Reward);
									break;
			case MISSION_TYPE.WEEKLY: bIsHaveRewardList = _lsWeeklyMissionData.Exists(data => data.eState == MissionStateType.Reward);
									break;
			case MISSION_TYPE.MONTHLY: bIsHaveRewardList = _lsMonthlyMissionData.Exists(data => data.eState == MissionStateType.Reward);
									break;
			case MISSION_TYPE.STORY: bIsHaveRewardList = _lsStoryMissionData.Exists(data => data.eState == MissionStateType.Reward);
									break;
		}

		ObjectUtils.SetActive(_goBtnTakeAllDim, !bIsHaveRewardList);
	}

	/// <summary>
	/// Orders by the state's enum value, then by iTableID cast to the same enum, so ties compare by
	/// the raw ids. Two Reward missions with ids 3 and 7 return a negative result, placing id 3
	/// first.
	/// </summary>
	int SortByMissionItem(NetMissionData dataA, NetMissionData dataB)
	{
		MissionStateType missionA = dataA.eState;
		MissionStateType missionB = dataB.eState;

		int comValue = missionA.CompareTo(missionB);
		if (comValue == 0)
		{
			missionA = (MissionStateType)dataA.iTableID;
			missionB = (MissionStateType)dataB.iTableID;

			comValue = missionA.CompareTo(missionB);
		}
		return comValue;
	}

	/// <summary>
	/// Routes each mission by its table row's srQuestType: "Dis" and "Rep" both go to story, "Dai"
	/// to daily, "Wek" to weekly and "Mon" to monthly. Missions with another code or no table row
	/// appear in no tab.
	/// </summary>
	void SortMissionType()
	{
		_lsStoryMissionData.Clear();
		_lsDailyMissionData.Clear();
		_lsWeeklyMissionData.Clear();
		_lsMonthlyMissionData.Clear();
		_lsStoryMissionData.Clear();

		List<NetMissionData> lsMissionData = new List<NetMissionData>();
		lsMissionData.AddRange(MissionMgr.PTR._lsMissionData);
		
		for (int i = 0, iCount = lsMissionData.Count; i < iCount; i++)
		{
			NetMissionData data = lsMissionData[i];
			Mission_QuestTbl tbl = Mission_QuestTblMgr.PTR.Find(data.iTableID);

			if (tbl == null)
				continue;

			switch(tbl.srQuestType)
			{
				case "Dis":
					_lsStoryMissionData.Add(data);
					break;
				case "Dai":
					_lsDailyMissionData.Add(data);
					break;
				case "Wek":
					_lsWeeklyMissionData.Add(data);
					break;
				case "Mon":
					_lsMonthlyMissionData.Add(data);
					break;
				case "Rep":
					_lsStoryMissionData.Add(data);
					break;
			}
		}
	}

    /// <summary>
    /// Each badge reads its counter from MissionMgr: zero hides it, any other value shows the
    /// number. The label is looked up again on every call rather than cached.
    /// </summary>
    void SetMissionTypeClearCount()
    {
		int iDailyCount = MissionMgr.PTR.iMissionDaily;
		if (iDailyCount == 0)
		{
			_goClearCnt01.SetActive(false);
		}
		else
		{
			_goClearCnt01.SetActive(true);
			UILabel lbCount = Utils.GetGameObject(_goClearCnt01, "lbCnt").GetComponent<UILabel>();
			if (lbCount != null)
				lbCount.text = string.Format("{0}", iDailyCount);
		}

		int iWeekCount = MissionMgr.PTR.iMissionWeek;
		if(iWeekCount == 0)
		{
			_goClearCnt02.SetActive(false);
		}
		else
		{
			_goClearCnt02.SetActive(true);
			UILabel lbCount = Utils.GetGameObject(_goClearCnt02, "lbCnt").GetComponent<UILabel>();
			if (lbCount != null)
				lbCount.text = string.Format("{0}", iWeekCount);
		}

		int iMonthCount = MissionMgr.PTR.iMissionMon;
		if (iMonthCount == 0)
		{
			_goClearCnt03.SetActive(false);
		}
		else
		{
			_goClearCnt03.SetActive(true);
			UILabel lbCount = Utils.GetGameObject(_goClearCnt03, "lbCnt").GetComponent<UILabel>();
			if (lbCount != null)
				lbCount.text = string.Format("{0}", iMonthCount);
		}

		int iStoryCount = MissionMgr.PTR.iMissionDis;
		if (iStoryCount == 0)
		{
			_goClearCnt04.SetActive(false);
		}
		else
		{
			_goClearCnt04.SetActive(true);
			UILabel lbCount = Utils.GetGameObject(_goClearCnt04, "lbCnt").GetComponent<UILabel>();
			if (lbCount != null)
				lbCount.text = string.Format("{0}", iStoryCount);
		}
    }

	/// <summary>
	/// The base handler runs first, then the button sound plays. The fade background advances the
	/// tutorial and closes the panel, and Take All starts the TakeAll coroutine.
	/// </summary>
	public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
	{
		base.onJJSoundClick(go, UISound);

		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		switch (go.name)
		{
			case "spFadeBg":	TutorialMgr.PTR.TutorialNextStep();
								hide();
				break;
            case "btnTakeAll":
                StartCoroutine(TakeAll());
                break;
		}
	}

	/// <summary>
	/// The tutorial advances on every tab click, including a click on the tab already shown, which
	/// then returns without reloading.
	/// </summary>
	void onClickTabs(GameObject btn, UIEffectSound sound)
	{
		onJJSoundPlay(sound);
		TutorialMgr.PTR.TutorialNextStep();
		switch (btn.name)
		{
			case "btnDaily":
				if (_eSelectMissionType == MISSION_TYPE.DAILY)
					break;
				_eSelectMissionType = MISSION_TYPE.DAILY;
				UpdateMissionList();
                CheckRewardListCount();
				break;
			case "btnWeek":
				if (_eSelectMissionType == MISSION_TYPE.WEEKLY)
					break;
				_eSelectMissionType = MISSION_TYPE.WEEKLY;
				UpdateMissionList();
                CheckRewardListCount();
                break;
			case "btnMon":
				if (_eSelectMissionType == MISSION_TYPE.MONTHLY)
					break;
				_eSelectMissionType = MISSION_TYPE.MONTHLY;
				UpdateMissionList();
                CheckRewardListCount();
                break;
			case "btnStory":
				if (_eSelectMissionType == MISSION_TYPE.STORY)
					break;
				_eSelectMissionType = MISSION_TYPE.STORY;
				UpdateMissionList();
                CheckRewardListCount();
                break;
		}
	}

	/// <summary>
	/// The reward-ready missions of the current tab are captured once at the start. Each is claimed
	/// in turn, and the loop yields every frame until the reply succeeds or bIsTakeAll is cleared.
	/// After a success it shows the refreshed mission in the popup for one second. Three ready
	/// missions take about three seconds plus three round trips, then the popup closes and
	/// msg_receive_complete is shown.
	/// </summary>
	IEnumerator TakeAll()
    {
		List<NetMissionData> lsMissionData;
        switch (_eSelectMissionType)
		{
			case MISSION_TYPE.DAILY: lsMissionData = _lsDailyMissionData.FindAll(data => data.eState == MissionStateType.Reward);
									break;
			case MISSION_TYPE.WEEKLY: lsMissionData = _lsWeeklyMissionData.FindAll(data => data.eState == MissionStateType.Reward);
									break;
			case MISSION_TYPE.MONTHLY: lsMissionData = _lsMonthlyMissionData.FindAll(data => data.eState == MissionStateType.Reward);
									break;
			case MISSION_TYPE.STORY: lsMissionData = _lsStoryMissionData.FindAll(data => data.eState == MissionStateType.Reward);
									break;
            // Gives lsMissionData a value on every path.
            default: lsMissionData = new List<NetMissionData>();
                                    break;
        }

		int iListCount = lsMissionData.Count;

        for(int i = 0; i < iListCount; i++)
        {
			// Set again before each claim because the reply and RequestMissionClear can clear it.
			bIsTakeAll = true;
			RequestMissionClear(lsMissionData[i]);
            // The reply arrives through a callback, so this poll is the only link between the
            // coroutine and the server round trip.
            while (bIsTakeAll && !bIsRewardSendToServer)
                yield return null;

			// A claim refused by the server or not sent for lack of room clears bIsTakeAll, and
			// Take All stops at its message.
			if (!bIsTakeAll)
			{
				_pMissionRewardPopup.SwitchPopup(false);
				yield break;
			}

			int iMissionTableID = lsMissionData[i].iTableID;
			// Reads the current entry from the manager list rather than the snapshot, so the popup
			// shows the mission as it stands after the reply.
			NetMissionData pMissionData = GetNetMissionData(iMissionTableID);
			_pMissionRewardPopup.show(pMissionData);

			yield return new WaitForSeconds(1f);
		}
		// Cleared so later single claims from cell buttons show the reward display again.
		bIsTakeAll = false;

		_pMissionRewardPopup.SwitchPopup(false);

		string msg = Localize.Get("msg_receive_complete");
		LobbyUIController.Inst.showMsgWithBtn(msg);
	}

	/// <summary>
	/// A linear scan of a copy of the manager list that returns the first entry with a matching
	/// table id, or null when none matches.
	/// </summary>
	NetMissionData GetNetMissionData(int iMissionId)
	{
		List<NetMissionData> lsMissionData = new List<NetMissionData>();
		lsMissionData.AddRange(MissionMgr.PTR._lsMissionData);
		NetMissionData findMissionData = null;

		for (int i = 0, iCount = lsMissionData.Count; i < iCount; i++)
		{
			int iTableId = lsMissionData[i].iTableID;
			if(iMissionId == iTableId)
			{
				findMissionData = lsMissionData[i];
				break;
			}
		}
		return findMissionData;
	}

	/// <summary>
	/// Checks for room before sending. A reward the player owns no ItemInfo for skips the check for
	/// ids 0, 66, 67 and 99; any other id checks inventory space for rewardCount. For an owned
	/// item, categories 98, 99 and 100 check material capacity for that id and count, and other
	/// categories pass.
	/// </summary>
	public void RequestMissionClear(NetMissionData data)
    {
		// The mission's table id is the key sent to the server.
		int index = data.iTableID;

        int rewardTableId = data.rewardTblId;
        int rewardCount = data.rewardCnt;
        bool bIsRewardEnough = false;

		Mission_QuestTbl missionTbl = Mission_QuestTblMgr.PTR.Find(index);
		
		ItemInfo info = InfoMgr.PTR.GetItemInfoFromItemId(rewardTableId);
        if (info == null)
        {
            if (rewardTableId != 0 && rewardTableId != 66 && rewardTableId != 67 && rewardTableId != 99)
                bIsRewardEnough = InfoMgr.PTR.CheckiAvailableInventoryCount(rewardCount);
            else
                bIsRewardEnough = true;
        }
        else
        {
			ItemTbl itemTbl = ItemTblMgr.PTR.Find(rewardTableId);
			if (itemTbl.iinfo_category == 98 || itemTbl.iinfo_category == 99 || itemTbl.iinfo_category == 100)
				bIsRewardEnough = InfoMgr.PTR.CheckiAvailableMaterialCount(rewardTableId, rewardCount);
            else
                bIsRewardEnough = true;
        }

        // Without room the request is never sent and the loading indicator is not shown; a Take
        // All stops here.
        if (!bIsRewardEnough)
        {
            bIsTakeAll = false;
            return;
        }

        // Cleared here and set only by a successful reply in cbMissionClear. TakeAll waits on this
        // flag, or on a refusal clearing bIsTakeAll, before moving to the next mission.
        bIsRewardSendToServer = false;

        LobbyUIController.Inst.mLoading.show();
		NetworkMain.Instance.RequestMissionClear(index
			, new NetworkMain.ReceiveEventRMI(cbMissionClear)
			);
	}

	/// <summary>
	/// Hides the loading indicator and, on any non-OK result, shows the server's message and clears
	/// bIsTakeAll so TakeAll stops. On success the packet is a fixed sequence of blocks, most
	/// preceded by a flag byte, and the reads must follow the server's write order exactly: a
	/// skipped or extra read shifts every later field.
	/// </summary>
	void cbMissionClear(int result, ByteArray packet)
	{
		Networks.Log("cbMissionClear result : " + ((eSE_TYPE) result).ToString());

		LobbyUIController.Inst.mLoading.hide();

		if (result != (int)eSE_TYPE.eSE_OK)
		{
			string strlog = Networks.Msg.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strlog);
			bIsTakeAll = false;
			return;
		}

        // Set before parsing so a waiting TakeAll can continue once this callback returns.
        bIsRewardSendToServer = true;

        Message multPacket = new Nettention.Proud.Message(packet);

		//주인공 경험치
		byte isHeroExpRecv;
		multPacket.Read(out isHeroExpRecv);

		if (isHeroExpRecv == (byte)eValueFlag.EXIST)
		{
			int iAddedExp;
			multPacket.Read(out iAddedExp);

			int iLevel;
			multPacket.Read(out iLevel);

			InfoMgr.PTR.UpdateAccountLevelExp(iLevel, iAddedExp);
		}

		//주인공 정보
		byte isHeroInfoRecv;
		Nettention.Proud.Marshaler.Read(multPacket, out isHeroInfoRecv);

		if (isHeroInfoRecv == (byte)eValueFlag.EXIST)
		{
			HeroInfo pHeroInfo;

			Epic.Marshaler.Read(multPacket, out pHeroInfo);
			InfoMgr.PTR.UpdateHeroInfo(pHeroInfo);
		}

		byte isArmyInfoRecv;
		Nettention.Proud.Marshaler.Read(multPacket, out isArmyInfoRecv);

		if (isArmyInfoRecv == (byte)eValueFlag.EXIST)
		{
			List<MercenaryInfo> mercenaryInfoList;

			Epic.Marshaler.Read(multPacket, out mercenaryInfoList);

            foreach (var item in mercenaryInfoList)
            {
                InfoMgr.PTR.UpdateMercenaryInfo(item);
            }
		}

		byte isReceiveCash;
		Nettention.Proud.Marshaler.Read(multPacket, out isReceiveCash);

		if (isReceiveCash == (byte)eValueFlag.EXIST)
		{
			int iGetCashValue;
			Nettention.Proud.Marshaler.Read(multPacket, out iGetCashValue);

			// Cash and gold are overwritten with the server's values, not added to.
			InfoMgr.PTR._kAccountInfo.iCash = iGetCashValue;
		}

        byte isReceiveGold;
        Nettention.Proud.Marshaler.Read(multPacket, out isReceiveGold);

        if(isReceiveGold == (byte)eValueFlag.EXIST)
        {
            int iGetGoldValue;
            Nettention.Proud.Marshaler.Read(multPacket, out iGetGoldValue);

            InfoMgr.PTR._kAccountInfo.iGold = iGetGoldValue;
        }

		//아이템 정보
		byte isGetItemInfo;
		multPacket.Read(out isGetItemInfo);

		if (isGetItemInfo == (byte)eValueFlag.EXIST)
		{
            ItemInfo itemInfo;
            Epic.Marshaler.Read(multPacket, out itemInfo);

            // A package item is not added to the inventory; a second request uses it, and
            // CbRequestUsePackegeItem applies that result.
            if (InfoMgr.PTR.GetResultIsPackegeItem(itemInfo.iTableID))
            {
                NetworkMain.Instance.RequestUsePackageItem(itemInfo.iServerId, CbRequestUsePackegeItem);
            }
            else
            {
                // An item already held under the same server id takes the server's count,
                // otherwise it is added. Both paths mark it as new.
                ItemInfo getItem = InfoMgr.PTR.GetItemInfoFromServerId(itemInfo.iServerId);
                if (getItem == null)
                {
                    InfoMgr.PTR.AddItemInfo(itemInfo);
                    InfoMgr.PTR.AddNewItemInfo(itemInfo);
                }
                else
                {
                    getItem.iCount = itemInfo.iCount;
                    InfoMgr.PTR.AddNewItemInfo(getItem);
                }
            }
		}

		//용병 정보
		byte isHaveMercInfo;
		multPacket.Read(out isHaveMercInfo);

		if (isHaveMercInfo == (byte)eValueFlag.EXIST)
		{
			MercenaryInfo pMercenaryInfo;
			Epic.Marshaler.Read(multPacket, out pMercenaryInfo);
			InfoMgr.PTR.AddMercenaryInfo(pMercenaryInfo);
		}

		//퀘스트 리스트 정보
		NetMissionData pReceivedMissionData;
		// Unlike the blocks above, the mission data has no flag byte and is always read.
		Epic.Marshaler.Read(multPacket, out pReceivedMissionData);

		if (pReceivedMissionData != null)
		{
			MissionMgr.PTR.ReflashMissionList(pReceivedMissionData);
			pReceivedMissionData.CheckCleared();
		}

		int iRewardTableId = pReceivedMissionData.rewardTblId;
		int iRewardCount = pReceivedMissionData.rewardCnt;

		// The reward display appears only for a single claim with a nonzero reward id; closing it
		// runs _cbTakeRewardGold and advances the tutorial.
		if (!bIsTakeAll && iRewardTableId != 0)
		{
			LobbyUIController.Inst.DisplayRewardItem(iRewardTableId, iRewardCount,
			() => {
				if (_cbTakeRewardGold != null)
					_cbTakeRewardGold();
				
				TutorialMgr.PTR.TutorialNextStep();
			});
		}

		SetMissionTypeClearCount();
		InfoMgr.PTR.UpdateTopbar();
		// Rebuilds the tab lists and grid so the claimed mission's new state, and the Take All
		// dim, take effect.
		UpdateMissionList();
	}

	/// <summary>
	/// Reads gold, cash, stamina, stamina recovery time and an item list in that order, overwriting
	/// the account values. Items merge as in the single-item path, and a null list counts as empty.
	/// On an error it only shows the message, leaving both TakeAll flags unchanged.
	/// </summary>
	private void CbRequestUsePackegeItem(int result, ByteArray packet)
	{
		Networks.Log("CbRequestUsePackegeItem result : " + ((eSE_TYPE)result).ToString());

		if (result != (int)eSE_TYPE.eSE_OK)
		{
			string strlog = Networks.Msg.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strlog);
			return;
		}

		Message pMsg = new Message(packet);

		int iRecvGold;
		Nettention.Proud.Marshaler.Read(pMsg, out iRecvGold);
		InfoMgr.PTR._kAccountInfo.iGold = iRecvGold;

		int iRecvCash;
		Nettention.Proud.Marshaler.Read(pMsg, out iRecvCash);
		InfoMgr.PTR._kAccountInfo.iCash = iRecvCash;

		int iStamina;
		Nettention.Proud.Marshaler.Read(pMsg, out iStamina);
		InfoMgr.PTR._kAccountInfo.iStamina = iStamina;

		int iStaminaRecoveryTime;
		Nettention.Proud.Marshaler.Read(pMsg, out iStaminaRecoveryTime);
		Timer.PTR._iStaminaRecoveryTime = iStaminaRecoveryTime;

		List<ItemInfo> lsItemInfo;
		Epic.Marshaler.Read(pMsg, out lsItemInfo);

		int iItemListCount = 0;
		if (lsItemInfo != null)
		{
			iItemListCount = lsItemInfo.Count;
		}

		for (int i = 0; i < iItemListCount; i++)
		{
			ItemInfo getItem = InfoMgr.PTR.GetItemInfoFromServerId(lsItemInfo[i].iServerId);
			if (getItem == null)
			{
				InfoMgr.PTR.AddItemInfo(lsItemInfo[i]);
				InfoMgr.PTR.AddNewItemInfo(lsItemInfo[i]);
			}
			else
			{
				getItem.iCount = lsItemInfo[i].iCount;
				InfoMgr.PTR.AddNewItemInfo(getItem);
			}
		}

		// The tutorial advances only after a successful package result.
		TutorialMgr.PTR.TutorialNextStep();
	}
}
