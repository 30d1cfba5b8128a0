/*
 * Decodes incoming messages for the five calls listed in Common and dispatches each one to a
 * replaceable delegate field. ProcessReceivedMessage reads the RMI ID, picks the matching case and
 * builds an RmiContext from the received message. It then unmarshals the arguments in the order
 * the Proxy writes them. Around the handler it can optionally report the call as text and through
 * the before and after profiling delegates. It returns true for every recognised ID, and false
 * with the read offset restored when the ID cannot be read or is unknown. Handlers are assigned to
 * the delegate fields; the defaults return false, which makes the stub emit a not-implemented
 * warning.
 */
using System;
using Nettention.Proud;

namespace EpicChatS2C
{
	internal class Stub : Nettention.Proud.RmiStub
	{
		private const string RmiName_ReplyLogon = "ReplyLogon";
		private const string RmiName_NotifyWisper = "NotifyWisper";
		private const string RmiName_NotifyGuidChat = "NotifyGuidChat";
		private const string RmiName_ReplyTestLogon = "ReplyTestLogon";
		private const string RmiName_NotifySystemMessage = "NotifySystemMessage";
			
  		private const string RmiName_First = "ReplyLogon";
		
		/// <summary>
		/// Both profiling delegates start as empty bodies, so the stub can invoke them without a
		/// null check unless a caller sets them to null.
		/// </summary>
		public Nettention.Proud.RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation = delegate(Nettention.Proud.AfterRmiSummary summary) {};
		
		public Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(Nettention.Proud.BeforeRmiSummary summary) {};
		
