/*
 * Runs one row of a PvP opponent list. Awake finds the child labels, sprites and two buttons by
 * name and sends both button clicks to onClickEvent. SetUserData fills the row and keeps the
 * opponent's nickname. The start button shows the loading overlay and requests that opponent's
 * data. _CbMatchEnemyInfo then hides the overlay, reads the reply into InfoMgr's PvP slots and
 * loads the StagePvP scene. The career button opens the panel given through SetPvpCareerPanel.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpMatchListWidget : MonoBehaviour {
	
	protected UILabel m_lbRanking;
	protected UILabel m_lbName;
	protected UILabel m_lbPower;
	protected UISprite m_spHero;
	protected UISprite m_spMerc1;
	protected UISprite m_spMerc2;
	protected PvpCareerPanel m_CareerPanel;
	protected UILabel m_spPoint;
	/// <summary>
	/// The key sent in the enemy-info request. Only SetUserData sets it, so SetUserData must run
	/// before the start button is pressed.
	/// </summary>
	private string _srUserNickName;


	/// <summary>
	/// A child that is not found leaves its field null.
	/// </summary>
	void Awake()
    {
		GameObject go = Utils.GetGameObject(this.gameObject, "lbRanking");
		if(go)
		{
			m_lbRanking = go.GetComponent<UILabel>();
		}
		go = null;

		go = Utils.GetGameObject(this.gameObject, "lbName");
		if(go)
		{
			m_lbName = go.GetComponent<UILabel>();
		}
		go = null;
		go = Utils.GetGameObject(this.gameObject, "lbPower");
		if(go)
		{
			m_lbPower = go.GetComponent<UILabel>();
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
        go = Utils.GetGameObject(this.gameObject, "lbPoint");
        if (go)
        {
            m_spPoint = go.GetComponent<UILabel>();
        }
		go = null;
		
		// Both buttons share one handler that branches on the clicked object's name. These names
		// must match the cases in onClickEvent.
		go = Utils.GetGameObject(gameObject, "btnStartGame");
		if (go) {
			UIEventListener.Get(go).onClick = onClickEvent;
		}
		go = null;
		go = Utils.GetGameObject(gameObject, "btnCareer");
		if (go) {
			UIEventListener.Get(go).onClick = onClickEvent;
		}
		go = null;
    }

	/// <summary>
	/// enemyName is the request key, while Name is only displayed. Power is formatted into the
	/// localized "power_point" template. Each icon changes only when its table row exists;
	/// otherwise the previous sprite stays.
	/// </summary>
	public void SetUserData(string enemyName, int Ranking, string Name, int Power,int heroId, int mercId1, int mercId2)
	{
		_srUserNickName = enemyName;
		m_lbRanking.text = Ranking.ToString();
		m_lbName.text = Name;
		string powerPointString = Localize.Get("power_point");
		m_lbPower.text = string.Format(powerPointString, Power);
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
            if (null != tbl)
            {
                ExtensionMethod.SetSpriteSet(m_spMerc2, tbl.srIcon);
            }
        }        
    }
	
	public void SetHeroName(string name)
	{
		m_lbName.text = name;
	}

	public void SetTeamPower(int power)
	{
		string powerPointString = Localize.Get("power_point");
		m_lbPower.text = string.Format(powerPointString, power);
	}

	public void SetHeroIcon(string spriteName)
	{
		ExtensionMethod.SetSpriteSet(m_spHero, spriteName);
	}

	public void SetMerc1Icon(string spriteName)
	{
		ExtensionMethod.SetSpriteSet(m_spMerc1, spriteName);
	}
	
	public void SetMerc2Icon(string spriteName)
	{
		ExtensionMethod.SetSpriteSet(m_spMerc2, spriteName);
	}

	/// <summary>
	/// The loading overlay shown here is hidden at the start of _CbMatchEnemyInfo, whether the
	/// request succeeds or fails.
	/// </summary>
	protected void onClickEvent(GameObject go)
	{
		switch(go.name)
		{
		case "btnStartGame":
			{
				LobbyUIController.Inst.mLoading.show();

				NetworkMain.Instance.Pvp_RequestEnemyInformation(_srUserNickName, _CbMatchEnemyInfo);
			}
			break;
		case "btnCareer":
			{
				m_CareerPanel.Show();
			}
			break;
		}
	}
	
	/// <summary>
	/// Must be set before the career button is clicked, because the handler calls Show on it
	/// directly.
	/// </summary>
	public void SetPvpCareerPanel(PvpCareerPanel _panel)
	{
		m_CareerPanel = _panel;
	}

	/// <summary>
	/// True only when a PvP team exists and has exactly two mercenaries.
	/// </summary>
	bool CheckTeamSetting()
	{
		TeamInfo teamInfo = InfoMgr.PTR.GetPvpTeamInfo();

		if(teamInfo == null)
		{
			return false;
		}

		int count = teamInfo.lsMercenary.Count;
		if(count != 2)
		{
			return false;
		}

		return true;
		
	}


	/// <summary>
	/// On a failure code, the enum member's name serves as the localization key for the message
	/// box. No PvP data or scene changes in that case.
	/// </summary>
	void _CbMatchEnemyInfo(int result, Nettention.Proud.ByteArray Packet)
	{
		LobbyUIController.Inst.mLoading.hide();

		if (result != (int)eSE_TYPE.eSE_OK)
		{
			string sError = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(sError, null);
			return;
		}

		// The reads must follow the server's write order: enemy id, name, item list, hero,
		// transformer, then the mercenary list.
		Nettention.Proud.Message dm = new Nettention.Proud.Message(Packet);

		PvPEnemyInfo back = InfoMgr.PTR._pPvPEnemyInfo;

		dm.Read(out back.EnemyUID);
		dm.Read(out back.srName);		

		Epic.Marshaler.Read(dm, out back.lsItem);
		
		HeroInfo heroInfo = new HeroInfo();
		Epic.Marshaler.Read(dm, out heroInfo);
		heroInfo.SetTempSkillId();
		InfoMgr.PTR.PvpHeroInfo(heroInfo);

		TransformerInfo transInfo = new TransformerInfo();
		Epic.Marshaler.Read(dm, out transInfo);
		InfoMgr.PTR.PvpTransformerInfo(transInfo);

		List<MercenaryInfo> mercenaryInfo = new List<MercenaryInfo>();
		Epic.Marshaler.Read(dm, out mercenaryInfo);
		// Mercenaries are stored in 1-based slots, so the first one read goes to slot 1.
		for (int i = 0; i < mercenaryInfo.Count; i++)
		{
			InfoMgr.PTR.PvpMercenaryInfo(mercenaryInfo[i], i+1);
		}

		// The scene loads only after all the opponent data has been stored.
		LoadScene.ShowLoadScene("StagePvP");
	}
}
