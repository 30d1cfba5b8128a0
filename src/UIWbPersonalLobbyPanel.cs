/*
 * Drives the personal world-boss lobby screen, which shows the team, the boss's level, name and
 * HP, the daily entry count, the stamina cost, a scrolling notice and a season countdown. When the
 * panel comes to the top, it makes sure the world-boss team has a hero and a transformer, fills
 * the locally known UI, and asks the server for base boss info. That reply fills the boss section
 * and chains a request for the season open time, whose reply registers a timer callback that
 * redraws the countdown. Pressing start checks the open hours, stamina, remaining entries and a
 * material, then requests battle info. That reply stores the counts and boss HP in shared managers
 * and loads the boss stage.
 */
using Epic;
using Nettention.Proud;
using UnityEngine;

public class UIWbPersonalLobbyPanel : UIRootWbPersonal.ChildPanel
{
    /// <summary>
    /// _InitVariables is reached from both onCreate and onTopRegistered; this flag makes its
    /// lookups happen once.
    /// </summary>
    private bool _bIsInitialized = false;

    /// <summary>
    /// Boss state from the latest base-info or battle-info reply. It stays null until the first
    /// successful reply, which SetWorldBossInfo checks for.
    /// </summary>
    private WorldUserBossInfo _pWorldBossInfo = null;
    private TeamInfo _pTeamInfo = null;

    private UILabel _lbNickName = null;
    private UISprite _spHeroIcon = null;
    private UISprite _spTransformerIcon = null;

    private UILabel _lbWorldBossLevel = null;
    private UILabel _lbWorldBossName = null;
    private UISlider _slHpGage = null;
    private UILabel _lbHpValue = null;

    private UILabel _lbPossibleBattleCount = null;
    private UILabel _lbNeedStaminaAmount = null;

    private GameObject _goPopupBtnStart = null;
    /// <summary>
    /// Written by SetEnterCount and true only when entries remain. CheckPossibleEnterWorldboss
    /// reads it without recomputing, so it is only as fresh as the last SetEnterCount call.
    /// </summary>
    private bool _isRemainingEnterCount = false;

    private MoveNotice _pMoveNotice = null;

    private UILabel _lbSeasonTimer;
    private UISlider _slSeasonTimerGauge;

    /// <summary>
    /// Season length from the open-time reply, used as the denominator of the countdown gauge; it
    /// is 0 until that reply arrives.
    /// </summary>
    private int _iOpenTotalTime;

    protected override void onCreate()
    {
        base.onCreate();

        if (false == _bIsInitialized)
        {
            _InitVariables();
        }
    }

    private void _InitVariables()
    {
        if (_bIsInitialized == true)
        {
            return;
        }

        // 이벤트 연결
        EpicButton[] epicButtonArray = GetComponentsInChildren<EpicButton>();
        // Every EpicButton child sends its clicks to onClickEvent, which switches on the clicked
        // GameObject's name, so button names must match the cases there.
        for (int i = 0; i < epicButtonArray.Length; ++i)
        {
            epicButtonArray[i].onClick = onClickEvent;
        }

        // Boss 체력 레이블을 구한다.
        _lbHpValue = ObjectUtils.GetChild<UILabel>(this, "BossInfo/lbHpValue");

        _bIsInitialized = true;


        _lbNickName = Utils.GetGameObject(obj, "TeamInfo/lbNickName").GetComponent<UILabel>();
        _spHeroIcon = Utils.GetGameObject(obj, "TeamInfo/Icons/HeroIcon").GetComponent<UISprite>();
        _spTransformerIcon = Utils.GetGameObject(obj, "TeamInfo/Icons/TransformerIcon").GetComponent<UISprite>();

        _lbWorldBossLevel = Utils.GetGameObject(obj, "BossInfo/lbLevel").GetComponent<UILabel>();
        _lbWorldBossName = Utils.GetGameObject(obj, "BossInfo/lbName").GetComponent<UILabel>();
        _slHpGage = Utils.GetGameObject(this.gameObject, "BossInfo/slHpGage").GetComponent<UISlider>();

        _lbPossibleBattleCount = Utils.GetGameObject(obj, "BossInfo/lbPossibleBattleCount").GetComponent<UILabel>();
        _lbNeedStaminaAmount = Utils.GetGameObject(obj, "Buttons/btnStart/spr_bg/lbNeedAmount").GetComponent<UILabel>();

        _goPopupBtnStart = Utils.GetGameObject(obj, "PopupBtnStart");
        // The popup's OK button is wired through UIEventListener, so its click also reaches
        // onClickEvent and lands in the btnOk case.
        GameObject btnOk = Utils.GetGameObject(obj, "PopupBtnStart/btnOk");
        UIEventListener.Get(btnOk).onClick = onClickEvent;

        _pMoveNotice = Utils.GetGameObject(obj, "MoveNotice").GetComponent<MoveNotice>();

        _lbSeasonTimer = Utils.GetGameObject(obj, "BossInfo/lbSeasonTimer").GetComponent<UILabel>();
        _slSeasonTimerGauge = Utils.GetGameObject(obj, "BossInfo/slSeasonTimerGauge").GetComponent<UISlider>();
    }

