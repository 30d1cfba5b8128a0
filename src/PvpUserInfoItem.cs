/*
 * Fills one row of a PvP player list with a rank badge, tier icon, nickname, team score and four
 * team icons. SetUserTeam reads another player's PvPRankInfo and uses its table ids directly.
 * SetMyTeam resolves the local team's members through InfoMgr into table ids. Both paths share
 * SetBasicInfo and SetTeamIcons. Only the RANK type loads the Rank child objects; in any other
 * mode SetRank returns at once. onCreate must run first, since it binds every label and sprite
 * used here.
 */
using UnityEngine;

public class PvpUserInfoItem : BaseBehaviour
{
	/// <summary>
	/// Only RANK changes behaviour: it loads and shows the rank badge, and any other value skips
	/// it.
	/// </summary>
	public enum eTYPE
	{
		NONE = 0,
		LOBBY,
		RANK
	};

	/// <summary>
	/// Set by SetMyTeam or SetUserTeam respectively; each basic-info method reads only its own
	/// field and returns if it is null.
	/// </summary>
	TeamInfo				_pMyTeamInfo	= null;
	PvPRankInfo				_pPvpRankInfo	= null;
	private GameObject		_goRank			= null;
	private UILabel			_lbRank			= null;
	private UILabel			lbNickName		= null;
	private UILabel			_lbScore		= null;
	private UISprite		_spRankIcon		= null;
	private UISprite        _spHeroIcon     = null;
	private UISprite        _spTransformerIcon = null;
	private UISprite        _spMerc1Icon    = null;
	private UISprite        _spMerc2Icon    = null;
    private GameObject      _goActiveFrame  = null;

	/// <summary>
	/// Badges for ranks 1, 2 and 3, indexed by rank minus one.
	/// </summary>
	private UISprite[]		_arrSpRankTop3	= new UISprite[3];

	protected override void onCreate()
	{
		base.onCreate();

		//Root
		lbNickName			= Utils.GetGameObject(obj, "lbNickName").GetComponent<UILabel>();
		_lbScore			= Utils.GetGameObject(obj, "lbScore").GetComponent<UILabel>();
		_spRankIcon			= Utils.GetGameObject(obj, "spRankIcon").GetComponent<UISprite>();

		_spHeroIcon			= Utils.GetGameObject(obj, "TeamIcons/Hero/spIcon").GetComponent<UISprite>();
		_spTransformerIcon	= Utils.GetGameObject(obj, "TeamIcons/Transformer/spIcon").GetComponent<UISprite>();
		_spMerc1Icon		= Utils.GetGameObject(obj, "TeamIcons/Mercenary1/spIcon").GetComponent<UISprite>();
		_spMerc2Icon		= Utils.GetGameObject(obj, "TeamIcons/Mercenary2/spIcon").GetComponent<UISprite>();
        _goActiveFrame      = Utils.GetGameObject(this.gameObject, "spActive");
	}

    /// <summary>
    /// Called only for the RANK type, so in other modes _goRank stays null and SetRank does
    /// nothing.
    /// </summary>
    private void OnLoadRankObject()
    {
        _goRank = Utils.GetGameObject(obj, "Rank");
        _lbRank = Utils.GetGameObject(_goRank, "lbRank").GetComponent<UILabel>();
        _arrSpRankTop3[0] = Utils.GetGameObject(_goRank, "spTop1").GetComponent<UISprite>();
        _arrSpRankTop3[1] = Utils.GetGameObject(_goRank, "spTop2").GetComponent<UISprite>();
        _arrSpRankTop3[2] = Utils.GetGameObject(_goRank, "spTop3").GetComponent<UISprite>();

    }

	/// <summary>
	/// A null info leaves the row unchanged. Team icons come straight from the table ids in info,
	/// and the highlight frame ends up hidden.
	/// </summary>
	public void SetUserTeam(PvPRankInfo info, eTYPE popupType)
	{
		if(info == null)
			return;
		
		_pPvpRankInfo	= info;

        if (popupType == eTYPE.RANK)
        {
            OnLoadRankObject();
            SetRank(_pPvpRankInfo.iRank);
        }

		SetUserBasicInfo();
		SetTeamIcons(info.iHeroTblId, info.iTransTblId, info.iMercTblId1, info.iMercTblId2);
        SetActive(false);
	}

	/// <summary>
	/// Rank and score come from InfoMgr's match record rather than from team, and each team member
	/// is resolved to its table id before icons are drawn.
	/// </summary>
	public void SetMyTeam(TeamInfo team, eTYPE popupType)
	{
		if(team == null)
			return;

		_pMyTeamInfo		= team;

        if (popupType == eTYPE.RANK)
        {
            OnLoadRankObject();
            PvPRecordInfo myRecordInfo = InfoMgr.PTR._kMatchRecord;
            SetRank(myRecordInfo.iRank);
        }
		
		SetMyBasicInfo();

		// If any of the four lookups fails, the method returns before SetTeamIcons, so the icons
		// keep whatever they showed before rather than being cleared.
		HeroInfo HeroInfo		= InfoMgr.PTR.GetHeroInfo(team.iHero);
		if(HeroInfo == null)
			return;

		TransformerInfo TransInfo = InfoMgr.PTR.GetTransInfo(team.iTransformer);
		if(TransInfo == null)
			return;

		MercenaryInfo Merc1Info = InfoMgr.PTR.GetMercenaryInfo(team.lsMercenary[0]);
		if(Merc1Info == null)
			return;

		MercenaryInfo Merc2Info = InfoMgr.PTR.GetMercenaryInfo(team.lsMercenary[1]);
		if(Merc2Info == null)
			return;

		SetTeamIcons(HeroInfo.iTableId, TransInfo.iTableId, Merc1Info.iTableId, Merc2Info.iTableId);
	}

