/*
 * Builds and sends server-to-client remote calls over Nettention ProudNet, one pair of overloads
 * per call kind. Each method creates a new Message, copies the core's simple-packet setting onto
 * it, writes the call's RmiID, marshals its arguments in parameter order, then hands the message,
 * the call's name and the same ID to RmiSend. The one-host overload wraps its HostID in a
 * one-element array, so both overloads reach RmiSend the same way. No state is kept between calls
 * except what the base class holds. GetRmiIDList reports the ID list that is kept in Common.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
namespace EpicHeroS2C
{
	///<summary>
	/// Proxy stub class.
	/// </summary>
	internal partial class Proxy: Nettention.Proud.RmiProxy
	{
		
		//============================================================================
		// ReplyRevengeStart
		//============================================================================
		public bool ReplyRevengeStart(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 Result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			// A fresh Message is built on every call, so two sends never share a buffer and a
			// failed send leaves nothing behind for the next call.
			Message __msg = new Message();
			// The mode is read from the core on each call, before anything is written, so a change
			// to the core's mode applies to the next message built rather than to ones already
			// sent.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			// The ID goes first so the receiver can pick a handler before reading any arguments;
			// both ReplyRevengeStart overloads use 15162, so the receiver cannot tell which
			// overload sent a message.
			__msg.Write((RmiID)15162);
			// The write order is the wire layout: Result, then Packet. A reader that takes them in
			// another order gets the wrong values, so parameters can't be reordered here on one
			// side only.
			Nettention.Proud.Marshaler.Write(__msg, Result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			// Wrapping the single target in an array lets this overload share the array-based
			// RmiSend path, so both overloads send identical bytes for the same arguments.
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			// The bool from RmiSend is passed straight back; the name and ID are given to it
			// alongside the message even though the ID is already the message's first field.
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyRevengeStart, (RmiID)15162);
		}

		/// <summary>
		/// Multi-target form: the message is built once and sent with the whole remotes array in a
		/// single RmiSend call, rather than calling the one-host overload once per host.
		/// </summary>
		public bool ReplyRevengeStart(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 Result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15162);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			// remotes goes to RmiSend as passed, with no copy, length check or null check here.
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyRevengeStart, (RmiID)15162);
		}
		//============================================================================
		// ReplyRevengeResult
		//============================================================================
		public bool ReplyRevengeResult(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 Result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			// ReplyRevengeResult has the same argument layout as ReplyRevengeStart (an Int32, then
			// a ByteArray); only the ID 15163 tells the two apart on the wire.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15163);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyRevengeResult, (RmiID)15163);
		}

		/// <summary>
		/// Array form of ReplyRevengeResult; its bytes match the one-host form for the same Result
		/// and Packet.
		/// </summary>
		public bool ReplyRevengeResult(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 Result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15163);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyRevengeResult, (RmiID)15163);
		}
		//============================================================================
		// NotifyFarmRevenge
		//============================================================================
		public bool NotifyFarmRevenge(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			// NotifyFarmRevenge carries no result code: after ID 15164 the only field is the
			// ByteArray, so a reader of this call must not expect an Int32 first.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15164);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyFarmRevenge, (RmiID)15164);
		}

		/// <summary>
		/// Array form of NotifyFarmRevenge, with the same single-field layout.
		/// </summary>
		public bool NotifyFarmRevenge(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15164);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyFarmRevenge, (RmiID)15164);
		}
		//============================================================================
		// NotifyFarmTimeComplete
		//============================================================================
		public bool NotifyFarmTimeComplete(Nettention.Proud.HostID remote, RmiContext rmiContext
			)
		{
			
			// NotifyFarmTimeComplete takes no data arguments, so the sent message holds nothing
			// but the ID 15165; the call itself is the whole signal.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15165);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyFarmTimeComplete, (RmiID)15165);
		}

		/// <summary>
		/// Array form of NotifyFarmTimeComplete; every listed host gets the same ID-only message.
		/// </summary>
		public bool NotifyFarmTimeComplete(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15165);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyFarmTimeComplete, (RmiID)15165);
		}
		//============================================================================
		// ReplyFarmPlunderLog
		//============================================================================
		public bool ReplyFarmPlunderLog(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 Result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			// ReplyFarmPlunderLog uses the Result-then-Packet layout under ID 15166; the ByteArray
			// is written as an opaque block whose inner format is not set here.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15166);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyFarmPlunderLog, (RmiID)15166);
		}

		/// <summary>
		/// Array form of ReplyFarmPlunderLog.
		/// </summary>
		public bool ReplyFarmPlunderLog(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 Result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15166);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyFarmPlunderLog, (RmiID)15166);
		}
		//============================================================================
		// ReplyAccountDropOut
		//============================================================================
		public bool ReplyAccountDropOut(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 Result
			)
		{
			
			// ReplyAccountDropOut sends one Int32 after ID 15167 and nothing else.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15167);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyAccountDropOut, (RmiID)15167);
		}

		/// <summary>
		/// Array form of ReplyAccountDropOut.
		/// </summary>
		public bool ReplyAccountDropOut(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 Result
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15167);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyAccountDropOut, (RmiID)15167);
		}
		//============================================================================
		// ReplyCouponReward
		//============================================================================
		public bool ReplyCouponReward(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 Result
			)
		{
			
			// ReplyCouponReward has exactly the same shape as ReplyAccountDropOut, a single Int32;
			// the ID 15168 is the only difference in the bytes.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15168);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyCouponReward, (RmiID)15168);
		}

		/// <summary>
		/// Array form of ReplyCouponReward.
		/// </summary>
		public bool ReplyCouponReward(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 Result
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15168);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyCouponReward, (RmiID)15168);
		}
		//============================================================================
		// ReplyCouponEventInfo
		//============================================================================
		public bool ReplyCouponEventInfo(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 Result
			, List<NetCouponEventInfo> couponEventList
			)
		{
			
			// ReplyCouponEventInfo mixes two marshalers: the Int32 through the Proud library, the
			// list after it through Epic.Marshaler.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15169);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			// The list's encoding, including how an empty or null list is written, is decided by
			// Epic.Marshaler, not by this method.
			Epic.Marshaler.Write(__msg, couponEventList);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyCouponEventInfo, (RmiID)15169);
		}

		/// <summary>
		/// Array form of ReplyCouponEventInfo; the list object is serialized once into the single
		/// message that all hosts receive.
		/// </summary>
		public bool ReplyCouponEventInfo(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 Result
			, List<NetCouponEventInfo> couponEventList
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15169);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, couponEventList);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyCouponEventInfo, (RmiID)15169);
		}
		//============================================================================
		// ReplyEventInfoURL
		//============================================================================
		public bool ReplyEventInfoURL(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 Result
			, List<string> URLs
			)
		{
			
			// ReplyEventInfoURL writes Result, then the string list through Epic.Marshaler, under
			// ID 15170.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15170);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, URLs);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyEventInfoURL, (RmiID)15170);
		}

		/// <summary>
		/// Array form of ReplyEventInfoURL.
		/// </summary>
		public bool ReplyEventInfoURL(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 Result
			, List<string> URLs
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15170);
			Nettention.Proud.Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, URLs);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyEventInfoURL, (RmiID)15170);
		}
		//============================================================================
		// NotifyEventStart
		//============================================================================
		public bool NotifyEventStart(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 eventID
			, Int32 clearCondition
			)
		{
			
			// NotifyEventStart writes two Int32 values after ID 15171, eventID then
			// clearCondition; because both have the same type, swapping them at a call site still
			// sends without error but delivers the wrong values.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15171);
			Nettention.Proud.Marshaler.Write(__msg, eventID);
			Nettention.Proud.Marshaler.Write(__msg, clearCondition);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyEventStart, (RmiID)15171);
		}

		/// <summary>
		/// Array form of NotifyEventStart.
		/// </summary>
		public bool NotifyEventStart(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 eventID
			, Int32 clearCondition
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15171);
			Nettention.Proud.Marshaler.Write(__msg, eventID);
			Nettention.Proud.Marshaler.Write(__msg, clearCondition);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyEventStart, (RmiID)15171);
		}
		//============================================================================
		// NotifyEventEnd
		//============================================================================
		public bool NotifyEventEnd(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 eventID
			)
		{
			
			// NotifyEventEnd carries only eventID after ID 15172, with no clear condition or
			// result.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15172);
			Nettention.Proud.Marshaler.Write(__msg, eventID);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyEventEnd, (RmiID)15172);
		}

		/// <summary>
		/// Array form of NotifyEventEnd.
		/// </summary>
		public bool NotifyEventEnd(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 eventID
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15172);
			Nettention.Proud.Marshaler.Write(__msg, eventID);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyEventEnd, (RmiID)15172);
		}
		//============================================================================
		// ReplyEventClear
		//============================================================================
		public bool ReplyEventClear(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 result
			, Int32 rewardGold
			, Int32 rewardItemID
			, Int32 rewardItemCount
			)
		{
			
			// ReplyEventClear writes four Int32 values in order; for example, a call with 0, 500,
			// 7 and 3 as result, rewardGold, rewardItemID and rewardItemCount yields ID 15173
			// followed by 0, 500, 7, 3.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15173);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, rewardGold);
			Nettention.Proud.Marshaler.Write(__msg, rewardItemID);
			Nettention.Proud.Marshaler.Write(__msg, rewardItemCount);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyEventClear, (RmiID)15173);
		}

		/// <summary>
		/// Array form of ReplyEventClear; all hosts receive the same four values.
		/// </summary>
		public bool ReplyEventClear(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 result
			, Int32 rewardGold
			, Int32 rewardItemID
			, Int32 rewardItemCount
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15173);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, rewardGold);
			Nettention.Proud.Marshaler.Write(__msg, rewardItemID);
			Nettention.Proud.Marshaler.Write(__msg, rewardItemCount);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyEventClear, (RmiID)15173);
		}
		//============================================================================
		// ReplyUserGetTotalShopCount
		//============================================================================
		public bool ReplyUserGetTotalShopCount(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 result
			, List<NetTotalShopInfoData> totalshopData
			)
		{
			
			// ReplyUserGetTotalShopCount sends result, then a list of NetTotalShopInfoData through
			// Epic.Marshaler, under ID 15174.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15174);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Epic.Marshaler.Write(__msg, totalshopData);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyUserGetTotalShopCount, (RmiID)15174);
		}

		/// <summary>
		/// Array form of ReplyUserGetTotalShopCount.
		/// </summary>
		public bool ReplyUserGetTotalShopCount(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 result
			, List<NetTotalShopInfoData> totalshopData
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15174);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Epic.Marshaler.Write(__msg, totalshopData);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyUserGetTotalShopCount, (RmiID)15174);
		}
		//============================================================================
		// ReplyUsePlayPoint
		//============================================================================
		public bool ReplyUsePlayPoint(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			// ReplyUsePlayPoint follows the result-then-ByteArray layout under ID 15175.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15175);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyUsePlayPoint, (RmiID)15175);
		}

		/// <summary>
		/// Array form of ReplyUsePlayPoint.
		/// </summary>
		public bool ReplyUsePlayPoint(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15175);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyUsePlayPoint, (RmiID)15175);
		}
		//============================================================================
		// ReplyItemInvenExpand
		//============================================================================
		public bool ReplyItemInvenExpand(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			// ReplyItemInvenExpand has the same result-then-ByteArray layout, under ID 15176.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15176);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyItemInvenExpand, (RmiID)15176);
		}

		/// <summary>
		/// Array form of ReplyItemInvenExpand.
		/// </summary>
		public bool ReplyItemInvenExpand(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15176);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyItemInvenExpand, (RmiID)15176);
		}
		//============================================================================
		// ReplyMercenaryInvenExpand
		//============================================================================
		public bool ReplyMercenaryInvenExpand(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			// ReplyMercenaryInvenExpand is byte-for-byte shaped like ReplyItemInvenExpand; only
			// the ID 15177 separates them.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15177);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyMercenaryInvenExpand, (RmiID)15177);
		}

		/// <summary>
		/// Array form of ReplyMercenaryInvenExpand.
		/// </summary>
		public bool ReplyMercenaryInvenExpand(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15177);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyMercenaryInvenExpand, (RmiID)15177);
		}
		//============================================================================
		// ReplyAllReceivePost
		//============================================================================
		public bool ReplyAllReceivePost(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			// ReplyAllReceivePost uses the result-then-ByteArray layout under ID 15178.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15178);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyAllReceivePost, (RmiID)15178);
		}

		/// <summary>
		/// Array form of ReplyAllReceivePost.
		/// </summary>
		public bool ReplyAllReceivePost(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 result
			, Nettention.Proud.ByteArray Packet
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15178);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, Packet);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyAllReceivePost, (RmiID)15178);
		}
		//============================================================================
		// NotifyAllClientKick
		//============================================================================
		public bool NotifyAllClientKick(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 result
			, String Message
			)
		{
			
			// Here the parameter named Message is a String; in type positions such as this
			// declaration and the new expression, Message still names the class, because C# looks
			// up type names without considering parameters.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15179);
			Nettention.Proud.Marshaler.Write(__msg, result);
			// In this expression Message is the string parameter, so the text itself is marshaled
			// after result.
			Nettention.Proud.Marshaler.Write(__msg, Message);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyAllClientKick, (RmiID)15179);
		}

		/// <summary>
		/// Array form of NotifyAllClientKick; the same name rule applies to its Message parameter.
		/// </summary>
		public bool NotifyAllClientKick(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 result
			, String Message
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15179);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, Message);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyAllClientKick, (RmiID)15179);
		}
		//============================================================================
		// NotifyAllClientNotify
		//============================================================================
		public bool NotifyAllClientNotify(Nettention.Proud.HostID remote, RmiContext rmiContext
			, Int32 result
			, String Message
			)
		{
			
			// NotifyAllClientNotify has the same Int32-then-String layout as NotifyAllClientKick;
			// only the ID 15180 versus 15179 tells them apart.
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15180);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, Message);
			
			HostID[] __sendTo = new HostID[ 1 ];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyAllClientNotify, (RmiID)15180);
		}

		/// <summary>
		/// Array form of NotifyAllClientNotify.
		/// </summary>
		public bool NotifyAllClientNotify(Nettention.Proud.HostID[] remotes, RmiContext rmiContext
			, Int32 result
			, String Message
			)
		{
			
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			
			__msg.Write((RmiID)15180);
			Nettention.Proud.Marshaler.Write(__msg, result);
			Nettention.Proud.Marshaler.Write(__msg, Message);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_NotifyAllClientNotify, (RmiID)15180);
		}
		
		/// <summary>
		/// Returns the list kept in Common rather than building one from the IDs cast in this file,
		/// so any ID added or changed in these methods must be changed in Common as well for the
		/// two to match.
		/// </summary>
		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
	}
}
