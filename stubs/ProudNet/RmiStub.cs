// Replacement for the ProudNet library: base of the generated stubs; the attached client or server offers each received message to ProcessReceivedMessage.
using System;

namespace Nettention.Proud
{
	public abstract class RmiStub
	{
		public delegate void BeforeRmiInvocationDelegate(BeforeRmiSummary summary);
		public delegate void AfterRmiInvocationDelegate(AfterRmiSummary summary);

		/// <summary>The client or server this stub is attached to.</summary>
		public NetCore core;

		public bool enableNotifyCallFromStub;
		public bool enableStubProfiling;

		/// <summary>True when the message's RmiID is one of this stub's and its handler was called.</summary>
		public abstract bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag);

		public abstract RmiID[] GetRmiIDList { get; }

		public virtual void NotifyCallFromStub(RmiID rmiID, string methodName, string parameters)
		{
			Console.WriteLine("[ProudNet] " + methodName + "(" + parameters + ")");
		}

		public void ShowUnknownHostIDWarning(HostID remote)
		{
			Console.WriteLine("[ProudNet] message from unknown host " + remote);
		}
	}
}
