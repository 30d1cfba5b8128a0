// Stand-in game server: answers the client's requests from accounts held in memory, built on the
// project's EpicHeroC2S.Stub and EpicHeroS2C.Proxy. No game rules beyond the bookkeeping.
using System;
using System.Collections.Generic;
using System.IO;
using Nettention.Proud;

namespace StandInServer
{
	public partial class GameServer : IDisposable
	{
		// The protocol version NetworkMain.ConnectServer sends.
		public static readonly Nettention.Proud.Guid Protocol = new Nettention.Proud.Guid("{0xafa3c0c,0x77d7,0x4b74,{0x9d,0xdb,0x1c,0xb3,0xd2,0x5e,0x1e,0x64}}");

		readonly NetServer m_server = new NetServer();
		readonly EpicHeroC2S.Stub m_stub = new EpicHeroC2S.Stub();
		readonly EpicHeroS2C.Proxy m_proxy = new EpicHeroS2C.Proxy();
		readonly Dictionary<HostID, Account> m_sessions = new Dictionary<HostID, Account>();

		public readonly Dictionary<string, Account> Accounts;
		public readonly string SeedPath;
		public readonly ChatServer Chat = new ChatServer();

		public int Port { get { return m_server.Port; } }
		public object SyncRoot { get { return m_server.SyncRoot; } }

		public GameServer(string seedPath = null)
		{
			SeedPath = seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
			Accounts = Account.LoadSeed(SeedPath);
			m_server.AttachStub(m_stub);
			m_server.AttachProxy(m_proxy);
			m_server.ClientLeaveHandler = (HostID h) => m_sessions.Remove(h);
			InitSystem();
			InitUI();
			InitBattle();
			InitManagement();
			InitShops();
			InitModes();
			InitSocial();
		}

		// Each area of requests registers its handlers in its own file.
		partial void InitUI();
		partial void InitBattle();
		partial void InitManagement();
		partial void InitShops();
		partial void InitModes();
		partial void InitSocial();

		public void Start(int port = 0, int chatPort = 0)
		{
			// Epic.Marshaler's AccountInfo record reads the recovery times from the Timer; make it here,
			// not on a connection thread.
			_ = Timer.PTR;
			Chat.Start(chatPort);
			m_server.Start(port, Protocol);
		}

		public void Stop()
		{
			m_server.Stop();
			Chat.Stop();
		}

		public void Dispose() { Stop(); }

		/// <summary>The account logged in on this connection, or null.</summary>
		Account Of(HostID remote)
		{
			Account acc;
			return m_sessions.TryGetValue(remote, out acc) ? acc : null;
		}

		// The service (NetworkMain.GetDbType: Adam) and version this server answers; the client's count of
		// requests must be this server's.
		const int DbType = 3, VerMajor = 0, VerMinor = 7, VerBuild = 0;

