/*
 * Builds and sends server-to-client reply messages for item, hero and mercenary requests through
 * the Proud RMI layer. Each method creates a fresh Message and copies the core's simple-packet
 * mode onto it. It then writes a fixed numeric RMI ID, followed by the arguments in parameter
 * order, and hands the message to RmiSend together with the matching name constant.
 * ReplyItemInformation has only a host-array form; every other reply has a single-host overload
 * that wraps its target in a one-element array, plus an array overload with an identical body. The
 * receiving stub must read the fields in the same order and with the same types.
 */
using System.Collections.Generic;
using Nettention.Proud;
namespace EpicHeroS2C
{
	// Proxy classes
	internal partial class Proxy : RmiProxy
	{
		// Receives information about point items.
		public bool ReplyItemInformation( HostID[] remotes,RmiContext rmiContext, int Result,List<ItemInfo> vecItems)
		{
			// Each call builds its own Message, so no serialized state carries over from one reply
			// to the next.
			Message msg = new Message();
			// The mode is read from core on every send rather than cached, so a change to the core
			// setting affects the next reply built.
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// The ID 15033 is the only thing the receiver uses to choose which handler decodes the
			// rest of the message. It must stay equal to the ID the client stub expects for this
			// reply.
			RmiID rmiID = (RmiID)15033;
			// The ID goes in before any argument, so the receiver can dispatch on it before
			// reading the payload.
			msg.Write(rmiID);
			// Result is written with the Proud Marshaler as a plain int, and it comes before the
			// payload in every reply in this class.
			Marshaler.Write(msg, Result);
			// A list of ItemInfo is not handled by the Proud Marshaler here, so serialization goes
			// through Epic.Marshaler. That overload decides how the list, including its length, is
			// laid out.
			Epic.Marshaler.Write(msg, vecItems);
			// The remotes array and rmiContext are passed on unchanged, and RmiSend's bool is
			// returned to the caller as is.
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyItemInformation,rmiID);
		}

