/*
 * Builds and sends remote calls for shop, skill and world-boss requests through the ProudNet RMI
 * layer, handing each request to RmiSend, which comes from the RmiProxy base class. Every method
 * takes the same path: create a fresh Message, copy the simple-packet flag from core, write the
 * call's RmiID, marshal any arguments in parameter order, then send. All calls but
 * RequestWorldUserBossRankList come as two overloads: one wraps a single HostID in a one-element
 * array, and the other passes a HostID array through unchanged. The IDs run from 10110 to 10134,
 * one per call name. The receiving side must read the arguments in the same order they are written
 * here.
 */
using System;



namespace EpicHeroC2S
{
    internal partial class Proxy : Nettention.Proud.RmiProxy
    {
        /// <summary>
        /// Sends call 10110, which has no arguments, so the payload is only the RmiID. The bool
        /// from RmiSend is returned as is, and this method does no checking of its own on remote or
        /// rmiContext.
        /// </summary>
        public bool RequestExShopItemRefreshList_CASH(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            // Each call builds its own Message, so nothing written by an earlier call is carried
            // into this one.
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            // The packet mode is read from core on every call rather than stored here, so a change
            // in core's mode applies to the next message any method in this class builds.
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10110;
            // The RmiID is the first thing in the payload. For this call nothing follows it, so
            // the receiver sees a message that holds only the ID.
            __msg.Write(__rmiID);

            // RmiSend takes an array of targets, so the single host is wrapped in a one-element
            // array. Sending to remote is then the same as calling the array overload with a
            // one-entry array.
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            // The ID is passed again next to the name constant. It repeats the value written into
            // the message, so renumbering this call means changing both places in both overloads.
            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopItemRefreshList_CASH,
                (Nettention.Proud.RmiID)10110);
        }

