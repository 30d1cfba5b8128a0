using System;
using System.Collections.Generic;
using StandInServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>J1 start, J2 sign-up and nickname, J3 connection events.</summary>
	public class StartTests : GameTest
	{
		public StartTests(GameFixture fx) : base(fx) { }

		[Fact]
		public void J1_StartRunsFromFirstSceneThroughLoginToLobby()
		{
			Program.StoreLogin("tester", "tester1");
			Program.RegisterScenes();
			Application.LoadLevel(Program.FIRST_SCENE);

			Assert.True(Wait(() => Application.loadedLevelName == "Lobby", 30f), "lobby not reached");
			Account seed = Fx.Server.Accounts["tester"];
			Assert.Equal(seed.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(seed.Info.iCash, InfoMgr.PTR._kAccountInfo.iCash);
			Assert.Equal(seed.Info.iAccountLv, InfoMgr.PTR._kAccountInfo.iAccountLv);
			Assert.Equal("Tester", InfoMgr.PTR.strNickName);
			Assert.Equal(seed.Heroes.Count, InfoMgr.PTR._lsHeroInfos.Count);
			Assert.Equal(seed.Items.Count, InfoMgr.PTR._lsItemInfos.Count);
			Assert.Equal(seed.Mercenaries.Count, InfoMgr.PTR._lsMercenaryInfos.Count);
			Assert.NotNull(InfoMgr.PTR._VIPInfo);
		}

		[Fact]
		public void J1_WrongPasswordStopsAtLogin()
		{
			Assert.Equal((int)eSE_TYPE.eSE_LoginFailed_PasswdNotMatch, Login("tester", "nope"));
			Assert.Equal((int)eSE_TYPE.eSE_LoginFailed_NotExistUser, Login("nobody", "x"));
		}

		[Fact]
		public void J2_TitleWithoutStoredIdSignsUpThroughMembershipPopup()
		{
			System.IO.File.Delete(System.IO.Path.Combine(Application.persistentDataPath, "IDFile"));
			Program.RegisterScenes();
			Application.LoadLevel(Program.FIRST_SCENE);
			Assert.True(Wait(() => Application.loadedLevelName == "MainTitle"));

			// The title scene's sign-up form, as its scene object would hold it.
			GameObject form = new GameObject("MembershipPopup");
			Func<string, Type, GameObject> part = (path, type) =>
			{
				GameObject go = form;
				foreach (string name in path.Split('/'))
				{
					Transform t = go.transform.Find(name);
					if (t == null) { t = new GameObject(name).transform; t.parent = go.transform; }
					go = t.gameObject;
				}
				if (type != null) go.AddComponent(type);
				return go;
			};
			UIInput id = part("Input/InputID", typeof(UIInput)).GetComponent<UIInput>();
			UIInput pw = part("Input/InputPW", typeof(UIInput)).GetComponent<UIInput>();
			part("Input/InputReconfirmPW", typeof(UIInput));
			part("Buttons/btnCancel", null);
			GameObject register = part("Buttons/btnRegister", null);
			MembershipPopup popup = form.AddComponent<MembershipPopup>();
			Assert.True(Wait(() => typeof(MembershipPopup).GetField("m_cbAction", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(popup) != null), "form not shown");

			// Only letters and digits pass the ID check: nothing is sent for another ID.
			id.value = "bad id!";
			pw.value = "pw7";
			register.SendMessage("OnClick");
			Wait(() => false, 1f);
			Assert.False(Fx.Server.Accounts.ContainsKey("bad id!"));

			id.value = "signup7";
			register.SendMessage("OnClick");
			Assert.True(Wait(() => Application.loadedLevelName == "Lobby", 30f), "lobby not reached");
			Assert.Equal("pw7", Fx.Server.Accounts["signup7"].Password);
			Assert.Equal(1, InfoMgr.PTR._kAccountInfo.iAccountLv);
		}

		[Fact]
		public void J2_RegisterThenCreateNickThenLogin()
		{
			Connect();
			int login = -1, register = -1;
			string id = "new" + Environment.TickCount % 100000;
			NetworkMain.Instance.User_RequestRegisterUser(id, "pw1", 0, (r, t) => login = r, r => register = r);
			Assert.True(Wait(() => register != -1));
			Assert.Equal(0, register);
			Assert.Equal(0, login);

			int nick = -1;
			NetworkMain.Instance.User_RequestCreateNick("Nick" + id, r => nick = r);
			Assert.True(Wait(() => nick != -1));
			Assert.Equal(0, nick);

			// The same ID again is refused, and the login callback stays waiting.
			int again = -1, againLogin = -1;
			NetworkMain.Instance.User_RequestRegisterUser(id, "pw1", 0, (r, t) => againLogin = r, r => again = r);
			Assert.True(Wait(() => again != -1));
			Assert.Equal((int)eSE_TYPE.eSE_NewUserFailed_Exist, again);
			Assert.Equal(-1, againLogin);

			// A taken nickname is refused.
			int taken = -1;
			NetworkMain.Instance.User_RequestCreateNick("Tester", r => taken = r);
			Assert.True(Wait(() => taken != -1));
			Assert.Equal((int)eSE_TYPE.eSE_CreateNick_NickExist, taken);

			Assert.Equal(0, Login(id, "pw1"));
			Assert.Equal("Nick" + id, NetworkMain.Instance.m_nickName);
		}

		[Fact]
		public void J3_ConnectionEventsGiveTheirCodes()
		{
			using (GameServer other = new GameServer())
			{
				other.Start();
				string port = Environment.GetEnvironmentVariable("EPIC_SERVER_PORT");
				List<int> codes = new List<int>();
				try
				{
					// A port nobody listens on: the join fails with code 0.
					Environment.SetEnvironmentVariable("EPIC_SERVER_PORT", "1");
					NetworkMain.Instance.InitializeNetworkSystem();
					NetworkMain.Instance.ConnectServer(ok => { }, code => codes.Add(code));
					Assert.True(Wait(() => codes.Count > 0));
					Assert.Equal(0, codes[0]);
					NetworkMain.ReleaseInstance();

					// The server going away: offline (2), then leave (1).
					Environment.SetEnvironmentVariable("EPIC_SERVER_PORT", other.Port.ToString());
					codes.Clear();
					bool joined = false;
					NetworkMain.Instance.InitializeNetworkSystem();
					NetworkMain.Instance.ConnectServer(ok => joined = ok, code => codes.Add(code));
					Assert.True(Wait(() => joined));
					other.Stop();
					Assert.True(Wait(() => codes.Contains(1)));
					Assert.Equal(2, codes[0]);
				}
				finally
				{
					Environment.SetEnvironmentVariable("EPIC_SERVER_PORT", port);
				}
			}
		}

		[Fact]
		public void J3_ServerPushesReachTheirCallbacks()
		{
			Assert.Equal(0, Login("tester", "tester1"));
			int error = -1;
			string kick = null, notice = null;
			NetworkMain.Instance.SetupErrorMessageCallback(r => error = r);
			NetworkMain.Instance.SetupAllClientKickCallback((r, p) => kick = (string)p);
			NetworkMain.Instance.SetupAllClientNotifyCallback((r, p) => notice = (string)p);
			Fx.Server.NotifyError(100);
			Fx.Server.NoticeAll("maintenance soon");
			Fx.Server.KickAll("bye");
			Assert.True(Wait(() => error != -1 && kick != null && notice != null));
			Assert.Equal(100, error);
			Assert.Equal("maintenance soon", notice);
			Assert.Equal("bye", kick);
		}
	}
}
