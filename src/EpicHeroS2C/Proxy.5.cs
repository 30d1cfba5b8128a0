/*
 * Serializes server replies and notices into ProudNet messages and sends them to one or more
 * remote hosts. Each method creates a fresh Message and sets its packet mode from the core. It
 * writes a numeric RMI ID first, then the arguments in declaration order, and hands the result to
 * RmiSend with a name field and the same ID. Most messages carry an int Result followed by an
 * opaque ByteArray. ReplyPvpRankReward carries only Result, and NotifyPvpOpen carries a single
 * bool. Methods come in pairs: one takes a single HostID, the other a HostID array, and both
 * produce identical bytes.
 */
using Nettention.Proud;

namespace EpicHeroS2C
{
	internal partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Single-host send: builds the message, wraps the one HostID in an array and returns
		/// RmiSend's bool unchanged. Result and Packet are written as given, so the receiver gets
		/// exactly what the caller passed, with no check or change of value here.
		/// </summary>
		public bool ReplyStageClearFastAuto(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			// A new Message is built on every call, so nothing written for one send can leak into
			// the next.
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			// The mode is read from the core each time the message is built, so every message
			// follows whatever the core reports at that moment rather than a cached setting.
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// This ID is how the receiving side picks its handler. It must also equal the ID
			// passed to RmiSend below, so change both together.
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15076);
			// The ID goes in before any argument. A reader takes it from the front of the message
			// to choose how to decode the rest.
			msg.Write(__rmiID);
			// Result is written before Packet. The receiving stub must read the fields in this
			// same order, so swapping or inserting a write changes the wire layout for every peer.
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			// RmiSend takes an array of targets, so the single remote becomes element 0 of a
			// one-element array.
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			// The name field and ID travel together into RmiSend. The bool it returns is the only
			// outcome the caller sees, since nothing here throws or retries.
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyStageClearFastAuto, (Nettention.Proud.RmiID)15076);
		}

		/// <summary>
		/// Array form of the same reply: same ID, same field order, same bytes. Every host in the
		/// caller's array is handed the one message built here in a single RmiSend call.
		/// </summary>
		public bool ReplyStageClearFastAuto(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15076);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			// The caller's array goes straight to RmiSend without copying or checking, so its
			// length and contents decide who is targeted.
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyStageClearFastAuto, (Nettention.Proud.RmiID)15076);
		}

		/// <summary>
		/// Same Result-then-Packet layout as the fast-auto reply, told apart on the wire only by ID
		/// 15077.
		/// </summary>
		public bool ReplyStageClearCheat(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// IDs in this file run one apart, from 15076 through 15097, and each name pair shares
			// one ID. Giving a new message an ID already in use would make receivers decode it
			// with the wrong handler.
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15077);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyStageClearCheat, (Nettention.Proud.RmiID)15077);
		}

		/// <summary>
		/// Multi-host twin of the 15077 reply. Its body differs from the single-host form only in
		/// skipping the one-element wrapper.
		/// </summary>
		public bool ReplyStageClearCheat(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15077);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyStageClearCheat, (Nettention.Proud.RmiID)15077);
		}

		/// <summary>
		/// Uses ID 15078 with the usual int-plus-ByteArray payload. Packet is written as one opaque
		/// value, and its inner layout is left to the two ends.
		/// </summary>
		public bool ReplyStageClearFastAutoFiveTimes(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// If this ID changes, the receiving side's stub has to use the new number as well, or
			// it will no longer recognize the message.
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15078);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyStageClearFastAutoFiveTimes, (Nettention.Proud.RmiID)15078);
		}

		/// <summary>
		/// Array overload for 15078. It builds the message exactly as the single-host version does,
		/// so a reply can go to several hosts at once without being serialized again per host.
		/// </summary>
		public bool ReplyStageClearFastAutoFiveTimes(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15078);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyStageClearFastAutoFiveTimes, (Nettention.Proud.RmiID)15078);
		}

		/// <summary>
		/// Sends under ID 15079. As with the others, Result is written with no interpretation, and
		/// any code meaning is shared by convention between sender and receiver.
		/// </summary>
		public bool ReplyRandomMonsterReward(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15079);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyRandomMonsterReward, (Nettention.Proud.RmiID)15079);
		}

		/// <summary>
		/// Multi-host 15079 send. The same Message object is passed once to RmiSend for all listed
		/// hosts.
		/// </summary>
		public bool ReplyRandomMonsterReward(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15079);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyRandomMonsterReward, (Nettention.Proud.RmiID)15079);
		}

		/// <summary>
		/// Uses ID 15080 and follows the same three-write sequence: ID, Result, Packet.
		/// </summary>
		public bool ReplyHeroRevive(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15080);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyHeroRevive, (Nettention.Proud.RmiID)15080);
		}

		/// <summary>
		/// Array variant for 15080. Any target list the caller builds, one host or many, gets the
		/// same payload.
		/// </summary>
		public bool ReplyHeroRevive(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15080);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyHeroRevive, (Nettention.Proud.RmiID)15080);
		}

		/// <summary>
		/// Sends under ID 15081 to one host, with the same build-then-wrap steps as every
		/// single-host method here.
		/// </summary>
		public bool ReplyPvpMyRecord(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15081);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyPvpMyRecord, (Nettention.Proud.RmiID)15081);
		}

		/// <summary>
		/// Array variant for 15081. The returned bool comes straight from RmiSend.
		/// </summary>
		public bool ReplyPvpMyRecord(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15081);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyPvpMyRecord, (Nettention.Proud.RmiID)15081);
		}

		/// <summary>
		/// Trace: calling this with remote h, Result 0 and Packet p yields a message holding ID
		/// 15082, then 0, then p. __remoteArray becomes [h], and RmiSend is called with that array,
		/// the context, the message, the name field and 15082.
		/// </summary>
		public bool ReplyPvpRankList(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15082);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyPvpRankList, (Nettention.Proud.RmiID)15082);
		}

		/// <summary>
		/// Multi-host 15082 send. It produces the same message as the trace above, but for every
		/// host in remotes.
		/// </summary>
		public bool ReplyPvpRankList(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15082);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyPvpRankList, (Nettention.Proud.RmiID)15082);
		}

		/// <summary>
		/// Uses ID 15083. The rmiContext argument is not inspected here and is only forwarded to
		/// RmiSend.
		/// </summary>
		public bool ReplyPvp4List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15083);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyPvp4List, (Nettention.Proud.RmiID)15083);
		}

		/// <summary>
		/// Array form for 15083. It differs from the single-host form only in how the target list
		/// is supplied.
		/// </summary>
		public bool ReplyPvp4List(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15083);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyPvp4List, (Nettention.Proud.RmiID)15083);
		}

		/// <summary>
		/// Sends under ID 15084 with Result then Packet. The casing of the method name has no
		/// effect on the wire, since only the ID and the written fields are serialized here.
		/// </summary>
		public bool ReplyPVPPlayStart(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15084);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyPVPPlayStart, (Nettention.Proud.RmiID)15084);
		}

		/// <summary>
		/// Array overload for 15084, with the same bytes as the single-host version.
		/// </summary>
		public bool ReplyPVPPlayStart(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15084);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyPVPPlayStart, (Nettention.Proud.RmiID)15084);
		}

		/// <summary>
		/// Uses ID 15085 in the common two-field layout.
		/// </summary>
		public bool ReplyPvpSendResult(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15085);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyPvpSendResult, (Nettention.Proud.RmiID)15085);
		}

		/// <summary>
		/// Multi-host 15085 send, forwarding the caller's array unchanged.
		/// </summary>
		public bool ReplyPvpSendResult(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15085);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyPvpSendResult, (Nettention.Proud.RmiID)15085);
		}

		/// <summary>
		/// Unlike its neighbours, this message carries only Result and no ByteArray. Its receiver
		/// must therefore read a single int after ID 15086 and nothing more.
		/// </summary>
		public bool ReplyPvpRankReward(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15086);
			msg.Write(__rmiID);
			// Only one field follows the ID here. Adding a Packet write would change the layout
			// the receiver expects for 15086.
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyPvpRankReward, (Nettention.Proud.RmiID)15086);
		}

		/// <summary>
		/// Array form of the Result-only 15086 message, with the same single-int payload for each
		/// target.
		/// </summary>
		public bool ReplyPvpRankReward(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15086);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyPvpRankReward, (Nettention.Proud.RmiID)15086);
		}

		/// <summary>
		/// Carries a single bool after ID 15087 and has no Result field. This is the only message
		/// in this file whose payload is not led by an int.
		/// </summary>
		public bool NotifyPvpOpen(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, bool bOpen)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15087);
			msg.Write(__rmiID);
			// The bool is written through the same Marshaler used for ints and byte arrays, so its
			// encoding follows ProudNet's rule for bool.
			Nettention.Proud.Marshaler.Write(msg, bOpen);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_NotifyPvpOpen, (Nettention.Proud.RmiID)15087);
		}

		/// <summary>
		/// Multi-host form of the 15087 bool message. It can send one open-or-closed value to many
		/// hosts in a single call.
		/// </summary>
		public bool NotifyPvpOpen(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, bool bOpen)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15087);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, bOpen);
			return RmiSend(remotes, rmiContext, msg, RmiName_NotifyPvpOpen, (Nettention.Proud.RmiID)15087);
		}

		/// <summary>
		/// Returns to the Result-plus-Packet layout under ID 15088.
		/// </summary>
		public bool ReplyPvpTime(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15088);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyPvpTime, (Nettention.Proud.RmiID)15088);
		}

		/// <summary>
		/// Array overload for 15088, with the same message sent to each listed host.
		/// </summary>
		public bool ReplyPvpTime(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15088);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyPvpTime, (Nettention.Proud.RmiID)15088);
		}

		/// <summary>
		/// Sends under ID 15089. The ID is written twice in effect, once into the message and once
		/// as RmiSend's last argument, and the two values must agree.
		/// </summary>
		public bool ReplySpecialPlayStart(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15089);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplySpecialPlayStart, (Nettention.Proud.RmiID)15089);
		}

		/// <summary>
		/// Multi-host 15089 send.
		/// </summary>
		public bool ReplySpecialPlayStart(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15089);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplySpecialPlayStart, (Nettention.Proud.RmiID)15089);
		}

		/// <summary>
		/// Uses ID 15090 with the usual two fields.
		/// </summary>
		public bool ReplySpecialClear(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15090);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplySpecialClear, (Nettention.Proud.RmiID)15090);
		}

		/// <summary>
		/// Array variant for 15090.
		/// </summary>
		public bool ReplySpecialClear(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15090);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplySpecialClear, (Nettention.Proud.RmiID)15090);
		}

		/// <summary>
		/// Sends under ID 15091 to one host via a one-element array.
		/// </summary>
		public bool ReplyDailyPlayStart(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15091);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyDailyPlayStart, (Nettention.Proud.RmiID)15091);
		}

		/// <summary>
		/// Multi-host form for 15091.
		/// </summary>
		public bool ReplyDailyPlayStart(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15091);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyDailyPlayStart, (Nettention.Proud.RmiID)15091);
		}

		/// <summary>
		/// Uses ID 15092. As everywhere here, Packet is not read or changed before being written
		/// into the message.
		/// </summary>
		public bool ReplyDailyClear(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15092);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyDailyClear, (Nettention.Proud.RmiID)15092);
		}

		/// <summary>
		/// Array variant for 15092.
		/// </summary>
		public bool ReplyDailyClear(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15092);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyDailyClear, (Nettention.Proud.RmiID)15092);
		}

		/// <summary>
		/// Sends under ID 15093 with Result then Packet.
		/// </summary>
		public bool ReplyInfinityPlayStart(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15093);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyInfinityPlayStart, (Nettention.Proud.RmiID)15093);
		}

		/// <summary>
		/// Multi-host 15093 send with identical serialization.
		/// </summary>
		public bool ReplyInfinityPlayStart(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15093);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyInfinityPlayStart, (Nettention.Proud.RmiID)15093);
		}

		/// <summary>
		/// Uses ID 15094 in the two-field layout.
		/// </summary>
		public bool ReplyInfinityClear(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15094);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyInfinityClear, (Nettention.Proud.RmiID)15094);
		}

		/// <summary>
		/// Array form for 15094.
		/// </summary>
		public bool ReplyInfinityClear(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15094);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyInfinityClear, (Nettention.Proud.RmiID)15094);
		}

		/// <summary>
		/// Sends under ID 15095 to one host.
		/// </summary>
		public bool ReplyInfinityInfo(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15095);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyInfinityInfo, (Nettention.Proud.RmiID)15095);
		}

		/// <summary>
		/// Multi-host 15095 send. The caller's array is passed to RmiSend as is.
		/// </summary>
		public bool ReplyInfinityInfo(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15095);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyInfinityInfo, (Nettention.Proud.RmiID)15095);
		}

		/// <summary>
		/// Uses ID 15096. It has the same build steps as its neighbours, and only the ID and name
		/// field differ.
		/// </summary>
		public bool ReplyInfinityPointRewardInfo(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15096);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyInfinityPointRewardInfo, (Nettention.Proud.RmiID)15096);
		}

		/// <summary>
		/// Array variant for 15096.
		/// </summary>
		public bool ReplyInfinityPointRewardInfo(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15096);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			return RmiSend(remotes, rmiContext, msg, RmiName_ReplyInfinityPointRewardInfo, (Nettention.Proud.RmiID)15096);
		}

		/// <summary>
		/// Single-host send under ID 15097, the highest ID in this file. It uses the same
		/// Result-then-Packet layout and the same one-element wrapping as the other single-host
		/// methods.
		/// </summary>
		public bool ReplyInfinityPointRewardGet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Nettention.Proud.Message msg = new Nettention.Proud.Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// A new message defined after this one would take the next unused ID. It would also
			// need matching code on the receiving side.
			Nettention.Proud.RmiID __rmiID =(Nettention.Proud.RmiID)(15097);
			msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(msg, Result);
			Nettention.Proud.Marshaler.Write(msg, Packet);
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			// As in every method here, the bool from RmiSend is the whole result, and the message
			// is not kept after the call.
			return RmiSend(__remoteArray, rmiContext, msg, RmiName_ReplyInfinityPointRewardGet, (Nettention.Proud.RmiID)15097);
		}
	}
}
