/*
 * Keeps one persistent Unity object that owns the game-server connection and a second chat
 * connection, and routes server replies to callbacks the game registers. The static Instance
 * property finds or creates the "Network" object, and Awake builds the client with its outgoing
 * proxy and incoming stub. InitializeNetworkSystem installs the stub handlers per game area, and
 * ConnectServer wires the connection events and starts an asynchronous join. Update pumps both
 * clients each frame, which is when replies and connection events reach their handlers. OnDestroy
 * and ReleaseInstance tear the clients down.
 */
using UnityEngine;
using Nettention.Proud;
using System;

public partial class NetworkMain : MonoBehaviour
{
    // version
    const int VER_MAJOR = 0;
    const int VER_MINOR = 7;
    const int VER_BUILD = 00; 

    /// <summary>
    /// Reply callbacks: the result code, then the payload in the form each reply carries.
    /// </summary>
    public delegate void ReceiveEvent(int Result);
    /// <summary>
    /// Variants differ only in payload: a decoded object, the raw ByteArray from the RMI, or extra
    /// strings for chat and hero creation.
    /// </summary>
    public delegate void ReceiveEventObj(int Result, object Packet);
    public delegate void ReceiveEventRMI(int Result, ByteArray Packet);
    public delegate void ReceiveEventObjectOnly(object Packet);
    public delegate void ReceiveEventNone();
    public delegate void ReceiveEventHeroNew(int Result, int TotalCash, object Packet);
    public delegate void ReceiveEventChatting(int Result, string Sender, string Message);
    public delegate void ReceiveEventWisper(int Result, string Sender, string Receiver, string Message);
    public delegate void ReceiveEventBasic(int Result, string Message);

    /// <summary>
    /// Each value is the game server's port. The numbers follow the DB types of GetDbType
    /// (Service 1, Eve 2, Adam 3).
    /// </summary>
    public enum ServerType
    {
        /// <summary>
        /// These values double as the default port: Awake uses (int)eServerType when
        /// EPIC_SERVER_PORT is missing or not an integer, so Adam gives port 20003.
        /// </summary>
        Service = 20001,
        Eve     = 20002,
        Adam    = 20003,
    }

    /// <summary>
    /// Cached component, filled lazily by Instance and cleared by ReleaseInstance.
    /// </summary>
    static NetworkMain m_Instance = null;
    public static NetworkMain Instance
	{
		get
		{
            // The first access searches by object name, so an existing "Network" object in the
            // scene is reused instead of a duplicate being created.
            if (m_Instance == null)
            {
                GameObject go = GameObject.Find("Network");
                if (go == null)
                {
                    go = new GameObject("Network");
                }

                // AddComponent on an active object runs Awake at once, so the client, proxy and
                // stub exist before Instance returns.
                NetworkMain single = go.GetComponent<NetworkMain>();
                if (single == null)
                {
                    single                  = go.AddComponent<NetworkMain>();
                }

                m_Instance = single;
            }

            return m_Instance;
        }
	}

    public static void ReleaseInstance()
    {
        // Looks the object up by name again instead of using m_Instance; if nothing is found, the
        // cached reference is left unchanged.
        GameObject go = GameObject.Find("Network");
        if (null != go)
        {
            // DestroyImmediate runs OnDestroy right away, which disposes both clients before
            // m_Instance is cleared, so the next Instance access builds a fresh object.
            DestroyImmediate(go);
            m_Instance = null;
        }
    }

    /// <summary>
    /// Serialized so it shows in the inspector, but Awake overwrites it with Adam on every start.
    /// </summary>
    [SerializeField]
    private ServerType      eServerType;
    private NetClient       m_netClient;

    /// <summary>
    /// Public and starts empty; nothing in this code writes it after that.
    /// </summary>
    public string           m_nickName = string.Empty;

    public ServerType       SvrType
    {
        get{ return eServerType; }
    }

    /// <summary>
    /// Set once in Awake and read by ConnectServer when it fills the connection parameters.
    /// </summary>
    private string          m_strServerAddress;
    private int             m_iServerPort;

