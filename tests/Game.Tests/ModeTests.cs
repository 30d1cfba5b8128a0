using System;
using System.Collections.Generic;
using Nettention.Proud;
using StandInServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>J29 PvP, J30 world boss, J31 infinity tower, J32 farm: from the lobby through their
	/// registered screens, typed as the Player's commands.</summary>
	public class ModeTests : GameTest
	{
		public ModeTests(GameFixture fx) : base(fx) { }

		const string UI = "LobbyNGUIRoot/Cam03.UI/", MSG = "LobbyNGUIRoot/Cam06.Message/";

		Account Server(string id) { return Fx.Server.Accounts[id]; }

		/// <summary>Taps the object at path, which must be there.</summary>
		static void Click(string path)
		{
			string output = Program.Command("click " + path);
			Assert.DoesNotContain("no active object", output);
		}

		/// <summary>Whether the screen comes to show the line (a path, with a label's text in quotes).</summary>
		static bool Shows(string line)
		{
			return Wait(() => Program.Show().Contains(line + "\n") || Program.Show().Contains(line + "\r\n"));
		}

		static string Quoted(string path, object text) { return path + " \"" + text + "\""; }

		/// <summary>The lobby message box's text.</summary>
		static bool Message(string text) { return Shows(Quoted(MSG + "MessageBox/lb_msg", text)); }

		/// <summary>The stadium from the lobby's menu, then one of its content buttons.</summary>
		static void Stadium(string button)
		{
			Click(UI + "99.MenuPanel/btn_fight");
			Click(UI + "uistadiumpanel/" + button);
		}

		/// <summary>Sends a request whose reply calls back (result) and waits for it.</summary>
		static int Call(Action<Action<int>> send)
		{
			int r = -1;
			send(x => r = x);
			Assert.True(Wait(() => r != -1), "no reply");
			return r;
		}

		[Fact]
		public void J29_PvpShowsRecordMatchListAndRanking()
		{
			EnterLobby("champion", "champion1");
			Stadium("btnPvp");
			const string PVP = UI + "pvppanelnew/";
			// The record, the stamina and the season, then the three nearest in score to choose from.
			Assert.True(Shows(Quoted(PVP + "MyPvpInfo/lbScore", Server("champion").PvpScore)));
			Assert.Equal(Server("champion").PvpWin, InfoMgr.PTR._kMatchRecord.iWin);
			Assert.True(Shows(Quoted(PVP + "Buttons/btnStartGame/lbPlayCount", Server("champion").Info.iPVPStamina + "/5")));
			Assert.InRange(Timer.PTR._iPvpOpenRemainTime, 1, 7 * 86400);
			List<PvPRankInfo> match = InfoMgr.PTR._vecPvPEnemyList;
			for (int i = 0; i < 3; i++)
				Assert.True(Shows(Quoted(PVP + "UserPvpInfos/UserList/PvpUserInfo" + (i + 1) + "/lbNickName", match[i].srAccount)));
			Assert.DoesNotContain(match, e => e.srAccount == "Champion");

			// The ranking: every account, best score first.
			Click(PVP + "Buttons/btnRank");
			List<Account> ranking = new List<Account>(Fx.Server.Accounts.Values);
			ranking.Sort((x, y) => x.PvpScore != y.PvpScore ? y.PvpScore.CompareTo(x.PvpScore) : string.CompareOrdinal(x.Nick, y.Nick));
			Assert.True(Wait(() => Program.Find(MSG + "pvprankingpopup/Rank/ScrollView/Grid").transform.childCount == ranking.Count));
			Transform grid = Program.Find(MSG + "pvprankingpopup/Rank/ScrollView/Grid").transform;
			for (int i = 0; i < ranking.Count; i++)
				Assert.Equal(ranking[i].Nick, grid.GetChild(i).Find("lbNickName").GetComponent<UILabel>().text);
		}

		[Fact]
		public void J29_PvpStartTakesTheChosenRivalsTeamIntoThePvpStageAndTheFightToItsWin()
		{
			// Level with Rival in score: Rival is listed first, whatever earlier fights left.
			lock (Fx.Server.SyncRoot) Server("champion").PvpScore = Server("rival").PvpScore;
			EnterLobby("champion", "champion1");
			Stadium("btnPvp");
			Assert.True(Shows(UI + "pvppanelnew/Buttons/btnStartGame"));
			// Rival (a hero and its transformer) among the listed, then the start and the team check popup's own start.
			int listed = InfoMgr.PTR._vecPvPEnemyList.FindIndex(e => e.srAccount == "Rival");
			Assert.InRange(listed, 0, 2);
			string nick = InfoMgr.PTR._vecPvPEnemyList[listed].srAccount;
			Click(UI + "pvppanelnew/UserPvpInfos/UserList/PvpUserInfo" + (listed + 1));
			Click(UI + "pvppanelnew/Buttons/btnStartGame");
			int stamina = Server("champion").Info.iPVPStamina;
			Click(MSG + "teamcheckpopup/Buttons/btnStartPvp");
			Assert.True(Wait(() => Application.loadedLevelName == "StagePvP", 20f));
			Assert.Equal(nick, InfoMgr.PTR._pPvPEnemyInfo.srName);
			Assert.Equal(stamina - 1, Server("champion").Info.iPVPStamina);
			Assert.Equal(nick, Server("champion").PvpEnemy);
			// The stage's in-game UI names both teams.
			Assert.True(Shows(Quoted("pvpingameui/Camera/PvpMainPanel/MyTeam/UserName", "Champion")));
			Assert.True(Shows(Quoted("pvpingameui/Camera/PvpMainPanel/EnemyTeam/UserName", nick)));
			// The heroes' AI fights: the rival's hero falls, its death clip's end counts the rival's side down
			// to its transformer alone, a win, which is sent and shown.
			int wins = Server("champion").PvpWin;
			Assert.True(Wait(() => Program.Find("pvpingameui/Camera/PvpResultPanel/spWin") != null, 90f), Program.Show());
			Assert.True(Wait(() => Server("champion").PvpWin == wins + 1, 20f));
			Assert.True(Shows("pvpingameui/Camera/PvpResultPanel/btnOk"));
		}

		[Fact]
		public void J29_PvpFightLostShowsTheLossPictureAndItsPointsThenTheNewScoreOnThePvpPanel()
		{
			// No seeded team beats champion's: Farmer, level with it in score, fights with a weapon that outdoes it
			// (the client reads a PvP rival's gear by server id from its own inventory, so champion holds it too).
			Account champion = Server("champion"), farmer = Server("farmer");
			ItemInfo weapon = new ItemInfo { iServerId = 9029, iTableID = 23130364, iCount = 1, iHP = 100000, iAttack_Physical = 100000 };
			lock (Fx.Server.SyncRoot)
			{
				farmer.Items.Add(weapon);
				champion.Items.Add(weapon);
				farmer.Heroes[0].pEquip.iWeaponR = weapon.iServerId;
				champion.PvpScore = farmer.PvpScore;
			}
			try
			{
				EnterLobby("champion", "champion1");
				Stadium("btnPvp");
				Assert.True(Shows(UI + "pvppanelnew/Buttons/btnStartGame"));
				int listed = InfoMgr.PTR._vecPvPEnemyList.FindIndex(e => e.srAccount == "Farmer");
				Assert.InRange(listed, 0, 2);
				Click(UI + "pvppanelnew/UserPvpInfos/UserList/PvpUserInfo" + (listed + 1));
				Click(UI + "pvppanelnew/Buttons/btnStartGame");
				Click(MSG + "teamcheckpopup/Buttons/btnStartPvp");
				Assert.True(Wait(() => Application.loadedLevelName == "StagePvP", 20f));
				// Champion's side falls: the loss picture, and the score less the stand-in's PVP_LOSS (10), as the panel shows it.
				int score = champion.PvpScore, loses = champion.PvpLose;
				Assert.True(Wait(() => Program.Find("pvpingameui/Camera/PvpResultPanel/spLose") != null, 90f), Program.Show());
				Assert.Null(Program.Find("pvpingameui/Camera/PvpResultPanel/spTimeOver"));
				Assert.True(Wait(() => champion.PvpLose == loses + 1, 20f));
				Assert.Equal(score - 10, champion.PvpScore);
				Assert.True(Shows(Quoted("pvpingameui/Camera/PvpResultPanel/lbPvpPointValue", "[EEEEEE]" + (score - 10) + "[-] [CA1D1D](-10)[-]")));
				// Ok: back to the PvP panel with the new score.
				Click("pvpingameui/Camera/PvpResultPanel/btnOk");
				Assert.True(Wait(() => Application.loadedLevelName == "Lobby", 20f));
				Assert.True(Shows(Quoted(UI + "pvppanelnew/MyPvpInfo/lbScore", score - 10)));
			}
			finally
			{
				lock (Fx.Server.SyncRoot)
				{
					farmer.Heroes[0].pEquip.iWeaponR = 0;
					farmer.Items.Remove(weapon);
					champion.Items.Remove(weapon);
				}
			}
		}

		[Fact]
		public void J29_PvpGivenUpFromItsOptionPanelCountsALossAndReturnsToThePvpPanel()
		{
			EnterLobby("champion", "champion1");
			Stadium("btnPvp");
			Click(UI + "pvppanelnew/UserPvpInfos/UserList/PvpUserInfo1");
			Click(UI + "pvppanelnew/Buttons/btnStartGame");
			Click(MSG + "teamcheckpopup/Buttons/btnStartPvp");
			Assert.True(Wait(() => Application.loadedLevelName == "StagePvP", 20f));
			int loses = Server("champion").PvpLose;
			const string P = "pvpingameui/Camera/";
			Click(P + "PvpMainPanel/btnOption");
			Click(P + "PvpOptionPanel/Objects/Buttons/btnExit");
			Click(P + "PvpOptionPanel/MessagePopup/btnOk");
			Assert.True(Wait(() => Application.loadedLevelName == "Lobby" && Server("champion").PvpLose == loses + 1, 20f));
			Assert.True(Shows(UI + "pvppanelnew/Buttons/btnStartGame"));
		}

		[Fact]
		public void J29_PvpOutsideItsOpenTimeIsRefused()
		{
			EnterLobby("champion", "champion1");
			Fx.Server.SetModesOpen(false, true);
			try
			{
				Assert.True(Wait(() => !NotifyMgr.PTR.GetIsPvpOpen()));
				Stadium("btnPvp");
				Assert.True(Message(Localize.Get("msg_cant_enter")));
				Assert.Null(Program.Find(UI + "pvppanelnew"));
			}
			finally { Fx.Server.SetModesOpen(true, true); }
		}

		[Fact]
		public void J29_PvpRankRewardComesByPostOnceAndTheRankListPages()
		{
			EnterLobby("champion", "champion1");
			Account champion = Server("champion");
			// Page 0 holds the first fifty ranks; page 1 starts after them.
			List<PvPRankInfo> ranks = Read(cb => NetworkMain.Instance.Pvp_RequestRankList(0, cb));
			Assert.Equal(Fx.Server.Accounts.Count, ranks.Count);
			Assert.Empty(Read(cb => NetworkMain.Instance.Pvp_RequestRankList(1, cb)));
			// The rank reward: the PvpReward rank row of the account's rank (rows 1-3 for ranks 1, 2, 3 and
			// below), one mail an item, in the post list.
			int rank = ranks.Find(x => x.srAccount == "Champion").iRank;
			Assert.Equal(0, Call(cb => NetworkMain.Instance.Pvp_RequestRankReward(x => cb(x))));
			PvpRewardTbl row = PvpRewardTblMgr.PTR.Find(Math.Min(rank, 3));
			Assert.Contains(champion.Posts, p => p._Sender == "PvP" && p._ContentsID == row.iReward1_ItemType && p._Amount == row.iReward1_Quantity);
			Assert.Contains(champion.Posts, p => p._Sender == "PvP" && p._ContentsType == (byte)GameEnum.ePostContents.eGold && p._Amount == row.iReward2_Quantity);
			Assert.Equal((int)eSE_TYPE.eSE_PVP_RewardFailed_AlreadyGet, Call(cb => NetworkMain.Instance.Pvp_RequestRankReward(x => cb(x))));
		}

		[Fact]
		public void J29_J30_RewardButtonsListTheRankRewardRows()
		{
			// The claim buttons are reached by no code (PvpPanelNew never sets _bIsReceiveReward; nothing calls
			// WorldBoss_GetRankReward); the reward buttons list the rank reward rows.
			EnterLobby("champion", "champion1");
			const string ROWS = MSG + "rewardinfolistpopup/RewardLists/ScrollViewRankReward/Grid/";
			Stadium("btnPvp");
			Click(UI + "pvppanelnew/Buttons/btnReward");
			Assert.True(Shows(Quoted(ROWS + "RewardInfoListItem(Clone)/RewardSlots/ItemSlotPivot1/itemslot/lbAmount", PvpRewardTblMgr.PTR.Find(1).iReward1_Quantity)));
			// Back closes the list, then the PvP panel.
			Program.Command("back");
			Program.Command("back");
			Click(UI + "uistadiumpanel/btnWorldBoss");
			Click(UI + "uirootwbpersonal/uiwbpersonalselectpanel/ScrollView/Grid/Item0");
			Click(BOSS + "Buttons/btnReward");
			Assert.True(Shows(Quoted(ROWS + "RewardInfoListItem(Clone)/RewardSlots/ItemSlotPivot1/itemslot/lbAmount", WorldBossRewardTblMgr.PTR.Find(1).iReward1_Quantity)));
		}

		/// <summary>A rank list request's reply, as PvpRankingPopup reads it.</summary>
		static List<PvPRankInfo> Read(Action<NetworkMain.ReceiveEventRMI> send)
		{
			int r;
			ByteArray packet = Call<ByteArray>(cb => send((x, p) => cb(x, p)), out r);
			Assert.Equal(0, r);
			List<PvPRankInfo> list;
			Epic.Marshaler.Read(new Message(packet), out list);
			return list;
		}

		const string BOSS = UI + "uirootwbpersonal/uiwbpersonallobbypanel/";

		/// <summary>The world boss from the stadium: its root's select panel, then the solo boss's lobby.</summary>
		static void BossLobby()
		{
			Stadium("btnWorldBoss");
			Click(UI + "uirootwbpersonal/uiwbpersonalselectpanel/ScrollView/Grid/Item0");
		}

		[Fact]
		public void J30_WorldBossLobbyShowsTheBossEntriesAndTheDamageRanking()
		{
			lock (Fx.Server.SyncRoot) Server("rival").BossDamage = 3000;
			EnterLobby("champion", "champion1");
			BossLobby();
			int limit = VipTblMgr.PTR.Find(InfoMgr.PTR._VIPInfo._byVIPLv + 1).iWorldUserBossEnterCnt;
			Assert.True(Shows(Quoted(BOSS + "BossInfo/lbHpValue", InfoMgr.PTR.pWorldbossInfo.iCurHP + " / " + InfoMgr.PTR.pWorldbossInfo.iMaxHP)));
			Assert.True(Shows(Quoted(BOSS + "BossInfo/lbPossibleBattleCount", (limit - InfoMgr.PTR._pDailyInfo.byWorldUserBoss) + "/" + limit)));
			Assert.True(Shows(Quoted(BOSS + "TeamInfo/lbNickName", "Champion")));

			// The ranking: the accounts that hit the boss, and the champion's own entry (no damage yet).
			Click(BOSS + "Buttons/btnRank");
			Assert.True(Shows(Quoted(MSG + "worldbossrankpopup/ReuseScrollView/ReuseGrid/WorldBossRankItem(Clone)/lbNickname", "Rival")));
			Assert.True(Shows(Quoted(MSG + "worldbossrankpopup/MyRankInfo/WorldBossRankItem/lbNickname", "Champion")));
		}

		[Fact]
		public void J30_WorldBossStartWhileClosedIsRefused()
		{
			EnterLobby("champion", "champion1");
			BossLobby();
			Assert.True(Shows(BOSS + "Buttons/btnStart"));
			// The close push reaches the open lobby; its start button then refuses with the open hours.
			Fx.Server.SetModesOpen(true, false);
			try
			{
				Assert.True(Wait(() => !NotifyMgr.PTR.GetIsWorldBossOpen()));
				int stamina = Server("champion").Info.iStamina;
				Click(BOSS + "Buttons/btnStart");
				string text = string.Format("{0}: {1}{2} ~ {3}{4}", Localize.Get("msg_entrance_time"), 9, Localize.Get("txt_time_hour"), 23, Localize.Get("txt_time_hour"));
				Assert.True(Message(text));
				Assert.Equal(stamina, Server("champion").Info.iStamina);
			}
			finally { Fx.Server.SetModesOpen(true, true); }
		}

		[Fact]
		public void J30_J31_RankAndPointRewardsAreGivenFromTheirRows()
		{
			EnterLobby("rival", "rival1");
			Account rival = Server("rival");
			int gold = rival.Info.iGold, cash = rival.Info.iCash;
			// The tower's point reward of 100 points (rival has 150) is given; the one of 300 is not reached.
			Call<ByteArray>(cb => NetworkMain.Instance.Stage_ReplyInfinityPointRewardGet(1, (x, p) => cb(x, p)), out int r1);
			Assert.Equal(0, r1);
			Assert.Equal(gold + InfinityPointRewardTblMgr.PTR.Find(1).iReward1_Quantity, rival.Info.iGold);
			Call<ByteArray>(cb => NetworkMain.Instance.Stage_ReplyInfinityPointRewardGet(2, (x, p) => cb(x, p)), out int r2);
			Assert.Equal((int)eSE_TYPE.eSE_Infinity_InvalidRankReward, r2);
			// The tower's rank reward: rank 1 takes the InfinityRankingReward row of ranks 1-1.
			gold = rival.Info.iGold;
			Assert.Equal(0, Call(cb => NetworkMain.Instance.Stage_ReplyInfinityRankRewardGet(x => cb(x))));
			Assert.Equal(cash + InfinityRankingRewardTblMgr.PTR.Find(1).iReward1_Quantity, rival.Info.iCash);
			Assert.Equal(gold + InfinityRankingRewardTblMgr.PTR.Find(1).iReward2_Quantity, rival.Info.iGold);
			// The world boss rank reward: none without damage; with it, the first rank row's tokens.
			lock (Fx.Server.SyncRoot) rival.BossDamage = 0;
			Call<ByteArray>(cb => NetworkMain.Instance.WorldBoss_GetRankReward((x, p) => cb(x, p)), out int r3);
			Assert.Equal((int)eSE_TYPE.eSE_WorldUserBossGetBaseInfoFailed, r3);
			lock (Fx.Server.SyncRoot) rival.BossDamage = 500;
			Call<ByteArray>(cb => NetworkMain.Instance.WorldBoss_GetRankReward((x, p) => cb(x, p)), out r3);
			Assert.Equal(0, r3);
			Assert.Equal(WorldBossRewardTblMgr.PTR.Find(1).iReward1_Quantity, rival.Items.Find(i => i.iTableID == Const.WORLDBOSS_TOKEN).iCount);
		}

		/// <summary>A hit as an attack collider sends it ("SmDmg"), with the attacker's own figures.</summary>
		static void Hit(Actor attacker, Creature target)
		{
			Stats st = attacker.pStats;
			target.gameObject.SendMessage("SmDmg", new AtkHelper(attacker, null, (int)AtkSkillType.PHYSICS, st.iStatPatk1Lv, st.pMax.iPatk,
				(int)attacker._eActorType, st.pMax.fCriticalDamage, 0f, 1f, attacker.goMine, null, null));
		}

		[Fact]
		public void J30_WorldBossFightWhereTheTeamDiesEndsInTheFailPanelAndIsRecorded()
		{
			EnterLobby("champion", "champion1");
			Account champion = Server("champion");
			int logs = champion.BossLogs.Count;
			BossLobby();
			Click(BOSS + "Buttons/btnStart");
			Assert.True(Wait(() => Application.loadedLevelName == "Stage_WorldBoss" && BossStageMgr.PTR != null && MonMgr.PTR._lsAllEnemy.Count > 0, 20f), Application.loadedLevelName + " " + (BossStageMgr.PTR != null) + " " + (MonMgr.PTR != null ? MonMgr.PTR._lsAllEnemy.Count : -1));
			Enemy boss = MonMgr.PTR._lsAllEnemy[0];
			string shown = "";
			Assert.True(boss.IsMyWorldBoss());
			// The boss strikes the hero and mercenaries down until the last one falls and the fail panel shows.
			Assert.True(Wait(() =>
			{
				foreach (GameObject g in new List<GameObject>(TeamMgr.PTR.Mercenarys) { TeamMgr.PTR.GetHero().gameObject })
					if (g.activeInHierarchy && g.GetComponent<Creature>()._eState != StateType.DEATH) Hit(boss, g.GetComponent<Creature>());
				shown = Program.Show();
				return shown.Contains("/FailResultPanel\n") || shown.Contains("Scene: Lobby");
			}, 60f), shown);
			Assert.Contains("/FailResultPanel", shown);
			Assert.True(Wait(() => champion.BossLogs.Count == logs + 1, 10f));
		}

		[Fact]
		public void J31_TowerFloorFoughtWithAutoToItsClearPanelAndScored()
		{
			EnterLobby();
			// Auto is a kept option: this start has it off, as a new player's.
			OptionMgr.PTR._bAutoBattle = false;
			Account tester = Server("tester");
			int floor = tester.InfFloor, score = tester.InfScore;
			Stadium("btnInfiniteDungeon");
			Click(UI + "uiinfinitydungeonlobby/Buttons/btnStartGame");
			Assert.True(Wait(() => Application.loadedLevelName == "Stage_InfiniteDungeon" && InfinityStageMgr.PTR != null, 20f));
			// Auto on: the team fights each wave's monsters, then the floor's boss, until the clear panel comes up.
			Click("ingameui/Camera/WidgetPanel/AncRT/btnAutoBtl");
			Assert.True(TeamMgr.PTR.bIsAutoBattle);
			Assert.True(Wait(() => Program.Find("ingameui/Camera/InfinityClearPanel") != null, 60f), Program.Show());
			Assert.True(Wait(() => tester.InfScore == score + floor * 10, 10f));
			Assert.Equal(floor, tester.InfMaxFloor);
		}

		[Fact]
		public void J31_TowerLobbyShowsScoreFloorsRankingAndRefusesAStartWithoutStamina()
		{
			EnterLobby("rival", "rival1");
			Account rival = Server("rival");
			Stadium("btnInfiniteDungeon");
			const string TOWER = UI + "uiinfinitydungeonlobby/";
			Assert.True(Shows(Quoted(TOWER + "Infomation/lbTextValue01", rival.InfMaxFloor)));
			Assert.True(Shows(Quoted(TOWER + "Infomation/lbTextValue02", rival.InfScore)));
			// A row a floor, the top floor first.
			Transform floors = Program.Find(TOWER + "ReuseScrollView/ReuseGrid").transform;
			Assert.Equal(100, floors.childCount);
			Assert.StartsWith("100", floors.GetChild(0).Find("lbFloor").GetComponent<UILabel>().text);

			// Without the stamina a floor takes, the server refuses the start and the lobby says so.
			int stamina = rival.Info.iStamina;
			lock (Fx.Server.SyncRoot) rival.Info.iStamina = 0;
			Click(TOWER + "Buttons/btnStartGame");
			Assert.True(Message(Localize.Get(eSE_TYPE.eSE_Infinity_LimitStamina.ToString())));
			Assert.Equal("Lobby", Application.loadedLevelName);
			lock (Fx.Server.SyncRoot) rival.Info.iStamina = stamina;

			Click(TOWER + "Buttons/btnRank");
			Assert.True(Shows(Quoted(TOWER + "InfinityRankPopup/ReuseScrollView/ReuseGrid/InfinityRankPopupItem(Clone)/lbName", "Rival")));
			Assert.True(Shows(Quoted(TOWER + "InfinityRankPopup/ReuseScrollView/ReuseGrid/InfinityRankPopupItem(Clone)/lbPoint", rival.InfScore + Localize.Get("txt_score"))));

			// The point rewards: the one of 100 points (rival has 150) can be taken, the one of 300 is dimmed.
			lock (Fx.Server.SyncRoot) rival.InfPointTaken.Remove(1);
			Click(TOWER + "Buttons/btnReward");
			const string REWARD = TOWER + "InfinityPointRewardPopup/ReuseScrollView/ReuseGrid/InfinityPointRewardPopupItem(Clone)";
			Assert.True(Shows(REWARD + "#2/btnTake/spDim"));
			Assert.DoesNotContain(REWARD + "/btnTake/spDim", Program.Show());
		}

		const string FARM = UI + "farmlobbypanel/ScrollView/Grid/";

		[Fact]
		public void J32_FarmDefenceStartsAndAPlunderOfTheListedFarmIsFoughtWithAutoToItsClear()
		{
			EnterLobby("champion", "champion1");
			Account champion = Server("champion"), rival = Server("rival");
			Click(UI + "99.MenuPanel/btnParm");
			Click(FARM + "FarmItem01/Buttons/btnJoin");
			// The deck of the farm record goes out on map 1: the run's window counts its time and attacks.
			Click(UI + "farmuserpanel/Buttons/btnDef");
			Assert.True(Wait(() => champion.Farm._IsActing == 1));
			Assert.Equal(1, champion.Farm._MapID);
			Assert.True(Shows(Quoted(UI + "farmuserpanel/farmuserinfowindow/lbAtkCnt", Const.FARM_ATK_CNT + "/" + Const.FARM_ATK_CNT)));
			// The plunder map lists the running farms; the rival's team and map, then the attack: its farm stage.
			Click(UI + "farmuserpanel/Buttons/btnAtk");
			Assert.True(Shows(Quoted(UI + "farmworldmappanel/EnemyIcons/EnemyIcon0/lbName", "Rival")));
			Click(UI + "farmworldmappanel/EnemyIcons/EnemyIcon0");
			Assert.True(Shows(Quoted(UI + "farmenemypanel/lbMapName", "Rival")));
			Click(UI + "farmenemypanel/Buttons/btnStart");
			Assert.True(Wait(() => Application.loadedLevelName == "Farm" + rival.Farm._MapID, 20f));
			Assert.Equal(1, champion.Farm._AttackCnt);
			Assert.Equal(rival.FarmId, champion.FarmPlunderTarget);
			// Auto on: the team fights the farm's monsters and the rival's mercenaries step by step to the clear,
			// a won plunder.
			int wins = champion.Farm._WinCnt;
			Assert.True(Wait(() => Program.Find("ingameui/Camera/WidgetPanel/AncRT/btnAutoBtl") != null, 20f));
			Click("ingameui/Camera/WidgetPanel/AncRT/btnAutoBtl");
			Assert.True(Wait(() => Program.Find("ingameui/Camera/FarmClearResultPanel/btnOk") != null, 150f), Program.Show());
			Assert.True(Wait(() => champion.Farm._WinCnt == wins + 1, 20f));
		}

		[Fact]
		public void J32_FarmRunWhoseTimeIsUpLightsTheMenuAlarmAndPaysItsReward()
		{
			// Farmer's run on map 2 ended while away: the server's push at login lights the farm alarm.
			EnterLobby("farmer", "farmer1");
			Account farmer = Server("farmer");
			Assert.True(Shows(UI + "99.MenuPanel/btnParm/Alarm"));
			int gold = farmer.Info.iGold, map = farmer.Farm._MapID;
			Click(UI + "99.MenuPanel/btnParm");
			Click(FARM + "FarmItem0" + map + "/Buttons/btnReward");
			Assert.True(Wait(() => farmer.Farm._IsActing == 0));
			Assert.Equal(gold + FarmMapDataTblMgr.PTR.Find(map).iRewardGold, farmer.Info.iGold);
			Assert.True(Shows(Quoted(MSG + "farmlobbyrewardpopup/lbRewardGoldCnt", FarmMapDataTblMgr.PTR.Find(map).iRewardGold)));
			Assert.Equal(farmer.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.False(NotifyMgr.PTR._bIsComplateFarm);
		}

		[Fact]
		public void J32_FarmAttackCountIsBoughtWithCashOnlyOnceTheRunsOwnAttacksAreUsed()
		{
			// Rival's run has used its five attacks: the run's window offers the purchase.
			EnterLobby("rival", "rival1");
			Account rival = Server("rival");
			int cash = rival.Info.iCash;
			Click(UI + "99.MenuPanel/btnParm");
			Click(FARM + "FarmItem01/Buttons/btnOnGoing");
			const string WINDOW = UI + "farmuserpanel/farmuserinfowindow/";
			Assert.True(Shows(Quoted(WINDOW + "lbAtkCnt", "0/" + Const.FARM_ATK_CNT)));
			Click(WINDOW + "btnAddCnt");
			Click(MSG + "farmbuybattlecountpopup/Buttons/btnOk");
			Assert.True(Shows(Quoted(WINDOW + "lbAtkCnt", "1/" + Const.FARM_ATK_CNT)));
			// The stand-in's price (GameServer.Modes.cs): 50 cash.
			Assert.Equal(cash - 50, rival.Info.iCash);
			Assert.Equal(rival.Info.iCash, InfoMgr.PTR._kAccountInfo.iCash);
			// With the bought attack unused, a second purchase is refused.
			Click(WINDOW + "btnAddCnt");
			Click(MSG + "farmbuybattlecountpopup/Buttons/btnOk");
			Assert.True(Message(Localize.Get(eSE_TYPE.eSE_FarmBuyPlunderAttackCntFailed_UseDefaultAtkFirst.ToString())));
			Assert.Equal(cash - 50, rival.Info.iCash);
		}

		/// <summary>Another player's client, logged in with the project's proxy and stub.</summary>
		sealed class OtherPlayer : IDisposable
		{
			public readonly NetClient Client = new NetClient();
			public readonly EpicHeroC2S.Proxy Proxy = new EpicHeroC2S.Proxy();
			public readonly EpicHeroS2C.Stub Stub = new EpicHeroS2C.Stub();
			public int Result = -1;

			public OtherPlayer(int port, string id, string pw)
			{
				Client.AttachProxy(Proxy);
				Client.AttachStub(Stub);
				bool joined = false;
				Client.JoinServerCompleteHandler = (e, b) => joined = e.errorType == ErrorType.Ok;
				Stub.ReplyLogin = (r, c, res, nick, type) => { Result = res; return true; };
				Client.Connect(new NetConnectionParam { serverIP = "127.0.0.1", serverPort = (ushort)port, protocolVersion = GameServer.Protocol });
				Assert.True(Wait(() => { Client.FrameMove(); return joined; }));
				Assert.Equal(0, Reply(() => Proxy.RequestLogin(HostID.HostID_Server, RmiContext.ReliableSend, id, pw)));
			}

			/// <summary>Sends a request and waits for the reply that sets Result.</summary>
			public int Reply(Action send)
			{
				Result = -1;
				send();
				Assert.True(Wait(() => { Client.FrameMove(); return Result != -1; }));
				return Result;
			}

			public void Dispose() { Client.Dispose(); }
		}

		[Fact]
		public void J32_AWonPlunderIsPushedToItsTargetsMapForRevengeAndLogged()
		{
			EnterLobby("rival", "rival1");
			Account rival = Server("rival");
			Click(UI + "99.MenuPanel/btnParm");
			Click(FARM + "FarmItem01/Buttons/btnOnGoing");
			Click(UI + "farmuserpanel/Buttons/btnAtk");
			const string MAP = UI + "farmworldmappanel/";
			Assert.True(Shows(MAP + "btnRevenge"));
			// No one to take revenge on yet: the button sends nothing.
			Assert.Null(Program.Find(MAP + "RevengeIcon"));
			Click(MAP + "btnRevenge");
			Assert.Equal(0, rival.FarmRevenge);

			// Duelist, in another client, goes out and plunders Rival's farm and wins.
			using (OtherPlayer duelist = new OtherPlayer(Fx.Server.Port, "duelist", "duelist1"))
			{
				EpicHeroS2C.Stub s = duelist.Stub;
				s.ReplyFarmStart = (r, c, res, p) => { duelist.Result = res; return true; };
				s.ReplyPlunderList = (r, c, res, p) => { duelist.Result = res; return true; };
				s.ReplyFarmPlunderStart = (r, c, res, p) => { duelist.Result = res; return true; };
				s.ReplyFarmPlunderResult = (r, c, res, p) => { duelist.Result = res; return true; };
				duelist.Reply(() => duelist.Proxy.RequestFarmStart(HostID.HostID_Server, RmiContext.ReliableSend, 1, 201, 0, 0, 0, 0));
				Assert.Equal(0, duelist.Reply(() => duelist.Proxy.RequestPlunderList(HostID.HostID_Server, RmiContext.ReliableSend, false)));
				Assert.Equal(0, duelist.Reply(() => duelist.Proxy.RequestFarmPlunderStart(HostID.HostID_Server, RmiContext.ReliableSend, rival.FarmId)));
				Assert.Equal(0, duelist.Reply(() => duelist.Proxy.RequestFarmPlunderResult(HostID.HostID_Server, RmiContext.ReliableSend, (byte)NetFarmPlunderInfo.RESULT.SUCCESS)));
			}
			Assert.True(Shows(Quoted(MAP + "RevengeIcon/lbName", "Duelist")));

			// The log: the defence lost to Duelist, with the tenth of the map's gold and the rubies taken.
			Click(MAP + "btnRecord");
			const string ROW = MSG + "farmbattlerecord/ScrollView/Grid/Item(Clone)/";
			Assert.True(Shows(Quoted(ROW + "lbName", "Duelist")));
			Assert.True(Shows(Quoted(ROW + "lbRewardGold", "-" + (int)(FarmMapDataTblMgr.PTR.Find(1).iRewardGold * 0.1f))));
			Assert.True(Shows(Quoted(ROW + "lbRewardRuby", "-" + rival.FarmLogs[0]._RubyGain)));
			Click(MSG + "farmbattlerecord/Base/spFadeBg");

			// The revenge starts on that log entry and is used up.
			Click(MAP + "btnRevenge");
			Assert.True(Wait(() => rival.FarmRevenge == rival.FarmLogs[0]._ServerID));
			Assert.True(Wait(() => Program.Find(MAP + "RevengeIcon") == null));
		}

		[Fact]
		public void J32_FarmDefenceWithAnEmptyDeckIsRefused()
		{
			EnterLobby("tester", "tester1");
			Click(UI + "99.MenuPanel/btnParm");
			Click(FARM + "FarmItem01/Buttons/btnJoin");
			Click(UI + "farmuserpanel/Buttons/btnDef");
			Assert.True(Message("용병을 장착해주세요."));
			Assert.Equal(0, Server("tester").Farm._IsActing);
		}

		[Fact]
		public void J32_FarmStartFromAClientNotLoggedInIsRefused()
		{
			using (NetClient client = new NetClient())
			{
				EpicHeroC2S.Proxy proxy = new EpicHeroC2S.Proxy();
				EpicHeroS2C.Stub stub = new EpicHeroS2C.Stub();
				int result = -1;
				stub.ReplyFarmStart = (remote, ctx, r, p) => { result = r; return true; };
				client.AttachProxy(proxy);
				client.AttachStub(stub);
				bool joined = false;
				client.JoinServerCompleteHandler = (e, b) => joined = e.errorType == ErrorType.Ok;
				client.Connect(new NetConnectionParam { serverIP = "127.0.0.1", serverPort = (ushort)Fx.Server.Port, protocolVersion = GameServer.Protocol });
				Assert.True(Wait(() => { client.FrameMove(); return joined; }));
				proxy.RequestFarmStart(HostID.HostID_Server, RmiContext.ReliableSend, 1, 201, 0, 0, 0, 0);
				Assert.True(Wait(() => { client.FrameMove(); return result != -1; }));
				Assert.NotEqual(0, result);
			}
		}
	}
}