        /// <summary>
        /// Array overload of call 10110. remotes is handed straight to RmiSend without being copied
        /// or checked, so whatever the caller puts in the array, including an empty one, goes to
        /// RmiSend as is.
        /// </summary>
        public bool RequestExShopItemRefreshList_CASH(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10110;
            __msg.Write(__rmiID);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopItemRefreshList_CASH,
                (Nettention.Proud.RmiID)10110);
        }

        /// <summary>
        /// Call 10111 carries one Int32, ListIdx, written right after the ID. With ListIdx 3, the
        /// payload is the ID 10111 followed by the integer 3, and nothing else.
        /// </summary>
        public bool RequestExShopItemChange(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 ListIdx)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10111;
            // The ID has to be written before ListIdx, because the receiver reads the ID first to
            // know which call's arguments follow.
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, ListIdx);

            // Same single-host wrapping as the other one-target overloads. The array exists only
            // for this send.
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            // The return value reports what RmiSend returned; this method adds no retry or
            // fallback when it is false.
            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopItemChange,
                (Nettention.Proud.RmiID)10111);
        }

        /// <summary>
        /// Array form of call 10111. The message is built once and the same bytes, ID then ListIdx,
        /// are sent to every host in remotes.
        /// </summary>
        public bool RequestExShopItemChange(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 ListIdx)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10111;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, ListIdx);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopItemChange,
                (Nettention.Proud.RmiID)10111);
        }

        /// <summary>
        /// Call 10112 carries no arguments. Its layout is the same as 10110's and differs only in
        /// the ID written and the name constant passed to RmiSend.
        /// </summary>
        public bool RequestExShopStadiumGetList(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10112;
            __msg.Write(__rmiID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopStadiumGetList,
                (Nettention.Proud.RmiID)10112);
        }

        /// <summary>
        /// Array overload of 10112. It writes the same ID-only payload and sends it to the hosts
        /// listed in remotes.
        /// </summary>
        public bool RequestExShopStadiumGetList(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10112;
            __msg.Write(__rmiID);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopStadiumGetList,
                (Nettention.Proud.RmiID)10112);
        }

        /// <summary>
        /// Call 10113, with no arguments. It is one of the three ID-only calls with the _CASH
        /// suffix, along with 10110 and 10116.
        /// </summary>
        public bool RequestExShopStadiumRefreshList_CASH(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10113;
            // Only the ID is written here. Adding a parameter later means adding a Marshaler.Write
            // after this line and a matching read on the receiving side.
            __msg.Write(__rmiID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopStadiumRefreshList_CASH,
                (Nettention.Proud.RmiID)10113);
        }

        /// <summary>
        /// Array overload of 10113. It builds and sends the same ID-only message to each target in
        /// remotes.
        /// </summary>
        public bool RequestExShopStadiumRefreshList_CASH(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10113;
            __msg.Write(__rmiID);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopStadiumRefreshList_CASH,
                (Nettention.Proud.RmiID)10113);
        }

        /// <summary>
        /// Call 10114 has the same shape as 10111 and 10117: the ID, then one Int32 ListIdx. Only
        /// the ID and the name constant tell these three calls apart on the wire.
        /// </summary>
        public bool RequestExShopStadiumChange(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 ListIdx)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10114;
            // Writing the ID first keeps the argument in the same position in every call that
            // carries a single ListIdx.
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, ListIdx);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopStadiumChange,
                (Nettention.Proud.RmiID)10114);
        }

        /// <summary>
        /// Array overload of 10114. The ID is written, then ListIdx, then the whole message is sent
        /// to remotes.
        /// </summary>
        public bool RequestExShopStadiumChange(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 ListIdx)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10114;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, ListIdx);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopStadiumChange,
                (Nettention.Proud.RmiID)10114);
        }

        /// <summary>
        /// Call 10115, with no arguments. Like the other ID-only calls, the whole payload is the
        /// RmiID.
        /// </summary>
        public bool RequestExShopWorldbossGetList(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10115;
            __msg.Write(__rmiID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopWorldbossGetList,
                (Nettention.Proud.RmiID)10115);
        }

        /// <summary>
        /// Array overload of 10115. remotes is handed straight to RmiSend.
        /// </summary>
        public bool RequestExShopWorldbossGetList(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10115;
            __msg.Write(__rmiID);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopWorldbossGetList,
                (Nettention.Proud.RmiID)10115);
        }

        /// <summary>
        /// Call 10116, with no arguments. It completes the run of ID numbers 10110 to 10117, in
        /// which calls with no arguments alternate with calls that take a ListIdx.
        /// </summary>
        public bool RequestExShopWorldbossRefreshList_CASH(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10116;
            __msg.Write(__rmiID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopWorldbossRefreshList_CASH,
                (Nettention.Proud.RmiID)10116);
        }

        /// <summary>
        /// Array overload of 10116. It uses the same ID-only payload as the single-host form.
        /// </summary>
        public bool RequestExShopWorldbossRefreshList_CASH(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10116;
            __msg.Write(__rmiID);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopWorldbossRefreshList_CASH,
                (Nettention.Proud.RmiID)10116);
        }

        /// <summary>
        /// Call 10117 carries one Int32, ListIdx, after the ID, the same layout as 10111 and 10114.
        /// </summary>
        public bool RequestExShopWorldbossChange(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 ListIdx)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10117;
            // If the ID and ListIdx swapped places, the receiver would take ListIdx as the call ID
            // and dispatch the wrong handler or none.
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, ListIdx);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopWorldbossChange,
                (Nettention.Proud.RmiID)10117);
        }

        /// <summary>
        /// Array overload of 10117. It writes the same ID and ListIdx and sends to every listed
        /// host.
        /// </summary>
        public bool RequestExShopWorldbossChange(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 ListIdx)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10117;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, ListIdx);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopWorldbossChange,
                (Nettention.Proud.RmiID)10117);
        }

        /// <summary>
        /// Call 10118 carries one Int32, GiftID. For GiftID 12, the payload is ID 10118 followed by
        /// the integer 12.
        /// </summary>
        public bool RequestExShopBuyVIPGiftBox(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 GiftID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10118;
            // The ID is written before GiftID, in the same order every call in this class uses.
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, GiftID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyVIPGiftBox,
                (Nettention.Proud.RmiID)10118);
        }

        /// <summary>
        /// Array overload of 10118. It writes the same payload and sends to remotes.
        /// </summary>
        public bool RequestExShopBuyVIPGiftBox(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 GiftID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10118;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, GiftID);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyVIPGiftBox,
                (Nettention.Proud.RmiID)10118);
        }

        /// <summary>
        /// Call 10119 carries one Int32, BillingID. Its layout is the same as 10123; the two differ
        /// only in the ID and name constant.
        /// </summary>
        public bool RequestExShopBuyCash(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 BillingID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10119;
            // BillingID is written after this ID, so the receiver finds it in the first argument
            // position.
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, BillingID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyCash,
                (Nettention.Proud.RmiID)10119);
        }

        /// <summary>
        /// Array overload of 10119. It writes the ID and BillingID once and sends the message to
        /// every host in remotes.
        /// </summary>
        public bool RequestExShopBuyCash(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 BillingID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10119;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, BillingID);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyCash,
                (Nettention.Proud.RmiID)10119);
        }

        /// <summary>
        /// Call 10120 carries two arguments, an Int32 BillingID and then a String Billing. It has
        /// the same layout as 10124.
        /// </summary>
        public bool RequestExShopBuyCashConfirm(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 BillingID, String Billing)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10120;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, BillingID);
            // Billing must stay after BillingID. Swapping the two writes would make the receiver
            // read string data where it expects the integer.
            Nettention.Proud.Marshaler.Write(__msg, Billing);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            // Both arguments are already in the message at this point. The ID passed here only
            // labels the send and does not add to the payload.
            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyCashConfirm,
                (Nettention.Proud.RmiID)10120);
        }

        /// <summary>
        /// Array overload of 10120. It writes the same two-argument payload, integer then string,
        /// for every target in remotes.
        /// </summary>
        public bool RequestExShopBuyCashConfirm(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 BillingID, String Billing)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10120;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, BillingID);
            // The string goes in second here too, so both overloads of 10120 produce the same byte
            // layout.
            Nettention.Proud.Marshaler.Write(__msg, Billing);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyCashConfirm,
                (Nettention.Proud.RmiID)10120);
        }

        /// <summary>
        /// Call 10121 carries one Int32, ShopID. It has the same single-integer shape as 10122,
        /// with a different ID.
        /// </summary>
        public bool RequestExShopBuyGoldByCash(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 ShopID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10121;
            // The ID goes first so the receiver can tell 10121 apart from 10122 before it reads
            // the shared ShopID field.
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, ShopID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyGoldByCash,
                (Nettention.Proud.RmiID)10121);
        }

        /// <summary>
        /// Array overload of 10121. It writes the ID and ShopID and sends to remotes.
        /// </summary>
        public bool RequestExShopBuyGoldByCash(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 ShopID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10121;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, ShopID);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyGoldByCash,
                (Nettention.Proud.RmiID)10121);
        }

        /// <summary>
        /// Call 10122 carries one Int32, ShopID, after its ID.
        /// </summary>
        public bool RequestExShopBuyStaminaByCash(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 ShopID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10122;
            // Since 10121 and 10122 both send just a ShopID, this ID is the only thing on the wire
            // that separates them.
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, ShopID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyStaminaByCash,
                (Nettention.Proud.RmiID)10122);
        }

        /// <summary>
        /// Array overload of 10122. It writes the same payload and sends to every listed host.
        /// </summary>
        public bool RequestExShopBuyStaminaByCash(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 ShopID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10122;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, ShopID);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyStaminaByCash,
                (Nettention.Proud.RmiID)10122);
        }

        /// <summary>
        /// Call 10123 carries one Int32, BillingID, in the same layout as 10119.
        /// </summary>
        public bool RequestExShopBuyPackage(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 BillingID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10123;
            // The ID is written before BillingID so the argument sits in the first position after
            // it.
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, BillingID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyPackage,
                (Nettention.Proud.RmiID)10123);
        }

        /// <summary>
        /// Array overload of 10123. It writes ID then BillingID and sends to remotes.
        /// </summary>
        public bool RequestExShopBuyPackage(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 BillingID)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10123;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, BillingID);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyPackage,
                (Nettention.Proud.RmiID)10123);
        }

        /// <summary>
        /// Call 10124 carries an Int32 BillingID and then a String Billing, the same two-field
        /// layout as 10120.
        /// </summary>
        public bool RequestExShopBuyPackageConfirm(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 BillingID, String Billing)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10124;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, BillingID);
            // The order BillingID then Billing must match on the receiving side, as in 10120.
            Nettention.Proud.Marshaler.Write(__msg, Billing);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyPackageConfirm,
                (Nettention.Proud.RmiID)10124);
        }

        /// <summary>
        /// Array overload of 10124. It builds the same integer-then-string payload and sends to
        /// each host in remotes.
        /// </summary>
        public bool RequestExShopBuyPackageConfirm(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 BillingID, String Billing)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10124;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, BillingID);
            // The string is written second here too, so both overloads of 10124 put the same bytes
            // on the wire.
            Nettention.Proud.Marshaler.Write(__msg, Billing);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestExShopBuyPackageConfirm,
                (Nettention.Proud.RmiID)10124);
        }

        /// <summary>
        /// Call 10125, with no arguments. The payload is only the ID.
        /// </summary>
        public bool RequestSkillGetlist(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10125;
            __msg.Write(__rmiID);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestSkillGetlist,
                (Nettention.Proud.RmiID)10125);
        }

        /// <summary>
        /// Array overload of 10125. It sends the same ID-only message to remotes.
        /// </summary>
        public bool RequestSkillGetlist(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10125;
            __msg.Write(__rmiID);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestSkillGetlist,
                (Nettention.Proud.RmiID)10125);
        }

        /// <summary>
        /// Call 10126 carries one Int32, SkillIdx. For SkillIdx 4, the payload is ID 10126 followed
        /// by the integer 4.
        /// </summary>
        public bool RequestSkillLevelUp(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 SkillIdx)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10126;
            // The ID is written first, as in every method here, and then SkillIdx.
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, SkillIdx);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestSkillLevelUp,
                (Nettention.Proud.RmiID)10126);
        }

        /// <summary>
        /// Array overload of 10126. It writes the ID and SkillIdx and sends to remotes.
        /// </summary>
        public bool RequestSkillLevelUp(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 SkillIdx)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10126;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, SkillIdx);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestSkillLevelUp,
                (Nettention.Proud.RmiID)10126);
        }

        /// <summary>
        /// Call 10127 carries five Int32 values. For HeroTableID 7 and slot indices 1, 2, 3 and 4,
        /// the payload after the ID is 7, 1, 2, 3, 4 in exactly that order. The parameters start at
        /// Slot2Idx.
        /// </summary>
        public bool RequestSkillEquip(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 HeroTableID, Int32 Slot2Idx, Int32 Slot3Idx, Int32 Slot4Idx,
            Int32 Slot5Idx)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10127;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, HeroTableID);
            // The four slot values follow HeroTableID in slot order 2 to 5. The receiver must read
            // them in the same order, or each value lands in the wrong slot.
            Nettention.Proud.Marshaler.Write(__msg, Slot2Idx);
            Nettention.Proud.Marshaler.Write(__msg, Slot3Idx);
            Nettention.Proud.Marshaler.Write(__msg, Slot4Idx);
            Nettention.Proud.Marshaler.Write(__msg, Slot5Idx);

            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;

            // All five integers are in the message before the send. A call that returns false
            // still leaves the caller's arguments unchanged, because they are only read.
            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestSkillEquip,
                (Nettention.Proud.RmiID)10127);
        }

        /// <summary>
        /// Array overload of 10127. It writes the same five integers in the same order and sends to
        /// each host in remotes.
        /// </summary>
        public bool RequestSkillEquip(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 HeroTableID, Int32 Slot2Idx, Int32 Slot3Idx, Int32 Slot4Idx,
            Int32 Slot5Idx)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = core.IsSimplePacketMode();

            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10127;
            __msg.Write(__rmiID);

            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, HeroTableID);
            // Same slot order as the single-host form, 2, 3, 4, 5, so both overloads share one
            // layout.
            Nettention.Proud.Marshaler.Write(__msg, Slot2Idx);
            Nettention.Proud.Marshaler.Write(__msg, Slot3Idx);
            Nettention.Proud.Marshaler.Write(__msg, Slot4Idx);
            Nettention.Proud.Marshaler.Write(__msg, Slot5Idx);

            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestSkillEquip,
                (Nettention.Proud.RmiID)10127);
        }

        /// <summary>
        /// Call 10128, with no arguments. Only the ID is written.
        /// </summary>
        public bool RequestWorldUserBossGetBaseInfo(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// Same packet-mode copy as every other method. The different indentation on this line
			// has no effect on what the code does.
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10128;
            __msg.Write(__rmiID);
            
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            
            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossGetBaseInfo, (Nettention.Proud.RmiID)10128);
        }

        /// <summary>
        /// Array overload of 10128. It sends the ID-only message to remotes.
        /// </summary>
        public bool RequestWorldUserBossGetBaseInfo(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10128;
            __msg.Write(__rmiID);
            
            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossGetBaseInfo, (Nettention.Proud.RmiID)10128);
        }

        /// <summary>
        /// Call 10129, with no arguments. The payload is just the ID.
        /// </summary>
        public bool RequestWorldUserBossGetBattleLog(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10129;
            __msg.Write(__rmiID);
            
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            
            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossGetBattleLog, (Nettention.Proud.RmiID)10129);
        }

        /// <summary>
        /// Array overload of 10129. It builds the same ID-only payload and passes remotes through
        /// to RmiSend.
        /// </summary>
        public bool RequestWorldUserBossGetBattleLog(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10129;
            __msg.Write(__rmiID);
            
            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossGetBattleLog, (Nettention.Proud.RmiID)10129);
        }

        /// <summary>
        /// Call 10130, with no arguments. The payload is only the ID.
        /// </summary>
        public bool RequestWorldUserBossPlayStart(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10130;
            __msg.Write(__rmiID);
            
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            
            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossPlayStart, (Nettention.Proud.RmiID)10130);
        }

        /// <summary>
        /// Array overload of 10130. It sends the same ID-only message to the listed hosts.
        /// </summary>
        public bool RequestWorldUserBossPlayStart(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10130;
            __msg.Write(__rmiID);
            
            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossPlayStart, (Nettention.Proud.RmiID)10130);
        }

        /// <summary>
        /// Call 10131 carries one Int32, Damage. For Damage 1500, the payload is ID 10131 followed
        /// by the integer 1500. The value is sent as given, with no range check here.
        /// </summary>
        public bool RequestWorldUserBossClear(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 Damage)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10131;
            // The ID is written before Damage so the receiver reads the call ID first and then the
            // single integer argument.
            __msg.Write(__rmiID);
            
            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, Damage);
            
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            
            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossClear, (Nettention.Proud.RmiID)10131);
        }

        /// <summary>
        /// Array overload of 10131. It writes ID then Damage and sends to remotes.
        /// </summary>
        public bool RequestWorldUserBossClear(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,
            Int32 Damage)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10131;
            __msg.Write(__rmiID);
            
            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, Damage);
            
            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossClear, (Nettention.Proud.RmiID)10131);
        }

        /// <summary>
        /// Call 10132, with no arguments. Only the ID is written.
        /// </summary>
        public bool RequestWorldUserBossEventOpen(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10132;
            __msg.Write(__rmiID);
            
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            
            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossEventOpen, (Nettention.Proud.RmiID)10132);
        }

        /// <summary>
        /// Array overload of 10132. It sends the same ID-only payload to remotes.
        /// </summary>
        public bool RequestWorldUserBossEventOpen(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10132;
            __msg.Write(__rmiID);
            
            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossEventOpen, (Nettention.Proud.RmiID)10132);
        }

        /// <summary>
        /// Call 10133, with no arguments. The payload is just the ID.
        /// </summary>
        public bool RequestWorldUserBossTime(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10133;
            __msg.Write(__rmiID);
            
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            
            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossTime, (Nettention.Proud.RmiID)10133);
        }

        /// <summary>
        /// Array overload of 10133. It passes remotes through to RmiSend with the ID-only message.
        /// </summary>
        public bool RequestWorldUserBossTime(
            Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10133;
            __msg.Write(__rmiID);
            
            return RmiSend(
                remotes,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossTime, (Nettention.Proud.RmiID)10133);
        }

        /// <summary>
        /// Call 10134 carries one Int32, rank, after the ID, and is sent to the single host given.
        /// </summary>
        public bool RequestWorldUserBossRankList(
            Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            Int32 rank)
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
            
            // automatically generated.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)10134;
            // The ID is written first, then rank, the same order as every other call with one
            // integer argument.
            __msg.Write(__rmiID);
            
            // automatically generated. writing message from parameters.
            Nettention.Proud.Marshaler.Write(__msg, rank);
            
            // The single host is wrapped in a one-element array here, since RmiSend takes targets
            // only as an array.
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            
            return RmiSend(
                __sendTo,
                rmiContext,
                __msg,
                RmiName_RequestWorldUserBossRankList, (Nettention.Proud.RmiID)10134);
        }
    }
}
