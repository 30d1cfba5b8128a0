// Replacement for the ProudNet library: what NetClient and NetServer share (attached proxies and stubs, dispatch, the framed TCP link).
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Nettention.Proud
{
	/// <summary>Frame kinds on the wire; every frame is an int byte count, then a Message starting with its kind.</summary>
	internal enum Frame : byte { Hello = 1, Welcome, Reject, Rmi, P2PJoin, P2PLeave, Bye }

	public abstract class NetCore : IDisposable
	{
		readonly List<RmiStub> m_stubs = new List<RmiStub>();
		readonly List<RmiProxy> m_proxies = new List<RmiProxy>();

		public void AttachProxy(RmiProxy proxy)
		{
			proxy.core = this;
			m_proxies.Add(proxy);
		}

		public void AttachStub(RmiStub stub)
		{
			stub.core = this;
			m_stubs.Add(stub);
		}

		public bool IsSimplePacketMode() { return false; }

		/// <summary>Warns when a handler's reads stopped short of the message's end.</summary>
		public void PostCheckReadMessage(Message msg, string rmiName)
		{
			if (msg.ReadOffset != msg.Length)
				Console.WriteLine("[ProudNet] " + rmiName + ": read " + msg.ReadOffset + " of " + msg.Length + " bytes");
		}

		public void ShowNotImplementedRmiWarning(string rmiName)
		{
			Console.WriteLine("[ProudNet] no handler for " + rmiName);
		}

		/// <summary>Sends a built RMI message to host IDs (the server, clients or P2P groups).</summary>
		internal abstract bool Send(HostID[] remotes, RmiContext rmiContext, Message msg);

		/// <summary>Offers the payload to each attached stub until one takes it.</summary>
		internal void Dispatch(HostID sender, bool relayed, byte[] payload)
		{
			Message msg = new Message(payload);
			ReceivedMessage pa = new ReceivedMessage();
			pa.RemoteHostID = sender;
			pa.IsRelayed = relayed;
			pa.ReadOnlyMessage = msg;
			foreach (RmiStub stub in m_stubs.ToArray())
			{
				try
				{
					if (stub.ProcessReceivedMessage(pa, null))
						return;
				}
				catch (Exception e)
				{
					Console.WriteLine("[ProudNet] exception in RMI handler: " + e);
					return;
				}
			}
			RmiID id;
			msg.ReadOffset = 0;
			msg.Read(out id);
			Console.WriteLine("[ProudNet] no stub takes RMI " + (int)id);
		}

		public virtual void Dispose() { }
	}

	/// <summary>One TCP link: frames out under a lock, frames in on the caller's (reader) thread.</summary>
	internal class Link
	{
		readonly TcpClient m_tcp;
		readonly NetworkStream m_stream;
		readonly object m_sendLock = new object();

		public HostID hostID;

		public Link(TcpClient tcp)
		{
			m_tcp = tcp;
			m_tcp.NoDelay = true;
			m_stream = tcp.GetStream();
		}

		public bool Send(Message frame)
		{
			byte[] body = frame.ToArray();
			byte[] buf = new byte[4 + body.Length];
			BitConverter.GetBytes(body.Length).CopyTo(buf, 0);
			body.CopyTo(buf, 4);
			try
			{
				lock (m_sendLock)
					m_stream.Write(buf, 0, buf.Length);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>The next frame, or null when the link is closed.</summary>
		public Message Receive()
		{
			try
			{
				byte[] head = new byte[4];
				m_stream.ReadExactly(head, 0, 4);
				byte[] body = new byte[BitConverter.ToInt32(head, 0)];
				m_stream.ReadExactly(body, 0, body.Length);
				return new Message(body);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public void Close()
		{
			try { m_tcp.Close(); } catch (Exception) { }
		}

		public static Message NewFrame(Frame kind)
		{
			Message m = new Message();
			m.Write((byte)kind);
			return m;
		}

		/// <summary>The rest of a frame after its header fields: the RMI message bytes.</summary>
		public static byte[] Rest(Message frame)
		{
			byte[] all = frame.ToArray();
			byte[] rest = new byte[all.Length - frame.ReadOffset];
			Buffer.BlockCopy(all, frame.ReadOffset, rest, 0, rest.Length);
			return rest;
		}
	}
}
