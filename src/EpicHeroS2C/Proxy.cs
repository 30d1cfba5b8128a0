/*
 * Builds and sends server-to-client remote calls over ProudNet, packing each call's arguments into
 * a Nettention.Proud.Message and passing it to the inherited RmiSend. Each message starts with a
 * fixed numeric RmiID, from 15001 for ReplySystemVersion up to 15011 for ReplyAccountTransfer. The
 * arguments follow in parameter order, so the receiving side must read them back in exactly that
 * order. Most calls come as a pair of overloads: one takes a single HostID and wraps it in a
 * one-element array, and the other takes an array of hosts. The string constants give each call a
 * name that goes to RmiSend beside its ID, and each message's packet mode is read from the shared
 * base.core when it is built.
 */
namespace EpicHeroS2C
{

	internal partial class Proxy : Nettention.Proud.RmiProxy
	{
		// RMI names
		private const string RmiName_ReplySystemVersion="ReplySystemVersion";
		/// <summary>
		/// Each constant's value repeats the part of its field name after the RmiName_ prefix, so
		/// the name string and the method that sends it stay aligned. Renaming a method without
		/// changing its string would make the two disagree.
		/// </summary>
		private const string RmiName_NotifyError="NotifyError";

		/// <summary>
		/// The login-related names below label calls whose payload is Result, a nickname string and
		/// a LoginType byte, written in that order.
		/// </summary>
		private const string RmiName_ReplyLogin="ReplyLogin";
		private const string RmiName_ReplyGooglePlusLogin="ReplyGooglePlusLogin";
		private const string RmiName_ReplyGuestLogin="ReplyGuestLogin";
		private const string RmiName_ReplyUserNew="ReplyUserNew";
		private const string RmiName_ReplyUserNewGuest="ReplyUserNewGuest";
		private const string RmiName_ReplyCreateNick="ReplyCreateNick";
		private const string RmiName_ReplyChangeNick="ReplyChangeNick";
		private const string RmiName_ReplyChangeNickCheck="ReplyChangeNickCheck";
		private const string RmiName_ReplyAccountTransfer="ReplyAccountTransfer";
		private const string RmiName_ReplyAccountTransferToGoogle="ReplyAccountTransferToGoogle";

		/// <summary>
		/// Constants are grouped by feature with blank lines between groups. The grouping has no
		/// effect at runtime: only the string value handed to RmiSend matters.
		/// </summary>
		private const string RmiName_ReplyGreetings="ReplyGreetings";
		private const string RmiName_ReplyUserBaseInformation="ReplyUserBaseInformation";
		private const string RmiName_ReplyUserGetDailyCount="ReplyUserGetDailyCount";

		private const string RmiName_ReplyVIPInfomation="ReplyVIPInfomation";

		private const string RmiName_ReplyTutorialInfomation="ReplyTutorialInfomation";
		private const string RmiName_ReplyTutorialClear="ReplyTutorialClear";
		private const string RmiName_ReplyTutorialStart="ReplyTutorialStart";
		private const string RmiName_ReplyTutorialDraw="ReplyTutorialDraw";
		private const string RmiName_ReplyTutorialSkip="ReplyTutorialSkip";

		private const string RmiName_ReplyTeamInformation="ReplyTeamInformation";
		private const string RmiName_ReplyTeamHeroChange="ReplyTeamHeroChange";
		private const string RmiName_ReplyTeamTransformerChange="ReplyTeamTransformerChange";
		private const string RmiName_ReplyTeamMercenaryChange="ReplyTeamMercenaryChange";
		private const string RmiName_ReplyEquipMercenaryForTeamBuff="ReplyEquipMercenaryForTeamBuff";

		private const string RmiName_ReplyPVPTeamHeroChange="ReplyPVPTeamHeroChange";
		private const string RmiName_ReplyPVPTeamTransformerChange="ReplyPVPTeamTransformerChange";
		private const string RmiName_ReplyPVPTeamMercenaryChange="ReplyPVPTeamMercenaryChange";
		private const string RmiName_ReplyEquipMercenaryForPVPTeamBuff="ReplyEquipMercenaryForPVPTeamBuff";