    /// <summary>
    /// Becomes true only when the join completes with ErrorType.Ok; DisconnectServer resets it
    /// together with m_CanPlay.
    /// </summary>
    public bool             m_IsInitialized;
    public bool             m_CanPlay;

    private EpicHeroC2S.Proxy       m_C2SProxy;
    private EpicHeroS2C.Stub        m_S2CStub;

    /// <summary>
    /// Success callback for the current ConnectServer call; it is nulled after its first call so it
    /// fires once per connect request.
    /// </summary>
    private System.Action<bool> m_ConnectCallback;
    /// <summary>
    /// Receives a reason code: 0 when the join fails, 1 when the server connection is left, 2 when
    /// the server goes offline.
    /// </summary>
    private System.Action<int> m_UnConnectCallback;

    /// <summary> 출석체크 이벤트 콜백 : 출석체크 정보 </summary>
    private ReceiveEventRMI _cbNotifyAttendanceInfo;

    /// <summary>
    /// Reply callback slots grouped by game area. _cbNotifyAttendanceInfo shows the pattern: a
    /// Setup method stores the delegate, and a stub handler calls it only if it is not null.
    /// </summary>
    private ReceiveEvent            mCB_BaseInfo_RequestAll;
    private ReceiveEventObj         mCB_BaseInfo_RequestTeamInformation;
    private ReceiveEventObj         mCB_TeamHeroChange;
    private ReceiveEventObj         mCB_TeamTransChange;
    private ReceiveEventObj         mCB_TeamMercenaryChange;
    private ReceiveEventRMI         mCB_PVPTeamHeroChange;
    private ReceiveEventObj         mCB_PVPTeamTransChange;
    private ReceiveEventObj         mCB_PVPTeamMercenaryChange;
    private ReceiveEventObj         mCB_EquipMercenaryForTeamBuff;
    private ReceiveEventObj         mCB_EquipMercenaryForPVPTeamBuff;
    private ReceiveEventRMI         mCB_TeamBuffSlotOpen;
    private ReceiveEventObj         mCB_BaseInfo_RequestGetDailyCount;
    private ReceiveEventObj         mCB_TutorialInfo;
    private ReceiveEvent            mCB_TutorialStart;
    private ReceiveEventRMI         mCB_TutorialClear;
    private ReceiveEventRMI         mCB_TutorialDraw;
    private ReceiveEventObj         mCB_VIPInfo;
    private ReceiveEvent            mCB_TutorialSkip;
    private ReceiveEventObj         mCB_BaseInfo_RequestGetTotalShopCount;
    private ReceiveEventRMI         mCB_RequestItemInvenExpand;
    private ReceiveEventRMI         mCB_RequestMercInvenExpand;

    private ReceiveEventHeroNew     mCB_Character_HeroNew;
    private ReceiveEventObj         mCB_Character_HeroInfomation;
    private ReceiveEvent            mCB_Character_HeroEquip;
    private ReceiveEventRMI         mCB_Character_MercenaryNew;
    private ReceiveEventObj         mCB_Character_MercenaryInfomation;
    private ReceiveEventRMI         mCB_Character_MercenaryEquip;
    private ReceiveEventRMI         mCB_Character_MercenaryEnchantUp;
    private ReceiveEventRMI         mCB_Character_MercenaryGradeUp;
    private ReceiveEventRMI         mCB_Character_MercenaryFusion;
    private ReceiveEventRMI         mCB_Character_MercenarySell;
    private ReceiveEventRMI         mCB_Character_TransNew;
    private ReceiveEventObj         mCB_Character_TransInfomation;
    private ReceiveEventRMI         mCB_Character_TransEnchantUp;
    private ReceiveEventRMI         mCB_Character_TransGradeUp;
    private ReceiveEventRMI         mCB_Character_Use_Hp_potion;

