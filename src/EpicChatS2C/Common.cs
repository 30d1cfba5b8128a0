/*
 * Declares the five RMI IDs 30001 to 30005 for this namespace's Proxy and Stub. RmiIDList is the
 * array both return when asked for their ID list.
 */
using Nettention.Proud;

namespace EpicChatS2C
{
	internal class Common
	{
		
		// Stub/Proxy이 가진 모든 RMI 식별자 목록이다.
		public const Nettention.Proud.RmiID ReplyLogon = (Nettention.Proud.RmiID)30001;
		public const Nettention.Proud.RmiID NotifyWisper = (Nettention.Proud.RmiID)30002;
		public const Nettention.Proud.RmiID NotifyGuidChat = (Nettention.Proud.RmiID)30003;
		public const Nettention.Proud.RmiID ReplyTestLogon = (Nettention.Proud.RmiID)30004;
		public const Nettention.Proud.RmiID NotifySystemMessage = (Nettention.Proud.RmiID)30005;
	
		public static Nettention.Proud.RmiID[] RmiIDList = new Nettention.Proud.RmiID[]{
			ReplyLogon,
			NotifyWisper,
			NotifyGuidChat,
			ReplyTestLogon,
			NotifySystemMessage,
		};
	}
}
