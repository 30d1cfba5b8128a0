using System.Collections.Generic;
namespace EpicHeroS2C
{
	internal partial class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// The base RmiStub checks incoming message IDs against this list, so it must be the same
		/// table the server uses to number its messages. A message whose ID is missing from
		/// Common.RmiIDList never reaches any handler here, even if its delegate type is declared
		/// below.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
		/// <summary>
		/// Every handler takes the sending host, then the RMI context the message arrived with,
		/// then the message's own fields in the order the server writes them. Reordering, retyping,
		/// adding or dropping a field shifts every later field in that message, so a signature may
		/// change only together with the server's matching declaration. The bool return tells
		/// ProudNet whether the message was handled. Kick and the broadcast notice on the next line
		/// have identical signatures but are separate messages, so a shared handler cannot tell
		/// them apart from its arguments.
		/// </summary>
		public delegate bool NotifyAllClientKickDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int result, string Message );
		public delegate bool NotifyAllClientNotifyDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int result, string Message );
		/// <summary>
		/// Where an int Result comes before a ByteArray Packet, the Packet is a raw payload that
		/// the handler decodes itself. Nothing in this signature ties the Packet's layout to the
		/// Result value, so the two have to be read together by whoever decodes them.
		/// </summary>
		public delegate bool NotifyAttendanceInfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool NotifyChatServerInfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// Carries only a status code. No payload says which request it answers.
		/// </summary>
		public delegate bool NotifyErrorDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		public delegate bool NotifyEventEndDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int eventID );
		/// <summary>
		/// Start carries a clear condition as well as the event ID, while the end message on the
		/// line above carries only the ID. A handler that needs the condition when an event ends
		/// has to keep it from the start message.
		/// </summary>
		public delegate bool NotifyEventStartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int eventID, int clearCondition );
		public delegate bool NotifyFarmRevengeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// Has no fields, so the arrival of the message is itself the whole signal.
		/// </summary>
		public delegate bool NotifyFarmTimeCompleteDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext );
		/// <summary>
		/// Same element type as the friend-list reply further down, but with no Result field. A
		/// handler shared between the two has to cope with the status being absent here.
		/// </summary>
		public delegate bool NotifyFriendAddDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, List<NetFriendInfo_Game> vecFriendList );
		public delegate bool NotifyFriendConnectionInfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, Nettention.Proud.ByteArray Packet );
		public delegate bool NotifyFriendInfomationDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool NotifyFriendRemoveDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, int FriendIndex );
		public delegate bool NotifyFriendRequestListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, List<NetFriendRequestInfo> vecFriendRequest );
		public delegate bool NotifyMissionInfomationDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, List<NetMissionData> vecMissions );
		public delegate bool NotifyPostInfomationDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, List<NetPostData> vecPost );
		/// <summary>
		/// One message both opens and closes PvP. The bool decides which, so a handler must act on
		/// false as well as true.
		/// </summary>
		public delegate bool NotifyPvpOpenDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, bool bOpen );
		public delegate bool NotifySocialPointGiftDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// Like the PvP toggle, a single message covers both opening and closing, depending on
		/// bOpen.
		/// </summary>
		public delegate bool NotifyWorldUserBossEventOpenDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, bool bOpen );
		public delegate bool ReplyAccountDropOutDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		public delegate bool ReplyAccountTransferDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		/// <summary>
		/// Two separate outcomes arrive here: the int Result and the byte TransResult. One does not
		/// imply the other.
		/// </summary>
		public delegate bool ReplyAccountTransferToGoogleDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, byte TransResult );
		public delegate bool ReplyAllReceivePostDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int result, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// CheckResult is the answer to the nickname check and is kept apart from Result, the
		/// status of the request itself.
		/// </summary>
		public delegate bool ReplyChangeNickCheckDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, bool CheckResult );
		public delegate bool ReplyChangeNickDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyChannelSelectDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		/// <summary>
		/// Sends back the target nick and the message text together with the status, so the handler
		/// does not need to keep its own copy of what was sent.
		/// </summary>
		public delegate bool ReplyChatWisperDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, string TargetNick, string Msg );
		public delegate bool ReplyCouponEventInfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, List<NetCouponEventInfo> couponEventList );
		public delegate bool ReplyCouponRewardDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		public delegate bool ReplyCreateNickDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		public delegate bool ReplyDailyClearDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyDailyPlayStartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyDailyStageEnterClearDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyDrawFreeHeroItemDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyDrawFreeMercenaryDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyDrawFreeMercenaryItemDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyDrawHeroItemDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// RemainTime is a plain int. This signature does not fix its unit, and the two other
		/// free-time replies below have the same shape.
		/// </summary>
		public delegate bool ReplyDrawHeroItemFreeTimeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, int RemainTime );
		public delegate bool ReplyDrawMercenaryDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyDrawMercenaryGetFreeTimeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, int RemainTime );
		public delegate bool ReplyDrawMercenaryItemDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyDrawMercenaryItemFreeTimeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, int RemainTime );
		public delegate bool ReplyDrawMercenaryVIPDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// Identical signature to the next line, but a separate message. Keep the two handlers
		/// distinct, or the PvP team and the normal team cannot be told apart.
		/// </summary>
		public delegate bool ReplyEquipMercenaryForPVPTeamBuffDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team );
		public delegate bool ReplyEquipMercenaryForTeamBuffDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team );
		/// <summary>
		/// Rewards arrive as three separate ints rather than a packet. Changing any of them means
		/// changing the order of the fields on both ends.
		/// </summary>
		public delegate bool ReplyEventClearDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int result, int rewardGold, int rewardItemID, int rewardItemCount );
		public delegate bool ReplyEventInfoURLDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, List<string> URLs );
		public delegate bool ReplyExMahonDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopBuyCashConfirmDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopBuyCashDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopBuyGoldByCashDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// Carries a typed shop snapshot instead of raw bytes, so it is decoded by the stub rather
		/// than by the handler. The package purchase on the next line has the same shape.
		/// </summary>
		public delegate bool ReplyExShopBuyPackageConfirmDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, NetTotalShopInfoData totalshopData );
		public delegate bool ReplyExShopBuyPackageDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, NetTotalShopInfoData totalshopData );
		public delegate bool ReplyExShopBuyStaminaByCashDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopBuyVIPGiftBoxDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopItemChangeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopItemGetListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopItemRefreshList_CASHDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopMahonChangeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopMahonGetListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopMahonRefreshList_CASHDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopStadiumChangeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopStadiumGetListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopStadiumRefreshList_CASHDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopWorldbossChangeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopWorldbossGetListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyExShopWorldbossRefreshList_CASHDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyFarmBuyPlunderAttackCntDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyFarmCompleteDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyFarmPlunderLogDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyFarmPlunderResultDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyFarmPlunderStartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyFarmRecordDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyFarmStartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyFriendListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, List<NetFriendInfo_Game> vecFriendList );
		public delegate bool ReplyFriendingDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		public delegate bool ReplyFriendingRejectDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, List<int> vecRequestIdxs );
		/// <summary>
		/// This Google login reply, the guest login reply and the plain login reply share one
		/// shape: status, nick, then a byte login type. They are still three separate messages.
		/// </summary>
		public delegate bool ReplyGooglePlusLoginDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, string Nick, byte LoginType );
		public delegate bool ReplyGreetingsDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyGuestLoginDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, string GuestNick, byte LoginType );
		public delegate bool ReplyHeroEquipDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		public delegate bool ReplyHeroInformationDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, List<HeroInfo> Packet );
		/// <summary>
		/// Carries the player's total cash alongside the new heroes, so a single reply updates both
		/// the currency and the hero list.
		/// </summary>
		public delegate bool ReplyHeroNewDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, int TotalCash, List<HeroInfo> Packet );
		public delegate bool ReplyHeroReviveDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyInfinityClearDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyInfinityInfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyInfinityPlayStartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyInfinityPointRewardGetDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyInfinityPointRewardInfoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyInfinityRankListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyInfinityRankRewardGetDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		/// <summary>
		/// Returns a single typed ItemInfo for the bought item. The new-item reply further down has
		/// the same shape.
		/// </summary>
		public delegate bool ReplyItemBuyDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, ItemInfo NewItem );
		public delegate bool ReplyItemCompoundDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyItemDecompositionDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyItemEnchantUpDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyItemInformationDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, List<ItemInfo> vecItems );
		public delegate bool ReplyItemInvenExpandDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyItemLevelUpDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyItemNewDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, ItemInfo NewItem );
		public delegate bool ReplyItemSellDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyItemUseExpPotionDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyItemUseUseHPPotionDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyLoginDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, string Nick, byte LoginType );
		public delegate bool ReplyMercenaryEnchantUpDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyMercenaryEquipDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyMercenaryFusionDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyMercenaryGradeUpDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyMercenaryInformationDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, List<MercenaryInfo> vecMercenarys );
		public delegate bool ReplyMercenaryInvenExpandDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyMercenaryNewDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyMercenarySellDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyMissionClearDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyMissionExpireUpdateDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		public delegate bool ReplyPVPPlayStartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyPVPTeamHeroChangeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// Mercenary and transformer changes for PvP return the whole TeamInfo, so the handler can
		/// replace its copy of the team instead of patching a single slot.
		/// </summary>
		public delegate bool ReplyPVPTeamMercenaryChangeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team );
		public delegate bool ReplyPVPTeamTransformerChangeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team );
		public delegate bool ReplyPlunderListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyPvp4ListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyPvpMyRecordDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyPvpRankListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyPvpRankRewardDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		public delegate bool ReplyPvpSendResultDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyPvpTimeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyRandomMonsterRewardDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyReceivePostDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// The payload is still raw bytes, only with the parameter named RecommandFriends instead
		/// of Packet. Its position after Result is what matters when decoding.
		/// </summary>
		public delegate bool ReplyRecommendFriendsDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray RecommandFriends );
		public delegate bool ReplyRevengeResultDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyRevengeStartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplySearchUserByNickDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplySelectedItemSellDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyShopNormalBuyItemDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyShopNormalGetListDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyShopNormalRefreshList_CASHDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// Returns the whole HeroInfo after a skill is equipped, not just the slot that changed.
		/// </summary>
		public delegate bool ReplySkillEquipDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, HeroInfo pHero );
		public delegate bool ReplySkillGetlistDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, List<NetSkillData> vecSkills );
		public delegate bool ReplySkillLevelUpDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplySocialPointGiftDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplySpecialClearDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplySpecialHighStageEnterClearDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplySpecialLowStageEnterClearDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplySpecialPlayStartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyStageClearCheatDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyStageClearDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyStageClearFastAutoDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyStageClearFastAutoFiveTimesDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyStageGetSaveDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyStagePlayStartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyStageUseTreasureDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// Carries only a status code, with no payload.
		/// </summary>
		public delegate bool ReplySystemVersionDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		public delegate bool ReplyTeamBuffSlotOpenDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// Like the PvP team replies, the hero, mercenary and transformer changes for the normal
		/// team each return the full TeamInfo.
		/// </summary>
		public delegate bool ReplyTeamHeroChangeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team );
		public delegate bool ReplyTeamInformationDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, List<TeamInfo> vecTeam );
		public delegate bool ReplyTeamMercenaryChangeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team );
		public delegate bool ReplyTeamTransformerChangeDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team );
		public delegate bool ReplyTransEnchantUpDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyTransGradeUpDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyTransInformationDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, List<TransformerInfo> vecTrans );
		public delegate bool ReplyTransNewDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyTutorialClearDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		public delegate bool ReplyTutorialDrawDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
		/// <summary>
		/// The clear list is a list of plain ints. This signature says nothing about their order or
		/// whether duplicates can appear.
		/// </summary>
		public delegate bool ReplyTutorialInfomationDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, List<int> vecClearList );
		public delegate bool ReplyTutorialSkipDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		public delegate bool ReplyTutorialStartDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result );
		public delegate bool ReplyUseDrawTicketDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet );
	}
}
