/*
 * Builds and sends client-to-server remote calls over Nettention.Proud, one public method per
 * request. Each method creates a new Message, copies the core's simple-packet-mode flag onto it,
 * writes the request's RmiID, and then writes the arguments in parameter order. It passes the
 * message to the base RmiProxy's RmiSend together with the matching RmiName_ constant and the id,
 * and returns RmiSend's bool unchanged. Most request names have two overloads: one takes a single
 * HostID and wraps it in a one-element array, and the other sends to a HostID array; both produce
 * the same payload. The only instance state read along the way is this.core.
 */
using System.Collections.Generic;
using Nettention.Proud;

namespace EpicHeroC2S
{
    internal partial class Proxy : RmiProxy
    {
        /// <summary>
        /// Sends one request to every host in remotes, carrying the id and a single int. For rank 5
        /// the message holds id 10134 followed by the int 5, and the method returns whatever
        /// RmiSend reports.
        /// </summary>
        public bool RequestWorldUserBossRankList(HostID[] remotes, RmiContext rmiContext, int rank)
        {
            // A new Message is built on every call, so no bytes from an earlier request can leak
            // into this one, and no other code holds the message before RmiSend receives it.
            Message msg = new Message();
            // The mode is read from core on each call rather than cached, so a change to the
            // core's mode applies to the next message that is built. The flag is set before
            // anything is written into the message.
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            // The server picks its handler by this id alone, so the value must match the id its
            // stub expects for this request. Ids 10134 to 10170 run in order here, one per request
            // name, and both overloads of a name share the same id.
            RmiID rmiID = (RmiID)10134;
            // The id goes in first, ahead of every argument, so the receiver can read it and
            // choose a handler before it parses anything else.
            msg.Write(rmiID);
            // The receiver reads arguments by position, so this int has to stay directly after the
            // id for its stub to read rank correctly.
            Marshaler.Write(msg, rank);
            // The name constant and the id are passed to RmiSend alongside the message. RmiSend's
            // bool is returned to the caller without being checked or changed.
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestWorldUserBossRankList, (RmiID)rmiID);
        }

        /// <summary>
        /// Single-host form. The message contains only the id 10135 because this request has no
        /// arguments; it is byte for byte what the array overload below builds.
        /// </summary>
        public bool RequestWorldUserBossGetRankReward(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10135;
            msg.Write(rmiID);
            // The one host is wrapped in a one-element array so that a single-target call goes
            // through the same RmiSend path as a multi-host call.
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestWorldUserBossGetRankReward, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of the same argument-less request. Every host in remotes receives a message
        /// that holds only id 10135.
        /// </summary>
        public bool RequestWorldUserBossGetRankReward(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10135;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestWorldUserBossGetRankReward, (RmiID)rmiID);
        }

