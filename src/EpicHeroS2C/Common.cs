/*
 * Defines 180 message identifiers of the ProudNet RmiID type, numbered without gaps from 15001 to
 * 15180, and collects them into one array in the same order. Each constant is a plain integer cast
 * to RmiID, so the number is what identifies a message and the name is only a label for it.
 * RmiIDList repeats every constant once, so position i holds 15001 + i, and code that needs the
 * whole set can walk the array instead of naming each constant. Adding a message means adding both
 * a constant and an array entry and keeping the two in step.
 */
using Nettention.Proud; 

namespace EpicHeroS2C
{
	/// <summary>
	/// Holds only constants and one static array, with no instance state, and being internal it is
	/// visible only inside its own assembly. Because the members are const, the compiler writes
	/// each number directly into every place that uses it.
	/// </summary>
	internal class Common
	{
		/// <summary>
		/// 15001 is the base of the block. Each later constant is exactly one higher than the one
		/// above it, so a constant's offset from 15001 equals its index in RmiIDList. For example,
		/// ReplyLogin is 15003 and sits at index 2.
		/// </summary>
		public const RmiID ReplySystemVersion = (RmiID)15001;
		public const RmiID NotifyError = (RmiID)15002;
		/// <summary>
		/// No two constants share a value. A duplicate number would make two names impossible to
		/// tell apart once cast to RmiID, so any new constant needs a number that is not already
		/// used.
		/// </summary>
		public const RmiID ReplyLogin = (RmiID)15003;
		public const RmiID ReplyGooglePlusLogin = (RmiID)15004;
		public const RmiID ReplyGuestLogin = (RmiID)15005;
		public const RmiID ReplyUserNew = (RmiID)15006;
		public const RmiID ReplyUserNewGuest = (RmiID)15007;
		public const RmiID ReplyCreateNick = (RmiID)15008;
		public const RmiID ReplyChangeNick = (RmiID)15009;
		public const RmiID ReplyChangeNickCheck = (RmiID)15010;
		public const RmiID ReplyAccountTransfer = (RmiID)15011;
		public const RmiID ReplyAccountTransferToGoogle = (RmiID)15012;
		public const RmiID ReplyGreetings = (RmiID)15013;
		/// <summary>
		/// ReplyUserBaseInformation is 15014, so 15014 − 15001 gives index 13 in RmiIDList.
		/// </summary>
		public const RmiID ReplyUserBaseInformation = (RmiID)15014;
		public const RmiID ReplyUserGetDailyCount = (RmiID)15015;
		public const RmiID ReplyVIPInfomation = (RmiID)15016;
		public const RmiID ReplyTutorialInfomation = (RmiID)15017;
		public const RmiID ReplyTutorialClear = (RmiID)15018;
		public const RmiID ReplyTutorialStart = (RmiID)15019;
		public const RmiID ReplyTutorialDraw = (RmiID)15020;
		public const RmiID ReplyTutorialSkip = (RmiID)15021;
		/// <summary>
		/// ReplyTeamInformation at 15022 begins the Team names, which run through
		/// ReplyTeamBuffSlotOpen at 15031; its index is 21.
		/// </summary>
		public const RmiID ReplyTeamInformation = (RmiID)15022;
		public const RmiID ReplyTeamHeroChange = (RmiID)15023;
		public const RmiID ReplyTeamTransformerChange = (RmiID)15024;
		public const RmiID ReplyTeamMercenaryChange = (RmiID)15025;
		public const RmiID ReplyEquipMercenaryForTeamBuff = (RmiID)15026;
		/// <summary>
		/// The PVP team run from 15027 to 15030 mirrors the run from 15023 to 15026 name for name:
		/// TeamHeroChange becomes PVPTeamHeroChange, and so on. Each gets its own number, so the
		/// two sets never collide.
		/// </summary>
		public const RmiID ReplyPVPTeamHeroChange = (RmiID)15027;
		public const RmiID ReplyPVPTeamTransformerChange = (RmiID)15028;
		public const RmiID ReplyPVPTeamMercenaryChange = (RmiID)15029;
		public const RmiID ReplyEquipMercenaryForPVPTeamBuff = (RmiID)15030;
		public const RmiID ReplyTeamBuffSlotOpen = (RmiID)15031;
		/// <summary>
		/// ReplyItemNew is 15032, which is index 31. The Item names run to ReplyUsePackageItem at
		/// 15044.
		/// </summary>
		public const RmiID ReplyItemNew = (RmiID)15032;
		public const RmiID ReplyItemInformation = (RmiID)15033;
		public const RmiID ReplyItemBuy = (RmiID)15034;
		public const RmiID ReplyItemCompound = (RmiID)15035;
		public const RmiID ReplyItemDecomposition = (RmiID)15036;
		public const RmiID ReplyItemSell = (RmiID)15037;
		public const RmiID ReplySelectedItemSell = (RmiID)15038;
		public const RmiID ReplyItemLevelUp = (RmiID)15039;
		public const RmiID ReplyItemEnchantUp = (RmiID)15040;
		public const RmiID ReplyItemUseExpPotion = (RmiID)15041;
		public const RmiID ReplyItemUseUseHPPotion = (RmiID)15042;
		public const RmiID ReplyUseDrawTicket = (RmiID)15043;
		public const RmiID ReplyUsePackageItem = (RmiID)15044;
		/// <summary>
		/// ReplyHeroNew at 15045 (index 44) starts three Hero names, followed by the Mercenary
		/// names from 15048 to 15054.
		/// </summary>
		public const RmiID ReplyHeroNew = (RmiID)15045;
		public const RmiID ReplyHeroInformation = (RmiID)15046;
		public const RmiID ReplyHeroEquip = (RmiID)15047;
		public const RmiID ReplyMercenaryNew = (RmiID)15048;
		public const RmiID ReplyMercenaryInformation = (RmiID)15049;
		public const RmiID ReplyMercenaryEquip = (RmiID)15050;
		public const RmiID ReplyMercenaryEnchantUp = (RmiID)15051;
		public const RmiID ReplyMercenaryGradeUp = (RmiID)15052;
		public const RmiID ReplyMercenaryFusion = (RmiID)15053;
		public const RmiID ReplyMercenarySell = (RmiID)15054;
		/// <summary>
		/// The Trans names take 15055 to 15058, with New, Information, EnchantUp and GradeUp in
		/// that order.
		/// </summary>
		public const RmiID ReplyTransNew = (RmiID)15055;
		public const RmiID ReplyTransInformation = (RmiID)15056;
		public const RmiID ReplyTransEnchantUp = (RmiID)15057;
		public const RmiID ReplyTransGradeUp = (RmiID)15058;
		/// <summary>
		/// ReplyShopNormalGetList is 15059, at index 58.
		/// </summary>
		public const RmiID ReplyShopNormalGetList = (RmiID)15059;
		public const RmiID ReplyShopNormalBuyItem = (RmiID)15060;
		public const RmiID ReplyShopNormalRefreshList_CASH = (RmiID)15061;
		/// <summary>
		/// The ten Draw names take 15062 to 15071. Their free and paid variants sit on separate
		/// consecutive numbers, for example ReplyDrawFreeHeroItem at 15064 and ReplyDrawHeroItem at
		/// 15065.
		/// </summary>
		public const RmiID ReplyDrawHeroItemFreeTime = (RmiID)15062;
		public const RmiID ReplyDrawMercenaryItemFreeTime = (RmiID)15063;
		public const RmiID ReplyDrawFreeHeroItem = (RmiID)15064;
		public const RmiID ReplyDrawHeroItem = (RmiID)15065;
		public const RmiID ReplyDrawFreeMercenaryItem = (RmiID)15066;
		public const RmiID ReplyDrawMercenaryItem = (RmiID)15067;
		public const RmiID ReplyDrawMercenaryGetFreeTime = (RmiID)15068;
		public const RmiID ReplyDrawFreeMercenary = (RmiID)15069;
		public const RmiID ReplyDrawMercenary = (RmiID)15070;
		public const RmiID ReplyDrawMercenaryVIP = (RmiID)15071;
		/// <summary>
		/// ReplyStagePlayStart is 15072, which is index 71. The Stage names continue to 15078.
		/// </summary>
		public const RmiID ReplyStagePlayStart = (RmiID)15072;
		public const RmiID ReplyStageGetSave = (RmiID)15073;
		public const RmiID ReplyStageUseTreasure = (RmiID)15074;
		public const RmiID ReplyStageClear = (RmiID)15075;
		public const RmiID ReplyStageClearFastAuto = (RmiID)15076;
		public const RmiID ReplyStageClearCheat = (RmiID)15077;
		public const RmiID ReplyStageClearFastAutoFiveTimes = (RmiID)15078;
		public const RmiID ReplyRandomMonsterReward = (RmiID)15079;
		public const RmiID ReplyHeroRevive = (RmiID)15080;
		public const RmiID ReplyPvpMyRecord = (RmiID)15081;
		public const RmiID ReplyPvpRankList = (RmiID)15082;
		public const RmiID ReplyPvp4List = (RmiID)15083;
		public const RmiID ReplyPVPPlayStart = (RmiID)15084;
		public const RmiID ReplyPvpSendResult = (RmiID)15085;
		public const RmiID ReplyPvpRankReward = (RmiID)15086;
		/// <summary>
		/// NotifyPvpOpen sits in the middle of the Pvp run. Notify names are mixed in among Reply
		/// names rather than kept in a range of their own, so a number alone does not show which
		/// prefix its name has.
		/// </summary>
		public const RmiID NotifyPvpOpen = (RmiID)15087;
		public const RmiID ReplyPvpTime = (RmiID)15088;
		/// <summary>
		/// ReplySpecialPlayStart is 15089 (index 88). The Special, Daily and Infinity names then
		/// run through 15102.
		/// </summary>
		public const RmiID ReplySpecialPlayStart = (RmiID)15089;
		public const RmiID ReplySpecialClear = (RmiID)15090;
		public const RmiID ReplyDailyPlayStart = (RmiID)15091;
		public const RmiID ReplyDailyClear = (RmiID)15092;
		public const RmiID ReplyInfinityPlayStart = (RmiID)15093;
		public const RmiID ReplyInfinityClear = (RmiID)15094;
		public const RmiID ReplyInfinityInfo = (RmiID)15095;
		public const RmiID ReplyInfinityPointRewardInfo = (RmiID)15096;
		public const RmiID ReplyInfinityPointRewardGet = (RmiID)15097;
		public const RmiID ReplyInfinityRankRewardGet = (RmiID)15098;
		public const RmiID ReplyInfinityRankList = (RmiID)15099;
		public const RmiID ReplySpecialLowStageEnterClear = (RmiID)15100;
		public const RmiID ReplySpecialHighStageEnterClear = (RmiID)15101;
		public const RmiID ReplyDailyStageEnterClear = (RmiID)15102;
		/// <summary>
		/// The four ExShop groups Mahon, Item, Stadium and Worldboss each get a GetList,
		/// RefreshList_CASH and Change triple: 15103–15105, 15107–15109, 15110–15112 and
		/// 15113–15115. ReplyExMahon at 15106 sits between the first two groups.
		/// </summary>
		public const RmiID ReplyExShopMahonGetList = (RmiID)15103;
		public const RmiID ReplyExShopMahonRefreshList_CASH = (RmiID)15104;
		public const RmiID ReplyExShopMahonChange = (RmiID)15105;
		public const RmiID ReplyExMahon = (RmiID)15106;
		public const RmiID ReplyExShopItemGetList = (RmiID)15107;
		public const RmiID ReplyExShopItemRefreshList_CASH = (RmiID)15108;
		public const RmiID ReplyExShopItemChange = (RmiID)15109;
		public const RmiID ReplyExShopStadiumGetList = (RmiID)15110;
		public const RmiID ReplyExShopStadiumRefreshList_CASH = (RmiID)15111;
		public const RmiID ReplyExShopStadiumChange = (RmiID)15112;
		public const RmiID ReplyExShopWorldbossGetList = (RmiID)15113;
		public const RmiID ReplyExShopWorldbossRefreshList_CASH = (RmiID)15114;
		public const RmiID ReplyExShopWorldbossChange = (RmiID)15115;
		public const RmiID ReplyExShopBuyVIPGiftBox = (RmiID)15116;
		public const RmiID ReplyExShopBuyCash = (RmiID)15117;
		/// <summary>
		/// Each Confirm name directly follows its partner: ReplyExShopBuyCash is 15117 and
		/// ReplyExShopBuyCashConfirm is 15118. Likewise ReplyExShopBuyPackage is 15121 and its
		/// Confirm is 15122.
		/// </summary>
		public const RmiID ReplyExShopBuyCashConfirm = (RmiID)15118;
		public const RmiID ReplyExShopBuyGoldByCash = (RmiID)15119;
		public const RmiID ReplyExShopBuyStaminaByCash = (RmiID)15120;
		public const RmiID ReplyExShopBuyPackage = (RmiID)15121;
		public const RmiID ReplyExShopBuyPackageConfirm = (RmiID)15122;
		/// <summary>
		/// The three Skill names take 15123 to 15125, at indexes 122 to 124.
		/// </summary>
		public const RmiID ReplySkillGetlist = (RmiID)15123;
		public const RmiID ReplySkillLevelUp = (RmiID)15124;
		public const RmiID ReplySkillEquip = (RmiID)15125;
		/// <summary>
		/// ReplyWorldUserBossGetBaseInfo is 15126, which is index 125. The WorldUserBoss names,
		/// including NotifyWorldUserBossEventOpen at 15130, run to 15133.
		/// </summary>
		public const RmiID ReplyWorldUserBossGetBaseInfo = (RmiID)15126;
		public const RmiID ReplyWorldUserBossGetBattleLog = (RmiID)15127;
		public const RmiID ReplyWorldUserBossPlayStart = (RmiID)15128;
		public const RmiID ReplyWorldUserBossClear = (RmiID)15129;
		public const RmiID NotifyWorldUserBossEventOpen = (RmiID)15130;
		public const RmiID ReplyWorldUserBossTime = (RmiID)15131;
		public const RmiID ReplyWorldUserBossRankList = (RmiID)15132;
		public const RmiID ReplyWorldUserBossGetRankReward = (RmiID)15133;
		public const RmiID ReplyMissionClear = (RmiID)15134;
		public const RmiID ReplyMissionExpireUpdate = (RmiID)15135;
		public const RmiID NotifyMissionInfomation = (RmiID)15136;
		public const RmiID NotifyPostInfomation = (RmiID)15137;
		public const RmiID ReplyReceivePost = (RmiID)15138;
		/// <summary>
		/// ReplyFriendList at 15139 (index 138) opens the Friend names. This stretch holds the
		/// densest mix of Notify and Reply names in the list.
		/// </summary>
		public const RmiID ReplyFriendList = (RmiID)15139;
		public const RmiID NotifyFriendInfomation = (RmiID)15140;
		public const RmiID NotifyFriendConnectionInfo = (RmiID)15141;
		public const RmiID ReplyFriending = (RmiID)15142;
		public const RmiID NotifyFriendAdd = (RmiID)15143;
		public const RmiID NotifyFriendRequestList = (RmiID)15144;
		public const RmiID ReplyFriendingReject = (RmiID)15145;
		public const RmiID NotifyFriendRemove = (RmiID)15146;
		public const RmiID ReplyRecommendFriends = (RmiID)15147;
		public const RmiID ReplySearchUserByNick = (RmiID)15148;
		public const RmiID NotifySocialPointGift = (RmiID)15149;
		public const RmiID ReplySocialPointGift = (RmiID)15150;
		public const RmiID NotifyAttendanceInfo = (RmiID)15151;
		public const RmiID NotifyChatServerInfo = (RmiID)15152;
		public const RmiID ReplyChatWisper = (RmiID)15153;
		public const RmiID ReplyChannelSelect = (RmiID)15154;
		/// <summary>
		/// The Farm, Plunder and Revenge names fill twelve numbers, 15155 to 15166. ReplyFarmRecord
		/// is first, at index 154.
		/// </summary>
		public const RmiID ReplyFarmRecord = (RmiID)15155;
		public const RmiID ReplyPlunderList = (RmiID)15156;
		public const RmiID ReplyFarmStart = (RmiID)15157;
		public const RmiID ReplyFarmComplete = (RmiID)15158;
		public const RmiID ReplyFarmPlunderStart = (RmiID)15159;
		public const RmiID ReplyFarmPlunderResult = (RmiID)15160;
		public const RmiID ReplyFarmBuyPlunderAttackCnt = (RmiID)15161;
		public const RmiID ReplyRevengeStart = (RmiID)15162;
		public const RmiID ReplyRevengeResult = (RmiID)15163;
		public const RmiID NotifyFarmRevenge = (RmiID)15164;
		public const RmiID NotifyFarmTimeComplete = (RmiID)15165;
		public const RmiID ReplyFarmPlunderLog = (RmiID)15166;
		/// <summary>
		/// ReplyAccountDropOut is 15167, which is index 166.
		/// </summary>
		public const RmiID ReplyAccountDropOut = (RmiID)15167;
		public const RmiID ReplyCouponReward = (RmiID)15168;
		public const RmiID ReplyCouponEventInfo = (RmiID)15169;
		public const RmiID ReplyEventInfoURL = (RmiID)15170;
		public const RmiID NotifyEventStart = (RmiID)15171;
		public const RmiID NotifyEventEnd = (RmiID)15172;
		public const RmiID ReplyEventClear = (RmiID)15173;
		public const RmiID ReplyUserGetTotalShopCount = (RmiID)15174;
		public const RmiID ReplyUsePlayPoint = (RmiID)15175;
		public const RmiID ReplyItemInvenExpand = (RmiID)15176;
		public const RmiID ReplyMercenaryInvenExpand = (RmiID)15177;
		public const RmiID ReplyAllReceivePost = (RmiID)15178;
		/// <summary>
		/// The last two constants end the block at 15180, which is index 179. A new message would
		/// take 15181 and be placed after NotifyAllClientNotify both here and in RmiIDList, so the
		/// rule that index i holds 15001 + i still holds.
		/// </summary>
		public const RmiID NotifyAllClientKick = (RmiID)15179;
		public const RmiID NotifyAllClientNotify = (RmiID)15180;

