/*
 * Packs request calls into Nettention.Proud messages and hands them to the inherited RmiSend for
 * delivery to one host or to a set of hosts. Every public method follows the same sequence: create
 * a fresh Message, copy the simple-packet setting from base.core, write a numeric RmiID, marshal
 * the arguments in parameter order, and pass the message, a matching RmiName_ value and the same
 * ID to RmiSend. Each call comes as a pair of overloads, one taking a single HostID and one taking
 * a HostID array, and the two build the same bytes. Nothing is kept between calls besides the
 * shared base.core, so calls may be made in any order.
 */
using System;
using Nettention.Proud;

namespace EpicHeroC2S
{
	internal partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Only the array overload of this call is declared in this class, so a single target must
		/// be wrapped in an array by the caller. The message carries the ID and no arguments.
		/// </summary>
		public bool RequestPvp4List(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			// The setting is read from base.core each time a message is built, so a change to the
			// core's mode affects the next message built, not messages already sent.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// The ID is written before any argument, so whoever reads the message gets the ID
			// first and can decide how to read the rest.
			RmiID __msgid = (RmiID)10084;
			__msg.Write(__msgid);
			// The same literal ID goes into the payload and into RmiSend; if one is changed
			// without the other, the two no longer agree. RmiSend's bool result is returned to the
			// caller as it is.
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestPvp4List,(RmiID)10084);
		}
		/// <summary>
		/// Single-target form: builds the same bytes as the array overload below and differs only
		/// in how the destination is passed.
		/// </summary>
		public bool RequestPVPPlayStart(HostID remote, RmiContext rmiContext, String EnemyNick)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10085;
			__msg.Write(__msgid);
			// The nickname is the only argument and is marshalled straight after the ID.
			Marshaler.Write(__msg, EnemyNick);
			// A one-element array lets a single destination go through the same array-based
			// RmiSend that the multi-target overload uses.
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestPVPPlayStart,(RmiID)10085);
		}
		/// <summary>
		/// Multi-target form: the caller's array is passed to RmiSend as given, with no copy or
		/// check made here.
		/// </summary>
		public bool RequestPVPPlayStart(HostID[] remotes, RmiContext rmiContext, String EnemyNick)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10085;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, EnemyNick);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestPVPPlayStart,(RmiID)10085);
		}
		/// <summary>
		/// Payload order is nickname, then Tactics, then Result. The last two are bytes, so each
		/// can carry only 0 to 255; a wider value has to be cast by the caller before it can be
		/// passed.
		/// </summary>
		public bool RequestPvpSendResult(HostID remote, RmiContext rmiContext, String EnemyNick, byte Tactics, byte Result)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10086;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, EnemyNick);
			// Tactics must be written before Result. The two are the same type, so swapping them
			// would still compile but would exchange their meanings on the wire.
			Marshaler.Write(__msg, Tactics);
			Marshaler.Write(__msg, Result);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestPvpSendResult,(RmiID)10086);
		}
		/// <summary>
		/// Same layout as the single-target form: ID, nickname, Tactics, Result.
		/// </summary>
		public bool RequestPvpSendResult(HostID[] remotes, RmiContext rmiContext, String EnemyNick, byte Tactics, byte Result)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10086;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, EnemyNick);
			Marshaler.Write(__msg, Tactics);
			Marshaler.Write(__msg, Result);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestPvpSendResult,(RmiID)10086);
		}
		/// <summary>
		/// No arguments: the message is the ID alone. The only difference from the array overload
		/// is the one-element destination array.
		/// </summary>
		public bool RequestPvpRankReward(HostID remote, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10087;
			__msg.Write(__msgid);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestPvpRankReward,(RmiID)10087);
		}
		/// <summary>
		/// Array form of the same argument-free request: the ID is written and the array goes to
		/// RmiSend unchanged.
		/// </summary>
		public bool RequestPvpRankReward(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10087;
			__msg.Write(__msgid);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestPvpRankReward,(RmiID)10087);
		}
		/// <summary>
		/// Another argument-free request, identified only by its ID.
		/// </summary>
		public bool RequestPvpOpen(HostID remote, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10088;
			__msg.Write(__msgid);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestPvpOpen,(RmiID)10088);
		}
		/// <summary>
		/// Builds the same ID-only message for every host in the array.
		/// </summary>
		public bool RequestPvpOpen(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10088;
			__msg.Write(__msgid);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestPvpOpen,(RmiID)10088);
		}
		/// <summary>
		/// ID-only request. A caller that needs to tell it apart from the other argument-free calls
		/// can rely only on the ID, because the payload is otherwise empty.
		/// </summary>
		public bool RequestPvpTime(HostID remote, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10089;
			__msg.Write(__msgid);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestPvpTime,(RmiID)10089);
		}
		/// <summary>
		/// Array form: same ID-only payload as the single-target form.
		/// </summary>
		public bool RequestPvpTime(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10089;
			__msg.Write(__msgid);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestPvpTime,(RmiID)10089);
		}
		/// <summary>
		/// The stage is sent as a four-byte int after the ID. This method does not check its range,
		/// so any int value, including zero or a negative number, is written as given.
		/// </summary>
		public bool RequestSpecialPlayStart(HostID remote, RmiContext rmiContext, int StageID)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10090;
			__msg.Write(__msgid);
			// StageID is the only field after the ID.
			Marshaler.Write(__msg, StageID);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestSpecialPlayStart,(RmiID)10090);
		}
		/// <summary>
		/// Multi-target form: the same StageID value is sent to every host in the array.
		/// </summary>
		public bool RequestSpecialPlayStart(HostID[] remotes, RmiContext rmiContext, int StageID)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10090;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, StageID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestSpecialPlayStart,(RmiID)10090);
		}
		/// <summary>
		/// Same shape as the previous request, ID then one int, but with its own ID, so the two
		/// messages can be told apart only by that ID.
		/// </summary>
		public bool RequestSpecialClear(HostID remote, RmiContext rmiContext, int StageID)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10091;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, StageID);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestSpecialClear,(RmiID)10091);
		}
		/// <summary>
		/// Array form: ID followed by StageID, passed to RmiSend with the caller's array.
		/// </summary>
		public bool RequestSpecialClear(HostID[] remotes, RmiContext rmiContext, int StageID)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10091;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, StageID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestSpecialClear,(RmiID)10091);
		}
		/// <summary>
		/// ID followed by one int stage value, sent to a single host through a one-element array.
		/// </summary>
		public bool RequestDailyPlayStart(HostID remote, RmiContext rmiContext, int StageID)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10092;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, StageID);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestDailyPlayStart,(RmiID)10092);
		}
		/// <summary>
		/// Multi-target form of the daily start request, with an identical payload.
		/// </summary>
		public bool RequestDailyPlayStart(HostID[] remotes, RmiContext rmiContext, int StageID)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10092;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, StageID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestDailyPlayStart,(RmiID)10092);
		}
		/// <summary>
		/// Writes the ID and then StageID; like the other one-int calls, it does not validate the
		/// value.
		/// </summary>
		public bool RequestDailyClear(HostID remote, RmiContext rmiContext, int StageID)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10093;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, StageID);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestDailyClear,(RmiID)10093);
		}
		/// <summary>
		/// Array form: same two-field payload as the single-target form.
		/// </summary>
		public bool RequestDailyClear(HostID[] remotes, RmiContext rmiContext, int StageID)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10093;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, StageID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestDailyClear,(RmiID)10093);
		}
		/// <summary>
		/// The parameter is spelled stageID here but StageID elsewhere. Only its value is written,
		/// so the spelling has no effect on the bytes sent.
		/// </summary>
		public bool RequestInfinityPlayStart(HostID remote, RmiContext rmiContext, int stageID)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10094;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, stageID);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestInfinityPlayStart,(RmiID)10094);
		}
		/// <summary>
		/// Multi-target form: ID then stageID, sent to each host in the array.
		/// </summary>
		public bool RequestInfinityPlayStart(HostID[] remotes, RmiContext rmiContext, int stageID)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10094;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, stageID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestInfinityPlayStart,(RmiID)10094);
		}
		/// <summary>
		/// One int after the ID, in the same layout as the other clear requests.
		/// </summary>
		public bool RequestInfinityClear(HostID remote, RmiContext rmiContext, int StageID)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10095;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, StageID);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestInfinityClear,(RmiID)10095);
		}
		/// <summary>
		/// Array form: the same ID and StageID go to every listed host.
		/// </summary>
		public bool RequestInfinityClear(HostID[] remotes, RmiContext rmiContext, int StageID)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10095;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, StageID);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestInfinityClear,(RmiID)10095);
		}
		/// <summary>
		/// Payload order is characterType, characterID, then isDie. Because the first two are both
		/// int, passing them in the wrong order would still compile but would swap their meanings
		/// for the receiver.
		/// </summary>
		public bool NotifyInfinityDeathInfo(HostID remote, RmiContext rmiContext, int characterType, int characterID, bool isDie)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10096;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, characterType);
			Marshaler.Write(__msg, characterID);
			// The bool is written last, after the two ints, and whoever reads the message has to
			// read it in that position.
			Marshaler.Write(__msg, isDie);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_NotifyInfinityDeathInfo,(RmiID)10096);
		}
		/// <summary>
		/// Multi-target form: the three fields are written in the same order as the single-target
		/// overload.
		/// </summary>
		public bool NotifyInfinityDeathInfo(HostID[] remotes, RmiContext rmiContext, int characterType, int characterID, bool isDie)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10096;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, characterType);
			Marshaler.Write(__msg, characterID);
			Marshaler.Write(__msg, isDie);
			return RmiSend(remotes,rmiContext,__msg,RmiName_NotifyInfinityDeathInfo,(RmiID)10096);
		}
		/// <summary>
		/// ID-only request to a single host.
		/// </summary>
		public bool RequestInfinityInfo(HostID remote, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10097;
			__msg.Write(__msgid);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestInfinityInfo,(RmiID)10097);
		}
		/// <summary>
		/// Array form of the ID-only info request.
		/// </summary>
		public bool RequestInfinityInfo(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10097;
			__msg.Write(__msgid);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestInfinityInfo,(RmiID)10097);
		}
		/// <summary>
		/// A single int, rank, follows the ID. Any int value, including zero or a negative number,
		/// is written as given because nothing here checks it.
		/// </summary>
		public bool RequestInfinityRankList(HostID remote, RmiContext rmiContext, int rank)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10098;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, rank);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestInfinityRankList,(RmiID)10098);
		}
		/// <summary>
		/// Array form: the same rank value is sent to every host in the array.
		/// </summary>
		public bool RequestInfinityRankList(HostID[] remotes, RmiContext rmiContext, int rank)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10098;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, rank);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestInfinityRankList,(RmiID)10098);
		}
		/// <summary>
		/// No arguments: the message is just the ID, and the destination is wrapped in a
		/// one-element array.
		/// </summary>
		public bool RequestInfinityPointRewardInfo(HostID remote, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10099;
			__msg.Write(__msgid);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestInfinityPointRewardInfo,(RmiID)10099);
		}
		/// <summary>
		/// Array form of the ID-only reward-info request.
		/// </summary>
		public bool RequestInfinityPointRewardInfo(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10099;
			__msg.Write(__msgid);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestInfinityPointRewardInfo,(RmiID)10099);
		}
		/// <summary>
		/// rewardIdx is written as an int after the ID; this method does not check it against any
		/// range.
		/// </summary>
		public bool RequestInfinityPointRewardGet(HostID remote, RmiContext rmiContext, int rewardIdx)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10100;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, rewardIdx);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestInfinityPointRewardGet,(RmiID)10100);
		}
		/// <summary>
		/// Multi-target form: ID then rewardIdx for every listed host.
		/// </summary>
		public bool RequestInfinityPointRewardGet(HostID[] remotes, RmiContext rmiContext, int rewardIdx)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10100;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, rewardIdx);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestInfinityPointRewardGet,(RmiID)10100);
		}
		/// <summary>
		/// ID-only request to a single host.
		/// </summary>
		public bool RequestInfinityRankRewardGet(HostID remote, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10101;
			__msg.Write(__msgid);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestInfinityRankRewardGet,(RmiID)10101);
		}
		/// <summary>
		/// Array form: the caller's array goes to RmiSend with the ID-only message.
		/// </summary>
		public bool RequestInfinityRankRewardGet(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10101;
			__msg.Write(__msgid);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestInfinityRankRewardGet,(RmiID)10101);
		}
		/// <summary>
		/// Argument-free request; the payload holds the ID alone.
		/// </summary>
		public bool RequestSpecialLowStageEnterClear(HostID remote, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10102;
			__msg.Write(__msgid);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestSpecialLowStageEnterClear,(RmiID)10102);
		}
		/// <summary>
		/// Array form of the same ID-only message.
		/// </summary>
		public bool RequestSpecialLowStageEnterClear(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10102;
			__msg.Write(__msgid);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestSpecialLowStageEnterClear,(RmiID)10102);
		}
		/// <summary>
		/// Argument-free; its ID is the only thing in the payload that separates it from the
		/// neighbouring Low request.
		/// </summary>
		public bool RequestSpecialHighStageEnterClear(HostID remote, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10103;
			__msg.Write(__msgid);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestSpecialHighStageEnterClear,(RmiID)10103);
		}
		/// <summary>
		/// Array form: ID-only payload, with the destinations passed through unchanged.
		/// </summary>
		public bool RequestSpecialHighStageEnterClear(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10103;
			__msg.Write(__msgid);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestSpecialHighStageEnterClear,(RmiID)10103);
		}
		/// <summary>
		/// Argument-free request to a single host through a one-element array.
		/// </summary>
		public bool RequestDailyStageEnterClear(HostID remote, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10104;
			__msg.Write(__msgid);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestDailyStageEnterClear,(RmiID)10104);
		}
		/// <summary>
		/// Multi-target form of the same ID-only message.
		/// </summary>
		public bool RequestDailyStageEnterClear(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10104;
			__msg.Write(__msgid);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestDailyStageEnterClear,(RmiID)10104);
		}
		/// <summary>
		/// No payload beyond the ID.
		/// </summary>
		public bool RequestExShopMahonGetList(HostID remote, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10105;
			__msg.Write(__msgid);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestExShopMahonGetList,(RmiID)10105);
		}
		/// <summary>
		/// Array form of the ID-only list request.
		/// </summary>
		public bool RequestExShopMahonGetList(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10105;
			__msg.Write(__msgid);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestExShopMahonGetList,(RmiID)10105);
		}
		/// <summary>
		/// Also ID-only; what separates it from the list request above is the ID, not any argument.
		/// </summary>
		public bool RequestExShopMahonRefreshList_CASH(HostID remote, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10106;
			__msg.Write(__msgid);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestExShopMahonRefreshList_CASH,(RmiID)10106);
		}
		/// <summary>
		/// Array form: same ID-only message sent to each listed host.
		/// </summary>
		public bool RequestExShopMahonRefreshList_CASH(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10106;
			__msg.Write(__msgid);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestExShopMahonRefreshList_CASH,(RmiID)10106);
		}
		/// <summary>
		/// ListIdx is written as an int straight after the ID, with no range check.
		/// </summary>
		public bool RequestExShopMahonChange(HostID remote, RmiContext rmiContext, int ListIdx)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10107;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, ListIdx);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestExShopMahonChange,(RmiID)10107);
		}
		/// <summary>
		/// Multi-target form: ID then ListIdx.
		/// </summary>
		public bool RequestExShopMahonChange(HostID[] remotes, RmiContext rmiContext, int ListIdx)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10107;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, ListIdx);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestExShopMahonChange,(RmiID)10107);
		}
		/// <summary>
		/// Two ints follow the ID, TargetMahonID first and then ExMahonCount. Both are int, so the
		/// compiler will not catch a call that swaps them.
		/// </summary>
		public bool RequestExMahon(HostID remote, RmiContext rmiContext, int TargetMahonID, int ExMahonCount)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10108;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, TargetMahonID);
			// The count is written after the target ID, and whoever reads the message has to take
			// the two values in that order.
			Marshaler.Write(__msg, ExMahonCount);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestExMahon,(RmiID)10108);
		}
		/// <summary>
		/// Array form: the same two ints, in the same order, go to every host in the array.
		/// </summary>
		public bool RequestExMahon(HostID[] remotes, RmiContext rmiContext, int TargetMahonID, int ExMahonCount)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10108;
			__msg.Write(__msgid);
			Marshaler.Write(__msg, TargetMahonID);
			Marshaler.Write(__msg, ExMahonCount);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestExMahon,(RmiID)10108);
		}
		/// <summary>
		/// ID-only request sent to one host.
		/// </summary>
		public bool RequestExShopItemGetList(HostID remote, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10109;
			__msg.Write(__msgid);
			HostID[] __sendTo = new HostID[1] { remote };
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_RequestExShopItemGetList,(RmiID)10109);
		}
		/// <summary>
		/// Array form of the ID-only item list request: the ID is written and RmiSend gets the
		/// caller's array as given.
		/// </summary>
		public bool RequestExShopItemGetList(HostID[] remotes, RmiContext rmiContext)
		{
			 Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)10109;
			__msg.Write(__msgid);
			return RmiSend(remotes,rmiContext,__msg,RmiName_RequestExShopItemGetList,(RmiID)10109);
		}
	}
}
