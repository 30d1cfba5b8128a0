using UnityEngine;
using UIBase;

using UIStackNamespace;

namespace UIBase
{
	public class MainPanel : BaseBehaviour, IUIStackable<UIKey>, UIBase.IBackPressed
	{
		protected LobbyUIController mUIController = null;

		/// <summary>
		/// mUIController stays null until this is called. Both click dispatchers dereference it for
		/// the named buttons, so those clicks throw before the first show. hide keeps the
		/// controller.
		/// </summary>
		public void show(LobbyUIController controller)
		{
			ObjectUtils.SetActive(obj, true);
			mUIController = controller;
		}

		public void hide()
		{
			ObjectUtils.SetActive(obj, false);
		}

		public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
		{
			// The base plays the click sound first, then the button is chosen by GameObject name.
			// Renaming a button in the hierarchy sends it to the default branch.
			base.onJJSoundClick(go, UISound);

			switch (go.name) {
			case "btn_post":
				string strWorking = Localize.Get ("working");
				mUIController.showMsg (strWorking, true, null);
				break;

			case "btn_option":
				mUIController.ShowOptionPopup();
				break;

				// 토털샵 관련 핸들링
			case "btn_keyShop":
				// If the total shop is already on top, only its tab is switched instead of opening
				// another shop over it.
				if(mUIController.topKey == UIKey.TOTAL_SHOP) {
					mUIController.SetTotalShopOpenTab(eTotalShopType.STAMINA);
				}
				else
					mUIController.CbOpenTotalShop(eTotalShopType.STAMINA);
				break;
			case "btn_goldShop":
				if(mUIController.topKey == UIKey.TOTAL_SHOP) {
					mUIController.SetTotalShopOpenTab(eTotalShopType.GOLD);
				}
				else
					mUIController.CbOpenTotalShop(eTotalShopType.GOLD);
				break;
			case "btn_jwShop":
				if(mUIController.topKey == UIKey.TOTAL_SHOP) {
					mUIController.SetTotalShopOpenTab(eTotalShopType.RUBY);
				}
				else
					mUIController.CbOpenTotalShop(eTotalShopType.RUBY);
				break;
			case "btn_playPoint":
				mUIController.ShowPlayPointPopup ();
				break;

			// Unrecognised names go to onClickEvent, which subclasses override.
			default:
				this.onClickEvent (go);
				break;
			}
		}

		/// <summary>
		/// Panel's click delegate method.
		/// </summary>
		/// <param name="btn">Click button.</param>
		public void handleClickEvent(GameObject btn)
		{
			switch (btn.name) {
			case "btn_post":
				string strWorking = Localize.Get ("working");
				mUIController.showMsg (strWorking, true, null);
				break;

			case "btn_option":
				mUIController.ShowOptionPopup();
				break;

				// 토털샵 관련 핸들링
			case "btn_keyShop":
				if(mUIController.topKey == UIKey.TOTAL_SHOP) {
					mUIController.SetTotalShopOpenTab(eTotalShopType.STAMINA);
				}
				else
					mUIController.CbOpenTotalShop(eTotalShopType.STAMINA);
				break;
			case "btn_goldShop":
				if(mUIController.topKey == UIKey.TOTAL_SHOP) {
					mUIController.SetTotalShopOpenTab(eTotalShopType.GOLD);
				}
				else
					mUIController.CbOpenTotalShop(eTotalShopType.GOLD);
				break;
			case "btn_jwShop":
				if(mUIController.topKey == UIKey.TOTAL_SHOP) {
					mUIController.SetTotalShopOpenTab(eTotalShopType.RUBY);
				}
				else
					mUIController.CbOpenTotalShop(eTotalShopType.RUBY);
				break;
			case "btn_playPoint":
				mUIController.ShowPlayPointPopup ();
				break;

			default:
				this.onClickEvent (btn);
				break;
			}
		}

		public virtual bool onBackPressed()
		{
			return false;
		}

		public virtual void onClickEvent(GameObject btn)
		{
			
		}

		public virtual void onAddStack(UIKey topPanel) { }
		public virtual void onPopStack(UIKey topPanel) { }
		public virtual void onTopRegistered(UIKey topPanel) { }
		public virtual void onTopReleased(UIKey topPanel) { }

	}

	/// <summary>
	/// Sub stack main panel.
	/// it has UIStackController and implemented IUIStackChangedHandler.
	/// * In LobbyUIController, we have a two case about subStackMainPanel.
	/// 
	/// case 1:
	/// 	LobbyUIController.popAllActivatedUI and
	/// 	popAllUI removed subStackMainPanel[activated and deactivated]
	/// 	subStackMainPanel will be removed in current scene.
	/// 
	/// case 2:
	/// 	LobbyUIController.popTopStack and
	/// 	popActiveSubStackChildTop removed activated subStackMainPanel,
	/// 	just subStackMainPanel's mStackController.pop().
	/// 
	/// 	subStackMainPanel will be set as not enable but just added in current scene.
	/// 	when LobbyUIController.popTopStack is called, subStackMainPanel will be active again.
	/// 
	/// </summary>
	/// <typeparam name="K">UI key.</typeparam>
	/// <typeparam name="V">Base UI.</typeparam>
	public abstract class SubStackMainPanel<K, V> : MainPanel, IUIStackChangedHandler<K, V> where V : IUIStackable<K> where K : struct
	{
		protected UIStackController<K, V> mStackController;

		/// <summary>
		/// The controller is created before registerUI, so registerUI can already call setUI.
		/// </summary>
		protected override void onCreate() {
			base.onCreate();
			mStackController = UIStackController<K, V>.create("Team", this);
			registerUI();
		}

		/// <summary>
		/// Runs in this.onCreate method. It Could be use for showing dummy UI for preventing touch.
		/// </summary>
		protected abstract void registerUI();

		public virtual void onAddUI(K key, V value) { }
		public virtual void onPopUI(K key, V value) { }
		public virtual void onSetClosed(K key, V value) { }
		public virtual void onSetOpened(K key, V value) { }

		/// <summary>
		/// By default every entry allows going back.
		/// </summary>
		public virtual bool canGoPrev(K key, V value) { return true; }
		public void setUI(K key, StackOption option)
		{
			mStackController.setUI(key, option);
		}

		public T setUI<T>(K key, StackOption option) where T : class
		{
			setUI(key, option);
			// Returns null when the top value is not a T.
			return mStackController.topValue as T;
		}

		/// <summary>
		/// Forwards to the inner stack's top using the inner top key; the outer key is ignored. An
		/// empty inner stack does nothing.
		/// </summary>
		public override void onTopRegistered(UIKey topKey) {
			if(mStackController.count > 0) {
				mStackController.topValue.onTopRegistered(mStackController.topKey);
			}
		}

		public override void onTopReleased(UIKey topKey) {
			if(mStackController.count > 0) {
				mStackController.topValue.onTopReleased(mStackController.topKey);
			}
		}
	}
}
