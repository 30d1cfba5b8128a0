/*
 * Runs the main lobby panel. It wires the panel's buttons, keeps the top-bar money and stamina
 * display updated, and keeps a screen-space button and message box attached to a 3D operator
 * character. onCreate resolves the MoneyInfoUpdater and the alarm objects, Start publishes Inst
 * and looks up the operator, and LateUpdate projects the operator's position each frame while Home
 * is on top, retrying any lookups that failed. onClickEvent routes clicks by object name to shop,
 * team, chat, mission, dungeon and popup screens through mUIController, and advances the tutorial
 * for some of them. onBackPressed opens a quit question box.
 */
using UnityEngine;

public class UILobbyPanel : UIBase.MainPanel {

    /// <summary>
    /// Fetched in onCreate from the same GameObject. It feeds the stamina timer and
    /// onTopRegistered, and serves as the refresh callback for the chat and mission panels.
    /// </summary>
    MoneyInfoUpdater mInfoUpdater = null;
    public MoneyInfoUpdater InfoUpdater { get { return mInfoUpdater; } }

    /// <summary>
    /// _goBandi is the operator in the 3D scene, found by name, and the other fields are the UI
    /// objects that follow it on screen.
    /// </summary>
    private GameObject _goBandi = null; 
    private UISprite _spBandiMsgBox= null; 
    private OperatorMove _pBandi = null; 
    public Transform _tfBandiCollider = null;
    private GameObject _goBandiMsgBox = null;
    private UILabel _lbBandiMsg = null;

    protected override void onCreate()
    {
        base.onCreate();

        mInfoUpdater = GetComponent<MoneyInfoUpdater>();
        // Registers the updater's stamina display under the STAMINA_TOPBAR_MAIN timer type, so the
        // MoneyInfoUpdater must be present on this object.
        Timer.PTR.Register(mInfoUpdater.DisplayStaminaTime, Timer.TimerType.STAMINA_TOPBAR_MAIN);
        InfoMgr.PTR.UpdateTeamStats();

        ButtonRegistration();
        
        // Hands the alarm objects to FriendMgr and ChatMgr, which keep them in their own fields.
        FriendMgr.PTR._goAlarm = Utils.GetGameObject(obj, "Anchor_TopRight/btn_Friends/Alarm");
        ChatMgr.PTR._goNewAlarmIcon1 = Utils.GetGameObject(obj, "Anchor_TopRight/btnChat/spAlarm");

        btnShowMeTheMoney = Utils.GetGameObject(obj, "Anchor_TopRight/btnShowMeTheMoney");
        // btnShowMeTheMoney starts hidden, so its case in onClickEvent can fire only if something
        // activates it again.
        ObjectUtils.SetActive(btnShowMeTheMoney, false);
    }
    GameObject btnShowMeTheMoney;
    string strSoundFileName;

    // local functions
    static public UILobbyPanel Inst = null;
    protected override void Start()
    {
        base.Start();

        // Inst is assigned in Start rather than in onCreate.
        Inst = this;

        // Operator 관련
        SetOperatorButton();
    }

    void SetOperatorButton()
    {
        // The result is used directly, so the btnBandi child must exist.
        _tfBandiCollider = Utils.GetGameObject(obj, "btnBandi").transform;

        // GameObject.Find returns only an active object named bandi_a1. When none is found, the
        // click handler is not registered and LateUpdate calls this method again.
        _goBandi = GameObject.Find("bandi_a1");
        if (_goBandi != null)
        {
            _pBandi = _goBandi.GetComponent<OperatorMove>();
        }

        if (_goBandi != null && _tfBandiCollider != null)
        {
            UIEventListener.Get(_tfBandiCollider.gameObject).onClick = onClickBandi;
        }
    }

