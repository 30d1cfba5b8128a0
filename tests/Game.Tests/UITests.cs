using System.Collections.Generic;
using System.Reflection;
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

		Account Tester { get { return Fx.Server.Accounts["tester"]; } }

		/// <summary>Runs the start into the lobby (as J1), then gives the lobby controller the parts its
		/// prefabs hold: bare components under a kept, inactive holder, so they keep what is set.</summary>
		GameObject LobbyWithParts()
		{
			EnterLobby();
			GameObject holder = new GameObject("Prefabs");
			holder.SetActive(false);
			Object.DontDestroyOnLoad(holder);
			LobbyUIController ui = LobbyUIController.Inst;
			ui.mLoading = Part<UILoadingPanel>(holder);
			ui.mNamePanel = Part<UINamePanel>(holder);
			foreach (string label in new[] { "mLbHero", "mLbTrans", "mLbMerc1", "mLbMerc2" })
				Set(ui.mNamePanel, label, Part<UILabel>(holder));
			ui.bgMgr = Part<BackgroundMgr>(holder);
			ui.bgMgr.mSprBackground = Part<UISprite>(holder);
			Set(ui, "mMessageView", Part<MessageBox>(holder));
			TempCharacterController.Inst = Part<TempCharacterController>(holder);
			OperatorController.Inst = Part<OperatorController>(holder);
			Set(OperatorController.Inst, "Omove", Part<OperatorMove>(holder));
			return holder;
		}

		static T Part<T>(GameObject holder) where T : Component
		{
			GameObject go = new GameObject(typeof(T).Name);
			go.transform.parent = holder.transform;
			return go.AddComponent<T>();
		}

		const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static void Set(object o, string field, object value) { o.GetType().GetField(field, ANY).SetValue(o, value); }

		static object Get(object o, string field) { return o.GetType().GetField(field, ANY).GetValue(o); }

		static void Invoke(object o, string method, params object[] args) { o.GetType().GetMethod(method, ANY).Invoke(o, args); }

		// A value and handler that write what the stack tells them into one log.
		class Rec : IUIStackable<string>, IUIStackChangedHandler<string, Rec>
		{
			public readonly List<string> Log = new List<string>();
			public bool AllowBack = true;
			public void onAddStack(string k) { Log.Add("add " + k); }
			public void onPopStack(string k) { Log.Add("pop " + k); }
			public void onTopRegistered(string k) { Log.Add("top " + k); }
			public void onTopReleased(string k) { Log.Add("untop " + k); }
			public void onAddUI(string k, Rec v) { }
			public void onPopUI(string k, Rec v) { }
			public void onSetClosed(string k, Rec v) { Log.Add("close " + k); }
			public void onSetOpened(string k, Rec v) { Log.Add("open " + k); }
			public bool canGoPrev(string k, Rec v) { return AllowBack; }
			public string Take() { string s = string.Join(",", Log); Log.Clear(); return s; }
		}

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
			Assert.Equal("add A,open A,top A,untop A,add B,open B,top B,untop B,close A,close B,add C,open C,top C", r.Take());

			// Under C lies B, added over A: both open again, bottom first.
			s.goPrev();
			Assert.Equal("untop C,close C,pop C,open A,open B,top B", r.Take());
			s.goPrev();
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
			r.Take();

			// B, covered by C, was released then; it is not released again when popped.
			s.setUI("A", StackOption.HideBackStack);
			Assert.Equal("untop C,close C,pop C,pop B,open A,top A", r.Take());

			s.setUI("X", StackOption.HideBackStack);
			Assert.Equal(1, s.count);
			Assert.Equal("", r.Take());

			s.setUI("B", StackOption.HideBackStack);
			r.AllowBack = false;
			s.goPrev();
			Assert.Equal("B", s.topKey);
			s.goPrevForced();
			Assert.Equal("A", s.topKey);

			s.setUI("B", StackOption.HideBackStack);
			r.Take();
			s.setUI("C", StackOption.ClearStack);
			Assert.Equal("untop B,close B,pop B,pop A,add C,open C,top C", r.Take());
			Assert.Equal(1, s.count);
			Assert.True(s.CheckUI("A"));
		}

		[Fact]
		public void Worldmap_StageNumbersAgreeWithTheStageTable()
		{
			Assert.Equal(1, WorldmapManager.GetStageTheme(10));
			Assert.Equal(2, WorldmapManager.GetStageTheme(11));
			Assert.Equal(15, WorldmapManager.GetStageTheme(150));
			Assert.Equal(0, WorldmapManager.GetStageTheme(151));
			Assert.Equal(0, WorldmapManager.GetStageTheme(1001));
			Assert.Equal(15, WorldmapManager.GetStageTheme(3015));
			Assert.True(WorldmapManager.GetIsBossStage(20));
			Assert.False(WorldmapManager.GetIsBossStage(2010));
			Assert.Equal(13, WorldmapManager.GetStageIdFromThemeIdxAndStageIdx(2, 3));
			Assert.Equal("2-3", WorldmapManager.GetStageStringFromStageId(13));
			Assert.Equal("1-10", WorldmapManager.GetStageStringFromStageId(10));
			Assert.Equal(2001, WorldmapManager.GetLowSpecialDungeonIdFromThemeIndex(1));
			Assert.Equal(3001, WorldmapManager.GetHighSpecialDungeonIdFromThemeIndex(1));
			Assert.False(WorldmapManager.IsSpecialStageId(1001));
			Assert.True(WorldmapManager.IsDailyDungeon(1001));

			StageTblMgr.PTR.Init();
			foreach (StageTbl st in StageTblMgr.PTR.LISTS.Values)
				if (!WorldmapManager.IsDailyDungeon(st.i_id) && st.i_id != 2222 && st.i_id != 9001)
					Assert.Equal(st.itheme, WorldmapManager.GetStageTheme(st.i_id));

			// The next stage follows the last cleared story stage; special dungeons don't count.
			Assert.Equal(1, WorldmapManager.GetNetxtStageTableId(0));
			InfoMgr.PTR.AddThemeInfo(new ThemeInfo { iThemeId = 1 });
			foreach (int id in new[] { 1, 2, 2001 })
				InfoMgr.PTR._pWorldmapInfo.UpdateStageInfo(1, new StageInfo { iStageID = id });
			Assert.Equal(3, WorldmapManager.GetNetxtStageTableId(0));
			Assert.Equal(1, InfoMgr.PTR.GetLastThemeIndex());
		}

		[Fact]
		public void J7_DeveloperViewsGrantItemsAndCheatClear()
		{
			GameObject holder = LobbyWithParts();
			ItemInfo potions = InfoMgr.PTR.GetItemInfoFromItemId(1);
			int before = potions.iCount;
			Part<CheatViewForDev>(holder).OnClickBtnEtc(new GameObject("btnHpPotionBig"));
			Assert.True(Wait(() => potions.iCount == before + 100));

			// An equipment piece does not stack: the new view's x1 button makes one more.
			int count = InfoMgr.PTR._lsItemInfos.Count;
			CheatViewForDevNew view = Part<CheatViewForDevNew>(holder);
			Set(view, "_iSelectItemId", 21130362);
			Invoke(view, "onClickBtn", new GameObject("btn_1"), UIEffectSound.NONE);
			Assert.True(Wait(() => InfoMgr.PTR._lsItemInfos.Count == count + 1));

			int result;
			Call<ByteArray>(cb => NetworkMain.Instance.Stage_RequestStageClearCheat(1, (r, p) => cb(r, p)), out result);
			Assert.Equal(0, result);
		}

		[Fact]
		public void J7_ItemGrantRefusesUnknownItemsAndAFullInventory()
		{
			Assert.Equal(0, Login("tester", "tester1"));
			int result;
			Call<object>(cb => NetworkMain.Instance.Item_RequestItemNew(999999, 1, (r, p) => cb(r, p)), out result);
			Assert.Equal((int)eSE_TYPE.eSE_ItemInfoFailed_NotExist, result);

			int max;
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

		/// <summary>Enters the lobby as the program does and waits for the loader to finish: it renames its
		/// object and removes itself.</summary>
		static string Home()
		{
			EnterLobby();
			GameObject loader = null;
			Assert.True(Wait(() => (loader = GameObject.Find("LobbyUIController")) != null && loader.GetComponent<LobbySceneLoader>() == null), "lobby not loaded");
			return Program.Show();
		}

		[Fact]
		public void J8_LobbyShowsTheAccountAndItsScreensOpenAndCloseThroughTheStack()
		{
			string home = Home();
			AccountInfo account;
			lock (Fx.Server.SyncRoot) account = Tester.Info;
			Assert.Contains(UI + "00.LobbyPanel/m_lbGold \"" + account.iGold + "\"", home);
			Assert.Contains(UI + "00.LobbyPanel/m_lbJewelry \"" + account.iCash + "\"", home);
			Assert.Contains(UI + "00.LobbyPanel/m_lbKeyCount \"" + account.iStamina + "/", home);
			Assert.Contains(UI + "00.LobbyPanel/_lbLevelName \"LV." + account.iAccountLv + " Tester\"", home);
			// The story team's names over their models.
			HeroInfo hero = InfoMgr.PTR.GetHeroInfo(InfoMgr.PTR.GetStoryTeamInfo().iHero);
			Assert.Contains(UI + "00.NamePanel/lb_hero \"LV." + hero.iLv + " [93CDE4]" + hero.GetHeroName() + "[-]\"", home);
			Assert.Contains(UI + "99.MenuPanel/btn_adventure", home);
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
			Program.Command("click " + UI + "99.TopBarPanel/Anchor_TopLeft/btn_back");
			Assert.Equal(UIKey.Home, LobbyUIController.Inst.topKey);
			Assert.Null(Program.Find(UI + "99.TopBarPanel"));
		}

		[Fact]
		public void J8_EventNoticesShowBeforeTheAttendancePanel()
		{
			lock (Fx.Server.SyncRoot) Fx.Server.EventUrls.AddRange(new[] { "event/1.html", "event/2.html" });
			try
			{
				Home();
				Assert.True(Wait(() => Program.Find(MSG + "noticepanel") != null));
				Assert.Contains(MSG + "noticepanel/lbUrl \"event/1.html\"", Program.Show());
				Assert.Null(Program.Find(UI + "99.MenuPanel/LoginEventPanel"));
				Program.Command("click " + MSG + "noticepanel/btnClose");
				Assert.Contains(MSG + "noticepanel/lbUrl \"event/2.html\"", Program.Show());
				Program.Command("click " + MSG + "noticepanel/btnClose");
				Assert.Null(Program.Find(MSG + "noticepanel"));
				Assert.NotNull(Program.Find(UI + "99.MenuPanel/LoginEventPanel"));
			}
			finally
			{
				lock (Fx.Server.SyncRoot) Fx.Server.EventUrls.Clear();
			}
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
			Assert.False(Host.QuitRequested);

			Program.Command("back");
			Program.Command("click " + MSG + "QuestionBox/TwoButtonContainer/btn_negative");
			Assert.True(Host.QuitRequested);
		}

		[Fact]
		public void J9_WorldmapStartsASpecialDungeonAndAStoryStage()
		{
			lock (Fx.Server.SyncRoot)
			{
				Tester.Info.iStamina = 60;
				Tester.ThemeOf(1).iSpecialLowDungeonCnt = 0;
			}
			GameObject holder = LobbyWithParts();
			// Theme 1 as its stage clears leave it.
			InfoMgr.PTR._pWorldmapInfo.UpdateThemeInfo(1, new ThemeInfo { iThemeId = 1 });
			WorldmapStageInfo info = Part<WorldmapStageInfo>(holder);

			Enter(info, 2001);
			Assert.True(Wait(() => InfoMgr.PTR._pWorldmapInfo.lsTheme[0].iSpecialLowDungeonCnt == 1));

			InfoMgr.PTR._pWorldmapInfo.IsFirstPlay = false;
			LoadScene.TargetSceneName = string.Empty;
			Enter(info, 1);
			Assert.True(Wait(() => LoadScene.TargetSceneName == "Stage_01"));
			Assert.True(InfoMgr.PTR._pWorldmapInfo.IsFirstPlay);
			lock (Fx.Server.SyncRoot) Assert.Equal(60 - 12, Tester.Info.iStamina);
		}

		// As OpenStageInfoPopup keeps the stage, then the team check popup's start with the theme.
		static void Enter(WorldmapStageInfo info, int stageId)
		{
			Set(info, "_iStageId", stageId);
			Set(info, "_iThemeIdx", WorldmapManager.GetStageTheme(stageId));
			Invoke(info, "DungeonEnter", WorldmapManager.GetStageTheme(stageId));
		}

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
			lock (Fx.Server.SyncRoot) { stamina = Tester.Info.iStamina; Tester.Info.iStamina = 5; }
			try
			{
				Assert.Equal((int)eSE_TYPE.eSE_Stage_LimitStamina, PlayStart(1));
				lock (Fx.Server.SyncRoot) Assert.Equal(5, Tester.Info.iStamina);
			}
			finally
			{
				lock (Fx.Server.SyncRoot) Tester.Info.iStamina = stamina;
			}
		}

		[Fact]
		public void J10_TreasureUseMarksTheThemeTreasureUsed()
		{
			lock (Fx.Server.SyncRoot) Tester.ThemeOf(1).eStageTreasure2 = StageUseState.Open;
			GameObject holder = LobbyWithParts();
			InfoMgr.PTR._pWorldmapInfo.UpdateThemeInfo(1, new ThemeInfo { iThemeId = 1, eStageTreasure2 = StageUseState.Open });
			StageRewardPopup popup = Part<StageRewardPopup>(holder);
			Set(popup, "m_iThemeId", 1);
			Set(popup, "m_eRewardType", StageRewardPopup.eREWARD_TYPE.STAGE_REWARD_2);
			popup.onJJSoundClick(new GameObject("btnReceive"), UIEffectSound.NONE);
			Assert.True(Wait(() => InfoMgr.PTR.GetThemeInfo(1).eStageTreasure2 == StageUseState.Used));
			Assert.True(((MessageBox)Get(LobbyUIController.Inst, "mMessageView")).IsActive());

			// Used, closed and unknown treasures are refused.
			int result;
			ReceiveUse(1, 2, out result);
			Assert.Equal((int)eSE_TYPE.eSE_StageUseTreasureFailed_AlreadyReward, result);
			lock (Fx.Server.SyncRoot) Tester.ThemeOf(1).eStarTreasure3 = StageUseState.Disable;
			ReceiveUse(1, 5, out result);
			Assert.Equal((int)eSE_TYPE.eSE_StageUseTreasureFailed_LimitState, result);
			ReceiveUse(1, 6, out result);
			Assert.Equal((int)eSE_TYPE.eSE_StageUseTreasureFailed_RewardKind, result);
			ReceiveUse(99, 1, out result);
			Assert.Equal((int)eSE_TYPE.eSE_StageUseTreasureFailed_NotExistInfo, result);
		}

		static void ReceiveUse(int theme, int kind, out int result)
		{
			Call<ByteArray>(cb => NetworkMain.Instance.Stage_RequestStageUseTreasure(theme, kind, (r, p) => cb(r, p)), out result);
		}
	}
}
