using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Nettention.Proud;
using StandInServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>J24 to J28: total shop, draws, trade shops, store purchases, VIP.</summary>
	public class ShopTests : GameTest
	{
		public ShopTests(GameFixture fx) : base(fx) { }

		static NetworkMain Net { get { return NetworkMain.Instance; } }
		Account m_acc;
		static AccountInfo Mine { get { return InfoMgr.PTR._kAccountInfo; } }

		/// <summary>Logs in and fills InfoMgr as MainTitle does.</summary>
		void LoadAccount(string id = "tester", string pw = "tester1")
		{
			m_acc = Fx.Server.Accounts[id];
			lock (Fx.Server.SyncRoot)
			{
				m_acc.Info.iCash = Math.Max(m_acc.Info.iCash, 1000);
			}
			EnterLobby(id, pw);
			Lobby();
		}

		/// <summary>Sends a request and hands its reply to the screen's own callback. The screen's prefab
		/// is missing, so the callback stops where it reaches the widgets; its data part has run by then.</summary>
		static int Screen<T>(string callback, Action<Action<int, object>> send)
		{
			object view = RuntimeHelpers.GetUninitializedObject(typeof(T));
			MethodInfo m = typeof(T).GetMethod(callback, BindingFlags.NonPublic | BindingFlags.Instance);
			int result = -1;
			send((r, p) =>
			{
				try { m.Invoke(view, new[] { r, p }); } catch (TargetInvocationException) { }
				result = r;
			});
			Assert.True(Wait(() => result != -1), "no reply");
			return result;
		}

		static object Rule<T>(string method, params object[] args)
		{
			object view = RuntimeHelpers.GetUninitializedObject(typeof(T));
			return typeof(T).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, args);
		}

		static int Held(int tableId)
		{
			ItemInfo item = InfoMgr.PTR.GetItemInfoFromItemId(tableId);
			return item != null ? item.iCount : 0;
		}

		void SameAsServer()
		{
			Assert.Equal(m_acc.Info.iCash, Mine.iCash);
			Assert.Equal(m_acc.Info.iGold, Mine.iGold);
			Assert.Equal(m_acc.Info.iStamina, Mine.iStamina);
			Assert.Equal(m_acc.Info.iPlayPoint, Mine.iPlayPoint);
		}

		[Fact]
		public void J24_TotalShopCountsGoldAndStamina()
		{
			LoadAccount();
			Assert.Equal(0, Screen<TotalShop>("CbResultGetTotalShopCount", cb => Net.BaseInfo_RequestGetTotalShopCount((r, o) => cb(r, o))));
			NetTotalShopInfoData package = InfoMgr.PTR.GetTotalShopInfoData(1);
			Assert.Equal(1, package._CurPurchaseCnt);
			Assert.Equal(1, package._MaxPurchaseCnt);

			int cash = Mine.iCash, gold = Mine.iGold, stamina = Mine.iStamina, points = Mine.iPlayPoint;
			Assert.Equal(0, Screen<TotalShop>("CbRequestBuyGold", cb => Net.Exshop_RequestBuyGoldByCash(3, (r, p) => cb(r, p))));
			Assert.Equal(cash - 10, Mine.iCash);
			Assert.Equal(gold + 10000, Mine.iGold);
			Assert.Equal(0, Screen<TotalShop>("CbRequestBuyStamina", cb => Net.Exshop_RequestBuyStaminaByCash(5, (r, p) => cb(r, p))));
			Assert.Equal(cash - 20, Mine.iCash);
			Assert.Equal(points, Mine.iPlayPoint);
			Assert.Equal(stamina + 60, Mine.iStamina);
			SameAsServer();
		}

		[Fact]
		public void J24_CostChecksOnTheClientAndTheServer()
		{
			LoadAccount();
			int cash = Mine.iCash;
			Mine.iCash = 5;
			Assert.False((bool)Rule<TotalShop>("CheckEnoughCost", 3), "ruby row, 5 ruby held");
			Assert.True((bool)Rule<TotalShop>("CheckEnoughCost", 6), "the play-point row is paid in play points only");
			Assert.False(UIRootShopPanel.checkEnougnCash(30));
			Mine.iCash = cash;

			lock (Fx.Server.SyncRoot) m_acc.Info.iCash = 5;
			Assert.Equal((int)eSE_TYPE.eSE_ExShopBuyGoldByCashFailed_LimitCash, Screen<TotalShop>("CbRequestBuyGold", cb => Net.Exshop_RequestBuyGoldByCash(3, (r, p) => cb(r, p))));
			Assert.Equal((int)eSE_TYPE.eSE_HeroItemDrawFailed_LimitCost, Screen<TotalShop>("CbResultEquipmentSummon", cb => Net.Shop_RequestDrawHeroItem(1, (r, p) => cb(r, p))));
			Assert.Equal(cash, Mine.iCash);
			lock (Fx.Server.SyncRoot) m_acc.Info.iCash = cash;
			Assert.Equal((int)eSE_TYPE.eSE_ExShopBuyGoldByCashFailed_KindError, Screen<TotalShop>("CbRequestBuyGold", cb => Net.Exshop_RequestBuyGoldByCash(5, (r, p) => cb(r, p))));
			Assert.Equal((int)eSE_TYPE.eSE_MercenaryDrawFailed, Screen<TotalShop>("CbResultMercenarySummon", cb => Net.Shop_RequestDrawMercenary(1, (r, p) => cb(r, p))));
			SameAsServer();
		}

		[Fact]
		public void J25_DrawsAddItemsAndMercenariesAndTakeCash()
		{
			lock (Fx.Server.SyncRoot) Fx.Server.Accounts["rival"].Vip._byVIPLv = 1;
			LoadAccount("rival", "rival1");
			int cash = Mine.iCash, items = InfoMgr.PTR._lsItemInfos.Count, tokens = Held(70), mercs = InfoMgr.PTR._lsMercenaryInfos.Count;
			Assert.Equal(0, Screen<TotalShop>("CbResultEquipmentSummon", cb => Net.Shop_RequestDrawHeroItem(1, (r, p) => cb(r, p))));
			Assert.Equal(cash - 30, Mine.iCash);
			Assert.True(InfoMgr.PTR._lsItemInfos.Count > items);
			Assert.Equal(m_acc.Items.Count, InfoMgr.PTR._lsItemInfos.Count);
			Assert.Equal(tokens + 1, Held(70));
			Assert.Equal(0, Screen<TotalShop>("CbResultMercenarySummon", cb => Net.Shop_RequestDrawMercenary(5, (r, p) => cb(r, p))));
			Assert.Equal(cash - 80, Mine.iCash);
			Assert.Equal(mercs + 1, InfoMgr.PTR._lsMercenaryInfos.Count);
			Assert.Equal(m_acc.Mercenaries.Count, InfoMgr.PTR._lsMercenaryInfos.Count);
			SameAsServer();

			// The VIP draw: once a day.
			Assert.Equal(0, Screen<TotalShop>("CbResultMercenarySummon", cb => Net.Shop_RequestDrawMercenary(11, (r, p) => cb(r, p))));
			Assert.Equal(1, InfoMgr.PTR._pDailyInfo.byVIPDrawMercenaryCnt);
			Assert.Equal((int)eSE_TYPE.eSE_MercenaryDrawFailed_LimitDailyCnt, Screen<TotalShop>("CbResultMercenarySummon", cb => Net.Shop_RequestDrawMercenary(11, (r, p) => cb(r, p))));
			Assert.Equal(0, (int)Call<object>(cb => Net.Shop_RequestDrawHeroItemFreeTime((r, o) => cb(r, o)), out int free));
		}

		[Fact]
		public void J25_TutorialDrawGivesTheTutorialMercenary()
		{
			Connect();
			int made = -1;
			Net.User_RequestRegisterUser("gacha" + Environment.TickCount % 100000, "pw1", 0, (r, t) => { }, r => made = r);
			Assert.True(Wait(() => made == 0));
			Lobby();
			Assert.Equal(0, Screen<TotalShop>("cbTutorialDraw", cb => Net.RequestTutorialDraw((int)eItemType.MERCENARY, 1, (r, p) => cb(r, p))));
			Assert.Single(InfoMgr.PTR._lsMercenaryInfos);
			Assert.Equal(TutorialTblMgr.PTR.Find((int)eItemType.MERCENARY).iRewardMecernary, InfoMgr.PTR._lsMercenaryInfos[0].iTableId);
		}

		[Fact]
		public void J26_TradeShopsListBuyAndRefresh()
		{
			LoadAccount();
			Assert.Equal(0, Screen<PVPTradeShop>("_cbGetItemList", cb => Net.Exshop_RequestStadiumGetList((r, p) => cb(r, p))));
			Assert.Equal(0, Screen<WorldBossTradeShop>("_cbGetItemList", cb => Net.Exshop_RequestWorldbossGetList((r, p) => cb(r, p))));
			Assert.Equal(0, Screen<NormalTradeShop>("_cbGetItemList", cb => Net.Shop_RequestShopNormalGetList((r, p) => cb(r, p))));
			Assert.Equal(0, Screen<ItemTradeShop>("_cbGetItemList", cb => Net.Exshop_RequestItemGetList((r, p) => cb(r, p))));
			Assert.Equal(0, Screen<MahonTradeShop>("_cbGetItemList", cb => Net.Exshop_RequestMahonGetList((r, p) => cb(r, p))));
			foreach (List<I3> slots in new[] { InfoMgr.PTR._lsPVPTradeShopItem, InfoMgr.PTR._lsWorldBossTradeShopItem, InfoMgr.PTR._lsNormalTradeShopItem, InfoMgr.PTR._lsItemTradeShopItem, InfoMgr.PTR._lsMahonTradeShopItem })
				Assert.Equal(6, slots.Count);
			Assert.InRange(Timer.PTR._iRefreshTimerMahonTradeShop, 1, 3 * 3600);

			// Soul shop: the first slot's price in soul coins (item 72) buys its soul stones.
			I3 slot = InfoMgr.PTR._lsMahonTradeShopItem[0];
			SoulExchangeShopTbl row = SoulExchangeShopTblMgr.PTR.Find(slot.i1);
			int coins = Held(72), souls = Held(slot.i2);
			Assert.Equal(0, Screen<MahonTradeShop>("_cbBuyItem", cb => Net.Exshop_RequestMahonChange(1, (r, p) => cb(r, p))));
			Assert.Equal(coins - row.iprice, Held(72));
			Assert.Equal(souls + row.iamount, Held(slot.i2));
			Assert.Equal((int)eSE_TYPE.eSE_ShopMahonChangeFailed_AlreadyBought, Screen<MahonTradeShop>("_cbBuyItem", cb => Net.Exshop_RequestMahonChange(1, (r, p) => cb(r, p))));

			// Equipment shop: two prices, pieces (71) and tokens (70).
			ItemExchangeShopTbl gear = ItemExchangeShopTblMgr.PTR.Find(InfoMgr.PTR._lsItemTradeShopItem[0].i1);
			int pieces = Held(71), tokens = Held(70), items = InfoMgr.PTR._lsItemInfos.Count;
			Assert.Equal(0, Screen<ItemTradeShop>("_cbBuyItem", cb => Net.Exshop_RequestItemChange(1, (r, p) => cb(r, p))));
			Assert.Equal(pieces - gear.iprice_1, Held(71));
			Assert.Equal(tokens - gear.iprice_2, Held(70));
			Assert.Equal(items + 1, InfoMgr.PTR._lsItemInfos.Count);

			// A refresh draws a new list and counts; the free ones cost nothing.
			int cash = Mine.iCash, first = InfoMgr.PTR._lsMahonTradeShopItem[0].i1;
			Assert.Equal(0, Screen<MahonTradeShop>("_cbRefreshItemList", cb => Net.Exshop_RequestRefreshListMahon_CASH((r, p) => cb(r, p))));
			Assert.Equal(1, InfoMgr.PTR._pTradeShopCount.iMahonRFCount);
			Assert.NotEqual(first, InfoMgr.PTR._lsMahonTradeShopItem[0].i1);
			Assert.Equal(0, InfoMgr.PTR._lsMahonTradeShopItem[0].i3);
			Assert.Equal(cash, Mine.iCash);

			// The all-round soul stone (76) becomes the soul stone asked for, one for one.
			int allRound = Held(76), target = Held(1102);
			Assert.Equal(0, Screen<MahonTradePopup>("CbRequestAllRoundMahonExchange", cb => Net.Exshop_RequestAllRoundMahonExchange(1102, 3, (r, p) => cb(r, p))));
			Assert.Equal(allRound - 3, Held(76));
			Assert.Equal(target + 3, Held(1102));
			Assert.Equal((int)eSE_TYPE.eSE_MahonChangeFailed_LimitCost, Screen<MahonTradePopup>("CbRequestAllRoundMahonExchange", cb => Net.Exshop_RequestAllRoundMahonExchange(1102, 999, (r, p) => cb(r, p))));
			SameAsServer();
		}

		[Fact]
		public void J26_RefreshPriceRuleMatchesThePopup()
		{
			LoadAccount();
			GameObject go = new GameObject("ShopRefreshPopup");
			foreach (string path in new[] { "FreeRefresh/lbCount", "FreeRefresh/lbConfirm", "VipRefresh/lbCount", "VipRefresh/lbConfirm", "VipRefresh/Cost/lbCost", "Buttons/btnOk", "Buttons/btnCancel" })
			{
				Transform at = go.transform;
				foreach (string part in path.Split('/'))
				{
					Transform next = at.Find(part);
					if (next == null) { next = new GameObject(part).transform; next.parent = at; }
					at = next;
				}
				if (at.name.StartsWith("lb")) at.gameObject.AddComponent<UILabel>();
			}
			ShopRefreshPopup popup = go.AddComponent<ShopRefreshPopup>();
			UILabel price = go.transform.Find("VipRefresh/Cost/lbCost").GetComponent<UILabel>();

			// VIP 1, world boss shop: two free refreshes, then VIP ones at 10, 20, 40, then none.
			for (int used = 0; used < 5; ++used)
			{
				popup.Show(TradeShopType.WORLD_BOSS_TRADE_SHOP, used, null);
				int cash = Mine.iCash;
				Assert.Equal(0, Screen<WorldBossTradeShop>("_cbRefreshItemList", cb => Net.Exshop_RequestWorldbossRefreshList_CASH((r, p) => cb(r, p))));
				Assert.Equal(used < 2 ? 0 : int.Parse(price.text), cash - Mine.iCash);
				Assert.Equal(used < 2, go.transform.Find("FreeRefresh").gameObject.activeSelf);
			}
			Assert.Equal("40", price.text);
			Assert.Equal((int)eSE_TYPE.eSE_ExShopWorldUserBossRefreshList_CASHFailed_LimitCount, Screen<WorldBossTradeShop>("_cbRefreshItemList", cb => Net.Exshop_RequestWorldbossRefreshList_CASH((r, p) => cb(r, p))));
			SameAsServer();
		}

		[Fact]
		public void J27_PurchasesComeBackUnpaid()
		{
			LoadAccount();
			int cash = Mine.iCash;
			int paid = -1;
			UILoadingPanel loading = LobbyUIController.Inst.mLoading;
			BillingMgr.PTR.PurchaseGoods(2, BillingMgr.eGoodsType.eRUBY, r => paid = r);
			Assert.True(loading.gameObject.activeSelf, "the purchase went to the server");
			Assert.True(Wait(() => !loading.gameObject.activeSelf));
			Assert.Equal(-1, paid);
			Assert.Equal(cash, Mine.iCash);

			int r1 = -1, r2 = -1, r3 = -1;
			Net.Exshop_RequestBuyCashConfirm(2, "{\"orderId\":\"1\"}", (r, p) => r1 = r);
			Net.Exshop_RequestExShopBuyPackage(1, (r, o) => r2 = r);
			Net.Exshop_RequestExShopBuyPackageConfirm(9, "{}", (r, o) => r3 = r);
			Assert.True(Wait(() => r1 != -1 && r2 != -1 && r3 != -1));
			Assert.Equal((int)eSE_TYPE.eSE_ExShopBuyCashFailed, r1);
			Assert.Equal((int)eSE_TYPE.eSE_ExShopBuyPackageFailed_LimitPurchaseCount, r2);
			Assert.Equal((int)eSE_TYPE.eSE_ExShopBuyPackageFailed_PackageError, r3);
			SameAsServer();
		}

		[Fact]
		public void J28_GiftBoxesAndPlayPointsRaiseVip()
		{
			LoadAccount();
			Assert.Equal(1, InfoMgr.PTR._VIPInfo._byVIPLv);
			int cash = Mine.iCash, points = Mine.iPlayPoint;
			Assert.Equal(0, Screen<VIPBenefitPopup>("CbRequestBuyVIPGiftBox", cb => Net.ExShop_RequestBuyVIPGiftBox(1, (r, p) => cb(r, p))));
			Assert.Equal(cash - 50, Mine.iCash);
			Assert.Contains(1, InfoMgr.PTR._VIPInfo._lsGiftBought);
			Assert.Equal((int)eSE_TYPE.eSE_ExVIPGiftBoxFailed_AlreadyBought, Screen<VIPBenefitPopup>("CbRequestBuyVIPGiftBox", cb => Net.ExShop_RequestBuyVIPGiftBox(1, (r, p) => cb(r, p))));
			Assert.Equal((int)eSE_TYPE.eSE_ExVIPGiftBoxFailed_LimitVIP, Screen<VIPBenefitPopup>("CbRequestBuyVIPGiftBox", cb => Net.ExShop_RequestBuyVIPGiftBox(2, (r, p) => cb(r, p))));

			// 100 play points: VIP exp 250 → 350, past level 1's bound of 300.
			Assert.Equal(0, Screen<VipLevelUpPopup>("RequestUsePlayPoint", cb => Net.RequestUsePlayPoint(true, (r, p) => cb(r, p))));
			Assert.Equal(points - 100, Mine.iPlayPoint);
			Assert.Equal(2, InfoMgr.PTR._VIPInfo._byVIPLv);
			Assert.Equal(350, InfoMgr.PTR._VIPInfo._Exp);
			Assert.Equal(0, Screen<VIPBenefitPopup>("CbRequestBuyVIPGiftBox", cb => Net.ExShop_RequestBuyVIPGiftBox(2, (r, p) => cb(r, p))));
			Assert.Equal(new List<int> { 1, 2 }, InfoMgr.PTR._VIPInfo._lsGiftBought);
			SameAsServer();
		}
	}
}
