// Stand-in game server: heroes, items, mercenaries, transformers and teams.
// Prices, costs, materials and results come from the table rows the client's screens read; every
// reply is laid out as the client's screen reads it. Invented values: a decomposition gives one
// of the item table's destroy result.
using System.Collections.Generic;
using Nettention.Proud;

namespace StandInServer
{
	public partial class GameServer
	{
		// A hero costs 100 rubies, a team-buff slot 100 a slot open, and a slot purchase adds 6 slots for 100
		// rubies up to 200, as HeroSelect, BuySuppoterSlotPopup and PurchaseInvenSlotPopup show.
		public const int NewHeroRuby = 100, SlotRuby = 100, SlotStep = 6, SlotMax = 200;

		static ItemTbl ItemRow(int id) { ItemTblMgr.PTR.Init(); return ItemTblMgr.PTR.Find(id); }
		static MercenaryTbl MercRow(int id) { MercenaryTblMgr.PTR.Init(); return MercenaryTblMgr.PTR.Find(id); }
		/// <summary>A mercenary's skills as its table row names them, at level 1 until raised (MercenaryFusionPopup
		/// reads the ids and levels; the levels are kept through an evolve).</summary>
		internal static void MercSkills(MercenaryInfo merc)
		{
			MercenaryTbl row = MercRow(merc.iTableId);
			if (row == null) return;
			merc.iSkillAtkId = row.iskill_normak_attack;
			merc.iSkillUserActive = row.iskill_user_active;
			merc.iSkillAutoActive = row.iskill_auto_active;
			if (merc.iSkillUserActive != 0 && merc.iSkillUserActiveLv == 0) merc.iSkillUserActiveLv = 1;
			if (merc.iSkillAutoActive != 0 && merc.iSkillAutoActiveLv == 0) merc.iSkillAutoActiveLv = 1;
		}
		static TransformerTbl TransRow(int id) { TransformerTblMgr.PTR.Init(); return TransformerTblMgr.PTR.Find(id); }

		static int PotionExp(int potion) { return potion == (int)PotionType.ExpMax ? 1000 : potion == (int)PotionType.ExpMedium ? 500 : 100; }

		/// <summary>Gained exp into levels as ExpPotionPopup.SetExpPreviewGauge counts them: each level takes the
		/// ExpMercenary row of the next level for the grade (the level's own at the table's end); at the
		/// mercenary row's maximum level the rest is dropped.</summary>
		static void MercExp(MercenaryInfo merc, int gain)
		{
			ExpMercenaryTblMgr.PTR.Init();
			int max = MercRow(merc.iTableId).iMaxLevel;
			merc.iExp += gain;
			while (true)
			{
				int lv = ExpMercenaryTblMgr.PTR.Find(merc.iLv + 1) != null ? merc.iLv + 1 : merc.iLv;
				int need = ExpMercenaryTblMgr.PTR.GetMaxExpValue(merc.iGrade, lv);
				if (need <= 0 || merc.iExp < need) return;
				if (merc.iLv >= max) { merc.iExp = 0; return; }
				merc.iExp -= need;
				merc.iLv++;
			}
		}

		/// <summary>The item grow row of an enchant step, matched as InfoMgr.GetItemGrowTbl matches it.</summary>
		static ItemGrowTbl ItemGrowRow(ItemTbl item, int enchant)
		{
			ItemGrowTblMgr.PTR.Init();
			int type = item.iuse_character != 1 ? 0 : item.iuse_class == 1 ? 2 : item.iuse_class == 2 ? 3 : item.iuse_class == 3 ? 1 : 0;
			foreach (ItemGrowTbl g in ItemGrowTblMgr.PTR.LISTS.Values)
				if (g.iEquipType == type && g.iEquipGrade == item.iInfoGrade && g.iEnchantLv == enchant) return g;
			return null;
		}

		/// <summary>An item's stats at its level and enchant, as the level-up and enchant screens preview them
		/// (EquipInfo.CalcEquipStatus from its table row).</summary>
		internal static void ItemStats(ItemInfo item)
		{
			ItemTblMgr.PTR.Init();
			DefineTblMgr.PTR.Init();
			StatsType st = new StatsType();
			new EquipInfo().CalcEquipStatus(item, item.iLv, item.iEnchant, ref st);
			item.iHP = st.iHp;
			item.iAttack_Physical = st.iPatk;
			item.iAttack_Magic = st.iMatk;
			item.iDefense_Physical = st.iPdef;
			item.iDefense_Magic = st.iMdef;
			item.fDodge = st.fDodge;
			item.fCritical_Rate = st.fCriticalRatio;
			item.fCritical_Damage = st.fCriticalDamage;
		}

		/// <summary>Gold for levels from+1 to target of an item, from the item level rows as ItemLvupView sums them.</summary>
		static int LevelUpCost(ItemTbl item, int from, int target)
		{
			ItemLevelTblMgr.PTR.Init();
			int gold = 0;
			for (int lv = from + 1; lv <= target; ++lv)
			{
				ItemLevelTbl row = ItemLevelTblMgr.PTR.Find(lv);
				if (row != null) gold += item.iuse_character == (int)Const.eUSE_CHARACTER.HERO ? row.iHeroItemLvCost : item.iuse_character == (int)Const.eUSE_CHARACTER.MERCENARY ? row.iMercenaryItemLvCost : 0;
			}
			return gold;
		}

		/// <summary>Gold for a skill's next level: the skill level row of its group at that level (-1: no row, the skill is at its top).</summary>
		static int SkillCost(NetSkillData skill)
		{
			SkillTblMgr.PTR.Init();
			SkillLevelTblMgr.PTR.Init();
			SkillTbl tbl = SkillTblMgr.PTR.Find(skill.iTableID);
			foreach (SkillLevelTbl row in SkillLevelTblMgr.PTR.LISTS.Values)
				if (tbl != null && row.iGroupID == tbl.iLevelGroupID && row.iLevel == skill.iLevel + 1) return row.iGoldCost;
			return -1;
		}