    private ReceiveEventChatting    mCB_ChatRecive;
    private ReceiveEventWisper      mCB_ChatWisper;
    private ReceiveEvent            mCB_ChannelSelect;
    private ReceiveEventObj         mCB_ChatLogonResult;
    private ReceiveEventObjectOnly  mCB_SystemMessage;
    /// <summary>
    /// Separate client for chat with its own proxies and stubs; Update pumps it and OnDestroy
    /// disposes it alongside the main client.
    /// </summary>
    private NetClient               m_NetChatClient;
    private EpicChatC2S.Proxy       m_ChatC2SProxy;
    private EpicChatS2C.Stub        m_ChatS2CStub;
    private EpicChatC2C.Proxy       m_ChatC2CProxy;
    private EpicChatC2C.Stub        m_ChatC2CStub;
    private NamedAddrPort           m_ChatServerAddrPort;
    private System.Guid             m_ChatServerProtocol;
    private int                     m_TargetChannelNum;
    public int                      m_MinChannel;
    public int                      m_MaxChannel;
    private HostID                  m_ChatP2PGroup;

    private ReceiveEventObjectOnly  mCB_MissionListUpdate;
    private ReceiveEventRMI         mCB_MissionClearResult;
    private ReceiveEvent            mCB_MissionExpireUpdate;
    private ReceiveEvent            mCB_CouponReward;
    private ReceiveEventObj         mCB_EventInfoURL;
    private ReceiveEventObj         mCB_CouponEventInfo;

    private ReceiveEventRMI         mCB_Exshop_MahonGetList;
    private ReceiveEventRMI         mCB_Exshop_MahonRefreshList_CASH;
    private ReceiveEventRMI         mCB_Exshop_MahonChange;
    private ReceiveEventRMI         mCB_Exshop_ItemGetList;
    private ReceiveEventRMI         mCB_Exshop_ItemRefreshList_CASH;
    private ReceiveEventRMI         mCB_Exshop_ItemChange;
    private ReceiveEventRMI         mCB_Exshop_StadiumGetList;
    private ReceiveEventRMI         mCB_Exshop_StadiumRefreshList_CASH;
    private ReceiveEventRMI         mCB_Exshop_StadiumChange;
    private ReceiveEventRMI         mCB_Exshop_WorldbossGetList;
    private ReceiveEventRMI         mCB_Exshop_WorldbossRefreshList_CASH;
    private ReceiveEventRMI         mCB_Exshop_WorldbossChange;
    private ReceiveEventRMI         mCB_Exshop_GetCount;
    private ReceiveEventRMI         mCB_Exshop_BuyCash;
    private ReceiveEventRMI         mCB_Exshop_BuyCashConfirm;
    private ReceiveEventRMI         mCB_Exshop_BuyGoldByCash;
    private ReceiveEventRMI         mCB_Exshop_BuyStaminaByCash;
    private ReceiveEventRMI         mCB_Exshop_VIPGiftBoxBuy;
    private ReceiveEventRMI         mCB_Exshop_AllRoundMahonExchange;
    private ReceiveEventObj         mCB_Exshop_BuyPackage;
    private ReceiveEventObj         mCB_Exshop_BuyPackageConfirm;

    private ReceiveEventObjectOnly  _cbNotifyRevengeInfo;
    private ReceiveEventRMI         _cbFarmRecord;
    private ReceiveEventRMI         _cbPlunderList;
    private ReceiveEventRMI         _cbFarmStart;
    private ReceiveEventRMI         _cbFarmComplete;
    private ReceiveEventNone        _cbNotifyFarmTimeComplete;
    private ReceiveEventRMI         _cbFarmPlunderStart;
    private ReceiveEventRMI         _cbFarmPlunderResult;
    private ReceiveEventRMI         _cbFarmBuyPlunderAttackCnt;
    private ReceiveEventRMI         _cbRevengeStart;
    private ReceiveEventRMI         _cbRevengeResult;
    private ReceiveEventRMI         _cbPlunderLog;