		private const string RmiName_ReplyTeamBuffSlotOpen="ReplyTeamBuffSlotOpen";

		/// <summary>
		/// Item-related call names. Each is used only as the text label passed with a message,
		/// never to pick the RmiID, which is a separate literal in each send method.
		/// </summary>
		private const string RmiName_ReplyItemNew="ReplyItemNew";
		private const string RmiName_ReplyItemInformation="ReplyItemInformation";
		private const string RmiName_ReplyItemBuy="ReplyItemBuy";
		private const string RmiName_ReplyItemCompound="ReplyItemCompound";
		private const string RmiName_ReplyItemDecomposition="ReplyItemDecomposition";
		private const string RmiName_ReplyItemSell="ReplyItemSell";
		private const string RmiName_ReplySelectedItemSell="ReplySelectedItemSell";
		private const string RmiName_ReplyItemLevelUp="ReplyItemLevelUp";
		private const string RmiName_ReplyItemEnchantUp="ReplyItemEnchantUp";
		private const string RmiName_ReplyItemUseExpPotion="ReplyItemUseExpPotion";
		private const string RmiName_ReplyItemUseUseHPPotion="ReplyItemUseUseHPPotion";
		private const string RmiName_ReplyUseDrawTicket="ReplyUseDrawTicket";
		private const string RmiName_ReplyUsePackageItem="ReplyUsePackageItem";

		private const string RmiName_ReplyHeroNew="ReplyHeroNew";
		private const string RmiName_ReplyHeroInformation="ReplyHeroInformation";
		private const string RmiName_ReplyHeroEquip="ReplyHeroEquip";

		private const string RmiName_ReplyMercenaryNew="ReplyMercenaryNew";
		private const string RmiName_ReplyMercenaryInformation="ReplyMercenaryInformation";
		private const string RmiName_ReplyMercenaryEquip="ReplyMercenaryEquip";
		private const string RmiName_ReplyMercenaryEnchantUp="ReplyMercenaryEnchantUp";
		private const string RmiName_ReplyMercenaryGradeUp="ReplyMercenaryGradeUp";
		private const string RmiName_ReplyMercenaryFusion="ReplyMercenaryFusion";
		private const string RmiName_ReplyMercenarySell="ReplyMercenarySell";

		private const string RmiName_ReplyTransNew="ReplyTransNew";
		private const string RmiName_ReplyTransInformation="ReplyTransInformation";
		private const string RmiName_ReplyTransEnchantUp="ReplyTransEnchantUp";
		private const string RmiName_ReplyTransGradeUp="ReplyTransGradeUp";

		/// <summary>
		/// Shop and draw call names. Several differ only by a suffix, such as _CASH or FreeTime, so
		/// a typo here would pass the wrong label to RmiSend without any compile error.
		/// </summary>
		private const string RmiName_ReplyShopNormalGetList="ReplyShopNormalGetList";
		private const string RmiName_ReplyShopNormalBuyItem="ReplyShopNormalBuyItem";
		private const string RmiName_ReplyShopNormalRefreshList_CASH="ReplyShopNormalRefreshList_CASH";
		private const string RmiName_ReplyDrawHeroItemFreeTime="ReplyDrawHeroItemFreeTime";
		private const string RmiName_ReplyDrawMercenaryItemFreeTime="ReplyDrawMercenaryItemFreeTime";
		private const string RmiName_ReplyDrawFreeHeroItem="ReplyDrawFreeHeroItem";
		private const string RmiName_ReplyDrawHeroItem="ReplyDrawHeroItem";
		private const string RmiName_ReplyDrawFreeMercenaryItem="ReplyDrawFreeMercenaryItem";
		private const string RmiName_ReplyDrawMercenaryItem="ReplyDrawMercenaryItem";
		private const string RmiName_ReplyDrawMercenaryGetFreeTime="ReplyDrawMercenaryGetFreeTime";
		private const string RmiName_ReplyDrawFreeMercenary="ReplyDrawFreeMercenary";
		private const string RmiName_ReplyDrawMercenary="ReplyDrawMercenary";
		private const string RmiName_ReplyDrawMercenaryVIP="ReplyDrawMercenaryVIP";

