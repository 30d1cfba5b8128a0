/*
 * Shows the stadium screen's four content entries: PvP, world boss, daily dungeon and infinite
 * dungeon. onCreate attaches a ContentButton to each entry, which caches its description label and
 * dim sprite and wires its help icon. Each time the panel becomes top, SetContentButtons compares
 * the account level with each entry's limit and either dims the entry with a level notice or shows
 * its description, then sets its help topic. Clicks are routed by object name. PvP and world boss
 * pass through gate checks that show a message and block entry, and tutorial steps advance on the
 * matching entry.
 */
using UnityEngine;

public class UIStadiumPanel : UIBase.MainPanel
{
    // 각 컨텐츠별 진입 제한 레벨 설정
    private const int ENTER_LIMIT_LEVEL_OF_PVP             = 10;
    private const int ENTER_LIMIT_LEVEL_OF_WORLDBOSS       = 17;
    /// <summary>
    /// A limit of 0 never blocks a non-negative account level, so the daily dungeon entry is then
    /// always shown as open.
    /// </summary>
    private const int ENTER_LIMIT_LEVEL_OF_DAILY_DUNGEON   =  0;
    private const int ENTER_LIMIT_LEVEL_OF_INFINITE_DUNGEON= 15;

    /// <summary>
    /// Component added to each entry at runtime; LoadObject must run before SetDesc or SetActive,
    /// since they use the fields it fills.
    /// </summary>
    public class ContentButton : MonoBehaviour
    {
        private UILabel _lbDesc;
        private UISprite _spDim;
        private eSYSTEM_MSG_INDEX _eSystemMsgIndex;

        public void LoadObject(GameObject go)
        {
            _lbDesc = Utils.GetGameObject(go, "spDescBg/lbDesc").GetComponent<UILabel>();
            _spDim = Utils.GetGameObject(go, "spDim").GetComponent<UISprite>();

            GameObject btnHelp = Utils.GetGameObject(go, "HelpIcon");
            UIEventListener.Get(btnHelp).onClick = OnClickHelp;
        }

        private void OnClickHelp(GameObject go)
        {

            // The help topic stays None until SetContentButtons runs, so a help click before
            // that does nothing.
            if (eSYSTEM_MSG_INDEX.None == _eSystemMsgIndex)
                return;

            LobbyUIController.Inst.ShowHelpPopupContents(_eSystemMsgIndex);
        }

        public void SetActive(bool isActive)
        {
            // Active means undimmed: SetActive(true) hides the dim sprite, and the button's own
            // GameObject is left as it is.
            ObjectUtils.SetActive(_spDim, !isActive);
        }

        public void SetDesc(string desc)
        {
            _lbDesc.text = desc;
        }

        public void SetHelpCategory(eSYSTEM_MSG_INDEX eMsgIndex)
        {
            _eSystemMsgIndex = eMsgIndex;
        }
    }

    private ContentButton _pPvpButton;
    private ContentButton _pWorldBossButton;
    private ContentButton _pDailyDungeonButton;
    private ContentButton _pInfiniteDungeonButton;

    void Update()
    {
    }

    private void PlayBgm()
    {
		SoundMgr.PTR.Play(gameObject, SoundType.BGM, "Sound/Bgm/bgm_main", true);
    }

    private bool IsPlayBgm()
    {
		// Checks by the clip name bgm_main, without the path used to start it.
		return SoundMgr.PTR.IsPlaying(gameObject, "bgm_main");
    }

