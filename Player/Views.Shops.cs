/*
 * Registers the builders of the shop screens' prefabs. There is the total shop with its tabbed
 * lists, the draw result popups, five trade shops made by one generic builder, the package
 * contents popup, the VIP popups and the soul stone exchange. Each builder asks Part for the
 * objects at the paths the screen's script uses, and adds that script last, once the parts are in
 * place. Row and price templates sit under a parent that is switched off, so only their copies
 * show. The nested UIToggledObjects ties each total shop list to its tab, checking the toggle
 * every frame.
 */
using System;
using UnityEngine;

/// <summary>The views of the shops: the total shop and its draw results, the trade shops, the purchases
/// and VIP popups.</summary>
public static partial class Views
{
	/// <summary>
	/// The trade shops differ only in their labels. A label whose name starts with lbCost also gets
	/// a coin icon; the refresh count does not. For example, WorldBossTradeShop gets
	/// lbCostType1Value with spIcon and lbReflashCountValue without one.
	/// </summary>
	static partial void Shops()
	{
		TotalShopView();
		Draws();
		TradeShop<ItemTradeShop>("ItemTradeShop", "lbCostType1Value", "lbCostType2Value");
		TradeShop<MahonTradeShop>("MahonTradeShop", "lbCostType1Value");
		TradeShop<PVPTradeShop>("PVPTradeShop", "lbCostType1Value", "lbCostType2Value");
		TradeShop<WorldBossTradeShop>("WorldBossTradeShop", "lbCostType1Value", "lbReflashCountValue");
		TradeShop<NormalTradeShop>("NormalTradeShop", "lbCostType1Value", "lbReflashCountValue");
		Purchases();
		Vip();
		SoulStones();
	}

	/// <summary>The all-round soul stone's exchange: the mercenary cards to choose from, then the amount.</summary>
	static void SoulStones()
	{
		Host.RegisterPrefab("Prefab/UINew/MahonShopPopup", go =>
		{
			Part(go, "ScrollView", typeof(UIPanel), typeof(UIScrollView));
			Part(go, "ScrollView/Grid", typeof(UIGrid));
			// The card is the template of the exchange's list; its parent Child is switched off
			// below, so the template itself never shows.
			GameObject card = Part(go, "ScrollView/Child/MercCard");
			Part(card, "ItemSlotPivot");
			Part(card, "lbName", typeof(UILabel));
			Part(card, "MahonAmount/lbAmount/spIcon", typeof(UISprite));
			Part(card, "MahonAmount/lbAmount", typeof(UILabel));
			Part(card, "spSelected", typeof(UISprite));
			Part(card, "spDim", typeof(UISprite));
			Part(go, "ScrollView/Child").SetActive(false);
			Part(go, "btnSelect");
			// The script is added after every part above exists.
			go.AddComponent<MahonShopPopup>();
		});
		Host.RegisterPrefab("Prefab/UINew/MahonTradePopup", go =>
		{
			Part(go, "MercSlotPivot");
			Part(go, "lbName", typeof(UILabel));
			Part(go, "MahonAmount/lbAmount/spIcon", typeof(UISprite));
			Part(go, "MahonAmount/lbAmount", typeof(UILabel));
			Part(go, "SuperMahon/lbAmount", typeof(UILabel));
			// Each amount button is given only its dim sprite.
			foreach (string button in new[] { "btnAdd", "btnSub", "btnMax", "btnUse" }) Part(go, "Buttons/" + button + "/spDim");
			go.AddComponent<MahonTradePopup>();
		});
	}

	/// <summary>An item row's template under a hidden parent: icon, name, amount, the icon's frame.</summary>
	static void ItemRow(GameObject go, string path)
	{
		// The last segment of path is the row, and its parent is the object that gets hidden. For
		// "ScrollView/Child/PackageComponent" that is Child. A single-segment path would make the
		// parent go itself.
		GameObject row = Part(go, path);
		Part(row, "spIcon", typeof(UISprite));
		Part(row, "lbName", typeof(UILabel));
		Part(row, "lbAmount", typeof(UILabel));
		Part(row, "Base/spIconBg", typeof(UISprite));
		// Hiding the parent rather than the row keeps the template active under a hidden parent.
		row.transform.parent.gameObject.SetActive(false);
	}

