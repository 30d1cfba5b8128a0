// Stand-in game server: the management part of an account's seed (worn gear, item stats, locked
// team-buff slots, the pieces that unlock a mercenary).
using System.Collections.Generic;
using System.Text.Json;

namespace StandInServer
{
	public partial class Account
	{
		/// <summary>Mercenary table id → (piece item table id, pieces needed).</summary>
		public Dictionary<int, KeyValuePair<int, int>> MercPieces = new Dictionary<int, KeyValuePair<int, int>>();

		partial void SeedManagement(JsonElement a)
		{
			int n = 0;
			foreach (JsonElement h in List(a, "heroes"))
			{
				HeroInfo hero = Heroes[n++];
				hero.iServerId = hero.iTableId;
				hero.pEquip.iArmor = I(h, "armor");
				hero.pEquip.iHelm = I(h, "helm");
				hero.pEquip.iWeaponR = I(h, "weaponR");
				hero.pEquip.iWeaponL = I(h, "weaponL");
			}
			n = 0;
			foreach (JsonElement i in List(a, "items"))
			{
				ItemInfo item = Items[n++];
				item.iHP = I(i, "hp");
				item.iAttack_Physical = I(i, "patk");
				item.iDefense_Physical = I(i, "pdef");
			}
			int open = I(a, "buffSlotsOpen", 3);
			foreach (TeamInfo team in Teams)
				for (int s = open; s < team.lsTeamBuff.Count; ++s) team.lsTeamBuff[s] = -99999;
			foreach (JsonElement p in List(a, "mercPieces"))
				MercPieces[I(p, "merc")] = new KeyValuePair<int, int>(I(p, "item"), I(p, "count"));
		}
	}
}
