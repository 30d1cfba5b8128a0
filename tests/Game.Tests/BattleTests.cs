using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BTree;
using BTree.Actions;
using Nettention.Proud;
using StandInServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>J12 stage clear, J13 in-stage extras, J14 fast battle, J15 daily and special dungeons; battle rules.</summary>
	public class BattleTests : GameTest
	{
		public BattleTests(GameFixture fx) : base(fx) { }

		Account Tester { get { return Fx.Server.Accounts["tester"]; } }

		static ByteArray Rmi(Action<NetworkMain.ReceiveEventRMI> send, out int result)
		{
			return Call<ByteArray>(cb => send((x, p) => cb(x, p)), out result);
		}

		static object Private(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
		}

		// A monster's blow past the hero's HP, as its attack collider sends it.
		static void Fell(Hero hero, Enemy mon)
		{
			hero.gameObject.SendMessage("SmDmg", new AtkHelper(mon, null, (int)AtkSkillType.PHYSICS, 0, 1000000, (int)ActorType.MON, 0f, 0f, 1f, mon.goMine, null, null));
		}

		[Fact]
		public void J13_ReviveWhenTheHeroFallsThenTheTimeLimitFailsTheStage()
		{
			Enemy mon = EnterStage();
			Assert.True(Wait(() => !StageMgr.PTR.GetGameStart(), 10f), "the stage's title still shows");
			Hero hero = TeamMgr.PTR.GetHero();
			int cash = InfoMgr.PTR._kAccountInfo.iCash;
			Fell(hero, mon);
			Assert.Equal(StateType.DEATH, hero._eState);
			Assert.True(Wait(() => Program.Find("ingameui/Camera/RevivalPopup") != null, 3f));
			Assert.Contains("ingameui/Camera/RevivalPopup/Ruby/lbhavingRubyCnt \"txt_having_ruby_count : " + cash + "\"", Program.Show());
			Program.Command("click ingameui/Camera/RevivalPopup/btnOk");
			Assert.True(Wait(() => Program.Find("ingameui/Camera/RevivalPopup") == null, 5f));
			Assert.Equal(cash - Const.RIVIAL_NEED_RUBY_AMOUNT, InfoMgr.PTR._kAccountInfo.iCash);
			Assert.Equal(Tester.Info.iCash, InfoMgr.PTR._kAccountInfo.iCash);
			Assert.Equal(hero.pStats.pMax.iHp, hero.pStats.iHp);

			// The time limit runs out (it counts hundredths, one a frame): one revival a stage is had, so the
			// stage says so and fails back to the world map. The mercenaries stop, or they clear the stage first.
			TeamMgr.PTR.SwitchMercenaryAi(false);
			StageMgr.PTR._mbUiConnector.StartTimeLimit(1);
			Assert.True(Wait(() => Program.Find("ingameui/Camera/messagebox/btn_ok") != null, 8f), Program.Show());
			Assert.Contains("ingameui/Camera/messagebox/lb_msg \"msg_return_to_lobby\"", Program.Show());
			Program.Command("click ingameui/Camera/messagebox/btn_ok");
			Assert.NotNull(Program.Find("ingameui/Camera/StageFailPanel"));
			List<string> scenes = new List<string>();
			Assert.True(Wait(() =>
			{
				if (scenes.Count == 0 || scenes[scenes.Count - 1] != Application.loadedLevelName) scenes.Add(Application.loadedLevelName);
				return Application.loadedLevelName == "Lobby";
			}, 20f));
			Assert.Equal(new[] { "Stage_01", "MainLoad", "Lobby" }, scenes);
		}

		[Fact]
		public void J13_GiveUpFromThePausePopup()
		{
			EnterStage();
			Assert.True(Wait(() => !StageMgr.PTR.GetGameStart(), 10f), "the stage's title still shows");
			Program.Command("click ingameui/Camera/WidgetPanel/AncRT/btnPause");
			Assert.NotNull(Program.Find("ingameui/Camera/PausePanel"));
			Assert.Equal(0f, Time.timeScale);
			Program.Command("click ingameui/Camera/PausePanel/btnExit");
			Assert.True(Wait(() => Program.Find("ingameui/Camera/questionbox/TwoButtonContainer/btn_positive") != null, 3f), Program.Show());
			Program.Command("click ingameui/Camera/questionbox/TwoButtonContainer/btn_positive");
			Assert.True(Wait(() => Application.loadedLevelName == "Lobby", 20f));
		}

		[Fact]
		public void J13_AStrongMonsterBeatsTheTeamToTheRevivalPopup()
		{
			// Stage 3 (open once stages 1 and 2 are cleared) holds one strong monster, enemy 4 (Stage_3.csv).
			bool had1;
			lock (Fx.Server.SyncRoot)
			{
				had1 = Tester.ClearedStages.ContainsKey(1);
				Tester.ClearedStages[1] = new StageInfo { iStageID = 1, iTheme = 1 };
				Tester.ClearedStages[2] = new StageInfo { iStageID = 2, iTheme = 1 };
			}
			EnterLobby();
			OptionMgr.PTR._bAutoBattle = false;
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btn_adventure");
			Program.Command("click " + WORLDMAP + "Theme/Stage/Stage3");
			Program.Command("click " + WORLDMAP + "WorldmapStageInfo/Buttons/btnReadyBattle");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/teamcheckpopup/Buttons/btnStartStory");
			Assert.True(Wait(() => MonMgr.PTR._lsSummonedEnemy.Count == 1 && Program.Find("ingameui/Camera") != null, 20f));
			Assert.Equal(4, MonMgr.PTR._lsSummonedEnemy[0]._pInfo.iTableId);
			// Auto on: the team fights, the monster's blows land on the mercenaries and the hero until he falls.
			Program.Command("click ingameui/Camera/WidgetPanel/AncRT/btnAutoBtl");
			Assert.True(Wait(() => Program.Find("ingameui/Camera/RevivalPopup") != null, 40f), Program.Show());
			Assert.Equal(StateType.DEATH, TeamMgr.PTR.GetHero()._eState);
			Assert.True(MonMgr.PTR._lsSummonedEnemy[0].pStats.iHp > 0);
			// Declined: the stage asks, and goes back to the lobby.
			Program.Command("click ingameui/Camera/RevivalPopup/btnCancle");
			Assert.True(Wait(() => Program.Find("ingameui/Camera/questionbox/TwoButtonContainer/btn_positive") != null, 3f), Program.Show());
			Program.Command("click ingameui/Camera/questionbox/TwoButtonContainer/btn_positive");
			Assert.True(Wait(() => Application.loadedLevelName == "Lobby", 20f));
			lock (Fx.Server.SyncRoot)
			{
				Tester.ClearedStages.Remove(2);
				if (!had1) Tester.ClearedStages.Remove(1);
			}
		}

		[Fact]
		public void J13_ReviveWithTooFewRubies()
		{
			EnterLobby();
			int result, cash = Tester.Info.iCash;
			lock (Fx.Server.SyncRoot) Tester.Info.iCash = 5;
			Rmi(NetworkMain.Instance.RequestHeroRevive, out result);
			Assert.Equal((int)eSE_TYPE.eSE_HeroReviveFailed_LimitCost, result);
			lock (Fx.Server.SyncRoot) Tester.Info.iCash = cash;
		}

		[Fact]
		public void J14_SweepFromTheStageInfoOnceAndFiveTimesThenTooLittleStamina()
		{
			// Stage 1 cleared with its three stars before the login.
			lock (Fx.Server.SyncRoot)
			{
				StageInfo cleared = new StageInfo { iStageID = 1, iTheme = 1, bMissionCondition1 = 1, bMissionCondition2 = 1, bMissionCondition3 = 1 };
				Tester.ClearedStages[1] = cleared;
				Tester.ThemeOf(1).lstStage.Add(cleared);
				Tester.Info.iStamina = 40;
			}
			EnterLobby();
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btn_adventure");
			Program.Command("click " + WORLDMAP + "Theme/Stage/Stage1");
			const string SWEEP = "LobbyNGUIRoot/Cam06.Message/fastbattlepopup/";
			// The rows: FastAutoPlayResultItem(Clone), then #2, #3 ... as show names them.
			const string ROW = SWEEP + "Result/ScrollView/Grid/FastAutoPlayResultItem(Clone)";
			Func<int> Rows = () => Program.Show().Split('\n').Count(l => l.StartsWith(ROW) && l.Contains("/Base/MainTitle/lbTxt"));
			int rows = 0;
			foreach (int runs in new[] { 1, 5 })
			{
				int gold = InfoMgr.PTR._kAccountInfo.iGold;
				Program.Command("click " + WORLDMAP + "WorldmapStageInfo/Buttons/btnFastAutoBattle");
				Assert.Contains(SWEEP + "Select/HavingCount/lbCount \"x" + InfoMgr.PTR.GetItemInfoFromItemId(Const.FAST_AUTO_TIKET).iCount + "\"", Program.Show());
				Program.Command("click " + SWEEP + "Select/" + (runs == 1 ? "btnOnce" : "btnFiveTimes"));
				// One reward row a run (the earlier sweep's rows are removed), each with the stage's exp.
				rows = runs;
				Assert.True(Wait(() => Rows() == rows, 5f), Program.Show());
				Assert.Contains("/Base/MainTitle/lbTxt \"" + Localize.Get("txt_battle") + " " + runs + "\"", Program.Show());
				lock (Fx.Server.SyncRoot)
				{
					Assert.Equal(Tester.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
					Assert.Equal(gold + runs * StageTblMgr.PTR.Find(1).ireward_4_item_amount, Tester.Info.iGold);
					Assert.Equal(Tester.Info.iStamina, InfoMgr.PTR._kAccountInfo.iStamina);
				}
				Program.Command("click " + SWEEP + "Complete/spFadeComplete");
				Program.Command("click " + SWEEP + "fadeBg");
			}
			Program.Command("click " + WORLDMAP + "WorldmapStageInfo/Buttons/btnFastAutoBattle");
			// 40 - 6 - 30 stamina is left: too little for one more run, which the popup says before it asks.
			Assert.Equal(4, InfoMgr.PTR._kAccountInfo.iStamina);
			Program.Command("click " + SWEEP + "Select/btnOnce");
			Assert.Contains("LobbyNGUIRoot/Cam06.Message/MessageBox/lb_msg \"" + Localize.Get("msg_enough_stage_condition_count") + "\\n"
				+ Localize.Get("msg_enough_fast_battle_tiket") + "\\n" + Localize.Get("msg_lack_stamina") + "\"", Program.Show());
			lock (Fx.Server.SyncRoot)
			{
				Assert.Equal(4, Tester.Info.iStamina);
				Tester.Info.iStamina = 60;
			}
		}

		[Fact]
		public void J14_SweepRefusesAnUnclearedStageAndTooFewTickets()
		{
			EnterLobby();
			int result;
			Rmi(cb => NetworkMain.Instance.Stage_RequestClearFastAuto(2, cb), out result);
			Assert.Equal((int)eSE_TYPE.eSE_Stage_FastAutoFailed_ClearInfoNotFound, result);
			lock (Fx.Server.SyncRoot)
			{
				Tester.ClearedStages[1] = new StageInfo { iStageID = 1, iTheme = 1, bMissionCondition1 = 1, bMissionCondition2 = 1, bMissionCondition3 = 1 };
				Tester.Info.iStamina = 60;
				Tester.Items.Find(i => i.iTableID == Const.FAST_AUTO_TIKET).iCount = 2;
			}
			Rmi(cb => NetworkMain.Instance.Stage_RequestClearFastAutoFiveTimes(1, cb), out result);
			Assert.Equal((int)eSE_TYPE.eSE_Stage_FastAutoFailed_LimitTicket, result);
		}

		[Fact]
		public void J15_DailyDungeonFromTheLobbyPanelStartsClearsAndCountsTheDay()
		{
			const string DAILY = "LobbyNGUIRoot/Cam03.UI/lobbydailydungeon/";
			int stamina;
			lock (Fx.Server.SyncRoot) stamina = Tester.Info.iStamina;
			EnterLobby();
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btn_fight");
			Program.Command("click LobbyNGUIRoot/Cam03.UI/uistadiumpanel/btnDailyDungeon");
			Program.Command("click " + DAILY + "DailyDungeonList/GoldDungeon");
			string screen = Program.Show();
			Assert.Contains(DAILY + "DungeonInfo/lbName \"GOLD DUNGEON\"", screen);
			Assert.Contains(DAILY + "PlayCount/lbCount \"5/5\"", screen);
			Program.Command("click " + DAILY + "btnReady");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/teamcheckpopup/Buttons/btnStartStory");
			Assert.True(Wait(() => MonMgr.PTR._lsSummonedEnemy.Count == 1 && Program.Find("ingameui/Camera") != null, 20f));
			Assert.Equal(1001, StageMgr.PTR._iStageId);
			lock (Fx.Server.SyncRoot) Assert.Equal(stamina - StageTblMgr.PTR.Find(1001).ineed_stamina, Tester.Info.iStamina);

			// The clear: the dungeon's clear request and its rewards, then back to the panel with a run fewer.
			int gold = InfoMgr.PTR._kAccountInfo.iGold;
			Enemy mon = MonMgr.PTR._lsSummonedEnemy[0];
			while (mon._eState != StateType.DEATH) Hit(TeamMgr.PTR.GetHero(), mon);
			Assert.True(Wait(() => Program.Find(CLEAR + "Buttons/btnLobby") != null && InfoMgr.PTR._kAccountInfo.iGold != gold, 20f), Program.Show());
			lock (Fx.Server.SyncRoot) Assert.Equal(Tester.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
			Program.Command("click " + CLEAR + "Buttons/btnLobby");
			Assert.True(Wait(() => Program.Find(DAILY + "PlayCount/lbCount") != null, 20f), Program.Show());
			Program.Command("click " + DAILY + "DailyDungeonList/GoldDungeon");
			Assert.Contains(DAILY + "PlayCount/lbCount \"4/5\"", Program.Show());
			lock (Fx.Server.SyncRoot) Tester.Daily.byDailyEnterClearCnt = Tester.Daily.byTodayDailyDungeonCnt = 0;
		}

		[Fact]
		public void J15_DailyAndSpecialDungeonsCountEntries()
		{
			EnterLobby();
			lock (Fx.Server.SyncRoot) { Tester.Info.iStamina = 60; Tester.Daily.byDailyEnterClearCnt = 4; }
			int result;
			Message m = new Message(Rmi(cb => NetworkMain.Instance.Stage_RequestDailyPlayStart(1001, cb), out result));
			byte count; int stamina;
			m.Read(out count); m.Read(out stamina);
			Assert.Equal(5, count);
			Assert.Equal(60 - StageTblMgr.PTR.Find(1001).ineed_stamina, stamina);
			Rmi(cb => NetworkMain.Instance.Stage_RequestDailyPlayStart(1011, cb), out result);
			Assert.Equal((int)eSE_TYPE.eSE_Daily_UseCount_ExpTypeLimitCount, result);

			int items = Tester.Items.Find(i => i.iTableID == 4).iCount;
			m = new Message(Rmi(cb => NetworkMain.Instance.Stage_RequestDailyClear(1001, cb), out result));
			Assert.Equal(0, result);
			Assert.Equal(items + 1, Tester.Items.Find(i => i.iTableID == 4).iCount);
			Rmi(cb => NetworkMain.Instance.Stage_RequestDailyClear(1, cb), out result);
			Assert.Equal((int)eSE_TYPE.eSE_Daily_TargetStageNotFound, result);

			m = new Message(Rmi(cb => NetworkMain.Instance.Stage_RequestSpecialPlayStart(3001, cb), out result));
			m.Read(out count);
			Assert.Equal(Tester.ThemeOf(1).iSpecialHighDungeonCnt, count);
			Rmi(cb => NetworkMain.Instance.Stage_RequestSpecialClear(3001, cb), out result);
			Assert.Equal(0, result);
			lock (Fx.Server.SyncRoot) Tester.Daily.byDailyEnterClearCnt = 0;
		}

		const string WORLDMAP = "LobbyNGUIRoot/Cam03.UI/worldmappanel/";
		const string CLEAR = "ingameui/Camera/StageClearPopup/";

		/// <summary>Enters stage 1 as the player does (the menu's adventure button, the stage on the world map,
		/// its ready button, the team check's start), noting each scene on the way, skips a first play's
		/// story with a tap and returns the stage's monster once a respawn rule has switched it on.</summary>
		static Enemy EnterStage(List<string> scenes = null, string id = "tester", string pw = "tester1")
		{
			EnterLobby(id, pw);
			// Auto battle is a kept option, which an earlier test's stage may have left on: these stages start without it.
			OptionMgr.PTR._bAutoBattle = false;
			if (scenes != null) Host.FrameHook = () =>
			{
				if (scenes.Count == 0 || scenes[scenes.Count - 1] != Application.loadedLevelName) scenes.Add(Application.loadedLevelName);
			};
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btn_adventure");
			Program.Command("click " + WORLDMAP + "Theme/Stage/Stage1");
			Program.Command("click " + WORLDMAP + "WorldmapStageInfo/Buttons/btnReadyBattle");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/teamcheckpopup/Buttons/btnStartStory");
			Assert.True(Wait(() => MonMgr.PTR._lsSummonedEnemy.Count == 1 && Program.Find("ingameui/Camera") != null, 20f));
			if (Program.Find("ingameui/storypanel01") != null) Program.Command("click ingameui/storypanel01");
			return MonMgr.PTR._lsSummonedEnemy[0];
		}

		/// <summary>A hit as an attack collider sends it ("SmDmg"), with the attack figures it recorded from its
		/// owner (no critical ratio, so none is rolled).</summary>
		static void Hit(Actor attacker, Creature target, SkillInfo skill = null)
		{
			Stats st = attacker.pStats;
			target.gameObject.SendMessage("SmDmg", new AtkHelper(attacker, skill, (int)AtkSkillType.PHYSICS, st.iStatPatk1Lv, st.pMax.iPatk,
				(int)attacker._eActorType, st.pMax.fCriticalDamage, 0f, 1f, attacker.goMine, null, null));
		}

		[Fact]
		public void J11_WithAutoOnTheTeamFightsTheStageToItsClear()
		{
			// Stage_1.csv: one monster (enemy 1, level offset 0 on stage level 1) at (0, 0, 5), switched on by step 1's TIME rule.
			List<string> scenes = new List<string>();
			Enemy mon = EnterStage(scenes);
			Assert.Equal(new[] { "Lobby", "MainLoad", "Stage_01" }, scenes);
			Assert.Equal(1, mon._pInfo.iTableId);
			Assert.Equal(new Vector3(0, 0, 5), mon.transform.position);
			Assert.Equal(300, mon.pStats.iHp);
			// The in-game UI: auto, pause, the face buttons.
			string screen = Program.Show();
			Assert.Contains("ingameui/Camera/WidgetPanel/AncRT/btnAutoBtl", screen);
			Assert.Contains("ingameui/Camera/WidgetPanel/AncLT/playerfacebtns/Hero", screen);

			// Auto on: the hero's AI finds the monster, runs to it and swings; its weapon's collider lands on the
			// monster's body until it dies, and the last monster of the last step clears the stage.
			Hero hero = TeamMgr.PTR.GetHero();
			float gauge = StageMgr.PTR.pStatistics.pTransPoint.fCurrent;
			Program.Command("click ingameui/Camera/WidgetPanel/AncRT/btnAutoBtl");
			Assert.True(TeamMgr.PTR.bIsAutoBattle);
			// With auto on, the team's AI reset restarts the hero's AI too.
			hero.SendMessage("SmSwitchAiOnOff", false);
			Assert.True(Wait(() => !hero.getAiOnOff, 5f));
			TeamMgr.PTR.MemberAiReset();
			Assert.True(Wait(() => hero.getAiOnOff, 1f));
			Assert.True(Wait(() => Program.Find(CLEAR + "Buttons/btnWorldmap") != null, 40f), Program.Show());
			Assert.Equal(0, mon.pStats.iHp);
			Assert.Empty(MonMgr.PTR.StepMon[1]);
			Assert.True(StageMgr.PTR._bClear);
			Assert.NotEqual(StateType.DEATH, hero._eState);
			// Each of the hero's hits filled the transformation gauge.
			Assert.True(StageMgr.PTR.pStatistics.pTransPoint.fCurrent > gauge);
		}

		[Fact]
		public void J12_TheClearPopupSendsTheClearAndShowsTheRewardsReplaysThenTheWorldMap()
		{
			Enemy mon = EnterStage();
			Hero hero = TeamMgr.PTR.GetHero();
			int gold = InfoMgr.PTR._kAccountInfo.iGold, potions = InfoMgr.PTR.GetItemInfoFromItemId(1).iCount;
			while (mon._eState != StateType.DEATH) Hit(hero, mon);
			Assert.True(Wait(() => Program.Find(CLEAR + "Buttons/btnWorldmap") != null && InfoMgr.PTR._kAccountInfo.iGold != gold, 20f), Program.Show());
			// The popup shows the account's and the team's exp and the rewards (the stage row's reward-4 gold).
			string screen = Program.Show();
			Assert.Contains(CLEAR + "AccountExp/lbExp \"EXP+" + StageTblMgr.PTR.Find(1).iRewardAccountExp + "\"", screen);
			Assert.Contains(CLEAR + "CharacterExp/Slots/Hero/lbExp \"EXP+" + StageTblMgr.PTR.Find(1).iRewardHeroExp + "\"", screen);
			Assert.Contains(CLEAR + "Reward/Labels/lbRewardName4 \"" + Localize.Get("txt_gold"), screen);
			Account acc = Tester;
			Assert.Equal(gold + StageTblMgr.PTR.Find(1).ireward_4_item_amount, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(acc.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(acc.Info.iAccountExp, InfoMgr.PTR._kAccountInfo.iAccountExp);
			Assert.Equal(potions + 2, InfoMgr.PTR.GetItemInfoFromItemId(1).iCount);
			Assert.NotNull(InfoMgr.PTR.GetStageInfoFromTableId(1));

			// The popup's replay button starts stage 1 again in the same session, with a new team, to a second clear.
			Program.Command("click " + CLEAR + "Buttons/btnReplay");
			Assert.True(Wait(() => TeamMgr.PTR.GetHero() != hero && MonMgr.PTR._lsSummonedEnemy.Count == 1, 20f), Program.Show());
			hero = TeamMgr.PTR.GetHero();
			mon = MonMgr.PTR._lsSummonedEnemy[0];
			gold = InfoMgr.PTR._kAccountInfo.iGold;
			while (mon._eState != StateType.DEATH) Hit(hero, mon);
			Assert.True(Wait(() => Program.Find(CLEAR + "Buttons/btnWorldmap") != null && InfoMgr.PTR._kAccountInfo.iGold != gold, 20f), Program.Show());
			Assert.Equal(gold + StageTblMgr.PTR.Find(1).ireward_4_item_amount, InfoMgr.PTR._kAccountInfo.iGold);

			// Back to the world map through the loading scene: stage 2 is open, the top bar has the new gold.
			List<string> scenes = new List<string>();
			Host.FrameHook = () =>
			{
				if (scenes.Count == 0 || scenes[scenes.Count - 1] != Application.loadedLevelName) scenes.Add(Application.loadedLevelName);
			};
			Program.Command("click " + CLEAR + "Buttons/btnWorldmap");
			Assert.True(Wait(() => Program.Find(WORLDMAP + "Theme/Stage/Stage2") != null, 20f));
			Assert.Equal(new[] { "Stage_01", "MainLoad", "Lobby" }, scenes);
			screen = Program.Show();
			Assert.DoesNotContain(WORLDMAP + "Theme/Stage/Stage2/spLock", screen);
			Assert.Contains("\"" + InfoMgr.PTR._kAccountInfo.iGold + "\"", screen);
		}

		[Fact]
		public void Battle_SkillHitsAddTheSkillsAttackAndHitsUseTheAttackTheyRecorded()
		{
			Enemy mon = EnterStage();
			Hero hero = TeamMgr.PTR.GetHero();
			int plain = Formula.Damage(hero.pStats.pMax.iPatk, mon.pStats.pMax.iPdef, mon.pStats.pMax.iHp);
			// Skill 10036 adds four times its attack (25), as HeroSkillManager.GetSkillDamage has it.
			Hit(hero, mon, new SkillInfo { iTblId = 10036 });
			Assert.Equal(300 - plain - 100, mon.pStats.iHp);

			// The hero takes the attack the monster's collider recorded, not the monster's attack now.
			int heroHp = hero.pStats.iHp, def = hero.pStats.pMax.iPdef, maxHp = hero.pStats.pMax.iHp;
			hero.gameObject.SendMessage("SmDmg", new AtkHelper(mon, null, (int)AtkSkillType.PHYSICS, 0, 200, (int)ActorType.MON, 0f, 0f, 1f, mon.goMine, null, null));
			Assert.Equal(heroHp - Formula.Damage(200, def, maxHp), hero.pStats.iHp);
			// ... and a critical one rolled from its recorded ratio, with its recorded critical damage.
			heroHp = hero.pStats.iHp;
			hero.gameObject.SendMessage("SmDmg", new AtkHelper(mon, null, (int)AtkSkillType.PHYSICS, 0, 200, (int)ActorType.MON, 50f, 101f, 1f, mon.goMine, null, null));
			Assert.True(heroHp - hero.pStats.iHp == Formula.CriticalDamage(200, def, maxHp, 50f) || heroHp == hero.pStats.iHp);	// or dodged
			// A shield takes a blow past its guard HP: the hero's HP is spared, the shield is off (the hero has no bar
			// of its own) and its guard HP full again.
			hero.pStats.pMax.fDodge = 0f;
			hero.pStats.SetGuardHp(50);
			hero.OnShieldSkill = true;
			heroHp = hero.pStats.iHp;
			Fell(hero, mon);
			Assert.Equal(heroHp, hero.pStats.iHp);
			Assert.False(hero.OnShieldSkill);
			Assert.Equal(hero.pStats.iGuardMaxHp, hero.pStats.iGuardHp);
			// Its skills hold no combo: the combo counter at 0 asks for none and is left at 0.
			int cnt = 0;
			Assert.Null(hero._mbSkillInfoTarget.GetCombo(ref cnt));
			Assert.Equal(0, cnt);
		}

		[Fact]
		public void Battle_ReceiversOfTheAttackerThePatternObjectsDeathColliderAndTheFallenHero()
		{
			Enemy mon = EnterStage();
			Hero hero = TeamMgr.PTR.GetHero();
			// A STARTATTACK monster asks who hit it last.
			Transform attacker = null;
			ActionT1 ask = new ActionT1 { action = t => attacker = t };
			mon.gameObject.SendMessage("sencdmgrMyAttackerSetting", ask);
			Assert.Null(attacker);
			Hit(hero, mon);
			mon.gameObject.SendMessage("sencdmgrMyAttackerSetting", ask);
			Assert.Same(hero.transform, attacker);

			// A hero fallen to damage over time gets the stage's revival popup once its death clip has played.
			Assert.Null(Program.Find("ingameui/Camera/RevivalPopup"));
			hero.pStats.iHp = 1;
			hero.DotDmg(new SkillInfo { iTblId = 30001 });
			Assert.True(Wait(() => Program.Find("ingameui/Camera/RevivalPopup") != null, 3f));
			Assert.Equal(StateType.DEATH, hero._eState);

			// A pattern object's death collider kills what runs into it.
			mon.gameObject.SendMessage("SendmgrDeathCollider");
			Assert.Equal(StateType.DEATH, mon._eState);
			Assert.Equal(0, mon.pStats.iHp);
		}

		[Fact]
		public void Battle_PatternObjectIsMadeWhenTheHeroWalksIntoItsBox()
		{
			EnterStage();
			Assert.True(Wait(() => !StageMgr.PTR.GetGameStart(), 10f), "the stage's title still shows");
			// A PatternObj section: one rock (enemy 1's model) at (0, 0, 10), its box 4 wide around (0, 0, 10).
			Private(StageMgr.PTR, "_ReadPatternObj", new[] { "PatternObj,,1", "Rock,0,0,10,0,0,10,4,4,4,1" }, StageMgr.PTR.gameObject, 0);
			Hero hero = TeamMgr.PTR.GetHero();
			hero.transform.position = Vector3.zero;
			Assert.False(Wait(() => StageMgr.PTR.StagePatternObjActive(), 1f));
			hero.transform.position = new Vector3(0, 0, 9);
			Assert.True(Wait(() => StageMgr.PTR.StagePatternObjActive(), 1f));
		}

		[Fact]
		public void J6_BossAndFarmStagesLoadTheirScenesAndStageData()
		{
			EnterLobby();
			ResLoadMgr.PTR.Init();
			Program.RegisterScenes();
			// Stage 9001 names BossStgMons/Stage_1.csv: scene Stage_WorldBoss, the boss (enemy 2000) in step 1.
			BossStageMgr.iHpMax = BossStageMgr.iHpNow = 100000;
			StageSelector.LoadBossStage((int)eSP_STAGE.Worldboss);
			Assert.True(Wait(() => Application.loadedLevelName == "Stage_WorldBoss", 20f));
			Assert.Equal(9001, BossStageMgr.PTR._iStageId);
			Assert.Equal(1, BossStageMgr.PTR._iStepCnt);
			Assert.Equal(100000, MonMgr.PTR.StepMon[1][0].GetComponent<Enemy>().pStats.iHp);

			// Farm map 1 (stage row 90001): three steps of three waves (one monster each) from FarmMonsterData.
			InfoMgr.PTR._pFarmPlunderInfo._Level = 1;	// the rival picked on the plunder map
			StageSelector.LoadFarmStage(1);
			Assert.True(Wait(() => Application.loadedLevelName == "Farm1", 20f));
			Assert.Equal(StageMgr.eType.FARM, StageMgr.PTR.m_eStageType);
			Assert.Equal(1, StageMgr.s_iTblid);
			Assert.Equal(3, MonMgr.PTR.StepMon[3].Count);
			// Step 1's first wave comes at once.
			Assert.True(Wait(() => MonMgr.PTR._lsSummonedEnemy.Count == 1));
		}

		[Fact]
		public void Battle_DotTicksAndBuffTimers()
		{
			Enemy mon = EnterStage();
			// Its own AI stays off, and the mercenaries stay out (grown, they would fell it): a fight would change its figures too.
			mon.sendMgrAiEnd();
			TeamMgr.PTR._lsMercenarys.ForEach(m => m.SetActive(false));
			// Poison (skill 30001): 30% of 300 HP over 5 s in 1 s ticks is five ticks (of 17: 0.3f truncates), not six.
			mon.DotDmg(new SkillInfo { iTblId = 30001 });
			Wait(() => false, 7f);
			Assert.Equal(300 - 5 * 17, mon.pStats.iHp);

			// Attack buff (skill 30002): +50% attack for 2 s, counted once when received twice.
			mon.SmBuff(new I1E1G1A1 { i = 30002, eType = SkillType.BUFF });
			mon.SmBuff(new I1E1G1A1 { i = 30002, eType = SkillType.BUFF });
			Assert.Equal(45, mon.pStats.pMax.iPatk);
			Wait(() => false, 1.9f);
			Assert.Equal(45, mon.pStats.pMax.iPatk);
			Assert.True(Wait(() => mon.pStats.pMax.iPatk == 30, 0.3f));
			Assert.Empty(mon.pStats.lsBuff);

			// Defence debuff (skill 30003): -50% defence for 2 s.
			mon.SmDebuff(new I1E1G1A1 { i = 30003, eType = SkillType.DEBUFF });
			Assert.Equal(5, mon.pStats.pMax.iPdef);
			Assert.True(Wait(() => mon.pStats.pMax.iPdef == 10, 2.2f));
		}

		/// <summary>Adds monster rows (stage CSV layout) to step 1, then reads respawn rule rows
		/// and starts the step's rules as the stage does.</summary>
		static void StageRows(string[] mons, params string[] rules)
		{
			string[] csv = new string[mons.Length + 1];
			csv[0] = "Mon,," + mons.Length;
			mons.CopyTo(csv, 1);
			MonMgr.PTR.Init(csv, 0, 1, StageMgr.PTR.gameObject, null);
			Private(StageMgr.PTR, "_ReadRespawnRules", rules, 0);
			Private(StageMgr.PTR, "_Respawn");
		}

		static Enemy Mon(int n) { return MonMgr.PTR.Find(1, "Mon01(Clone)-1-2-" + n + "-m").GetComponent<Enemy>(); }

		static void Hit(Enemy mon)
		{
			mon.gameObject.SendMessage("SmDmg", new AtkHelper(TeamMgr.PTR.GetHero(), null, (int)AtkSkillType.PHYSICS, 0, 0, 0, 0f, 0f, 0f, null, null, null));
		}

		[Fact]
		public void Ai_TargetChoiceByDistanceAndHpAcrossMonstersAndRivalMercenaries()
		{
			Enemy a = EnterStage();
			StageRows(new[] { "1,Mon01,1,1,0,0,8", "1,Mon01,1,1,0,0,12" }, "Respawn,1,,,1", "1,TIME,0,2", "Mon01(Clone)-1-2-1-m", "Mon01(Clone)-1-2-2-m");
			Assert.True(Wait(() => MonMgr.PTR._lsSummonedEnemy.Count == 3, 1f));
			Enemy b = Mon(1), c = Mon(2);
			b.pStats.iHp = 100;
			c.pStats.iHp = 200;
			Mercenary rival = new GameObject("Rival").AddComponent<Mercenary>();
			rival.pStats = new Stats { iHp = 50 };
			rival.transform.position = new Vector3(0, 0, 3);
			Hero hero = TeamMgr.PTR.GetHero();
			hero.transform.position = Vector3.zero;

			Assert.Same(a.transform, hero.TargetMonSerch(20f, AttackTarget.ATTACK_NEAR));
			Assert.Same(c.transform, hero.TargetMonSerch(20f, AttackTarget.ATTACK_DISTANT));
			Assert.Same(b.transform, hero.TargetMonSerch(20f, AttackTarget.ATTACK_HPMIN));
			Assert.Same(a.transform, hero.TargetMonSerch(20f, AttackTarget.ATTACK_HPMAX));
			Assert.Null(hero.TargetMonSerch(4f, AttackTarget.ATTACK_HPMIN));
			// The stage's rival mercenaries are weighed against the monster already picked.
			StageMgr.PTR._dicOtherMercenary[1] = new List<Mercenary> { rival };
			Assert.Same(rival.transform, hero.TargetMonSerch(20f, AttackTarget.ATTACK_NEAR));
			Assert.Same(rival.transform, hero.TargetMonSerch(20f, AttackTarget.ATTACK_HPMIN));
			Assert.Same(a.transform, hero.TargetMonSerch(20f, AttackTarget.ATTACK_HPMAX));
			// A monster weighs the team by distance alike: the hero a step from it is the nearest, the last mercenary the farthest.
			List<Mercenary> mercs = TeamMgr.PTR.GetMercenaryList();
			hero.transform.position = a.transform.position + new Vector3(0, 0, 1);
			for (int i = 0; i < mercs.Count; ++i) mercs[i].transform.position = a.transform.position + new Vector3(0, 0, 2 + i);
			Assert.Same(hero.transform, a.TargetTeamSerch(20f, AttackTarget.ATTACK_NEAR));
			Assert.Same(mercs[mercs.Count - 1].transform, a.TargetTeamSerch(20f, AttackTarget.ATTACK_DISTANT));
		}

		[Fact]
		public void Ai_AttackIntervalAndCounter()
		{
			Enemy mon = EnterStage();
			// Its own AI stays off: its swings would set the interval too.
			mon.sendMgrAiEnd();
			mon._pAiTbl = new AiTypeTbl { iAttackIntervalFrameMin = 60, iAttackIntervalFrameMax = 60, iCounterAttackFrameMin = 15, iCounterAttackFrameMax = 15 };
			bool ready = false;
			ActionB1 check = new ActionB1 { action = r => ready = r };
			Func<bool> Ready = () => { mon.sendmgrStateIntervalCheck(check); return ready; };

			// 60 frames at the clip's 30 fps: the next attack waits 2 s after the 1 s clip.
			Private(mon, "attackIntervalSetting", 1f, 30f);
			Assert.False(Wait(Ready, 2.9f));
			Assert.True(Wait(Ready, 0.2f));
			// A counter of 15 frames (at 30 fps) shortens the wait to the clip plus 0.5 s ...
			Private(mon, "attackIntervalSetting", 1f, 30f);
			Private(mon, "attackCounterSetting");
			Assert.False(Wait(Ready, 1.4f));
			Assert.True(Wait(Ready, 0.2f));
			// ... and one longer than the interval leaves it; with no interval running there is no counter.
			mon._pAiTbl.iCounterAttackFrameMin = mon._pAiTbl.iCounterAttackFrameMax = 150;
			Private(mon, "attackCounterSetting");
			Assert.Equal(0f, mon.IntervalSetting.counterStartTime);
			Private(mon, "attackIntervalSetting", 1f, 30f);
			Private(mon, "attackCounterSetting");
			Assert.False(Wait(Ready, 2.9f));
			Assert.True(Wait(Ready, 0.2f));
		}

		[Fact]
		public void MonMgr_RespawnRulesByTimeTargetHpAndKillCount()
		{
			Enemy a = EnterStage();
			StageRows(new[] { "1,Mon01,1,1,0,0,8", "1,Mon01,1,1,0,0,12", "1,Mon01,1,1,0,0,16" }, "Respawn,1,,,3",
				"1,TIME,2,1", "Mon01(Clone)-1-2-1-m",
				"1,TARGETHP,50,Mon01(Clone)-1-1-1-m,1", "Mon01(Clone)-1-2-2-m",
				"1,MONCOUNT,1", "Mon01(Clone)-1-2-3-m");
			Enemy b = Mon(1), c = Mon(2), d = Mon(3);
			// TIME: the seconds after the step starts.
			Assert.False(Wait(() => b.goMine.activeSelf, 2f));
			Assert.True(Wait(() => b.goMine.activeSelf, 0.5f));
			// TARGETHP: once the target is down to the percent.
			while (a.pStats.HpRatio > 0.5f)
			{
				Assert.False(c.goMine.activeSelf);
				Hit(a);
			}
			Assert.True(Wait(() => c.goMine.activeSelf, 0.5f));
			// MONCOUNT (the stage CSV gives it no count): once every switched-on monster of the step is killed.
			foreach (Enemy e in new[] { a, b, c })
			{
				Assert.False(d.goMine.activeSelf);
				while (e._eState != StateType.DEATH) Hit(e);
			}
			Assert.True(Wait(() => d.goMine.activeSelf, 0.5f));
			Assert.False(StageMgr.PTR._bClear);
		}

		[Fact]
		public void Battle_DamageFormula()
		{
			Assert.Equal(111, Formula.Damage(120, 10, 300));	// 120 * 120 / 130
			Assert.Equal(300, Formula.Damage(1000, 0, 300));	// at most the defender's max HP
			Assert.Equal(1, Formula.Damage(5, 1000, 300));		// at least 1
			Assert.Equal(222, Formula.CriticalDamage(120, 10, 1000, 100f));
			Assert.Equal(300, Formula.CriticalDamage(250, 0, 300, 100f));
		}

		class Leaf : BTreeState
		{
			public BRunStatus Next = BRunStatus.Success;
			public int Starts;
			public Leaf() : base("leaf") { }
			public override void OnStateStart() { Starts++; }
			internal override BRunStatus DoTick() { return Next; }
		}

		[Fact]
		public void BTree_SequenceSucceedsAfterItsLastChild()
		{
			Leaf a = new Leaf(), b = new Leaf();
			IfSuccessNext seq = new IfSuccessNext("seq", a, b);
			Assert.Equal(BRunStatus.Running, seq.Tick());
			Assert.Equal(BRunStatus.Success, seq.Tick());
			Assert.Equal(BRunStatus.Running, seq.Tick());
			Assert.Equal(2, a.Starts);
			b.Next = BRunStatus.Failure;
			Assert.Equal(BRunStatus.Failure, seq.Tick());
		}

		/// <summary>Stage 2 (its own Stage_2.csv) entered from the world map once stage 1 is cleared.</summary>
		void EnterStage2()
		{
			lock (Fx.Server.SyncRoot)
			{
				StageInfo cleared = new StageInfo { iStageID = 1, iTheme = 1, bMissionCondition1 = 1, bMissionCondition2 = 1, bMissionCondition3 = 1 };
				Tester.ClearedStages[1] = cleared;
				Tester.ThemeOf(1).lstStage.RemoveAll(x => x.iStageID == 1);
				Tester.ThemeOf(1).lstStage.Add(cleared);
				Tester.Info.iStamina = 60;
			}
			EnterLobby();
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btn_adventure");
			Program.Command("click " + WORLDMAP + "Theme/Stage/Stage2");
			Program.Command("click " + WORLDMAP + "WorldmapStageInfo/Buttons/btnReadyBattle");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/teamcheckpopup/Buttons/btnStartStory");
			Assert.True(Wait(() => Program.Find("ingameui/Camera") != null && StageMgr.PTR != null && StageMgr.PTR._iStageId == 2, 20f));
			if (Program.Find("ingameui/storypanel01") != null) Program.Command("click ingameui/storypanel01");
		}

		[Fact]
		public void J13_StagesRandomMonsterComesItsRewardShowsInTheClearPopupAndTheStarsAreTheMissionsMet()
		{
			EnterStage2();
			// The play start's flag: RandomEnemy row 1 (enemy 3, a grade-3 monster) in step 1, at the row's z.
			Assert.True(Wait(() => MonMgr.PTR._lsSummonedEnemy.Count == 2, 5f), Program.Show());
			Enemy rnd = MonMgr.PTR._lsSummonedEnemy.Find(e => e._pInfo.iTableId == 3), mon = MonMgr.PTR._lsSummonedEnemy.Find(e => e._pInfo.iTableId == 1);
			Assert.Equal(MonType.RANDOM_MON, rnd._eMonType);
			Assert.Equal(8f, rnd.transform.position.z);
			// Auto battle on: the stage's third mission (NOAUTO) is missed.
			Program.Command("click ingameui/Camera/WidgetPanel/AncRT/btnAutoBtl");

			// Its death asks for its reward (once: the server's offer is used up).
			Hero hero = TeamMgr.PTR.GetHero();
			int gold;
			lock (Fx.Server.SyncRoot) gold = Tester.Info.iGold;
			while (rnd._eState != StateType.DEATH) Hit(hero, rnd);
			Assert.True(Wait(() => InfoMgr.PTR.BoxInfo.TreasureType == (byte)E_TreasureType.POINT_GOLD, 5f));
			Assert.Equal(GameServer.RANDOM_MONSTER_GOLD, InfoMgr.PTR.BoxInfo.TreasureCount);
			lock (Fx.Server.SyncRoot)
			{
				Assert.Equal(gold + GameServer.RANDOM_MONSTER_GOLD, Tester.Info.iGold);
				Assert.Equal(0, Tester.RandomMonster);
			}

			// The clear popup shows it beside the stage's rewards; the stage has two of its three stars.
			while (mon._eState != StateType.DEATH) Hit(hero, mon);
			Assert.True(Wait(() => Program.Find(CLEAR + "Buttons/btnWorldmap") != null && InfoMgr.PTR.GetStageInfoFromTableId(2) != null, 20f), Program.Show());
			Assert.Contains(CLEAR + "Reward/ImpRewardSlotPivot/lbRewardName \"" + Localize.Get("txt_gold") + "\"", Program.Show());
			Assert.Equal(2, InfoMgr.PTR.GetStageStarCountFromStageId(2));
			lock (Fx.Server.SyncRoot)
			{
				StageInfo s = Tester.ClearedStages[2];
				Assert.Equal(new byte[] { 1, 1, 0 }, new[] { s.bMissionCondition1, s.bMissionCondition2, s.bMissionCondition3 });
				Tester.ClearedStages.Remove(2);
				Tester.ThemeOf(1).lstStage.RemoveAll(x => x.iStageID == 2);
			}
		}

		[Fact]
		public void Battle_RandomMonsterOfferedByTheStageRowAndRewardedOnceStarsKeptOnceEarned()
		{
			EnterLobby();
			// Stage 2 opens once stage 1 is cleared.
			lock (Fx.Server.SyncRoot) { Tester.Info.iStamina = 60; Tester.ClearedStages[1] = new StageInfo { iStageID = 1, iTheme = 1 }; }
			int result, id;
			byte flag, step;
			// Stage 1's row allows no random monster: no reward is owed.
			new Message(Rmi(cb => NetworkMain.Instance.Stage_RequestStagePlayStart(1, cb), out result)).Read(out flag);
			Assert.Equal(0, flag);
			Rmi(NetworkMain.Instance.RequestRandomMonsterReward, out result);
			Assert.Equal((int)eSE_TYPE.eSE_RandomEnemyRewardFailed, result);
			// Stage 2's does: RandomEnemy row 1 in step 1, rewarded once.
			Message m = new Message(Rmi(cb => NetworkMain.Instance.Stage_RequestStagePlayStart(2, cb), out result));
			m.Read(out flag); m.Read(out id); m.Read(out step);
			Assert.Equal(new[] { 1, 1, 1 }, new[] { flag, id, step });
			Rmi(NetworkMain.Instance.RequestRandomMonsterReward, out result);
			Assert.Equal(0, result);
			Rmi(NetworkMain.Instance.RequestRandomMonsterReward, out result);
			Assert.Equal((int)eSE_TYPE.eSE_RandomEnemyRewardFailed, result);

			// Stage 2's missions: the clear, 60 s at most (TIME), no auto battle (NOAUTO), read from the play report.
			Func<NetDungeonPlayStatusData, byte[]> Clear = play =>
			{
				if (play != null) NetworkMain.Instance.Stage_NotifyGamePlayStatus(play);
				Rmi(cb => NetworkMain.Instance.Stage_RequestStageClear(2, cb), out result);
				Assert.Equal(0, result);
				lock (Fx.Server.SyncRoot)
				{
					StageInfo s = Tester.ClearedStages[2];
					return new[] { s.bMissionCondition1, s.bMissionCondition2, s.bMissionCondition3 };
				}
			};
			Assert.Equal(new byte[] { 1, 0, 1 }, Clear(new NetDungeonPlayStatusData { m_BattleTime = 61 }));
			// A clear with no report keeps the stars earned; a later one adds the missing one.
			Assert.Equal(new byte[] { 1, 0, 1 }, Clear(null));
			Assert.Equal(new byte[] { 1, 1, 1 }, Clear(new NetDungeonPlayStatusData { m_BattleTime = 60, m_IsAutoPlayed = true }));
			lock (Fx.Server.SyncRoot)
			{
				Tester.ClearedStages.Remove(2);
				Tester.ThemeOf(1).lstStage.RemoveAll(x => x.iStageID == 2);
				Tester.Info.iStamina = 60;
			}
		}

		[Fact]
		public void J11_WithAutoOnTheMercenariesRunToTheMonsterAndStrikeIt()
		{
			// Stage 1's monster gets HP enough to outlast the hero's blows; the mercenaries (tables 101 and 102,
			// normal attack 40010, AI row 1) engage it once it fights back, run to it and strike it.
			Enemy mon = EnterStage();
			List<Mercenary> mercs = TeamMgr.PTR.GetMercenaryList();
			Assert.Equal(2, mercs.Count);
			Assert.All(mercs, m => Assert.Equal(MercenaryTblMgr.PTR.Find(m._pInfo.iTableId).iskill_normak_attack, m._pInfo.iSkillAtkId));
			mon.pStats.pMax.iHp = mon.pStats.iHp = 5000;
			int mercHit = Formula.Damage(mercs[0].pStats.pMax.iPatk, mon.pStats.pMax.iPdef, mon.pStats.pMax.iHp);
			Assert.NotEqual(0, Formula.Damage(TeamMgr.PTR.GetHero().pStats.pMax.iPatk, mon.pStats.pMax.iPdef, mon.pStats.pMax.iHp) % mercHit);
			// A frame's HP loss made of whole mercenary hits (the hero's own hit is no multiple of them).
			int hp = mon.pStats.iHp, mercHits = 0;
			Host.FrameHook = () => { int d = hp - mon.pStats.iHp; if (d > 0 && d % mercHit == 0) mercHits += d / mercHit; hp = mon.pStats.iHp; };
			Program.Command("click ingameui/Camera/WidgetPanel/AncRT/btnAutoBtl");
			Assert.True(Wait(() => mercHits >= 4, 40f), "the mercenaries' hits: " + mercHits);
			Host.FrameHook = null;
			Assert.All(mercs, m => Assert.True((m.transform.position - mon.transform.position).magnitude < 4f));
			// The team finishes it and the stage clears.
			mon.pStats.iHp = 1;
			Assert.True(Wait(() => Program.Find(CLEAR + "Buttons/btnWorldmap") != null, 20f), Program.Show());
		}

		[Fact]
		public void J11_ByHandTheJoystickWalksTheHeroAndItsButtonsStrikeToTheClear()
		{
			const string RB = "ingameui/Camera/WidgetPanel/AncRB/";
			Enemy mon = EnterStage();
			Assert.True(Wait(() => !StageMgr.PTR.GetGameStart(), 10f), "the stage's title still shows");
			Hero hero = TeamMgr.PTR.GetHero();
			// The hero carries its Hero row's skills: the attack button and the skill buttons show.
			string screen = Program.Show();
			Assert.Contains(RB + "ButtonMain\n", screen);
			Assert.Contains(RB + "ButtonSkill2\n", screen);
			Assert.False(TeamMgr.PTR.bIsAutoBattle);
			// The joystick held right for a second: the hero walks right.
			float x = hero.transform.position.x;
			Program.Command("drag ingameui/Camera/JoystickPanel/JoystickHandler 40 0 1");
			Assert.True(hero.transform.position.x > x + 0.5f, "the hero stayed at " + hero.transform.position);

			// With the mercenaries kept back, the hero walks back to the monster; a skill button and taps on the
			// attack button clear the stage.
			TeamMgr.PTR.SwitchMercenaryAi(false);
			Program.Command("drag ingameui/Camera/JoystickPanel/JoystickHandler -40 0 1");
			Program.Command("click " + RB + "ButtonSkill2");
			Assert.True(Wait(() => Program.Find(RB + "ButtonSkill2/Cooltime") != null, 2f), "the skill's cooldown never started");
			for (int i = 0; i < 30 && Program.Find(CLEAR + "Buttons/btnWorldmap") == null; i++) Program.Command("click " + RB + "ButtonMain");
			Assert.True(Wait(() => Program.Find(CLEAR + "Buttons/btnWorldmap") != null, 10f), Program.Show());
			Assert.Equal(0, mon.pStats.iHp);
			Assert.NotEqual(StateType.DEATH, hero._eState);
		}

		[Fact]
		public void J11_Hero2sShotFliesFromItsSpotAndHitsTheMonster()
		{
			// Rival fields hero 2 alone, whose normal attack (20001) is a SHOT: tapped from its spot, five steps
			// from stage 1's monster, the projectile flies to the monster and the hero's hit shows.
			Enemy mon = EnterStage(null, "rival", "rival1");
			Assert.True(Wait(() => !StageMgr.PTR.GetGameStart(), 10f), "the stage's title still shows");
			Hero hero = TeamMgr.PTR.GetHero();
			Assert.Equal(2, hero._pInfo.iTableId);
			Assert.Empty(TeamMgr.PTR.GetMercenaryList());
			hero.pStats.pMax.fCriticalRatio = 0f;	// no critical hit is rolled
			int hp = mon.pStats.iHp, dmg = Formula.Damage(hero.pStats.pMax.iPatk, mon.pStats.pMax.iPdef, mon.pStats.pMax.iHp);
			Program.Command("click ingameui/Camera/WidgetPanel/AncRB/ButtonMain");
			Assert.True(Wait(() => mon.pStats.iHp < hp, 3f), "the shot never landed");
			Assert.Equal(hp - dmg, mon.pStats.iHp);
			Assert.True((hero.transform.position - mon.transform.position).magnitude > 3f);
			Assert.Contains("ingameui/Camera/WidgetPanel/DamageUI/damagetext/lbAtk \"" + dmg + "\"", Program.Show());
			// Past its second, with nothing hit again, the number hides (its monster has no Point_Top to follow).
			Assert.True(Wait(() => !Program.Show().Contains("/lbAtk \"" + dmg + "\""), 2f), Program.Show());
			Assert.Equal(hp - dmg, mon.pStats.iHp);
		}
	}
}