    /// <summary>
    /// Resolves the message box, its lbMsg label child and its sprite, all of which depend on
    /// spBandiMsgBox being found first.
    /// </summary>
    void SetOperatorMessageBox()
    {
        _goBandiMsgBox = Utils.GetGameObject(obj, "spBandiMsgBox");
        _lbBandiMsg = Utils.GetGameObject(_goBandiMsgBox, "lbMsg").GetComponent<UILabel>();
        _spBandiMsgBox = _goBandiMsgBox.GetComponent<UISprite>();
    }

    /// <summary>
    /// Requires SetOperatorButton and SetOperatorMessageBox to have already resolved _goBandi and
    /// _spBandiMsgBox.
    /// </summary>
    public void SetBandiMsg(bool isActive, string msg)
    {
        float pos = _goBandi.transform.position.x;

        // An operator at world x -2.3 or to the right gets a horizontally flipped box, and one
        // further left gets an unflipped box; for example, x = 0 flips and x = -3 does not.
        if ( pos >= -2.3f)
        {
            _spBandiMsgBox.flip = UIBasicSprite.Flip.Horizontally;
        }
        else
        {
            _spBandiMsgBox.flip = UIBasicSprite.Flip.Nothing;
        }

        ObjectUtils.SetActive(_goBandiMsgBox, isActive);
        _lbBandiMsg.text = msg;

    }

    /// <summary>
    /// Reports whether the box is showing, and returns false while the box has not yet been looked
    /// up.
    /// </summary>
    public bool GetBandiMsg()
    {
        if (_goBandiMsgBox != null )
            return _goBandiMsgBox.activeSelf;
        else
            return false;

    }

    void LateUpdate()
    {
        // Following stops while another panel is on top of Home.
        if (LobbyUIController.Inst.topKey != UIKey.Home)
            return;

        if (_tfBandiCollider != null && _goBandi != null)
        {
            // Converts through screen space: the character camera projects the operator's world
            // position to the screen, the front UI camera turns it back into a world point, and
            // the collider is placed 0.2 units above it.
            Vector3 screenPos = TempCharacterController.Inst.characterCamera.WorldToScreenPoint(_goBandi.transform.position);
    
            Vector3 uiPos = LobbyUIController.Inst.frontCamera.ScreenToWorldPoint(screenPos);
            _tfBandiCollider.transform.position = new Vector3(uiPos.x, uiPos.y + 0.2f, 0.0f);
        }
        else
        {
            // 로드 못했으면 로드
            SetOperatorButton();
        }


        if (_goBandiMsgBox != null && _lbBandiMsg != null && _goBandi != null)
        {
            Vector3 screenLabelPos = TempCharacterController.Inst.characterCamera.WorldToScreenPoint(_goBandi.transform.position);

            Vector3 uiLabelPos = LobbyUIController.Inst.frontCamera.ScreenToWorldPoint(screenLabelPos);

            Vector3 targetpos = _goBandiMsgBox.transform.position;

            targetpos.x = uiLabelPos.x;
            // The message box sits 3 units above the projected point, with z fixed at 10.
            targetpos.y = uiLabelPos.y + 3.0f;
            targetpos.z = 10.0f;

            _goBandiMsgBox.transform.position = targetpos;
        }
        else
        {
            // The lookup is retried every frame until the box, the label and the operator are all
            // resolved.
            SetOperatorMessageBox();
        }

        // An active box with an empty label is hidden, so clearing the text also closes the box on
        // the next LateUpdate while Home is on top.
        if( _lbBandiMsg.text == string.Empty && _goBandiMsgBox.activeSelf == true)
            ObjectUtils.SetActive(_goBandiMsgBox,false);
    }

    void onClickBandi(GameObject go)
    {
        Debug.Log("Bandi");

        // Empty tooltip text means there is nothing to show, so the box is left as it is.
        string msg = OperatorController.Inst.TooltipShow();

        if (msg == string.Empty)
            return;

        SetBandiMsg(true, msg);
    }

