// Replacement for the ProudNet library: the server for the stand-in servers; listens on loopback, and runs join/leave handlers and received RMIs on its connection threads, one at a time under one lock.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
	public class NetServer : NetCore
	{
		public Action<HostID> ClientJoinHandler;
		public Action<HostID> ClientLeaveHandler;

		readonly object m_lock = new object();
		readonly Dictionary<HostID, Link> m_clients = new Dictionary<HostID, Link>();
		readonly Dictionary<HostID, List<HostID>> m_groups = new Dictionary<HostID, List<HostID>>();
		TcpListener m_listener;
		Guid m_protocolVersion;
		int m_nextID = 1000;

		/// <summary>The bound port (the free one chosen when Start was given 0).</summary>
		public int Port { get; private set; }

		/// <summary>Held while handlers run; take it to touch server state from another thread.</summary>
		public object SyncRoot { get { return m_lock; } }

		/// <summary>Listens on 127.0.0.1:port (0 picks a free port, see Port); joins must bring protocolVersion.</summary>
		public void Start(int port, Guid protocolVersion)
		{
			m_protocolVersion = protocolVersion;
			m_listener = new TcpListener(IPAddress.Loopback, port);
			m_listener.Start();
			Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
			TcpListener listener = m_listener;
			Thread t = new Thread(() =>
			{
				try
				{
					while (true)
					{
						Link link = new Link(listener.AcceptTcpClient());
						Thread c = new Thread(() => Serve(link));
						c.IsBackground = true;
						c.Start();
					}
				}
				catch (Exception) { }
			});
			t.IsBackground = true;
			t.Start();
		}

		/// <summary>Stops listening and drops every client without notice (clients see the server go offline).</summary>
		public void Stop()
		{
			if (m_listener != null)
				m_listener.Stop();
			m_listener = null;
			lock (m_lock)
			{
				foreach (Link link in new List<Link>(m_clients.Values))
					link.Close();
			}
		}

		public override void Dispose() { Stop(); }

		public HostID[] GetClientHostIDs()
		{
			lock (m_lock)
				return new List<HostID>(m_clients.Keys).ToArray();
		}

		/// <summary>Says goodbye to one client and closes it (the client gets its leave event).</summary>
		public bool CloseConnection(HostID client)
		{
			Link link;
			lock (m_lock)
			{
				if (!m_clients.TryGetValue(client, out link))
					return false;
			}
			link.Send(Link.NewFrame(Frame.Bye));
			link.Close();
			return true;
		}

		/// <summary>A new P2P group with these members; RMIs sent to its host ID reach every member.</summary>
		public HostID CreateP2PGroup(params HostID[] members)
		{
			lock (m_lock)
			{
				HostID group = (HostID)m_nextID++;
				m_groups[group] = new List<HostID>();
				foreach (HostID m in members)
					JoinP2PGroup(m, group);
				return group;
			}
		}

		/// <summary>Adds a client to a group; the members get P2PMemberJoin for it, and it gets one for each member.</summary>
		public bool JoinP2PGroup(HostID member, HostID group)
		{
			lock (m_lock)
			{
				List<HostID> members;
				if (!m_groups.TryGetValue(group, out members) || !m_clients.ContainsKey(member))
					return false;
				if (members.Contains(member))
					return true;
				members.Add(member);
				foreach (HostID x in members)
				{
					Notify(x, Frame.P2PJoin, member, group, members.Count);
					if (x != member)
						Notify(member, Frame.P2PJoin, x, group, members.Count);
				}
				return true;
			}
		}

		public bool LeaveP2PGroup(HostID member, HostID group)
		{
			lock (m_lock)
			{
				List<HostID> members;
				if (!m_groups.TryGetValue(group, out members) || !members.Remove(member))
					return false;
				Notify(member, Frame.P2PLeave, member, group, members.Count);
				foreach (HostID x in members)
				{
					Notify(x, Frame.P2PLeave, member, group, members.Count);
					Notify(member, Frame.P2PLeave, x, group, members.Count);
				}
				return true;
			}
		}

		void Notify(HostID to, Frame kind, HostID member, HostID group, int count)
		{
			Link link;
			if (!m_clients.TryGetValue(to, out link))
				return;
			Message f = Link.NewFrame(kind);
			f.Write((int)member);
			f.Write((int)group);
			f.Write(count);
			link.Send(f);
		}

		void Serve(Link link)
		{
			Message hello = link.Receive();
			byte kind = 0;
			Guid version = null;
			HostID wanted = HostID.HostID_None;
			if (hello != null && hello.Read(out kind) && kind == (byte)Frame.Hello)
			{
				hello.Read(out version);
				hello.Read(out wanted);
			}
			if (version == null || !version.Equals(m_protocolVersion))
			{
				Message reject = Link.NewFrame(Frame.Reject);
				reject.Write((int)ErrorType.ProtocolVersionMismatch);
				reject.Write("protocol version mismatch");
				link.Send(reject);
				link.Close();
				return;
			}
			lock (m_lock)
			{
				// A client recovering its connection gets its old host ID back when that is free.
				link.hostID = wanted != HostID.HostID_None && (int)wanted < m_nextID && !m_clients.ContainsKey(wanted) && !m_groups.ContainsKey(wanted)
					? wanted : (HostID)m_nextID++;
				m_clients[link.hostID] = link;
				Message welcome = Link.NewFrame(Frame.Welcome);
				welcome.Write(link.hostID);
				link.Send(welcome);
				if (ClientJoinHandler != null)
					Call(() => ClientJoinHandler(link.hostID));
			}
			Message f;
			while ((f = link.Receive()) != null)
			{
				if (!f.Read(out kind) || kind != (byte)Frame.Rmi)
					continue;
				int count;
				f.Read(out count);
				HostID[] targets = new HostID[Math.Max(0, count)];
				for (int i = 0; i < targets.Length; i++)
					f.Read(out targets[i]);
				byte[] payload = Link.Rest(f);
				lock (m_lock)
				{
					foreach (HostID t in targets)
					{
						if (t == HostID.HostID_Server)
							Dispatch(link.hostID, false, payload);
					}
					Relay(targets, link.hostID, true, payload);
				}
			}
			lock (m_lock)
			{
				m_clients.Remove(link.hostID);
				foreach (KeyValuePair<HostID, List<HostID>> g in new List<KeyValuePair<HostID, List<HostID>>>(m_groups))
					LeaveP2PGroup(link.hostID, g.Key);
				if (ClientLeaveHandler != null)
					Call(() => ClientLeaveHandler(link.hostID));
			}
		}

		static void Call(Action a)
		{
			try { a(); }
			catch (Exception e) { Console.WriteLine("[ProudNet] exception in server handler: " + e); }
		}

		/// <summary>Sends to clients and to the members of groups among targets, once each.</summary>
		bool Relay(HostID[] targets, HostID sender, bool relayed, byte[] payload)
		{
			List<HostID> to = new List<HostID>();
			foreach (HostID t in targets)
			{
				List<HostID> members;
				if (m_groups.TryGetValue(t, out members))
					to.AddRange(members);
				else if (m_clients.ContainsKey(t))
					to.Add(t);
			}
			bool ok = true;
			foreach (HostID h in new HashSet<HostID>(to))
			{
				Message f = Link.NewFrame(Frame.Rmi);
				f.Write(sender);
				f.Write(relayed);
				f.Put(payload, payload.Length);
				ok &= m_clients[h].Send(f);
			}
			return ok;
		}

		internal override bool Send(HostID[] remotes, RmiContext rmiContext, Message msg)
		{
			lock (m_lock)
				return Relay(remotes, HostID.HostID_Server, false, msg.ToArray());
		}
	}
}
