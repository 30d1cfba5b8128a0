/*
 * Runs the main PvP match screen. onCreate binds the labels and attaches popup and panel
 * components to existing children. It loads the career panel from an asset bundle, wires every
 * child of "Buttons" to onClickEvent, and turns each child of "Grid" into a list row that shares
 * the career panel. When the panel becomes top it asks the server for opponents and fills the
 * player's own row at once. The reply callback hides the loading indicator and then either shows a
 * localized error or fills the opponent rows. Back presses close the shop, buy popup or career
 * panel, one per press.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpMatchPanel : UIBase.MainPanel
{
    #region Declaration
	/// <summary>
	/// Row index in m_listUser used for the player's own team, so Grid needs at least five
	/// children. MakeUserData fills opponent rows from index 0 upward.
	/// </summary>
	const int HEROITEM = 4; 

    protected List<PvpMatchListWidget> m_listUser = new List<PvpMatchListWidget>();
	[SerializeField]	protected List<PvPRankInfo> _lsMatch = new List<PvPRankInfo> ();

	protected TeamInfo m_teamInfo;
	protected System.Action m_acOpenTeamManage;

	protected UISprite m_spClassIcon;
    protected UILabel m_lbPromotionMsg;
    protected UILabel m_lbUpdateListCount;
    protected UILabel m_lbMatchCount;
    protected UILabel m_lbTokken;
    protected UILabel m_lbRankingPoint;

	// panel variable
	protected PvpBuyItemPopup m_buyPopup;
	protected PvpCareerPanel m_CareerPanel;
    protected PvpPromotionPanel m_PromotionPanel;
    protected PvpQuickShop m_Shop;

    static Dictionary<string, int> _s_dicEvent;

    #endregion

	protected override void onCreate ()
	{
		
		base.onCreate ();

		#region Set GameObject
		// GameObject Binding
        GameObject go = Utils.GetGameObject(gameObject, "spClassIcon");
        if (go)
            m_spClassIcon = go.GetComponent<UISprite>();
        go = null;
		go = Utils.GetGameObject(gameObject, "lbPromotionMessage");
        if (go)
            m_lbPromotionMsg = go.GetComponent<UILabel>();
        go = null;
		go = Utils.GetGameObject(gameObject, "lbUpdateListCount");
        if (go)
            m_lbUpdateListCount = go.GetComponent<UILabel>();
        go = null;
        go = Utils.GetGameObject(gameObject, "lbMatchCountValue");
        if (go)
            m_lbMatchCount = go.GetComponent<UILabel>();
        go = null;
		go = Utils.GetGameObject(gameObject, "lbTokkenValue");
        if (go)
            m_lbTokken = go.GetComponent<UILabel>();
        go = null;
		go = Utils.GetGameObject(gameObject, "lbRankingPointValue");
        if (go)
            m_lbRankingPoint = go.GetComponent<UILabel>();
        go = null;
		
		// Create Popup
		go = Utils.GetGameObject(gameObject, "BuyPopup");
		if(go)
			m_buyPopup = go.AddComponent<PvpBuyItemPopup>();
		go = null;

        go = Utils.GetGameObject(gameObject, "PvpPromotionPanel");
        if (go)
            m_PromotionPanel = go.AddComponent<PvpPromotionPanel>();
        go = null;

        go = Utils.GetGameObject(gameObject, "MatchupShop");
        if (go)
            m_Shop = go.AddComponent<PvpQuickShop>();
        go = null;

		// Unlike the three components above, the career panel is not found as an existing child.
		// It is instantiated from an asset bundle, zeroed in position and parented under this
		// panel.
		go = KSPlugins.KSResource.AssetBundleInstantiate("Prefab/PVP/PvpCareerPanel",false);
		GameObject obj = go;
		obj.transform.localPosition = Vector3.zero;
        Utils.AddChild(gameObject, obj);

		m_CareerPanel = obj.AddComponent<PvpCareerPanel>();

		go = Utils.GetGameObject(gameObject,"Buttons");
		if(go)
		{
			// Every direct child of Buttons gets the same handler. onClickEvent picks the action
			// by the child's name and ignores names it does not list.
			foreach(Transform child in go.transform)
			{
                UIEventListener.Get(child.gameObject).onClick = this.onClickEvent;
            }
			go = null;
		}

		go = Utils.GetGameObject(gameObject,"Grid");
		if(go)
		{
			foreach(Transform child in go.transform)
			{
				PvpMatchListWidget ues = child.gameObject.AddComponent<PvpMatchListWidget>();
				// All rows receive the same career panel, so every row opens one shared instance.
				ues.SetPvpCareerPanel (m_CareerPanel);
				m_listUser.Add(ues);
			}
		}
       #endregion

    }



    #region 초기화


    public override void onTopRegistered(UIKey topPanel)
	{
		base.onTopRegistered (topPanel);
		m_teamInfo = InfoMgr.PTR.GetPvpTeamInfo ();
		// Without team info the method returns before showing the loading indicator or sending the
		// request.
		if (m_teamInfo == null)
			return;

		// 서버에게 매치업 목록 요청
	    LobbyUIController.Inst.mLoading.show();
		// The request is asynchronous, and _CbPvpMatchList hides the loading indicator. MakeMyData
		// runs straight after sending, so the player's row fills before any reply arrives.
		NetworkMain.Instance.Pvp_Request4List (_CbPvpMatchList);
		MakeMyData();
	}

	public override bool onBackPressed ()
	{
		// This order sets what a back press closes first: shop, then buy popup, then career panel.
		// True means an overlay was closed, and false means nothing here was open.
		if (m_Shop.m_bPanelState)
        {
			m_Shop.ClosePanel();
            return true;
        }

		if (m_buyPopup.gameObject.activeSelf)
		{
			m_buyPopup.Close();
			return true;
		}
		if (m_CareerPanel.gameObject.activeSelf)
		{
			m_CareerPanel.Close();
			return true;
		}

		return false;
	}
    
    protected void MakeMyData()
    {
		// 서포터 영웅
		HeroInfo pHero = InfoMgr.PTR.GetHeroInfo (m_teamInfo.iHero);
		// Any missing hero, mercenary info or table entry returns early, which also skips
		// SetTeamPowerAbility at the end.
		if (pHero == null)
			return;
		
		HeroTbl kHeroTbl = HeroTblMgr.PTR.Find (pHero.iTableId);
		if( kHeroTbl != null )
			m_listUser[HEROITEM].SetHeroIcon(kHeroTbl.srIcon);

		// The nickname is reloaded from local data under persistentDataPath on every call.
		InitialInfoLoader.Instance.FilePath = Application.persistentDataPath;
		InitialInfoLoader.Instance.LoadData ();
		
		string srAccount = InitialInfoLoader.Instance.Nickname;
		m_listUser[HEROITEM].SetHeroName(srAccount);

		// 서포터 용병
		List<int> mercTblList = new List<int>();
		mercTblList = m_teamInfo.lsMercenary;

		for (int i = 0; i< mercTblList.Count; i++)
		{
			MercenaryInfo pMerc = InfoMgr.PTR.GetMercenaryInfo(mercTblList[i]);
			if( pMerc == null )
				return;
			
			MercenaryTbl kMercTbl = MercenaryTblMgr.PTR.Find(pMerc.iTableId);
			if( kMercTbl == null  )
				return;

			// Only the first two mercenaries get icons on the row; any later ones are looked up
			// but not shown.
			if( i ==0)
			{
				m_listUser[HEROITEM].SetMerc1Icon(kMercTbl.srIcon);
			}
			else if( i ==1)
			{
				m_listUser[HEROITEM].SetMerc2Icon(kMercTbl.srIcon);
			}
		}
		SetTeamPowerAbility ();

    }

    protected void SetTeamPowerAbility()
    {
        if (m_teamInfo == null)
            return;
        // 히어로 ATK 평균
        int iAvgHero = 0;
        HeroInfo pHero = InfoMgr.PTR.GetHeroInfo(m_teamInfo.iHero);
        if (pHero != null)
            iAvgHero = (pHero.pStats.pMax.iPatk + pHero.pStats.pMax.iMatk) / 2;

        // 몬스터 ATK 평균
        int iAvgTrsnsformer = 0;
        TransformerInfo pTrans = InfoMgr.PTR.GetTransInfo(m_teamInfo.iTransformer);
        if (pTrans != null)
            iAvgTrsnsformer = (pTrans.pStats.pMax.iPatk + pTrans.pStats.pMax.iMatk) / 2;

        // 용병 ATK
        List<int> mercTblList = new List<int>();
        mercTblList = m_teamInfo.lsMercenary;

        int iAvgMerc = 0;
        for (int i = 0; i < mercTblList.Count; i++ )
        {
            MercenaryInfo pMerc = InfoMgr.PTR.GetMercenaryInfo(mercTblList[i]);
            if (pMerc != null)
                iAvgMerc += (pMerc.pStats.pMax.iPatk + pMerc.pStats.pMax.iMatk) / 2;
        }

        int iTeamPower = 0;
        // Integer division truncates at each step. For example, a hero with 100/60 gives 80 and a
        // transformer with 40/20 gives 30, so (80+30)/2 = 55. Mercenaries with 50/30 and 20/10 add
        // 40+15, for a team power of 110.
        iTeamPower = ((iAvgHero + iAvgTrsnsformer) / 2) + iAvgMerc;
        m_listUser[HEROITEM].SetTeamPower(iTeamPower);
    }

    #endregion

    #region 패킷 가공

	protected void MakeUserData(object Packet)
	{
		_lsMatch.Clear ();
		// The packet's list replaces the field, and rows past the received count keep their
		// earlier data. A fifth match would be written onto the HEROITEM row.
		_lsMatch = (List<PvPRankInfo>)Packet;
		for(int i=0;_lsMatch.Count > i;i++)
		{
			m_listUser[i].SetUserData(_lsMatch[i].srAccount,_lsMatch[i].iRank,_lsMatch[i].srAccount, _lsMatch[i].iTeamScore,_lsMatch[i].iHeroTblId,
			                          _lsMatch[i].iMercTblId1,_lsMatch[i].iMercTblId2);
		}
	}

    #endregion

    #region 이벤트

	public override void onClickEvent(GameObject go)
	{
		switch (go.name)
		{
		case "btnTeamManage":
			{
				// This callback is set only through SetCbs, which must run before this button can
				// be pressed.
				m_acOpenTeamManage();
			}
			break;
		case "btnShop":
			{
				m_Shop.OpenPanel();
			}
			break;
		case "btnPromotion":
			{
				m_PromotionPanel.Show();
			}
			break;
		case "btnUpdateList":
			{
				UpdateMatchList();
			}
			break;
		case "btnBuyUpdateList":
			{
				m_buyPopup.ShowBuyUpdateList();

			}
			break;
		case "btnBuyFightCount":
			{
				m_buyPopup.ShowBuyMatchupCount();
			}
			break;
		}
	}

	private void UpdateMatchList()
	{
	    LobbyUIController.Inst.mLoading.show();
		//서버로 상대방 검색 요청
		NetworkMain.Instance.Pvp_Request4List(_CbPvpMatchList);
	}

	#endregion

	#region Cbs
	public void SetCbs(System.Action teamMgr)
	{
		m_acOpenTeamManage = teamMgr;
	}

    private void _CbPvpMatchList(int result, object Packet)
    {
        Dbg.Log(2, string.Format("_CbPvpMatchList : result : {0}", result));
	    LobbyUIController.Inst.mLoading.hide();
        // A result of 0 means success. Any other value is cast to eSE_TYPE, and that enum name is
        // used as the localization key for the message.
        if (result != 0)
        {
            string tempMsg = Localize.Get(((eSE_TYPE)result).ToString());
					LobbyUIController.Inst.showMsgWithBtn(tempMsg, null);
            return;
        }
		MakeUserData (Packet);
    }
	#endregion
}