    /// <summary>
    /// Only these three buttons are given onClickEvent here.
    /// </summary>
    void ButtonRegistration()
    {
        GameObject go = null;

        go = Utils.GetGameObject(gameObject, "Anchor_TopLeft/Account/Buttons/btnVip");
        UIEventListener.Get(go).onClick = this.onClickEvent;

        go = Utils.GetGameObject(gameObject, "Anchor_TopLeft/Account/Buttons/btnAccount");
        UIEventListener.Get(go).onClick = this.onClickEvent;

		go = Utils.GetGameObject(gameObject, "Anchor_TopRight/btnChat");
		UIEventListener.Get(go).onClick = this.onClickEvent;
    }

    private void PlayBgm()
    {
        // UI 확인
        if (mUIController.topKey == UIKey.Worldmap)
        {
            strSoundFileName = "bgm_worldMap";
        }
        else
        {
            strSoundFileName = "bgm_main";
        }

        SoundSpeaker.Inst.PlayBGM("Sound/Bgm/" + strSoundFileName);
    }

    /// <summary>
    /// Each time this panel becomes the top panel, the character position is adjusted for it and
    /// the user info is refreshed.
    /// </summary>
    public override void onTopRegistered( UIKey topPanel )
	{
        base.onTopRegistered(topPanel);

        TempCharacterController.Inst.updatePositionByTopPanel();
        mInfoUpdater.UpdateUserInfo();
    }

    /// <summary>
    /// Always returns true after opening the quit question, and the answer is handled in
    /// applyQuitPopup.
    /// </summary>
    public override bool onBackPressed()
    {
        string message = string.Empty;
        message = Localize.Get("lobby_msg_quit_game");

        string confirmString = Localize.Get("btn_ok");
        string cancelString = Localize.Get("btn_cancel");

        // The cancel text is passed before the OK text, and the callback receives the chosen
        // QuestionBox.Select.
        LobbyUIController.Inst.showQuestion(message, cancelString, confirmString, applyQuitPopup);
        return true;
    }

    void applyQuitPopup(QuestionBox.Select select)
    {
        // Positive only closes the question box, Negative runs InitAndGotoLobby, and any other
        // Select value does nothing.
        switch (select)
        {
            case QuestionBox.Select.Positive:
                LobbyUIController.Inst.closeQuestion();
                break;
            case QuestionBox.Select.Negative:
                // 게임 종료
                LobbyUIController.Inst.InitAndGotoLobby();
                break;
        }
    }

