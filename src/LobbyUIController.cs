/*
 * Drives the lobby scene's user interface. Full-screen panels are grouped into UIBundle entries
 * and switched through a keyed stack controller, while many popups are created from prefabs on
 * demand and kept in fields for reuse. Setup needs init() to create the stack controller before
 * the LoadUI(Transform, Transform) coroutine runs: that coroutine binds the two cameras, finds the
 * scene's fixed panels, registers the Home and DevNew bundles and opens Home. Other screens are
 * instantiated by LoadUI(UIKey) the first time setUI asks for an unregistered key. The class also
 * receives the stack's open and close hooks to toggle the background, the character cameras and
 * the music, and routes the Escape key through onBackPressed, which closes the first open popup it
 * knows of or steps the stack back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The controller passes itself as the handler when init() creates the stack controller. The
/// interface methods further down (onAddUI, onPopUI, onSetOpened, onSetClosed, canGoPrev) are the
/// hooks for that stack, and UIBundle is the value type stored for each key.
/// </summary>
public class LobbyUIController : BaseBehaviour, UIStackNamespace.IUIStackChangedHandler<UIKey, LobbyUIController.UIBundle>
{
    /// <summary>
    /// Backing store for the static Inst property. Within this class it is written only through the
    /// Inst setter, so it holds null until something assigns Inst.
    /// </summary>
    private static LobbyUIController mInst;
    /// <summary>
    /// Created by init(). Almost every navigation member dereferences it, including topKey,
    /// topMainPanel, setUI, saveSubView and the final step of onBackPressed, so init() has to run
    /// before any of them.
    /// </summary>
    private UIStackNamespace.UIStackController<UIKey, LobbyUIController.UIBundle> mStackController;

    /// <summary>
    /// One-shot screen request for the next time the lobby UI is built. The LoadUI coroutine opens
    /// this key on top of Home with HideBackStack and then resets it to None, so a value set before
    /// entering the lobby is applied once only.
    /// </summary>
    static public UIKey moveTo = UIKey.None;
    /// <summary>
    /// Its background sprite is switched on or off from the bundle's baseBackgroundVisibility in
    /// both onSetOpened and onSetClosed.
    /// </summary>
    public BackgroundMgr bgMgr;
    /// <summary>
    /// Parent transform for screens created by LoadUI(UIKey) and for a few popups. The LoadUI
    /// coroutine overwrites it with the Camera found on the UI root it is given.
    /// </summary>
    public Camera uiCamera;
    /// <summary>
    /// Parent transform for most popups and for the tutorial panel made by MakeTutorialPanel. The
    /// LoadUI coroutine sets it from the Camera on the message root.
    /// </summary>
    public Camera frontCamera;
    /// <summary>
    /// Main panel of the Home bundle. The LoadUI coroutine finds it by the child name
    /// "00.LobbyPanel" under the UI root and hides it until the stack opens Home.
    /// </summary>
    [SerializeField] private UILobbyPanel mLobbyPanel;
    /// <summary>
    /// Assigned the first time the Worldmap key is loaded. UnLockStageIcon does nothing while it is
    /// null.
    /// </summary>
    [SerializeField] private WorldmapPanel _worldmapPanel;
    [SerializeField] private UIRootShopPanel mShopPanel;          // 샵.
    [SerializeField] private UIStadiumPanel mStadiumPanel;    // 경기장.
    [SerializeField] private PvpPanelNew mPvpPanelNew;
    [SerializeField] private UIInfinityDungeon mInfinityDungeonLobby; // 무한던전 로비.
    [SerializeField] private FarmLobbyPanel mFarmLobbyPanel;  // 농장.
    [SerializeField] private FarmUserPanel mFarmUserPanel;    // 농장-유저.
    [SerializeField] private FarmEnemyPanel mFarmEnemyPanel;  // 농장-상대.
    [SerializeField] private FarmWorldmapPanel mFarmWorldmap; // 농장-월드맵.
    [SerializeField] private LobbyDailyDungeon mLobbyDailyDungeon;
    /// <summary>
    /// Filled when the Merc key is loaded. CbOpenMercenary uses Unity's implicit bool test on it
    /// before pushing the selected mercenary into the panel.
    /// </summary>
    [SerializeField] private UIRootMercManagePanel mMercPanel;  // 용병관리.
    [SerializeField] private UIRootInvenPanel mInvenPanel;  // 용병, 아이템 통합
    /// <summary>
    /// Filled when the Worldboss key is loaded. GetUIRootWbPersonal returns it as is, and
    /// UpdateVipRelatedContents skips its work while it is null.
    /// </summary>
    [SerializeField] private UIRootWbPersonal mWorldbossPanel;

    [SerializeField] private UIInfinityDungeonPanel _mInfinityDungeonPanel;

    [SerializeField] private MercRebirthList mMercRebirthList;  // 환생리스트 추가부분
    [SerializeField] private BundlingMercPanel mBundlingMercPanel;  // 용병다발

    /// <summary>
    /// This field and the four others below without SerializeField are filled only by LoadUI(UIKey)
    /// for their keys, so each stays null until its screen is first requested.
    /// </summary>
    TransformerManageNew _mbTransformerManageNew;    // 착용리스트 관리
    TransformerDetailNew _mbTransformerDetailNew;      // 착용리스트 디테일
    TeamMgmt _TeamManageNew;    ///< 팀 설정.

    HeroSelect _mbHeroSelect;   // 영웅선택
    TeamManage _mbTeamManage;   // 팀 설정.

    /// <summary>
    /// Unlike every other screen, the Dev case of LoadUI(UIKey) does not load a prefab for this
    /// view. It looks up an existing child named "CheatViewForDev" under the UI camera.
    /// </summary>
    [SerializeField] private CheatViewForDev mCheatView;  // 치트뷰
    /// <summary>
    /// Instantiated from a prefab in the LoadUI coroutine and registered under the DevNew key by
    /// initUIBundle, paired with the top bar.
    /// </summary>
    [SerializeField] private CheatViewForDevNew mCheatViewNew;    // 치트뷰 통합.

    /// <summary>
    /// Public and lazily created by ShowOptionPopup under the UI camera. onBackPressed hides it
    /// when it is the first open popup in its chain.
    /// </summary>
    public OptionPopup _pOptionPopup; // 옵션팝업.

    /// <summary>
    /// Found under the UI root by the name "00.NamePanel" and hidden during the LoadUI coroutine.
    /// Nothing else in this class shows it.
    /// </summary>
    public UINamePanel mNamePanel;  // 닉네임생성.
    /// <summary>
    /// Sub panel of the Home bundle. UpdateLobbyMenuAlarm and CheckMainLobbyAlarm call it to
    /// refresh the lobby alarms, and it owns the login event panel.
    /// </summary>
    [SerializeField] private MenuPanel mMenuPanel;  // 메뉴.
    /// <summary>
    /// Shared sub panel of every bundle except Home, which uses the menu panel instead.
    /// openAllPanel rewires its click handlers to whichever main panel is being opened.
    /// </summary>
    [SerializeField] private TopBarMgr mTopbarPanel; // 상단바.

    /// <summary>
    /// While this message box is open, onBackPressed ignores the back key entirely.
    /// </summary>
    [SerializeField] private MessageBox mMessageView;   // 메시지.
    /// <summary>
    /// Like the message box, an open question box makes onBackPressed return without doing
    /// anything.
    /// </summary>
    [SerializeField] private QuestionBox mQuestionBox;  // 질문.
    [SerializeField] private BuyQuestionBox mBuyQuestionBox;    // 구매질문.
    [SerializeField] private UseItemQuestionBox mUseItemQuestionBox;    // 아이템 사용시 질문.
    /// <summary>
    /// This popup and the serialized ones after it are created on first use by their Show method
    /// unless already assigned in the Inspector, and they are reused afterwards.
    /// </summary>
    [SerializeField] private BuyGoldPopup _pBuyGoldPopup;
    [SerializeField] private BuyStaminaPopup _pBuyStaminaPopup;
    [SerializeField] private PostPanelNew _postPanelNew;
    [SerializeField] private MissionPanel _missionPanel;
    [SerializeField] private ChattingPopup _pChattingPopup;
    [SerializeField] private NoticeMessagePanel _pNoticeMessagePanel;

    [SerializeField] private RubyShop _pRubyShop;  // 다이아샵.
    [SerializeField] private FriendsPopup _pFriendsPopup;   //친구팝업.

    /// <summary>
    /// Shown while event notice URLs are requested and by InitAndGotoLobby. ShowFailedMsg and the
    /// notice callback hide it again.
    /// </summary>
    public UILoadingPanel mLoading;    // 로딩.

    /// <summary>
    /// Looked up by name under the message root in the LoadUI coroutine. showItemOriginPopup reuses
    /// this one instance.
    /// </summary>
    private ItemLackPopup mItemLackPopup;    // 아이템부족.

    /// <summary>
    /// Key most recently requested through setUI. It is written after the stack switch.
    /// </summary>
    public UIKey eStayUIKey; ///< current ui key.
    /// <summary>
    /// Top key captured just before setUI switches screens, so it names the screen that was left.
    /// </summary>
    public UIKey prevKey;///< pre ui key.

    /// <summary>
    /// Replaced on each CbOpenEquipEvolve call. onBackPressed destroys its obj and clears the
    /// field.
    /// </summary>
    private ItemEvolveView evolveView;   // 진화.
    /// <summary>
    /// Replaced on each CbOpenEquipLvUp call. The back key destroys its obj and nulls the field the
    /// same way as for the evolve view.
    /// </summary>
    private ItemLvupView lvupView;   // 강화.
    /// <summary>
    /// Set only when CbOpenItemCombine gets past its checks. The back key destroys its BaseObj and
    /// clears the field.
    /// </summary>
    private ItemCombinePopup combinePopup; // 조합
    private TransformerEnchantPopup _pTransformerEnchantPopup;//변신체 강화 팝업
    private TransformerEvolutionPopup _pTransformerEvolutionPopup; //변신체 진화 팝업

    /// <summary>
    /// This field and the next seven each point at the latest instance loaded by their Cb or
    /// Display method. Every call loads a fresh popup and overwrites the field, so only the newest
    /// instance is reachable from onBackPressed.
    /// </summary>
    private ExpPotionPopup expPotionPopup;   // 경험치 포션.
    private PvpRankingPopup pvpRankingPopup; // 랭킹팝업.
    private MercListPopup mercListPopup;    // 용병선택팝업.
    private EquipItemPopup equipItemPopup;   // 아이템 장착팝업.
    private TransformerListPopup transformerListPopup; // 인벤토리팝업.
    private HeroListPopup heroListPopup; // 영웅선택팝업.
    private RewardViewPopup rewardViewPopup; // 보상표시 팝업.
    private UserLevelUpPanel userLevelUpPanel; // 유저 레벨업 팝업.
    /// <summary>
    /// Loaded under the message root in the LoadUI coroutine. MakeTutorialPanel returns it if
    /// present, or otherwise creates one under the front camera.
    /// </summary>
    private TutorialPanel tutorialPanel;//튜토리얼 팝업

    /// <summary>
    /// Created on first use and shared by both ShowTeamCheckPopup overloads.
    /// </summary>
    private TeamCheckPopup _pTeamCheckPopup; // 전투시작 전 체크(체력,특성)팝업.
    /// <summary>
    /// Set by CbOpenHeroSkillManager. Whether it is null decides which branch onBackPressed takes
    /// after its first checks.
    /// </summary>
    public HeroSkillManager _pHeroSkillManager;

    /// <summary>
    /// Shop screens created by LoadUI(UIKey) for TOTAL_SHOP and the TRADE_SHOP keys, then held by
    /// the stack under those keys.
    /// </summary>
    private TotalShop		m_pTotalShop;
    private ItemTradeShop   m_pItemTradeShop;
    private MahonTradeShop  m_pMahonTradeShop;
    private PVPTradeShop    m_pPvpTradeShop;
    private WorldBossTradeShop    m_pWorldBossTradeShop;
    private NormalTradeShop  m_pNormalTradeShop;

    /// <summary>
    /// The popups from here on are created by their Show method on first call and reused. The
    /// ResultPopup and HelpPopup instances are each shared by several Show overloads, so every call
    /// reconfigures the same object.
    /// </summary>
    private AccountInfoPopup _pAccountInfoPopup;
    private VIPBenefitPopup _pVIPBenefitPopup;
    private PlayPointPopup  _pPlayPointPopup;
    private VipLevelUpPopup _pVipLevelUpPopup;
    private ResultPopup     _pResultPopup;
    private HelpPopup       _pHelpPopup;
    private RewardInfoListPopup _pRewardInfoListPopup;
    private MahonShopPopup  _pMahonShopPopup;
    private MahonTradePopup _pMahonTradePopup;
    private FastBattlePopup _pFastBattlePopup;
    private ItemSellPopup				_pItemSellPopup;
    private MercenaryFusionPopup        _pMercenaryFusionPopup;
    private MercenaryInfoPopup          _pMercenaryInfoPopup;
    private PackageComponentsPopup      m_pPackageComponentsPopup;
    /// <summary>
    /// Replaced on each showGachaOneViewMercenary call. While it reports IsShowing, the back key
    /// leaves the current screen in place.
    /// </summary>
    private GachaMercOneViewPopup		_pGachaMercOneView;
    private StageRandomRewardPopup      _pStageRandomRewardPopup;
    private CheckSellingPopup		    _pCheckSellingPopup;
    private PurchaseSalesWithSlotPopup	_pPurchaseSalesWithSlotPopup;
    private PurchaseInvenSlotPopup		_pPurchaseInvenSlotPopup;
    private WorldBossRankPopup          _pWorldBossRankPopup;

    /// <summary>
    /// Together with _strPrevSoundFileName this lets PlayBgm skip restarting the music already
    /// playing. Both start null, so the first PlayBgm call always starts a track.
    /// </summary>
    private string _strSoundFileName = null;
    private string _strPrevSoundFileName = null;

    /// <summary>
    /// Static access point used by showWorking, ShowFailedMsg, CbOpenUseExpPotionPopup,
    /// CbOpenItemCombine and UIBundle.openAllPanel, so it must refer to the live controller before
    /// any of them run.
    /// </summary>
    public static LobbyUIController Inst
    {
        get { return mInst; }
        set { mInst = value; }
    }

    /// <summary>
    /// Shows a text-only message box. isTouchHide decides whether a tap dismisses it, and the flag
    /// is written after showOnlyMsg so this value is the one left in place.
    /// </summary>
    public void showMsg(string msg, bool isTouchHide, System.Action cb = null)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        this.mMessageView.showOnlyMsg(msg, cb);
        this.mMessageView.canTouchHide = isTouchHide;
    }

    /// <summary>
    /// Resolves the localization key to text, then hands it to showMsg with the same flag and
    /// callback.
    /// </summary>
    public void showMsgInKey(string key, bool isTouchHide, System.Action cb = null)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        this.showMsg(Localize.Get(key), isTouchHide, cb);
    }

    /// <summary>
    /// Shows a message with a button and passes the callback to the box. Touch dismissal is
    /// switched off for this style.
    /// </summary>
    public void showMsgWithBtn(string msg, System.Action cb = null)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        this.mMessageView.showWithButton(msg, cb);
        this.mMessageView.canTouchHide = false;
    }

    /// <summary>
    /// Localized variant of showMsgWithBtn: the key is resolved through Localize.Get first.
    /// </summary>
    public void showMsgWithBtnInKey(string key, System.Action cb = null)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        showMsgWithBtn(Localize.Get(key), cb);
    }

    /// <summary>
    /// Shows the localized "working" notice through Inst as a tap-dismissable message with no
    /// callback.
    /// </summary>
    public void showWorking()
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        string sMsg  = Localize.Get("working");
        Inst.showMsg(sMsg, true);
    }

    /// <summary>
    /// The callback receives the QuestionBox.Select value. YesNo and OkCancel differ only in the
    /// Type passed to the same question box.
    /// </summary>
    public void showYesNoQuestion(string msg, System.Action<QuestionBox.Select> cb)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        this.mQuestionBox.show(msg, QuestionBox.Type.YesNo, cb);
    }

    public void showOkCancelQuestion(string msg, System.Action<QuestionBox.Select> cb)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        this.mQuestionBox.show(msg, QuestionBox.Type.OkCancel, cb);
    }

    /// <summary>
    /// Same question box, but with caller-supplied labels for the positive and negative buttons.
    /// </summary>
    public void showQuestion(string msg, string positiveTxt, string negativeTxt, System.Action<QuestionBox.Select> cb)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        this.mQuestionBox.show(msg, positiveTxt, negativeTxt, cb);
    }

    public void closeQuestion()
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        this.mQuestionBox.hide();
    }

    /// <summary>
    /// Routes to the buy question box's mercenary variant. The optional callbacks are forwarded
    /// unchanged, and cbOk is typed Action&lt;int&gt;.
    /// </summary>
    public void ShowBuyMercenaryQuestionBox(int tblId, int serverId, System.Action<int> cbOk = null, System.Action cbCancle = null)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        mBuyQuestionBox.showBuyMercenaryMsgBox(tblId, serverId, cbOk, cbCancle);
    }

    /// <summary>
    /// Item purchase question without a count. The overload below adds a count argument and
    /// forwards it to the same box.
    /// </summary>
    public void ShowBuyQuestionNew(int itemId, int itemIdx, System.Action<int> cbOk = null, System.Action cbCancle = null)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        mBuyQuestionBox.showBuyItemMsgBox(itemId, itemIdx, cbOk, cbCancle);
    }

    public void ShowBuyQuestionNew(int itemId, int count, int itemIdx, System.Action<int> cbOk = null, System.Action cbCancle = null)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        mBuyQuestionBox.showBuyItemMsgBox(itemId, count, itemIdx, cbOk, cbCancle);
    }

    /// <summary>
    /// The four showBuyQuestion overloads all reuse the single buy question box. Only this first
    /// one takes a parameterless OK callback; the others take Action&lt;int&gt; together with an
    /// item index.
    /// </summary>
    public void showBuyQuestion(string iconSpriteName, string itemName, MoneyType iconType, int price, System.Action cbOk, System.Action cbCancle)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        mBuyQuestionBox.show(iconSpriteName, itemName, iconType, price, cbOk, cbCancle);
    }
    
    public void showBuyQuestion(string iconSpriteName, string itemName, MoneyType iconType, int price, int itemIdx, System.Action<int> cbOk = null, System.Action cbCancle = null)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        mBuyQuestionBox.show(iconSpriteName, itemName, iconType, price, itemIdx, cbOk, cbCancle);
    }

    public void showBuyQuestion(int itemId, MoneyType priceType, int price, int itemIdx, System.Action<int> cbOk = null)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        mBuyQuestionBox.show(itemId, priceType, price, itemIdx, cbOk);
    }

    public void showBuyQuestion(int itemId, string itemName, MoneyType priceType, int price, int itemIdx, System.Action<int> cbOk = null)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        mBuyQuestionBox.show(itemId, itemName, priceType, price, itemIdx, cbOk);
    }

    /// <summary>
    /// Reports the buy question box's own ActiveState, which lets callers avoid stacking a second
    /// purchase prompt.
    /// </summary>
    public bool GetBuyQuestionActiveState()
    {
        return mBuyQuestionBox.ActiveState();
    }

    /// <summary>
    /// Hides the buy question box without playing the popup sound, unlike the show helpers.
    /// </summary>
    public void CloseBuyQuestion()
    {
        mBuyQuestionBox.hide();
    }

    /// <summary>
    /// Asks for confirmation before using an item. cbNo is optional and defaults to null.
    /// </summary>
    public void showUseItemQuestion(int itemId, string itemName, System.Action cbYes, System.Action cbNo = null)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        mUseItemQuestionBox.show(itemId, itemName, cbYes, cbNo);
    }

    /// <summary>
    /// The popup is shown before its origin data is set, and the sound plays last. The params and
    /// List overloads differ only in how the entries are passed.
    /// </summary>
    public void showItemOriginPopup(System.Action cbClose, params ItemLackPopup.I3[] datas)
    {
        mItemLackPopup.show();
        mItemLackPopup.SetOriginData(cbClose, datas);
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    public void showItemOriginPopup(System.Action cbClose, List<ItemLackPopup.I3> datas)
    {
        mItemLackPopup.show();
        mItemLackPopup.SetOriginData(cbClose, datas);
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Lazy-create pattern shared by most Show methods: the prefab is instantiated once under the
    /// front camera at local z 4000 and reused on later calls. The second null check skips show()
    /// if instantiation produced nothing, but the open sound is still played.
    /// </summary>
    public void ShowBuyGoldPopup()
    {
        if (_pBuyGoldPopup == null)
        {
            _pBuyGoldPopup = ResourceMgr.PTR.CreateObject<BuyGoldPopup>("Prefab/UINew/BuyGoldPopup",
            frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }

        if (_pBuyGoldPopup != null)
        {
            _pBuyGoldPopup.show();
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Same create-once-and-reuse flow as ShowBuyGoldPopup, for the stamina purchase popup.
    /// </summary>
    public void ShowBuyStaminaPopup()
    {
        if (_pBuyStaminaPopup == null)
        {
            _pBuyStaminaPopup = ResourceMgr.PTR.CreateObject<BuyStaminaPopup>("Prefab/UINew/BuyStaminaPopup",
            frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }

        if (_pBuyStaminaPopup != null)
        {
            _pBuyStaminaPopup.show();
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Unlike the purchase popups, the post panel is parented to the UI camera rather than the
    /// front camera.
    /// </summary>
    public void showPostPanelNew()
    {
        if (_postPanelNew == null)
        {
            _postPanelNew = ResourceMgr.PTR.CreateObject<PostPanelNew>("Prefab/UINew/PostPanelNew",
            uiCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }

        if (_postPanelNew != null)
        {
            _postPanelNew.show();
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// The optional callback goes to the mission panel's show call. The instance is created once
    /// and reused.
    /// </summary>
    public void showMissionPanel(System.Action cb = null)
    {
        if (_missionPanel == null)
        {
            _missionPanel = ResourceMgr.PTR.CreateObject<MissionPanel>("Prefab/UINew/MissionPanel",
            frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }

        if (_missionPanel != null)
        {
            _missionPanel.show(cb);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Returns the Utils.isOpen result for the field, which is null until the mission panel is
    /// first created or assigned in the Inspector.
    /// </summary>
    public bool IsOpenMissionPanel()
    {
        return Utils.isOpen(_missionPanel);
    }

    public void ShowChattingPopup(System.Action cb = null)
    {
        if (_pChattingPopup == null)
        {
            _pChattingPopup = ResourceMgr.PTR.CreateObject<ChattingPopup>("Prefab/UINew/ChattingPopup",
            frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }

        if (_pChattingPopup != null)
        {
            _pChattingPopup.show();
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Creates the ruby shop under the front camera on first call, then shows the same instance
    /// each time.
    /// </summary>
    public void showRubyShop()
    {
        if (_pRubyShop == null)
        {
            _pRubyShop = ResourceMgr.PTR.CreateObject<RubyShop>("Prefab/UINew/RubyShop",
            frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }

        if (_pRubyShop != null)
        {
            _pRubyShop.show();
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Shares the _pVIPBenefitPopup instance with ShowVIPBenefitPopup. This variant also plays the
    /// popup sound, which ShowVIPBenefitPopup does not.
    /// </summary>
    public void UpdateVipPopup()
    {
        if(_pVIPBenefitPopup == null)
        {
            _pVIPBenefitPopup = ResourceMgr.PTR.CreateObject<VIPBenefitPopup>("Prefab/UINew/VIPBenefitPopup",
                frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }

        if (_pVIPBenefitPopup != null)
        {
            _pVIPBenefitPopup.show();
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Uses the tutorial panel set up in the LoadUI coroutine or by MakeTutorialPanel, so one of
    /// them must have run first.
    /// </summary>
    public void ShowTutorial()
    {
        this.tutorialPanel.PlayTutorial();
    }

    /// <summary>
    /// The result popup is loaded without a parent on first use and kept in _pResultPopup. The six
    /// ShowResultPopup methods reuse that single instance and differ only in which Show call
    /// configures it.
    /// </summary>
    public void ShowResultPopupItemEnchant(ItemInfo info, System.Action cbClose = null)
    {
        if (_pResultPopup == null)
        {
            GameObject objResultPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/ResultPopup");
            _pResultPopup = objResultPopup.GetComponent<ResultPopup>();
        }
        if (_pResultPopup != null)
        {
            _pResultPopup.ShowResultItemEnchant(info, cbClose);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Item combine result. Unlike the enchant variant it takes no close callback.
    /// </summary>
    public void ShowResultPopupItemCombine(ItemInfo info)
    {
        if (_pResultPopup == null)
        {
            GameObject objResultPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/ResultPopup");
            _pResultPopup = objResultPopup.GetComponent<ResultPopup>();
        }
        if (_pResultPopup != null)
        {
            _pResultPopup.ShowResultItemCombine(info);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Mercenary enchant result, shown on the same shared ResultPopup instance.
    /// </summary>
    public void ShowResultPopupMerceanryEnchant(MercenaryInfo info)
    {
        if (_pResultPopup == null)
        {
            GameObject objResultPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/ResultPopup");
            _pResultPopup = objResultPopup.GetComponent<ResultPopup>();
        }
        if (_pResultPopup != null)
        {
            _pResultPopup.ShowResultMercenaryEnchant(info);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    public void ShowResultPopupTransformerEnchant(TransformerInfo info, System.Action cbClose = null)
    {
        if (_pResultPopup == null)
        {
            GameObject objResultPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/ResultPopup");
            _pResultPopup = objResultPopup.GetComponent<ResultPopup>();
        }
        if (_pResultPopup != null)
        {
            _pResultPopup.ShowResultTransformerEnchant(info, cbClose);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    public void ShowResultPopupMerceanryEvolve(MercenaryInfo info)
    {
        if (_pResultPopup == null)
        {
            GameObject objResultPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/ResultPopup");
            _pResultPopup = objResultPopup.GetComponent<ResultPopup>();
        }
        if (_pResultPopup != null)
        {
            _pResultPopup.ShowResultMercenaryEvolve(info);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    public void ShowResultPopupTransformerEvolve(TransformerInfo info, System.Action cbClose = null)
    {
        if (_pResultPopup == null)
        {
            GameObject objResultPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/ResultPopup");
            _pResultPopup = objResultPopup.GetComponent<ResultPopup>();
        }
        if (_pResultPopup != null)
        {
            _pResultPopup.ShowResultTransformerEvolve(info, cbClose);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// The HelpPopup instance is shared by five methods. This overload fills it with the evolve
    /// conditions for a mercenary: max level, max enchant and enough material.
    /// </summary>
    public void ShowHelpPopupEvolve(MercenaryInfo info, bool isMaxLevel, bool isMaxEnchant, bool isEnoughMaterial)
    {
        if (_pHelpPopup == null)
        {
            GameObject objResultPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/HelpPopup");
            _pHelpPopup = objResultPopup.GetComponent<HelpPopup>();
        }
        if (_pHelpPopup != null)
        {
            _pHelpPopup.SetEvolveContent(info, isMaxLevel, isMaxEnchant, isEnoughMaterial);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Transformer evolve help. This overload has no max-level flag, only the enchant and material
    /// flags.
    /// </summary>
    public void ShowHelpPopupEvolve(TransformerInfo info, bool isMaxEnchant, bool isEnoughMaterial)
    {
        if (_pHelpPopup == null)
        {
            GameObject objResultPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/HelpPopup");
            _pHelpPopup = objResultPopup.GetComponent<HelpPopup>();
        }
        if (_pHelpPopup != null)
        {
            _pHelpPopup.SetEvolveContent(info, isMaxEnchant, isEnoughMaterial);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Fills the shared help popup with contents chosen by a system message index.
    /// </summary>
    public void ShowHelpPopupContents(eSYSTEM_MSG_INDEX eMsgIndex)
    {
        if (_pHelpPopup == null)
        {
            GameObject objResultPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/HelpPopup");
            _pHelpPopup = objResultPopup.GetComponent<HelpPopup>();
        }
        if (_pHelpPopup != null)
        {
            _pHelpPopup.SetHelpContents(eMsgIndex);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// The two ShowHelpPopupDescription overloads differ only in the info type passed to
    /// SetHelpDescription.
    /// </summary>
    public void ShowHelpPopupDescription(MercenaryInfo info)
    {
        if (_pHelpPopup == null)
        {
            GameObject objResultPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/HelpPopup");
            _pHelpPopup = objResultPopup.GetComponent<HelpPopup>();
        }
        if (_pHelpPopup != null)
        {
            _pHelpPopup.SetHelpDescription(info);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    public void ShowHelpPopupDescription(TransformerInfo info)
    {
        if (_pHelpPopup == null)
        {
            GameObject objResultPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/HelpPopup");
            _pHelpPopup = objResultPopup.GetComponent<HelpPopup>();
        }
        if (_pHelpPopup != null)
        {
            _pHelpPopup.SetHelpDescription(info);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// SetData both configures and presents the enchant popup. Its callback receives a
    /// TransformerInfo.
    /// </summary>
    public void ShowTransformerEnchantPopup(TransformerInfo info, System.Action<TransformerInfo> cb)
    {
        if (_pTransformerEnchantPopup == null)
        {
            GameObject objPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/TransformerEnchantPopup");
            _pTransformerEnchantPopup = objPopup.GetComponent<TransformerEnchantPopup>();
        }
        if (_pTransformerEnchantPopup != null)
        {
            _pTransformerEnchantPopup.SetData(info, cb);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Same flow as the enchant popup, for the transformer evolution popup.
    /// </summary>
    public void ShowTransformerEvolvePopup(TransformerInfo info, System.Action<TransformerInfo> cb)
    {
        if (_pTransformerEvolutionPopup == null)
        {
            GameObject objPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/TransformerEvolutionPopup");
            _pTransformerEvolutionPopup = objPopup.GetComponent<TransformerEvolutionPopup>();
        }
        if (_pTransformerEvolutionPopup != null)
        {
            _pTransformerEvolutionPopup.SetData(info, cb);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// The PvP and world boss reward methods share one RewardInfoListPopup. The ePopup_TYPE
    /// argument selects which reward list it shows.
    /// </summary>
    public void ShowPvpRewardPopup()
    {
        if (_pRewardInfoListPopup == null)
        {
            GameObject objPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/RewardInfoListPopup");
            _pRewardInfoListPopup = objPopup.GetComponent<RewardInfoListPopup>();
        }
        if (_pRewardInfoListPopup != null)
        {
            _pRewardInfoListPopup.show(RewardInfoListPopup.ePopup_TYPE.PVP);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    public void ShowWorldbossRewardPopup()
    {
        if (_pRewardInfoListPopup == null)
        {
            GameObject objPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/RewardInfoListPopup");
            _pRewardInfoListPopup = objPopup.GetComponent<RewardInfoListPopup>();
        }
        if (_pRewardInfoListPopup != null)
        {
            _pRewardInfoListPopup.show(RewardInfoListPopup.ePopup_TYPE.WORLDBOSS);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Loads the shop popup on first use. The callback is handed to its show call.
    /// </summary>
    public void ShowMahonShopPopup(System.Action cb)
    {
        if (_pMahonShopPopup == null)
        {
            GameObject objPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/MahonShopPopup");
            _pMahonShopPopup = objPopup.GetComponent<MahonShopPopup>();
        }
        if (_pMahonShopPopup != null)
        {
            _pMahonShopPopup.show(cb);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Shows the trade popup for a mercenary table row. The instance is created once and reused.
    /// </summary>
    public void ShowMahonTradePopup(MercenaryTbl tbl, System.Action cb)
    {
        if (_pMahonTradePopup == null)
        {
            GameObject objPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/MahonTradePopup");
            _pMahonTradePopup = objPopup.GetComponent<MahonTradePopup>();
        }
        if (_pMahonTradePopup != null)
        {
            _pMahonTradePopup.show(tbl, cb);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// The stage id goes to the fast battle popup on the cached instance.
    /// </summary>
    public void ShowFastBattlePopup(int iStageId)
    {
        if (_pFastBattlePopup == null)
        {
            GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/FastBattlePopup");
            _pFastBattlePopup = obj.GetComponent<FastBattlePopup>();
        }
        if (_pFastBattlePopup != null)
        {
            _pFastBattlePopup.show(iStageId);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }
	
	/// <summary>
	/// Sell dialog for one item. cb is typed Action&lt;int, int&gt;, and cb2 is optional.
	/// </summary>
	public void ShowItemSellPopup( ItemInfo info, System.Action<int, int> cb, System.Action cb2 = null )
	{
		if (_pItemSellPopup == null )
		{
			var objPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/ItemSellPopup");
			_pItemSellPopup = objPopup.GetComponent< ItemSellPopup >();
		}
		if( _pItemSellPopup != null )
		{
			_pItemSellPopup.show( info, cb, cb2 );
		}
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
	}
	
    /// <summary>
    /// Uses the LoadUIGo overload that parents the popup under the front camera at local z 1000.
    /// The requested-buy callback receives an int.
    /// </summary>
    public void ShowPackageComponentsPopup(TotalShopTbl tbl, System.Action<int> cbRequestBuy)
    {
        if(m_pPackageComponentsPopup == null)
        {
            GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/PackageComponentsPopup",
                frontCamera.transform, new Vector3(0f, 0f, 1000f));
            m_pPackageComponentsPopup = obj.GetComponent<PackageComponentsPopup>();
        }

        if(m_pPackageComponentsPopup != null)
        {
            m_pPackageComponentsPopup.Show(tbl, cbRequestBuy);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Unlike most helpers here, this one calls show without re-checking that loading produced a
    /// component.
    /// </summary>
    public void ShowCheckSellingPopup(CheckSellingPopup.ePopupType eType, int iSellPrice, System.Action cb, bool bIsHighGrade = false)
    {
        if (_pCheckSellingPopup == null)
        {
            GameObject objPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/CheckSellingPopup");
            _pCheckSellingPopup = objPopup.GetComponent<CheckSellingPopup>();
        }
        _pCheckSellingPopup.show(eType, iSellPrice, cb, bIsHighGrade);
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Same cached-popup flow, showing purchase or sale with slot details for a mercenary.
    /// </summary>
    public void ShowMercSalesWithSlotPopup(MercenaryInfo pMercInfo, System.Action cb)
    {
        if(_pPurchaseSalesWithSlotPopup == null)
        {
            GameObject objPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/PurchaseSalesWithSlotPopup");
            _pPurchaseSalesWithSlotPopup = objPopup.GetComponent<PurchaseSalesWithSlotPopup>();
        }
        _pPurchaseSalesWithSlotPopup.show(pMercInfo, cb);
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// The popup type enum chosen by the caller decides which slot purchase the cached popup
    /// presents.
    /// </summary>
    public void ShowPuchaseInvenMercSlotPopup(PurchaseInvenSlotPopup.ePopupType ePopupType, System.Action cb)
    {
        if (_pPurchaseInvenSlotPopup == null)
        {
            GameObject objPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/PurchaseInvenSlotPopup");
            _pPurchaseInvenSlotPopup = objPopup.GetComponent<PurchaseInvenSlotPopup>();
        }
        _pPurchaseInvenSlotPopup.show(ePopupType, cb);
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// The rank list is passed through to the cached world boss rank popup along with the close
    /// callback.
    /// </summary>
    public void ShowWorldBossRankPopup(List<WorldBossRankInfo> lsRankInfos, System.Action cb)
    {
        if (_pWorldBossRankPopup == null)
        {
            GameObject objWorldbossRankPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/WorldBossRankPopup");
            _pWorldBossRankPopup = objWorldbossRankPopup.GetComponent<WorldBossRankPopup>();
        }
        _pWorldBossRankPopup.show(lsRankInfos, cb);
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// 상점 공지 메시지.
    /// </summary>
    public void ShowNoticeMessagePanel(string srMsg)
    {
        // Created under the front camera at local z 4000 on first call and reused for every later
        // message.
        if (_pNoticeMessagePanel == null)
        {
            _pNoticeMessagePanel = ResourceMgr.PTR.CreateObject<NoticeMessagePanel>("Prefab/UINew/NoticeMessagePanel",
            frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }
        if (_pNoticeMessagePanel != null)
        {
            _pNoticeMessagePanel.Show(srMsg);
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    /// <summary>
    /// Null until ShowChattingPopup first creates the popup, unless it was assigned in the
    /// Inspector.
    /// </summary>
    public ChattingPopup ChattingPopup
    {
        get { return _pChattingPopup; }
    }

    /// <summary>
    /// Key on top of the stack, taken from the stack controller. setUI reads it to fill prevKey.
    /// </summary>
    public UIKey topKey
    {
        get { return this.mStackController.topKey; }
    }

    /// <summary>
    /// Main panel of the top bundle. It throws if the stack controller has not been created by
    /// init().
    /// </summary>
    public UIBase.MainPanel topMainPanel
    {
        get { return this.mStackController.topValue.mainPanel; }
    }

    /// <summary>
    /// Runs the base creation step first, then forces the normal time scale, because any other
    /// value left in Time.timeScale would speed up or slow down all time-based lobby behaviour.
    /// Finally it asks the server for the friend list and passes FriendMgr's handler as the
    /// callback.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();

        if (Time.timeScale != 1f)
        {
            Time.timeScale = 1f;
        }

        NetworkMain.Instance.Friend_RequestFriendList(FriendMgr.PTR._CbResultRequestFriendList);
    }

    /// <summary>
    /// The Escape key check runs every frame. Unity reports the Android back button as
    /// KeyCode.Escape, so both inputs reach onBackPressed through this method.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Once the tutorial group is End, back presses are always handled. Before that, they
            // are handled only when no tutorial panel is playing.
            if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.End ||
                TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.End)
            {
                onBackPressed();
            }
            else
            {
                // isEnd holds the playing tutorial panel's IsPlaying flag and stays false when
                // there is no such panel. A press is therefore dropped only while a panel is
                // actively playing.
                bool isEnd = false;
                if(TutorialMgr.PTR.mPlayingTutorialPanel != null)
                {
                    isEnd = TutorialMgr.PTR.mPlayingTutorialPanel.IsPlaying;
                }
                if (!isEnd)
                {
                    onBackPressed();
                }
            }
        }
    }

    /// <summary>
    /// Must run before the LoadUI coroutine and before any navigation call, since all of them use
    /// mStackController. The "MainUI" name and this handler are fixed when the controller is
    /// created.
    /// </summary>
    public void init()
    {
        mStackController = UIStackNamespace.UIStackController<UIKey, LobbyUIController.UIBundle>.create("MainUI", this);
    }

    #region UI Handler
    /// <summary>
    /// Tells the user the server connection is gone. The message can only be closed through its
    /// button, whose callback starts InitAndGotoLobby.
    /// </summary>
    public void SmServerDisconnected()
    {
        string sMsg = Localize.Get("msg_disconnected_server");
        showMsgWithBtn(sMsg, () =>
            {
                InitAndGotoLobby();
            });
    }

    /// <summary>
    /// Shows the loading panel first so it covers the screen while NetworkMain.ReturnToTitieScene
    /// leaves the lobby.
    /// </summary>
    public void InitAndGotoLobby ()
    {
        this.mLoading.show();
        NetworkMain.Instance.ReturnToTitieScene();
    }

    /// <summary>
    /// Handles one back press from the checks in their order, acting on at most one thing per call.
    /// Modal message and question boxes block it completely. Then the evolve view, the hero list,
    /// the level-up view and the hero skill manager are tried, followed by the long popup chain,
    /// the top bundle's sub view, and finally a stack step back.
    /// </summary>
    public void onBackPressed()
    {
        // An open message box or question box swallows the press, so the user has to answer or
        // dismiss it before anything behind it can close.
        if (Utils.isOpen(mMessageView))
        {
            return;
        }

        if ( Utils.isOpen( mQuestionBox ) )
        {
            return;
        }

        // Equipment views are destroyed rather than hidden, and their fields are nulled so the
        // next open creates fresh instances.
        if (ObjectUtils.IsOpen(evolveView))
        {
            UnityEngine.Object.Destroy(evolveView.obj);
            evolveView = null;
            return;
        }

        // The hero list popup is only hidden, but its field is still cleared, so later presses no
        // longer see it.
        if (ObjectUtils.IsOpen(heroListPopup))
        {
            heroListPopup.hide();
            heroListPopup = null;
            return;
        }
        
        if (ObjectUtils.IsOpen(lvupView))
        {
            UnityEngine.Object.Destroy(lvupView.obj);
            lvupView = null;
            return;
        }

        // When a hero skill manager exists, only its own visibility is checked here, and the hide
        // branch returns. The popup chain and the stack step below run only while
        // _pHeroSkillManager is null.
        if(_pHeroSkillManager != null)
        {
            if(_pHeroSkillManager.GetActiveState())
            {
                _pHeroSkillManager.hide();
                return;
            }
        }
        else
        {
            // Exactly one popup is closed per press: the first open one in this order wins, even
            // if a popup later in the list was opened on top of it. Popups created per call are
            // destroyed through BaseObj, while the cached ones are only hidden so the next Show
            // can reuse them.
            if (ObjectUtils.IsOpen(combinePopup))
            {
                UnityEngine.Object.Destroy(combinePopup.BaseObj);
                combinePopup = null;
            }
            else if (Utils.isOpen(pvpRankingPopup))
            {
                UnityEngine.Object.Destroy(pvpRankingPopup.BaseObj);
                pvpRankingPopup.hide();
            }
            else if (Utils.isOpen(mercListPopup))
            {
                UnityEngine.Object.Destroy(mercListPopup.BaseObj);
                mercListPopup.hide();
            }
            else if (Utils.isOpen(equipItemPopup))
            {
                UnityEngine.Object.Destroy(equipItemPopup.BaseObj);
                equipItemPopup.hide();
            }
            else if (Utils.isOpen(transformerListPopup))
            {
                UnityEngine.Object.Destroy(transformerListPopup.BaseObj);
                transformerListPopup.hide();
            }
            else if (Utils.isOpen(rewardViewPopup))
            {
                rewardViewPopup.hide();
            }
            else if (Utils.isOpen(userLevelUpPanel))
            {
                userLevelUpPanel.hide();
            }
            else if (Utils.isOpen(expPotionPopup))
            {
                expPotionPopup.hide();
            }
            else if (Utils.isOpen(_pOptionPopup))
            {
                _pOptionPopup.hide();
            }
            else if (Utils.isOpen(mItemLackPopup))
            {
                mItemLackPopup.hide();
            }
            else if (Utils.isOpen(_pBuyGoldPopup))
            {
                _pBuyGoldPopup.hide();
            }
            else if (Utils.isOpen(_pBuyStaminaPopup))
            {
                _pBuyStaminaPopup.hide();
            }
            else if (Utils.isOpen(_pRubyShop))
            {
                _pRubyShop.hide();
            }
            else if (Utils.isOpen(_postPanelNew))
            {
                _postPanelNew.hide();
            }
            else if (Utils.isOpen(_missionPanel))
            {
                _missionPanel.hide();
            }
            else if (Utils.isOpen(_pAccountInfoPopup))
            {
                _pAccountInfoPopup.hide();
            }
            else if (Utils.isOpen(_pVIPBenefitPopup))
            {
                _pVIPBenefitPopup.hide();
            }
            else if (Utils.isOpen(_pPlayPointPopup))
            {
                _pPlayPointPopup.hide();
            }
            else if (Utils.isOpen(_pVipLevelUpPopup))
            {
                _pVipLevelUpPopup.hide();
            }
            else if (Utils.isOpen(_pChattingPopup))
            {
                _pChattingPopup.hide();
            }
            else if (Utils.isOpen(_pFriendsPopup))
            {
                _pFriendsPopup.hide();
            }
            else if (Utils.isOpen(_pTeamCheckPopup))
            {
                _pTeamCheckPopup.hide();
            }
            else if (Utils.isOpen(_pResultPopup))
            {
                _pResultPopup.hide();
            }
            else if (Utils.isOpen(_pHelpPopup))
            {
                _pHelpPopup.hide();
            }
            else if (Utils.isOpen(_pRewardInfoListPopup))
            {
                _pRewardInfoListPopup.hide();
            }
            else if (Utils.isOpen(_pMahonShopPopup))
            {
                _pMahonShopPopup.hide();
            }
            else if (Utils.isOpen(_pMahonTradePopup))
            {
                _pMahonTradePopup.hide();
            }
            else if (Utils.isOpen(_pFastBattlePopup))
            {
                _pFastBattlePopup.hide();
            }
            else if (Utils.isOpen(_pFastBattlePopup))
            {
                _pFastBattlePopup.hide();
            }
            else if (Utils.isOpen(_pMercenaryFusionPopup))
            {
                _pMercenaryFusionPopup.Hide();
            }
            else if (Utils.isOpen(_pItemSellPopup))
            {
                _pItemSellPopup.hide();
            }
            else if (Utils.isOpen(_pMercenaryInfoPopup))
            {
                _pMercenaryInfoPopup.Hide();
            }
            else if (Utils.isOpen(_pMercenaryInfoPopup))
            {
                _pMercenaryInfoPopup.Hide();
            }
            else if (Utils.isOpen(_pTransformerEnchantPopup))
            {
                _pTransformerEnchantPopup.hide();
            }
            else if (Utils.isOpen(_pTransformerEvolutionPopup))
            {
                _pTransformerEvolutionPopup.hide();
            }
            else if (Utils.isOpen(_pStageRandomRewardPopup))
            {
                _pStageRandomRewardPopup.hide();
            }
            else if (Utils.isOpen(_pCheckSellingPopup))
            {
                _pCheckSellingPopup.hide();
            }
            else if (Utils.isOpen(_pPurchaseSalesWithSlotPopup))
            {
                _pPurchaseSalesWithSlotPopup.hide();
            }
            else if (Utils.isOpen(_pPurchaseInvenSlotPopup))
            {
                _pPurchaseInvenSlotPopup.hide();
            }
            else if (Utils.isOpen(_pWorldBossRankPopup))
            {
                _pWorldBossRankPopup.hide();
            }
            else if (mStackController.topValue.subView != null)
            {
                mStackController.topValue.subView.hide();
                mStackController.topValue.subView = null;
            }
            else
            {
                // A gacha mercenary view that is still showing swallows the press instead of
                // leaving the screen.
                if(_pGachaMercOneView != null &&
                    _pGachaMercOneView.IsShowing)
                {
                    return;
                }
                // Steps the stack back. canGoPrev below is the handler method that decides whether
                // the top screen allows this.
                mStackController.goPrev();
            }
        }
    }

    /// <summary>
    /// Calls the stack controller's forced step back, a separate entry point from the goPrev used
    /// by the back key.
    /// </summary>
    public void backForced()
    {
        mStackController.goPrevForced();
    }

    /// <summary>
    /// Registers the two bundles that exist before any lazy loading. Home pairs the lobby panel
    /// with the menu panel, and DevNew pairs the combined cheat view with the top bar.
    /// </summary>
    private void initUIBundle()
    {
        // Home is registered with both the background and the character cameras on. onSetOpened
        // uses those flags, so opening Home shows the base background and activates
        // TempCharacterController and OperatorController.
        this.mStackController.registerUI(UIKey.Home, new LobbyUIController.UIBundle(true, true, mLobbyPanel, mMenuPanel));
        this.mStackController.registerUI(UIKey.DevNew, new LobbyUIController.UIBundle(false, false, mCheatViewNew, mTopbarPanel));
    }

    /// <summary>
    /// Loads and registers the screen on first use, records the current top as prevKey, then
    /// switches the stack. For example, moving from Home to Inven for the first time runs
    /// LoadUI(UIKey.Inven), sets prevKey to Home, opens Inven and sets eStayUIKey to Inven.
    /// </summary>
    public void setUI(UIKey key, StackOption option)
    {
        // CheckUI reports whether the key already has a registered bundle. LoadUI(UIKey) creates
        // and registers one only for the keys its switch handles.
        bool isReg = mStackController.CheckUI(key);

        if (!isReg)
        {
            LoadUI(key);	//UI Load
        }

        // Read before the switch, so it holds the screen being left rather than the new one.
        prevKey = topKey;

        mStackController.setUI(key, option);
        eStayUIKey = key;
    }

    /// <summary>
    /// Typed variant of setUI: it returns the main panel of the new top bundle as T. The 'as' cast
    /// yields null if that panel is not a T. Its own registration check runs before setUI repeats
    /// the same check.
    /// </summary>
    public T setUI<T>(UIKey key, StackOption option) where T : UIBase.MainPanel
    {
        bool isReg = mStackController.CheckUI(key);
        if (!isReg)
        {
            LoadUI(key);	//UI Load
        }
        setUI(key, option);
        eStayUIKey = key;
        // Reads the top of the stack after the switch, so the returned panel belongs to the
        // requested key whenever setUI placed that key on top.
        return mStackController.topValue.mainPanel as T;
    }


    /// <summary>
    /// Required by the stack handler interface. Adding and popping a bundle need no extra work
    /// here.
    /// </summary>
    public void onAddUI(UIKey key, UIBundle value)
    {
    }

    public void onPopUI(UIKey key, UIBundle value)
    {
    }

    /// <summary>
    /// Stack hook for a bundle that is closing. It applies that bundle's background flag, discards
    /// any sub view so it does not stay visible over the next screen, then hides the main panel and
    /// sub panels.
    /// </summary>
    public void onSetClosed(UIKey key, UIBundle uiPanel)
    {
        bgMgr.mSprBackground.cachedGameObject.SetActive(uiPanel.baseBackgroundVisibility);
        if (uiPanel.subView != null)
        {
            uiPanel.subView.hide();
            uiPanel.subView = null;
        }
        uiPanel.closeAllPanel();
    }

    /// <summary>
    /// Stack hook for a bundle that is opening. It enables the character controllers only for
    /// bundles that use the character camera, sets the background, opens the panels and switches
    /// the music to match the key.
    /// </summary>
    public void onSetOpened(UIKey key, UIBundle uiPanel)
    {
        // Both character controllers follow the same flag. Among the bundles registered here, only
        // Home sets it to true.
        TempCharacterController.Inst.setActive(uiPanel.useCharacterCamera);
        OperatorController.Inst.setActive(uiPanel.useCharacterCamera);
        bgMgr.mSprBackground.cachedGameObject.SetActive(uiPanel.baseBackgroundVisibility);
        uiPanel.openAllPanel();
        PlayBgm(key);
    }

    /// <summary>
    /// Maps a screen key to a music file: Worldmap uses bgm_worldMap, pvpNew uses bgm_pvplobby, and
    /// all other keys use bgm_main. Going from Home to Inven keeps bgm_main running without a
    /// restart, while going on to Worldmap plays "Sound/Bgm/bgm_worldMap".
    /// </summary>
    public void PlayBgm(UIKey key)
    {
        switch (key)
        {
            case UIKey.Worldmap:
                _strSoundFileName = "bgm_worldMap";
                break;
            case UIKey.pvpNew:
                _strSoundFileName = "bgm_pvplobby";
                break;
            default:
                _strSoundFileName = "bgm_main";
                break;
        }
        // Returning early when the track name is unchanged stops the shared main theme from
        // restarting on every screen change.
        if (_strSoundFileName == _strPrevSoundFileName)
        {
            return;
        }
        _strPrevSoundFileName = _strSoundFileName;

        SoundMgr.PTR.Play(gameObject, SoundType.BGM, "Sound/Bgm/" + _strSoundFileName, true);
    }

    /// <summary>
    /// Returns true only when the stack may actually pop. On Home the press goes to the lobby
    /// panel's own handler and the stack never pops. An open sub view is given the press first, and
    /// it is hidden and cleared if it does not consume the press. Otherwise the stack pops when the
    /// top main panel's onBackPressed returns false.
    /// </summary>
    public bool canGoPrev(UIKey key, UIBundle uiPanel)
    {
        if (key == UIKey.Home)
        {
            mStackController.topValue.mainPanel.onBackPressed();
            return false;
        }

        // A sub view always blocks the pop, whether or not it handled the press itself, so a
        // single press closes at most the sub view.
        if (uiPanel.isOpenSubView)
        {
            bool onBackPressed = uiPanel.subView.onBackPressed();
            if (!onBackPressed)
            {
                uiPanel.subView.hide();
                uiPanel.subView = null;
            }
            return false;
        }

        // Main panels return true from onBackPressed when they consumed the press. The negation
        // therefore lets the stack pop only for panels that did not handle the key themselves.
        return !mStackController.topValue.mainPanel.onBackPressed();
    }

    /// <summary>
    /// Records a popup as the top bundle's sub view. The back key then closes it first, and
    /// onSetClosed hides it when the screen closes. It needs a non-empty stack.
    /// </summary>
    public void saveSubView(BasePopupPanel subView)
    {
        mStackController.topValue.subView = subView;
    }

    /// <summary>
    /// Guarded by the stack count, so clearing on an empty stack does nothing instead of reading a
    /// missing top value.
    /// </summary>
    public void clearSubView()
    {
        if (mStackController.count == 0)
        {
            return;
        }
        mStackController.topValue.subView = null;
    }
    #endregion


    /// <summary>
    /// Creates the screen for a key, registers its bundle with the stack and hides it until the
    /// stack opens it. Keys without a case here are not registered by this method.
    /// </summary>
    public void LoadUI(UIKey key)
    {
        Transform uiParnt = uiCamera.transform;
        // Every screen created here is parented to the UI camera and placed at local z 4000.
        Vector3 viewPosition = new Vector3(0, 0, 4000);
        switch (key)
        {
            // Example flow: the first setUI(UIKey.Worldmap, …) arrives here, instantiates
            // WorldmapPanel, registers it with no background and no character camera, and hides
            // it. setUI then opens it through the stack.
            case UIKey.Worldmap:
                _worldmapPanel = ResourceMgr.PTR.CreateObject<WorldmapPanel>("Prefab/UINew/WorldmapPanel", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.Worldmap, new LobbyUIController.UIBundle(false, false, _worldmapPanel, mTopbarPanel));
                _worldmapPanel.hide();
                break;
            case UIKey.pvpNew:
                mPvpPanelNew = ResourceMgr.PTR.CreateObject <PvpPanelNew>("Prefab/UINew/PvpPanelNew", uiParnt, viewPosition);
                mStackController.registerUI(UIKey.pvpNew, new LobbyUIController.UIBundle(false, false, mPvpPanelNew, mTopbarPanel));
                mPvpPanelNew.hide();
                break;
            case UIKey.INFINITY_DUNGEON:
                mInfinityDungeonLobby = ResourceMgr.PTR.CreateObject<UIInfinityDungeon>("Prefab/UINew/UIInfinityDungeonLobby", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.INFINITY_DUNGEON, new LobbyUIController.UIBundle(false, false, mInfinityDungeonLobby, mTopbarPanel));
                mInfinityDungeonLobby.hide();
                break;
            case UIKey.Stadium:
                mStadiumPanel = ResourceMgr.PTR.CreateObject<UIStadiumPanel>("Prefab/UINew/UIStadiumPanel", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.Stadium, new LobbyUIController.UIBundle(false, false, mStadiumPanel, mTopbarPanel));
                mStadiumPanel.hide();
                break;
            case UIKey.FarmLobby:
                mFarmLobbyPanel = ResourceMgr.PTR.CreateObject<FarmLobbyPanel>("Prefab/UINew/FarmLobbyPanel", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.FarmLobby, new LobbyUIController.UIBundle(false, false, mFarmLobbyPanel, mTopbarPanel));
                mFarmLobbyPanel.hide();
                break;
            case UIKey.FarmUserInfo:
                mFarmUserPanel = ResourceMgr.PTR.CreateObject<FarmUserPanel>("Prefab/UINew/FarmUserPanel", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.FarmUserInfo, new LobbyUIController.UIBundle(false, false, mFarmUserPanel, mTopbarPanel));
                mFarmUserPanel.hide();
                break;
            case UIKey.FarmWorldmap:
                mFarmWorldmap = ResourceMgr.PTR.CreateObject<FarmWorldmapPanel>("Prefab/UINew/FarmWorldmapPanel", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.FarmWorldmap, new LobbyUIController.UIBundle(false, false, mFarmWorldmap, mTopbarPanel));
                mFarmWorldmap.hide();
                break;
            case UIKey.FarmEnemyInfo:
                mFarmEnemyPanel = ResourceMgr.PTR.CreateObject<FarmEnemyPanel>("Prefab/UINew/FarmEnemyPanel", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.FarmEnemyInfo, new LobbyUIController.UIBundle(false, false, mFarmEnemyPanel, mTopbarPanel));
                mFarmEnemyPanel.hide();
                break;
            case UIKey.TOTAL_SHOP:
                m_pTotalShop = ResourceMgr.PTR.CreateObject<TotalShop>("Prefab/UINew/TotalShop", uiParnt, viewPosition);
                mStackController.registerUI(UIKey.TOTAL_SHOP, new UIBundle(false, false, m_pTotalShop, mTopbarPanel));
                m_pTotalShop.hide();
                break;
            case UIKey.TRADE_SHOP_EQUIPMENT:
                m_pItemTradeShop = ResourceMgr.PTR.CreateObject<ItemTradeShop>("Prefab/UINew/ItemTradeShop", uiParnt, viewPosition);
                mStackController.registerUI(UIKey.TRADE_SHOP_EQUIPMENT, new UIBundle(false, false, m_pItemTradeShop, mTopbarPanel));
                m_pItemTradeShop.hide();
                break;
            case UIKey.TRADE_SHOP_MAHON:
                m_pMahonTradeShop = ResourceMgr.PTR.CreateObject<MahonTradeShop>("Prefab/UINew/MahonTradeShop", uiParnt, viewPosition);
                mStackController.registerUI(UIKey.TRADE_SHOP_MAHON, new UIBundle(false, false, m_pMahonTradeShop, mTopbarPanel));
                m_pMahonTradeShop.hide();
                break;
            case UIKey.TRADE_SHOP_PVP:
                m_pPvpTradeShop = ResourceMgr.PTR.CreateObject<PVPTradeShop>("Prefab/UINew/PVPTradeShop", uiParnt, viewPosition);
                mStackController.registerUI(UIKey.TRADE_SHOP_PVP, new UIBundle(false, false, m_pPvpTradeShop, mTopbarPanel));
                m_pPvpTradeShop.hide();
                break;
            case UIKey.TRADE_SHOP_WORLDBOSS:
                m_pWorldBossTradeShop = ResourceMgr.PTR.CreateObject<WorldBossTradeShop>("Prefab/UINew/WorldBossTradeShop", uiParnt, viewPosition);
                mStackController.registerUI(UIKey.TRADE_SHOP_WORLDBOSS, new UIBundle(false, false, m_pWorldBossTradeShop, mTopbarPanel));
                m_pWorldBossTradeShop.hide();
                break;
            case UIKey.TRADE_SHOP_NORMAL:
                m_pNormalTradeShop = ResourceMgr.PTR.CreateObject<NormalTradeShop>("Prefab/UINew/NormalTradeShop", uiParnt, viewPosition);
                mStackController.registerUI(UIKey.TRADE_SHOP_NORMAL, new UIBundle(false, false, m_pNormalTradeShop, mTopbarPanel));
                m_pNormalTradeShop.hide();
                break;
            case UIKey.LobbyDailyDungeon:
                mLobbyDailyDungeon = ResourceMgr.PTR.CreateObject<LobbyDailyDungeon>("Prefab/UINew/LobbyDailyDungeon", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.LobbyDailyDungeon, new LobbyUIController.UIBundle(false, false, mLobbyDailyDungeon, mTopbarPanel));
                mLobbyDailyDungeon.hide();
                break;
            case UIKey.Inven:
                mInvenPanel = ResourceMgr.PTR.CreateObject<UIRootInvenPanel>("Prefab/UINew/UIRootInvenPanel", uiParnt, viewPosition);
                // Inven is one of the screens registered with the base background on: Inven,
                // Worldboss, TEAMMANAGE, Merc, Rebirth and BundlingMerc. None of them use the
                // character camera.
                this.mStackController.registerUI(UIKey.Inven, new LobbyUIController.UIBundle(true, false, mInvenPanel, mTopbarPanel));
                mInvenPanel.hide();
                break;
            case UIKey.Worldboss:
                mWorldbossPanel = ResourceMgr.PTR.CreateObject<UIRootWbPersonal>("Prefab/UINew/UIRootWbPersonal", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.Worldboss, new LobbyUIController.UIBundle(true, false, mWorldbossPanel, mTopbarPanel));
                mWorldbossPanel.hide();
                break;
            case UIKey.TRANSFORMERMANAGE:
                _mbTransformerManageNew = ResourceMgr.PTR.CreateObject<TransformerManageNew>("Prefab/UINew/TransformerManageNew", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.TRANSFORMERMANAGE, new LobbyUIController.UIBundle(false, false, _mbTransformerManageNew, mTopbarPanel));
                _mbTransformerManageNew.hide();
                break;
            case UIKey.TRANSFORMERDETAIL:
                _mbTransformerDetailNew = ResourceMgr.PTR.CreateObject<TransformerDetailNew>("Prefab/UINew/TransformerDetailNew", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.TRANSFORMERDETAIL, new LobbyUIController.UIBundle(false, false, _mbTransformerDetailNew, mTopbarPanel));
                _mbTransformerDetailNew.hide();
                break;
            // Team and TEAMMANAGE are separate keys with separate prefabs, TeamManage and
            // TeamMgmt, held in separate fields.
            case UIKey.Team:
                _mbTeamManage = ResourceMgr.PTR.CreateObject<TeamManage>("Prefab/UINew/TeamManage", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.Team, new LobbyUIController.UIBundle(false, false, _mbTeamManage, mTopbarPanel));
                _mbTeamManage.hide();
                break;
            case UIKey.TEAMMANAGE:
                _TeamManageNew = ResourceMgr.PTR.CreateObject<TeamMgmt>("Prefab/UINew/TeamMgmt", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.TEAMMANAGE, new LobbyUIController.UIBundle(true, false, _TeamManageNew, mTopbarPanel));
                _TeamManageNew.hide();
                break;
            case UIKey.HEROSELECT:
                _mbHeroSelect = ResourceMgr.PTR.CreateObject<HeroSelect>("Prefab/UINew/HeroSelect", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.HEROSELECT, new LobbyUIController.UIBundle(false, false, _mbHeroSelect, mTopbarPanel));
                _mbHeroSelect.hide();
                break;
            case UIKey.Merc:
                mMercPanel = ResourceMgr.PTR.CreateObject<UIRootMercManagePanel>("Prefab/UINew/XX.UIRootMercManagePanel", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.Merc, new LobbyUIController.UIBundle(true, false, mMercPanel, mTopbarPanel));
                mMercPanel.hide();
                break;
            case UIKey.Rebirth:         // 용병환생.
                mMercRebirthList = ResourceMgr.PTR.CreateObject<MercRebirthList>("Prefab/UINew/MercRebirthList", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.Rebirth, new LobbyUIController.UIBundle(true, false, mMercRebirthList, mTopbarPanel));
                mMercRebirthList.hide();
                break;
            case UIKey.BundlingMerc:
                mBundlingMercPanel = ResourceMgr.PTR.CreateObject<BundlingMercPanel>("Prefab/UINew/BundlingMercPanel", uiParnt, viewPosition);
                this.mStackController.registerUI(UIKey.BundlingMerc, new LobbyUIController.UIBundle(true, false, mBundlingMercPanel, mTopbarPanel));
                mBundlingMercPanel.hide();
                break;
            // The Dev screen is looked up as an existing child of the UI camera named
            // "CheatViewForDev" instead of being loaded from a prefab.
            case UIKey.Dev: // 개발자툴.
                mCheatView = Utils.GetGameObject(uiParnt.gameObject, "CheatViewForDev").GetComponent<CheatViewForDev>();
                this.mStackController.registerUI(UIKey.Dev, new LobbyUIController.UIBundle(false, false, mCheatView, mTopbarPanel));
                mCheatView.hide();
                break;
        }
    }
    /// <summary>
    /// Coroutine that builds the lobby UI. It binds the cameras, collects and hides the fixed
    /// panels, fixes the anchors, registers the first bundles, opens Home plus any pending moveTo
    /// screen, waits one frame, and then runs the one-time event notice before the alarms and
    /// tutorial.
    /// </summary>
    public IEnumerator LoadUI(Transform uiParnt, Transform msgParent)
    {
        // The roots passed in must carry Camera components. These replace any cameras set in the
        // Inspector and become the parents for later panels and popups.
        uiCamera = uiParnt.GetComponent<Camera>();
        frontCamera = msgParent.GetComponent<Camera>();
        // Gives the lobby its audio listener on the UI camera. The existing note says it is added
        // only for the lobby and removed when the lobby scene is left.
        uiCamera.gameObject.AddComponent<AudioListener>();// 로비에만 추가, 로비씬에서 넘어가면 삭제
        Vector3 viewPosition = new Vector3(0, 0, 4000);

        // The fixed panels are found by exact child names under the UI root and hidden at once.
        // The stack shows them later through their bundles.
        this.mNamePanel = Utils.GetGameObject(uiParnt.gameObject, "00.NamePanel").GetComponent<UINamePanel>();
        mNamePanel.hide();

        this.mLobbyPanel = Utils.GetGameObject(uiParnt.gameObject, "00.LobbyPanel").GetComponent<UILobbyPanel>();
        mLobbyPanel.hide();

        this.mMenuPanel = Utils.GetGameObject(uiParnt.gameObject, "99.MenuPanel").GetComponent<MenuPanel>();
        this.mMenuPanel.hide();

        mTopbarPanel = Utils.GetGameObject(uiParnt.gameObject, "99.TopBarPanel").GetComponent<TopBarMgr>();
        mTopbarPanel.hide();

        // Unlike the panels found by name, the combined cheat view is created from a prefab here,
        // so initUIBundle has something to register under DevNew.
        mCheatViewNew= ResourceMgr.PTR.CreateObject<CheatViewForDevNew>("Prefab/UINew/CheatViewForDevNew", uiParnt, viewPosition);    // 치트뷰 통합.
        mCheatViewNew.hide();

        // The loading panel, the message and question boxes and the item shortage popup are looked
        // up under the message root, not the UI root.
        this.mLoading = Utils.GetGameObject(msgParent.gameObject, "UILoadingPanel").GetComponent<UILoadingPanel>();
        mLoading.hide();

        this.mMessageView = Utils.GetGameObject(msgParent.gameObject, "MessageBox").GetComponent<MessageBox>();
        mMessageView.hide();

        this.mQuestionBox = Utils.GetGameObject(msgParent.gameObject, "QuestionBox").GetComponent<QuestionBox>();
        mQuestionBox.hide();

        this.mBuyQuestionBox = Utils.GetGameObject(msgParent.gameObject, "BuyQuestionBox").GetComponent<BuyQuestionBox>();
        mBuyQuestionBox.hide();

        this.mUseItemQuestionBox = Utils.GetGameObject(msgParent.gameObject, "UseItemQuestionBox").GetComponent<UseItemQuestionBox>();
        mUseItemQuestionBox.hide();

        mItemLackPopup = Utils.GetGameObject(msgParent.gameObject, "ItemLackPopup").GetComponent<ItemLackPopup>();
        mItemLackPopup.hide();

        // The tutorial panel is loaded and placed under the message root at local z 4000, ready
        // for ShowTutorial.
        tutorialPanel = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/TutorialPanel").GetComponent<TutorialPanel>();
        Utils.AddChild(msgParent.gameObject, tutorialPanel.gameObject);
        tutorialPanel.transform.localPosition = new Vector3(0f, 0f, 4000f);

        // AnchorFix.
        {
            // GetComponentsInChildren is called with true, so anchors on panels that were just
            // hidden are included. Each anchor is pointed at the camera that renders its hierarchy
            // and then enabled.
            UIAnchor[] anchors = uiCamera.GetComponentsInChildren<UIAnchor>(true);
            // Pre-increment loop: i starts at -1 and is raised before each test, so it visits
            // indices 0 to Length-1. An empty array runs zero times.
            for (int i = -1; ++i < anchors.Length; )
            {
                anchors[i].uiCamera = uiCamera;
                anchors[i].enabled = true;
            }

            anchors = frontCamera.GetComponentsInChildren<UIAnchor>(true);
            for (int i = -1; ++i < anchors.Length; )
            {
                anchors[i].uiCamera = frontCamera;
                anchors[i].enabled = true;
            }
        }

        // initUIBundle needs mStackController from init(). Home has to be registered before the
        // next line opens it.
        this.initUIBundle();
        // Goes straight to the stack controller with ClearStack, so this first screen does not
        // update prevKey or eStayUIKey.
        this.mStackController.setUI(UIKey.Home, StackOption.ClearStack);
        if (moveTo != UIKey.None)
        {
            // A pending world boss request also sets the world boss root's inner stack to its
            // Lobby view with ClearStack. Any other pending key is simply pushed with
            // HideBackStack.
            if (moveTo == UIKey.Worldboss)
            {
                UIRootWbPersonal view = setUI<UIRootWbPersonal>(moveTo
                                                                , StackOption.HideBackStack);
                view.setUI(UIRootWbPersonal.WbStack.Lobby
                                                                , StackOption.ClearStack);
            }
            else
            {
                this.setUI(moveTo, StackOption.HideBackStack);
            }
            // Cleared here so the request is not applied again the next time the lobby UI is
            // built.
            moveTo = UIKey.None;
        }
        // Waits one frame after the initial screens open before the notice request starts.
        yield return null;

        // The notice check runs once per session. The flag is set before the request, so a later
        // rebuild skips straight to the alarms even if this request is still pending.
        if (!InfoMgr.PTR._isNoticeChecked)
        {
            InfoMgr.PTR._isNoticeChecked = true;
            mLoading.show();
            NetworkMain.Instance.RequestEventInfoURL((result, list) =>
            {
                mLoading.hide();
                // A non-zero result is treated as failure and leaves an empty URL list. On success
                // the list from the callback replaces the stored list.
                if (result != 0)
                {
                    InfoMgr.PTR._lsEventPopupURL.Clear();
                }
                else
                {
                    InfoMgr.PTR._lsEventPopupURL = (List<string>)list;
                }

                // When NoticePanel.GetEventURL returns true for the list, a notice panel is loaded
                // under the front camera. The alarms refresh and the list is cleared only after
                // that notice closes.
                if (NoticePanel.GetEventURL(InfoMgr.PTR._lsEventPopupURL))
                {
                    GameObject objNotice = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/NoticePanel");
                    NoticePanel noticePanel = objNotice.GetComponent<NoticePanel>();
                    Utils.AddChild(frontCamera.gameObject, objNotice);
                    // Every path through this step ends by refreshing the alarms and clearing the
                    // URL list, so the list does not stay filled for the next visit.
                    noticePanel.ShowEvent(InfoMgr.PTR._lsEventPopupURL, () =>
                    {
                         UpdateLobbyMenuAlarm();
                        InfoMgr.PTR._lsEventPopupURL.Clear();
                    });
                }
                else
                {
                    UpdateLobbyMenuAlarm();
					InfoMgr.PTR._lsEventPopupURL.Clear();
				}
            });
        }
        else
        {
            UpdateLobbyMenuAlarm();
			InfoMgr.PTR._lsEventPopupURL.Clear();
		}
    }

    /// <summary>
    /// Refreshes the mission and mail alarm counts and the lobby menu marks. It then shows the
    /// login event panel once per session, with the tutorial starting after that panel closes, or
    /// starts the tutorial directly.
    /// </summary>
    private void UpdateLobbyMenuAlarm()
    {
        MissionMgr.PTR.ClearedAlarmEvent();
        PostMgr.PTR.SetAlarmCount();
        mMenuPanel.CheckMainLobbyAlram();
    
        // The NotifyMgr flag is set right after OpenPanel is called, so the login event panel is
        // not requested twice even if this method runs again before it closes.
        if (!NotifyMgr.PTR.bIsOpenedLoginEventPanel)
        {
            mMenuPanel._loginEventPanel.OpenPanel(NotifyMgr.PTR._loginEventData, () =>
            {
                ShowTutorial();
            });
            NotifyMgr.PTR.bIsOpenedLoginEventPanel = true;
        }
        else
        {
            ShowTutorial();
        }
    }

    /// <summary>
    /// Static helper for failure paths: it hides the loading panel through Inst and shows a
    /// tap-dismissable message.
    /// </summary>
    public static void ShowFailedMsg(string msg)
    {
        Inst.mLoading.hide();
        Inst.showMsg(msg, true);
    }

    /// <summary>
    /// Loads the detail screen if needed and calls Init with the table row and info before setUI
    /// opens it, so the data is already in place when the screen appears.
    /// </summary>
    public void CbOpenTransformerDetail(TransformerTbl tbl, TransformerInfo info)
    {
        if (_mbTransformerDetailNew == null)
        {
            LoadUI(UIKey.TRANSFORMERDETAIL);
        }

        if (_mbTransformerDetailNew != null)
        {
            _mbTransformerDetailNew.Init(tbl, info);
        }
        setUI(UIKey.TRANSFORMERDETAIL, StackOption.HideBackStack);
    }

    // 인벤토리 창 부르기.
    public void CbOpenInventory()
    {
        // No explicit load step is needed here, because setUI loads the Inven screen the first
        // time it is requested.
        setUI(UIKey.Inven, StackOption.HideBackStack);
    }
    
    /// <summary>
    /// SetTabs runs after setUI has opened the shop, so the requested tab (SUMMON by default) is
    /// selected on the visible screen.
    /// </summary>
    public void CbOpenTotalShop(eTotalShopType eOpenType = eTotalShopType.SUMMON)
    {
        if(m_pTotalShop == null)
        {
            LoadUI(UIKey.TOTAL_SHOP);
        }
        
        setUI(UIKey.TOTAL_SHOP, StackOption.HideBackStack);
        m_pTotalShop.SetTabs(eOpenType);
    }

    /// <summary>
    /// Can load the total shop without opening it, so a later CbOpenTotalShop or setUI shows the
    /// tab chosen here.
    /// </summary>
    public void SetTotalShopOpenTab(eTotalShopType eOpenType)
    {
        if (m_pTotalShop == null)
        {
            LoadUI(UIKey.TOTAL_SHOP);
        }
        m_pTotalShop.SetTabs(eOpenType);
    }

    /// <summary>
    /// Relies on setUI loading the trade shop on first use. Only the TRADE_SHOP keys handled by
    /// LoadUI(UIKey) get a bundle this way.
    /// </summary>
    public void OpenTradeShop(UIKey key)
    {
        setUI(key, StackOption.HideBackStack);
    }

    // 용병다발 오픈
    public void CbOpenBundlingMerc()
    {
        // Loads the screen explicitly if needed, opens it through the stack, and then calls show()
        // on the panel a second time after the stack has opened it.
        if (mBundlingMercPanel == null)
        {
            LoadUI(UIKey.BundlingMerc);
        }
        setUI(UIKey.BundlingMerc, StackOption.HideBackStack);
		mBundlingMercPanel.show();
	}

    /// <summary>
    /// Each call creates a new HeroSkillManager under the front camera at local z 1000 and
    /// overwrites the field. From then on onBackPressed takes its hero-skill branch.
    /// </summary>
    public HeroSkillManager CbOpenHeroSkillManager()
    {
        _pHeroSkillManager = ResourceMgr.PTR.CreateObject<HeroSkillManager>("Prefab/UINew/HeroSkillManager",
            frontCamera.transform, new Vector3(0f, 0f, 1000f));
        _pHeroSkillManager.show();

        return _pHeroSkillManager;
    }

    //장비 승급.
    public void CbOpenEquipLvUp(int serverid, System.Action cbUpdateItem)
    {
        // A new level-up view is created on every call, at local z 1000 under the front camera.
        // The item update callback is attached after the server id.
        lvupView = ResourceMgr.PTR.CreateObject<ItemLvupView>("Prefab/UINew/ItemLvupView",
            frontCamera.transform, new Vector3(0.0f, 0.0f, 1000.0f));
        lvupView.setItemSvrId(serverid);

        lvupView.SetCbUpdateItem(cbUpdateItem);
    }


    //장비 진화.
    public void CbOpenEquipEvolve(long serverid, System.Action cbClose)
    {
        // The evolve view takes a long server id, while the level-up and combine helpers take int
        // ids. The close callback is set together with the id.
        evolveView = ResourceMgr.PTR.CreateObject<ItemEvolveView>("Prefab/UINew/ItemEvolveView",
            frontCamera.transform, new Vector3(0.0f, 0.0f, 1000.0f));
        evolveView.setItemSvrId(serverid, cbClose);
    }

    //장비 조합
    public void CbOpenItemCombine(int serverid, System.Action cbClose)
    {
        // Silently does nothing when the server id has no item info or the item's table row is
        // missing.
        ItemInfo info = InfoMgr.PTR.GetItemInfoFromServerId(serverid);

        if(info == null)
        {
            return;
        }
        
        ItemTbl tbl = ItemTblMgr.PTR.Find(info.iTableID);
        if(tbl == null)
        {
            return;
        }

        // Items of grade 5 or higher cannot be combined: grade 5 shows the localized max-level
        // message with a button, while grade 4 goes on to open the combine popup.
        if (tbl.iInfoGrade >= 5)
        {
            string sMsg = Localize.Get("msg_cant_combine_lvmax");
            Inst.showMsgWithBtn(sMsg, null);
            return;
        }
        // The combine popup is loaded fresh for each valid request and stored so the back key can
        // destroy it.
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/ItemCombinePopup");
        combinePopup = obj.GetComponent<ItemCombinePopup>();
        combinePopup.SetMainItemInfo(serverid);
        combinePopup.SetCallBackInvenUpdate(cbClose);
        combinePopup.show();
    }

    public void CbOpenUseExpPotionPopup(MercenaryInfo info, PotionType type = PotionType.ExpSmall, System.Action cbClose = null)
    {
        // Reparented by hand under the front camera with unit scale, because the popup is loaded
        // without a parent. Only the z of its local position is moved to 1000; x and y are also
        // reset to 0 by Set.
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/ExpPotionPopup");
        obj.transform.parent = Inst.frontCamera.transform;
        obj.transform.localScale = Vector3.one;
        Vector3 v3 = obj.transform.localPosition;
        v3.Set(0, 0, 1000);
        obj.transform.localPosition = v3;
        expPotionPopup = obj.GetComponent<ExpPotionPopup>();
        expPotionPopup.show(info, type);
        expPotionPopup.SetCloseCb(cbClose);

    }

    /// <summary>
    /// setUI loads the mercenary screen if it is not yet loaded. The selection is passed to the
    /// panel only after it exists and has been opened.
    /// </summary>
    public void CbOpenMercenary(SelectedMerc value)
    {
        setUI(UIKey.Merc, StackOption.HideBackStack);
        if (mMercPanel)
        {
            mMercPanel.setMercSettingView(value);
        }
    }

    //팀셋팅.
    public void CbOpenTeamManage()
    {
        setUI(UIKey.Team, StackOption.HideBackStack);
    }

    /// <summary>
    /// Loads a new ranking popup on each call and keeps only the latest one for the back key.
    /// </summary>
    public void CbPvpRankingPopup()
    {
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/PvpRankingPopup");
        pvpRankingPopup = obj.GetComponent<PvpRankingPopup>();
        pvpRankingPopup.show();
    }

    //용병선택 팝업.
    public void CbMercListPopup(System.Action<int> cbClose, TeamInfo teamInfo = null, MercListPopup.SelectMercPopupType type = MercListPopup.SelectMercPopupType.TEAM)
    {
        // Picks the show overload by whether a team was supplied. The popup type defaults to TEAM.
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/MercListPopup");
        mercListPopup = obj.GetComponent<MercListPopup>();
		
		if( teamInfo == null )
		{
			mercListPopup.show(cbClose,type);
		}
		else
		{
			mercListPopup.show(cbClose,teamInfo,type);
		}
       
    }

    //아이템 착용 팝업.
    public void CbEquipItemPopup(ItemInfo itemInfo, System.Action<ItemInfo> cbEqip, int mercServerId = 0)
    {
        // mercServerId defaults to 0 and is passed by name to the popup's show call.
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/EquipItemPopup");
        equipItemPopup = obj.GetComponent<EquipItemPopup>();
        equipItemPopup.show(itemInfo, cbEqip, mercServerId: mercServerId);
    }

    //변신체 착용 팝업.
    public void CbTransformerListPopup(System.Action<int> cbClose)
    {
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/TransformerListPopup");
        transformerListPopup = obj.GetComponent<TransformerListPopup>();
        transformerListPopup.show(cbClose);
    }

    //영웅선택 팝업.
    public void CbHeroListPopup(int teamDeckType, System.Action<HeroInfo> cb1, System.Action cb2)
    {
        // Loads a new hero list popup for each call. The back key hides it and drops the
        // reference.
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/HeroListPopup");
        heroListPopup = obj.GetComponent<HeroListPopup>();
        heroListPopup.show(teamDeckType, cb1, cb2);
    }

    /// <summary>
    /// Every DisplayRewardItem overload loads a fresh RewardViewPopup and keeps it in
    /// rewardViewPopup, so the back key closes only the newest one.
    /// </summary>
    public void DisplayRewardItem(ItemInfo itemInfo, System.Action cbClose = null)
    {
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/RewardViewPopup");
        rewardViewPopup = obj.GetComponent<RewardViewPopup>();
        rewardViewPopup.show(itemInfo, cbClose);
    }

    /// <summary>
    /// The only reward overload that returns the popup, so callers can keep working with the
    /// instance shown for a table id and count.
    /// </summary>
    public RewardViewPopup DisplayRewardItem(int tableId, int count, System.Action cbClose = null)
    {
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/RewardViewPopup");
        rewardViewPopup = obj.GetComponent<RewardViewPopup>();
        rewardViewPopup.show(tableId, count, cbClose);

        return rewardViewPopup;
    }

    public void DisplayRewardItem(MercenaryInfo mercInfo, System.Action cbClose = null)
    {
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/RewardViewPopup");
        rewardViewPopup = obj.GetComponent<RewardViewPopup>();
        rewardViewPopup.show(mercInfo, cbClose);
    }

    public void DisplayRewardItem(MercenaryTbl mercTbl, System.Action cbClose = null)
    {
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/RewardViewPopup");
        rewardViewPopup = obj.GetComponent<RewardViewPopup>();
        rewardViewPopup.show(mercTbl, cbClose);
    }

    /// <summary>
    /// The overloads that take msg forward that text along with the reward.
    /// </summary>
    public void DisplayRewardItem(ItemInfo itemInfo, string msg, System.Action cbClose = null)
    {
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/RewardViewPopup");
        rewardViewPopup = obj.GetComponent<RewardViewPopup>();
        rewardViewPopup.show(itemInfo, msg, cbClose);
    }

    public void DisplayRewardItem(int tableId, int count, string msg, System.Action cbClose = null)
    {
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/RewardViewPopup");
        rewardViewPopup = obj.GetComponent<RewardViewPopup>();
        rewardViewPopup.show(tableId, count, msg, cbClose);
    }

    public void DisplayRewardItem(MercenaryInfo mercInfo, string msg, System.Action cbClose = null)
    {
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/RewardViewPopup");
        rewardViewPopup = obj.GetComponent<RewardViewPopup>();
        rewardViewPopup.show(mercInfo, msg, cbClose);
    }

    public void DisplayRewardItem(MercenaryTbl mercTbl, string msg, System.Action cbClose = null)
    {
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/RewardViewPopup");
        rewardViewPopup = obj.GetComponent<RewardViewPopup>();
        rewardViewPopup.show(mercTbl, msg, cbClose);
    }

    /// <summary>
    /// The hero and transformer variants use the same RewardViewPopup prefab and overwrite the same
    /// field.
    /// </summary>
    public void DisplayRewardHero(HeroInfo heroInfo, string msg, System.Action cbClose = null)
    {
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/RewardViewPopup");
        rewardViewPopup = obj.GetComponent<RewardViewPopup>();
        rewardViewPopup.show(heroInfo, msg, cbClose);
    }

    public void DisplayRewardTransformer(TransformerInfo transInfo, string msg, System.Action cbClose = null)
    {
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/RewardViewPopup");
        rewardViewPopup = obj.GetComponent<RewardViewPopup>();
        rewardViewPopup.show(transInfo, msg, cbClose);
    }

    public void DisplayUserLevelUpPanel(int itemId, int amount,
            int iAccountLevelBefore, int iAccountLevelAfter, System.Action cbClose = null)
    {
        // Shows the account level change from before to after, together with an item id and
        // amount, in a newly loaded panel.
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/UserLevelUpPanel");
        userLevelUpPanel = obj.GetComponent<UserLevelUpPanel>();
        userLevelUpPanel.show(itemId, amount, iAccountLevelBefore, iAccountLevelAfter, cbClose);
    }

    /// <summary>
    /// The account, VIP benefit, play point, VIP level-up and friends helpers create once and reuse
    /// like the other Show methods, but they play no popup sound.
    /// </summary>
    public void ShowAccountInfoPopup()
    {
        if(_pAccountInfoPopup == null)
        {
            _pAccountInfoPopup = ResourceMgr.PTR.CreateObject<AccountInfoPopup>("Prefab/UINew/AccountInfoPopup",
                frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }

        if(_pAccountInfoPopup != null)
        {
            _pAccountInfoPopup.show();
        }
    }

    public void ShowVIPBenefitPopup()
    {
        if(_pVIPBenefitPopup == null)
        {
            _pVIPBenefitPopup = ResourceMgr.PTR.CreateObject<VIPBenefitPopup>("Prefab/UINew/VIPBenefitPopup",
                frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }

        if(_pVIPBenefitPopup != null)
        {
            _pVIPBenefitPopup.show();
        }
    }

    public void ShowPlayPointPopup()
    {
        if(_pPlayPointPopup == null)
        {
            // The play point popup sits at local z 3500, unlike the 4000 used by most popups under
            // the front camera.
            _pPlayPointPopup = ResourceMgr.PTR.CreateObject<PlayPointPopup>("Prefab/UINew/PlayPointPopup",
                frontCamera.transform, new Vector3(0.0f, 0.0f, 3500.0f));
        }

        if(_pPlayPointPopup != null)
        {
            _pPlayPointPopup.show();
        }
    }
	
	public void ShowVipLevelUpPopup()
	{
		if( _pVipLevelUpPopup == null )
		{ 
			// The VIP level-up popup is placed at local z 5000.
			_pVipLevelUpPopup = ResourceMgr.PTR.CreateObject< VipLevelUpPopup >("Prefab/UINew/VipLevelUpPopup",
				frontCamera.transform, new Vector3(0.0f, 0.0f, 5000.0f));
		}
		
		if( _pVipLevelUpPopup != null )
		{
			_pVipLevelUpPopup.show();
		}
	}

    public void ShowFriendsPopup()
    {
        if (_pFriendsPopup == null)
        {
            _pFriendsPopup = ResourceMgr.PTR.CreateObject<FriendsPopup>("Prefab/UINew/FriendsPopup",
                frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }

        if (_pFriendsPopup != null)
        {
            _pFriendsPopup.show();
        }
    }

    /// <summary>
    /// The two ShowTeamCheckPopup overloads share one cached instance. This one takes a stage id
    /// and passes an int-typed callback.
    /// </summary>
    public void ShowTeamCheckPopup(int stagdId, TeamInfo teamInfo, System.Action<int> cb)
    {
        if (_pTeamCheckPopup == null)
        {
            _pTeamCheckPopup = ResourceMgr.PTR.CreateObject<TeamCheckPopup>("Prefab/UINew/TeamCheckPopup",
                frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }

        if (_pTeamCheckPopup != null)
        {
            _pTeamCheckPopup.show(stagdId, teamInfo, cb);
        }
    }

    public void ShowTeamCheckPopup(TeamInfo teamInfo, System.Action cb)
    {
        if (_pTeamCheckPopup == null)
        {
            _pTeamCheckPopup = ResourceMgr.PTR.CreateObject<TeamCheckPopup>("Prefab/UINew/TeamCheckPopup",
                frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }

        if (_pTeamCheckPopup != null)
        {
            _pTeamCheckPopup.show(teamInfo, cb);
        }
    }
	
    public void showBuyOnePopup(int itemId, System.Action<GameObject> cbOk)
    {
        // Builds a single-item preview at runtime. The popup component is added to the loaded
        // object, which is placed under the front camera at local z 1000. An item slot with count
        // 1 and depth 10 is created, and its name is looked up through the item table's string id.
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaOneViewPopup");
        GachaOneViewPopup popup = ObjectUtils.AddComponent<GachaOneViewPopup>(obj);
        obj.transform.parent = frontCamera.transform;
        obj.transform.localScale = Vector3.one;
        Vector3 v3 = Vector3.zero;
        v3.z = 1000;
        obj.transform.localPosition = v3;

        GameObject itemObj;
        string name;

        ItemSlot slot = ItemSlot.GetObject(null);
        slot.SetSlotItem(itemId, 1);
        slot.SetDepth(10);
        itemObj = slot.obj;

        ItemTbl tbl = ItemTblMgr.PTR.Find(itemId);
        StringMgr.PTR.GetItemStr(tbl.iString, out name);
        popup.Init(itemObj, name, tbl.iInfoGrade, cbOk);
    }

    public void showGachaOneViewMercenary(MercenaryTbl mercTbl, System.Action cbEvent = null)
    {
        // The mercenary gacha view is parented to the UI camera instead of the front camera, with
        // its UIPanel depth set to 60 and local z 0. The instance is kept so the back key can
        // check IsShowing.
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaMercOneViewPopup");
        _pGachaMercOneView = ObjectUtils.AddComponent<GachaMercOneViewPopup>(obj);
        obj.transform.parent = uiCamera.transform;
        obj.transform.localScale = Vector3.one;
        UIPanel panel = obj.GetComponent<UIPanel>();
        panel.depth = 60;
        Vector3 v3 = Vector3.zero;
        v3.z = 0;
        obj.transform.localPosition = v3;

        string name;
        MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(mercTbl.i_id);
        StringMgr.PTR.GetMonsterStr(tbl.i_id, 0, out name);

        _pGachaMercOneView.Init(mercTbl, cbEvent);
    }

    public void showBandiMsgBox(string msg, BandiFace type, System.Action cbClose)
    {
        // The popup component is added to the loaded message box object, which is then placed
        // under the front camera at local z 1000 before the message, face type and close callback
        // are applied.
        GameObject obj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/BandiMsgBox");
        BandiWindow popup = ObjectUtils.AddComponent<BandiWindow>(obj);
        obj.transform.parent = frontCamera.transform;
        obj.transform.localScale = Vector3.one;
        Vector3 v3 = Vector3.zero;
        v3.z = 1000;
        obj.transform.localPosition = v3;
        popup.ShowBandiMsg(msg, type, cbClose);
    }

    /// <summary>
    /// Deactivates the tutorial panel's GameObject. It needs the panel created by the LoadUI
    /// coroutine or MakeTutorialPanel.
    /// </summary>
    public void DisableTutorialPanel()
    {
        ObjectUtils.SetActive(this.tutorialPanel.gameObject, false);
    }

    /// <summary>
    /// Has an effect only after the world map has been loaded at least once.
    /// </summary>
    public void UnLockStageIcon()
    {
        if(_worldmapPanel != null)
        {
            _worldmapPanel.UnLockStage();
        }
    }

    public void CheckMainLobbyAlarm()
    {
        mMenuPanel.CheckMainLobbyAlram();
    }

    /// <summary>
    /// Reports activeSelf only, so the popup counts as active even if a parent object is inactive.
    /// Returns false when the popup has never been created.
    /// </summary>
    public bool IsActivePlayPointPopup()
    {
        if(_pPlayPointPopup != null)
        {
            if(_pPlayPointPopup.gameObject.activeSelf)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Forwards the state to the play point popup if it exists and does nothing otherwise.
    /// </summary>
    public void SwitchPlayPointPopup(bool isActive)
    {
        if(_pPlayPointPopup != null)
        {
            _pPlayPointPopup.SwitchPanel(isActive);
        }
    }
	
	/// <summary>
	/// Refreshes the world boss lobby's enter count only when the world boss screen is loaded and
	/// returns a lobby.
	/// </summary>
	public void UpdateVipRelatedContents()
	{
		if(mWorldbossPanel != null)
		{
			UIWbPersonalLobbyPanel lobby = mWorldbossPanel.GetWorldBossLobby();
			if(lobby != null)
				lobby.UpdateEnterCount();
		}
	}

    /// <summary>
    /// Returns the existing tutorial panel. Otherwise it creates one under the front camera at
    /// local z 4000; the panel made by the LoadUI coroutine sits under the message root instead.
    /// </summary>
    public TutorialPanel MakeTutorialPanel()
    {
        if (this.tutorialPanel != null)
        {
            return this.tutorialPanel;
        }

        this.tutorialPanel = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/TutorialPanel").GetComponent<TutorialPanel>();
        Utils.AddChild(frontCamera.gameObject, this.tutorialPanel.gameObject);
        this.tutorialPanel.transform.localPosition = new Vector3(0f, 0f, 4000f);
        return this.tutorialPanel;
    }

    /// <summary>
    /// Created once under the front camera and reused. The callback receives the resulting
    /// MercenaryInfo.
    /// </summary>
    public void ShowMercenaryFusionPopup(MercenaryInfo pMercInfo, System.Action<MercenaryInfo> cb)
    {
        if(_pMercenaryFusionPopup == null)
        {
            _pMercenaryFusionPopup = ResourceMgr.PTR.CreateObject<MercenaryFusionPopup>("Prefab/UINew/MercenaryFusionPopup",
                frontCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }
        if(_pMercenaryFusionPopup != null)
        {
            _pMercenaryFusionPopup.Show(pMercInfo, cb);
        }
    }

    /// <summary>
    /// Parented to the UI camera instead of the front camera. Later calls reuse the first instance
    /// with a new table row.
    /// </summary>
    public void ShowMercenaryInfoPopup(MercenaryTbl pMercTbl)
    {
        if (_pMercenaryInfoPopup == null)
        {
            _pMercenaryInfoPopup = ResourceMgr.PTR.CreateObject<MercenaryInfoPopup>("Prefab/UINew/MercenaryInfoPopup",
                uiCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }
        if (_pMercenaryInfoPopup != null)
        {
            _pMercenaryInfoPopup.Show(pMercTbl);
        }
    }

    /// <summary>
    /// Created once under the UI camera. Later calls re-show the same instance with the new stage
    /// and reward arguments.
    /// </summary>
    public void ShowStageRandomRewardPopup(int iStageID, int iRewardType, StageRandomRewardPopup.eREWARD_TYPE eRewardType)
    {
        if (_pStageRandomRewardPopup == null)
        {
            _pStageRandomRewardPopup = ResourceMgr.PTR.CreateObject<StageRandomRewardPopup>("Prefab/UINew/StageRandomRewardPopup",
                uiCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }
        if (_pStageRandomRewardPopup != null)
        {
            _pStageRandomRewardPopup.show(iStageID, iRewardType, eRewardType);
        }
    }

    /// <summary>
    /// Creates the option popup under the UI camera if no instance exists yet, including none
    /// assigned in the Inspector.
    /// </summary>
    public void ShowOptionPopup()
    {
        if (_pOptionPopup == null)
        {
            _pOptionPopup = ResourceMgr.PTR.CreateObject<OptionPopup>("Prefab/UINew/OptionPopup",
                uiCamera.transform, new Vector3(0.0f, 0.0f, 4000.0f));
        }
        if (_pOptionPopup != null)
        {
            _pOptionPopup.show();
        }
    }

    /// <summary>
    /// Null until the Worldboss key has been loaded.
    /// </summary>
    public UIRootWbPersonal GetUIRootWbPersonal()
    {
        return mWorldbossPanel;
    }

    /// <summary>
    /// One stack entry: a main panel, the sub panels shown with it (the menu or top bar here), an
    /// optional popup sub view, and two flags that onSetOpened and onSetClosed apply. The stack
    /// hooks are forwarded from the bundle to each of its panels.
    /// </summary>
    public class UIBundle : UIStackNamespace.IUIStackable<UIKey>
    {
        /// <summary>
        /// Written to the background sprite's active state when the bundle opens or closes.
        /// </summary>
        public bool baseBackgroundVisibility;
        /// <summary>
        /// Decides whether the character controllers are active while this bundle is open.
        /// </summary>
        public bool useCharacterCamera;
        public UIBase.MainPanel mainPanel;
        public UIBase.BaseSubPanel[] subPanels;
        /// <summary>
        /// Popup recorded by saveSubView. The back key and canGoPrev close it first, and
        /// onSetClosed hides and clears it.
        /// </summary>
        public BasePopupPanel subView;

        /// <summary>
        /// Arguments run in order background, character camera, main panel, then any number of sub
        /// panels. For example, new UIBundle(true, false, mInvenPanel, mTopbarPanel) shows the
        /// background, leaves the character cameras off and shows the top bar with the inventory.
        /// </summary>
        public UIBundle(bool bgVisibility, bool useCharater, UIBase.MainPanel mainPanel, params UIBase.BaseSubPanel[] panels)
        {
            this.baseBackgroundVisibility = bgVisibility;
            this.useCharacterCamera = useCharater;
            this.mainPanel = mainPanel;
            this.subPanels = panels;
        }

        /// <summary>
        /// True only when a sub view is set and Utils.isOpen reports it open.
        /// </summary>
        public bool isOpenSubView
        {
            get { return Utils.isOpen(subView); }
        }

        /// <summary>
        /// Hides the main panel if present, then every sub panel. A null sub panel array stops
        /// after the main panel.
        /// </summary>
        public void closeAllPanel()
        {
            if (mainPanel != null)
            {
                mainPanel.hide();
            }

            if (subPanels == null)
            {
                return;
            }

            foreach (UIBase.BaseSubPanel panel in subPanels)
            {
                panel.hide();
            }
        }

        /// <summary>
        /// Shows the main panel with the controller instance, then each sub panel. Each sub panel's
        /// click receiver and click sound handler are repointed to this bundle's main panel, so the
        /// shared top bar reports to whichever screen opened last. A recorded sub view is shown
        /// too.
        /// </summary>
        public void openAllPanel()
        {
            if (mainPanel != null)
            {
                mainPanel.show(LobbyUIController.Inst);
            }

            if (subPanels == null)
            {
                return;
            }

            foreach (UIBase.BaseSubPanel panel in subPanels)
            {
                panel.show();
                panel.clickReceiver = mainPanel.handleClickEvent;
                panel.clickEvent = mainPanel.onJJSoundClick;
            }

            if (subView != null)
            {
                subView.show();
            }
        }

        /// <summary>
        /// This hook and the three after it pass the stack event with the top key to the main panel
        /// and then to every sub panel, skipping whichever is null.
        /// </summary>
        public void onAddStack(UIKey topPanel)
        {
            if (mainPanel != null)
            {
                mainPanel.onAddStack(topPanel);
            }

            if (subPanels != null)
            {
                foreach (UIBase.BaseSubPanel panel in subPanels)
                {
                    panel.onAddStack(topPanel);
                }
            }
        }

        public void onPopStack(UIKey topPanel)
        {
            if (mainPanel != null)
            {
                mainPanel.onPopStack(topPanel);
            }

            if (subPanels != null)
            {
                foreach (UIBase.BaseSubPanel panel in subPanels)
                {
                    panel.onPopStack(topPanel);
                }
            }
        }

        public void onTopRegistered(UIKey topPanel)
        {
            if (mainPanel != null)
            {
                mainPanel.onTopRegistered(topPanel);
            }

            if (subPanels != null)
            {
                foreach (UIBase.BaseSubPanel panel in subPanels)
                {
                    panel.onTopRegistered(topPanel);
                }
            }
        }

        public void onTopReleased(UIKey topPanel)
        {
            if (mainPanel != null)
            {
                mainPanel.onTopReleased(topPanel);
            }

            if (subPanels != null)
            {
                foreach (UIBase.BaseSubPanel panel in subPanels)
                {
                    panel.onTopReleased(topPanel);
                }
            }
        }

        /// <summary>
        /// Builds a debug string from the main panel name, the character camera flag and the sub
        /// panel names. For example, a Home bundle gives "[&lt;lobby panel name&gt; :
        /// useCharacterCamera=True, panelList=&lt;menu panel name&gt;, ]" with a trailing
        /// separator.
        /// </summary>
        public override string ToString()
        {
            string panelNames = string.Empty;
            if (subPanels != null)
            {
                foreach (UIBase.BaseSubPanel panel in subPanels)
                {
                    panelNames += panel.name + ", ";
                }
            }
            return string.Format("[{0:S} : useCharacterCamera={1:S}, panelList={2:S}]",
                mainPanel.name, useCharacterCamera.ToString(), panelNames);
        }
    }
}
