// Stand-in game server: the shops. Gold and stamina bought in the total shop, draws, the five trade
// shops, the soul-stone exchange, VIP gift boxes and play points answer from the account; store
// purchases (cash and packages) are never paid here, so they answer unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Nettention.Proud;
using UnityEngine;

namespace StandInServer
{
	public partial class GameServer
	{
		/// <summary>Hours a trade-shop list stands before the next one is drawn.</summary>
		const int TradeListHours = 3;
		/// <summary>Play points one RequestUsePlayPoint spends (VipLevelUpPopup's own minimum), each giving one VIP exp.</summary>
		const int PlayPointUse = 100;
		/// <summary>Hours from a free draw to the next one of its kind.</summary>
		const int FreeDrawHours = 24;
		/// <summary>Days a VIP gift box's mails stand (as the stand-in's other mails), sent by "VIP".</summary>
		const int GiftBoxMailDays = 7;

		Dictionary<int, TotalShopTbl> m_totalShop;
		Dictionary<int, DrawRulesTbl> m_drawRules;
		Dictionary<int, ItemTbl> m_itemTbl;
		List<int[]> m_heroItemPool = new List<int[]>();
		List<int[]> m_mercItemPool = new List<int[]>();
		List<int> m_mercPool;
		Dictionary<int, VipTbl> m_vipTbl;
		Dictionary<int, VIPGiftBoxTbl> m_giftBoxes;
		Dictionary<int, ShopRefreshCostTbl> m_refreshCost;
		readonly Dictionary<TradeShopType, Shop> m_shops = new Dictionary<TradeShopType, Shop>();

		/// <summary>One row of a trade shop: what it gives and its one or two prices.</summary>
		class Goods
		{
			public int Id, Contents, Kind, Amount;
			public eCOST_TYPE Cost1, Cost2;
			public int Item1, Item2, Price1, Price2;
		}

		/// <summary>A trade shop: its rows, how its buy reply is laid out, its error codes.</summary>
		class Shop
		{
			public TradeShopType Type;
			public List<Goods> Rows = new List<Goods>();
			public int Costs = 2;
			public bool KindInReply = true;
			/// <summary>The buy reply's marker before a new mercenary (NormalTradeShop 1, PVP/world boss 2).</summary>
			public int NewMercenary = 2;
			/// <summary>List index, already bought, price, refresh price, refresh count.</summary>
			public int[] Fail;
		}

		// The server's own copies of the game's tables, read with the game's row readers.
		static Dictionary<int, T> Table<T>(string name) where T : new()
		{
			Dictionary<int, T> rows = new Dictionary<int, T>();
			BinaryReader br = new BinaryReader(new MemoryStream(Resources.Load<TextAsset>("TblBytes/" + name).bytes));
			object[] args = { br };
			MethodInfo read = typeof(T).GetMethod("Read", new[] { typeof(BinaryReader).MakeByRefType() });
			for (uint n = br.ReadUInt32(); n > 0; --n)
			{
				T row = new T();
				read.Invoke(row, args);
				rows[(int)typeof(T).GetField("i_id").GetValue(row)] = row;
			}
			return rows;
		}

		void Trade(TradeShopType type, int[] fail, Action<Shop> fill)
		{
			Shop s = new Shop { Type = type, Fail = fail };
			fill(s);
			m_shops[type] = s;
		}

