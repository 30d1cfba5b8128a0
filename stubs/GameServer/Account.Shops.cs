// Stand-in game server: the shops part of an account (play points, VIP exp and gift boxes, the
// currency items the shops take, package purchase counts, trade-shop lists, draw counters).
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace StandInServer
{
	public partial class Account
	{
		/// <summary>TotalShop table id → packages bought.</summary>
		public Dictionary<int, int> PackagesBought = new Dictionary<int, int>();
		/// <summary>TradeShopType → that shop's six slots.</summary>
		public Dictionary<int, TradeShop> TradeShops = new Dictionary<int, TradeShop>();
		/// <summary>Draws so far; each draw takes the next row of its pool.</summary>
		public int Draws;
		/// <summary>When the last free draw of each kind was taken (hero item, mercenary item, mercenary); never: MinValue.</summary>
		public DateTime[] LastFreeDraws = { DateTime.MinValue, DateTime.MinValue, DateTime.MinValue };

		public class TradeShop
		{
			public NetShopInfo Slots;
			public int Refreshes;
			public int Lists;
			public DateTime NextList;
		}

		partial void SeedShops(JsonElement a)
		{
			Info.iPlayPoint = I(a, "playPoint");
			Vip._Exp = I(a, "vipExp");
			foreach (JsonElement g in List(a, "vipGiftsBought")) Vip._lsGiftBought.Add(g.GetInt32());
			int k = 0;
			foreach (JsonElement h in List(a, "freeDrawsHoursAgo")) LastFreeDraws[k++] = DateTime.UtcNow.AddHours(-h.GetInt32());
			foreach (JsonElement p in List(a, "packagesBought")) PackagesBought[I(p, "shopId")] = I(p, "count");
			foreach (JsonElement i in List(a, "shopItems"))
			{
				ItemInfo item = new ItemInfo();
				item.iServerId = I(i, "serverId");
				item.iTableID = I(i, "tableId");
				item.iCount = I(i, "count", 1);
				item.iLv = 1;
				Items.Add(item);
			}
		}
	}
}
