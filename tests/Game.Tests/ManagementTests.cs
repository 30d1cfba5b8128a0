using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Nettention.Proud;
using StandInServer;
using Xunit;

namespace Game.Tests
{
	/// <summary>J16 to J23: inventory, gear, items, skills, mercenaries, transformers and teams.</summary>
	public class ManagementTests : GameTest
	{
		public ManagementTests(GameFixture fx) : base(fx) { }

		static NetworkMain Net { get { return NetworkMain.Instance; } }
		Account Tester { get { return Fx.Server.Accounts["tester"]; } }

		/// <summary>Logs in as the tester and fills InfoMgr as MainTitle does.</summary>
		static void LoadAccount(GameFixture fx)
		{
			ResLoadMgr.PTR.Init();
			lock (fx.Server.SyncRoot)
			{
				AccountInfo a = fx.Server.Accounts["tester"].Info;
				a.iCash = System.Math.Max(a.iCash, 1000);
				a.iGold = System.Math.Max(a.iGold, 20000);
			}
			Assert.Equal(0, Login("tester", "tester1"));
			int r;
			Call<int>(cb => Net.BaseInfo_RequestAll(x => cb(x, 0)), out r);
			foreach (HeroInfo h in (List<HeroInfo>)Obj(cb => Net.Character_RequestHeroInformation(0, cb))) InfoMgr.PTR.AddHeroInfo(h);
			foreach (ItemInfo i in (List<ItemInfo>)Obj(cb => Net.Item_RequestItemInformation(0, cb))) InfoMgr.PTR.AddItemInfo(i);
			foreach (MercenaryInfo m in (List<MercenaryInfo>)Obj(cb => Net.Character_RequestMercenaryInformation(0, cb))) InfoMgr.PTR.AddMercenaryInfo(m);
			InfoMgr.PTR.UpdateTeam((List<TeamInfo>)Obj(cb => Net.BaseInfo_RequestTeamInformation(cb)));
			foreach (TransformerInfo t in (List<TransformerInfo>)Obj(cb => Net.Character_RequestTransInformation(0, cb))) InfoMgr.PTR.AddTransformerInfo(t);
			InfoMgr.PTR._lsSkillData = (List<NetSkillData>)Obj(cb => Net.SkillGetlist(cb));
		}

		static object Obj(System.Action<NetworkMain.ReceiveEventObj> send, int expect = 0)
		{
			int r;
			object p = Call<object>(cb => send((x, o) => cb(x, o)), out r);
			Assert.Equal(expect, r);
			return p;
		}

		static Message Rmi(System.Action<NetworkMain.ReceiveEventRMI> send, int expect = 0)
		{
			int r;
			ByteArray p = Call<ByteArray>(cb => send((x, b) => cb(x, b)), out r);
			Assert.Equal(expect, r);
			return new Message(p);
		}

		static object Screen<T>(string method, params object[] args)
		{
			object view = RuntimeHelpers.GetUninitializedObject(typeof(T));
			return typeof(T).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, args);
		}

