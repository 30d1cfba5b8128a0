// Stand-in game server: one account's state, held in memory and seeded from seed.json.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace StandInServer
{
	public partial class Account
	{
		public string Id;
		public string Password;
		public string Nick = string.Empty;
		public byte LoginType = 1;
		public AccountInfo Info = new AccountInfo();
		public NetVIPData Vip = new NetVIPData();
		public NetDailyInfoData Daily = new NetDailyInfoData();
		public List<HeroInfo> Heroes = new List<HeroInfo>();
		public List<ItemInfo> Items = new List<ItemInfo>();
		public List<MercenaryInfo> Mercenaries = new List<MercenaryInfo>();
		public List<TransformerInfo> Transformers = new List<TransformerInfo>();
		public List<TeamInfo> Teams = new List<TeamInfo>();
		public List<NetSkillData> Skills = new List<NetSkillData>();
		public int NextServerId = 1000;

		public static Dictionary<string, Account> LoadSeed(string path)
		{
			Dictionary<string, Account> accounts = new Dictionary<string, Account>();
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
			{
				foreach (JsonElement a in doc.RootElement.GetProperty("accounts").EnumerateArray())
				{
					Account acc = FromSeed(a);
					accounts[acc.Id] = acc;
				}
			}
			return accounts;
		}

		/// <summary>The account that sign-up makes: the seed's "newAccount" (the starting hero with its gear,
		/// transformer and teams that the new-user replies' codes name) with this ID and password.</summary>
		public static Account New(string path, string id, string password)
		{
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
			{
				Account acc = FromSeed(doc.RootElement.GetProperty("newAccount"));
				acc.Id = id;
				acc.Password = password;
				return acc;
			}
		}

		// Each area reads its own part of an account's seed in its own file.
		partial void SeedUI(JsonElement a);
		partial void SeedBattle(JsonElement a);
		partial void SeedManagement(JsonElement a);
		partial void SeedShops(JsonElement a);
		partial void SeedModes(JsonElement a);
		partial void SeedSocial(JsonElement a);

		internal static int I(JsonElement e, string name, int def = 0)
		{
			JsonElement v;
			return e.TryGetProperty(name, out v) ? v.GetInt32() : def;
		}

		internal static IEnumerable<JsonElement> List(JsonElement e, string name)
		{
			JsonElement v;
			if (e.TryGetProperty(name, out v))
				foreach (JsonElement x in v.EnumerateArray()) yield return x;
		}

		static Account FromSeed(JsonElement a)
		{
			Account acc = new Account();
			acc.Id = a.GetProperty("id").GetString();
			acc.Password = a.GetProperty("password").GetString();
			acc.Nick = a.GetProperty("nick").GetString();
			acc.Info.iAccountLv = I(a, "level", 1);
			acc.Info.iAccountExp = I(a, "exp");
			acc.Info.iGold = I(a, "gold");
			acc.Info.iCash = I(a, "cash");
			acc.Info.iStamina = I(a, "stamina");
			acc.Info.iPVPStamina = I(a, "pvpStamina");
			acc.Info.iItemInventoryMax = I(a, "itemSlots", 100);
			acc.Info.iMerInventoryMax = I(a, "mercSlots", 50);
			acc.Info.sGreetings = string.Empty;
			acc.Vip._byVIPLv = (byte)I(a, "vipLevel");
			foreach (JsonElement h in List(a, "heroes"))
			{
				HeroInfo hero = new HeroInfo();
				hero.iServerId = I(h, "serverId");
				hero.iTableId = I(h, "tableId");
				hero.iLv = I(h, "level", 1);
				acc.Heroes.Add(hero);
			}
			foreach (JsonElement i in List(a, "items"))
			{
				ItemInfo item = new ItemInfo();
				item.iServerId = I(i, "serverId");
				item.iTableID = I(i, "tableId");
				item.iCount = I(i, "count", 1);
				item.iLv = I(i, "level", 1);
				acc.Items.Add(item);
			}
			foreach (JsonElement m in List(a, "mercenaries"))
			{
				MercenaryInfo merc = new MercenaryInfo();
				merc.iServerId = I(m, "serverId");
				merc.iTableId = I(m, "tableId");
				merc.iGrade = I(m, "grade", 1);
				merc.iLv = I(m, "level", 1);
				acc.Mercenaries.Add(merc);
			}
			foreach (JsonElement t in List(a, "transformers"))
			{
				// Numbered 1, 2 ... as TransformerWidget.CheckHavingTransformer looks them up (the teams name these).
				TransformerInfo trans = new TransformerInfo();
				trans.iServerId = acc.Transformers.Count + 1;
				trans.iTableId = I(t, "tableId");
				trans.iGrade = I(t, "grade", 1);
				acc.Transformers.Add(trans);
			}
			foreach (JsonElement t in List(a, "teams"))
			{
				TeamInfo team = new TeamInfo();
				team.iIndex = I(t, "index");
				team.iHero = I(t, "hero");
				team.iTransformer = I(t, "transformer");
				foreach (JsonElement m in List(t, "mercenaries")) team.lsMercenary.Add(m.GetInt32());
				while (team.lsMercenary.Count < 2) team.lsMercenary.Add(0);
				while (team.lsTeamBuff.Count < 3) team.lsTeamBuff.Add(0);
				acc.Teams.Add(team);
			}
			foreach (JsonElement s in List(a, "skills"))
			{
				NetSkillData skill = new NetSkillData();
				skill.iServerID = I(s, "serverId");
				skill.iTableID = I(s, "tableId");
				skill.iLevel = I(s, "level", 1);
				acc.Skills.Add(skill);
			}
			acc.NextServerId = I(a, "nextServerId", 1000);
			acc.SeedUI(a);
			acc.SeedBattle(a);
			acc.SeedManagement(a);
			acc.SeedShops(a);
			acc.SeedModes(a);
			acc.SeedSocial(a);
			return acc;
		}
	}
}