    private ReceiveEventObjectOnly  _cbNotifyFriendAdd;
    private ReceiveEventObjectOnly  _cbNotifyFriendRequestList;
    private ReceiveEventObj         _cbNotifyFriendRemove;
    private ReceiveEventRMI         _cbNotifyFriendInfomation;
    private ReceiveEventObjectOnly  _cbNotifyFriendConnectInfo;
    private ReceiveEventObj         _cbReplyFriendList;
    private ReceiveEvent            _cbReplyFriending;
    private ReceiveEventRMI         _cbReplyRecommendFriends;
    private ReceiveEventObj         _cbReplyFriendingReject;
    private ReceiveEventRMI         _cbReplySearchUserByNick;
    private ReceiveEventObjectOnly  _cbNotifySocialPointGift;
    private ReceiveEventRMI         _cbReplySocialPointGift;

    private ReceiveEventObj         mCB_Item_ItemNew;
    private ReceiveEventObj         mCB_Item_ItemInfomation;
    private ReceiveEventObj         mCB_Item_ItemBuy;
    private ReceiveEventRMI         mCB_Item_ItemCompound;
    private ReceiveEventRMI         mCB_Item_ItemDecomposition;
    private ReceiveEventRMI         mCB_Item_ItemSell;
    private ReceiveEventRMI         mCB_Item_ItemSellSelected;
    private ReceiveEventRMI         mCB_Item_ItemLevelUp;
    private ReceiveEventRMI         mCB_Item_ItemEnchantUp;
    private ReceiveEventRMI         mCB_Item_ItemUseExpPotion;

    private ReceiveEventRMI         mCB_Pvp_MyRecord;
    private ReceiveEventRMI         mCB_Pvp_RankList;
    private ReceiveEventRMI         mCB_Pvp_4List;
    private ReceiveEventRMI         mCB_Pvp_EnemyInformation;
    private ReceiveEventRMI         mCB_Pvp_SendResult;
    private ReceiveEvent            mCB_Pvp_RankReward;
    private ReceiveEventObjectOnly  mCB_Pvp_Open;
    private ReceiveEventRMI         mCB_Pvp_OpenTime;

    private ReceiveEventRMI         mCB_Shop_ShopNormalGetList;
    private ReceiveEventRMI         mCB_Shop_ShopNormalBuyItem;
    private ReceiveEventRMI         mCB_Shop_ShopNormalRefreshList_CASH;
    private ReceiveEventObj         mCB_Shop_DrawHeroItemFreeTime;
    private ReceiveEventObj         mCB_Shop_DrawMercenaryItemFreeTime;
    private ReceiveEventRMI         mCB_Shop_DrawFreeHeroItem;
    private ReceiveEventRMI         mCB_Shop_DrawHeroItem;
    private ReceiveEventRMI         mCB_Shop_DrawHeroItemVIP;
    private ReceiveEventRMI         mCB_Shop_DrawFreeMercenaryItem;
    private ReceiveEventRMI         mCB_Shop_DrawMercenaryItem;
    private ReceiveEventRMI         mCB_Shop_DrawMercenaryItemVIP;
    private ReceiveEventObj         mCB_Shop_DrawMercenaryFreeTime;
    private ReceiveEventRMI         mCB_Shop_DrawFreeMercenary;
    private ReceiveEventRMI         mCB_Shop_DrawMercenary;
    private ReceiveEventRMI         mCB_Shop_DrawMercenaryVIP;

    private ReceiveEventObj         mCB_SkillGetList;
    private ReceiveEventRMI         mCB_SkillLevelup;
    private ReceiveEventObj         mCB_SkillEquip;

