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

	public RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(Nettention.Proud.BeforeRmiSummary summary) {};
	public RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = delegate(Nettention.Proud.AfterRmiSummary summary) {};

	public RequestSystemVersionDelegate RequestSystemVersion = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Type, System.Int32 Major, System.Int32 Minor, System.Int32 Build, System.Int32 RMICnt) { return false; };
	public RequestLoginDelegate RequestLogin = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Account, System.String Passwd) { return false; };
	public RequestGooglePlusLoginDelegate RequestGooglePlusLogin = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String AuthCode) { return false; };
	public RequsetGuestLoginDelegate RequsetGuestLogin = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String DeviceInfo, System.String GuestID) { return false; };
	public RequestUserNewDelegate RequestUserNew = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Account, System.String Passwd, System.Int32 OsType) { return false; };
	public RequestUserNewGuestDelegate RequestUserNewGuest = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String DeviceInfo, System.Int32 OsType) { return false; };
	public RequestCreateNickDelegate RequestCreateNick = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Nick) { return false; };
	public RequestChangeNickDelegate RequestChangeNick = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Nick) { return false; };
	public RequestGreetingsDelegate RequestGreetings = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Greetings) { return false; };
	public RequestChangeNickCheckDelegate RequestChangeNickCheck = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Nick) { return false; };
	public RequestAccountTransferDelegate RequestAccountTransfer = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Account, System.String Passwd) { return false; };
	public RequestAccountTransferToGoogleDelegate RequestAccountTransferToGoogle = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String AuthCode) { return false; };
	public NotifyPowerUpdatedDelegate NotifyPowerUpdated = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Power) { return false; };
	public RequestUserBaseInformationDelegate RequestUserBaseInformation = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestUserGetDailyCountDelegate RequestUserGetDailyCount = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestVIPInfomationDelegate RequestVIPInfomation = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestTutorialInfomationDelegate RequestTutorialInfomation = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestTutorialClearDelegate RequestTutorialClear = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TutorialID) { return false; };
	public RequestTutorialStartDelegate RequestTutorialStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TutorialID) { return false; };
	public RequestTutorialDrawDelegate RequestTutorialDraw = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TutorialID, System.Byte Type) { return false; };
	public RequestTutorialSkipDelegate RequestTutorialSkip = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestTeamInformationDelegate RequestTeamInformation = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestTeamHeroChangeDelegate RequestTeamHeroChange = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte TeamIdx, System.Int32 HeroTableID) { return false; };
	public RequestTeamTransformerChangeDelegate RequestTeamTransformerChange = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte TeamIdx, System.Int32 TransIdx) { return false; };
	public RequestTeamMercenaryChangeDelegate RequestTeamMercenaryChange = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte TeamIdx, System.Int32 Merc1Idx, System.Int32 Merc2Idx) { return false; };
	public RequestEquipMercenaryForTeamBuffDelegate RequestEquipMercenaryForTeamBuff = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte TeamIdx, System.Byte SlotNum, System.Int32 MercenaryIdx) { return false; };
	public RequestPVPTeamHeroChangeDelegate RequestPVPTeamHeroChange = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 HeroTableID) { return false; };
	public RequestPVPTeamTransformerChangeDelegate RequestPVPTeamTransformerChange = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TransIdx) { return false; };
	public RequestPVPTeamMercenaryChangeDelegate RequestPVPTeamMercenaryChange = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Merc1Idx, System.Int32 Merc2Idx) { return false; };
	public RequestEquipMercenaryForPVPTeamBuffDelegate RequestEquipMercenaryForPVPTeamBuff = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte SlotNum, System.Int32 MercenaryIdx) { return false; };
	public RequestTeamBuffSlotOpenDelegate RequestTeamBuffSlotOpen = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestItemNewDelegate RequestItemNew = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemTableID, System.Int32 Amount) { return false; };
	public RequestItemInformationDelegate RequestItemInformation = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx) { return false; };
	public RequestItemBuyDelegate RequestItemBuy = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemTableID, System.Int32 Amount) { return false; };
	public RequestItemCompoundDelegate RequestItemCompound = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx1, System.Int32 ItemIdx2, System.Int32 ItemIdx3, System.Int32 ItemIdx4, System.Int32 ItemIdx5) { return false; };
	public RequestItemDecompositionDelegate RequestItemDecomposition = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx) { return false; };
	public RequestItemSellDelegate RequestItemSell = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx, System.Int32 Amount) { return false; };
	public RequestSelectedItemSellDelegate RequestSelectedItemSell = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<System.Int32> listItem) { return false; };
	public RequestItemLevelUpDelegate RequestItemLevelUp = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx, System.Int32 TargetLevel) { return false; };
	public RequestItemEnchantUpDelegate RequestItemEnchantUp = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx) { return false; };
	public RequestItemUseExpPotionDelegate RequestItemUseExpPotion = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MercenaryIdx, System.Int32 ItemTableID, System.Int32 Amount) { return false; };
	public RequestItemUseHPPotionDelegate RequestItemUseHPPotion = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx) { return false; };
	public RequestUseDrawTicketDelegate RequestUseDrawTicket = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ItemIdx) { return false; };
	public RequestUsePackageItemDelegate RequestUsePackageItem = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 PackageIdx) { return false; };
	public RequestHeroNewDelegate RequestHeroNew = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 HeroID) { return false; };
	public RequestHeroInformationDelegate RequestHeroInformation = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 HeroTableID) { return false; };
	public RequestHeroEquipDelegate RequestHeroEquip = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 HeroTableID, System.Int32 iPart, System.Int32 ItemIdx) { return false; };
	public RequestMercenaryNewDelegate RequestMercenaryNew = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MercenaryTblID) { return false; };
	public RequestMercenaryInformationDelegate RequestMercenaryInformation = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MercenaryIdx) { return false; };
	public RequestMercenaryEquipDelegate RequestMercenaryEquip = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MercenaryIdx, System.Int32 iPart, System.Int32 ItemIdx) { return false; };
	public RequestMercenaryEnchantUpDelegate RequestMercenaryEnchantUp = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MercenaryIdx) { return false; };
	public RequestMercenaryGradeUpDelegate RequestMercenaryGradeUp = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MercenaryIdx) { return false; };
	public RequestMercenaryFusionDelegate RequestMercenaryFusion = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TargetMercenaryIdx, System.Int32 TargetSkillIdx, System.Int32 SourceMercenaryIdx) { return false; };
	public RequestMercenarySellDelegate RequestMercenarySell = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<System.Int32> vecMercenaryIdx) { return false; };
	public RequestTransNewDelegate RequestTransNew = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TransTableID) { return false; };
	public RequestTransInformationDelegate RequestTransInformation = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TransIdx) { return false; };
	public RequestTransGradeUpDelegate RequestTransGradeUp = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TransIdx) { return false; };
	public RequestTransEnchantUpDelegate RequestTransEnchantUp = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TransIdx) { return false; };
	public RequestShopNormalGetListDelegate RequestShopNormalGetList = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestShopNormalBuyItemDelegate RequestShopNormalBuyItem = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ListIdx) { return false; };
	public RequestShopNormalRefreshList_CASHDelegate RequestShopNormalRefreshList_CASH = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestDrawHeroItemFreeTimeDelegate RequestDrawHeroItemFreeTime = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestDrawMercenaryItemFreeTimeDelegate RequestDrawMercenaryItemFreeTime = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestDrawFreeHeroItemDelegate RequestDrawFreeHeroItem = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestDrawHeroItemDelegate RequestDrawHeroItem = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 DrawRuleID) { return false; };
	public RequestDrawFreeMercenaryItemDelegate RequestDrawFreeMercenaryItem = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestDrawMercenaryItemDelegate RequestDrawMercenaryItem = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 DrawRuleID) { return false; };
	public RequestDrawMercenaryGetFreeTimeDelegate RequestDrawMercenaryGetFreeTime = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestDrawFreeMercenaryDelegate RequestDrawFreeMercenary = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestDrawMercenaryDelegate RequestDrawMercenary = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 DrawRuleID) { return false; };
	public RequestDrawMercenaryVIPDelegate RequestDrawMercenaryVIP = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 DrawRuleID) { return false; };
	public RequestStageGetSaveDelegate RequestStageGetSave = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Theme) { return false; };
	public RequestStageUseTreasureDelegate RequestStageUseTreasure = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Theme, System.Int32 Kind) { return false; };
	public RequestStagePlayStartDelegate RequestStagePlayStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID) { return false; };
	public RequestStageClearDelegate RequestStageClear = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID) { return false; };
	public RequestStageClearFastAutoDelegate RequestStageClearFastAuto = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID) { return false; };
	public RequestStageClearCheatDelegate RequestStageClearCheat = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID) { return false; };
	public RequestStageClearFastAutoFiveTimesDelegate RequestStageClearFastAutoFiveTimes = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID) { return false; };
	public NotifyGamePlayStatusDelegate NotifyGamePlayStatus = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, NetDungeonPlayStatusData PlayData) { return false; };
	public RequestRandomMonsterRewardDelegate RequestRandomMonsterReward = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestHeroReviveDelegate RequestHeroRevive = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestPvpMyRecordDelegate RequestPvpMyRecord = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestPvpRankListDelegate RequestPvpRankList = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Page) { return false; };
	public RequestPvp4ListDelegate RequestPvp4List = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestPVPPlayStartDelegate RequestPVPPlayStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String EnemyNick) { return false; };
	public RequestPvpSendResultDelegate RequestPvpSendResult = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String EnemyNick, System.Byte Tactics, System.Byte Result) { return false; };
	public RequestPvpRankRewardDelegate RequestPvpRankReward = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestPvpOpenDelegate RequestPvpOpen = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestPvpTimeDelegate RequestPvpTime = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestSpecialPlayStartDelegate RequestSpecialPlayStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID) { return false; };
	public RequestSpecialClearDelegate RequestSpecialClear = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID) { return false; };
	public RequestDailyPlayStartDelegate RequestDailyPlayStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID) { return false; };
	public RequestDailyClearDelegate RequestDailyClear = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID) { return false; };
	public RequestInfinityPlayStartDelegate RequestInfinityPlayStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 stageID) { return false; };
	public RequestInfinityClearDelegate RequestInfinityClear = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 StageID) { return false; };
	public NotifyInfinityDeathInfoDelegate NotifyInfinityDeathInfo = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Int32 characterType, Int32 characterID, bool isDie) { return false; };
	public RequestInfinityInfoDelegate RequestInfinityInfo = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestInfinityRankListDelegate RequestInfinityRankList = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 rank) { return false; };
	public RequestInfinityPointRewardInfoDelegate RequestInfinityPointRewardInfo = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestInfinityPointRewardGetDelegate RequestInfinityPointRewardGet = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 rewardIdx) { return false; };
	public RequestInfinityRankRewardGetDelegate RequestInfinityRankRewardGet = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestSpecialLowStageEnterClearDelegate RequestSpecialLowStageEnterClear = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestSpecialHighStageEnterClearDelegate RequestSpecialHighStageEnterClear = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestDailyStageEnterClearDelegate RequestDailyStageEnterClear = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestExShopMahonGetListDelegate RequestExShopMahonGetList = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestExShopMahonRefreshList_CASHDelegate RequestExShopMahonRefreshList_CASH = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestExShopMahonChangeDelegate RequestExShopMahonChange = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ListIdx) { return false; };
	public RequestExMahonDelegate RequestExMahon = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 TargetMahonID, System.Int32 ExMahonCount) { return false; };
	public RequestExShopItemGetListDelegate RequestExShopItemGetList = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestExShopItemRefreshList_CASHDelegate RequestExShopItemRefreshList_CASH = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestExShopItemChangeDelegate RequestExShopItemChange = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ListIdx) { return false; };
	public RequestExShopStadiumGetListDelegate RequestExShopStadiumGetList = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestExShopStadiumRefreshList_CASHDelegate RequestExShopStadiumRefreshList_CASH = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestExShopStadiumChangeDelegate RequestExShopStadiumChange = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ListIdx) { return false; };
	public RequestExShopWorldbossGetListDelegate RequestExShopWorldbossGetList = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestExShopWorldbossRefreshList_CASHDelegate RequestExShopWorldbossRefreshList_CASH = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestExShopWorldbossChangeDelegate RequestExShopWorldbossChange = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ListIdx) { return false; };
	public RequestExShopBuyVIPGiftBoxDelegate RequestExShopBuyVIPGiftBox = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 GiftID) { return false; };
	public RequestExShopBuyCashDelegate RequestExShopBuyCash = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 BillingID) { return false; };
	public RequestExShopBuyCashConfirmDelegate RequestExShopBuyCashConfirm = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 BillingID, System.String Billing) { return false; };
	public RequestExShopBuyGoldByCashDelegate RequestExShopBuyGoldByCash = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ShopID) { return false; };
	public RequestExShopBuyStaminaByCashDelegate RequestExShopBuyStaminaByCash = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ShopID) { return false; };
	public RequestExShopBuyPackageDelegate RequestExShopBuyPackage = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 BillingID) { return false; };
	public RequestExShopBuyPackageConfirmDelegate RequestExShopBuyPackageConfirm = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 BillingID, System.String Billing) { return false; };
	public RequestSkillGetlistDelegate RequestSkillGetlist = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestSkillLevelUpDelegate RequestSkillLevelUp = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 SkillIdx) { return false; };
	public RequestSkillEquipDelegate RequestSkillEquip = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 HeroTableID, System.Int32 Slot2Idx, System.Int32 Slot3Idx, System.Int32 Slot4Idx, System.Int32 Slot5Idx) { return false; };
	public RequestWorldUserBossGetBaseInfoDelegate RequestWorldUserBossGetBaseInfo = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestWorldUserBossGetBattleLogDelegate RequestWorldUserBossGetBattleLog = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestWorldUserBossPlayStartDelegate RequestWorldUserBossPlayStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestWorldUserBossClearDelegate RequestWorldUserBossClear = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 Damage) { return false; };
	public RequestWorldUserBossEventOpenDelegate RequestWorldUserBossEventOpen = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestWorldUserBossTimeDelegate RequestWorldUserBossTime = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestWorldUserBossRankListDelegate RequestWorldUserBossRankList = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 rank) { return false; };
	public RequestWorldUserBossGetRankRewardDelegate RequestWorldUserBossGetRankReward = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestMissionClearDelegate RequestMissionClear = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MissionID) { return false; };
	public RequestMissionExpireUpdateDelegate RequestMissionExpireUpdate = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MissionID) { return false; };
	public RequestReceivePostDelegate RequestReceivePost = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 PostIdx) { return false; };
	public RequestFriendListDelegate RequestFriendList = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestFriendInfomationDelegate RequestFriendInfomation = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<System.Int32> vecFriendIdx) { return false; };
	public RequestFriendingDelegate RequestFriending = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Nick) { return false; };
	public RequestFriendingAcceptDelegate RequestFriendingAccept = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<System.Int32> vecRequestIdxs) { return false; };
	public RequestFriendingRejectDelegate RequestFriendingReject = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<System.Int32> vecRequestIdxs) { return false; };
	public RequestFriendRemoveDelegate RequestFriendRemove = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 FriendIndex) { return false; };
	public RequestRecommendFriendsDelegate RequestRecommendFriends = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestSearchUserByNickDelegate RequestSearchUserByNick = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String Nick) { return false; };
	public RequestSocialPointGiftDelegate RequestSocialPointGift = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<System.Int32> vecFriends) { return false; };
	public RequestAttendanceInfoDelegate RequestAttendanceInfo = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestWisperDelegate RequestWisper = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.String TargetNick, System.String Msg) { return false; };
	public RequestChannelSelectDelegate RequestChannelSelect = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 ChannelNum) { return false; };
	public RequestFarmRecordDelegate RequestFarmRecord = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestPlunderListDelegate RequestPlunderList = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Boolean bRefresh) { return false; };
	public RequestFarmStartDelegate RequestFarmStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 MapID, System.Int32 Front1, System.Int32 Front2, System.Int32 Middle1, System.Int32 Middle2, System.Int32 Back) { return false; };
	public RequestFarmCompleteDelegate RequestFarmComplete = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestFarmPlunderStartDelegate RequestFarmPlunderStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 PlunderListIdx) { return false; };
	public RequestFarmPlunderResultDelegate RequestFarmPlunderResult = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte Result) { return false; };
	public RequestFarmBuyPlunderAttackCntDelegate RequestFarmBuyPlunderAttackCnt = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestRevengeStartDelegate RequestRevengeStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 RevengeIdx) { return false; };
	public RequestRevengeResultDelegate RequestRevengeResult = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 RevengeIdx, System.Byte Result) { return false; };
	public RequestFarmPlunderLogDelegate RequestFarmPlunderLog = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestAccountDropOutDelegate RequestAccountDropOut = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestCouponRewardDelegate RequestCouponReward = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Byte CouponType, System.String Coupon) { return false; };
	public RequestCouponEventInfoDelegate RequestCouponEventInfo = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestEventInfoURLDelegate RequestEventInfoURL = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestEventClearDelegate RequestEventClear = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Int32 eventID) { return false; };
	public RequestUserGetTotalShopCountDelegate RequestUserGetTotalShopCount = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestItemInvenExpandDelegate RequestItemInvenExpand = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestMercenaryInvenExpandDelegate RequestMercenaryInvenExpand = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };
	public RequestUsePlayPointDelegate RequestUsePlayPoint = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Boolean IsVIP) { return false; };
	public RequestAllReceivePostDelegate RequestAllReceivePost = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) { return false; };

		#region process received RMI.
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			Nettention.Proud.HostID remote = pa.RemoteHostID;
			if(remote==Nettention.Proud.HostID.HostID_None)
			{
				ShowUnknownHostIDWarning(remote);
			}

			Nettention.Proud.Message __msg = pa.ReadOnlyMessage;
			int __msg_orginal_offset = __msg.ReadOffset;
			Nettention.Proud.RmiID rmiID = Nettention.Proud.RmiID.RmiID_None;
			if(!__msg.Read(out rmiID))
			{
				__msg.ReadOffset = __msg_orginal_offset;
				return false;
			}

			switch(rmiID)
			{

			case Common.RequestSystemVersion:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 Type;
					Nettention.Proud.Marshaler.Read(__msg, out Type);
					System.Int32 Major;
					Nettention.Proud.Marshaler.Read(__msg, out Major);
					System.Int32 Minor;
					Nettention.Proud.Marshaler.Read(__msg, out Minor);
					System.Int32 Build;
					Nettention.Proud.Marshaler.Read(__msg, out Build);
					System.Int32 RMICnt;
					Nettention.Proud.Marshaler.Read(__msg, out RMICnt);
					core.PostCheckReadMessage(__msg, RmiName_RequestSystemVersion);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Type.ToString() + ",";
						str += Major.ToString() + ",";
						str += Minor.ToString() + ",";
						str += Build.ToString() + ",";
						str += RMICnt.ToString() + ",";
						NotifyCallFromStub(Common.RequestSystemVersion, RmiName_RequestSystemVersion, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestSystemVersion;
						summary.rmiName = RmiName_RequestSystemVersion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestSystemVersion(remote, __rmiContext, Type, Major, Minor, Build, RMICnt );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestSystemVersion);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestSystemVersion;
						summary.rmiName = RmiName_RequestSystemVersion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestLogin:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String Account;
					Nettention.Proud.Marshaler.Read(__msg, out Account);
					System.String Passwd;
					Nettention.Proud.Marshaler.Read(__msg, out Passwd);
					core.PostCheckReadMessage(__msg, RmiName_RequestLogin);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Account.ToString() + ",";
						str += Passwd.ToString() + ",";
						NotifyCallFromStub(Common.RequestLogin, RmiName_RequestLogin, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestLogin;
						summary.rmiName = RmiName_RequestLogin;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestLogin(remote, __rmiContext, Account, Passwd );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestLogin);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestLogin;
						summary.rmiName = RmiName_RequestLogin;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestGooglePlusLogin:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String AuthCode;
					Nettention.Proud.Marshaler.Read(__msg, out AuthCode);
					core.PostCheckReadMessage(__msg, RmiName_RequestGooglePlusLogin);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += AuthCode.ToString() + ",";
						NotifyCallFromStub(Common.RequestGooglePlusLogin, RmiName_RequestGooglePlusLogin, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestGooglePlusLogin;
						summary.rmiName = RmiName_RequestGooglePlusLogin;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestGooglePlusLogin(remote, __rmiContext, AuthCode );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestGooglePlusLogin);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestGooglePlusLogin;
						summary.rmiName = RmiName_RequestGooglePlusLogin;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequsetGuestLogin:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String DeviceInfo;
					Nettention.Proud.Marshaler.Read(__msg, out DeviceInfo);
					System.String GuestID;
					Nettention.Proud.Marshaler.Read(__msg, out GuestID);
					core.PostCheckReadMessage(__msg, RmiName_RequsetGuestLogin);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += DeviceInfo.ToString() + ",";
						str += GuestID.ToString() + ",";
						NotifyCallFromStub(Common.RequsetGuestLogin, RmiName_RequsetGuestLogin, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequsetGuestLogin;
						summary.rmiName = RmiName_RequsetGuestLogin;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequsetGuestLogin(remote, __rmiContext, DeviceInfo, GuestID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequsetGuestLogin);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequsetGuestLogin;
						summary.rmiName = RmiName_RequsetGuestLogin;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestUserNew:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String Account;
					Nettention.Proud.Marshaler.Read(__msg, out Account);
					System.String Passwd;
					Nettention.Proud.Marshaler.Read(__msg, out Passwd);
					System.Int32 OsType;
					Nettention.Proud.Marshaler.Read(__msg, out OsType);
					core.PostCheckReadMessage(__msg, RmiName_RequestUserNew);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Account.ToString() + ",";
						str += Passwd.ToString() + ",";
						str += OsType.ToString() + ",";
						NotifyCallFromStub(Common.RequestUserNew, RmiName_RequestUserNew, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestUserNew;
						summary.rmiName = RmiName_RequestUserNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestUserNew(remote, __rmiContext, Account, Passwd, OsType );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestUserNew);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestUserNew;
						summary.rmiName = RmiName_RequestUserNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestUserNewGuest:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String DeviceInfo;
					Nettention.Proud.Marshaler.Read(__msg, out DeviceInfo);
					System.Int32 OsType;
					Nettention.Proud.Marshaler.Read(__msg, out OsType);
					core.PostCheckReadMessage(__msg, RmiName_RequestUserNewGuest);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += DeviceInfo.ToString() + ",";
						str += OsType.ToString() + ",";
						NotifyCallFromStub(Common.RequestUserNewGuest, RmiName_RequestUserNewGuest, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestUserNewGuest;
						summary.rmiName = RmiName_RequestUserNewGuest;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestUserNewGuest(remote, __rmiContext, DeviceInfo, OsType );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestUserNewGuest);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestUserNewGuest;
						summary.rmiName = RmiName_RequestUserNewGuest;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestCreateNick:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String Nick;
					Nettention.Proud.Marshaler.Read(__msg, out Nick);
					core.PostCheckReadMessage(__msg, RmiName_RequestCreateNick);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Nick.ToString() + ",";
						NotifyCallFromStub(Common.RequestCreateNick, RmiName_RequestCreateNick, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestCreateNick;
						summary.rmiName = RmiName_RequestCreateNick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestCreateNick(remote, __rmiContext, Nick );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestCreateNick);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestCreateNick;
						summary.rmiName = RmiName_RequestCreateNick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestChangeNick:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String Nick;
					Nettention.Proud.Marshaler.Read(__msg, out Nick);
					core.PostCheckReadMessage(__msg, RmiName_RequestChangeNick);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Nick.ToString() + ",";
						NotifyCallFromStub(Common.RequestChangeNick, RmiName_RequestChangeNick, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestChangeNick;
						summary.rmiName = RmiName_RequestChangeNick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestChangeNick(remote, __rmiContext, Nick );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestChangeNick);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestChangeNick;
						summary.rmiName = RmiName_RequestChangeNick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestGreetings:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String Greetings;
					Nettention.Proud.Marshaler.Read(__msg, out Greetings);
					core.PostCheckReadMessage(__msg, RmiName_RequestGreetings);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Greetings.ToString() + ",";
						NotifyCallFromStub(Common.RequestGreetings, RmiName_RequestGreetings, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestGreetings;
						summary.rmiName = RmiName_RequestGreetings;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestGreetings(remote, __rmiContext, Greetings );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestGreetings);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestGreetings;
						summary.rmiName = RmiName_RequestGreetings;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestChangeNickCheck:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String Nick;
					Nettention.Proud.Marshaler.Read(__msg, out Nick);
					core.PostCheckReadMessage(__msg, RmiName_RequestChangeNickCheck);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Nick.ToString() + ",";
						NotifyCallFromStub(Common.RequestChangeNickCheck, RmiName_RequestChangeNickCheck, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestChangeNickCheck;
						summary.rmiName = RmiName_RequestChangeNickCheck;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestChangeNickCheck(remote, __rmiContext, Nick );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestChangeNickCheck);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestChangeNickCheck;
						summary.rmiName = RmiName_RequestChangeNickCheck;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestAccountTransfer:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String Account;
					Nettention.Proud.Marshaler.Read(__msg, out Account);
					System.String Passwd;
					Nettention.Proud.Marshaler.Read(__msg, out Passwd);
					core.PostCheckReadMessage(__msg, RmiName_RequestAccountTransfer);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Account.ToString() + ",";
						str += Passwd.ToString() + ",";
						NotifyCallFromStub(Common.RequestAccountTransfer, RmiName_RequestAccountTransfer, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestAccountTransfer;
						summary.rmiName = RmiName_RequestAccountTransfer;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestAccountTransfer(remote, __rmiContext, Account, Passwd );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestAccountTransfer);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestAccountTransfer;
						summary.rmiName = RmiName_RequestAccountTransfer;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestAccountTransferToGoogle:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String AuthCode;
					Nettention.Proud.Marshaler.Read(__msg, out AuthCode);
					core.PostCheckReadMessage(__msg, RmiName_RequestAccountTransferToGoogle);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += AuthCode.ToString() + ",";
						NotifyCallFromStub(Common.RequestAccountTransferToGoogle, RmiName_RequestAccountTransferToGoogle, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestAccountTransferToGoogle;
						summary.rmiName = RmiName_RequestAccountTransferToGoogle;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestAccountTransferToGoogle(remote, __rmiContext, AuthCode );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestAccountTransferToGoogle);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestAccountTransferToGoogle;
						summary.rmiName = RmiName_RequestAccountTransferToGoogle;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyPowerUpdated:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 Power;
					Nettention.Proud.Marshaler.Read(__msg, out Power);
					core.PostCheckReadMessage(__msg, RmiName_NotifyPowerUpdated);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Power.ToString() + ",";
						NotifyCallFromStub(Common.NotifyPowerUpdated, RmiName_NotifyPowerUpdated, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyPowerUpdated;
						summary.rmiName = RmiName_NotifyPowerUpdated;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyPowerUpdated(remote, __rmiContext, Power );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyPowerUpdated);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyPowerUpdated;
						summary.rmiName = RmiName_NotifyPowerUpdated;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestUserBaseInformation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestUserBaseInformation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestUserBaseInformation, RmiName_RequestUserBaseInformation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestUserBaseInformation;
						summary.rmiName = RmiName_RequestUserBaseInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestUserBaseInformation(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestUserBaseInformation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestUserBaseInformation;
						summary.rmiName = RmiName_RequestUserBaseInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestUserGetDailyCount:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestUserGetDailyCount);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestUserGetDailyCount, RmiName_RequestUserGetDailyCount, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestUserGetDailyCount;
						summary.rmiName = RmiName_RequestUserGetDailyCount;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestUserGetDailyCount(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestUserGetDailyCount);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestUserGetDailyCount;
						summary.rmiName = RmiName_RequestUserGetDailyCount;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestVIPInfomation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestVIPInfomation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestVIPInfomation, RmiName_RequestVIPInfomation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestVIPInfomation;
						summary.rmiName = RmiName_RequestVIPInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestVIPInfomation(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestVIPInfomation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestVIPInfomation;
						summary.rmiName = RmiName_RequestVIPInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTutorialInfomation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestTutorialInfomation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestTutorialInfomation, RmiName_RequestTutorialInfomation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTutorialInfomation;
						summary.rmiName = RmiName_RequestTutorialInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTutorialInfomation(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTutorialInfomation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTutorialInfomation;
						summary.rmiName = RmiName_RequestTutorialInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTutorialClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 TutorialID;
					Nettention.Proud.Marshaler.Read(__msg, out TutorialID);
					core.PostCheckReadMessage(__msg, RmiName_RequestTutorialClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TutorialID.ToString() + ",";
						NotifyCallFromStub(Common.RequestTutorialClear, RmiName_RequestTutorialClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTutorialClear;
						summary.rmiName = RmiName_RequestTutorialClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTutorialClear(remote, __rmiContext, TutorialID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTutorialClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTutorialClear;
						summary.rmiName = RmiName_RequestTutorialClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTutorialStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 TutorialID;
					Nettention.Proud.Marshaler.Read(__msg, out TutorialID);
					core.PostCheckReadMessage(__msg, RmiName_RequestTutorialStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TutorialID.ToString() + ",";
						NotifyCallFromStub(Common.RequestTutorialStart, RmiName_RequestTutorialStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTutorialStart;
						summary.rmiName = RmiName_RequestTutorialStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTutorialStart(remote, __rmiContext, TutorialID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTutorialStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTutorialStart;
						summary.rmiName = RmiName_RequestTutorialStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTutorialDraw:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 TutorialID;
					Nettention.Proud.Marshaler.Read(__msg, out TutorialID);
					System.Byte Type;
					Nettention.Proud.Marshaler.Read(__msg, out Type);
					core.PostCheckReadMessage(__msg, RmiName_RequestTutorialDraw);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TutorialID.ToString() + ",";
						str += Type.ToString() + ",";
						NotifyCallFromStub(Common.RequestTutorialDraw, RmiName_RequestTutorialDraw, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTutorialDraw;
						summary.rmiName = RmiName_RequestTutorialDraw;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTutorialDraw(remote, __rmiContext, TutorialID, Type );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTutorialDraw);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTutorialDraw;
						summary.rmiName = RmiName_RequestTutorialDraw;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTutorialSkip:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestTutorialSkip);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestTutorialSkip, RmiName_RequestTutorialSkip, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTutorialSkip;
						summary.rmiName = RmiName_RequestTutorialSkip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTutorialSkip(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTutorialSkip);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTutorialSkip;
						summary.rmiName = RmiName_RequestTutorialSkip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTeamInformation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestTeamInformation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestTeamInformation, RmiName_RequestTeamInformation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTeamInformation;
						summary.rmiName = RmiName_RequestTeamInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTeamInformation(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTeamInformation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTeamInformation;
						summary.rmiName = RmiName_RequestTeamInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTeamHeroChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Byte TeamIdx;
					Nettention.Proud.Marshaler.Read(__msg, out TeamIdx);
					System.Int32 HeroTableID;
					Nettention.Proud.Marshaler.Read(__msg, out HeroTableID);
					core.PostCheckReadMessage(__msg, RmiName_RequestTeamHeroChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TeamIdx.ToString() + ",";
						str += HeroTableID.ToString() + ",";
						NotifyCallFromStub(Common.RequestTeamHeroChange, RmiName_RequestTeamHeroChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTeamHeroChange;
						summary.rmiName = RmiName_RequestTeamHeroChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTeamHeroChange(remote, __rmiContext, TeamIdx, HeroTableID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTeamHeroChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTeamHeroChange;
						summary.rmiName = RmiName_RequestTeamHeroChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTeamTransformerChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Byte TeamIdx;
					Nettention.Proud.Marshaler.Read(__msg, out TeamIdx);
					System.Int32 TransIdx;
					Nettention.Proud.Marshaler.Read(__msg, out TransIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestTeamTransformerChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TeamIdx.ToString() + ",";
						str += TransIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestTeamTransformerChange, RmiName_RequestTeamTransformerChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTeamTransformerChange;
						summary.rmiName = RmiName_RequestTeamTransformerChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTeamTransformerChange(remote, __rmiContext, TeamIdx, TransIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTeamTransformerChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTeamTransformerChange;
						summary.rmiName = RmiName_RequestTeamTransformerChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTeamMercenaryChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Byte TeamIdx;
					Nettention.Proud.Marshaler.Read(__msg, out TeamIdx);
					System.Int32 Merc1Idx;
					Nettention.Proud.Marshaler.Read(__msg, out Merc1Idx);
					System.Int32 Merc2Idx;
					Nettention.Proud.Marshaler.Read(__msg, out Merc2Idx);
					core.PostCheckReadMessage(__msg, RmiName_RequestTeamMercenaryChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TeamIdx.ToString() + ",";
						str += Merc1Idx.ToString() + ",";
						str += Merc2Idx.ToString() + ",";
						NotifyCallFromStub(Common.RequestTeamMercenaryChange, RmiName_RequestTeamMercenaryChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTeamMercenaryChange;
						summary.rmiName = RmiName_RequestTeamMercenaryChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTeamMercenaryChange(remote, __rmiContext, TeamIdx, Merc1Idx, Merc2Idx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTeamMercenaryChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTeamMercenaryChange;
						summary.rmiName = RmiName_RequestTeamMercenaryChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestEquipMercenaryForTeamBuff:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Byte TeamIdx;
					Nettention.Proud.Marshaler.Read(__msg, out TeamIdx);
					System.Byte SlotNum;
					Nettention.Proud.Marshaler.Read(__msg, out SlotNum);
					System.Int32 MercenaryIdx;
					Nettention.Proud.Marshaler.Read(__msg, out MercenaryIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestEquipMercenaryForTeamBuff);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TeamIdx.ToString() + ",";
						str += SlotNum.ToString() + ",";
						str += MercenaryIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestEquipMercenaryForTeamBuff, RmiName_RequestEquipMercenaryForTeamBuff, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestEquipMercenaryForTeamBuff;
						summary.rmiName = RmiName_RequestEquipMercenaryForTeamBuff;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestEquipMercenaryForTeamBuff(remote, __rmiContext, TeamIdx, SlotNum, MercenaryIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestEquipMercenaryForTeamBuff);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestEquipMercenaryForTeamBuff;
						summary.rmiName = RmiName_RequestEquipMercenaryForTeamBuff;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestPVPTeamHeroChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 HeroTableID;
					Nettention.Proud.Marshaler.Read(__msg, out HeroTableID);
					core.PostCheckReadMessage(__msg, RmiName_RequestPVPTeamHeroChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += HeroTableID.ToString() + ",";
						NotifyCallFromStub(Common.RequestPVPTeamHeroChange, RmiName_RequestPVPTeamHeroChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPVPTeamHeroChange;
						summary.rmiName = RmiName_RequestPVPTeamHeroChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestPVPTeamHeroChange(remote, __rmiContext, HeroTableID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestPVPTeamHeroChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPVPTeamHeroChange;
						summary.rmiName = RmiName_RequestPVPTeamHeroChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestPVPTeamTransformerChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 TransIdx;
					Nettention.Proud.Marshaler.Read(__msg, out TransIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestPVPTeamTransformerChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TransIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestPVPTeamTransformerChange, RmiName_RequestPVPTeamTransformerChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPVPTeamTransformerChange;
						summary.rmiName = RmiName_RequestPVPTeamTransformerChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestPVPTeamTransformerChange(remote, __rmiContext, TransIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestPVPTeamTransformerChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPVPTeamTransformerChange;
						summary.rmiName = RmiName_RequestPVPTeamTransformerChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestPVPTeamMercenaryChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 Merc1Idx;
					Nettention.Proud.Marshaler.Read(__msg, out Merc1Idx);
					System.Int32 Merc2Idx;
					Nettention.Proud.Marshaler.Read(__msg, out Merc2Idx);
					core.PostCheckReadMessage(__msg, RmiName_RequestPVPTeamMercenaryChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Merc1Idx.ToString() + ",";
						str += Merc2Idx.ToString() + ",";
						NotifyCallFromStub(Common.RequestPVPTeamMercenaryChange, RmiName_RequestPVPTeamMercenaryChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPVPTeamMercenaryChange;
						summary.rmiName = RmiName_RequestPVPTeamMercenaryChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestPVPTeamMercenaryChange(remote, __rmiContext, Merc1Idx, Merc2Idx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestPVPTeamMercenaryChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPVPTeamMercenaryChange;
						summary.rmiName = RmiName_RequestPVPTeamMercenaryChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestEquipMercenaryForPVPTeamBuff:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Byte SlotNum;
					Nettention.Proud.Marshaler.Read(__msg, out SlotNum);
					System.Int32 MercenaryIdx;
					Nettention.Proud.Marshaler.Read(__msg, out MercenaryIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestEquipMercenaryForPVPTeamBuff);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += SlotNum.ToString() + ",";
						str += MercenaryIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestEquipMercenaryForPVPTeamBuff, RmiName_RequestEquipMercenaryForPVPTeamBuff, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestEquipMercenaryForPVPTeamBuff;
						summary.rmiName = RmiName_RequestEquipMercenaryForPVPTeamBuff;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestEquipMercenaryForPVPTeamBuff(remote, __rmiContext, SlotNum, MercenaryIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestEquipMercenaryForPVPTeamBuff);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestEquipMercenaryForPVPTeamBuff;
						summary.rmiName = RmiName_RequestEquipMercenaryForPVPTeamBuff;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTeamBuffSlotOpen:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestTeamBuffSlotOpen);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestTeamBuffSlotOpen, RmiName_RequestTeamBuffSlotOpen, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTeamBuffSlotOpen;
						summary.rmiName = RmiName_RequestTeamBuffSlotOpen;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTeamBuffSlotOpen(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTeamBuffSlotOpen);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTeamBuffSlotOpen;
						summary.rmiName = RmiName_RequestTeamBuffSlotOpen;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestItemNew:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ItemTableID;
					Nettention.Proud.Marshaler.Read(__msg, out ItemTableID);
					System.Int32 Amount;
					Nettention.Proud.Marshaler.Read(__msg, out Amount);
					core.PostCheckReadMessage(__msg, RmiName_RequestItemNew);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ItemTableID.ToString() + ",";
						str += Amount.ToString() + ",";
						NotifyCallFromStub(Common.RequestItemNew, RmiName_RequestItemNew, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestItemNew;
						summary.rmiName = RmiName_RequestItemNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestItemNew(remote, __rmiContext, ItemTableID, Amount );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestItemNew);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestItemNew;
						summary.rmiName = RmiName_RequestItemNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestItemInformation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ItemIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestItemInformation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ItemIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestItemInformation, RmiName_RequestItemInformation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestItemInformation;
						summary.rmiName = RmiName_RequestItemInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestItemInformation(remote, __rmiContext, ItemIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestItemInformation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestItemInformation;
						summary.rmiName = RmiName_RequestItemInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestItemBuy:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ItemTableID;
					Nettention.Proud.Marshaler.Read(__msg, out ItemTableID);
					System.Int32 Amount;
					Nettention.Proud.Marshaler.Read(__msg, out Amount);
					core.PostCheckReadMessage(__msg, RmiName_RequestItemBuy);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ItemTableID.ToString() + ",";
						str += Amount.ToString() + ",";
						NotifyCallFromStub(Common.RequestItemBuy, RmiName_RequestItemBuy, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestItemBuy;
						summary.rmiName = RmiName_RequestItemBuy;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestItemBuy(remote, __rmiContext, ItemTableID, Amount );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestItemBuy);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestItemBuy;
						summary.rmiName = RmiName_RequestItemBuy;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestItemCompound:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ItemIdx1;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx1);
					System.Int32 ItemIdx2;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx2);
					System.Int32 ItemIdx3;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx3);
					System.Int32 ItemIdx4;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx4);
					System.Int32 ItemIdx5;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx5);
					core.PostCheckReadMessage(__msg, RmiName_RequestItemCompound);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ItemIdx1.ToString() + ",";
						str += ItemIdx2.ToString() + ",";
						str += ItemIdx3.ToString() + ",";
						str += ItemIdx4.ToString() + ",";
						str += ItemIdx5.ToString() + ",";
						NotifyCallFromStub(Common.RequestItemCompound, RmiName_RequestItemCompound, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestItemCompound;
						summary.rmiName = RmiName_RequestItemCompound;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestItemCompound(remote, __rmiContext, ItemIdx1, ItemIdx2, ItemIdx3, ItemIdx4, ItemIdx5 );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestItemCompound);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestItemCompound;
						summary.rmiName = RmiName_RequestItemCompound;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestItemDecomposition:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ItemIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestItemDecomposition);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ItemIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestItemDecomposition, RmiName_RequestItemDecomposition, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestItemDecomposition;
						summary.rmiName = RmiName_RequestItemDecomposition;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestItemDecomposition(remote, __rmiContext, ItemIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestItemDecomposition);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestItemDecomposition;
						summary.rmiName = RmiName_RequestItemDecomposition;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestItemSell:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ItemIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx);
					System.Int32 Amount;
					Nettention.Proud.Marshaler.Read(__msg, out Amount);
					core.PostCheckReadMessage(__msg, RmiName_RequestItemSell);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ItemIdx.ToString() + ",";
						str += Amount.ToString() + ",";
						NotifyCallFromStub(Common.RequestItemSell, RmiName_RequestItemSell, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestItemSell;
						summary.rmiName = RmiName_RequestItemSell;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestItemSell(remote, __rmiContext, ItemIdx, Amount );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestItemSell);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestItemSell;
						summary.rmiName = RmiName_RequestItemSell;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestSelectedItemSell:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Collections.Generic.List<System.Int32> listItem;
					Epic.Marshaler.Read(__msg, out listItem);
					core.PostCheckReadMessage(__msg, RmiName_RequestSelectedItemSell);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += listItem.ToString() + ",";
						NotifyCallFromStub(Common.RequestSelectedItemSell, RmiName_RequestSelectedItemSell, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestSelectedItemSell;
						summary.rmiName = RmiName_RequestSelectedItemSell;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestSelectedItemSell(remote, __rmiContext, listItem );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestSelectedItemSell);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestSelectedItemSell;
						summary.rmiName = RmiName_RequestSelectedItemSell;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestItemLevelUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ItemIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx);
					System.Int32 TargetLevel;
					Nettention.Proud.Marshaler.Read(__msg, out TargetLevel);
					core.PostCheckReadMessage(__msg, RmiName_RequestItemLevelUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ItemIdx.ToString() + ",";
						str += TargetLevel.ToString() + ",";
						NotifyCallFromStub(Common.RequestItemLevelUp, RmiName_RequestItemLevelUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestItemLevelUp;
						summary.rmiName = RmiName_RequestItemLevelUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestItemLevelUp(remote, __rmiContext, ItemIdx, TargetLevel );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestItemLevelUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestItemLevelUp;
						summary.rmiName = RmiName_RequestItemLevelUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestItemEnchantUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ItemIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestItemEnchantUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ItemIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestItemEnchantUp, RmiName_RequestItemEnchantUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestItemEnchantUp;
						summary.rmiName = RmiName_RequestItemEnchantUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestItemEnchantUp(remote, __rmiContext, ItemIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestItemEnchantUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestItemEnchantUp;
						summary.rmiName = RmiName_RequestItemEnchantUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestItemUseExpPotion:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 MercenaryIdx;
					Nettention.Proud.Marshaler.Read(__msg, out MercenaryIdx);
					System.Int32 ItemTableID;
					Nettention.Proud.Marshaler.Read(__msg, out ItemTableID);
					System.Int32 Amount;
					Nettention.Proud.Marshaler.Read(__msg, out Amount);
					core.PostCheckReadMessage(__msg, RmiName_RequestItemUseExpPotion);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += MercenaryIdx.ToString() + ",";
						str += ItemTableID.ToString() + ",";
						str += Amount.ToString() + ",";
						NotifyCallFromStub(Common.RequestItemUseExpPotion, RmiName_RequestItemUseExpPotion, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestItemUseExpPotion;
						summary.rmiName = RmiName_RequestItemUseExpPotion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestItemUseExpPotion(remote, __rmiContext, MercenaryIdx, ItemTableID, Amount );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestItemUseExpPotion);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestItemUseExpPotion;
						summary.rmiName = RmiName_RequestItemUseExpPotion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestItemUseHPPotion:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ItemIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestItemUseHPPotion);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ItemIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestItemUseHPPotion, RmiName_RequestItemUseHPPotion, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestItemUseHPPotion;
						summary.rmiName = RmiName_RequestItemUseHPPotion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestItemUseHPPotion(remote, __rmiContext, ItemIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestItemUseHPPotion);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestItemUseHPPotion;
						summary.rmiName = RmiName_RequestItemUseHPPotion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestUseDrawTicket:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ItemIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestUseDrawTicket);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ItemIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestUseDrawTicket, RmiName_RequestUseDrawTicket, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestUseDrawTicket;
						summary.rmiName = RmiName_RequestUseDrawTicket;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestUseDrawTicket(remote, __rmiContext, ItemIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestUseDrawTicket);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestUseDrawTicket;
						summary.rmiName = RmiName_RequestUseDrawTicket;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestUsePackageItem:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 PackageIdx;
					Nettention.Proud.Marshaler.Read(__msg, out PackageIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestUsePackageItem);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += PackageIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestUsePackageItem, RmiName_RequestUsePackageItem, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestUsePackageItem;
						summary.rmiName = RmiName_RequestUsePackageItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestUsePackageItem(remote, __rmiContext, PackageIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestUsePackageItem);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestUsePackageItem;
						summary.rmiName = RmiName_RequestUsePackageItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestHeroNew:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 HeroID;
					Nettention.Proud.Marshaler.Read(__msg, out HeroID);
					core.PostCheckReadMessage(__msg, RmiName_RequestHeroNew);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += HeroID.ToString() + ",";
						NotifyCallFromStub(Common.RequestHeroNew, RmiName_RequestHeroNew, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestHeroNew;
						summary.rmiName = RmiName_RequestHeroNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestHeroNew(remote, __rmiContext, HeroID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestHeroNew);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestHeroNew;
						summary.rmiName = RmiName_RequestHeroNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestHeroInformation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 HeroTableID;
					Nettention.Proud.Marshaler.Read(__msg, out HeroTableID);
					core.PostCheckReadMessage(__msg, RmiName_RequestHeroInformation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += HeroTableID.ToString() + ",";
						NotifyCallFromStub(Common.RequestHeroInformation, RmiName_RequestHeroInformation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestHeroInformation;
						summary.rmiName = RmiName_RequestHeroInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestHeroInformation(remote, __rmiContext, HeroTableID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestHeroInformation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestHeroInformation;
						summary.rmiName = RmiName_RequestHeroInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestHeroEquip:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 HeroTableID;
					Nettention.Proud.Marshaler.Read(__msg, out HeroTableID);
					System.Int32 iPart;
					Nettention.Proud.Marshaler.Read(__msg, out iPart);
					System.Int32 ItemIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestHeroEquip);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += HeroTableID.ToString() + ",";
						str += iPart.ToString() + ",";
						str += ItemIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestHeroEquip, RmiName_RequestHeroEquip, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestHeroEquip;
						summary.rmiName = RmiName_RequestHeroEquip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestHeroEquip(remote, __rmiContext, HeroTableID, iPart, ItemIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestHeroEquip);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestHeroEquip;
						summary.rmiName = RmiName_RequestHeroEquip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestMercenaryNew:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 MercenaryTblID;
					Nettention.Proud.Marshaler.Read(__msg, out MercenaryTblID);
					core.PostCheckReadMessage(__msg, RmiName_RequestMercenaryNew);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += MercenaryTblID.ToString() + ",";
						NotifyCallFromStub(Common.RequestMercenaryNew, RmiName_RequestMercenaryNew, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestMercenaryNew;
						summary.rmiName = RmiName_RequestMercenaryNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestMercenaryNew(remote, __rmiContext, MercenaryTblID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestMercenaryNew);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestMercenaryNew;
						summary.rmiName = RmiName_RequestMercenaryNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestMercenaryInformation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 MercenaryIdx;
					Nettention.Proud.Marshaler.Read(__msg, out MercenaryIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestMercenaryInformation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += MercenaryIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestMercenaryInformation, RmiName_RequestMercenaryInformation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestMercenaryInformation;
						summary.rmiName = RmiName_RequestMercenaryInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestMercenaryInformation(remote, __rmiContext, MercenaryIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestMercenaryInformation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestMercenaryInformation;
						summary.rmiName = RmiName_RequestMercenaryInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestMercenaryEquip:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 MercenaryIdx;
					Nettention.Proud.Marshaler.Read(__msg, out MercenaryIdx);
					System.Int32 iPart;
					Nettention.Proud.Marshaler.Read(__msg, out iPart);
					System.Int32 ItemIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ItemIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestMercenaryEquip);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += MercenaryIdx.ToString() + ",";
						str += iPart.ToString() + ",";
						str += ItemIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestMercenaryEquip, RmiName_RequestMercenaryEquip, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestMercenaryEquip;
						summary.rmiName = RmiName_RequestMercenaryEquip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestMercenaryEquip(remote, __rmiContext, MercenaryIdx, iPart, ItemIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestMercenaryEquip);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestMercenaryEquip;
						summary.rmiName = RmiName_RequestMercenaryEquip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestMercenaryEnchantUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 MercenaryIdx;
					Nettention.Proud.Marshaler.Read(__msg, out MercenaryIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestMercenaryEnchantUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += MercenaryIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestMercenaryEnchantUp, RmiName_RequestMercenaryEnchantUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestMercenaryEnchantUp;
						summary.rmiName = RmiName_RequestMercenaryEnchantUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestMercenaryEnchantUp(remote, __rmiContext, MercenaryIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestMercenaryEnchantUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestMercenaryEnchantUp;
						summary.rmiName = RmiName_RequestMercenaryEnchantUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestMercenaryGradeUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 MercenaryIdx;
					Nettention.Proud.Marshaler.Read(__msg, out MercenaryIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestMercenaryGradeUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += MercenaryIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestMercenaryGradeUp, RmiName_RequestMercenaryGradeUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestMercenaryGradeUp;
						summary.rmiName = RmiName_RequestMercenaryGradeUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestMercenaryGradeUp(remote, __rmiContext, MercenaryIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestMercenaryGradeUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestMercenaryGradeUp;
						summary.rmiName = RmiName_RequestMercenaryGradeUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestMercenaryFusion:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 TargetMercenaryIdx;
					Nettention.Proud.Marshaler.Read(__msg, out TargetMercenaryIdx);
					System.Int32 TargetSkillIdx;
					Nettention.Proud.Marshaler.Read(__msg, out TargetSkillIdx);
					System.Int32 SourceMercenaryIdx;
					Nettention.Proud.Marshaler.Read(__msg, out SourceMercenaryIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestMercenaryFusion);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TargetMercenaryIdx.ToString() + ",";
						str += TargetSkillIdx.ToString() + ",";
						str += SourceMercenaryIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestMercenaryFusion, RmiName_RequestMercenaryFusion, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestMercenaryFusion;
						summary.rmiName = RmiName_RequestMercenaryFusion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestMercenaryFusion(remote, __rmiContext, TargetMercenaryIdx, TargetSkillIdx, SourceMercenaryIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestMercenaryFusion);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestMercenaryFusion;
						summary.rmiName = RmiName_RequestMercenaryFusion;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestMercenarySell:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Collections.Generic.List<System.Int32> vecMercenaryIdx;
					Epic.Marshaler.Read(__msg, out vecMercenaryIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestMercenarySell);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += vecMercenaryIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestMercenarySell, RmiName_RequestMercenarySell, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestMercenarySell;
						summary.rmiName = RmiName_RequestMercenarySell;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestMercenarySell(remote, __rmiContext, vecMercenaryIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestMercenarySell);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestMercenarySell;
						summary.rmiName = RmiName_RequestMercenarySell;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTransNew:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 TransTableID;
					Nettention.Proud.Marshaler.Read(__msg, out TransTableID);
					core.PostCheckReadMessage(__msg, RmiName_RequestTransNew);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TransTableID.ToString() + ",";
						NotifyCallFromStub(Common.RequestTransNew, RmiName_RequestTransNew, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTransNew;
						summary.rmiName = RmiName_RequestTransNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTransNew(remote, __rmiContext, TransTableID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTransNew);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTransNew;
						summary.rmiName = RmiName_RequestTransNew;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTransInformation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 TransIdx;
					Nettention.Proud.Marshaler.Read(__msg, out TransIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestTransInformation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TransIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestTransInformation, RmiName_RequestTransInformation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTransInformation;
						summary.rmiName = RmiName_RequestTransInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTransInformation(remote, __rmiContext, TransIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTransInformation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTransInformation;
						summary.rmiName = RmiName_RequestTransInformation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTransGradeUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 TransIdx;
					Nettention.Proud.Marshaler.Read(__msg, out TransIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestTransGradeUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TransIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestTransGradeUp, RmiName_RequestTransGradeUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTransGradeUp;
						summary.rmiName = RmiName_RequestTransGradeUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTransGradeUp(remote, __rmiContext, TransIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTransGradeUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTransGradeUp;
						summary.rmiName = RmiName_RequestTransGradeUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestTransEnchantUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 TransIdx;
					Nettention.Proud.Marshaler.Read(__msg, out TransIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestTransEnchantUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TransIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestTransEnchantUp, RmiName_RequestTransEnchantUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestTransEnchantUp;
						summary.rmiName = RmiName_RequestTransEnchantUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestTransEnchantUp(remote, __rmiContext, TransIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestTransEnchantUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestTransEnchantUp;
						summary.rmiName = RmiName_RequestTransEnchantUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestShopNormalGetList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestShopNormalGetList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestShopNormalGetList, RmiName_RequestShopNormalGetList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestShopNormalGetList;
						summary.rmiName = RmiName_RequestShopNormalGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestShopNormalGetList(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestShopNormalGetList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestShopNormalGetList;
						summary.rmiName = RmiName_RequestShopNormalGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestShopNormalBuyItem:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ListIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ListIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestShopNormalBuyItem);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ListIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestShopNormalBuyItem, RmiName_RequestShopNormalBuyItem, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestShopNormalBuyItem;
						summary.rmiName = RmiName_RequestShopNormalBuyItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestShopNormalBuyItem(remote, __rmiContext, ListIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestShopNormalBuyItem);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestShopNormalBuyItem;
						summary.rmiName = RmiName_RequestShopNormalBuyItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestShopNormalRefreshList_CASH:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestShopNormalRefreshList_CASH);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestShopNormalRefreshList_CASH, RmiName_RequestShopNormalRefreshList_CASH, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestShopNormalRefreshList_CASH;
						summary.rmiName = RmiName_RequestShopNormalRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestShopNormalRefreshList_CASH(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestShopNormalRefreshList_CASH);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestShopNormalRefreshList_CASH;
						summary.rmiName = RmiName_RequestShopNormalRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDrawHeroItemFreeTime:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestDrawHeroItemFreeTime);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestDrawHeroItemFreeTime, RmiName_RequestDrawHeroItemFreeTime, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDrawHeroItemFreeTime;
						summary.rmiName = RmiName_RequestDrawHeroItemFreeTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDrawHeroItemFreeTime(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDrawHeroItemFreeTime);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDrawHeroItemFreeTime;
						summary.rmiName = RmiName_RequestDrawHeroItemFreeTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDrawMercenaryItemFreeTime:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestDrawMercenaryItemFreeTime);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestDrawMercenaryItemFreeTime, RmiName_RequestDrawMercenaryItemFreeTime, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDrawMercenaryItemFreeTime;
						summary.rmiName = RmiName_RequestDrawMercenaryItemFreeTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDrawMercenaryItemFreeTime(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDrawMercenaryItemFreeTime);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDrawMercenaryItemFreeTime;
						summary.rmiName = RmiName_RequestDrawMercenaryItemFreeTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDrawFreeHeroItem:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestDrawFreeHeroItem);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestDrawFreeHeroItem, RmiName_RequestDrawFreeHeroItem, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDrawFreeHeroItem;
						summary.rmiName = RmiName_RequestDrawFreeHeroItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDrawFreeHeroItem(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDrawFreeHeroItem);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDrawFreeHeroItem;
						summary.rmiName = RmiName_RequestDrawFreeHeroItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDrawHeroItem:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 DrawRuleID;
					Nettention.Proud.Marshaler.Read(__msg, out DrawRuleID);
					core.PostCheckReadMessage(__msg, RmiName_RequestDrawHeroItem);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += DrawRuleID.ToString() + ",";
						NotifyCallFromStub(Common.RequestDrawHeroItem, RmiName_RequestDrawHeroItem, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDrawHeroItem;
						summary.rmiName = RmiName_RequestDrawHeroItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDrawHeroItem(remote, __rmiContext, DrawRuleID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDrawHeroItem);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDrawHeroItem;
						summary.rmiName = RmiName_RequestDrawHeroItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDrawFreeMercenaryItem:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestDrawFreeMercenaryItem);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestDrawFreeMercenaryItem, RmiName_RequestDrawFreeMercenaryItem, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDrawFreeMercenaryItem;
						summary.rmiName = RmiName_RequestDrawFreeMercenaryItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDrawFreeMercenaryItem(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDrawFreeMercenaryItem);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDrawFreeMercenaryItem;
						summary.rmiName = RmiName_RequestDrawFreeMercenaryItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDrawMercenaryItem:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 DrawRuleID;
					Nettention.Proud.Marshaler.Read(__msg, out DrawRuleID);
					core.PostCheckReadMessage(__msg, RmiName_RequestDrawMercenaryItem);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += DrawRuleID.ToString() + ",";
						NotifyCallFromStub(Common.RequestDrawMercenaryItem, RmiName_RequestDrawMercenaryItem, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDrawMercenaryItem;
						summary.rmiName = RmiName_RequestDrawMercenaryItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDrawMercenaryItem(remote, __rmiContext, DrawRuleID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDrawMercenaryItem);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDrawMercenaryItem;
						summary.rmiName = RmiName_RequestDrawMercenaryItem;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDrawMercenaryGetFreeTime:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestDrawMercenaryGetFreeTime);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestDrawMercenaryGetFreeTime, RmiName_RequestDrawMercenaryGetFreeTime, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDrawMercenaryGetFreeTime;
						summary.rmiName = RmiName_RequestDrawMercenaryGetFreeTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDrawMercenaryGetFreeTime(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDrawMercenaryGetFreeTime);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDrawMercenaryGetFreeTime;
						summary.rmiName = RmiName_RequestDrawMercenaryGetFreeTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDrawFreeMercenary:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestDrawFreeMercenary);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestDrawFreeMercenary, RmiName_RequestDrawFreeMercenary, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDrawFreeMercenary;
						summary.rmiName = RmiName_RequestDrawFreeMercenary;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDrawFreeMercenary(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDrawFreeMercenary);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDrawFreeMercenary;
						summary.rmiName = RmiName_RequestDrawFreeMercenary;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDrawMercenary:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 DrawRuleID;
					Nettention.Proud.Marshaler.Read(__msg, out DrawRuleID);
					core.PostCheckReadMessage(__msg, RmiName_RequestDrawMercenary);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += DrawRuleID.ToString() + ",";
						NotifyCallFromStub(Common.RequestDrawMercenary, RmiName_RequestDrawMercenary, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDrawMercenary;
						summary.rmiName = RmiName_RequestDrawMercenary;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDrawMercenary(remote, __rmiContext, DrawRuleID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDrawMercenary);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDrawMercenary;
						summary.rmiName = RmiName_RequestDrawMercenary;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDrawMercenaryVIP:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 DrawRuleID;
					Nettention.Proud.Marshaler.Read(__msg, out DrawRuleID);
					core.PostCheckReadMessage(__msg, RmiName_RequestDrawMercenaryVIP);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += DrawRuleID.ToString() + ",";
						NotifyCallFromStub(Common.RequestDrawMercenaryVIP, RmiName_RequestDrawMercenaryVIP, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDrawMercenaryVIP;
						summary.rmiName = RmiName_RequestDrawMercenaryVIP;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDrawMercenaryVIP(remote, __rmiContext, DrawRuleID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDrawMercenaryVIP);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDrawMercenaryVIP;
						summary.rmiName = RmiName_RequestDrawMercenaryVIP;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestStageGetSave:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 Theme;
					Nettention.Proud.Marshaler.Read(__msg, out Theme);
					core.PostCheckReadMessage(__msg, RmiName_RequestStageGetSave);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Theme.ToString() + ",";
						NotifyCallFromStub(Common.RequestStageGetSave, RmiName_RequestStageGetSave, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestStageGetSave;
						summary.rmiName = RmiName_RequestStageGetSave;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestStageGetSave(remote, __rmiContext, Theme );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestStageGetSave);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestStageGetSave;
						summary.rmiName = RmiName_RequestStageGetSave;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestStageUseTreasure:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 Theme;
					Nettention.Proud.Marshaler.Read(__msg, out Theme);
					System.Int32 Kind;
					Nettention.Proud.Marshaler.Read(__msg, out Kind);
					core.PostCheckReadMessage(__msg, RmiName_RequestStageUseTreasure);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Theme.ToString() + ",";
						str += Kind.ToString() + ",";
						NotifyCallFromStub(Common.RequestStageUseTreasure, RmiName_RequestStageUseTreasure, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestStageUseTreasure;
						summary.rmiName = RmiName_RequestStageUseTreasure;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestStageUseTreasure(remote, __rmiContext, Theme, Kind );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestStageUseTreasure);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestStageUseTreasure;
						summary.rmiName = RmiName_RequestStageUseTreasure;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestStagePlayStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 StageID;
					Nettention.Proud.Marshaler.Read(__msg, out StageID);
					core.PostCheckReadMessage(__msg, RmiName_RequestStagePlayStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += StageID.ToString() + ",";
						NotifyCallFromStub(Common.RequestStagePlayStart, RmiName_RequestStagePlayStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestStagePlayStart;
						summary.rmiName = RmiName_RequestStagePlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestStagePlayStart(remote, __rmiContext, StageID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestStagePlayStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestStagePlayStart;
						summary.rmiName = RmiName_RequestStagePlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestStageClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 StageID;
					Nettention.Proud.Marshaler.Read(__msg, out StageID);
					core.PostCheckReadMessage(__msg, RmiName_RequestStageClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += StageID.ToString() + ",";
						NotifyCallFromStub(Common.RequestStageClear, RmiName_RequestStageClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestStageClear;
						summary.rmiName = RmiName_RequestStageClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestStageClear(remote, __rmiContext, StageID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestStageClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestStageClear;
						summary.rmiName = RmiName_RequestStageClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestStageClearFastAuto:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 StageID;
					Nettention.Proud.Marshaler.Read(__msg, out StageID);
					core.PostCheckReadMessage(__msg, RmiName_RequestStageClearFastAuto);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += StageID.ToString() + ",";
						NotifyCallFromStub(Common.RequestStageClearFastAuto, RmiName_RequestStageClearFastAuto, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestStageClearFastAuto;
						summary.rmiName = RmiName_RequestStageClearFastAuto;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestStageClearFastAuto(remote, __rmiContext, StageID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestStageClearFastAuto);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestStageClearFastAuto;
						summary.rmiName = RmiName_RequestStageClearFastAuto;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestStageClearCheat:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 StageID;
					Nettention.Proud.Marshaler.Read(__msg, out StageID);
					core.PostCheckReadMessage(__msg, RmiName_RequestStageClearCheat);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += StageID.ToString() + ",";
						NotifyCallFromStub(Common.RequestStageClearCheat, RmiName_RequestStageClearCheat, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestStageClearCheat;
						summary.rmiName = RmiName_RequestStageClearCheat;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestStageClearCheat(remote, __rmiContext, StageID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestStageClearCheat);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestStageClearCheat;
						summary.rmiName = RmiName_RequestStageClearCheat;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestStageClearFastAutoFiveTimes:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 StageID;
					Nettention.Proud.Marshaler.Read(__msg, out StageID);
					core.PostCheckReadMessage(__msg, RmiName_RequestStageClearFastAutoFiveTimes);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += StageID.ToString() + ",";
						NotifyCallFromStub(Common.RequestStageClearFastAutoFiveTimes, RmiName_RequestStageClearFastAutoFiveTimes, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestStageClearFastAutoFiveTimes;
						summary.rmiName = RmiName_RequestStageClearFastAutoFiveTimes;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestStageClearFastAutoFiveTimes(remote, __rmiContext, StageID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestStageClearFastAutoFiveTimes);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestStageClearFastAutoFiveTimes;
						summary.rmiName = RmiName_RequestStageClearFastAutoFiveTimes;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyGamePlayStatus:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					NetDungeonPlayStatusData PlayData;
					Epic.Marshaler.Read(__msg, out PlayData);
					core.PostCheckReadMessage(__msg, RmiName_NotifyGamePlayStatus);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += PlayData.ToString() + ",";
						NotifyCallFromStub(Common.NotifyGamePlayStatus, RmiName_NotifyGamePlayStatus, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyGamePlayStatus;
						summary.rmiName = RmiName_NotifyGamePlayStatus;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyGamePlayStatus(remote, __rmiContext, PlayData );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyGamePlayStatus);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyGamePlayStatus;
						summary.rmiName = RmiName_NotifyGamePlayStatus;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestRandomMonsterReward:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestRandomMonsterReward);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestRandomMonsterReward, RmiName_RequestRandomMonsterReward, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestRandomMonsterReward;
						summary.rmiName = RmiName_RequestRandomMonsterReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestRandomMonsterReward(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestRandomMonsterReward);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestRandomMonsterReward;
						summary.rmiName = RmiName_RequestRandomMonsterReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestHeroRevive:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestHeroRevive);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestHeroRevive, RmiName_RequestHeroRevive, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestHeroRevive;
						summary.rmiName = RmiName_RequestHeroRevive;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestHeroRevive(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestHeroRevive);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestHeroRevive;
						summary.rmiName = RmiName_RequestHeroRevive;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestPvpMyRecord:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestPvpMyRecord);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestPvpMyRecord, RmiName_RequestPvpMyRecord, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPvpMyRecord;
						summary.rmiName = RmiName_RequestPvpMyRecord;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestPvpMyRecord(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestPvpMyRecord);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPvpMyRecord;
						summary.rmiName = RmiName_RequestPvpMyRecord;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestPvpRankList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 Page;
					Nettention.Proud.Marshaler.Read(__msg, out Page);
					core.PostCheckReadMessage(__msg, RmiName_RequestPvpRankList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Page.ToString() + ",";
						NotifyCallFromStub(Common.RequestPvpRankList, RmiName_RequestPvpRankList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPvpRankList;
						summary.rmiName = RmiName_RequestPvpRankList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestPvpRankList(remote, __rmiContext, Page );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestPvpRankList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPvpRankList;
						summary.rmiName = RmiName_RequestPvpRankList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestPvp4List:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestPvp4List);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestPvp4List, RmiName_RequestPvp4List, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPvp4List;
						summary.rmiName = RmiName_RequestPvp4List;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestPvp4List(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestPvp4List);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPvp4List;
						summary.rmiName = RmiName_RequestPvp4List;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestPVPPlayStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String EnemyNick;
					Nettention.Proud.Marshaler.Read(__msg, out EnemyNick);
					core.PostCheckReadMessage(__msg, RmiName_RequestPVPPlayStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += EnemyNick.ToString() + ",";
						NotifyCallFromStub(Common.RequestPVPPlayStart, RmiName_RequestPVPPlayStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPVPPlayStart;
						summary.rmiName = RmiName_RequestPVPPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestPVPPlayStart(remote, __rmiContext, EnemyNick );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestPVPPlayStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPVPPlayStart;
						summary.rmiName = RmiName_RequestPVPPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestPvpSendResult:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String EnemyNick;
					Nettention.Proud.Marshaler.Read(__msg, out EnemyNick);
					System.Byte Tactics;
					Nettention.Proud.Marshaler.Read(__msg, out Tactics);
					System.Byte Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_RequestPvpSendResult);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += EnemyNick.ToString() + ",";
						str += Tactics.ToString() + ",";
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.RequestPvpSendResult, RmiName_RequestPvpSendResult, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPvpSendResult;
						summary.rmiName = RmiName_RequestPvpSendResult;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestPvpSendResult(remote, __rmiContext, EnemyNick, Tactics, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestPvpSendResult);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPvpSendResult;
						summary.rmiName = RmiName_RequestPvpSendResult;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestPvpRankReward:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestPvpRankReward);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestPvpRankReward, RmiName_RequestPvpRankReward, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPvpRankReward;
						summary.rmiName = RmiName_RequestPvpRankReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestPvpRankReward(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestPvpRankReward);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPvpRankReward;
						summary.rmiName = RmiName_RequestPvpRankReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestPvpOpen:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestPvpOpen);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestPvpOpen, RmiName_RequestPvpOpen, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPvpOpen;
						summary.rmiName = RmiName_RequestPvpOpen;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestPvpOpen(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestPvpOpen);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPvpOpen;
						summary.rmiName = RmiName_RequestPvpOpen;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestPvpTime:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestPvpTime);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestPvpTime, RmiName_RequestPvpTime, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPvpTime;
						summary.rmiName = RmiName_RequestPvpTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestPvpTime(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestPvpTime);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPvpTime;
						summary.rmiName = RmiName_RequestPvpTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestSpecialPlayStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 StageID;
					Nettention.Proud.Marshaler.Read(__msg, out StageID);
					core.PostCheckReadMessage(__msg, RmiName_RequestSpecialPlayStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += StageID.ToString() + ",";
						NotifyCallFromStub(Common.RequestSpecialPlayStart, RmiName_RequestSpecialPlayStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestSpecialPlayStart;
						summary.rmiName = RmiName_RequestSpecialPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestSpecialPlayStart(remote, __rmiContext, StageID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestSpecialPlayStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestSpecialPlayStart;
						summary.rmiName = RmiName_RequestSpecialPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestSpecialClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 StageID;
					Nettention.Proud.Marshaler.Read(__msg, out StageID);
					core.PostCheckReadMessage(__msg, RmiName_RequestSpecialClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += StageID.ToString() + ",";
						NotifyCallFromStub(Common.RequestSpecialClear, RmiName_RequestSpecialClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestSpecialClear;
						summary.rmiName = RmiName_RequestSpecialClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestSpecialClear(remote, __rmiContext, StageID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestSpecialClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestSpecialClear;
						summary.rmiName = RmiName_RequestSpecialClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDailyPlayStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 StageID;
					Nettention.Proud.Marshaler.Read(__msg, out StageID);
					core.PostCheckReadMessage(__msg, RmiName_RequestDailyPlayStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += StageID.ToString() + ",";
						NotifyCallFromStub(Common.RequestDailyPlayStart, RmiName_RequestDailyPlayStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDailyPlayStart;
						summary.rmiName = RmiName_RequestDailyPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDailyPlayStart(remote, __rmiContext, StageID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDailyPlayStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDailyPlayStart;
						summary.rmiName = RmiName_RequestDailyPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDailyClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 StageID;
					Nettention.Proud.Marshaler.Read(__msg, out StageID);
					core.PostCheckReadMessage(__msg, RmiName_RequestDailyClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += StageID.ToString() + ",";
						NotifyCallFromStub(Common.RequestDailyClear, RmiName_RequestDailyClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDailyClear;
						summary.rmiName = RmiName_RequestDailyClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDailyClear(remote, __rmiContext, StageID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDailyClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDailyClear;
						summary.rmiName = RmiName_RequestDailyClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestInfinityPlayStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 stageID;
					Nettention.Proud.Marshaler.Read(__msg, out stageID);
					core.PostCheckReadMessage(__msg, RmiName_RequestInfinityPlayStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += stageID.ToString() + ",";
						NotifyCallFromStub(Common.RequestInfinityPlayStart, RmiName_RequestInfinityPlayStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestInfinityPlayStart;
						summary.rmiName = RmiName_RequestInfinityPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestInfinityPlayStart(remote, __rmiContext, stageID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestInfinityPlayStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestInfinityPlayStart;
						summary.rmiName = RmiName_RequestInfinityPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestInfinityClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 StageID;
					Nettention.Proud.Marshaler.Read(__msg, out StageID);
					core.PostCheckReadMessage(__msg, RmiName_RequestInfinityClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += StageID.ToString() + ",";
						NotifyCallFromStub(Common.RequestInfinityClear, RmiName_RequestInfinityClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestInfinityClear;
						summary.rmiName = RmiName_RequestInfinityClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestInfinityClear(remote, __rmiContext, StageID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestInfinityClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestInfinityClear;
						summary.rmiName = RmiName_RequestInfinityClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.NotifyInfinityDeathInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					Int32 characterType;
					Nettention.Proud.Marshaler.Read(__msg, out characterType);
					Int32 characterID;
					Nettention.Proud.Marshaler.Read(__msg, out characterID);
					bool isDie;
					Nettention.Proud.Marshaler.Read(__msg, out isDie);
					core.PostCheckReadMessage(__msg, RmiName_NotifyInfinityDeathInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += characterType.ToString() + ",";
						str += characterID.ToString() + ",";
						str += isDie.ToString() + ",";
						NotifyCallFromStub(Common.NotifyInfinityDeathInfo, RmiName_NotifyInfinityDeathInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyInfinityDeathInfo;
						summary.rmiName = RmiName_NotifyInfinityDeathInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = NotifyInfinityDeathInfo(remote, __rmiContext, characterType, characterID, isDie );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyInfinityDeathInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyInfinityDeathInfo;
						summary.rmiName = RmiName_NotifyInfinityDeathInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestInfinityInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestInfinityInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestInfinityInfo, RmiName_RequestInfinityInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestInfinityInfo;
						summary.rmiName = RmiName_RequestInfinityInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestInfinityInfo(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestInfinityInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestInfinityInfo;
						summary.rmiName = RmiName_RequestInfinityInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestInfinityRankList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 rank;
					Nettention.Proud.Marshaler.Read(__msg, out rank);
					core.PostCheckReadMessage(__msg, RmiName_RequestInfinityRankList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += rank.ToString() + ",";
						NotifyCallFromStub(Common.RequestInfinityRankList, RmiName_RequestInfinityRankList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestInfinityRankList;
						summary.rmiName = RmiName_RequestInfinityRankList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestInfinityRankList(remote, __rmiContext, rank );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestInfinityRankList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestInfinityRankList;
						summary.rmiName = RmiName_RequestInfinityRankList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestInfinityPointRewardInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestInfinityPointRewardInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestInfinityPointRewardInfo, RmiName_RequestInfinityPointRewardInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestInfinityPointRewardInfo;
						summary.rmiName = RmiName_RequestInfinityPointRewardInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestInfinityPointRewardInfo(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestInfinityPointRewardInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestInfinityPointRewardInfo;
						summary.rmiName = RmiName_RequestInfinityPointRewardInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestInfinityPointRewardGet:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 rewardIdx;
					Nettention.Proud.Marshaler.Read(__msg, out rewardIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestInfinityPointRewardGet);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += rewardIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestInfinityPointRewardGet, RmiName_RequestInfinityPointRewardGet, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestInfinityPointRewardGet;
						summary.rmiName = RmiName_RequestInfinityPointRewardGet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestInfinityPointRewardGet(remote, __rmiContext, rewardIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestInfinityPointRewardGet);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestInfinityPointRewardGet;
						summary.rmiName = RmiName_RequestInfinityPointRewardGet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestInfinityRankRewardGet:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestInfinityRankRewardGet);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestInfinityRankRewardGet, RmiName_RequestInfinityRankRewardGet, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestInfinityRankRewardGet;
						summary.rmiName = RmiName_RequestInfinityRankRewardGet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestInfinityRankRewardGet(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestInfinityRankRewardGet);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestInfinityRankRewardGet;
						summary.rmiName = RmiName_RequestInfinityRankRewardGet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestSpecialLowStageEnterClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestSpecialLowStageEnterClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestSpecialLowStageEnterClear, RmiName_RequestSpecialLowStageEnterClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestSpecialLowStageEnterClear;
						summary.rmiName = RmiName_RequestSpecialLowStageEnterClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestSpecialLowStageEnterClear(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestSpecialLowStageEnterClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestSpecialLowStageEnterClear;
						summary.rmiName = RmiName_RequestSpecialLowStageEnterClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestSpecialHighStageEnterClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestSpecialHighStageEnterClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestSpecialHighStageEnterClear, RmiName_RequestSpecialHighStageEnterClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestSpecialHighStageEnterClear;
						summary.rmiName = RmiName_RequestSpecialHighStageEnterClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestSpecialHighStageEnterClear(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestSpecialHighStageEnterClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestSpecialHighStageEnterClear;
						summary.rmiName = RmiName_RequestSpecialHighStageEnterClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestDailyStageEnterClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestDailyStageEnterClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestDailyStageEnterClear, RmiName_RequestDailyStageEnterClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestDailyStageEnterClear;
						summary.rmiName = RmiName_RequestDailyStageEnterClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestDailyStageEnterClear(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestDailyStageEnterClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestDailyStageEnterClear;
						summary.rmiName = RmiName_RequestDailyStageEnterClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopMahonGetList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestExShopMahonGetList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestExShopMahonGetList, RmiName_RequestExShopMahonGetList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopMahonGetList;
						summary.rmiName = RmiName_RequestExShopMahonGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopMahonGetList(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopMahonGetList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopMahonGetList;
						summary.rmiName = RmiName_RequestExShopMahonGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopMahonRefreshList_CASH:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestExShopMahonRefreshList_CASH);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestExShopMahonRefreshList_CASH, RmiName_RequestExShopMahonRefreshList_CASH, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopMahonRefreshList_CASH;
						summary.rmiName = RmiName_RequestExShopMahonRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopMahonRefreshList_CASH(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopMahonRefreshList_CASH);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopMahonRefreshList_CASH;
						summary.rmiName = RmiName_RequestExShopMahonRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopMahonChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ListIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ListIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestExShopMahonChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ListIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestExShopMahonChange, RmiName_RequestExShopMahonChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopMahonChange;
						summary.rmiName = RmiName_RequestExShopMahonChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopMahonChange(remote, __rmiContext, ListIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopMahonChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopMahonChange;
						summary.rmiName = RmiName_RequestExShopMahonChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExMahon:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 TargetMahonID;
					Nettention.Proud.Marshaler.Read(__msg, out TargetMahonID);
					System.Int32 ExMahonCount;
					Nettention.Proud.Marshaler.Read(__msg, out ExMahonCount);
					core.PostCheckReadMessage(__msg, RmiName_RequestExMahon);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TargetMahonID.ToString() + ",";
						str += ExMahonCount.ToString() + ",";
						NotifyCallFromStub(Common.RequestExMahon, RmiName_RequestExMahon, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExMahon;
						summary.rmiName = RmiName_RequestExMahon;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExMahon(remote, __rmiContext, TargetMahonID, ExMahonCount );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExMahon);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExMahon;
						summary.rmiName = RmiName_RequestExMahon;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopItemGetList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestExShopItemGetList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestExShopItemGetList, RmiName_RequestExShopItemGetList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopItemGetList;
						summary.rmiName = RmiName_RequestExShopItemGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopItemGetList(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopItemGetList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopItemGetList;
						summary.rmiName = RmiName_RequestExShopItemGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopItemRefreshList_CASH:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestExShopItemRefreshList_CASH);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestExShopItemRefreshList_CASH, RmiName_RequestExShopItemRefreshList_CASH, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopItemRefreshList_CASH;
						summary.rmiName = RmiName_RequestExShopItemRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopItemRefreshList_CASH(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopItemRefreshList_CASH);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopItemRefreshList_CASH;
						summary.rmiName = RmiName_RequestExShopItemRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopItemChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ListIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ListIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestExShopItemChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ListIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestExShopItemChange, RmiName_RequestExShopItemChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopItemChange;
						summary.rmiName = RmiName_RequestExShopItemChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopItemChange(remote, __rmiContext, ListIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopItemChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopItemChange;
						summary.rmiName = RmiName_RequestExShopItemChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopStadiumGetList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestExShopStadiumGetList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestExShopStadiumGetList, RmiName_RequestExShopStadiumGetList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopStadiumGetList;
						summary.rmiName = RmiName_RequestExShopStadiumGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopStadiumGetList(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopStadiumGetList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopStadiumGetList;
						summary.rmiName = RmiName_RequestExShopStadiumGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopStadiumRefreshList_CASH:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestExShopStadiumRefreshList_CASH);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestExShopStadiumRefreshList_CASH, RmiName_RequestExShopStadiumRefreshList_CASH, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopStadiumRefreshList_CASH;
						summary.rmiName = RmiName_RequestExShopStadiumRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopStadiumRefreshList_CASH(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopStadiumRefreshList_CASH);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopStadiumRefreshList_CASH;
						summary.rmiName = RmiName_RequestExShopStadiumRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopStadiumChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ListIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ListIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestExShopStadiumChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ListIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestExShopStadiumChange, RmiName_RequestExShopStadiumChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopStadiumChange;
						summary.rmiName = RmiName_RequestExShopStadiumChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopStadiumChange(remote, __rmiContext, ListIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopStadiumChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopStadiumChange;
						summary.rmiName = RmiName_RequestExShopStadiumChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopWorldbossGetList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestExShopWorldbossGetList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestExShopWorldbossGetList, RmiName_RequestExShopWorldbossGetList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopWorldbossGetList;
						summary.rmiName = RmiName_RequestExShopWorldbossGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopWorldbossGetList(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopWorldbossGetList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopWorldbossGetList;
						summary.rmiName = RmiName_RequestExShopWorldbossGetList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopWorldbossRefreshList_CASH:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestExShopWorldbossRefreshList_CASH);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestExShopWorldbossRefreshList_CASH, RmiName_RequestExShopWorldbossRefreshList_CASH, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopWorldbossRefreshList_CASH;
						summary.rmiName = RmiName_RequestExShopWorldbossRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopWorldbossRefreshList_CASH(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopWorldbossRefreshList_CASH);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopWorldbossRefreshList_CASH;
						summary.rmiName = RmiName_RequestExShopWorldbossRefreshList_CASH;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopWorldbossChange:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ListIdx;
					Nettention.Proud.Marshaler.Read(__msg, out ListIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestExShopWorldbossChange);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ListIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestExShopWorldbossChange, RmiName_RequestExShopWorldbossChange, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopWorldbossChange;
						summary.rmiName = RmiName_RequestExShopWorldbossChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopWorldbossChange(remote, __rmiContext, ListIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopWorldbossChange);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopWorldbossChange;
						summary.rmiName = RmiName_RequestExShopWorldbossChange;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopBuyVIPGiftBox:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 GiftID;
					Nettention.Proud.Marshaler.Read(__msg, out GiftID);
					core.PostCheckReadMessage(__msg, RmiName_RequestExShopBuyVIPGiftBox);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += GiftID.ToString() + ",";
						NotifyCallFromStub(Common.RequestExShopBuyVIPGiftBox, RmiName_RequestExShopBuyVIPGiftBox, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopBuyVIPGiftBox;
						summary.rmiName = RmiName_RequestExShopBuyVIPGiftBox;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopBuyVIPGiftBox(remote, __rmiContext, GiftID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopBuyVIPGiftBox);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopBuyVIPGiftBox;
						summary.rmiName = RmiName_RequestExShopBuyVIPGiftBox;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopBuyCash:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 BillingID;
					Nettention.Proud.Marshaler.Read(__msg, out BillingID);
					core.PostCheckReadMessage(__msg, RmiName_RequestExShopBuyCash);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += BillingID.ToString() + ",";
						NotifyCallFromStub(Common.RequestExShopBuyCash, RmiName_RequestExShopBuyCash, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopBuyCash;
						summary.rmiName = RmiName_RequestExShopBuyCash;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopBuyCash(remote, __rmiContext, BillingID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopBuyCash);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopBuyCash;
						summary.rmiName = RmiName_RequestExShopBuyCash;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopBuyCashConfirm:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 BillingID;
					Nettention.Proud.Marshaler.Read(__msg, out BillingID);
					System.String Billing;
					Nettention.Proud.Marshaler.Read(__msg, out Billing);
					core.PostCheckReadMessage(__msg, RmiName_RequestExShopBuyCashConfirm);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += BillingID.ToString() + ",";
						str += Billing.ToString() + ",";
						NotifyCallFromStub(Common.RequestExShopBuyCashConfirm, RmiName_RequestExShopBuyCashConfirm, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopBuyCashConfirm;
						summary.rmiName = RmiName_RequestExShopBuyCashConfirm;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopBuyCashConfirm(remote, __rmiContext, BillingID, Billing );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopBuyCashConfirm);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopBuyCashConfirm;
						summary.rmiName = RmiName_RequestExShopBuyCashConfirm;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopBuyGoldByCash:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ShopID;
					Nettention.Proud.Marshaler.Read(__msg, out ShopID);
					core.PostCheckReadMessage(__msg, RmiName_RequestExShopBuyGoldByCash);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ShopID.ToString() + ",";
						NotifyCallFromStub(Common.RequestExShopBuyGoldByCash, RmiName_RequestExShopBuyGoldByCash, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopBuyGoldByCash;
						summary.rmiName = RmiName_RequestExShopBuyGoldByCash;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopBuyGoldByCash(remote, __rmiContext, ShopID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopBuyGoldByCash);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopBuyGoldByCash;
						summary.rmiName = RmiName_RequestExShopBuyGoldByCash;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopBuyStaminaByCash:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ShopID;
					Nettention.Proud.Marshaler.Read(__msg, out ShopID);
					core.PostCheckReadMessage(__msg, RmiName_RequestExShopBuyStaminaByCash);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ShopID.ToString() + ",";
						NotifyCallFromStub(Common.RequestExShopBuyStaminaByCash, RmiName_RequestExShopBuyStaminaByCash, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopBuyStaminaByCash;
						summary.rmiName = RmiName_RequestExShopBuyStaminaByCash;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopBuyStaminaByCash(remote, __rmiContext, ShopID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopBuyStaminaByCash);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopBuyStaminaByCash;
						summary.rmiName = RmiName_RequestExShopBuyStaminaByCash;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopBuyPackage:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 BillingID;
					Nettention.Proud.Marshaler.Read(__msg, out BillingID);
					core.PostCheckReadMessage(__msg, RmiName_RequestExShopBuyPackage);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += BillingID.ToString() + ",";
						NotifyCallFromStub(Common.RequestExShopBuyPackage, RmiName_RequestExShopBuyPackage, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopBuyPackage;
						summary.rmiName = RmiName_RequestExShopBuyPackage;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopBuyPackage(remote, __rmiContext, BillingID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopBuyPackage);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopBuyPackage;
						summary.rmiName = RmiName_RequestExShopBuyPackage;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestExShopBuyPackageConfirm:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 BillingID;
					Nettention.Proud.Marshaler.Read(__msg, out BillingID);
					System.String Billing;
					Nettention.Proud.Marshaler.Read(__msg, out Billing);
					core.PostCheckReadMessage(__msg, RmiName_RequestExShopBuyPackageConfirm);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += BillingID.ToString() + ",";
						str += Billing.ToString() + ",";
						NotifyCallFromStub(Common.RequestExShopBuyPackageConfirm, RmiName_RequestExShopBuyPackageConfirm, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestExShopBuyPackageConfirm;
						summary.rmiName = RmiName_RequestExShopBuyPackageConfirm;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestExShopBuyPackageConfirm(remote, __rmiContext, BillingID, Billing );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestExShopBuyPackageConfirm);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestExShopBuyPackageConfirm;
						summary.rmiName = RmiName_RequestExShopBuyPackageConfirm;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestSkillGetlist:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestSkillGetlist);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestSkillGetlist, RmiName_RequestSkillGetlist, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestSkillGetlist;
						summary.rmiName = RmiName_RequestSkillGetlist;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestSkillGetlist(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestSkillGetlist);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestSkillGetlist;
						summary.rmiName = RmiName_RequestSkillGetlist;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestSkillLevelUp:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 SkillIdx;
					Nettention.Proud.Marshaler.Read(__msg, out SkillIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestSkillLevelUp);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += SkillIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestSkillLevelUp, RmiName_RequestSkillLevelUp, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestSkillLevelUp;
						summary.rmiName = RmiName_RequestSkillLevelUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestSkillLevelUp(remote, __rmiContext, SkillIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestSkillLevelUp);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestSkillLevelUp;
						summary.rmiName = RmiName_RequestSkillLevelUp;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestSkillEquip:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 HeroTableID;
					Nettention.Proud.Marshaler.Read(__msg, out HeroTableID);
					System.Int32 Slot2Idx;
					Nettention.Proud.Marshaler.Read(__msg, out Slot2Idx);
					System.Int32 Slot3Idx;
					Nettention.Proud.Marshaler.Read(__msg, out Slot3Idx);
					System.Int32 Slot4Idx;
					Nettention.Proud.Marshaler.Read(__msg, out Slot4Idx);
					System.Int32 Slot5Idx;
					Nettention.Proud.Marshaler.Read(__msg, out Slot5Idx);
					core.PostCheckReadMessage(__msg, RmiName_RequestSkillEquip);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += HeroTableID.ToString() + ",";
						str += Slot2Idx.ToString() + ",";
						str += Slot3Idx.ToString() + ",";
						str += Slot4Idx.ToString() + ",";
						str += Slot5Idx.ToString() + ",";
						NotifyCallFromStub(Common.RequestSkillEquip, RmiName_RequestSkillEquip, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestSkillEquip;
						summary.rmiName = RmiName_RequestSkillEquip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestSkillEquip(remote, __rmiContext, HeroTableID, Slot2Idx, Slot3Idx, Slot4Idx, Slot5Idx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestSkillEquip);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestSkillEquip;
						summary.rmiName = RmiName_RequestSkillEquip;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestWorldUserBossGetBaseInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestWorldUserBossGetBaseInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestWorldUserBossGetBaseInfo, RmiName_RequestWorldUserBossGetBaseInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossGetBaseInfo;
						summary.rmiName = RmiName_RequestWorldUserBossGetBaseInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestWorldUserBossGetBaseInfo(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestWorldUserBossGetBaseInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossGetBaseInfo;
						summary.rmiName = RmiName_RequestWorldUserBossGetBaseInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestWorldUserBossGetBattleLog:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestWorldUserBossGetBattleLog);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestWorldUserBossGetBattleLog, RmiName_RequestWorldUserBossGetBattleLog, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossGetBattleLog;
						summary.rmiName = RmiName_RequestWorldUserBossGetBattleLog;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestWorldUserBossGetBattleLog(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestWorldUserBossGetBattleLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossGetBattleLog;
						summary.rmiName = RmiName_RequestWorldUserBossGetBattleLog;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestWorldUserBossPlayStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestWorldUserBossPlayStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestWorldUserBossPlayStart, RmiName_RequestWorldUserBossPlayStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossPlayStart;
						summary.rmiName = RmiName_RequestWorldUserBossPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestWorldUserBossPlayStart(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestWorldUserBossPlayStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossPlayStart;
						summary.rmiName = RmiName_RequestWorldUserBossPlayStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestWorldUserBossClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 Damage;
					Nettention.Proud.Marshaler.Read(__msg, out Damage);
					core.PostCheckReadMessage(__msg, RmiName_RequestWorldUserBossClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Damage.ToString() + ",";
						NotifyCallFromStub(Common.RequestWorldUserBossClear, RmiName_RequestWorldUserBossClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossClear;
						summary.rmiName = RmiName_RequestWorldUserBossClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestWorldUserBossClear(remote, __rmiContext, Damage );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestWorldUserBossClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossClear;
						summary.rmiName = RmiName_RequestWorldUserBossClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestWorldUserBossEventOpen:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestWorldUserBossEventOpen);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestWorldUserBossEventOpen, RmiName_RequestWorldUserBossEventOpen, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossEventOpen;
						summary.rmiName = RmiName_RequestWorldUserBossEventOpen;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestWorldUserBossEventOpen(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestWorldUserBossEventOpen);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossEventOpen;
						summary.rmiName = RmiName_RequestWorldUserBossEventOpen;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestWorldUserBossTime:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestWorldUserBossTime);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestWorldUserBossTime, RmiName_RequestWorldUserBossTime, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossTime;
						summary.rmiName = RmiName_RequestWorldUserBossTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestWorldUserBossTime(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestWorldUserBossTime);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossTime;
						summary.rmiName = RmiName_RequestWorldUserBossTime;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestWorldUserBossRankList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 rank;
					Nettention.Proud.Marshaler.Read(__msg, out rank);
					core.PostCheckReadMessage(__msg, RmiName_RequestWorldUserBossRankList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += rank.ToString() + ",";
						NotifyCallFromStub(Common.RequestWorldUserBossRankList, RmiName_RequestWorldUserBossRankList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossRankList;
						summary.rmiName = RmiName_RequestWorldUserBossRankList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestWorldUserBossRankList(remote, __rmiContext, rank );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestWorldUserBossRankList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossRankList;
						summary.rmiName = RmiName_RequestWorldUserBossRankList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestWorldUserBossGetRankReward:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestWorldUserBossGetRankReward);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestWorldUserBossGetRankReward, RmiName_RequestWorldUserBossGetRankReward, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossGetRankReward;
						summary.rmiName = RmiName_RequestWorldUserBossGetRankReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestWorldUserBossGetRankReward(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestWorldUserBossGetRankReward);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestWorldUserBossGetRankReward;
						summary.rmiName = RmiName_RequestWorldUserBossGetRankReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestMissionClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 MissionID;
					Nettention.Proud.Marshaler.Read(__msg, out MissionID);
					core.PostCheckReadMessage(__msg, RmiName_RequestMissionClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += MissionID.ToString() + ",";
						NotifyCallFromStub(Common.RequestMissionClear, RmiName_RequestMissionClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestMissionClear;
						summary.rmiName = RmiName_RequestMissionClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestMissionClear(remote, __rmiContext, MissionID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestMissionClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestMissionClear;
						summary.rmiName = RmiName_RequestMissionClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestMissionExpireUpdate:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 MissionID;
					Nettention.Proud.Marshaler.Read(__msg, out MissionID);
					core.PostCheckReadMessage(__msg, RmiName_RequestMissionExpireUpdate);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += MissionID.ToString() + ",";
						NotifyCallFromStub(Common.RequestMissionExpireUpdate, RmiName_RequestMissionExpireUpdate, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestMissionExpireUpdate;
						summary.rmiName = RmiName_RequestMissionExpireUpdate;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestMissionExpireUpdate(remote, __rmiContext, MissionID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestMissionExpireUpdate);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestMissionExpireUpdate;
						summary.rmiName = RmiName_RequestMissionExpireUpdate;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestReceivePost:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 PostIdx;
					Nettention.Proud.Marshaler.Read(__msg, out PostIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestReceivePost);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += PostIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestReceivePost, RmiName_RequestReceivePost, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestReceivePost;
						summary.rmiName = RmiName_RequestReceivePost;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestReceivePost(remote, __rmiContext, PostIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestReceivePost);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestReceivePost;
						summary.rmiName = RmiName_RequestReceivePost;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFriendList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestFriendList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestFriendList, RmiName_RequestFriendList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFriendList;
						summary.rmiName = RmiName_RequestFriendList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFriendList(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFriendList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFriendList;
						summary.rmiName = RmiName_RequestFriendList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFriendInfomation:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Collections.Generic.List<System.Int32> vecFriendIdx;
					Epic.Marshaler.Read(__msg, out vecFriendIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestFriendInfomation);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += vecFriendIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestFriendInfomation, RmiName_RequestFriendInfomation, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFriendInfomation;
						summary.rmiName = RmiName_RequestFriendInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFriendInfomation(remote, __rmiContext, vecFriendIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFriendInfomation);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFriendInfomation;
						summary.rmiName = RmiName_RequestFriendInfomation;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFriending:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String Nick;
					Nettention.Proud.Marshaler.Read(__msg, out Nick);
					core.PostCheckReadMessage(__msg, RmiName_RequestFriending);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Nick.ToString() + ",";
						NotifyCallFromStub(Common.RequestFriending, RmiName_RequestFriending, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFriending;
						summary.rmiName = RmiName_RequestFriending;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFriending(remote, __rmiContext, Nick );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFriending);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFriending;
						summary.rmiName = RmiName_RequestFriending;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFriendingAccept:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Collections.Generic.List<System.Int32> vecRequestIdxs;
					Epic.Marshaler.Read(__msg, out vecRequestIdxs);
					core.PostCheckReadMessage(__msg, RmiName_RequestFriendingAccept);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += vecRequestIdxs.ToString() + ",";
						NotifyCallFromStub(Common.RequestFriendingAccept, RmiName_RequestFriendingAccept, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFriendingAccept;
						summary.rmiName = RmiName_RequestFriendingAccept;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFriendingAccept(remote, __rmiContext, vecRequestIdxs );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFriendingAccept);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFriendingAccept;
						summary.rmiName = RmiName_RequestFriendingAccept;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFriendingReject:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Collections.Generic.List<System.Int32> vecRequestIdxs;
					Epic.Marshaler.Read(__msg, out vecRequestIdxs);
					core.PostCheckReadMessage(__msg, RmiName_RequestFriendingReject);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += vecRequestIdxs.ToString() + ",";
						NotifyCallFromStub(Common.RequestFriendingReject, RmiName_RequestFriendingReject, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFriendingReject;
						summary.rmiName = RmiName_RequestFriendingReject;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFriendingReject(remote, __rmiContext, vecRequestIdxs );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFriendingReject);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFriendingReject;
						summary.rmiName = RmiName_RequestFriendingReject;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFriendRemove:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 FriendIndex;
					Nettention.Proud.Marshaler.Read(__msg, out FriendIndex);
					core.PostCheckReadMessage(__msg, RmiName_RequestFriendRemove);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += FriendIndex.ToString() + ",";
						NotifyCallFromStub(Common.RequestFriendRemove, RmiName_RequestFriendRemove, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFriendRemove;
						summary.rmiName = RmiName_RequestFriendRemove;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFriendRemove(remote, __rmiContext, FriendIndex );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFriendRemove);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFriendRemove;
						summary.rmiName = RmiName_RequestFriendRemove;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestRecommendFriends:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestRecommendFriends);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestRecommendFriends, RmiName_RequestRecommendFriends, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestRecommendFriends;
						summary.rmiName = RmiName_RequestRecommendFriends;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestRecommendFriends(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestRecommendFriends);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestRecommendFriends;
						summary.rmiName = RmiName_RequestRecommendFriends;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestSearchUserByNick:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String Nick;
					Nettention.Proud.Marshaler.Read(__msg, out Nick);
					core.PostCheckReadMessage(__msg, RmiName_RequestSearchUserByNick);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Nick.ToString() + ",";
						NotifyCallFromStub(Common.RequestSearchUserByNick, RmiName_RequestSearchUserByNick, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestSearchUserByNick;
						summary.rmiName = RmiName_RequestSearchUserByNick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestSearchUserByNick(remote, __rmiContext, Nick );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestSearchUserByNick);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestSearchUserByNick;
						summary.rmiName = RmiName_RequestSearchUserByNick;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestSocialPointGift:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Collections.Generic.List<System.Int32> vecFriends;
					Epic.Marshaler.Read(__msg, out vecFriends);
					core.PostCheckReadMessage(__msg, RmiName_RequestSocialPointGift);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += vecFriends.ToString() + ",";
						NotifyCallFromStub(Common.RequestSocialPointGift, RmiName_RequestSocialPointGift, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestSocialPointGift;
						summary.rmiName = RmiName_RequestSocialPointGift;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestSocialPointGift(remote, __rmiContext, vecFriends );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestSocialPointGift);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestSocialPointGift;
						summary.rmiName = RmiName_RequestSocialPointGift;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestAttendanceInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestAttendanceInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestAttendanceInfo, RmiName_RequestAttendanceInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestAttendanceInfo;
						summary.rmiName = RmiName_RequestAttendanceInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestAttendanceInfo(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestAttendanceInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestAttendanceInfo;
						summary.rmiName = RmiName_RequestAttendanceInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestWisper:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.String TargetNick;
					Nettention.Proud.Marshaler.Read(__msg, out TargetNick);
					System.String Msg;
					Nettention.Proud.Marshaler.Read(__msg, out Msg);
					core.PostCheckReadMessage(__msg, RmiName_RequestWisper);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += TargetNick.ToString() + ",";
						str += Msg.ToString() + ",";
						NotifyCallFromStub(Common.RequestWisper, RmiName_RequestWisper, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestWisper;
						summary.rmiName = RmiName_RequestWisper;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestWisper(remote, __rmiContext, TargetNick, Msg );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestWisper);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestWisper;
						summary.rmiName = RmiName_RequestWisper;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestChannelSelect:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 ChannelNum;
					Nettention.Proud.Marshaler.Read(__msg, out ChannelNum);
					core.PostCheckReadMessage(__msg, RmiName_RequestChannelSelect);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += ChannelNum.ToString() + ",";
						NotifyCallFromStub(Common.RequestChannelSelect, RmiName_RequestChannelSelect, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestChannelSelect;
						summary.rmiName = RmiName_RequestChannelSelect;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestChannelSelect(remote, __rmiContext, ChannelNum );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestChannelSelect);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestChannelSelect;
						summary.rmiName = RmiName_RequestChannelSelect;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFarmRecord:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestFarmRecord);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestFarmRecord, RmiName_RequestFarmRecord, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFarmRecord;
						summary.rmiName = RmiName_RequestFarmRecord;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFarmRecord(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFarmRecord);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFarmRecord;
						summary.rmiName = RmiName_RequestFarmRecord;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestPlunderList:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Boolean bRefresh;
					Nettention.Proud.Marshaler.Read(__msg, out bRefresh);
					core.PostCheckReadMessage(__msg, RmiName_RequestPlunderList);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += bRefresh.ToString() + ",";
						NotifyCallFromStub(Common.RequestPlunderList, RmiName_RequestPlunderList, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPlunderList;
						summary.rmiName = RmiName_RequestPlunderList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestPlunderList(remote, __rmiContext, bRefresh );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestPlunderList);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPlunderList;
						summary.rmiName = RmiName_RequestPlunderList;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFarmStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 MapID;
					Nettention.Proud.Marshaler.Read(__msg, out MapID);
					System.Int32 Front1;
					Nettention.Proud.Marshaler.Read(__msg, out Front1);
					System.Int32 Front2;
					Nettention.Proud.Marshaler.Read(__msg, out Front2);
					System.Int32 Middle1;
					Nettention.Proud.Marshaler.Read(__msg, out Middle1);
					System.Int32 Middle2;
					Nettention.Proud.Marshaler.Read(__msg, out Middle2);
					System.Int32 Back;
					Nettention.Proud.Marshaler.Read(__msg, out Back);
					core.PostCheckReadMessage(__msg, RmiName_RequestFarmStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += MapID.ToString() + ",";
						str += Front1.ToString() + ",";
						str += Front2.ToString() + ",";
						str += Middle1.ToString() + ",";
						str += Middle2.ToString() + ",";
						str += Back.ToString() + ",";
						NotifyCallFromStub(Common.RequestFarmStart, RmiName_RequestFarmStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFarmStart;
						summary.rmiName = RmiName_RequestFarmStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFarmStart(remote, __rmiContext, MapID, Front1, Front2, Middle1, Middle2, Back );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFarmStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFarmStart;
						summary.rmiName = RmiName_RequestFarmStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFarmComplete:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestFarmComplete);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestFarmComplete, RmiName_RequestFarmComplete, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFarmComplete;
						summary.rmiName = RmiName_RequestFarmComplete;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFarmComplete(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFarmComplete);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFarmComplete;
						summary.rmiName = RmiName_RequestFarmComplete;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFarmPlunderStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 PlunderListIdx;
					Nettention.Proud.Marshaler.Read(__msg, out PlunderListIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestFarmPlunderStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += PlunderListIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestFarmPlunderStart, RmiName_RequestFarmPlunderStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFarmPlunderStart;
						summary.rmiName = RmiName_RequestFarmPlunderStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFarmPlunderStart(remote, __rmiContext, PlunderListIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFarmPlunderStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFarmPlunderStart;
						summary.rmiName = RmiName_RequestFarmPlunderStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFarmPlunderResult:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Byte Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_RequestFarmPlunderResult);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.RequestFarmPlunderResult, RmiName_RequestFarmPlunderResult, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFarmPlunderResult;
						summary.rmiName = RmiName_RequestFarmPlunderResult;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFarmPlunderResult(remote, __rmiContext, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFarmPlunderResult);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFarmPlunderResult;
						summary.rmiName = RmiName_RequestFarmPlunderResult;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFarmBuyPlunderAttackCnt:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestFarmBuyPlunderAttackCnt);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestFarmBuyPlunderAttackCnt, RmiName_RequestFarmBuyPlunderAttackCnt, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFarmBuyPlunderAttackCnt;
						summary.rmiName = RmiName_RequestFarmBuyPlunderAttackCnt;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFarmBuyPlunderAttackCnt(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFarmBuyPlunderAttackCnt);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFarmBuyPlunderAttackCnt;
						summary.rmiName = RmiName_RequestFarmBuyPlunderAttackCnt;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestRevengeStart:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 RevengeIdx;
					Nettention.Proud.Marshaler.Read(__msg, out RevengeIdx);
					core.PostCheckReadMessage(__msg, RmiName_RequestRevengeStart);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += RevengeIdx.ToString() + ",";
						NotifyCallFromStub(Common.RequestRevengeStart, RmiName_RequestRevengeStart, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestRevengeStart;
						summary.rmiName = RmiName_RequestRevengeStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestRevengeStart(remote, __rmiContext, RevengeIdx );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestRevengeStart);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestRevengeStart;
						summary.rmiName = RmiName_RequestRevengeStart;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestRevengeResult:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 RevengeIdx;
					Nettention.Proud.Marshaler.Read(__msg, out RevengeIdx);
					System.Byte Result;
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					core.PostCheckReadMessage(__msg, RmiName_RequestRevengeResult);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += RevengeIdx.ToString() + ",";
						str += Result.ToString() + ",";
						NotifyCallFromStub(Common.RequestRevengeResult, RmiName_RequestRevengeResult, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestRevengeResult;
						summary.rmiName = RmiName_RequestRevengeResult;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestRevengeResult(remote, __rmiContext, RevengeIdx, Result );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestRevengeResult);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestRevengeResult;
						summary.rmiName = RmiName_RequestRevengeResult;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestFarmPlunderLog:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestFarmPlunderLog);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestFarmPlunderLog, RmiName_RequestFarmPlunderLog, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFarmPlunderLog;
						summary.rmiName = RmiName_RequestFarmPlunderLog;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestFarmPlunderLog(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestFarmPlunderLog);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFarmPlunderLog;
						summary.rmiName = RmiName_RequestFarmPlunderLog;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestAccountDropOut:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestAccountDropOut);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestAccountDropOut, RmiName_RequestAccountDropOut, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestAccountDropOut;
						summary.rmiName = RmiName_RequestAccountDropOut;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestAccountDropOut(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestAccountDropOut);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestAccountDropOut;
						summary.rmiName = RmiName_RequestAccountDropOut;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestCouponReward:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Byte CouponType;
					Nettention.Proud.Marshaler.Read(__msg, out CouponType);
					System.String Coupon;
					Nettention.Proud.Marshaler.Read(__msg, out Coupon);
					core.PostCheckReadMessage(__msg, RmiName_RequestCouponReward);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += CouponType.ToString() + ",";
						str += Coupon.ToString() + ",";
						NotifyCallFromStub(Common.RequestCouponReward, RmiName_RequestCouponReward, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestCouponReward;
						summary.rmiName = RmiName_RequestCouponReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestCouponReward(remote, __rmiContext, CouponType, Coupon );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestCouponReward);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestCouponReward;
						summary.rmiName = RmiName_RequestCouponReward;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestCouponEventInfo:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestCouponEventInfo);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestCouponEventInfo, RmiName_RequestCouponEventInfo, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestCouponEventInfo;
						summary.rmiName = RmiName_RequestCouponEventInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestCouponEventInfo(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestCouponEventInfo);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestCouponEventInfo;
						summary.rmiName = RmiName_RequestCouponEventInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestEventInfoURL:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestEventInfoURL);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestEventInfoURL, RmiName_RequestEventInfoURL, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestEventInfoURL;
						summary.rmiName = RmiName_RequestEventInfoURL;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestEventInfoURL(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestEventInfoURL);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestEventInfoURL;
						summary.rmiName = RmiName_RequestEventInfoURL;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestEventClear:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Int32 eventID;
					Nettention.Proud.Marshaler.Read(__msg, out eventID);
					core.PostCheckReadMessage(__msg, RmiName_RequestEventClear);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += eventID.ToString() + ",";
						NotifyCallFromStub(Common.RequestEventClear, RmiName_RequestEventClear, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestEventClear;
						summary.rmiName = RmiName_RequestEventClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestEventClear(remote, __rmiContext, eventID );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestEventClear);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestEventClear;
						summary.rmiName = RmiName_RequestEventClear;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestUserGetTotalShopCount:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestUserGetTotalShopCount);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestUserGetTotalShopCount, RmiName_RequestUserGetTotalShopCount, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestUserGetTotalShopCount;
						summary.rmiName = RmiName_RequestUserGetTotalShopCount;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestUserGetTotalShopCount(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestUserGetTotalShopCount);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestUserGetTotalShopCount;
						summary.rmiName = RmiName_RequestUserGetTotalShopCount;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestItemInvenExpand:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestItemInvenExpand);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestItemInvenExpand, RmiName_RequestItemInvenExpand, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestItemInvenExpand;
						summary.rmiName = RmiName_RequestItemInvenExpand;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestItemInvenExpand(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestItemInvenExpand);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestItemInvenExpand;
						summary.rmiName = RmiName_RequestItemInvenExpand;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestMercenaryInvenExpand:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestMercenaryInvenExpand);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestMercenaryInvenExpand, RmiName_RequestMercenaryInvenExpand, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestMercenaryInvenExpand;
						summary.rmiName = RmiName_RequestMercenaryInvenExpand;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestMercenaryInvenExpand(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestMercenaryInvenExpand);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestMercenaryInvenExpand;
						summary.rmiName = RmiName_RequestMercenaryInvenExpand;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestUsePlayPoint:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					System.Boolean IsVIP;
					Nettention.Proud.Marshaler.Read(__msg, out IsVIP);
					core.PostCheckReadMessage(__msg, RmiName_RequestUsePlayPoint);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						str += IsVIP.ToString() + ",";
						NotifyCallFromStub(Common.RequestUsePlayPoint, RmiName_RequestUsePlayPoint, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestUsePlayPoint;
						summary.rmiName = RmiName_RequestUsePlayPoint;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestUsePlayPoint(remote, __rmiContext, IsVIP );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestUsePlayPoint);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestUsePlayPoint;
						summary.rmiName = RmiName_RequestUsePlayPoint;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}

			case Common.RequestAllReceivePost:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

					core.PostCheckReadMessage(__msg, RmiName_RequestAllReceivePost);

					if(enableNotifyCallFromStub)
					{
						string str = string.Empty;
						NotifyCallFromStub(Common.RequestAllReceivePost, RmiName_RequestAllReceivePost, str);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestAllReceivePost;
						summary.rmiName = RmiName_RequestAllReceivePost;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					bool ret = RequestAllReceivePost(remote, __rmiContext );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_RequestAllReceivePost);
					}

					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestAllReceivePost;
						summary.rmiName = RmiName_RequestAllReceivePost;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}
			default:
				__msg.ReadOffset = __msg_orginal_offset;
				return false;
			}
			return true;
		}
		#endregion
	}
}