	private void SetUserBasicInfo()
	{
		if(_pPvpRankInfo == null)
			return;

		// The tier table is derived from the whole rank info; without it no basic info is shown.
		PvpTbl pvptbl		= InfoMgr.PTR.GetPvpTblFromRankInfo(_pPvpRankInfo);
		if(pvptbl == null)
			return;

		string srRankIcon	= pvptbl.srIcon;
		string nickName		= _pPvpRankInfo.srAccount;
		int pvpScore		= _pPvpRankInfo.iTeamScore;

		SetBasicInfo(srRankIcon, nickName, pvpScore);
	}

	private void SetMyBasicInfo()
	{
		if(_pMyTeamInfo == null)
			return;

		PvpRankType pvpRankType	= InfoMgr.PTR.GetPvpRankType();
		
		PvpTbl pvpTbl		= PvpTblMgr.PTR.Find((int)pvpRankType);
		if(pvpTbl == null)
			return;

		string srRankIcon	= pvpTbl.srIcon;
		string nickName		= InfoMgr.PTR.strNickName;
		int pvpRecord		= 0;

		PvPRecordInfo recordInfo = InfoMgr.PTR._kMatchRecord;
		if(recordInfo != null)
			pvpRecord		= InfoMgr.PTR._kMatchRecord.iTeamScore;

		SetBasicInfo(srRankIcon, nickName, pvpRecord);
	}

	/// <summary>
	/// The checks run in order and each one returns, so a missing tier sprite also leaves nickname
	/// and score unset, and a missing nickname label leaves the score unset.
	/// </summary>
	private void SetBasicInfo(string rankIcon, string nickName, int pvpScore)
	{
		if(_spRankIcon == null)
			return;

		_spRankIcon.SetSpriteSet(rankIcon);

		if(lbNickName == null)
			return;
		
		lbNickName.text		= nickName;

		if(_lbScore == null)
			return;

		string str			= Localize.Get("txt_score");
		// The integer score is followed directly by the localized text with no space, so 1500
		// becomes "1500" plus that text.
		_lbScore.text		= string.Format("{0:0}{1}", pvpScore, str);
	}

	private void SetTeamIcons(int heroTableId, int transTableId, int mercTableId1, int mercTableId2)
	{
		// Resets all four icons first, so a slot whose table lookup fails shows the reset sprite
		// instead of a stale icon.
		SetClearTeamIcons();

		if(_spHeroIcon != null)
		{
			HeroTbl HeroTbl		= HeroTblMgr.PTR.Find(heroTableId);
			if(HeroTbl != null)
				_spHeroIcon.SetSpriteSet(HeroTbl.srIcon);
		}

		if(_spTransformerIcon != null)
		{
			TransformerTbl TransTbl = TransformerTblMgr.PTR.Find(transTableId);
			if(TransTbl != null)
				_spTransformerIcon.SetSpriteSet(TransTbl.srIcon);
		}

		if(_spMerc1Icon != null)
		{
			MercenaryTbl Merc1Tbl = MercenaryTblMgr.PTR.Find(mercTableId1);
			if(Merc1Tbl != null)
				_spMerc1Icon.SetSpriteSet(Merc1Tbl.srIcon);
		}

		if(_spMerc2Icon != null)
		{
			MercenaryTbl Merc2Tbl = MercenaryTblMgr.PTR.Find(mercTableId2);
			if(Merc2Tbl != null)
				_spMerc2Icon.SetSpriteSet(Merc2Tbl.srIcon);
		}
	}

	private void SetClearTeamIcons()
	{
		_spHeroIcon.SetSpriteSet("Atlas-Sprite");
		_spTransformerIcon.SetSpriteSet("Atlas-Sprite");
		_spMerc1Icon.SetSpriteSet("Atlas-Sprite");
		_spMerc2Icon.SetSpriteSet("Atlas-Sprite");
	}

    public void SetActive(bool IsActive)
    {
        if(!_goActiveFrame)
            return;

        _goActiveFrame.SetActive(IsActive);
    }

	/// <summary>
	/// Ranks 1 to 3 show the matching badge and hide the label. Every other value, including 0 or
	/// negatives, shows the label with the number, so rank 7 displays "7".
	/// </summary>
	private void SetRank(int rank)
	{
		if(_goRank == null)
			return;

		ObjectUtils.SetActive(_goRank, true);

		if(rank == 1)
		{
			ObjectUtils.SetActive(_lbRank, false);
			ObjectUtils.SetActive(_arrSpRankTop3[0], true);
			ObjectUtils.SetActive(_arrSpRankTop3[1], false);
			ObjectUtils.SetActive(_arrSpRankTop3[2], false);
		}
		else if(rank == 2)
		{
			ObjectUtils.SetActive(_lbRank, false);
			ObjectUtils.SetActive(_arrSpRankTop3[0], false);
			ObjectUtils.SetActive(_arrSpRankTop3[1], true);
			ObjectUtils.SetActive(_arrSpRankTop3[2], false);
		}
		else if(rank == 3)
		{
			ObjectUtils.SetActive(_lbRank, false);
			ObjectUtils.SetActive(_arrSpRankTop3[0], false);
			ObjectUtils.SetActive(_arrSpRankTop3[1], false);
			ObjectUtils.SetActive(_arrSpRankTop3[2], true);
		}
		else
		{
			ObjectUtils.SetActive(_lbRank, true);
			ObjectUtils.SetActive(_arrSpRankTop3[0], false);
			ObjectUtils.SetActive(_arrSpRankTop3[1], false);
			ObjectUtils.SetActive(_arrSpRankTop3[2], false);

			_lbRank.text	= string.Format("{0:0}", rank);
		}
	}
}
