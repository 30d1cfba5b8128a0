using System;
using System.Collections.Generic;
using Nettention.Proud;
using StandInServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>J29 PvP, J30 world boss, J31 infinity tower, J32 farm. The readers follow the screens' callbacks.</summary>
	public class ModeTests : GameTest
	{
		public ModeTests(GameFixture fx) : base(fx) { ResLoadMgr.PTR.Init(); }

		/// <summary>Sends a request, checks its result and returns its packet to read.</summary>
		static Message Req(Action<NetworkMain.ReceiveEventRMI> send, int expect = 0)
		{
			int result;
			ByteArray p = Call<ByteArray>(cb => send((r, b) => cb(r, b)), out result);
			Assert.Equal(expect, result);
			return new Message(p);
		}

		static int ReadInt(Message m) { int v; m.Read(out v); return v; }

		/// <summary>Logs in and loads the account record, as the title scene does.</summary>
		static void Enter(string id, string pw)
		{
			Assert.Equal(0, Login(id, pw));
			int r = -1;
			NetworkMain.Instance.BaseInfo_RequestAll(x => r = x);
			Assert.True(Wait(() => r != -1));
		}

		Account Server(string id) { return Fx.Server.Accounts[id]; }

		[Fact]
		public void J29_PvpRecordMatchStartResultAndRanking()
		{
			Enter("tester", "tester1");
			bool? open = null;
			NetworkMain.Instance.PvpOpenCallBack(p => open = (bool)p);

			// PvpPanelNew._CbPvpRecord: rank info, stamina, recovery time.
			Message m = Req(cb => NetworkMain.Instance.Pvp_RequestMyRecord(cb));
			PvPRankInfo info;
			Epic.Marshaler.Read(m, out info);
			InfoMgr.PTR._kPvPRankInfo = info;
			InfoMgr.PTR._kAccountInfo.iPVPStamina = ReadInt(m);
			Assert.True(Wait(() => open == true));
			Assert.Equal("Tester", info.srAccount);
			Assert.Equal(Server("tester").PvpScore, info.iTeamScore);
			Assert.True(info.iRank >= 1 && info.iRank <= info.iTotalRank);
			int stamina = InfoMgr.PTR._kAccountInfo.iPVPStamina, score = info.iTeamScore, wins = info.iWin;

			m = Req(cb => NetworkMain.Instance.Pvp_RequestOpenTime(cb));
			Assert.Equal(7 * 86400, ReadInt(m));
			Assert.InRange(ReadInt(m), 1, 7 * 86400);

			// _cbPvpMatchList: other accounts only, at least the three slots the screen fills.
			List<PvPRankInfo> list;
			Epic.Marshaler.Read(Req(cb => NetworkMain.Instance.Pvp_Request4List(cb)), out list);
			InfoMgr.PTR.PvpEnemyListUpdated(list);
			Assert.InRange(InfoMgr.PTR._vecPvPEnemyList.Count, 3, 4);
			Assert.DoesNotContain(list, e => e.srAccount == "Tester");
			Assert.All(list, e => Assert.Equal(Fx.Server.FindByNick(e.srAccount).PvpScore, e.iTeamScore));

			// _CbMatchEnemyInfo: the enemy's team goes into InfoMgr.
			m = Req(cb => NetworkMain.Instance.Pvp_RequestEnemyInformation("Rival", cb));
			PvPEnemyInfo enemy = InfoMgr.PTR._pPvPEnemyInfo;
			m.Read(out enemy.EnemyUID);
			m.Read(out enemy.srName);
			m.Read(out enemy.iAccountLevel);
			Epic.Marshaler.Read(m, out enemy.lsItem);
			HeroInfo hero;
			Epic.Marshaler.Read(m, out hero);
			InfoMgr.PTR.PvpHeroInfo(hero);
			Assert.Equal("Rival", enemy.srName);
			Assert.Equal(6, enemy.iAccountLevel);
			Assert.Equal(2, InfoMgr.PTR._pPvPEnemyInfo.pHero.iTableId);

			// PvpResultPanel._CbMatchResult after a win: record, token, stamina.
			int rivalLose = Server("rival").PvpLose;
			m = Req(cb => NetworkMain.Instance.Pvp_RequestSendResult(enemy.srName, (byte)PvpSquadType.DEFENSE, (int)PvpResult.WIN, cb));
			PvPRankInfo after;
			Epic.Marshaler.Read(m, out after);
			InfoMgr.PTR._kMatchRecord = new PvPRecordInfo { iWin = after.iWin, iLose = after.iLose, iTeamScore = after.iTeamScore, eSquadType = after.eSquadType };
			ItemInfo token;
			Epic.Marshaler.Read(m, out token);
			InfoMgr.PTR.SetPvpTokenCount(token.iServerId, token.iCount);
			InfoMgr.PTR._kAccountInfo.iPVPStamina = ReadInt(m);
			Assert.Equal(wins + 1, InfoMgr.PTR._kMatchRecord.iWin);
			Assert.Equal(score + 20, InfoMgr.PTR._kMatchRecord.iTeamScore);
			Assert.Equal(PvpSquadType.DEFENSE, InfoMgr.PTR._kMatchRecord.eSquadType);
			Assert.Equal(stamina - 1, InfoMgr.PTR._kAccountInfo.iPVPStamina);
			Assert.Equal(Server("tester").Items.Find(i => i.iTableID == 68).iCount, InfoMgr.PTR.GetPvpTokenCnt());
			Assert.Equal(rivalLose + 1, Server("rival").PvpLose);
			Assert.Equal("Silver", InfoMgr.PTR.GetPvpTblFromRankInfo(after).srname);

			// PvpRankingPopup._CbPvPRank: ranks in order, the new score in it.
			Epic.Marshaler.Read(Req(cb => NetworkMain.Instance.Pvp_RequestRankList((int)PvPType.BEST, cb)), out list);
			for (int i = 0; i < list.Count; ++i) Assert.Equal(i + 1, list[i].iRank);
			Assert.Equal(after.iTeamScore, list.Find(e => e.srAccount == "Tester").iTeamScore);
			Assert.True(list[0].iTeamScore >= list[list.Count - 1].iTeamScore);

			int reward = -1;
			NetworkMain.Instance.Pvp_RequestRankReward(r => reward = r);
			Assert.True(Wait(() => reward != -1));
			Assert.Equal(0, reward);
			reward = -1;
			NetworkMain.Instance.Pvp_RequestRankReward(r => reward = r);
			Assert.True(Wait(() => reward != -1));
			Assert.Equal((int)eSE_TYPE.eSE_PVP_RewardFailed_AlreadyGet, reward);
		}

		[Fact]
		public void J29_PvpStaminaRecoveryAndRefreshCooldown()
		{
			Enter("duelist", "duelist1");
			lock (Fx.Server.SyncRoot) { Server("duelist").Info.iPVPStamina = 1; Server("duelist").PvpRecoverAt = DateTime.UtcNow.AddSeconds(1800); }
			Req(cb => NetworkMain.Instance.Pvp_RequestEnemyInformation("Nobody", cb), (int)eSE_TYPE.eSE_PVP_TargetEnemyNotFound);
			Req(cb => NetworkMain.Instance.Pvp_RequestEnemyInformation("Brawler", cb));
			Req(cb => NetworkMain.Instance.Pvp_RequestEnemyInformation("Brawler", cb), (int)eSE_TYPE.eSE_PVP_LimitStamina);
			// A result for someone not fought is refused.
			Req(cb => NetworkMain.Instance.Pvp_RequestSendResult("Rival", 1, (int)PvpResult.WIN, cb), (int)eSE_TYPE.eSE_PVP_ClearFailed_MarkInfoNotMatch);

			// The record gives no stamina and the seconds to the next one, which the Timer counts down.
			Message m = Req(cb => NetworkMain.Instance.Pvp_RequestMyRecord(cb));
			PvPRankInfo info;
			Epic.Marshaler.Read(m, out info);
			Assert.Equal(0, ReadInt(m));
			int recovery = ReadInt(m);
			Assert.InRange(recovery, 1700, 1800);

			// Stamina comes back once the recovery time has passed.
			lock (Fx.Server.SyncRoot) Server("duelist").PvpRecoverAt = DateTime.UtcNow.AddSeconds(-1);
			m = Req(cb => NetworkMain.Instance.Pvp_RequestMyRecord(cb));
			Epic.Marshaler.Read(m, out info);
			Assert.Equal(1, ReadInt(m));

			// The refresh button's cooldown: the Timer ticks the count down once a second and stops at 0.
			List<int> ticks = new List<int>();
			Timer.PTR._iPvpUserListRefreshTime = 5;
			Timer.PTR.Register(t => ticks.Add(t), Timer.TimerType.PVP_USER_LIST_REFRESH_TIME);
			Wait(() => ticks.Count >= 7);
			Assert.Equal(new[] { 4, 3, 2, 1, 0, 0, 0 }, ticks.GetRange(0, 7).ToArray());
			Timer.PTR.Unregister(Timer.TimerType.PVP_USER_LIST_REFRESH_TIME);
		}

		[Fact]
		public void J30_WorldBossInfoStartDamageLogAndRank()
		{
			Enter("tester", "tester1");
			NetworkMain.Instance.WorldBossOpenCallBack(NotifyMgr.PTR._CbReceiveWorldBossEventOpenMsg);

			// UIWbPersonalLobbyPanel._CbWbBaseInfo, after the open push.
			WorldUserBossInfo boss = (WorldUserBossInfo)Call<object>(cb => NetworkMain.Instance.Worldboss_UserGetBaseInfo((r, p) => cb(r, p)), out int result);
			Assert.Equal(0, result);
			InfoMgr.PTR.pWorldbossInfo = boss;
			Assert.True(NotifyMgr.PTR.GetIsWorldBossOpen());
			Assert.Equal(100000, boss.iMaxHP);

			// _CbWbBattleInfo: entries, stamina, play point, boss.
			int entries = Server("tester").Daily.byWorldUserBoss, stamina = Server("tester").Info.iStamina;
			Message m = Req(cb => NetworkMain.Instance.Worldboss_UserGetBattleInfo(cb));
			m.Read(out InfoMgr.PTR._pDailyInfo.byWorldUserBoss);
			InfoMgr.PTR._kAccountInfo.iStamina = ReadInt(m);
			ReadInt(m);
			ReadInt(m);
			Epic.Marshaler.Read(m, out boss);
			BossStageMgr.iHpNow = boss.iCurHP;
			Assert.Equal(entries + 1, InfoMgr.PTR._pDailyInfo.byWorldUserBoss);
			Assert.Equal(stamina - 6, InfoMgr.PTR._kAccountInfo.iStamina);

			// WorldBossClearResultPanel._cbWorldBossResult: the boss after the damage, the token count.
			m = Req(cb => NetworkMain.Instance.Worldboss_UserSetResult(4000, cb));
			WorldUserBossInfo hit;
			Epic.Marshaler.Read(m, out hit);
			int tokenId = ReadInt(m), tokens = ReadInt(m);
			InfoMgr.PTR.SetWorldbossTokenCnt(tokenId, tokens);
			Assert.Equal(BossStageMgr.iHpNow - 4000, hit.iCurHP);
			Assert.Equal(Server("tester").Items.Find(i => i.iTableID == 69).iCount, InfoMgr.PTR.GetWorldbossTokenCnt());

			// UIWbPersonalRecordPanel._CbWbBattleLog and WorldBossRankPopup's list.
			List<WorldUserBossLog> logs = (List<WorldUserBossLog>)Call<object>(cb => NetworkMain.Instance.Worldboss_UserGetBattleLog((r, p) => cb(r, p)), out result);
			Assert.Equal(4000, logs[logs.Count - 1].iDamage);
			m = Req(cb => NetworkMain.Instance.WorldBoss_RankList(cb, 1));
			WorldBossRankInfo mine;
			List<WorldBossRankInfo> ranks;
			Epic.Marshaler.Read(m, out mine);
			Epic.Marshaler.Read(m, out ranks);
			Assert.Equal(Server("tester").BossDamage, mine.score);
			Assert.Equal(mine.rank, ranks.Find(r => r.name == "Tester").rank);
		}

		[Fact]
		public void J30_WorldBossClosedRefusesAndKillRestartsBoss()
		{
			Enter("rival", "rival1");
			NetworkMain.Instance.WorldBossOpenCallBack(NotifyMgr.PTR._CbReceiveWorldBossEventOpenMsg);
			Fx.Server.SetModesOpen(true, false);
			Assert.True(Wait(() => !NotifyMgr.PTR.GetIsWorldBossOpen()));
			Req(cb => NetworkMain.Instance.Worldboss_UserGetBattleInfo(cb), (int)eSE_TYPE.eSE_WorldUserBossStartFailed_NotOpen);
			Fx.Server.SetModesOpen(true, true);
			Assert.True(Wait(() => NotifyMgr.PTR.GetIsWorldBossOpen()));

			// More damage than the boss has left kills it at 0; the next fight finds it at full HP.
			Message m = Req(cb => NetworkMain.Instance.Worldboss_UserSetResult(1000000, cb));
			WorldUserBossInfo boss;
			Epic.Marshaler.Read(m, out boss);
			Assert.Equal(0, boss.iCurHP);
			List<WorldUserBossLog> logs = (List<WorldUserBossLog>)Call<object>(cb => NetworkMain.Instance.Worldboss_UserGetBattleLog((r, p) => cb(r, p)), out int result);
			Assert.Equal(1, logs[logs.Count - 1].iIsKilled);
			boss = (WorldUserBossInfo)Call<object>(cb => NetworkMain.Instance.Worldboss_UserGetBaseInfo((r, p) => cb(r, p)), out result);
			Assert.Equal(boss.iMaxHP, boss.iCurHP);
		}

		[Fact]
		public void J31_InfinityInfoStartClearAndRank()
		{
			Enter("tester", "tester1");
			// UIInfinityDungeon.RequestInfinityInfo: score, current, saved and best floor, rank, close time.
			int[] before = new int[8];
			Message m = Req(cb => NetworkMain.Instance.Stage_RequestInfinityInfo(cb));
			for (int i = 0; i < 8; ++i) before[i] = ReadInt(m);
			int floor = before[1];

			// cbRequestInfinityPlayStart, then InfinityClearPanel.RequestInfinityPlayClear.
			m = Req(cb => NetworkMain.Instance.Stage_RequestInfinityPlayStart(floor, cb));
			m.Read(out byte unused);
			InfoMgr.PTR._kAccountInfo.iStamina = ReadInt(m);
			InfinityStageMgr._iCurrentLv = floor;
			Assert.Equal(Server("tester").Info.iStamina, InfoMgr.PTR._kAccountInfo.iStamina);

			m = Req(cb => NetworkMain.Instance.Stage_RequestInfinityPlayClear(InfinityStageMgr._iCurrentLv, cb));
			ReadInt(m);
			ReadInt(m);
			InfoMgr.PTR._kAccountInfo.iGold = ReadInt(m);
			List<ItemInfo> rewards;
			Epic.Marshaler.Read(m, out rewards);
			Assert.Equal(Server("tester").Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal((int)eITEM.GOLD, rewards[0].iTableID);

			m = Req(cb => NetworkMain.Instance.Stage_RequestInfinityInfo(cb));
			Assert.Equal(before[0] + floor * 10, ReadInt(m));
			Assert.Equal(floor + 1, ReadInt(m));
			Assert.Equal(floor, ReadInt(m));
			Assert.Equal(Math.Max(before[3], floor), ReadInt(m));

			// InfinityRankPopup: count, then rank, name, score, floor.
			m = Req(cb => NetworkMain.Instance.StageReplyInfinityRankList(1, cb));
			int count = ReadInt(m);
			List<string> names = new List<string>();
			for (int i = 0; i < count; ++i)
			{
				Assert.Equal(i + 1, ReadInt(m));
				m.Read(out string name);
				names.Add(name);
				ReadInt(m);
				ReadInt(m);
			}
			Assert.Contains("Tester", names);
			Assert.Contains("Rival", names);
		}

		[Fact]
		public void J31_TowerFloorAndPointRewardStates()
		{
			Enter("rival", "rival1");
			// Only floors up to the current one start; a clear needs its own start.
			Req(cb => NetworkMain.Instance.Stage_RequestInfinityPlayStart(50, cb), (int)eSE_TYPE.eSE_Infinity_TargetStageNotFound);
			Req(cb => NetworkMain.Instance.Stage_RequestInfinityPlayClear(3, cb), (int)eSE_TYPE.eSE_Infinity_ClearFailed_StartMarkingError);
			Req(cb => NetworkMain.Instance.Stage_RequestInfinityPlayStart(2, cb));
			Req(cb => NetworkMain.Instance.Stage_RequestInfinityPlayClear(3, cb), (int)eSE_TYPE.eSE_Infinity_ClearFailed_StartMarkingError);

			// InfinityPointRewardPopup: one state a row of the point reward table (150 points: 100 reached, 300 not).
			List<byte> states;
			Epic.Marshaler.Read(Req(cb => NetworkMain.Instance.Stage_ReplyInfinityPointRewardInfo(cb)), out states);
			Assert.Equal(InfinityPointRewardTblMgr.PTR.LISTS.Count, states.Count);
			Assert.Equal(new byte[] { 1, 0, 0 }, states.ToArray());
			Message m = Req(cb => NetworkMain.Instance.Stage_ReplyInfinityPointRewardGet(1, cb));
			m.Read(out bool isClear);
			Assert.True(isClear);
			Req(cb => NetworkMain.Instance.Stage_ReplyInfinityPointRewardGet(1, cb), (int)eSE_TYPE.eSE_Infinity_AlreadyGetReward);
			Req(cb => NetworkMain.Instance.Stage_ReplyInfinityPointRewardGet(2, cb), (int)eSE_TYPE.eSE_Infinity_InvalidRankReward);
			Epic.Marshaler.Read(Req(cb => NetworkMain.Instance.Stage_ReplyInfinityPointRewardInfo(cb)), out states);
			Assert.Equal(new byte[] { 2, 0, 0 }, states.ToArray());
		}

		[Fact]
		public void J32_FarmRecordStartPlunderAndComplete()
		{
			Enter("tester", "tester1");
			NetworkMain.Instance.SetupFarmCallback(NotifyMgr.PTR.CbComplateFarm);
			NotifyMgr.PTR._bIsComplateFarm = false;

			// FarmLobbyPanel.cbRequestFarmRecord, then FarmUserPanel.cbStartFarmDefence.
			Epic.Marshaler.Read(Req(cb => NetworkMain.Instance.Farm_RequestFarmRecord(cb)), out InfoMgr.PTR._pFarmUserInfo);
			Assert.Equal(0, InfoMgr.PTR._pFarmUserInfo._IsActing);
			Epic.Marshaler.Read(Req(cb => NetworkMain.Instance.Farm_RequestFarmStart(1, 201, 202, 0, 0, 0, cb)), out InfoMgr.PTR._pFarmUserInfo);
			Timer.PTR._iFarmTimePrograss = InfoMgr.PTR._pFarmUserInfo.GetComplateRemainTime();
			Assert.Equal(1, InfoMgr.PTR._pFarmUserInfo._IsActing);
			Assert.InRange(Timer.PTR._iFarmTimePrograss, 3599, 3600);

			// FarmWorldmapPanel.cbPlunderList, FarmEnemyPanel.cbFarmPlunderStart, FarmClearResultPopup._cbStageClear.
			Epic.Marshaler.Read(Req(cb => NetworkMain.Instance.Farm_RequestPlunderList(false, cb)), out InfoMgr.PTR._lsFarmPlunderInfo);
			NetFarmPlunderInfo rival = InfoMgr.PTR._lsFarmPlunderInfo.Find(p => p._Nick == "Rival");
			Assert.Equal(101, rival._MercTblIDFront1);
			Message m = Req(cb => NetworkMain.Instance.Farm_RequestFarmPlunderStart(rival._ServerID, cb));
			m.Read(out byte attacks);
			InfoMgr.PTR._pFarmUserInfo._AttackCnt = attacks;
			Assert.Equal(1, InfoMgr.PTR._pFarmUserInfo.GetFarmAttackCount());
			for (int i = 0; i < 7; ++i) ReadInt(m);
			List<ItemInfo> gear;
			List<MercenaryInfo> enemyTeam;
			Epic.Marshaler.Read(m, out gear);
			Epic.Marshaler.Read(m, out enemyTeam);
			Assert.Equal(201, enemyTeam[0].iServerId);

			m = Req(cb => NetworkMain.Instance.Farm_RequestFarmPlunderResult(1, cb));
			NetFarmRecordInfo record;
			Epic.Marshaler.Read(m, out record);
			Epic.Marshaler.Read(m, out InfoMgr.PTR._pFarmPlunderInfo);
			Assert.Equal(5, record._RubyGain - InfoMgr.PTR._pFarmUserInfo._RubyGain);
			InfoMgr.PTR._pFarmUserInfo = record;
			Assert.Equal((int)NetFarmPlunderInfo.RESULT.SUCCESS, InfoMgr.PTR._pFarmPlunderInfo._Result);
			Assert.Equal(1, Server("rival").Farm._DefenceFailCnt);

			// The run ends: the push sets NotifyMgr's flag, and FarmLobbyListItem.cbRequestFarmComplate pays out.
			Req(cb => NetworkMain.Instance.Farm_RequestFarmComplete(cb), (int)eSE_TYPE.eSE_FarmCompleteFailed);
			Fx.Server.CompleteFarm("tester");
			Assert.True(Wait(() => NotifyMgr.PTR._bIsComplateFarm));
			int gold = Server("tester").Info.iGold, cash = Server("tester").Info.iCash;
			m = Req(cb => NetworkMain.Instance.Farm_RequestFarmComplete(cb));
			InfoMgr.PTR._kAccountInfo.iGold = ReadInt(m);
			InfoMgr.PTR._kAccountInfo.iCash = ReadInt(m);
			for (int i = 0; i < 6; ++i) ReadInt(m);
			Epic.Marshaler.Read(m, out InfoMgr.PTR._pFarmUserInfo);
			Assert.Equal(gold + 1000 + 100, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(cash + 5, InfoMgr.PTR._kAccountInfo.iCash);
			Assert.Equal(0, InfoMgr.PTR._pFarmUserInfo._IsActing);
		}

		[Fact]
		public void J32_PlunderPushesRevengeAndAttackCountsLimit()
		{
			Enter("duelist", "duelist1");
			NetFarmPlunderInfo revenge = null;
			NetworkMain.Instance.SetupFarmInfoCallBack(p => Epic.Marshaler.Read(new Message((ByteArray)p), out revenge));
			Req(cb => NetworkMain.Instance.Farm_RequestFarmStart(1, 0, 0, 0, 0, 0, cb), (int)eSE_TYPE.eSE_FarmStartFailed_LimitDeck);
			Req(cb => NetworkMain.Instance.Farm_RequestFarmStart(2, 201, 0, 0, 0, 0, cb));

			// Rival, on a second connection, plunders the duelist's farm and wins.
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
				Assert.True(Wait(() => revenge != null));
			}
			Assert.Equal("Rival", revenge._Nick);

			// FarmBattleRecord: the defence log names the attacker; the revenge is taken once.
			List<NetFarmPlunderLog> logs;
			Epic.Marshaler.Read(Req(cb => NetworkMain.Instance.Farm_RequestFarmPlunderLog(cb)), out logs);
			Assert.Equal(1, logs[0]._IsNewDefenceFailed);
			Assert.Equal(revenge._ServerID, logs[0]._ServerID);
			Req(cb => NetworkMain.Instance.Farm_RequestRevengeStart(revenge._ServerID, cb));
			Req(cb => NetworkMain.Instance.Farm_RequestRevengeResult(revenge._ServerID, 1, cb));
			Req(cb => NetworkMain.Instance.Farm_RequestRevengeStart(revenge._ServerID, cb), (int)eSE_TYPE.eSE_FarmRevengeStartFailed_LimitByOnce);

			// FARM_ATK_CNT attacks a run; cash buys one back only after they are used up.
			Req(cb => NetworkMain.Instance.Farm_RequestFarmBuyPlunderAttackCnt(cb), (int)eSE_TYPE.eSE_FarmBuyPlunderAttackCntFailed_UseDefaultAtkFirst);
			lock (Fx.Server.SyncRoot) Server("duelist").Farm._AttackCnt = Const.FARM_ATK_CNT;
			Epic.Marshaler.Read(Req(cb => NetworkMain.Instance.Farm_RequestPlunderList(false, cb)), out InfoMgr.PTR._lsFarmPlunderInfo);
			int target = InfoMgr.PTR._lsFarmPlunderInfo[0]._ServerID;
			Req(cb => NetworkMain.Instance.Farm_RequestFarmPlunderStart(target, cb), (int)eSE_TYPE.eSE_FarmPlunderStartFailed_TotalAttackCnt);
			Message m = Req(cb => NetworkMain.Instance.Farm_RequestFarmBuyPlunderAttackCnt(cb));
			InfoMgr.PTR._kAccountInfo.iCash = ReadInt(m);
			Epic.Marshaler.Read(m, out InfoMgr.PTR._pFarmUserInfo);
			Assert.Equal(Const.FARM_ATK_CNT - 1, InfoMgr.PTR._pFarmUserInfo.GetFarmAttackCount());
			Assert.Equal(Server("duelist").Info.iCash, InfoMgr.PTR._kAccountInfo.iCash);
			Req(cb => NetworkMain.Instance.Farm_RequestFarmPlunderStart(target, cb));
			Req(cb => NetworkMain.Instance.Farm_RequestFarmPlunderResult(2, cb));
			Req(cb => NetworkMain.Instance.Farm_RequestFarmPlunderStart(target, cb), (int)eSE_TYPE.eSE_FarmPlunderStartFailed_LimitAttackCnt);
		}
	}
}