		public delegate bool ReplyLogonDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int Result , int ChannelNum , int ChannelStart , int ChannelEnd);
		/// <summary>
		/// The default handler returns false, which ProcessReceivedMessage treats as not
		/// implemented and warns about for each ReplyLogon received. Assign a handler that returns
		/// true once it has handled the call. Using = replaces this default, while += chains onto
		/// it, and the stub then sees only the last handler's return value.
		/// </summary>
		public ReplyLogonDelegate ReplyLogon = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int Result , int ChannelNum , int ChannelStart , int ChannelEnd){ return false; };
		
		public delegate bool NotifyWisperDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string SenderNick , string Target , string Msg);
		public NotifyWisperDelegate NotifyWisper = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string SenderNick , string Target , string Msg){ return false; };
		
		public delegate bool NotifyGuidChatDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string SenderNick , string Msg);
		public NotifyGuidChatDelegate NotifyGuidChat = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string SenderNick , string Msg){ return false; };
		
		public delegate bool ReplyTestLogonDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string TestMessage);
		public ReplyTestLogonDelegate ReplyTestLogon = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string TestMessage){ return false; };
		
		public delegate bool NotifySystemMessageDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string Msg);
		public NotifySystemMessageDelegate NotifySystemMessage = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string Msg){ return false; };
		
		#region process received RMI.
		/// <summary>
		/// hostTag is passed unchanged into both the RmiContext and the profiling summaries. pa
		/// supplies the sender ID, the relay flag, and the encryption and compression modes.
		/// </summary>
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{		
			Nettention.Proud.HostID remote = pa.RemoteHostID;
			// A message with no sender ID only triggers a warning; decoding and dispatch still go
			// ahead with HostID_None as the remote.
			if(remote==Nettention.Proud.HostID.HostID_None)
			{
				ShowUnknownHostIDWarning(remote);
			}

			Nettention.Proud.Message __msg = pa.ReadOnlyMessage;

			// The offset is saved before the ID is read so that a message this stub does not
			// handle can be handed back unread, as in the failure branch and the default case.
			int __msg_orginal_offset = __msg.ReadOffset;
			Nettention.Proud.RmiID rmiID = Nettention.Proud.RmiID.RmiID_None;
			if(!__msg.Read(out rmiID))
			{
				__msg.ReadOffset = __msg_orginal_offset;
				return false;
			}

			switch(rmiID)
			{
			
			case Common.ReplyLogon:
				{
					// Each call gets a fresh context that carries the receive-side details to the
					// handler; every case copies the same pa values into it.
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

							
					int Result;
					// Arguments are read in the exact order the Proxy's ReplyLogon writes them:
					// Result, ChannelNum, ChannelStart, ChannelEnd.
					Nettention.Proud.Marshaler.Read(__msg, out Result);
					int ChannelNum;
					Nettention.Proud.Marshaler.Read(__msg, out ChannelNum);
					int ChannelStart;
					Nettention.Proud.Marshaler.Read(__msg, out ChannelStart);
					int ChannelEnd;
					Nettention.Proud.Marshaler.Read(__msg, out ChannelEnd);
        		
					// Runs once every argument has been read and before any notification or
					// handler, and receives the call name along with the message.
					core.PostCheckReadMessage(__msg, RmiName_ReplyLogon);
            
             		// When enabled, each argument is converted to text and followed by a comma,
             		// including the last one. For Result 1, ChannelNum 3, ChannelStart 1 and
             		// ChannelEnd 10 the string is "1,3,1,10,".
             		if(enableNotifyCallFromStub)
                    {
						String str = string.Empty;
						str += Result.ToString() + ",";
						str += ChannelNum.ToString() + ",";
						str += ChannelStart.ToString() + ",";
						str += ChannelEnd.ToString() + ",";
						NotifyCallFromStub(Common.ReplyLogon, RmiName_ReplyLogon, str);
					}
					
					// The before summary is sent before the clock is read, so time spent in
					// BeforeRmiInvocation is not counted in elapsedTime.
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyLogon;
						summary.rmiName = RmiName_ReplyLogon;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					
					// A millisecond timestamp is taken just before the handler runs; elapsedTime
					// is later the difference, for example 1004 minus 1000 gives 4.
					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					// The handler's return value affects only the warning below; the method still
					// returns true for this ID whatever the handler returns.
					bool ret = ReplyLogon(remote, __rmiContext, Result , ChannelNum , ChannelStart , ChannelEnd );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyLogon);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyLogon;
						summary.rmiName = RmiName_ReplyLogon;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						// Because the warning call sits between the two timestamps, its cost is
						// included in elapsedTime when the handler returns false.
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}
			
			case Common.NotifyWisper:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

							
					string SenderNick;
					// Reads SenderNick, Target and Msg in the order the Proxy's NotifyWisper
					// writes them.
					Nettention.Proud.Marshaler.Read(__msg, out SenderNick);
					string Target;
					Nettention.Proud.Marshaler.Read(__msg, out Target);
					string Msg;
					Nettention.Proud.Marshaler.Read(__msg, out Msg);
        		
					core.PostCheckReadMessage(__msg, RmiName_NotifyWisper);
            
             		if(enableNotifyCallFromStub)
                    {
						String str = string.Empty;
						// Strings are appended unchanged with a comma after each; for SenderNick
						// a, Target b and Msg hi the text is "a,b,hi,".
						str += SenderNick + ",";
						str += Target + ",";
						str += Msg + ",";
						NotifyCallFromStub(Common.NotifyWisper, RmiName_NotifyWisper, str);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyWisper;
						summary.rmiName = RmiName_NotifyWisper;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					
					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool ret = NotifyWisper(remote, __rmiContext, SenderNick , Target , Msg );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyWisper);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyWisper;
						summary.rmiName = RmiName_NotifyWisper;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}
			
			case Common.NotifyGuidChat:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

							
					string SenderNick;
					// Same two-string layout as the Proxy's NotifyGuidChat: SenderNick first, then
					// Msg.
					Nettention.Proud.Marshaler.Read(__msg, out SenderNick);
					string Msg;
					Nettention.Proud.Marshaler.Read(__msg, out Msg);
        		
					core.PostCheckReadMessage(__msg, RmiName_NotifyGuidChat);
            
             		if(enableNotifyCallFromStub)
                    {
						String str = string.Empty;
						str += SenderNick + ",";
						str += Msg + ",";
						NotifyCallFromStub(Common.NotifyGuidChat, RmiName_NotifyGuidChat, str);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyGuidChat;
						summary.rmiName = RmiName_NotifyGuidChat;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					
					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool ret = NotifyGuidChat(remote, __rmiContext, SenderNick , Msg );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifyGuidChat);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyGuidChat;
						summary.rmiName = RmiName_NotifyGuidChat;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}
			
			case Common.ReplyTestLogon:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

							
					string TestMessage;
					// The single TestMessage string is the whole payload for ID 30004.
					Nettention.Proud.Marshaler.Read(__msg, out TestMessage);
        		
					core.PostCheckReadMessage(__msg, RmiName_ReplyTestLogon);
            
             		if(enableNotifyCallFromStub)
                    {
						String str = string.Empty;
						str += TestMessage + ",";
						NotifyCallFromStub(Common.ReplyTestLogon, RmiName_ReplyTestLogon, str);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReplyTestLogon;
						summary.rmiName = RmiName_ReplyTestLogon;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					
					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool ret = ReplyTestLogon(remote, __rmiContext, TestMessage );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReplyTestLogon);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReplyTestLogon;
						summary.rmiName = RmiName_ReplyTestLogon;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}
			
			case Common.NotifySystemMessage:
				{
					Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					__rmiContext.encryptMode = pa.EncryptMode;
					__rmiContext.compressMode = pa.CompressMode;

							
					string Msg;
					// One Msg string follows ID 30005; this case differs from the others only in
					// its argument count.
					Nettention.Proud.Marshaler.Read(__msg, out Msg);
        		
					core.PostCheckReadMessage(__msg, RmiName_NotifySystemMessage);
            
             		if(enableNotifyCallFromStub)
                    {
						String str = string.Empty;
						str += Msg + ",";
						NotifyCallFromStub(Common.NotifySystemMessage, RmiName_NotifySystemMessage, str);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifySystemMessage;
						summary.rmiName = RmiName_NotifySystemMessage;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					
					
					long __time = Nettention.Proud.PreciseCurrentTime.GetTimeMs();
					
					bool ret = NotifySystemMessage(remote, __rmiContext, Msg );
					if(ret == false)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NotifySystemMessage);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifySystemMessage;
						summary.rmiName = RmiName_NotifySystemMessage;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __time;
						AfterRmiInvocation(summary);
					}
					break;
				}
			// An ID outside the five known ones leaves the message at its original offset and
			// returns false, so this stub does not consume it.
			default:				
				__msg.ReadOffset = __msg_orginal_offset;
				return false;
			}
			// Reached only after a known case breaks, regardless of the handler's result.
			return true;
		}
		#endregion

		#region RMI ID List
		
		/// <summary>
		/// Exposes the same shared Common.RmiIDList array as the Proxy, here as a property getter.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList {
			get {
				return Common.RmiIDList;
			}
		}

		#endregion
	}
}
