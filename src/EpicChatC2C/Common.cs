using Nettention.Proud;

namespace EpicChatC2C
{
	/// <summary>
	/// Client-to-client ID 32001, kept apart from the same-named client-to-server call at 31002.
	/// </summary>
	internal class Common
	{
		
		// Stub/Proxy이 가진 모든 RMI 식별자 목록이다.
		public const Nettention.Proud.RmiID NotifyChatMsg = (Nettention.Proud.RmiID)32001;
	
		public static Nettention.Proud.RmiID[] RmiIDList = new Nettention.Proud.RmiID[]{
			NotifyChatMsg,
		};
	}
}