    public override void onTopRegistered(UIRootWbPersonal.WbStack topPanel)
    {
        base.onTopRegistered(topPanel);

        this.mRoot.SetBackground("bg_worldboss_lobby");

        ObjectUtils.SetActive(obj, true);

        if (false == _bIsInitialized)
        {
            _InitVariables();
        }

        // Clears the HP text until a base-info reply fills it again through SetWorldBossInfo.
        _lbHpValue.text = null;

        // The team deck is defaulted before _UpdateUI, so that SetTeamInfo can show the copied
        // hero and transformer on the same pass.
        InitEmptyTeamDeck();
        _UpdateUI();
        SetMoveNotice();

        // 세계의 보스 기본 정보를 요청한다. ( 시즌 보스 체력, 설정 시간 )
        LobbyUIController.Inst.mLoading.show();
        // The loading overlay shown just before this is hidden in _CbWbBaseInfo on both the
        // success path and the error path.
        NetworkMain.Instance.Worldboss_UserGetBaseInfo(_CbWbBaseInfo);
    }

    public override void onTopReleased(UIRootWbPersonal.WbStack topPanel)
    {
        base.onTopReleased(topPanel);

        // Leaving the top hides the root's models and background; onTopRegistered sets the
        // background again on return.
        mRoot.HideModels();
        this.mRoot.ClearBackground();
    }

    /// <summary>
    /// Refreshes only the data known locally; the boss section is filled later by the server
    /// replies.
    /// </summary>
    private void _UpdateUI()
    {
        SetTeamInfo();
        SetEnterCount();
        SetNeedStaminaAmount();
    }

    private void InitEmptyTeamDeck()
    {
        TeamInfo pStoryTeamInfo = InfoMgr.PTR.GetStoryTeamInfo();
        TeamInfo pWorldBossTeamInfo = InfoMgr.PTR.GetWorldBossTeamInfo();

        // If either world-boss slot is 0, both slots are overwritten from the story team, not just
        // the empty one. The local values change at once, and both are sent to the server with 3
        // as the first argument and no callback. For example, hero 0 with transformer 12 becomes
        // the story team's hero and transformer.
        if (pWorldBossTeamInfo.iHero == 0 || pWorldBossTeamInfo.iTransformer == 0)
        {
            pWorldBossTeamInfo.iHero = pStoryTeamInfo.iHero;
            pWorldBossTeamInfo.iTransformer = pStoryTeamInfo.iTransformer;

            NetworkMain.Instance.BaseInfo_RequestTeamHeroChange(3, pWorldBossTeamInfo.iHero, null);
            NetworkMain.Instance.BaseInfo_RequestTeamTransChange(3, pWorldBossTeamInfo.iTransformer, null);
        }
    }

    private void SetWorldBossInfo()
    {
        // Returns early and leaves the boss labels as they were if no reply has arrived yet or if
        // either table lookup fails.
        if (null == _pWorldBossInfo)
        {
            return;
        }

        WorldBossTbl pWorldBossTbl = WorldBossTblMgr.PTR.Find(_pWorldBossInfo.iBossTableID);
        if (null == pWorldBossTbl)
        {
            return;
        }

        // The level comes from the boss table row, but the name comes from the fixed enemy entry
        // Const.WORLDBOSS_DIGINI_TABLE_ID, whatever iBossTableID is.
        EnemyTbl pEnemyTbl = EnemyTblMgr.PTR.Find(Const.WORLDBOSS_DIGINI_TABLE_ID);
        if (null == pEnemyTbl)
        {
            return;
        }

        // Lobby top boss icon_name setting.
        _lbWorldBossLevel.text = string.Format("LV.{0:0}", pWorldBossTbl.ilv);

        string sz_Name;
        StringMgr.PTR.GetEnemyStr(pEnemyTbl.iString, out sz_Name);
        _lbWorldBossName.text = string.Format("{0}", sz_Name);


        // Casting to float gives a 0 to 1 fraction for the slider; for example, 2500 of 10000 HP
        // gives 0.25. Float division by an iMaxHP of 0 does not throw but yields infinity or NaN.
        float fPercent = (float)_pWorldBossInfo.iCurHP / (float)_pWorldBossInfo.iMaxHP;
        _slHpGage.value = fPercent;
        _lbHpValue.text = string.Format("{0:0} / {1:0}", _pWorldBossInfo.iCurHP, _pWorldBossInfo.iMaxHP);
    }

