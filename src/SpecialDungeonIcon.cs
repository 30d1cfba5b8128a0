/*
 * Works like the daily stage icon with two special sprites and a collider, but also stores a theme
 * and type and shows a localized stage name picked from the type. Init fills the fields, sets the
 * label text and then switches the icon off. The icon therefore starts with hidden sprites and no
 * clicks, while the name label stays visible, until SwitchStageIcon(true) is called.
 */
using UnityEngine;

public class SpecialDungeonIcon : BaseBehaviour {

    /// <summary>
    /// THEME and TYPE hold the values passed to Init; they are public so other code can read which
    /// dungeon this icon belongs to.
    /// </summary>
    public int THEME;
    public int TYPE;

    UISprite m_specialIcon1;
    UISprite m_specialIcon2;
    UILabel m_lbStageName;

    public void Init(int theme,int type)
    {
        THEME = theme;
        TYPE = type;
        m_specialIcon1 = Utils.GetGameObject(gameObject, "spSpecialcon1").GetComponent<UISprite>();
        m_specialIcon1.gameObject.SetActive(true);
        m_specialIcon2 = Utils.GetGameObject(gameObject, "spSpecialcon2").GetComponent<UISprite>();
        m_specialIcon2.gameObject.SetActive(true);
        m_lbStageName = Utils.GetGameObject(gameObject, "lbStageName").GetComponent<UILabel>();
        m_lbStageName.gameObject.SetActive(true);


        // Only the XP and HARDXP types set a text; any other type leaves the label with whatever
        // text it already had.
        if (type == (int)eSpecialDungeonType.XP)
        {
            m_lbStageName.text = Localize.Get("txt_special_dungeon_low");
        }
        else if (type == (int)eSpecialDungeonType.HARDXP)
        {
            m_lbStageName.text = Localize.Get("txt_special_dungeon_high");
        }

        SwitchStageIcon(false);
    }
    public void SwitchStageIcon(bool IsOn)
    {
        if (IsOn)
        {
            m_specialIcon1.gameObject.SetActive(true);
            m_specialIcon2.gameObject.SetActive(true);
            gameObject.collider.enabled = true;

        }
        else if (!IsOn)
        {
            m_specialIcon1.gameObject.SetActive(false);
            m_specialIcon2.gameObject.SetActive(false);
            gameObject.collider.enabled = false;

        }
    }
}
