/*
 * Runs one row of the PvP ranking list. Awake caches the child labels, the icon sprites and the up
 * and down arrow objects under RankArrow. SetData fills the rank, name, power, rank change and
 * icons. SetUpdateRank picks which arrow is shown.
 */
using UnityEngine;

public class PvpRankingListWidget : MonoBehaviour {

	UILabel m_lbRank;
	UILabel m_lbUserName;
	UILabel m_lbPower;
	UILabel m_lbRankUpdateValue;
	UISprite m_spHero;
	UISprite m_spMerc1;
	UISprite m_spMerc2;
	GameObject m_RankUp;
	GameObject m_RankDown;



	/// <summary>
	/// Children are looked up by fixed names; the user-name label is the child "lbUserID". A child
	/// that is not found leaves its field null.
	/// </summary>
	void Awake()
    {
		GameObject go = Utils.GetGameObject(this.gameObject, "lbRank");
		if(go)
		{
			m_lbRank = go.GetComponent<UILabel>();
		}
		go = null;
		// The arrows are nested one level down, so their paths include the RankArrow parent.
		go = Utils.GetGameObject(this.gameObject, "lbUserID");
		if(go)
		{
			m_lbUserName = go.GetComponent<UILabel>();
		}
		go = null;
		go = Utils.GetGameObject(this.gameObject, "lbPower");
		if(go)
		{
			m_lbPower = go.GetComponent<UILabel>();
		}
		go = null;
		go = Utils.GetGameObject(this.gameObject, "lbRankUpdate");
		if(go)
		{
			m_lbRankUpdateValue = go.GetComponent<UILabel>();
		}
		go = null;
		go = Utils.GetGameObject(this.gameObject, "spHero");
		if(go)
		{
			m_spHero = go.GetComponent<UISprite>();
		}
		go = null;
		go = Utils.GetGameObject(this.gameObject, "spMerc1");
		if(go)
		{
			m_spMerc1 = go.GetComponent<UISprite>();
		}
		go = null;
		go = Utils.GetGameObject(this.gameObject, "spMerc2");
		if(go)
		{
			m_spMerc2 = go.GetComponent<UISprite>();
		}
		go = null;
		go = Utils.GetGameObject(this.gameObject, "RankArrow/spRankUp");
		if(go)
		{
			m_RankUp = go;
		}
		go = null;
		go = Utils.GetGameObject(this.gameObject, "RankArrow/spRankDown");
		if(go)
		{
			m_RankDown= go;
		}
		go = null;
    }

	/// <summary>
	/// RankUpdate is shown as a plain number. Its arrow is set separately through SetUpdateRank.
	/// Each icon changes only when its table row exists.
	/// </summary>
	public void SetData(int Rank, string UserName, int Power, int RankUpdate, int heroId, int mercId1, int mercId2)
	{
		m_lbRank.text = Rank.ToString();
		m_lbUserName.text = UserName;
		string powerPointString = Localize.Get("power_point");
		m_lbPower.text = string.Format(powerPointString, Power);
		m_lbRankUpdateValue.text = RankUpdate.ToString();

		{
			HeroTbl tbl = HeroTblMgr.PTR.Find(heroId);
			if( null != tbl )
			{
				ExtensionMethod.SetSpriteSet(m_spHero, tbl.srIcon);
            }
		}
		{
			MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(mercId1);
			if( null != tbl )
			{
				ExtensionMethod.SetSpriteSet(m_spMerc1, tbl.srIcon);
            }
		}
		{
			MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(mercId2);
			if( null != tbl )
			{
				ExtensionMethod.SetSpriteSet(m_spMerc2, tbl.srIcon);
            }
		}
    }

	/// <summary>
	/// true shows the up arrow and hides the down arrow; false does the reverse. Either way,
	/// exactly one arrow is visible after the call.
	/// </summary>
	public void SetUpdateRank( bool state)
	{
	    if(state)
		{
            m_RankUp.SetActive(true);
			m_RankDown.SetActive(false);
		}
		else
		{
			m_RankUp.SetActive(false);
			m_RankDown.SetActive(true);
		}
	}

}
