// Stand-in game server: the game modes beside the story stages (PvP, world boss, infinity tower, farm).
using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace StandInServer
{
	public partial class GameServer
	{
		const int SEASON = 7 * 86400, PVP_RECOVERY = 1800, PVP_WIN = 10, PVP_LOSS = 10;
		const int MODE_STAMINA = 6, BOSS_HP = 100000, INF_TOP = 100, INF_GOLD = 100, INF_POINTS = 10, FARM_REFRESH = 600, FARM_RUBY = 5, FARM_BUY_CASH = 50, FARM_CASH_ATTACKS = 4;
		static readonly int[] FarmMapTime = { 0, 3600, 7200, 14400 }, FarmMapGold = { 0, 1000, 2000, 4000 };
		// Rank rewards: rank n takes the n-th rank reward row (itype 1) of PvpReward / WorldBossReward, the
		// last row any lower rank; the tower's the InfinityRankingReward row whose iMinRank-iMaxRank holds it.

		readonly DateTime m_seasonStart = DateTime.UtcNow;
		readonly WorldUserBossInfo m_boss = new WorldUserBossInfo { iBossTableID = 1, iCurHP = BOSS_HP, iMaxHP = BOSS_HP, iIsActive = 1 };
		bool m_pvpOpen = true, m_bossOpen = true;
		int m_farmLogId;
		System.Threading.Timer m_farmTimer;

		int SeasonRemain { get { return Math.Max(0, SEASON - (int)(DateTime.UtcNow - m_seasonStart).TotalSeconds); } }

		static ByteArray Pack(Action<Message> write)
		{
			Message m = new Message();
			write(m);
			return m.data;
		}

		// A team names its hero by table id, the id the client knows a hero by.
		static TeamInfo TeamOf(Account a, int index)
		{
			return a.Teams.Find(t => t.iIndex == index) ?? (a.Teams.Count > 0 ? a.Teams[0] : null);
		}

		static List<MercenaryInfo> MercsOf(Account a, IEnumerable<int> ids)
		{
			List<MercenaryInfo> list = new List<MercenaryInfo>();
			foreach (int id in ids)
			{
				MercenaryInfo m = a.Mercenaries.Find(x => id != 0 && x.iServerId == id);
				if (m != null) list.Add(m);
			}
			return list;
		}

		/// <summary>Gives a reward row's (item table id, quantity) pairs, skipping the empty ones.</summary>
		static void GiveRewards(Account acc, params int[] pairs)
		{
			for (int i = 0; i + 1 < pairs.Length; i += 2)
				if (pairs[i] > 0 && pairs[i + 1] > 0) Give(acc, pairs[i], pairs[i + 1]);
		}

		IEnumerable<HostID> SessionsOf(Account a)
		{
			foreach (KeyValuePair<HostID, Account> s in new List<KeyValuePair<HostID, Account>>(m_sessions))
				if (s.Value == a) yield return s.Key;
		}

		/// <summary>Opens or closes PvP and the world boss for every logged-in client.</summary>
		public void SetModesOpen(bool pvp, bool boss)
		{
			lock (SyncRoot)
			{
				m_pvpOpen = pvp;
				m_bossOpen = boss;
				foreach (HostID h in new List<HostID>(m_sessions.Keys))
				{
					m_proxy.NotifyPvpOpen(h, RmiContext.ReliableSend, pvp);
					m_proxy.NotifyWorldUserBossEventOpen(h, RmiContext.ReliableSend, boss);
				}
			}
		}

		/// <summary>Pushes NotifyFarmTimeComplete once to each connection of an account whose run's time is up
		/// (checked each second, so a login after the end hears it too).</summary>
		void FarmTimesUp()
		{
			lock (SyncRoot)
			{
				foreach (Account a in Accounts.Values)
				{
					if (a.Farm._IsActing != 1 || a.FarmEnd > DateTime.UtcNow) continue;
					foreach (HostID h in new List<HostID>(SessionsOf(a)))
						if (!a.FarmTold.Contains(h) && m_proxy.NotifyFarmTimeComplete(h, RmiContext.ReliableSend)) a.FarmTold.Add(h);
				}
			}
		}

		partial void InitModes()
		{
			int farmId = 0;
			foreach (Account a in Accounts.Values) a.FarmId = ++farmId;
			// A client reaching the lobby (its first request there is the event notice) is told whether PvP
			// and the world boss are open, as SetModesOpen tells everyone.
			EpicHeroC2S.Stub.RequestEventInfoURLDelegate notice = m_stub.RequestEventInfoURL;
			m_stub.RequestEventInfoURL = (remote, ctx) =>
			{
				bool ok = notice(remote, ctx);
				if (Of(remote) != null)
				{
					m_proxy.NotifyPvpOpen(remote, RmiContext.ReliableSend, m_pvpOpen);
					m_proxy.NotifyWorldUserBossEventOpen(remote, RmiContext.ReliableSend, m_bossOpen);
				}
				return ok;
			};
			InitPvp();
			InitWorldBoss();
			InitInfinity();
			InitFarm();
		}

		#region PvP
		List<Account> PvpRanking()
		{
			List<Account> list = new List<Account>(Accounts.Values);
			list.Sort((x, y) => x.PvpScore != y.PvpScore ? y.PvpScore.CompareTo(x.PvpScore) : string.CompareOrdinal(x.Nick, y.Nick));
			return list;
		}

		PvPRankInfo PvpRankOf(Account a, List<Account> ranking)
		{
			TeamInfo t = TeamOf(a, 2);
			HeroInfo hero = t == null ? null : a.Heroes.Find(h => h.iTableId == t.iHero);
			TransformerInfo trans = t == null ? null : a.Transformers.Find(x => x.iServerId == t.iTransformer);
			List<MercenaryInfo> mercs = t == null ? new List<MercenaryInfo>() : MercsOf(a, t.lsMercenary);
			return new PvPRankInfo
			{
				iRank = ranking.IndexOf(a) + 1, iTotalRank = ranking.Count, srAccount = a.Nick, iWin = a.PvpWin, iLose = a.PvpLose,
				iHeroTblId = hero != null ? hero.iTableId : 0, iTransTblId = trans != null ? trans.iTableId : 0,
				iMercTblId1 = mercs.Count > 0 ? mercs[0].iTableId : 0, iMercTblId2 = mercs.Count > 1 ? mercs[1].iTableId : 0,
				iTeamScore = a.PvpScore, iLoseChanged = a.PvpLastLoss, eSquadType = (PvpSquadType)a.PvpSquad,
			};
		}

		/// <summary>PvP stamina comes back one a PVP_RECOVERY seconds up to the cap; returns the seconds to the next one.</summary>
		static int PvpRecover(Account a)
		{
			DateTime now = DateTime.UtcNow;
			if (a.Info.iPVPStamina >= Const.PVP_STAMINA_MAX) return 0;
			if (a.PvpRecoverAt == default(DateTime)) a.PvpRecoverAt = now.AddSeconds(PVP_RECOVERY);
			while (a.Info.iPVPStamina < Const.PVP_STAMINA_MAX && now >= a.PvpRecoverAt)
			{
				a.Info.iPVPStamina++;
				a.PvpRecoverAt = a.PvpRecoverAt.AddSeconds(PVP_RECOVERY);
			}
			return a.Info.iPVPStamina >= Const.PVP_STAMINA_MAX ? 0 : (int)(a.PvpRecoverAt - now).TotalSeconds;
		}

		void InitPvp()
		{
			m_stub.RequestPvpMyRecord = (remote, ctx) =>
			{
				Account acc = Of(remote);
				ByteArray data = null;
				if (acc != null)
				{
					m_proxy.NotifyPvpOpen(remote, RmiContext.ReliableSend, m_pvpOpen);
					data = Pack(m => { Epic.Marshaler.Write(m, PvpRankOf(acc, PvpRanking())); int t = PvpRecover(acc); m.Write(acc.Info.iPVPStamina); m.Write(t); });
				}
				m_proxy.ReplyPvpMyRecord(remote, RmiContext.ReliableSend, Result(acc), data ?? new ByteArray());
				return true;
			};

			m_stub.RequestPvpTime = (remote, ctx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyPvpTime(remote, RmiContext.ReliableSend, Result(acc), Pack(m => { m.Write(SEASON); m.Write(SeasonRemain); }));
				return true;
			};

			// Up to four other accounts, nearest in score first.
			m_stub.RequestPvp4List = (remote, ctx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				List<PvPRankInfo> list = new List<PvPRankInfo>();
				if (acc != null)
				{
					List<Account> ranking = PvpRanking();
					List<Account> others = ranking.FindAll(a => a != acc);
					others.Sort((x, y) => Math.Abs(x.PvpScore - acc.PvpScore).CompareTo(Math.Abs(y.PvpScore - acc.PvpScore)));
					foreach (Account o in others.GetRange(0, Math.Min(4, others.Count))) list.Add(PvpRankOf(o, ranking));
					if (list.Count == 0) result = (int)eSE_TYPE.eSE_PVP_LekUserList;
				}
				m_proxy.ReplyPvp4List(remote, RmiContext.ReliableSend, result, Pack(m => Epic.Marshaler.Write(m, list)));
				return true;
			};

			m_stub.RequestPVPPlayStart = (remote, ctx, enemyNick) =>
			{
				Account acc = Of(remote);
				Account enemy = FindByNick(enemyNick ?? string.Empty);
				int result = Result(acc);
				if (acc != null) PvpRecover(acc);
				if (result == 0 && acc.Info.iPVPStamina <= 0) result = (int)eSE_TYPE.eSE_PVP_LimitStamina;
				else if (result == 0 && (enemy == null || enemy == acc)) result = (int)eSE_TYPE.eSE_PVP_TargetEnemyNotFound;
				ByteArray data = new ByteArray();
				if (result == 0)
				{
					if (acc.Info.iPVPStamina-- >= Const.PVP_STAMINA_MAX) acc.PvpRecoverAt = DateTime.UtcNow.AddSeconds(PVP_RECOVERY);
					acc.PvpEnemy = enemy.Nick;
					TeamInfo t = TeamOf(enemy, 2);
					HeroInfo hero = enemy.Heroes.Find(h => t != null && h.iTableId == t.iHero) ?? new HeroInfo();
					List<MercenaryInfo> mercs = t == null ? new List<MercenaryInfo>() : MercsOf(enemy, t.lsMercenary);
					List<int> gear = new List<int> { hero.pEquip.iHelm, hero.pEquip.iArmor, hero.pEquip.iWeaponL, hero.pEquip.iWeaponR };
					data = Pack(m =>
					{
						m.Write(enemy.Uid);
						m.Write(enemy.Nick);
						m.Write(enemy.Info.iAccountLv);
						Epic.Marshaler.Write(m, enemy.Items.FindAll(i => i.iServerId != 0 && gear.Contains(i.iServerId)));
						Epic.Marshaler.Write(m, hero);
						Epic.Marshaler.Write(m, enemy.Transformers.Find(x => t != null && x.iServerId == t.iTransformer) ?? new TransformerInfo());
						Epic.Marshaler.Write(m, mercs);
						Epic.Marshaler.Write(m, enemy.Skills);
					});
				}
				m_proxy.ReplyPVPPlayStart(remote, RmiContext.ReliableSend, result, data);
				return true;
			};

			// Result is a PvpResult: the winner gains PVP_WIN points, the loser drops PVP_LOSS.
			m_stub.RequestPvpSendResult = (remote, ctx, enemyNick, tactics, res) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && (acc.PvpEnemy == null || acc.PvpEnemy != enemyNick)) result = (int)eSE_TYPE.eSE_PVP_ClearFailed_MarkInfoNotMatch;
				ByteArray data = new ByteArray();
				if (result == 0)
				{
					Account enemy = FindByNick(enemyNick);
					bool win = res == (byte)PvpResult.WIN;
					Account winner = win ? acc : enemy, loser = win ? enemy : acc;
					winner.PvpWin++;
					winner.PvpScore += PVP_WIN;
					loser.PvpLose++;
					loser.PvpLastLoss = Math.Min(PVP_LOSS, loser.PvpScore);
					loser.PvpScore -= loser.PvpLastLoss;
					acc.PvpSquad = tactics;
					acc.PvpEnemy = null;
					ItemInfo token = acc.AddItem(68, win ? 10 : 5);
					ItemInfo ticket = acc.AddItem(Const.FAST_AUTO_TIKET, 1);
					data = Pack(m =>
					{
						Epic.Marshaler.Write(m, PvpRankOf(acc, PvpRanking()));
						Epic.Marshaler.Write(m, token);
						int t = PvpRecover(acc);
						m.Write(acc.Info.iPVPStamina);
						m.Write(t);
						m.Write(acc.Info.iStamina);
						m.Write(0);
						Epic.Marshaler.Write(m, ticket);
					});
				}
				m_proxy.ReplyPvpSendResult(remote, RmiContext.ReliableSend, result, data);
				return true;
			};

			m_stub.RequestPvpRankList = (remote, ctx, page) =>
			{
				Account acc = Of(remote);
				List<Account> ranking = PvpRanking();
				List<PvPRankInfo> list = new List<PvPRankInfo>();
				int from = Math.Min(Math.Max(0, page) * 50, ranking.Count);
				foreach (Account a in ranking.GetRange(from, Math.Min(50, ranking.Count - from))) list.Add(PvpRankOf(a, ranking));
				m_proxy.ReplyPvpRankList(remote, RmiContext.ReliableSend, Result(acc), Pack(m => Epic.Marshaler.Write(m, list)));
				return true;
			};

			m_stub.RequestPvpRankReward = (remote, ctx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && acc.PvpRewardTaken) result = (int)eSE_TYPE.eSE_PVP_RewardFailed_AlreadyGet;
				if (result == 0)
				{
					// PvpPanelNew says the reward comes by post.
					acc.PvpRewardTaken = true;
					PvpRewardTblMgr.PTR.Init();
					List<PvpRewardTbl> rows = new List<PvpRewardTbl>(PvpRewardTblMgr.PTR.LISTS.Values).FindAll(r => r.itype == 1);
					PvpRewardTbl row = rows[Math.Min(PvpRanking().IndexOf(acc), rows.Count - 1)];
					List<NetPostData> posts = new List<NetPostData>();
					foreach (int[] r in new[] { new[] { row.iReward1_ItemType, row.iReward1_Quantity }, new[] { row.iReward2_ItemType, row.iReward2_Quantity },
						new[] { row.iReward3_ItemType, row.iReward3_Quantity }, new[] { row.iReward4_ItemType, row.iReward4_Quantity } })
						if (r[0] > 0 && r[1] > 0)
							posts.Add(acc.AddPost("PvP", "PvP rank reward", (byte)(r[0] == Const.ITEM_TABLE_ID_GOLD ? GameEnum.ePostContents.eGold : r[0] == Const.ITEM_TABLE_ID_RUBY ? GameEnum.ePostContents.eGem : GameEnum.ePostContents.eItem), r[0], r[1], 7));
					m_proxy.NotifyPostInfomation(remote, RmiContext.ReliableSend, posts);
				}
				m_proxy.ReplyPvpRankReward(remote, RmiContext.ReliableSend, result);
				return true;
			};

			m_stub.RequestPvpOpen = (remote, ctx) =>
			{
				m_proxy.NotifyPvpOpen(remote, RmiContext.ReliableSend, m_pvpOpen);
				return true;
			};
		}
		#endregion

		#region World boss
		WorldUserBossInfo BossNow()
		{
			return new WorldUserBossInfo { iBossTableID = m_boss.iBossTableID, iCurHP = m_boss.iCurHP, iMaxHP = m_boss.iMaxHP, iIsActive = m_bossOpen ? 1 : 0, iRemainTime = SeasonRemain };
		}

		void InitWorldBoss()
		{
			m_stub.RequestWorldUserBossGetBaseInfo = (remote, ctx) =>
			{
				Account acc = Of(remote);
				if (acc != null) m_proxy.NotifyWorldUserBossEventOpen(remote, RmiContext.ReliableSend, m_bossOpen);
				m_proxy.ReplyWorldUserBossGetBaseInfo(remote, RmiContext.ReliableSend, Result(acc), BossNow());
				return true;
			};

			m_stub.RequestWorldUserBossTime = (remote, ctx) =>
			{
				m_proxy.ReplyWorldUserBossTime(remote, RmiContext.ReliableSend, Result(Of(remote)), Pack(m => { m.Write(SEASON); m.Write(SeasonRemain); }));
				return true;
			};

			m_stub.RequestWorldUserBossPlayStart = (remote, ctx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && !m_bossOpen) result = (int)eSE_TYPE.eSE_WorldUserBossStartFailed_NotOpen;
				else if (result == 0 && acc.Info.iStamina < MODE_STAMINA) result = (int)eSE_TYPE.eSE_WorldBoss_LimitStamina;
				ByteArray data = new ByteArray();
				if (result == 0)
				{
					acc.Info.iStamina -= MODE_STAMINA;
					acc.Daily.byWorldUserBoss++;
					data = Pack(m =>
					{
						m.Write(acc.Daily.byWorldUserBoss);
						m.Write(acc.Info.iStamina);
						m.Write(0);
						m.Write(acc.Info.iPlayPoint);
						Epic.Marshaler.Write(m, BossNow());
					});
				}
				m_proxy.ReplyWorldUserBossPlayStart(remote, RmiContext.ReliableSend, result, data);
				return true;
			};

			// The damage comes off the shared boss; a killed boss comes back at full HP for the next round.
			m_stub.RequestWorldUserBossClear = (remote, ctx, damage) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && damage < 0) result = (int)eSE_TYPE.eSE_WorldBossClearFailed;
				ByteArray data = new ByteArray();
				if (result == 0)
				{
					m_boss.iCurHP -= Math.Min(damage, m_boss.iCurHP);
					bool killed = m_boss.iCurHP == 0;
					acc.BossDamage += damage;
					DateTime now = DateTime.Now;
					acc.BossLogs.Add(new WorldUserBossLog { iBossTableID = m_boss.iBossTableID, iDamage = damage, iIsKilled = killed ? 1 : 0, iBattleDate = now.Year * 10000 + now.Month * 100 + now.Day, iBattleTime = now.Hour * 100 + now.Minute });
					ItemInfo token = acc.AddItem(Const.WORLDBOSS_TOKEN, killed ? 6 : 1);
					WorldUserBossInfo after = BossNow();
					if (killed) m_boss.iCurHP = m_boss.iMaxHP;
					data = Pack(m => { Epic.Marshaler.Write(m, after); m.Write(token.iServerId); m.Write(token.iCount); });
				}
				m_proxy.ReplyWorldUserBossClear(remote, RmiContext.ReliableSend, result, data);
				return true;
			};

			m_stub.RequestWorldUserBossGetBattleLog = (remote, ctx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyWorldUserBossGetBattleLog(remote, RmiContext.ReliableSend, Result(acc), acc != null ? acc.BossLogs : new List<WorldUserBossLog>());
				return true;
			};

			// My entry, then the damage ranking from the given rank on.
			m_stub.RequestWorldUserBossRankList = (remote, ctx, startRank) =>
			{
				Account acc = Of(remote);
				List<Account> ranked = new List<Account>(Accounts.Values).FindAll(a => a.BossDamage > 0);
				ranked.Sort((x, y) => y.BossDamage.CompareTo(x.BossDamage));
				List<WorldBossRankInfo> list = new List<WorldBossRankInfo>();
				for (int i = Math.Max(1, startRank) - 1; i < ranked.Count && list.Count < 50; ++i)
					list.Add(new WorldBossRankInfo { rank = i + 1, name = ranked[i].Nick, score = ranked[i].BossDamage });
				WorldBossRankInfo mine = new WorldBossRankInfo { rank = acc != null ? ranked.IndexOf(acc) + 1 : 0, name = acc != null ? acc.Nick : string.Empty, score = acc != null ? acc.BossDamage : 0 };
				m_proxy.ReplyWorldUserBossRankList(remote, RmiContext.ReliableSend, Result(acc), Pack(m => { Epic.Marshaler.Write(m, mine); Epic.Marshaler.Write(m, list); }));
				return true;
			};

			m_stub.RequestWorldUserBossGetRankReward = (remote, ctx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && acc.BossDamage == 0) result = (int)eSE_TYPE.eSE_WorldUserBossGetBaseInfoFailed;
				if (result == 0 && acc.BossRewardTaken) result = (int)eSE_TYPE.eSE_PVP_RewardFailed_AlreadyGet;
				if (result == 0)
				{
					acc.BossRewardTaken = true;
					WorldBossRewardTblMgr.PTR.Init();
					List<Account> ranked = new List<Account>(Accounts.Values).FindAll(a => a.BossDamage > 0);
					ranked.Sort((x, y) => y.BossDamage.CompareTo(x.BossDamage));
					List<WorldBossRewardTbl> rows = new List<WorldBossRewardTbl>(WorldBossRewardTblMgr.PTR.LISTS.Values).FindAll(r => r.itype == 1);
					WorldBossRewardTbl row = rows[Math.Min(ranked.IndexOf(acc), rows.Count - 1)];
					GiveRewards(acc, row.iReward1_ItemType, row.iReward1_Quantity, row.iReward2_ItemType, row.iReward2_Quantity,
						row.iReward3_ItemType, row.iReward3_Quantity, row.iReward4_ItemType, row.iReward4_Quantity);
				}
				m_proxy.ReplyWorldUserBossGetRankReward(remote, RmiContext.ReliableSend, result, new ByteArray());
				return true;
			};

			m_stub.RequestWorldUserBossEventOpen = (remote, ctx) =>
			{
				m_proxy.NotifyWorldUserBossEventOpen(remote, RmiContext.ReliableSend, m_bossOpen);
				return true;
			};
		}
		#endregion

		#region Infinity tower
		List<Account> InfinityRanking()
		{
			List<Account> list = new List<Account>(Accounts.Values).FindAll(a => a.InfScore > 0);
			list.Sort((x, y) => y.InfScore.CompareTo(x.InfScore));
			return list;
		}

		void InitInfinity()
		{
			m_stub.RequestInfinityInfo = (remote, ctx) =>
			{
				Account acc = Of(remote);
				ByteArray data = new ByteArray();
				if (acc != null)
				{
					List<Account> ranking = InfinityRanking();
					int rank = ranking.IndexOf(acc) + 1;
					data = Pack(m =>
					{
						m.Write(acc.InfScore); m.Write(acc.InfFloor); m.Write(acc.InfSaveFloor); m.Write(acc.InfMaxFloor);
						m.Write(rank > 0 ? rank * 100 / ranking.Count : 0); m.Write(rank); m.Write(0);
						m.Write(SeasonRemain);
					});
				}
				m_proxy.ReplyInfinityInfo(remote, RmiContext.ReliableSend, Result(acc), data);
				return true;
			};

			// A floor up to the current one may be played.
			m_stub.RequestInfinityPlayStart = (remote, ctx, floor) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && (floor < 1 || floor > acc.InfFloor)) result = (int)eSE_TYPE.eSE_Infinity_TargetStageNotFound;
				else if (result == 0 && acc.Info.iStamina < MODE_STAMINA) result = (int)eSE_TYPE.eSE_Infinity_LimitStamina;
				ByteArray data = new ByteArray();
				if (result == 0)
				{
					acc.Info.iStamina -= MODE_STAMINA;
					acc.InfStarted = floor;
					data = Pack(m => { m.Write((byte)0); m.Write(acc.Info.iStamina); m.Write(0L); });
				}
				m_proxy.ReplyInfinityPlayStart(remote, RmiContext.ReliableSend, result, data);
				return true;
			};

			// A cleared floor scores INF_POINTS a floor number, pays INF_GOLD a floor (no exp) and opens the next one.
			m_stub.RequestInfinityClear = (remote, ctx, floor) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && (acc.InfStarted == 0 || acc.InfStarted != floor)) result = (int)eSE_TYPE.eSE_Infinity_ClearFailed_StartMarkingError;
				ByteArray data = new ByteArray();
				if (result == 0)
				{
					acc.InfStarted = 0;
					acc.InfScore += floor * INF_POINTS;
					acc.InfSaveFloor = floor;
					acc.InfMaxFloor = Math.Max(acc.InfMaxFloor, floor);
					acc.InfFloor = Math.Max(acc.InfFloor, Math.Min(floor + 1, INF_TOP));
					acc.Info.iGold += floor * INF_GOLD;
					TeamInfo t = TeamOf(acc, 5);
					HeroInfo hero = acc.Heroes.Find(h => t != null && h.iTableId == t.iHero) ?? new HeroInfo();
					data = Pack(m =>
					{
						m.Write(acc.Info.iAccountLv);
						m.Write(0);
						m.Write(acc.Info.iGold);
						Epic.Marshaler.Write(m, new List<ItemInfo> { new ItemInfo { iTableID = (int)eITEM.GOLD, iCount = floor * INF_GOLD } });
						Epic.Marshaler.Write(m, hero);
						Epic.Marshaler.Write(m, t == null ? new List<MercenaryInfo>() : MercsOf(acc, t.lsMercenary));
						m.Write((byte)0);
					});
				}
				m_proxy.ReplyInfinityClear(remote, RmiContext.ReliableSend, result, data);
				return true;
			};

			// One state a point reward: 0 not reached, 1 to take, 2 taken.
			m_stub.RequestInfinityPointRewardInfo = (remote, ctx) =>
			{
				Account acc = Of(remote);
				List<byte> states = new List<byte>();
				InfinityPointRewardTblMgr.PTR.Init();
				foreach (InfinityPointRewardTbl r in InfinityPointRewardTblMgr.PTR.LISTS.Values)
					if (acc != null) states.Add((byte)(acc.InfPointTaken.Contains(r.i_id) ? 2 : acc.InfScore >= r.iPointReward ? 1 : 0));
				m_proxy.ReplyInfinityPointRewardInfo(remote, RmiContext.ReliableSend, Result(acc), Pack(m => Epic.Marshaler.Write(m, states)));
				return true;
			};

			m_stub.RequestInfinityPointRewardGet = (remote, ctx, rewardIdx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				InfinityPointRewardTblMgr.PTR.Init();
				InfinityPointRewardTbl row = InfinityPointRewardTblMgr.PTR.Find(rewardIdx);
				if (result == 0 && row == null) result = (int)eSE_TYPE.eSE_Infinity_NotExistUserData;
				else if (result == 0 && acc.InfPointTaken.Contains(rewardIdx)) result = (int)eSE_TYPE.eSE_Infinity_AlreadyGetReward;
				else if (result == 0 && acc.InfScore < row.iPointReward) result = (int)eSE_TYPE.eSE_Infinity_InvalidRankReward;
				if (result == 0)
				{
					acc.InfPointTaken.Add(rewardIdx);
					GiveRewards(acc, row.iReward1_ItemType, row.iReward1_Quantity, row.iReward2_ItemType, row.iReward2_Quantity, row.iReward3_ItemType, row.iReward3_Quantity);
				}
				m_proxy.ReplyInfinityPointRewardGet(remote, RmiContext.ReliableSend, result, Pack(m => m.Write(result == 0)));
				return true;
			};

			m_stub.RequestInfinityRankList = (remote, ctx, startRank) =>
			{
				Account acc = Of(remote);
				List<Account> ranking = InfinityRanking();
				int from = Math.Max(1, startRank) - 1, count = Math.Max(0, Math.Min(50, ranking.Count - from));
				m_proxy.ReplyInfinityRankList(remote, RmiContext.ReliableSend, Result(acc), Pack(m =>
				{
					m.Write(count);
					for (int i = from; i < from + count; ++i)
					{
						m.Write(i + 1); m.Write(ranking[i].Nick); m.Write(ranking[i].InfScore); m.Write(ranking[i].InfMaxFloor);
					}
				}));
				return true;
			};

			m_stub.RequestInfinityRankRewardGet = (remote, ctx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && acc.InfScore == 0) result = (int)eSE_TYPE.eSE_Infinity_InvalidRankReward;
				else if (result == 0 && acc.InfRankRewardTaken) result = (int)eSE_TYPE.eSE_Infinity_AlreadyGetReward;
				if (result == 0)
				{
					acc.InfRankRewardTaken = true;
					InfinityRankingRewardTblMgr.PTR.Init();
					int rank = InfinityRanking().IndexOf(acc) + 1;
					foreach (InfinityRankingRewardTbl r in InfinityRankingRewardTblMgr.PTR.LISTS.Values)
						if (rank >= r.iMinRank && rank <= r.iMaxRank)
						{
							GiveRewards(acc, r.iReward1_ItemType, r.iReward1_Quantity, r.iReward2_ItemType, r.iReward2_Quantity,
								r.iReward3_ItemType, r.iReward3_Quantity, r.iReward4_ItemType, r.iReward4_Quantity);
						}
				}
				m_proxy.ReplyInfinityRankRewardGet(remote, RmiContext.ReliableSend, result);
				return true;
			};

			m_stub.NotifyInfinityDeathInfo = (remote, ctx, type, id, isDie) =>
			{
				Account acc = Of(remote);
				if (acc != null && isDie) acc.InfDeaths.Add(id);
				return true;
			};
		}
		#endregion

		#region Farm
		static NetFarmRecordInfo FarmNow(Account a)
		{
			DateTime now = DateTime.UtcNow;
			a.Farm._CompleteRemainTime = a.Farm._IsActing == 1 ? Math.Max(0, (int)Math.Ceiling((a.FarmEnd - now).TotalSeconds)) : 0;
			a.Farm._RefreshAbleRemainTime = Math.Max(0, (int)Math.Ceiling((a.FarmRefreshAt - now).TotalSeconds));
			return a.Farm;
		}

		static int[] FarmDeck(Account a)
		{
			NetFarmRecordInfo f = a.Farm;
			return new[] { f._MercServerIDFront1, f._MercServerIDFront2, f._MercServerIDMiddle1, f._MercServerIDMiddle2, f._MercServerIDBack };
		}

		/// <summary>A farm as others see it: the five positions as table id and level.</summary>
		static NetFarmPlunderInfo FarmView(Account a, int serverId, int result)
		{
			int[] tbl = new int[5], lv = new int[5], deck = FarmDeck(a);
			for (int i = 0; i < 5; ++i)
			{
				MercenaryInfo m = a.Mercenaries.Find(x => deck[i] != 0 && x.iServerId == deck[i]);
				if (m != null) { tbl[i] = m.iTableId; lv[i] = m.iLv; }
			}
			return new NetFarmPlunderInfo
			{
				_ServerID = serverId, _Nick = a.Nick, _Level = a.Farm._Level, _Result = result, _MapID = a.Farm._MapID,
				_MercTblIDFront1 = tbl[0], _MercLvFront1 = lv[0], _MercTblIDFront2 = tbl[1], _MercLvFront2 = lv[1],
				_MercTblIDMiddle1 = tbl[2], _MercLvMiddle1 = lv[2], _MercTblIDMiddle2 = tbl[3], _MercLvMiddle2 = lv[3],
				_MercTblIDBack = tbl[4], _MercLvBack = lv[4],
			};
		}

		Account FarmOwner(int farmId)
		{
			foreach (Account a in Accounts.Values) if (a.FarmId == farmId) return a;
			return null;
		}

		/// <summary>A plunder as one side's log has it: the other farm, its deck and hero, the result from this side.</summary>
		static NetFarmPlunderLog FarmLog(int id, Account other, NetFarmPlunderInfo view, FarmBattleRecordItem.BattleResult result, bool won)
		{
			TeamInfo t = TeamOf(other, 4);
			HeroInfo hero = other.Heroes.Find(h => t != null && h.iTableId == t.iHero);
			DateTime now = DateTime.Now;
			return new NetFarmPlunderLog
			{
				_ServerID = id, _TargetRepHeroTblID = hero != null ? hero.iTableId : 0, _FarmLevel = other.Farm._Level, _TargetNick = other.Nick,
				_RubyGain = won ? FARM_RUBY : 0, _Result = (int)result, _LogTimeYear = (short)now.Year, _LogTimeMonth = (byte)now.Month,
				_LogTimeDay = (byte)now.Day, _LogTimeHour = (byte)now.Hour, _LogTimeMinute = (byte)now.Minute, _LogTimeSec = (byte)now.Second,
				_Front1TblID = view._MercTblIDFront1, _Front1Lv = view._MercLvFront1, _Front2TblID = view._MercTblIDFront2, _Front2Lv = view._MercLvFront2,
				_Middle1TblID = view._MercTblIDMiddle1, _Middle1Lv = view._MercLvMiddle1, _Middle2TblID = view._MercTblIDMiddle2, _Middle2Lv = view._MercLvMiddle2,
				_BackTblID = view._MercTblIDBack, _BackLv = view._MercLvBack, _IsNewDefenceFailed = (byte)(result == FarmBattleRecordItem.BattleResult.DEF_LOSE ? 1 : 0),
			};
		}

		void InitFarm()
		{
			m_farmTimer = new System.Threading.Timer(_ => { try { FarmTimesUp(); } catch (Exception) { } }, null, 1000, 1000);
			m_stub.RequestFarmRecord = (remote, ctx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyFarmRecord(remote, RmiContext.ReliableSend, Result(acc), acc != null ? Pack(m => Epic.Marshaler.Write(m, FarmNow(acc))) : new ByteArray());
				return true;
			};

			// The defence deck goes out on a map for the map's time; the day's counts start over.
			m_stub.RequestFarmStart = (remote, ctx, map, f1, f2, m1, m2, back) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				int[] deck = { f1, f2, m1, m2, back };
				bool owned = acc != null && Array.TrueForAll(deck, id => id == 0 || acc.Mercenaries.Exists(x => x.iServerId == id));
				if (result == 0 && (map < 1 || map >= FarmMapTime.Length)) result = (int)eSE_TYPE.eSE_FarmStartFailed_MapIDError;
				else if (result == 0 && acc.Farm._IsActing == 1) result = (int)eSE_TYPE.eSE_FarmStartFailed_AlredayStart;
				else if (result == 0 && (!owned || Array.TrueForAll(deck, id => id == 0))) result = (int)eSE_TYPE.eSE_FarmStartFailed_LimitDeck;
				if (result == 0)
				{
					NetFarmRecordInfo f = acc.Farm;
					f._MapID = map;
					f._MercServerIDFront1 = f1; f._MercServerIDFront2 = f2; f._MercServerIDMiddle1 = m1; f._MercServerIDMiddle2 = m2; f._MercServerIDBack = back;
					f._IsActing = 1;
					f._AttackCnt = f._CashAttackCnt = f._DefenceFailCnt = f._WinCnt = f._RubyGain = 0;
					acc.FarmEnd = DateTime.UtcNow.AddSeconds(FarmMapTime[map]);
					acc.FarmPlunderGold = acc.FarmLostGold = 0;
					acc.Plunders.Clear();
					acc.FarmTold.Clear();
				}
				m_proxy.ReplyFarmStart(remote, RmiContext.ReliableSend, result, result == 0 ? Pack(m => Epic.Marshaler.Write(m, FarmNow(acc))) : new ByteArray());
				return true;
			};

			// A finished run pays the map's gold plus what was plundered, less what was lost, and the rubies won.
			m_stub.RequestFarmComplete = (remote, ctx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && acc.Farm._IsActing != 1) result = (int)eSE_TYPE.eSE_FarmCompleteFailed_NotStarted;
				else if (result == 0 && FarmNow(acc)._CompleteRemainTime > 0) result = (int)eSE_TYPE.eSE_FarmCompleteFailed;
				ByteArray data = new ByteArray();
				if (result == 0)
				{
					NetFarmRecordInfo f = acc.Farm;
					acc.Info.iGold += Math.Max(0, FarmMapGold[f._MapID] + acc.FarmPlunderGold - acc.FarmLostGold);
					acc.Info.iCash += f._RubyGain;
					f._Exp += 10;
					f._IsActing = 0;
					data = Pack(m =>
					{
						m.Write(acc.Info.iGold); m.Write(acc.Info.iCash); m.Write(10); m.Write(0); m.Write(0); m.Write(0); m.Write(0);
						m.Write(acc.FarmPlunderGold);
						Epic.Marshaler.Write(m, FarmNow(acc));
					});
				}
				m_proxy.ReplyFarmComplete(remote, RmiContext.ReliableSend, result, data);
				return true;
			};

			// The other running farms; a new list only once the last one has been kept FARM_REFRESH seconds.
			m_stub.RequestPlunderList = (remote, ctx, refresh) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && acc.Farm._IsActing != 1) result = (int)eSE_TYPE.eSE_FarmPlunderListFailed_NotStarted;
				else if (result == 0 && refresh && FarmNow(acc)._RefreshAbleRemainTime > 0) result = (int)eSE_TYPE.eSE_FarmPlunderListFailed_TimeLimit;
				if (result == 0 && (refresh || acc.Plunders.Count == 0))
				{
					acc.Plunders.Clear();
					foreach (Account o in Accounts.Values)
						if (o != acc && o.Farm._IsActing == 1 && acc.Plunders.Count < 5) acc.Plunders.Add(FarmView(o, o.FarmId, 0));
					acc.FarmRefreshAt = DateTime.UtcNow.AddSeconds(FARM_REFRESH);
					if (acc.Plunders.Count == 0) result = (int)eSE_TYPE.eSE_FarmPlunderListFailed_ZeroReceived;
				}
				m_proxy.ReplyPlunderList(remote, RmiContext.ReliableSend, result, result == 0 ? Pack(m => Epic.Marshaler.Write(m, acc.Plunders)) : new ByteArray());
				return true;
			};

			// One attack a target; FARM_ATK_CNT a run, plus the ones bought with cash.
			m_stub.RequestFarmPlunderStart = (remote, ctx, farmId) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				NetFarmPlunderInfo target = acc == null ? null : acc.Plunders.Find(p => p._ServerID == farmId);
				Account owner = FarmOwner(farmId);
				if (result == 0 && acc.Farm._IsActing != 1) result = (int)eSE_TYPE.eSE_FarmPlunderStartFailed_CheckDeckSetting;
				else if (result == 0 && (target == null || owner == null)) result = (int)eSE_TYPE.eSE_FarmPlunderStartFailed;
				else if (result == 0 && target._Result != 0) result = (int)eSE_TYPE.eSE_FarmPlunderStartFailed_LimitAttackCnt;
				else if (result == 0 && acc.Farm.GetFarmAttackCount() >= Const.FARM_ATK_CNT) result = (int)eSE_TYPE.eSE_FarmPlunderStartFailed_TotalAttackCnt;
				ByteArray data = new ByteArray();
				if (result == 0)
				{
					acc.Farm._AttackCnt++;
					acc.FarmPlunderTarget = farmId;
					int[] deck = FarmDeck(owner);
					List<MercenaryInfo> mercs = MercsOf(owner, deck);
					List<int> gear = new List<int>();
					foreach (MercenaryInfo mi in mercs) gear.AddRange(new[] { mi.pEquip.iHelm, mi.pEquip.iArmor, mi.pEquip.iWeaponL, mi.pEquip.iWeaponR });
					data = Pack(m =>
					{
						m.Write((byte)acc.Farm._AttackCnt);
						m.Write(farmId);
						foreach (int id in deck) m.Write(id);
						m.Write(owner.Farm._MapID);
						Epic.Marshaler.Write(m, owner.Items.FindAll(i => i.iServerId != 0 && gear.Contains(i.iServerId)));
						Epic.Marshaler.Write(m, mercs);
					});
				}
				m_proxy.ReplyFarmPlunderStart(remote, RmiContext.ReliableSend, result, data);
				return true;
			};

			// 1 won, 2 lost. A win takes fPlunderGold percent of iRewardGold of the attacker's map row (as
			// FarmVictoryRewardPopup shows it) and FARM_RUBY rubies, the target's account losing them as its log
			// shows. Both logs get the plunder (the attacker's won/lost, the target's defence lost/won); a won
			// one pushes the target, when online, NotifyFarmRevenge naming the attacker with the id of its log
			// entry, its revenge open (result 0).
			m_stub.RequestFarmPlunderResult = (remote, ctx, res) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				NetFarmPlunderInfo target = acc == null ? null : acc.Plunders.Find(p => p._ServerID == acc.FarmPlunderTarget);
				if (result == 0 && target == null) result = (int)eSE_TYPE.eSE_FarmPlunderResultFailed;
				ByteArray data = new ByteArray();
				if (result == 0)
				{
					Account owner = FarmOwner(target._ServerID);
					bool win = res == (byte)NetFarmPlunderInfo.RESULT.SUCCESS;
					target._Result = win ? 1 : 2;
					acc.FarmPlunderTarget = 0;
					NetFarmPlunderInfo attacker = FarmView(acc, ++m_farmLogId, 0);
					owner.FarmLogs.Insert(0, FarmLog(m_farmLogId, acc, attacker, win ? FarmBattleRecordItem.BattleResult.DEF_LOSE : FarmBattleRecordItem.BattleResult.DEF_WIN, win));
					acc.FarmLogs.Insert(0, FarmLog(++m_farmLogId, owner, FarmView(owner, 0, 0), win ? FarmBattleRecordItem.BattleResult.ATK_WIN : FarmBattleRecordItem.BattleResult.ATK_LOSE, win));
					if (win)
					{
						FarmMapDataTblMgr.PTR.Init();
						FarmMapDataTbl row = FarmMapDataTblMgr.PTR.Find(acc.Farm._MapID);
						int gold = (int)((row.fPlunderGold / 100f) * row.iRewardGold);
						acc.Farm._WinCnt++;
						acc.Farm._RubyGain += FARM_RUBY;
						acc.FarmPlunderGold += gold;
						owner.FarmLostGold += gold;
						owner.Info.iCash -= FARM_RUBY;
						owner.Farm._DefenceFailCnt++;
						foreach (HostID h in SessionsOf(owner))
							m_proxy.NotifyFarmRevenge(h, RmiContext.ReliableSend, Pack(m => Epic.Marshaler.Write(m, attacker)));
					}
					data = Pack(m => { Epic.Marshaler.Write(m, FarmNow(acc)); Epic.Marshaler.Write(m, target); });
				}
				m_proxy.ReplyFarmPlunderResult(remote, RmiContext.ReliableSend, result, data);
				return true;
			};

			// Cash buys attacks back only once the run's own attacks are used up.
			m_stub.RequestFarmBuyPlunderAttackCnt = (remote, ctx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && acc.Farm._IsActing != 1) result = (int)eSE_TYPE.eSE_FarmBuyPlunderAttackCntFailed_NotRunning;
				else if (result == 0 && acc.Farm.GetFarmAttackCount() < Const.FARM_ATK_CNT) result = (int)eSE_TYPE.eSE_FarmBuyPlunderAttackCntFailed_UseDefaultAtkFirst;
				else if (result == 0 && acc.Farm._CashAttackCnt >= FARM_CASH_ATTACKS) result = (int)eSE_TYPE.eSE_FarmBuyPlunderAttackCntFailed_LimitTotalCnt;
				else if (result == 0 && acc.Info.iCash < FARM_BUY_CASH) result = (int)eSE_TYPE.eSE_FarmBuyPlunderAttackCntFailed_LimitCash;
				if (result == 0)
				{
					acc.Info.iCash -= FARM_BUY_CASH;
					acc.Farm._CashAttackCnt++;
				}
				m_proxy.ReplyFarmBuyPlunderAttackCnt(remote, RmiContext.ReliableSend, result, result == 0 ? Pack(m => { m.Write(acc.Info.iCash); Epic.Marshaler.Write(m, FarmNow(acc)); }) : new ByteArray());
				return true;
			};

			// Revenge on a farm that plundered this one: once a defence log entry.
			m_stub.RequestRevengeStart = (remote, ctx, logId) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				NetFarmPlunderLog log = acc == null ? null : acc.FarmLogs.Find(l => l._ServerID == logId && l._Result == (int)FarmBattleRecordItem.BattleResult.DEF_LOSE);
				if (result == 0 && acc.Farm._IsActing != 1) result = (int)eSE_TYPE.eSE_FarmRevengeStartFailed_NotRunning;
				else if (result == 0 && log == null) result = (int)eSE_TYPE.eSE_FarmRevengeStartFailed_NotExistLog;
				else if (result == 0 && acc.FarmRevenged.Contains(logId)) result = (int)eSE_TYPE.eSE_FarmRevengeStartFailed_LimitByOnce;
				if (result == 0) acc.FarmRevenge = logId;
				m_proxy.ReplyRevengeStart(remote, RmiContext.ReliableSend, result, new ByteArray());
				return true;
			};

			m_stub.RequestRevengeResult = (remote, ctx, logId, res) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && !acc.FarmLogs.Exists(l => l._ServerID == logId)) result = (int)eSE_TYPE.eSE_FarmRevengeResultFailed_NotExistLog;
				else if (result == 0 && acc.FarmRevenge != logId) result = (int)eSE_TYPE.eSE_FarmRevengeResultFailed_LimitByOnce;
				if (result == 0)
				{
					acc.FarmRevenge = 0;
					acc.FarmRevenged.Add(logId);
					if (res == (byte)NetFarmPlunderInfo.RESULT.SUCCESS) { acc.Farm._WinCnt++; acc.Farm._RubyGain += FARM_RUBY; }
				}
				m_proxy.ReplyRevengeResult(remote, RmiContext.ReliableSend, result, result == 0 ? Pack(m => Epic.Marshaler.Write(m, FarmNow(acc))) : new ByteArray());
				return true;
			};

			m_stub.RequestFarmPlunderLog = (remote, ctx) =>
			{
				Account acc = Of(remote);
				m_proxy.ReplyFarmPlunderLog(remote, RmiContext.ReliableSend, Result(acc), acc != null ? Pack(m => Epic.Marshaler.Write(m, acc.FarmLogs)) : new ByteArray());
				if (acc != null) foreach (NetFarmPlunderLog l in acc.FarmLogs) l._IsNewDefenceFailed = 0;
				return true;
			};
		}
		#endregion
	}
}
