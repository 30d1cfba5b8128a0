/*
 * Builds and sends client-to-server remote calls through ProudNet, one request type per method,
 * with message IDs 10059 to 10084. Almost every request has two overloads that produce the same
 * message bytes: one takes a single HostID and wraps it in a one-element array, the other takes a
 * caller-supplied HostID array. Each method creates a fresh Message, copies the packet mode from
 * the shared core, writes the RmiID first, appends the arguments in parameter order, and then
 * hands everything to RmiSend. The methods share no state apart from core and the RmiName_
 * constants, so they can be called in any order.
 */
using Nettention.Proud;

namespace EpicHeroC2S
{
	internal partial class Proxy : Nettention.Proud.RmiProxy
	{
		// 상점 목록 리턴
		public bool RequestShopNormalGetList(HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			// A new Message is built on every call, so a message is never reused between sends and
			// nothing carries over from an earlier request.
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			// The message takes its simple-packet setting from the core before anything is
			// written, so its framing matches the mode the connection uses.
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10059 identifies the shop-list request; the array overload below uses the same
			// number, and the two must stay equal for both to reach the same handler.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10059;
			// The ID has to be the first thing written, because the message is read in the order
			// it was written and the ID tells the reader which argument layout follows.
			msg.Write(msgId);
			// The single target is wrapped in a one-element array, so this overload can share the
			// array-based RmiSend path with the overload that follows.
			HostID[] targets = new HostID[] { remote };
			// The bool comes straight from RmiSend; this method adds no checks of its own, and the
			// ID and RmiName_ constant are passed together so both describe the same call.
			return RmiSend(targets, rmiContext, msg, RmiName_RequestShopNormalGetList, msgId);
		}
		/// <summary>
		/// Sends a message with the same bytes to every host in remotes; the array is passed
		/// through as-is, so the caller decides the target set, including an empty or duplicated
		/// one.
		/// </summary>
		public bool RequestShopNormalGetList(HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10059;
			msg.Write(msgId);
			// No arguments follow the ID, so the body is exactly one RmiID; this is the smallest
			// message in the file.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestShopNormalGetList, msgId);
		}
		