		/// <summary>True when the account holds count of each (item table id, count) pair.</summary>
		static bool Has(Account acc, List<KeyValuePair<int, int>> need)
		{
			return need.TrueForAll(n => n.Value <= 0 || acc.Items.Exists(i => i.iTableID == n.Key && i.iCount >= n.Value));
		}

		/// <summary>Takes each pair's count of its item; returns the stacks as (server id, count left), 0 left when used up.</summary>
		static List<KeyValuePair<int, int>> TakeAll(Account acc, List<KeyValuePair<int, int>> need)
		{
			List<KeyValuePair<int, int>> left = new List<KeyValuePair<int, int>>();
			foreach (KeyValuePair<int, int> n in need)
			{
				ItemInfo item = acc.Items.Find(i => i.iTableID == n.Key);
				left.Add(item == null ? new KeyValuePair<int, int>(0, 0) : new KeyValuePair<int, int>(item.iServerId, Take(acc, item, n.Value)));
			}
			return left;
		}

		static ItemInfo ItemOf(Account acc, int sid) { return acc.Items.Find(i => i.iServerId == sid); }
		static MercenaryInfo MercOf(Account acc, int sid) { return acc.Mercenaries.Find(m => m.iServerId == sid); }
		static TransformerInfo TransOf(Account acc, int sid) { return acc.Transformers.Find(t => t.iServerId == sid); }
		static TeamInfo DeckOf(Account acc, int idx) { return acc.Teams.Find(t => t.iIndex == idx); }

		/// <summary>Takes gold (or cash); false when the account has too little.</summary>
		static bool Spend(Account acc, int gold, int cash = 0)
		{
			if (acc.Info.iGold < gold || acc.Info.iCash < cash) return false;
			acc.Info.iGold -= gold;
			acc.Info.iCash -= cash;
			return true;
		}

		static bool IsWorn(Account acc, int sid)
		{
			return acc.Heroes.Exists(h => Wears(h.pEquip, sid)) || acc.Mercenaries.Exists(m => Wears(m.pEquip, sid));
		}

		static bool Wears(EquipInfo e, int sid) { return e.iHelm == sid || e.iArmor == sid || e.iWeaponL == sid || e.iWeaponR == sid; }

		/// <summary>Part 1 armor, 2 helm, 3 right weapon, 4 left hand; false for another part.</summary>
		static bool Wear(EquipInfo e, int part, int sid)
		{
			switch (part)
			{
				case 1: e.iArmor = sid; return true;
				case 2: e.iHelm = sid; return true;
				case 3: e.iWeaponR = sid; return true;
				case 4: e.iWeaponL = sid; return true;
			}
			return false;
		}

		/// <summary>Lowers a stack by count, removing it at 0; returns the count left.</summary>
		static int Take(Account acc, ItemInfo item, int count)
		{
			item.iCount -= count;
			if (item.iCount <= 0) acc.Items.Remove(item);
			return item.iCount;
		}

		void Reply(HostID remote, System.Func<HostID, RmiContext, int, ByteArray, bool> send, int result, Message m)
		{
			send(remote, RmiContext.ReliableSend, result, result == 0 ? m.data : new ByteArray());
		}

		partial void InitManagement()
		{
			InitItems();
			InitCharacters();
			InitTeams();
		}

		void InitItems()
		{
			m_stub.RequestHeroEquip = (remote, ctx, heroTableId, part, itemIdx) =>
			{
				Account acc = Of(remote);
				HeroInfo hero = acc == null ? null : acc.Heroes.Find(h => h.iTableId == heroTableId);
				int result = Result(acc);
				if (result == 0 && hero == null) result = (int)eSE_TYPE.eSE_HeroEquipItem_CharacterNotMatch;
				else if (result == 0 && itemIdx != 0 && ItemOf(acc, itemIdx) == null) result = (int)eSE_TYPE.eSE_HeroEquipItem_NotExistItem;
				else if (result == 0 && !Wear(hero.pEquip, part, itemIdx)) result = (int)eSE_TYPE.eSE_HeroEquipItem_PartsNotMatch;
				m_proxy.ReplyHeroEquip(remote, RmiContext.ReliableSend, result);
				return true;
			};

			m_stub.RequestMercenaryEquip = (remote, ctx, mercIdx, part, itemIdx) =>
			{
				Account acc = Of(remote);
				MercenaryInfo merc = acc == null ? null : MercOf(acc, mercIdx);
				int result = Result(acc);
				if (result == 0 && merc == null) result = (int)eSE_TYPE.eSE_MercenaryEquipFailed_MercenaryNotFound;
				else if (result == 0 && ItemOf(acc, itemIdx) == null) result = (int)eSE_TYPE.eSE_MercenaryEquipFailed_ItemNotFound;
				else if (result == 0 && !Wear(merc.pEquip, part, itemIdx)) result = (int)eSE_TYPE.eSE_MercenaryEquipFailed_Condition;
				Message m = new Message();
				m.Write(mercIdx);
				m.Write(itemIdx);
				Reply(remote, m_proxy.ReplyMercenaryEquip, result, m);
				return true;
			};

			m_stub.RequestItemSell = (remote, ctx, itemIdx, amount) =>
			{
				Account acc = Of(remote);
				ItemInfo item = acc == null ? null : ItemOf(acc, itemIdx);
				int result = Result(acc);
				if (result == 0 && item == null) result = (int)eSE_TYPE.eSE_ItemSellFailed_NotExist;
				else if (result == 0 && (amount <= 0 || amount > item.iCount || IsWorn(acc, itemIdx))) result = (int)eSE_TYPE.eSE_ItemSellFailed;
				Message m = new Message();
				if (result == 0)
				{
					acc.Info.iGold += ItemRow(item.iTableID).iinfo_sell_price * amount;
					int left = Take(acc, item, amount);
					m.Write(acc.Info.iGold);
					m.Write(itemIdx);
					m.Write(left);
				}
				Reply(remote, m_proxy.ReplyItemSell, result, m);
				return true;
			};

			// The list is pairs: server id, count.
			m_stub.RequestSelectedItemSell = (remote, ctx, list) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				for (int i = 0; result == 0 && i + 1 < list.Count; i += 2)
				{
					ItemInfo item = ItemOf(acc, list[i]);
					if (item == null) result = (int)eSE_TYPE.eSE_ItemSellFailed_NotExist;
					else if (list[i + 1] <= 0 || list[i + 1] > item.iCount || IsWorn(acc, item.iServerId)) result = (int)eSE_TYPE.eSE_ItemSellFailed;
				}
				Message m = new Message();
				if (result == 0)
				{
					for (int i = 0; i + 1 < list.Count; i += 2)
					{
						ItemInfo item = ItemOf(acc, list[i]);
						acc.Info.iGold += ItemRow(item.iTableID).iinfo_sell_price * list[i + 1];
						Take(acc, item, list[i + 1]);
					}
					m.Write(acc.Info.iGold);
				}
				Reply(remote, m_proxy.ReplySelectedItemSell, result, m);
				return true;
			};

