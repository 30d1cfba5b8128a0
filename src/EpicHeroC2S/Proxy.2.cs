/*
 * Client-side send stubs for a ProudNet RMI interface, where each public method turns one call
 * into a Message and passes it to RmiSend. Every method follows the same path: it creates a fresh
 * Message, copies SimplePacketMode from core, writes the method's RmiID, marshals the arguments in
 * parameter order and sends. Each remote method comes as a pair of overloads, one taking a single
 * HostID that it wraps in a one-element array and one taking a HostID array. Both overloads of a
 * pair write the same ID and the same fields in the same order. Nothing is stored between calls;
 * the only outside input is the core mode query made on every send.
 */
namespace EpicHeroC2S
{
	internal partial class Proxy : Nettention.Proud.RmiProxy
	{
		//C_NotifyPowerUpdated
		//Power : (int) 정수형 : 파워수치
		public bool NotifyPowerUpdated(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Power)
		{
			// A new Message is built on every call and no buffer is reused between sends, so each
			// message carries only this call's ID and arguments.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// The mode is set before the ID and the arguments are written, so it is already in
			// place for every write that follows on this message.
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// This stub and its array overload share ID 10013. The value is written into the body
			// and passed again to RmiSend, and the two must stay equal.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10013;
			__msg.Write(__id);
			// Power is the only argument, so the body is the ID followed by one int. The receiver
			// has to read an int at exactly this position.
			Nettention.Proud.Marshaler.Write(__msg, Power);
			// Wrapping the single host in a one-element array lets this overload make the same
			// RmiSend call as the array form, so both produce an identical message.
			Nettention.Proud.HostID[] __remotes = { remote };
			// The bool returned is whatever RmiSend reports. The stub adds no check or retry of
			// its own.
			return RmiSend(__remotes, rmiContext, __msg,RmiName_NotifyPowerUpdated,(Nettention.Proud.RmiID)10013);
		}
		/// <summary>
		/// Builds the same message as the single-host form and sends it to the hosts in remotes in
		/// one RmiSend call. The array is handed over as given, without filtering or reordering
		/// here.
		/// </summary>
		public bool NotifyPowerUpdated(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int Power)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10013;
			__msg.Write(__id);
			// The Power write must match the single-host overload in type and position, or
			// receivers would decode the two forms differently.
			Nettention.Proud.Marshaler.Write(__msg, Power);
			return RmiSend(remotes, rmiContext, __msg,RmiName_NotifyPowerUpdated,(Nettention.Proud.RmiID)10013);
		}
		//C_RequestUserBaseInformation
		public bool RequestUserBaseInformation(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext)
		{
			// Each stub starts its own Message, so a failed or abandoned send leaves nothing
			// behind for the next call.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// IDs in this file run consecutively from 10013 to 10035, one per method pair. 10014
			// belongs to this pair only, and reusing it elsewhere would route two calls to the
			// same handler.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10014;
			__msg.Write(__id);
			// With no parameters, the body here is only the RmiID, which alone tells the receiver
			// which request arrived.
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestUserBaseInformation,(Nettention.Proud.RmiID)10014);
		}
		/// <summary>
		/// The array form of the same argument-free request. It writes the same ID 10014 and
		/// nothing more.
		/// </summary>
		public bool RequestUserBaseInformation(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10014;
			__msg.Write(__id);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestUserBaseInformation,(Nettention.Proud.RmiID)10014);
		}
		//C_RequestUserGetDailyCount
		public bool RequestUserGetDailyCount(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// ID 10015 is the only field, so on the wire this request differs from its neighbours
			// solely by the ID value.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10015;
			__msg.Write(__id);
			Nettention.Proud.HostID[] __remotes = { remote };
			// Single-host callers reach the same RmiSend path as the array overload through this
			// one-element array.
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestUserGetDailyCount,(Nettention.Proud.RmiID)10015);
		}
		/// <summary>
		/// The array form of the 10015 request, with the same ID-only body.
		/// </summary>
		public bool RequestUserGetDailyCount(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10015;
			__msg.Write(__id);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestUserGetDailyCount,(Nettention.Proud.RmiID)10015);
		}
		//C_RequestVIPInfomation
		public bool RequestVIPInfomation(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// ID 10016 and nothing else; there are no arguments to marshal, so the ID write is the
			// whole payload.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10016;
			__msg.Write(__id);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestVIPInfomation,(Nettention.Proud.RmiID)10016);
		}
		/// <summary>
		/// The array overload for 10016. Its body must stay identical to the single-host version
		/// above.
		/// </summary>
		public bool RequestVIPInfomation(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10016;
			__msg.Write(__id);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestVIPInfomation,(Nettention.Proud.RmiID)10016);
		}
		//C_RequestTutorialInfomation
		public bool RequestTutorialInfomation(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// ID 10017 starts another ID-only request; the body ends right after this write.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10017;
			__msg.Write(__id);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestTutorialInfomation,(Nettention.Proud.RmiID)10017);
		}
		/// <summary>
		/// The array form of the 10017 request. Only the destination list differs from the
		/// single-host form.
		/// </summary>
		public bool RequestTutorialInfomation(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10017;
			__msg.Write(__id);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestTutorialInfomation,(Nettention.Proud.RmiID)10017);
		}
		//C_RequestTutorialClear
		public bool RequestTutorialClear(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int TutorialID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// ID 10018 comes first, as in every stub, so the receiver can pick the handler before
			// reading TutorialID.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10018;
			__msg.Write(__id);
			// TutorialID is marshaled as an int directly after the ID, with no range check in this
			// method. Any int value, including zero or a negative, is sent as is.
			Nettention.Proud.Marshaler.Write(__msg, TutorialID);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestTutorialClear,(Nettention.Proud.RmiID)10018);
		}
		/// <summary>
		/// The array form of 10018. It writes the same single int after the ID.
		/// </summary>
		public bool RequestTutorialClear(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int TutorialID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10018;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, TutorialID);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestTutorialClear,(Nettention.Proud.RmiID)10018);
		}
		//C_RequestTutorialStart
		public bool RequestTutorialStart(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int TutorialID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// RequestTutorialClear and RequestTutorialStart both carry one int TutorialID, so only
			// the IDs 10018 and 10019 tell them apart on the wire.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10019;
			__msg.Write(__id);
			// The body layout is the same as the clear request: one int directly after the ID.
			Nettention.Proud.Marshaler.Write(__msg, TutorialID);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestTutorialStart,(Nettention.Proud.RmiID)10019);
		}
		/// <summary>
		/// The array overload for 10019, with the same ID and int layout as the single-host form.
		/// </summary>
		public bool RequestTutorialStart(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int TutorialID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10019;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, TutorialID);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestTutorialStart,(Nettention.Proud.RmiID)10019);
		}
		//C_RequestTutorialDraw
		public bool RequestTutorialDraw(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int TutorialID,byte Type)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10020;
			__msg.Write(__id);
			// TutorialID is written before Type. Swapping the two writes would change the wire
			// layout, and the receiver would read the fields in the wrong order.
			Nettention.Proud.Marshaler.Write(__msg, TutorialID);
			// Type is written as a byte, so its width on the wire follows the byte marshaler, not
			// the int one. Changing the parameter type changes the message format.
			Nettention.Proud.Marshaler.Write(__msg, Type);
			// For example, RequestTutorialDraw(host, ctx, 3, 1) produces a message holding ID
			// 10020, then int 3, then byte 1, addressed to the single host.
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestTutorialDraw,(Nettention.Proud.RmiID)10020);
		}
		/// <summary>
		/// The array form of 10020. It keeps the int-then-byte order of the single-host overload.
		/// </summary>
		public bool RequestTutorialDraw(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int TutorialID,byte Type)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10020;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, TutorialID);
			Nettention.Proud.Marshaler.Write(__msg, Type);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestTutorialDraw,(Nettention.Proud.RmiID)10020);
		}
		//C_RequestTutorialSkip
		public bool RequestTutorialSkip(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// ID 10021 is the whole body; like the other argument-free stubs, it marshals nothing
			// after the ID.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10021;
			__msg.Write(__id);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestTutorialSkip,(Nettention.Proud.RmiID)10021);
		}
		/// <summary>
		/// The array overload for 10021, which sends the same ID-only message.
		/// </summary>
		public bool RequestTutorialSkip(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10021;
			__msg.Write(__id);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestTutorialSkip,(Nettention.Proud.RmiID)10021);
		}
		//C_RequestTeamInformation
		public bool RequestTeamInformation(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// ID 10022 opens another ID-only request and carries no team index.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10022;
			__msg.Write(__id);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestTeamInformation,(Nettention.Proud.RmiID)10022);
		}
		/// <summary>
		/// The array form of 10022, with the same single-field body.
		/// </summary>
		public bool RequestTeamInformation(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10022;
			__msg.Write(__id);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestTeamInformation,(Nettention.Proud.RmiID)10022);
		}
		//C_RequestTeamHeroChange
		public bool RequestTeamHeroChange(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,byte TeamIdx,int HeroTableID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10023;
			__msg.Write(__id);
			// TeamIdx goes first as a byte, followed by the int HeroTableID. TeamIdx is not
			// range-checked here, so any byte value from 0 to 255 is sent.
			Nettention.Proud.Marshaler.Write(__msg, TeamIdx);
			// HeroTableID follows TeamIdx. Receivers must read a byte and then an int, in that
			// order.
			Nettention.Proud.Marshaler.Write(__msg, HeroTableID);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestTeamHeroChange,(Nettention.Proud.RmiID)10023);
		}
		/// <summary>
		/// The array overload of 10023. It writes the same byte and int pair in the same order.
		/// </summary>
		public bool RequestTeamHeroChange(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,byte TeamIdx,int HeroTableID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10023;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, TeamIdx);
			Nettention.Proud.Marshaler.Write(__msg, HeroTableID);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestTeamHeroChange,(Nettention.Proud.RmiID)10023);
		}
		//C_RequestTeamTransformerChange
		public bool RequestTeamTransformerChange(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,byte TeamIdx,int TransIdx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// This request has the same byte-then-int shape as 10023; the ID 10024 is what
			// separates a transformer change from a hero change.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10024;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, TeamIdx);
			// TransIdx is an int written after the byte TeamIdx, mirroring the HeroTableID
			// position in the hero-change stub.
			Nettention.Proud.Marshaler.Write(__msg, TransIdx);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestTeamTransformerChange,(Nettention.Proud.RmiID)10024);
		}
		/// <summary>
		/// The array form of 10024, with an identical body to the single-host overload.
		/// </summary>
		public bool RequestTeamTransformerChange(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,byte TeamIdx,int TransIdx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10024;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, TeamIdx);
			Nettention.Proud.Marshaler.Write(__msg, TransIdx);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestTeamTransformerChange,(Nettention.Proud.RmiID)10024);
		}
		//C_RequestTeamMercenaryChange
		public bool RequestTeamMercenaryChange(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,byte TeamIdx,int Merc1Idx,int Merc2Idx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10025;
			__msg.Write(__id);
			// TeamIdx precedes both mercenary indices as a byte.
			Nettention.Proud.Marshaler.Write(__msg, TeamIdx);
			Nettention.Proud.Marshaler.Write(__msg, Merc1Idx);
			// For example, RequestTeamMercenaryChange(host, ctx, 2, 5, 7) writes ID 10025, then
			// byte 2, int 5 and int 7. Merc1Idx and Merc2Idx keep their parameter order on the
			// wire.
			Nettention.Proud.Marshaler.Write(__msg, Merc2Idx);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestTeamMercenaryChange,(Nettention.Proud.RmiID)10025);
		}
		/// <summary>
		/// The array overload for 10025. Its three writes must stay in the same byte, int, int
		/// order.
		/// </summary>
		public bool RequestTeamMercenaryChange(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,byte TeamIdx,int Merc1Idx,int Merc2Idx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10025;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, TeamIdx);
			Nettention.Proud.Marshaler.Write(__msg, Merc1Idx);
			Nettention.Proud.Marshaler.Write(__msg, Merc2Idx);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestTeamMercenaryChange,(Nettention.Proud.RmiID)10025);
		}
		//C_RequestEquipMercenaryForTeamBuff
		//SlotNum : (byte) 1부터 2 :
		public bool RequestEquipMercenaryForTeamBuff(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,byte TeamIdx,byte SlotNum,int MercenaryIdx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10026;
			__msg.Write(__id);
			// Both TeamIdx and SlotNum are bytes written back to back, so their order alone tells
			// the receiver which is which.
			Nettention.Proud.Marshaler.Write(__msg, TeamIdx);
			// SlotNum is sent without any check against its range here; a value such as 0 or 3 is
			// marshaled like any other byte.
			Nettention.Proud.Marshaler.Write(__msg, SlotNum);
			// MercenaryIdx closes the body as an int, giving the layout byte, byte, int after ID
			// 10026.
			Nettention.Proud.Marshaler.Write(__msg, MercenaryIdx);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestEquipMercenaryForTeamBuff,(Nettention.Proud.RmiID)10026);
		}
		/// <summary>
		/// The array form of 10026, with the same two bytes and one int.
		/// </summary>
		public bool RequestEquipMercenaryForTeamBuff(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,byte TeamIdx,byte SlotNum,int MercenaryIdx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10026;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, TeamIdx);
			Nettention.Proud.Marshaler.Write(__msg, SlotNum);
			Nettention.Proud.Marshaler.Write(__msg, MercenaryIdx);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestEquipMercenaryForTeamBuff,(Nettention.Proud.RmiID)10026);
		}
		//C_RequestPVPTeamHeroChange
		public bool RequestPVPTeamHeroChange(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int HeroTableID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// The PVP variants starting at 10027 carry no TeamIdx byte, so their bodies are
			// shorter than the team versions at 10023 to 10026.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10027;
			__msg.Write(__id);
			// HeroTableID is the only field, written as an int directly after the ID.
			Nettention.Proud.Marshaler.Write(__msg, HeroTableID);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestPVPTeamHeroChange,(Nettention.Proud.RmiID)10027);
		}
		/// <summary>
		/// The array overload of 10027, which writes just the ID and one int.
		/// </summary>
		public bool RequestPVPTeamHeroChange(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int HeroTableID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10027;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, HeroTableID);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestPVPTeamHeroChange,(Nettention.Proud.RmiID)10027);
		}
		//C_RequestPVPTeamTransformerChange
		public bool RequestPVPTeamTransformerChange(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int TransIdx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// ID 10028 with a single int body; this differs from 10024 by dropping the leading
			// TeamIdx.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10028;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, TransIdx);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestPVPTeamTransformerChange,(Nettention.Proud.RmiID)10028);
		}
		/// <summary>
		/// The array form of 10028, with the same one-int layout.
		/// </summary>
		public bool RequestPVPTeamTransformerChange(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int TransIdx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10028;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, TransIdx);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestPVPTeamTransformerChange,(Nettention.Proud.RmiID)10028);
		}
		//C_RequestPVPTeamMercenaryChange
		public bool RequestPVPTeamMercenaryChange(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int Merc1Idx,int Merc2Idx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10029;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, Merc1Idx);
			// Merc2Idx follows Merc1Idx. With no TeamIdx, the body after ID 10029 is just two
			// ints.
			Nettention.Proud.Marshaler.Write(__msg, Merc2Idx);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestPVPTeamMercenaryChange,(Nettention.Proud.RmiID)10029);
		}
		/// <summary>
		/// The array overload of 10029, writing both ints in the same order.
		/// </summary>
		public bool RequestPVPTeamMercenaryChange(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int Merc1Idx,int Merc2Idx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10029;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, Merc1Idx);
			Nettention.Proud.Marshaler.Write(__msg, Merc2Idx);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestPVPTeamMercenaryChange,(Nettention.Proud.RmiID)10029);
		}
		//C_RequestEquipMercenaryForPVPTeamBuff
		//SlotNum : (byte) 1부터 2 :
		public bool RequestEquipMercenaryForPVPTeamBuff(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,byte SlotNum,int MercenaryIdx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10030;
			__msg.Write(__id);
			// SlotNum comes directly after the ID here, since the PVP form has no TeamIdx. The
			// layout is byte then int.
			Nettention.Proud.Marshaler.Write(__msg, SlotNum);
			Nettention.Proud.Marshaler.Write(__msg, MercenaryIdx);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestEquipMercenaryForPVPTeamBuff,(Nettention.Proud.RmiID)10030);
		}
		/// <summary>
		/// The array form of 10030. It keeps the byte-then-int order of the single-host form.
		/// </summary>
		public bool RequestEquipMercenaryForPVPTeamBuff(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,byte SlotNum,int MercenaryIdx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10030;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, SlotNum);
			Nettention.Proud.Marshaler.Write(__msg, MercenaryIdx);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestEquipMercenaryForPVPTeamBuff,(Nettention.Proud.RmiID)10030);
		}
		//C_RequestTeamBuffSlotOpen
		public bool RequestTeamBuffSlotOpen(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// ID 10031 is the entire message; no slot or team value is sent with it.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10031;
			__msg.Write(__id);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestTeamBuffSlotOpen,(Nettention.Proud.RmiID)10031);
		}
		/// <summary>
		/// The array overload for 10031, sending the same ID-only message.
		/// </summary>
		public bool RequestTeamBuffSlotOpen(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10031;
			__msg.Write(__id);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestTeamBuffSlotOpen,(Nettention.Proud.RmiID)10031);
		}
		//C_RequestItemNew
		public bool RequestItemNew(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int ItemTableID,int Amount)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10032;
			__msg.Write(__id);
			// ItemTableID is written before Amount, both as ints.
			Nettention.Proud.Marshaler.Write(__msg, ItemTableID);
			// Amount is not checked here, so zero or negative counts are marshaled unchanged.
			Nettention.Proud.Marshaler.Write(__msg, Amount);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestItemNew,(Nettention.Proud.RmiID)10032);
		}
		/// <summary>
		/// The array form of 10032, with the same two ints in the same order.
		/// </summary>
		public bool RequestItemNew(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int ItemTableID,int Amount)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10032;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, ItemTableID);
			Nettention.Proud.Marshaler.Write(__msg, Amount);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestItemNew,(Nettention.Proud.RmiID)10032);
		}
		//C_RequestItemInformation
		public bool RequestItemInformation(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int ItemIdx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10033;
			__msg.Write(__id);
			// ItemIdx is the lone int argument after ID 10033.
			Nettention.Proud.Marshaler.Write(__msg, ItemIdx);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestItemInformation,(Nettention.Proud.RmiID)10033);
		}
		/// <summary>
		/// The array overload of 10033, which carries the same single int.
		/// </summary>
		public bool RequestItemInformation(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int ItemIdx)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10033;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, ItemIdx);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestItemInformation,(Nettention.Proud.RmiID)10033);
		}
		//C_RequestItemBuy
		public bool RequestItemBuy(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int ItemTableID,int Amount)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			// This request has the same two-int shape as 10032, so only ID 10034 tells a buy apart
			// from a new-item request.
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10034;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, ItemTableID);
			// Amount follows ItemTableID here exactly as in RequestItemNew; keeping the two stubs
			// aligned keeps their receivers symmetric.
			Nettention.Proud.Marshaler.Write(__msg, Amount);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestItemBuy,(Nettention.Proud.RmiID)10034);
		}
		/// <summary>
		/// The array form of 10034, with an identical body.
		/// </summary>
		public bool RequestItemBuy(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int ItemTableID,int Amount)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10034;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, ItemTableID);
			Nettention.Proud.Marshaler.Write(__msg, Amount);
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestItemBuy,(Nettention.Proud.RmiID)10034);
		}
		//C_RequestItemCompound
		public bool RequestItemCompound(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int ItemIdx1,int ItemIdx2,int ItemIdx3,int ItemIdx4,int ItemIdx5)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10035;
			__msg.Write(__id);
			// The five item indices are marshaled one by one in parameter order, so the body after
			// ID 10035 is always five ints. There is no variable-length list here.
			Nettention.Proud.Marshaler.Write(__msg, ItemIdx1);
			Nettention.Proud.Marshaler.Write(__msg, ItemIdx2);
			Nettention.Proud.Marshaler.Write(__msg, ItemIdx3);
			Nettention.Proud.Marshaler.Write(__msg, ItemIdx4);
			// ItemIdx5 is the last field. Adding or removing an index changes the layout, and the
			// receiver would have to change with it.
			Nettention.Proud.Marshaler.Write(__msg, ItemIdx5);
			Nettention.Proud.HostID[] __remotes = { remote };
			return RmiSend(__remotes, rmiContext, __msg,RmiName_RequestItemCompound,(Nettention.Proud.RmiID)10035);
		}
		/// <summary>
		/// The array overload of 10035. All five int writes must stay in the same order as in the
		/// single-host version above.
		/// </summary>
		public bool RequestItemCompound(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int ItemIdx1,int ItemIdx2,int ItemIdx3,int ItemIdx4,int ItemIdx5)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __id = (Nettention.Proud.RmiID)10035;
			__msg.Write(__id);
			Nettention.Proud.Marshaler.Write(__msg, ItemIdx1);
			Nettention.Proud.Marshaler.Write(__msg, ItemIdx2);
			Nettention.Proud.Marshaler.Write(__msg, ItemIdx3);
			Nettention.Proud.Marshaler.Write(__msg, ItemIdx4);
			Nettention.Proud.Marshaler.Write(__msg, ItemIdx5);
			// As in every stub, the RmiName and the RmiID passed here must match the pair's ID
			// written at the start of the message.
			return RmiSend(remotes, rmiContext, __msg,RmiName_RequestItemCompound,(Nettention.Proud.RmiID)10035);
		}
	} // end Proxy class
}
