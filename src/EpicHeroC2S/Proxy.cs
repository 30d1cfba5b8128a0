/*
 * Client-to-server request stubs built on the ProudNet RmiProxy base. Each public method packs one
 * request into a fresh Message and hands it to the inherited RmiSend, returning that call's bool
 * unchanged. Every method follows the same steps in the same order. It copies the packet mode from
 * the shared core, writes a fixed numeric RmiID, writes its arguments through Marshaler.Write in
 * parameter order, and then sends. So the receiving side must read the same id and the same
 * sequence of types. Each request has two overloads: one for a single HostID and one for an array
 * of HostIDs, and both build identical bytes.
 */
using System;
using Nettention.Proud;

namespace EpicHeroC2S
{
	internal partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Each constant is the text label for one call. The label goes to RmiSend next to the
		/// numeric RmiID, but the methods here write only the numeric id into the message. Editing
		/// a label therefore changes no bytes that these methods put on the wire.
		/// </summary>
		private const string RmiName_RequestSystemVersion = "RequestSystemVersion";
		private const string RmiName_RequestLogin = "RequestLogin";
		private const string RmiName_RequestGooglePlusLogin = "RequestGooglePlusLogin";
		private const string RmiName_RequsetGuestLogin = "RequsetGuestLogin";
		private const string RmiName_RequestUserNew = "RequestUserNew";
		private const string RmiName_RequestUserNewGuest = "RequestUserNewGuest";
		private const string RmiName_RequestCreateNick = "RequestCreateNick";
		private const string RmiName_RequestChangeNick = "RequestChangeNick";
		private const string RmiName_RequestGreetings = "RequestGreetings";
		private const string RmiName_RequestChangeNickCheck = "RequestChangeNickCheck";
		private const string RmiName_RequestAccountTransfer = "RequestAccountTransfer";
		private const string RmiName_RequestAccountTransferToGoogle = "RequestAccountTransferToGoogle";
		/// <summary>
		/// Labels beginning with Notify sit in the same table as the Request ones. Nothing in this
		/// class treats them differently: each is just a string constant handed to RmiSend.
		/// </summary>
		private const string RmiName_NotifyPowerUpdated = "NotifyPowerUpdated";
		private const string RmiName_RequestUserBaseInformation = "RequestUserBaseInformation";
		private const string RmiName_RequestUserGetDailyCount = "RequestUserGetDailyCount";
		private const string RmiName_RequestVIPInfomation = "RequestVIPInfomation";
		private const string RmiName_RequestTutorialInfomation = "RequestTutorialInfomation";
		private const string RmiName_RequestTutorialClear = "RequestTutorialClear";
		private const string RmiName_RequestTutorialStart = "RequestTutorialStart";
		private const string RmiName_RequestTutorialDraw = "RequestTutorialDraw";
		private const string RmiName_RequestTutorialSkip = "RequestTutorialSkip";
		private const string RmiName_RequestTeamInformation = "RequestTeamInformation";
		private const string RmiName_RequestTeamHeroChange = "RequestTeamHeroChange";
		private const string RmiName_RequestTeamTransformerChange = "RequestTeamTransformerChange";
		private const string RmiName_RequestTeamMercenaryChange = "RequestTeamMercenaryChange";
		private const string RmiName_RequestEquipMercenaryForTeamBuff = "RequestEquipMercenaryForTeamBuff";
		private const string RmiName_RequestPVPTeamHeroChange = "RequestPVPTeamHeroChange";
		private const string RmiName_RequestPVPTeamTransformerChange = "RequestPVPTeamTransformerChange";
		private const string RmiName_RequestPVPTeamMercenaryChange = "RequestPVPTeamMercenaryChange";
		private const string RmiName_RequestEquipMercenaryForPVPTeamBuff = "RequestEquipMercenaryForPVPTeamBuff";
		private const string RmiName_RequestTeamBuffSlotOpen = "RequestTeamBuffSlotOpen";
		private const string RmiName_RequestItemNew = "RequestItemNew";
		private const string RmiName_RequestItemInformation = "RequestItemInformation";
		private const string RmiName_RequestItemBuy = "RequestItemBuy";
		private const string RmiName_RequestItemCompound = "RequestItemCompound";
		private const string RmiName_RequestItemDecomposition = "RequestItemDecomposition";
		private const string RmiName_RequestItemSell = "RequestItemSell";
		private const string RmiName_RequestSelectedItemSell = "RequestSelectedItemSell";
		private const string RmiName_RequestItemLevelUp = "RequestItemLevelUp";
		private const string RmiName_RequestItemEnchantUp = "RequestItemEnchantUp";
		private const string RmiName_RequestItemUseExpPotion = "RequestItemUseExpPotion";
		private const string RmiName_RequestItemUseHPPotion = "RequestItemUseHPPotion";
		private const string RmiName_RequestUseDrawTicket = "RequestUseDrawTicket";
		private const string RmiName_RequestUsePackageItem = "RequestUsePackageItem";
		private const string RmiName_RequestHeroNew = "RequestHeroNew";
		private const string RmiName_RequestHeroInformation = "RequestHeroInformation";
		private const string RmiName_RequestHeroEquip = "RequestHeroEquip";
		private const string RmiName_RequestMercenaryNew = "RequestMercenaryNew";
		private const string RmiName_RequestMercenaryInformation = "RequestMercenaryInformation";
		private const string RmiName_RequestMercenaryEquip = "RequestMercenaryEquip";
		private const string RmiName_RequestMercenaryEnchantUp = "RequestMercenaryEnchantUp";
		private const string RmiName_RequestMercenaryGradeUp = "RequestMercenaryGradeUp";
		private const string RmiName_RequestMercenaryFusion = "RequestMercenaryFusion";
		private const string RmiName_RequestMercenarySell = "RequestMercenarySell";
		private const string RmiName_RequestTransNew = "RequestTransNew";
		private const string RmiName_RequestTransInformation = "RequestTransInformation";
		private const string RmiName_RequestTransGradeUp = "RequestTransGradeUp";
		private const string RmiName_RequestTransEnchantUp = "RequestTransEnchantUp";
		private const string RmiName_RequestShopNormalGetList = "RequestShopNormalGetList";
		private const string RmiName_RequestShopNormalBuyItem = "RequestShopNormalBuyItem";
		private const string RmiName_RequestShopNormalRefreshList_CASH = "RequestShopNormalRefreshList_CASH";
		private const string RmiName_RequestDrawHeroItemFreeTime = "RequestDrawHeroItemFreeTime";
		private const string RmiName_RequestDrawMercenaryItemFreeTime = "RequestDrawMercenaryItemFreeTime";
		private const string RmiName_RequestDrawFreeHeroItem = "RequestDrawFreeHeroItem";
		private const string RmiName_RequestDrawHeroItem = "RequestDrawHeroItem";
		private const string RmiName_RequestDrawFreeMercenaryItem = "RequestDrawFreeMercenaryItem";
		private const string RmiName_RequestDrawMercenaryItem = "RequestDrawMercenaryItem";
		private const string RmiName_RequestDrawMercenaryGetFreeTime = "RequestDrawMercenaryGetFreeTime";
		private const string RmiName_RequestDrawFreeMercenary = "RequestDrawFreeMercenary";
		private const string RmiName_RequestDrawMercenary = "RequestDrawMercenary";
		private const string RmiName_RequestDrawMercenaryVIP = "RequestDrawMercenaryVIP";
		private const string RmiName_RequestStageGetSave = "RequestStageGetSave";
		private const string RmiName_RequestStageUseTreasure = "RequestStageUseTreasure";
		private const string RmiName_RequestStagePlayStart = "RequestStagePlayStart";
		private const string RmiName_RequestStageClear = "RequestStageClear";
		private const string RmiName_RequestStageClearFastAuto = "RequestStageClearFastAuto";
		private const string RmiName_RequestStageClearCheat = "RequestStageClearCheat";
		private const string RmiName_RequestStageClearFastAutoFiveTimes = "RequestStageClearFastAutoFiveTimes";
		/// <summary>
		/// NotifyGamePlayStatus is declared among the stage labels in the same way. Only the string
		/// value matters to RmiSend, not where the constant sits in the list.
		/// </summary>
		private const string RmiName_NotifyGamePlayStatus = "NotifyGamePlayStatus";
		private const string RmiName_RequestRandomMonsterReward = "RequestRandomMonsterReward";
		private const string RmiName_RequestHeroRevive = "RequestHeroRevive";
		private const string RmiName_RequestPvpMyRecord = "RequestPvpMyRecord";
		private const string RmiName_RequestPvpRankList = "RequestPvpRankList";
		private const string RmiName_RequestPvp4List = "RequestPvp4List";
		private const string RmiName_RequestPVPPlayStart = "RequestPVPPlayStart";
		private const string RmiName_RequestPvpSendResult = "RequestPvpSendResult";
		private const string RmiName_RequestPvpRankReward = "RequestPvpRankReward";
		private const string RmiName_RequestPvpOpen = "RequestPvpOpen";
		private const string RmiName_RequestPvpTime = "RequestPvpTime";
		private const string RmiName_RequestSpecialPlayStart = "RequestSpecialPlayStart";
		private const string RmiName_RequestSpecialClear = "RequestSpecialClear";
		private const string RmiName_RequestDailyPlayStart = "RequestDailyPlayStart";
		private const string RmiName_RequestDailyClear = "RequestDailyClear";
		private const string RmiName_RequestInfinityPlayStart = "RequestInfinityPlayStart";
		private const string RmiName_RequestInfinityClear = "RequestInfinityClear";
		private const string RmiName_NotifyInfinityDeathInfo = "NotifyInfinityDeathInfo";
		private const string RmiName_RequestInfinityInfo = "RequestInfinityInfo";
		private const string RmiName_RequestInfinityRankList = "RequestInfinityRankList";
		private const string RmiName_RequestInfinityPointRewardInfo = "RequestInfinityPointRewardInfo";
		private const string RmiName_RequestInfinityPointRewardGet = "RequestInfinityPointRewardGet";
		private const string RmiName_RequestInfinityRankRewardGet = "RequestInfinityRankRewardGet";
		private const string RmiName_RequestSpecialLowStageEnterClear = "RequestSpecialLowStageEnterClear";
		private const string RmiName_RequestSpecialHighStageEnterClear = "RequestSpecialHighStageEnterClear";
		private const string RmiName_RequestDailyStageEnterClear = "RequestDailyStageEnterClear";
		private const string RmiName_RequestExShopMahonGetList = "RequestExShopMahonGetList";
		private const string RmiName_RequestExShopMahonRefreshList_CASH = "RequestExShopMahonRefreshList_CASH";
		private const string RmiName_RequestExShopMahonChange = "RequestExShopMahonChange";
		private const string RmiName_RequestExMahon = "RequestExMahon";
		private const string RmiName_RequestExShopItemGetList = "RequestExShopItemGetList";
		private const string RmiName_RequestExShopItemRefreshList_CASH = "RequestExShopItemRefreshList_CASH";
		private const string RmiName_RequestExShopItemChange = "RequestExShopItemChange";
		private const string RmiName_RequestExShopStadiumGetList = "RequestExShopStadiumGetList";
		private const string RmiName_RequestExShopStadiumRefreshList_CASH = "RequestExShopStadiumRefreshList_CASH";
		private const string RmiName_RequestExShopStadiumChange = "RequestExShopStadiumChange";
		private const string RmiName_RequestExShopWorldbossGetList = "RequestExShopWorldbossGetList";
		private const string RmiName_RequestExShopWorldbossRefreshList_CASH = "RequestExShopWorldbossRefreshList_CASH";
		private const string RmiName_RequestExShopWorldbossChange = "RequestExShopWorldbossChange";
		private const string RmiName_RequestExShopBuyVIPGiftBox = "RequestExShopBuyVIPGiftBox";
		private const string RmiName_RequestExShopBuyCash = "RequestExShopBuyCash";
		private const string RmiName_RequestExShopBuyCashConfirm = "RequestExShopBuyCashConfirm";
		private const string RmiName_RequestExShopBuyGoldByCash = "RequestExShopBuyGoldByCash";
		private const string RmiName_RequestExShopBuyStaminaByCash = "RequestExShopBuyStaminaByCash";
		private const string RmiName_RequestExShopBuyPackage = "RequestExShopBuyPackage";
		private const string RmiName_RequestExShopBuyPackageConfirm = "RequestExShopBuyPackageConfirm";
		private const string RmiName_RequestSkillGetlist = "RequestSkillGetlist";
		private const string RmiName_RequestSkillLevelUp = "RequestSkillLevelUp";
		private const string RmiName_RequestSkillEquip = "RequestSkillEquip";
		private const string RmiName_RequestWorldUserBossGetBaseInfo = "RequestWorldUserBossGetBaseInfo";
		private const string RmiName_RequestWorldUserBossGetBattleLog = "RequestWorldUserBossGetBattleLog";
		private const string RmiName_RequestWorldUserBossPlayStart = "RequestWorldUserBossPlayStart";
		private const string RmiName_RequestWorldUserBossClear = "RequestWorldUserBossClear";
		private const string RmiName_RequestWorldUserBossEventOpen = "RequestWorldUserBossEventOpen";
		private const string RmiName_RequestWorldUserBossTime = "RequestWorldUserBossTime";
		private const string RmiName_RequestWorldUserBossRankList = "RequestWorldUserBossRankList";
		private const string RmiName_RequestWorldUserBossGetRankReward = "RequestWorldUserBossGetRankReward";
		private const string RmiName_RequestMissionClear = "RequestMissionClear";
		private const string RmiName_RequestMissionExpireUpdate = "RequestMissionExpireUpdate";
		private const string RmiName_RequestReceivePost = "RequestReceivePost";
		private const string RmiName_RequestFriendList = "RequestFriendList";
		private const string RmiName_RequestFriendInfomation = "RequestFriendInfomation";
		private const string RmiName_RequestFriending = "RequestFriending";
		private const string RmiName_RequestFriendingAccept = "RequestFriendingAccept";
		private const string RmiName_RequestFriendingReject = "RequestFriendingReject";
		private const string RmiName_RequestFriendRemove = "RequestFriendRemove";
		private const string RmiName_RequestRecommendFriends = "RequestRecommendFriends";
		private const string RmiName_RequestSearchUserByNick = "RequestSearchUserByNick";
		private const string RmiName_RequestSocialPointGift = "RequestSocialPointGift";
		private const string RmiName_RequestAttendanceInfo = "RequestAttendanceInfo";
		private const string RmiName_RequestWisper = "RequestWisper";
		private const string RmiName_RequestChannelSelect = "RequestChannelSelect";
		private const string RmiName_RequestFarmRecord = "RequestFarmRecord";
		private const string RmiName_RequestPlunderList = "RequestPlunderList";
		private const string RmiName_RequestFarmStart = "RequestFarmStart";
		private const string RmiName_RequestFarmComplete = "RequestFarmComplete";
		private const string RmiName_RequestFarmPlunderStart = "RequestFarmPlunderStart";
		private const string RmiName_RequestFarmPlunderResult = "RequestFarmPlunderResult";
		private const string RmiName_RequestFarmBuyPlunderAttackCnt = "RequestFarmBuyPlunderAttackCnt";
		private const string RmiName_RequestRevengeStart = "RequestRevengeStart";
		private const string RmiName_RequestRevengeResult = "RequestRevengeResult";
		private const string RmiName_RequestFarmPlunderLog = "RequestFarmPlunderLog";
		private const string RmiName_RequestAccountDropOut = "RequestAccountDropOut";
		private const string RmiName_RequestCouponReward = "RequestCouponReward";
		private const string RmiName_RequestCouponEventInfo = "RequestCouponEventInfo";
		private const string RmiName_RequestEventInfoURL = "RequestEventInfoURL";
		private const string RmiName_RequestEventClear = "RequestEventClear";
		private const string RmiName_RequestUserGetTotalShopCount = "RequestUserGetTotalShopCount";
		private const string RmiName_RequestItemInvenExpand = "RequestItemInvenExpand";
		private const string RmiName_RequestMercenaryInvenExpand = "RequestMercenaryInvenExpand";
		private const string RmiName_RequestUsePlayPoint = "RequestUsePlayPoint";
		private const string RmiName_RequestAllReceivePost = "RequestAllReceivePost";

