/*
 * Builds and sends reply messages to remote hosts through the Proud RMI proxy base class, with one
 * method per reply kind and each method in a single-host and a multi-host form. Every method makes
 * a fresh Message, copies the core's simple-packet mode onto it, writes a fixed RmiID, then an
 * Int32 Result, then one payload, and passes the message to RmiSend with a name constant and the
 * same ID. The IDs run from 15055 to 15075, one per reply kind, and both forms of a reply share
 * theirs. The payload is an opaque ByteArray, an Int32 RemainTime, or, for ReplyTransInformation
 * alone, a list of TransformerInfo written by Epic.Marshaler. Calls keep no state of their own;
 * the only shared input is the simple-packet mode read from base.core.
 */
namespace EpicHeroS2C
{
    using Nettention.Proud;
    using Epic;
    using System.Collections.Generic;

    internal partial class Proxy : Nettention.Proud.RmiProxy
    {
		/// <summary>
		/// Sends ID 15055 to one host with Result and an opaque Packet. The bytes in Packet are
		/// written exactly as given, so their inner layout is fixed only by whatever builds and
		/// reads them.
		/// </summary>
		public bool ReplyTransNew(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			// A new Message is made on every call, so the bytes of one reply are never mixed with
			// those of another send.
			Message __msg = new Message();
			// The mode is copied before any field is written, so the whole message is built under
			// one setting. Because it is read on every call, a change to the core's mode takes
			// effect on the next reply.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// The ID is written ahead of every argument. A reader must take the ID off before
			// Result and Packet, which follow in that order.
			RmiID __msgid = (RmiID)(15055);
			__msg.Write(__msgid);
			 // In every method of this class, Result is the first field after the ID, so the
			 // status sits at the same place in every reply.
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			// The single host is wrapped in a one-element array so that both forms reach RmiSend
			// the same way. For a remote R, the target list is just [R].
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			// The bool from RmiSend is returned unchanged. The name constant and the ID name the
			// same reply, so a change to one must be matched in the other.
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyTransNew, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyTransNew. It uses the same ID and field order, but the caller's
		/// array goes straight to RmiSend, so one message is built however many hosts are listed.
		/// </summary>
		public bool ReplyTransNew(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15055);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			// The remotes array is passed on as given. Its contents at the moment of the call
			// decide where the message goes.
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyTransNew, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15056 to one host with Result and a list of TransformerInfo. This is the only
		/// reply whose payload goes through Epic.Marshaler and not the Proud marshaler.
		/// </summary>
		public bool ReplyTransInformation(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			System.Collections.Generic.List<TransformerInfo> vecTrans)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15056);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 // Epic.Marshaler writes the whole list. How an empty or null list ends up in the
			 // message is decided by that method, not here.
			 Epic.Marshaler.Write(__msg, vecTrans);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			// The single-host array is built after the list is written, so a failure while
			// marshalling the list happens before any target is set up.
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyTransInformation, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyTransInformation. It writes the same ID 15056, then Result, then
		/// the list, so a reader handles both forms alike.
		/// </summary>
		public bool ReplyTransInformation(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			System.Collections.Generic.List<TransformerInfo> vecTrans)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15056);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 // The list follows Result just as in the single-host form, so both senders produce
			 // the same byte layout for a given list.
			 Epic.Marshaler.Write(__msg, vecTrans);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyTransInformation, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15057 to one host with Result and Packet. The body matches ReplyTransNew except
		/// for the ID and the name constant.
		/// </summary>
		public bool ReplyTransEnchantUp(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15057);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 // Packet is written whole after Result; nothing in this method checks or changes its
			 // contents.
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyTransEnchantUp, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyTransEnchantUp, sharing ID 15057 and the Result-then-Packet
		/// order.
		/// </summary>
		public bool ReplyTransEnchantUp(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15057);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyTransEnchantUp, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15058 to one host with Result and Packet.
		/// </summary>
		public bool ReplyTransGradeUp(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15058);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			// The one-element target array keeps this path the same as the multi-host overload
			// below.
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyTransGradeUp, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyTransGradeUp, sharing ID 15058.
		/// </summary>
		public bool ReplyTransGradeUp(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15058);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyTransGradeUp, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15059 to one host with Result and a Packet whose contents are opaque to this
		/// method.
		/// </summary>
		public bool ReplyShopNormalGetList(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// IDs rise by one per reply kind, so this one comes directly after 15058 and before
			// 15060.
			RmiID __msgid = (RmiID)(15059);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyShopNormalGetList, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyShopNormalGetList, sharing ID 15059.
		/// </summary>
		public bool ReplyShopNormalGetList(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15059);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyShopNormalGetList, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15060 to one host with Result and Packet.
		/// </summary>
		public bool ReplyShopNormalBuyItem(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15060);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyShopNormalBuyItem, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyShopNormalBuyItem, sharing ID 15060.
		/// </summary>
		public bool ReplyShopNormalBuyItem(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15060);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyShopNormalBuyItem, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15061 to one host with Result and Packet, in the same layout as the other
		/// ByteArray replies.
		/// </summary>
		public bool ReplyShopNormalRefreshList_CASH(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15061);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyShopNormalRefreshList_CASH, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyShopNormalRefreshList_CASH, sharing ID 15061.
		/// </summary>
		public bool ReplyShopNormalRefreshList_CASH(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15061);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyShopNormalRefreshList_CASH, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15062 to one host with two Int32 values, Result then RemainTime, in place of a
		/// Packet, so this message carries no byte array.
		/// </summary>
		public bool ReplyDrawHeroItemFreeTime(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			System.Int32 RemainTime)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15062);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 // RemainTime is written as a bare Int32 with no unit stored alongside it, so sender
			 // and reader must agree on its scale.
			 Nettention.Proud.Marshaler.Write(__msg, RemainTime);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyDrawHeroItemFreeTime, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyDrawHeroItemFreeTime. It writes ID 15062, then Result, then
		/// RemainTime, just as the single-host form does.
		/// </summary>
		public bool ReplyDrawHeroItemFreeTime(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			System.Int32 RemainTime)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15062);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, RemainTime);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyDrawHeroItemFreeTime, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15063 to one host with Result and RemainTime. Its shape matches
		/// ReplyDrawHeroItemFreeTime, and only the ID and the name constant differ.
		/// </summary>
		public bool ReplyDrawMercenaryItemFreeTime(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			System.Int32 RemainTime)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15063);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, RemainTime);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyDrawMercenaryItemFreeTime, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyDrawMercenaryItemFreeTime, sharing ID 15063.
		/// </summary>
		public bool ReplyDrawMercenaryItemFreeTime(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			System.Int32 RemainTime)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15063);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, RemainTime);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyDrawMercenaryItemFreeTime, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15064 to one host with Result and Packet.
		/// </summary>
		public bool ReplyDrawFreeHeroItem(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15064);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyDrawFreeHeroItem, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyDrawFreeHeroItem, sharing ID 15064.
		/// </summary>
		public bool ReplyDrawFreeHeroItem(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15064);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyDrawFreeHeroItem, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15065 to one host with Result and Packet.
		/// </summary>
		public bool ReplyDrawHeroItem(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15065);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyDrawHeroItem, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyDrawHeroItem, sharing ID 15065.
		/// </summary>
		public bool ReplyDrawHeroItem(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15065);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyDrawHeroItem, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15066 to one host with Result and Packet.
		/// </summary>
		public bool ReplyDrawFreeMercenaryItem(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15066);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyDrawFreeMercenaryItem, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyDrawFreeMercenaryItem, sharing ID 15066.
		/// </summary>
		public bool ReplyDrawFreeMercenaryItem(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15066);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyDrawFreeMercenaryItem, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15067 to one host with Result and Packet.
		/// </summary>
		public bool ReplyDrawMercenaryItem(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15067);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyDrawMercenaryItem, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyDrawMercenaryItem, sharing ID 15067.
		/// </summary>
		public bool ReplyDrawMercenaryItem(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15067);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyDrawMercenaryItem, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15068 to one host with Result and RemainTime. It is the third and last reply
		/// here with that two-Int32 shape.
		/// </summary>
		public bool ReplyDrawMercenaryGetFreeTime(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			System.Int32 RemainTime)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15068);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 // As in the other RemainTime replies, the second Int32 follows Result directly, with
			 // nothing between them.
			 Nettention.Proud.Marshaler.Write(__msg, RemainTime);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyDrawMercenaryGetFreeTime, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyDrawMercenaryGetFreeTime, sharing ID 15068.
		/// </summary>
		public bool ReplyDrawMercenaryGetFreeTime(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			System.Int32 RemainTime)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15068);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, RemainTime);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyDrawMercenaryGetFreeTime, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15069 to one host with Result and Packet.
		/// </summary>
		public bool ReplyDrawFreeMercenary(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15069);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyDrawFreeMercenary, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyDrawFreeMercenary, sharing ID 15069.
		/// </summary>
		public bool ReplyDrawFreeMercenary(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15069);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyDrawFreeMercenary, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15070 to one host with Result and Packet.
		/// </summary>
		public bool ReplyDrawMercenary(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15070);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyDrawMercenary, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyDrawMercenary, sharing ID 15070.
		/// </summary>
		public bool ReplyDrawMercenary(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15070);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyDrawMercenary, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15071 to one host with Result and Packet.
		/// </summary>
		public bool ReplyDrawMercenaryVIP(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15071);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyDrawMercenaryVIP, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyDrawMercenaryVIP, sharing ID 15071.
		/// </summary>
		public bool ReplyDrawMercenaryVIP(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15071);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyDrawMercenaryVIP, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15072 to one host with Result and Packet.
		/// </summary>
		public bool ReplyStagePlayStart(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15072);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyStagePlayStart, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyStagePlayStart, sharing ID 15072.
		/// </summary>
		public bool ReplyStagePlayStart(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15072);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyStagePlayStart, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15073 to one host with Result and Packet.
		/// </summary>
		public bool ReplyStageGetSave(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15073);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyStageGetSave, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyStageGetSave, sharing ID 15073.
		/// </summary>
		public bool ReplyStageGetSave(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15073);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyStageGetSave, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15074 to one host with Result and Packet.
		/// </summary>
		public bool ReplyStageUseTreasure(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15074);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyStageUseTreasure, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyStageUseTreasure, sharing ID 15074.
		/// </summary>
		public bool ReplyStageUseTreasure(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15074);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyStageUseTreasure, __msgid);
		}
		
		/// <summary>
		/// Sends ID 15075, the highest ID in this class, to one host with Result and Packet.
		/// </summary>
		public bool ReplyStageClear(
			Nettention.Proud.HostID remote, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15075);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			HostID[] __sendTo = new HostID[1];
			__sendTo[0] = remote;
			// For a remote R, a Result of 0 and a Packet P, the message holds 15075, then 0, then
			// P, and RmiSend receives the target list [R] with the ReplyStageClear name.
			return RmiSend(__sendTo, rmiContext, __msg, Proxy.RmiName_ReplyStageClear, __msgid);
		}
		
		/// <summary>
		/// Multi-host form of ReplyStageClear, sharing ID 15075. It builds one message and hands
		/// RmiSend the caller's array in place of a one-element list.
		/// </summary>
		public bool ReplyStageClear(
			HostID[] remotes, 
			Nettention.Proud.RmiContext rmiContext, 
			System.Int32 Result, 
			Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __msgid = (RmiID)(15075);
			__msg.Write(__msgid);
			 Nettention.Proud.Marshaler.Write(__msg, Result);
			 Nettention.Proud.Marshaler.Write(__msg, Packet);
			// Like every method here, this returns RmiSend's result directly, with no retry or
			// fallback if the send reports false.
			return RmiSend(remotes, rmiContext, __msg, Proxy.RmiName_ReplyStageClear, __msgid);
		}
    }
}
