/*
 * Shows a promotion panel. Awake wires the close and start buttons to one name-keyed handler and
 * binds the labels and icons by path, each lookup guarded so a missing child leaves its field
 * null. Show activates the panel and replays a scale-in on the "Objects" container. Close only
 * deactivates the root, with no closing animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpPromotionPanel : MonoBehaviour {
    protected UILabel m_lbName;
    protected UILabel m_lbPower;
    protected UILabel m_lbClassAndRanking;
    protected UILabel m_lbClass;
    protected UISprite m_spHeroIcon;
    protected UISprite m_spMerc1Icon;
    protected UISprite m_spMerc2Icon;
	protected GameObject m_objects;
    
	// Use this for initialization
    void Awake()
    {
		// Both buttons share onClick, which tells them apart by GameObject name, so renaming
		// either button in the prefab breaks its case.
		GameObject go = Utils.GetGameObject(gameObject, "Objects/btnClose");
		if(go)
			UIEventListener.Get(go).onClick = onClick;
		go = Utils.GetGameObject(gameObject, "Objects/btnStart");
		if(go)
			UIEventListener.Get(go).onClick = onClick;
        go = Utils.GetGameObject(gameObject, "Objects/lbName");
        if (go)
            m_lbName = go.GetComponent<UILabel>();
        go = null;
        go = Utils.GetGameObject(gameObject, "Objects/lbPower");
        if (go)
            m_lbPower = go.GetComponent<UILabel>();
        go = null;
        go = Utils.GetGameObject(gameObject, "Objects/lbClassAndRanking");
        if (go)
            m_lbClassAndRanking = go.GetComponent<UILabel>();
        go = null;
        go = Utils.GetGameObject(gameObject, "Objects/lbMessageClass");
        if (go)
            m_lbClass = go.GetComponent<UILabel>();
        go = null;
        go = Utils.GetGameObject(gameObject, "Objects/spHeroIcon");
        if (go)
            m_spHeroIcon = go.GetComponent<UISprite>();
        go = null;
        go = Utils.GetGameObject(gameObject, "Objects/spMerc1Icon");
        if (go)
			m_spMerc1Icon = go.GetComponent<UISprite>();
        go = null;
        go = Utils.GetGameObject(gameObject, "Objects/spMerc2Icon");
        if (go)
			m_spMerc2Icon = go.GetComponent<UISprite>();
		go = null;
		go = Utils.GetGameObject(gameObject, "Objects");
		if(go)
		    m_objects = go;
		go = null;
    }

    static Dictionary<string, int> _s_dicEvent;

    public void Show()
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
			
        }
		// The scale-in replays on every Show, even when the panel was already active. It relies on
		// m_objects having been found in Awake.
		ActionUI.ActionScaleToOne(m_objects);
    }

	
    public void Close()
    {
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);

        }
    }
	
	
    protected void onClick(GameObject go)
    {
        switch (go.name)
        {
            case "btnStart":
                {
                }break;
		case "btnClose":
				{
					Close();
				}break;
        }
    }
}