    protected override void onCreate()
    {
        base.onCreate();

		GameObject go = null;

		go = Utils.GetGameObject(this.gameObject, "btnPvp");
		// All four entries share onClickEvent, which tells them apart by the GameObject names used
		// here.
		UIEventListener.Get(go).onClick = this.onClickEvent;
        _pPvpButton = go.AddComponent<ContentButton>();
        _pPvpButton.LoadObject(go);

		go = Utils.GetGameObject(this.gameObject, "btnWorldBoss");
		UIEventListener.Get(go).onClick = this.onClickEvent;
        _pWorldBossButton = go.AddComponent<ContentButton>();
        _pWorldBossButton.LoadObject(go);

		go = Utils.GetGameObject(this.gameObject, "btnDailyDungeon");
		UIEventListener.Get(go).onClick = this.onClickEvent;
        _pDailyDungeonButton = go.AddComponent<ContentButton>();
        _pDailyDungeonButton.LoadObject(go);

		go = Utils.GetGameObject (this.gameObject, "btnInfiniteDungeon");
		UIEventListener.Get (go).onClick = this.onClickEvent;
		_pInfiniteDungeonButton = go.AddComponent<ContentButton>();
		_pInfiniteDungeonButton.LoadObject (go);
    }

    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);

        // Refreshes on every return to the top, so a level gained elsewhere unlocks entries
        // without rebuilding the panel.
        SetContentButtons();
    }

    public override void onClickEvent(GameObject btn)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        switch (btn.name)
        {
            case "btnPvp":
                // The PvP tutorial step advances before the gate check, so it moves on even when
                // entry is refused; world boss advances only after its check passes.
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                if (CheckPvpOpen() == true)
                {
                    mUIController.setUI(UIKey.pvpNew, StackOption.HideBackStack);
                }
                break;

            case "btnWorldBoss":
                if (CheckWorldbossOpen() == true)
                {
                    if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.WORLDBOSS)
                    {
                        TutorialMgr.PTR.TutorialNextStep();
                    }
                    UIRootWbPersonal root =  mUIController.setUI<UIRootWbPersonal>(UIKey.Worldboss, StackOption.HideBackStack);
                    // The world boss screen is then set to its Select page with ClearStack.
                    root.setUI(UIRootWbPersonal.WbStack.Select, StackOption.ClearStack);

                }
                break;

            case "btnDailyDungeon":
                // The daily dungeon opens without gate or tutorial checks.
                mUIController.setUI(UIKey.LobbyDailyDungeon, StackOption.HideBackStack);
                break;

            case "btnInfiniteDungeon":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.INFINITE)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                // The infinite dungeon has no gate check here; its level limit only affects how
                // the entry looks.
                mUIController.setUI(UIKey.INFINITY_DUNGEON, StackOption.HideBackStack);
                break;
        }
    }

    private void SetContentButtons()
    {
        // 조건에 맞게 bool값을 수정
        int accountLevel = InfoMgr.PTR._kAccountInfo.iAccountLv;

        // ======= pvp =======

        if (accountLevel < ENTER_LIMIT_LEVEL_OF_PVP)
        {
            // The localized template receives the limit as its first argument, e.g. 10 for PvP.
            string text = Localize.Get("txt_limit_account_level");
            text = string.Format(text, ENTER_LIMIT_LEVEL_OF_PVP);
            _pPvpButton.SetDesc(text);
            // Below the limit the entry is dimmed and the notice replaces its description.
            _pPvpButton.SetActive(false);
        }
        else
        {
            string text = Localize.Get("txt_stadium_pvp_description");
            _pPvpButton.SetDesc(text);
            _pPvpButton.SetActive(true);
        }

        // ======= worldboss =======

        if (accountLevel < ENTER_LIMIT_LEVEL_OF_WORLDBOSS)
        {
            string text = Localize.Get("txt_limit_account_level");
            text = string.Format(text, ENTER_LIMIT_LEVEL_OF_WORLDBOSS);
            _pWorldBossButton.SetDesc(text);
            _pWorldBossButton.SetActive(false);
        }
        else
        {
            string text = Localize.Get("txt_stadium_worldboss_description");
            _pWorldBossButton.SetDesc(text);
            _pWorldBossButton.SetActive(true);
        }
        
        // ======= daily dungeon =======

        if (accountLevel < ENTER_LIMIT_LEVEL_OF_DAILY_DUNGEON)
        {
            string text = Localize.Get("txt_limit_account_level");
            text = string.Format(text, ENTER_LIMIT_LEVEL_OF_DAILY_DUNGEON);
            _pDailyDungeonButton.SetDesc(text);
            _pDailyDungeonButton.SetActive(false);
        }
        else
        {
            string text = Localize.Get("txt_stadium_daily_dungeon_description");
            _pDailyDungeonButton.SetDesc(text);
            _pDailyDungeonButton.SetActive(true);
        }

		// ======= infinite dungeon =======
		
		if (accountLevel < ENTER_LIMIT_LEVEL_OF_INFINITE_DUNGEON)
		{
			string text = Localize.Get ("txt_limit_account_level");
			text = string.Format (text, ENTER_LIMIT_LEVEL_OF_INFINITE_DUNGEON);
			_pInfiniteDungeonButton.SetDesc (text);
			_pInfiniteDungeonButton.SetActive (false);
		}
		else
		{
			string text = Localize.Get ("txt_stadium_infinite_dungeon_description");
			_pInfiniteDungeonButton.SetDesc (text);
			_pInfiniteDungeonButton.SetActive (true);
		}

        // ==========================

        _pPvpButton.SetHelpCategory(eSYSTEM_MSG_INDEX.Pvp);
        _pWorldBossButton.SetHelpCategory(eSYSTEM_MSG_INDEX.Worldboss);
        _pDailyDungeonButton.SetHelpCategory(eSYSTEM_MSG_INDEX.DailyDungeon);
        _pInfiniteDungeonButton.SetHelpCategory(eSYSTEM_MSG_INDEX.InfiniteDungeon);
    }

    // ==============================================================================

    private bool CheckPvpOpen()
    {
		// Three gates run in order, and the first to fail shows its message and returns false: the
		// open flag from NotifyMgr, the account level, then the PvP team.
		bool bOpenPvp = NotifyMgr.PTR.GetIsPvpOpen ();
		
		if (bOpenPvp == false)
		{
			string msg = Localize.Get ("msg_cant_enter");
			// A closed PvP shows only the plain refusal, without a reason.
			LobbyUIController.Inst.showMsgWithBtn (msg, null);
			return false;
		}

        int enterLimitLevel = ENTER_LIMIT_LEVEL_OF_PVP;
        int accountLevel = InfoMgr.PTR._kAccountInfo.iAccountLv;
        if (accountLevel < enterLimitLevel)
        {
            string text = Localize.Get("msg_cant_enter");
            string text2 = Localize.Get("msg_pvp_limited_account_level");
            text2 = string.Format(text2, enterLimitLevel);
            text = string.Format("{0}\n{1}", text, text2);
            LobbyUIController.Inst.showMsgWithBtn(text, null);
            return false;
        }

        TeamInfo teamInfo = InfoMgr.PTR.GetPvpTeamInfo();
        // A value of 0 or less counts as an empty slot; both of the first two slots must be
        // filled, e.g. [5, 0] fails.
        if (teamInfo.lsMercenary[0] <= 0 || teamInfo.lsMercenary[1] <= 0)
        {
            string text = Localize.Get("msg_cant_enter");
            string text2 = Localize.Get("msg_pvp_limited_mercenary_count");
            string text3 = Localize.Get("msg_move_team_management");
            text = string.Format("{0}\n{1}\n({2})", text, text2, text3);
            // Offers to jump to team management; only the positive answer acts, advancing the PvP
            // tutorial if it is current and opening the Team screen.
            LobbyUIController.Inst.showOkCancelQuestion(text, (QuestionBox.Select sel) =>
            {
                if (sel == QuestionBox.Select.Positive)
                {
                    // 파티 관리로 이동
                    if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP)
                    {
                        TutorialMgr.PTR.TutorialNextStep();
                    }
                    LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
                }
            });
            // Returns false at once; the answer arrives later through the callback.
            return false;
        }
        return true;
    }

    private bool CheckWorldbossOpen()
    {
        // Only NotifyMgr's open flag is checked here; the level limit of 17 affects only how the
        // entry looks in SetContentButtons.
        bool isOK = NotifyMgr.PTR.GetIsWorldBossOpen();

        if (isOK == false)
        {
            string msg = Localize.Get("msg_cant_enter");
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return false;
        }

        return true;
    }
}