		partial void InitShops()
		{
			m_totalShop = Table<TotalShopTbl>("TotalShop");
			m_drawRules = Table<DrawRulesTbl>("DrawRules");
			m_itemTbl = Table<ItemTbl>("Item");
			foreach (DrawHeroItemTbl t in Table<DrawHeroItemTbl>("DrawHeroItem").Values) m_heroItemPool.Add(new[] { t.iItemID, t.iAmount });
			foreach (DrawMercenaryItemTbl t in Table<DrawMercenaryItemTbl>("DrawMercenaryItem").Values) m_mercItemPool.Add(new[] { t.iItemID, t.iAmount });
			m_mercPool = new List<int>(Table<MercenaryTbl>("Mercenary").Keys);
			m_vipTbl = Table<VipTbl>("Vip");
			m_giftBoxes = Table<VIPGiftBoxTbl>("VIPGiftBox");
			m_refreshCost = Table<ShopRefreshCostTbl>("ShopRefreshCost");

			Trade(TradeShopType.NORMAL_SHOP, new[] { 3912, 3913, 3914, 3931, 3932 }, s =>
			{
				s.NewMercenary = (int)eMERCENARY_RESULT.MERCENARY_STOCKING;
				foreach (ShopTbl t in Table<ShopTbl>("Shop").Values)
					s.Rows.Add(new Goods { Id = t.i_id, Kind = t.itype, Contents = t.iTargetID, Amount = t.iamount, Cost1 = eCOST_TYPE.Gold, Price1 = t.iprice_1, Cost2 = eCOST_TYPE.Ruby, Price2 = t.iprice_2 });
			});
			Trade(TradeShopType.ITEM_TRADE_SHOP, new[] { 3203, 3204, 3202, 3611, 3612 }, s =>
			{
				s.KindInReply = false;
				foreach (ItemExchangeShopTbl t in Table<ItemExchangeShopTbl>("ItemExchangeShop").Values)
					s.Rows.Add(new Goods { Id = t.i_id, Kind = 1, Contents = t.iItemID, Amount = 1, Cost1 = eCOST_TYPE.ItemScrap, Item1 = (int)eSpecialItemKind.SK_EquipmentPiece, Price1 = t.iprice_1, Cost2 = eCOST_TYPE.ItemToken, Item2 = (int)eSpecialItemKind.SK_SiegeItem, Price2 = t.iprice_2 });
			});
			Trade(TradeShopType.MAHON_TRADE_SHOP, new[] { 3103, 3104, 3101, 3121, 3122 }, s =>
			{
				s.KindInReply = false;
				s.Costs = 1;
				foreach (SoulExchangeShopTbl t in Table<SoulExchangeShopTbl>("SoulExchangeShop").Values)
					s.Rows.Add(new Goods { Id = t.i_id, Kind = 1, Contents = t.iitem_id, Amount = t.iamount, Cost1 = eCOST_TYPE.Mahon, Item1 = (int)eITEM_TYPE.MAHON_GOLD_DOT_10, Price1 = t.iprice });
			});
			Trade(TradeShopType.PVP_TRADE_SHOP, new[] { 3811, 3813, 3812, 3802, 3803 }, s =>
			{
				foreach (PvpExchangeShopTbl t in Table<PvpExchangeShopTbl>("PvpExchangeShop").Values)
					s.Rows.Add(new Goods { Id = t.i_id, Kind = t.itype, Contents = t.iTargetID, Amount = t.iamount, Cost1 = eCOST_TYPE.PVPToken, Item1 = (int)ItemRewardTblId.PVP_EXCHANGE_COUPON_ID, Price1 = t.iprice_1, Cost2 = eCOST_TYPE.Ruby, Price2 = t.iprice_2 });
			});
			// WorldBossTradeShop shows a row's itype 0 as an item and 1 as a mercenary; its buy reply names them 1 and 2.
			Trade(TradeShopType.WORLD_BOSS_TRADE_SHOP, new[] { 3751, 3752, 3753, 3711, 3712 }, s =>
			{
				foreach (WorldBossExchangeShopTbl t in Table<WorldBossExchangeShopTbl>("WorldBossExchangeShop").Values)
					s.Rows.Add(new Goods { Id = t.i_id, Kind = t.itype == 1 ? (int)eShopItemType.Mercenary : (int)eShopItemType.Item, Contents = t.iTargetID, Amount = t.iamount, Cost1 = eCOST_TYPE.WorldBossToken, Item1 = (int)eITEM.WORLDBOSS, Price1 = t.iprice_1, Cost2 = eCOST_TYPE.Ruby, Price2 = t.iprice_2 });
			});

			InitTotalShop();
			InitDraws();
			InitTradeShops();
			InitPurchases();
			InitVip();
		}

		static ItemInfo StackOf(Account acc, int tableId)
		{
			return acc.Items.Find(i => i.iTableID == tableId);
		}

		static int HeldOf(Account acc, int tableId)
		{
			ItemInfo item = StackOf(acc, tableId);
			return item != null ? item.iCount : 0;
		}

		/// <summary>Adds to the item's stack when the item stacks, else adds a new item; returns a copy of the result.</summary>
		ItemInfo GiveItem(Account acc, int tableId, int count)
		{
			ItemTbl tbl;
			ItemInfo item = m_itemTbl.TryGetValue(tableId, out tbl) && tbl.byinven_is_overlap != 0 ? StackOf(acc, tableId) : null;
			if (item == null)
			{
				item = new ItemInfo();
				item.iServerId = acc.NextServerId++;
				item.iTableID = tableId;
				item.iLv = 1;
				ItemStats(item);
				acc.Items.Add(item);
			}
			item.iCount += count;
			return new ItemInfo(item);
		}

		/// <summary>Takes count from the item's stack (an emptied stack leaves); returns the stack's server id, or 0.</summary>
		static int TakeItem(Account acc, int tableId, int count)
		{
			ItemInfo item = StackOf(acc, tableId);
			if (item == null) return 0;
			item.iCount -= count;
			if (item.iCount <= 0) acc.Items.Remove(item);
			return item.iServerId;
		}

		static MercenaryInfo AddMercenary(Account acc, int tableId)
		{
			MercenaryInfo merc = new MercenaryInfo();
			merc.iServerId = acc.NextServerId++;
			merc.iTableId = tableId;
			MercSkills(merc);
			merc.iGrade = 1;
			merc.iLv = 1;
			acc.Mercenaries.Add(merc);
			return merc;
		}

