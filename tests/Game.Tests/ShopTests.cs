using System;
using System.Collections.Generic;
using StandInServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>J24 to J28 from the lobby's own buttons: total shop, draws, trade shops, store purchases,
	/// VIP. Each class has its own server, fresh from the seed.</summary>
	public abstract class ShopTests : GameTest
	{
		protected ShopTests(GameFixture fx) : base(fx) { }

		protected const string UI = "LobbyNGUIRoot/Cam03.UI/";
		protected const string Shop = UI + "totalshop/";
		protected const string Back = UI + "99.TopBarPanel/Anchor_TopLeft/btn_back";
		protected const string Message = "LobbyNGUIRoot/Cam06.Message/MessageBox/lb_msg";

		protected Account Tester { get { return Fx.Server.Accounts["tester"]; } }
		protected static AccountInfo Mine { get { return InfoMgr.PTR._kAccountInfo; } }

		/// <summary>The tester in the lobby; with the gacha tutorial done (its draws are the tutorial's
		/// until then), as after playing it through.</summary>
		protected void Enter(bool gachaTutorialDone = true)
		{
			if (gachaTutorialDone) lock (Fx.Server.SyncRoot) if (!Tester.Tutorials.Contains((int)TutorialOrder.Gacha)) Tester.Tutorials.Add((int)TutorialOrder.Gacha);
			EnterLobby();
		}

		protected static void Click(string path)
		{
			string said = Program.Command("click " + path);
			if (said != "") Assert.Fail(said + Program.Show());
		}

		protected static string Label(string path)
		{
			return Program.Find(path).GetComponent<UILabel>().text;
		}

		protected static int Held(int tableId)
		{
			ItemInfo item = InfoMgr.PTR.GetItemInfoFromItemId(tableId);
			return item != null ? item.iCount : 0;
		}

		/// <summary>Cash, gold, stamina and play points as the server holds them.</summary>
		protected void SameAsServer(string id = "tester")
		{
			lock (Fx.Server.SyncRoot)
			{
				AccountInfo held = Fx.Server.Accounts[id].Info;
				Assert.Equal(held.iCash, Mine.iCash);
				Assert.Equal(held.iGold, Mine.iGold);
				Assert.Equal(held.iStamina, Mine.iStamina);
				Assert.Equal(held.iPlayPoint, Mine.iPlayPoint);
			}
		}
	}

	public class TotalShopTests : ShopTests
	{
		public TotalShopTests(GameFixture fx) : base(fx) { }

		[Fact]
		public void J24_GoldAndStaminaFromTheTotalShop()
		{
			Enter();
			Click(UI + "00.LobbyPanel/Anchor_TopRight/2.Gold/btn_goldShop");
			Assert.Contains("totalshop/Tabs/tabGold [on]", Program.Show());
			Click(Shop + "GoldShop/ScrollView/Grid/ShopGoods(Clone)/btnBuy");
			Assert.Equal("10", Label(Shop + "BuyCheckPopup/lbPrice"));
			Click(Shop + "BuyCheckPopup/Buttons/btnOk");
			Assert.Equal("msg_buy_completed", Label(Message));
			Assert.Equal(300 - 10, Mine.iCash);
			Assert.Equal(50000 + 10000, Mine.iGold);

			// The play-point row: 100 of the tester's 150, then too few for a second.
			Click(Shop + "Tabs/tabStamina");
			Assert.Contains("totalshop/Tabs/tabStamina [on]", Program.Show());
			Click(Shop + "StaminaShop/ScrollView/Grid/ShopGoods(Clone)/btnBuy");
			Click(Shop + "BuyCheckPopup/Buttons/btnOk");
			Assert.Equal(150 - 100, Mine.iPlayPoint);
			Assert.Equal(60 + 30, Mine.iStamina);
			Click(Shop + "StaminaShop/ScrollView/Grid/ShopGoods(Clone)/btnBuy");
			Click(Shop + "BuyCheckPopup/Buttons/btnOk");
			Assert.Equal("msg_not_enough_PlayPoint", Label(Message));
			// The second row: 60 stamina for 10 rubies.
			Click("LobbyNGUIRoot/Cam06.Message/MessageBox/btn_ok");
			Click(Shop + "StaminaShop/ScrollView/Grid/ShopGoods(Clone)#2/btnBuy");
			Click(Shop + "BuyCheckPopup/Buttons/btnOk");
			Assert.Equal(290 - 10, Mine.iCash);
			Assert.Equal(90 + 60, Mine.iStamina);
			SameAsServer();
		}

		[Fact]
		public void J24_TheServerRefusesWhatTheScreenWouldNot()
		{
			Enter();
			Click(UI + "00.LobbyPanel/Anchor_TopRight/2.Gold/btn_goldShop");
			// Cash spent elsewhere since the screen last heard: the screen lets the row through, the
			// server refuses it and the code's message is on screen.
			int cash = Mine.iCash;
			lock (Fx.Server.SyncRoot) Tester.Info.iCash = 5;
			try
			{
				Click(Shop + "GoldShop/ScrollView/Grid/ShopGoods(Clone)/btnBuy");
				Click(Shop + "BuyCheckPopup/Buttons/btnOk");
				Assert.Equal(eSE_TYPE.eSE_ExShopBuyGoldByCashFailed_LimitCash.ToString(), Label(Message));
				lock (Fx.Server.SyncRoot) Assert.Equal(5, Tester.Info.iCash);
			}
			finally
			{
				lock (Fx.Server.SyncRoot) Tester.Info.iCash = cash;
			}
		}
	}

	public class DrawShopTests : ShopTests
	{
		public DrawShopTests(GameFixture fx) : base(fx) { }

		/// <summary>The draw row's n-th copy (1 hero item, 2 ten, 4 mercenary, 5 VIP mercenary), bought.</summary>
		void Buy(int n)
		{
			Click(Shop + "SummonShop/ScrollView/Grid/ShopGoods(Clone)" + (n > 1 ? "#" + n : "") + "/btnBuy");
			Click(Shop + "BuyCheckPopup/Buttons/btnOk");
		}

		[Fact]
		public void J25_TenAndOneHeroItemDraws()
		{
			Enter();
			Click(UI + "99.MenuPanel/btnSummonShop");
			int items = InfoMgr.PTR._lsItemInfos.Count, tokens = Held(70);

			// Ten hero items (rule 2, 270 ruby): shown one by one (skipped here), then all ten.
			Buy(2);
			Program.Command("wait 1");
			Click(UI + "gachatenviewpopup/btnSkip");
			Program.Command("wait 1");
			Assert.Null(Program.Find(UI + "gachatenviewpopup"));
			Assert.NotNull(Program.Find(Shop + "gachatenviewresultpopup/ItemGrid/10"));
			Assert.Equal(tokens + 10, Held(70));
			Click(Shop + "gachatenviewresultpopup/btnClose");

			// One hero item (rule 1, 30 ruby): the item and the rule's token.
			Buy(1);
			Assert.StartsWith("Iron ", Label(UI + "gachaoneviewpopup/Name/lbName"));
			Assert.Equal(tokens + 11, Held(70));
			Click(UI + "gachaoneviewpopup/Base/spFade");
			Program.Command("wait 1");
			Assert.Null(Program.Find(UI + "gachaoneviewpopup"));
			Assert.Equal(0, Mine.iCash);
			lock (Fx.Server.SyncRoot) Assert.Equal(Tester.Items.Count, InfoMgr.PTR._lsItemInfos.Count);
			Assert.Equal(items + 11 + (tokens == 0 ? 1 : 0), InfoMgr.PTR._lsItemInfos.Count);

			// No ruby left: the screen refuses the next draw.
			Buy(1);
			Assert.Equal("msg_not_enough_ruby", Label(Message));
			SameAsServer();
		}

		[Fact]
		public void J25_MercenaryDrawsAndTheDailyVipDraw()
		{
			int cash;
			lock (Fx.Server.SyncRoot) { cash = Tester.Info.iCash; Tester.Info.iCash = 50 + 40 + 40; }
			try
			{
				Enter();
				Click(UI + "99.MenuPanel/btnSummonShop");
				int mercs = InfoMgr.PTR._lsMercenaryInfos.Count;

				// One mercenary (rule 5): the egg opens on the first tap, the second closes it.
				Buy(4);
				Click(UI + "gachamerconeviewpopup/Base/spFade");
				Program.Command("wait 5");
				Assert.NotEqual("", Label(UI + "gachamerconeviewpopup/2dView/lbMercName"));
				Click(UI + "gachamerconeviewpopup/Base/spFade");
				Assert.Null(Program.Find(UI + "gachamerconeviewpopup"));

				// The VIP mercenary (rule 11): once a day, then refused on the screen.
				Buy(5);
				Click(UI + "gachamerconeviewpopup/Base/spFade");
				Program.Command("wait 5");
				Click(UI + "gachamerconeviewpopup/Base/spFade");
				Assert.Equal(1, InfoMgr.PTR._pDailyInfo.byVIPDrawMercenaryCnt);
				Assert.Contains("txt_can_buy_count 0/1", Program.Show());
				Buy(5);
				Assert.Equal("msg_daily_buy_count_limited", Label(Message));
				Assert.Equal(mercs + 2, InfoMgr.PTR._lsMercenaryInfos.Count);
				lock (Fx.Server.SyncRoot) Assert.Equal(Tester.Mercenaries.Count, InfoMgr.PTR._lsMercenaryInfos.Count);
				SameAsServer();
			}
			finally
			{
				lock (Fx.Server.SyncRoot) Tester.Info.iCash = cash;
			}
		}
	}

	public class TradeShopTests : ShopTests
	{
		public TradeShopTests(GameFixture fx) : base(fx) { }

		const string Question = "LobbyNGUIRoot/Cam06.Message/BuyQuestionBox/btnOk";
		const string Reward = "LobbyNGUIRoot/Cam06.Message/rewardviewpopup/";

		[Fact]
		public void J26_NormalEquipmentAndSoulShops()
		{
			Enter();
			// The normal shop: a gold row (3 HP potions L for 500), then a free refresh draws a new list.
			Click(UI + "99.MenuPanel/btnRandomShop");
			string shop = UI + "normaltradeshop/";
			Assert.Equal("HP Potion L", Label(shop + "ItemGrid/Item1/lbItemName"));
			int potions = Held(1), gold = Mine.iGold;
			Click(shop + "ItemGrid/Item1/btnBuy");
			Click(Question);
			Assert.Equal(potions + 3, Held(1));
			Assert.Equal(gold - 500, Mine.iGold);
			Assert.Equal("HP Potion L", Label(Reward + "lbItemName"));
			Click(Reward + "btnOk");
			Assert.NotNull(Program.Find(shop + "ItemGrid/Item1/LockPanel"));
			Click(shop + "btnReflash");
			Click(shop + "ShopRefreshPopup/Buttons/btnOk");
			Assert.Equal("HP Potion M", Label(shop + "ItemGrid/Item1/lbItemName"));
			Assert.Null(Program.Find(shop + "ItemGrid/Item1/LockPanel"));
			Assert.Equal(1, InfoMgr.PTR._pTradeShopCount.iNormalRFCount);
			Click(Back);

			// The equipment shop, from the total shop: pieces (71) and tokens (70).
			Click(UI + "99.MenuPanel/btnSummonShop");
			Click(Shop + "Buttons/btnEquipmentTradeShop");
			shop = UI + "itemtradeshop/";
			int pieces = Held(71), tokens = Held(70), items = InfoMgr.PTR._lsItemInfos.Count;
			Click(shop + "ItemGrid/Item1/btnBuy");
			Click(Question);
			Assert.Equal(pieces - 5, Held(71));
			Assert.Equal(tokens - 1, Held(70));
			Assert.Equal(items + 1, InfoMgr.PTR._lsItemInfos.Count);
			Click(Reward + "btnOk");
			Click(Back);

			// The soul shop, from the total shop that back returned to: soul coins (72) for soul stones.
			Click(Shop + "Buttons/btnMercenaryTradeShop");
			shop = UI + "mahontradeshop/";
			int coins = Held(72), souls = Held(1101);
			Click(shop + "ItemGrid/Item1/btnBuy");
			Click(Question);
			Assert.Equal(coins - 10, Held(72));
			Assert.Equal(souls + 5, Held(1101));
			lock (Fx.Server.SyncRoot) Assert.Equal(Tester.Items.Count, InfoMgr.PTR._lsItemInfos.Count);
			SameAsServer();
		}

		[Fact]
		public void J26_SoulStoneExchangeFromTheInventory()
		{
			Enter();
			string inven = UI + "uirootinvenpanel/invenview/", trade = "LobbyNGUIRoot/Cam06.Message/mahontradepopup/";
			Click(UI + "99.MenuPanel/btnInventory");
			foreach (ItemSlot slot in Program.Find(inven + "InventorySlot/Grid").GetComponentsInChildren<ItemSlot>())
				if (slot.GetItemInfo() != null && slot.GetItemInfo().iTableID == 76) { Click(inven + "InventorySlot/Grid/" + slot.name); break; }
			// The all-round soul stone's use: the mercenaries' cards, the archer's (the second) chosen.
			Click(inven + "ItemInfo/Buttons/btnUse");
			Click("LobbyNGUIRoot/Cam06.Message/mahonshoppopup/ScrollView/Grid/1");
			Click("LobbyNGUIRoot/Cam06.Message/mahonshoppopup/btnSelect");
			Assert.Equal("Archer", Label(trade + "lbName"));
			int stones = Held(76), souls = Held(1103);
			// None chosen: the use sends nothing. Two: two stones become two archer souls.
			Click(trade + "Buttons/btnUse");
			lock (Fx.Server.SyncRoot) Assert.Equal(stones, Tester.Items.Find(i => i.iTableID == 76).iCount);
			Click(trade + "Buttons/btnAdd");
			Click(trade + "Buttons/btnAdd");
			Assert.Equal("2/" + stones, Label(trade + "SuperMahon/lbAmount"));
			Click(trade + "Buttons/btnUse");
			Assert.Equal("Archer Soul", Label(Reward + "lbItemName"));
			Assert.Equal(stones - 2, Held(76));
			Assert.Equal(souls + 2, Held(1103));
			lock (Fx.Server.SyncRoot) Assert.Equal(Tester.Items.Count, InfoMgr.PTR._lsItemInfos.Count);
		}
	}

	public class ModeShopTests : ShopTests
	{
		public ModeShopTests(GameFixture fx) : base(fx) { }

		const string Question = "LobbyNGUIRoot/Cam06.Message/BuyQuestionBox/btnOk";
		const string Reward = "LobbyNGUIRoot/Cam06.Message/rewardviewpopup/btnOk";

		[Fact]
		public void J26_PvpAndWorldBossShops()
		{
			// The champion: level 10 with two mercenaries in the PvP team, 20 PvP tokens, 5 world boss tokens.
			EnterLobby("champion", "champion1");
			Click(UI + "99.MenuPanel/btn_fight");
			Click(UI + "uistadiumpanel/btnPvp");
			Click(UI + "pvppanelnew/Buttons/btnPvpShop");
			string shop = UI + "pvptradeshop/";
			// The PvP points of the record the PvP panel got; the PvP tokens held (68).
			Assert.Equal(InfoMgr.PTR._kPvPRankInfo.iTeamScore.ToString(), Label(shop + "lbCostType1Value"));
			Assert.Equal("20", Label(shop + "lbCostType2Value"));
			Click(shop + "ItemGrid/Item1/btnBuy");
			Click(Question);
			Click(Reward);
			Assert.Equal("10", Label(shop + "lbCostType2Value"));
			Assert.Equal(10, Held(68));
			// 30 tokens for the third: refused on the screen.
			Click(shop + "ItemGrid/Item3/btnBuy");
			Assert.Equal("msg_cant_buy\nmsg_not_enough_cost", Label(Message));
			Click("LobbyNGUIRoot/Cam06.Message/MessageBox/btn_ok");
			Click(Back);
			Click(Back);

			// The world boss shop, from the boss lobby: world boss tokens (69).
			Click(UI + "uistadiumpanel/btnWorldBoss");
			Click(UI + "uirootwbpersonal/uiwbpersonalselectpanel/ScrollView/Grid/Item0");
			Click(UI + "uirootwbpersonal/uiwbpersonallobbypanel/Buttons/btnShop");
			shop = UI + "worldbosstradeshop/";
			Assert.Equal("5", Label(shop + "lbCostType1Value"));
			Click(shop + "ItemGrid/Item1/btnBuy");
			Click(Question);
			Click(Reward);
			Assert.Equal("3", Label(shop + "lbCostType1Value"));
			lock (Fx.Server.SyncRoot) Assert.Equal(Fx.Server.Accounts["champion"].Items.Count, InfoMgr.PTR._lsItemInfos.Count);
			SameAsServer("champion");
		}
	}

	public class PurchaseShopTests : ShopTests
	{
		public PurchaseShopTests(GameFixture fx) : base(fx) { }

		[Fact]
		public void J27_CashAndPackagesComeBackUnpaid()
		{
			Enter();
			int cash = Mine.iCash;
			// 100 rubies for money: the store stand-in leaves it unpaid, the server says so, no ruby comes.
			Click(UI + "00.LobbyPanel/Anchor_TopRight/3.Jewelry/btn_jwShop");
			Assert.Contains("totalshop/Tabs/tabRuby [on]", Program.Show());
			Click(Shop + "RubyShop/ScrollView/Grid/ShopGoods(Clone)/btnBuy");
			Click(Shop + "BuyCheckPopup/Buttons/btnOk");
			Program.Command("wait 1");
			Assert.Equal(eSE_TYPE.eSE_ExShopBuyCashFailed.ToString(), Label(Message));
			Click("LobbyNGUIRoot/Cam06.Message/MessageBox/btn_ok");

			// The growth package: its contents first, then the same unpaid answer.
			Click(Shop + "Tabs/tabPackage");
			string popup = "LobbyNGUIRoot/Cam06.Message/packagecomponentspopup/";
			Click(Shop + "PackageShop/ScrollView/Grid/ShopGoods(Clone)#2/btnBuy");
			Assert.Contains("packagecomponentspopup/ScrollView/Grid/PackageComponent(Clone)/lbName", Program.Show());
			Click(popup + "Buttons/btnBuy");
			Program.Command("wait 1");
			Assert.Equal(eSE_TYPE.eSE_ExShopBuyPackageFailed.ToString(), Label(Message));
			Click("LobbyNGUIRoot/Cam06.Message/MessageBox/btn_ok");

			// The starter package is bought up (1 of 1): refused on the screen.
			Click(Shop + "PackageShop/ScrollView/Grid/ShopGoods(Clone)/btnBuy");
			Click(popup + "Buttons/btnBuy");
			Assert.Equal("msg_limited_buy_count", Label(Message));
			Assert.Equal(cash, Mine.iCash);
			lock (Fx.Server.SyncRoot) Assert.Single(Tester.PackagesBought);
			SameAsServer();
		}
	}

	public class VipShopTests : ShopTests
	{
		public VipShopTests(GameFixture fx) : base(fx) { }

		const string Popups = "LobbyNGUIRoot/Cam06.Message/";

		[Fact]
		public void J28_GiftBoxAndPlayPointsToTheNextVipLevel()
		{
			Enter();
			// VIP 1's gift box: 50 rubies, once.
			Click(UI + "00.LobbyPanel/Anchor_TopLeft/Account/Buttons/btnVip");
			string vip = Popups + "vipbenefitpopup/";
			Assert.Equal("1", Label(vip + "Labels/lbVIPLevel"));
			Click(vip + "Buttons/btnBuy");
			Click(vip + "VipGiftBoxListPopup/Buttons/btnBuy");
			Assert.Equal("50", Label(vip + "BuyPopup/lbPrice"));
			Click(vip + "BuyPopup/Buttons/btnBuy");
			Assert.Equal("billing_ok", Label(Message));
			Assert.Equal(300 - 50, Mine.iCash);
			Assert.Equal(new List<int> { 1 }, InfoMgr.PTR._VIPInfo._lsGiftBought);
			Click(Popups + "MessageBox/btn_ok");
			Click(vip + "Buttons/btnBuy");
			Click(vip + "VipGiftBoxListPopup/Buttons/btnBuy");
			Click(vip + "BuyPopup/Buttons/btnBuy");
			Assert.Equal(eSE_TYPE.eSE_ExVIPGiftBoxFailed_AlreadyBought.ToString(), Label(Message));
			Click(Popups + "MessageBox/btn_ok");
			Click(vip + "spFadeBg");

			// 100 of the 150 play points: VIP exp 250 to 350, past level 1's bound (300); then too few.
			Click(UI + "00.LobbyPanel/Anchor_TopRight/4.PlayPoint/btn_playPoint");
			Click(Popups + "playpointpopup/btnVIP");
			Click(Popups + "vipleveluppopup/btnOk");
			Assert.Equal("2", Label(Popups + "vipleveluppopup/lbVipLv"));
			Assert.Equal(2, InfoMgr.PTR._VIPInfo._byVIPLv);
			Assert.Equal(350, InfoMgr.PTR._VIPInfo._Exp);
			Assert.Equal(50, Mine.iPlayPoint);
			Click(Popups + "vipleveluppopup/btnOk");
			Assert.Equal("플레이 포인트가 부족합니다.", Label(Message));
			lock (Fx.Server.SyncRoot)
			{
				Assert.Equal(2, Tester.Vip._byVIPLv);
				Assert.Equal(350, Tester.Vip._Exp);
			}
			Click(Popups + "MessageBox/btn_ok");
			Click(Popups + "vipleveluppopup/btnCancle");

			// VIP 2's popup and its box: 100 rubies, its 200 rubies and 20000 gold in the mail (newest first).
			Click(UI + "00.LobbyPanel/Anchor_TopLeft/Account/Buttons/btnVip");
			Assert.Equal("2", Label(vip + "Labels/lbVIPLevel"));
			Click(vip + "Buttons/btnBuy");
			Click(vip + "VipGiftBoxListPopup/Buttons/btnBuy");
			Assert.Equal("100", Label(vip + "BuyPopup/lbPrice"));
			Click(vip + "BuyPopup/Buttons/btnBuy");
			Assert.Equal(300 - 50 - 100, Mine.iCash);
			Click(Popups + "MessageBox/btn_ok");
			Click(vip + "spFadeBg");
			Click(UI + "99.MenuPanel/btnPost");
			string post = UI + "postpanelnew/ReuseScrollView/ReuseGrid/PostListItem(Clone)";
			Assert.Equal("From.VIP", Label(post + "/lbFrom"));
			Assert.Equal("20000", Label(post + "/ItemSlotPivot/itemslot/lbAmount"));
			Assert.Equal("200", Label(post + "#2/ItemSlotPivot/itemslot/lbAmount"));
			int gold = Mine.iGold;
			Click(post + "/btnTakeReward");
			Assert.Equal(gold + 20000, Mine.iGold);
			SameAsServer();
		}
	}
}
