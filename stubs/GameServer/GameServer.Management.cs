// Stand-in game server: heroes, items, mercenaries, transformers and teams (jobs J16 to J23).
// Prices are fixed sums of this stand-in; every reply is laid out as the client's screen reads it.
using System.Collections.Generic;
using Nettention.Proud;

namespace StandInServer
{
	public partial class GameServer
	{
		public const int SellPrice = 10, LevelUpGold = 100, EnchantGold = 500, MercEnchantGold = 1000, GradeUpGold = 2000,
			FusionGold = 1000, MercSellPrice = 100, SkillLevelGold = 100, ExpPerPotion = 100, NewHeroRuby = 100,
			NewTransRuby = 100, SlotRuby = 100, SlotStep = 6, SlotMax = 200, LockedBuff = -99999;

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
					acc.Info.iGold += SellPrice * amount;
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
						acc.Info.iGold += SellPrice * list[i + 1];
						Take(acc, ItemOf(acc, list[i]), list[i + 1]);
					}
					m.Write(acc.Info.iGold);
				}
				Reply(remote, m_proxy.ReplySelectedItemSell, result, m);
				return true;
			};

			// Decomposing gives one equipment piece (item 71), added to the stack held.
			m_stub.RequestItemDecomposition = (remote, ctx, itemIdx) =>
			{
				Account acc = Of(remote);
				ItemInfo item = acc == null ? null : ItemOf(acc, itemIdx);
				int result = Result(acc);
				if (result == 0 && item == null) result = (int)eSE_TYPE.eSE_ItemDeCompositionFailed_NotExistItem;
				else if (result == 0 && IsWorn(acc, itemIdx)) result = (int)eSE_TYPE.eSE_ItemDeCompositionFailed;
				Message m = new Message();
				if (result == 0)
				{
					acc.Items.Remove(item);
					ItemInfo piece = acc.Items.Find(i => i.iTableID == 71);
					if (piece == null) acc.Items.Add(piece = new ItemInfo { iServerId = acc.NextServerId++, iTableID = 71, iLv = 1 });
					piece.iCount++;
					m.Write(1);
					Epic.Marshaler.Write(m, piece);
				}
				Reply(remote, m_proxy.ReplyItemDecomposition, result, m);
				return true;
			};

			// Five distinct unworn items become one new item of the first one's kind.
			m_stub.RequestItemCompound = (remote, ctx, i1, i2, i3, i4, i5) =>
			{
				Account acc = Of(remote);
				List<int> ids = new List<int> { i1, i2, i3, i4, i5 };
				int result = Result(acc);
				for (int i = 0; result == 0 && i < ids.Count; ++i)
					if (ItemOf(acc, ids[i]) == null || ids.IndexOf(ids[i]) != i || IsWorn(acc, ids[i])) result = (int)eSE_TYPE.eSE_ItemCompoundFailed_ItemNotFound;
				Message m = new Message();
				if (result == 0)
				{
					ItemInfo made = new ItemInfo { iServerId = acc.NextServerId++, iTableID = ItemOf(acc, i1).iTableID, iCount = 1, iLv = 1, iIsNew = 1 };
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
				else if (result == 0 && targetLv <= item.iLv) result = (int)eSE_TYPE.eSE_ItemLevelFailed_LevelError;
				else if (result == 0 && !Spend(acc, LevelUpGold * (targetLv - item.iLv))) result = (int)eSE_TYPE.eSE_ItemLevelFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					item.iLv = targetLv;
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
				int result = Result(acc);
				if (result == 0 && item == null) result = (int)eSE_TYPE.eSE_ItemEnchantUpFailed_ItemNotFound;
				else if (result == 0 && !Spend(acc, EnchantGold)) result = (int)eSE_TYPE.eSE_ItemEnchantUpFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					item.iEnchant++;
					m.Write(acc.Info.iGold);
					Epic.Marshaler.Write(m, item);
				}
				Reply(remote, m_proxy.ReplyItemEnchantUp, result, m);
				return true;
			};

			// The screen sends the potion's table id (4 to 6); a server id is taken too.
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
					merc.iExp += ExpPerPotion * amount;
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
				m_proxy.ReplyHeroNew(remote, RmiContext.ReliableSend, result, acc != null ? acc.Info.iCash : 0, acc != null ? acc.Heroes : new List<HeroInfo>());
				return true;
			};

			m_stub.RequestSkillLevelUp = (remote, ctx, skillIdx) =>
			{
				Account acc = Of(remote);
				NetSkillData skill = acc == null ? null : acc.Skills.Find(s => s.iServerID == skillIdx);
				int result = Result(acc);
				if (result == 0 && skill == null) result = (int)eSE_TYPE.eSE_SkillLevelupFailed_SkillIdx;
				else if (result == 0 && !Spend(acc, SkillLevelGold * skill.iLevel)) result = (int)eSE_TYPE.eSE_SkillLevelupFailed_LimitGold;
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

			// Unlocking (or rebirth) takes the pieces the seed names for that mercenary.
			m_stub.RequestMercenaryNew = (remote, ctx, mercTblId) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				KeyValuePair<int, int> rule = default(KeyValuePair<int, int>);
				ItemInfo piece = null;
				if (result == 0 && !acc.MercPieces.TryGetValue(mercTblId, out rule)) result = (int)eSE_TYPE.eSE_MercenaryNew_TargetMercenaryNotFound;
				else if (result == 0 && acc.Mercenaries.Exists(x => x.iTableId == mercTblId)) result = (int)eSE_TYPE.eSE_MercenaryNew_AlreadyExist;
				else if (result == 0 && acc.Mercenaries.Count >= acc.Info.iMerInventoryMax) result = (int)eSE_TYPE.eSE_MercenaryNew_LimitMercenaryCnt;
				else if (result == 0 && ((piece = acc.Items.Find(i => i.iTableID == rule.Key)) == null || piece.iCount < rule.Value)) result = (int)eSE_TYPE.eSE_MercenaryNew_LimitMahon;
				Message m = new Message();
				if (result == 0)
				{
					Take(acc, piece, rule.Value);
					MercenaryInfo merc = new MercenaryInfo { iServerId = acc.NextServerId++, iTableId = mercTblId, iBaseId = mercTblId, iGrade = 1 };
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
				int result = Result(acc);
				if (result == 0 && merc == null) result = (int)eSE_TYPE.eSE_MercenaryEnchantFailed_Idx;
				else if (result == 0 && merc.iEnchantLv >= 5) result = (int)eSE_TYPE.eSE_MercenaryEnchantFailed_LimitLevel;
				else if (result == 0 && !Spend(acc, MercEnchantGold)) result = (int)eSE_TYPE.eSE_MercenaryEnchantFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					merc.iEnchantLv++;
					m.Write(acc.Info.iGold);
					m.Write(mercIdx);
					m.Write(merc.iEnchantLv);
					m.Write(0);
				}
				Reply(remote, m_proxy.ReplyMercenaryEnchantUp, result, m);
				return true;
			};

			// No evolution stone is kept by the stand-in: the stone record is empty.
			m_stub.RequestMercenaryGradeUp = (remote, ctx, mercIdx) =>
			{
				Account acc = Of(remote);
				MercenaryInfo merc = acc == null ? null : MercOf(acc, mercIdx);
				int result = Result(acc);
				if (result == 0 && merc == null) result = (int)eSE_TYPE.eSE_MercenaryGradeUPFailed;
				else if (result == 0 && merc.iGrade >= 5) result = (int)eSE_TYPE.eSE_MercenaryGradeUPFailed_LimitGrade;
				else if (result == 0 && !Spend(acc, GradeUpGold)) result = (int)eSE_TYPE.eSE_MercenaryGradeUPFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					merc.iGrade++;
					m.Write(acc.Info.iGold);
					Epic.Marshaler.Write(m, new ItemInfo());
					Epic.Marshaler.Write(m, merc);
				}
				Reply(remote, m_proxy.ReplyMercenaryGradeUp, result, m);
				return true;
			};

			// The source mercenary is used up; the target takes the chosen skill as its auto active.
			m_stub.RequestMercenaryFusion = (remote, ctx, targetIdx, skillId, sourceIdx) =>
			{
				Account acc = Of(remote);
				MercenaryInfo target = acc == null ? null : MercOf(acc, targetIdx);
				MercenaryInfo source = acc == null ? null : MercOf(acc, sourceIdx);
				int result = Result(acc);
				if (result == 0 && (target == null || source == null || target == source || InTeam(acc, sourceIdx))) result = (int)eSE_TYPE.eSE_MercenaryInfomationError;
				else if (result == 0 && !Spend(acc, FusionGold)) result = (int)eSE_TYPE.eSE_MercenaryEnchantFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					acc.Mercenaries.Remove(source);
					target.iSkillAutoActive = skillId;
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
					acc.Info.iGold += MercSellPrice * acc.Mercenaries.RemoveAll(x => ids.Contains(x.iServerId));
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
				else if (result == 0 && !Spend(acc, 0, NewTransRuby)) result = (int)eSE_TYPE.eSE_AddTransformerFailed_LimitCash;
				Message m = new Message();
				if (result == 0)
				{
					TransformerInfo trans = new TransformerInfo { iServerId = acc.NextServerId++, iTableId = transId, iGrade = 1 };
					acc.Transformers.Add(trans);
					m.Write(acc.Info.iCash);
					Epic.Marshaler.Write(m, trans);
				}
				Reply(remote, m_proxy.ReplyTransNew, result, m);
				return true;
			};

			// No enchant stones are kept by the stand-in: the seven stone records are empty.
			m_stub.RequestTransEnchantUp = (remote, ctx, transIdx) =>
			{
				Account acc = Of(remote);
				TransformerInfo trans = acc == null ? null : TransOf(acc, transIdx);
				int result = Result(acc);
				if (result == 0 && trans == null) result = (int)eSE_TYPE.eSE_TransformerEnchantUpFailed_NotExistID;
				else if (result == 0 && trans.iEnchantLv >= 5) result = (int)eSE_TYPE.eSE_TransformerEnchantUpFailed_LimitEnchant;
				else if (result == 0 && !Spend(acc, MercEnchantGold)) result = (int)eSE_TYPE.eSE_TransformerEnchantUpFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					trans.iEnchantLv++;
					m.Write(acc.Info.iGold);
					for (int i = 0; i < (int)CSV.En_NeedItem.KIND; ++i) { m.Write(0); m.Write(0); }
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
				int result = Result(acc);
				if (result == 0 && trans == null) result = (int)eSE_TYPE.eSE_TransformerGradeUpFailed_NotExistID;
				else if (result == 0 && trans.iGrade >= 5) result = (int)eSE_TYPE.eSE_TransformerGradeUpFailed_LimitGrade;
				else if (result == 0 && !Spend(acc, GradeUpGold)) result = (int)eSE_TYPE.eSE_TransformerGradeUpFailed_LimitGold;
				Message m = new Message();
				if (result == 0)
				{
					trans.iGrade++;
					m.Write(acc.Info.iGold);
					m.Write(0);
					m.Write(0);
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
			if (team.lsTeamBuff[slot - 1] == LockedBuff) return (int)eSE_TYPE.eSE_EquipMercenaryForTeamBuffFailed_NotOpen;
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
				int open = result == 0 && acc.Teams.Count > 0 ? acc.Teams[0].lsTeamBuff.FindAll(b => b != LockedBuff).Count : 0;
				if (result == 0 && (acc.Teams.Count == 0 || open >= acc.Teams[0].lsTeamBuff.Count)) result = (int)eSE_TYPE.eSE_TeamBuffSlotOpendFailed_SlotCountError;
				else if (result == 0 && !Spend(acc, 0, SlotRuby * (open + 1))) result = (int)eSE_TYPE.eSE_TeamBuffSlotOpendFailed_LimitCash;
				Message m = new Message();
				if (result == 0)
				{
					foreach (TeamInfo team in acc.Teams)
					{
						int i = team.lsTeamBuff.IndexOf(LockedBuff);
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