		static NetTotalShopInfoData Package(Account acc, TotalShopTbl t)
		{
			int bought;
			acc.PackagesBought.TryGetValue(t.i_id, out bought);
			return new NetTotalShopInfoData { _RecordUUID = t.i_id, _ShopID = t.i_id, _CurPurchaseCnt = bought, _MaxPurchaseCnt = t.iMaxPurchase };
		}

		/// <summary>TotalShop.CheckEnoughCost's rule: only the first non-zero of play points, ruby, gold is paid.</summary>
		static bool PayTotalShop(Account acc, TotalShopTbl t)
		{
			if (t.iPlaypoint > 0)
			{
				if (acc.Info.iPlayPoint < t.iPlaypoint) return false;
				acc.Info.iPlayPoint -= t.iPlaypoint;
			}
			else if (t.iRuby > 0)
			{
				if (acc.Info.iCash < t.iRuby) return false;
				acc.Info.iCash -= t.iRuby;
			}
			else if (t.iGold > 0)
			{
				if (acc.Info.iGold < t.iGold) return false;
				acc.Info.iGold -= t.iGold;
			}
			return true;
		}

		void InitTotalShop()
		{
			m_stub.RequestUserGetTotalShopCount = (remote, ctx) =>
			{
				Account acc = Of(remote);
				List<NetTotalShopInfoData> list = new List<NetTotalShopInfoData>();
				if (acc != null)
					foreach (TotalShopTbl t in m_totalShop.Values)
						if (t.iMaxPurchase > 0) list.Add(Package(acc, t));
				m_proxy.ReplyUserGetTotalShopCount(remote, RmiContext.ReliableSend, Result(acc), list);
				return true;
			};

			// TotalShop.CbRequestBuyGold reads cash, gold.
			m_stub.RequestExShopBuyGoldByCash = (remote, ctx, shopId) =>
			{
				Account acc = Of(remote);
				TotalShopTbl t = null;
				int result = Result(acc);
				Message m = new Message();
				if (result == 0 && (!m_totalShop.TryGetValue(shopId, out t) || t.iShopType != (int)eTotalShopType.GOLD)) result = (int)eSE_TYPE.eSE_ExShopBuyGoldByCashFailed_KindError;
				else if (result == 0 && !PayTotalShop(acc, t)) result = (int)eSE_TYPE.eSE_ExShopBuyGoldByCashFailed_LimitCash;
				else if (result == 0)
				{
					acc.Info.iGold += t.iItemAmount;
					m.Write(acc.Info.iCash);
					m.Write(acc.Info.iGold);
				}
				m_proxy.ReplyExShopBuyGoldByCash(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			// TotalShop.CbRequestBuyStamina reads cash, play points, stamina, the stamina recovery time
			// (0: the stand-in runs no recovery).
			m_stub.RequestExShopBuyStaminaByCash = (remote, ctx, shopId) =>
			{
				Account acc = Of(remote);
				TotalShopTbl t = null;
				int result = Result(acc);
				Message m = new Message();
				if (result == 0 && (!m_totalShop.TryGetValue(shopId, out t) || t.iShopType != (int)eTotalShopType.STAMINA)) result = (int)eSE_TYPE.eSE_ExShopBuyStaminaByCashFailed_KindError;
				else if (result == 0 && !PayTotalShop(acc, t))
					result = t.iPlaypoint > 0 ? (int)eSE_TYPE.eSE_ExShopBuyStaminaByCashFailed_LimitPlayPoint : (int)eSE_TYPE.eSE_ExShopBuyStaminaByCashFailed_LimitCash;
				else if (result == 0)
				{
					acc.Info.iStamina += t.iItemAmount;
					m.Write(acc.Info.iCash);
					m.Write(acc.Info.iPlayPoint);
					m.Write(acc.Info.iStamina);
					m.Write(0);
				}
				m_proxy.ReplyExShopBuyStaminaByCash(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};
		}

		/// <summary>Checks a draw rule against the account: its kind, VIP level, daily count, ruby, room. 0 when it may run.</summary>
		static int DrawCheck(Account acc, DrawRulesTbl rule, int room, int daily, int[] fail, params eGachaType[] kinds)
		{
			if (acc == null) return (int)eSE_TYPE.eSE_AccessDeny;
			if (rule == null || Array.IndexOf(kinds, (eGachaType)rule.iDrawType) < 0) return fail[0];
			if (acc.Vip._byVIPLv < rule.iReqVIPLv) return fail[1];
			if (rule.iDailyCnt > 0 && daily >= rule.iDailyCnt) return fail[2];
			if (acc.Info.iCash < rule.iRubyCost) return fail[3];
			if (room < rule.iDrawCount) return fail[4];
			return 0;
		}

		/// <summary>Takes the rule's ruby and gives its bonus items (the resource list the draw replies carry).</summary>
		List<ItemInfo> PayDraw(Account acc, DrawRulesTbl rule)
		{
			acc.Info.iCash -= rule.iRubyCost;
			List<ItemInfo> bonus = new List<ItemInfo>();
			for (int n = 1; n <= 8; ++n)
			{
				int id = (int)typeof(DrawRulesTbl).GetField("iRewardItem" + n).GetValue(rule);
				int amount = (int)typeof(DrawRulesTbl).GetField("iRewardItem" + n + "Amount").GetValue(rule);
				if (id > 0 && amount > 0) bonus.Add(GiveItem(acc, id, amount));
			}
			return bonus;
		}

		void InitDraws()
		{
			m_stub.RequestDrawHeroItem = (remote, ctx, ruleId) =>
			{
				m_proxy.ReplyDrawHeroItem(remote, RmiContext.ReliableSend, DrawItems(Of(remote), ruleId, true, out ByteArray data), data);
				return true;
			};
			m_stub.RequestDrawMercenaryItem = (remote, ctx, ruleId) =>
			{
				m_proxy.ReplyDrawMercenaryItem(remote, RmiContext.ReliableSend, DrawItems(Of(remote), ruleId, false, out ByteArray data), data);
				return true;
			};
			m_stub.RequestDrawMercenary = (remote, ctx, ruleId) =>
			{
				m_proxy.ReplyDrawMercenary(remote, RmiContext.ReliableSend, DrawMercenaries(Of(remote), ruleId, out ByteArray data), data);
				return true;
			};
			m_stub.RequestDrawMercenaryVIP = (remote, ctx, ruleId) =>
			{
				m_proxy.ReplyDrawMercenaryVIP(remote, RmiContext.ReliableSend, DrawMercenaries(Of(remote), ruleId, out ByteArray data), data);
				return true;
			};

			// The seconds until the next free draw: FreeDrawHours after the account's last one, 0 when ready.
			m_stub.RequestDrawHeroItemFreeTime = (remote, ctx) => m_proxy.ReplyDrawHeroItemFreeTime(remote, RmiContext.ReliableSend, Result(Of(remote)), FreeIn(Of(remote), 0));
			m_stub.RequestDrawMercenaryItemFreeTime = (remote, ctx) => m_proxy.ReplyDrawMercenaryItemFreeTime(remote, RmiContext.ReliableSend, Result(Of(remote)), FreeIn(Of(remote), 1));
			m_stub.RequestDrawMercenaryGetFreeTime = (remote, ctx) => m_proxy.ReplyDrawMercenaryGetFreeTime(remote, RmiContext.ReliableSend, Result(Of(remote)), FreeIn(Of(remote), 2));
		}

		static int FreeIn(Account acc, int kind)
		{
			if (acc == null || acc.LastFreeDraws[kind] == DateTime.MinValue) return 0;
			return Math.Max(0, (int)(acc.LastFreeDraws[kind].AddHours(FreeDrawHours) - DateTime.UtcNow).TotalSeconds);
		}

		/// <summary>TotalShop.CbResultEquipmentSummon reads the VIP flag, the two VIP counts (VIP only),
		/// cash, the bonus items, the drawn items.</summary>
		int DrawItems(Account acc, int ruleId, bool hero, out ByteArray data)
		{
			DrawRulesTbl rule;
			m_drawRules.TryGetValue(ruleId, out rule);
			Message m = new Message();
			data = m.data;
			// eSE_ codes: failed, VIP too low, daily count used, ruby short, inventory full.
			int[] fail = hero ? new[] { 3010, 3014, 3016, 3015, 3017 } : new[] { 3020, 3024, 3026, 3025, 3027 };
			int room = acc != null ? acc.Info.iItemInventoryMax - acc.Items.Count : 0;
			int daily = acc == null ? 0 : hero ? acc.Daily.byVIPDrawHeroItemCnt : acc.Daily.byVIPDrawMercItemCnt;
			int result = hero ? DrawCheck(acc, rule, room, daily, fail, eGachaType.HERO_ITEM, eGachaType.HERO_ITEM_VIP)
				: DrawCheck(acc, rule, room, daily, fail, eGachaType.MERC_ITEM, eGachaType.MERC_ITEM_VIP);
			if (result != 0) return result;

			bool vip = rule.iDrawType == (int)eGachaType.HERO_ITEM_VIP || rule.iDrawType == (int)eGachaType.MERC_ITEM_VIP;
			m.Write(vip);
			if (vip)
			{
				if (hero) acc.Daily.byVIPDrawHeroItemCnt++;
				else acc.Daily.byVIPDrawMercItemCnt++;
				m.Write(acc.Daily.byVIPDrawHeroItemCnt);
				m.Write(acc.Daily.byVIPDrawMercItemCnt);
			}
			List<ItemInfo> bonus = PayDraw(acc, rule);
			m.Write(acc.Info.iCash);
			Epic.Marshaler.Write(m, bonus);
			List<int[]> pool = hero ? m_heroItemPool : m_mercItemPool;
			List<ItemInfo> drawn = new List<ItemInfo>();
			for (int i = 0; i < rule.iDrawCount; ++i)
			{
				int[] pick = pool[acc.Draws++ % pool.Count];
				drawn.Add(GiveItem(acc, pick[0], pick[1]));
			}
			Epic.Marshaler.Write(m, drawn);
			data = m.data;
			return 0;
		}

		/// <summary>TotalShop.CbResultMercenarySummon reads the VIP flag, the VIP count (VIP only), cash,
		/// the bonus items, the draw count, then per draw its type and a new mercenary.</summary>
		int DrawMercenaries(Account acc, int ruleId, out ByteArray data)
		{
			DrawRulesTbl rule;
			m_drawRules.TryGetValue(ruleId, out rule);
			Message m = new Message();
			data = m.data;
			int room = acc != null ? acc.Info.iMerInventoryMax - acc.Mercenaries.Count : 0;
			int result = DrawCheck(acc, rule, room, acc != null ? acc.Daily.byVIPDrawMercenaryCnt : 0, new[] { 3000, 3001, 3007, 3005, 3008 }, eGachaType.MERC, eGachaType.MERC_VIP);
			if (result != 0) return result;

			bool vip = rule.iDrawType == (int)eGachaType.MERC_VIP;
			m.Write(vip);
			if (vip) m.Write(++acc.Daily.byVIPDrawMercenaryCnt);
			List<ItemInfo> bonus = PayDraw(acc, rule);
			m.Write(acc.Info.iCash);
			Epic.Marshaler.Write(m, bonus);
			m.Write((byte)rule.iDrawCount);
			for (int i = 0; i < rule.iDrawCount; ++i)
			{
				m.Write((byte)eResult.DRAW_RESULT_MERCENARY);
				m.Write((int)eResult.DRAW_RESULT_ITEM_OFF);
				Epic.Marshaler.Write(m, AddMercenary(acc, m_mercPool[acc.Draws++ % m_mercPool.Count]));
			}
			data = m.data;
			return 0;
		}

		Account.TradeShop ShopOf(Account acc, Shop s)
		{
			Account.TradeShop t;
			if (!acc.TradeShops.TryGetValue((int)s.Type, out t)) acc.TradeShops[(int)s.Type] = t = new Account.TradeShop();
			if (t.Slots == null || DateTime.UtcNow >= t.NextList) NewList(t, s);
			return t;
		}

		/// <summary>Six rows of the shop's table, starting one row further on with each new list.</summary>
		static void NewList(Account.TradeShop t, Shop s)
		{
			t.Slots = new NetShopInfo();
			for (int k = 1; k <= 6; ++k)
			{
				Goods g = s.Rows[(t.Lists + k - 1) % s.Rows.Count];
				typeof(NetShopInfo).GetField("_iShopTblID" + k).SetValue(t.Slots, g.Id);
				typeof(NetShopInfo).GetField("_ContentsID" + k).SetValue(t.Slots, g.Contents);
			}
			++t.Lists;
			t.NextList = DateTime.UtcNow.AddHours(TradeListHours);
		}

		/// <summary>The list reply: refreshes used, seconds to the next list, the six slots.</summary>
		static void WriteList(Message m, Account.TradeShop t)
		{
			m.Write((byte)t.Refreshes);
			m.Write((int)(t.NextList - DateTime.UtcNow).TotalSeconds);
			Epic.Marshaler.Write(m, t.Slots);
		}

		/// <summary>A cost as the screens' UpdateTradeCost reads it: gold or ruby as the new total, an item
		/// as its stack's server id and new count.</summary>
		static void WriteCost(Message m, Account acc, eCOST_TYPE type, int item, int serverId)
		{
			m.Write((int)type);
			if (type == eCOST_TYPE.Gold) m.Write(acc.Info.iGold);
			else if (type == eCOST_TYPE.Ruby) m.Write(acc.Info.iCash);
			else if (type != eCOST_TYPE.PVPPoint)
			{
				m.Write(serverId);
				m.Write(HeldOf(acc, item));
			}
		}

		static bool Has(Account acc, eCOST_TYPE type, int item, int price)
		{
			if (type == eCOST_TYPE.Gold) return acc.Info.iGold >= price;
			if (type == eCOST_TYPE.Ruby) return acc.Info.iCash >= price;
			return price <= 0 || HeldOf(acc, item) >= price;
		}

		static int Pay(Account acc, eCOST_TYPE type, int item, int price)
		{
			if (type == eCOST_TYPE.Gold) acc.Info.iGold -= price;
			else if (type == eCOST_TYPE.Ruby) acc.Info.iCash -= price;
			else if (price > 0) return TakeItem(acc, item, price);
			return 0;
		}

		int GetList(HostID remote, TradeShopType type, out ByteArray data)
		{
			Account acc = Of(remote);
			Message m = new Message();
			if (acc != null) WriteList(m, ShopOf(acc, m_shops[type]));
			data = m.data;
			return Result(acc);
		}

		/// <summary>The used refreshes count against the free ones first; a VIP refresh costs the price of
		/// its tier (ShopRefreshPopup: the first VIP refresh iPrice_1, the second iPrice_2 ...).</summary>
		int Refresh(HostID remote, TradeShopType type, out ByteArray data)
		{
			Account acc = Of(remote);
			Shop s = m_shops[type];
			Message m = new Message();
			data = m.data;
			if (acc == null) return (int)eSE_TYPE.eSE_AccessDeny;
			Account.TradeShop t = ShopOf(acc, s);
			ShopRefreshCostTbl cost = null;
			foreach (ShopRefreshCostTbl c in m_refreshCost.Values)
				if (cost == null && c.iShop_Type == (int)type && c.iGrade_Vip == acc.Vip._byVIPLv) cost = c;
			if (cost == null || t.Refreshes >= cost.iRefresh_Normal + cost.iRefresh_Vip) return s.Fail[4];
			int vipUsed = t.Refreshes - cost.iRefresh_Normal;
			int price = vipUsed < 0 ? 0 : (int)typeof(ShopRefreshCostTbl).GetField("iPrice_" + (vipUsed + 1)).GetValue(cost);
			if (acc.Info.iCash < price) return s.Fail[3];
			acc.Info.iCash -= price;
			++t.Refreshes;
			NewList(t, s);
			WriteCost(m, acc, eCOST_TYPE.Ruby, 0, 0);
			WriteList(m, t);
			data = m.data;
			return 0;
		}

		/// <summary>Buys the slot at a one-based list index: the costs as UpdateTradeCost reads them, then
		/// (in the shops whose screen reads it) the goods kind, then the item or the new mercenary.</summary>
		int Buy(HostID remote, TradeShopType type, int listIdx, out ByteArray data)
		{
			Account acc = Of(remote);
			Shop s = m_shops[type];
			Message m = new Message();
			data = m.data;
			if (acc == null) return (int)eSE_TYPE.eSE_AccessDeny;
			Account.TradeShop t = ShopOf(acc, s);
			if (listIdx < 1 || listIdx > 6) return s.Fail[0];
			FieldInfo bought = typeof(NetShopInfo).GetField("_byIsBought" + listIdx);
			if ((byte)bought.GetValue(t.Slots) != 0) return s.Fail[1];
			int id = (int)typeof(NetShopInfo).GetField("_iShopTblID" + listIdx).GetValue(t.Slots);
			Goods g = s.Rows.Find(r => r.Id == id);
			if (!Has(acc, g.Cost1, g.Item1, g.Price1) || s.Costs > 1 && !Has(acc, g.Cost2, g.Item2, g.Price2)) return s.Fail[2];

			bought.SetValue(t.Slots, (byte)1);
			WriteCost(m, acc, g.Cost1, g.Item1, Pay(acc, g.Cost1, g.Item1, g.Price1));
			if (s.Costs > 1) WriteCost(m, acc, g.Cost2, g.Item2, Pay(acc, g.Cost2, g.Item2, g.Price2));
			if (s.KindInReply) m.Write(g.Kind);
			if (g.Kind == (int)eShopItemType.Mercenary)
			{
				m.Write(s.NewMercenary);
				Epic.Marshaler.Write(m, AddMercenary(acc, g.Contents));
			}
			else Epic.Marshaler.Write(m, GiveItem(acc, g.Contents, g.Amount));
			data = m.data;
			return 0;
		}

		void InitTradeShops()
		{
			ByteArray d;
			m_stub.RequestShopNormalGetList = (remote, ctx) => m_proxy.ReplyShopNormalGetList(remote, RmiContext.ReliableSend, GetList(remote, TradeShopType.NORMAL_SHOP, out d), d);
			m_stub.RequestShopNormalRefreshList_CASH = (remote, ctx) => m_proxy.ReplyShopNormalRefreshList_CASH(remote, RmiContext.ReliableSend, Refresh(remote, TradeShopType.NORMAL_SHOP, out d), d);
			m_stub.RequestShopNormalBuyItem = (remote, ctx, idx) => m_proxy.ReplyShopNormalBuyItem(remote, RmiContext.ReliableSend, Buy(remote, TradeShopType.NORMAL_SHOP, idx, out d), d);

			m_stub.RequestExShopItemGetList = (remote, ctx) => m_proxy.ReplyExShopItemGetList(remote, RmiContext.ReliableSend, GetList(remote, TradeShopType.ITEM_TRADE_SHOP, out d), d);
			m_stub.RequestExShopItemRefreshList_CASH = (remote, ctx) => m_proxy.ReplyExShopItemRefreshList_CASH(remote, RmiContext.ReliableSend, Refresh(remote, TradeShopType.ITEM_TRADE_SHOP, out d), d);
			m_stub.RequestExShopItemChange = (remote, ctx, idx) => m_proxy.ReplyExShopItemChange(remote, RmiContext.ReliableSend, Buy(remote, TradeShopType.ITEM_TRADE_SHOP, idx, out d), d);

			m_stub.RequestExShopMahonGetList = (remote, ctx) => m_proxy.ReplyExShopMahonGetList(remote, RmiContext.ReliableSend, GetList(remote, TradeShopType.MAHON_TRADE_SHOP, out d), d);
			m_stub.RequestExShopMahonRefreshList_CASH = (remote, ctx) => m_proxy.ReplyExShopMahonRefreshList_CASH(remote, RmiContext.ReliableSend, Refresh(remote, TradeShopType.MAHON_TRADE_SHOP, out d), d);
			m_stub.RequestExShopMahonChange = (remote, ctx, idx) => m_proxy.ReplyExShopMahonChange(remote, RmiContext.ReliableSend, Buy(remote, TradeShopType.MAHON_TRADE_SHOP, idx, out d), d);

			m_stub.RequestExShopStadiumGetList = (remote, ctx) => m_proxy.ReplyExShopStadiumGetList(remote, RmiContext.ReliableSend, GetList(remote, TradeShopType.PVP_TRADE_SHOP, out d), d);
			m_stub.RequestExShopStadiumRefreshList_CASH = (remote, ctx) => m_proxy.ReplyExShopStadiumRefreshList_CASH(remote, RmiContext.ReliableSend, Refresh(remote, TradeShopType.PVP_TRADE_SHOP, out d), d);
			m_stub.RequestExShopStadiumChange = (remote, ctx, idx) => m_proxy.ReplyExShopStadiumChange(remote, RmiContext.ReliableSend, Buy(remote, TradeShopType.PVP_TRADE_SHOP, idx, out d), d);

			m_stub.RequestExShopWorldbossGetList = (remote, ctx) => m_proxy.ReplyExShopWorldbossGetList(remote, RmiContext.ReliableSend, GetList(remote, TradeShopType.WORLD_BOSS_TRADE_SHOP, out d), d);
			m_stub.RequestExShopWorldbossRefreshList_CASH = (remote, ctx) => m_proxy.ReplyExShopWorldbossRefreshList_CASH(remote, RmiContext.ReliableSend, Refresh(remote, TradeShopType.WORLD_BOSS_TRADE_SHOP, out d), d);
			m_stub.RequestExShopWorldbossChange = (remote, ctx, idx) => m_proxy.ReplyExShopWorldbossChange(remote, RmiContext.ReliableSend, Buy(remote, TradeShopType.WORLD_BOSS_TRADE_SHOP, idx, out d), d);

			// MahonTradePopup.CbRequestAllRoundMahonExchange reads the all-round stone's server id and
			// what is left of it, then the soul stone it became (one for one).
			m_stub.RequestExMahon = (remote, ctx, target, count) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				Message m = new Message();
				if (result == 0 && (count <= 0 || HeldOf(acc, Const.ITEM_TABLE_ID_SUPER_MAHON) < count)) result = (int)eSE_TYPE.eSE_MahonChangeFailed_LimitCost;
				else if (result == 0 && !m_itemTbl.ContainsKey(target)) result = (int)eSE_TYPE.eSE_MahonChangeFailed_ItemAddFailed;
				else if (result == 0)
				{
					m.Write(TakeItem(acc, Const.ITEM_TABLE_ID_SUPER_MAHON, count));
					m.Write(HeldOf(acc, Const.ITEM_TABLE_ID_SUPER_MAHON));
					Epic.Marshaler.Write(m, GiveItem(acc, target, count));
				}
				m_proxy.ReplyExMahon(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};
		}

		/// <summary>The store is never paid here: a cash or package purchase, with or without its
		/// receipt, answers unpaid (an unknown id or a package at its limit with its own code).</summary>
		int Unpaid(Account acc, int billingId, bool package, out NetTotalShopInfoData info)
		{
			info = new NetTotalShopInfoData();
			if (acc == null) return (int)eSE_TYPE.eSE_AccessDeny;
			foreach (TotalShopTbl t in m_totalShop.Values)
			{
				if (t.iBilling_Id != billingId || billingId == 0 || (t.iShopType == (int)eTotalShopType.PACKAGE) != package) continue;
				info = Package(acc, t);
				if (package && info._CurPurchaseCnt >= info._MaxPurchaseCnt) return (int)eSE_TYPE.eSE_ExShopBuyPackageFailed_LimitPurchaseCount;
				return package ? (int)eSE_TYPE.eSE_ExShopBuyPackageFailed : (int)eSE_TYPE.eSE_ExShopBuyCashFailed;
			}
			return package ? (int)eSE_TYPE.eSE_ExShopBuyPackageFailed_PackageError : (int)eSE_TYPE.eSE_ExShopBuyCashFailed_KindError;
		}

		void InitPurchases()
		{
			NetTotalShopInfoData info;
			ByteArray none = new Message().data;
			m_stub.RequestExShopBuyCash = (remote, ctx, id) => m_proxy.ReplyExShopBuyCash(remote, RmiContext.ReliableSend, Unpaid(Of(remote), id, false, out info), none);
			m_stub.RequestExShopBuyCashConfirm = (remote, ctx, id, receipt) => m_proxy.ReplyExShopBuyCashConfirm(remote, RmiContext.ReliableSend, Unpaid(Of(remote), id, false, out info), none);
			m_stub.RequestExShopBuyPackage = (remote, ctx, id) => m_proxy.ReplyExShopBuyPackage(remote, RmiContext.ReliableSend, Unpaid(Of(remote), id, true, out info), info);
			m_stub.RequestExShopBuyPackageConfirm = (remote, ctx, id, receipt) => m_proxy.ReplyExShopBuyPackageConfirm(remote, RmiContext.ReliableSend, Unpaid(Of(remote), id, true, out info), info);
		}

		void InitVip()
		{
			// VIPBenefitPopup.CbRequestBuyVIPGiftBox reads cash, then the boxes bought (their ids are
			// their VIP levels). The box's goods go by post: a mail for each of its row's goods.
			m_stub.RequestExShopBuyVIPGiftBox = (remote, ctx, giftId) =>
			{
				Account acc = Of(remote);
				VIPGiftBoxTbl box = null;
				int result = Result(acc);
				Message m = new Message();
				if (result == 0 && !m_giftBoxes.TryGetValue(giftId, out box)) result = (int)eSE_TYPE.eSE_ExVIPGiftBoxFailed;
				else if (result == 0 && acc.Vip._byVIPLv < box.iVipLevel) result = (int)eSE_TYPE.eSE_ExVIPGiftBoxFailed_LimitVIP;
				else if (result == 0 && acc.Vip._lsGiftBought.Contains(giftId)) result = (int)eSE_TYPE.eSE_ExVIPGiftBoxFailed_AlreadyBought;
				else if (result == 0 && acc.Info.iCash < box.iPrice) result = (int)eSE_TYPE.eSE_ExVIPGiftBoxFailed_LimitCash;
				else if (result == 0)
				{
					acc.Info.iCash -= box.iPrice;
					acc.Vip._lsGiftBought.Add(giftId);
					m.Write(acc.Info.iCash);
					Epic.Marshaler.Write(m, acc.Vip._lsGiftBought);
					List<NetPostData> posts = new List<NetPostData>();
					List<int[]> goods = new List<int[]> { new[] { box.iRuby, box.iRuby_Quantity }, new[] { box.iGold, box.iGold_Quantity } };
					for (int n = 2; n <= 26; ++n)
						goods.Add(new[] { (int)typeof(VIPGiftBoxTbl).GetField("iReward" + n + "_ItemType").GetValue(box), (int)typeof(VIPGiftBoxTbl).GetField("iReward" + n + "_Quantity").GetValue(box) });
					foreach (int[] g in goods)
						if (g[0] > 0 && g[1] > 0)
							posts.Add(acc.AddPost("VIP", "VIP gift box", (byte)(g[0] == Const.ITEM_TABLE_ID_GOLD ? GameEnum.ePostContents.eGold : g[0] == Const.ITEM_TABLE_ID_RUBY ? GameEnum.ePostContents.eGem : GameEnum.ePostContents.eItem), g[0], g[1], GiftBoxMailDays));
					m_proxy.NotifyPostInfomation(remote, RmiContext.ReliableSend, posts);
				}
				m_proxy.ReplyExShopBuyVIPGiftBox(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};

			// VipLevelUpPopup reads play points, VIP level, VIP exp, stamina. The level is the first VIP
			// row whose exp bound (iRubyGainExp, -1 at the top) the exp has not reached. Play points
			// bought for stamina go through the total shop's play-point row instead.
			m_stub.RequestUsePlayPoint = (remote, ctx, isVip) =>
			{
				Account acc = Of(remote);
				int result = Result(acc);
				Message m = new Message();
				if (result == 0 && !isVip) result = (int)eSE_TYPE.eSE_PlayPoint_InvalidVip;
				else if (result == 0 && acc.Info.iPlayPoint < PlayPointUse) result = (int)eSE_TYPE.eSE_PlayPoint_NotEnough;
				else if (result == 0)
				{
					acc.Info.iPlayPoint -= PlayPointUse;
					acc.Vip._Exp += PlayPointUse;
					foreach (VipTbl v in m_vipTbl.Values)
						if (v.iRubyGainExp < 0 || acc.Vip._Exp < v.iRubyGainExp)
						{
							acc.Vip._byVIPLv = (byte)v.iVipLv;
							break;
						}
					m.Write(acc.Info.iPlayPoint);
					m.Write((int)acc.Vip._byVIPLv);
					m.Write(acc.Vip._Exp);
					m.Write(acc.Info.iStamina);
				}
				m_proxy.ReplyUsePlayPoint(remote, RmiContext.ReliableSend, result, m.data);
				return true;
			};
		}
	}
}
