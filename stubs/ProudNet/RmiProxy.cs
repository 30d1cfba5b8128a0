// Replacement for the ProudNet library: base of the generated proxies; RmiSend hands a built message to the attached client or server.
namespace Nettention.Proud
{
	public abstract class RmiProxy
	{
		/// <summary>The client or server this proxy is attached to.</summary>
		public NetCore core;

		public abstract RmiID[] GetRmiIDList();

		public bool RmiSend(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID)
		{
			return core != null && core.Send(remotes, rmiContext, msg);
		}
	}
}
