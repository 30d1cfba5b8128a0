// Stand-in game server: an account's stage progress (cleared stages by id, themes), its last play report and
// the random monster (RandomEnemy row) its play has met and not yet been rewarded for.
using System.Collections.Generic;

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

		/// <summary>Adds count of an item: onto the stack of that table id, or as a new entry. Returns the stack.</summary>
		public ItemInfo AddItem(int tableId, int count)
		{
			ItemInfo item = Items.Find(i => i.iTableID == tableId);
			if (item == null)
			{
				item = new ItemInfo { iServerId = NextServerId++, iTableID = tableId, iLv = 1 };
				Items.Add(item);
			}
			item.iCount += count;
			return item;
		}
	}
}
