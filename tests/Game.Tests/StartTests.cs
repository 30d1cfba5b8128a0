/*
 * Drives the game's start through its scene sequence against the fixture's server, then checks
 * what the client stored or what it shows. Each test either stores a login or deletes the stored
 * one, registers the scenes and loads the first scene. It then polls with Wait until a scene name
 * or a label text matches. Label reads a label's text by object path, and StartWithoutLogin and
 * SignUp fill in and submit the title's membership form through Program.Command strings. Tests
 * that point the client at another port save EPIC_SERVER_PORT first and restore it in finally, so
 * later tests still reach the fixture's server.
 */
using System;
using StandInServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>J1 start, J2 sign-up, J3 connection events: through the program's start and the title's
	/// registered views.</summary>
	public class StartTests : GameTest
	{
		public StartTests(GameFixture fx) : base(fx) { }

		const string TitleMessage = "TitleNGUIRoot/MessageBox/lb_msg";
		const string LobbyMessage = "LobbyNGUIRoot/Cam06.Message/MessageBox/lb_msg";
		/// <summary>
		/// Object paths as Program.Find resolves them; Form ends with a slash so the form's child
		/// paths can be appended to it.
		/// </summary>
		const string Form = "TitleNGUIRoot/MembershipPopup/";

		/// <summary>The text of the active label at path, or null.</summary>
		static string Label(string path)
		{
			// A missing object, such as a closed message box, gives null here, which tests use to
			// prove a box has closed; a found object must carry a UILabel.
			GameObject go = Program.Find(path);
			return go != null ? go.GetComponent<UILabel>().text : null;
		}

		/// <summary>The program's start with no stored login, up to the title's sign-up form.</summary>
		static void StartWithoutLogin()
		{
			// Without the ID file the start finds no stored login, so the title shows the sign-up
			// form; File.Delete does nothing when the file is absent.
			System.IO.File.Delete(System.IO.Path.Combine(Application.persistentDataPath, "IDFile"));
			Program.RegisterScenes();
			Application.LoadLevel(Program.FIRST_SCENE);
			// Form commands are typed only after the title is loaded and the network layer reports
			// itself initialized.
			Assert.True(Wait(() => Application.loadedLevelName == "MainTitle" && NetworkMain.Instance.m_IsInitialized));
			// The version reply shows the form.
			Program.Command("wait 1");
		}

		static void SignUp(string id, string pw)
		{
			Program.Command("type " + Form + "Input/InputID " + id);
			Program.Command("type " + Form + "Input/InputPW " + pw);
			Program.Command("click " + Form + "Buttons/btnRegister");
		}

		[Fact]
		public void J1_StartRunsFromFirstSceneThroughLoginToLobby()
		{
			EnterLobby();
			// The client's copy must equal the server's seed account; lists are compared by count
			// only, not by content.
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
		public void J1_RefusedLoginShowsItsMessageOnTheTitle()
		{
			Program.StoreLogin("tester", "nope");
			Program.RegisterScenes();
			Application.LoadLevel(Program.FIRST_SCENE);
			// The expected text is the localization of the enum member's name.
			string expected = Localize.Get(eSE_TYPE.eSE_LoginFailed_PasswdNotMatch.ToString());
			Assert.True(Wait(() => Label(TitleMessage) == expected), "no message");
			// The extra wait makes sure no later scene change happens before the test checks that
			// the title stays and that no account info was stored.
			Program.Command("wait 1");
			Assert.Equal("MainTitle", Application.loadedLevelName);
			Assert.Null(InfoMgr.PTR._kAccountInfo);
		}

		[Fact]
		public void J2_SignUpOnTheTitleFormReachesTheLobby()
		{
			StartWithoutLogin();
			SignUp("signup7", "pw7");
			Assert.True(Wait(() => Application.loadedLevelName == "Lobby", 30f), "lobby not reached");
			// The server keeps the new account under the typed password, and a new account starts
			// at level 1.
			Assert.Equal("pw7", Fx.Server.Accounts["signup7"].Password);
			Assert.Equal(1, InfoMgr.PTR._kAccountInfo.iAccountLv);
		}

		[Fact]
		public void J2_RefusedIdsShowTheirMessageAndStayOnTheForm()
		{
			StartWithoutLogin();
			// The account count from before proves that the bad ID never reached the server.
			int accounts = Fx.Server.Accounts.Count;

			// MembershipPopup's own check: only letters and digits; nothing is sent.
			SignUp("bad id!", "pw7");
			Assert.Equal(Localize.Get("msg_llimited_create_nick_name"), Label(TitleMessage));
			Assert.Equal(accounts, Fx.Server.Accounts.Count);
			// Closing the box removes its label, so Label gives null and the next Wait can match
			// only the new message.
			Program.Command("click TitleNGUIRoot/MessageBox/btn_ok");
			Assert.Null(Label(TitleMessage));

			// The server's refusal of a taken ID comes back through the sign-up's own callback.
			SignUp("tester", "pw7");
			string taken = Localize.Get(eSE_TYPE.eSE_NewUserFailed_Exist.ToString());
			Assert.True(Wait(() => Label(TitleMessage) == taken), "no message");
			// The existing account keeps its password, so the refused sign-up did not overwrite
			// it.
			Assert.Equal("tester1", Fx.Server.Accounts["tester"].Password);
			// The register button is still found, so the form stays open.
			Assert.NotNull(Program.Find(Form + "Buttons/btnRegister"));
			Assert.Equal("MainTitle", Application.loadedLevelName);
		}

		[Fact]
		public void J3_ServerDownAtStartShowsNotConnected()
		{
			// Saved for the finally block; if the variable was unset, restoring null removes it
			// again.
			string port = Environment.GetEnvironmentVariable("EPIC_SERVER_PORT");
			try
			{
				// A port nobody listens on: the join fails (code 0).
				Environment.SetEnvironmentVariable("EPIC_SERVER_PORT", "1");
				Program.StoreLogin("tester", "tester1");
				Program.RegisterScenes();
				Application.LoadLevel(Program.FIRST_SCENE);
				// Unlike the other messages, this text is a constant and not a localization key.
				Assert.True(Wait(() => Label(TitleMessage) == Networks.Msg.SERVER_NOT_CONNECTED), "no message");
			}
			finally
			{
				Environment.SetEnvironmentVariable("EPIC_SERVER_PORT", port);
			}
		}

		[Fact]
		public void J3_ServerStoppedInTheLobbyShowsDisconnected()
		{
			// A second server, so that stopping it leaves the fixture's server running for the
			// other tests; using disposes it at the end.
			using (GameServer other = new GameServer())
			{
				other.Start();
				string port = Environment.GetEnvironmentVariable("EPIC_SERVER_PORT");
				try
				{
					// Set before EnterLobby so the client connects to the second server.
					Environment.SetEnvironmentVariable("EPIC_SERVER_PORT", other.Port.ToString());
					EnterLobby();
					other.Stop();
					Assert.True(Wait(() => Label(LobbyMessage) == Localize.Get("msg_disconnected_server")), "no message");
				}
				finally
				{
					Environment.SetEnvironmentVariable("EPIC_SERVER_PORT", port);
				}
			}
		}

		[Fact]
		public void J3_ServerPushesShowTheirMessagesInTheLobby()
		{
			EnterLobby();
			// Error code 100 pushed by the server is shown in the lobby as the
			// already-connected-account message.
			Fx.Server.NotifyError(100);
			Assert.True(Wait(() => Label(LobbyMessage) == Localize.Get("msg_login_already_connected_account")), "no error message");
			Fx.Server.KickAll("bye");
			// The kick's own text is shown verbatim.
			Assert.True(Wait(() => Label(LobbyMessage) == "bye"), "no kick message");
		}
	}
}