		void InitSystem()
		{
			m_stub.RequestSystemVersion = (remote, ctx, type, major, minor, build, rmiCnt) =>
			{
				int result = (int)eSE_TYPE.eSE_OK;
				if (type != DbType) result = (int)eSE_TYPE.eSE_SystemVersionFailed_ServiceNotMatch;
				else if (major != VerMajor || minor != VerMinor || build != VerBuild) result = (int)eSE_TYPE.eSE_SystemVersionFailed_VersionNotMatch;
				else if (rmiCnt != m_stub.GetRmiIDList.Length) result = (int)eSE_TYPE.eSE_SystemVersionFailed_ProtocolMissMatch;
				m_proxy.ReplySystemVersion(remote, RmiContext.ReliableSend, result);
				return true;
			};

			m_stub.RequestLogin = (remote, ctx, id, pw) =>
			{
				Account acc;
				int result = (int)eSE_TYPE.eSE_OK;
				if (!Accounts.TryGetValue(id, out acc)) result = (int)eSE_TYPE.eSE_LoginFailed_NotExistUser;
				else if (acc.Password != pw) result = (int)eSE_TYPE.eSE_LoginFailed_PasswdNotMatch;
				if (result == (int)eSE_TYPE.eSE_OK) LogIn(remote, acc);
				m_proxy.ReplyLogin(remote, RmiContext.ReliableSend, result, acc != null && result == 0 ? acc.Nick : string.Empty, acc != null ? acc.LoginType : (byte)0);
				if (result == (int)eSE_TYPE.eSE_OK) NotifyChatServer(remote);
				return true;
			};

			m_stub.RequestUserNew = (remote, ctx, id, pw, osType) =>
			{
				int result = (int)eSE_TYPE.eSE_OK;
				Account acc = null;
				if (string.IsNullOrEmpty(id)) result = (int)eSE_TYPE.eSE_NewUserFailed_InvalidAccountLength;
				else if (Accounts.ContainsKey(id)) result = (int)eSE_TYPE.eSE_NewUserFailed_Exist;
				else
				{
					acc = Account.New(SeedPath, id, pw);
					Accounts[id] = acc;
					LogIn(remote, acc);
				}
				m_proxy.ReplyUserNew(remote, RmiContext.ReliableSend, result, string.Empty, acc != null ? acc.LoginType : (byte)0);
				return true;
			};

			m_stub.RequsetGuestLogin = (remote, ctx, deviceInfo, guestId) =>
			{
				Account acc;
				int result = Accounts.TryGetValue(guestId ?? string.Empty, out acc) ? (int)eSE_TYPE.eSE_OK : (int)eSE_TYPE.eSE_LoginFailed_NotExistUser;
				if (acc != null) LogIn(remote, acc);
				m_proxy.ReplyGuestLogin(remote, RmiContext.ReliableSend, result, acc != null ? acc.Nick : string.Empty, (byte)InitialInfoLoader.eLOGIN_TYPE.eGuest);
				return true;
			};

			m_stub.RequestUserNewGuest = (remote, ctx, deviceInfo, osType) =>
			{
				Account acc = new Account { Id = "guest" + Accounts.Count, Password = string.Empty, LoginType = (byte)InitialInfoLoader.eLOGIN_TYPE.eGuest };
				acc.Info.iAccountLv = 1;
				acc.Info.sGreetings = string.Empty;
				Accounts[acc.Id] = acc;
				LogIn(remote, acc);
				m_proxy.ReplyUserNewGuest(remote, RmiContext.ReliableSend, (int)eSE_TYPE.eSE_OK, acc.Id, acc.LoginType);
				return true;
			};

			m_stub.RequestCreateNick = (remote, ctx, nick) =>
			{
				Account acc = Of(remote);
				int result = (int)eSE_TYPE.eSE_OK;
				if (acc == null) result = (int)eSE_TYPE.eSE_CreateNick_Error;
				else if (string.IsNullOrEmpty(nick) || nick.Length > 12) result = (int)eSE_TYPE.eSE_CreateNick_LengthError;
				else if (FindByNick(nick) != null) result = (int)eSE_TYPE.eSE_CreateNick_NickExist;
				else acc.Nick = nick;
				m_proxy.ReplyCreateNick(remote, RmiContext.ReliableSend, result);
				return true;
			};

			m_stub.RequestUserBaseInformation = (remote, ctx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyUserBaseInformation(remote, RmiContext.ReliableSend, acc != null ? 0 : (int)eSE_TYPE.eSE_AccessDeny, acc != null ? acc.Info : new AccountInfo());
				return true;
			};

			m_stub.RequestUserGetDailyCount = (remote, ctx) =>
			{
				Account acc = Of(remote);
				// Today's daily dungeon, as LobbyDailyDungeon's eDailyDungeon counts the days: Sunday 1 to Saturday 7.
				if (acc != null) acc.Daily.byTodayDailyDungeonType = (byte)((int)DateTime.Today.DayOfWeek + 1);
				m_proxy.ReplyUserGetDailyCount(remote, RmiContext.ReliableSend, Result(acc), acc != null ? acc.Daily : new NetDailyInfoData());
				return true;
			};

			m_stub.RequestVIPInfomation = (remote, ctx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyVIPInfomation(remote, RmiContext.ReliableSend, Result(acc), acc != null ? acc.Vip : new NetVIPData());
				return true;
			};

			m_stub.RequestTeamInformation = (remote, ctx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyTeamInformation(remote, RmiContext.ReliableSend, Result(acc), acc != null ? acc.Teams : new List<TeamInfo>());
				return true;
			};

			// An index or table id of 0 asks for the whole list, as the lobby's loaders do.
			m_stub.RequestHeroInformation = (remote, ctx, tableId) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyHeroInformation(remote, RmiContext.ReliableSend, Result(acc), acc != null ? acc.Heroes.FindAll(h => tableId == 0 || h.iTableId == tableId) : new List<HeroInfo>());
				return true;
			};

