/*
 * Sends the NotifyChatMsg call, to one host or to an array of hosts. Each overload builds a new
 * Message, takes its simple packet mode from the core, writes RMI ID 32001 from Common, then
 * SenderNick and Msg, and passes the result to RmiSend with the call's name and ID. The
 * single-host overload wraps its target in a one-element array so both overloads use the same send
 * path. GetRmiIDList reports the IDs listed in Common.
 */
using Nettention.Proud;

namespace EpicChatC2C
{
	internal class Proxy : Nettention.Proud.RmiProxy
	{
		private const string RmiName_NotifyChatMsg = "NotifyChatMsg";
			
		private const string RmiName_First = "NotifyChatMsg";
		
		public bool NotifyChatMsg(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , string SenderNick , string Msg)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.NotifyChatMsg;
		    __msg.Write(__id);
		
				
			// Field order is the wire layout: a receiver must read SenderNick before Msg.
			Nettention.Proud.Marshaler.Write(__msg, SenderNick);
			Nettention.Proud.Marshaler.Write(__msg, Msg);
			    		    	
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1]; 
			remotes[0] = remote;
			return this.RmiSend(remotes, rmiContext, __msg, RmiName_NotifyChatMsg, Common.NotifyChatMsg);
		}

		public bool NotifyChatMsg(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext ,string SenderNick , string Msg)
		{
		
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			    
			Nettention.Proud.RmiID __id = Common.NotifyChatMsg;
		    __msg.Write(__id);
		
				
			Nettention.Proud.Marshaler.Write(__msg, SenderNick);
			Nettention.Proud.Marshaler.Write(__msg, Msg);
			    		    	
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
