/*
 * Builds and sends client-to-server remote calls: each method packs a numeric call ID and its
 * arguments into a new Nettention.Proud.Message, then hands that message to the inherited RmiSend
 * together with a name constant and the same ID. Every request comes as a pair of overloads with
 * one shared body, one taking a single HostID and one taking an array of HostIDs; the single-host
 * form wraps its target in a one-element array so both reach RmiSend the same way. The only shared
 * state read is this.core, consulted per call for the packet mode. The call IDs run consecutively
 * from 10036 to 10058, one per request pair.
 */
namespace EpicHeroC2S
{
	// Represents the proxy of RMI sender.
	// It can be used to send RMI calls to remote peers.
	internal partial class Proxy : Nettention.Proud.RmiProxy
	{
	/// <summary>
	/// Sends one ItemIdx to a single host under call ID 10036. The boolean result is whatever
	/// RmiSend returns for this message; nothing here checks or alters it.
	/// </summary>
	public bool RequestItemDecomposition(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int ItemIdx)
	{
		// A fresh message per call, so no bytes carry over from an earlier request.
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		// The packet mode is copied from the core on each call before anything is written, so a
		// change in the core's setting shows up in the next message built.
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		// The ID cast here and the literal passed to RmiSend below must stay equal; changing one
		// without the other puts one ID in the payload and a different one in the send call.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10036;
		// The ID goes in first, ahead of every argument, so a reader of the stream can tell which
		// call it holds before reading any fields.
		__msg.Write(__rmiID);
		// A lone int follows the ID; the whole payload for 10036 is therefore the ID and then
		// ItemIdx.
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);

