/*
 * Dims its sprite to half alpha while selected and passes itself to the onClick listener when
 * clicked, so the listener knows which item fired.
 */
using UnityEngine;

public class ExchangeItem : UIDragScrollView
{
    public System.Action<ExchangeItem> onClick;
    public int index;

    UISprite m_sprIcon;

    protected override void onCreate()
    {
        base.onCreate();
        
        m_sprIcon = GetComponent<UISprite>();
    }

    public void setSelected(bool selected)
    {
        m_sprIcon.alpha = selected ? 0.5f : 1;
    }

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(this);
        }
    }
}
