/*
 * Builds and sends outgoing remote calls for friend lists and requests, social point gifts,
 * attendance, chat server info, whispers, channel selection and farm and plunder results, each
 * under a fixed RMI ID from 15140 to 15161. Every method creates a new Nettention.Proud.Message,
 * sets its simple packet mode from the shared core, writes the RMI ID and then each argument in
 * declaration order, and passes the message to the inherited RmiSend with a name constant and the
 * same ID. Each message has two overloads: one for a single HostID, which wraps it in a
 * one-element array, and one that takes an array of hosts as given. Apart from the core that
 * reports the packet mode, no state is kept between calls.
 */
namespace EpicHeroS2C {
    using System.Collections.Generic;

    internal partial class Proxy : Nettention.Proud.RmiProxy {
        /// <summary>
        /// Sends RMI 15140 to one host. The payload is the ID, then Result as an int, then Packet
        /// as a byte array, written one after another. The receiving side has to read them back in
        /// that order, so reordering these writes breaks decoding even though it still compiles.
        /// The bool returned is whatever RmiSend reports for this send.
        /// </summary>
        public bool NotifyFriendInfomation(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            // The mode is read from the core before anything is written into the message, so it
            // applies to the whole payload. Every method in this class repeats this step.
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            // The ID written into the payload is repeated as the last argument of RmiSend. If the
            // ID is ever changed, both places must change together.
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15140);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            // A single host is turned into a one-element array so that both overloads reach
            // RmiSend through the same array-based call.
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            // The name constant and the ID are passed alongside the message. The method adds no
            // handling of its own on a false result and simply returns it to the caller.
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyFriendInfomation, (Nettention.Proud.RmiID)(15140));
        }
        /// <summary>
        /// Multi-host form of RMI 15140 with the same payload layout as the single-host overload.
        /// The caller's remotes array goes to RmiSend as given. There is no check here for null,
        /// empty or repeated entries, so the outcome for those cases is decided by RmiSend.
        /// </summary>
        public bool NotifyFriendInfomation(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15140);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyFriendInfomation, (Nettention.Proud.RmiID)(15140));
        }
        /// <summary>
        /// Sends RMI 15141 to one host. Unlike 15140, the payload has no Result field and holds
        /// only the ID followed by the Packet byte array.
        /// </summary>
        public bool NotifyFriendConnectionInfo(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15141);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyFriendConnectionInfo, (Nettention.Proud.RmiID)(15141));
        }
        /// <summary>
        /// Multi-host form of RMI 15141. The payload is the ID and Packet only, and the remotes
        /// array is forwarded as given.
        /// </summary>
        public bool NotifyFriendConnectionInfo(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15141);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyFriendConnectionInfo, (Nettention.Proud.RmiID)(15141));
        }
        /// <summary>
        /// Sends RMI 15142 to one host. The payload is the ID followed by the single Result int and
        /// nothing else.
        /// </summary>
        public bool ReplyFriending(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15142);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyFriending, (Nettention.Proud.RmiID)(15142));
        }
        /// <summary>
        /// Multi-host form of RMI 15142. It writes the same ID-plus-Result payload and forwards
        /// remotes unchanged.
        /// </summary>
        public bool ReplyFriending(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15142);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyFriending, (Nettention.Proud.RmiID)(15142));
        }
        /// <summary>
        /// Sends RMI 15143 to one host. The list of NetFriendInfo_Game is written by
        /// Epic.Marshaler, not by the Nettention.Proud.Marshaler used here for ints, byte arrays
        /// and strings. How the list is encoded, including the empty or null case, therefore
        /// depends on that Epic.Marshaler overload.
        /// </summary>
        public bool NotifyFriendAdd(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<NetFriendInfo_Game> vecFriendList) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15143);
            __msg.Write(__rmiID);
            // This is the only field after the ID, so the receiver reads the list directly after
            // the RMI ID.
            Epic.Marshaler.Write(__msg, vecFriendList);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyFriendAdd, (Nettention.Proud.RmiID)(15143));
        }
        /// <summary>
        /// Multi-host form of RMI 15143. The friend list is encoded once into a single message,
        /// which is then handed to RmiSend for all the listed hosts.
        /// </summary>
        public bool NotifyFriendAdd(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<NetFriendInfo_Game> vecFriendList) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15143);
            __msg.Write(__rmiID);
            Epic.Marshaler.Write(__msg, vecFriendList);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyFriendAdd, (Nettention.Proud.RmiID)(15143));
        }
        /// <summary>
        /// Sends RMI 15144 to one host. The payload is the ID and then a list of
        /// NetFriendRequestInfo written through Epic.Marshaler, with no Result field ahead of it.
        /// </summary>
        public bool NotifyFriendRequestList(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<NetFriendRequestInfo> vecFriendRequest) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15144);
            __msg.Write(__rmiID);
            Epic.Marshaler.Write(__msg, vecFriendRequest);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyFriendRequestList, (Nettention.Proud.RmiID)(15144));
        }
        /// <summary>
        /// Multi-host form of RMI 15144. It uses the same Epic.Marshaler list encoding, and the
        /// remotes array is passed through as given.
        /// </summary>
        public bool NotifyFriendRequestList(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<NetFriendRequestInfo> vecFriendRequest) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15144);
            __msg.Write(__rmiID);
            Epic.Marshaler.Write(__msg, vecFriendRequest);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyFriendRequestList, (Nettention.Proud.RmiID)(15144));
        }
        /// <summary>
        /// Sends RMI 15145 to one host. Result is written first with the library marshaler, and
        /// then the list of int request indexes is written with Epic.Marshaler. The two marshalers
        /// write into the same message one after the other, so their order here fixes the order the
        /// receiver reads.
        /// </summary>
        public bool ReplyFriendingReject(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, System.Collections.Generic.List<int> vecRequestIdxs) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15145);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            // The index list follows Result directly. An empty list still produces a message,
            // because nothing here skips the send when there are no indexes.
            Epic.Marshaler.Write(__msg, vecRequestIdxs);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyFriendingReject, (Nettention.Proud.RmiID)(15145));
        }
        /// <summary>
        /// Multi-host form of RMI 15145. The payload is Result followed by the request index list,
        /// in the same order as the single-host overload.
        /// </summary>
        public bool ReplyFriendingReject(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, System.Collections.Generic.List<int> vecRequestIdxs) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15145);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Epic.Marshaler.Write(__msg, vecRequestIdxs);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyFriendingReject, (Nettention.Proud.RmiID)(15145));
        }
        /// <summary>
        /// Sends RMI 15146 to one host with two int fields: Result, then FriendIndex. Both fields
        /// have the same type, so swapping the two writes would still compile and send. The
        /// receiver would then read each value as the other one.
        /// </summary>
        public bool NotifyFriendRemove(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, int FriendIndex) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15146);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, FriendIndex);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyFriendRemove, (Nettention.Proud.RmiID)(15146));
        }
        /// <summary>
        /// Multi-host form of RMI 15146. Result must stay ahead of FriendIndex here as well,
        /// because both are plain ints and nothing in the payload tells them apart.
        /// </summary>
        public bool NotifyFriendRemove(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, int FriendIndex) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15146);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, FriendIndex);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyFriendRemove, (Nettention.Proud.RmiID)(15146));
        }
        /// <summary>
        /// Sends RMI 15147 to one host. The payload is the ID, the Result int, and then the
        /// RecommandFriends byte array, which is written as an opaque block without being inspected
        /// here.
        /// </summary>
        public bool ReplyRecommendFriends(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray RecommandFriends) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15147);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, RecommandFriends);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyRecommendFriends, (Nettention.Proud.RmiID)(15147));
        }
        /// <summary>
        /// Multi-host form of RMI 15147. It writes the same ID, Result and byte array sequence and
        /// forwards remotes unchanged.
        /// </summary>
        public bool ReplyRecommendFriends(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray RecommandFriends) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15147);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, RecommandFriends);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyRecommendFriends, (Nettention.Proud.RmiID)(15147));
        }
        /// <summary>
        /// Sends RMI 15148 to one host. The payload is the ID, then Result, then Packet, the same
        /// shape as 15140 but under its own ID.
        /// </summary>
        public bool ReplySearchUserByNick(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15148);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplySearchUserByNick, (Nettention.Proud.RmiID)(15148));
        }
        /// <summary>
        /// Multi-host form of RMI 15148 with the identical Result-then-Packet layout.
        /// </summary>
        public bool ReplySearchUserByNick(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15148);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplySearchUserByNick, (Nettention.Proud.RmiID)(15148));
        }
        /// <summary>
        /// Sends RMI 15149 to one host. Like 15141, it carries only the Packet byte array after the
        /// ID and has no Result field.
        /// </summary>
        public bool NotifySocialPointGift(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15149);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifySocialPointGift, (Nettention.Proud.RmiID)(15149));
        }
        /// <summary>
        /// Multi-host form of RMI 15149. The payload is the ID and Packet only, and the remotes
        /// array is passed through as given.
        /// </summary>
        public bool NotifySocialPointGift(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15149);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifySocialPointGift, (Nettention.Proud.RmiID)(15149));
        }
        /// <summary>
        /// Sends RMI 15150 to one host. The payload is the ID, then Result, then Packet, so this
        /// reply carries a status int in addition to the byte array.
        /// </summary>
        public bool ReplySocialPointGift(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15150);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplySocialPointGift, (Nettention.Proud.RmiID)(15150));
        }
        /// <summary>
        /// Multi-host form of RMI 15150 with the same Result-then-Packet order.
        /// </summary>
        public bool ReplySocialPointGift(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15150);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplySocialPointGift, (Nettention.Proud.RmiID)(15150));
        }
        /// <summary>
        /// Sends RMI 15151 to one host. The payload is the ID, then Result, then Packet, in the
        /// layout shared by most messages in this class.
        /// </summary>
        public bool NotifyAttendanceInfo(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15151);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyAttendanceInfo, (Nettention.Proud.RmiID)(15151));
        }
        /// <summary>
        /// Multi-host form of RMI 15151. It builds one message and sends it to all hosts in remotes
        /// through a single RmiSend call.
        /// </summary>
        public bool NotifyAttendanceInfo(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15151);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyAttendanceInfo, (Nettention.Proud.RmiID)(15151));
        }
        /// <summary>
        /// Sends RMI 15152 to one host. The payload is only the ID and the Packet byte array, with
        /// no Result field.
        /// </summary>
        public bool NotifyChatServerInfo(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15152);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_NotifyChatServerInfo, (Nettention.Proud.RmiID)(15152));
        }
        /// <summary>
        /// Multi-host form of RMI 15152 with the same Packet-only payload.
        /// </summary>
        public bool NotifyChatServerInfo(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15152);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyChatServerInfo, (Nettention.Proud.RmiID)(15152));
        }
        /// <summary>
        /// Sends RMI 15153 to one host. The payload is the ID, then Result, then two strings:
        /// TargetNick and then Msg. Because both strings have the same type, swapping their writes
        /// would not fail to compile, but the receiver would read the text as the nickname and the
        /// nickname as the text.
        /// </summary>
        public bool ReplyChatWisper(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, string TargetNick, string Msg) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15153);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            // The strings go through the library marshaler's string overload, just like the int
            // before them. How a null or empty string is encoded is therefore up to that overload.
            Nettention.Proud.Marshaler.Write(__msg, TargetNick);
            Nettention.Proud.Marshaler.Write(__msg, Msg);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyChatWisper, (Nettention.Proud.RmiID)(15153));
        }
        /// <summary>
        /// Multi-host form of RMI 15153. TargetNick must stay before Msg, as in the single-host
        /// overload.
        /// </summary>
        public bool ReplyChatWisper(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, string TargetNick, string Msg) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15153);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, TargetNick);
            Nettention.Proud.Marshaler.Write(__msg, Msg);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyChatWisper, (Nettention.Proud.RmiID)(15153));
        }
        /// <summary>
        /// Sends RMI 15154 to one host. The payload is the ID followed only by the Result int, the
        /// same shape as 15142.
        /// </summary>
        public bool ReplyChannelSelect(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15154);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyChannelSelect, (Nettention.Proud.RmiID)(15154));
        }
        /// <summary>
        /// Multi-host form of RMI 15154. It writes the same ID and Result and forwards remotes
        /// unchanged.
        /// </summary>
        public bool ReplyChannelSelect(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15154);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyChannelSelect, (Nettention.Proud.RmiID)(15154));
        }
        /// <summary>
        /// Sends RMI 15155 to one host. The payload is the ID, the Result int and the Packet byte
        /// array, in that order.
        /// </summary>
        public bool ReplyFarmRecord(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15155);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyFarmRecord, (Nettention.Proud.RmiID)(15155));
        }
        /// <summary>
        /// Multi-host form of RMI 15155 with the same three-part payload.
        /// </summary>
        public bool ReplyFarmRecord(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15155);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyFarmRecord, (Nettention.Proud.RmiID)(15155));
        }
        /// <summary>
        /// Sends RMI 15156 to one host. The payload is the ID, then Result, then Packet, and the
        /// byte array is written as given without being examined.
        /// </summary>
        public bool ReplyPlunderList(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15156);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyPlunderList, (Nettention.Proud.RmiID)(15156));
        }
        /// <summary>
        /// Multi-host form of RMI 15156. The same message is handed to RmiSend for every host in
        /// remotes.
        /// </summary>
        public bool ReplyPlunderList(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15156);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyPlunderList, (Nettention.Proud.RmiID)(15156));
        }
        /// <summary>
        /// Sends RMI 15157 to one host. The payload is the ID, then Result, then Packet.
        /// </summary>
        public bool ReplyFarmStart(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15157);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyFarmStart, (Nettention.Proud.RmiID)(15157));
        }
        /// <summary>
        /// Multi-host form of RMI 15157 with the identical Result-then-Packet layout.
        /// </summary>
        public bool ReplyFarmStart(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15157);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyFarmStart, (Nettention.Proud.RmiID)(15157));
        }
        /// <summary>
        /// Sends RMI 15158 to one host. The payload is the ID, then Result, then Packet.
        /// </summary>
        public bool ReplyFarmComplete(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15158);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyFarmComplete, (Nettention.Proud.RmiID)(15158));
        }
        /// <summary>
        /// Multi-host form of RMI 15158. It forwards the remotes array to RmiSend as given.
        /// </summary>
        public bool ReplyFarmComplete(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15158);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyFarmComplete, (Nettention.Proud.RmiID)(15158));
        }
        /// <summary>
        /// Sends RMI 15159 to one host. The payload is the ID, then Result, then Packet, matching
        /// the neighbouring farm messages.
        /// </summary>
        public bool ReplyFarmPlunderStart(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15159);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyFarmPlunderStart, (Nettention.Proud.RmiID)(15159));
        }
        /// <summary>
        /// Multi-host form of RMI 15159 with the same payload order.
        /// </summary>
        public bool ReplyFarmPlunderStart(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15159);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyFarmPlunderStart, (Nettention.Proud.RmiID)(15159));
        }
        /// <summary>
        /// Sends RMI 15160 to one host. The payload is the ID, then Result, then Packet.
        /// </summary>
        public bool ReplyFarmPlunderResult(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15160);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyFarmPlunderResult, (Nettention.Proud.RmiID)(15160));
        }
        /// <summary>
        /// Multi-host form of RMI 15160. It builds a fresh message and passes remotes through
        /// unchanged.
        /// </summary>
        public bool ReplyFarmPlunderResult(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15160);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyFarmPlunderResult, (Nettention.Proud.RmiID)(15160));
        }
        /// <summary>
        /// Sends RMI 15161 to one host, the highest ID in this class. The payload is the ID, then
        /// Result, then Packet.
        /// </summary>
        public bool ReplyFarmBuyPlunderAttackCnt(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15161);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
            __sendTo[0] = remote;
            return this.RmiSend(__sendTo, rmiContext, __msg, RmiName_ReplyFarmBuyPlunderAttackCnt, (Nettention.Proud.RmiID)(15161));
        }
        /// <summary>
        /// Multi-host form of RMI 15161. As with every array overload here, it returns the bool
        /// from one RmiSend call made for all the listed hosts together.
        /// </summary>
        public bool ReplyFarmBuyPlunderAttackCnt(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
            __msg.SimplePacketMode = this.core.IsSimplePacketMode();
            Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(15161);
            __msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, Result);
            Nettention.Proud.Marshaler.Write(__msg, Packet);
            return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyFarmBuyPlunderAttackCnt, (Nettention.Proud.RmiID)(15161));
        }
    }
}
