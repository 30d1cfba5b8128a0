/*
 * Sends two calls, RequestLogon and NotifyChatMsg, to one host or to an array of hosts. Each
 * method builds a fresh Message and sets its simple packet mode from the core. It writes the
 * call's RMI ID from Common and then the arguments in parameter order. The result goes to RmiSend
 * together with the call's name string and ID. The class keeps no state between calls beyond what
 * the RmiProxy base holds.
 */
using Nettention.Proud;

namespace EpicChatC2S
{
	internal class Proxy : Nettention.Proud.RmiProxy
	{
		private const string RmiName_RequestLogon = "RequestLogon";
		private const string RmiName_NotifyChatMsg = "NotifyChatMsg";
			
		private const string RmiName_First = "RequestLogon";
		
		public bool RequestLogon(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string Nick , int ChannelNum)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.RequestLogon;
		    // The ID is written before any argument so the receiving side can choose a handler
		    // before reading the payload.
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, Nick);
			// ChannelNum goes out as an int after the Nick string, so receivers must read the two
			// in this order.
			Nettention.Proud.Marshaler.Write(__msg, ChannelNum);
			    		    	
			// Wrapping the single target in a one-element array lets this overload reuse the array
			// form of RmiSend.
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1]; 
			remotes[0] = remote;
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_RequestLogon, Common.RequestLogon);
		}

		public bool RequestLogon(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext ,string Nick , int ChannelNum)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.RequestLogon;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, Nick);
			Nettention.Proud.Marshaler.Write(__msg, ChannelNum);
			    		    	
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_RequestLogon, Common.RequestLogon);
		}
		public bool NotifyChatMsg(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string SenderNick , string ChatMsg)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.NotifyChatMsg;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, SenderNick);
			Nettention.Proud.Marshaler.Write(__msg, ChatMsg);
			    		    	
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1]; 
			remotes[0] = remote;
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyChatMsg, Common.NotifyChatMsg);
		}

		public bool NotifyChatMsg(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext ,string SenderNick , string ChatMsg)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.NotifyChatMsg;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, SenderNick);
			Nettention.Proud.Marshaler.Write(__msg, ChatMsg);
			    		    	
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyChatMsg, Common.NotifyChatMsg);
		}


		public Proxy()
		{

		}
		
		
		#region RMI ID List

		public override Nettention.Proud.RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}

		#endregion
		
	}
}
