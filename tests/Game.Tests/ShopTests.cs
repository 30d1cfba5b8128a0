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
			Assert.True(said == "", said);
		}

		/// <summary>The n-th copy of a list's row template (copies share their name, so only the first has
		/// a path): the press and click a tap sends, as the Player's click does.</summary>
		protected static void Tap(string list, int n, string button)
		{
			GameObject go = Program.Find(list).transform.GetChild(n).Find(button).gameObject;
			UICamera.currentTouchID = -1;
			UICamera.currentTouch = UICamera.GetTouch(-1);
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Program.Command("wait 1");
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
		protected void SameAsServer()
		{
			lock (Fx.Server.SyncRoot)
			{
				Assert.Equal(Tester.Info.iCash, Mine.iCash);
				Assert.Equal(Tester.Info.iGold, Mine.iGold);
				Assert.Equal(Tester.Info.iStamina, Mine.iStamina);
				Assert.Equal(Tester.Info.iPlayPoint, Mine.iPlayPoint);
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
}
