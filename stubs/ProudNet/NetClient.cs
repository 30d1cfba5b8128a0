// Replacement for the ProudNet library: the client; a background thread connects and reads, FrameMove runs the events and received RMIs on the caller's thread.
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
	public class NetClient : NetCore
	{
		public Action<ErrorInfo, ByteArray> JoinServerCompleteHandler;
		public Action<ErrorInfo> LeaveServerHandler;
		public Action<RemoteOfflineEventArgs> ServerOfflineHandler;
		public Action<RemoteOnlineEventArgs> ServerOnlineHandler;
		public Action<HostID, HostID, int, ByteArray> P2PMemberJoinHandler;
		public Action<HostID, HostID, int> P2PMemberLeaveHandler;

		readonly ConcurrentQueue<Action> m_events = new ConcurrentQueue<Action>();
		NetConnectionParam m_param;
		volatile Link m_link;
		volatile bool m_busy;
		HostID m_hostID = HostID.HostID_None;
		// Raised by Connect and Disconnect, so events of an earlier attempt are dropped.
		volatile int m_session;

		/// <summary>Starts joining; false if already connecting or connected. The outcome arrives in JoinServerCompleteHandler during FrameMove.</summary>
		public bool Connect(NetConnectionParam param)
		{
			if (m_busy)
				return false;
			m_busy = true;
			m_param = param;
			int session = ++m_session;
			Thread t = new Thread(() => Run(session));
			t.IsBackground = true;
			t.Start();
			return true;
		}

		/// <summary>Closes the connection at once; no leave event follows a local disconnect.</summary>
		public void Disconnect()
		{
			Link link;
			lock (m_events)
			{
				m_session++;
				link = m_link;
				m_link = null;
			}
			if (link != null)
				link.Close();
			m_hostID = HostID.HostID_None;
			m_busy = false;
			Action dropped;
			while (m_events.TryDequeue(out dropped)) { }
		}

		public override void Dispose() { Disconnect(); }

		public bool HasServerConnection() { return m_link != null; }

		public HostID GetLocalHostID() { return m_link != null ? m_hostID : HostID.HostID_None; }

		/// <summary>Runs the connection events and received RMIs queued since the last call.</summary>
		public void FrameMove()
		{
			Action e;
			while (m_events.TryDequeue(out e))
				e();
		}

		void Post(int session, Action a)
		{
			m_events.Enqueue(() => { if (session == m_session) a(); });
		}

		void Run(int session)
		{
			ErrorInfo err;
			Link link = Open(HostID.HostID_None, out err);
			if (link == null)
			{
				Post(session, () => { m_busy = false; if (JoinServerCompleteHandler != null) JoinServerCompleteHandler(err, new ByteArray()); });
				return;
			}
			if (!Adopt(session, link))
				return;
			Post(session, () => { if (JoinServerCompleteHandler != null) JoinServerCompleteHandler(new ErrorInfo(ErrorType.Ok, string.Empty), new ByteArray()); });
			while (true)
			{
				bool bye = Pump(session, link);
				if (session != m_session)
					return;
				m_link = null;
				if (!bye && m_param.enableAutoConnectionRecovery)
				{
					// Lost without notice: offline, then a few tries to come back under the same host ID.
					Post(session, () => { if (ServerOfflineHandler != null) ServerOfflineHandler(new RemoteOfflineEventArgs()); });
					link = null;
					for (int i = 0; i < 5 && link == null && session == m_session; i++)
					{
						Thread.Sleep(300);
						link = Open(m_hostID, out err);
					}
					if (link != null)
					{
						if (!Adopt(session, link))
							return;
						Post(session, () => { if (ServerOnlineHandler != null) ServerOnlineHandler(new RemoteOnlineEventArgs()); });
						continue;
					}
				}
				Post(session, () => { m_busy = false; if (LeaveServerHandler != null) LeaveServerHandler(new ErrorInfo(ErrorType.DisconnectFromRemote, "disconnected from server")); });
				return;
			}
		}

		/// <summary>Makes link the current one unless Disconnect came in between.</summary>
		bool Adopt(int session, Link link)
		{
			lock (m_events)
			{
				if (session == m_session)
				{
					m_link = link;
					return true;
				}
			}
			link.Close();
			return false;
		}

		/// <summary>Connects, says hello with the protocol Guid and waits for the server's answer.</summary>
		Link Open(HostID wantedID, out ErrorInfo err)
		{
			err = null;
			TcpClient tcp = new TcpClient();
			try
			{
				if (!tcp.ConnectAsync(m_param.serverIP, m_param.serverPort).Wait(5000))
					throw new SocketException((int)SocketError.TimedOut);
			}
			catch (Exception e)
			{
				tcp.Close();
				err = new ErrorInfo(ErrorType.TCPConnectFailure, "cannot connect to " + m_param.serverIP + ":" + m_param.serverPort + " (" + e.GetBaseException().Message + ")");
				return null;
			}
			Link link = new Link(tcp);
			Message hello = Link.NewFrame(Frame.Hello);
			hello.Write(m_param.protocolVersion);
			hello.Write(wantedID);
			Message answer = link.Send(hello) ? link.Receive() : null;
			byte kind = 0;
			if (answer != null)
				answer.Read(out kind);
			if (kind == (byte)Frame.Welcome)
			{
				answer.Read(out m_hostID);
				link.hostID = m_hostID;
				return link;
			}
			link.Close();
			if (kind == (byte)Frame.Reject)
			{
				int type; string comment;
				answer.Read(out type);
				answer.Read(out comment);
				err = new ErrorInfo((ErrorType)type, comment);
			}
			else
				err = new ErrorInfo(ErrorType.ServerConnectionFailure, "no answer from server");
			return null;
		}

		/// <summary>Queues what arrives until the link closes; true if the server said goodbye first.</summary>
		bool Pump(int session, Link link)
		{
			Message f;
			while ((f = link.Receive()) != null)
			{
				byte kind; f.Read(out kind);
				int member, group, count;
				switch ((Frame)kind)
				{
				case Frame.Rmi:
					HostID sender; bool relayed;
					f.Read(out sender);
					f.Read(out relayed);
					byte[] payload = Link.Rest(f);
					Post(session, () => Dispatch(sender, relayed, payload));
					break;
				case Frame.P2PJoin:
					f.Read(out member); f.Read(out group); f.Read(out count);
					Post(session, () => { if (P2PMemberJoinHandler != null) P2PMemberJoinHandler((HostID)member, (HostID)group, count, new ByteArray()); });
					break;
				case Frame.P2PLeave:
					f.Read(out member); f.Read(out group); f.Read(out count);
					Post(session, () => { if (P2PMemberLeaveHandler != null) P2PMemberLeaveHandler((HostID)member, (HostID)group, count); });
					break;
				case Frame.Bye:
					link.Close();
					return true;
				}
			}
			return false;
		}

		/// <summary>Everything goes to the server, which takes what is for it and relays the rest.</summary>
		internal override bool Send(HostID[] remotes, RmiContext rmiContext, Message msg)
		{
			Link link = m_link;
			if (link == null || remotes == null)
				return false;
			Message f = Link.NewFrame(Frame.Rmi);
			f.Write(remotes.Length);
			foreach (HostID h in remotes)
				f.Write(h);
			byte[] body = msg.ToArray();
			f.Put(body, body.Length);
			return link.Send(f);
		}
	}
}
