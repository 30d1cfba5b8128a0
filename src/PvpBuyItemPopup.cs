/*
 * Drives a purchase popup with two sections, one for refreshing the match list and one for buying
 * fight counts. Awake binds child objects by path and sends both buttons to a single click handler
 * that tells them apart by name. Each Show method activates the popup and its own section, then
 * plays a scale-in on the shared "Objects" container. Close hides the root and both sections, so a
 * Show after it reveals only the section it asks for.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpBuyItemPopup : MonoBehaviour {
    protected GameObject m_updateList;
    protected GameObject m_fightCount;
    protected GameObject m_objects;
    protected UISprite m_spIcon;
    protected UILabel m_lbUpdateListPrice;
    protected UILabel m_lbFightCountPrice;
	// Use this for initialization
    void Awake()
    {
        // set gameobject
		GameObject go = Utils.GetGameObject(gameObject, "Objects/UpdateList");
		// Each lookup is guarded, so a missing child leaves its field null instead of throwing
		// here. The Show and Close methods then use m_updateList, m_fightCount and m_objects
		// without checks.
		if(go)
			m_updateList = go;
		go = null;
		go = Utils.GetGameObject(gameObject, "Objects/spItemIcon");
		if(go)
			m_spIcon = go.GetComponent<UISprite>();
		go = null;
        go = Utils.GetGameObject(gameObject, "Objects/UpdateList/lbPrice");
        if (go)
            m_lbUpdateListPrice = go.GetComponent<UILabel>();
        go = null;
        go = Utils.GetGameObject(gameObject, "Objects/FightCount/lbPrice");
        if (go)
            m_lbFightCountPrice = go.GetComponent<UILabel>();
        go = null;
		go = Utils.GetGameObject(gameObject, "Objects/FightCount");
		if(go)
			m_fightCount = go;
		go = null;
		go = Utils.GetGameObject(gameObject, "Objects");
		if(go)
			m_objects = go;
		go = null;
        
		// set event
		go = Utils.GetGameObject(gameObject, "Objects/btnBuyOk");
		if(go)
			UIEventListener.Get(go).onClick = onClick;
		go = Utils.GetGameObject(gameObject, "Objects/btnClose");
		if(go)
			UIEventListener.Get(go).onClick = onClick;
    }

    static Dictionary<string, int> _s_dicEvent;

	public void ShowBuyUpdateList()
    {
        if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
			
		}
		if(!m_updateList.activeSelf)
		{
			m_updateList.SetActive(true);
		}
		ActionUI.ActionScaleToOne(m_objects);
    }

	public void ShowBuyMatchupCount()
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
			
		}
		if(!m_fightCount.activeSelf)
		{
			m_fightCount.SetActive(true);
		}
		ActionUI.ActionScaleToOne(m_objects);
	}
    
    public void Close()
    {
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);

        }
		// Both sections are switched off here, because each Show method turns on only its own
		// section and never hides the other one.
		if(m_fightCount.activeSelf)
			m_fightCount.SetActive(false);
		if(m_updateList.activeSelf)
			m_updateList.SetActive(false);
    }

    protected void onClick(GameObject go)
    {
        // Buttons are matched by GameObject name, so renaming a button in the prefab detaches it
        // from its case.
        switch (go.name)
        {
            case "btnOk":
                {
                }break;
		case "btnClose":
				{
					Close();
				}break;
        }
    }
}