			m_stub.RequestItemInformation = (remote, ctx, idx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyItemInformation(remote, RmiContext.ReliableSend, Result(acc), acc != null ? acc.Items.FindAll(i => idx == 0 || i.iServerId == idx) : new List<ItemInfo>());
				return true;
			};

			m_stub.RequestMercenaryInformation = (remote, ctx, idx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyMercenaryInformation(remote, RmiContext.ReliableSend, Result(acc), acc != null ? acc.Mercenaries.FindAll(m => idx == 0 || m.iServerId == idx) : new List<MercenaryInfo>());
				return true;
			};

			m_stub.RequestTransInformation = (remote, ctx, idx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyTransInformation(remote, RmiContext.ReliableSend, Result(acc), acc != null ? acc.Transformers.FindAll(t => idx == 0 || t.iServerId == idx) : new List<TransformerInfo>());
				return true;
			};

			m_stub.RequestSkillGetlist = (remote, ctx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplySkillGetlist(remote, RmiContext.ReliableSend, Result(acc), acc != null ? acc.Skills : new List<NetSkillData>());
				return true;
			};
		}

		static int Result(Account acc)
		{
			return acc != null ? (int)eSE_TYPE.eSE_OK : (int)eSE_TYPE.eSE_AccessDeny;
		}

		void LogIn(HostID remote, Account acc)
		{
			m_sessions[remote] = acc;
		}

		public Account FindByNick(string nick)
		{
			foreach (Account a in Accounts.Values)
				if (a.Nick == nick) return a;
			return null;
		}

		/// <summary>Tells the client where the chat server listens (NetworkMain_Chatting reads port, address, protocol).</summary>
		void NotifyChatServer(HostID remote)
		{
			Message msg = new Message();
			msg.Write((ushort)Chat.Port);
			msg.Write("127.0.0.1");
			msg.Write(ChatServer.Protocol);
			m_proxy.NotifyChatServerInfo(remote, RmiContext.ReliableSend, msg.data);
		}

		// Server-side pushes a test or the console may send to every logged-in client.
		public void KickAll(string message)
		{
			lock (SyncRoot)
				foreach (HostID h in new List<HostID>(m_sessions.Keys))
					m_proxy.NotifyAllClientKick(h, RmiContext.ReliableSend, 0, message);
		}

		public void NoticeAll(string message)
		{
			lock (SyncRoot)
				foreach (HostID h in new List<HostID>(m_sessions.Keys))
					m_proxy.NotifyAllClientNotify(h, RmiContext.ReliableSend, 0, message);
		}

		public void NotifyError(int code)
		{
			lock (SyncRoot)
				foreach (HostID h in new List<HostID>(m_sessions.Keys))
					m_proxy.NotifyError(h, RmiContext.ReliableSend, code);
		}
	}
}