    private ReceiveEventRMI         mCB_Stage_StageClear;
    private ReceiveEventRMI         mCB_Stage_StageGetSave;
    private ReceiveEventRMI         mCB_Stage_StageUseTreasure;
    private ReceiveEventRMI         mCbStageStart;
    private ReceiveEventRMI         mCbInfinityStart;
    private ReceiveEventRMI         mCbInfinityClear;
    private ReceiveEventRMI         mCbInfinityInfo;
    private ReceiveEventRMI         mCbInfinityPointRewardInfo;
    private ReceiveEventRMI         mCbInfinityPointRewardGet;
    private ReceiveEvent            mCbInfinityRankRewardGet;
    private ReceiveEventRMI         mCbInfinityRankList;
    private ReceiveEventRMI         mCbFastAuto;
    private ReceiveEventRMI         mCbFastAutoFiveTimes;
    private ReceiveEventRMI         mCbStageClearCheat;
    private ReceiveEventRMI         mCbRandomMonterReward;
    private ReceiveEventRMI         mCbHeroRevive;
    private ReceiveEventRMI         mCbSpecialPlayStart;
    private ReceiveEventRMI         mCbSpecialDungeonClear;
    private ReceiveEventRMI         mCbDailyPlayStart;
    private ReceiveEventRMI         mCbDailyDungeonClear;
    private ReceiveEventRMI         mCbSpecialLowStageEnterClear;
    private ReceiveEventRMI         mCbSpecialHighStageEnterClear;
    private ReceiveEventRMI         mCbDailyStageEnterClear;

    private ReceiveEvent            mCB_System_RequestVersion;
    private ReceiveEvent            mCB_ErrorMessage;
    private ReceiveEventBasic       mCB_AllClientKick;
    private ReceiveEventBasic       mCB_AllClientNotify;

    private ReceiveEventObj         mCB_User_Login;
    private ReceiveEvent            mCB_User_RegisterUser;
    private ReceiveEvent            mCB_User_NickName;
    private ReceiveEventRMI         mCB_User_NickChange;
    private ReceiveEventObj         mCB_User_NickChangeCheck;
    private ReceiveEventRMI         mCB_ReceivePost;
    private ReceiveEventRMI         mCB_AllReceivePost;
    private ReceiveEventRMI         mCB_UseDrawTicket;
    private ReceiveEventObjectOnly  mCB_OnNotifyPost;
    private ReceiveEventRMI         m_CB_BaseInfo_RequestGreeings;
    private ReceiveEventRMI         m_CB_UsePackageItem;
    private ReceiveEvent            m_CB_User_Transfer;
    private ReceiveEventObj         m_CB_User_TransferToGoogle;
    private ReceiveEventRMI         m_CB_User_UsePlayPoint;
    private ReceiveEventObj         m_CB_OnNotifyAllClientKick;
    private ReceiveEventObj         m_CB_OnNotifyAllClientNotify;
    private ReceiveEvent            m_CB_User_DropOut;

    private ReceiveEventObj         mCB_Worldboss_UserGetBaseInfo;
    private ReceiveEventObj         mCB_Worldboss_UserGetBattleLog;
    private ReceiveEventRMI         mCB_Worldboss_UserGetBattleInfo;
    private ReceiveEventRMI         mCB_Worldboss_UserSetResult;
    private ReceiveEventObjectOnly  mCB_NotifyWorldBossOpen;
    private ReceiveEventRMI         mCB_Pvp_WorldBossOpenTime;
    private ReceiveEventRMI         mCB_WorldBoss_RankList;
    private ReceiveEventRMI         mCB_WorldBoss_GetRankReward;

    /// <summary>
    /// Order matters here: the address, port and client must be ready before
    /// InitializeNetworkSystem installs handlers on m_S2CStub and before ConnectServer reads
    /// m_strServerAddress and m_iServerPort.
    /// </summary>
    void Awake()
    {
		// Keeps the connection alive across scene loads, so only ReleaseInstance or application
		// exit destroys it.
		DontDestroyOnLoad (gameObject);

        eServerType = ServerType.Adam;

        // EPIC_SERVER_ADDRESS and EPIC_SERVER_PORT point the client at another server.
        m_strServerAddress  = Environment.GetEnvironmentVariable("EPIC_SERVER_ADDRESS") ?? "203.0.113.10";
        // Falls back to the enum's port value if the variable is unset or not an integer, for
        // example "abc" gives 20003 for Adam.
        m_iServerPort       = int.TryParse(Environment.GetEnvironmentVariable("EPIC_SERVER_PORT"), out int port) ? port : (int)eServerType;

        m_IsInitialized     = false;

        m_C2SProxy          = new EpicHeroC2S.Proxy();
        m_S2CStub           = new EpicHeroS2C.Stub();

        m_netClient         = new NetClient();
        // The proxy must be attached to send RMIs and the stub to receive them; the stub's handler
        // fields are filled in later by the *_Initialize methods.
        m_netClient.AttachProxy( m_C2SProxy );
        m_netClient.AttachStub( m_S2CStub );

        OnWakeChat();
    }

