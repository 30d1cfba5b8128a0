/*
 * Shows the two daily dungeon entries with their remaining entries and stamina cost, and starts a
 * run when one is clicked. Clicking an entry opens the team check popup with that entry's stage id
 * and StartDailyDungeon as the callback. StartDailyDungeon checks the daily limit, shows the
 * loading indicator and sends the start request. The reply handler reads the new daily count,
 * stamina, stamina recovery time and play point from the packet, updates the account info and top
 * bar, and loads the stage. _iStageId carries the chosen stage from the request to that reply.
 */
using UnityEngine;
using Nettention.Proud;

public class DailyDungeonSelectPanel : UIBase.MainPanel
{
    #region V3
    protected override void onCreate()
    {
        base.onCreate();

		_lbExpEnterCnt = Utils.GetGameObject(obj, "ScrollView/Grid/ExpDg/spEnterCnt/lbText").GetComponent<UILabel>();
		_lbGoldEnterCnt = Utils.GetGameObject(obj, "ScrollView/Grid/GoldDg/spEnterCnt/lbText").GetComponent<UILabel>();
        _lbNeedStaminaAmountExpEnter = Utils.GetGameObject(obj, "ScrollView/Grid/ExpDg/NeedStamina/lbNeedAmount").GetComponent<UILabel>();
        _lbNeedStaminaAmountGoldEnter = Utils.GetGameObject(obj, "ScrollView/Grid/GoldDg/NeedStamina/lbNeedAmount").GetComponent<UILabel>();

        GameObject go = Utils.GetGameObject(obj, "ScrollView/Grid");
        // Every direct child of the grid gets the click handler; only children named ExpDg or
        // GoldDg do anything in onClickEvent.
        foreach (Transform ch in go.transform)
        {
            UIEventListener.Get(ch.gameObject).onClick = onClickEvent;
        }
    }