	/// <summary>A package's contents before it is bought.</summary>
	static void Purchases()
	{
		Prefab<PackageComponentsPopup>("Prefab/UINew/PackageComponentsPopup", (go, popup) =>
		{
			Part(go, "Base/spTitle/lbTitle", typeof(UILabel));
			Part(go, "ScrollView", typeof(UIPanel), typeof(UIScrollView));
			Part(go, "ScrollView/Grid", typeof(UIGrid));
			ItemRow(go, "ScrollView/Child/PackageComponent");
			Part(go, "Buttons/btnCancel");
			Part(go, "Buttons/btnBuy");
		});
	}

	/// <summary>The VIP popups (their scripts make their own backdrop, so no field is filled for them).</summary>
	static void Vip()
	{
		Host.RegisterPrefab("Prefab/UINew/VIPBenefitPopup", go =>
		{
			foreach (string label in new[] { "lbVIPLevel", "lbVIPExp", "lbRemainingRubyAmount", "lbBenefitTitle" }) Part(go, "Labels/" + label, typeof(UILabel));
			Part(go, "ExpSlider", typeof(UISlider));
			Part(go, "ScrollView", typeof(UIPanel), typeof(UIScrollView));
			Part(go, "ScrollView/Grid", typeof(UIGrid));
			Part(go, "ScrollView/Child/BenefitContent/lbText", typeof(UILabel));
			Part(go, "ScrollView/Child").SetActive(false);
			// For btnBuy only its sPDim child is asked for, under that exact name.
			foreach (string button in new[] { "btnCharge", "btnArrowLeft", "btnArrowRight", "btnBuy/sPDim" }) Part(go, "Buttons/" + button);
			// The help button gets its own sprite and BoxCollider, a tap target beside the other
			// buttons.
			Part(go, "Buttons/btnHelp", typeof(UISprite), typeof(BoxCollider));
			Part(go, "VipGiftBox/Base/lbTitle", typeof(UILabel));
			Part(go, "VipGiftBox/lbVipLevelZeroMessage", typeof(UILabel));
			foreach (string label in new[] { "lbSaleRate", "lbCostBeforeSale", "lbCostAfterSale" }) Part(go, "VipGiftBox/Content/" + label, typeof(UILabel));
			GameObject list = Part(go, "VipGiftBoxListPopup");
			Part(list, "Base/spTitle/lbTitle", typeof(UILabel));
			Part(list, "ScrollView", typeof(UIPanel), typeof(UIScrollView));
			Part(list, "ScrollView/Grid", typeof(UIGrid));
			ItemRow(list, "ScrollView/Child/VipGiftBoxListItem");
			Part(list, "Buttons/btnCancel");
			Part(list, "Buttons/btnBuy");
			// The buy popup starts switched off; the popup's script shows it.
			GameObject buy = Part(go, "BuyPopup");
			Part(buy, "lbPrice", typeof(UILabel));
			Part(buy, "Buttons/btnBuy");
			Part(buy, "Buttons/btnCancel");
			buy.SetActive(false);
			go.AddComponent<VIPBenefitPopup>();
		});
		Host.RegisterPrefab("Prefab/UINew/PlayPointPopup", go =>
		{
			Part(go, "lbMsg", typeof(UILabel));
			Part(go, "lbPlayPointCount", typeof(UILabel));
			Part(go, "slPoint", typeof(UISlider));
			Part(go, "btnTrade");
			Part(go, "btnVIP");
			go.AddComponent<PlayPointPopup>();
		});
		Host.RegisterPrefab("Prefab/UINew/VipLevelUpPopup", go =>
		{
			Part(go, "slPoint", typeof(UISlider));
			foreach (string label in new[] { "lbSliderCnt", "lbVipLv", "lbQuestionMsg", "lbPlayPointCnt" }) Part(go, label, typeof(UILabel));
			Part(go, "btnOk");
			Part(go, "btnCancle");
			go.AddComponent<VipLevelUpPopup>();
		});
	}