		private const string RmiName_ReplyStagePlayStart="ReplyStagePlayStart";
		private const string RmiName_ReplyStageGetSave="ReplyStageGetSave";
		private const string RmiName_ReplyStageUseTreasure="ReplyStageUseTreasure";
		private const string RmiName_ReplyStageClear="ReplyStageClear";
		private const string RmiName_ReplyStageClearFastAuto="ReplyStageClearFastAuto";
		private const string RmiName_ReplyStageClearCheat="ReplyStageClearCheat";
		private const string RmiName_ReplyStageClearFastAutoFiveTimes="ReplyStageClearFastAutoFiveTimes";

		private const string RmiName_ReplyRandomMonsterReward="ReplyRandomMonsterReward";

		private const string RmiName_ReplyHeroRevive="ReplyHeroRevive";

		private const string RmiName_ReplyPvpMyRecord="ReplyPvpMyRecord";
		private const string RmiName_ReplyPvpRankList="ReplyPvpRankList";
		private const string RmiName_ReplyPvp4List="ReplyPvp4List";
		private const string RmiName_ReplyPVPPlayStart="ReplyPVPPlayStart";
		private const string RmiName_ReplyPvpSendResult="ReplyPvpSendResult";
		private const string RmiName_ReplyPvpRankReward="ReplyPvpRankReward";
		private const string RmiName_NotifyPvpOpen="NotifyPvpOpen";
		private const string RmiName_ReplyPvpTime="ReplyPvpTime";

		private const string RmiName_ReplySpecialPlayStart="ReplySpecialPlayStart";
		private const string RmiName_ReplySpecialClear="ReplySpecialClear";
		private const string RmiName_ReplyDailyPlayStart="ReplyDailyPlayStart";
		private const string RmiName_ReplyDailyClear="ReplyDailyClear";

		private const string RmiName_ReplyInfinityPlayStart="ReplyInfinityPlayStart";
		private const string RmiName_ReplyInfinityClear="ReplyInfinityClear";
		private const string RmiName_ReplyInfinityInfo="ReplyInfinityInfo";
		private const string RmiName_ReplyInfinityPointRewardInfo="ReplyInfinityPointRewardInfo";
		private const string RmiName_ReplyInfinityPointRewardGet="ReplyInfinityPointRewardGet";
		private const string RmiName_ReplyInfinityRankRewardGet="ReplyInfinityRankRewardGet";
		private const string RmiName_ReplyInfinityRankList="ReplyInfinityRankList";

		/// <summary>
		/// Unlike the other declarations, these three put spaces around the equals sign. The values
		/// still follow the same rule of matching the field name after RmiName_.
		/// </summary>
		private const string RmiName_ReplySpecialLowStageEnterClear = "ReplySpecialLowStageEnterClear";		
		private const string RmiName_ReplySpecialHighStageEnterClear = "ReplySpecialHighStageEnterClear";		
		private const string RmiName_ReplyDailyStageEnterClear = "ReplyDailyStageEnterClear";		

