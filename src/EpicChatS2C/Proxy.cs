/*
 * Sends five calls, ReplyLogon, NotifyWisper, NotifyGuidChat, ReplyTestLogon and
 * NotifySystemMessage, each through a single-host and a host-array overload. Every method builds a
 * new Message and copies the simple packet mode from the core. It writes the call's RMI ID from
 * Common, marshals the arguments in parameter order and returns whatever RmiSend reports. The Stub
 * in this namespace reads the same IDs in the same argument order, so the two classes must change
 * together. Adding, removing or reordering a written field here without matching the Stub's reads
 * would shift every later value it decodes.
 */
using Nettention.Proud;

namespace EpicChatS2C
{
	internal class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// Each name constant is passed to RmiSend with its ID and matches the string the Stub uses
		/// for the same call.
		/// </summary>
		private const string RmiName_ReplyLogon = "ReplyLogon";
		private const string RmiName_NotifyWisper = "NotifyWisper";
		private const string RmiName_NotifyGuidChat = "NotifyGuidChat";
		private const string RmiName_ReplyTestLogon = "ReplyTestLogon";
		private const string RmiName_NotifySystemMessage = "NotifySystemMessage";
			
		private const string RmiName_First = "ReplyLogon";
		
		/// <summary>
		/// Writes four ints in the order Result, ChannelNum, ChannelStart, ChannelEnd, which the
		/// Stub reads back one by one. For example, a call with 1, 3, 1, 10 produces ID 30001
		/// followed by those four values.
		/// </summary>
		public bool ReplyLogon(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int Result , int ChannelNum , int ChannelStart , int ChannelEnd)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// The packet mode is read from the core on every call rather than stored, so each
			// message reflects the core's setting at the moment it is built.
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.ReplyLogon;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, Result);
			Nettention.Proud.Marshaler.Write(__msg, ChannelNum);
			Nettention.Proud.Marshaler.Write(__msg, ChannelStart);
			Nettention.Proud.Marshaler.Write(__msg, ChannelEnd);
			    		    	
			// The single host is wrapped in a one-element array so this overload shares the array
			// path through RmiSend.
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1]; 
			remotes[0] = remote;
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyLogon, Common.ReplyLogon);
		}

		/// <summary>
		/// Same payload as the single-host form; one Message is built and passed once to RmiSend
		/// for the whole remotes array.
		/// </summary>
		public bool ReplyLogon(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext ,int Result , int ChannelNum , int ChannelStart , int ChannelEnd)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.ReplyLogon;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, Result);
			Nettention.Proud.Marshaler.Write(__msg, ChannelNum);
			Nettention.Proud.Marshaler.Write(__msg, ChannelStart);
			Nettention.Proud.Marshaler.Write(__msg, ChannelEnd);
			    		    	
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyLogon, Common.ReplyLogon);
		}
		/// <summary>
		/// Carries three strings in the order SenderNick, Target, Msg. The Stub reads them in this
		/// order, so swapping Target and Msg here would deliver each in the other's place.
		/// </summary>
		public bool NotifyWisper(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string SenderNick , string Target , string Msg)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.NotifyWisper;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, SenderNick);
			Nettention.Proud.Marshaler.Write(__msg, Target);
			Nettention.Proud.Marshaler.Write(__msg, Msg);
			    		    	
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1]; 
			remotes[0] = remote;
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyWisper, Common.NotifyWisper);
		}

		public bool NotifyWisper(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext ,string SenderNick , string Target , string Msg)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.NotifyWisper;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, SenderNick);
			Nettention.Proud.Marshaler.Write(__msg, Target);
			Nettention.Proud.Marshaler.Write(__msg, Msg);
			    		    	
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyWisper, Common.NotifyWisper);
		}
		/// <summary>
		/// Same two-string layout, SenderNick then Msg, as NotifyChatMsg in the other namespaces,
		/// but tagged with ID 30003 so the Stub's NotifyGuidChat case decodes it.
		/// </summary>
		public bool NotifyGuidChat(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string SenderNick , string Msg)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.NotifyGuidChat;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, SenderNick);
			Nettention.Proud.Marshaler.Write(__msg, Msg);
			    		    	
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1]; 
			remotes[0] = remote;
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyGuidChat, Common.NotifyGuidChat);
		}

		public bool NotifyGuidChat(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext ,string SenderNick , string Msg)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.NotifyGuidChat;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, SenderNick);
			Nettention.Proud.Marshaler.Write(__msg, Msg);
			    		    	
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyGuidChat, Common.NotifyGuidChat);
		}
		/// <summary>
		/// The payload is one string after ID 30004.
		/// </summary>
		public bool ReplyTestLogon(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string TestMessage)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.ReplyTestLogon;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, TestMessage);
			    		    	
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1]; 
			remotes[0] = remote;
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTestLogon, Common.ReplyTestLogon);
		}

		public bool ReplyTestLogon(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext ,string TestMessage)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.ReplyTestLogon;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, TestMessage);
			    		    	
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_ReplyTestLogon, Common.ReplyTestLogon);
		}
		/// <summary>
		/// The payload is ID 30005 followed by a single Msg string; the array overload below lets
		/// one call reach many hosts.
		/// </summary>
		public bool NotifySystemMessage(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string Msg)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.NotifySystemMessage;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, Msg);
			    		    	
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1]; 
			remotes[0] = remote;
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifySystemMessage, Common.NotifySystemMessage);
		}

		public bool NotifySystemMessage(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext ,string Msg)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.NotifySystemMessage;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, Msg);
			    		    	
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifySystemMessage, Common.NotifySystemMessage);
		}


		public Proxy()
		{

		}
		
		
		#region RMI ID List

		/// <summary>
		/// Returns the shared Common.RmiIDList array itself, so the five IDs listed there are what
		/// this proxy reports.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}

		#endregion
		
	}
}
