/*
 * On creation the popup parents itself under a camera chosen by the current game mode, resets its
 * scale and places itself in front. It then builds a half-transparent black backing sprite whose
 * collider closes the popup when clicked. show activates the object and hide destroys it, and both
 * play the same open/close sound. JJButtonEvent and JJButtonsEvent wire a named child, or every
 * direct child of one, to JJClickEvent, which subclasses override.
 */
using UnityEngine;

namespace SyriLix
{
	public class JJPopupBase : BaseBehaviour, JJInterface
	{
		private static readonly string STR_FADE_BG = "spFadeBg";
		private static readonly string STR_FADE_BG_SPRITE = "PbNCommonUI-empty_sprite";

		private bool bNoFadeBgTouchDestroy;
		public bool NoFadeBgTouchDestroy { set { bNoFadeBgTouchDestroy = value; } }
		
		/// <summary>
		/// This field hides the obj property inherited from BaseBehaviour. It stays null until
		/// JJInit assigns it, so the members here that use obj depend on JJInit having run first.
		/// </summary>
		protected GameObject obj;
		public GameObject BaseObj { get { return obj; } }

		public GameObject fadeBg;
		protected bool	_bIsUnUseSound;

		protected override void onCreate()
		{
			base.onCreate();
			
			JJInit();
			TouchToFadeBg();
		}

		public virtual void JJInit()
		{
			if(obj == null)
			{
				obj = this.gameObject;
			}

			// In game modes other than OUT_GAME and STAGE, the parent is left unchanged.
			if(InfoMgr.PTR.gameMode == GameMode.OUT_GAME)
			{
				transform.parent = LobbyUIController.Inst.frontCamera.transform;
			}
			else if(InfoMgr.PTR.gameMode == GameMode.STAGE)
			{
				transform.parent = PlayMode.mUi.cam.transform;
			}

			transform.localScale = Vector3.one;

			Vector3 vt = transform.localPosition;
			vt.Set(0.0f, 0.0f, 1000.0f);
			transform.localPosition = vt;
		}

		public virtual void show()
		{
			ObjectUtils.SetActive(obj, true);
			SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		}

		public virtual void hide()
		{
			// Destroys the object rather than deactivating it, so a hidden popup cannot be shown
			// again.
			Utils.Destroy(obj);
			SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		}

		private void TouchToFadeBg()
		{
			fadeBg = new GameObject(STR_FADE_BG);
			fadeBg.transform.parent = transform;
			fadeBg.transform.localScale = Vector3.one;
			fadeBg.transform.localPosition = Vector3.zero;
			fadeBg.layer = 10;

			UISprite spFadeBg = fadeBg.AddComponent<UISprite>();
			spFadeBg.SetSpriteSet(STR_FADE_BG_SPRITE);
			spFadeBg.color = new Color(0f, 0f, 0f, 0.5f);
			spFadeBg.type = UIBasicSprite.Type.Sliced;
			UIWidget fadeWidget = fadeBg.GetComponent<UIWidget>();
			// NGUI draws widgets with lower depth first, so -5 keeps the backing behind the
			// popup's widgets of higher depth.
			fadeWidget.depth = -5;
			fadeWidget.SetDimensions(1300, 750);

			BoxCollider fadeCollider = fadeBg.AddComponent<BoxCollider>();
			fadeCollider.size = new Vector3(1300f, 750f, 0f);

			UIEventListener.Get(fadeBg, UIEffectSound.NONE).onJJClick = delegate(GameObject btn, UIEffectSound sound)
			{
				if(!bNoFadeBgTouchDestroy)
					hide();
			};
		}

		protected void JJButtonEvent(string path, UIEffectSound sound)
		{
			GameObject goButton = Utils.GetGameObject(obj, path);
			if(!goButton)
				return;
			UIEventListener.Get(goButton, UIEffectSound.NONE).onJJClick = JJClickEvent;
		}

		protected void JJButtonsEvent(string path, UIEffectSound sound)
		{
			GameObject goButtons = Utils.GetGameObject(obj, path);
			if(!goButtons)
				return;
			
			foreach (Transform trButton in goButtons.transform)
			{
				UIEventListener.Get(trButton.gameObject, UIEffectSound.NONE).onJJClick = JJClickEvent;
			}
		}

		protected virtual void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
		{
			onJJSoundPlay(sound);
		}

		public void SwitchPanel(bool isActive)
		{
			ObjectUtils.SetActive(obj, isActive);
		}

		public bool IsActive()
		{
			return obj.activeSelf;
		}
	}
}
