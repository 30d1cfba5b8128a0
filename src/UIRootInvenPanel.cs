/*
 * Hosts the inventory screen's child panels on a stack keyed by InvenUIKey. A child is shown when
 * the stack opens it and hidden when the stack closes it. Only the Inven child is created here,
 * and each push of the root hides every child and restarts the stack at Inven.
 */
using UnityEngine;

public class UIRootInvenPanel : UIBase.SubStackMainPanel<UIRootInvenPanel.InvenUIKey, UIRootInvenPanel.InvenChildPanel>
{
	public enum InvenUIKey
	{
		Inven,
		Lvup,
		Combine,
	}

	System.Collections.Generic.Dictionary<InvenUIKey, InvenChildPanel> dicChildView = new System.Collections.Generic.Dictionary<InvenUIKey, InvenChildPanel>();

	protected override void onCreate()
	{
		base.onCreate();
	}

	public override void onAddStack(UIKey topPanel)
	{
		base.onAddStack(topPanel);
		foreach (var kv in dicChildView)
		{
			InvenChildPanel child = kv.Value;
			child.hide();
		}
		setUI(InvenUIKey.Inven, StackOption.ClearStack);
	}

	public override void onPopStack(UIKey topPanel)
	{
		base.onPopStack(topPanel);
		mStackController.clearStack();
	}

	/// <summary>
	/// With more than one entry, Back goes to the previous panel. With exactly one, the top child
	/// may handle Back itself; if it does not, the stack is cleared and false is returned so the
	/// caller handles Back.
	/// </summary>
	public override bool onBackPressed()
	{
		if (mStackController.count > 1)
		{
			mStackController.goPrev();
			return true;
		}
		else if (mStackController.count == 1)
		{
			InvenChildPanel child = mStackController.topValue;
			bool res = child.onBackPressed();
			if (!res)
			{
				mStackController.clearStack();
			}
			return res;
		}
		else
			return false;
	}
	
	protected override void registerUI()
	{
		loadChildViews();

		foreach (var kv in dicChildView)
		{
			mStackController.registerUI(kv.Key, kv.Value);
		}
	}

	void loadChildViews()
	{
		InvenView go = ResourceMgr.PTR.CreateObject<InvenView>("Prefab/UINew/InvenView", trf, Vector3.one);
		dicChildView.Add(InvenUIKey.Inven, go);
		go.setDepth(2);
		foreach (var kv in dicChildView)
		{
			InvenChildPanel child = kv.Value;
			child.hide();
		}
	}

	public override void onSetClosed(InvenUIKey key, InvenChildPanel uiPanel)
	{
		base.onSetClosed(key, uiPanel);
		uiPanel.hide();
	}

	public override void onSetOpened(InvenUIKey key, InvenChildPanel uiPanel)
	{
		base.onSetOpened(key, uiPanel);
		uiPanel.show(this);
	}

	/// <summary>
	/// A child that consumes Back blocks stepping back past it.
	/// </summary>
	public override bool canGoPrev(InvenUIKey key, InvenChildPanel value)
	{
		return !value.onBackPressed();
	}

	#region InvenChildPanel
	/// <summary>
	/// show activates the object and remembers the root, hide deactivates it, and the stack hooks
	/// do nothing unless overridden.
	/// </summary>
	public class InvenChildPanel : BaseBehaviour, UIBase.IActiveControlable<UIRootInvenPanel>, UIStackNamespace.IUIStackable<InvenUIKey>, UIBase.IClosable
	{
		protected UIRootInvenPanel mRoot;

		public virtual void show(UIRootInvenPanel root)
		{
			ObjectUtils.SetActive(obj, true);
			mRoot = root;
		}

		public virtual void hide()
		{
			ObjectUtils.SetActive(obj, false);
		}

		public virtual bool onBackPressed() { return false; }

		public virtual void setDepth(int depth)
		{
			GetComponent<UIPanel>().depth = depth;
		}
		
		public virtual void onAddStack(InvenUIKey topPanel)
		{
		}

		public virtual void onPopStack(InvenUIKey topPanel)
		{
		}

		public virtual void onTopRegistered(InvenUIKey topPanel)
		{
		}

		public virtual void onTopReleased(InvenUIKey topPanel)
		{
		}

		public virtual void onClickEvent(GameObject btn)
		{
		}
	}
	#endregion
}
