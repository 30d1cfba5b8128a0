/*
 * Hosts the shop screens as child panels on its own sub-stack. registerUI hides every entry of
 * dicChildView and registers it with mStackController, and each show method puts one shop on that
 * stack with the ClearStack option. Stack events from the parent UI are forwarded to the top
 * child, and opening or closing a child calls show or hide on it. The back button walks the
 * sub-stack before letting the parent close. Static helpers check the account's gold and cash
 * against a cost and format price strings.
 */
using System.Collections.Generic;
using UnityEngine;




public class UIRootShopPanel : UIBase.SubStackMainPanel<UIRootShopPanel.ShopUIKey, UIRootShopPanel.ShopChildPanel>
{
	private Dictionary<ShopUIKey, ShopChildPanel> dicChildView = new Dictionary<ShopUIKey, ShopChildPanel>();

    protected override void onCreate()
    {
        base.onCreate();
    }

    /// <summary>
    /// When another panel is stacked over the shop, every child view is hidden.
    /// </summary>
    public override void onAddStack(UIKey topPanel)
	{
		base.onAddStack(topPanel);
		foreach (var kv in this.dicChildView)
			kv.Value.hide();
	}

	public override void onTopRegistered(UIKey topKey)
	{
		base.onTopRegistered(topKey);

		// Forwarded only when a child is on the sub-stack; an empty stack has no top value to
		// notify.
		if (this.mStackController.count > 0)
			this.mStackController.topValue.onTopRegistered(this.mStackController.topKey);
	}

	public override void onTopReleased(UIKey topKey)
	{
		base.onTopReleased(topKey);

		if (this.mStackController.count > 0)
			this.mStackController.topValue.onTopReleased(this.mStackController.topKey);
	}

	public override void onPopStack(UIKey topPanel)
	{
		base.onPopStack(topPanel);

		// Popping the root also empties the sub-stack, so the next show starts with no child
		// history.
		this.mStackController.clearStack();
	}

	/// <summary>
	/// With two or more children, back steps to the previous one. With exactly one, the child
	/// decides: if it does not consume the press, the stack is cleared and false lets the parent
	/// close. With none, it returns false.
	/// </summary>
	public override bool onBackPressed()
	{
		if (this.mStackController.count > 1)
		{
			this.mStackController.goPrev();
			return true;
		}
		else if (this.mStackController.count == 1)
		{
			ShopChildPanel panel = this.mStackController.topValue;
			bool o = panel.onBackPressed();
			if (!o)
				this.mStackController.clearStack();
			return o;
		}

		return false;
	}

    protected override void registerUI()
    {
		this.loadChildViews();

		foreach (var kv in this.dicChildView)
			this.mStackController.registerUI(kv.Key, kv.Value);
    }

	public enum ShopUIKey
	{
		MercShop,
		ItemShop,
		TradeShopItem,
		MahonTradeShop,
		ItemTradeShop,
		PVPTradeShop,
		WorldBossTradeShop,
		NormalTradeShop,
		SummonShop,
	}


    public void showSummonShop()
    {
        setUI(ShopUIKey.SummonShop,  StackOption.ClearStack);

    }

	public void showItemTradeShop()
	{
		setUI(ShopUIKey.ItemTradeShop, StackOption.ClearStack);
	}

	public void showPVPTradeShop()
	{
		setUI(ShopUIKey.PVPTradeShop, StackOption.ClearStack);
	}

	public void showWorldBossTradeShop()
	{
		setUI(ShopUIKey.WorldBossTradeShop, StackOption.ClearStack);
	}

	public void showNormalTradeShop()
	{
		setUI(ShopUIKey.NormalTradeShop, StackOption.ClearStack);
	}





	private void loadChildViews()
	{
		// NOTE 이제 초기화할 필요가 없음
		foreach (var kv in this.dicChildView)
			kv.Value.hide();
	 }

	public override void onSetClosed(ShopUIKey key, ShopChildPanel uiPanel)
	{
		base.onSetClosed(key, uiPanel);
		uiPanel.hide();
	}

	public override void onSetOpened(ShopUIKey key, ShopChildPanel uiPanel)
	{
		base.onSetOpened(key, uiPanel);
		uiPanel.show(this);
	}


	/// <summary>
	/// Stepping back is allowed only when the current child did not handle the back press itself.
	/// </summary>
	public override bool canGoPrev(ShopUIKey key, ShopChildPanel value)
	{
		return value.onBackPressed() == false;
	}

	/// <summary>
	/// Base for each shop screen; show records the root so the child can reach it, and the stack
	/// hooks are empty for subclasses to override.
	/// </summary>
	public class ShopChildPanel : BaseBehaviour, UIBase.IActiveControlable<UIRootShopPanel>,
		UIStackNamespace.IUIStackable<ShopUIKey>,
		UIBase.IClosable
	{
		protected UIRootShopPanel mRoot;

		public virtual void show(UIRootShopPanel root)
		{
			ObjectUtils.SetActive(this.obj, true);
			this.mRoot = root;
		}

		public virtual void hide()
		{
			ObjectUtils.SetActive(this.obj, false);
		}

		public virtual bool onBackPressed()
		{
			return false;
		}

		public virtual void setDepth(int depth)
		{
			this.GetComponent<UIPanel>().depth = depth;
		}

		///////////// IUIStackable Interface //////////
		public virtual void onAddStack(ShopUIKey topPanel)
		{
		}

		public virtual void onPopStack(ShopUIKey topPanel)
		{
		}

		public virtual void onTopRegistered(ShopUIKey topPanel)
		{
		}

		public virtual void onTopReleased(ShopUIKey topPanel)
		{
		}

		public virtual void onClickEvent(GameObject btn)
		{

		}
		/////////////////////////////////////////////
    }














	public static bool checnEnoughGold(long useGold)
	{
		return checnEnoughGold(useGold, true);
	}



	/// <summary>
	/// Returns true when gold covers the cost. For example, 500 gold against a cost of 600 returns
	/// false and, with useNotify, shows the not-enough-gold message.
	/// </summary>
	public static bool checnEnoughGold(long useGold, bool useNotify)
	{
		if (InfoMgr.PTR._kAccountInfo.iGold >= useGold)
			return true;

        if (useNotify == true)
            LobbyUIController.Inst.showMsgInKey("msg_not_enough_gold", true);

		return false;
	}

	public static bool checkEnougnCash(long useCash)
	{
		return checkEnougnCash(useCash, true);
	}

	public static bool checkEnougnCash(long useCash, bool useNotify)
	{
		if (InfoMgr.PTR._kAccountInfo.iCash >= useCash)
			return true;

        if (useNotify == true)
            LobbyUIController.Inst.showMsgInKey("msg_not_enough_ruby", true);

        return false;
	}

	public static string GetGoldPrice(long gold)
	{
		return Localize.Format("priceunit_gold", gold);
	}

	public static string GetCashPrice(long cash)
	{
		return Localize.Format("priceunit_cash", cash);
	}
}
