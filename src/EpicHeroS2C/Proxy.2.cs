/*
 * Builds the server's reply messages for account transfer, greetings, user data, tutorial, team
 * and item requests, and sends them through the RmiProxy base. Every method follows the same path:
 * create a new Message, copy the simple-packet flag from core, write a numeric RmiID, append the
 * arguments in parameter order, then pass the message, its RmiName_ field and the same ID to
 * RmiSend. The IDs run one per reply from 15011 to 15033. The receiver must read fields in exactly
 * the order they are written here. Most replies come as two overloads, one for a single host and
 * one for an array of hosts, and both end in the same RmiSend call.
 */
using System.Collections.Generic;
using Nettention.Proud;

namespace EpicHeroS2C
{
	internal partial class Proxy : RmiProxy
	{
		#region ReplyAccountTransfer
		/// <summary>
		/// Takes only an array of hosts, so a caller with one host builds the array itself. The
		/// message carries ID 15011 followed by the Result integer and nothing else.
		/// </summary>
		public bool ReplyAccountTransfer(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result)
		{
			// Each call builds its own Message, so no buffer is shared between replies. The one
			// Message built here goes to RmiSend for every host in remotes.
			Message __msg = new Message();
			// The flag is read from core on every call rather than cached, so a change to the
			// core's packet mode takes effect on the next reply built.
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// The ID written into the message tells the receiver which handler to run. It must
			// equal the ID passed to RmiSend below, and both are the literal 15011 here, so
			// changing one without the other splits them.
			RmiID __RmiID = (RmiID)15011;
			// Writing the ID before any argument fixes the layout as ID first, then the payload
			// fields.
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			// Returns whatever RmiSend reports. This method adds no check of its own on remotes,
			// rmiContext or Result.
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyAccountTransfer, (RmiID)15011);
		}
		#endregion

