/*
 * Holds one ready-panel side's hero icon, two mercenary icons and name label. Init must run first
 * so SetTeamInfo has the children it finds by name.
 */
using System.Collections.Generic;
using UnityEngine;

public class PvpReadyPanelTeamInfoController : MonoBehaviour
{
	public UISprite m_hero;

	public UISprite m_merc1;

	public UISprite m_merc2;

	public UILabel m_name;

	public void Init()
	{
		m_hero = Utils.GetGameObject(base.gameObject, "spHeroIcon").GetComponent<UISprite>();
		m_merc1 = Utils.GetGameObject(base.gameObject, "spMerc1Icon").GetComponent<UISprite>();
		m_merc2 = Utils.GetGameObject(base.gameObject, "spMerc2Icon").GetComponent<UISprite>();
		m_name = Utils.GetGameObject(base.gameObject, "lbName").GetComponent<UILabel>();
	}

	public void SetTeamInfo(string HeroSprite, List<string> mercLst, int iAccountLevel, string id)
	{
		m_hero.SetSpriteSet(HeroSprite);
		// A missing mercenary name leaves that icon's previous sprite in place.
		if (mercLst.Count > 0)
		{
			m_merc1.SetSpriteSet(mercLst[0]);
		}
		if (mercLst.Count > 1)
		{
			m_merc2.SetSpriteSet(mercLst[1]);
		}
		// Level 12 with id "Abc" shows "LV.12 Abc".
		m_name.text = string.Format("LV.{0:0} {1}", iAccountLevel, id);
	}
}
