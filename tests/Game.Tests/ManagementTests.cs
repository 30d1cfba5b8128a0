using System.Collections.Generic;
using System.Linq;
using Nettention.Proud;
using StandInServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>J16 to J23: inventory, gear, items, skills, mercenaries, transformers and teams, from the
	/// lobby's menu through the registered views; the stand-in's table-driven answers through NetworkMain.</summary>
	public class ManagementTests : GameTest
	{
		public ManagementTests(GameFixture fx) : base(fx) { }

		const string Inven = "LobbyNGUIRoot/Cam03.UI/uirootinvenpanel/invenview/";
		const string Yes = "LobbyNGUIRoot/Cam06.Message/QuestionBox/TwoButtonContainer/btn_positive";
		const string Msg = "LobbyNGUIRoot/Cam06.Message/MessageBox/lb_msg";
		static NetworkMain Net { get { return NetworkMain.Instance; } }
		Account Tester { get { return Fx.Server.Accounts["tester"]; } }

		/// <summary>Gives the tester an item on the server before the program loads the account.</summary>
		void Give(int sid, int table, int count = 1, int hp = 0)
		{
			lock (Fx.Server.SyncRoot)
				if (!Tester.Items.Exists(i => i.iServerId == sid)) Tester.Items.Add(new ItemInfo { iServerId = sid, iTableID = table, iCount = count, iLv = 1, iHP = hp });
		}

		/// <summary>The seed's gold and rubies back (other tests of the class spend them), then the lobby.</summary>
		void SeededLobby()
		{
			lock (Fx.Server.SyncRoot) { Tester.Info.iGold = 50000; Tester.Info.iCash = 300; }
			EnterLobby();
		}

		/// <summary>The lobby, then the inventory from the menu's button.</summary>
		static void OpenInventory()
		{
			EnterLobby();
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnInventory");
			Assert.NotNull(Program.Find(Inven + "InventorySlot/Grid"));
		}

		/// <summary>Taps the inventory slot that shows the item with that server id.</summary>
		static void Pick(int sid)
		{
			foreach (ItemSlot slot in Program.Find(Inven + "InventorySlot/Grid").GetComponentsInChildren<ItemSlot>())
				if (slot.GetItemInfo() != null && slot.GetItemInfo().iServerId == sid)
				{
					Program.Command("click " + Inven + "InventorySlot/Grid/" + slot.name);
					return;
				}
			Assert.Fail("no slot shows item " + sid);
		}

		static string Text(string path) { return Program.Find(path).GetComponent<UILabel>().text; }

		static ItemInfo Item(int sid) { return InfoMgr.PTR.GetItemInfoFromServerId(sid); }

		[Fact]
		public void J16_InventoryTabsSortsAndItemInfo()
		{
			OpenInventory();
			Assert.Equal(InfoMgr.PTR._lsItemInfos.Count + "/" + InfoMgr.PTR._kAccountInfo.iItemInventoryMax, Text(Inven + "TotalItemCount/lbCount"));
			// Worn gear is pinned first: the first slot shows the hero's armor or sword.
			ItemInfo first = Program.Find(Inven + "InventorySlot/Grid/Item 0-0").GetComponent<ItemSlot>().GetItemInfo();
			Assert.True(InfoMgr.PTR.CheckHeroEquipItem(first.iServerId));

			// The consumables tab lists fewer slots than all items.
			int all = Program.Find(Inven + "InventorySlot/Grid").transform.childCount;
			Program.Command("click " + Inven + "TopCategoryTabs/Tab_5");
			Assert.True(Program.Find(Inven + "InventorySlot/Grid").transform.childCount < all);
			Program.Command("click " + Inven + "TopCategoryTabs/Tab_0");

			Program.Command("click " + Inven + "DetailSort");
			Program.Command("click " + Inven + "DetailSort/DetailSortList/lbAscendingLevelSort");
			Assert.Equal("txt_ascending_level_sort", Text(Inven + "DetailSort/lbSelectedSort"));

			// A tapped item's name and the item table's sell price.
			Pick(111);
			Assert.Equal("Iron Helm", Text(Inven + "ItemInfo/ItemData/EquipItemLables/lbItemName"));
			Assert.Equal(ItemTblMgr.PTR.Find(21130362).iinfo_sell_price.ToString(), Text(Inven + "ItemInfo/ItemData/lbSellPriceValue"));
		}

		[Fact]
		public void J17_EquipAHelmFromTheInventory()
		{
			OpenInventory();
			HeroInfo hero = InfoMgr.PTR.PlayHero();
			int hp = hero.pStats.pMax.iHp;

			// The spare seed Iron Helm 111 (J18 sells or decomposes 113 to 116) has the figures the server gives it:
			// its row's 50 HP at level 1, times 1.1 (Define row 1: 0.1 a level), 55.
			Pick(111);
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnEquip");
			Assert.Equal("msg_item_equip_completed", Text(Msg));
			Assert.Equal(111, hero.pEquip.iHelm);
			Assert.Equal(hp + 55, hero.pStats.pMax.iHp);

			// The message's OK opens the hero screen, whose status shows the new maximum.
			Program.Command("click LobbyNGUIRoot/Cam06.Message/MessageBox/btn_ok");
			Assert.Equal((hp + 55).ToString(), Text("LobbyNGUIRoot/Cam03.UI/teammgmt/HeroStatus/Status/Value/lbHealthPoint"));
			Assert.Equal(111, Tester.Heroes[0].pEquip.iHelm);

			// Released from the inventory: the helm comes off the hero it was worn by.
			Program.Command("back");
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnInventory");
			Pick(111);
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnRelease");
			Assert.Equal(0, Tester.Heroes[0].pEquip.iHelm);
			Assert.Equal(0, hero.pEquip.iHelm);
			Assert.Equal(hp, hero.pStats.pMax.iHp);

			// A part the hero has no slot for is refused.
			int r;
			Call<int>(cb => Net.Character_RequestHeroEquip(1, 9, 101, x => cb(x, 0)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_HeroEquipItem_PartsNotMatch, r);
		}

		[Fact]
		public void J17_AMercenaryWearsAHelmFromItsDetailThenSwapsIt()
		{
			lock (Fx.Server.SyncRoot) Tester.Mercenaries.Find(m => m.iServerId == 201).pEquip = new EquipInfo();
			Give(161, 21131362, 1, 60);
			SeededLobby();
			OpenMercenary("Swordsman");
			const string Right = Front + "FrontUI/AnchorRightBtm/", Hp = Front + "FrontUI/AnchorLeft/Status/lbStatus01";
			int hp = int.Parse(Text(Hp));

			// The empty helm slot lists the free mercenary helms: the first (server id 160, 40 HP), confirmed, is worn.
			Program.Command("click " + Right + "Equipments/Slot_Helm");
			Program.Command("click " + Right + "Inventory/ScrollView/Grid/itemslot");
			Program.Command("click " + Yes);
			Assert.Equal(160, InfoMgr.PTR.GetMercenaryInfo(201).pEquip.iHelm);
			Assert.Equal((hp + 40).ToString(), Text(Hp));

			// The worn helm's info: its equip button lists the other helm, whose swap popup shows the gain.
			Program.Command("click " + Right + "Equipments/Slot_Helm");
			Program.Command("click " + Right + "EquipInfo/Buttons/btnEquip");
			Program.Command("click " + Right + "Inventory/ScrollView/Grid/itemslot");
			Assert.Equal("60 (+20)", Text("LobbyNGUIRoot/Cam06.Message/equipitempopup/Stats/lbAfterStatus03"));
			Program.Command("click LobbyNGUIRoot/Cam06.Message/equipitempopup/Buttons/btnOk");
			Assert.Equal((hp + 60).ToString(), Text(Hp));
			Assert.Equal(0, Item(160).lEquipHeroID);
			Assert.Equal(161, Tester.Mercenaries.Find(m => m.iServerId == 201).pEquip.iHelm);

			int r;
			Call<ByteArray>(cb => Net.Character_RequestMercenaryEquip(201, (int)PartsNew.Helem, 999, (x, p) => cb(x, p)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_MercenaryEquipFailed_ItemNotFound, r);
		}

		[Fact]
		public void J17_AMercenaryHelmEquippedFromTheInventoryGoesOnTheMercenaryPicked()
		{
			lock (Fx.Server.SyncRoot) Tester.Mercenaries.Find(m => m.iServerId == 201).pEquip = new EquipInfo();
			Give(162, 21131362, 1, 60);
			SeededLobby();
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnInventory");
			Pick(162);
			// Equip opens the mercenary list; the row picked wears the helm, its detail counting the helm's HP.
			OpenMercenary("Swordsman", Inven + "ItemInfo/Buttons/btnEquip");
			MercenaryInfo merc = InfoMgr.PTR.GetMercenaryInfo(201);
			Assert.Equal(162, merc.pEquip.iHelm);
			Assert.Equal(162, Tester.Mercenaries.Find(m => m.iServerId == 201).pEquip.iHelm);
			Assert.Equal(201, Item(162).lEquipHeroID);
			Assert.Equal(60, merc.pStats.pEquip.iHp);
			Assert.Equal(merc.pStats.pMax.iHp.ToString(), Text(Front + "FrontUI/AnchorLeft/Status/lbStatus01"));
		}

		[Fact]
		public void J18_SellAtTheTablePriceDecomposeAndRefuseWornGear()
		{
			OpenInventory();
			int gold = InfoMgr.PTR._kAccountInfo.iGold;

			Pick(116);
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnSell");
			Program.Command("click " + Yes);
			Assert.Equal(gold + ItemTblMgr.PTR.Find(21130362).iinfo_sell_price, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(Tester.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Null(Item(116));

			// Decomposing gives the item table's destroy result (71) to the stack held.
			int pieces = Item(121).iCount;
			Pick(115);
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnDecompose");
			Program.Command("click " + Yes);
			Assert.Null(Item(115));
			Assert.Equal(pieces + 1, Item(121).iCount);

			// A consumable has no destroy result: the code's message, nothing sent.
			Pick(104);
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnDecompose");
			Assert.Equal("msg_impossible_decomposition", Text(Msg));

			// Worn armor: the server refuses the sale and the screen says so.
			Pick(102);
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnSell");
			Program.Command("click " + Yes);
			Assert.Equal("eSE_ItemSellFailed", Text(Msg));
			Assert.NotNull(Item(102));

			// The quantity popup is reused: the amount raised on one stack is not the next item's start.
			const string Amount = "LobbyNGUIRoot/Cam06.Message/itemsellpopup/ItemInfo/lbAmount";
			Program.Command("click LobbyNGUIRoot/Cam06.Message/MessageBox/btn_ok");
			Pick(104);
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnSell");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/itemsellpopup/Buttons/btnMax");
			Assert.Equal(Item(104).iCount + "/" + Item(104).iCount, Text(Amount));
			Program.Command("back");
			Pick(106);
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnSell");
			Assert.Equal("0/" + Item(106).iCount, Text(Amount));
			Program.Command("back");
		}

		[Fact]
		public void J18_BulkSaleOfTheChosenItemsAtTheirTablePrices()
		{
			Give(117, 21130362);
			OpenInventory();
			int gold = InfoMgr.PTR._kAccountInfo.iGold, count = InfoMgr.PTR._lsItemInfos.Count;
			Program.Command("click " + Inven + "TotalItemCount/btnBundling");
			// With nothing chosen the sale button stays dimmed and nothing opens.
			Program.Command("click " + Inven + "SaleByBulkItem/btnSell");
			Assert.Null(Program.Find(Inven + "SaleByBulkItem/CheckSaleItemPopup"));
			// A refused sale (the server no longer has the item) lifts the popup's dim, so Cancel closes it.
			lock (Fx.Server.SyncRoot) Tester.Items.RemoveAll(i => i.iServerId == 117);
			Pick(117);
			Program.Command("click " + Inven + "SaleByBulkItem/btnSell");
			Program.Command("click " + Inven + "SaleByBulkItem/CheckSaleItemPopup/Buttons/btnOk");
			Assert.Equal(eSE_TYPE.eSE_ItemSellFailed_NotExist.ToString(), Text(Msg));
			Assert.Null(Program.Find(Inven + "SaleByBulkItem/CheckSaleItemPopup/DimButtons"));
			Program.Command("click LobbyNGUIRoot/Cam06.Message/MessageBox/btn_ok");
			Program.Command("click " + Inven + "SaleByBulkItem/CheckSaleItemPopup/Buttons/btnCancel");
			Assert.Null(Program.Find(Inven + "SaleByBulkItem/CheckSaleItemPopup"));
			Pick(117);
			Pick(113);
			Pick(114);
			int price = 2 * ItemTblMgr.PTR.Find(21130362).iinfo_sell_price;
			Assert.Equal(price.ToString(), Text(Inven + "SaleByBulkItem/SellingPrice/lbValue"));
			Program.Command("click " + Inven + "SaleByBulkItem/btnSell");
			Program.Command("click " + Inven + "SaleByBulkItem/CheckSaleItemPopup/Buttons/btnOk");
			Assert.Equal(gold + price, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(Tester.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(count - 2, InfoMgr.PTR._lsItemInfos.Count);
			Assert.DoesNotContain(Tester.Items, i => i.iServerId == 113 || i.iServerId == 114);
		}

		[Fact]
		public void J19_LevelUpEnchantCombineAndSlotsFromTheInventory()
		{
			lock (Fx.Server.SyncRoot) { Tester.Info.iGold = 50000; Tester.Info.iCash = 300; }
			OpenInventory();
			AccountInfo mine = InfoMgr.PTR._kAccountInfo;
			int gold = mine.iGold, stones = Item(120).iCount;
			Pick(112);
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnLevelUp");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/itemlvupview/btnLevelUp");
			Assert.Equal(2, Item(112).iLv);
			Assert.Equal(gold - ItemLevelTblMgr.PTR.Find(2).iHeroItemLvCost, mine.iGold);
			Program.Command("click LobbyNGUIRoot/Cam06.Message/itemlvupview/Base/spFadeBg");

			gold = mine.iGold;
			int pdef = Item(112).iDefense_Physical, hp = Item(112).iHP;
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnEnchant");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/itemevolveview/btnOk");
			ItemGrowTbl grow = InfoMgr.PTR.GetItemGrowTbl(21130362, 1);
			Assert.Equal(1, Item(112).iEnchant);
			Assert.Equal(gold - grow.ienchant_need_gold, mine.iGold);
			Assert.Equal(stones - grow.ienchant_starstone_amount, Tester.Items.Find(i => i.iServerId == 120).iCount);
			Assert.Equal(Tester.Info.iGold, mine.iGold);
			// +1 raises the helm's figures (its table row at its level, times enchant row 1).
			Assert.True(Item(112).iDefense_Physical > pdef && Item(112).iHP > hp);
			Program.Command("click LobbyNGUIRoot/Cam06.Message/resultpopup/spTouchBg");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/itemevolveview/Base/spFadeBg");

			// Combining below the item's enchant limit, with no materials: the code's lack message.
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnCombine");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/itemcombinepopup/btnCombine");
			Assert.Equal(Localize.Get("msg_lack_of_material") + "\n" + Localize.Get("msg_enchant_is_low_level"), Text(Msg));
			Program.Command("click LobbyNGUIRoot/Cam06.Message/MessageBox/btn_ok");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/itemcombinepopup/spFadeBg");

			// Six more item slots for 100 rubies, as PurchaseInvenSlotPopup shows.
			int slots = InfoMgr.PTR._kAccountInfo.iItemInventoryMax, cash = InfoMgr.PTR._kAccountInfo.iCash;
			Program.Command("click " + Inven + "TotalItemCount/btnPlus");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/purchaseinvenslotpopup/btnOk");
			Assert.Equal(slots + GameServer.SlotStep, InfoMgr.PTR._kAccountInfo.iItemInventoryMax);
			Assert.Equal(cash - GameServer.SlotRuby, InfoMgr.PTR._kAccountInfo.iCash);
			Assert.EndsWith("/" + InfoMgr.PTR._kAccountInfo.iItemInventoryMax, Text(Inven + "TotalItemCount/lbCount"));
		}

		[Fact]
		public void J19_TheWornArmoursLevelUpShowsItsPromisedFiguresOnTheHeroScreen()
		{
			lock (Fx.Server.SyncRoot) { ItemInfo armour = Tester.Items.Find(i => i.iServerId == 102); armour.iLv = 1; armour.iEnchant = 0; armour.iHP = 50; armour.iDefense_Physical = 10; }
			SeededLobby();
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnInventory");
			int hp = InfoMgr.PTR.PlayHero().pStats.pMax.iHp;
			Pick(102);
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnLevelUp");
			const string Lvup = "LobbyNGUIRoot/Cam06.Message/itemlvupview/";
			string pdef = Text(Lvup + "Info/lbAfterStatus01"), itemHp = Text(Lvup + "Info/lbAfterStatus03");
			Program.Command("click " + Lvup + "btnLevelUp");
			Program.Command("click " + Lvup + "Base/spFadeBg");
			Assert.Equal(pdef, Item(102).iDefense_Physical.ToString());
			Assert.Equal(itemHp, Item(102).iHP.ToString());
			Assert.True(Item(102).iHP > 50);

			// Two enchant steps: each raises the armour's defence and HP to the figures the enchant screen previewed.
			const string Evolve = "LobbyNGUIRoot/Cam06.Message/itemevolveview/";
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnEnchant");
			for (int step = 1; step <= 2; ++step)
			{
				pdef = Text(Evolve + "Info/lbAfterStatus01"); itemHp = Text(Evolve + "Info/lbAfterStatus03");
				Assert.True(int.Parse(pdef) > Item(102).iDefense_Physical && int.Parse(itemHp) > Item(102).iHP);
				Program.Command("click " + Evolve + "btnOk");
				Assert.Equal(step, Item(102).iEnchant);
				Assert.Equal(pdef + " " + itemHp, Item(102).iDefense_Physical + " " + Item(102).iHP);
				Program.Command("wait 2");
				Program.Command("click LobbyNGUIRoot/Cam06.Message/resultpopup/spTouchBg");
			}
			Program.Command("click " + Evolve + "Base/spFadeBg");

			// The hero screen (the menu's hero button) counts the armour's new figures.
			Program.Command("back");
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnHero");
			Assert.Equal((hp - 50 + Item(102).iHP).ToString(), Text("LobbyNGUIRoot/Cam03.UI/teammgmt/HeroStatus/Status/Value/lbHealthPoint"));
		}

		[Fact]
		public void J19_AMercenaryHelmsEnchantFromTheInventoryTakesThePreviewedStonesAndGold()
		{
			Give(163, 21131362, 1, 60);
			SeededLobby();
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnInventory");
			Pick(163);
			// Mercenary gear reads the ItemGrow rows of equip type 0: two steps, each taking the stones and gold
			// the enchant screen shows and giving the helm the enchant and figures it previews (no labels for a
			// helm's category, so the figures are the screen's own CalcMercEquipStatus of the next enchant).
			const string Evolve = "LobbyNGUIRoot/Cam06.Message/itemevolveview/";
			Program.Command("click " + Inven + "ItemInfo/Buttons/btnEnchant");
			for (int step = 1; step <= 2; ++step)
			{
				string[] stones = Text(Evolve + "Material/lbMaterialCnt").Split('/');
				int gold = InfoMgr.PTR._kAccountInfo.iGold, price = int.Parse(Text(Evolve + "Info/lbPrice"));
				string after = Text(Evolve + "Info/AfterItemSlotPivot/itemslot/lbEnchant");
				StatsType st = new StatsType();
				new EquipInfo().CalcMercEquipStatus(Item(163), Item(163).iLv, step, ref st);
				Program.Command("click " + Evolve + "btnOk");
				Assert.Equal(after, "+" + Item(163).iEnchant);
				Assert.Equal(gold - price, InfoMgr.PTR._kAccountInfo.iGold);
				Assert.Equal(Tester.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
				Assert.Equal(int.Parse(stones[0]) - int.Parse(stones[1]), Tester.Items.Find(i => i.iServerId == 120).iCount);
				Assert.Equal(st.iPdef + " " + st.iHp, Item(163).iDefense_Physical + " " + Item(163).iHP);
				Assert.Equal(st.iPdef + " " + st.iHp, Text(Inven + "ItemInfo/ItemData/EquipItemLables/lbStatusValue1") + " " + Text(Inven + "ItemInfo/ItemData/EquipItemLables/lbStatusValue3"));
				Program.Command("wait 2");
				Program.Command("click LobbyNGUIRoot/Cam06.Message/resultpopup/spTouchBg");
			}
			Assert.Equal(2, Item(163).iEnchant);
		}

		[Fact]
		public void J19_CombineMakesTheRowsNextGradeAndLimitsAreRefused()
		{
			for (int sid = 150; sid < 155; ++sid) Give(sid, 21130362);
			SeededLobby();
			int r;
			Call<ByteArray>(cb => Net.Item_RequestItemCompound(150, 151, 152, 153, 154, (x, p) => cb(x, p)), out r);
			Assert.Equal(0, r);
			Assert.Contains(Tester.Items, i => i.iTableID == ItemTblMgr.PTR.Find(21130362).iNextGradeID);
			Call<ByteArray>(cb => Net.Item_RequestItemLevelUp(112, 11, (x, p) => cb(x, p)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_ItemLevelFailed_LevelError, r);

			// Too little gold: refused, nothing taken.
			lock (Fx.Server.SyncRoot) Tester.Info.iGold = 10;
			Call<ByteArray>(cb => Net.Item_RequestItemEnchantUp(112, (x, p) => cb(x, p)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_ItemEnchantUpFailed_LimitGold, r);
			Assert.Equal(10, Tester.Info.iGold);
		}

		[Fact]
		public void J20_SkillLevelUpCostsItsLevelRow()
		{
			SeededLobby();
			// The hero screen's skill button opens the skill list: a row a skill of the played hero, priced
			// from its level row.
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnHero");
			Program.Command("click LobbyNGUIRoot/Cam03.UI/teammgmt/HeroStatus/Buttons/btnSkill");
			string list = Program.Show();
			// The hero's first skill heads the list, then the six skills the hero's row gives the tester.
			Assert.Equal(7, Program.Find("LobbyNGUIRoot/Cam06.Message/heroskillmanager/HeroSkillLevelUp/ScrollView/Grid").transform.childCount);
			Assert.Contains("skilllevelupwidget#2/lbPrice \"" + HeroSkillManager.GetSkillLevelUpCost(new NetSkillData { iTableID = 10011, iLevel = 2 }) + "\"", list);

			// The row's upgrade button, then the popup's OK: the row's level and the top bar's gold change.
			const string Skills = "LobbyNGUIRoot/Cam06.Message/heroskillmanager/";
			int gold = InfoMgr.PTR._kAccountInfo.iGold;
			int cost = HeroSkillManager.GetSkillLevelUpCost(new NetSkillData { iTableID = 10011, iLevel = 2 });
			Program.Command("click " + Skills + "HeroSkillLevelUp/ScrollView/Grid/skilllevelupwidget#2/btnUpgrade");
			Program.Command("click " + Skills + "HeroSkillLevelUpPopup/btnOk");
			string after = Program.Show();
			Assert.Contains("skilllevelupwidget#2/lbLvAndName \"[D2D2D2]LV.2[-]", after);
			Assert.Contains("99.TopBarPanel/m_lbGold \"" + (gold - cost) + "\"", after);
			Assert.Equal(gold - cost, Tester.Info.iGold);
			int r;
			Call<object>(cb => Net.SkillEquip(1, 402, 402, 0, 0, (x, p) => cb(x, p)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_SkillEquipFailed_DuplicateEquip, r);
		}

		[Fact]
		public void J20_HeroSelectPlaysTheOtherHero()
		{
			const string Select = "LobbyNGUIRoot/Cam03.UI/heroselect/";
			TeamInfo team = Tester.Teams.Find(t => t.iIndex == 1);
			try
			{
				// The hero screen's change button: the played hero's card dims the select button, Coon's card undims it.
				SeededLobby();
				Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnHero");
				Program.Command("click LobbyNGUIRoot/Cam03.UI/teammgmt/HeroEquipments/btnHeroChange");
				Assert.NotNull(Program.Find(Select + "btnSelect/spDim"));
				Program.Command("click " + Select + "ScrollView/Grid/CoonCard");
				Assert.Null(Program.Find(Select + "btnSelect/spDim"));
				Program.Command("click " + Select + "btnSelect");
				Assert.Equal(2, team.iHero);
				Assert.Equal(2, InfoMgr.PTR.GetTeamInfo(1).iHero);
				Assert.Equal("Lv.3", Text("LobbyNGUIRoot/Cam03.UI/teammgmt/HeroEquipments/HeroSlot/lbLevel"));
			}
			finally
			{
				lock (Fx.Server.SyncRoot) team.iHero = 1;
			}
		}

		[Fact]
		public void J20_TheChampionBuysCoonFromItsLockedCard()
		{
			const string Select = "LobbyNGUIRoot/Cam03.UI/heroselect/";
			Account champion = Fx.Server.Accounts["champion"];
			try
			{
				// The champion owns only Noo: Coon's lock sells it for a hundred rubies; the same hero again is refused.
				lock (Fx.Server.SyncRoot) { champion.Heroes.RemoveAll(h => h.iTableId == 2); champion.Info.iCash = 200; }
				EnterLobby("champion", "champion1");
				Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnHero");
				Program.Command("click LobbyNGUIRoot/Cam03.UI/teammgmt/HeroEquipments/btnHeroChange");
				Program.Command("click " + Select + "ScrollView/Grid/CoonCard/Lock/btnBuyCoon");
				Assert.Equal("100", Text(Select + "HeroUnlockPopup/lbPrice"));
				Program.Command("click " + Select + "HeroUnlockPopup/Buttons/btnOk");
				Assert.Equal(100, InfoMgr.PTR._kAccountInfo.iCash);
				Assert.NotNull(InfoMgr.PTR.GetHeroInfoFromTableId(2));
				Assert.Contains(champion.Heroes, h => h.iTableId == 2);
				int r = -1;
				Net.Character_RequestHeroNew(2, (res, cash, list) => r = res);
				Assert.True(Wait(() => r != -1));
				Assert.Equal((int)eSE_TYPE.eSE_NewHeroAddFailed, r);
			}
			finally
			{
				lock (Fx.Server.SyncRoot) { champion.Heroes.RemoveAll(h => h.iTableId == 2); champion.Info.iCash = 200; }
			}
		}

		[Fact]
		public void J23_TheTeamsChangePopupsOnTheStoryAndTowerDecks()
		{
			TeamInfo story = Tester.Teams.Find(t => t.iIndex == NetData.UTYPE_INFO_TEAM.PVE), tower = Tester.Teams.Find(t => t.iIndex == NetData.UTYPE_INFO_TEAM.INFINITE);
			lock (Fx.Server.SyncRoot)
				if (!Tester.Transformers.Exists(t => t.iServerId == 2)) Tester.Transformers.Add(new TransformerInfo { iServerId = 2, iTableId = 21, iGrade = 1 });
			const string Team = "LobbyNGUIRoot/Cam03.UI/teammanage/", List = "LobbyNGUIRoot/Cam06.Message/merclistpopup/";
			try
			{
				SeededLobby();
				Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnTeam");
				Assert.Equal("Story Team", Text(Team + "ActiveTeam/Base/lbTitle"));

				// The hero list: Coon for Noo.
				Program.Command("click " + Team + "ActiveTeam/Hero/spHeroIcon");
				Program.Command("click " + Team + "CharacterInfo/btnChange");
				Program.Command("click LobbyNGUIRoot/Cam06.Message/herolistpopup/ScrollView/Grid/CoonWidget");
				Program.Command("click LobbyNGUIRoot/Cam06.Message/herolistpopup/btnSelect");
				Assert.Equal(2, story.iHero);
				Assert.StartsWith("LV.3", Text(Team + "ActiveTeam/Hero/lbHeroLevelName"));

				// The transformer list: its second card (Sonokong, table 21) for Elizabeth.
				Program.Command("click " + Team + "ActiveTeam/Slots/SlotTransformer/ItemSlotPivot/SlotTransformer");
				Program.Command("click " + Team + "CharacterInfo/btnChange");
				Program.Command("click LobbyNGUIRoot/Cam06.Message/transformerlistpopup/ScrollView/Grid/TransformerListPopupWidget(Clone)#2");
				Program.Command("click LobbyNGUIRoot/Cam06.Message/transformerlistpopup/btnOk");
				Assert.Equal(21, Tester.Transformers.Find(t => t.iServerId == story.iTransformer).iTableId);
				Assert.Equal("Sonokong", Text(Team + "CharacterInfo/lbName"));

				// The mercenary list: the member chosen again leaves the team, then takes the first buff slot.
				Program.Command("click " + Team + "ActiveTeam/Slots/SlotMerc01/ItemSlotPivot/SlotMerc01");
				Program.Command("click " + Team + "CharacterInfo/btnChange");
				int merc = Program.Find(List + "ReuseScrollView/Grid/ItemSlot(Clone)").GetComponent<ItemSlot>().GetMercenaryInfo().iServerId;
				Program.Command("click " + List + "ReuseScrollView/Grid/ItemSlot(Clone)");
				Program.Command("click " + List + "btnOk");
				Assert.DoesNotContain(merc, story.lsMercenary);
				Program.Command("click " + Team + "Suppoters/Slots/Supporter1st");
				// The buff list skips the kind still in the team, so its one cell is the freed member, without the team's mark.
				Assert.Equal(merc, Program.Find(List + "ReuseScrollView/Grid/ItemSlot(Clone)").GetComponent<ItemSlot>().GetMercenaryInfo().iServerId);
				Assert.Null(Program.Find(List + "ReuseScrollView/Grid/ItemSlot(Clone)/spEquip"));
				Program.Command("click " + List + "ReuseScrollView/Grid/ItemSlot(Clone)");
				Program.Command("click " + List + "btnOk");
				Assert.Equal(merc, story.lsTeamBuff[0]);
				Assert.NotNull(Program.Find(Team + "Suppoters/Slots/Supporter1st/Labels/lbGrade"));

				// The tower's deck from its lobby: an empty slot opens the list, whose OK does nothing until one is chosen.
				Program.Command("back");
				Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btn_fight");
				Program.Command("click LobbyNGUIRoot/Cam03.UI/uistadiumpanel/btnInfiniteDungeon");
				Program.Command("click LobbyNGUIRoot/Cam03.UI/uiinfinitydungeonlobby/Buttons/btnTeam");
				Assert.Equal("Infinity Team", Text(Team + "ActiveTeam/Base/lbTitle"));
				Program.Command("click " + Team + "ActiveTeam/Slots/SlotMerc01/ItemSlotPivot/SlotMerc01");
				Program.Command("click " + List + "btnOk");
				Assert.NotNull(Program.Find(List + "btnOk"));
				Program.Command("click " + List + "ReuseScrollView/Grid/ItemSlot(Clone)");
				Program.Command("click " + List + "btnOk");
				Assert.NotEqual(0, tower.lsMercenary[0]);
			}
			finally
			{
				lock (Fx.Server.SyncRoot)
				{
					story.iHero = 1; story.iTransformer = 1; story.lsMercenary[0] = 201; story.lsMercenary[1] = 202; story.lsTeamBuff[0] = 0;
					tower.lsMercenary[0] = tower.lsMercenary[1] = 0;
					Tester.Transformers.RemoveAll(t => t.iServerId == 2);
				}
			}
		}

		const string Merc = "LobbyNGUIRoot/Cam03.UI/xx.uirootmercmanagepanel/";
		const string Front = Merc + "mFrontCamera/";

		/// <summary>The mercenary list from the menu's button (or another), then the detail of the row showing that name.</summary>
		static void OpenMercenary(string name, string via = "LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnMercenary")
		{
			Program.Command("click " + via);
			foreach (Transform row in Program.Find(Merc + "merclistview/ScrollView/Grid").transform)
				if (row.gameObject.activeSelf && Text(Merc + "merclistview/ScrollView/Grid/" + row.name + "/lbName") == name)
				{
					Program.Command("click " + Merc + "merclistview/ScrollView/Grid/" + row.name);
					Assert.Equal(name, Text(Front + "FrontUI/AnchorRightBtm/lbName"));
					return;
				}
			Assert.Fail("no row shows " + name);
		}

		[Fact]
		public void J21_MercenaryDetailEnchantThenEvolveAndFusionRefused()
		{
			SeededLobby();
			OpenMercenary("Swordsman");
			// Enchanting takes the grow row's gold and souls, and the result popup shows the step.
			MercenaryGrowTbl grow = MercenaryGrowTblMgr.PTR.Find(MercenaryTblMgr.PTR.Find(101).iinfo_grow_table_id);
			int gold = InfoMgr.PTR._kAccountInfo.iGold, souls = Tester.Items.Find(i => i.iTableID == 72).iCount;
			Program.Command("click " + Front + "FrontUI/AnchorLeft/Summary/btn_enchant");
			// The enchant screen previews a higher HP (grow row 1's percent), and the detail then shows it.
			string hp = Text(Front + "mercenchantview/Status/After/lbStatus1");
			Assert.True(int.Parse(hp) > int.Parse(Text(Front + "mercenchantview/Status/Before/lbStatus1")));
			Program.Command("click " + Front + "mercenchantview/btnEnchant");
			Assert.Equal("1", Text("LobbyNGUIRoot/Cam06.Message/resultpopup/Enchant/EnchantUp/lbAfterValue"));
			Assert.Equal(1, Tester.Mercenaries.Find(m => m.iServerId == 201).iEnchantLv);
			Assert.Equal(gold - grow.ienchant_need_gold, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(souls - grow.iitem_base_amount, Tester.Items.Find(i => i.iTableID == 72).iCount);
			Program.Command("click LobbyNGUIRoot/Cam06.Message/resultpopup/spTouchBg");
			Program.Command("click " + Front + "mercenchantview/Base/spBgFade");
			Assert.Equal(hp, Text(Front + "FrontUI/AnchorLeft/Status/lbStatus01"));

			// Below the maximum level and enchant, evolving opens the help popup and sends nothing.
			Program.Command("click " + Front + "FrontUI/AnchorLeft/Summary/btn_evolve");
			Program.Command("click " + Front + "mercevolveview/btnEvolution");
			Assert.Equal("Swordsman", Text("LobbyNGUIRoot/Cam06.Message/helppopup/Evolve/lbName"));
			Assert.Equal(101, Tester.Mercenaries.Find(m => m.iServerId == 201).iTableId);

			// The fusion popup's skill tabs each show their skill's next-level gold (MercenarySkillLevel row): the
			// user skill 30002 at level 1 its level-2 cost, the auto tab (the swordsman's row names none) nothing.
			const string Fusion = "LobbyNGUIRoot/Cam06.Message/mercenaryfusionpopup/";
			Program.Command("click LobbyNGUIRoot/Cam06.Message/helppopup/btnOk");
			Program.Command("click " + Front + "mercevolveview/Base/spBgFade");
			Program.Command("click " + Front + "FrontUI/AnchorRightBtm/Transcend/btnFusion");
			string next = MercenarySkillLevelTblMgr.PTR.LISTS.Values.First(r => r.iSkill_id == 30002).iLv2_GoldCost.ToString();
			Assert.Equal(next, Text(Fusion + "MercInfo/lbCost"));
			Program.Command("click " + Fusion + "MercInfo/SkillUpgrades/SkillInfo1");
			Assert.Equal("0", Text(Fusion + "MercInfo/lbCost"));
			Program.Command("click " + Fusion + "MercInfo/SkillUpgrades/SkillInfo2");
			Assert.Equal(next, Text(Fusion + "MercInfo/lbCost"));
		}

		[Fact]
		public void J21_SellAFreeMercenaryNotOneInATeamThenRebirthItFromItsSouls()
		{
			lock (Fx.Server.SyncRoot)
				if (!Tester.Mercenaries.Exists(m => m.iTableId == 103)) Tester.Mercenaries.Add(new MercenaryInfo { iServerId = 240, iTableId = 103, iGrade = 1, iLv = 1 });
			SeededLobby();
			OpenMercenary("Priest");
			Program.Command("click " + Front + "FrontUI/AnchorRightBtm/Transcend/btnSell");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/purchasesaleswithslotpopup/Buttons/btnSell");
			Assert.Equal("eSE_MercenaryInfomationError", Text(Msg));
			Assert.NotNull(InfoMgr.PTR.GetMercenaryInfo(202));
			Program.Command("click LobbyNGUIRoot/Cam06.Message/MessageBox/btn_ok");
			Program.Command("back");

			int gold = InfoMgr.PTR._kAccountInfo.iGold;
			OpenMercenary("Archer");
			Program.Command("click " + Front + "FrontUI/AnchorRightBtm/Transcend/btnSell");
			Assert.Equal(MercenaryTblMgr.PTR.Find(103).iSell_price.ToString(), Text("LobbyNGUIRoot/Cam06.Message/purchasesaleswithslotpopup/SalesMercenary/Price/lbPrice"));
			Program.Command("click LobbyNGUIRoot/Cam06.Message/purchasesaleswithslotpopup/Buttons/btnSell");
			Assert.Equal(gold + MercenaryTblMgr.PTR.Find(103).iSell_price, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.DoesNotContain(Tester.Mercenaries, m => m.iTableId == 103);

			// The rebirth list's archer row: its table's souls (item 1103, server id 110) unlock it again.
			int souls = Item(110).iCount;
			Program.Command("click " + Merc + "Tabs/tabRebirth");
			const string Rows = "LobbyNGUIRoot/Cam03.UI/mercrebirthlist/ScrollView/Grid/";
			string archer = null;
			foreach (Transform row in Program.Find(Rows + "Item 0-0").transform.parent)
				if (row.gameObject.activeSelf && Text(Rows + row.name + "/lbName") == "Archer") archer = row.name;
			Program.Command("click " + Rows + archer + "/Rebirth/btnRebirth");
			Assert.Contains(InfoMgr.PTR.MercenaryInfos, m => m.iTableId == 103);
			Assert.Equal(souls - MercenaryTblMgr.PTR.Find(103).iInfoBuyMahonCnt, Tester.Items.Find(i => i.iServerId == 110).iCount);
		}

		[Fact]
		public void J21_BulkSaleOfTwoFreeMercenariesAtTheirTablePrices()
		{
			lock (Fx.Server.SyncRoot)
				foreach (int sid in new[] { 250, 251 })
					if (!Tester.Mercenaries.Exists(m => m.iServerId == sid)) Tester.Mercenaries.Add(new MercenaryInfo { iServerId = sid, iTableId = 102, iGrade = 1, iLv = 1 });
			SeededLobby();
			const string Bulk = "LobbyNGUIRoot/Cam03.UI/bundlingmercpanel/";
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnMercenary");
			Program.Command("click " + Merc + "merclistview/MercCount/btnBundling");
			// The team's two are not offered; the two free priests are picked.
			int n = 0;
			foreach (ItemSlot slot in Program.Find(Bulk + "ReuseScrollView/ReuseGrid").GetComponentsInChildren<ItemSlot>())
			{
				Assert.DoesNotContain(slot.GetMercenaryInfo().iServerId, new[] { 201, 202 });
				++n;
				if (slot.GetMercenaryInfo().iServerId == 250 || slot.GetMercenaryInfo().iServerId == 251) Program.Command("click " + Bulk + "ReuseScrollView/ReuseGrid/ItemSlot(Clone)" + (n > 1 ? "#" + n : ""));
			}
			int price = 2 * MercenaryTblMgr.PTR.Find(102).iSell_price, gold = InfoMgr.PTR._kAccountInfo.iGold;
			Assert.Equal("2/9", Text(Bulk + "BundlingItem/SelectedCount/lbValue"));
			Assert.Equal(price.ToString(), Text(Bulk + "BundlingItem/SellingPrice/lbValue"));
			Program.Command("click " + Bulk + "BundlingItem/btnSell");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/checksellingpopup/Buttons/btnSell");
			Assert.Equal(gold + price, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(Tester.Info.iGold, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.DoesNotContain(Tester.Mercenaries, m => m.iServerId == 250 || m.iServerId == 251);
			Assert.Equal("0/9", Text(Bulk + "BundlingItem/SelectedCount/lbValue"));
		}

		[Fact]
		public void J19_ExpPotionFromTheDetailThenMercenarySlotsUntilTheRubiesRunOut()
		{
			// The swordsman at level 1 (stage clears give team mercenaries exp); the seed's big exp potions (item 4, server id 105).
			lock (Fx.Server.SyncRoot) { MercenaryInfo m = Tester.Mercenaries.Find(x => x.iServerId == 201); m.iLv = 1; m.iExp = 0; }
			SeededLobby();
			OpenMercenary("Swordsman");
			const string Potion = "LobbyNGUIRoot/Cam06.Message/exppotionpopup/";
			MercenaryInfo merc = InfoMgr.PTR.GetMercenaryInfo(201);
			int potions = Item(105).iCount;
			Program.Command("click " + Front + "FrontUI/AnchorRightBtm/Transcend/btnUseItem");
			// With no potion counted, the code's message and nothing sent.
			Program.Command("click " + Potion + "Buttons/btnUse");
			Assert.Equal("msg_need_select_exp_potion", Text(Msg));
			Program.Command("click LobbyNGUIRoot/Cam06.Message/MessageBox/btn_ok");

			// One big potion: the popup's preview level is the level the server returns.
			Program.Command("click " + Potion + "Potions/BigPotion");
			Program.Command("click " + Potion + "Buttons/btnAddCount");
			string preview = Text(Potion + "MercInfo/lbAfterLv");
			Program.Command("click " + Potion + "Buttons/btnUse");
			Program.Command("wait 3");
			Assert.Equal(preview, "LV." + merc.iLv);
			Assert.True(merc.iLv > 1);
			Assert.Equal(merc.iLv, Tester.Mercenaries.Find(m => m.iServerId == 201).iLv);
			Assert.Equal(potions - 1, Item(105).iCount);
			Program.Command("click " + Potion + "spFadeBg");
			Assert.Equal("Lv " + merc.iLv, Text(Front + "FrontUI/AnchorRightBtm/lbLevel"));

			// Mercenary slots from the list's plus, a hundred rubies each, until the rubies are short.
			Program.Command("back");
			int slots = InfoMgr.PTR._kAccountInfo.iMerInventoryMax;
			for (int i = 0; i < 4; ++i)
			{
				Program.Command("click " + Merc + "merclistview/MercCount/btnPlus");
				Program.Command("click LobbyNGUIRoot/Cam06.Message/purchaseinvenslotpopup/btnOk");
				if (i < 3) Program.Command("click LobbyNGUIRoot/Cam06.Message/MessageBox/btn_ok");
			}
			Assert.Equal("msg_not_enough_ruby", Text(Msg));
			// (the plus button reloads the account first: InfoMgr's account is a new object)
			Assert.Equal(slots + 3 * GameServer.SlotStep, InfoMgr.PTR._kAccountInfo.iMerInventoryMax);
			Assert.Equal(0, Tester.Info.iCash);
			Assert.EndsWith("/" + (slots + 3 * GameServer.SlotStep), Text(Merc + "merclistview/MercCount/lbMercCount"));
		}

		[Fact]
		public void J22_UnlockATransformerThenEnchantAndEvolveItFromItsDetail()
		{
			// Elizabeth at grade 4 (server id 1) one enchant below the maximum the evolution asks for.
			lock (Fx.Server.SyncRoot) Tester.Transformers.Find(t => t.iServerId == 1).iEnchantLv = 4;
			SeededLobby();
			const string Manage = "LobbyNGUIRoot/Cam03.UI/transformermanagenew/";
			const string Detail = "LobbyNGUIRoot/Cam03.UI/transformerdetailnew/";
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnTransformer");
			Assert.Equal("Elizabeth+++", Text(Manage + "Stat/lbName"));
			// The stats show the equipped transformer's physical and magic attack.
			Stats st = InfoMgr.PTR.TransInfos.Values.First(t => t.iServerId == 1).pStats;
			Assert.Equal(st.pMax.iPatk + " " + st.pMax.iMatk, Text(Manage + "Stat/lbPhysicAtk") + " " + Text(Manage + "Stat/lbMagicAtk"));
			Assert.NotNull(Program.Find(Manage + "TransformerScrollView/Grid/Transformer1/Active"));
			Assert.Null(Program.Find(Manage + "TransformerScrollView/Grid/Transformer1/Lock"));

			// The locked Sonokong widget (table 21) is bought for its row's rubies.
			int cash = InfoMgr.PTR._kAccountInfo.iCash;
			Program.Command("click " + Manage + "TransformerScrollView/Grid/Transformer2/Lock/btnBuy");
			Program.Command("click " + Manage + "TransformerUnlockPopup/Buttons/btnOk");
			Assert.Equal(cash - TransformerTblMgr.PTR.Find(21).iRubyPrice, InfoMgr.PTR._kAccountInfo.iCash);
			Assert.Contains(InfoMgr.PTR.TransInfos.Values, t => t.iTableId == 21);

			// Elizabeth's detail, its upgrade button and the enchant popup: the grow row's gold and red stone
			// (item 41, server id 131) for the step shown on the result popup and the detail.
			TransformerGrowTbl grow = TransformerGrowTblMgr.PTR.Find(TransformerTblMgr.PTR.Find(14).iinfo_grow_table_id);
			int gold = InfoMgr.PTR._kAccountInfo.iGold, red = Item(131).iCount;
			Program.Command("click " + Manage + "TransformerScrollView/Grid/Transformer1/spIcon");
			Assert.Equal("Elizabeth+++", Text(Detail + "lbName"));
			Program.Command("click " + Detail + "Buttons/btnUpgrade");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/transformerenchantpopup/btnEnchant");
			Program.Command("wait 1");
			Assert.Equal("5", Text("LobbyNGUIRoot/Cam06.Message/resultpopup/Enchant/EnchantUp/lbAfterValue"));
			Assert.Equal("+5", Text(Detail + "lbLevel"));
			Assert.Equal(gold - grow.ienchant_need_gold, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(red - grow.iitem_amount_1, Tester.Items.Find(i => i.iServerId == 131).iCount);
			Program.Command("click LobbyNGUIRoot/Cam06.Message/resultpopup/spTouchBg");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/transformerenchantpopup/spFadeBg");

			// The evolution popup: the next row's gold and the marble powder (server id 132) for the last grade.
			gold = InfoMgr.PTR._kAccountInfo.iGold;
			int marble = Item(132).iCount, next = TransformerTblMgr.PTR.Find(14).iinfo_next_id;
			Program.Command("click " + Detail + "Buttons/btnEvolution");
			Program.Command("click LobbyNGUIRoot/Cam06.Message/transformerevolutionpopup/btnEvolution");
			Program.Command("wait 1");
			Assert.Equal(next, Tester.Transformers.Find(t => t.iServerId == 1).iTableId);
			Assert.Equal(next, InfoMgr.PTR.TransInfos.Values.First(t => t.iServerId == 1).iTableId);
			Assert.Equal(gold - TransformerTblMgr.PTR.Find(next).iGradeUpNeedGold, InfoMgr.PTR._kAccountInfo.iGold);
			Assert.Equal(marble - TransformerTblMgr.PTR.Find(14).imarble_amount_next, Tester.Items.Find(i => i.iServerId == 132).iCount);
			// The new row is the last grade: closing the result tells so.
			Program.Command("click LobbyNGUIRoot/Cam06.Message/resultpopup/spTouchBg");
			Assert.Contains("\"" + Localize.Get("msg_notice_max_grade") + "\"", Program.Show());
		}

		[Fact]
		public void J22_TheChampionsTransformerScreenListsItsTwoAsOwned()
		{
			const string Grid = "LobbyNGUIRoot/Cam03.UI/transformermanagenew/TransformerScrollView/Grid/";
			EnterLobby("champion", "champion1");
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnTransformer");
			// Elizabeth and Sonokong owned, the other two locked.
			for (int i = 1; i <= 4; ++i)
			{
				Assert.Equal(i <= 2, Program.Find(Grid + "Transformer" + i + "/Active") != null);
				Assert.Equal(i > 2, Program.Find(Grid + "Transformer" + i + "/Lock") != null);
			}
			Assert.Equal("Sonokong", Text(Grid + "Transformer2/lbName"));
		}

		[Fact]
		public void J23_BuyABuffSlotOnTheTeamScreenThenFillIt()
		{
			SeededLobby();
			const string Team = "LobbyNGUIRoot/Cam03.UI/teammanage/";
			Program.Command("click LobbyNGUIRoot/Cam03.UI/99.MenuPanel/btnTeam");
			Assert.NotNull(Program.Find(Team + "Suppoters/Slots/Supporter2st/Labels/lbLock"));

			// The locked second slot offers its price (a hundred rubies a slot open); buying opens it on every deck.
			int cash = InfoMgr.PTR._kAccountInfo.iCash;
			Program.Command("click " + Team + "Suppoters/Slots/Supporter2st");
			Assert.Equal((2 * GameServer.SlotRuby).ToString(), Text(Team + "BuySuppoterSlotPopup/Cost/lbCost"));
			Program.Command("click " + Team + "BuySuppoterSlotPopup/btnBuy");
			Assert.Equal(cash - 2 * GameServer.SlotRuby, InfoMgr.PTR._kAccountInfo.iCash);
			Assert.Equal(Tester.Info.iCash, InfoMgr.PTR._kAccountInfo.iCash);
			Assert.NotNull(Program.Find(Team + "Suppoters/Slots/Supporter2st/Labels/lbEmpty"));
			Assert.All(Tester.Teams, t => Assert.Equal(0, t.lsTeamBuff[1]));

			// The third stays locked: a supporter is refused there, taken in the second.
			int r;
			Call<object>(cb => Net.EquipMercenaryForTeamBuff(1, 3, 202, (x, p) => cb(x, p)), out r);
			Assert.Equal((int)eSE_TYPE.eSE_EquipMercenaryForTeamBuffFailed_NotOpen, r);
			Call<object>(cb => Net.EquipMercenaryForTeamBuff(1, 2, 202, (x, p) => cb(x, p)), out r);
			Assert.Equal(0, r);
			Call<object>(cb => Net.BaseInfo_RequestTeamMercenaryChange(NetData.UTYPE_INFO_TEAM.FARM, 202, 0, (x, p) => cb(x, p)), out r);
			Assert.Equal(0, r);
			Assert.Equal(202, Tester.Teams.Find(t => t.iIndex == NetData.UTYPE_INFO_TEAM.FARM).lsMercenary[0]);
		}

		[Fact]
		public void StatsFromTablesGearTeamBuffAndEnchant()
		{
			EnterLobby();
			try
			{
				// A mercenary (grow row 1 in its table row) grows by its grade's GrowVariable row per level, then by its enchant's grow row.
				GrowVariableTblMgr.PTR.Find(1).fstatus_hp = 10f;
				MercenaryGrowTblMgr.PTR.Find(1).fstatus_hp = 20f;
				MercenaryInfo merc = new MercenaryInfo { iTableId = 101, iLv = 5, iEnchantLv = 1 };
				merc.CalculateStats();
				Assert.Equal((int)((int)(500 * (1f + 4 * 10f * 0.01f)) * 1.2f), merc.pStats.pMax.iHp);

				// A weapon held in both hands counts once.
				HeroInfo hero = InfoMgr.PTR.PlayHero();
				hero.pEquip = new EquipInfo { iWeaponL = 103, iWeaponR = 103, iArmor = 102 };
				hero.CalculateStats();
				Assert.Equal(Item(103).iHP + Item(102).iHP, hero.pStats.pEquip.iHp);
				Assert.Equal(1200 + Item(103).iHP + Item(102).iHP, hero.pStats.pMax.iHp);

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
				// The tables are loaded once for the run; these cells are 5, 5 and 0 in them.
				GrowVariableTblMgr.PTR.Find(1).fstatus_hp = MercenaryGrowTblMgr.PTR.Find(1).fstatus_hp = 5f;
				SkillTblMgr.PTR.Find(10011).fm_status_hp = 0f;
				MercenaryTblMgr.PTR.Find(102).iskill_teambuff = 0;
			}
		}

	}
}