	/// <summary>A trade shop: its six slots (ItemGrid/Item1-6, each with its icon pivot, name, price
	/// template and lock), the refresh button and its popup, the costs held, the timer and the notice.</summary>
	static void TradeShop<T>(string name, params string[] labels) where T : UIBase.MainPanel
	{
		// The prefab path is "Prefab/UINew/" plus name, so "ItemTradeShop" builds
		// Prefab/UINew/ItemTradeShop. T must be a UIBase.MainPanel.
		Prefab<T>("Prefab/UINew/" + name, (go, shop) =>
		{
			Part(go, "lbReflashTime", typeof(UILabel));
			foreach (string label in labels)
			{
				GameObject lb = Part(go, label, typeof(UILabel));
				if (label.StartsWith("lbCost")) Part(lb, "spIcon", typeof(UISprite));
			}
			Part(go, "ItemGrid", typeof(UIGrid));
			for (int i = 1; i <= 6; i++)
			{
				// Each of the six slots carries its own UIPanel and TradeShopSlot.
				GameObject slot = Part(go, "ItemGrid/Item" + i, typeof(UIPanel), typeof(TradeShopSlot));
				Part(slot, "btnBuy");
				Part(slot, "ItemSlotPivot");
				Part(slot, "lbItemName", typeof(UILabel));
				Part(slot, "PriceObjects/Grid", typeof(UIGrid));
				Part(slot, "PriceObjects/Dummy/Price/spIcon", typeof(UISprite));
				Part(slot, "PriceObjects/Dummy/Price/lbPrice", typeof(UILabel));
				// Dummy/Price is the price template that the Grid's copies come from, so Dummy is
				// hidden.
				Part(slot, "PriceObjects/Dummy").SetActive(false);
				// Each slot starts unlocked; the lock panel is off.
				Part(slot, "LockPanel").SetActive(false);
			}
			Part(go, "btnReflash");
			GameObject popup = Part(go, "ShopRefreshPopup", typeof(ShopRefreshPopup));
			foreach (string label in new[] { "FreeRefresh/lbCount", "FreeRefresh/lbConfirm", "VipRefresh/lbCount", "VipRefresh/lbConfirm", "VipRefresh/Cost/lbCost" })
				Part(popup, label, typeof(UILabel));
			Part(popup, "Buttons/btnOk");
			Part(popup, "Buttons/btnCancel");
			// The refresh popup is built fully and then hidden until the refresh button opens it.
			popup.SetActive(false);
			Script<MoveNotice>(Part(go, "MoveNotice"), (g, notice) => Part(g, "lbNotice", typeof(UILabel)));
		});
	}

	/// <summary>NGUI's UIToggledObjects as a tab carries it: its objects show while its toggle is on.</summary>
	class UIToggledObjects : MonoBehaviour
	{
		/// <summary>
		/// This must be set before the first Update; a null value throws there. Update also expects
		/// a UIToggle on the same object.
		/// </summary>
		public GameObject activate;

		void Update()
		{
			// The toggle is read every frame, so a tab switched off hides its list by the next
			// Update.
			bool on = GetComponent<UIToggle>().value;
			if (activate.activeSelf != on) activate.SetActive(on);
		}
	}