		// RmiSend takes an array of targets, so the single remote is placed in a new one-element
		// array rather than needing a separate send path.
		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		// Passes the message, the caller's context, the name constant and the ID again; the result
		// is returned as is.
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestItemDecomposition ,(Nettention.Proud.RmiID)10036 );
	}

	/// <summary>
	/// Same body as the single-host form with ID 10036, but the caller's array is handed to RmiSend
	/// directly, so its length decides how many targets the one message is addressed to.
	/// </summary>
	public bool RequestItemDecomposition(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int ItemIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10036;
		__msg.Write(__rmiID);
		// Argument order must match the single-host overload exactly, since both produce the same
		// call ID.
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestItemDecomposition ,(Nettention.Proud.RmiID)10036 );	// broadcast
	}
	/// <summary>
	/// Call ID 10037 with two ints. Example: ItemIdx 5 and Amount 3 give a payload of 10037, then
	/// 5, then 3, in that order.
	/// </summary>
	public bool RequestItemSell(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int ItemIdx, int Amount)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10037;
		__msg.Write(__rmiID);
		// ItemIdx is written before Amount; swapping these two writes would swap the values as any
		// reader sees them, with no type change to catch it.
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);
		Nettention.Proud.Marshaler.Write(__msg,Amount);

		// Same one-element wrapping as the other single-host overloads.
		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestItemSell ,(Nettention.Proud.RmiID)10037 );
	}

	/// <summary>
	/// Array-target twin of the 10037 call; it writes the same two ints in the same order.
	/// </summary>
	public bool RequestItemSell(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int ItemIdx, int Amount)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10037;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);
		Nettention.Proud.Marshaler.Write(__msg,Amount);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestItemSell ,(Nettention.Proud.RmiID)10037 );	// broadcast
	}
	/// <summary>
	/// Call ID 10038 carries a list of ints rather than scalar fields.
	/// </summary>
	public bool RequestSelectedItemSell(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<int> listItem)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10038;
		__msg.Write(__rmiID);
		// The list goes through Epic.Marshaler, not the Nettention.Proud.Marshaler used for the
		// plain ints elsewhere in this class, so its encoding is whatever that writer produces for
		// a List of int.
		Epic.Marshaler.Write(__msg,listItem);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestSelectedItemSell ,(Nettention.Proud.RmiID)10038 );
	}

	/// <summary>
	/// Array-target twin of 10038; it must use the same Epic.Marshaler call so both overloads emit
	/// identical payloads.
	/// </summary>
	public bool RequestSelectedItemSell(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<int> listItem)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10038;
		__msg.Write(__rmiID);
		Epic.Marshaler.Write(__msg,listItem);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestSelectedItemSell ,(Nettention.Proud.RmiID)10038 );	// broadcast
	}
	/// <summary>
	/// Call ID 10039 with ItemIdx then TargetLevel. Example: ItemIdx 12 and TargetLevel 20 yield
	/// 10039, 12, 20.
	/// </summary>
	public bool RequestItemLevelUp(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int ItemIdx, int TargetLevel)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10039;
		__msg.Write(__rmiID);
		// Order matters here too: the first int after the ID is ItemIdx, the second TargetLevel.
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);
		Nettention.Proud.Marshaler.Write(__msg,TargetLevel);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestItemLevelUp ,(Nettention.Proud.RmiID)10039 );
	}

	/// <summary>
	/// Array-target twin of 10039; it keeps the same field order.
	/// </summary>
	public bool RequestItemLevelUp(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int ItemIdx, int TargetLevel)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10039;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);
		Nettention.Proud.Marshaler.Write(__msg,TargetLevel);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestItemLevelUp ,(Nettention.Proud.RmiID)10039 );	// broadcast
	}
	/// <summary>
	/// Call ID 10040; the payload is just the ID and ItemIdx, the same shape as 10036 but with a
	/// different ID.
	/// </summary>
	public bool RequestItemEnchantUp(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int ItemIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10040;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestItemEnchantUp ,(Nettention.Proud.RmiID)10040 );
	}

	/// <summary>
	/// Array-target twin of 10040.
	/// </summary>
	public bool RequestItemEnchantUp(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int ItemIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10040;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestItemEnchantUp ,(Nettention.Proud.RmiID)10040 );	// broadcast
	}
	/// <summary>
	/// Call ID 10041, the only request here with three ints where the first is MercenaryIdx.
	/// Example: MercenaryIdx 4, ItemTableID 900 and Amount 2 give 10041, 4, 900, 2.
	/// </summary>
	public bool RequestItemUseExpPotion(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int MercenaryIdx, int ItemTableID, int Amount)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10041;
		__msg.Write(__rmiID);
		// The three writes follow parameter order: MercenaryIdx, then ItemTableID, then Amount.
		Nettention.Proud.Marshaler.Write(__msg,MercenaryIdx);
		Nettention.Proud.Marshaler.Write(__msg,ItemTableID);
		Nettention.Proud.Marshaler.Write(__msg,Amount);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestItemUseExpPotion ,(Nettention.Proud.RmiID)10041 );
	}

	/// <summary>
	/// Array-target twin of 10041; it writes the same three ints in the same sequence.
	/// </summary>
	public bool RequestItemUseExpPotion(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int MercenaryIdx, int ItemTableID, int Amount)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10041;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,MercenaryIdx);
		Nettention.Proud.Marshaler.Write(__msg,ItemTableID);
		Nettention.Proud.Marshaler.Write(__msg,Amount);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestItemUseExpPotion ,(Nettention.Proud.RmiID)10041 );	// broadcast
	}
	/// <summary>
	/// Call ID 10042 with a single ItemIdx.
	/// </summary>
	public bool RequestItemUseHPPotion(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int ItemIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10042;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestItemUseHPPotion ,(Nettention.Proud.RmiID)10042 );
	}

	/// <summary>
	/// Array-target twin of 10042.
	/// </summary>
	public bool RequestItemUseHPPotion(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int ItemIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10042;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestItemUseHPPotion ,(Nettention.Proud.RmiID)10042 );	// broadcast
	}
	/// <summary>
	/// Call ID 10043 with a single ItemIdx.
	/// </summary>
	public bool RequestUseDrawTicket(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int ItemIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10043;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestUseDrawTicket ,(Nettention.Proud.RmiID)10043 );
	}

	/// <summary>
	/// Array-target twin of 10043.
	/// </summary>
	public bool RequestUseDrawTicket(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int ItemIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10043;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestUseDrawTicket ,(Nettention.Proud.RmiID)10043 );	// broadcast
	}
	/// <summary>
	/// Call ID 10044; its one int is PackageIdx rather than ItemIdx, though the wire shape is the
	/// same single int.
	/// </summary>
	public bool RequestUsePackageItem(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int PackageIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10044;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,PackageIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestUsePackageItem ,(Nettention.Proud.RmiID)10044 );
	}

	/// <summary>
	/// Array-target twin of 10044.
	/// </summary>
	public bool RequestUsePackageItem(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int PackageIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10044;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,PackageIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestUsePackageItem ,(Nettention.Proud.RmiID)10044 );	// broadcast
	}
	/// <summary>
	/// Call ID 10045 with one int, HeroID.
	/// </summary>
	public bool RequestHeroNew(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int HeroID)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10045;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,HeroID);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestHeroNew ,(Nettention.Proud.RmiID)10045 );
	}

	/// <summary>
	/// Array-target twin of 10045.
	/// </summary>
	public bool RequestHeroNew(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int HeroID)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10045;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,HeroID);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestHeroNew ,(Nettention.Proud.RmiID)10045 );	// broadcast
	}
	/// <summary>
	/// Call ID 10046 with one int, HeroTableID.
	/// </summary>
	public bool RequestHeroInformation(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int HeroTableID)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10046;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,HeroTableID);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestHeroInformation ,(Nettention.Proud.RmiID)10046 );
	}

	/// <summary>
	/// Array-target twin of 10046.
	/// </summary>
	public bool RequestHeroInformation(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int HeroTableID)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10046;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,HeroTableID);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestHeroInformation ,(Nettention.Proud.RmiID)10046 );	// broadcast
	}
	/// <summary>
	/// Call ID 10047 with three ints: HeroTableID, iPart, ItemIdx. Example: 1, 2 and 77 give 10047,
	/// 1, 2, 77.
	/// </summary>
	public bool RequestHeroEquip(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int HeroTableID, int iPart, int ItemIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10047;
		__msg.Write(__rmiID);
		// Written in parameter order; iPart sits between the two identifiers, so reordering either
		// write would misplace it.
		Nettention.Proud.Marshaler.Write(__msg,HeroTableID);
		Nettention.Proud.Marshaler.Write(__msg,iPart);
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestHeroEquip ,(Nettention.Proud.RmiID)10047 );
	}

	/// <summary>
	/// Array-target twin of 10047.
	/// </summary>
	public bool RequestHeroEquip(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int HeroTableID, int iPart, int ItemIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10047;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,HeroTableID);
		Nettention.Proud.Marshaler.Write(__msg,iPart);
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestHeroEquip ,(Nettention.Proud.RmiID)10047 );	// broadcast
	}
	/// <summary>
	/// Call ID 10048 with one int, MercenaryTblID.
	/// </summary>
	public bool RequestMercenaryNew(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int MercenaryTblID)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10048;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,MercenaryTblID);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestMercenaryNew ,(Nettention.Proud.RmiID)10048 );
	}

	/// <summary>
	/// Array-target twin of 10048.
	/// </summary>
	public bool RequestMercenaryNew(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int MercenaryTblID)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10048;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,MercenaryTblID);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestMercenaryNew ,(Nettention.Proud.RmiID)10048 );	// broadcast
	}
	/// <summary>
	/// Call ID 10049 with one int, MercenaryIdx.
	/// </summary>
	public bool RequestMercenaryInformation(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int MercenaryIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10049;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,MercenaryIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestMercenaryInformation ,(Nettention.Proud.RmiID)10049 );
	}

	/// <summary>
	/// Array-target twin of 10049.
	/// </summary>
	public bool RequestMercenaryInformation(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int MercenaryIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10049;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,MercenaryIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestMercenaryInformation ,(Nettention.Proud.RmiID)10049 );	// broadcast
	}
	/// <summary>
	/// Call ID 10050, the same three-int layout as 10047 but with MercenaryIdx first in place of
	/// HeroTableID.
	/// </summary>
	public bool RequestMercenaryEquip(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int MercenaryIdx, int iPart, int ItemIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10050;
		__msg.Write(__rmiID);
		// Field order is MercenaryIdx, iPart, ItemIdx; only the call ID separates this payload
		// from the 10047 one.
		Nettention.Proud.Marshaler.Write(__msg,MercenaryIdx);
		Nettention.Proud.Marshaler.Write(__msg,iPart);
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestMercenaryEquip ,(Nettention.Proud.RmiID)10050 );
	}

	/// <summary>
	/// Array-target twin of 10050.
	/// </summary>
	public bool RequestMercenaryEquip(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int MercenaryIdx, int iPart, int ItemIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10050;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,MercenaryIdx);
		Nettention.Proud.Marshaler.Write(__msg,iPart);
		Nettention.Proud.Marshaler.Write(__msg,ItemIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestMercenaryEquip ,(Nettention.Proud.RmiID)10050 );	// broadcast
	}
	/// <summary>
	/// Call ID 10051 with one int, MercenaryIdx.
	/// </summary>
	public bool RequestMercenaryEnchantUp(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int MercenaryIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10051;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,MercenaryIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestMercenaryEnchantUp ,(Nettention.Proud.RmiID)10051 );
	}

	/// <summary>
	/// Array-target twin of 10051.
	/// </summary>
	public bool RequestMercenaryEnchantUp(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int MercenaryIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10051;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,MercenaryIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestMercenaryEnchantUp ,(Nettention.Proud.RmiID)10051 );	// broadcast
	}
	/// <summary>
	/// Call ID 10052 with one int, MercenaryIdx.
	/// </summary>
	public bool RequestMercenaryGradeUp(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int MercenaryIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10052;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,MercenaryIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestMercenaryGradeUp ,(Nettention.Proud.RmiID)10052 );
	}

	/// <summary>
	/// Array-target twin of 10052.
	/// </summary>
	public bool RequestMercenaryGradeUp(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int MercenaryIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10052;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,MercenaryIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestMercenaryGradeUp ,(Nettention.Proud.RmiID)10052 );	// broadcast
	}
	/// <summary>
	/// Call ID 10053 with three ints. Example: TargetMercenaryIdx 3, TargetSkillIdx 1 and
	/// SourceMercenaryIdx 8 give 10053, 3, 1, 8.
	/// </summary>
	public bool RequestMercenaryFusion(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int TargetMercenaryIdx, int TargetSkillIdx, int SourceMercenaryIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10053;
		__msg.Write(__rmiID);
		// The two mercenary indexes are both ints, so writing them in the wrong order would go
		// unnoticed by the types; the target comes first, then the skill, then the source.
		Nettention.Proud.Marshaler.Write(__msg,TargetMercenaryIdx);
		Nettention.Proud.Marshaler.Write(__msg,TargetSkillIdx);
		Nettention.Proud.Marshaler.Write(__msg,SourceMercenaryIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestMercenaryFusion ,(Nettention.Proud.RmiID)10053 );
	}

	/// <summary>
	/// Array-target twin of 10053; it keeps target, skill, source order.
	/// </summary>
	public bool RequestMercenaryFusion(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int TargetMercenaryIdx, int TargetSkillIdx, int SourceMercenaryIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10053;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,TargetMercenaryIdx);
		Nettention.Proud.Marshaler.Write(__msg,TargetSkillIdx);
		Nettention.Proud.Marshaler.Write(__msg,SourceMercenaryIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestMercenaryFusion ,(Nettention.Proud.RmiID)10053 );	// broadcast
	}
	/// <summary>
	/// Call ID 10054 sends a list of ints, like 10038.
	/// </summary>
	public bool RequestMercenarySell(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<int> vecMercenaryIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10054;
		__msg.Write(__rmiID);
		// Uses Epic.Marshaler for the list, as 10038 does.
		Epic.Marshaler.Write(__msg,vecMercenaryIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestMercenarySell ,(Nettention.Proud.RmiID)10054 );
	}

	/// <summary>
	/// Array-target twin of 10054; it needs the same list writer as its single-host form.
	/// </summary>
	public bool RequestMercenarySell(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<int> vecMercenaryIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10054;
		__msg.Write(__rmiID);
		Epic.Marshaler.Write(__msg,vecMercenaryIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestMercenarySell ,(Nettention.Proud.RmiID)10054 );	// broadcast
	}
	/// <summary>
	/// Call ID 10055 with one int, TransTableID.
	/// </summary>
	public bool RequestTransNew(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int TransTableID)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10055;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,TransTableID);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestTransNew ,(Nettention.Proud.RmiID)10055 );
	}

	/// <summary>
	/// Array-target twin of 10055.
	/// </summary>
	public bool RequestTransNew(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int TransTableID)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10055;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,TransTableID);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestTransNew ,(Nettention.Proud.RmiID)10055 );	// broadcast
	}
	/// <summary>
	/// Call ID 10056 with one int, TransIdx.
	/// </summary>
	public bool RequestTransInformation(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int TransIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10056;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,TransIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestTransInformation ,(Nettention.Proud.RmiID)10056 );
	}

	/// <summary>
	/// Array-target twin of 10056.
	/// </summary>
	public bool RequestTransInformation(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int TransIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10056;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,TransIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestTransInformation ,(Nettention.Proud.RmiID)10056 );	// broadcast
	}
	/// <summary>
	/// Call ID 10057 with one int, TransIdx.
	/// </summary>
	public bool RequestTransGradeUp(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int TransIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10057;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,TransIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestTransGradeUp ,(Nettention.Proud.RmiID)10057 );
	}

	/// <summary>
	/// Array-target twin of 10057.
	/// </summary>
	public bool RequestTransGradeUp(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int TransIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10057;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,TransIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestTransGradeUp ,(Nettention.Proud.RmiID)10057 );	// broadcast
	}
	/// <summary>
	/// Call ID 10058 with one int, TransIdx; it is the highest ID in this class.
	/// </summary>
	public bool RequestTransEnchantUp(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int TransIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10058;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,TransIdx);

		Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
		__sendTo[0] = remote;
		return this.RmiSend(__sendTo , rmiContext , __msg , RmiName_RequestTransEnchantUp ,(Nettention.Proud.RmiID)10058 );
	}

	/// <summary>
	/// Array-target twin of 10058 and the last request here; it follows the same build-then-RmiSend
	/// sequence as the rest.
	/// </summary>
	public bool RequestTransEnchantUp(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int TransIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		__msg.SimplePacketMode = this.core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10058;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg,TransIdx);

		return this.RmiSend(remotes , rmiContext , __msg , RmiName_RequestTransEnchantUp ,(Nettention.Proud.RmiID)10058 );	// broadcast
	}
	}//end of proxy
} // end of namespace
