/*
 * Base popup panel whose show and hide only toggle the GameObject's active state. The back-press
 * and UI-stack callbacks are empty defaults, with onBackPressed returning false, for subclasses to
 * override.
 */
using UnityEngine;
using UIStackNamespace;
using UIBase;

public class BasePopupPanel : BaseBehaviour, IUIStackable<UIKey>, UIBase.IBackPressed {
	public virtual bool onBackPressed() {
		return false;
	}

	public virtual void show() {
		ObjectUtils.SetActive(obj, true);
	}

	public virtual void hide() {
		ObjectUtils.SetActive(obj, false);
	}

	public virtual void onAddStack(UIKey topPanel) { }
	public virtual void onPopStack(UIKey topPanel) { }
	public virtual void onTopRegistered(UIKey topPanel) { }
	public virtual void onTopReleased(UIKey topPanel) { }
}