		private const string RmiName_ReplyExShopMahonGetList="ReplyExShopMahonGetList";
		private const string RmiName_ReplyExShopMahonRefreshList_CASH="ReplyExShopMahonRefreshList_CASH";
		private const string RmiName_ReplyExShopMahonChange="ReplyExShopMahonChange";
		private const string RmiName_ReplyExMahon="ReplyExMahon";
		private const string RmiName_ReplyExShopItemGetList="ReplyExShopItemGetList";
		private const string RmiName_ReplyExShopItemRefreshList_CASH="ReplyExShopItemRefreshList_CASH";
		private const string RmiName_ReplyExShopItemChange="ReplyExShopItemChange";
		private const string RmiName_ReplyExShopStadiumGetList="ReplyExShopStadiumGetList";
		private const string RmiName_ReplyExShopStadiumRefreshList_CASH="ReplyExShopStadiumRefreshList_CASH";
		private const string RmiName_ReplyExShopStadiumChange="ReplyExShopStadiumChange";
		private const string RmiName_ReplyExShopWorldbossGetList="ReplyExShopWorldbossGetList";
		private const string RmiName_ReplyExShopWorldbossRefreshList_CASH="ReplyExShopWorldbossRefreshList_CASH";
		private const string RmiName_ReplyExShopWorldbossChange="ReplyExShopWorldbossChange";
		private const string RmiName_ReplyExShopBuyVIPGiftBox="ReplyExShopBuyVIPGiftBox";
		private const string RmiName_ReplyExShopBuyCash="ReplyExShopBuyCash";
		private const string RmiName_ReplyExShopBuyCashConfirm="ReplyExShopBuyCashConfirm";
		private const string RmiName_ReplyExShopBuyGoldByCash="ReplyExShopBuyGoldByCash";
		private const string RmiName_ReplyExShopBuyStaminaByCash="ReplyExShopBuyStaminaByCash";
		private const string RmiName_ReplyExShopBuyPackage="ReplyExShopBuyPackage";
		private const string RmiName_ReplyExShopBuyPackageConfirm="ReplyExShopBuyPackageConfirm";

		private const string RmiName_ReplySkillGetlist="ReplySkillGetlist";
		private const string RmiName_ReplySkillLevelUp="ReplySkillLevelUp";
		private const string RmiName_ReplySkillEquip="ReplySkillEquip";

		/// <summary>
		/// World boss call names. The Notify-prefixed entry sits in the same group as the Reply
		/// ones, since the grouping follows feature rather than call kind.
		/// </summary>
		private const string RmiName_ReplyWorldUserBossGetBaseInfo="ReplyWorldUserBossGetBaseInfo";
		private const string RmiName_ReplyWorldUserBossGetBattleLog="ReplyWorldUserBossGetBattleLog";
		private const string RmiName_ReplyWorldUserBossPlayStart="ReplyWorldUserBossPlayStart";
		private const string RmiName_ReplyWorldUserBossClear="ReplyWorldUserBossClear";
		private const string RmiName_NotifyWorldUserBossEventOpen="NotifyWorldUserBossEventOpen";
		private const string RmiName_ReplyWorldUserBossTime="ReplyWorldUserBossTime";
		private const string RmiName_ReplyWorldUserBossRankList="ReplyWorldUserBossRankList";
		private const string RmiName_ReplyWorldUserBossGetRankReward="ReplyWorldUserBossGetRankReward";
		
		private const string RmiName_ReplyMissionClear="ReplyMissionClear";
		private const string RmiName_ReplyMissionExpireUpdate="ReplyMissionExpireUpdate";
		private const string RmiName_NotifyMissionInfomation="NotifyMissionInfomation";
		private const string RmiName_NotifyPostInfomation="NotifyPostInfomation";

		private const string RmiName_ReplyReceivePost="ReplyReceivePost";

		private const string RmiName_ReplyFriendList="ReplyFriendList";
		private const string RmiName_NotifyFriendInfomation="NotifyFriendInfomation";
		private const string RmiName_NotifyFriendConnectionInfo="NotifyFriendConnectionInfo";
		private const string RmiName_ReplyFriending="ReplyFriending";
		private const string RmiName_NotifyFriendAdd="NotifyFriendAdd";
		private const string RmiName_NotifyFriendRequestList="NotifyFriendRequestList";
		private const string RmiName_ReplyFriendingReject="ReplyFriendingReject";
		private const string RmiName_NotifyFriendRemove="NotifyFriendRemove";
		private const string RmiName_ReplyRecommendFriends="ReplyRecommendFriends";
		private const string RmiName_ReplySearchUserByNick="ReplySearchUserByNick";
		private const string RmiName_NotifySocialPointGift="NotifySocialPointGift";
		private const string RmiName_ReplySocialPointGift="ReplySocialPointGift";

