/*
 * Drives one entry in the coupon list. Awake finds the event image, placeholder sprite and labels
 * and attaches a DownloadTexture to the image. SetData fills them and stores a byte plus a
 * callback, and a click hands that byte back through the callback.
 */
using System;
using System.Collections;
using UnityEngine;

public class CouponButton : BaseBehaviour
{
    private byte m_index;

    private GameObject m_goEventImage;
    private DownloadTexture m_spDownloadTexture;
    private UISprite m_spEmpty;
    private UILabel m_lbTitle;
    private UILabel m_lbDescription;

    private Action<byte> m_cb;

    // Use this for initialization
    private void Awake()
    {
        m_goEventImage = Utils.GetGameObject(gameObject, "Images/Event");
        // Each button gets its own DownloadTexture here, and SetData later loads the image by
        // setting that component's url.
        m_spDownloadTexture = m_goEventImage.AddComponent<DownloadTexture>();
        m_spEmpty = Utils.GetGameObject(gameObject, "Images/Empty").GetComponent<UISprite>();
        m_lbTitle = Utils.GetGameObject(gameObject, "lbTitle").GetComponent<UILabel>();
        m_lbDescription = Utils.GetGameObject(gameObject, "lbDescription").GetComponent<UILabel>();

        UIEventListener.Get(gameObject).onJJClick = onJJSoundClick;
    }

    /// <summary>
    /// Relies on the fields Awake assigns, so the object must already be awake when this is called.
    /// The byte is echoed back unchanged on click; CouponPanel passes the coupon type in it.
    /// </summary>
    public void SetData(byte index, string srImageURL, string srTitle, string srDecription, Action<byte> cb)
    {
        ObjectUtils.SetActive(m_spDownloadTexture, true);
        ObjectUtils.SetActive(m_spEmpty, false);
        m_index = index;
        m_cb = cb;
        m_spDownloadTexture.url = srImageURL;
        m_lbTitle.text = srTitle;
        m_lbDescription.text = srDecription;
    }

    private IEnumerator LoadImageURL(string ImageURL)
    {
        if (ImageURL != null)
        {
            WWW wwwImage = new WWW(ImageURL);
            yield return wwwImage;

            if (!string.IsNullOrEmpty(wwwImage.error))
            {
                Debug.Log(wwwImage.error);
                yield break;
            }

            m_spDownloadTexture.url = wwwImage.text;
            wwwImage.Dispose();
        }
    }

    public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
    {
        base.onJJSoundClick(go, UISound);

        // Until SetData has run there is no callback, so a click only plays the base sound.
        if (null == m_cb)
            return;

        m_cb(m_index);
    }
}
