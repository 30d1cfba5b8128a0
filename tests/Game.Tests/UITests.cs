/*
 * Checks the lobby's UI stack controller, the world map's stage-number arithmetic and the
 * developer, lobby, world-map and treasure screens. The screens are driven with Program.Command
 * clicks and checked against Program.Show's listing of object paths and label texts. Rec records
 * each stack callback into one log, so a test can compare the exact order of calls, and Take
 * returns that log and clears it. Tests that change the shared "tester" account on the fixture's
 * server do so under Fx.Server.SyncRoot and put the old value back in finally. Home does the same
 * for the tutorial list, which Dispose restores after the test. Direct requests go through Call
 * and read the callback's result code through out.
 */
using System.Collections.Generic;
using Nettention.Proud;
using StandInServer;
using UIStackNamespace;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>J7 developer views, J8 lobby navigation, J9 stage start from the world map, J10 stage
	/// treasures; the UI stack's rules and the world map's stage numbers.</summary>
	public class UITests : GameTest
	{
		public UITests(GameFixture fx) : base(fx) { }

		/// <summary>
		/// Reads the server's live account on each use, so reads and writes made while the client
		/// is active are taken under Fx.Server.SyncRoot.
		/// </summary>
		Account Tester { get { return Fx.Server.Accounts["tester"]; } }

		// A value and handler that write what the stack tells them into one log.
		class Rec : IUIStackable<string>, IUIStackChangedHandler<string, Rec>
		{
			public readonly List<string> Log = new List<string>();
			/// <summary>
			/// canGoPrev returns this value, so a test can make goPrev refuse to pop.
			/// </summary>
			public bool AllowBack = true;
			public void onAddStack(string k) { Log.Add("add " + k); }
			public void onPopStack(string k) { Log.Add("pop " + k); }
			public void onTopRegistered(string k) { Log.Add("top " + k); }
			public void onTopReleased(string k) { Log.Add("untop " + k); }
			/// <summary>
			/// Neither of these is logged, so the log holds only stack, top and open or close
			/// events.
			/// </summary>
			public void onAddUI(string k, Rec v) { }
			public void onPopUI(string k, Rec v) { }
			public void onSetClosed(string k, Rec v) { Log.Add("close " + k); }
			public void onSetOpened(string k, Rec v) { Log.Add("open " + k); }
			public bool canGoPrev(string k, Rec v) { return AllowBack; }
			/// <summary>
			/// Each assertion sees only the events since the previous Take; it gives "" when there
			/// were none.
			/// </summary>
			public string Take() { string s = string.Join(",", Log); Log.Clear(); return s; }
		}

		/// <summary>
		/// Each key is registered with r as both value and handler. A key never registered is
		/// ignored by setUI (see X below).
		/// </summary>
		static UIStackController<string, Rec> Stack(Rec r, params string[] keys)
		{
			UIStackController<string, Rec> s = UIStackController<string, Rec>.create("test", r);
			foreach (string k in keys) s.registerUI(k, r);
			return s;
		}

		[Fact]
		public void Stack_HideBackStackClosesBelowAddToKeepsItOpenAndBackReopens()
		{
			Rec r = new Rec();
			UIStackController<string, Rec> s = Stack(r, "A", "B", "C");
			s.setUI("A", StackOption.ClearStack);
			s.setUI("B", StackOption.AddTo);
			s.setUI("C", StackOption.HideBackStack);
			// Trace: ClearStack opens and adds A. AddTo opens B without closing A. HideBackStack
			// closes both A and B before it opens C. Each new top first releases the old one.
			Assert.Equal("open A,add A,top A,untop A,open B,add B,top B,untop B,close A,close B,open C,add C,top C", r.Take());

			// Under C lies B, added over A: both open again, bottom first.
			s.goPrev();
			Assert.Equal("untop C,close C,pop C,open A,open B,top B", r.Take());
			s.goPrev();
			// A was never closed when B was added over it, so popping B only makes A the top
			// again, with no open.
			Assert.Equal("untop B,close B,pop B,top A", r.Take());
			Assert.Equal("A", s.topKey);
			Assert.Equal(1, s.count);
		}

		[Fact]
		public void Stack_LowerKeyPopsDownClearStackEmptiesAndBackAsksTheHandler()
		{
			Rec r = new Rec();
			UIStackController<string, Rec> s = Stack(r, "A", "B", "C");
			s.setUI("A", StackOption.ClearStack);
			s.setUI("B", StackOption.HideBackStack);
			s.setUI("C", StackOption.HideBackStack);
			// Clears the setup events so the next assertion sees only what the following call
			// causes.
			r.Take();

			// B, covered by C, was released then; it is not released again when popped.
			s.setUI("A", StackOption.HideBackStack);
			// Setting a key that is already lower pops everything above it and reopens it; A is
			// made top without being added again, so the stack holds A alone.
			Assert.Equal("untop C,close C,pop C,pop B,open A,top A", r.Take());

			// X was never registered: the stack is unchanged and no callback runs.
			s.setUI("X", StackOption.HideBackStack);
			Assert.Equal(1, s.count);
			Assert.Equal("", r.Take());

			s.setUI("B", StackOption.HideBackStack);
			r.AllowBack = false;
			// With canGoPrev false, goPrev leaves B on top; goPrevForced pops it regardless of the
			// handler.
			s.goPrev();
			Assert.Equal("B", s.topKey);
			s.goPrevForced();
			Assert.Equal("A", s.topKey);

			s.setUI("B", StackOption.HideBackStack);
			r.Take();
			// ClearStack pops every entry, A at the bottom included, before C is added, which
			// leaves a count of 1.
			s.setUI("C", StackOption.ClearStack);
			Assert.Equal("untop B,close B,pop B,pop A,open C,add C,top C", r.Take());
			Assert.Equal(1, s.count);
			// CheckUI still reports A after A has been popped, so its answer does not depend on A
			// being on the stack.
			Assert.True(s.CheckUI("A"));
		}

		[Fact]
		public void Worldmap_StageNumbersAgreeWithTheStageTable()
		{
			// The asserted values fit the rule theme = (id - 1) / 10 + 1 for story stages 1 to
			// 150: 10 gives 1, 11 gives 2 and 150 gives 15. Ids 151 and 1001 give 0, while 3015
			// gives 15.
			Assert.Equal(1, WorldmapManager.GetStageTheme(10));
			Assert.Equal(2, WorldmapManager.GetStageTheme(11));
			Assert.Equal(15, WorldmapManager.GetStageTheme(150));
			Assert.Equal(0, WorldmapManager.GetStageTheme(151));
			Assert.Equal(0, WorldmapManager.GetStageTheme(1001));
			Assert.Equal(15, WorldmapManager.GetStageTheme(3015));
			Assert.True(WorldmapManager.GetIsBossStage(20));
			Assert.False(WorldmapManager.GetIsBossStage(2010));
			// Worked example: theme 2, stage 3 gives (2 - 1) * 10 + 3 = 13, shown as "2-3".
			Assert.Equal(13, WorldmapManager.GetStageIdFromThemeIdxAndStageIdx(2, 3));
			Assert.Equal("2-3", WorldmapManager.GetStageStringFromStageId(13));
			Assert.Equal("1-10", WorldmapManager.GetStageStringFromStageId(10));
			Assert.Equal(2001, WorldmapManager.GetLowSpecialDungeonIdFromThemeIndex(1));
			Assert.Equal(3001, WorldmapManager.GetHighSpecialDungeonIdFromThemeIndex(1));
			Assert.False(WorldmapManager.IsSpecialStageId(1001));
			Assert.True(WorldmapManager.IsDailyDungeon(1001));

			// Every table row except daily dungeons and ids 2222 and 9001 must agree with the
			// arithmetic above.
			StageTblMgr.PTR.Init();
			foreach (StageTbl st in StageTblMgr.PTR.LISTS.Values)
				if (!WorldmapManager.IsDailyDungeon(st.i_id) && st.i_id != 2222 && st.i_id != 9001)
					Assert.Equal(st.itheme, WorldmapManager.GetStageTheme(st.i_id));

			// The next stage follows the last cleared story stage; special dungeons don't count.
			Assert.Equal(1, WorldmapManager.GetNetxtStageTableId(0));
			// Theme 1 now records stages 1, 2 and 2001 as cleared. The next stage is 3 because the
			// special dungeon 2001 is skipped. This writes into the shared InfoMgr.PTR without any
			// login.
			InfoMgr.PTR.AddThemeInfo(new ThemeInfo { iThemeId = 1 });
			foreach (int id in new[] { 1, 2, 2001 })
				InfoMgr.PTR._pWorldmapInfo.UpdateStageInfo(1, new StageInfo { iStageID = id });
			Assert.Equal(3, WorldmapManager.GetNetxtStageTableId(0));
			Assert.Equal(1, InfoMgr.PTR.GetLastThemeIndex());
		}

		const string CHEAT = "LobbyNGUIRoot/Cam03.UI/CheatViewForDev/";
		const string MESSAGE = "LobbyNGUIRoot/Cam06.Message/MessageBox/";

		[Fact]
		public void J7_DeveloperToolsGrantItemsWithTheResultOnScreen()
		{
			EnterLobby();
			// The developer view does not exist until the background mushroom is clicked.
			Assert.DoesNotContain("CheatViewForDev", Program.Show());
			Program.Command("click LobbyNGUIRoot/Cam01.Background/scroller/spr_mushrooms");
			Assert.Contains(CHEAT + "mPwdView", Program.Show());

			// By table id and count, then by a group's button (100 of it).
			int potions = InfoMgr.PTR.GetItemInfoFromItemId(4).iCount;
			// "4/7" means table id 4 and a count of 7.
			Program.Command("type " + CHEAT + "mIpTblId 4/7");
			Program.Command("click " + CHEAT + "Tools/Etc/btnOk");
			// The count must rise by exactly 7 over the value read before the grant.
			Assert.True(Wait(() => InfoMgr.PTR.GetItemInfoFromItemId(4).iCount == potions + 7));
			Assert.Contains(MESSAGE + "lb_msg \"Created Exp Potion L\"", Program.Show());
			int hp = InfoMgr.PTR.GetItemInfoFromItemId(1).iCount;
			Program.Command("click " + CHEAT + "Tools/Etc/btnHpPotionBig");
			Assert.True(Wait(() => InfoMgr.PTR.GetItemInfoFromItemId(1).iCount == hp + 100));
			// The server's own stack of item 1 must match the client's count, which is read under
			// the server lock.
			lock (Fx.Server.SyncRoot) Assert.Equal(hp + 100, Tester.Items.Find(i => i.iTableID == 1).iCount);

			// An id with no table row is refused before any request.
			Program.Command("type " + CHEAT + "mIpTblId 999999/1");
			// No request is sent, so the message can be checked at once without a Wait.
			Program.Command("click " + CHEAT + "Tools/Etc/btnOk");
			Assert.Contains(MESSAGE + "lb_msg \"Fail Find Item\"", Program.Show());

			// The item list view, as the lobby panel's developer button opens it: the first item, x1.
			LobbyUIController.Inst.setUI(UIKey.DevNew, StackOption.HideBackStack);
			string list = "LobbyNGUIRoot/Cam03.UI/cheatviewfordevnew/";
			Assert.True(Wait(() => Program.Find(list + "ScrollView/Grid/Item 0-0") != null));
			// OnClick is sent straight to the first slot of the grid once it exists.
			Program.Find(list + "ScrollView/Grid/Item 0-0").SendMessage("OnClick");
			Assert.Contains(list + "lbItemName \"HP Potion L\"", Program.Show());
			hp = InfoMgr.PTR.GetItemInfoFromItemId(1).iCount;
			Program.Command("click " + list + "Buttons/btn_1");
			Assert.True(Wait(() => InfoMgr.PTR.GetItemInfoFromItemId(1).iCount == hp + 1));
		}

		[Fact]
		public void J7_ItemGrantRefusesUnknownItemsAndAFullInventory()
		{
			// Login gives 0 on success, and each later request needs that session.
			Assert.Equal(0, Login("tester", "tester1"));
			int result;
			Call<object>(cb => NetworkMain.Instance.Item_RequestItemNew(999999, 1, (r, p) => cb(r, p)), out result);
			Assert.Equal((int)eSE_TYPE.eSE_ItemInfoFailed_NotExist, result);

			int max;
			// With the cap equal to the current item count, no further slot is free; the old cap
			// is saved and restored in finally.
			lock (Fx.Server.SyncRoot) { max = Tester.Info.iItemInventoryMax; Tester.Info.iItemInventoryMax = Tester.Items.Count; }
			try
			{
				Call<object>(cb => NetworkMain.Instance.Item_RequestItemNew(22130361, 1, (r, p) => cb(r, p)), out result);
				Assert.Equal((int)eSE_TYPE.eSE_Item_Inventory_Max, result);
				// A stack still grows.
				ItemInfo stack = Call<object>(cb => NetworkMain.Instance.Item_RequestItemNew(4, 2, (r, p) => cb(r, p)), out result) as ItemInfo;
				Assert.Equal(0, result);
				lock (Fx.Server.SyncRoot) Assert.Equal(Tester.Items.Find(i => i.iTableID == 4).iCount, stack.iCount);
			}
			finally
			{
				lock (Fx.Server.SyncRoot) Tester.Info.iItemInventoryMax = max;
			}
		}

		const string UI = "LobbyNGUIRoot/Cam03.UI/", MSG = "LobbyNGUIRoot/Cam06.Message/";

		/// <summary>
		/// The tester's tutorial list from before Home; it stays null when Home was not called, so
		/// Dispose then restores nothing.
		/// </summary>
		List<int> m_tutorials;

		/// <summary>Enters the lobby as the program does, as a player who has cleared the tutorials (a playing
		/// tutorial holds the back key), and waits for the loader to finish: it renames its object and
		/// removes itself.</summary>
		string Home()
		{
			lock (Fx.Server.SyncRoot)
			{
				// The list is copied before the Clear below, which would otherwise empty the saved
				// values too.
				m_tutorials = new List<int>(Tester.Tutorials);
				Tester.Tutorials.Clear();
				// Every key of the tutorial table is marked as done, so no tutorial holds the back
				// key.
				Tester.Tutorials.AddRange(TutorialTblMgr.PTR.LISTS.Keys);
			}
			EnterLobby();
			GameObject loader = null;
			// Loading counts as done once an object named LobbyUIController exists with no
			// LobbySceneLoader left on it.
			Assert.True(Wait(() => (loader = GameObject.Find("LobbyUIController")) != null && loader.GetComponent<LobbySceneLoader>() == null), "lobby not loaded");
			return Program.Show();
		}

		public override void Dispose()
		{
			// The account is restored before the base class tears down.
			if (m_tutorials != null)
				lock (Fx.Server.SyncRoot) { Tester.Tutorials.Clear(); Tester.Tutorials.AddRange(m_tutorials); }
			base.Dispose();
		}

		[Fact]
		public void J8_LobbyShowsTheAccountAndItsScreensOpenAndCloseThroughTheStack()
		{
			string home = Home();
			AccountInfo account;
			lock (Fx.Server.SyncRoot) account = Tester.Info;
			Assert.Contains(UI + "00.LobbyPanel/m_lbGold \"" + account.iGold + "\"", home);
			Assert.Contains(UI + "00.LobbyPanel/m_lbJewelry \"" + account.iCash + "\"", home);
			// Stamina is shown as a value and a slash, so only that prefix is checked.
			Assert.Contains(UI + "00.LobbyPanel/m_lbKeyCount \"" + account.iStamina + "/", home);
			Assert.Contains(UI + "00.LobbyPanel/_lbLevelName \"LV." + account.iAccountLv + " Tester\"", home);
			// The story team's names over their models.
			HeroInfo hero = InfoMgr.PTR.GetHeroInfo(InfoMgr.PTR.GetStoryTeamInfo().iHero);
			// The hero's name is wrapped in the label's colour tags [93CDE4] and [-].
			Assert.Contains(UI + "00.NamePanel/lb_hero \"LV." + hero.iLv + " [93CDE4]" + hero.GetHeroName() + "[-]\"", home);
			Assert.Contains(UI + "99.MenuPanel/btn_adventure", home);
			// The top bar is absent at home; it appears only over the other screens.
			Assert.DoesNotContain(UI + "99.TopBarPanel", home);

			// The attendance panel opened with the lobby; a tap on its background closes it.
			Program.Command("click " + UI + "99.MenuPanel/LoginEventPanel/Base/spFadeBg");
			Assert.Null(Program.Find(UI + "99.MenuPanel/LoginEventPanel"));

			// The developer view (the mushroom in the background) goes over home with the top bar.
			Program.Command("click LobbyNGUIRoot/Cam01.Background/scroller/spr_mushrooms");
			Assert.Equal(UIKey.Dev, LobbyUIController.Inst.topKey);
			string dev = Program.Show();
			Assert.Contains(UI + "CheatViewForDev", dev);
			Assert.Contains(UI + "99.TopBarPanel/m_lbGold \"" + account.iGold + "\"", dev);
			Assert.DoesNotContain(UI + "99.MenuPanel", dev);
			Program.Command("back");
			Assert.Equal(UIKey.Home, LobbyUIController.Inst.topKey);
			Assert.NotNull(Program.Find(UI + "99.MenuPanel"));
			Assert.Null(Program.Find(UI + "CheatViewForDev"));

			// The top bar's back button does the same.
			Program.Command("click LobbyNGUIRoot/Cam01.Background/scroller/spr_mushrooms");
			// Clicking the top bar's back button has the same effect as the back command: home is
			// on top and the top bar is gone.
			Program.Command("click " + UI + "99.TopBarPanel/Anchor_TopLeft/btn_back");
			Assert.Equal(UIKey.Home, LobbyUIController.Inst.topKey);
			Assert.Null(Program.Find(UI + "99.TopBarPanel"));
		}

		[Fact]
		public void J8_MenuButtonsOpenTheirScreensOverHome()
		{
			Home();
			Program.Command("click " + UI + "99.MenuPanel/LoginEventPanel/Base/spFadeBg");
			// Each pair gives a menu button and the stack key it must put on top. Every screen is
			// opened from home and closed with back before the next one.
			var screens = new (string, UIKey)[] { ("btn_fight", UIKey.Stadium), ("btnParm", UIKey.FarmLobby), ("btn_adventure", UIKey.Worldmap),
				("btnRandomShop", UIKey.TRADE_SHOP_NORMAL), ("btnSummonShop", UIKey.TOTAL_SHOP), ("btnInventory", UIKey.Inven),
				("btnHero", UIKey.TEAMMANAGE), ("btnTeam", UIKey.Team) };
			foreach (var (button, key) in screens)
			{
				Program.Command("click " + UI + "99.MenuPanel/" + button);
				Assert.Equal(key, LobbyUIController.Inst.topKey);
				Assert.NotNull(Program.Find(UI + "99.TopBarPanel"));
				Program.Command("back");
				Assert.Equal(UIKey.Home, LobbyUIController.Inst.topKey);
			}
		}

		[Fact]
		public void J8_BackFromTheMercenaryScreenKeepsTheHomeItSet()
		{
			Home();
			Program.Command("click " + UI + "99.MenuPanel/LoginEventPanel/Base/spFadeBg");
			Program.Command("click " + UI + "99.MenuPanel/btnMercenary");
			// The only check on the mercenary screen is that something other than Home is on top.
			Assert.NotEqual(UIKey.Home, LobbyUIController.Inst.topKey);
			Program.Command("back");
			string home = Program.Show();
			Assert.Contains(UI + "00.LobbyPanel/m_lbGold", home);
			Assert.Contains(UI + "99.MenuPanel/btnMercenary", home);
			// Home is still on the stack: the next back asks before quitting.
			Program.Command("back");
			Assert.Contains(MSG + "QuestionBox/lb_msg \"" + Localize.Get("lobby_msg_quit_game") + "\"", Program.Show());
		}

		[Fact]
		public void J8_BuyQuestionOpensOverATradeShopAndItsCancelBuysNothing()
		{
			Home();
			Program.Command("click " + UI + "99.MenuPanel/LoginEventPanel/Base/spFadeBg");
			Program.Command("click " + UI + "99.MenuPanel/btnRandomShop");
			Program.Command("click " + UI + "normaltradeshop/ItemGrid/Item1/btnBuy");
			// The name is read from the slot whose buy button was clicked, and it must reappear in
			// the question box.
			string name = Program.Find(UI + "normaltradeshop/ItemGrid/Item1/lbItemName").GetComponent<UILabel>().text;
			Assert.Contains(MSG + "BuyQuestionBox/lbItemName \"" + name + "\"", Program.Show());
			// Gold and item count from before the cancel, to prove that nothing was bought.
			int gold = InfoMgr.PTR._kAccountInfo.iGold, items = InfoMgr.PTR._lsItemInfos.Count;
			Program.Command("click " + MSG + "BuyQuestionBox/btnCancle");
			Assert.Null(Program.Find(MSG + "BuyQuestionBox"));
			Assert.Equal(UIKey.TRADE_SHOP_NORMAL, LobbyUIController.Inst.topKey);
			Assert.Equal(gold, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(items, InfoMgr.PTR._lsItemInfos.Count);
		}

		[Fact]
		public void J8_EventNoticesShowBeforeTheAttendancePanel()
		{
			// The seed's event notices, at the start as the program makes it.
			Program.StoreLogin("tester", "tester1");
			Program.RegisterScenes();
			Application.LoadLevel(Program.FIRST_SCENE);
			Assert.True(Wait(() => Program.Find(MSG + "noticepanel") != null, 30f));
			Assert.Contains(MSG + "noticepanel/lbUrl \"event/1.html\"", Program.Show());
			Assert.Null(Program.Find(UI + "99.MenuPanel/LoginEventPanel"));
			Program.Command("click " + MSG + "noticepanel/btnClose");
			Assert.Contains(MSG + "noticepanel/lbUrl \"event/2.html\"", Program.Show());
			Program.Command("click " + MSG + "noticepanel/btnClose");
			Assert.Null(Program.Find(MSG + "noticepanel"));
			Assert.NotNull(Program.Find(UI + "99.MenuPanel/LoginEventPanel"));
		}

		[Fact]
		public void J8_BackAtHomeAsksBeforeQuitting()
		{
			Home();
			Program.Command("back");
			Assert.Contains(MSG + "QuestionBox/lb_msg \"" + Localize.Get("lobby_msg_quit_game") + "\"", Program.Show());
			// Its positive button is labelled cancel: the question closes and home stays.
			Program.Command("click " + MSG + "QuestionBox/TwoButtonContainer/btn_positive");
			Assert.Null(Program.Find(MSG + "QuestionBox"));
			// The quit question must leave Host.QuitRequested false here; only the negative button
			// sets it.
			Assert.False(Host.QuitRequested);

			Program.Command("back");
			Program.Command("click " + MSG + "QuestionBox/TwoButtonContainer/btn_negative");
			Assert.True(Host.QuitRequested);
		}

		const string WORLDMAP = "LobbyNGUIRoot/Cam03.UI/worldmappanel/";

		/// <summary>Into the lobby and onto the world map through the menu.</summary>
		static void Worldmap()
		{
			EnterLobby();
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btn_adventure");
			Assert.Contains(WORLDMAP + "Theme/lbThemeName", Program.Show());
		}

		[Fact]
		public void J9_WorldmapShowsTheThemesStagesAndStartsAStageThroughTheTeamCheck()
		{
			int stamina;
			// Stamina from before the start, to check the charge of 6 below.
			lock (Fx.Server.SyncRoot) stamina = Tester.Info.iStamina;
			Worldmap();
			// The account's next stage (1) is open; the later ones are locked.
			string map = Program.Show(), name;
			Assert.Contains(WORLDMAP + "Theme/lbThemeName \"1. " + StringMgr.PTR.GetThemeName(1, out name) + "\"", map);
			Assert.Contains(WORLDMAP + "Theme/Stage/Stage10/Base/lbStageIdx \"1-10\"", map);
			Assert.DoesNotContain(WORLDMAP + "Theme/Stage/Stage1/spLock", map);
			Assert.Contains(WORLDMAP + "Theme/Stage/Stage2/spLock", map);
			Assert.Contains(WORLDMAP + "Theme/StarBonus/lbBonusCount \"0/30\"", map);

			// The arrows page through the 15 themes, wrapping at both ends.
			Program.Command("click " + WORLDMAP + "Buttons/btnPrevMap");
			// Going back from theme 1 wraps around to theme 15.
			Assert.Contains(WORLDMAP + "Theme/Stage/Stage1/Base/lbStageIdx \"15-1\"", Program.Show());
			Program.Command("click " + WORLDMAP + "Buttons/btnNextMap");
			Assert.Contains(WORLDMAP + "Theme/Stage/Stage1/Base/lbStageIdx \"1-1\"", Program.Show());

			Program.Command("click " + WORLDMAP + "Theme/Stage/Stage1");
			string info = Program.Show();
			// The cost of x6 shown here is the same as the one in the team check popup and the one
			// the server deducts.
			Assert.Contains(WORLDMAP + "WorldmapStageInfo/Buttons/btnReadyBattle/lbNeedAmount \"x6\"", info);
			Assert.Contains(WORLDMAP + "WorldmapStageInfo/GridMonster/MonSlot1", info);
			Program.Command("click " + WORLDMAP + "WorldmapStageInfo/Buttons/btnReadyBattle");
			Assert.Contains("LobbyNGUIRoot/Cam06.Message/teamcheckpopup/Buttons/btnStartStory/lbValue \"x6\"", Program.Show());
			Program.Command("click LobbyNGUIRoot/Cam06.Message/teamcheckpopup/Buttons/btnStartStory");
			Assert.True(Wait(() => LoadScene.TargetSceneName == "Stage_01"));
			Assert.True(InfoMgr.PTR._pWorldmapInfo.IsFirstPlay);
			// The server charged exactly the displayed cost of 6.
			lock (Fx.Server.SyncRoot) Assert.Equal(stamina - 6, Tester.Info.iStamina);
		}

		/// <summary>
		/// Only the result code is returned; the reply's payload is dropped.
		/// </summary>
		static int PlayStart(int stageId)
		{
			int result;
			Call<ByteArray>(cb => NetworkMain.Instance.Stage_RequestStagePlayStart(stageId, (r, p) => cb(r, p)), out result);
			return result;
		}

		[Fact]
		public void J9_PlayStartRefusesUnknownStagesAndTooLittleStamina()
		{
			Assert.Equal(0, Login("tester", "tester1"));
			Assert.Equal((int)eSE_TYPE.eSE_Stage_TargetStageNotFound, PlayStart(99));
			int stamina;
			// 5 is below stage 1's cost of 6, so the start must be refused.
			lock (Fx.Server.SyncRoot) { stamina = Tester.Info.iStamina; Tester.Info.iStamina = 5; }
			try
			{
				Assert.Equal((int)eSE_TYPE.eSE_Stage_LimitStamina, PlayStart(1));
				// A refused start leaves the stamina untouched.
				lock (Fx.Server.SyncRoot) Assert.Equal(5, Tester.Info.iStamina);
			}
			finally
			{
				lock (Fx.Server.SyncRoot) Tester.Info.iStamina = stamina;
			}
		}

		[Fact]
		public void J10_TreasureAndStarBonusShowTheirRewardAndGiveIt()
		{
			int gold, cash, potions;
			lock (Fx.Server.SyncRoot)
			{
				// Opens stage treasure 1 and star treasure 1 of theme 1 on the server, and saves
				// the balances from before for the totals below.
				Tester.ThemeOf(1).eStageTreasure1 = Tester.ThemeOf(1).eStarTreasure1 = StageUseState.Open;
				gold = Tester.Info.iGold;
				cash = Tester.Info.iCash;
				potions = Tester.Items.Find(i => i.iTableID == 1).iCount;
			}
			Worldmap();
			// The first stage treasure: its package's three items, then the claim.
			Program.Command("click " + WORLDMAP + "Theme/BonusStage/Reward01");
			string popup = Program.Show();
			// The popup lists three amounts: 1000, 2 and 1.
			foreach (string amount in new[] { "1000", "2", "1" })
				Assert.Contains("/itemslot/lbAmount \"" + amount + "\"", popup);
			Program.Command("click " + WORLDMAP + "StageRewardPopup/Buttons/btnReceive");
			Assert.Contains(MESSAGE + "lb_msg \"" + Localize.Get("msg_receive_complete") + "\"", Program.Show());
			Program.Command("click " + MESSAGE + "btn_ok");
			string map = Program.Show();
			Assert.Contains(WORLDMAP + "Theme/BonusStage/Reward01/spClear", map);
			Assert.Equal(StageUseState.Used, InfoMgr.PTR.GetThemeInfo(1).eStageTreasure1);

			// The bronze star bonus: its icon goes once claimed.
			Program.Command("click " + WORLDMAP + "Theme/StarBonus/spBonusBronze");
			Program.Command("click " + WORLDMAP + "StageRewardPopup/Buttons/btnReceive");
			Program.Command("click " + MESSAGE + "btn_ok");
			Assert.DoesNotContain(WORLDMAP + "Theme/StarBonus/spBonusBronze", Program.Show());
			lock (Fx.Server.SyncRoot)
			{
				// Totals after both claims: 1000 + 3000 = 4000 more gold, 10 more cash and 2 more
				// of item 1.
				Assert.Equal(gold + 1000 + 3000, Tester.Info.iGold);
				Assert.Equal(cash + 10, Tester.Info.iCash);
				Assert.Equal(potions + 2, Tester.Items.Find(i => i.iTableID == 1).iCount);
			}

			// Used, closed and unknown treasures are refused, and give nothing.
			int result;
			// Kind 1 was just claimed, kind 5 is in the wrong state, kind 6 is refused as a reward
			// kind, and theme 99 has no info; each gets its own code.
			ReceiveUse(1, 1, out result);
			Assert.Equal((int)eSE_TYPE.eSE_StageUseTreasureFailed_AlreadyReward, result);
			ReceiveUse(1, 5, out result);
			Assert.Equal((int)eSE_TYPE.eSE_StageUseTreasureFailed_LimitState, result);
			ReceiveUse(1, 6, out result);
			Assert.Equal((int)eSE_TYPE.eSE_StageUseTreasureFailed_RewardKind, result);
			ReceiveUse(99, 1, out result);
			Assert.Equal((int)eSE_TYPE.eSE_StageUseTreasureFailed_NotExistInfo, result);
			// None of the refused requests changed the gold.
			lock (Fx.Server.SyncRoot) Assert.Equal(gold + 4000, Tester.Info.iGold);
		}

		/// <summary>
		/// Sends a theme and a treasure kind, and gives back only the result code.
		/// </summary>
		static void ReceiveUse(int theme, int kind, out int result)
		{
			Call<ByteArray>(cb => NetworkMain.Instance.Stage_RequestStageUseTreasure(theme, kind, (r, p) => cb(r, p)), out result);
		}
	}
}