		private const string RmiName_NotifyAttendanceInfo="NotifyAttendanceInfo";

		private const string RmiName_NotifyChatServerInfo="NotifyChatServerInfo";
		private const string RmiName_ReplyChatWisper="ReplyChatWisper";
		private const string RmiName_ReplyChannelSelect="ReplyChannelSelect";

		private const string RmiName_ReplyFarmRecord="ReplyFarmRecord";
		private const string RmiName_ReplyPlunderList="ReplyPlunderList";
		private const string RmiName_ReplyFarmStart="ReplyFarmStart";
		private const string RmiName_ReplyFarmComplete="ReplyFarmComplete";
		private const string RmiName_ReplyFarmPlunderStart="ReplyFarmPlunderStart";
		private const string RmiName_ReplyFarmPlunderResult="ReplyFarmPlunderResult";
		private const string RmiName_ReplyFarmBuyPlunderAttackCnt="ReplyFarmBuyPlunderAttackCnt";
		private const string RmiName_ReplyRevengeStart="ReplyRevengeStart";
		private const string RmiName_ReplyRevengeResult="ReplyRevengeResult";
		private const string RmiName_NotifyFarmRevenge="NotifyFarmRevenge";
		private const string RmiName_NotifyFarmTimeComplete="NotifyFarmTimeComplete";
		private const string RmiName_ReplyFarmPlunderLog="ReplyFarmPlunderLog";

		private const string RmiName_ReplyAccountDropOut="ReplyAccountDropOut";

		private const string RmiName_ReplyCouponReward="ReplyCouponReward";
		private const string RmiName_ReplyCouponEventInfo="ReplyCouponEventInfo";
		private const string RmiName_ReplyEventInfoURL="ReplyEventInfoURL";

		private const string RmiName_NotifyEventStart="NotifyEventStart";
		private const string RmiName_NotifyEventEnd="NotifyEventEnd";
		private const string RmiName_ReplyEventClear="ReplyEventClear";

		private const string RmiName_ReplyUserGetTotalShopCount="ReplyUserGetTotalShopCount";

		private const string RmiName_ReplyUsePlayPoint="ReplyUsePlayPoint";

		private const string RmiName_ReplyItemInvenExpand="ReplyItemInvenExpand";
		private const string RmiName_ReplyMercenaryInvenExpand="ReplyMercenaryInvenExpand";
		private const string RmiName_ReplyAllReceivePost="ReplyAllReceivePost";

		/// <summary>
		/// The last two names in the table are notifications, not replies.
		/// </summary>
		private const string RmiName_NotifyAllClientKick="NotifyAllClientKick";
		private const string RmiName_NotifyAllClientNotify="NotifyAllClientNotify";

		
		/// <summary>
		/// The constructor only chains to the RmiProxy base constructor and sets no state of its
		/// own. The base.core object used by every send method below is reached through the base
		/// class, not assigned here.
		/// </summary>
		public Proxy() :base()
		{
		}

		/// <summary>
		/// RmiName_First aliases the name of the call with ID 15001, which is the lowest ID among
		/// the send methods in this class.
		/// </summary>
		private	const string RmiName_First=RmiName_ReplySystemVersion;
		// RMI invocation (send) methods.

