/*
 * Declares RMI IDs 31001 and 31002 and lists them in RmiIDList, which the Proxy in this namespace
 * returns from GetRmiIDList.
 */
using Nettention.Proud;

namespace EpicChatC2S
{
	internal class Common
	{
		
		// Stub/Proxy이 가진 모든 RMI 식별자 목록이다.
		public const Nettention.Proud.RmiID RequestLogon = (Nettention.Proud.RmiID)31001;
		public const Nettention.Proud.RmiID NotifyChatMsg = (Nettention.Proud.RmiID)31002;
	
		public static Nettention.Proud.RmiID[] RmiIDList = new Nettention.Proud.RmiID[]{
			RequestLogon,
			NotifyChatMsg,
		};
	}
}
