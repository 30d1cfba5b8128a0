using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace EpicHeroC2S
{
	internal partial class Stub : RmiStub
	{
		/// <summary>
		/// The base RmiStub reads this list to learn which message IDs this stub answers. Adding or
		/// removing a delegate here without the matching change in Common.RmiIDList puts the two
		/// out of step.
		/// </summary>
		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; }}
	/// <summary>
	/// Every delegate in this class has one shape. remote is the HostID of the sending peer and
	/// rmiContext is ProudNet's per-call context. The parameters after them are the message's own
	/// fields, and the bool result goes back to the stub as the handler's outcome. Changing a
	/// field's type or position changes the message contract, so sender and receiver have to change
	/// together.
	/// </summary>
	public delegate bool NotifyGamePlayStatusDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, NetDungeonPlayStatusData PlayData);
	/// <summary>
	/// Int32 here is the same type as System.Int32 in the other delegates, through the using System
	/// directive, so the mixed spelling does not change the signature. The character is identified
	/// by characterType together with characterID.
	/// </summary>
	public delegate bool NotifyInfinityDeathInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Int32 characterType, Int32 characterID, bool isDie);
	/// <summary>
	/// Power is a signed 32-bit value with a largest value of 2,147,483,647. In C#'s default
	/// unchecked arithmetic, adding 1 to that gives -2,147,483,648 rather than an error.
	/// </summary>
	public delegate bool NotifyPowerUpdatedDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Power);
	public delegate bool RequestAccountDropOutDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	/// <summary>
	/// Account comes before Passwd here, as in RequestLogin and RequestUserNew. Both are strings,
	/// so reversing them is not caught at compile time.
	/// </summary>
	public delegate bool RequestAccountTransferDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Account, System.String Passwd);
	public delegate bool RequestAccountTransferToGoogleDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String AuthCode);
	public delegate bool RequestAllReceivePostDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestAttendanceInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	/// <summary>
	/// Nick arrives as a String, so an empty or null value fits the type. No length or character
	/// limit is set by the signature, and the same holds for the Nick parameters of
	/// RequestChangeNick, RequestCreateNick, RequestFriending and RequestSearchUserByNick.
	/// </summary>
	public delegate bool RequestChangeNickCheckDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Nick);
	public delegate bool RequestChangeNickDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Nick);
	public delegate bool RequestChannelSelectDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ChannelNum);
	public delegate bool RequestCouponEventInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	/// <summary>
	/// CouponType is a byte, so only 0 to 255 fit, while the coupon text itself is an unbounded
	/// String.
	/// </summary>
	public delegate bool RequestCouponRewardDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte CouponType, System.String Coupon);
	public delegate bool RequestCreateNickDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Nick);
	public delegate bool RequestDailyClearDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID);
	public delegate bool RequestDailyPlayStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID);
	public delegate bool RequestDailyStageEnterClearDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestDrawFreeHeroItemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestDrawFreeMercenaryDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestDrawFreeMercenaryItemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestDrawHeroItemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 DrawRuleID);
	public delegate bool RequestDrawHeroItemFreeTimeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestDrawMercenaryDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 DrawRuleID);
	public delegate bool RequestDrawMercenaryGetFreeTimeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestDrawMercenaryItemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 DrawRuleID);
	public delegate bool RequestDrawMercenaryItemFreeTimeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestDrawMercenaryVIPDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 DrawRuleID);
	/// <summary>
	/// This PVP form has no TeamIdx, so SlotNum alone picks the buff position. The non-PVP form
	/// below also needs the team.
	/// </summary>
	public delegate bool RequestEquipMercenaryForPVPTeamBuffDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte SlotNum, System.Int32 MercenaryIdx);
	/// <summary>
	/// TeamIdx and SlotNum are bytes, so each covers only 0 to 255. An int cast to byte before
	/// sending keeps just its low 8 bits; for example, (byte)258 is 2.
	/// </summary>
	public delegate bool RequestEquipMercenaryForTeamBuffDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte TeamIdx, System.Byte SlotNum, System.Int32 MercenaryIdx);
	public delegate bool RequestEventClearDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 eventID);
	public delegate bool RequestEventInfoURLDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestExMahonDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TargetMahonID, System.Int32 ExMahonCount);
	/// <summary>
	/// The Confirm form carries BillingID together with a Billing string, while
	/// RequestExShopBuyCash carries BillingID alone. RequestExShopBuyPackage and its Confirm form
	/// split their fields the same way.
	/// </summary>
	public delegate bool RequestExShopBuyCashConfirmDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 BillingID, System.String Billing);
	public delegate bool RequestExShopBuyCashDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 BillingID);
	public delegate bool RequestExShopBuyGoldByCashDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ShopID);
	public delegate bool RequestExShopBuyPackageConfirmDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 BillingID, System.String Billing);
	public delegate bool RequestExShopBuyPackageDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 BillingID);
	public delegate bool RequestExShopBuyStaminaByCashDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ShopID);
	public delegate bool RequestExShopBuyVIPGiftBoxDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 GiftID);
	public delegate bool RequestExShopItemChangeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ListIdx);
	public delegate bool RequestExShopItemGetListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestExShopItemRefreshList_CASHDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestExShopMahonChangeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ListIdx);
	public delegate bool RequestExShopMahonGetListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestExShopMahonRefreshList_CASHDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestExShopStadiumChangeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ListIdx);
	public delegate bool RequestExShopStadiumGetListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestExShopStadiumRefreshList_CASHDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestExShopWorldbossChangeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ListIdx);
	public delegate bool RequestExShopWorldbossGetListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestExShopWorldbossRefreshList_CASHDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestFarmBuyPlunderAttackCntDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestFarmCompleteDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestFarmPlunderLogDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	/// <summary>
	/// Plunder result is a single byte with no index. RequestFarmPlunderStart names its target by
	/// PlunderListIdx, but this message carries no such field.
	/// </summary>
	public delegate bool RequestFarmPlunderResultDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte Result);
	public delegate bool RequestFarmPlunderStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 PlunderListIdx);
	public delegate bool RequestFarmRecordDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	/// <summary>
	/// The formation is sent as five fixed positions alongside MapID: Front1, Front2, Middle1,
	/// Middle2 and Back. Their order in the signature is the only thing that maps an index to a
	/// position.
	/// </summary>
	public delegate bool RequestFarmStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MapID, System.Int32 Front1, System.Int32 Front2, System.Int32 Middle1, System.Int32 Middle2, System.Int32 Back);
	/// <summary>
	/// A List&lt;Int32&gt; argument admits an empty list and repeated entries. Nothing in the
	/// signature limits its length, so what zero or duplicate indices mean is up to the handler.
	/// This applies to every list parameter in this class.
	/// </summary>
	public delegate bool RequestFriendInfomationDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<System.Int32> vecFriendIdx);
	public delegate bool RequestFriendListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestFriendRemoveDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 FriendIndex);
	public delegate bool RequestFriendingAcceptDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<System.Int32> vecRequestIdxs);
	public delegate bool RequestFriendingDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Nick);
	public delegate bool RequestFriendingRejectDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<System.Int32> vecRequestIdxs);
	public delegate bool RequestGooglePlusLoginDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String AuthCode);
	public delegate bool RequestGreetingsDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Greetings);
	public delegate bool RequestHeroEquipDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 HeroTableID, System.Int32 iPart, System.Int32 ItemIdx);
	public delegate bool RequestHeroInformationDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 HeroTableID);
	public delegate bool RequestHeroNewDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 HeroID);
	public delegate bool RequestHeroReviveDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestInfinityClearDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID);
	public delegate bool RequestInfinityInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestInfinityPlayStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 stageID);
	public delegate bool RequestInfinityPointRewardGetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 rewardIdx);
	public delegate bool RequestInfinityPointRewardInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestInfinityRankListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 rank);
	public delegate bool RequestInfinityRankRewardGetDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	/// <summary>
	/// Amount is a signed Int32, so the type alone admits zero and negative counts. Any lower bound
	/// is left to the handler, and the same applies to Amount on RequestItemNew, RequestItemSell
	/// and RequestItemUseExpPotion.
	/// </summary>
	public delegate bool RequestItemBuyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemTableID, System.Int32 Amount);
	/// <summary>
	/// Exactly five item indices travel as separate fields. Compounding a different number of items
	/// needs a different message shape, not a different argument count.
	/// </summary>
	public delegate bool RequestItemCompoundDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx1, System.Int32 ItemIdx2, System.Int32 ItemIdx3, System.Int32 ItemIdx4, System.Int32 ItemIdx5);
	public delegate bool RequestItemDecompositionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx);
	public delegate bool RequestItemEnchantUpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx);
	public delegate bool RequestItemInformationDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx);
	public delegate bool RequestItemInvenExpandDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestItemLevelUpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx, System.Int32 TargetLevel);
	public delegate bool RequestItemNewDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemTableID, System.Int32 Amount);
	public delegate bool RequestItemSellDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx, System.Int32 Amount);
	public delegate bool RequestItemUseExpPotionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MercenaryIdx, System.Int32 ItemTableID, System.Int32 Amount);
	public delegate bool RequestItemUseHPPotionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx);
	public delegate bool RequestLoginDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Account, System.String Passwd);
	public delegate bool RequestMercenaryEnchantUpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MercenaryIdx);
	public delegate bool RequestMercenaryEquipDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MercenaryIdx, System.Int32 iPart, System.Int32 ItemIdx);
	/// <summary>
	/// TargetMercenaryIdx, TargetSkillIdx and SourceMercenaryIdx are all plain Int32. Passing
	/// target and source reversed still type-checks, so only the parameter order separates them.
	/// </summary>
	public delegate bool RequestMercenaryFusionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TargetMercenaryIdx, System.Int32 TargetSkillIdx, System.Int32 SourceMercenaryIdx);
	public delegate bool RequestMercenaryGradeUpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MercenaryIdx);
	public delegate bool RequestMercenaryInformationDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MercenaryIdx);
	public delegate bool RequestMercenaryInvenExpandDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestMercenaryNewDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MercenaryTblID);
	/// <summary>
	/// Selling takes a whole list of mercenary indices in one message. An empty list and a list
	/// naming the same index twice both fit the type.
	/// </summary>
	public delegate bool RequestMercenarySellDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<System.Int32> vecMercenaryIdx);
	public delegate bool RequestMissionClearDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MissionID);
	public delegate bool RequestMissionExpireUpdateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MissionID);
	/// <summary>
	/// The opponent is named by nickname string rather than by an index. RequestPvpSendResult also
	/// identifies the opponent by an EnemyNick string.
	/// </summary>
	public delegate bool RequestPVPPlayStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String EnemyNick);
	public delegate bool RequestPVPTeamHeroChangeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 HeroTableID);
	/// <summary>
	/// Merc1Idx and Merc2Idx share a type, so an exchanged pair compiles unchanged. The same holds
	/// for RequestTeamMercenaryChange.
	/// </summary>
	public delegate bool RequestPVPTeamMercenaryChangeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Merc1Idx, System.Int32 Merc2Idx);
	public delegate bool RequestPVPTeamTransformerChangeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TransIdx);
	public delegate bool RequestPlunderListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Boolean bRefresh);
	public delegate bool RequestPvp4ListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestPvpMyRecordDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestPvpOpenDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	/// <summary>
	/// Page and the rank arguments of the Infinity and world boss rank lists are signed Int32. The
	/// type admits zero and negative values, so any range check is left to the handler.
	/// </summary>
	public delegate bool RequestPvpRankListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Page);
	public delegate bool RequestPvpRankRewardDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	/// <summary>
	/// Tactics and Result are single bytes, so each carries only 0 to 255.
	/// </summary>
	public delegate bool RequestPvpSendResultDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String EnemyNick, System.Byte Tactics, System.Byte Result);
	public delegate bool RequestPvpTimeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestRandomMonsterRewardDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestReceivePostDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 PostIdx);
	public delegate bool RequestRecommendFriendsDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	/// <summary>
	/// Revenge start and result both key on RevengeIdx. The result form adds one byte, 0 to 255.
	/// </summary>
	public delegate bool RequestRevengeResultDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 RevengeIdx, System.Byte Result);
	public delegate bool RequestRevengeStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 RevengeIdx);
	public delegate bool RequestSearchUserByNickDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Nick);
	public delegate bool RequestSelectedItemSellDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<System.Int32> listItem);
	public delegate bool RequestShopNormalBuyItemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ListIdx);
	public delegate bool RequestShopNormalGetListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestShopNormalRefreshList_CASHDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	/// <summary>
	/// Only slots 2 through 5 are carried, as four indices tied to HeroTableID; this message has no
	/// field for a first slot.
	/// </summary>
	public delegate bool RequestSkillEquipDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 HeroTableID, System.Int32 Slot2Idx, System.Int32 Slot3Idx, System.Int32 Slot4Idx, System.Int32 Slot5Idx);
	public delegate bool RequestSkillGetlistDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestSkillLevelUpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 SkillIdx);
	public delegate bool RequestSocialPointGiftDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<System.Int32> vecFriends);
	public delegate bool RequestSpecialClearDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID);
	public delegate bool RequestSpecialHighStageEnterClearDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestSpecialLowStageEnterClearDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestSpecialPlayStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID);
	public delegate bool RequestStageClearCheatDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID);
	public delegate bool RequestStageClearDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID);
	public delegate bool RequestStageClearFastAutoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID);
	public delegate bool RequestStageClearFastAutoFiveTimesDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID);
	public delegate bool RequestStageGetSaveDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Theme);
	public delegate bool RequestStagePlayStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID);
	public delegate bool RequestStageUseTreasureDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Theme, System.Int32 Kind);
	/// <summary>
	/// Type, Major, Minor, Build and RMICnt are five Int32 fields in this order. Because they share
	/// one type, swapping two of them still compiles with no error. Only the position tells them
	/// apart.
	/// </summary>
	public delegate bool RequestSystemVersionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Type, System.Int32 Major, System.Int32 Minor, System.Int32 Build, System.Int32 RMICnt);
	public delegate bool RequestTeamBuffSlotOpenDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	/// <summary>
	/// TeamIdx is a byte here too. A team number above 255 cannot be expressed by this message, and
	/// the same applies to RequestTeamMercenaryChange and RequestTeamTransformerChange.
	/// </summary>
	public delegate bool RequestTeamHeroChangeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte TeamIdx, System.Int32 HeroTableID);
	public delegate bool RequestTeamInformationDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestTeamMercenaryChangeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte TeamIdx, System.Int32 Merc1Idx, System.Int32 Merc2Idx);
	public delegate bool RequestTeamTransformerChangeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte TeamIdx, System.Int32 TransIdx);
	public delegate bool RequestTransEnchantUpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TransIdx);
	public delegate bool RequestTransGradeUpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TransIdx);
	public delegate bool RequestTransInformationDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TransIdx);
	public delegate bool RequestTransNewDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TransTableID);
	public delegate bool RequestTutorialClearDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TutorialID);
	/// <summary>
	/// Type is a byte, 0 to 255, sent alongside the Int32 TutorialID.
	/// </summary>
	public delegate bool RequestTutorialDrawDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TutorialID, System.Byte Type);
	public delegate bool RequestTutorialInfomationDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestTutorialSkipDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestTutorialStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TutorialID);
	public delegate bool RequestUseDrawTicketDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx);
	public delegate bool RequestUsePackageItemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 PackageIdx);
	public delegate bool RequestUsePlayPointDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Boolean IsVIP);
	public delegate bool RequestUserBaseInformationDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestUserGetDailyCountDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestUserGetTotalShopCountDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestUserNewDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Account, System.String Passwd, System.Int32 OsType);
	/// <summary>
	/// A guest account is created from DeviceInfo and OsType alone. RequestUserNew instead takes
	/// Account, Passwd and OsType.
	/// </summary>
	public delegate bool RequestUserNewGuestDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String DeviceInfo, System.Int32 OsType);
	public delegate bool RequestVIPInfomationDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestWisperDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String TargetNick, System.String Msg);
	/// <summary>
	/// Damage has the same Int32 ceiling. Adding 200,000,000 to a running total of 2,000,000,000 in
	/// unchecked int arithmetic wraps to -2,094,967,296.
	/// </summary>
	public delegate bool RequestWorldUserBossClearDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Damage);
	public delegate bool RequestWorldUserBossEventOpenDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestWorldUserBossGetBaseInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestWorldUserBossGetBattleLogDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestWorldUserBossGetRankRewardDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestWorldUserBossPlayStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	public delegate bool RequestWorldUserBossRankListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 rank);
	public delegate bool RequestWorldUserBossTimeDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext);
	/// <summary>
	/// The type is spelled RequsetGuestLogin. Every reference must use exactly that spelling, and
	/// renaming it breaks each such reference at compile time.
	/// </summary>
	public delegate bool RequsetGuestLoginDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String DeviceInfo, System.String GuestID);
	}
}
