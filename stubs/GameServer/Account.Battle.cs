// Stand-in game server: an account's stage progress (cleared stages by id, themes), its last play report and
// the random monster (RandomEnemy row) its play has met and not yet been rewarded for; its heroes' skills.
using System.Collections.Generic;
using System.Text.Json;

namespace StandInServer
{
	public partial class Account
	{
		public Dictionary<int, StageInfo> ClearedStages = new Dictionary<int, StageInfo>();
		public Dictionary<int, ThemeInfo> ThemeStates = new Dictionary<int, ThemeInfo>();
		public NetDungeonPlayStatusData LastPlayStatus;
		public int RandomMonster;

		public ThemeInfo ThemeOf(int theme)
		{
			ThemeInfo t;
			if (!ThemeStates.TryGetValue(theme, out t)) ThemeStates[theme] = t = new ThemeInfo { iThemeId = theme };
			return t;
		}

		partial void SeedBattle(JsonElement a)
		{
			foreach (HeroInfo hero in Heroes) TakeRowSkills(hero);
		}

		/// <summary>A hero carries the skills its Hero row names (iskill_atk, iskill_id_1..5), and the account owns
		/// (at level 1, if not yet) the row's skills and its owned ones (iown_skill_2..10), as the battle's buttons
		/// and the skill swap read them.</summary>
		public void TakeRowSkills(HeroInfo hero)
		{
			HeroTblMgr.PTR.Init();
			HeroTbl row = HeroTblMgr.PTR.Find(hero.iTableId);
			if (row == null) return;
			hero.iAtkSkillId = row.iskill_atk;
			hero.iSkill1Id = row.iskill_id_1;
			hero.iSkill2Id = row.iskill_id_2;
			hero.iSkill3Id = row.iskill_id_3;
			hero.iSkill4Id = row.iskill_id_4;
			hero.iSkill5Id = row.iskill_id_5;
			foreach (int id in new int[] { row.iskill_id_1, row.iskill_id_2, row.iskill_id_3, row.iskill_id_4, row.iskill_id_5, row.iown_skill_2, row.iown_skill_3,
				row.iown_skill_4, row.iown_skill_5, row.iown_skill_6, row.iown_skill_7, row.iown_skill_8, row.iown_skill_9, row.iown_skill_10 })
				if (id != 0 && !Skills.Exists(s => s.iTableID == id)) Skills.Add(new NetSkillData { iServerID = NextServerId++, iTableID = id, iLevel = 1 });
		}

		/// <summary>Adds count of an item: onto the stack of that table id, or as a new entry. Returns the stack.</summary>
		public ItemInfo AddItem(int tableId, int count)
		{
			ItemInfo item = Items.Find(i => i.iTableID == tableId);
			if (item == null)
			{
				item = new ItemInfo { iServerId = NextServerId++, iTableID = tableId, iLv = 1 };
				GameServer.ItemStats(item);
				Items.Add(item);
			}
			item.iCount += count;
			return item;
		}
	}
}