			// Decomposing gives one of the item table's destroy result, added to the stack held (none when the row names none).
			m_stub.RequestItemDecomposition = (remote, ctx, itemIdx) =>
			{
				Account acc = Of(remote);
				ItemInfo item = acc == null ? null : ItemOf(acc, itemIdx);
				ItemTbl row = item == null ? null : ItemRow(item.iTableID);
				int result = Result(acc);
				if (result == 0 && item == null) result = (int)eSE_TYPE.eSE_ItemDeCompositionFailed_NotExistItem;
				else if (result == 0 && (IsWorn(acc, itemIdx) || row.iinfo_can_destroy == 0)) result = (int)eSE_TYPE.eSE_ItemDeCompositionFailed;
				Message m = new Message();
				if (result == 0)
				{
					acc.Items.Remove(item);
					ItemInfo piece = row.iinfo_destroy_result == 0 ? null : acc.Items.Find(i => i.iTableID == row.iinfo_destroy_result);
					if (piece == null && row.iinfo_destroy_result != 0) acc.Items.Add(piece = new ItemInfo { iServerId = acc.NextServerId++, iTableID = row.iinfo_destroy_result, iLv = 1 });
					m.Write(piece == null ? 0 : 1);
					if (piece != null)
					{
						piece.iCount++;
						Epic.Marshaler.Write(m, piece);
					}
				}
				Reply(remote, m_proxy.ReplyItemDecomposition, result, m);
				return true;
			};

			// Five distinct unworn items become one item of the first one's next grade (its table row's iNextGradeID).
			m_stub.RequestItemCompound = (remote, ctx, i1, i2, i3, i4, i5) =>
			{
				Account acc = Of(remote);
				List<int> ids = new List<int> { i1, i2, i3, i4, i5 };
				int result = Result(acc);
				for (int i = 0; result == 0 && i < ids.Count; ++i)
					if (ItemOf(acc, ids[i]) == null || ids.IndexOf(ids[i]) != i || IsWorn(acc, ids[i])) result = (int)eSE_TYPE.eSE_ItemCompoundFailed_ItemNotFound;
				int next = result == 0 ? ItemRow(ItemOf(acc, i1).iTableID).iNextGradeID : 0;
				if (result == 0 && ItemRow(next) == null) result = (int)eSE_TYPE.eSE_ItemCompoundFailed;
				Message m = new Message();
				if (result == 0)
				{
					ItemInfo made = new ItemInfo { iServerId = acc.NextServerId++, iTableID = next, iCount = 1, iLv = 1, iIsNew = 1 };
					ItemStats(made);
					acc.Items.RemoveAll(i => ids.Contains(i.iServerId));
					acc.Items.Add(made);
					Epic.Marshaler.Write(m, made);
				}
				Reply(remote, m_proxy.ReplyItemCompound, result, m);
				return true;
			};

			m_stub.RequestItemLevelUp = (remote, ctx, itemIdx, targetLv) =>
			{
				Account acc = Of(remote);
				ItemInfo item = acc == null ? null : ItemOf(acc, itemIdx);
				int result = Result(acc);
				if (result == 0 && item == null) result = (int)eSE_TYPE.eSE_ItemLevelFailed_NotExist;
				else if (result == 0 && (targetLv <= item.iLv || targetLv > ItemRow(item.iTableID).iMaxLevel)) result = (int)eSE_TYPE.eSE_ItemLevelFailed_LevelError;
				else if (result == 0 && !Spend(acc, LevelUpCost(ItemRow(item.iTableID), item.iLv, targetLv))) result = (int)eSE_TYPE.eSE_ItemLevelFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					item.iLv = targetLv;
					ItemStats(item);
					m.Write(acc.Info.iGold);
					Epic.Marshaler.Write(m, item);
				}
				Reply(remote, m_proxy.ReplyItemLevelUp, result, m);
				return true;
			};

