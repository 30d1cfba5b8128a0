using System.Collections.Generic;
using System.Reflection;
using Nettention.Proud;
using UnityEngine;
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
		const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Logs in as the tester, fills InfoMgr as MainTitle does and builds the lobby parts
		/// (with a question box) the screens' handlers use.</summary>
		static void LoadAccount(GameFixture fx)
		{
			ResLoadMgr.PTR.Init();
			lock (fx.Server.SyncRoot)
			{
				AccountInfo a = fx.Server.Accounts["tester"].Info;
				a.iCash = System.Math.Max(a.iCash, 1000);
				a.iGold = System.Math.Max(a.iGold, 20000);
			}
			EnterLobby();
			Lobby();
			QuestionBox q = Screen<QuestionBox>();
			Widgets(Get(q, "btnPositive"));
			Widgets(Get(q, "btnNegative"));
			Set(LobbyUIController.Inst, "mQuestionBox", q);
			Widgets(TopBarMgr.Inst = Screen<TopBarMgr>());
		}

		static object Obj(System.Action<NetworkMain.ReceiveEventObj> send)
		{
			int r;
			object p = Call<object>(cb => send((x, o) => cb(x, o)), out r);
			Assert.Equal(0, r);
			return p;
		}

		/// <summary>A screen built without its prefab: bare widgets, the given fields set first.</summary>
		static T Screen<T>(params object[] fields) where T : Component
		{
			T s = new GameObject(typeof(T).Name).AddComponent<T>();
			for (int i = 0; i < fields.Length; i += 2) Set(s, (string)fields[i], fields[i + 1]);
			Widgets(s);
			return s;
		}

		static FieldInfo Field(System.Type t, string name)
		{
			for (; t != null; t = t.BaseType)
				if (t.GetField(name, ANY | BindingFlags.DeclaredOnly) != null) return t.GetField(name, ANY | BindingFlags.DeclaredOnly);
			return null;
		}

		static void Set(object o, string name, object v) { Field(o.GetType(), name).SetValue(o, v); }

		static object Get(object o, string name) { return Field(o.GetType(), name).GetValue(o); }

		static object Run(object o, string name, params object[] args)
		{
			try { return o.GetType().GetMethod(name, ANY, null, System.Array.ConvertAll(args, a => a.GetType()), null).Invoke(o, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}

		/// <summary>Runs the screen's own request method (which shows the loading panel and passes its
		/// reply handler to the NetworkMain wrapper) and waits until the handler has hidden the panel.</summary>
		static void Send(System.Action send)
		{
			LobbyUIController.Inst.mLoading.show();
			send();
			Assert.True(Wait(() => !LobbyUIController.Inst.mLoading.gameObject.activeSelf), "no reply");
		}

		static void Click(object screen, string method, string button)
		{
			GameObject go = new GameObject(button);
			Send(() => Run(screen, method, screen.GetType().GetMethod(method, ANY).GetParameters().Length == 1 ? new object[] { go } : new object[] { go, UIEffectSound.NONE }));
		}

		/// <summary>The screen's own reply handler as the wrapper's callback.</summary>
		static D Cb<D>(object screen, string handler) where D : System.Delegate
		{
			return (D)System.Delegate.CreateDelegate(typeof(D), screen, screen.GetType().GetMethod(handler, ANY));
		}

		static void Yes() { ((QuestionBox)Get(LobbyUIController.Inst, "mQuestionBox")).onClickEvent(new GameObject("btn_positive")); }

		/// <summary>Gives the tester an item of its own on the server (before LoadAccount).</summary>
		void Give(int sid, int table, int count = 1)
		{
			lock (Fx.Server.SyncRoot)
				if (!Tester.Items.Exists(i => i.iServerId == sid)) Tester.Items.Add(new ItemInfo { iServerId = sid, iTableID = table, iCount = count, iLv = 1, iHP = 30 });
		}

		/// <summary>The item slots a screen made: loaded, with bare widgets.</summary>
		static void Slots()
		{
			foreach (ItemSlot slot in Object.FindObjectsOfType(typeof(ItemSlot)))
			{
				Set(slot, "m_bIsLoaded", true);
				Widgets(slot);
			}
		}

		static ItemInfo Item(int sid) { return InfoMgr.PTR.GetItemInfoFromServerId(sid); }

		[Fact]
		public void J16_InventoryListPinsWornGearAndPutsConsumablesLast()
		{
			LoadAccount(Fx);
			InvenView view = Screen<InvenView>();
			Run(view, "collectList");
			List<ItemInfo> shown = (List<ItemInfo>)Get(view, "lstShowingItem");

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
		public void J16_SellDecomposeAndCombineRules()
		{
			LoadAccount(Fx);
			InvenView view = Screen<InvenView>();
			Assert.False((bool)Run(view, "CheckSellingPossible", 11500752));
			Assert.True((bool)Run(view, "CheckSellingPossible", 21130362));
			Assert.False((bool)Run(view, "_CanDecompose", 1));
			Assert.True((bool)Run(view, "CheckIsEtcItem", 1103));
			Assert.False((bool)Run(view, "CheckIsEtcItem", 21130362));

			// Grade 5 and above is refused with a message; below it the combine popup opens.
			MessageBox box = (MessageBox)Get(LobbyUIController.Inst, "mMessageView");
			Widgets(box);
			UILabel msg = (UILabel)Get(box, "lbMsg");
			ItemTbl helm = ItemTblMgr.PTR.Find(21130362);
			try
			{
				Set(view, "_selectedItemInfo", Item(101));
				helm.iInfoGrade = 5;
				msg.text = "-";
				Run(view, "ShowCombinePopup");
				Assert.Equal(Localize.Get("msg_cant_combine_lvmax"), msg.text);
				helm.iInfoGrade = 4;
				msg.text = "-";
				try { Run(view, "ShowCombinePopup"); } catch (System.NullReferenceException) { } // the popup's prefab is missing
				Assert.Equal("-", msg.text);

				// The combine view needs five materials, the gold, and the enchant its grade asks (A grade: third).
				ItemCombineView combine = Screen<ItemCombineView>("_pSelectedItemTbl", helm, "_pSelectedItemInfo", new ItemInfo { iEnchant = 3 });
				helm.iInfoGrade = (int)GRADE.A_GRADE;
				System.Collections.IList slots = (System.Collections.IList)Get(combine, "lstMaterialIcon");
				slots.Clear();
				System.Type bundle = typeof(ItemCombineView).GetNestedType("Bundle", ANY);
				for (int i = 0; i < 5; ++i) slots.Add(System.Activator.CreateInstance(bundle, i < 4 ? new ItemInfo() : null, null));
				Assert.False((bool)Run(combine, "CheckCanCombine"), "four materials");
				slots[4] = System.Activator.CreateInstance(bundle, new ItemInfo(), null);
				Assert.True((bool)Run(combine, "CheckCanCombine"));
				Set(combine, "_pSelectedItemInfo", new ItemInfo { iEnchant = 2 });
				Assert.False((bool)Run(combine, "CheckCanCombine"), "enchant below the third");
				helm.iInfoGrade = 6;
				Set(combine, "_pSelectedItemInfo", new ItemInfo { iEnchant = 9 });
				Assert.False((bool)Run(combine, "CheckCanCombine"), "no rule for the grade");
			}
			finally { helm.iInfoGrade = 1; } // the tables are loaded once for the run
		}

		[Fact]
		public void J17_EquipHeroAndMercenaryGearRecalculatesStats()
		{
			Give(140, 21130362);
			LoadAccount(Fx);
			HeroInfo hero = InfoMgr.PTR.PlayHero();
			hero.CalculateStats();
			int hp = hero.pStats.pMax.iHp;

			// The inventory's Equip button on a free helm.
			InvenView view = Screen<InvenView>("_selectedItemInfo", Item(140));
			Click(view, "onClickButtonEvent", "btnEquip");
			Assert.Equal(140, hero.pEquip.iHelm);
			Assert.Equal(21130362, hero.pEquip.iHelmTblId);
			Assert.Equal(hero.iServerId, Item(140).lEquipHeroID);
			Assert.Equal(hp + 30, hero.pStats.pMax.iHp);
			Assert.Equal(140, Tester.Heroes[0].pEquip.iHelm);

			// The mercenary screen's reply handler, armor part.
			MercenaryInfo merc = InfoMgr.PTR.GetMercenaryInfo(202);
			MercDetailView detail = Screen<MercDetailView>("_mMercData", merc, "_eParts", PartsNew.Armor);
			Send(() => Net.Character_RequestMercenaryEquip(202, (int)PartsNew.Armor, 112, Cb<NetworkMain.ReceiveEventRMI>(detail, "_CbEquipItem")));
			Assert.Equal(112, merc.pEquip.iArmor);
			Assert.Equal(202, Item(112).lEquipHeroID);
			Assert.Equal(Item(112).iHP, merc.pStats.pEquip.iHp);
			Assert.Equal(112, Tester.Mercenaries.Find(x => x.iServerId == 202).pEquip.iArmor);

			int r;
			Call<int>(cb => Net.Character_RequestHeroEquip(1, 9, 101, x => cb(x, 0)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_HeroEquipItem_PartsNotMatch, r);
		}

		[Fact]
		public void J18_SellOneSelectedAndDecompose()
		{
			Give(150, 21130362);
			Give(151, 21130362);
			LoadAccount(Fx);
			AccountInfo mine = InfoMgr.PTR._kAccountInfo;
			int gold = mine.iGold;

			// The Sell button asks first; yes sends the sale.
			InvenView view = Screen<InvenView>("_selectedItemInfo", Item(150));
			Run(view, "onClickButtonEvent", new GameObject("btnSell"), UIEffectSound.NONE);
			Send(Yes);
			Assert.Equal(gold + ItemTblMgr.PTR.Find(21130362).iinfo_sell_price, mine.iGold);
			Assert.Null(Item(150));

			// A selected sale subtracts what was offered.
			int potions = Item(104).iCount;
			Set(view, "_lsSelectedItems", new List<ItemInfo> { new ItemInfo { iServerId = 104, iCount = 1 } });
			Send(() => Net.Item_ReqeustSelectedItemSell(new List<int> { 104, 1 }, Cb<NetworkMain.ReceiveEventRMI>(view, "CbReqeustSelectedItemSell")));
			Assert.Equal(gold + ItemTblMgr.PTR.Find(21130362).iinfo_sell_price + ItemTblMgr.PTR.Find(1).iinfo_sell_price, mine.iGold);
			Assert.Equal(potions - 1, Item(104).iCount);
			Assert.Equal(Tester.Items.Find(i => i.iServerId == 104).iCount, Item(104).iCount);

			// Decomposing removes the item and adds the piece the server gives.
			int pieces = InfoMgr.PTR.GetItemInfoFromItemId(71) == null ? 0 : InfoMgr.PTR.GetItemInfoFromItemId(71).iCount;
			Set(view, "lstShowingItem", new List<ItemInfo> { Item(151) });
			Set(view, "iSelectedIdx", 0);
			Send(() => Net.Item_RequestItemDecomposition(151, Cb<NetworkMain.ReceiveEventRMI>(view, "_CbItemDecompose")));
			Assert.Null(Item(151));
			Assert.Equal(pieces + 1, InfoMgr.PTR.GetItemInfoFromItemId(71).iCount);
			Assert.Equal(mine.iGold, Tester.Info.iGold);

			// Worn gear is neither sold nor decomposed.
			int r;
			Call<ByteArray>(cb => Net.Item_RequestItemSell(102, 1, (x, p) => cb(x, p)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_ItemSellFailed, r);
			Call<ByteArray>(cb => Net.Item_RequestItemDecomposition(102, (x, p) => cb(x, p)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_ItemDeCompositionFailed, r);
		}

		[Fact]
		public void J19_CombineLevelEnchantExpPotionAndExpand()
		{
			LoadAccount(Fx);
			AccountInfo mine = InfoMgr.PTR._kAccountInfo;

			// The combine popup's button with the main item and four materials chosen.
			ItemCombinePopup combine = Screen<ItemCombinePopup>("_pMainMaterialInfo", Item(111), "_arrMaterialSlots", new ItemSlot[4],
				"_lsMaterialInfos", new List<ItemInfo> { Item(113), Item(114), Item(115), Item(116) });
			Slots();
			int count = InfoMgr.PTR._lsItemInfos.Count;
			Click(combine, "JJClickEvent", "btnCombine");
			ItemInfo made = (ItemInfo)Get(combine, "_pResultInfo");
			Assert.Same(made, Item(made.iServerId));
			Assert.Equal(count - 4, InfoMgr.PTR._lsItemInfos.Count);
			Assert.Null(Item(111));
			Assert.Null(Item(116));

			// The level-up view's button, two levels at once.
			ItemLvupView lvup = Screen<ItemLvupView>("_pItemInfo", made, "_pItemTbl", ItemTblMgr.PTR.Find(made.iTableID), "_iTargetLv", 3,
				"_arTgLvTypeTabs", new UIToggle[2], "_cbUpdateItem", (System.Action)(() => { }));
			int gold = mine.iGold;
			Click(lvup, "onClickEvent", "btnLevelUp");
			Assert.Equal(3, Item(made.iServerId).iLv);
			Assert.Equal(gold - ItemLevelTblMgr.PTR.Find(2).iHeroItemLvCost - ItemLevelTblMgr.PTR.Find(3).iHeroItemLvCost, mine.iGold);

			ItemEvolveView evolve = Screen<ItemEvolveView>("_pItemInfo", Item(112), "_pGrowTbl", ItemGrowTblMgr.PTR.Find(1));
			Send(() => Net.Item_RequestItemEnchantUp(112, Cb<NetworkMain.ReceiveEventRMI>(evolve, "_CbItemEnchantUp")));
			Assert.Equal(1, Item(112).iEnchant);
			Assert.Equal(Tester.Info.iGold, mine.iGold);

			// An exp potion fed to a mercenary.
			MercenaryInfo merc = InfoMgr.PTR.GetMercenaryInfo(201);
			int exp = merc.iExp, potions = Item(105).iCount;
			ExpPotionPopup potion = Screen<ExpPotionPopup>("_pMercInfo", merc, "_eSelectedPotionType", PotionType.ExpSmall);
			Send(() => Net.Item_RequestItemUseExpPotion(201, (int)PotionType.ExpSmall, 1, Cb<NetworkMain.ReceiveEventRMI>(potion, "_cbUseExpPotion")));
			Assert.Equal(potions - 1, Item(105).iCount);
			Assert.Equal(exp + GameServer.ExpPerPotion, merc.iExp);

			// The slot purchase popup.
			int slots = mine.iItemInventoryMax;
			PurchaseInvenSlotPopup buy = Screen<PurchaseInvenSlotPopup>("m_ePopupType", PurchaseInvenSlotPopup.ePopupType.INVENTORY, "m_cbUpdate", (System.Action)(() => { }));
			Send(() => Run(buy, "RequestInvenExpand"));
			Assert.Equal(slots + GameServer.SlotStep, mine.iItemInventoryMax);
			Assert.Equal(Tester.Info.iCash, mine.iCash);
		}

		[Fact]
		public void J20_SkillLevelUpAndEquip()
		{
			LoadAccount(Fx);
			int before = InfoMgr.PTR._lsSkillData.Find(s => s.iServerID == 401).iLevel;
			SkillLevelUpWidget widget = Screen<SkillLevelUpWidget>("_pSkillInfo", InfoMgr.PTR._lsSkillData.Find(s => s.iServerID == 401));
			Send(() => Run(widget, "C2SSkillLevelUp"));
			Assert.Equal(before + 1, InfoMgr.PTR._lsSkillData.Find(s => s.iServerID == 401).iLevel);
			Assert.Equal(Tester.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);

			HeroSkillSwap swap = Screen<HeroSkillSwap>();
			Send(() => Net.SkillEquip(1, 402, 0, 0, 0, Cb<NetworkMain.ReceiveEventObj>(swap, "cbSkillEquip")));
			Assert.Equal(10012, InfoMgr.PTR.GetHeroInfo(1).iSkill2Id);
			int r;
			Call<object>(cb => Net.SkillEquip(1, 402, 402, 0, 0, (x, p) => cb(x, p)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_SkillEquipFailed_DuplicateEquip, r);
		}

		[Fact]
		public void J21_MercenaryUnlockEnchantEvolveSell()
		{
			// Other jobs may have given the tester an archer already.
			lock (Fx.Server.SyncRoot)
			{
				Tester.Mercenaries.RemoveAll(x => x.iTableId == 103);
				Tester.Items.RemoveAll(i => i.iTableID == 1103);
			}
			Give(110, 1103, 12);
			LoadAccount(Fx);

			// The inventory's Use button on the archer's soul pieces.
			InvenView view = Screen<InvenView>("_selectedItemInfo", Item(110));
			Click(view, "onClickButtonEvent", "btnUse");
			MercenaryInfo merc = InfoMgr.PTR._lsMercenaryInfos.Find(x => x.iTableId == 103);
			Assert.NotNull(merc);
			Assert.Equal(2, Item(110).iCount);

			MercEnchantView enchant = Screen<MercEnchantView>("mMercData", merc);
			Send(() => Net.Character_RequestMercenaryEnchantUp(merc.iServerId, Cb<NetworkMain.ReceiveEventRMI>(enchant, "_CbMercEnchant")));
			Assert.Equal(1, merc.iEnchantLv);
			Assert.Equal(Tester.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);

			MercEvolveView evolve = Screen<MercEvolveView>("mMercData", merc);
			Send(() => Net.Character_RequestMercenaryGradeUp(merc.iServerId, Cb<NetworkMain.ReceiveEventRMI>(evolve, "CbRequestMercenaryEvolution")));
			Assert.Equal(2, InfoMgr.PTR.GetMercenaryInfo(merc.iServerId).iGrade);
			Assert.Equal(Tester.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);

			// A mercenary in a team is not sold; a free one is, and the list comes back whole.
			BundlingMercPanel bundle = Screen<BundlingMercPanel>("m_lsServerIdForBundling", new List<int> { 201 });
			Send(() => Run(bundle, "RequestMercenarySell"));
			Assert.NotNull(InfoMgr.PTR.GetMercenaryInfo(201));
			Set(bundle, "m_lsServerIdForBundling", new List<int> { merc.iServerId });
			Send(() => Run(bundle, "RequestMercenarySell"));
			Assert.Equal(Tester.Mercenaries.Count, InfoMgr.PTR._lsMercenaryInfos.Count);
			Assert.Null(InfoMgr.PTR.GetMercenaryInfo(merc.iServerId));
			Assert.Equal(Tester.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
		}

		[Fact]
		public void J22_TransformerUnlockEnchantEvolve()
		{
			LoadAccount(Fx);
			int cash = InfoMgr.PTR._kAccountInfo.iCash;
			TransformerManageNew manage = Screen<TransformerManageNew>();
			Send(() => Run(manage, "RequestUnlockTransformer", 2));
			Assert.Equal(cash - TransformerTblMgr.PTR.Find(2).iRubyPrice, InfoMgr.PTR._kAccountInfo.iCash);
			TransformerInfo trans = System.Linq.Enumerable.First(InfoMgr.PTR._dicTransformerInfos.Values, t => t.iTableId == 2);

			TransformerEnchantPopup enchant = Screen<TransformerEnchantPopup>("_pTransformerInfo", trans);
			Send(() => Net.Character_RequestTransEnchantUp(trans.iServerId, Cb<NetworkMain.ReceiveEventRMI>(enchant, "_CbEnchantTrans")));
			Assert.Equal(1, trans.iEnchantLv);

			TransformerEvolutionPopup evolve = Screen<TransformerEvolutionPopup>("_pTransformerInfo", InfoMgr.PTR._dicTransformerInfos[301]);
			Send(() => Net.Character_RequestTransGradeUp(301, Cb<NetworkMain.ReceiveEventRMI>(evolve, "CbRequestTransformerEvolution")));
			Assert.Equal(2, InfoMgr.PTR._dicTransformerInfos[301].iGrade);
			Assert.Equal(Tester.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
			int r;
			Call<ByteArray>(cb => Net.Character_RequestTransNew(2, (x, p) => cb(x, p)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_AddTransformerFailed_AlreadyExist, r);
		}

		[Fact]
		public void J23_TeamChangesAndBuffSlots()
		{
			LoadAccount(Fx);
			HeroListPopup heroes = Screen<HeroListPopup>("_iTeamDeckType", NetData.UTYPE_INFO_TEAM.WORLDBOSS, "_iSelectedHeroServerId", 2);
			Send(() => Run(heroes, "RequestHeroChange"));
			Assert.Equal(2, InfoMgr.PTR.GetTeamInfo(NetData.UTYPE_INFO_TEAM.WORLDBOSS).iHero);
			Set(heroes, "_iTeamDeckType", (int)eTEAM_TYPE.PVP);
			Send(() => Run(heroes, "RequestHeroChange"));
			Assert.Equal(2, InfoMgr.PTR.GetTeamInfo(NetData.UTYPE_INFO_TEAM.PVP).iHero);

			TeamManage team = Screen<TeamManage>("_iTeamDeckType", NetData.UTYPE_INFO_TEAM.FARM);
			Send(() => Net.BaseInfo_RequestTeamMercenaryChange(NetData.UTYPE_INFO_TEAM.FARM, 202, 0, Cb<NetworkMain.ReceiveEventObj>(team, "CbRequestMercenaryChange")));
			Assert.Equal(202, InfoMgr.PTR.GetTeamInfo(NetData.UTYPE_INFO_TEAM.FARM).GetMercIdByIndex(0));

			// Slot 3 stays locked until the slots are bought one by one.
			int r;
			Call<object>(cb => Net.EquipMercenaryForTeamBuff(1, 3, 202, (x, p) => cb(x, p)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_EquipMercenaryForTeamBuffFailed_NotOpen, r);
			int cash = InfoMgr.PTR._kAccountInfo.iCash;
			BuySuppoterSlotPopup buy = Screen<BuySuppoterSlotPopup>("_cb", (System.Action)(() => { }));
			Send(() => Run(buy, "RequestOpenSuppoterSlot"));
			Assert.Equal(cash - 2 * GameServer.SlotRuby, InfoMgr.PTR._kAccountInfo.iCash);
			Assert.Equal(0, InfoMgr.PTR.GetTeamInfo(1).lsTeamBuff[1]);
			Set(team, "_iTeamDeckType", 1);
			Send(() => Net.EquipMercenaryForTeamBuff(1, 2, 202, Cb<NetworkMain.ReceiveEventObj>(team, "_CbResultEnterSuppoter")));
			Assert.Equal(202, InfoMgr.PTR.GetTeamInfo(1).lsTeamBuff[1]);
		}
			[Fact]
		public void StatsFromTablesGearTeamBuffAndEnchant()
		{
			LoadAccount(Fx);
			try
			{
				// A mercenary grows by its grade's GrowVariable row per level, then by its enchant's grow row.
				GrowVariableTblMgr.PTR.Find(1).fstatus_hp = 10f;
				MercenaryTblMgr.PTR.Find(101).iinfo_grow_table_id = 1;
				MercenaryGrowTblMgr.PTR.Find(1).fstatus_hp = 20f;
				MercenaryInfo merc = new MercenaryInfo { iTableId = 101, iLv = 5, iEnchantLv = 1 };
				merc.CalculateStats();
				Assert.Equal((int)((int)(500 * (1f + 4 * 10f * 0.01f)) * 1.2f), merc.pStats.pMax.iHp);

				// A weapon held in both hands counts once.
				HeroInfo hero = InfoMgr.PTR.PlayHero();
				hero.pEquip = new EquipInfo { iWeaponL = 103, iWeaponR = 103, iArmor = 102 };
				hero.CalculateStats();
				Assert.Equal(Item(103).iHP + Item(102).iHP, hero.pStats.pEquip.iHp);
				Assert.Equal(1000 + Item(103).iHP + Item(102).iHP, hero.pStats.pMax.iHp);

				// A supporter's team-buff skill adds its percentage of the maximum.
				MercenaryTblMgr.PTR.Find(102).iskill_teambuff = 10011;
				SkillTblMgr.PTR.Find(10011).fm_status_hp = 10f;
				List<int> buff = InfoMgr.PTR.GetTeamInfo(1).lsTeamBuff;
				for (int i = 0; i < buff.Count; ++i) buff[i] = i == 0 ? 202 : 0;
				int max = hero.pStats.pMax.iHp;
				hero.SetCalcTeamBuffStats(1);
				Assert.Equal(max / 10, hero.pStats.pTeamBuff.iHp);
				Assert.Equal(max + max / 10, hero.pStats.pMax.iHp);

				// A transformer stands on the hero's maximum; each enchant step multiplies attack by its grow row.
				hero.CalculateStats();
				TransformerInfo trans = new TransformerInfo { iTableId = 1, iEnchantLv = 2 };
				trans.CalculateStats(hero.pStats);
				Assert.Equal(2000 + hero.pStats.pMax.iHp, trans.pStats.pMax.iHp);
				Assert.Equal((int)((int)((150 + hero.pStats.pMax.iPatk) * 1.1f) * 1.1f), trans.pStats.pMax.iPatk);
			}
			finally
			{
				// The tables are loaded once for the run; these cells are 0 in them.
				GrowVariableTblMgr.PTR.Find(1).fstatus_hp = MercenaryGrowTblMgr.PTR.Find(1).fstatus_hp = SkillTblMgr.PTR.Find(10011).fm_status_hp = 0f;
				MercenaryTblMgr.PTR.Find(101).iinfo_grow_table_id = MercenaryTblMgr.PTR.Find(102).iskill_teambuff = 0;
			}
		}
	}
}