    private void _CbWbBaseInfo(int result, object packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        Networks.Log("_CbWbBaseInfo result : " + result);
        // A nonzero result is turned into its eSE_TYPE name and looked up in Networks.Msg for the
        // error box; the boss fields stay unchanged.
        if (result != 0)
        {
            string msg = Networks.Msg.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg);
            return;
        }

        _pWorldBossInfo = (WorldUserBossInfo)packet;

        Dbg.Log(2, "_CbWbBaseInfo _iBossId : " + _pWorldBossInfo.iBossTableID);
        SetWorldBossInfo();

        // The open-time request is chained only after a successful base-info reply, so the
        // countdown never starts if the first request fails.
        RequestOpenTime();

        // Publishes the reply through InfoMgr so other screens can read the current boss state.
        InfoMgr.PTR.pWorldbossInfo = _pWorldBossInfo;
    }

    private void _CbWbBattleInfo(int result, Nettention.Proud.ByteArray Packet)
    {
        Networks.Log("_CbWbBattleInfo result : " + result);

        LobbyUIController.Inst.mLoading.hide();

        if (result != 0)
        {
            string msg = Networks.Msg.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg);
            return;
        }

        // The fields are read in a fixed order that must match how the packet was written: a
        // play-count byte, stamina, stamina recovery time, play point, then the marshaled boss
        // info.
        Message readMessage = new Message(Packet);

        byte byPlayCount = 0;
        readMessage.Read(out byPlayCount);
        // These writes update shared InfoMgr and Timer state before the stage loads, so other
        // screens see the new play count and stamina.
        InfoMgr.PTR._pDailyInfo.byWorldUserBoss = byPlayCount;

        int stamin;
        readMessage.Read(out stamin);
        InfoMgr.PTR._kAccountInfo.iStamina = stamin;

        int iStaminaRecoveryTime;
        readMessage.Read(out iStaminaRecoveryTime);
        Timer.PTR._iStaminaRecoveryTime = iStaminaRecoveryTime;

        int playPoint;
        readMessage.Read(out playPoint);
        InfoMgr.PTR._kAccountInfo.iPlayPoint = playPoint;

        WorldUserBossInfo pWorldBossInfo;
        Epic.Marshaler.Read(readMessage, out pWorldBossInfo);
        _pWorldBossInfo = pWorldBossInfo;

        // BossStageMgr's static fields carry the boss id and HP into the stage that LoadBossStage
        // opens next.
        BossStageMgr.iBossId = pWorldBossInfo.iBossTableID;
        BossStageMgr.iHpNow = pWorldBossInfo.iCurHP;
        BossStageMgr.iHpMax = pWorldBossInfo.iMaxHP;

        StageSelector.LoadBossStage((int)eSP_STAGE.Worldboss);

        Dbg.Log(2, "_CbWbBattleInfo _iBossId : " + BossStageMgr.iBossId);
    }

    public override void onClickEvent(GameObject btn)
    {
        base.onClickEvent(btn);

        switch (btn.name)
        {
            // The tutorial can advance twice here: once before the popup opens, and again in the
            // close callback if the tutorial group is still WORLDBOSS.
            case "btnRank":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.WORLDBOSS)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                LobbyUIController.Inst.ShowWorldBossRankPopup(null, delegate()
                {
                    if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.WORLDBOSS)
                    {
                        TutorialMgr.PTR.TutorialNextStep();
                    }
                });
                break;

            case "btnReward":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.WORLDBOSS)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                LobbyUIController.Inst.ShowWorldbossRewardPopup();
                break;

            case "btnTeam":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.WORLDBOSS)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                // The lobby hides itself before the team screen opens with HideBackStack.
                hide();
                LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
                break;


            case "btnShop":       // 교환소로 이동
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.WORLDBOSS)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                // 교환소 열기
                this.hide();
                LobbyUIController.Inst.OpenTradeShop(UIKey.TRADE_SHOP_WORLDBOSS);
                break;

            case "btnStart":
                // btnStart does not advance the tutorial in this switch; RequestWorlbBossStart
                // does that itself.
                RequestWorlbBossStart();
                break;

            case "btnOk":
                // OK only closes the start popup; it sends no request.
                _goPopupBtnStart.SetActive(false);
                break;
        }
    }

    private void SetTeamInfo()
    {
        _pTeamInfo = InfoMgr.PTR.GetWorldBossTeamInfo();
        // Each failed lookup returns at once, so a missing hero also leaves the transformer icon
        // unchanged, and a missing team leaves the nickname unchanged too.
        if (null == _pTeamInfo)
        {
            return;
        }

        string strNickName = InfoMgr.PTR.strNickName;
        _lbNickName.text = string.Format("{0}", strNickName);

        HeroInfo pHeroInfo = InfoMgr.PTR.GetHeroInfo(_pTeamInfo.iHero);
        if (null == pHeroInfo)
        {
            return;
        }

        HeroTbl pHeroTbl = HeroTblMgr.PTR.Find(pHeroInfo.iTableId);
        if (null == pHeroTbl)
        {
            return;
        }
        _spHeroIcon.SetSpriteSet(pHeroTbl.srIcon);

        TransformerInfo pTransInfo = InfoMgr.PTR.GetTransInfo(_pTeamInfo.iTransformer);
        if (null == pTransInfo)
        {
            return;
        }

        TransformerTbl pTransfomerTbl = TransformerTblMgr.PTR.Find(pTransInfo.iTableId);
        if (null == pTransfomerTbl)
        {
            return;
        }
        _spTransformerIcon.SetSpriteSet(pTransfomerTbl.srIcon);
    }

    private void SetEnterCount()
    {
        int iVipLv = InfoMgr.PTR._VIPInfo._byVIPLv;

        // The VIP table is keyed by level plus one, so VIP level 0 reads row 1. With no row, the
        // limit stays 0 and no entries remain.
        VipTbl pVIPTbl = VipTblMgr.PTR.Find(iVipLv + 1);
        int iVIPValue = 0;
        if (null != pVIPTbl)
        {
            iVIPValue = pVIPTbl.iWorldUserBossEnterCnt;
        }
        int iWbEnterCnt = iVIPValue;

        int iPlayCnt = InfoMgr.PTR._pDailyInfo.byWorldUserBoss;

        // For example, a limit of 5 with 2 plays shows 3/5 and sets remaining to true. Plays above
        // the limit show a negative value as is, so a limit of 3 with 5 plays shows -2/3.
        int iEnableCnt = iWbEnterCnt - iPlayCnt;

        _lbPossibleBattleCount.text = string.Format("{0}/{1}", iEnableCnt, iWbEnterCnt);

        if (iEnableCnt <= 0)
        {
            _isRemainingEnterCount = false;
        }
        else
        {
            _isRemainingEnterCount = true;
        }
    }

    private void SetNeedStaminaAmount()
    {
        StageTbl pStageTbl = StageTblMgr.PTR.Find((int)eSP_STAGE.Worldboss);
        if (null == pStageTbl)
        {
            Debug.LogError("SetNeedStaminaAmount: StageTbl is null!");
            return;
        }

        // Shows the stamina cost as "x" followed by the number, for example x10. A missing stage
        // row only logs an error and keeps the old text.
        _lbNeedStaminaAmount.text = string.Format("x{0:0}", pStageTbl.ineed_stamina);
    }

    /// <summary>
    /// Entry point for other code after the daily count changes. It does nothing while the panel
    /// object is inactive, and onTopRegistered refreshes the count when the panel is shown again.
    /// </summary>
    public void UpdateEnterCount()
    {
        if (false == obj.activeSelf)
        {
            return;
        }

        SetEnterCount();
    }

    private bool CheckEnoughStamina()
    {
        StageTbl pStageTbl = StageTblMgr.PTR.Find((int)eSP_STAGE.Worldboss);
        int iNeedCount = 0;
        int iNowStamina = InfoMgr.PTR._kAccountInfo.iStamina;
        // If the stage row is missing, the requirement stays 0, so any stamina of 0 or more
        // passes.
        if (null != pStageTbl)
        {
            iNeedCount = pStageTbl.ineed_stamina;
        }

        if (iNowStamina < iNeedCount)
        {
            return false;
        }

        return true;
    }

    private bool CheckPossibleEnterWorldboss()
    {
        // All three checks run even after one has failed, so the player can get up to three
        // message boxes at once; the result is true only if none failed.
        bool bRet = true;

        // 입장 가능한 시간인지 확인
        bool bIsOpen = NotifyMgr.PTR.GetIsWorldBossOpen();
        if (false == bIsOpen)
        {
            string sz_msg = Localize.Get("msg_entrance_time");
            string sz_hour = Localize.Get("txt_time_hour");
            // The hours 9 and 23 are written into the message text here rather than read from the
            // open-time data.
            sz_msg = string.Format("{0}: {1}{2} ~ {3}{4}", sz_msg, 9, sz_hour, 23, sz_hour);
            LobbyUIController.Inst.showMsgWithBtn(sz_msg, null);
            bRet = false;
        }

        // 스태미너가 충분한지 확인
        if (false == CheckEnoughStamina())
        {
            string sz_msg = Localize.Get("msg_not_enough_stamina");
            LobbyUIController.Inst.showMsgWithBtn(sz_msg, null);
            bRet = false;
        }

        // 반복 입장 횟수가 남았는가?
        if (false == _isRemainingEnterCount)
        {
            string sz_msg = Localize.Get("msg_attack_count_limited");
            LobbyUIController.Inst.showMsgWithBtn(sz_msg, null);
            bRet = false;
        }

        return bRet;
    }

    private void SetMoveNotice()
    {
        string str = Localize.Get("msg_notice_worldboss_lobby");
        _pMoveNotice.SetNoticeMessege(str, 10);
    }

    /// <summary>
    /// Registered as the Timer callback in CbRequestOpenTime; it takes a remaining time in seconds.
    /// </summary>
    private void PrintOpenRemainTime(int iRemainTime)
    {
        // Zero or negative time shows the end-of-season text and an empty gauge.
        if (iRemainTime <= 0)
        {
            _lbSeasonTimer.text = Localize.Get("txt_end_of_season");
            _slSeasonTimerGauge.value = 0;
            return;
        }

        // Splits the seconds into days, hours and minutes and drops leftover seconds. For example,
        // 90061 gives 1 day, 1 hour and 1 minute, shown as 01d:01h:01m.
        int iDay = iRemainTime / (60 * 60 * 24);
        int iHour = (iRemainTime % (60 * 60 * 24)) / (60 * 60);
        int iMin = (iRemainTime % (60 * 60)) / 60;

        _lbSeasonTimer.text = string.Format(
            "{0:00}d:{1:00}h:{2:00}m", iDay, iHour, iMin);

        // The gauge shows remaining time over total time, for example 43200 of 86400 gives 0.5.
        // Before an open-time reply, _iOpenTotalTime is 0 and the float division gives infinity.
        _slSeasonTimerGauge.value = (float)iRemainTime / (float)_iOpenTotalTime;
    }

    private void RequestOpenTime()
    {
        // The overlay is hidden in CbRequestOpenTime.
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Worldboss_UserRequestTime(CbRequestOpenTime);
    }

    private void CbRequestOpenTime(int result, Nettention.Proud.ByteArray Packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        if (result != 0)
        {
            // This error path looks the message up with Localize, while the base-info callback
            // uses Networks.Msg.
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg);
            return;
        }

        Nettention.Proud.Message readMessage = new Nettention.Proud.Message(Packet);

        int iTotalTime = 0;
        int iRemainTime = 0;

        // The total time is read before the remaining time, matching the order in the packet.
        readMessage.Read(out iTotalTime);
        readMessage.Read(out iRemainTime);

        _iOpenTotalTime = iTotalTime;
        Timer.PTR._iWorldbossOpenRemainTime = iRemainTime;

        // Seeds Timer's remaining time first, then registers PrintOpenRemainTime under the
        // world-boss open timer type. Each successful reply registers it again.
        Timer.PTR.Register(PrintOpenRemainTime, Timer.TimerType.WORLDBOSS_OPEN_REMAIN_TIME);
    }

    private void RequestWorlbBossStart()
    {
        // The tutorial advances even when the checks below then block entry.
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.WORLDBOSS)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }


        // 실행 가능한 상태인지 체크한다.
        bool bCheckAble = CheckPossibleEnterWorldboss();
        if (false == bCheckAble)
        {
            return;
        }

        // 필요 재료 갯수 체크
        int iItemId = 69;
        // Entry also needs one available unit of item id 69. On failure this method shows no
        // message of its own and returns before any request.
        bool bCheck = InfoMgr.PTR.CheckiAvailableMaterialCount(iItemId, 1);
        if (false == bCheck)
        {
            return;
        }


        LobbyUIController.Inst.mLoading.show();
        // The overlay is hidden in _CbWbBattleInfo, which loads the boss stage on success.
        NetworkMain.Instance.Worldboss_UserGetBattleInfo(_CbWbBattleInfo);
    }
}
