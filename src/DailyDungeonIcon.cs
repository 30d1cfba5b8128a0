/*
 * Finds two sprite children and a stage-name label under its own object, and shows or hides the
 * two sprites together with the object's collider, so the icon can be shown and clicked or hidden
 * and ignored. Init must run before SwitchStageIcon, which uses the fields Init fills.
 */
using UnityEngine;

public class DailyDungeonIcon : BaseBehaviour
{

    UISprite m_specialIcon1;
    UISprite m_specialIcon2;
    UILabel m_lbStageName;

    public void Init()
    {
        m_specialIcon1 = Utils.GetGameObject(gameObject, "spSpecialcon1").GetComponent<UISprite>();
        m_specialIcon1.gameObject.SetActive(true);
        m_specialIcon2 = Utils.GetGameObject(gameObject, "spSpecialcon2").GetComponent<UISprite>();
        m_specialIcon2.gameObject.SetActive(true);
        m_lbStageName = Utils.GetGameObject(gameObject, "lbStageName").GetComponent<UILabel>();
        // The stage-name label is switched off here, and SwitchStageIcon never changes it, so this
        // icon only ever toggles its sprites and collider.
        m_lbStageName.gameObject.SetActive(false);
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