    void Start() 
    {
        // Runs after Awake, so the chat setup done during Awake is in place before _CbChat is
        // registered as the chat message handler.
        SetupChattingMessageCallback( _CbChat );
    }

    void Update()
    {
        // When the main client is gone, the chat client is not pumped either.
        if (m_netClient == null)
            return;

        // FrameMove is what delivers the queued messages and connection events, so the handlers
        // set in this class run here on the main thread.
        m_netClient.FrameMove();

        if (m_NetChatClient != null)
        {
            m_NetChatClient.FrameMove();
        }
    }

    void OnDestroy()
    {
        // Both clients are nulled after Dispose, so Update stops pumping and later teardown calls
        // skip them.
        if (m_netClient != null)
        {
            m_netClient.Dispose();
            m_netClient = null;
        }

        if (m_NetChatClient != null)
        {
            m_NetChatClient.Dispose();
            m_NetChatClient = null;
        }
    }

    /// <summary>
    /// Must run after Awake, since every area installs handlers on the stubs created there.
    /// Handlers installed after a reply has already been pumped miss that reply.
    /// </summary>
    public void InitializeNetworkSystem()
    {
        User_Initialize();
        BaseInfo_Initialize();
        Character_Initialize();
        Item_Initialize();
        Shop_Initialize();
        Stage_Initialize();
        System_Initialize();
        Pvp_Initialize();
        Exshop_Initialize();
        Worldboss_Initialize();

        Chat_Initialize();

        Skill_Initialize();
        Event_Initialize();

        Friends_Initialize();

        Attendance_Initialize();

        Farm_Initialize();
    }

    /// <summary>
    /// Calling this again replaces both callbacks and all four connection handlers. A true result
    /// from Connect only means the attempt started; the outcome arrives later in
    /// JoinServerCompleteHandler during Update.
    /// </summary>
    public void ConnectServer(System.Action<bool> cb, System.Action<int> cb2)
    {
        m_ConnectCallback   = cb;
        m_UnConnectCallback = cb2;

        m_netClient.JoinServerCompleteHandler = delegate(ErrorInfo info, ByteArray replyFromServer)
        {
            // On success the flag is set first, so the connect callback always receives true.
            if (info.errorType == ErrorType.Ok)     //접속 OK!
            {
                Debug.Log("Server connected.");

                m_IsInitialized = true;

                if (m_ConnectCallback != null)
                {
                    m_ConnectCallback(m_IsInitialized);
                    m_ConnectCallback = null;
                }
            }
            else    //접속 실패
            {
                Debug.Log("Can't find Server.");
                Debug.Log(info.comment.ToString());
                // Join failures report code 0, which callers can tell apart from a later
                // disconnect (1) or the server going offline (2).
                m_UnConnectCallback(0);
            }
        };

        m_netClient.LeaveServerHandler = delegate(ErrorInfo info)
        {
            Debug.Log("Server disconnected.");
            m_UnConnectCallback(1);
        };

        m_netClient.ServerOfflineHandler = delegate(RemoteOfflineEventArgs args)
        {
            Debug.Log("Server Offline.");
            m_UnConnectCallback(2);
        };

        m_netClient.ServerOnlineHandler = delegate(RemoteOnlineEventArgs args)
        {
            Debug.Log("Server Online.");
        };

        NetConnectionParam param = new NetConnectionParam();
        // Automatic connection recovery is enabled, so a dropped link may be restored by the
        // library without a new ConnectServer call.
        param.enableAutoConnectionRecovery = true;
        param.serverIP = m_strServerAddress;
        // The ushort cast keeps only the low 16 bits, so a parsed port of 70000 becomes 4464.
        param.serverPort = (ushort)m_iServerPort;

        //버전 체크
        param.protocolVersion = new Nettention.Proud.Guid("{0xafa3c0c,0x77d7,0x4b74,{0x9d,0xdb,0x1c,0xb3,0xd2,0x5e,0x1e,0x64}}");

        // Connect returns immediately; a false result means the attempt could not start, and no
        // callback is invoked for it here.
        if (m_netClient.Connect(param) == true)
        {
            Debug.LogWarning("Try to connect to server");
        }
        else
        {
            Debug.LogWarning("Connect Server FAILED!");
        }
    }

