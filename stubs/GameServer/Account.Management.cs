// Stand-in game server: the management part of an account's seed (worn gear, item stats, mercenaries'
// enchant and skills, locked team-buff slots).
using System.Text.Json;

namespace StandInServer
{
	public partial class Account
	{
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
				// An item that names no figures has its table row's at its level (an Iron Helm at level 1: 55 HP).
				if (item.iHP == 0 && item.iAttack_Physical == 0 && item.iDefense_Physical == 0) GameServer.ItemStats(item);
			}
			n = 0;
			foreach (JsonElement m in List(a, "mercenaries"))
			{
				MercenaryInfo merc = Mercenaries[n++];
				merc.iEnchantLv = I(m, "enchant");
				GameServer.MercSkills(merc);
			}
			int open = I(a, "buffSlotsOpen", 3);
			foreach (TeamInfo team in Teams)
				for (int s = open; s < team.lsTeamBuff.Count; ++s) team.lsTeamBuff[s] = -99999;
		}
	}
}
