/*
 * Declares, inside a partial class derived from the ProudNet RmiStub base, a list of private
 * string constants, one per remote message name, each holding that name as readable text. The
 * class here has no mutable fields and no methods. These are compile-time constants, so nothing
 * needs initializing and there is no call order to respect. The list opens with the system version
 * reply and moves through login, account, team, item, hero, shop, stage, PvP, world boss, friend,
 * farm and event names. It ends with a constant named First that repeats the text of the first
 * entry.
 */
using Nettention.Proud;
namespace EpicHeroS2C
{
  /// <summary>
  /// The RMI invoker and stub function class.
  /// </summary>
  internal partial class Stub : RmiStub
  {
    /// <summary>
    /// Every constant below follows one pattern: the identifier is RmiName_ followed by a message
    /// name, and the string holds exactly that name. For example, RmiName_ReplySystemVersion yields
    /// "ReplySystemVersion". Because each is private const, it can be read only inside Stub, and
    /// every read is replaced by the literal at compile time.
    /// </summary>
    private const string RmiName_ReplySystemVersion = "ReplySystemVersion";
    /// <summary>
    /// Notify names sit among the Reply names in one flat list. The order follows topic rather than
    /// prefix, so a Notify entry may appear between two Reply entries, as here.
    /// </summary>
    private const string RmiName_NotifyError = "NotifyError";
    /// <summary>
    /// Login, new-user and nickname names, then account transfer names. String comparison is
    /// case-sensitive, so ReplyGooglePlusLogin, ReplyGuestLogin and ReplyLogin are three distinct
    /// values even though they share the Login suffix.
    /// </summary>
    private const string RmiName_ReplyLogin = "ReplyLogin";
    private const string RmiName_ReplyGooglePlusLogin = "ReplyGooglePlusLogin";
    private const string RmiName_ReplyGuestLogin = "ReplyGuestLogin";
    private const string RmiName_ReplyUserNew = "ReplyUserNew";
    private const string RmiName_ReplyUserNewGuest = "ReplyUserNewGuest";
    private const string RmiName_ReplyCreateNick = "ReplyCreateNick";
    private const string RmiName_ReplyChangeNick = "ReplyChangeNick";
    private const string RmiName_ReplyChangeNickCheck = "ReplyChangeNickCheck";
    private const string RmiName_ReplyAccountTransfer = "ReplyAccountTransfer";
    private const string RmiName_ReplyAccountTransferToGoogle = "ReplyAccountTransferToGoogle";
    /// <summary>
    /// Greeting and user-information names. ReplyUserGetDailyCount and ReplyUserBaseInformation
    /// share the ReplyUser prefix but are separate entries, each with its own full text.
    /// </summary>
    private const string RmiName_ReplyGreetings = "ReplyGreetings";
    private const string RmiName_ReplyUserBaseInformation = "ReplyUserBaseInformation";
    private const string RmiName_ReplyUserGetDailyCount = "ReplyUserGetDailyCount";
    /// <summary>
    /// ReplyVIPInfomation and ReplyTutorialInfomation keep the spelling Infomation in both the
    /// identifier and the value. Changing only one side would make that constant's text differ from
    /// its identifier, breaking the pattern the list keeps.
    /// </summary>
    private const string RmiName_ReplyVIPInfomation = "ReplyVIPInfomation";
    private const string RmiName_ReplyTutorialInfomation = "ReplyTutorialInfomation";
    private const string RmiName_ReplyTutorialClear = "ReplyTutorialClear";
    private const string RmiName_ReplyTutorialStart = "ReplyTutorialStart";
    private const string RmiName_ReplyTutorialDraw = "ReplyTutorialDraw";
    private const string RmiName_ReplyTutorialSkip = "ReplyTutorialSkip";
    /// <summary>
    /// Team and PvP team names come in parallel pairs, such as ReplyTeamHeroChange beside
    /// ReplyPVPTeamHeroChange. Here the prefix is written PVP, while later entries use Pvp, for
    /// example ReplyPvpMyRecord. Each value copies its own identifier's casing exactly.
    /// </summary>
    private const string RmiName_ReplyTeamInformation = "ReplyTeamInformation";
    private const string RmiName_ReplyTeamHeroChange = "ReplyTeamHeroChange";
    private const string RmiName_ReplyTeamTransformerChange = "ReplyTeamTransformerChange";
    private const string RmiName_ReplyTeamMercenaryChange = "ReplyTeamMercenaryChange";
    private const string RmiName_ReplyEquipMercenaryForTeamBuff = "ReplyEquipMercenaryForTeamBuff";
    private const string RmiName_ReplyPVPTeamHeroChange = "ReplyPVPTeamHeroChange";
    private const string RmiName_ReplyPVPTeamTransformerChange = "ReplyPVPTeamTransformerChange";
    private const string RmiName_ReplyPVPTeamMercenaryChange = "ReplyPVPTeamMercenaryChange";
    private const string RmiName_ReplyEquipMercenaryForPVPTeamBuff = "ReplyEquipMercenaryForPVPTeamBuff";
    private const string RmiName_ReplyTeamBuffSlotOpen = "ReplyTeamBuffSlotOpen";
    /// <summary>
    /// Item names, covering creation, information, buying, compounding, decomposition, selling,
    /// level and enchant changes, potions, draw tickets and packages. ReplyItemSell and
    /// ReplySelectedItemSell are separate names with separate strings.
    /// </summary>
    private const string RmiName_ReplyItemNew = "ReplyItemNew";
    private const string RmiName_ReplyItemInformation = "ReplyItemInformation";
    private const string RmiName_ReplyItemBuy = "ReplyItemBuy";
    private const string RmiName_ReplyItemCompound = "ReplyItemCompound";
    private const string RmiName_ReplyItemDecomposition = "ReplyItemDecomposition";
    private const string RmiName_ReplyItemSell = "ReplyItemSell";
    private const string RmiName_ReplySelectedItemSell = "ReplySelectedItemSell";
    private const string RmiName_ReplyItemLevelUp = "ReplyItemLevelUp";
    private const string RmiName_ReplyItemEnchantUp = "ReplyItemEnchantUp";
    private const string RmiName_ReplyItemUseExpPotion = "ReplyItemUseExpPotion";
    /// <summary>
    /// The doubled Use appears in both the identifier and the string. The value is therefore
    /// "ReplyItemUseUseHPPotion", not a shortened form.
    /// </summary>
    private const string RmiName_ReplyItemUseUseHPPotion = "ReplyItemUseUseHPPotion";
    private const string RmiName_ReplyUseDrawTicket = "ReplyUseDrawTicket";
    private const string RmiName_ReplyUsePackageItem = "ReplyUsePackageItem";
    /// <summary>
    /// Hero, mercenary and trans names. Each group starts with a New entry and an Information
    /// entry, then lists its own operations, such as equip, enchant, grade-up, fusion or sell.
    /// </summary>
    private const string RmiName_ReplyHeroNew = "ReplyHeroNew";
    private const string RmiName_ReplyHeroInformation = "ReplyHeroInformation";
    private const string RmiName_ReplyHeroEquip = "ReplyHeroEquip";
    private const string RmiName_ReplyMercenaryNew = "ReplyMercenaryNew";
    private const string RmiName_ReplyMercenaryInformation = "ReplyMercenaryInformation";
    private const string RmiName_ReplyMercenaryEquip = "ReplyMercenaryEquip";
    private const string RmiName_ReplyMercenaryEnchantUp = "ReplyMercenaryEnchantUp";
    private const string RmiName_ReplyMercenaryGradeUp = "ReplyMercenaryGradeUp";
    private const string RmiName_ReplyMercenaryFusion = "ReplyMercenaryFusion";
    private const string RmiName_ReplyMercenarySell = "ReplyMercenarySell";
    private const string RmiName_ReplyTransNew = "ReplyTransNew";
    private const string RmiName_ReplyTransInformation = "ReplyTransInformation";
    private const string RmiName_ReplyTransEnchantUp = "ReplyTransEnchantUp";
    private const string RmiName_ReplyTransGradeUp = "ReplyTransGradeUp";
    /// <summary>
    /// Normal shop names. The _CASH suffix on the refresh entry is part of both the identifier and
    /// the string, so the value ends in "_CASH".
    /// </summary>
    private const string RmiName_ReplyShopNormalGetList = "ReplyShopNormalGetList";
    private const string RmiName_ReplyShopNormalBuyItem = "ReplyShopNormalBuyItem";
    private const string RmiName_ReplyShopNormalRefreshList_CASH = "ReplyShopNormalRefreshList_CASH";
    /// <summary>
    /// Draw names, split into hero-item, mercenary-item and mercenary draws. Each family has
    /// free-time and free-draw entries, plus a VIP entry for mercenary draws. There are ten
    /// constants, each with its own text.
    /// </summary>
    private const string RmiName_ReplyDrawHeroItemFreeTime = "ReplyDrawHeroItemFreeTime";
    private const string RmiName_ReplyDrawMercenaryItemFreeTime = "ReplyDrawMercenaryItemFreeTime";
    private const string RmiName_ReplyDrawFreeHeroItem = "ReplyDrawFreeHeroItem";
    private const string RmiName_ReplyDrawHeroItem = "ReplyDrawHeroItem";
    private const string RmiName_ReplyDrawFreeMercenaryItem = "ReplyDrawFreeMercenaryItem";
    private const string RmiName_ReplyDrawMercenaryItem = "ReplyDrawMercenaryItem";
    private const string RmiName_ReplyDrawMercenaryGetFreeTime = "ReplyDrawMercenaryGetFreeTime";
    private const string RmiName_ReplyDrawFreeMercenary = "ReplyDrawFreeMercenary";
    private const string RmiName_ReplyDrawMercenary = "ReplyDrawMercenary";
    private const string RmiName_ReplyDrawMercenaryVIP = "ReplyDrawMercenaryVIP";
    /// <summary>
    /// Stage names for play start, saves, treasure use and the clear variants.
    /// ReplyStageClearFastAuto and ReplyStageClearFastAutoFiveTimes are distinct strings, because
    /// the longer one only begins with the shorter.
    /// </summary>
    private const string RmiName_ReplyStagePlayStart = "ReplyStagePlayStart";
    private const string RmiName_ReplyStageGetSave = "ReplyStageGetSave";
    private const string RmiName_ReplyStageUseTreasure = "ReplyStageUseTreasure";
    private const string RmiName_ReplyStageClear = "ReplyStageClear";
    private const string RmiName_ReplyStageClearFastAuto = "ReplyStageClearFastAuto";
    private const string RmiName_ReplyStageClearCheat = "ReplyStageClearCheat";
    private const string RmiName_ReplyStageClearFastAutoFiveTimes = "ReplyStageClearFastAutoFiveTimes";
    private const string RmiName_ReplyRandomMonsterReward = "ReplyRandomMonsterReward";
    private const string RmiName_ReplyHeroRevive = "ReplyHeroRevive";
    /// <summary>
    /// PvP names. NotifyPvpOpen sits between ReplyPvpRankReward and ReplyPvpTime, keeping the topic
    /// grouping. The play-start entry uses the PVP casing, unlike its Pvp neighbours.
    /// </summary>
    private const string RmiName_ReplyPvpMyRecord = "ReplyPvpMyRecord";
    private const string RmiName_ReplyPvpRankList = "ReplyPvpRankList";
    private const string RmiName_ReplyPvp4List = "ReplyPvp4List";
    private const string RmiName_ReplyPVPPlayStart = "ReplyPVPPlayStart";
    private const string RmiName_ReplyPvpSendResult = "ReplyPvpSendResult";
    private const string RmiName_ReplyPvpRankReward = "ReplyPvpRankReward";
    private const string RmiName_NotifyPvpOpen = "NotifyPvpOpen";
    private const string RmiName_ReplyPvpTime = "ReplyPvpTime";
    /// <summary>
    /// Special, daily and infinity mode names. The infinity group adds point-reward and rank
    /// entries. The stage-enter-clear entries that follow use "Low" and "High" as part of the name
    /// text.
    /// </summary>
    private const string RmiName_ReplySpecialPlayStart = "ReplySpecialPlayStart";
    private const string RmiName_ReplySpecialClear = "ReplySpecialClear";
    private const string RmiName_ReplyDailyPlayStart = "ReplyDailyPlayStart";
    private const string RmiName_ReplyDailyClear = "ReplyDailyClear";
    private const string RmiName_ReplyInfinityPlayStart = "ReplyInfinityPlayStart";
    private const string RmiName_ReplyInfinityClear = "ReplyInfinityClear";
    private const string RmiName_ReplyInfinityInfo = "ReplyInfinityInfo";
    private const string RmiName_ReplyInfinityPointRewardInfo = "ReplyInfinityPointRewardInfo";
    private const string RmiName_ReplyInfinityPointRewardGet = "ReplyInfinityPointRewardGet";
    private const string RmiName_ReplyInfinityRankRewardGet = "ReplyInfinityRankRewardGet";
    private const string RmiName_ReplyInfinityRankList = "ReplyInfinityRankList";
    private const string RmiName_ReplySpecialLowStageEnterClear = "ReplySpecialLowStageEnterClear";
    private const string RmiName_ReplySpecialHighStageEnterClear = "ReplySpecialHighStageEnterClear";
    private const string RmiName_ReplyDailyStageEnterClear = "ReplyDailyStageEnterClear";
    /// <summary>
    /// Exchange-shop names, written as four shop families: Mahon, Item, Stadium and Worldboss. Each
    /// family has a GetList, RefreshList_CASH and Change entry, and Mahon also has ReplyExMahon.
    /// </summary>
    private const string RmiName_ReplyExShopMahonGetList = "ReplyExShopMahonGetList";
    private const string RmiName_ReplyExShopMahonRefreshList_CASH = "ReplyExShopMahonRefreshList_CASH";
    private const string RmiName_ReplyExShopMahonChange = "ReplyExShopMahonChange";
    private const string RmiName_ReplyExMahon = "ReplyExMahon";
    private const string RmiName_ReplyExShopItemGetList = "ReplyExShopItemGetList";
    private const string RmiName_ReplyExShopItemRefreshList_CASH = "ReplyExShopItemRefreshList_CASH";
    private const string RmiName_ReplyExShopItemChange = "ReplyExShopItemChange";
    private const string RmiName_ReplyExShopStadiumGetList = "ReplyExShopStadiumGetList";
    private const string RmiName_ReplyExShopStadiumRefreshList_CASH = "ReplyExShopStadiumRefreshList_CASH";
    private const string RmiName_ReplyExShopStadiumChange = "ReplyExShopStadiumChange";
    private const string RmiName_ReplyExShopWorldbossGetList = "ReplyExShopWorldbossGetList";
    private const string RmiName_ReplyExShopWorldbossRefreshList_CASH = "ReplyExShopWorldbossRefreshList_CASH";
    private const string RmiName_ReplyExShopWorldbossChange = "ReplyExShopWorldbossChange";
    /// <summary>
    /// Exchange-shop purchase names. Cash and package buys each come as a pair, such as
    /// ReplyExShopBuyCash and ReplyExShopBuyCashConfirm. The Confirm entries are separate strings.
    /// </summary>
    private const string RmiName_ReplyExShopBuyVIPGiftBox = "ReplyExShopBuyVIPGiftBox";
    private const string RmiName_ReplyExShopBuyCash = "ReplyExShopBuyCash";
    private const string RmiName_ReplyExShopBuyCashConfirm = "ReplyExShopBuyCashConfirm";
    private const string RmiName_ReplyExShopBuyGoldByCash = "ReplyExShopBuyGoldByCash";
    private const string RmiName_ReplyExShopBuyStaminaByCash = "ReplyExShopBuyStaminaByCash";
    private const string RmiName_ReplyExShopBuyPackage = "ReplyExShopBuyPackage";
    private const string RmiName_ReplyExShopBuyPackageConfirm = "ReplyExShopBuyPackageConfirm";
    /// <summary>
    /// Skill names. ReplySkillGetlist is written with a lowercase l in both the identifier and the
    /// value, so its text differs from a GetList spelling.
    /// </summary>
    private const string RmiName_ReplySkillGetlist = "ReplySkillGetlist";
    private const string RmiName_ReplySkillLevelUp = "ReplySkillLevelUp";
    private const string RmiName_ReplySkillEquip = "ReplySkillEquip";
    /// <summary>
    /// World user boss names for base information, battle log, play, clear, time, rank list and
    /// rank reward. NotifyWorldUserBossEventOpen is the one Notify entry in this group.
    /// </summary>
    private const string RmiName_ReplyWorldUserBossGetBaseInfo = "ReplyWorldUserBossGetBaseInfo";
    private const string RmiName_ReplyWorldUserBossGetBattleLog = "ReplyWorldUserBossGetBattleLog";
    private const string RmiName_ReplyWorldUserBossPlayStart = "ReplyWorldUserBossPlayStart";
    private const string RmiName_ReplyWorldUserBossClear = "ReplyWorldUserBossClear";
    private const string RmiName_NotifyWorldUserBossEventOpen = "NotifyWorldUserBossEventOpen";
    private const string RmiName_ReplyWorldUserBossTime = "ReplyWorldUserBossTime";
    private const string RmiName_ReplyWorldUserBossRankList = "ReplyWorldUserBossRankList";
    private const string RmiName_ReplyWorldUserBossGetRankReward = "ReplyWorldUserBossGetRankReward";
    /// <summary>
    /// Mission and post names. The two Notify entries keep the Infomation spelling, which is also
    /// part of their string values.
    /// </summary>
    private const string RmiName_ReplyMissionClear = "ReplyMissionClear";
    private const string RmiName_ReplyMissionExpireUpdate = "ReplyMissionExpireUpdate";
    private const string RmiName_NotifyMissionInfomation = "NotifyMissionInfomation";
    private const string RmiName_NotifyPostInfomation = "NotifyPostInfomation";
    private const string RmiName_ReplyReceivePost = "ReplyReceivePost";
    /// <summary>
    /// Friend and social-point names. Reply and Notify entries interleave, and
    /// NotifySocialPointGift and ReplySocialPointGift differ only by prefix.
    /// </summary>
    private const string RmiName_ReplyFriendList = "ReplyFriendList";
    private const string RmiName_NotifyFriendInfomation = "NotifyFriendInfomation";
    private const string RmiName_NotifyFriendConnectionInfo = "NotifyFriendConnectionInfo";
    private const string RmiName_ReplyFriending = "ReplyFriending";
    private const string RmiName_NotifyFriendAdd = "NotifyFriendAdd";
    private const string RmiName_NotifyFriendRequestList = "NotifyFriendRequestList";
    private const string RmiName_ReplyFriendingReject = "ReplyFriendingReject";
    private const string RmiName_NotifyFriendRemove = "NotifyFriendRemove";
    private const string RmiName_ReplyRecommendFriends = "ReplyRecommendFriends";
    private const string RmiName_ReplySearchUserByNick = "ReplySearchUserByNick";
    private const string RmiName_NotifySocialPointGift = "NotifySocialPointGift";
    private const string RmiName_ReplySocialPointGift = "ReplySocialPointGift";
    /// <summary>
    /// Attendance, chat-server and channel names. ReplyChatWisper keeps that spelling in its string
    /// as well.
    /// </summary>
    private const string RmiName_NotifyAttendanceInfo = "NotifyAttendanceInfo";
    private const string RmiName_NotifyChatServerInfo = "NotifyChatServerInfo";
    private const string RmiName_ReplyChatWisper = "ReplyChatWisper";
    private const string RmiName_ReplyChannelSelect = "ReplyChannelSelect";
    /// <summary>
    /// Farm, plunder and revenge names. NotifyFarmRevenge and NotifyFarmTimeComplete sit at the end
    /// of the group, just before ReplyFarmPlunderLog.
    /// </summary>
    private const string RmiName_ReplyFarmRecord = "ReplyFarmRecord";
    private const string RmiName_ReplyPlunderList = "ReplyPlunderList";
    private const string RmiName_ReplyFarmStart = "ReplyFarmStart";
    private const string RmiName_ReplyFarmComplete = "ReplyFarmComplete";
    private const string RmiName_ReplyFarmPlunderStart = "ReplyFarmPlunderStart";
    private const string RmiName_ReplyFarmPlunderResult = "ReplyFarmPlunderResult";
    private const string RmiName_ReplyFarmBuyPlunderAttackCnt = "ReplyFarmBuyPlunderAttackCnt";
    private const string RmiName_ReplyRevengeStart = "ReplyRevengeStart";
    private const string RmiName_ReplyRevengeResult = "ReplyRevengeResult";
    private const string RmiName_NotifyFarmRevenge = "NotifyFarmRevenge";
    private const string RmiName_NotifyFarmTimeComplete = "NotifyFarmTimeComplete";
    private const string RmiName_ReplyFarmPlunderLog = "ReplyFarmPlunderLog";
    /// <summary>
    /// Account drop-out, coupon and event names. ReplyEventInfoURL keeps URL in capitals in its
    /// value, and NotifyEventStart and NotifyEventEnd form a start/end pair.
    /// </summary>
    private const string RmiName_ReplyAccountDropOut = "ReplyAccountDropOut";
    private const string RmiName_ReplyCouponReward = "ReplyCouponReward";
    private const string RmiName_ReplyCouponEventInfo = "ReplyCouponEventInfo";
    private const string RmiName_ReplyEventInfoURL = "ReplyEventInfoURL";
    private const string RmiName_NotifyEventStart = "NotifyEventStart";
    private const string RmiName_NotifyEventEnd = "NotifyEventEnd";
    private const string RmiName_ReplyEventClear = "ReplyEventClear";
    /// <summary>
    /// Shop-count, play-point and inventory-expansion names, followed by the bulk post-receive
    /// name. The item and mercenary expand entries are separate names.
    /// </summary>
    private const string RmiName_ReplyUserGetTotalShopCount = "ReplyUserGetTotalShopCount";
    private const string RmiName_ReplyUsePlayPoint = "ReplyUsePlayPoint";
    private const string RmiName_ReplyItemInvenExpand = "ReplyItemInvenExpand";
    private const string RmiName_ReplyMercenaryInvenExpand = "ReplyMercenaryInvenExpand";
    private const string RmiName_ReplyAllReceivePost = "ReplyAllReceivePost";
    /// <summary>
    /// Two Notify names with AllClient in their text, the last regular entries before the First
    /// constant.
    /// </summary>
    private const string RmiName_NotifyAllClientKick = "NotifyAllClientKick";
    private const string RmiName_NotifyAllClientNotify = "NotifyAllClientNotify";
    /// <summary>
    /// Holds the same text as RmiName_ReplySystemVersion, the first entry in the list, but as its
    /// own separate literal. If the first entry's value is changed, this constant keeps the old
    /// text unless it is edited too.
    /// </summary>
    private const string RmiName_First = "ReplySystemVersion";
  }
}
