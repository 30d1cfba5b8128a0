using System;
using System.Collections.Generic;
using System.Reflection;
using Nettention.Proud;
using StandInServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>J29 PvP, J30 world boss, J31 infinity tower, J32 farm, each through its screens' own
	/// request methods and reply handlers (screens built without their prefabs).</summary>
	public class ModeTests : GameTest
	{
		public ModeTests(GameFixture fx) : base(fx) { ResLoadMgr.PTR.Init(); }

		Account Server(string id) { return Fx.Server.Accounts[id]; }

		const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static object Get(object o, string field) { return o.GetType().GetField(field, ANY).GetValue(o); }

		static void Set(object o, string field, object value) { o.GetType().GetField(field, ANY).SetValue(o, value); }

		static void Invoke(object o, string method, params object[] args) { o.GetType().GetMethod(method, ANY).Invoke(o, args); }

		/// <summary>A screen built without its prefab: shown on the lobby, its widgets (and theirs one
		/// level down; a reuse grid keeps no cell prefab, so it lists data only) bare components.</summary>
		static T Screen<T>() where T : Component
		{
			T s = new GameObject(typeof(T).Name).AddComponent<T>();
			(s as UIBase.MainPanel)?.show(LobbyUIController.Inst);
			Parts(s, 1);
			return s;
		}

		static void Parts(object o, int depth)
		{
			List<object> had = Values(o);
			Widgets(o);
			foreach (object v in Values(o))
				if (depth > 0 && v is BaseBehaviour && !(v is UIReuseGrid) && !had.Contains(v)) Parts(v, depth - 1);
		}

		static List<object> Values(object o)
		{
			List<object> list = new List<object>();
			for (Type t = o.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(ANY | BindingFlags.DeclaredOnly))
					foreach (object v in f.GetValue(o) is Array a ? a : new[] { f.GetValue(o) })
						if (v != null) list.Add(v);
			return list;
		}

		/// <summary>Gives a row the child parts its prefab holds, by path ("lb" labels, "sp" sprites), for
		/// the rows the screens clone from it.</summary>
		static void Kids(object row, params string[] paths)
		{
			foreach (string path in paths)
			{
				Transform t = row is GameObject go ? go.transform : ((Component)row).transform;
				foreach (string n in path.Split('/'))
				{
					Transform c = t.Find(n);
					if (c == null) { c = new GameObject(n).transform; c.parent = t; }
					t = c;
				}
				if (t.name.StartsWith("lb")) t.gameObject.AddComponent<UILabel>(); else t.gameObject.AddComponent<UISprite>();
			}
		}

		static readonly string[] RANK = { "Rank/lbRank", "Rank/spTop1", "Rank/spTop2", "Rank/spTop3" };

		/// <summary>The text of the lobby's message box.</summary>
		static string Msg() { return Text(Get(LobbyUIController.Inst, "mMessageView"), "lbMsg"); }

		/// <summary>A component on an inactive object: a part the handler reads that must not start running.</summary>
		static T Idle<T>() where T : Component
		{
			GameObject go = new GameObject(typeof(T).Name);
			go.SetActive(false);
			return go.AddComponent<T>();
		}

		/// <summary>Lets the item slots the screens made show items without their prefab.</summary>
		static void Slots()
		{
			foreach (ItemSlot slot in UnityEngine.Object.FindObjectsOfType(typeof(ItemSlot)))
			{
				Set(slot, "m_bIsLoaded", true);
				Widgets(slot);
				GameObject[] stars = (GameObject[])Get(slot, "_arrGradeStars");
				for (int i = 0; i < stars.Length; ++i) if (stars[i] == null) stars[i] = new GameObject("spStar").AddComponent<UISprite>().gameObject;
			}
		}

		static string Text(object screen, string label) { return ((UILabel)Get(screen, label)).text; }

		/// <summary>Logs in and loads the account as the title scene does, then builds the lobby parts.</summary>
		static void Lobby(string id, string pw)
		{
			Assert.Equal(0, Login(id, pw));
			int r;
			Call<int>(cb => NetworkMain.Instance.BaseInfo_RequestAll(x => cb(x, 0)), out r);
			foreach (HeroInfo h in Call<object>(cb => NetworkMain.Instance.Character_RequestHeroInformation(0, (x, p) => cb(x, p)), out r) as List<HeroInfo>) InfoMgr.PTR.AddHeroInfo(h);
			foreach (ItemInfo i in Call<object>(cb => NetworkMain.Instance.Item_RequestItemInformation(0, (x, p) => cb(x, p)), out r) as List<ItemInfo>) InfoMgr.PTR.AddItemInfo(i);
			foreach (MercenaryInfo m in Call<object>(cb => NetworkMain.Instance.Character_RequestMercenaryInformation(0, (x, p) => cb(x, p)), out r) as List<MercenaryInfo>) InfoMgr.PTR.AddMercenaryInfo(m);
			InfoMgr.PTR.UpdateTeam(Call<object>(cb => NetworkMain.Instance.BaseInfo_RequestTeamInformation((x, p) => cb(x, p)), out r) as List<TeamInfo>);
			foreach (TransformerInfo t in Call<object>(cb => NetworkMain.Instance.Character_RequestTransInformation(0, (x, p) => cb(x, p)), out r) as List<TransformerInfo>) InfoMgr.PTR.AddTransformerInfo(t);
			InfoMgr.PTR._VIPInfo = (NetVIPData)Call<object>(cb => NetworkMain.Instance.RequestVIPInfomation((x, p) => cb(x, p)), out r);
			Lobby();
			Widgets(Get(LobbyUIController.Inst, "mMessageView"));
			Widgets(LobbyUIController.Inst.GetComponent<MoneyInfoUpdater>());
			// The pushes are wired to NotifyMgr as MainTitle does.
			NetworkMain.Instance.PvpOpenCallBack(NotifyMgr.PTR._CbReceivePvpEventOpenMsg);
			NetworkMain.Instance.WorldBossOpenCallBack(NotifyMgr.PTR._CbReceiveWorldBossEventOpenMsg);
			NetworkMain.Instance.SetupFarmCallback(NotifyMgr.PTR.CbComplateFarm);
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
			Call<ByteArray>(cb => NetworkMain.Instance.WorldBoss_GetRankReward((x, p) => cb(x, p)), out int r3);
			Assert.Equal((int)eSE_TYPE.eSE_WorldUserBossGetBaseInfoFailed, r3);
			lock (Fx.Server.SyncRoot) rival.BossDamage = 500;
			Call<ByteArray>(cb => NetworkMain.Instance.WorldBoss_GetRankReward((x, p) => cb(x, p)), out r3);
			Assert.Equal(0, r3);
			Assert.Equal(WorldBossRewardTblMgr.PTR.Find(1).iReward1_Quantity, rival.Items.Find(i => i.iTableID == Const.WORLDBOSS_TOKEN).iCount);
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

		[Fact]
		public void J29_PvpScreensApplyRecordMatchStartResultAndRanking()
		{
			Lobby("tester", "tester1");
			Account tester = Server("tester");

			// PvpPanelNew asks for the record, then the open time, then the match list.
			PvpPanelNew pvp = OpenPvp();
			Assert.True(NotifyMgr.PTR.GetIsPvpOpen());
			Assert.Equal("Tester", InfoMgr.PTR._kPvPRankInfo.srAccount);
			Assert.Equal(tester.PvpScore, InfoMgr.PTR._kMatchRecord.iTeamScore);
			Assert.InRange(InfoMgr.PTR._kMatchRecord.iRank, 1, InfoMgr.PTR._kPvPRankInfo.iTotalRank);
			Assert.Equal(tester.Info.iPVPStamina, InfoMgr.PTR._kAccountInfo.iPVPStamina);
			Assert.Equal(tester.PvpScore.ToString(), Text(pvp, "_lbScore"));
			Assert.InRange(Timer.PTR._iPvpOpenRemainTime, 1, 7 * 86400);
			List<PvPRankInfo> list = InfoMgr.PTR._vecPvPEnemyList;
			Assert.InRange(list.Count, 3, 4);
			Assert.DoesNotContain(list, e => e.srAccount == "Tester");
			Assert.All(list, e => Assert.Equal(Fx.Server.FindByNick(e.srAccount).PvpScore, e.iTeamScore));
			string nick = (string)Get(pvp, "_srUserNickName");
			Assert.Equal(list[0].srAccount, nick);

			// The start takes the selected enemy's team into InfoMgr and loads the PvP scene.
			int stamina = InfoMgr.PTR._kAccountInfo.iPVPStamina, score = tester.PvpScore, wins = tester.PvpWin;
			Invoke(pvp, "StartGame");
			Assert.True(Wait(() => InfoMgr.PTR._pPvPEnemyInfo.srName == nick));
			Account enemy = Fx.Server.FindByNick(nick);
			Assert.Equal(enemy.Info.iAccountLv, InfoMgr.PTR._pPvPEnemyInfo.iAccountLevel);
			Assert.Equal("StagePvP", LoadScene.TargetSceneName);
			int enemyLose = enemy.PvpLose;

			// PvpResultPanel reports a win: record, squad, token, stamina.
			// (its in-game UI is not running; the result animation is skipped as after a give-up)
			InfoMgr.PTR.ePvpSquadType = PvpSquadType.DEFENSE;
			PvpResultPanel result = new GameObject().AddComponent<PvpResultPanel>();
			PvpInGameUI ingame = Idle<PvpInGameUI>();
			ingame._bGiveUp = true;
			Set(result, "m_PvpInGameUI", ingame);
			Parts(result, 1);
			result.ResultDataToServer((int)PvpResult.WIN);
			Assert.True(Wait(() => InfoMgr.PTR._kMatchRecord.iWin == wins + 1));
			Assert.Equal(score + 20, InfoMgr.PTR._kMatchRecord.iTeamScore);
			Assert.Equal(PvpSquadType.DEFENSE, InfoMgr.PTR._kMatchRecord.eSquadType);
			Assert.Equal(stamina - 1, InfoMgr.PTR._kAccountInfo.iPVPStamina);
			Assert.Equal(tester.Items.Find(i => i.iTableID == 68).iCount, InfoMgr.PTR.GetPvpTokenCnt());
			Assert.Equal(enemyLose + 1, enemy.PvpLose);

			// PvpRankingPopup: ranks in order, the new score in it.
			PvpRankingPopup rank = Screen<PvpRankingPopup>();
			Kids(Get(rank, "_pPvpMyInfoItem"), RANK);
			Kids(Get(rank, "_pPvpUserInfoItem"), RANK);
			Kids(Get(rank, "_pPvpUserInfoItem"), "lbNickName", "lbScore", "spRankIcon", "TeamIcons/Hero/spIcon", "TeamIcons/Transformer/spIcon", "TeamIcons/Mercenary1/spIcon", "TeamIcons/Mercenary2/spIcon");
			Kids(Get(rank, "_pPvpRankGradeItem"), "spIcon", "lbName", "lbScore");
			rank.show();
			Assert.True(Wait(() => ((List<PvPRankInfo>)Get(rank, "_lsRank")).Count > 0));
			list = (List<PvPRankInfo>)Get(rank, "_lsRank");
			for (int i = 0; i < list.Count; ++i) Assert.Equal(i + 1, list[i].iRank);
			Assert.Equal(score + 20, list.Find(e => e.srAccount == "Tester").iTeamScore);
			Assert.Equal(list.Count, ((Component)Get(rank, "_gdPvpRankList")).transform.childCount);

			// The rank reward goes by post once.
			Invoke(pvp, "RequestRankReward");
			Assert.True(Wait(() => Msg() != null && Msg().EndsWith(Localize.Get("msg_received_by_post"))));
			Invoke(pvp, "RequestRankReward");
			Assert.True(Wait(() => Msg() == Localize.Get(eSE_TYPE.eSE_PVP_RewardFailed_AlreadyGet.ToString())));
		}

		/// <summary>Opens PvpPanelNew (with the squad toggles its prefab holds) and waits for its match list.</summary>
		static PvpPanelNew OpenPvp()
		{
			PvpPanelNew pvp = Screen<PvpPanelNew>();
			Dictionary<PvpSquadType, UIToggle> squads = (Dictionary<PvpSquadType, UIToggle>)Get(pvp, "_dicTeamSuqad");
			foreach (PvpSquadType t in new[] { PvpSquadType.ATTACK, PvpSquadType.DEFENSE, PvpSquadType.BALANCE }) squads[t] = new GameObject().AddComponent<UIToggle>();
			pvp.onAddStack(UIKey.pvpNew);
			Assert.True(Wait(() => Get(pvp, "_srUserNickName") != null));
			return pvp;
		}

		[Fact]
		public void J29_PvpStaminaDimsAndRecoversAndRefreshCoolsDown()
		{
			lock (Fx.Server.SyncRoot) { Server("duelist").Info.iPVPStamina = 0; Server("duelist").PvpRecoverAt = DateTime.UtcNow.AddSeconds(1800); }
			Lobby("duelist", "duelist1");
			PvpPanelNew pvp = OpenPvp();

			// No stamina: start and list are dimmed while the Timer counts the recovery down, and the server refuses a start.
			Assert.Equal("0/5", Text(pvp, "_lbPlayCount"));
			Assert.InRange(Timer.PTR._iPvpStaminaRecoveryTime, 1700, 1800);
			Assert.True(Wait(() => ((GameObject)Get(pvp, "_goDimBtnStart")).activeSelf));
			Invoke(pvp, "StartGame");
			Assert.True(Wait(() => Msg() == Localize.Get(eSE_TYPE.eSE_PVP_LimitStamina.ToString())));

			// At 0 the screen fetches the base info again and shows the recovered stamina undimmed.
			lock (Fx.Server.SyncRoot) Server("duelist").Info.iPVPStamina = 1;
			Timer.PTR._iPvpStaminaRecoveryTime = 1;
			Assert.True(Wait(() => Text(pvp, "_lbPlayCount") == "1/5"));
			Assert.True(Wait(() => !((GameObject)Get(pvp, "_goDimBtnStart")).activeSelf));

			// The refresh button stays dimmed for five seconds of the Timer, counting down.
			GameObject dim = (GameObject)Get(pvp, "_goDimReflashBtn");
			float start = Time.time;
			Invoke(pvp, "RefreshMatchupList");
			Assert.True(dim.activeSelf);
			Assert.Equal("00:05", Text(pvp, "_lbReflashTimer"));
			Assert.True(Wait(() => !dim.activeSelf));
			Assert.InRange(Time.time - start, 4.5f, 6f);
			Assert.Equal("00:00", Text(pvp, "_lbReflashTimer"));
		}

		/// <summary>Opens the world-boss lobby and waits for its boss info and season time.</summary>
		static UIWbPersonalLobbyPanel OpenBossLobby()
		{
			UIWbPersonalLobbyPanel lobby = Screen<UIWbPersonalLobbyPanel>();
			Timer.PTR._iWorldbossOpenRemainTime = 0;
			lobby.onTopRegistered(UIRootWbPersonal.WbStack.Lobby);
			Assert.True(Wait(() => Timer.PTR._iWorldbossOpenRemainTime > 0));
			return lobby;
		}

		/// <summary>WorldBossClearResultPanel reports the damage (its in-game root is not running).</summary>
		static WorldBossClearResultPanel BossResult(int damage)
		{
			WorldBossClearResultPanel panel = new GameObject().AddComponent<WorldBossClearResultPanel>();
			Set(panel, "_wbRoot", Idle<WorldBossInGameUI>());
			Parts(panel, 1);
			Slots();
			NetworkMain.Instance.Worldboss_UserSetResult(damage, (r, p) => Invoke(panel, "_cbWorldBossResult", r, p));
			return panel;
		}

		[Fact]
		public void J30_WorldBossScreensApplyInfoStartDamageLogAndRank()
		{
			Lobby("tester", "tester1");
			Account tester = Server("tester");

			// UIWbPersonalLobbyPanel: boss info (after the open push), then the season time.
			UIWbPersonalLobbyPanel lobby = OpenBossLobby();
			Assert.True(NotifyMgr.PTR.GetIsWorldBossOpen());
			Assert.Equal(100000, InfoMgr.PTR.pWorldbossInfo.iMaxHP);
			Assert.Equal(InfoMgr.PTR.pWorldbossInfo.iCurHP + " / 100000", Text(lobby, "_lbHpValue"));

			// Its start button: entries, stamina and the boss for the battle scene.
			int entries = InfoMgr.PTR._pDailyInfo.byWorldUserBoss, stamina = InfoMgr.PTR._kAccountInfo.iStamina;
			lobby.onClickEvent(new GameObject("btnStart"));
			Assert.True(Wait(() => InfoMgr.PTR._pDailyInfo.byWorldUserBoss == entries + 1));
			Assert.Equal(stamina - StageTblMgr.PTR.Find((int)eSP_STAGE.Worldboss).ineed_stamina, InfoMgr.PTR._kAccountInfo.iStamina);
			Assert.Equal(InfoMgr.PTR.pWorldbossInfo.iCurHP, BossStageMgr.iHpNow);

			// WorldBossClearResultPanel: the token count after the reward.
			WorldBossClearResultPanel result = BossResult(4000);
			Assert.True(Wait(() => Text(result, "_lbLevelName").StartsWith("LV.")));
			Assert.Equal(tester.Items.Find(i => i.iTableID == 69).iCount, InfoMgr.PTR.GetWorldbossTokenCnt());

			// UIWbPersonalRecordPanel shows the fight; WorldBossRankPopup lists the damage ranking.
			UIWbPersonalRecordPanel record = Screen<UIWbPersonalRecordPanel>();
			record.SetBossIdx(1);
			Assert.True(Wait(() => Text(record, "_lbRecord").Contains("4000 Damage - Kill:0")));
			WorldBossRankPopup rank = Screen<WorldBossRankPopup>();
			rank.show(null, () => { });
			List<WorldBossRankInfo> ranks = (List<WorldBossRankInfo>)Get(rank, "m_lsRankInfos");
			Assert.True(Wait(() => ranks.Count > 0));
			Assert.Equal(tester.BossDamage, ranks.Find(r => r.name == "Tester").score);
			Assert.Equal(ranks.Count, ((UIReuseGrid)Get(rank, "m_gdReuseGrid")).DataList.Count);
		}

		[Fact]
		public void J30_WorldBossClosedOrNoEntriesIsRefusedAndAKillRestartsTheBoss()
		{
			Lobby("tester", "tester1");
			UIWbPersonalLobbyPanel lobby = OpenBossLobby();

			// The close push: the lobby refuses the start itself.
			Fx.Server.SetModesOpen(true, false);
			Assert.True(Wait(() => !NotifyMgr.PTR.GetIsWorldBossOpen()));
			lobby.onClickEvent(new GameObject("btnStart"));
			Assert.StartsWith(Localize.Get("msg_entrance_time"), Msg());
			Fx.Server.SetModesOpen(true, true);
			Assert.True(Wait(() => NotifyMgr.PTR.GetIsWorldBossOpen()));

			// The entries a day come from the VIP table; none left, the start is refused.
			int limit = VipTblMgr.PTR.Find(InfoMgr.PTR._VIPInfo._byVIPLv + 1).iWorldUserBossEnterCnt;
			InfoMgr.PTR._pDailyInfo.byWorldUserBoss = (byte)limit;
			lobby.UpdateEnterCount();
			Assert.Equal("0/" + limit, Text(lobby, "_lbPossibleBattleCount"));
			lobby.onClickEvent(new GameObject("btnStart"));
			Assert.Equal(Localize.Get("msg_attack_count_limited"), Msg());

			// More damage than the boss has left kills it; the log says so and the lobby finds it at full HP.
			WorldBossClearResultPanel result = BossResult(1000000);
			Assert.True(Wait(() => Text(result, "_lbLevelName").StartsWith("LV.")));
			UIWbPersonalRecordPanel record = Screen<UIWbPersonalRecordPanel>();
			record.SetBossIdx(1);
			Assert.True(Wait(() => Text(record, "_lbRecord").Contains("Kill:1")));
			lobby = OpenBossLobby();
			Assert.Equal("100000 / 100000", Text(lobby, "_lbHpValue"));
		}

		/// <summary>Opens UIInfinityDungeon and waits for its tower info.</summary>
		static UIInfinityDungeon OpenTower()
		{
			UIInfinityDungeon tower = Screen<UIInfinityDungeon>();
			Timer.PTR._iInfinityDungeonOpenRemainTime = 0;
			tower.onAddStack(UIKey.INFINITY_DUNGEON);
			Assert.True(Wait(() => Timer.PTR._iInfinityDungeonOpenRemainTime > 0));
			return tower;
		}

		/// <summary>InfinityClearPanel reports the floor through the wrapper its show() uses, the tower's
		/// loading panel a bare one (the floor's scene is not running).</summary>
		static InfinityClearPanel TowerClear(int floor)
		{
			InfinityStageMgr mgr = Idle<InfinityStageMgr>();
			typeof(InfinityStageMgr).GetProperty("PTR").SetValue(null, mgr);
			mgr._mGui = Idle<StageIngameUI>();
			mgr._mGui.mLoading = Idle<UILoadingPanel>();
			InfinityClearPanel clear = Screen<InfinityClearPanel>();
			Slots();
			NetworkMain.Instance.Stage_RequestInfinityPlayClear(floor, (r, p) => Invoke(clear, "RequestInfinityPlayClear", r, p));
			return clear;
		}

		[Fact]
		public void J31_TowerScreensApplyInfoStartClearAndRank()
		{
			Lobby("tester", "tester1");
			Account tester = Server("tester");

			// UIInfinityDungeon: score, floors, a hundred floor rows, the season Timer.
			UIInfinityDungeon tower = OpenTower();
			int score = (int)Get(tower, "_iScore"), floor = (int)Get(tower, "_iCurFloor"), best = (int)Get(tower, "_iMaxFloor");
			Assert.Equal(tester.InfScore, score);
			Assert.Equal(tester.InfFloor, floor);
			Assert.Equal(best.ToString(), Text(tower, "_lbFloorLv"));
			Assert.Equal(100, ((UIReuseGrid)Get(tower, "_gdReuseGrid")).DataList.Count);

			// Its start button: stamina, the floor for InfinityStageMgr, the tower scene.
			LoadScene.TargetSceneName = string.Empty;
			tower.onJJSoundClick(new GameObject("btnStartGame"), UIEffectSound.NONE);
			Assert.True(Wait(() => LoadScene.TargetSceneName == "Stage_InfiniteDungeon"));
			Assert.Equal(floor, InfinityStageMgr._iCurrentLv);
			Assert.Equal(tester.Info.iStamina, InfoMgr.PTR._kAccountInfo.iStamina);

			// InfinityClearPanel: the gold and reward; the tower then shows the next floor and the score.
			int gold = InfoMgr.PTR._kAccountInfo.iGold;
			TowerClear(InfinityStageMgr._iCurrentLv);
			Assert.True(Wait(() => InfoMgr.PTR._kAccountInfo.iGold != gold));
			Assert.Equal(tester.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
			tower = OpenTower();
			Assert.Equal(score + floor * 10, (int)Get(tower, "_iScore"));
			Assert.Equal(floor + 1, (int)Get(tower, "_iCurFloor"));
			Assert.Equal(Math.Max(best, floor).ToString(), Text(tower, "_lbFloorLv"));

			// InfinityRankPopup lists rank, name, score and floor.
			tower.onJJSoundClick(new GameObject("btnRank"), UIEffectSound.NONE);
			InfinityRankPopup rank = (InfinityRankPopup)Get(tower, "_pInfinityRankPopup");
			List<IReuseCellData> rows = ((UIReuseGrid)Get(rank, "_gdReuseGrid")).DataList;
			Assert.True(Wait(() => rows.Count > 0));
			InfiniteRankInfo mine = rows.ConvertAll(r => ((ItemCellData)r).m_pInfiniteRankInfo).Find(r => r.name == "Tester");
			Assert.Equal(tester.InfScore, mine.score);
			Assert.Equal(tester.InfMaxFloor, mine.floor);
		}

		/// <summary>Opens FarmLobbyPanel (FarmLobbyPanel.Inst; each map row with the five deck slots its
		/// prefab holds) and waits for its farm record.</summary>
		static FarmLobbyPanel OpenFarm()
		{
			FarmLobbyPanel lobby = Screen<FarmLobbyPanel>();
			foreach (string row in new[] { "_listItem01", "_listItem02", "_listItem03" })
				for (int i = 0; i < 5; ++i) ((List<ItemSlot>)Get(Get(lobby, row), "_lsMercSlots")).Add(new GameObject().AddComponent<ItemSlot>());
			Slots();
			NetFarmRecordInfo before = InfoMgr.PTR._pFarmUserInfo;
			lobby.onTopRegistered(UIKey.FarmLobby);
			Assert.True(Wait(() => InfoMgr.PTR._pFarmUserInfo != before));
			return lobby;
		}

		/// <summary>FarmUserPanel's defence button for a deck on a map.</summary>
		static void StartFarm(int map, int front1, int front2)
		{
			FarmLobbyPanel.Inst.SelectMapIdx = map;
			InfoMgr.PTR._pFarmUserInfo._MercServerIDFront1 = front1;
			InfoMgr.PTR._pFarmUserInfo._MercServerIDFront2 = front2;
			Screen<FarmUserPanel>().onJJSoundClick(new GameObject("btnDef"), UIEffectSound.NONE);
		}

		/// <summary>FarmEnemyPanel's start button against a farm of the plunder list.</summary>
		static void Plunder(NetFarmPlunderInfo target)
		{
			FarmLobbyPanel.Inst.SelectedPlunderEnemy = target;
			Screen<FarmEnemyPanel>().onJJSoundClick(new GameObject("btnStart"), UIEffectSound.NONE);
		}

		[Fact]
		public void J32_FarmScreensApplyRecordStartPlunderAndComplete()
		{
			Lobby("tester", "tester1");
			Account tester = Server("tester");
			FarmLobbyPanel lobby = OpenFarm();
			Assert.Equal(0, InfoMgr.PTR._pFarmUserInfo._IsActing);

			// FarmUserPanel starts the defence: the record and the farm Timer.
			StartFarm(1, 201, 202);
			Assert.True(Wait(() => InfoMgr.PTR._pFarmUserInfo._IsActing == 1));
			Assert.True(lobby._bFlagIsStartFarmNow);
			Assert.InRange(Timer.PTR._iFarmTimePrograss, 3598, 3600);

			// FarmWorldmapPanel lists the farms to plunder; FarmEnemyPanel starts one: the attack count and the enemy team.
			FarmWorldmapPanel map = Screen<FarmWorldmapPanel>();
			map.onTopRegistered(UIKey.FarmWorldmap);
			Assert.True(Wait(() => InfoMgr.PTR._lsFarmPlunderInfo.Exists(p => p._Nick == "Rival")));
			NetFarmPlunderInfo rival = InfoMgr.PTR._lsFarmPlunderInfo.Find(p => p._Nick == "Rival");
			Assert.Equal(101, rival._MercTblIDFront1);
			Plunder(rival);
			Assert.True(Wait(() => InfoMgr.PTR._lsFarmEnemyTeam.Count == 5));
			Assert.Equal(1, InfoMgr.PTR._pFarmUserInfo.GetFarmAttackCount());
			Assert.Equal(201, InfoMgr.PTR._lsFarmEnemyTeam[0].iServerId);

			// FarmClearResultPopup reports the win: the ruby share, the plunder result, the rival's failed defence.
			StageMgr.PTR._mbUiConnector = Idle<StageIngameUI>();
			StageMgr.PTR._mbUiConnector.mLoading = Idle<UILoadingPanel>();
			FarmClearResultPopup clear = Screen<FarmClearResultPopup>();
			Kids(Get(clear, "_goReward"), "spNoItem", "lbNoItem");
			Slots();
			Invoke(clear, "RequestStageClear");
			Assert.True(Wait(() => InfoMgr.PTR._pFarmUserInfo._iPlunderResult == 1));
			Assert.Equal(5, InfoMgr.PTR._pFarmUserInfo._iPlunderRewardRuby);
			Assert.Equal((int)NetFarmPlunderInfo.RESULT.SUCCESS, InfoMgr.PTR._pFarmPlunderInfo._Result);
			Assert.Equal(1, Server("rival").Farm._DefenceFailCnt);

			// FarmLobbyListItem's reward: refused while the run goes on; after the time-complete push it pays out.
			FarmLobbyListItem item = (FarmLobbyListItem)Get(lobby, "_listItem01");
			item.onJJSoundClick(new GameObject("btnReward"), UIEffectSound.NONE);
			Assert.True(Wait(() => Msg() == Localize.Get(eSE_TYPE.eSE_FarmCompleteFailed.ToString())));
			Fx.Server.CompleteFarm("tester");
			Assert.True(Wait(() => NotifyMgr.PTR._bIsComplateFarm));
			int gold = tester.Info.iGold, cash = tester.Info.iCash;
			item.onJJSoundClick(new GameObject("btnReward"), UIEffectSound.NONE);
			Assert.True(Wait(() => InfoMgr.PTR._pFarmUserInfo._IsActing == 0));
			Assert.Equal(gold + 1000 + 100, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(cash + 5, InfoMgr.PTR._kAccountInfo.iCash);
		}

		[Fact]
		public void J32_FarmDeckTimerRevengeLogAndAttackCounts()
		{
			Lobby("duelist", "duelist1");
			FarmLobbyPanel lobby = OpenFarm();

			// An empty deck is refused by the screen itself.
			StartFarm(2, 0, 0);
			Assert.Equal("용병을 장착해주세요.", Msg());
			StartFarm(2, 201, 0);
			Assert.True(Wait(() => InfoMgr.PTR._pFarmUserInfo._IsActing == 1));

			// The lobby's map row counts the run down and shows 00:00:00 at its end.
			lobby = OpenFarm();
			Timer.PTR._iFarmTimePrograss = 2;
			UILabel timer = (UILabel)Get(Get(lobby, "_listItem02"), "_lbTimer");
			Assert.True(Wait(() => timer.text == "00:00:00"));

			// Rival, on a second connection, plunders the duelist's farm: the map's revenge push; the revenge is used once.
			FarmWorldmapPanel map = Screen<FarmWorldmapPanel>();
			map.onTopRegistered(UIKey.FarmWorldmap);
			using (NetClient rival = new NetClient())
			{
				EpicHeroC2S.Proxy proxy = new EpicHeroC2S.Proxy();
				rival.AttachProxy(proxy);
				bool joined = false;
				rival.JoinServerCompleteHandler = (e, b) => joined = e.errorType == ErrorType.Ok;
				rival.Connect(new NetConnectionParam { serverIP = "127.0.0.1", serverPort = (ushort)Fx.Server.Port, protocolVersion = GameServer.Protocol });
				Assert.True(Wait(() => { rival.FrameMove(); return joined; }));
				proxy.RequestLogin(HostID.HostID_Server, RmiContext.ReliableSend, "rival", "rival1");
				proxy.RequestPlunderList(HostID.HostID_Server, RmiContext.ReliableSend, false);
				proxy.RequestFarmPlunderStart(HostID.HostID_Server, RmiContext.ReliableSend, Server("duelist").FarmId);
				proxy.RequestFarmPlunderResult(HostID.HostID_Server, RmiContext.ReliableSend, 1);
				Assert.True(Wait(() => Get(map, "_pRevengeInfo") != null));
			}
			Assert.Equal("Rival", ((NetFarmPlunderInfo)Get(map, "_pRevengeInfo"))._Nick);
			map.onClickEvent(new GameObject("btnRevenge"));
			Assert.True(Wait(() => Get(map, "_pRevengeInfo") == null));

			// FarmBattleRecord lists the lost defence.
			FarmBattleRecord record = Screen<FarmBattleRecord>();
			Kids(Get(record, "_listItem"), "spResult", "spBg", "spClassIcon", "lbName", "lbTime", "spSlot", "spRewardRuby", "spRewardGold", "lbRewardRuby", "lbRewardGold");
			record.show();
			Assert.True(Wait(() => ((UIGrid)Get(record, "_grGrid")).transform.childCount > 0));

			// FARM_ATK_CNT attacks a run; cash buys one back only after they are used up, and the window counts them.
			FarmBuyBattleCountPopup buy = Screen<FarmBuyBattleCountPopup>();
			Invoke(buy, "JJClickEvent", new GameObject("btnOk"), UIEffectSound.NONE);
			Assert.True(Wait(() => Msg() == Localize.Get(eSE_TYPE.eSE_FarmBuyPlunderAttackCntFailed_UseDefaultAtkFirst.ToString())));
			lock (Fx.Server.SyncRoot) Server("duelist").Farm._AttackCnt = Const.FARM_ATK_CNT;
			NetFarmPlunderInfo target = InfoMgr.PTR._lsFarmPlunderInfo[0];
			Plunder(target);
			Assert.True(Wait(() => Msg() == Localize.Get(eSE_TYPE.eSE_FarmPlunderStartFailed_TotalAttackCnt.ToString())));
			Invoke(buy, "JJClickEvent", new GameObject("btnOk"), UIEffectSound.NONE);
			Assert.True(Wait(() => InfoMgr.PTR._pFarmUserInfo.GetFarmAttackCount() == Const.FARM_ATK_CNT - 1));
			Assert.Equal(Server("duelist").Info.iCash, InfoMgr.PTR._kAccountInfo.iCash);
			Assert.Equal("1/" + Const.FARM_ATK_CNT, Text(lobby.FarmWindow, "_lbAtkCnt"));
			Assert.True(((GameObject)Get(lobby.FarmWindow, "_btnAddAtkCnt")).activeSelf);
		}
	}
}
