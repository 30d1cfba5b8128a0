// Stand-in game server: an account's state in the game modes (PvP, world boss, infinity tower, farm).
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace StandInServer
{
	public partial class Account
	{
		// PvP
		public int PvpWin, PvpLose, PvpScore = 1000, PvpLastLoss;
		public byte PvpSquad = (byte)PvpSquadType.ATTACK;
		public string PvpEnemy;
		public bool PvpRewardTaken;
		public DateTime PvpRecoverAt;
		public Guid Uid = Guid.NewGuid();

		// World boss
		public int BossDamage;
		public List<WorldUserBossLog> BossLogs = new List<WorldUserBossLog>();
		public bool BossRewardTaken;

		// Infinity tower
		public int InfScore, InfFloor = 1, InfSaveFloor, InfMaxFloor, InfStarted;
		public HashSet<int> InfPointTaken = new HashSet<int>();
		public bool InfRankRewardTaken;
		public List<int> InfDeaths = new List<int>();

		// Farm: the record, when the run ends (and the connections told), the plunder list and results, the log.
		public NetFarmRecordInfo Farm = new NetFarmRecordInfo();
		public DateTime FarmEnd, FarmRefreshAt;
		public int FarmId, FarmPlunderTarget, FarmPlunderGold, FarmLostGold, FarmRevenge;
		public List<NetFarmPlunderInfo> Plunders = new List<NetFarmPlunderInfo>();
		public List<NetFarmPlunderLog> FarmLogs = new List<NetFarmPlunderLog>();
		public HashSet<int> FarmRevenged = new HashSet<int>();
		public List<Nettention.Proud.HostID> FarmTold = new List<Nettention.Proud.HostID>();

		partial void SeedModes(JsonElement a)
		{
			PvpWin = I(a, "pvpWin");
			PvpLose = I(a, "pvpLose");
			PvpScore = I(a, "pvpScore", 1000);
			InfScore = I(a, "infinityScore");
			InfFloor = I(a, "infinityFloor", 1);
			InfMaxFloor = InfFloor - 1;
			JsonElement f;
			Farm._Level = 1;
			if (!a.TryGetProperty("farm", out f)) return;
			Farm._Level = I(f, "level", 1);
			Farm._MapID = I(f, "map");
			List<int> m = new List<int>();
			foreach (JsonElement x in List(f, "mercenaries")) m.Add(x.GetInt32());
			while (m.Count < 5) m.Add(0);
			Farm._MercServerIDFront1 = m[0]; Farm._MercServerIDFront2 = m[1]; Farm._MercServerIDMiddle1 = m[2];
			Farm._MercServerIDMiddle2 = m[3]; Farm._MercServerIDBack = m[4];
			Farm._IsActing = Farm._MapID != 0 ? 1 : 0;
			Farm._AttackCnt = I(f, "attacks");
			FarmEnd = DateTime.UtcNow.AddSeconds(I(f, "remain"));
		}
	}
}