        /// <summary>
        /// Payload is id 10136 followed by MissionID as an int. For example, MissionID 42 becomes
        /// the id and then 42.
        /// </summary>
        public bool RequestMissionClear(HostID remote, RmiContext rmiContext, int MissionID)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10136;
            msg.Write(rmiID);
            // The mission id is the only argument, so it comes right after the id; the array
            // overload below writes it in the same position.
            Marshaler.Write(msg, MissionID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestMissionClear, (RmiID)rmiID);
        }

        /// <summary>
        /// Same payload as the single-host form, sent to every host in remotes.
        /// </summary>
        public bool RequestMissionClear(HostID[] remotes, RmiContext rmiContext, int MissionID)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10136;
            msg.Write(rmiID);
            Marshaler.Write(msg, MissionID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestMissionClear, (RmiID)rmiID);
        }

        /// <summary>
        /// The layout matches RequestMissionClear exactly (the id and then one int). Only the id,
        /// 10137 instead of 10136, tells the receiver that this is an expiry update rather than a
        /// clear, so the two ids must never be swapped.
        /// </summary>
        public bool RequestMissionExpireUpdate(HostID remote, RmiContext rmiContext, int MissionID)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10137;
            msg.Write(rmiID);
            Marshaler.Write(msg, MissionID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestMissionExpireUpdate, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form: id 10137 and then MissionID, delivered to each host in remotes.
        /// </summary>
        public bool RequestMissionExpireUpdate(HostID[] remotes, RmiContext rmiContext, int MissionID)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10137;
            msg.Write(rmiID);
            Marshaler.Write(msg, MissionID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestMissionExpireUpdate, (RmiID)rmiID);
        }

        /// <summary>
        /// Payload is id 10138 and then the PostIdx int, which names a single post.
        /// RequestAllReceivePost further down sends no index at all.
        /// </summary>
        public bool RequestReceivePost(HostID remote, RmiContext rmiContext, int PostIdx)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10138;
            msg.Write(rmiID);
            Marshaler.Write(msg, PostIdx);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestReceivePost, (RmiID)rmiID);
        }

        /// <summary>
        /// Same id-and-PostIdx payload, addressed to the whole remotes array.
        /// </summary>
        public bool RequestReceivePost(HostID[] remotes, RmiContext rmiContext, int PostIdx)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10138;
            msg.Write(rmiID);
            Marshaler.Write(msg, PostIdx);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestReceivePost, (RmiID)rmiID);
        }

        /// <summary>
        /// A request with no arguments. The message is just id 10139, because the id alone
        /// identifies what is being asked for.
        /// </summary>
        public bool RequestFriendList(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10139;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFriendList, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of the argument-less friend list request.
        /// </summary>
        public bool RequestFriendList(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10139;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFriendList, (RmiID)rmiID);
        }

        /// <summary>
        /// Carries a list of ints after id 10140. This request and the other List&lt;int&gt;
        /// requests here write their list through Epic.Marshaler, not the Marshaler used for ints,
        /// strings, bools and bytes.
        /// </summary>
        public bool RequestFriendInfomation(HostID remote, RmiContext rmiContext, List<int> vecFriendIdx)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10140;
            msg.Write(rmiID);
            // The list's wire form is whatever Epic.Marshaler writes, so the server stub has to
            // read this field with the matching list reader, or it will misread everything after
            // the id.
            Epic.Marshaler.Write(msg, vecFriendIdx);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFriendInfomation, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form: the same list payload under id 10140 for every host in remotes.
        /// </summary>
        public bool RequestFriendInfomation(HostID[] remotes, RmiContext rmiContext, List<int> vecFriendIdx)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10140;
            msg.Write(rmiID);
            Epic.Marshaler.Write(msg, vecFriendIdx);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFriendInfomation, (RmiID)rmiID);
        }

        /// <summary>
        /// Payload is id 10141 followed by Nick as a string, written through the same Marshaler
        /// that writes the int arguments.
        /// </summary>
        public bool RequestFriending(HostID remote, RmiContext rmiContext, string Nick)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10141;
            msg.Write(rmiID);
            Marshaler.Write(msg, Nick);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFriending, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of the nickname-based request under id 10141.
        /// </summary>
        public bool RequestFriending(HostID[] remotes, RmiContext rmiContext, string Nick)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10141;
            msg.Write(rmiID);
            Marshaler.Write(msg, Nick);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFriending, (RmiID)rmiID);
        }

        /// <summary>
        /// Id 10142 followed by a list of request indices, written through Epic.Marshaler. For
        /// example, a list holding 7 and 9 produces the id and then the list holding those two
        /// values.
        /// </summary>
        public bool RequestFriendingAccept(HostID remote, RmiContext rmiContext, List<int> vecRequestIdxs)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10142;
            msg.Write(rmiID);
            Epic.Marshaler.Write(msg, vecRequestIdxs);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFriendingAccept, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of the accept request: the same id and list, sent to each host in remotes.
        /// </summary>
        public bool RequestFriendingAccept(HostID[] remotes, RmiContext rmiContext, List<int> vecRequestIdxs)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10142;
            msg.Write(rmiID);
            Epic.Marshaler.Write(msg, vecRequestIdxs);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFriendingAccept, (RmiID)rmiID);
        }

        /// <summary>
        /// The payload shape is the same as RequestFriendingAccept (the id and one
        /// List&lt;int&gt;). Only the id, 10143 instead of 10142, separates a reject from an
        /// accept, so exchanging the two ids would turn one action into the other.
        /// </summary>
        public bool RequestFriendingReject(HostID remote, RmiContext rmiContext, List<int> vecRequestIdxs)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10143;
            msg.Write(rmiID);
            Epic.Marshaler.Write(msg, vecRequestIdxs);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFriendingReject, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of the reject request under id 10143.
        /// </summary>
        public bool RequestFriendingReject(HostID[] remotes, RmiContext rmiContext, List<int> vecRequestIdxs)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10143;
            msg.Write(rmiID);
            Epic.Marshaler.Write(msg, vecRequestIdxs);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFriendingReject, (RmiID)rmiID);
        }

        /// <summary>
        /// Id 10144 followed by FriendIndex as a single int.
        /// </summary>
        public bool RequestFriendRemove(HostID remote, RmiContext rmiContext, int FriendIndex)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10144;
            msg.Write(rmiID);
            Marshaler.Write(msg, FriendIndex);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFriendRemove, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form: id 10144 and FriendIndex for every host in remotes.
        /// </summary>
        public bool RequestFriendRemove(HostID[] remotes, RmiContext rmiContext, int FriendIndex)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10144;
            msg.Write(rmiID);
            Marshaler.Write(msg, FriendIndex);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFriendRemove, (RmiID)rmiID);
        }

        /// <summary>
        /// An argument-less request; the message holds only id 10145.
        /// </summary>
        public bool RequestRecommendFriends(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10145;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestRecommendFriends, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of the argument-less recommendation request.
        /// </summary>
        public bool RequestRecommendFriends(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10145;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestRecommendFriends, (RmiID)rmiID);
        }

        /// <summary>
        /// Same shape as RequestFriending (the id and one string). Only id 10146 instead of 10141
        /// makes the receiver treat the nickname as a search rather than a friend request.
        /// </summary>
        public bool RequestSearchUserByNick(HostID remote, RmiContext rmiContext, string Nick)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10146;
            msg.Write(rmiID);
            Marshaler.Write(msg, Nick);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestSearchUserByNick, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form: id 10146 and Nick, sent to each host in remotes.
        /// </summary>
        public bool RequestSearchUserByNick(HostID[] remotes, RmiContext rmiContext, string Nick)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10146;
            msg.Write(rmiID);
            Marshaler.Write(msg, Nick);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestSearchUserByNick, (RmiID)rmiID);
        }

        /// <summary>
        /// Id 10147 followed by a List&lt;int&gt; of friends, written through Epic.Marshaler like
        /// the other list-carrying requests.
        /// </summary>
        public bool RequestSocialPointGift(HostID remote, RmiContext rmiContext, List<int> vecFriends)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10147;
            msg.Write(rmiID);
            Epic.Marshaler.Write(msg, vecFriends);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestSocialPointGift, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of the list payload under id 10147.
        /// </summary>
        public bool RequestSocialPointGift(HostID[] remotes, RmiContext rmiContext, List<int> vecFriends)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10147;
            msg.Write(rmiID);
            Epic.Marshaler.Write(msg, vecFriends);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestSocialPointGift, (RmiID)rmiID);
        }

        /// <summary>
        /// An argument-less request identified by id 10148 alone.
        /// </summary>
        public bool RequestAttendanceInfo(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10148;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestAttendanceInfo, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of the same id-only message.
        /// </summary>
        public bool RequestAttendanceInfo(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10148;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestAttendanceInfo, (RmiID)rmiID);
        }

        /// <summary>
        /// The two strings are written in parameter order, TargetNick first and then Msg. For the
        /// arguments ("A", "hi") the message is id 10149, then "A", then "hi".
        /// </summary>
        public bool RequestWisper(HostID remote, RmiContext rmiContext, string TargetNick, string Msg)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10149;
            msg.Write(rmiID);
            // If these two writes were swapped, the receiver would read the message text as the
            // target nickname and the nickname as the text, because both fields are strings read
            // by position.
            Marshaler.Write(msg, TargetNick);
            Marshaler.Write(msg, Msg);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestWisper, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form. It keeps the same TargetNick-then-Msg order, so both overloads decode
        /// identically.
        /// </summary>
        public bool RequestWisper(HostID[] remotes, RmiContext rmiContext, string TargetNick, string Msg)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10149;
            msg.Write(rmiID);
            Marshaler.Write(msg, TargetNick);
            Marshaler.Write(msg, Msg);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestWisper, (RmiID)rmiID);
        }

        /// <summary>
        /// Id 10150 followed by ChannelNum as an int. For channel 2 the payload is the id and then
        /// 2.
        /// </summary>
        public bool RequestChannelSelect(HostID remote, RmiContext rmiContext, int ChannelNum)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10150;
            msg.Write(rmiID);
            Marshaler.Write(msg, ChannelNum);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestChannelSelect, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of the channel request under id 10150.
        /// </summary>
        public bool RequestChannelSelect(HostID[] remotes, RmiContext rmiContext, int ChannelNum)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10150;
            msg.Write(rmiID);
            Marshaler.Write(msg, ChannelNum);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestChannelSelect, (RmiID)rmiID);
        }

        /// <summary>
        /// An argument-less request; the message is id 10151 only.
        /// </summary>
        public bool RequestFarmRecord(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10151;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFarmRecord, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of the id-only request 10151.
        /// </summary>
        public bool RequestFarmRecord(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10151;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFarmRecord, (RmiID)rmiID);
        }

        /// <summary>
        /// Id 10152 followed by bRefresh, written as a bool through Marshaler, so the receiver must
        /// read a bool in that slot and not an int.
        /// </summary>
        public bool RequestPlunderList(HostID remote, RmiContext rmiContext, bool bRefresh)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10152;
            msg.Write(rmiID);
            Marshaler.Write(msg, bRefresh);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestPlunderList, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form carrying the same bool after id 10152.
        /// </summary>
        public bool RequestPlunderList(HostID[] remotes, RmiContext rmiContext, bool bRefresh)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10152;
            msg.Write(rmiID);
            Marshaler.Write(msg, bRefresh);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestPlunderList, (RmiID)rmiID);
        }

        /// <summary>
        /// The message holds six ints after id 10153, in the order MapID, Front1, Front2, Middle1,
        /// Middle2, Back. With MapID 3 and slots 11, 12, 21, 22, 31, it reads as the id followed by
        /// 3, 11, 12, 21, 22, 31.
        /// </summary>
        public bool RequestFarmStart(HostID remote, RmiContext rmiContext, int MapID, int Front1, int Front2, int Middle1, int Middle2, int Back)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10153;
            msg.Write(rmiID);
            // Because the six fields have the same type, the receiver cannot detect a reordering.
            // Moving any of these writes would silently assign a value to the wrong slot instead
            // of failing.
            Marshaler.Write(msg, MapID);
            Marshaler.Write(msg, Front1);
            Marshaler.Write(msg, Front2);
            Marshaler.Write(msg, Middle1);
            Marshaler.Write(msg, Middle2);
            Marshaler.Write(msg, Back);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFarmStart, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form. It writes the six ints in the identical order, so both overloads must be
        /// changed together if that order ever changes.
        /// </summary>
        public bool RequestFarmStart(HostID[] remotes, RmiContext rmiContext, int MapID, int Front1, int Front2, int Middle1, int Middle2, int Back)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10153;
            msg.Write(rmiID);
            Marshaler.Write(msg, MapID);
            Marshaler.Write(msg, Front1);
            Marshaler.Write(msg, Front2);
            Marshaler.Write(msg, Middle1);
            Marshaler.Write(msg, Middle2);
            Marshaler.Write(msg, Back);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFarmStart, (RmiID)rmiID);
        }

        /// <summary>
        /// An argument-less request identified only by id 10154.
        /// </summary>
        public bool RequestFarmComplete(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10154;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFarmComplete, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of id-only request 10154.
        /// </summary>
        public bool RequestFarmComplete(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10154;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFarmComplete, (RmiID)rmiID);
        }

        /// <summary>
        /// Id 10155 followed by PlunderListIdx as an int.
        /// </summary>
        public bool RequestFarmPlunderStart(HostID remote, RmiContext rmiContext, int PlunderListIdx)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10155;
            msg.Write(rmiID);
            Marshaler.Write(msg, PlunderListIdx);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFarmPlunderStart, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form: id 10155 and PlunderListIdx for each host in remotes.
        /// </summary>
        public bool RequestFarmPlunderStart(HostID[] remotes, RmiContext rmiContext, int PlunderListIdx)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10155;
            msg.Write(rmiID);
            Marshaler.Write(msg, PlunderListIdx);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFarmPlunderStart, (RmiID)rmiID);
        }

        /// <summary>
        /// Id 10156 followed by Result typed as byte. Only values from 0 to 255 fit, so a caller
        /// holding an int must cast it before calling, and the receiver must read a byte in this
        /// slot.
        /// </summary>
        public bool RequestFarmPlunderResult(HostID remote, RmiContext rmiContext, byte Result)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10156;
            msg.Write(rmiID);
            Marshaler.Write(msg, Result);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFarmPlunderResult, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form carrying the same byte after id 10156.
        /// </summary>
        public bool RequestFarmPlunderResult(HostID[] remotes, RmiContext rmiContext, byte Result)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10156;
            msg.Write(rmiID);
            Marshaler.Write(msg, Result);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFarmPlunderResult, (RmiID)rmiID);
        }

        /// <summary>
        /// An argument-less request; id 10157 is the whole payload.
        /// </summary>
        public bool RequestFarmBuyPlunderAttackCnt(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10157;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFarmBuyPlunderAttackCnt, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of id-only request 10157.
        /// </summary>
        public bool RequestFarmBuyPlunderAttackCnt(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10157;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFarmBuyPlunderAttackCnt, (RmiID)rmiID);
        }

        /// <summary>
        /// Id 10158 followed by RevengeIdx as an int.
        /// </summary>
        public bool RequestRevengeStart(HostID remote, RmiContext rmiContext, int RevengeIdx)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10158;
            msg.Write(rmiID);
            Marshaler.Write(msg, RevengeIdx);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestRevengeStart, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form: id 10158 and RevengeIdx, sent to each host in remotes.
        /// </summary>
        public bool RequestRevengeStart(HostID[] remotes, RmiContext rmiContext, int RevengeIdx)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10158;
            msg.Write(rmiID);
            Marshaler.Write(msg, RevengeIdx);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestRevengeStart, (RmiID)rmiID);
        }

        /// <summary>
        /// Id 10159, then RevengeIdx as an int, then Result as a byte, in that order. For
        /// RevengeIdx 4 and Result 1 the message holds the id, the int 4 and the byte 1.
        /// </summary>
        public bool RequestRevengeResult(HostID remote, RmiContext rmiContext, int RevengeIdx, byte Result)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10159;
            msg.Write(rmiID);
            // The int is written before the byte, and the reader has to follow the same order
            // because the two fields differ in type.
            Marshaler.Write(msg, RevengeIdx);
            Marshaler.Write(msg, Result);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestRevengeResult, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form. It uses the same int-then-byte order, so both overloads decode the same way.
        /// </summary>
        public bool RequestRevengeResult(HostID[] remotes, RmiContext rmiContext, int RevengeIdx, byte Result)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10159;
            msg.Write(rmiID);
            Marshaler.Write(msg, RevengeIdx);
            Marshaler.Write(msg, Result);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestRevengeResult, (RmiID)rmiID);
        }

        /// <summary>
        /// An argument-less request; the message is id 10160 only.
        /// </summary>
        public bool RequestFarmPlunderLog(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10160;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestFarmPlunderLog, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of id-only request 10160.
        /// </summary>
        public bool RequestFarmPlunderLog(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10160;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestFarmPlunderLog, (RmiID)rmiID);
        }

        /// <summary>
        /// Sends only id 10161, with no account or confirmation field in the message. The result is
        /// whatever RmiSend returns.
        /// </summary>
        public bool RequestAccountDropOut(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10161;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestAccountDropOut, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of id-only request 10161.
        /// </summary>
        public bool RequestAccountDropOut(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10161;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestAccountDropOut, (RmiID)rmiID);
        }

        /// <summary>
        /// Id 10162, then CouponType as a byte, then Coupon as a string. The byte comes first, and
        /// the receiver reads both by position.
        /// </summary>
        public bool RequestCouponReward(HostID remote, RmiContext rmiContext, byte CouponType, string Coupon)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10162;
            msg.Write(rmiID);
            Marshaler.Write(msg, CouponType);
            Marshaler.Write(msg, Coupon);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestCouponReward, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form: the same byte-then-string layout under id 10162.
        /// </summary>
        public bool RequestCouponReward(HostID[] remotes, RmiContext rmiContext, byte CouponType, string Coupon)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10162;
            msg.Write(rmiID);
            Marshaler.Write(msg, CouponType);
            Marshaler.Write(msg, Coupon);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestCouponReward, (RmiID)rmiID);
        }

        /// <summary>
        /// An argument-less request identified by id 10163.
        /// </summary>
        public bool RequestCouponEventInfo(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10163;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestCouponEventInfo, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of id-only request 10163.
        /// </summary>
        public bool RequestCouponEventInfo(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10163;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestCouponEventInfo, (RmiID)rmiID);
        }

        /// <summary>
        /// An argument-less request; the message is id 10164 only.
        /// </summary>
        public bool RequestEventInfoURL(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10164;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestEventInfoURL, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of id-only request 10164.
        /// </summary>
        public bool RequestEventInfoURL(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10164;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestEventInfoURL, (RmiID)rmiID);
        }

        /// <summary>
        /// Id 10165 followed by eventID as an int.
        /// </summary>
        public bool RequestEventClear(HostID remote, RmiContext rmiContext, int eventID)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10165;
            msg.Write(rmiID);
            Marshaler.Write(msg, eventID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestEventClear, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form: id 10165 and eventID for every host in remotes.
        /// </summary>
        public bool RequestEventClear(HostID[] remotes, RmiContext rmiContext, int eventID)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10165;
            msg.Write(rmiID);
            Marshaler.Write(msg, eventID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestEventClear, (RmiID)rmiID);
        }

        /// <summary>
        /// An argument-less request; only id 10166 is written.
        /// </summary>
        public bool RequestUserGetTotalShopCount(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10166;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestUserGetTotalShopCount, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of id-only request 10166.
        /// </summary>
        public bool RequestUserGetTotalShopCount(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10166;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestUserGetTotalShopCount, (RmiID)rmiID);
        }

        /// <summary>
        /// Id-only message 10167. RequestMercenaryInvenExpand below has the identical empty shape
        /// under 10168, so the id alone decides which inventory the request concerns.
        /// </summary>
        public bool RequestItemInvenExpand(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10167;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestItemInvenExpand, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of id-only request 10167.
        /// </summary>
        public bool RequestItemInvenExpand(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10167;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestItemInvenExpand, (RmiID)rmiID);
        }

        /// <summary>
        /// Id-only message 10168. It differs from the item inventory request only by its id.
        /// </summary>
        public bool RequestMercenaryInvenExpand(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10168;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestMercenaryInvenExpand, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of id-only request 10168.
        /// </summary>
        public bool RequestMercenaryInvenExpand(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10168;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestMercenaryInvenExpand, (RmiID)rmiID);
        }

        /// <summary>
        /// Id 10169 followed by IsVIP, written as a bool.
        /// </summary>
        public bool RequestUsePlayPoint(HostID remote, RmiContext rmiContext, bool IsVIP)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10169;
            msg.Write(rmiID);
            Marshaler.Write(msg, IsVIP);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestUsePlayPoint, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form carrying the same bool after id 10169.
        /// </summary>
        public bool RequestUsePlayPoint(HostID[] remotes, RmiContext rmiContext, bool IsVIP)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10169;
            msg.Write(rmiID);
            Marshaler.Write(msg, IsVIP);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestUsePlayPoint, (RmiID)rmiID);
        }

        /// <summary>
        /// Id-only message 10170. Unlike RequestReceivePost, it carries no post index.
        /// </summary>
        public bool RequestAllReceivePost(HostID remote, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10170;
            msg.Write(rmiID);
            HostID[] remoteArray = new HostID[1];
            remoteArray[0] = remote;
            return RmiSend(remoteArray, rmiContext, msg, RmiName_RequestAllReceivePost, (RmiID)rmiID);
        }

        /// <summary>
        /// Array form of id-only request 10170, and the last id in this run.
        /// </summary>
        public bool RequestAllReceivePost(HostID[] remotes, RmiContext rmiContext)
        {
            Message msg = new Message();
            msg.SimplePacketMode = this.core.IsSimplePacketMode();
            RmiID rmiID = (RmiID)10170;
            msg.Write(rmiID);
            return RmiSend(remotes, rmiContext, msg, RmiName_RequestAllReceivePost, (RmiID)rmiID);
        }

        /// <summary>
        /// Returns the array held in Common.RmiIDList itself rather than a copy, because arrays are
        /// reference types. Anything written into the returned array changes what later calls
        /// return.
        /// </summary>
        public override RmiID[] GetRmiIDList()
        {
            return Common.RmiIDList;
        }
    }
}