		// Purchase item response.
		public bool ReplyItemBuy( HostID remote,RmiContext rmiContext, int Result,ItemInfo NewItem)
		{
			// The purchase reply carries a single ItemInfo rather than a list, and it still goes
			// through Epic.Marshaler.
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyItemBuy uses ID 15034. Both of its overloads must write the same ID, or one of
			// them would reach the wrong handler on the client.
			RmiID rmiID = (RmiID)15034;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Epic.Marshaler.Write(msg, NewItem);
			// Wrapping the single host in a one-element array lets both overloads share the same
			// RmiSend path and produce identical bytes. The target count is the only difference
			// between them.
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyItemBuy,rmiID);
		}
		/// <summary>
		/// This body repeats the single-host version line for line. Any change to the field order
		/// or types has to be made in both overloads to keep the wire format consistent.
		/// </summary>
		public bool ReplyItemBuy( HostID[] remotes,RmiContext rmiContext, int Result,ItemInfo NewItem)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15034;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Epic.Marshaler.Write(msg, NewItem);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyItemBuy,rmiID);
		}

		// Item Composition Response
		public bool ReplyItemCompound( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			// The compound reply uses the shape shared by most methods below: an int Result
			// followed by an opaque ByteArray.
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15035;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			// The Proud Marshaler writes the ByteArray as a byte blob. Its inner layout is not
			// interpreted here and is left to whatever built it and whatever reads it.
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyItemCompound,rmiID);
		}
		public bool ReplyItemCompound( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// The array overload repeats ID 15035, the same ID as the single-host version above.
			RmiID rmiID = (RmiID)15035;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyItemCompound,rmiID);
		}

		// Item disassembly response
		public bool ReplyItemDecomposition( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyItemDecomposition is assigned ID 15036. The IDs in this class run consecutively
			// from 15033 to 15054, one per reply name.
			RmiID rmiID = (RmiID)15036;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyItemDecomposition,rmiID);
		}
		public bool ReplyItemDecomposition( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15036;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			// The same message object is handed to RmiSend once for the whole array, rather than
			// being rebuilt for each host.
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyItemDecomposition,rmiID);
		}
		
		// Item selling response
		public bool ReplyItemSell( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyItemSell uses ID 15037. Its field layout is the same as the compound and
			// decomposition replies, so only the ID tells them apart.
			RmiID rmiID = (RmiID)15037;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyItemSell,rmiID);
		}
		public bool ReplyItemSell( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15037;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyItemSell,rmiID);
		}

		// Multiple item sales response
		public bool ReplySelectedItemSell( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ID 15038 separates the multiple-item sale reply from the single-item sale reply
			// (15037), even though both carry Result plus a ByteArray.
			RmiID rmiID = (RmiID)15038;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			// RmiName_ReplySelectedItemSell is passed along with the ID, so the name and the
			// number must be kept paired when either one changes.
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplySelectedItemSell,rmiID);
		}
		public bool ReplySelectedItemSell( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15038;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplySelectedItemSell,rmiID);
		}

		// Item Level Up Reply
		public bool ReplyItemLevelUp( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyItemLevelUp uses ID 15039.
			RmiID rmiID = (RmiID)15039;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyItemLevelUp,rmiID);
		}
		public bool ReplyItemLevelUp( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15039;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyItemLevelUp,rmiID);
		}

		// Item Enhanced Reply
		public bool ReplyItemEnchantUp( HostID remote,RmiContext rmiContext, int Result, ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyItemEnchantUp uses ID 15040.
			RmiID rmiID = (RmiID)15040;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyItemEnchantUp,rmiID);
		}
		public bool ReplyItemEnchantUp( HostID[] remotes,RmiContext rmiContext, int Result, ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15040;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyItemEnchantUp,rmiID);
		}

		// Experience Potion Reply
		public bool ReplyItemUseExpPotion( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyItemUseExpPotion uses ID 15041.
			RmiID rmiID = (RmiID)15041;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyItemUseExpPotion,rmiID);
		}
		public bool ReplyItemUseExpPotion( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15041;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyItemUseExpPotion,rmiID);
		}

		// Reply to health potions
		public bool ReplyItemUseUseHPPotion( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyItemUseUseHPPotion uses ID 15042. The doubled word in the method name is also
			// carried by its RmiName constant.
			RmiID rmiID = (RmiID)15042;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyItemUseUseHPPotion,rmiID);
		}
		public bool ReplyItemUseUseHPPotion( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15042;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyItemUseUseHPPotion,rmiID);
		}

		// Draw Ticket Reply
		public bool ReplyUseDrawTicket( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyUseDrawTicket uses ID 15043.
			RmiID rmiID = (RmiID)15043;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyUseDrawTicket,rmiID);
		}
		public bool ReplyUseDrawTicket( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15043;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyUseDrawTicket,rmiID);
		}

		// Package item usage response.
		public bool ReplyUsePackageItem( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyUsePackageItem uses ID 15044.
			RmiID rmiID = (RmiID)15044;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyUsePackageItem,rmiID);
		}
		public bool ReplyUsePackageItem( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15044;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyUsePackageItem,rmiID);
		}
		// Hero recruitment response.
		public bool ReplyHeroNew( HostID remote,RmiContext rmiContext, int Result,int TotalCash,List<HeroInfo> Packet)
		{
			// The hero recruitment reply is the only one here that writes three fields, in this
			// order: Result, TotalCash, then the HeroInfo list.
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15045;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			// TotalCash is written between Result and the list. For example, the values Result
			// then TotalCash then heroes must be read back as int, int, list; swapping the two
			// ints on either side would silently mix up the values.
			Marshaler.Write(msg, TotalCash);
			// The HeroInfo list goes through Epic.Marshaler, like the ItemInfo list above.
			Epic.Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyHeroNew,rmiID);
		}
		public bool ReplyHeroNew( HostID[] remotes,RmiContext rmiContext, int Result,int TotalCash,List<HeroInfo> Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// The array overload keeps the same three-field order and ID 15045.
			RmiID rmiID = (RmiID)15045;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, TotalCash);
			Epic.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyHeroNew,rmiID);
		}

		// Receives information about heroes.
		public bool ReplyHeroInformation( HostID remote,RmiContext rmiContext, int Result,List<HeroInfo> Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyHeroInformation uses ID 15046 and has the same Result-plus-HeroInfo-list layout
			// as ReplyHeroNew, but without the TotalCash field.
			RmiID rmiID = (RmiID)15046;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Epic.Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyHeroInformation,rmiID);
		}
		public bool ReplyHeroInformation( HostID[] remotes,RmiContext rmiContext, int Result,List<HeroInfo> Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15046;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Epic.Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyHeroInformation,rmiID);
		}

		// Response to hero equipment
		public bool ReplyHeroEquip( HostID remote,RmiContext rmiContext, int Result)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyHeroEquip uses ID 15047.
			RmiID rmiID = (RmiID)15047;
			msg.Write(rmiID);
			// No payload follows Result, so the message consists only of the ID and one int.
			Marshaler.Write(msg, Result);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyHeroEquip,rmiID);
		}
		public bool ReplyHeroEquip( HostID[] remotes,RmiContext rmiContext, int Result)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15047;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyHeroEquip,rmiID);
		}
		
		// Mercenary recruitment response.
		public bool ReplyMercenaryNew( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyMercenaryNew uses ID 15048. Unlike the hero recruitment reply, it carries an
			// opaque ByteArray instead of a typed list and has no cash field.
			RmiID rmiID = (RmiID)15048;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyMercenaryNew,rmiID);
		}
		public bool ReplyMercenaryNew( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15048;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyMercenaryNew,rmiID);
		}

		// Receives information about mercenaries.
		public bool ReplyMercenaryInformation( HostID remote,RmiContext rmiContext, int Result,List<MercenaryInfo> vecMercenarys)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyMercenaryInformation uses ID 15049.
			RmiID rmiID = (RmiID)15049;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			// The MercenaryInfo list is serialized by Epic.Marshaler, so that overload must exist
			// for this type.
			Epic.Marshaler.Write(msg, vecMercenarys);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyMercenaryInformation,rmiID);
		}
		public bool ReplyMercenaryInformation( HostID[] remotes,RmiContext rmiContext, int Result,List<MercenaryInfo> vecMercenarys)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15049;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Epic.Marshaler.Write(msg, vecMercenarys);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyMercenaryInformation,rmiID);
		}

		// Mercenary Equip Reply
		public bool ReplyMercenaryEquip( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyMercenaryEquip uses ID 15050. It carries a ByteArray, whereas the hero equip
			// reply sends Result alone.
			RmiID rmiID = (RmiID)15050;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyMercenaryEquip,rmiID);
		}
		public bool ReplyMercenaryEquip( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15050;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyMercenaryEquip,rmiID);
		}

		// Mercenary Enhanced Reply
		public bool ReplyMercenaryEnchantUp( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyMercenaryEnchantUp uses ID 15051.
			RmiID rmiID = (RmiID)15051;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyMercenaryEnchantUp,rmiID);
		}
		public bool ReplyMercenaryEnchantUp( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15051;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyMercenaryEnchantUp,rmiID);
		}

		// Mercenary Promotion Reply
		public bool ReplyMercenaryGradeUp( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyMercenaryGradeUp uses ID 15052.
			RmiID rmiID = (RmiID)15052;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyMercenaryGradeUp,rmiID);
		}
		public bool ReplyMercenaryGradeUp( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15052;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyMercenaryGradeUp,rmiID);
		}

		// Response of fusion mercenary.
		public bool ReplyMercenaryFusion( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyMercenaryFusion uses ID 15053.
			RmiID rmiID = (RmiID)15053;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyMercenaryFusion,rmiID);
		}
		public bool ReplyMercenaryFusion( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15053;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyMercenaryFusion,rmiID);
		}

		// Mercenary Disposal Reply
		public bool ReplyMercenarySell( HostID remote,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			// ReplyMercenarySell uses ID 15054, the highest ID assigned in this class.
			RmiID rmiID = (RmiID)15054;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			return RmiSend(new HostID[]{remote},rmiContext,msg,RmiName_ReplyMercenarySell,rmiID);
		}
		public bool ReplyMercenarySell( HostID[] remotes,RmiContext rmiContext, int Result,ByteArray Packet)
		{
			Message msg = new Message();
			msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID rmiID = (RmiID)15054;
			msg.Write(rmiID);
			Marshaler.Write(msg, Result);
			Marshaler.Write(msg, Packet);
			// As with every reply here, the bool returned from RmiSend is the only result this
			// method reports.
			return RmiSend(remotes,rmiContext,msg,RmiName_ReplyMercenarySell,rmiID);
		}

	}
}
