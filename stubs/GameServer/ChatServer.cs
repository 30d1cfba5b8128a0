// Stand-in chat server: logs users on to channels and keeps one P2P group a channel, so channel
// chat sent to the group is relayed to its members as ProudNet would; delivers whispers.
using System.Collections.Generic;
using Nettention.Proud;

namespace StandInServer
{
	public class ChatServer
	{
		public static readonly System.Guid Protocol = new System.Guid("5b0f3c1e-2d4a-4c7b-9a1e-6f3d2c1b0a99");
		public const int MIN_CHANNEL = 1;
		public const int MAX_CHANNEL = 10;

		readonly NetServer m_server = new NetServer();
		readonly EpicChatC2S.Stub m_stub = new EpicChatC2S.Stub();
		readonly EpicChatS2C.Proxy m_proxy = new EpicChatS2C.Proxy();
		readonly Dictionary<int, HostID> m_channels = new Dictionary<int, HostID>();
		readonly Dictionary<HostID, int> m_channelOf = new Dictionary<HostID, int>();
		readonly Dictionary<string, HostID> m_users = new Dictionary<string, HostID>();

		/// <summary>Channel chat the server received, "nick: message", oldest first.</summary>
		public readonly List<string> Log = new List<string>();

		public int Port { get { return m_server.Port; } }

		public ChatServer()
		{
			m_server.AttachStub(m_stub);
			m_server.AttachProxy(m_proxy);
			m_server.ClientLeaveHandler = (HostID h) => Leave(h);

			m_stub.RequestLogon = (remote, ctx, nick, channel) =>
			{
				if (channel < MIN_CHANNEL || channel > MAX_CHANNEL) channel = MIN_CHANNEL;
				Leave(remote);
				HostID group;
				if (!m_channels.TryGetValue(channel, out group))
					m_channels[channel] = group = m_server.CreateP2PGroup();
				m_server.JoinP2PGroup(remote, group);
				m_channelOf[remote] = channel;
				m_users[nick] = remote;
				m_proxy.ReplyLogon(remote, RmiContext.ReliableSend, 0, channel, MIN_CHANNEL, MAX_CHANNEL);
				return true;
			};

			m_stub.NotifyChatMsg = (remote, ctx, nick, msg) =>
			{
				Log.Add(nick + ": " + msg);
				return true;
			};
		}

		void Leave(HostID h)
		{
			int channel;
			if (m_channelOf.TryGetValue(h, out channel))
			{
				m_server.LeaveP2PGroup(h, m_channels[channel]);
				m_channelOf.Remove(h);
			}
			foreach (KeyValuePair<string, HostID> u in new List<KeyValuePair<string, HostID>>(m_users))
				if (u.Value == h) m_users.Remove(u.Key);
		}

		/// <summary>Delivers a whisper to the target if logged on; false if not.</summary>
		public bool Whisper(string sender, string target, string msg)
		{
			lock (m_server.SyncRoot)
			{
				HostID h;
				if (!m_users.TryGetValue(target, out h)) return false;
				m_proxy.NotifyWisper(h, RmiContext.ReliableSend, sender, target, msg);
				return true;
			}
		}

		/// <summary>Sends a system message to every user logged on.</summary>
		public void SystemMessage(string msg)
		{
			lock (m_server.SyncRoot)
				foreach (HostID h in m_channelOf.Keys)
					m_proxy.NotifySystemMessage(h, RmiContext.ReliableSend, msg);
		}

		public void Start(int port)
		{
			m_server.Start(port, new Nettention.Proud.Guid(Protocol));
		}

		public void Stop()
		{
			m_server.Stop();
		}
	}
}
