using System;
using System.IO;
using StandInServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Starts the stand-in servers in-process on free loopback ports, fresh from the seed for each
	/// test class, and points NetworkMain at them through its setting. The engine's state is global,
	/// so the tests run one at a time.
	/// </summary>
	public class GameFixture : IDisposable
	{
		public readonly GameServer Server;
		public readonly string DataPath;

		public GameFixture()
		{
			DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(DataPath);
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
			Server = new GameServer();
			Server.Start();
			Environment.SetEnvironmentVariable("EPIC_SERVER_ADDRESS", "127.0.0.1");
			Environment.SetEnvironmentVariable("EPIC_SERVER_PORT", Server.Port.ToString());
		}

		public void Dispose()
		{
			Server.Stop();
			Host.Reset();
		}
	}

	/// <summary>Base of the tests: a fresh engine and a fresh network object for each test.</summary>
	public abstract class GameTest : IClassFixture<GameFixture>, IDisposable
	{
		protected readonly GameFixture Fx;

		protected GameTest(GameFixture fx)
		{
			Fx = fx;
			Host.Reset();
			InfoMgr.PTR.Clear();
			// What an earlier test left in the program's statics, which a new start has fresh: a screen for
			// the next lobby load, a tutorial step let through.
			LobbyUIController.moveTo = UIKey.None;
			TutorialMgr.PTR._bCanNextStep = false;
		}

		public virtual void Dispose()
		{
			NetworkMain.ReleaseInstance();
			Host.Reset();
		}

		/// <summary>Runs the program's start with a stored login into the lobby: MainTitle loads the
		/// tables and the account into InfoMgr and wires the pushes to their managers.</summary>
		protected static void EnterLobby(string id = "tester", string pw = "tester1")
		{
			Program.StoreLogin(id, pw);
			Program.RegisterScenes();
			Application.LoadLevel(Program.FIRST_SCENE);
			Assert.True(Wait(() => Application.loadedLevelName == "Lobby", 30f), "lobby not reached");
			// The seed's event notices open over the lobby at each start, then the day's attendance reward tells of
			// its mail; closed as the player closes them (the back key would close them first).
			const string NOTICE = "LobbyNGUIRoot/Cam06.Message/noticepanel", REWARD = "LobbyNGUIRoot/Cam06.Message/rewardviewpopup";
			if (Wait(() => Program.Find(NOTICE) != null, 5f))
				while (Program.Find(NOTICE) != null) Program.Command("click " + NOTICE + "/btnClose");
			if (Wait(() => Program.Find(REWARD) != null, 2.5f)) Program.Command("click " + REWARD + "/btnOk");
		}

		/// <summary>Runs frames until the condition holds (at most 10 simulated seconds).</summary>
		protected static bool Wait(Func<bool> done, float seconds = 10f)
		{
			return Host.RunUntil(done, seconds);
		}

		/// <summary>Joins the game server through a new NetworkMain, as the title scene does.</summary>
		protected static void Connect()
		{
			bool joined = false;
			NetworkMain.ReleaseInstance();
			NetworkMain.Instance.InitializeNetworkSystem();
			NetworkMain.Instance.ConnectServer(ok => joined = ok, code => { });
			Assert.True(Wait(() => joined), "no join");
		}

		/// <summary>Connects and logs in; returns the login result.</summary>
		protected static int Login(string id, string pw)
		{
			Connect();
			int result = -1;
			NetworkMain.Instance.User_RequestLoginWithIdPw(id, pw, (r, t) => result = r);
			Assert.True(Wait(() => result != -1), "no login reply");
			return result;
		}

		/// <summary>Sends a request whose reply calls back (result, packet) and waits for it.</summary>
		protected static T Call<T>(Action<Action<int, T>> send, out int result)
		{
			int r = -1;
			T value = default(T);
			send((res, v) => { r = res; value = v; });
			Assert.True(Wait(() => r != -1), "no reply");
			result = r;
			return value;
		}
	}
}