		// 상점 물품 구입
		public bool RequestShopNormalBuyItem(HostID remote, Nettention.Proud.RmiContext rmiContext , int ListIdx )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10060 is the buy request; its body is the ID followed by one int.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10060;
			msg.Write(msgId);
			// ListIdx is appended after the ID. For example, ListIdx 2 produces ID 10060 followed
			// by the int 2, and the value is sent as given, without any range check here.
			Nettention.Proud.Marshaler.Write(msg, ListIdx);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestShopNormalBuyItem, msgId);
		}
		public bool RequestShopNormalBuyItem(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int ListIdx )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10060;
			msg.Write(msgId);
			// Same layout as the single-remote overload: ID 10060, then ListIdx, sent to every
			// host in remotes.
			Nettention.Proud.Marshaler.Write(msg, ListIdx);
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestShopNormalBuyItem, msgId);
		}
		
		// 상점 목록 갱신 (캐쉬)
		public bool RequestShopNormalRefreshList_CASH(HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10061 carries no arguments, so its message differs from the plain list request only
			// in the ID value, 10061 instead of 10059.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10061;
			msg.Write(msgId);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestShopNormalRefreshList_CASH, msgId);
		}
		public bool RequestShopNormalRefreshList_CASH(HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10061;
			msg.Write(msgId);
			// Array form of the 10061 request; the body is just the ID.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestShopNormalRefreshList_CASH, msgId);
		}
		
		// 기사 10회 무료 뽑기 시간정보 요청
		public bool RequestDrawHeroItemFreeTime(HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10062 has no payload; the request holds no parameters, so the sender's identity and
			// state at the other end decide the reply.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10062;
			msg.Write(msgId);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestDrawHeroItemFreeTime, msgId);
		}
		public bool RequestDrawHeroItemFreeTime(HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10062;
			msg.Write(msgId);
			// Array form of 10062, identical bytes to the single-remote form.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestDrawHeroItemFreeTime, msgId);
		}
		
		// 용병 10회 무료 뽑기 시간정보 요청
		public bool RequestDrawMercenaryItemFreeTime(HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10063 mirrors 10062 in shape, an ID with no arguments, and differs only in the ID
			// value.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10063;
			msg.Write(msgId);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestDrawMercenaryItemFreeTime, msgId);
		}
		public bool RequestDrawMercenaryItemFreeTime(HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10063;
			msg.Write(msgId);
			// Array form of 10063.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestDrawMercenaryItemFreeTime, msgId);
		}
		
		// 기사 10회 무료 뽑기 결과
		public bool RequestDrawFreeHeroItem(HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10064 sends no parameters at all, so the request carries no count or rule value.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10064;
			msg.Write(msgId);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestDrawFreeHeroItem, msgId);
		}
		public bool RequestDrawFreeHeroItem(HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10064;
			msg.Write(msgId);
			// Array form of 10064, again just the ID.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestDrawFreeHeroItem, msgId);
		}
		
		// 기사 유료 뽑기 결과
		public bool RequestDrawHeroItem(HostID remote, Nettention.Proud.RmiContext rmiContext , int DrawRuleID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10065 takes a DrawRuleID, unlike the free draw at 10064, so the message says which
			// rule applies.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10065;
			msg.Write(msgId);
			// DrawRuleID follows the ID; for example, 7 yields ID 10065 then the int 7, and no
			// validation is done before sending.
			Nettention.Proud.Marshaler.Write(msg, DrawRuleID);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestDrawHeroItem, msgId);
		}
		public bool RequestDrawHeroItem(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int DrawRuleID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10065;
			msg.Write(msgId);
			// Same two fields as the single-remote overload, in the same order.
			Nettention.Proud.Marshaler.Write(msg, DrawRuleID);
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestDrawHeroItem, msgId);
		}
		
		// 용병 10회 무료 뽑기 결과
		public bool RequestDrawFreeMercenaryItem(HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10066 is the argument-free counterpart of 10067, in the same way that 10064 pairs
			// with 10065.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10066;
			msg.Write(msgId);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestDrawFreeMercenaryItem, msgId);
		}
		public bool RequestDrawFreeMercenaryItem(HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10066;
			msg.Write(msgId);
			// Array form of 10066.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestDrawFreeMercenaryItem, msgId);
		}
		
		// 용병 유료 뽑기 결과
		public bool RequestDrawMercenaryItem(HostID remote, Nettention.Proud.RmiContext rmiContext , int DrawRuleID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10067 uses the same ID-plus-DrawRuleID layout as 10065; only the ID tells the two
			// requests apart.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10067;
			msg.Write(msgId);
			// DrawRuleID is the only field after the ID.
			Nettention.Proud.Marshaler.Write(msg, DrawRuleID);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestDrawMercenaryItem, msgId);
		}
		public bool RequestDrawMercenaryItem(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int DrawRuleID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10067;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, DrawRuleID);
			// Array form of 10067 with the same field order.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestDrawMercenaryItem, msgId);
		}
		
		// 용사 무료 뽑기 유료 뽑기 무료시간 조회
		public bool RequestDrawMercenaryGetFreeTime(HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10068 carries no arguments.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10068;
			msg.Write(msgId);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestDrawMercenaryGetFreeTime, msgId);
		}
		public bool RequestDrawMercenaryGetFreeTime(HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10068;
			msg.Write(msgId);
			// Array form of 10068.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestDrawMercenaryGetFreeTime, msgId);
		}
		
		// 용사 무료 뽑기
		public bool RequestDrawFreeMercenary(HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10069 is another request with an empty body; with no parameters, repeated calls
			// produce identical messages.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10069;
			msg.Write(msgId);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestDrawFreeMercenary, msgId);
		}
		public bool RequestDrawFreeMercenary(HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10069;
			msg.Write(msgId);
			// Array form of 10069.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestDrawFreeMercenary, msgId);
		}
		
		// 용사 유료 뽑기
		public bool RequestDrawMercenary(HostID remote, Nettention.Proud.RmiContext rmiContext , int DrawRuleID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10070 carries a DrawRuleID after the ID.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10070;
			msg.Write(msgId);
			// The int is written after the ID; writing it before the ID would make the reader take
			// it as the RmiID.
			Nettention.Proud.Marshaler.Write(msg, DrawRuleID);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestDrawMercenary, msgId);
		}
		public bool RequestDrawMercenary(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int DrawRuleID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10070;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, DrawRuleID);
			// Array form of 10070, same layout.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestDrawMercenary, msgId);
		}
		/// <summary>
		/// Same payload shape as RequestDrawMercenary, ID then DrawRuleID, under its own ID 10071,
		/// so the two requests are told apart only by the ID.
		/// </summary>
		public bool RequestDrawMercenaryVIP(HostID remote, Nettention.Proud.RmiContext rmiContext , int DrawRuleID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10071;
			msg.Write(msgId);
			// DrawRuleID is marshaled the same way as in the 10070 request.
			Nettention.Proud.Marshaler.Write(msg, DrawRuleID);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestDrawMercenaryVIP, msgId);
		}
		public bool RequestDrawMercenaryVIP(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int DrawRuleID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10071;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, DrawRuleID);
			// Array form of 10071.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestDrawMercenaryVIP, msgId);
		}
		
		// 스테이지 겟세이브 요청
		public bool RequestStageGetSave(HostID remote, Nettention.Proud.RmiContext rmiContext , int Theme )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10072 takes a single Theme int.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10072;
			msg.Write(msgId);
			// Theme is written right after the ID and sent unchecked, so a negative or
			// out-of-range value still goes out.
			Nettention.Proud.Marshaler.Write(msg, Theme);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestStageGetSave, msgId);
		}
		public bool RequestStageGetSave(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int Theme )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10072;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, Theme);
			// Array form of 10072, same single-int body.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestStageGetSave, msgId);
		}
		
		// 스테이지 보물상자 이용
		public bool RequestStageUseTreasure(HostID remote, Nettention.Proud.RmiContext rmiContext , int Theme, int Kind )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10073 is the only request in this group with two int arguments.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10073;
			msg.Write(msgId);
			// Theme is written before Kind, and a reader must take them in that order; for
			// example, Theme 3 and Kind 1 produce ID 10073, 3, 1, while swapping the two calls
			// would send 1 as the Theme.
			Nettention.Proud.Marshaler.Write(msg, Theme);
			Nettention.Proud.Marshaler.Write(msg, Kind);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestStageUseTreasure, msgId);
		}
		public bool RequestStageUseTreasure(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int Theme, int Kind )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10073;
			msg.Write(msgId);
			// Field order matches the single-remote form: Theme, then Kind.
			Nettention.Proud.Marshaler.Write(msg, Theme);
			Nettention.Proud.Marshaler.Write(msg, Kind);
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestStageUseTreasure, msgId);
		}
		
		// 스테이지 시작
		public bool RequestStagePlayStart(HostID remote, Nettention.Proud.RmiContext rmiContext , int StageID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10074 carries a StageID.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10074;
			msg.Write(msgId);
			// The StageID is the only payload after the ID.
			Nettention.Proud.Marshaler.Write(msg, StageID);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestStagePlayStart, msgId);
		}
		public bool RequestStagePlayStart(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int StageID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10074;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, StageID);
			// Array form of 10074.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestStagePlayStart, msgId);
		}
		
		// 스테이지 성공
		public bool RequestStageClear(HostID remote, Nettention.Proud.RmiContext rmiContext , int StageID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10075 has the same ID-plus-StageID layout as 10074, so only the ID separates a stage
			// start from a stage clear.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10075;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, StageID);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestStageClear, msgId);
		}
		public bool RequestStageClear(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int StageID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10075;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, StageID);
			// Array form of 10075.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestStageClear, msgId);
		}
		
		// 스테이지 성공 (빠른 전투)
		public bool RequestStageClearFastAuto(HostID remote, Nettention.Proud.RmiContext rmiContext , int StageID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10076 again carries one StageID; nothing in the message marks it as fast, apart from
			// the ID itself.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10076;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, StageID);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestStageClearFastAuto, msgId);
		}
		public bool RequestStageClearFastAuto(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int StageID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10076;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, StageID);
			// Array form of 10076.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestStageClearFastAuto, msgId);
		}
		
		// 스테이지 CLEAR (치트)
		public bool RequestStageClearCheat(HostID remote, Nettention.Proud.RmiContext rmiContext , int StageID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10077 has the same body as the other clear requests; the client sends it like any
			// other call, so whether it is accepted depends on the receiving side.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10077;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, StageID);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestStageClearCheat, msgId);
		}
		public bool RequestStageClearCheat(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int StageID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10077;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, StageID);
			// Array form of 10077.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestStageClearCheat, msgId);
		}
		
		// 스테이지 성공 (5Time )
		public bool RequestStageClearFastAutoFiveTimes(HostID remote, Nettention.Proud.RmiContext rmiContext , int StageID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10078 sends a single StageID and no repeat count; the count is implied by the ID
			// rather than written into the message.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10078;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, StageID);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestStageClearFastAutoFiveTimes, msgId);
		}
		public bool RequestStageClearFastAutoFiveTimes(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int StageID )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10078;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, StageID);
			// Array form of 10078.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestStageClearFastAutoFiveTimes, msgId);
		}
		
		// 플레이 중에 HP 상태를 본다.
		public bool NotifyGamePlayStatus(HostID remote, Nettention.Proud.RmiContext rmiContext , NetDungeonPlayStatusData PlayData )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10079 is the only message in this group whose argument is a compound type rather
			// than an int.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10079;
			msg.Write(msgId);
			// PlayData is written with Epic.Marshaler, not Nettention.Proud.Marshaler, so its byte
			// layout is set by that marshaler's overload for NetDungeonPlayStatusData, and the
			// receiving side has to read it the same way.
			Epic.Marshaler.Write(msg, PlayData);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_NotifyGamePlayStatus, msgId);
		}
		public bool NotifyGamePlayStatus(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , NetDungeonPlayStatusData PlayData )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10079;
			msg.Write(msgId);
			// Array form of 10079; every target receives the same serialized PlayData.
			Epic.Marshaler.Write(msg, PlayData);
			return RmiSend(remotes, rmiContext, msg, RmiName_NotifyGamePlayStatus, msgId);
		}
		
		// 랜덤 몬스터 보상 요청
		public bool RequestRandomMonsterReward(HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10080 has an empty body.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10080;
			msg.Write(msgId);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestRandomMonsterReward, msgId);
		}
		public bool RequestRandomMonsterReward(HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10080;
			msg.Write(msgId);
			// Array form of 10080.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestRandomMonsterReward, msgId);
		}
		
		// 영웅 부활
		public bool RequestHeroRevive(HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10081 carries no arguments.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10081;
			msg.Write(msgId);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestHeroRevive, msgId);
		}
		public bool RequestHeroRevive(HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10081;
			msg.Write(msgId);
			// Array form of 10081.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestHeroRevive, msgId);
		}
		
		// 마이 레코드
		public bool RequestPvpMyRecord(HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10082 has an empty body, so the request names no player and relies on the sending
			// host to identify whose record is meant.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10082;
			msg.Write(msgId);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestPvpMyRecord, msgId);
		}
		public bool RequestPvpMyRecord(HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10082;
			msg.Write(msgId);
			// Array form of 10082.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestPvpMyRecord, msgId);
		}
		
		// 랭크 리스트
		public bool RequestPvpRankList(HostID remote, Nettention.Proud.RmiContext rmiContext , int Page )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// 10083 takes a Page int.
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10083;
			msg.Write(msgId);
			// Page is sent as given; for example, Page 0 and Page 1 produce different messages,
			// but nothing here decides whether numbering starts at zero or one.
			Nettention.Proud.Marshaler.Write(msg, Page);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestPvpRankList, msgId);
		}
		public bool RequestPvpRankList(HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int Page )
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10083;
			msg.Write(msgId);
			Nettention.Proud.Marshaler.Write(msg, Page);
			// Array form of 10083 with the same single-int body.
			return RmiSend(remotes, rmiContext, msg, RmiName_RequestPvpRankList, msgId);
		}
		
		// 랭커 확인
		public bool RequestPvp4List(HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			// 10084 has no arguments; like the other single-remote methods, it wraps remote in a
			// one-element array before calling RmiSend.
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID msgId = (Nettention.Proud.RmiID)10084;
			msg.Write(msgId);
			HostID[] targets = new HostID[] { remote };
			return RmiSend(targets, rmiContext, msg, RmiName_RequestPvp4List, msgId);
		}
	}
}