    public void DisconnectServer()
    {
        // Both state flags are cleared right after the disconnect request, whatever handler events
        // follow.
        m_netClient.Disconnect();
        m_IsInitialized = false;
        m_CanPlay = false;
    }

    /// <summary>
    /// Maps the server type to a DB type, for example Adam gives 3. Any value outside the three
    /// named members, such as an int cast into the enum, gives 0.
    /// </summary>
    public int GetDbType()
    {
        switch (eServerType)
        {
            case ServerType.Service:    return 1;
            case ServerType.Eve:        return 2;
            case ServerType.Adam:       return 3;
        }

        return 0;
    }
    
    /// <summary>
    /// Hands out the compile-time constants, not anything reported by the server.
    /// </summary>
    public void GetServerVersion(out int p_major, out int p_minor, out int p_build)
    {
        p_major = VER_MAJOR;
        p_minor = VER_MINOR;
        p_build = VER_BUILD;
    }

    /// <summary>
    /// A single instance is reused for every chat message, so whoever receives it sees the same
    /// object, and its fields are overwritten by the next message.
    /// </summary>
    S2 _pChatData = new S2();
    void _CbChat( int Result, string Sender, string Message )
    {
        // Every reply is logged, including failed ones, before the result is checked.
        Networks.Log("_CbChat result : " + Result + " / Sender : " + Sender + " / Message : " + Message );

        // Only result 0 is forwarded to the UI; other results stop after the log.
        if ( Result != 0)
            return;

        Dbg.Log( (int)EPRINT_FLAG.BRADARIA, string.Format("id={0}, msg={1}", Sender, Message ) );

        _pChatData.s1 = Sender;
        _pChatData.s2 = Message;

        // The receiver is found by tag on each message; DontRequireReceiver avoids an error when
        // the found object has no OnReceiveChat method.
        GameObject Controller = GameObject.FindWithTag("UIController");
        if ( Controller != null )
        Controller.SendMessage("OnReceiveChat", _pChatData, SendMessageOptions.DontRequireReceiver );
    }

    public void ReturnToTitieScene()
    {
        // Ends the application instead of loading a scene; in the editor Application.Quit has no
        // effect.
        Application.Quit();
    }

    #region ATTENDANCE

    /// <summary> Attendance 이벤트 핸들러 설정 </summary>
    private void Attendance_Initialize()
    {
        #region S2C
        // 출첵:출석체크 정보
        m_S2CStub.NotifyAttendanceInfo = delegate(HostID remote, RmiContext rmiContext, Int32 Result, ByteArray Packet)
        {
            // If no callback has been set yet, the notification is dropped. Returning true tells
            // the stub the message was handled.
            if (_cbNotifyAttendanceInfo != null) _cbNotifyAttendanceInfo(Result, Packet);
            return true;
        };
        #endregion //S2C
    }

    /// <summary> Attendance 이벤트 핸들러 설정 </summary>
    public void SetupAttendanceInfoCallBack(ReceiveEventRMI OnAttendInfo) { _cbNotifyAttendanceInfo = OnAttendInfo; }

    /// <summary> 출석체크 정보 받기 </summary>
    public void Attend_RequestAttendanceInfo()
    {
        // Sent reliably to the server; the answer comes back asynchronously through the
        // NotifyAttendanceInfo handler installed in Attendance_Initialize.
        m_C2SProxy.RequestAttendanceInfo(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestAttendanceInfo()");
    }

    #endregion //ATTENDANCE
}
