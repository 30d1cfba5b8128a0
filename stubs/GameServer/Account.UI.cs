// Stand-in game server: an account's seeded theme treasures (kept in the battle area's ThemeStates)
// and the item grants of the developer views; the server's event notice pages.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace StandInServer
{
	public partial class Account
	{
		/// <summary>Adds the amount to the stack of an overlapping item, else makes one new item;
		/// null when a new item finds the inventory full.</summary>
		public ItemInfo GrantItem(int tableId, int amount, bool overlap)
		{
			ItemInfo item = overlap ? Items.Find(i => i.iTableID == tableId) : null;
			if (item != null)
			{
				item.iCount += amount;
				return item;
			}
			if (Items.Count >= Info.iItemInventoryMax) return null;
			item = new ItemInfo { iServerId = NextServerId++, iTableID = tableId, iCount = overlap ? amount : 1, iLv = 1 };
			GameServer.ItemStats(item);
			Items.Add(item);
			return item;
		}

		/// <summary>The seed's event notice pages (their URLs, in the order they show).</summary>
		public static void SeedNotices(string path, List<string> urls)
		{
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
				foreach (JsonElement u in List(doc.RootElement, "eventNotices")) urls.Add(u.GetString());
		}

		partial void SeedUI(JsonElement a)
		{
			foreach (JsonElement t in List(a, "themes"))
			{
				ThemeInfo theme = ThemeOf(I(t, "id"));
				theme.eStageTreasure1 = (StageUseState)I(t, "stageTreasure1");
				theme.eStageTreasure2 = (StageUseState)I(t, "stageTreasure2");
				theme.eStarTreasure1 = (StageUseState)I(t, "starTreasure1");
				theme.eStarTreasure2 = (StageUseState)I(t, "starTreasure2");
				theme.eStarTreasure3 = (StageUseState)I(t, "starTreasure3");
			}
		}
	}
}