		#region ReplyAccountTransferToGoogle
		/// <summary>
		/// Single-host form of reply 15012. Its body repeats the array overload and differs only in
		/// building remotes from one host.
		/// </summary>
		public bool ReplyAccountTransferToGoogle(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, byte TransResult)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15012;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			// TransResult is a byte, so C# overload resolution picks the byte overload of
			// Marshaler.Write here. It is written after Result, so Result 0 with TransResult 1
			// goes out as ID 15012, then int 0, then byte 1.
			Marshaler.Write(__msg, TransResult);
			// A one-element array lets the single-host overload reuse the array path of RmiSend.
			// For host h, remotes becomes { h }.
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyAccountTransferToGoogle, (RmiID)15012);
		}
		/// <summary>
		/// Array form of reply 15012. The caller's array is passed to RmiSend as it is.
		/// </summary>
		public bool ReplyAccountTransferToGoogle(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, byte TransResult)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15012;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Marshaler.Write(__msg, TransResult);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyAccountTransferToGoogle, (RmiID)15012);
		}
		#endregion

		#region ReplyGreetings
		/// <summary>
		/// Reply 15013 appends an opaque ByteArray after Result. This method never inspects Packet,
		/// so its contents and layout are the caller's business.
		/// </summary>
		public bool ReplyGreetings(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15013;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			// ByteArray is a Nettention.Proud type, so it goes through the library Marshaler. The
			// game-specific types further down go through Epic.Marshaler instead.
			Marshaler.Write(__msg, Packet);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyGreetings, (RmiID)15013);
		}
		/// <summary>
		/// Same wire layout as the single-host overload: ID 15013, Result, Packet.
		/// </summary>
		public bool ReplyGreetings(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15013;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyGreetings, (RmiID)15013);
		}
		#endregion

		#region ReplyUserBaseInformation
		/// <summary>
		/// Reply 15014 carries an AccountInfo. This code writes it with Epic.Marshaler rather than
		/// the library Marshaler used for Result.
		/// </summary>
		public bool ReplyUserBaseInformation(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, AccountInfo BaseInfo)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15014;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			// Both marshalers write into the same __msg in call order, so the layout is ID,
			// Result, BaseInfo no matter which marshaler writes each part.
			Epic.Marshaler.Write(__msg, BaseInfo);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyUserBaseInformation, (RmiID)15014);
		}
		/// <summary>
		/// Array form of reply 15014, with the same field order as the single-host version above.
		/// </summary>
		public bool ReplyUserBaseInformation(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, AccountInfo BaseInfo)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15014;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, BaseInfo);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyUserBaseInformation, (RmiID)15014);
		}
		#endregion

		#region ReplyUserGetDailyCount
		/// <summary>
		/// Reply 15015 pairs Result with a NetDailyInfoData. How that structure is laid out on the
		/// wire is decided inside Epic.Marshaler, not here.
		/// </summary>
		public bool ReplyUserGetDailyCount(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, NetDailyInfoData DailyData)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15015;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, DailyData);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyUserGetDailyCount, (RmiID)15015);
		}
		/// <summary>
		/// Array form of reply 15015. Any change to the field order must be made in both overloads
		/// and in the receiver at once.
		/// </summary>
		public bool ReplyUserGetDailyCount(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, NetDailyInfoData DailyData)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15015;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, DailyData);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyUserGetDailyCount, (RmiID)15015);
		}
		#endregion

		#region ReplyVIPInfomation
		/// <summary>
		/// Reply 15016 pairs Result with a NetVIPData, written through Epic.Marshaler.
		/// </summary>
		public bool ReplyVIPInfomation(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, NetVIPData VIPInfo)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15016;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, VIPInfo);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyVIPInfomation, (RmiID)15016);
		}
		/// <summary>
		/// Array form of reply 15016. It passes the caller's host array through unchanged.
		/// </summary>
		public bool ReplyVIPInfomation(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, NetVIPData VIPInfo)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15016;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, VIPInfo);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyVIPInfomation, (RmiID)15016);
		}
		#endregion

		#region ReplyTutorialInfomation
		/// <summary>
		/// Reply 15017 sends a List&lt;int&gt; through Epic.Marshaler. How an empty or null list is
		/// encoded is decided there, since this method passes vecClearList straight on.
		/// </summary>
		public bool ReplyTutorialInfomation(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, List<int> vecClearList)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15017;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, vecClearList);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTutorialInfomation, (RmiID)15017);
		}
		/// <summary>
		/// Array form of reply 15017, with the same ID, Result, list layout.
		/// </summary>
		public bool ReplyTutorialInfomation(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, List<int> vecClearList)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15017;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, vecClearList);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTutorialInfomation, (RmiID)15017);
		}
		#endregion

		#region ReplyTutorialClear
		/// <summary>
		/// Reply 15018 has the same shape as the greetings reply: Result, then an opaque ByteArray.
		/// Only the ID and name tell the two apart on the receiving side.
		/// </summary>
		public bool ReplyTutorialClear(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15018;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Marshaler.Write(__msg, Packet);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTutorialClear, (RmiID)15018);
		}
		/// <summary>
		/// Array form of reply 15018.
		/// </summary>
		public bool ReplyTutorialClear(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15018;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTutorialClear, (RmiID)15018);
		}
		#endregion

		#region ReplyTutorialStart
		/// <summary>
		/// Reply 15019 carries only Result. It has the same payload as reply 15011, but it also
		/// offers a single-host overload.
		/// </summary>
		public bool ReplyTutorialStart(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15019;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			// For a single host h, remotes is { h }, so RmiSend gets an array of length one.
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTutorialStart, (RmiID)15019);
		}
		/// <summary>
		/// Array form of reply 15019. The message is ID 15019 followed by Result.
		/// </summary>
		public bool ReplyTutorialStart(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15019;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTutorialStart, (RmiID)15019);
		}
		#endregion

		#region ReplyTutorialDraw
		/// <summary>
		/// Reply 15020 appends an opaque ByteArray after Result, like replies 15013 and 15018.
		/// </summary>
		public bool ReplyTutorialDraw(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15020;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Marshaler.Write(__msg, Packet);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTutorialDraw, (RmiID)15020);
		}
		/// <summary>
		/// Array form of reply 15020, with the same field order.
		/// </summary>
		public bool ReplyTutorialDraw(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15020;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTutorialDraw, (RmiID)15020);
		}
		#endregion

		#region ReplyTutorialSkip
		/// <summary>
		/// Reply 15021 carries only Result, like reply 15019.
		/// </summary>
		public bool ReplyTutorialSkip(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15021;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTutorialSkip, (RmiID)15021);
		}
		/// <summary>
		/// Array form of reply 15021.
		/// </summary>
		public bool ReplyTutorialSkip(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15021;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTutorialSkip, (RmiID)15021);
		}
		#endregion

		#region ReplyTeamInformation
		/// <summary>
		/// Reply 15022 sends a whole List&lt;TeamInfo&gt; in one message. Its encoding, including
		/// the empty-list case, comes from Epic.Marshaler.
		/// </summary>
		public bool ReplyTeamInformation(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, List<TeamInfo> vecTeam)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15022;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			// The list is written after Result, so a receiver reads the integer before it reaches
			// the team entries.
			Epic.Marshaler.Write(__msg, vecTeam);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTeamInformation, (RmiID)15022);
		}
		/// <summary>
		/// Array form of reply 15022. One message built here goes to every host listed.
		/// </summary>
		public bool ReplyTeamInformation(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, List<TeamInfo> vecTeam)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15022;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, vecTeam);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTeamInformation, (RmiID)15022);
		}
		#endregion

		#region ReplyTeamHeroChange
		/// <summary>
		/// Replies 15023 through 15026 all send Result followed by one TeamInfo. Their wire layouts
		/// are identical, so the ID is the only thing that tells them apart. Keep each method's ID
		/// and name paired when editing.
		/// </summary>
		public bool ReplyTeamHeroChange(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15023;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTeamHeroChange, (RmiID)15023);
		}
		/// <summary>
		/// Array form of reply 15023.
		/// </summary>
		public bool ReplyTeamHeroChange(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15023;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTeamHeroChange, (RmiID)15023);
		}
		#endregion

		#region ReplyTeamTransformerChange
		/// <summary>
		/// Reply 15024, with the same Result and TeamInfo payload as reply 15023 but a different ID
		/// and name.
		/// </summary>
		public bool ReplyTeamTransformerChange(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15024;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTeamTransformerChange, (RmiID)15024);
		}
		/// <summary>
		/// Array form of reply 15024.
		/// </summary>
		public bool ReplyTeamTransformerChange(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15024;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTeamTransformerChange, (RmiID)15024);
		}
		#endregion

		#region ReplyTeamMercenaryChange
		/// <summary>
		/// Reply 15025, a Result and TeamInfo pair identified by its own ID.
		/// </summary>
		public bool ReplyTeamMercenaryChange(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15025;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTeamMercenaryChange, (RmiID)15025);
		}
		/// <summary>
		/// Array form of reply 15025.
		/// </summary>
		public bool ReplyTeamMercenaryChange(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15025;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTeamMercenaryChange, (RmiID)15025);
		}
		#endregion

		#region ReplyEquipMercenaryForTeamBuff
		/// <summary>
		/// Reply 15026, again Result and TeamInfo. It is the last of the four non-PVP team replies
		/// that share this shape.
		/// </summary>
		public bool ReplyEquipMercenaryForTeamBuff(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15026;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyEquipMercenaryForTeamBuff, (RmiID)15026);
		}
		/// <summary>
		/// Array form of reply 15026.
		/// </summary>
		public bool ReplyEquipMercenaryForTeamBuff(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15026;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyEquipMercenaryForTeamBuff, (RmiID)15026);
		}
		#endregion

		#region ReplyPVPTeamHeroChange
		/// <summary>
		/// Reply 15027 differs from its PVP neighbours 15028 to 15030: it sends an opaque ByteArray
		/// after Result instead of a TeamInfo.
		/// </summary>
		public bool ReplyPVPTeamHeroChange(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15027;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			// Packet goes through the library Marshaler because it is a Nettention.Proud
			// ByteArray.
			Marshaler.Write(__msg, Packet);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyPVPTeamHeroChange, (RmiID)15027);
		}
		/// <summary>
		/// Array form of reply 15027.
		/// </summary>
		public bool ReplyPVPTeamHeroChange(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15027;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyPVPTeamHeroChange, (RmiID)15027);
		}
		#endregion

		#region ReplyPVPTeamTransformerChange
		/// <summary>
		/// Reply 15028 sends Result and a TeamInfo, with the same layout as the non-PVP team
		/// replies but its own ID.
		/// </summary>
		public bool ReplyPVPTeamTransformerChange(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15028;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyPVPTeamTransformerChange, (RmiID)15028);
		}
		/// <summary>
		/// Array form of reply 15028.
		/// </summary>
		public bool ReplyPVPTeamTransformerChange(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15028;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyPVPTeamTransformerChange, (RmiID)15028);
		}
		#endregion

		#region ReplyPVPTeamMercenaryChange
		/// <summary>
		/// Reply 15029, a Result and TeamInfo pair.
		/// </summary>
		public bool ReplyPVPTeamMercenaryChange(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15029;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyPVPTeamMercenaryChange, (RmiID)15029);
		}
		/// <summary>
		/// Array form of reply 15029.
		/// </summary>
		public bool ReplyPVPTeamMercenaryChange(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15029;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyPVPTeamMercenaryChange, (RmiID)15029);
		}
		#endregion

		#region ReplyEquipMercenaryForPVPTeamBuff
		/// <summary>
		/// Reply 15030, the last of the Result and TeamInfo replies in this group.
		/// </summary>
		public bool ReplyEquipMercenaryForPVPTeamBuff(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15030;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyEquipMercenaryForPVPTeamBuff, (RmiID)15030);
		}
		/// <summary>
		/// Array form of reply 15030.
		/// </summary>
		public bool ReplyEquipMercenaryForPVPTeamBuff(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, TeamInfo Team)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15030;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, Team);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyEquipMercenaryForPVPTeamBuff, (RmiID)15030);
		}
		#endregion

		#region ReplyTeamBuffSlotOpen
		/// <summary>
		/// Reply 15031 sends Result followed by an opaque ByteArray that this method never
		/// inspects.
		/// </summary>
		public bool ReplyTeamBuffSlotOpen(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15031;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Marshaler.Write(__msg, Packet);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTeamBuffSlotOpen, (RmiID)15031);
		}
		/// <summary>
		/// Array form of reply 15031.
		/// </summary>
		public bool ReplyTeamBuffSlotOpen(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15031;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Marshaler.Write(__msg, Packet);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTeamBuffSlotOpen, (RmiID)15031);
		}
		#endregion

		#region ReplyItemNew
		/// <summary>
		/// Reply 15032 carries a single ItemInfo written through Epic.Marshaler after Result.
		/// </summary>
		public bool ReplyItemNew(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, ItemInfo NewItem)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15032;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, NewItem);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyItemNew, (RmiID)15032);
		}
		/// <summary>
		/// Array form of reply 15032. The caller's host array is passed to RmiSend unchanged.
		/// </summary>
		public bool ReplyItemNew(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int Result, ItemInfo NewItem)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15032;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, NewItem);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyItemNew, (RmiID)15032);
		}
		#endregion

		#region ReplyItemInformation
		/// <summary>
		/// Reply 15033 sends a List&lt;ItemInfo&gt; and takes only a single host. To reach several
		/// hosts, a caller calls it once per host, which builds a new message each time.
		/// </summary>
		public bool ReplyItemInformation(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, List<ItemInfo> vecItems)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __RmiID = (RmiID)15033;
			__msg.Write(__RmiID);
			Marshaler.Write(__msg, Result);
			Epic.Marshaler.Write(__msg, vecItems);
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			// The ID passed here must stay equal to the one written into the message, 15033, for
			// the receiver to dispatch it correctly.
			return RmiSend(remotes, rmiContext, __msg, RmiName_ReplyItemInformation, (RmiID)15033);
		}
		#endregion

	}
}
