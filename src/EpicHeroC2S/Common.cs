/*
 * Defines remote-call identifiers of the ProudNet RmiID type: 170 named constants numbered from
 * 10001 to 10170 with no gaps, plus one array that lists every constant in the order it is
 * declared. The constants carry no logic. Other code in the assembly refers to them by name, and
 * the array lets it walk the full set without naming each one. Because the numbers run in a row
 * and the array follows the same order, index i holds 10001 + i; for example, index 31 holds
 * RequestItemNew at 10032. Adding, removing or renumbering an ID means editing both the constant
 * and the array.
 */
using Nettention.Proud;


        namespace EpicHeroC2S
        {
                                /// <summary>
                                /// Holds only static members, const RmiID values and one static
                                /// array, so nothing here depends on an instance. Being internal,
                                /// these names are reachable only inside this assembly. Because the
                                /// fields are const, any code compiled against them embeds the
                                /// numbers directly, so renumbering one means rebuilding every
                                /// user.
                                /// </summary>
                                internal class Common
			    {
                    /// <summary>
                    /// The numbering starts here, and each later constant is exactly one greater
                    /// than the one before it, with no repeats. Keeping the values unique matters:
                    /// wherever only the RmiID number is compared, two names that shared a value
                    /// could not be told apart.
                    /// </summary>
                    public const RmiID RequestSystemVersion = (RmiID)10001;

		public const RmiID RequestLogin = (RmiID)10002;

		public const RmiID RequestGooglePlusLogin = (RmiID)10003;

		public const RmiID RequsetGuestLogin = (RmiID)10004;

		public const RmiID RequestUserNew = (RmiID)10005;

		public const RmiID RequestUserNewGuest = (RmiID)10006;

		public const RmiID RequestCreateNick = (RmiID)10007;

		public const RmiID RequestChangeNick = (RmiID)10008;

		public const RmiID RequestGreetings = (RmiID)10009;

		public const RmiID RequestChangeNickCheck = (RmiID)10010;

		public const RmiID RequestAccountTransfer = (RmiID)10011;

		public const RmiID RequestAccountTransferToGoogle = (RmiID)10012;

		/// <summary>
		/// Notify entries share the single sequence with the Request entries rather than having a
		/// range of their own. This one takes 10013 only because of its position, and
		/// NotifyGamePlayStatus (10079) and NotifyInfinityDeathInfo (10096) follow the same rule.
		/// </summary>
		public const RmiID NotifyPowerUpdated = (RmiID)10013;

		public const RmiID RequestUserBaseInformation = (RmiID)10014;

		public const RmiID RequestUserGetDailyCount = (RmiID)10015;

		public const RmiID RequestVIPInfomation = (RmiID)10016;

		public const RmiID RequestTutorialInfomation = (RmiID)10017;

		public const RmiID RequestTutorialClear = (RmiID)10018;

		public const RmiID RequestTutorialStart = (RmiID)10019;

		public const RmiID RequestTutorialDraw = (RmiID)10020;

		public const RmiID RequestTutorialSkip = (RmiID)10021;

		public const RmiID RequestTeamInformation = (RmiID)10022;

		/// <summary>
		/// 10023 to 10026 are four team operations, and 10027 to 10030 repeat the same four for the
		/// PVP team in the same order. Each PVP ID is therefore its normal counterpart plus 4; for
		/// example, RequestTeamMercenaryChange is 10025 and RequestPVPTeamMercenaryChange is 10029.
		/// </summary>
		public const RmiID RequestTeamHeroChange = (RmiID)10023;

		public const RmiID RequestTeamTransformerChange = (RmiID)10024;

		public const RmiID RequestTeamMercenaryChange = (RmiID)10025;

		public const RmiID RequestEquipMercenaryForTeamBuff = (RmiID)10026;

		public const RmiID RequestPVPTeamHeroChange = (RmiID)10027;

		public const RmiID RequestPVPTeamTransformerChange = (RmiID)10028;

		public const RmiID RequestPVPTeamMercenaryChange = (RmiID)10029;

		public const RmiID RequestEquipMercenaryForPVPTeamBuff = (RmiID)10030;

		public const RmiID RequestTeamBuffSlotOpen = (RmiID)10031;

		public const RmiID RequestItemNew = (RmiID)10032;

		public const RmiID RequestItemInformation = (RmiID)10033;

		public const RmiID RequestItemBuy = (RmiID)10034;

		public const RmiID RequestItemCompound = (RmiID)10035;

		public const RmiID RequestItemDecomposition = (RmiID)10036;

		public const RmiID RequestItemSell = (RmiID)10037;

		public const RmiID RequestSelectedItemSell = (RmiID)10038;

		public const RmiID RequestItemLevelUp = (RmiID)10039;

		public const RmiID RequestItemEnchantUp = (RmiID)10040;

		public const RmiID RequestItemUseExpPotion = (RmiID)10041;

		public const RmiID RequestItemUseHPPotion = (RmiID)10042;

		public const RmiID RequestUseDrawTicket = (RmiID)10043;

		public const RmiID RequestUsePackageItem = (RmiID)10044;

		public const RmiID RequestHeroNew = (RmiID)10045;

		public const RmiID RequestHeroInformation = (RmiID)10046;

		public const RmiID RequestHeroEquip = (RmiID)10047;

		public const RmiID RequestMercenaryNew = (RmiID)10048;

		public const RmiID RequestMercenaryInformation = (RmiID)10049;

		public const RmiID RequestMercenaryEquip = (RmiID)10050;

		public const RmiID RequestMercenaryEnchantUp = (RmiID)10051;

		public const RmiID RequestMercenaryGradeUp = (RmiID)10052;

		public const RmiID RequestMercenaryFusion = (RmiID)10053;

		public const RmiID RequestMercenarySell = (RmiID)10054;

		public const RmiID RequestTransNew = (RmiID)10055;

		public const RmiID RequestTransInformation = (RmiID)10056;

		public const RmiID RequestTransGradeUp = (RmiID)10057;

		public const RmiID RequestTransEnchantUp = (RmiID)10058;

		public const RmiID RequestShopNormalGetList = (RmiID)10059;

		public const RmiID RequestShopNormalBuyItem = (RmiID)10060;

		public const RmiID RequestShopNormalRefreshList_CASH = (RmiID)10061;

		public const RmiID RequestDrawHeroItemFreeTime = (RmiID)10062;

		public const RmiID RequestDrawMercenaryItemFreeTime = (RmiID)10063;

		public const RmiID RequestDrawFreeHeroItem = (RmiID)10064;

		public const RmiID RequestDrawHeroItem = (RmiID)10065;

		public const RmiID RequestDrawFreeMercenaryItem = (RmiID)10066;

		public const RmiID RequestDrawMercenaryItem = (RmiID)10067;

		public const RmiID RequestDrawMercenaryGetFreeTime = (RmiID)10068;

		public const RmiID RequestDrawFreeMercenary = (RmiID)10069;

		public const RmiID RequestDrawMercenary = (RmiID)10070;

		public const RmiID RequestDrawMercenaryVIP = (RmiID)10071;

		public const RmiID RequestStageGetSave = (RmiID)10072;

		public const RmiID RequestStageUseTreasure = (RmiID)10073;

		/// <summary>
		/// In several places a play-start ID is followed directly by its clear or result ID: stage
		/// 10074/10075, special 10090/10091, daily 10092/10093, infinity 10094/10095, world boss
		/// 10130/10131, farm 10153/10154, plunder 10155/10156 and revenge 10158/10159. Inserting a
		/// constant between such a pair would shift every later number by one.
		/// </summary>
		public const RmiID RequestStagePlayStart = (RmiID)10074;

		public const RmiID RequestStageClear = (RmiID)10075;

		public const RmiID RequestStageClearFastAuto = (RmiID)10076;

		public const RmiID RequestStageClearCheat = (RmiID)10077;

		public const RmiID RequestStageClearFastAutoFiveTimes = (RmiID)10078;

		public const RmiID NotifyGamePlayStatus = (RmiID)10079;

		public const RmiID RequestRandomMonsterReward = (RmiID)10080;

		public const RmiID RequestHeroRevive = (RmiID)10081;

		/// <summary>
		/// The Pvp-named calls here run from 10082 to 10089, eight names in a row. The PVP team
		/// calls at 10027 to 10030 lie outside this block, so a numeric range check over 10082 to
		/// 10089 would not catch them.
		/// </summary>
		public const RmiID RequestPvpMyRecord = (RmiID)10082;

		public const RmiID RequestPvpRankList = (RmiID)10083;

		public const RmiID RequestPvp4List = (RmiID)10084;

		public const RmiID RequestPVPPlayStart = (RmiID)10085;

		public const RmiID RequestPvpSendResult = (RmiID)10086;

		public const RmiID RequestPvpRankReward = (RmiID)10087;

		public const RmiID RequestPvpOpen = (RmiID)10088;

		public const RmiID RequestPvpTime = (RmiID)10089;

		public const RmiID RequestSpecialPlayStart = (RmiID)10090;

		public const RmiID RequestSpecialClear = (RmiID)10091;

		public const RmiID RequestDailyPlayStart = (RmiID)10092;

		public const RmiID RequestDailyClear = (RmiID)10093;

		public const RmiID RequestInfinityPlayStart = (RmiID)10094;

		public const RmiID RequestInfinityClear = (RmiID)10095;

		public const RmiID NotifyInfinityDeathInfo = (RmiID)10096;

		public const RmiID RequestInfinityInfo = (RmiID)10097;

		public const RmiID RequestInfinityRankList = (RmiID)10098;

		public const RmiID RequestInfinityPointRewardInfo = (RmiID)10099;

		public const RmiID RequestInfinityPointRewardGet = (RmiID)10100;

		public const RmiID RequestInfinityRankRewardGet = (RmiID)10101;

		public const RmiID RequestSpecialLowStageEnterClear = (RmiID)10102;

		public const RmiID RequestSpecialHighStageEnterClear = (RmiID)10103;

		public const RmiID RequestDailyStageEnterClear = (RmiID)10104;

		/// <summary>
		/// Four shop groups follow one GetList, RefreshList_CASH, Change pattern: Mahon at 10105 to
		/// 10107, Item at 10109 to 10111, Stadium at 10112 to 10114 and Worldboss at 10115 to
		/// 10117. RequestExMahon at 10108 sits between the first two groups, so the groups do not
		/// start at even steps of three from 10105.
		/// </summary>
		public const RmiID RequestExShopMahonGetList = (RmiID)10105;

		public const RmiID RequestExShopMahonRefreshList_CASH = (RmiID)10106;

		public const RmiID RequestExShopMahonChange = (RmiID)10107;

		public const RmiID RequestExMahon = (RmiID)10108;

		public const RmiID RequestExShopItemGetList = (RmiID)10109;

		public const RmiID RequestExShopItemRefreshList_CASH = (RmiID)10110;

		public const RmiID RequestExShopItemChange = (RmiID)10111;

		public const RmiID RequestExShopStadiumGetList = (RmiID)10112;

		public const RmiID RequestExShopStadiumRefreshList_CASH = (RmiID)10113;

		public const RmiID RequestExShopStadiumChange = (RmiID)10114;

		public const RmiID RequestExShopWorldbossGetList = (RmiID)10115;

		public const RmiID RequestExShopWorldbossRefreshList_CASH = (RmiID)10116;

		public const RmiID RequestExShopWorldbossChange = (RmiID)10117;

		public const RmiID RequestExShopBuyVIPGiftBox = (RmiID)10118;

		public const RmiID RequestExShopBuyCash = (RmiID)10119;

		/// <summary>
		/// Two purchase calls each have a separate confirm ID on the next number, 10119/10120 here
		/// and 10123/10124 for packages. Keeping the pairs adjacent makes a confirm ID the request
		/// ID plus one.
		/// </summary>
		public const RmiID RequestExShopBuyCashConfirm = (RmiID)10120;

		public const RmiID RequestExShopBuyGoldByCash = (RmiID)10121;

		public const RmiID RequestExShopBuyStaminaByCash = (RmiID)10122;

		public const RmiID RequestExShopBuyPackage = (RmiID)10123;

		public const RmiID RequestExShopBuyPackageConfirm = (RmiID)10124;

		public const RmiID RequestSkillGetlist = (RmiID)10125;

		public const RmiID RequestSkillLevelUp = (RmiID)10126;

		public const RmiID RequestSkillEquip = (RmiID)10127;

		/// <summary>
		/// The world-boss calls take 10128 to 10135, eight names in a row with nothing else between
		/// them. This lets a range check over those numbers select exactly this set.
		/// </summary>
		public const RmiID RequestWorldUserBossGetBaseInfo = (RmiID)10128;

		public const RmiID RequestWorldUserBossGetBattleLog = (RmiID)10129;

		public const RmiID RequestWorldUserBossPlayStart = (RmiID)10130;

		public const RmiID RequestWorldUserBossClear = (RmiID)10131;

		public const RmiID RequestWorldUserBossEventOpen = (RmiID)10132;

		public const RmiID RequestWorldUserBossTime = (RmiID)10133;

		public const RmiID RequestWorldUserBossRankList = (RmiID)10134;

		public const RmiID RequestWorldUserBossGetRankReward = (RmiID)10135;

		public const RmiID RequestMissionClear = (RmiID)10136;

		public const RmiID RequestMissionExpireUpdate = (RmiID)10137;

		public const RmiID RequestReceivePost = (RmiID)10138;

		/// <summary>
		/// The friend calls run from 10139 to 10147, nine names in a row. The search-by-nick and
		/// social-point calls at 10146 and 10147 fall inside that range, so a range check over it
		/// includes them.
		/// </summary>
		public const RmiID RequestFriendList = (RmiID)10139;

		public const RmiID RequestFriendInfomation = (RmiID)10140;

		public const RmiID RequestFriending = (RmiID)10141;

		public const RmiID RequestFriendingAccept = (RmiID)10142;

		public const RmiID RequestFriendingReject = (RmiID)10143;

		public const RmiID RequestFriendRemove = (RmiID)10144;

		public const RmiID RequestRecommendFriends = (RmiID)10145;

		public const RmiID RequestSearchUserByNick = (RmiID)10146;

		public const RmiID RequestSocialPointGift = (RmiID)10147;

		public const RmiID RequestAttendanceInfo = (RmiID)10148;

		public const RmiID RequestWisper = (RmiID)10149;

		public const RmiID RequestChannelSelect = (RmiID)10150;

		public const RmiID RequestFarmRecord = (RmiID)10151;

		public const RmiID RequestPlunderList = (RmiID)10152;

		public const RmiID RequestFarmStart = (RmiID)10153;

		public const RmiID RequestFarmComplete = (RmiID)10154;

		public const RmiID RequestFarmPlunderStart = (RmiID)10155;

		public const RmiID RequestFarmPlunderResult = (RmiID)10156;

		public const RmiID RequestFarmBuyPlunderAttackCnt = (RmiID)10157;

		public const RmiID RequestRevengeStart = (RmiID)10158;

		public const RmiID RequestRevengeResult = (RmiID)10159;

		public const RmiID RequestFarmPlunderLog = (RmiID)10160;

		public const RmiID RequestAccountDropOut = (RmiID)10161;

		public const RmiID RequestCouponReward = (RmiID)10162;

		public const RmiID RequestCouponEventInfo = (RmiID)10163;

		public const RmiID RequestEventInfoURL = (RmiID)10164;

		public const RmiID RequestEventClear = (RmiID)10165;

		public const RmiID RequestUserGetTotalShopCount = (RmiID)10166;

		public const RmiID RequestItemInvenExpand = (RmiID)10167;

		public const RmiID RequestMercenaryInvenExpand = (RmiID)10168;

		public const RmiID RequestUsePlayPoint = (RmiID)10169;

		/// <summary>
		/// This is the last ID, 10170. A constant added after it would take 10171 and must also be
		/// added at the end of RmiIDList, since a constant left out of the array is invisible to
		/// any code that enumerates it.
		/// </summary>
		public const RmiID RequestAllReceivePost = (RmiID)10170;

		/// <summary>
		/// The array is filled when the class's static state is initialized, not when a constant is
		/// read, because const reads are inlined and never touch the type. It has 170 entries with
		/// no duplicates. Nothing here indexes it by ID, so finding an entry by value needs a scan,
		/// although with this numbering an ID's position is its value minus 10001; for example,
		/// RequestAllReceivePost at 10170 sits at index 169.
		/// </summary>
		public static RmiID[] RmiIDList = new RmiID[] {
		RequestSystemVersion,
		RequestLogin,
		RequestGooglePlusLogin,
		RequsetGuestLogin,
		RequestUserNew,
		RequestUserNewGuest,
		RequestCreateNick,
		RequestChangeNick,
		RequestGreetings,
		RequestChangeNickCheck,
		RequestAccountTransfer,
		RequestAccountTransferToGoogle,
		NotifyPowerUpdated,
		RequestUserBaseInformation,
		RequestUserGetDailyCount,
		RequestVIPInfomation,
		RequestTutorialInfomation,
		RequestTutorialClear,
		RequestTutorialStart,
		RequestTutorialDraw,
		RequestTutorialSkip,
		RequestTeamInformation,
		RequestTeamHeroChange,
		RequestTeamTransformerChange,
		RequestTeamMercenaryChange,
		RequestEquipMercenaryForTeamBuff,
		RequestPVPTeamHeroChange,
		RequestPVPTeamTransformerChange,
		RequestPVPTeamMercenaryChange,
		RequestEquipMercenaryForPVPTeamBuff,
		RequestTeamBuffSlotOpen,
		RequestItemNew,
		RequestItemInformation,
		RequestItemBuy,
		RequestItemCompound,
		RequestItemDecomposition,
		RequestItemSell,
		RequestSelectedItemSell,
		RequestItemLevelUp,
		RequestItemEnchantUp,
		RequestItemUseExpPotion,
		RequestItemUseHPPotion,
		RequestUseDrawTicket,
		RequestUsePackageItem,
		RequestHeroNew,
		RequestHeroInformation,
		RequestHeroEquip,
		RequestMercenaryNew,
		RequestMercenaryInformation,
		RequestMercenaryEquip,
		RequestMercenaryEnchantUp,
		RequestMercenaryGradeUp,
		RequestMercenaryFusion,
		RequestMercenarySell,
		RequestTransNew,
		RequestTransInformation,
		RequestTransGradeUp,
		RequestTransEnchantUp,
		RequestShopNormalGetList,
		RequestShopNormalBuyItem,
		RequestShopNormalRefreshList_CASH,
		RequestDrawHeroItemFreeTime,
		RequestDrawMercenaryItemFreeTime,
		RequestDrawFreeHeroItem,
		RequestDrawHeroItem,
		RequestDrawFreeMercenaryItem,
		RequestDrawMercenaryItem,
		RequestDrawMercenaryGetFreeTime,
		RequestDrawFreeMercenary,
		RequestDrawMercenary,
		RequestDrawMercenaryVIP,
		RequestStageGetSave,
		RequestStageUseTreasure,
		RequestStagePlayStart,
		RequestStageClear,
		RequestStageClearFastAuto,
		RequestStageClearCheat,
		RequestStageClearFastAutoFiveTimes,
		NotifyGamePlayStatus,
		RequestRandomMonsterReward,
		RequestHeroRevive,
		RequestPvpMyRecord,
		RequestPvpRankList,
		RequestPvp4List,
		RequestPVPPlayStart,
		RequestPvpSendResult,
		RequestPvpRankReward,
		RequestPvpOpen,
		RequestPvpTime,
		RequestSpecialPlayStart,
		RequestSpecialClear,
		RequestDailyPlayStart,
		RequestDailyClear,
		RequestInfinityPlayStart,
		RequestInfinityClear,
		NotifyInfinityDeathInfo,
		RequestInfinityInfo,
		RequestInfinityRankList,
		RequestInfinityPointRewardInfo,
		RequestInfinityPointRewardGet,
		RequestInfinityRankRewardGet,
		RequestSpecialLowStageEnterClear,
		RequestSpecialHighStageEnterClear,
		RequestDailyStageEnterClear,
		RequestExShopMahonGetList,
		RequestExShopMahonRefreshList_CASH,
		RequestExShopMahonChange,
		RequestExMahon,
		RequestExShopItemGetList,
		RequestExShopItemRefreshList_CASH,
		RequestExShopItemChange,
		RequestExShopStadiumGetList,
		RequestExShopStadiumRefreshList_CASH,
		RequestExShopStadiumChange,
		RequestExShopWorldbossGetList,
		RequestExShopWorldbossRefreshList_CASH,
		RequestExShopWorldbossChange,
		RequestExShopBuyVIPGiftBox,
		RequestExShopBuyCash,
		RequestExShopBuyCashConfirm,
		RequestExShopBuyGoldByCash,
		RequestExShopBuyStaminaByCash,
		RequestExShopBuyPackage,
		RequestExShopBuyPackageConfirm,
		RequestSkillGetlist,
		RequestSkillLevelUp,
		RequestSkillEquip,
		RequestWorldUserBossGetBaseInfo,
		RequestWorldUserBossGetBattleLog,
		RequestWorldUserBossPlayStart,
		RequestWorldUserBossClear,
		RequestWorldUserBossEventOpen,
		RequestWorldUserBossTime,
		RequestWorldUserBossRankList,
		RequestWorldUserBossGetRankReward,
		RequestMissionClear,
		RequestMissionExpireUpdate,
		RequestReceivePost,
		RequestFriendList,
		RequestFriendInfomation,
		RequestFriending,
		RequestFriendingAccept,
		RequestFriendingReject,
		RequestFriendRemove,
		RequestRecommendFriends,
		RequestSearchUserByNick,
		RequestSocialPointGift,
		RequestAttendanceInfo,
		RequestWisper,
		RequestChannelSelect,
		RequestFarmRecord,
		RequestPlunderList,
		RequestFarmStart,
		RequestFarmComplete,
		RequestFarmPlunderStart,
		RequestFarmPlunderResult,
		RequestFarmBuyPlunderAttackCnt,
		RequestRevengeStart,
		RequestRevengeResult,
		RequestFarmPlunderLog,
		RequestAccountDropOut,
		RequestCouponReward,
		RequestCouponEventInfo,
		RequestEventInfoURL,
		RequestEventClear,
		RequestUserGetTotalShopCount,
		RequestItemInvenExpand,
		RequestMercenaryInvenExpand,
		RequestUsePlayPoint,
		RequestAllReceivePost,
		};

			    }
		}