		/// <summary>
		/// RmiName_First holds the same string as RmiName_RequestSystemVersion, the first label in
		/// the table. That label belongs to the call with the lowest id written here, 10001.
		/// </summary>
		private const string RmiName_First = RmiName_RequestSystemVersion;
		
		/// <summary>
		/// Single-host overload for the version request. It writes id 10001 and then five Int32
		/// values in the order Type, Major, Minor, Build, RMICnt. For example, arguments (0, 1, 2,
		/// 3, 40) go out as the id followed by those five integers in exactly that sequence. The
		/// receiver has to decode them in the same positions, so reordering the Write calls would
		/// silently swap fields.
		/// </summary>
		public bool RequestSystemVersion(HostID remote, RmiContext rmiContext, System.Int32 Type, System.Int32 Major, System.Int32 Minor, System.Int32 Build, System.Int32 RMICnt)
		{
			Message msg = new Message();
			// The mode is set before anything is written, so every Write below goes into a Message
			// already configured the way core reports. Because the mode is read on each call, a
			// change in core affects the next request without rebuilding the proxy.
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10001 identifies this call to the receiver. The array overload writes the same
			// value, and the two must stay equal or one overload would reach a different handler.
			RmiID __msgRMIID = (RmiID)(10001);
			// The id is written first so the receiver can choose a handler before reading any
			// arguments.
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Type); // 1
			Marshaler.Write(msg, Major); // 2
			Marshaler.Write(msg, Minor); // 3
			Marshaler.Write(msg, Build); // 4
			Marshaler.Write(msg, RMICnt); // 5
			// RmiSend takes a HostID array, so the single remote is wrapped in a one-element
			// array. This wrapping is the only thing that separates this overload from the next
			// one.
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestSystemVersion, __msgRMIID);
		}

		/// <summary>
		/// Array overload of the version request. It builds the message once and passes the whole
		/// remotes array to RmiSend in one call, so a single packing can target several hosts. The
		/// array is handed on unchanged, with no checks here for null, empty or duplicate entries.
		/// </summary>
		public bool RequestSystemVersion(HostID[] remotes, RmiContext rmiContext, System.Int32 Type, System.Int32 Major, System.Int32 Minor, System.Int32 Build, System.Int32 RMICnt)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10001);
			msg.Write(__msgRMIID);
			// The field order mirrors the single-host overload exactly. A reader that takes Type,
			// Major, Minor, Build and RMICnt in sequence gets the same values whichever overload
			// sent them.
			Marshaler.Write(msg, Type); // 1
			Marshaler.Write(msg, Major); // 2
			Marshaler.Write(msg, Minor); // 3
			Marshaler.Write(msg, Build); // 4
			Marshaler.Write(msg, RMICnt); // 5
			// The bool comes straight from RmiSend without being inspected. A caller that needs to
			// know whether the send went through must check it itself.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestSystemVersion, __msgRMIID);
		}

		/// <summary>
		/// Login request, id 10002, carrying Account and then Passwd as two strings. Both are
		/// marshaled exactly as given, since this method does no check for empty or null text
		/// before writing.
		/// </summary>
		public bool RequestLogin(HostID remote, RmiContext rmiContext, System.String Account, System.String Passwd)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// Ids rise by one in the order the methods appear. RequestSystemVersion is 10001,
			// RequestLogin 10002, and so on up to RequestAccountTransferToGoogle at 10012. A new
			// id must not collide with any of these.
			RmiID __msgRMIID = (RmiID)(10002);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Account); // 1
			Marshaler.Write(msg, Passwd); // 2
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			// The RmiName_RequestLogin label is what RmiSend receives as this call's name, while
			// 10002 is what the peer reads from the message.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestLogin, __msgRMIID);
		}

		/// <summary>
		/// Array form of the login request. It writes the same id and the same two strings in the
		/// same order, then sends once to every HostID in remotes.
		/// </summary>
		public bool RequestLogin(HostID[] remotes, RmiContext rmiContext, System.String Account, System.String Passwd)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10002);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Account); // 1
			Marshaler.Write(msg, Passwd); // 2
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestLogin, __msgRMIID);
		}

		/// <summary>
		/// Sends a single AuthCode string under id 10003. The payload is just the id followed by
		/// that one string.
		/// </summary>
		public bool RequestGooglePlusLogin(HostID remote, RmiContext rmiContext, System.String AuthCode)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10003 pairs with the RequestGooglePlusLogin label. RequestAccountTransferToGoogle
			// further down has the same one-string layout, so only this id tells the two apart.
			RmiID __msgRMIID = (RmiID)(10003);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, AuthCode); // 1
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestGooglePlusLogin, __msgRMIID);
		}

		/// <summary>
		/// Array form of the AuthCode request. Its bytes are identical to the single-host version,
		/// and only the target list differs.
		/// </summary>
		public bool RequestGooglePlusLogin(HostID[] remotes, RmiContext rmiContext, System.String AuthCode)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10003);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, AuthCode); // 1
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestGooglePlusLogin, __msgRMIID);
		}

		/// <summary>
		/// Guest login request, id 10004. It writes DeviceInfo and then GuestID, two strings whose
		/// order the receiver must match. The method and its label constant share the spelling
		/// Requset, so both are used as they stand.
		/// </summary>
		public bool RequsetGuestLogin(HostID remote, RmiContext rmiContext, System.String DeviceInfo, System.String GuestID)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10004 sits between the AuthCode login at 10003 and account creation at 10005.
			RmiID __msgRMIID = (RmiID)(10004);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, DeviceInfo); // 1
			Marshaler.Write(msg, GuestID); // 2
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			// The label passed here is RmiName_RequsetGuestLogin, the constant spelled the same
			// way as this method.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequsetGuestLogin, __msgRMIID);
		}

		/// <summary>
		/// Array form of the guest login request, writing the same id and the same two strings in
		/// the same order.
		/// </summary>
		public bool RequsetGuestLogin(HostID[] remotes, RmiContext rmiContext, System.String DeviceInfo, System.String GuestID)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10004);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, DeviceInfo); // 1
			Marshaler.Write(msg, GuestID); // 2
			return RmiSend(remotes, rmiContext, msg, RmiName_RequsetGuestLogin, __msgRMIID);
		}

		/// <summary>
		/// Account creation request, id 10005, carrying three values in a fixed order: Account
		/// string, Passwd string, then OsType as Int32. For example, ("a", "b", 1) is written as
		/// the id, "a", "b", 1. A receiver reading the Int32 before the strings would misparse the
		/// rest of the payload.
		/// </summary>
		public bool RequestUserNew(HostID remote, RmiContext rmiContext, System.String Account, System.String Passwd, System.Int32 OsType)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10005 shares its Account and Passwd prefix with RequestLogin at 10002. Only the id
			// and the trailing OsType make the layouts different.
			RmiID __msgRMIID = (RmiID)(10005);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Account); // 1
			Marshaler.Write(msg, Passwd); // 2
			// OsType goes last as a plain Int32. This method sends whatever value the caller
			// passes, without checking its range.
			Marshaler.Write(msg, OsType); // 3
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestUserNew, __msgRMIID);
		}

		/// <summary>
		/// Array form of account creation. It writes the same three values in the same order as the
		/// single-host overload.
		/// </summary>
		public bool RequestUserNew(HostID[] remotes, RmiContext rmiContext, System.String Account, System.String Passwd, System.Int32 OsType)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10005);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Account); // 1
			Marshaler.Write(msg, Passwd); // 2
			Marshaler.Write(msg, OsType); // 3
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestUserNew, __msgRMIID);
		}

		/// <summary>
		/// Guest account creation, id 10006. It writes DeviceInfo as a string and then OsType as an
		/// Int32. Unlike 10005, it carries no account name or password.
		/// </summary>
		public bool RequestUserNewGuest(HostID remote, RmiContext rmiContext, System.String DeviceInfo, System.Int32 OsType)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10006);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, DeviceInfo); // 1
			Marshaler.Write(msg, OsType); // 2
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestUserNewGuest, __msgRMIID);
		}

		/// <summary>
		/// Array form of guest account creation, with identical bytes sent to each listed host.
		/// </summary>
		public bool RequestUserNewGuest(HostID[] remotes, RmiContext rmiContext, System.String DeviceInfo, System.Int32 OsType)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10006);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, DeviceInfo); // 1
			Marshaler.Write(msg, OsType); // 2
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestUserNewGuest, __msgRMIID);
		}

		/// <summary>
		/// Nickname request with a single Nick string, id 10007. RequestChangeNick (10008) and
		/// RequestChangeNickCheck (10010) have exactly the same one-string layout. The receiver
		/// tells the three apart only by id, so these ids must stay distinct.
		/// </summary>
		public bool RequestCreateNick(HostID remote, RmiContext rmiContext, System.String Nick)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10007 is the only part of the payload that marks this as a creation rather than a
			// change or a check.
			RmiID __msgRMIID = (RmiID)(10007);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Nick); // 1
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestCreateNick, __msgRMIID);
		}

		/// <summary>
		/// Array form of the 10007 request, sending the same single string to every host in
		/// remotes.
		/// </summary>
		public bool RequestCreateNick(HostID[] remotes, RmiContext rmiContext, System.String Nick)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10007);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Nick); // 1
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestCreateNick, __msgRMIID);
		}

		/// <summary>
		/// Same layout as the 10007 request, a single Nick string, but under id 10008. Copying the
		/// body of one method into the other without updating the id would send the request to the
		/// wrong handler.
		/// </summary>
		public bool RequestChangeNick(HostID remote, RmiContext rmiContext, System.String Nick)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10008 is the only difference from the creation request in the written bytes.
			RmiID __msgRMIID = (RmiID)(10008);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Nick); // 1
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestChangeNick, __msgRMIID);
		}

		/// <summary>
		/// Array form of the 10008 request, built the same way and sent once to the whole remotes
		/// array.
		/// </summary>
		public bool RequestChangeNick(HostID[] remotes, RmiContext rmiContext, System.String Nick)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10008);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Nick); // 1
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestChangeNick, __msgRMIID);
		}

		/// <summary>
		/// Sends one Greetings string under id 10009. The text is written as given, with no length
		/// or content check in this method.
		/// </summary>
		public bool RequestGreetings(HostID remote, RmiContext rmiContext, System.String Greetings)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// The receiver reads 10009 first and then expects exactly one string.
			RmiID __msgRMIID = (RmiID)(10009);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Greetings); // 1
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestGreetings, __msgRMIID);
		}

		/// <summary>
		/// Array form of the greetings request, with the same id and the same single string.
		/// </summary>
		public bool RequestGreetings(HostID[] remotes, RmiContext rmiContext, System.String Greetings)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10009);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Greetings); // 1
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestGreetings, __msgRMIID);
		}

		/// <summary>
		/// Third request carrying a single Nick string, id 10010. Its bytes match 10007 and 10008
		/// apart from the id.
		/// </summary>
		public bool RequestChangeNickCheck(HostID remote, RmiContext rmiContext, System.String Nick)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10010 follows 10009 in sequence even though the nickname requests are not all
			// adjacent; 10009 is the greetings request.
			RmiID __msgRMIID = (RmiID)(10010);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Nick); // 1
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestChangeNickCheck, __msgRMIID);
		}

		/// <summary>
		/// Array form of the 10010 request. The payload is identical to the single-host overload.
		/// </summary>
		public bool RequestChangeNickCheck(HostID[] remotes, RmiContext rmiContext, System.String Nick)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10010);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Nick); // 1
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestChangeNickCheck, __msgRMIID);
		}

		/// <summary>
		/// Account transfer request, id 10011. It writes Account and then Passwd, the same
		/// two-string layout as RequestLogin at 10002, so the id alone separates a transfer from a
		/// login on the receiving side.
		/// </summary>
		public bool RequestAccountTransfer(HostID remote, RmiContext rmiContext, System.String Account, System.String Passwd)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10011 must differ from 10002, because the argument bytes of the two requests can be
			// identical.
			RmiID __msgRMIID = (RmiID)(10011);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Account); // 1
			Marshaler.Write(msg, Passwd); // 2
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			// The transfer label goes to RmiSend along with the wrapped single remote.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestAccountTransfer, __msgRMIID);
		}

		/// <summary>
		/// Array form of the account transfer, with the same id and the same string order as the
		/// single-host overload.
		/// </summary>
		public bool RequestAccountTransfer(HostID[] remotes, RmiContext rmiContext, System.String Account, System.String Passwd)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10011);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, Account); // 1
			Marshaler.Write(msg, Passwd); // 2
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestAccountTransfer, __msgRMIID);
		}

		/// <summary>
		/// Transfer request carrying one AuthCode string under id 10012, the highest id in this
		/// class. Its layout matches the 10003 request exactly, so a receiver distinguishes them
		/// only by id.
		/// </summary>
		public bool RequestAccountTransferToGoogle(HostID remote, RmiContext rmiContext, System.String AuthCode)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10012 closes the consecutive range that starts at 10001. A new request added after
			// this one would take the next free value.
			RmiID __msgRMIID = (RmiID)(10012);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, AuthCode); // 1
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestAccountTransferToGoogle, __msgRMIID);
		}

		/// <summary>
		/// Array form of the 10012 request. As with every array overload here, the message is
		/// packed once and the whole remotes array goes to a single RmiSend call.
		/// </summary>
		public bool RequestAccountTransferToGoogle(HostID[] remotes, RmiContext rmiContext, System.String AuthCode)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __msgRMIID = (RmiID)(10012);
			msg.Write(__msgRMIID);
			Marshaler.Write(msg, AuthCode); // 1
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestAccountTransferToGoogle, __msgRMIID);
		}
	}
}