		public bool ReplySystemVersion(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Result)
		{
			// A fresh Message is created for every send, so no buffer is shared between calls or
			// between the two overloads of a method.
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			// The packet mode is copied from the core before anything is written, so the message
			// is built in the mode the core currently reports.
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			// The RmiID is written first so the receiver can tell which call follows before it
			// reads any arguments. Changing this literal without changing the matching ID in
			// RmiSend below would make the two disagree.
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15001);
			__msg_internal.Write(tempRmiID_internal);
			// Result is the only argument, so the message is the ID followed by one int.
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);

			// The single-host overload wraps its target in a one-element array because RmiSend
			// takes an array of hosts. Apart from that it matches the array overload byte for
			// byte.
			Nettention.Proud.HostID[] remotes=new Nettention.Proud.HostID[1];
			remotes[0]=remote;
			// The same ID literal, 15001, is passed to RmiSend along with the name constant. The
			// bool that RmiSend returns goes back to the caller unchanged.
			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplySystemVersion,(Nettention.Proud.RmiID)15001);
		}

		/// <summary>
		/// This array overload sends one message to every HostID in remotes in a single RmiSend
		/// call, instead of building the message once per host.
		/// </summary>
		public bool ReplySystemVersion(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int Result)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15001);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);

			// Because no wrapping happens here, the caller's array goes straight to RmiSend.
			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplySystemVersion,(Nettention.Proud.RmiID)15001);
		}
		/// <summary>
		/// Sends a single int under ID 15002. Its layout is identical to ReplySystemVersion's, so
		/// only the ID and name tell the two apart on the wire.
		/// </summary>
		public bool NotifyError(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Result)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			// The ID 15002 must match the literal passed to RmiSend at the end of this method. The
			// two are written separately in the code, so both have to change together.
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15002);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);

			Nettention.Proud.HostID[] remotes=new Nettention.Proud.HostID[1];
			remotes[0]=remote;
			// Like every single-host overload here, this allocates a new one-element array per
			// call before handing the message to RmiSend.
			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_NotifyError,(Nettention.Proud.RmiID)15002);
		}

		/// <summary>
		/// The array form of NotifyError writes the same bytes as the single-host form; only the
		/// recipient list differs.
		/// </summary>
		public bool NotifyError(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int Result)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15002);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);

			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_NotifyError,(Nettention.Proud.RmiID)15002);
		}
		/// <summary>
		/// Writes three fields after ID 15003: Result as an int, then Nick as a string, then
		/// LoginType as a byte. For example, Result 0, Nick "abc" and LoginType 1 go out in exactly
		/// that order.
		/// </summary>
		public bool ReplyLogin(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Result,string Nick,byte LoginType)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15003);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			// The string goes between the two fixed-size fields, so the receiver must read the
			// int, then the string, then the byte. Swapping the Nick and LoginType writes would
			// misalign every field after the int.
			Nettention.Proud.Marshaler.Write(__msg_internal,Nick);
			Nettention.Proud.Marshaler.Write(__msg_internal,LoginType);

			Nettention.Proud.HostID[] remotes=new Nettention.Proud.HostID[1];
			remotes[0]=remote;
			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyLogin,(Nettention.Proud.RmiID)15003);
		}

		/// <summary>
		/// The array overload uses the same three-field layout as the single-host ReplyLogin and
		/// differs only in taking its recipients as an array.
		/// </summary>
		public bool ReplyLogin(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int Result,string Nick,byte LoginType)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15003);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			Nettention.Proud.Marshaler.Write(__msg_internal,Nick);
			Nettention.Proud.Marshaler.Write(__msg_internal,LoginType);

			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyLogin,(Nettention.Proud.RmiID)15003);
		}
		/// <summary>
		/// Shares ReplyLogin's three-field layout, int then string then byte, but is sent under ID
		/// 15004. Only the ID lets the receiver tell the two apart.
		/// </summary>
		public bool ReplyGooglePlusLogin(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Result,string Nick,byte LoginType)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15004);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			// The nickname is marshaled exactly as ReplyLogin marshals it, so both calls can be
			// decoded by the same read sequence once the ID has been checked.
			Nettention.Proud.Marshaler.Write(__msg_internal,Nick);
			Nettention.Proud.Marshaler.Write(__msg_internal,LoginType);

			Nettention.Proud.HostID[] remotes=new Nettention.Proud.HostID[1];
			remotes[0]=remote;
			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyGooglePlusLogin,(Nettention.Proud.RmiID)15004);
		}

		/// <summary>
		/// The array form for ID 15004 builds the message the same way and passes remotes through
		/// to RmiSend unchanged.
		/// </summary>
		public bool ReplyGooglePlusLogin(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int Result,string Nick,byte LoginType)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15004);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			Nettention.Proud.Marshaler.Write(__msg_internal,Nick);
			Nettention.Proud.Marshaler.Write(__msg_internal,LoginType);

			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyGooglePlusLogin,(Nettention.Proud.RmiID)15004);
		}
		/// <summary>
		/// Uses ID 15005 with the same int, string, byte order. The string parameter is named
		/// GuestNick here, but it occupies the same position as Nick in the calls above.
		/// </summary>
		public bool ReplyGuestLogin(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Result,string GuestNick,byte LoginType)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15005);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			Nettention.Proud.Marshaler.Write(__msg_internal,GuestNick);
			Nettention.Proud.Marshaler.Write(__msg_internal,LoginType);

			Nettention.Proud.HostID[] remotes=new Nettention.Proud.HostID[1];
			remotes[0]=remote;
			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyGuestLogin,(Nettention.Proud.RmiID)15005);
		}

		/// <summary>
		/// This array overload writes GuestNick in second position, matching the single-host
		/// ReplyGuestLogin.
		/// </summary>
		public bool ReplyGuestLogin(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int Result,string GuestNick,byte LoginType)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15005);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			Nettention.Proud.Marshaler.Write(__msg_internal,GuestNick);
			Nettention.Proud.Marshaler.Write(__msg_internal,LoginType);

			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyGuestLogin,(Nettention.Proud.RmiID)15005);
		}
		/// <summary>
		/// ReplyUserNew under ID 15006 repeats the three-field login layout.
		/// </summary>
		public bool ReplyUserNew(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Result,string Nick,byte LoginType)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15006);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			Nettention.Proud.Marshaler.Write(__msg_internal,Nick);
			Nettention.Proud.Marshaler.Write(__msg_internal,LoginType);

			Nettention.Proud.HostID[] remotes=new Nettention.Proud.HostID[1];
			remotes[0]=remote;
			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyUserNew,(Nettention.Proud.RmiID)15006);
		}

		/// <summary>
		/// The array overload keeps the field order Result, Nick, LoginType, so any change to the
		/// order must be made in both overloads.
		/// </summary>
		public bool ReplyUserNew(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int Result,string Nick,byte LoginType)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15006);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			Nettention.Proud.Marshaler.Write(__msg_internal,Nick);
			Nettention.Proud.Marshaler.Write(__msg_internal,LoginType);

			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyUserNew,(Nettention.Proud.RmiID)15006);
		}
		/// <summary>
		/// Under ID 15007 this again writes Result, GuestNick and LoginType in the login layout.
		/// </summary>
		public bool ReplyUserNewGuest(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Result,string GuestNick,byte LoginType)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15007);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			Nettention.Proud.Marshaler.Write(__msg_internal,GuestNick);
			Nettention.Proud.Marshaler.Write(__msg_internal,LoginType);

			Nettention.Proud.HostID[] remotes=new Nettention.Proud.HostID[1];
			remotes[0]=remote;
			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyUserNewGuest,(Nettention.Proud.RmiID)15007);
		}

		/// <summary>
		/// The array form of ReplyUserNewGuest differs from the single-host form only in how
		/// recipients are supplied.
		/// </summary>
		public bool ReplyUserNewGuest(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int Result,string GuestNick,byte LoginType)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15007);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			Nettention.Proud.Marshaler.Write(__msg_internal,GuestNick);
			Nettention.Proud.Marshaler.Write(__msg_internal,LoginType);

			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyUserNewGuest,(Nettention.Proud.RmiID)15007);
		}
		/// <summary>
		/// Sends only the Result int under ID 15008.
		/// </summary>
		public bool ReplyCreateNick(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Result)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15008);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);

			Nettention.Proud.HostID[] remotes=new Nettention.Proud.HostID[1];
			remotes[0]=remote;
			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyCreateNick,(Nettention.Proud.RmiID)15008);
		}

		/// <summary>
		/// Like the other array overloads, this one passes remotes to RmiSend exactly as the caller
		/// gave it.
		/// </summary>
		public bool ReplyCreateNick(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int Result)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15008);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);

			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyCreateNick,(Nettention.Proud.RmiID)15008);
		}
		/// <summary>
		/// After Result, a Nettention.Proud.ByteArray is written as one marshaled field. Its
		/// contents are opaque here, and the receiver must read it as a ByteArray in second
		/// position.
		/// </summary>
		public bool ReplyChangeNick(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15009);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			// The Packet argument is marshaled as a whole after the int. Whatever structure its
			// bytes have is up to the code that filled it, not this method.
			Nettention.Proud.Marshaler.Write(__msg_internal,Packet);

			Nettention.Proud.HostID[] remotes=new Nettention.Proud.HostID[1];
			remotes[0]=remote;
			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyChangeNick,(Nettention.Proud.RmiID)15009);
		}

		/// <summary>
		/// The array form for ID 15009 writes the same int-then-ByteArray layout.
		/// </summary>
		public bool ReplyChangeNick(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int Result,Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15009);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			Nettention.Proud.Marshaler.Write(__msg_internal,Packet);

			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyChangeNick,(Nettention.Proud.RmiID)15009);
		}
		/// <summary>
		/// Under ID 15010 the message carries two values: Result as an int, then CheckResult as a
		/// bool. The receiver reads them in that order.
		/// </summary>
		public bool ReplyChangeNickCheck(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Result,bool CheckResult)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15010);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			// CheckResult is sent in addition to Result, so the receiver gets both the int and the
			// bool.
			Nettention.Proud.Marshaler.Write(__msg_internal,CheckResult);

			Nettention.Proud.HostID[] remotes=new Nettention.Proud.HostID[1];
			remotes[0]=remote;
			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyChangeNickCheck,(Nettention.Proud.RmiID)15010);
		}

		/// <summary>
		/// The array overload of ReplyChangeNickCheck marshals the same int and bool after ID
		/// 15010.
		/// </summary>
		public bool ReplyChangeNickCheck(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int Result,bool CheckResult)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15010);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);
			Nettention.Proud.Marshaler.Write(__msg_internal,CheckResult);

			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyChangeNickCheck,(Nettention.Proud.RmiID)15010);
		}
		/// <summary>
		/// Sends only Result under ID 15011, which is the highest RmiID among the send methods in
		/// this class.
		/// </summary>
		public bool ReplyAccountTransfer(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Result)
		{
			Nettention.Proud.Message __msg_internal=new Nettention.Proud.Message();
			__msg_internal.SimplePacketMode=base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID tempRmiID_internal=(Nettention.Proud.RmiID)(15011);
			__msg_internal.Write(tempRmiID_internal);
			Nettention.Proud.Marshaler.Write(__msg_internal,Result);

			// As in every single-host overload here, the one remote is placed at index 0 of a new
			// array before the message is handed to RmiSend.
			Nettention.Proud.HostID[] remotes=new Nettention.Proud.HostID[1];
			remotes[0]=remote;
			// The name constant and the ID 15011 passed here must stay paired with the ID written
			// into the message above.
			return RmiSend(remotes,rmiContext,__msg_internal,RmiName_ReplyAccountTransfer,(Nettention.Proud.RmiID)15011);
		}
	} // Proxy
} // namespace EpicHeroS2C