		[Fact]
		public void J16_InventoryListPinsWornGearAndPutsConsumablesLast()
		{
			LoadAccount(Fx);
			object view = RuntimeHelpers.GetUninitializedObject(typeof(InvenView));
			typeof(InvenView).GetMethod("collectList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
			List<ItemInfo> shown = (List<ItemInfo>)typeof(InvenView).GetField("lstShowingItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);

			// Gear a mercenary wears stays out of the list.
			Assert.Equal(InfoMgr.PTR._lsItemInfos.FindAll(i => !InfoMgr.PTR.CheckMercEquipItem(i.iServerId)).Count, shown.Count);
			int firstFree = shown.FindIndex(i => !InfoMgr.PTR.CheckHeroEquipItem(i.iServerId));
			Assert.True(firstFree >= 2, "worn armor and sword come first");
			Assert.DoesNotContain(shown.GetRange(firstFree, shown.Count - firstFree), i => InfoMgr.PTR.CheckHeroEquipItem(i.iServerId));
			int firstConsumable = shown.FindIndex(i => ItemTblMgr.PTR.Find(i.iTableID).iinfo_category == 100);
			Assert.True(shown.GetRange(firstConsumable, shown.Count - firstConsumable).TrueForAll(i => ItemTblMgr.PTR.Find(i.iTableID).iinfo_category == 100));
			Assert.True(shown.FindIndex(i => i.iTableID == 1103) < firstConsumable, "pieces before consumables");
		}

		[Fact]
		public void J16_SellAndDecomposeRules()
		{
			LoadAccount(Fx);
			Assert.False((bool)Screen<InvenView>("CheckSellingPossible", 11500752));
			Assert.True((bool)Screen<InvenView>("CheckSellingPossible", 21130362));
			Assert.False((bool)Screen<InvenView>("_CanDecompose", 1));
			Assert.True((bool)Screen<InvenView>("CheckIsEtcItem", 1103));
			Assert.False((bool)Screen<InvenView>("CheckIsEtcItem", 21130362));
		}

		[Fact]
		public void J17_EquipHeroAndMercenaryGearRecalculatesStats()
		{
			LoadAccount(Fx);
			HeroInfo hero = InfoMgr.PTR.GetHeroInfo(1);
			hero.UpdateEquipStats();
			int hp = hero.pStats.pEquip.iHp, pdef = hero.pStats.pEquip.iPdef;
			int r;
			Call<int>(cb => Net.Character_RequestHeroEquip(1, (int)PartsNew.Helem, 101, x => cb(x, 0)), out r);
			Assert.Equal(0, r);
			Assert.Equal(101, Tester.Heroes[0].pEquip.iHelm);
			hero.pEquip.iHelm = 101;
			hero.UpdateEquipStats();
			Assert.Equal(hp + 50, hero.pStats.pEquip.iHp);
			Assert.Equal(pdef + 10, hero.pStats.pEquip.iPdef);
			Assert.True(InfoMgr.PTR.CheckHeroEquipItem(101));

			Message m = Rmi(cb => Net.Character_RequestMercenaryEquip(202, (int)PartsNew.Armor, 112, cb));
			int merc, item;
			m.Read(out merc);
			m.Read(out item);
			Assert.Equal(202, merc);
			Assert.Equal(112, item);
			Assert.Equal(112, Tester.Mercenaries.Find(x => x.iServerId == 202).pEquip.iArmor);
			Call<int>(cb => Net.Character_RequestHeroEquip(1, 9, 101, x => cb(x, 0)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_HeroEquipItem_PartsNotMatch, r);
		}

		[Fact]
		public void J18_SellOneAndSelectedUpdateGoldAndCounts()
		{
			LoadAccount(Fx);
			int gold = InfoMgr.PTR._kAccountInfo.iGold;
			// Potions are left for the other jobs: one sold alone, one in a selected sale.
			Message m = Rmi(cb => Net.Item_RequestItemSell(104, 1, cb));
			int newGold, sid, left;
			m.Read(out newGold);
			m.Read(out sid);
			m.Read(out left);
			Assert.Equal(gold + GameServer.SellPrice, newGold);
			Assert.Equal(104, sid);
			Assert.Equal(InfoMgr.PTR.GetItemInfoFromServerId(104).iCount - 1, left);

			Rmi(cb => Net.Item_ReqeustSelectedItemSell(new List<int> { 104, 1 }, cb)).Read(out newGold);
			Assert.Equal(gold + 2 * GameServer.SellPrice, newGold);
			Assert.Equal(left - 1, Tester.Items.Find(i => i.iServerId == 104).iCount);
			Rmi(cb => Net.Item_ReqeustSelectedItemSell(new List<int> { 104, 1000000 }, cb), (int)eSE_TYPE.eSE_ItemSellFailed);

			// Worn gear is neither sold nor decomposed.
			Rmi(cb => Net.Item_RequestItemSell(102, 1, cb), (int)eSE_TYPE.eSE_ItemSellFailed);
			Rmi(cb => Net.Item_RequestItemDecomposition(102, cb), (int)eSE_TYPE.eSE_ItemDeCompositionFailed);
		}

		[Fact]
		public void J19_CombineLevelEnchantDecomposeAndExpand()
		{
			LoadAccount(Fx);
			ItemInfo made;
			Epic.Marshaler.Read(Rmi(cb => Net.Item_RequestItemCompound(111, 113, 114, 115, 116, cb)), out made);
			Assert.Equal(21130362, made.iTableID);
			Assert.NotNull(Tester.Items.Find(i => i.iServerId == made.iServerId));
			Assert.Null(Tester.Items.Find(i => i.iServerId == 111));

			int gold = Tester.Info.iGold, newGold;
			Message m = Rmi(cb => Net.Item_RequestItemLevelUp(made.iServerId, 3, cb));
			m.Read(out newGold);
			Epic.Marshaler.Read(m, out made);
			Assert.Equal(gold - 2 * GameServer.LevelUpGold, newGold);
			Assert.Equal(3, made.iLv);
			m = Rmi(cb => Net.Item_RequestItemEnchantUp(made.iServerId, cb));
			m.Read(out newGold);
			Epic.Marshaler.Read(m, out made);
			Assert.Equal(1, made.iEnchant);

			int flag;
			m = Rmi(cb => Net.Item_RequestItemDecomposition(made.iServerId, cb));
			m.Read(out flag);
			ItemInfo piece;
			Epic.Marshaler.Read(m, out piece);
			Assert.Equal(1, flag);
			Assert.Equal(71, piece.iTableID);

			int cash, slots;
			m = Rmi(cb => Net.BaseInfo_RequestItemInvenExpand(cb));
			m.Read(out cash);
			m.Read(out slots);
			Assert.Equal(Tester.Info.iItemInventoryMax, slots);
			Assert.Equal(InfoMgr.PTR._kAccountInfo.iItemInventoryMax + 6, slots);
		}

		[Fact]
		public void J19_ExpPotionByTableIdFeedsTheMercenary()
		{
			LoadAccount(Fx);
			Message m = Rmi(cb => Net.Item_RequestItemUseExpPotion(201, (int)PotionType.ExpSmall, 1, cb));
			int sid, left, merc, lv, exp;
			m.Read(out sid); m.Read(out left); m.Read(out merc); m.Read(out lv); m.Read(out exp);
			InfoMgr.PTR.SetExpPotionCnt(PotionType.ExpSmall, sid, left);
			Assert.Equal(105, sid);
			Assert.Equal(InfoMgr.PTR.GetItemInfoFromServerId(105).iCount, left);
			Assert.Equal(201, merc);
			Assert.Equal(InfoMgr.PTR.GetMercenaryInfo(201).iExp + GameServer.ExpPerPotion, exp);
			Rmi(cb => Net.Item_RequestItemUseExpPotion(201, (int)PotionType.ExpSmall, 99, cb), (int)eSE_TYPE.eSE_ItemUseExpPotion_ItemLimit);
		}

		[Fact]
		public void J20_SkillLevelUpEquipAndHeroNew()
		{
			LoadAccount(Fx);
			Message m = Rmi(cb => Net.SkillLevelUp(401, cb));
			int gold;
			NetSkillData skill;
			m.Read(out gold);
			Epic.Marshaler.Read(m, out skill);
			int before = InfoMgr.PTR._lsSkillData.Find(s => s.iServerID == 401).iLevel;
			InfoMgr.PTR.UpdateSkillInfoData(skill);
			Assert.Equal(before + 1, InfoMgr.PTR._lsSkillData.Find(s => s.iServerID == 401).iLevel);

			HeroInfo hero = (HeroInfo)Obj(cb => Net.SkillEquip(1, 402, 0, 0, 0, cb));
			InfoMgr.PTR.UpdateHeroInfo(hero);
			Assert.Equal(10012, InfoMgr.PTR.GetHeroInfo(1).iSkill2Id);
			Obj(cb => Net.SkillEquip(1, 402, 402, 0, 0, cb), (int)eSE_TYPE.eSE_SkillEquipFailed_DuplicateEquip);

			int r = -1;
			Net.Character_RequestHeroNew(1, (x, cash, p) => r = x);
			Assert.True(Wait(() => r != -1));
			Assert.Equal((int)eSE_TYPE.eSE_NewHeroAddFailed, r);
		}

		[Fact]
		public void J21_MercenaryUnlockEnchantEvolveSell()
		{
			// Other jobs may have given the tester an archer already.
			lock (Fx.Server.SyncRoot)
			{
				Tester.Mercenaries.RemoveAll(x => x.iTableId == 103);
				Tester.Items.RemoveAll(i => i.iTableID == 1103);
				Tester.Items.Add(new ItemInfo { iServerId = 110, iTableID = 1103, iCount = 12, iLv = 1 });
			}
			LoadAccount(Fx);
			Message m = Rmi(cb => Net.Character_RequestMercenaryNew(103, cb));
			byte n;
			ItemInfo soul;
			MercenaryInfo merc;
			Nettention.Proud.Marshaler.Read(m, out n);
			Epic.Marshaler.Read(m, out soul);
			Epic.Marshaler.Read(m, out merc);
			Assert.Equal(1, n);
			Assert.Equal(2, soul.iCount);
			Assert.Equal(merc.iBaseId, merc.iTableId);
			InfoMgr.PTR.AddMercenaryInfo(merc);
			Rmi(cb => Net.Character_RequestMercenaryNew(103, cb), (int)eSE_TYPE.eSE_MercenaryNew_AlreadyExist);

			int gold, sid, enchant;
			m = Rmi(cb => Net.Character_RequestMercenaryEnchantUp(merc.iServerId, cb));
			m.Read(out gold); m.Read(out sid); m.Read(out enchant);
			Assert.Equal(1, enchant);

			m = Rmi(cb => Net.Character_RequestMercenaryGradeUp(merc.iServerId, cb));
			m.Read(out gold);
			Epic.Marshaler.Read(m, out soul);
			Epic.Marshaler.Read(m, out merc);
			InfoMgr.PTR.UpdateMercenaryInfo(merc);
			Assert.Equal(2, InfoMgr.PTR.GetMercenaryInfo(merc.iServerId).iGrade);
			Assert.Equal(gold, Tester.Info.iGold);

			// A mercenary in a team is not sold; a free one is, and the list comes back whole.
			Rmi(cb => Net.Character_RequestMercenarySell(new List<int> { 201 }, cb), (int)eSE_TYPE.eSE_MercenaryInfomationError);
			m = Rmi(cb => Net.Character_RequestMercenarySell(new List<int> { merc.iServerId }, cb));
			List<MercenaryInfo> list;
			m.Read(out gold);
			Epic.Marshaler.Read(m, out list);
			Assert.Equal(Tester.Mercenaries.Count, list.Count);
			Assert.DoesNotContain(list, x => x.iServerId == merc.iServerId);
		}

		[Fact]
		public void J22_TransformerUnlockEnchantEvolve()
		{
			LoadAccount(Fx);
			int cash = InfoMgr.PTR._kAccountInfo.iCash, gold, sid, lv;
			TransformerInfo trans;
			Message m = Rmi(cb => Net.Character_RequestTransNew(2, cb));
			m.Read(out cash);
			Epic.Marshaler.Read(m, out trans);
			InfoMgr.PTR.AddTransformerInfo(trans);
			Assert.Equal(InfoMgr.PTR._kAccountInfo.iCash - GameServer.NewTransRuby, cash);
			Assert.Same(trans, InfoMgr.PTR._dicTransformerInfos[trans.iServerId]);
			Rmi(cb => Net.Character_RequestTransNew(2, cb), (int)eSE_TYPE.eSE_AddTransformerFailed_AlreadyExist);

			m = Rmi(cb => Net.Character_RequestTransEnchantUp(trans.iServerId, cb));
			m.Read(out gold);
			for (int i = 0; i < 2 * (int)CSV.En_NeedItem.KIND; ++i) m.Read(out sid);
			m.Read(out sid);
			m.Read(out lv);
			Assert.Equal(trans.iServerId, sid);
			Assert.Equal(1, lv);

			m = Rmi(cb => Net.Character_RequestTransGradeUp(trans.iServerId, cb));
			m.Read(out gold); m.Read(out sid); m.Read(out lv);
			Epic.Marshaler.Read(m, out trans);
			InfoMgr.PTR.UpdateTransformerInfo(trans);
			Assert.Equal(2, InfoMgr.PTR._dicTransformerInfos[trans.iServerId].iGrade);
		}

		[Fact]
		public void J23_TeamChangesAndBuffSlots()
		{
			LoadAccount(Fx);
			InfoMgr.PTR.UpdateTeam((TeamInfo)Obj(cb => Net.BaseInfo_RequestTeamHeroChange(NetData.UTYPE_INFO_TEAM.WORLDBOSS, 2, cb)));
			Assert.Equal(2, InfoMgr.PTR.GetTeamInfo(NetData.UTYPE_INFO_TEAM.WORLDBOSS).iHero);
			InfoMgr.PTR.UpdateTeam((TeamInfo)Obj(cb => Net.BaseInfo_RequestTeamMercenaryChange(NetData.UTYPE_INFO_TEAM.FARM, 202, 0, cb)));
			Assert.Equal(202, InfoMgr.PTR.GetTeamInfo(NetData.UTYPE_INFO_TEAM.FARM).GetMercIdByIndex(0));
			Obj(cb => Net.BaseInfo_RequestTeamTransChange(NetData.UTYPE_INFO_TEAM.INFINITE, 999, cb), (int)eSE_TYPE.eSE_TeamChangeFailed_TransformerNotFound);

			Message m = Rmi(cb => Net.BaseInfo_RequestPVPTeamHeroChange(2, cb));
			AccountInfo info;
			TeamInfo pvp;
			Epic.Marshaler.Read(m, out info);
			Epic.Marshaler.Read(m, out pvp);
			InfoMgr.PTR.UpdateTeam(pvp);
			Assert.Equal(2, InfoMgr.PTR.GetTeamInfo(NetData.UTYPE_INFO_TEAM.PVP).iHero);

			// Slot 3 stays locked until the slots are bought one by one.
			Obj(cb => Net.EquipMercenaryForTeamBuff(1, 3, 202, cb), (int)eSE_TYPE.eSE_EquipMercenaryForTeamBuffFailed_NotOpen);
			int cash = Tester.Info.iCash, left;
			List<TeamInfo> teams;
			m = Rmi(cb => Net.TryTeamBuffSlotOpen(cb));
			m.Read(out left);
			Epic.Marshaler.Read(m, out teams);
			InfoMgr.PTR.UpdateTeam(teams);
			Assert.Equal(cash - 2 * GameServer.SlotRuby, left);
			Assert.Equal(0, InfoMgr.PTR.GetTeamInfo(1).lsTeamBuff[1]);
			InfoMgr.PTR.UpdateTeam((TeamInfo)Obj(cb => Net.EquipMercenaryForTeamBuff(1, 2, 202, cb)));
			Assert.Equal(202, InfoMgr.PTR.GetTeamInfo(1).lsTeamBuff[1]);
		}
	}
}