	/// <summary>The total shop: five tabs (summon, ruby, gold, stamina, package, in that order), a list
	/// for each, shown while its tab is on (the shop's code only sets the tabs), the row template, what
	/// the player holds, the buy check and the draw rates.</summary>
	static void TotalShopView()
	{
		Prefab<TotalShop>("Prefab/UINew/TotalShop", (go, shop) =>
		{
			// tabs and lists pair by index: tabs[1], tabRuby, shows lists[1], RubyShop. Both
			// arrays need the same length, five here.
			string[] tabs = { "tabSummon", "tabRuby", "tabGold", "tabStamina", "tabPackage" };
			string[] lists = { "SummonShop", "RubyShop", "GoldShop", "StaminaShop", "PackageShop" };
			for (int i = 0; i < tabs.Length; i++)
			{
				// Sharing NGUI toggle group 1 makes the five tabs act as one choice, so turning
				// one on turns the others off.
				Part<UIToggle>(go, "Tabs/" + tabs[i]).group = 1;
				Part(go, lists[i] + "/ScrollView", typeof(UIPanel), typeof(UIScrollView));
				Part(go, lists[i] + "/ScrollView/Grid", typeof(UIGrid));
				Part(go, lists[i] + "/EmptyShop");
				// UIToggledObjects is asked for at the same path as the toggle, so its Update
				// reads that tab's UIToggle.
				Part<UIToggledObjects>(go, "Tabs/" + tabs[i]).activate = Part(go, lists[i]);
			}
			// The row template, under a hidden parent: its copies are the rows.
			GameObject goods = Part(go, "Child/ShopGoods", typeof(ShopGoods));
			foreach (string sprite in new[] { "spRibbon", "spIcon", "spHelp", "btnBuy/lbPriceWithIcon/spIcon" }) Part(goods, sprite, typeof(UISprite));
			foreach (string label in new[] { "lbName", "lbBuyCount", "lbEventMsg", "btnBuy/lbPriceWithIcon", "btnBuy/lbPriceOnlyText" }) Part(goods, label, typeof(UILabel));
			Part(go, "Child").SetActive(false);
			foreach (string button in new[] { "btnHelp", "btnEquipmentTradeShop", "btnMercenaryTradeShop" }) Part(go, "Buttons/" + button);
			foreach (string count in new[] { "lbEquipmentPieceCount", "lbEquipmentTokenCount", "lbSoulStoneCount" })
				Part(Part(go, "HavingPayment/" + count, typeof(UILabel)), "spIcon", typeof(UISprite));
			// The buy check gets its script from the shop.
			GameObject check = Part(go, "BuyCheckPopup");
			Part(check, "Base/spTitleBg/lbTitle", typeof(UILabel));
			Part(check, "Base/spIcon", typeof(UISprite));
			Part(check, "lbName", typeof(UILabel));
			Part(check, "lbPrice", typeof(UILabel));
			Part(check, "Buttons/btnCancel");
			Part(check, "Buttons/btnOk");
			check.SetActive(false);
			// Script returns the added component, whose object is then hidden until the shop shows
			// the rates.
			Script<SummonProbabilityPopup>(Part(go, "SummonProbabilityPopup")).gameObject.SetActive(false);
		});
	}

	/// <summary>The draws' result popups; their scripts are added by the shop that loads them.</summary>
	static void Draws()
	{
		Host.RegisterPrefab("Prefab/UINew/GachaOneViewPopup", go =>
		{
			Part(go, "ItemSlotPivot");
			Part(go, "Base/spFade", typeof(UISprite));
			Part(go, "Name/lbName", typeof(UILabel));
			Part(go, "Effect");
		});
		Host.RegisterPrefab("Prefab/UINew/GachaTenViewPopup", go =>
		{
			Part(go, "ItemSlotPivot");
			Part(go, "Name/lbName", typeof(UILabel));
			Part(go, "lbCount", typeof(UILabel));
			Part(go, "Base/spFade", typeof(UISprite));
			Part(go, "btnSkip");
			Part(go, "Effect");
		});
		Host.RegisterPrefab("Prefab/UINew/GachaTenViewResultPopup", go =>
		{
			// Ten slots named 1 to 10 under ItemGrid, one for each result of the ten-draw.
			for (int i = 1; i <= 10; i++) Part(go, "ItemGrid/" + i);
			Part(go, "btnOneMore");
			Part(go, "btnClose");
			Part(go, "Effect");
		});
		Host.RegisterPrefab("Prefab/UINew/GachaMercOneViewPopup", go =>
		{
			go.AddComponent<UIPanel>();
			Part(go, "Base/spFade", typeof(UISprite));
			Part(go, "2dView/lbMercName", typeof(UILabel));
			// Grade g has g stars: Grade1 has star1 alone and Grade5 has star1 to star5, 15 stars
			// in all. The loop starts at 2 because Grade1's single star is made on its own.
			Part(go, "2dView/GradeGroup/Grade1/star1");
			for (int grade = 2; grade <= 5; grade++)
				for (int star = 1; star <= grade; star++) Part(go, "2dView/GradeGroup/Grade" + grade + "/star" + star);
			Part(go, "3dView/CharacterCamera/Character/Pivot");
			foreach (string egg in new[] { "SummonEgg_A1", "SummonEgg_A2" })
				Part(go, "3dView/CharacterCamera/SummonEgg/" + egg + "/Model/Root").transform.parent.gameObject.AddComponent<Animation>();
			Part(go, "Effect");
		});
	}
}