    public override void onClickEvent(GameObject btn)
    {
        Dbg.Log(2, "UILobbyPanel.onClickEvent : " + btn.name);

        // The click sound plays for every button name, including names that no case handles.
        SoundSpeaker.Inst.Play("Sound/UI/sound_lobby_quic_icon");
        switch (btn.name)
        {
            // 상점
            case "btn_keyShop":
                // If the total shop is already on top, only its tab switches; otherwise the shop
                // opens on that tab. The three shop buttons differ only in the tab they pass.
                if (mUIController.topKey == UIKey.TOTAL_SHOP)
                    mUIController.SetTotalShopOpenTab(eTotalShopType.STAMINA);
                else
                    mUIController.CbOpenTotalShop(eTotalShopType.STAMINA );
                break;
            case "btn_goldShop":
                if (mUIController.topKey == UIKey.TOTAL_SHOP)
                   mUIController.SetTotalShopOpenTab(eTotalShopType.GOLD);
                else
                    mUIController.CbOpenTotalShop(eTotalShopType.GOLD);
                break;
            case "btn_jwShop":
                if (mUIController.topKey == UIKey.TOTAL_SHOP)
                    mUIController.SetTotalShopOpenTab(eTotalShopType.RUBY);
                else
                    mUIController.CbOpenTotalShop(eTotalShopType.RUBY);
                break;
            case "btnShowMeTheMoney":
                mUIController.setUI(UIKey.DevNew, StackOption.HideBackStack);
                break;
            case "btn_event":
                break;
            case "btnPost":
                mUIController.showPostPanelNew();
                break;
            case "btn_option":
                mUIController.ShowOptionPopup();
                break;
            case "btn_Friends":
                mUIController.ShowFriendsPopup();
                break;
            case "btnTeam":
                mUIController.setUI(UIKey.Team, StackOption.HideBackStack);
                // The tutorial advances only when the current group is one of those listed, and
                // setUI runs first, so the step moves on after the Team screen is requested.
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team || TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero ||
                    TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans || TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Merc)
                    TutorialMgr.PTR.TutorialNextStep();
                break;
            case "btnHero":
                mUIController.setUI(UIKey.TEAMMANAGE, StackOption.HideBackStack);
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero)
                    TutorialMgr.PTR.TutorialNextStep();
                break;
            case "btnTransformer":
                mUIController.setUI(UIKey.TRANSFORMERMANAGE, StackOption.HideBackStack);
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans)
                    TutorialMgr.PTR.TutorialNextStep();
                break;
            case "btnMercenary":
                mUIController.setUI(UIKey.Merc, StackOption.HideBackStack);
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Merc || TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team)
                    TutorialMgr.PTR.TutorialNextStep();
                break;
            case "btnChat":
                mUIController.ShowChattingPopup(mInfoUpdater.UpdateUserInfo);
                break;
            case "btnInventory":
                mUIController.setUI(UIKey.Inven, StackOption.HideBackStack);
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Inven || TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.SoulStone)
                    TutorialMgr.PTR.TutorialNextStep();
                break;
            case "btnRandomShop":
                mUIController.OpenTradeShop(UIKey.TRADE_SHOP_NORMAL);
                break;
            case "btnSummonShop":
                // TutorialNextStep is called here without any group check, as it is for btnMission
                // and btn_adventure.
                mUIController.CbOpenTotalShop(eTotalShopType.SUMMON);
                TutorialMgr.PTR.TutorialNextStep();
                break;
            case "btnMission":
                // The mission case advances the tutorial before showing the panel, and passes
                // UpdateUserInfo to the panel as its callback.
                TutorialMgr.PTR.TutorialNextStep();
                mUIController.showMissionPanel(mInfoUpdater.UpdateUserInfo);
                break;
            case "btn_rank":
                // Shows the localized working message instead of opening a screen.
                string msg = Localize.Get("working");
                LobbyUIController.Inst.showMsg(msg, true, null);
                break;
            case "btnTeamManage":
                mUIController.setUI(UIKey.TEAMMANAGE, StackOption.HideBackStack);
                break;
            case "btn_adventure":
                mUIController.setUI(UIKey.Worldmap, StackOption.HideBackStack);
                TutorialMgr.PTR.TutorialNextStep();
                break;
			case "btn_fight":
                // For the stadium, the tutorial check runs before setUI, unlike most of the other
                // cases.
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP || TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.INFINITE ||
                    TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.WORLDBOSS)
                    TutorialMgr.PTR.TutorialNextStep();
				mUIController.setUI(UIKey.Stadium, StackOption.HideBackStack);
				break;
            case "btnPvp":
                break;
			 case "btnWorldBoss": {
				 // setUI<T> returns the world boss root so that its own stack can be set to Select
				 // with the stack cleared.
				 UIRootWbPersonal root = mUIController.setUI<UIRootWbPersonal>(UIKey.Worldboss, StackOption.HideBackStack);                    
				 root.setUI ( UIRootWbPersonal.WbStack.Select,StackOption.ClearStack );
				break; }
			case "btnInfinity":
                mUIController.setUI(UIKey.INFINITY_DUNGEON, StackOption.HideBackStack);
                break;
            // TopLeft
            case "btnVip":
                LobbyUIController.Inst.ShowVIPBenefitPopup();
                break;
            case "btnAccount":
                LobbyUIController.Inst.ShowAccountInfoPopup();
                break;
            case "btnParm":
                // The farm tutorial step advances before the FarmLobby screen is set.
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM)
                    TutorialMgr.PTR.TutorialNextStep();
                mUIController.setUI(UIKey.FarmLobby, StackOption.HideBackStack);
                break;
        }
    }
}