		/// <summary>
		/// Lists all 180 constants once each, in declaration order. So RmiIDList.Length is 180 and
		/// RmiIDList[i] equals (RmiID)(15001 + i): index 0 is ReplySystemVersion and index 179 is
		/// NotifyAllClientNotify. The static initializer builds the array once from the const
		/// values above, and anything walking it sees the IDs in ascending order. Leaving out or
		/// reordering an entry would break the offset rule, and anything that iterates over the
		/// list would skip a missing message.
		/// </summary>
		public static RmiID[] RmiIDList =
		{
		    ReplySystemVersion,
			NotifyError,
			ReplyLogin,
			ReplyGooglePlusLogin,
			ReplyGuestLogin,
			ReplyUserNew,
			ReplyUserNewGuest,
			ReplyCreateNick,
			ReplyChangeNick,
			ReplyChangeNickCheck,
			ReplyAccountTransfer,
			ReplyAccountTransferToGoogle,
			ReplyGreetings,
			ReplyUserBaseInformation,
			ReplyUserGetDailyCount,
			ReplyVIPInfomation,
			ReplyTutorialInfomation,
			ReplyTutorialClear,
			ReplyTutorialStart,
			ReplyTutorialDraw,
			ReplyTutorialSkip,
			ReplyTeamInformation,
			ReplyTeamHeroChange,
			ReplyTeamTransformerChange,
			ReplyTeamMercenaryChange,
			ReplyEquipMercenaryForTeamBuff,
			ReplyPVPTeamHeroChange,
			ReplyPVPTeamTransformerChange,
			ReplyPVPTeamMercenaryChange,
			ReplyEquipMercenaryForPVPTeamBuff,
			ReplyTeamBuffSlotOpen,
			ReplyItemNew,
			ReplyItemInformation,
			ReplyItemBuy,
			ReplyItemCompound,
			ReplyItemDecomposition,
			ReplyItemSell,
			ReplySelectedItemSell,
			ReplyItemLevelUp,
			ReplyItemEnchantUp,
			ReplyItemUseExpPotion,
			ReplyItemUseUseHPPotion,
			ReplyUseDrawTicket,
			ReplyUsePackageItem,
			ReplyHeroNew,
			ReplyHeroInformation,
			ReplyHeroEquip,
			ReplyMercenaryNew,
			ReplyMercenaryInformation,
			ReplyMercenaryEquip,
			ReplyMercenaryEnchantUp,
			ReplyMercenaryGradeUp,
			ReplyMercenaryFusion,
			ReplyMercenarySell,
			ReplyTransNew,
			ReplyTransInformation,
			ReplyTransEnchantUp,
			ReplyTransGradeUp,
			ReplyShopNormalGetList,
			ReplyShopNormalBuyItem,
			ReplyShopNormalRefreshList_CASH,
			ReplyDrawHeroItemFreeTime,
			ReplyDrawMercenaryItemFreeTime,
			ReplyDrawFreeHeroItem,
			ReplyDrawHeroItem,
			ReplyDrawFreeMercenaryItem,
			ReplyDrawMercenaryItem,
			ReplyDrawMercenaryGetFreeTime,
			ReplyDrawFreeMercenary,
			ReplyDrawMercenary,
			ReplyDrawMercenaryVIP,
			ReplyStagePlayStart,
			ReplyStageGetSave,
			ReplyStageUseTreasure,
			ReplyStageClear,
			ReplyStageClearFastAuto,
			ReplyStageClearCheat,
			ReplyStageClearFastAutoFiveTimes,
			ReplyRandomMonsterReward,
			ReplyHeroRevive,
			ReplyPvpMyRecord,
			ReplyPvpRankList,
			ReplyPvp4List,
			ReplyPVPPlayStart,
			ReplyPvpSendResult,
			ReplyPvpRankReward,
			NotifyPvpOpen,
			ReplyPvpTime,
			ReplySpecialPlayStart,
			ReplySpecialClear,
			ReplyDailyPlayStart,
			ReplyDailyClear,
			ReplyInfinityPlayStart,
			ReplyInfinityClear,
			ReplyInfinityInfo,
			ReplyInfinityPointRewardInfo,
			ReplyInfinityPointRewardGet,
			ReplyInfinityRankRewardGet,
			ReplyInfinityRankList,
			ReplySpecialLowStageEnterClear,
			ReplySpecialHighStageEnterClear,
			ReplyDailyStageEnterClear,
			ReplyExShopMahonGetList,
			ReplyExShopMahonRefreshList_CASH,
			ReplyExShopMahonChange,
			ReplyExMahon,
			ReplyExShopItemGetList,
			ReplyExShopItemRefreshList_CASH,
			ReplyExShopItemChange,
			ReplyExShopStadiumGetList,
			ReplyExShopStadiumRefreshList_CASH,
			ReplyExShopStadiumChange,
			ReplyExShopWorldbossGetList,
			ReplyExShopWorldbossRefreshList_CASH,
			ReplyExShopWorldbossChange,
			ReplyExShopBuyVIPGiftBox,
			ReplyExShopBuyCash,
			ReplyExShopBuyCashConfirm,
			ReplyExShopBuyGoldByCash,
			ReplyExShopBuyStaminaByCash,
			ReplyExShopBuyPackage,
			ReplyExShopBuyPackageConfirm,
			ReplySkillGetlist,
			ReplySkillLevelUp,
			ReplySkillEquip,
			ReplyWorldUserBossGetBaseInfo,
			ReplyWorldUserBossGetBattleLog,
			ReplyWorldUserBossPlayStart,
			ReplyWorldUserBossClear,
			NotifyWorldUserBossEventOpen,
			ReplyWorldUserBossTime,
			ReplyWorldUserBossRankList,
			ReplyWorldUserBossGetRankReward,
			ReplyMissionClear,
			ReplyMissionExpireUpdate,
			NotifyMissionInfomation,
			NotifyPostInfomation,
			ReplyReceivePost,
			ReplyFriendList,
			NotifyFriendInfomation,
			NotifyFriendConnectionInfo,
			ReplyFriending,
			NotifyFriendAdd,
			NotifyFriendRequestList,
			ReplyFriendingReject,
			NotifyFriendRemove,
			ReplyRecommendFriends,
			ReplySearchUserByNick,
			NotifySocialPointGift,
			ReplySocialPointGift,
			NotifyAttendanceInfo,
			NotifyChatServerInfo,
			ReplyChatWisper,
			ReplyChannelSelect,
			ReplyFarmRecord,
			ReplyPlunderList,
			ReplyFarmStart,
			ReplyFarmComplete,
			ReplyFarmPlunderStart,
			ReplyFarmPlunderResult,
			ReplyFarmBuyPlunderAttackCnt,
			ReplyRevengeStart,
			ReplyRevengeResult,
			NotifyFarmRevenge,
			NotifyFarmTimeComplete,
			ReplyFarmPlunderLog,
			ReplyAccountDropOut,
			ReplyCouponReward,
			ReplyCouponEventInfo,
			ReplyEventInfoURL,
			NotifyEventStart,
			NotifyEventEnd,
			ReplyEventClear,
			ReplyUserGetTotalShopCount,
			ReplyUsePlayPoint,
			ReplyItemInvenExpand,
			ReplyMercenaryInvenExpand,
			ReplyAllReceivePost,
			NotifyAllClientKick,
			NotifyAllClientNotify	
		};
	}
}
