// Stand-in game server, battle area: stage clear (and the cheat clear), play status notice, random
// monster reward, hero revive, fast battle x1 and x5, daily and special dungeon start and clear.
// Rewards are the stage table's: account/hero/mercenary exp, the reward-4 gold amount and each
// StageReward row of the stage (item x amount). Levels rise by the Exp table. A clear's stars are the
// stage row's three missions (srMission1-3) read against the play report the client sent before it
// (NotifyGamePlayStatus), each star kept once earned.
// No client table holds the contents of a random monster's reward group (RandomEnemy.iRewardGroupID is
// read by no client code): its reward is the invented gold below, given once for the monster that the
// play start offered.
using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace StandInServer
{
	public partial class GameServer
	{
		public const int RANDOM_MONSTER_GOLD = 100;	// invented: a random monster gives this gold (E_TreasureType.POINT_GOLD)
		public const int RANDOM_MONSTER_STEP = 1;	// invented: the step a random monster comes in
		// Invented: the mission names a stage row's srMission1-3 may hold and what each asks of the play
		// report ("" or any other name: the clear alone). TIME's limit is the row's iMission2Detail seconds.
		public const string MISSION_TIME = "TIME", MISSION_NO_AUTO = "NOAUTO";

		partial void InitBattle()
		{
			m_stub.RequestStageClear = (remote, ctx, stageId) =>
			{
				int result; ByteArray p = _StageClear(Of(remote), stageId, eSE_TYPE.eSE_Stage_TargetStageNotFound, out result);
				m_proxy.ReplyStageClear(remote, RmiContext.ReliableSend, result, p);
				return true;
			};

			m_stub.RequestStageClearCheat = (remote, ctx, stageId) =>
			{
				int result; ByteArray p = _StageClear(Of(remote), stageId, eSE_TYPE.eSE_Stage_CheatFailed_TargetStageNotFound, out result);
				m_proxy.ReplyStageClearCheat(remote, RmiContext.ReliableSend, result, p);
				return true;
			};

			m_stub.NotifyGamePlayStatus = (remote, ctx, data) =>
			{
				Account acc = Of(remote);
				if (acc != null) acc.LastPlayStatus = data;
				return true;
			};

			m_stub.RequestRandomMonsterReward = (remote, ctx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && acc.RandomMonster == 0) result = (int)eSE_TYPE.eSE_RandomEnemyRewardFailed;
				Message m = new Message();
				if (result == 0)
				{
					acc.RandomMonster = 0;
					acc.Info.iGold += RANDOM_MONSTER_GOLD;
					m.Write((byte)E_TreasureType.POINT_GOLD);
					m.Write(RANDOM_MONSTER_GOLD);
				}
				m_proxy.ReplyRandomMonsterReward(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			m_stub.RequestHeroRevive = (remote, ctx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				Message m = new Message();
				if (acc != null && acc.Info.iCash < Const.RIVIAL_NEED_RUBY_AMOUNT) result = (int)eSE_TYPE.eSE_HeroReviveFailed_LimitCost;
				if (result == 0)
				{
					acc.Info.iCash -= Const.RIVIAL_NEED_RUBY_AMOUNT;
					m.Write(acc.Info.iCash);
				}
				m_proxy.ReplyHeroRevive(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			m_stub.RequestStageClearFastAuto = (remote, ctx, stageId) =>
			{
				int result; ByteArray p = _FastBattle(Of(remote), stageId, 1, out result);
				m_proxy.ReplyStageClearFastAuto(remote, RmiContext.ReliableSend, result, p);
				return true;
			};

			m_stub.RequestStageClearFastAutoFiveTimes = (remote, ctx, stageId) =>
			{
				int result; ByteArray p = _FastBattle(Of(remote), stageId, 5, out result);
				m_proxy.ReplyStageClearFastAutoFiveTimes(remote, RmiContext.ReliableSend, result, p);
				return true;
			};

			m_stub.RequestDailyPlayStart = (remote, ctx, stageId) =>
			{
				int result; ByteArray p = _DailyStart(Of(remote), stageId, out result);
				m_proxy.ReplyDailyPlayStart(remote, RmiContext.ReliableSend, result, p);
				return true;
			};

			m_stub.RequestSpecialPlayStart = (remote, ctx, stageId) =>
			{
				Account acc = Of(remote);
				StageTbl st = _Stage(stageId);
				// A daily dungeon's replay (its clear popup) asks here: it starts as the daily start does.
				if (st != null && st.itheme == 0)
				{
					int daily; ByteArray p = _DailyStart(acc, stageId, out daily);
					m_proxy.ReplySpecialPlayStart(remote, RmiContext.ReliableSend, daily, p);
					return true;
				}
				int result = Result(acc);
				if (result == 0 && (st == null || !WorldmapManager.IsSpecialStageId(stageId))) result = (int)eSE_TYPE.eSE_Special_TargetStageNotFound;
				else if (result == 0 && st.ilimit_daily_count > 0 && _SpecialCount(acc, st) >= st.ilimit_daily_count) result = (int)eSE_TYPE.eSE_Special_UseCount_LimitCount;
				else if (result == 0 && acc.Info.iStamina < st.ineed_stamina) result = (int)eSE_TYPE.eSE_Special_LimitStamina;
				Message m = new Message();
				if (result == 0)
				{
					acc.Info.iStamina -= st.ineed_stamina;
					ThemeInfo t = acc.ThemeOf(st.itheme);
					if (WorldmapManager.IsHighSpecialDungeon(stageId)) t.iSpecialHighDungeonCnt++;
					else t.iSpecialLowDungeonCnt++;
					m.Write((byte)_SpecialCount(acc, st));
					// The clear popup's replay reads on: the stamina, its recovery time and the play points.
					m.Write(acc.Info.iStamina);
					m.Write(0);
					m.Write(acc.Info.iPlayPoint);
				}
				m_proxy.ReplySpecialPlayStart(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			m_stub.RequestDailyClear = (remote, ctx, stageId) =>
			{
				int result; ByteArray p = _DungeonClear(Of(remote), stageId, false, out result);
				m_proxy.ReplyDailyClear(remote, RmiContext.ReliableSend, result, p);
				return true;
			};

			m_stub.RequestSpecialClear = (remote, ctx, stageId) =>
			{
				int result; ByteArray p = _DungeonClear(Of(remote), stageId, true, out result);
				m_proxy.ReplySpecialClear(remote, RmiContext.ReliableSend, result, p);
				return true;
			};
		}

		static StageTbl _Stage(int stageId)
		{
			StageTblMgr.PTR.Init();
			return StageTblMgr.PTR.Find(stageId);
		}

		/// <summary>A daily dungeon's start: its row's count a day and stamina; the reply's packet.</summary>
		ByteArray _DailyStart(Account acc, int stageId, out int result)
		{
			StageTbl st = _Stage(stageId);
			result = Result(acc);
			if (result == 0 && (st == null || st.itheme != 0)) result = (int)eSE_TYPE.eSE_Daily_TargetStageNotFound;
			else if (result == 0 && st.ilimit_daily_count > 0 && acc.Daily.byDailyEnterClearCnt >= st.ilimit_daily_count)
				result = (int)(stageId == 1001 ? eSE_TYPE.eSE_Daily_UseCount_GoldTypeLimitCount : eSE_TYPE.eSE_Daily_UseCount_ExpTypeLimitCount);
			else if (result == 0 && acc.Info.iStamina < st.ineed_stamina) result = (int)eSE_TYPE.eSE_Daily_LimitStamina;
			Message m = new Message();
			if (result == 0)
			{
				acc.Info.iStamina -= st.ineed_stamina;
				acc.Daily.byTodayDailyDungeonCnt = ++acc.Daily.byDailyEnterClearCnt;
				m.Write(acc.Daily.byDailyEnterClearCnt);
				m.Write(acc.Info.iStamina);
				m.Write(0);
				m.Write(acc.Info.iPlayPoint);
			}
			return m.data;
		}

		static int _SpecialCount(Account acc, StageTbl st)
		{
			ThemeInfo t = acc.ThemeOf(st.itheme);
			return WorldmapManager.IsHighSpecialDungeon(st.i_id) ? t.iSpecialHighDungeonCnt : t.iSpecialLowDungeonCnt;
		}

		// Exp to the next level by the Exp table (0: no next level).
		static int _Need(int lv, Func<ExpTbl, int> col)
		{
			ExpTblMgr.PTR.Init();
			ExpTbl e = ExpTblMgr.PTR.Find(lv);
			return e == null || ExpTblMgr.PTR.Find(lv + 1) == null ? 0 : col(e);
		}

		static void _AddExp(ref int lv, ref int exp, int gain, Func<ExpTbl, int> col)
		{
			exp += gain;
			for (int need = _Need(lv, col); need > 0 && exp >= need; need = _Need(lv, col))
			{
				exp -= need;
				lv++;
			}
		}

		/// <summary>
		/// One run's rewards into the account: exp for the account, the team's hero and mercenaries,
		/// the stage's gold and its StageReward items. Returns the items as gained (count = amount).
		/// </summary>
		static List<ItemInfo> _Reward(Account acc, StageTbl st)
		{
			_AddExp(ref acc.Info.iAccountLv, ref acc.Info.iAccountExp, st.iRewardAccountExp, e => e.iAccountExp);
			acc.Info.iGold += st.ireward_4_item_amount;
			HeroInfo hero = _Hero(acc);
			if (hero != null) _AddExp(ref hero.iLv, ref hero.iExp, st.iRewardHeroExp, e => e.ihero_exp);
			foreach (MercenaryInfo merc in _Mercs(acc)) _AddExp(ref merc.iLv, ref merc.iExp, st.iRewardMercExp, e => e.imercenary_exp);

			List<ItemInfo> gained = new List<ItemInfo>();
			StageRewardTblMgr.PTR.Init();
			foreach (StageRewardTbl r in StageRewardTblMgr.PTR.LISTS.Values)
			{
				if (r.iStage_Id != st.i_id) continue;
				ItemInfo stack = acc.AddItem(r.iItem_Id, r.iItem_Amount);
				gained.Add(new ItemInfo { iServerId = stack.iServerId, iTableID = stack.iTableID, iCount = r.iItem_Amount, iLv = stack.iLv });
			}
			return gained;
		}

		static TeamInfo _StoryTeam(Account acc)
		{
			return acc.Teams.Find(t => t.iIndex == 1);
		}

		static HeroInfo _Hero(Account acc)
		{
			TeamInfo team = _StoryTeam(acc);
			return team == null ? null : acc.Heroes.Find(h => h.iServerId == team.iHero);
		}

		static List<MercenaryInfo> _Mercs(Account acc)
		{
			TeamInfo team = _StoryTeam(acc);
			return team == null ? new List<MercenaryInfo>() : acc.Mercenaries.FindAll(m => m.iServerId != 0 && team.lsMercenary.Contains(m.iServerId));
		}

		// The head every clear reply shares: level, exp, stamina, seconds to stamina, play point.
		static void _WriteHead(Message m, Account acc)
		{
			m.Write(acc.Info.iAccountLv);
			m.Write(acc.Info.iAccountExp);
			m.Write(acc.Info.iStamina);
			m.Write(0);
			m.Write(acc.Info.iPlayPoint);
		}

		// The level-up flag, then the new level's bonus item and amount (given to the account).
		static void _WriteLevelUp(Message m, Account acc, int prevLv)
		{
			m.Write((byte)(acc.Info.iAccountLv > prevLv ? 1 : 0));
			if (acc.Info.iAccountLv <= prevLv) return;
			ExpTbl e = ExpTblMgr.PTR.Find(acc.Info.iAccountLv);
			int id = e != null ? e.iAccountLvUp_BonusItem_Id : 0, amount = e != null ? e.iAccountLvUp_BonusItem_Amount : 0;
			if (id > 0 && amount > 0) acc.AddItem(id, amount);
			m.Write(id);
			m.Write(amount);
		}

		// 1 when the play met the mission; one that asks of the play report is unmet without one.
		static byte _Mission(string name, StageTbl st, NetDungeonPlayStatusData play)
		{
			bool met;
			switch (name)
			{
				case MISSION_TIME: met = play != null && play.m_BattleTime <= st.iMission2Detail; break;
				case MISSION_NO_AUTO: met = play != null && !play.m_IsAutoPlayed; break;
				default: met = true; break;
			}
			return (byte)(met ? 1 : 0);
		}

		static StageInfo _MarkCleared(Account acc, StageTbl st)
		{
			StageInfo s;
			if (!acc.ClearedStages.TryGetValue(st.i_id, out s)) acc.ClearedStages[st.i_id] = s = new StageInfo { iStageID = st.i_id, iTheme = st.itheme };
			NetDungeonPlayStatusData play = acc.LastPlayStatus;
			acc.LastPlayStatus = null;
			s.bMissionCondition1 = Math.Max(s.bMissionCondition1, _Mission(st.srMission1, st, play));
			s.bMissionCondition2 = Math.Max(s.bMissionCondition2, _Mission(st.srMission2, st, play));
			s.bMissionCondition3 = Math.Max(s.bMissionCondition3, _Mission(st.srMission3, st, play));
			ThemeInfo t = acc.ThemeOf(st.itheme);
			t.lstStage.RemoveAll(x => x.iStageID == s.iStageID);
			t.lstStage.Add(s);
			OpenTreasures(acc, t);
			return s;
		}

		// StageClearPopup._cbStageClear's layout; items are sent with their held totals.
		ByteArray _StageClear(Account acc, int stageId, eSE_TYPE notFound, out int result)
		{
			StageTbl st = _Stage(stageId);
			result = Result(acc);
			if (result == 0 && (st == null || st.itheme == 0)) result = (int)notFound;
			Message m = new Message();
			if (result != 0) return m.data;

			int prevLv = acc.Info.iAccountLv;
			List<ItemInfo> totals = _Reward(acc, st).ConvertAll(g => acc.Items.Find(i => i.iServerId == g.iServerId));
			_WriteHead(m, acc);
			m.Write(acc.Info.iGold);
			Epic.Marshaler.Write(m, totals);
			Epic.Marshaler.Write(m, _Hero(acc) ?? new HeroInfo());
			Epic.Marshaler.Write(m, _Mercs(acc));
			Epic.Marshaler.Write(m, _MarkCleared(acc, st));
			Epic.Marshaler.Write(m, acc.ThemeOf(st.itheme));
			_WriteLevelUp(m, acc, prevLv);
			return m.data;
		}

		// StageClearPopup.cbDailyDungeonClear's layout; items are sent as gained.
		ByteArray _DungeonClear(Account acc, int stageId, bool special, out int result)
		{
			StageTbl st = _Stage(stageId);
			result = Result(acc);
			if (result == 0 && (st == null || special != WorldmapManager.IsSpecialStageId(stageId) || (!special && st.itheme != 0)))
				result = (int)(special ? eSE_TYPE.eSE_Special_TargetStageNotFound : eSE_TYPE.eSE_Daily_TargetStageNotFound);
			Message m = new Message();
			if (result != 0) return m.data;

			int prevLv = acc.Info.iAccountLv;
			List<ItemInfo> gained = _Reward(acc, st);
			_WriteHead(m, acc);
			m.Write(acc.Info.iGold);
			Epic.Marshaler.Write(m, gained);
			Epic.Marshaler.Write(m, _Hero(acc) ?? new HeroInfo());
			Epic.Marshaler.Write(m, _Mercs(acc));
			Epic.Marshaler.Write(m, _MarkCleared(acc, st));
			_WriteLevelUp(m, acc, prevLv);
			return m.data;
		}

		// FastBattlePopup._CbRequestResultFastBattleOnce's layout: one reward list a run. Each run
		// needs the stage cleared with three stars, one ticket and the stage's stamina.
		ByteArray _FastBattle(Account acc, int stageId, int runs, out int result)
		{
			StageTbl st = _Stage(stageId);
			StageInfo s = null;
			ItemInfo ticket = acc == null ? null : acc.Items.Find(i => i.iTableID == Const.FAST_AUTO_TIKET);
			result = Result(acc);
			if (result == 0 && (st == null || !acc.ClearedStages.TryGetValue(stageId, out s))) result = (int)eSE_TYPE.eSE_Stage_FastAutoFailed_ClearInfoNotFound;
			else if (result == 0 && s.bMissionCondition1 + s.bMissionCondition2 + s.bMissionCondition3 < 3) result = (int)eSE_TYPE.eSE_Stage_FastAutoFailed_LimitStar;
			else if (result == 0 && (ticket == null || ticket.iCount < runs)) result = (int)eSE_TYPE.eSE_Stage_FastAutoFailed_LimitTicket;
			else if (result == 0 && acc.Info.iStamina < st.ineed_stamina * runs) result = (int)eSE_TYPE.eSE_Stage_LimitStamina;
			Message m = new Message();
			if (result != 0) return m.data;

			int prevLv = acc.Info.iAccountLv;
			acc.Info.iStamina -= st.ineed_stamina * runs;
			ticket.iCount -= runs;
			if (ticket.iCount <= 0) acc.Items.Remove(ticket);
			List<List<ItemInfo>> rewards = new List<List<ItemInfo>>();
			for (int i = 0; i < runs; i++) rewards.Add(_Reward(acc, st));
			_WriteHead(m, acc);
			foreach (List<ItemInfo> r in rewards) Epic.Marshaler.Write(m, r);
			m.Write(acc.Info.iGold);
			Epic.Marshaler.Write(m, _Hero(acc) ?? new HeroInfo());
			Epic.Marshaler.Write(m, _Mercs(acc));
			Epic.Marshaler.Write(m, ticket);
			_WriteLevelUp(m, acc, prevLv);
			return m.data;
		}
	}
}