    /// <summary>
    /// Counts and costs are refreshed each time this panel becomes the top panel, so they show
    /// InfoMgr's current values whenever the panel comes back on top.
    /// </summary>
    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);

        // refresh enter count
        SetEnterCount();

        // 스테미나 필요수량 갱신
        SetNeedStaminaAmount();
    }

    public override void onClickEvent(GameObject btn)
    {
        int stageId = 0;
        TeamInfo teamInfo = null;
        switch (btn.name)
        {
            // 경험치 기사단
            case "ExpDg":
                stageId = 1011;
                teamInfo = InfoMgr.PTR.GetStoryTeamInfo();
                LobbyUIController.Inst.ShowTeamCheckPopup(stageId, teamInfo, StartDailyDungeon);
                break;
            // 골드 기사단
            case "GoldDg":
                stageId = 1001;
                teamInfo = InfoMgr.PTR.GetStoryTeamInfo();
                LobbyUIController.Inst.ShowTeamCheckPopup(stageId, teamInfo, StartDailyDungeon);
                break;
        }
    }
    #endregion

    #region Private_Method
	/// <summary>
	/// 일일던전 입장 횟수 표시
	/// </summary>
	private void SetEnterCount()
	{
		StageTbl stageTbl = StageTblMgr.PTR.Find(1011);
		// A missing table for the first stage returns before the second label is touched.
		if (stageTbl == null)
		{
			return;
		}
		int limitCnt = stageTbl.ilimit_daily_count;
		// Remaining equals the table limit minus the shared clear counter; with limit 5 and count
		// 2 the label shows "3 / 5". Both labels subtract the same counter.
		int leftCnt = limitCnt - InfoMgr.PTR._pDailyInfo.byDailyEnterClearCnt;
		_lbExpEnterCnt.text = string.Format("{0} / {1}", leftCnt, limitCnt);

		stageTbl = StageTblMgr.PTR.Find(1001);
		if (stageTbl == null)
		{
			return;
		}
		limitCnt = stageTbl.ilimit_daily_count;
		leftCnt = limitCnt - InfoMgr.PTR._pDailyInfo.byDailyEnterClearCnt;
        _lbGoldEnterCnt.text = string.Format("{0} / {1}", leftCnt, limitCnt);
	}

    /// <summary>
    /// 일일던전 스테미나 필요수량 설정
    /// </summary>
    private void SetNeedStaminaAmount()
    {
        StageTbl expDg = StageTblMgr.PTR.Find(1011);
        StageTbl goldDg = StageTblMgr.PTR.Find(1001);

        // Both labels are left unchanged if either table is missing.
        if (expDg == null || goldDg == null)
        {
            Debug.LogError("SetNeedStaminaAmount: StageTbl is null!");
            return;
        }

        _lbNeedStaminaAmountExpEnter.text = string.Format("x {0}", expDg.ineed_stamina);
        _lbNeedStaminaAmountGoldEnter.text = string.Format("x {0}", goldDg.ineed_stamina);
    }

	/// <summary>
	/// 일일던전 시작 요청
	/// </summary>
	/// <param name="stageId"></param>
	private void StartDailyDungeon(int stageId)
	{
        // Stored first because the reply handler uses it to choose which counter to update and
        // which stage to load.
        _iStageId = stageId;

		StageTbl tbl = StageTblMgr.PTR.Find(stageId);
		if (tbl == null)
		{
			return;
		}
		int limitCnt = tbl.ilimit_daily_count;


		int nowCnt = 0;
		if (_iStageId == 1011)
        {
			nowCnt = InfoMgr.PTR._pDailyInfo.byTodayDailyDungeonCnt;
		}
		else if (_iStageId == 1001)
        {
			nowCnt = InfoMgr.PTR._pDailyInfo.byTodayDailyDungeonCnt;
		}
		// At or above the daily limit the request is not sent, and a localized limit message is
		// shown instead.
		if (nowCnt >= limitCnt)
		{
            LobbyUIController.Inst.showMsgWithBtnInKey("msg_daily_enter_count_limited", null);
			return;
		}

        LobbyUIController.Inst.mLoading.show();

		NetworkMain.Instance.Stage_RequestDailyPlayStart(stageId, new NetworkMain.ReceiveEventRMI(cbRequestDailyPlayStart));
	}

    #region Callback
	// 일일던전
	private void cbRequestDailyPlayStart(int result, ByteArray Packet)
	{
	    Networks.Log("cbRequestDailyPlayStart result : " + (eSE_TYPE)result);
	    LobbyUIController.Inst.mLoading.hide();
	
	    #region ResultProcess
	    // On error the handler stops after the message, so no account values change.
	    if (result != (int)eSE_TYPE.eSE_OK)
	    {
	        string msgErr = Networks.Msg.Get("" + (eSE_TYPE)result);
	        LobbyUIController.Inst.showMsgWithBtn(msgErr, null);
	        return;
	    }
	    #endregion
	
		// Fields must be read in the order they were written: a byte count first, then stamina,
		// recovery time and play point as ints.
		Message msg = new Message(Packet);
	
		// 일일던전 진행 횟수
		byte byDailyEnterClearCnt = 0;
		Nettention.Proud.Marshaler.Read(msg, out byDailyEnterClearCnt);
		if (_iStageId == 1011)
		{
			InfoMgr.PTR._pDailyInfo.byDailyEnterClearCnt = byDailyEnterClearCnt;
		}
		else if (_iStageId == 1001)
		{
			InfoMgr.PTR._pDailyInfo.byDailyEnterClearCnt = byDailyEnterClearCnt;
		}
		
		// 남은 스테미나 차감
		int iStamina = 0;
		Nettention.Proud.Marshaler.Read(msg, out iStamina);
		InfoMgr.PTR._kAccountInfo.iStamina	= iStamina;
		
		// 스태미나 회복타임
		int iStaminaRecoveryTime = 0;
		Nettention.Proud.Marshaler.Read(msg, out iStaminaRecoveryTime);
		Timer.PTR._iStaminaRecoveryTime		= iStaminaRecoveryTime;
		
		// 남아 있는 PlayPoint
		int iPlayPoint = 0;
		Nettention.Proud.Marshaler.Read(msg, out iPlayPoint);
		InfoMgr.PTR._kAccountInfo.iPlayPoint = iPlayPoint;
	
		// 탑바 업데이트
		InfoMgr.PTR.UpdateTopbar();
		
		// The loading indicator is shown again after the top bar update and stays up while the
		// stage loads.
		LobbyUIController.Inst.mLoading.show();
	
		// 스테이지 선택기 로드
		StageSelector.LoadStage(_iStageId);
	
	}
    #endregion
    #endregion

    #region Private_Member
    private int _iStageId;
    private UILabel _lbExpEnterCnt;
    private UILabel _lbGoldEnterCnt;
    private UILabel _lbNeedStaminaAmountExpEnter;
    private UILabel _lbNeedStaminaAmountGoldEnter;
    #endregion
}
