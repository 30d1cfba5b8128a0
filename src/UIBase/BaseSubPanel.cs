/*
 * Base for sub panels kept in a UI stack. Clicks are forwarded to whichever delegates an owner
 * assigns to clickReceiver or clickEvent. Both show and hide clear clickReceiver, so an owner must
 * assign it again after each show. The stack callbacks are empty defaults.
 */
using System;
using UnityEngine;
using UIStackNamespace;

namespace UIBase
{
    public class BaseSubPanel : BaseBehaviour, IUIStackable<UIKey>, IClosable, IActiveControlable
    {
        public Action<GameObject> clickReceiver = null;
        public Action<GameObject, UIEffectSound> clickEvent = null;

        public virtual void show() {
            ObjectUtils.SetActive(obj, true);
            clickReceiver = null;
        }
        public virtual void hide() {
            ObjectUtils.SetActive(obj, false);
            clickReceiver = null;
        }

        public virtual void onClickEvent(GameObject btn)
        {
            if (clickReceiver != null)
                clickReceiver(btn);
        }

        /// <summary>
        /// clickEvent, unlike clickReceiver, is not cleared by show or hide.
        /// </summary>
        public virtual void onClickSoundEvent(GameObject go, UIEffectSound sound) {
            if (clickEvent != null) {
                clickEvent.Invoke(go, sound);
            }
        }

        public virtual void onAddStack(UIKey topPanel) { }
        public virtual void onPopStack(UIKey topPanel) { }
        public virtual void onTopRegistered(UIKey topPanel) { }
        public virtual void onTopReleased(UIKey topPanel) { }
    }
}