			m_stub.RequestItemEnchantUp = (remote, ctx, itemIdx) =>
			{
				Account acc = Of(remote);
				ItemInfo item = acc == null ? null : ItemOf(acc, itemIdx);
				ItemGrowTbl grow = item == null ? null : ItemGrowRow(ItemRow(item.iTableID), item.iEnchant + 1);
				List<KeyValuePair<int, int>> stones = new List<KeyValuePair<int, int>>();
				if (grow != null) stones.Add(new KeyValuePair<int, int>(grow.ienchant_statstone_id, grow.ienchant_starstone_amount));
				int result = Result(acc);
				if (result == 0 && item == null) result = (int)eSE_TYPE.eSE_ItemEnchantUpFailed_ItemNotFound;
				else if (result == 0 && (grow == null || item.iEnchant >= ItemRow(item.iTableID).iinfo_limit_enchant)) result = (int)eSE_TYPE.eSE_ItemEnchantUpFailed_LimitEnchant;
				else if (result == 0 && !Has(acc, stones)) result = (int)eSE_TYPE.eSE_ItemEnchantUpFailed_LimitItem;
				else if (result == 0 && !Spend(acc, grow.ienchant_need_gold)) result = (int)eSE_TYPE.eSE_ItemEnchantUpFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					TakeAll(acc, stones);
					item.iEnchant++;
					ItemStats(item);
					m.Write(acc.Info.iGold);
					Epic.Marshaler.Write(m, item);
				}
				Reply(remote, m_proxy.ReplyItemEnchantUp, result, m);
				return true;
			};

			// The screen sends the potion's table id (4 to 6); a server id is taken too. The exp is the
			// popup's preview (100, 500, 1000 a potion, small to big), levelled as it previews it.
			m_stub.RequestItemUseExpPotion = (remote, ctx, mercIdx, potion, amount) =>
			{
				Account acc = Of(remote);
				ItemInfo item = acc == null ? null : acc.Items.Find(i => i.iTableID == potion || i.iServerId == potion);
				MercenaryInfo merc = acc == null ? null : MercOf(acc, mercIdx);
				int result = Result(acc);
				if (result == 0 && item == null) result = (int)eSE_TYPE.eSE_ItemUseExpPotion_NotExistItem;
				else if (result == 0 && merc == null) result = (int)eSE_TYPE.eSE_ItemUseExpPotion_NotExistMercenary;
				else if (result == 0 && (amount <= 0 || amount > item.iCount)) result = (int)eSE_TYPE.eSE_ItemUseExpPotion_ItemLimit;
				Message m = new Message();
				if (result == 0)
				{
					MercExp(merc, PotionExp(item.iTableID) * amount);
					m.Write(item.iServerId);
					m.Write(Take(acc, item, amount));
					m.Write(merc.iServerId);
					m.Write(merc.iLv);
					m.Write(merc.iExp);
				}
				Reply(remote, m_proxy.ReplyItemUseExpPotion, result, m);
				return true;
			};

			// Nothing reads this reply; it carries the potion's server id and the count left.
			m_stub.RequestItemUseHPPotion = (remote, ctx, itemIdx) =>
			{
				Account acc = Of(remote);
				ItemInfo item = acc == null ? null : ItemOf(acc, itemIdx);
				int result = Result(acc);
				if (result == 0 && item == null) result = (int)eSE_TYPE.eSE_ItemInfoFailed_NotExist;
				Message m = new Message();
				if (result == 0)
				{
					m.Write(itemIdx);
					m.Write(Take(acc, item, 1));
				}
				Reply(remote, m_proxy.ReplyItemUseUseHPPotion, result, m);
				return true;
			};

			m_stub.RequestItemInvenExpand = (remote, ctx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && acc.Info.iItemInventoryMax >= SlotMax) result = (int)eSE_TYPE.eSE_ItemInvenExpandFailed_AlreadyMax;
				else if (result == 0 && !Spend(acc, 0, SlotRuby)) result = (int)eSE_TYPE.eSE_ItemInvenExpandFailed_LimitRuby;
				Message m = new Message();
				if (result == 0)
				{
					acc.Info.iItemInventoryMax += SlotStep;
					m.Write(acc.Info.iCash);
					m.Write(acc.Info.iItemInventoryMax);
				}
				Reply(remote, m_proxy.ReplyItemInvenExpand, result, m);
				return true;
			};

			m_stub.RequestMercenaryInvenExpand = (remote, ctx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && acc.Info.iMerInventoryMax >= SlotMax) result = (int)eSE_TYPE.eSE_MerInvenExpandFailed_AlreadyMax;
				else if (result == 0 && !Spend(acc, 0, SlotRuby)) result = (int)eSE_TYPE.eSE_MerInvenExpandFailed_LimitRuby;
				Message m = new Message();
				if (result == 0)
				{
					acc.Info.iMerInventoryMax += SlotStep;
					m.Write(acc.Info.iCash);
					m.Write(acc.Info.iMerInventoryMax);
				}
				Reply(remote, m_proxy.ReplyMercenaryInvenExpand, result, m);
				return true;
			};
		}

		void InitCharacters()
		{
			m_stub.RequestHeroNew = (remote, ctx, heroId) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && acc.Heroes.Exists(h => h.iTableId == heroId)) result = (int)eSE_TYPE.eSE_NewHeroAddFailed;
				else if (result == 0 && !Spend(acc, 0, NewHeroRuby)) result = (int)eSE_TYPE.eSE_NewHeroFailed_LimitCash;
				if (result == 0) acc.Heroes.Add(new HeroInfo { iServerId = heroId, iTableId = heroId });
				if (result == 0) acc.TakeRowSkills(acc.Heroes[acc.Heroes.Count - 1]);
				m_proxy.ReplyHeroNew(remote, RmiContext.ReliableSend, result, acc != null ? acc.Info.iCash : 0, acc != null ? acc.Heroes : new List<HeroInfo>());
				return true;
			};

			m_stub.RequestSkillLevelUp = (remote, ctx, skillIdx) =>
			{
				Account acc = Of(remote);
				NetSkillData skill = acc == null ? null : acc.Skills.Find(s => s.iServerID == skillIdx);
				int result = Result(acc), cost = skill == null ? 0 : SkillCost(skill);
				if (result == 0 && skill == null) result = (int)eSE_TYPE.eSE_SkillLevelupFailed_SkillIdx;
				else if (result == 0 && cost < 0) result = (int)eSE_TYPE.eSE_SkillLevelupFailed_LimitSkillLevel;
				else if (result == 0 && !Spend(acc, cost)) result = (int)eSE_TYPE.eSE_SkillLevelupFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					skill.iLevel++;
					m.Write(acc.Info.iGold);
					Epic.Marshaler.Write(m, skill);
				}
				Reply(remote, m_proxy.ReplySkillLevelUp, result, m);
				return true;
			};

			// Slots 2 to 5 take the skills' table ids; a server id of 0 leaves the slot as it is.
			m_stub.RequestSkillEquip = (remote, ctx, heroTableId, s2, s3, s4, s5) =>
			{
				Account acc = Of(remote);
				HeroInfo hero = acc == null ? null : acc.Heroes.Find(h => h.iTableId == heroTableId);
				int result = Result(acc);
				List<int> ids = new List<int> { s2, s3, s4, s5 };
				if (result == 0 && hero == null) result = (int)eSE_TYPE.eSE_SkillEquipFailed;
				for (int i = 0; result == 0 && i < ids.Count; ++i)
				{
					if (ids[i] != 0 && !acc.Skills.Exists(s => s.iServerID == ids[i])) result = (int)eSE_TYPE.eSE_SkillEquipFailed_SkillIdxError;
					else if (ids[i] != 0 && ids.IndexOf(ids[i]) != i) result = (int)eSE_TYPE.eSE_SkillEquipFailed_DuplicateEquip;
				}
				if (result == 0)
				{
					int[] t = new int[4];
					for (int i = 0; i < 4; ++i) t[i] = ids[i] == 0 ? 0 : acc.Skills.Find(s => s.iServerID == ids[i]).iTableID;
					if (t[0] != 0) hero.iSkill2Id = t[0];
					if (t[1] != 0) hero.iSkill3Id = t[1];
					if (t[2] != 0) hero.iSkill4Id = t[2];
					if (t[3] != 0) hero.iSkill5Id = t[3];
				}
				m_proxy.ReplySkillEquip(remote, RmiContext.ReliableSend, result, hero ?? new HeroInfo());
				return true;
			};

			// Unlocking (or rebirth) takes the mercenary row's count (iInfoBuyMahonCnt) of its soul pieces (iEvoStoneId).
			m_stub.RequestMercenaryNew = (remote, ctx, mercTblId) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				MercenaryTbl row = MercRow(mercTblId);
				KeyValuePair<int, int> rule = row == null ? default(KeyValuePair<int, int>) : new KeyValuePair<int, int>(row.iEvoStoneId, row.iInfoBuyMahonCnt);
				ItemInfo piece = null;
				if (result == 0 && (row == null || rule.Value <= 0)) result = (int)eSE_TYPE.eSE_MercenaryNew_TargetMercenaryNotFound;
				else if (result == 0 && acc.Mercenaries.Exists(x => x.iTableId == mercTblId)) result = (int)eSE_TYPE.eSE_MercenaryNew_AlreadyExist;
				else if (result == 0 && acc.Mercenaries.Count >= acc.Info.iMerInventoryMax) result = (int)eSE_TYPE.eSE_MercenaryNew_LimitMercenaryCnt;
				else if (result == 0 && ((piece = acc.Items.Find(i => i.iTableID == rule.Key)) == null || piece.iCount < rule.Value)) result = (int)eSE_TYPE.eSE_MercenaryNew_LimitMahon;
				Message m = new Message();
				if (result == 0)
				{
					Take(acc, piece, rule.Value);
					MercenaryInfo merc = new MercenaryInfo { iServerId = acc.NextServerId++, iTableId = mercTblId, iBaseId = row.iinfo_base_id, iGrade = row.iinfo_grade };
					MercSkills(merc);
					acc.Mercenaries.Add(merc);
					m.Write((byte)1);
					Epic.Marshaler.Write(m, piece);
					Epic.Marshaler.Write(m, merc);
				}
				Reply(remote, m_proxy.ReplyMercenaryNew, result, m);
				return true;
			};

			m_stub.RequestMercenaryEnchantUp = (remote, ctx, mercIdx) =>
			{
				Account acc = Of(remote);
				MercenaryInfo merc = acc == null ? null : MercOf(acc, mercIdx);
				MercenaryGrowTbl grow = null;
				List<KeyValuePair<int, int>> need = new List<KeyValuePair<int, int>>();
				if (merc != null)
				{
					// The row MercEnchantView reads: the mercenary's grow table id plus its enchant.
					MercenaryGrowTblMgr.PTR.Init();
					grow = MercenaryGrowTblMgr.PTR.Find(MercRow(merc.iTableId).iinfo_grow_table_id + merc.iEnchantLv);
				}
				if (grow != null)
				{
					need.Add(new KeyValuePair<int, int>(grow.iitem_base_id, grow.iitem_base_amount));
					if (grow.iitem_need_id_1 > 0) need.Add(new KeyValuePair<int, int>(grow.iitem_need_id_1, grow.iitem_need_amount_1));
					if (grow.iitem_need_id_2 > 0) need.Add(new KeyValuePair<int, int>(grow.iitem_need_id_2, grow.iitem_need_amount_2));
					if (grow.iitem_need_id_3 > 0) need.Add(new KeyValuePair<int, int>(grow.iitem_need_id_3, grow.iitem_need_amount_3));
				}
				int result = Result(acc);
				if (result == 0 && merc == null) result = (int)eSE_TYPE.eSE_MercenaryEnchantFailed_Idx;
				else if (result == 0 && (grow == null || merc.iEnchantLv >= MercRow(merc.iTableId).iMaxEnchant)) result = (int)eSE_TYPE.eSE_MercenaryEnchantFailed_LimitLevel;
				else if (result == 0 && !Has(acc, need)) result = (int)eSE_TYPE.eSE_MercenaryEnchantFailed_LimitItem;
				else if (result == 0 && !Spend(acc, grow.ienchant_need_gold)) result = (int)eSE_TYPE.eSE_MercenaryEnchantFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					List<KeyValuePair<int, int>> left = TakeAll(acc, need);
					merc.iEnchantLv++;
					m.Write(acc.Info.iGold);
					m.Write(mercIdx);
					m.Write(merc.iEnchantLv);
					m.Write(left.Count);
					foreach (KeyValuePair<int, int> l in left) { m.Write(l.Key); m.Write(l.Value); }
				}
				Reply(remote, m_proxy.ReplyMercenaryEnchantUp, result, m);
				return true;
			};

			// Evolving takes the row's stones (iEvoStoneId, iinfo_need_mahon) and the next row's gold; the
			// mercenary becomes the next row at level 1, enchant 0, as MercEvolveView previews it.
			m_stub.RequestMercenaryGradeUp = (remote, ctx, mercIdx) =>
			{
				Account acc = Of(remote);
				MercenaryInfo merc = acc == null ? null : MercOf(acc, mercIdx);
				MercenaryTbl row = merc == null ? null : MercRow(merc.iTableId);
				MercenaryTbl next = row == null ? null : MercRow(row.iinfo_next_id);
				List<KeyValuePair<int, int>> need = new List<KeyValuePair<int, int>>();
				if (row != null) need.Add(new KeyValuePair<int, int>(row.iEvoStoneId, row.iinfo_need_mahon));
				int result = Result(acc);
				if (result == 0 && merc == null) result = (int)eSE_TYPE.eSE_MercenaryGradeUPFailed;
				else if (result == 0 && next == null) result = (int)eSE_TYPE.eSE_MercenaryGradeUPFailed_LimitGrade;
				else if (result == 0 && !Has(acc, need)) result = (int)eSE_TYPE.eSE_MercenaryGradeUPFailed_LimitItem;
				else if (result == 0 && !Spend(acc, next.iGradeUpNeedGold)) result = (int)eSE_TYPE.eSE_MercenaryGradeUPFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					ItemInfo stone = acc.Items.Find(i => i.iTableID == row.iEvoStoneId);
					ItemInfo record = stone == null ? new ItemInfo() : new ItemInfo { iServerId = stone.iServerId, iTableID = stone.iTableID, iCount = Take(acc, stone, row.iinfo_need_mahon) };
					merc.iTableId = next.i_id;
					MercSkills(merc);
					merc.iGrade = next.iinfo_grade;
					merc.iLv = 1;
					merc.iExp = 0;
					merc.iEnchantLv = 0;
					m.Write(acc.Info.iGold);
					Epic.Marshaler.Write(m, record);
					Epic.Marshaler.Write(m, merc);
				}
				Reply(remote, m_proxy.ReplyMercenaryGradeUp, result, m);
				return true;
			};

			// The source mercenary is used up; the target's chosen skill (its auto or user active) goes up a
			// level for the gold of its mercenary skill level row (MercenaryFusionPopup's cost).
			m_stub.RequestMercenaryFusion = (remote, ctx, targetIdx, skillId, sourceIdx) =>
			{
				Account acc = Of(remote);
				MercenaryInfo target = acc == null ? null : MercOf(acc, targetIdx);
				MercenaryInfo source = acc == null ? null : MercOf(acc, sourceIdx);
				int result = Result(acc);
				bool auto = target != null && skillId == target.iSkillAutoActive;
				int lv = target == null ? 0 : auto ? target.iSkillAutoActiveLv : target.iSkillUserActiveLv;
				MercenarySkillLevelTblMgr.PTR.Init();
				MercenarySkillLevelTbl row = null;
				foreach (MercenarySkillLevelTbl r in MercenarySkillLevelTblMgr.PTR.LISTS.Values) if (r.iSkill_id == skillId) row = r;
				int gold = row == null ? 0 : lv == 1 ? row.iLv2_GoldCost : lv == 2 ? row.iLv3_GoldCost : lv == 3 ? row.iLv4_GoldCost : lv == 4 ? row.iLv5_GoldCost : 0;
				if (result == 0 && (target == null || source == null || target == source || InTeam(acc, sourceIdx))) result = (int)eSE_TYPE.eSE_MercenaryInfomationError;
				else if (result == 0 && (skillId == 0 || (!auto && skillId != target.iSkillUserActive) || lv >= 5)) result = (int)eSE_TYPE.eSE_MercenaryInfomationError;
				else if (result == 0 && !Spend(acc, gold)) result = (int)eSE_TYPE.eSE_MercenaryEnchantFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					acc.Mercenaries.Remove(source);
					if (auto) target.iSkillAutoActiveLv++;
					else target.iSkillUserActiveLv++;
					m.Write(acc.Info.iGold);
					Epic.Marshaler.Write(m, acc.Mercenaries);
				}
				Reply(remote, m_proxy.ReplyMercenaryFusion, result, m);
				return true;
			};

			m_stub.RequestMercenarySell = (remote, ctx, ids) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				foreach (int id in ids)
					if (result == 0 && (MercOf(acc, id) == null || InTeam(acc, id))) result = (int)eSE_TYPE.eSE_MercenaryInfomationError;
				Message m = new Message();
				if (result == 0)
				{
					foreach (int id in ids) acc.Info.iGold += MercRow(MercOf(acc, id).iTableId).iSell_price;
					acc.Mercenaries.RemoveAll(x => ids.Contains(x.iServerId));
					m.Write(acc.Info.iGold);
					Epic.Marshaler.Write(m, acc.Mercenaries);
				}
				Reply(remote, m_proxy.ReplyMercenarySell, result, m);
				return true;
			};

			m_stub.RequestTransNew = (remote, ctx, transId) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				if (result == 0 && acc.Transformers.Exists(t => t.iTableId == transId)) result = (int)eSE_TYPE.eSE_AddTransformerFailed_AlreadyExist;
				else if (result == 0 && TransRow(transId) == null) result = (int)eSE_TYPE.eSE_AddTransformerFailed;
				else if (result == 0 && !Spend(acc, 0, TransRow(transId).iRubyPrice)) result = (int)eSE_TYPE.eSE_AddTransformerFailed_LimitCash;
				Message m = new Message();
				if (result == 0)
				{
					TransformerInfo trans = new TransformerInfo { iServerId = acc.Transformers.Count + 1, iTableId = transId, iGrade = TransRow(transId).iinfo_grade };
					acc.Transformers.Add(trans);
					m.Write(acc.Info.iCash);
					Epic.Marshaler.Write(m, trans);
				}
				Reply(remote, m_proxy.ReplyTransNew, result, m);
				return true;
			};

			// Enchanting takes the gold and the seven stones of the transformer row's grow row; the reply
			// carries each stone's stack (server id, count left).
			m_stub.RequestTransEnchantUp = (remote, ctx, transIdx) =>
			{
				Account acc = Of(remote);
				TransformerInfo trans = acc == null ? null : TransOf(acc, transIdx);
				TransformerGrowTbl grow = null;
				if (trans != null)
				{
					TransformerGrowTblMgr.PTR.Init();
					grow = TransformerGrowTblMgr.PTR.Find(TransRow(trans.iTableId).iinfo_grow_table_id);
				}
				List<KeyValuePair<int, int>> need = new List<KeyValuePair<int, int>>();
				if (grow != null)
				{
					need.Add(new KeyValuePair<int, int>(grow.iitem_id_1, grow.iitem_amount_1));
					need.Add(new KeyValuePair<int, int>(grow.iitem_id_2, grow.iitem_amount_2));
					need.Add(new KeyValuePair<int, int>(grow.iitem_id_3, grow.iitem_amount_3));
					need.Add(new KeyValuePair<int, int>(grow.iitem_id_4, grow.iitem_amount_4));
					need.Add(new KeyValuePair<int, int>(grow.iitem_id_5, grow.iitem_amount_5));
					need.Add(new KeyValuePair<int, int>(grow.iitem_id_6, grow.iitem_amount_6));
					need.Add(new KeyValuePair<int, int>(grow.iitem_id_7, grow.iitem_amount_7));
				}
				int result = Result(acc);
				if (result == 0 && trans == null) result = (int)eSE_TYPE.eSE_TransformerEnchantUpFailed_NotExistID;
				else if (result == 0 && (grow == null || trans.iEnchantLv >= 5)) result = (int)eSE_TYPE.eSE_TransformerEnchantUpFailed_LimitEnchant;
				else if (result == 0 && !Has(acc, need)) result = (int)eSE_TYPE.eSE_TransformerEnchantUpFailed_LimitItem;
				else if (result == 0 && !Spend(acc, grow.ienchant_need_gold)) result = (int)eSE_TYPE.eSE_TransformerEnchantUpFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					List<KeyValuePair<int, int>> left = TakeAll(acc, need);
					trans.iEnchantLv++;
					m.Write(acc.Info.iGold);
					foreach (KeyValuePair<int, int> l in left) { m.Write(l.Key); m.Write(l.Value); }
					m.Write(transIdx);
					m.Write(trans.iEnchantLv);
				}
				Reply(remote, m_proxy.ReplyTransEnchantUp, result, m);
				return true;
			};

			m_stub.RequestTransGradeUp = (remote, ctx, transIdx) =>
			{
				Account acc = Of(remote);
				TransformerInfo trans = acc == null ? null : TransOf(acc, transIdx);
				TransformerTbl row = trans == null ? null : TransRow(trans.iTableId);
				TransformerTbl next = row == null ? null : TransRow(row.iinfo_next_id);
				List<KeyValuePair<int, int>> need = new List<KeyValuePair<int, int>>();
				if (row != null) need.Add(new KeyValuePair<int, int>((int)CSV.St_PrimaryStoneTID.MARBLE_01, row.imarble_amount_next));
				int result = Result(acc);
				if (result == 0 && trans == null) result = (int)eSE_TYPE.eSE_TransformerGradeUpFailed_NotExistID;
				else if (result == 0 && next == null) result = (int)eSE_TYPE.eSE_TransformerGradeUpFailed_LimitGrade;
				else if (result == 0 && !Has(acc, need)) result = (int)eSE_TYPE.eSE_TransformerGradeUpFailed_LimitItem;
				else if (result == 0 && !Spend(acc, next.iGradeUpNeedGold)) result = (int)eSE_TYPE.eSE_TransformerGradeUpFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					// The transformer becomes the next row at enchant 0, as TransformerEvolutionPopup previews it.
					KeyValuePair<int, int> marble = TakeAll(acc, need)[0];
					trans.iTableId = next.i_id;
					trans.iGrade = next.iinfo_grade;
					trans.iEnchantLv = 0;
					m.Write(acc.Info.iGold);
					m.Write(marble.Key);
					m.Write(marble.Value);
					Epic.Marshaler.Write(m, trans);
				}
				Reply(remote, m_proxy.ReplyTransGradeUp, result, m);
				return true;
			};
		}

		static bool InTeam(Account acc, int mercIdx)
		{
			return acc.Teams.Exists(t => t.lsMercenary.Contains(mercIdx) || t.lsTeamBuff.Contains(mercIdx));
		}

		/// <summary>Checks a team change; 0 when the team exists and the ids name what the account holds (0 = empty).</summary>
		static int TeamCheck(Account acc, TeamInfo team, int hero, int trans, int merc1, int merc2)
		{
			if (acc == null) return (int)eSE_TYPE.eSE_AccessDeny;
			if (team == null) return (int)eSE_TYPE.eSE_TeamChangeFailed_InvailedTeamIdx;
			if (hero != 0 && !acc.Heroes.Exists(h => h.iTableId == hero)) return (int)eSE_TYPE.eSE_TeamChangeFailed_HeroNotFound;
			if (trans != 0 && TransOf(acc, trans) == null) return (int)eSE_TYPE.eSE_TeamChangeFailed_TransformerNotFound;
			if ((merc1 != 0 && MercOf(acc, merc1) == null) || (merc2 != 0 && MercOf(acc, merc2) == null)) return (int)eSE_TYPE.eSE_TeamChangeFailed_MercenaryNotFound;
			return 0;
		}

		/// <summary>Puts a supporter in buff slot 1 to 3 (0 empties it); 0 or the failure.</summary>
		static int EquipBuff(Account acc, TeamInfo team, int slot, int mercIdx)
		{
			if (acc == null) return (int)eSE_TYPE.eSE_AccessDeny;
			if (team == null || slot < 1 || slot > team.lsTeamBuff.Count) return (int)eSE_TYPE.eSE_EquipMercenaryForTeamBuffFailed_UnknownSlot;
			if (team.lsTeamBuff[slot - 1] == Const.SuppoterSlotLockedServerId) return (int)eSE_TYPE.eSE_EquipMercenaryForTeamBuffFailed_NotOpen;
			if (mercIdx != 0 && MercOf(acc, mercIdx) == null) return (int)eSE_TYPE.eSE_EquipMercenaryForTeamBuffFailed_MercenaryNotExist;
			team.lsTeamBuff[slot - 1] = mercIdx;
			return 0;
		}

		void InitTeams()
		{
			m_stub.RequestTeamHeroChange = (remote, ctx, teamIdx, hero) =>
			{
				Account acc = Of(remote);
				TeamInfo team = acc == null ? null : DeckOf(acc, teamIdx);
				int result = TeamCheck(acc, team, hero == 0 ? -1 : hero, 0, 0, 0);
				if (result == 0) team.iHero = hero;
				m_proxy.ReplyTeamHeroChange(remote, RmiContext.ReliableSend, result, team ?? new TeamInfo());
				return true;
			};

			m_stub.RequestTeamTransformerChange = (remote, ctx, teamIdx, trans) =>
			{
				Account acc = Of(remote);
				TeamInfo team = acc == null ? null : DeckOf(acc, teamIdx);
				int result = TeamCheck(acc, team, 0, trans, 0, 0);
				if (result == 0) team.iTransformer = trans;
				m_proxy.ReplyTeamTransformerChange(remote, RmiContext.ReliableSend, result, team ?? new TeamInfo());
				return true;
			};

			m_stub.RequestTeamMercenaryChange = (remote, ctx, teamIdx, merc1, merc2) =>
			{
				Account acc = Of(remote);
				TeamInfo team = acc == null ? null : DeckOf(acc, teamIdx);
				int result = TeamCheck(acc, team, 0, 0, merc1, merc2);
				if (result == 0) { team.lsMercenary[0] = merc1; team.lsMercenary[1] = merc2; }
				m_proxy.ReplyTeamMercenaryChange(remote, RmiContext.ReliableSend, result, team ?? new TeamInfo());
				return true;
			};

			m_stub.RequestEquipMercenaryForTeamBuff = (remote, ctx, teamIdx, slot, mercIdx) =>
			{
				Account acc = Of(remote);
				TeamInfo team = acc == null ? null : DeckOf(acc, teamIdx);
				m_proxy.ReplyEquipMercenaryForTeamBuff(remote, RmiContext.ReliableSend, EquipBuff(acc, team, slot, mercIdx), team ?? new TeamInfo());
				return true;
			};

			// The PvP deck is team 2 (NetData.UTYPE_INFO_TEAM.PVP); its hero reply is the account, then the team.
			m_stub.RequestPVPTeamHeroChange = (remote, ctx, hero) =>
			{
				Account acc = Of(remote);
				TeamInfo team = acc == null ? null : DeckOf(acc, NetData.UTYPE_INFO_TEAM.PVP);
				int result = TeamCheck(acc, team, hero == 0 ? -1 : hero, 0, 0, 0);
				Message m = new Message();
				if (result == 0)
				{
					team.iHero = hero;
					Epic.Marshaler.Write(m, acc.Info);
					Epic.Marshaler.Write(m, team);
				}
				Reply(remote, m_proxy.ReplyPVPTeamHeroChange, result, m);
				return true;
			};

			m_stub.RequestPVPTeamTransformerChange = (remote, ctx, trans) =>
			{
				Account acc = Of(remote);
				TeamInfo team = acc == null ? null : DeckOf(acc, NetData.UTYPE_INFO_TEAM.PVP);
				int result = TeamCheck(acc, team, 0, trans, 0, 0);
				if (result == 0) team.iTransformer = trans;
				m_proxy.ReplyPVPTeamTransformerChange(remote, RmiContext.ReliableSend, result, team ?? new TeamInfo());
				return true;
			};

			m_stub.RequestPVPTeamMercenaryChange = (remote, ctx, merc1, merc2) =>
			{
				Account acc = Of(remote);
				TeamInfo team = acc == null ? null : DeckOf(acc, NetData.UTYPE_INFO_TEAM.PVP);
				int result = TeamCheck(acc, team, 0, 0, merc1, merc2);
				if (result == 0) { team.lsMercenary[0] = merc1; team.lsMercenary[1] = merc2; }
				m_proxy.ReplyPVPTeamMercenaryChange(remote, RmiContext.ReliableSend, result, team ?? new TeamInfo());
				return true;
			};

			m_stub.RequestEquipMercenaryForPVPTeamBuff = (remote, ctx, slot, mercIdx) =>
			{
				Account acc = Of(remote);
				TeamInfo team = acc == null ? null : DeckOf(acc, NetData.UTYPE_INFO_TEAM.PVP);
				m_proxy.ReplyEquipMercenaryForPVPTeamBuff(remote, RmiContext.ReliableSend, EquipBuff(acc, team, slot, mercIdx), team ?? new TeamInfo());
				return true;
			};

			// Opens the first locked buff slot of every deck; the price grows with the slots open
			// (100, 200, 300 rubies, as BuySuppoterSlotPopup shows).
			m_stub.RequestTeamBuffSlotOpen = (remote, ctx) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				int open = result == 0 && acc.Teams.Count > 0 ? acc.Teams[0].lsTeamBuff.FindAll(b => b != Const.SuppoterSlotLockedServerId).Count : 0;
				if (result == 0 && (acc.Teams.Count == 0 || open >= acc.Teams[0].lsTeamBuff.Count)) result = (int)eSE_TYPE.eSE_TeamBuffSlotOpendFailed_SlotCountError;
				else if (result == 0 && !Spend(acc, 0, SlotRuby * (open + 1))) result = (int)eSE_TYPE.eSE_TeamBuffSlotOpendFailed_LimitCash;
				Message m = new Message();
				if (result == 0)
				{
					foreach (TeamInfo team in acc.Teams)
					{
						int i = team.lsTeamBuff.IndexOf(Const.SuppoterSlotLockedServerId);
						if (i >= 0) team.lsTeamBuff[i] = 0;
					}
					m.Write(acc.Info.iCash);
					Epic.Marshaler.Write(m, acc.Teams);
				}
				Reply(remote, m_proxy.ReplyTeamBuffSlotOpen, result, m);
				return true;
			};
		}
	}
}
