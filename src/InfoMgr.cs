/*
 * Holds the signed-in player's client-side state in one Unity component that survives scene loads
 * and is reached through the lazily created static PTR. The state covers account values, inventory
 * items, heroes, mercenaries, transformers, teams, world-map progress, PvP rank data and shop
 * records. Callers feed data in through the Add, Update and Set methods, and UI and battle code
 * read it back through linear searches keyed by server id or table id. Team lookups go through
 * _lsTeamInfo by list position, with _iLastUsedTeam selecting the active team, so teams must be
 * loaded before hero-dependent calls such as AddTransformerInfo. Hero, mercenary and transformer
 * stats are recalculated on entry, and transformer stats derive from a hero's stats.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public sealed class InfoMgr : MonoBehaviour 
{
	private	int	_iCombo;
	public	float	comboT;

	#region 

	/// <summary>
	/// Offset added to local UTC to give server time; written by the CurrentTime setter and zero
	/// until then.
	/// </summary>
	public TimeSpan _kTimeBetweenSnC = TimeSpan.FromSeconds(0);

	public AccountInfo	_kAccountInfo;
	
	public NetVIPData   _VIPInfo;               //프로우드 넷
	
	public int			_iMaxStamina;
	public int			_iFriendsCount;	// 친구 수

	public InvenInfo	_kInvenInfo;

	public int			_iLastUsedTeam;

	/// <summary>
	/// Inventory entries, each with its own iCount; CheckiAvailableInventoryCount compares the
	/// number of entries, not the summed counts, against the inventory maximum.
	/// </summary>
	public List<ItemInfo>		_lsItemInfos		= new List<ItemInfo>();
	/// <summary>
	/// Items flagged as newly received, kept unique by server id through AddNewItemInfo and emptied
	/// with ClearNewItemInfo.
	/// </summary>
	public List<ItemInfo>		_lsNewItemInfos		= new List<ItemInfo>();
	public List<HeroInfo>		_lsHeroInfos		= new List<HeroInfo>();
	public List<MercenaryInfo>	_lsMercenaryInfos	= new List<MercenaryInfo>();
	/// <summary>
	/// 이번에 새로 뽑은 데이터만 가지고 있음. 알림 컨펌 후 정리해야 함.
	/// </summary>
	public List<MercenaryInfo>	_lsNewAddMercList	= new List<MercenaryInfo>();
	/// <summary>
	/// Transformers keyed by server id; GetTransInfo and RemoveTransformerINfo scan the values
	/// instead, which gives the same result because every insertion uses iServerId as the key.
	/// </summary>
	public Dictionary<int,TransformerInfo> _dicTransformerInfos = new Dictionary<int, TransformerInfo>();
	public List<NetSkillData>  _lsSkillData		   = new List<NetSkillData>();	
	
	public List<NetSkillData>  _lsPvpOrtherHeroSkillInfoData = new List<NetSkillData>();
	/// <summary>
	/// This list and the two after it are filled from their table managers on the first lookup that
	/// finds them empty, and are then reused by the grow-table getters near the end.
	/// </summary>
	public List<EquipmentGrowTbl>  _lsEquipmentGrowTbls = new List<EquipmentGrowTbl>();
	public List<MercenaryEquipmentGrowTbl>  _lsMercenaryEquipmentGrowTbls = new List<MercenaryEquipmentGrowTbl>();
	public List<ItemGrowTbl>  _lsItemGrowTbls = new List<ItemGrowTbl>();

	#endregion
	/// <summary>
	/// Teams by list position: PlayTeam and the Play methods read position _iLastUsedTeam, the
	/// fixed getters near the end read positions 0 to 4, and UpdateTeam sorts the list by iIndex.
	/// </summary>
	public List<TeamInfo>		_lsTeamInfo			= new List<TeamInfo>();
	
	/// <summary>
	/// Reused buffer rebuilt by each GetTeamMercenaryIconLv call; callers holding the returned list
	/// see it change on the next call.
	/// </summary>
	public List<S2>				_lsTeamMercenaryIconLvs			= new List<S2>();
	
	public PvPEnemyInfo		    _pPvPEnemyInfo		= new PvPEnemyInfo();
	/// <summary>
	/// Replaced wholesale by PvpEnemyListUpdated.
	/// </summary>
	public List<PvPRankInfo>    _vecPvPEnemyList    = new List<PvPRankInfo>();    	// pvp용 적군리스트
	public PvPRecordInfo		_kMatchRecord;
	public PvPRankInfo			_kPvPRankInfo;
	public WorldMapInfo			_pWorldmapInfo		= new WorldMapInfo();

	public List<I2>				_lsGridShopItem			= new List<I2>();
	public List<I3>				_lsNormalTradeShopItem	= new List<I3>();
	public List<I3>				_lsMahonTradeShopItem	= new List<I3>();
	public List<I3>				_lsItemTradeShopItem	= new List<I3>();
	public List<I3>				_lsPVPTradeShopItem		= new List<I3>();	
	public List<I3>				_lsWorldBossTradeShopItem = new List<I3>();		
	public TradeShopCount		_pTradeShopCount		= new TradeShopCount();
	public TradeShopCost 		_pTradeShopCost			= new TradeShopCost();	

	public NetDailyInfoData		 _pDailyInfo            = new NetDailyInfoData();

	public List<NetTotalShopInfoData> m_lsTotalShopInfos = new List<NetTotalShopInfoData>();

	public NetFarmRecordInfo		_pFarmUserInfo          = new NetFarmRecordInfo();
	public List<NetFarmPlunderInfo>	_lsFarmPlunderInfo		= new List<NetFarmPlunderInfo>();
	public NetFarmPlunderInfo		_pFarmPlunderInfo		= new NetFarmPlunderInfo();
	public List<MercenaryInfo>		_lsFarmEnemyTeam		= new List<MercenaryInfo>();
	
	public string strNickName;//로그인시 입력값 보관
	public bool _bGuestMode = false;

	public	PvpSquadType ePvpSquadType = PvpSquadType.ATTACK;
	public	PvpSquadType ePvpEnemySquadType = PvpSquadType.ATTACK;
	/// <summary>
	/// Battle point of the team whose iIndex is 2, cached as a side effect of GetTeamBattlePoint.
	/// </summary>
	public	int	_iPvpTeamBattlePoint;
	
	public	GameMode gameMode	= GameMode.OUT_GAME;
	
	/// <summary>
	/// Static instance behind PTR; DelPtr and Clear reset it to null.
	/// </summary>
	static	InfoMgr	_Mgr;
	
	/// <summary>
	/// Reset and refilled by RandomMonSetting; getRandomMonInfo returns this same object.
	/// </summary>
	private	RandomMonInfo	ranMonInfo = new RandomMonInfo();

	public TreasureBoxInfo BoxInfo = new TreasureBoxInfo();

	public bool _isNoticeChecked;
	
	public List<string> _lsEventPopupURL = new List<string>();	

	WorldUserBossInfo	_pWorldbossInfo;
	public WorldUserBossInfo pWorldbossInfo
	{
		get { return _pWorldbossInfo; }
		set { _pWorldbossInfo = value; }
	}
	
	public int	Combo
	{
		get { return _iCombo; }
		set { _iCombo = value; }
	}
	
	/// <summary>
	/// Reuses the component on an existing GameObject named InfoMgr, or creates that object, adds
	/// the component and keeps it across scene loads. The result is cached in _Mgr, so later reads
	/// skip the scene search until DelPtr or Clear resets it.
	/// </summary>
	public static InfoMgr	PTR
	{
		get
		{
			if ( null == _Mgr )
			{
				GameObject gob = GameObject.Find( "InfoMgr" );
				if ( gob != null )
				{
					_Mgr = gob.GetComponent<InfoMgr>();
				}
				else
				{
					gob = Utils.NewGameObject( "InfoMgr" );
					_Mgr = gob.AddComponent<InfoMgr>();
					Utils.DontDestroyOnLoad( gob );
				}
			}
			
			return _Mgr;
		}
	}
	
	/// <summary>
	/// Setting it with a server time stores server minus local UTC in _kTimeBetweenSnC, and reading
	/// adds that offset back to the current local UTC. Example: if the server value is 5 seconds
	/// ahead of the device when set, every later read is local UTC plus 5 seconds.
	/// </summary>
	public DateTime CurrentTime
	{
		get { return DateTime.UtcNow.Add(_kTimeBetweenSnC); }
		set { _kTimeBetweenSnC = value.Subtract(DateTime.UtcNow); }
	}

	public int ItemCount
	{
		get { return _kInvenInfo.iItemCount; }
	}

	public List<ItemInfo> ItemInfos
	{
		get { return _lsItemInfos; }
	}
	
	public List<HeroInfo> HeroInfos
	{
		get { return _lsHeroInfos; }
	}

	public List<MercenaryInfo> MercenaryInfos
	{
		get { return _lsMercenaryInfos; }
	}
	
	public Dictionary<int,TransformerInfo> TransInfos
	{
		get { return _dicTransformerInfos; }
	}
	
	public int InvenSize
	{
		// Capacity is the product of the two fields, e.g. iSize 20 and iIncrease 3 give 60.
		get { return _kInvenInfo.iSize * _kInvenInfo.iIncrease; }
	}
		
	public int LastUsedTeam
	{
		get { return _iLastUsedTeam; }
		set	{ _iLastUsedTeam = value; }
	}
	
	/// <summary>
	/// Only drops the static reference; the GameObject stays, so a later PTR read can pick it up
	/// again through the name search.
	/// </summary>
	public void DelPtr()
	{
		if ( null != _Mgr )
		{
			_Mgr = null;
		}
	}
	
	public void Init()
	{
	}
	
	/// <summary>
	/// Destroys the GameObject of the static instance, which need not be this one, and clears the
	/// reference first so PTR builds a new instance on its next read. _Mgr must already be set,
	/// since its gameObject is read without a check.
	/// </summary>
	public void Clear()
	{
		GameObject gob = _Mgr.gameObject;
		_Mgr = null;
		
		UnityEngine.Object.Destroy( gob );
	}

	#region 1. login
	//1. login
    public void AccountIdLoginKey( long id, int key )
    {
    }

	public void Account( string s )
	{
	}

	/// <summary>
	/// Overwrites currency, stamina and level with the given values; the stamina timer lives on the
	/// Timer singleton, and vipLv is cast to a byte, so values above 255 wrap.
	/// </summary>
	public void AccountInfo( int gold, int cash, int stamina, int remainTime, int vipLv, int vipExp, int accountLv )
	{
		_kAccountInfo.iGold = gold;
		_kAccountInfo.iCash = cash;
		_kAccountInfo.iStamina = stamina;
		
		Timer.PTR._iStaminaRecoveryTime = remainTime;
		_kAccountInfo.iAccountLv = accountLv;
		
        _VIPInfo._byVIPLv = (byte) vipLv;
        _VIPInfo._Exp = vipExp;
	}

	/// <summary>
	/// Max stamina is recomputed only when the level changes: the new level's ExpTbl row gives the
	/// base and, with at least one friend, the row found by the friend count adds its friend bonus.
	/// Example: level 10 to 11 with 5 friends gives Find(11).iAccountLvStaminaMax plus
	/// Find(5).iFriendCountStaminaMaxAdd. Exp is written on every call.
	/// </summary>
	public void UpdateAccountLevelExp( int Level, int Exp )
	{
		if( _kAccountInfo.iAccountLv != Level )
		{
			#region 스태미나 사용시 필요한 정보 업데이트 처리
			ExpTbl pExp = ExpTblMgr.PTR.Find( Level );
			this._iMaxStamina = pExp.iAccountLvStaminaMax;
			if( 0 < _iFriendsCount )
			{
				ExpTbl pFirend = ExpTblMgr.PTR.Find( this._iFriendsCount );
				this._iMaxStamina += pFirend.iFriendCountStaminaMaxAdd;
			}
			#endregion
		}
		
		// Must come after the stamina block, since both compare against the old level and this one
		// overwrites it; the tutorial check runs once per level change.
		if( _kAccountInfo.iAccountLv != Level ) {
			_kAccountInfo.iAccountLv = Level;
			TutorialMgr.PTR.CheckOpenEventTutorial( Level );
		}
		
		_kAccountInfo.iAccountExp = Exp;
	}
	#endregion
	
	#region 4. item
	
	#region [simple access]

	/// <summary>
	/// 서버id로 itemTable의 id를 리턴한다
	/// </summary>
	public int GetItemTableIdFromServerId( int l ) {
		// Returns 0 for an unknown server id; GetItemTableFromServerId treats 0 as not found.
		ItemInfo info = GetItemInfoFromServerId( l );
		if( info != null ) {
			return info.iTableID;
		}
		return 0;
	}
	
	/// <summary>
	/// Linear scan returning the first match, or null.
	/// </summary>
	public ItemInfo GetItemInfoFromServerId( long l ) {
		for( int i = 0; i < _lsItemInfos.Count; i++ ) {
			ItemInfo info = _lsItemInfos[i];
			if( l == info.iServerId ) {
				return info;
			}
		}
        return null;
	}

	/// <summary>
	/// Swaps the matching entry in place so list order and indices are kept; an unknown server id
	/// leaves the list unchanged rather than adding.
	/// </summary>
	public void ReplaceItemInfo( ItemInfo info ) {
		for( int i = 0; i < _lsItemInfos.Count; i++ ) {
			ItemInfo origin = _lsItemInfos[i];
			if( info.iServerId != origin.iServerId ) {
				continue;
			}
			_lsItemInfos.RemoveAt( i );
			_lsItemInfos.Insert( i, info );
			break;
		}
	}
	
	/// <summary>
	/// Same search as GetItemInfoFromServerId, but over the PvP enemy's items.
	/// </summary>
	public ItemInfo GetItemInfoFromServerIdToPvp( int i )
	{
		for( int j = 0; j < _pPvPEnemyInfo.lsItem.Count; j++ )
		{
			ItemInfo info = _pPvPEnemyInfo.lsItem[j];
			if( i == info.iServerId )
			{
				return info;
			}
		}
		return null;
	}
	
	public NetSkillData GetPvpOrtheHeroSkillInfoFromTableId( int tableId ) {
		for( int i = 0; i < _lsPvpOrtherHeroSkillInfoData.Count; i++ ) {
			if( _lsPvpOrtherHeroSkillInfoData[i].iTableID == tableId ) {
				return _lsPvpOrtherHeroSkillInfoData[i];
			}
		}
		return null;
	}
	public NetSkillData GetSkillInfoFromTableId( int tableId ) {
		for( int i = 0; i < _lsSkillData.Count; i++ ) {
			if( _lsSkillData[i].iTableID == tableId ) {
				return _lsSkillData[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Updates the existing entry through Init instead of replacing it, so references to that
	/// object stay current; a server id not in the list is ignored.
	/// </summary>
	public void UpdateSkillInfoData( NetSkillData data ) {
		for( int i = 0; i < _lsSkillData.Count; i++ ) {
			if( _lsSkillData[i].iServerID == data.iServerID ) {
				_lsSkillData[i].Init( data );
				break;
			}
		}
	}

	public int GetItemTableIdFromServerIdToPvp( int i )
	{
		ItemInfo info = GetItemInfoFromServerIdToPvp( i );
		if( info != null ) {
			return info.iTableID;
		}
		return 0;
	}
	
	public ItemTbl GetItemTableFromServerId( int i ) {
		int id = GetItemTableIdFromServerId( i );
		if( id == 0 ) {
			return null;
		}
		return ItemTblMgr.PTR.Find( id );
	}
	
	/// <summary>
	/// Matches by table id and returns the first entry; the token and potion helpers below rely on
	/// this to find their single entry.
	/// </summary>
	public ItemInfo GetItemInfoFromItemId( int id) {
		for( int i = 0; i < _lsItemInfos.Count; i++ )
		{
			ItemInfo info = _lsItemInfos[i];
			if( id == info.iTableID ) {
				return info;
			}
		}
		return null;
	}

	public ItemInfo GetItemInfoFromIdx( int i ) {
		if ( i < 0 || i >= _lsItemInfos.Count ) {
			return null;
		}

		return _lsItemInfos[i];
	}
	#endregion

	public void AddTeamInfo( TeamInfo p ) {
		if( p != null ) {
			_lsTeamInfo.Add( p );
		}
	}
	
	/// <summary>
	/// Null is ignored; there is no duplicate check by server id.
	/// </summary>
	public void AddItemInfo( ItemInfo p ) {
		if( p != null ) {
			_lsItemInfos.Add( p );
		}
	}

	/// <summary>
	/// Skips null and any server id already queued, so the same item is listed once until
	/// ClearNewItemInfo.
	/// </summary>
	public void AddNewItemInfo( ItemInfo info ) {
		if( info == null ) {
			return;
		}
		for( int i = 0; i < _lsNewItemInfos.Count; i++ ) {
			if( _lsNewItemInfos[ i ].iServerId == info.iServerId ) {
				return;
			}
		}
		_lsNewItemInfos.Add( info );
	}

	public void ClearNewItemInfo() {
		if( _lsNewItemInfos.Count <= 0 ) {
			return;
		}
		_lsNewItemInfos.Clear();
	}
	#endregion

	#region 5. hero
	/// <summary>
	/// Stats are computed before the hero is stored; null is ignored.
	/// </summary>
	public void AddHeroInfo( HeroInfo p ) {
		if( p != null ) {
			p.CalculateStats();
			_lsHeroInfos.Add( p );
		}
	}

	/// <summary>
	/// Also queues the mercenary in _lsNewAddMercList until ClearNewAddMercenaryList; there is no
	/// server id duplicate check.
	/// </summary>
	public void AddMercenaryInfo( MercenaryInfo p ) {
		if( p != null ) {
			_lsNewAddMercList.Add( p );
			p.CalculateStats();
			_lsMercenaryInfos.Add( p );
		}
	}
	
	public void ClearNewAddMercenaryList() {
		if( _lsNewAddMercList.Count <= 0 ) {
			return;
		}
		_lsNewAddMercList.Clear();
	}
	
	/// <summary>
	/// Transformer stats derive from the active team hero's stats, so the team list and that hero
	/// must be loaded first; with no active hero the transformer is dropped. A server id already
	/// present keeps the stored object and discards the new one, though its stats were already
	/// calculated.
	/// </summary>
	public void AddTransformerInfo( TransformerInfo p ) {
		if( p == null ) {
			return;
		}

		HeroInfo playerInfo = GetTeamHeroInfo();
		if( playerInfo != null ) {
			p.CalculateStats( playerInfo.pStats );
			bool ret = _dicTransformerInfos.ContainsKey( p.iServerId );
			if( ret ) {
				return;
			}
			_dicTransformerInfos.Add( p.iServerId,p );
		}
	}
	
	//TeamInfo
	public void UpdateTeamHero(int i, int id)
	{
		// i is a list position, not a TeamInfo.iIndex, and is not range checked.
		_lsTeamInfo[i].iHero = id;
	}
	
	public void UpdateTeamTransformer(int i, int id) 
	{
		_lsTeamInfo[i].iTransformer = id;
	}
	
	public void UpdateTeamMercenary(int i, int j, int id)
	{
		// j is the mercenary slot position inside that team.
		_lsTeamInfo[i].lsMercenary[j] = id;
	}
	
	public TeamInfo PlayTeam() {
		return _lsTeamInfo[_iLastUsedTeam];
	}
	
	/// <summary>
	/// Merges incoming teams by iIndex: existing TeamInfo objects are updated in place so
	/// references from PlayTeam and the fixed getters stay valid, and unmatched teams are appended.
	/// Both lists are sorted by iIndex first, including the caller's list.
	/// </summary>
	public void UpdateTeam(List<TeamInfo> vecTeam) {
		bool flag = false;
		
		//받아온 정보가 있으면 정보 갱신
		vecTeam.Sort(SortByTeamIndex);
		_lsTeamInfo.Sort(SortByTeamIndex);
		for(int i=0;i<vecTeam.Count;i++)
		{
			flag = false;
			for(int j=0;j<_lsTeamInfo.Count;j++)
			{
				if(vecTeam[i].iIndex == _lsTeamInfo[j].iIndex)
				{
					TeamInfo temp = _lsTeamInfo[j];
					TeamInfo temp2 = vecTeam[i];
					
					temp.iHero = temp2.iHero;
					temp.iTransformer = temp2.iTransformer;
					// The old mercenary list is emptied before the incoming list is adopted by
					// reference, so anyone still holding the old list sees it empty; the buff list
					// is handled the same way.
					temp.lsMercenary.Clear();
					temp.lsMercenary = temp2.lsMercenary;
					temp.lsTeamBuff.Clear();
					temp.lsTeamBuff = temp2.lsTeamBuff;
					
					flag = true;
					break;
				}
			}
			if(flag == false)
			{
				//TeamList 에 없는 덱을 추가함.
				_lsTeamInfo.Add( vecTeam[ i ] );
			}
		}
		
	}
	
	/// <summary>
	/// Single-team form of the merge above: update the team with the same iIndex in place, or
	/// append it.
	/// </summary>
	public void UpdateTeam(TeamInfo Team)
	{
		bool flag = false;
		_lsTeamInfo.Sort(SortByTeamIndex);
		for(int j=0;j<_lsTeamInfo.Count;j++)
		{
			if(Team.iIndex == _lsTeamInfo[j].iIndex)
			{
				TeamInfo temp = _lsTeamInfo[j];
				TeamInfo temp2 = Team;
				
				temp.iHero = temp2.iHero;
				temp.iTransformer = temp2.iTransformer;
				temp.lsMercenary.Clear();
				temp.lsMercenary = temp2.lsMercenary;
				temp.lsTeamBuff.Clear();
				temp.lsTeamBuff = temp2.lsTeamBuff;
				
				flag = true;
				break;
			}
		}
		if(flag == false)
		{
			//TeamList 에 없는 덱을 추가함.
			_lsTeamInfo.Add(Team);
		}
	}

	private int SortByTeamIndex(TeamInfo a, TeamInfo b)
	{
		return a.iIndex.CompareTo(b.iIndex);
	}

	public HeroInfo PlayHero() {
		TeamInfo info = _lsTeamInfo[ _iLastUsedTeam ];
		return GetHeroInfo( info.iHero );
	}
	public HeroInfo GetHeroInfo( int serverid ) {
		for( int i = 0; i < _lsHeroInfos.Count; i++ ) {
			HeroInfo info = _lsHeroInfos[i];
			if( serverid == info.iServerId ) {
				return info;
			}
		}
		return null;
	}
	public HeroInfo GetHeroInfoFromTableId( int tableId ) {
		for( int i = 0; i < _lsHeroInfos.Count; i++ ) {
			HeroInfo info = _lsHeroInfos[i];
			if( tableId == info.iTableId ) {
				return info;
			}
		}
		return null;
	}
	/// <summary>
	/// Replaces the stored object with the new one after recalculating its stats, unlike
	/// UpdateTeam, which keeps the old object; unknown server ids are ignored.
	/// </summary>
	public void UpdateHeroInfo( HeroInfo heroInfo ) {
		for( int i = 0, count = _lsHeroInfos.Count; i < count; i++ ) {
			HeroInfo origin = _lsHeroInfos[i];
			if( heroInfo.iServerId == origin.iServerId ) {
				heroInfo.CalculateStats();
				_lsHeroInfos[i] = heroInfo;
				break;
			}
		}
	}
	
	//용병 관련 infomgr
	public MercenaryInfo PlayMercenary( int MercenaryIndex ) {
		// The null check only covers a null entry; _iLastUsedTeam must be a valid list position.
		TeamInfo info = _lsTeamInfo[ _iLastUsedTeam ];
		if( info == null ) {
			return null;
		}
		int serverId = info.GetMercIdByIndex( MercenaryIndex );
		return GetMercenaryInfo( serverId );
	}
	public MercenaryInfo GetMercenaryInfo( int serverid ) {
		for( int i = 0; i < _lsMercenaryInfos.Count; i++ ) {
			MercenaryInfo info = _lsMercenaryInfos[i];
			if( serverid == info.iServerId ) {
				return info;
			}
		}
		return null;
	}
	
	/// <summary>
	/// No break: every entry with the server id is replaced, each followed by an equipment
	/// backfill.
	/// </summary>
	public void UpdateMercenaryInfo( MercenaryInfo MercInfo ) {
		for( int i = 0; i < _lsMercenaryInfos.Count; i++ ) {
			MercenaryInfo origin = _lsMercenaryInfos[i];
			if( MercInfo.iServerId == origin.iServerId ) {
				_lsMercenaryInfos[i] = MercInfo;
				UpdateMercenaryEquipInfo( MercInfo );
			}
		}
	}

	/// <summary>
	/// Fills missing table ids for the four equipment slots from the inventory and marks each found
	/// item as equipped by this mercenary. A slot is handled only when it has a server id but table
	/// id 0. Example: iHelm 5012 with iHelmTblId 0 and an inventory item 5012 of table 300 sets
	/// iHelmTblId to 300 and that item's lEquipHeroID to the mercenary's server id. Slots whose
	/// item is not in the inventory stay untouched.
	/// </summary>
	public void UpdateMercenaryEquipInfo( MercenaryInfo pMercInfo ) {
		int ServerId = pMercInfo.pEquip.iHelm;
		int tid = pMercInfo.pEquip.iHelmTblId;
		if( ServerId != 0 && tid == 0 ) {
			ItemInfo pItem = PTR.GetItemInfoFromServerId( ServerId );
			if( pItem != null ) {
				pMercInfo.pEquip.iHelmTblId = pItem.iTableID;
				pItem.lEquipHeroID = pMercInfo.iServerId;
			}
		}
		ServerId = pMercInfo.pEquip.iArmor;
		tid = pMercInfo.pEquip.iArmorTblId;
		if( ServerId != 0 && tid == 0 ) {
			ItemInfo pArmor = PTR.GetItemInfoFromServerId( ServerId );
			if( pArmor != null ) {
				pMercInfo.pEquip.iArmorTblId = pArmor.iTableID;
				pArmor.lEquipHeroID = pMercInfo.iServerId;
			}
		}
		ServerId = pMercInfo.pEquip.iWeaponL;
		tid = pMercInfo.pEquip.iWeaponlTblId;
		if( ServerId != 0 && tid == 0 ) {
			ItemInfo pLeft = PTR.GetItemInfoFromServerId( ServerId );
			if( pLeft != null ) {
				pMercInfo.pEquip.iWeaponlTblId = pLeft.iTableID;
				pLeft.lEquipHeroID = pMercInfo.iServerId;
			}
		}
		ServerId = pMercInfo.pEquip.iWeaponR;
		tid = pMercInfo.pEquip.iWeaponrTblId;
		if( ServerId != 0 && tid == 0 ) {
			ItemInfo pRight = PTR.GetItemInfoFromServerId( ServerId );
			if( pRight != null ) {
				pMercInfo.pEquip.iWeaponrTblId = pRight.iTableID;
				pRight.lEquipHeroID = pMercInfo.iServerId;
			}
		}
	}

	//트랜스포머 관련 인포메니저
	public TransformerInfo PlayTransformer() {
		TeamInfo info = _lsTeamInfo[ _iLastUsedTeam ];
		if( info == null ) {
			return null;
		}
		return GetTransInfo( info.iTransformer );
	}
	/// <summary>
	/// Scans the values instead of using the key; the outcome matches a key lookup because the keys
	/// are server ids.
	/// </summary>
	public TransformerInfo GetTransInfo( int serverId ) {
		foreach( TransformerInfo info in _dicTransformerInfos.Values ) {
			if( serverId == info.iServerId ) {
				return info;
			}
		}
		return null;
	}
	/// <summary>
	/// Upsert keyed by server id; unlike AddTransformerInfo, it stores the object without
	/// recalculating stats.
	/// </summary>
	public void UpdateTransformerInfo(TransformerInfo TransInfo)
	{
		TransformerInfo pInfo;
		
		if( false == _dicTransformerInfos.TryGetValue( TransInfo.iServerId, out pInfo) )
		{
			//예외 처리
			_dicTransformerInfos.Add( TransInfo.iServerId, TransInfo );
			return;
		}

		_dicTransformerInfos[ TransInfo.iServerId ] = TransInfo;			
	}
	
	public int GetTeamHeroId() {
		return _lsTeamInfo[_iLastUsedTeam].iHero;
	}
	public HeroInfo GetTeamHeroInfo() {
		int HeroId = GetTeamHeroId();
		return GetHeroInfo( HeroId );
	}
	#endregion

	/// <summary>
	/// Rebuilds the shared buffer from the active team's mercenary slots, treating ids below 1 as
	/// empty. Returns null if any slotted mercenary is not owned, leaving the buffer partly filled.
	/// Each entry is built from the mercenary table icon and the level as text.
	/// </summary>
	public List<S2> GetTeamMercenaryIconLv()
	{
		_lsTeamMercenaryIconLvs.Clear();
		TeamInfo teamInfo = PlayTeam();
		if( teamInfo == null )
		{
			return null;
		}
		
		for( int i = 0; i < teamInfo.lsMercenary.Count; ++i )
		{
			int iMercID = teamInfo.lsMercenary[i];
			if( iMercID < 1 ) continue;
			
			MercenaryInfo pMercInfo = GetMercenaryInfo( iMercID );
			if( pMercInfo == null )
			{
				return null;
			}
			
			MercenaryTbl pMercTbl =	MercenaryTblMgr.PTR.Find( pMercInfo.iTableId );
			
			_lsTeamMercenaryIconLvs.Add( new S2( pMercTbl.srIcon, pMercInfo.iLv.ToString() ) );
		}
		return _lsTeamMercenaryIconLvs;
	}


	/// <summary>
	/// Removes only the first hero with the id.
	/// </summary>
	public void RemoveHeroInfo( int serverid ) {
		for( int i = 0; i < _lsHeroInfos.Count; i++ ) {
			HeroInfo info = _lsHeroInfos[i];
			if( serverid != info.iServerId ) {
				continue;
			}
			_lsHeroInfos.Remove( info );
			break;
		}
	}
	public void RemoveMercenaryInfo( int serverId ) {
		for( int i = 0; i < _lsMercenaryInfos.Count; i++ ) {
			MercenaryInfo info = _lsMercenaryInfos[i];
			if( serverId != info.iServerId ) {
				continue;
			}
			_lsMercenaryInfos.Remove( info );
			break;
		}
	}
	
	/// <summary>
	/// The break right after Remove is needed: changing the dictionary while the foreach continues
	/// would throw on the next step.
	/// </summary>
	public void RemoveTransformerINfo( int serverId ) {
		foreach( TransformerInfo info in _dicTransformerInfos.Values ) {
			if( serverId != info.iServerId ) {
				continue;
			}
			_dicTransformerInfos.Remove( info.iServerId );
			break;
		}
	}

	/// <summary>
	/// Removes only the first entry with this table id.
	/// </summary>
	public void RemoveItemInfoFromItemId( int itemId ) {
		for( int i = 0; i < _lsItemInfos.Count; i++ ) {
			ItemInfo info = _lsItemInfos[i];
			if( itemId != info.iTableID ) {
				continue;
			}
			_lsItemInfos.Remove( info );
			break;
		}
	}

	public void RemoveItemInfoFromServerId( long serverId ) {
		for( int i = 0; i < _lsItemInfos.Count; i++ ) {
			ItemInfo info = _lsItemInfos[i];
			if( serverId != info.iServerId ) {
				continue;
			}
			_lsItemInfos.Remove( info );
			break;
		}
	}
	
	/// <summary>
	/// Clears the mercenary's slot in the active team, then moves slot 1 into an empty slot 0 so a
	/// filled slot comes first. Example: [11, 22] releasing 11 gives [0, 22], then [22, 0]. The
	/// team needs at least two slots.
	/// </summary>
	public void RelreaseTeamMercenary( int serverId )
	{
		TeamInfo info = PlayTeam();
		for( int i = 0; i < info.lsMercenary.Count; i++ )
		{
			int mid = info.lsMercenary[i];
			if( serverId != mid ) {
				continue;
			}
			info.lsMercenary[i] = 0;
			break;
		}
		if( info.lsMercenary[0] == 0 && info.lsMercenary[1] != 0 ) {
			info.lsMercenary[0] = info.lsMercenary[1];
			info.lsMercenary[1] = 0;
		}		
	}
	
	#region 7. worldmap 스테이지 정보 갱신
	/// <summary>
	/// Searches every theme and returns the first stage with the id, or null.
	/// </summary>
	public StageInfo GetStageInfoFromTableId( int stageId ) {
    	for( int i = 0; i < _pWorldmapInfo.lsTheme.Count; i++ ) {
	    	ThemeInfo info = _pWorldmapInfo.lsTheme[i];
			for( int j = 0; j < info.lstStage.Count; j++ ) {
				StageInfo stage = info.lstStage[j];
				if( stage.iStageID == stageId ) {
					return stage;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Theme numbers are 1-based here, so theme 1 maps to lsTheme[0]; the result is true once that
	/// theme holds at least 10 stage records.
	/// </summary>
	public bool GetSpecialStageOpenState(int stageId)
	{
		int theme = WorldmapManager.GetStageTheme(stageId);
		int count = _pWorldmapInfo.lsTheme[ theme - 1 ].lstStage.Count;
		if( count >= 10 )
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Same rule as above, with the theme number given directly.
	/// </summary>
	public bool GetSpecialStageFromThemeIndex( int theme )
	{
		int count = _pWorldmapInfo.lsTheme[ theme - 1 ].lstStage.Count;
		if( count >= 10 )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sums the three mission condition values over the theme's stages, skipping special stages.
	/// Example: two normal stages with conditions 1,1,0 and 1,0,0 give 3.
	/// </summary>
	public int GetThemeStarCount( int theme )
	{
		List<StageInfo> lists = _pWorldmapInfo.lsTheme[ theme - 1 ].lstStage;
		int starCount = 0;
		for( int i = 0; i < lists.Count; i++ )
		{
			if( WorldmapManager.IsSpecialStageId( lists[ i ].iStageID ) ) {
				continue;
			}
			
			starCount += lists[ i ].bMissionCondition1;
			starCount += lists[ i ].bMissionCondition2;
			starCount += lists[ i ].bMissionCondition3;
		}
		return starCount;
	}
	
	/// <summary>
	/// Keeps scanning after a match, so repeated entries for the same stage id add up; an unknown
	/// id gives 0.
	/// </summary>
	public int GetStageStarCountFromStageId( int stageId ) {
		int result = 0;
    	for( int i = 0; i < _pWorldmapInfo.lsTheme.Count; i++ ) {
	    	ThemeInfo info = _pWorldmapInfo.lsTheme[i];
			for( int j = 0; j < info.lstStage.Count; j++ ) {
				StageInfo stage = info.lstStage[j];
				if( stage.iStageID == stageId ) {
					result += stage.bMissionCondition1;
					result += stage.bMissionCondition2;
					result += stage.bMissionCondition3;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the id of the last non-special stage in theme and stage order, or 0 when there is
	/// none.
	/// </summary>
	public int GetLastClearStageId()
	{
		int stageId = 0;
    	for( int i = 0; i < _pWorldmapInfo.lsTheme.Count; i++ )
		{
	    	ThemeInfo info = _pWorldmapInfo.lsTheme[i];
			for( int j = 0; j < info.lstStage.Count; j++ )
			{
				if( WorldmapManager.IsSpecialStageId( info.lstStage[j].iStageID ) ) {
					continue;
				}
				stageId = info.lstStage[j].iStageID;
			}
		}
		return stageId;
	}
	
	public int GetLastThemeIndex()
	{
		int stageId = WorldmapManager.GetNetxtStageTableId(0);
		int themeIndex = WorldmapManager.GetThemeSetStageId( stageId );
		return themeIndex;
	}
		
	#endregion
	
	/// <summary>
	/// 적군의 영웅정보.
	/// </summary>
	/// <returns>The pvp enemy info.</returns>
	public PvPEnemyInfo GetPvpEnemyInfo() {
		return _pPvPEnemyInfo;
	}
	/// <summary>
	/// Null is ignored; stats are calculated before storing.
	/// </summary>
	public void PvpHeroInfo( HeroInfo p ) {
		if( p != null ) {
			p.CalculateStats();
			_pPvPEnemyInfo.pHero = p;
		}
	}
	/// <summary>
	/// 적군 트렌지션.
	/// </summary>
	/// <param name="p">TransformerInfo</param>
	public void PvpTransformerInfo( TransformerInfo p ) {
		// Needs the enemy hero from PvpHeroInfo first, since the transformer's stats come from
		// that hero's stats; without it nothing is stored.
		if( p == null ) {
			return;
		}
		HeroInfo playerInfo = _pPvPEnemyInfo.pHero;
		if( playerInfo != null ) {
			p.CalculateStats( playerInfo.pStats );
			_pPvPEnemyInfo.pTransformer = p;
		}
	}
	/// <summary>
	/// 적군 용병.
	/// </summary>
	/// <param name="p">MercenaryInfo</param>
	/// <param name="i">I(용병번호, 1 or 2)</param>
	public void PvpMercenaryInfo( MercenaryInfo p, int i ) {
		// Stats are calculated even when i is neither 1 nor 2, in which case nothing is stored.
		if( p != null ) {
			p.CalculateStats();
			if( i == 1 ) {
				_pPvPEnemyInfo.pMercenary1 = p;
			}
			else if( i == 2 ) {
				_pPvPEnemyInfo.pMercenary2 = p;
			}
		}
	}
	
	/// <summary>
	/// Themes are appended in arrival order; lookups that index lsTheme[theme - 1] assume theme n
	/// was the nth added.
	/// </summary>
	public void AddThemeInfo( ThemeInfo info ) {
		if( info != null ) {
			_pWorldmapInfo.lsTheme.Add( info );
		}
	}
	
	
	public ThemeInfo GetThemeInfo( int themeId ) {
		for( int i = 0; i < _pWorldmapInfo.lsTheme.Count; i++ ) {
			if( themeId == _pWorldmapInfo.lsTheme[i].iThemeId ) {
				return _pWorldmapInfo.lsTheme[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Here theme is used directly as a zero-based list index, unlike the theme - 1 lookups
	/// elsewhere; stage id 0 returns null.
	/// </summary>
	public StageInfo GetStageInfoFromTableId( int theme, int stageId ) {
		if( stageId == 0 ) {
			return null;
		}
		
		List<StageInfo> infos = _pWorldmapInfo.lsTheme[theme].lstStage;
		for( int i = 0; i < infos.Count; i++ ) {
			StageInfo stage = infos[i];
			if( stage.iStageID == stageId ) {
				return stage;
			}
		}
		return null;
	}
	
	/// <summary>
	/// The count is read from the first entry with the token table id, and is 0 when absent.
	/// </summary>
	public int GetItemTokenCnt() {
		ItemInfo info = GetItemInfoFromItemId( Const.ITEM_TOKKEN );
		if( info == null ) {
			return 0;
		}
		return info.iCount;
	}
	
	/// <summary>
	/// Count 0 removes an existing entry; otherwise the entry is created if missing, with the given
	/// server id and table id 70, and its count is set. With count 0 and no entry, a new entry with
	/// count 0 is added.
	/// </summary>
	public void SetItemTokenCount( int serverId, int cnt ) {
		ItemInfo info = GetItemInfoFromItemId( Const.ITEM_TOKKEN );
		
		if( cnt == 0 && info != null )
		{
			_lsItemInfos.Remove( info );
			return;
		}
		
		if( info == null ) {
			info = new ItemInfo();
			info.iServerId = serverId;
			info.iTableID = 70;
			_lsItemInfos.Add( info );
		}
		info.iCount = cnt;
	}	
	
	
	
	public int GetPvpTokenCnt() {
		ItemInfo info = GetItemInfoFromItemId( Const.PVP_TOKKEN );
		if( info == null ) {
			return 0;
		}
		return info.iCount;
	}
	/// <summary>
	/// Same remove, create and set pattern as SetItemTokenCount, for the PvP token entry.
	/// </summary>
	public void SetPvpTokenCount( int serverId, int cnt ) {
		ItemInfo info = GetItemInfoFromItemId( Const.PVP_TOKKEN );
		
		if( cnt == 0 && info != null )
		{
			_lsItemInfos.Remove( info );
			return;
		}
		
		if( info == null ) {
			info = new ItemInfo();
			info.iServerId = serverId;
			info.iTableID = 68;
			_lsItemInfos.Add( info );
		}
		info.iCount = cnt;
	}	
	
	public int GetWorldbossTokenCnt() {
		ItemInfo info = GetItemInfoFromItemId( Const.WORLDBOSS_TOKEN );
		if( info == null ) {
			return 0;
		}
		return info.iCount;
	}
	
	/// <summary>
	/// Same pattern for the world boss token entry.
	/// </summary>
	public void SetWorldbossTokenCnt( int serverId, int cnt ) {
		ItemInfo info = GetItemInfoFromItemId( Const.WORLDBOSS_TOKEN );
		
		if( cnt == 0 && info != null )
		{
			_lsItemInfos.Remove( info );
			return;
		}
		
		if( info == null ) {
			info = new ItemInfo();
			info.iServerId = serverId;
			info.iTableID = 69;
			_lsItemInfos.Add( info );
		}
		info.iCount = cnt;
	}		

	/// <summary>
	/// The PotionType value is used as the item table id.
	/// </summary>
	public int GetExpPotionCnt( PotionType type ) {
		ItemInfo info = GetItemInfoFromItemId( (int) type );
		if( info == null ) {
			return 0;
		}
		return info.iCount;
	}

	/// <summary>
	/// Same remove, create and set pattern, with the potion type also serving as the table id of a
	/// new entry.
	/// </summary>
	public void SetExpPotionCnt( PotionType type, int serverId, int cnt ) {
		ItemInfo info = GetItemInfoFromItemId( (int) type );
		if( cnt == 0 && info != null ) {
			_lsItemInfos.Remove( info );
			return;
		}
		
		if( info == null ) {
			info = new ItemInfo();
			info.iServerId = serverId;
			info.iTableID = (int) type;
			_lsItemInfos.Add( info );
		}
		info.iCount = cnt;
	}

	/// <summary>
	/// Finds the stage by theme number (1-based) and array index derived from the stage id, then
	/// reports whether the requested mission condition, 1 to 3, is nonzero. A missing stage index
	/// or any other mission number gives false.
	/// </summary>
	public bool CheckMissionClear( int stageId, int mission ) {
		
		int theme = WorldmapManager.GetThemeSetStageId( stageId );
		int stage = WorldmapManager.GetArrayIdxSetStageID( stageId );
		
		ThemeInfo themeInfo = _pWorldmapInfo.lsTheme[ theme - 1];
		if( themeInfo == null ) {
			return false;
		}
		if( themeInfo.lstStage.Count <= stage ) {
			return false;
		}
		StageInfo stageInfo = themeInfo.lstStage[ stage ];
		if( stageInfo == null ) {
			return false;
		}
		switch( mission ) {
		case 1:
			if( stageInfo.bMissionCondition1 != 0 ) {
				return true;
			}
			else {
				return false;
			}
		case 2:
			if( stageInfo.bMissionCondition2 != 0 ) {
				return true;
			}
			else {
				return false;
			}
		case 3:
			if( stageInfo.bMissionCondition3 != 0 ) {
				return true;
			}
			else {
				return false;
			}			
		default:
			return false;
		}
	}
	#region 8. equip
	#endregion


	/// <summary>
	/// Writes result into the slot for the given part and resets its cached table id to 0. For a
	/// hero with table id 1, weapon and shield both write both hand slots; table id 2 writes only
	/// the right hand for weapon and the left hand for shield; other heroes are left unchanged for
	/// those parts. The hero is found by table id and must exist.
	/// </summary>
	public void ReleaseEquipItem( int result, int heroTableId, PartsNew parts ) {
		HeroInfo hero = GetHeroInfoFromTableId( heroTableId );
		switch( parts ) {
		case PartsNew.Helem:
			hero.pEquip.iHelm = result;
			hero.pEquip.iHelmTblId = 0;
			break;
		case PartsNew.Armor:
			hero.pEquip.iArmor = result;
			hero.pEquip.iArmorTblId = 0;
			break;
		case PartsNew.Weapone:
			if( hero.iTableId == 2 ) {
				hero.pEquip.iWeaponR = result;
				hero.pEquip.iWeaponrTblId = 0;
			}
			else if( hero.iTableId == 1 ) {
				hero.pEquip.iWeaponL = result;
				hero.pEquip.iWeaponlTblId = 0;

				hero.pEquip.iWeaponR = result;
				hero.pEquip.iWeaponrTblId = 0;
			}
			break;
		case PartsNew.Shield:
			if( hero.iTableId == 2 ) {
				hero.pEquip.iWeaponL = result;
				hero.pEquip.iWeaponlTblId = 0;
			}
			else if( hero.iTableId == 1 ) {
				hero.pEquip.iWeaponL = result;
				hero.pEquip.iWeaponlTblId = 0;

				hero.pEquip.iWeaponR = result;
				hero.pEquip.iWeaponrTblId = 0;
			}
			break;
		}
	}
	
	#region PVP &	PVP 팀 리스트
	public void SetPvpSquadType(PvpSquadType type)
	{
		ePvpSquadType = type;
	}
	
	public PvpSquadType GetPvpSquadType()
	{
		return ePvpSquadType;
	}
	public void SetPvpEnemySquadType(PvpSquadType type)
	{
		ePvpEnemySquadType = type;
	}
	
	public PvpSquadType GetPvpEnemySquadType()
	{
		return ePvpEnemySquadType;
	}

	// 해당 영웅이나 팀의 등급을 계산하게 한다.
	public PvpRankType GetPvpRankType()
	{
		// With no rank info RANK_7 is returned. Otherwise each PvpTbl from id 7 down to 1 is
		// checked, and the first whose three requirements all pass is returned as a PvpRankType
		// from its i_id, with RANK_7 as the fallback; a requirement field of 0 disables that
		// check.
		if(_kPvPRankInfo==null)
		{
			//예외 처리
			return PvpRankType.RANK_7;
		}
		
		//최상의 등급부터 검사
		for( int i=7; i>=1; i-- )
		{
			// Each id from 7 to 1 must exist in PvpTblMgr, since pInfo is used without a check.
			PvpTbl pInfo = PvpTblMgr.PTR.Find( i );
			//승수		  
			bool bFlag1 = true;
			if( pInfo.iReqMinPoint != 0
				&& pInfo.iReqMinPoint > _kPvPRankInfo.iTeamScore )
			{
				bFlag1 = false;
			}
			//상위 퍼센트
			bool bFlag2 = true;
			if( pInfo.fReqRankRatio != 0 )
			{
				//실제로는 순위가 반대이기 때문에 거꾸로 계산한다. 값이 클수록 낮음!!!
				float ratio = (float) _kPvPRankInfo.iRank / (float)_kPvPRankInfo.iTotalRank *  pInfo.fReqRankRatio;
				if( pInfo.fReqRankRatio < ratio )
				{
					bFlag2 = false;
				}
			}
			//상위 순위
			bool bFlag3 = true;
			// Fails when iReqRank is set and the player's rank number is larger, e.g. iReqRank 50
			// against rank 51.
			if( pInfo.iReqRank != 0 && pInfo.iReqRank < _kPvPRankInfo.iRank )
			{
				bFlag3 = false;
			}

			if( true == bFlag1 && true == bFlag2 && true == bFlag3 )
			{
				return (PvpRankType)pInfo.i_id;
			}
		}
		return PvpRankType.RANK_7;
	}

	/// <summary>
	/// Same grading for any rank record, such as an enemy list entry; the only difference is that
	/// ratio is capped at 100 before comparing.
	/// </summary>
	public PvpRankType GetPvpRankType( PvPRankInfo info )
	{
		if( info == null )
		{
			//예외 처리
			return PvpRankType.RANK_7;
		}
		
		//최상의 등급부터 검사
		for( int i=7; i>=1; i-- )
		{
			PvpTbl pInfo = PvpTblMgr.PTR.Find( i );
			//승수		  
			bool bFlag1 = true;
			if( pInfo.iReqMinPoint != 0
				&& pInfo.iReqMinPoint > info.iTeamScore )
			{
				bFlag1 = false;
			}
			//상위 퍼센트
			bool bFlag2 = true;
			if( pInfo.fReqRankRatio != 0 )
			{
				//실제로는 순위가 반대이기 때문에 거꾸로 계산한다. 값이 클수록 낮음!!!
				float ratio = (float) info.iRank / (float) info.iTotalRank * pInfo.fReqRankRatio;
				// With a zero total the infinite ratio becomes 100, so a table with fReqRankRatio
				// of at least 100 still passes.
				if( 100.0f < ratio ) {
					ratio = 100.0f;
				}
				if( pInfo.fReqRankRatio < ratio )
				{
					bFlag2 = false;
				}
			}
			//상위 순위
			bool bFlag3 = true;
			if( pInfo.iReqRank != 0 && pInfo.iReqRank < info.iRank )
			{
				bFlag3 = false;
			}

			if( true == bFlag1 && true == bFlag2 && true == bFlag3 )
			{
				return (PvpRankType)pInfo.i_id;
			}
		}
		return PvpRankType.RANK_7;
	}

	#endregion
	
	/// <summary>
	/// Refreshes the money display only in OUT_GAME mode, through the lobby panel when the top bar
	/// key is ONLYMONEY and through the top bar manager otherwise.
	/// </summary>
	public void UpdateTopbar()
	{
		if( gameMode != GameMode.OUT_GAME ) {
			return;
		}
		
		if( LobbyUIController.Inst.topKey == TopBarMgr.Key.ONLYMONEY ) {
			UILobbyPanel.Inst.InfoUpdater.UpdateUserInfo();
		} else {
			TopBarMgr.Inst.updateMoneyInfo();
		}
	}


	/// <summary>
	/// Clears the previous random monster data before storing the new table id and step.
	/// </summary>
	public void RandomMonSetting(int randomId, byte step)
	{
		ranMonInfo.Clear();
		ranMonInfo.nRandomMonTblid = randomId;
		ranMonInfo.byStep = step;
	}
	
	public RandomMonInfo getRandomMonInfo()
	{
		return ranMonInfo; 
	}
	
	public void ClearRandomMonInfo()
	{
		ranMonInfo.Clear();
	}
	
	public int	GetItemCount( )	{	return ItemTblMgr.PTR.LISTS.Count;	}	//아이템 갯수로 루프를 돌릴때 필요
	
	/// <summary>
	/// index is a position in ItemTblMgr's value list, from 0 to GetItemCount() - 1; out-of-range
	/// values throw.
	/// </summary>
	public ItemTbl IndexFind( int index)							//index로 아이템을 찾아온다.
	{
		IList<ItemTbl> list = ItemTblMgr.PTR.LISTS.Values;
		return list[index];
	}
	
	/// <summary>
	/// teamDeckType is 1-based: 1 reads list position 0.
	/// </summary>
	public TeamInfo GetTeamInfo( int teamDeckType )
	{
		int index = teamDeckType - 1;
		return _lsTeamInfo[ index ];
	}

	/// <summary>
	/// The fixed getters below read list positions 0 to 4, which follow iIndex order after
	/// UpdateTeam sorts the list.
	/// </summary>
	public TeamInfo GetStoryTeamInfo()
	{
		int index = 0;
		return _lsTeamInfo[ index ];
	}

	public TeamInfo GetPvpTeamInfo()
	{
		int index = 1;
		return _lsTeamInfo[ index ];
	}

	public TeamInfo GetWorldBossTeamInfo()
	{
		int index = 2;
		return _lsTeamInfo[ index ];
	}
	
	public TeamInfo GetFarmTeamInfo()
	{
		int index = 3;
		return _lsTeamInfo[ index ];
	}
	
	public TeamInfo GetInfinityTeamInfo()
	{
		int index = 4;
		return _lsTeamInfo[ index ];
	}
	
	/// <summary>
	/// Sums level - 1 over the hero's skills 2 to 5 found in _lsSkillData, so a skill at level 1
	/// adds nothing; skill 1 adds 1 - 1, that is 0, whenever its table row exists. Example: levels
	/// 3, 1, 2 and 5 give 2 + 0 + 1 + 4 = 7.
	/// </summary>
	public int GetSkillLevelUpTotalCount( HeroInfo info )
	{
		if( info == null ) {
			return 0;
		}
		
		int totalSkillLevelupCount = 0;
		
		SkillTbl bSkillTbl = SkillTblMgr.PTR.Find( info.iSkill1Id );
		if( bSkillTbl != null ) {
			totalSkillLevelupCount += ( 1 - 1 );
		}
		
		NetSkillData passiveSkill = GetSkillInfoFromTableId( info.iSkill2Id );
		if( passiveSkill != null ) {
			totalSkillLevelupCount += ( passiveSkill.iLevel - 1 );
		}

		NetSkillData activeBasic1 = GetSkillInfoFromTableId( info.iSkill3Id );
		if( activeBasic1 != null ) {
			totalSkillLevelupCount += ( activeBasic1.iLevel - 1 );
		}

		NetSkillData activeBasic2 = GetSkillInfoFromTableId( info.iSkill4Id );
		if( activeBasic2 != null ) {
			totalSkillLevelupCount += ( activeBasic2.iLevel - 1 );
		}

		NetSkillData activeUltimate = GetSkillInfoFromTableId( info.iSkill5Id );
		if( activeUltimate != null ) {
			totalSkillLevelupCount += ( activeUltimate.iLevel - 1 );
		}
		return totalSkillLevelupCount;
	}
	
	/// <summary>
	/// Sums battle points of the hero, the transformer and mercenary slots 0 and 1, skipping parts
	/// not owned or lacking a table row. The hero passes its level, grade 0 and skill level-up
	/// count; the transformer passes level 1, its table grade and 1; each mercenary passes its
	/// level, table grade and 1. lsMercenary needs at least two entries.
	/// </summary>
	public int GetTeamBattlePoint( TeamInfo team ) {
		if( team == null ) {
			return 0;
		}
		
		int totalResult = 0;
		HeroInfo heroInfo = GetHeroInfo( team.iHero );
		if( heroInfo != null ) {
			int _iTotalSkillLvUpCnt = PTR.GetSkillLevelUpTotalCount( heroInfo );
			totalResult += heroInfo.pStats.GetBattlePoint( heroInfo.iLv, 0, _iTotalSkillLvUpCnt );
		}

		TransformerInfo transInfo =  GetTransInfo( team.iTransformer );
		if( transInfo != null ) {
			TransformerTbl tTbl = TransformerTblMgr.PTR.Find( transInfo.iTableId );
			if( tTbl != null ) {
				totalResult += transInfo.pStats.GetBattlePoint( 1, tTbl.iinfo_grade, 1 );
			}
		}

		MercenaryInfo merc1Info = GetMercenaryInfo( team.lsMercenary[ 0 ] );
		if( merc1Info != null ) {
			MercenaryTbl mTbl1 = MercenaryTblMgr.PTR.Find( merc1Info.iTableId );
			if( mTbl1 != null ) {			
                totalResult += merc1Info.pStats.GetBattlePoint(merc1Info.iLv, mTbl1.iinfo_grade, 1);
			}
		}
		MercenaryInfo merc2Info = GetMercenaryInfo( team.lsMercenary[ 1 ] );
		if( merc2Info != null ) {
			MercenaryTbl mTbl2 = MercenaryTblMgr.PTR.Find( merc2Info.iTableId );
			if( mTbl2 != null ) {
                totalResult += merc2Info.pStats.GetBattlePoint(merc2Info.iLv, mTbl2.iinfo_grade, 1);
			}			
		}

		// Side effect: the team with iIndex 2 also stores its total in _iPvpTeamBattlePoint.
		if( team.iIndex == 2 )
			_iPvpTeamBattlePoint = totalResult;

		return totalResult;
	}
	
	/// <summary>
	/// True if any hero has the server id in any of the four slots. Since a server id of 0 marks an
	/// empty slot in UpdateMercenaryEquipInfo, passing 0 is true whenever a hero has an empty slot.
	/// </summary>
	public bool CheckHeroEquipItem( int iItemServerId )
	{
		for( int i = _lsHeroInfos.Count, j = 0; j < i; ++j )
		{
			EquipInfo pInfo = _lsHeroInfos[ j ].pEquip;
			if( pInfo.iHelm == iItemServerId ) return true;
			if( pInfo.iArmor == iItemServerId ) return true;
			if( pInfo.iWeaponL == iItemServerId ) return true;
			if( pInfo.iWeaponR == iItemServerId ) return true;
		}
		return false;
	}
	
	/// <summary>
	/// Mercenary form of the check above; null entries are skipped.
	/// </summary>
	public bool CheckMercEquipItem( int iItemServerId )
	{
		for( int i = _lsMercenaryInfos.Count, j = 0; j < i; ++j )
		{
			MercenaryInfo info = _lsMercenaryInfos[ j ];
			if( info == null ) {
				continue;
			}
			if( info.pEquip.iHelm == iItemServerId || info.pEquip.iArmor == iItemServerId ||
			    info.pEquip.iWeaponL == iItemServerId || info.pEquip.iWeaponR == iItemServerId )
			    return true;
		}
		return false;
	}
	
	#region pvp enemylist
	
	/// <summary>
	/// Walks table ids upward from 1 until Find returns null, keeping the last table whose
	/// iReqMinPoint is at most the team score. Example: ids 1 to 3 needing 0, 100 and 200 points
	/// with a score of 150 yield table 2. Ids must be contiguous from 1; the result is null if none
	/// qualify.
	/// </summary>
	public PvpTbl GetPvpTblFromRankInfo( PvPRankInfo info ) {
		int i = 0;
		PvpTbl resultTbl = null;
		while( true ) {
			i++;
			PvpTbl tbl = PvpTblMgr.PTR.Find( i );
			if( tbl == null ) {
				return resultTbl;
			}
			if( tbl.iReqMinPoint <= info.iTeamScore ) {
				resultTbl = tbl;
			}
		}
	}
	
	/// <summary>
	/// 보유영웅이 추가되거나, 교체될때, 프로우드로 로비서버에 알려 전투력 계산을 요청한다.
	/// </summary>
	public void NotifyPowerUpdated()
	{
		// Sends the battle point of the team at list position 0 through NetworkMain.
		TeamInfo team = GetStoryTeamInfo();
		int point = GetTeamBattlePoint( team );
		NetworkMain.Instance.BaseInfo_NotifyPowerUpdated( point );
	}
	
	/// <summary>
	/// PVPEnemy 데이터 저장 ( Tower log에서 만든 팀 리스트)
	/// </summary>
	/// <param name="PvList">Pv list.</param>
	public void PvpEnemyListUpdated(List<PvPRankInfo>  PvList ) //정석대로라면 네트웍에서 막 받아내려온 데이터 : 
	{
		// A null list leaves the previous enemy list untouched; otherwise the list is replaced,
		// skipping null entries.
		if( PvList == null )
		{
			return;
		}
		
		_vecPvPEnemyList.Clear();
		for( int i = 0; i < PvList.Count; i++ )
		{
			if( PvList[ i ] == null ) {	
				continue;
			}

            _vecPvPEnemyList.Add( PvList[ i ] );
		}
	}
	// 타입별 Skill리스트 반환
	public List<NetSkillData> GetTypeHeroSkillData(HeroType type)
	{
		// Keeps skills whose table row exists and whose iSkillActorType equals the hero type; the
		// row is looked up twice per skill, and the initial empty list is replaced by the query
		// result.
		List<NetSkillData> returnList = new List<NetSkillData>();
		returnList = _lsSkillData.Where(data => SkillTblMgr.PTR.Find(data.iTableID) != null && SkillTblMgr.PTR.Find(data.iTableID).iSkillActorType == (int)type).ToList();
		return returnList;
	}
	
	/// <summary>
	/// True if any package table row has iGroup_Id equal to tblId; all rows are copied into a new
	/// list on each call.
	/// </summary>
	public bool GetResultIsPackegeItem( int tblId )
	{
		List<PackageItemTbl> tmpPackageTables = new List<PackageItemTbl>();
		tmpPackageTables.AddRange( PackageItemTblMgr.PTR.LISTS.Values );
		
		if( tmpPackageTables == null )
			return false;
		
		bool bRet = tmpPackageTables.Exists( (PackageItemTbl tbl) => { return tbl.iGroup_Id == tblId; } );
		
		return bRet;
	}
	
	/// <summary>
	/// True when a shop info record with this id exists.
	/// </summary>
	public bool GetCheckFirstPurchase( int iTotalShopTblId )
	{
		bool bFlag = false;
		
		for( int i = 0; i < m_lsTotalShopInfos.Count; ++i )
		{
			int shopId = m_lsTotalShopInfos[ i ]._ShopID;
			if( iTotalShopTblId == shopId )
			{
				bFlag = true;
				break;
			}
		}
		return bFlag;
	}
	
	/// <summary>
	/// Upsert by shop id: an existing record is updated in place through Init; otherwise the
	/// incoming object is appended.
	/// </summary>
	public void UpdateTotalShopInfoData( NetTotalShopInfoData info )
	{
		for( int i = 0; i < m_lsTotalShopInfos.Count; i++ )
		{
			int iInfoId = info._ShopID;
			int iOriginId = m_lsTotalShopInfos[ i ]._ShopID;
			if( iInfoId == iOriginId ) {
				m_lsTotalShopInfos[ i ].Init(info);
				return;
			}
		}
		m_lsTotalShopInfos.Add( info );
	}

	public NetTotalShopInfoData GetTotalShopInfoData( int iTotalShopTblId )
	{
		for( int i = 0; i < m_lsTotalShopInfos.Count; ++i )
		{
			int shopId = m_lsTotalShopInfos[ i ]._ShopID;
			if( iTotalShopTblId == shopId )
				return m_lsTotalShopInfos[ i ];
		}
		
		return null;
	}
	
	/// <summary>
	/// Recomputes every owned transformer from the active hero's stats; the active hero must exist
	/// whenever any transformer is held.
	/// </summary>
	public void UpdateTransformerStats()
	{
		foreach( TransformerInfo transInfo in _dicTransformerInfos.Values ) {
			HeroInfo ainfo = PlayHero();			
			transInfo.CalculateStats( ainfo.pStats );
		}
	}
	
	/// <summary>
	/// Recalculates the active team's hero first, since the transformer at the end takes the hero's
	/// fresh stats. Team buff ids are looked up as mercenaries. The hero and transformer must
	/// exist; missing mercenaries are skipped.
	/// </summary>
	public void UpdateTeamStats()
	{
		TeamInfo teamInfo = PlayTeam();
		
		HeroInfo ainfo = GetHeroInfo( teamInfo.iHero );
		ainfo.CalculateStats();
		
		for( int i = 0; i < teamInfo.lsMercenary.Count; ++i )
		{
			MercenaryInfo minfo = GetMercenaryInfo( teamInfo.lsMercenary[ i ] );
			if( minfo != null ) {
				minfo.CalculateStats();
			}
		}
		
		for( int i = 0; i < teamInfo.lsTeamBuff.Count; ++i )
		{
			MercenaryInfo minfo = GetMercenaryInfo( teamInfo.lsTeamBuff[ i ] );
			if( minfo != null ) {
				minfo.CalculateStats();
			}
		}
		
		TransformerInfo transInfo = GetTransInfo( teamInfo.iTransformer );
		transInfo.CalculateStats( ainfo.pStats );
	}
	#endregion	

	/// <summary>
	/// Membership test against a fixed set of 15 stage ids.
	/// </summary>
	public bool CheckThisStageIsDailyDungeon( int iStageID )
	{
		bool bDaily = false;
		if( iStageID == 1011 || iStageID == 1013 || iStageID == 1012 ||
			iStageID == 1001 || iStageID == 1003 || iStageID == 1002 ||
			iStageID == 1023 || iStageID == 1022 || iStageID == 1021 ||
			iStageID == 1033 || iStageID == 1032 || iStageID == 1031 ||
			iStageID == 1043 || iStageID == 1042 || iStageID == 1041 )
		{
			bDaily = true;
		}
		return bDaily;
	}

	/// <summary>
	/// Returns a new list of the cached rows with the group id, loading the cache from
	/// EquipmentGrowTblMgr on first use; if that manager is empty, the load is retried on each
	/// call.
	/// </summary>
	public List<EquipmentGrowTbl> GetEquipmentGrowTbls( int iGroupID )
	{
		if( _lsEquipmentGrowTbls.Count <= 0 ) {
			_lsEquipmentGrowTbls.AddRange( EquipmentGrowTblMgr.PTR.LISTS.Values );
		}

		List<EquipmentGrowTbl> result = new List<EquipmentGrowTbl>();
		for( int i = 0; i < _lsEquipmentGrowTbls.Count; i++ ) {
			if( iGroupID != _lsEquipmentGrowTbls[ i ].iGroupId ) {
				continue;
			}
			result.Add( _lsEquipmentGrowTbls[ i ] );
		}
		return result;
	}

	/// <summary>
	/// Mercenary counterpart of GetEquipmentGrowTbls, with its own cache.
	/// </summary>
	public List<MercenaryEquipmentGrowTbl> GetMercenaryEquipmentGrowTbls( int iGroupID )
	{
		if( _lsMercenaryEquipmentGrowTbls.Count <= 0 ) {
			_lsMercenaryEquipmentGrowTbls.AddRange( MercenaryEquipmentGrowTblMgr.PTR.LISTS.Values );
		}

		List<MercenaryEquipmentGrowTbl> result = new List<MercenaryEquipmentGrowTbl>();
		for( int i = 0; i < _lsMercenaryEquipmentGrowTbls.Count; i++ ) {
			if( iGroupID != _lsMercenaryEquipmentGrowTbls[ i ].iGroupId ) {
				continue;
			}
			result.Add( _lsMercenaryEquipmentGrowTbls[ i ] );
		}
		return result;
	}

	/// <summary>
	/// Returns the first cached row matching all three keys, or null.
	/// </summary>
	public ItemGrowTbl GetItemGrowTbl( int iEquipType, int iEquipGrade, int iEnchantLv )
	{
		if( _lsItemGrowTbls.Count <= 0 ) {
			_lsItemGrowTbls.AddRange( ItemGrowTblMgr.PTR.LISTS.Values );
		}

		ItemGrowTbl result = null;
		for( int i = 0; i < _lsItemGrowTbls.Count; i++ ) {
			ItemGrowTbl tbl = _lsItemGrowTbls[ i ];
			if( tbl.iEquipType != iEquipType ) continue;
			if( tbl.iEquipGrade != iEquipGrade ) continue;
			if( tbl.iEnchantLv != iEnchantLv ) continue;
			result = tbl;
			break;
		}
		return result;
	}

	/// <summary>
	/// Derives the equipment type from the item table: iuse_character 1 with iuse_class 1, 2 or 3
	/// maps to type 2, 3 or 1, and anything else searches type 0. The grade comes from iInfoGrade.
	/// Example: character 1, class 2, grade 4 and enchant 3 search for (3, 4, 3). The item table id
	/// must exist.
	/// </summary>
	public ItemGrowTbl GetItemGrowTbl( int iItemTblId, int iEnchantLv )
	{
		if( _lsItemGrowTbls.Count <= 0 ) {
			_lsItemGrowTbls.AddRange( ItemGrowTblMgr.PTR.LISTS.Values );
		}

		ItemTbl itemTbl = ItemTblMgr.PTR.Find( iItemTblId );
		int iEquipType = 0;
		int iEquipGrade = itemTbl.iInfoGrade;
		if( itemTbl.iuse_character == 1 && itemTbl.iuse_class == 1 ) {
			iEquipType = 2;
		}
		else if( itemTbl.iuse_character == 1 && itemTbl.iuse_class == 2 ) {
			iEquipType = 3;
		}
		else if( itemTbl.iuse_character == 1 && itemTbl.iuse_class == 3 ) {
			iEquipType = 1;
		}

		ItemGrowTbl result = null;
		for( int i = 0; i < _lsItemGrowTbls.Count; i++ ) {
			ItemGrowTbl tbl = _lsItemGrowTbls[ i ];
			if( tbl.iEquipType != iEquipType ) continue;
			if( tbl.iEquipGrade != iEquipGrade ) continue;
			if( tbl.iEnchantLv != iEnchantLv ) continue;
			result = tbl;
			break;
		}
		return result;
	}

	/// <summary>
	/// Checks the mercenary slots of every team, not only the active one; team buff lists are not
	/// checked.
	/// </summary>
	public bool CheckTeamMercenary( int iMercServerID )
	{
		for( int i = 0; i < _lsTeamInfo.Count; i++ ) {
			TeamInfo team = _lsTeamInfo[ i ];
			for( int j = 0; j < team.lsMercenary.Count; j++ ) {
				if( team.lsMercenary[ j ] == iMercServerID ) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Free space is iItemInventoryMax minus the number of entries, so each entry counts once
	/// whatever its iCount. Example: max 100, 98 entries and need 3 leave 2, so the message is
	/// formatted with 2 and false is returned. false comes only after the message is shown; when no
	/// suitable UI exists, the method falls through to true.
	/// </summary>
	public bool CheckiAvailableInventoryCount( int iNeedCount )
	{
		int iMax = _kAccountInfo.iItemInventoryMax;
		int iUsed = _lsItemInfos.Count;
		int iRemain = iMax - iUsed;
		if( iRemain < iNeedCount )
		{
			string msg = Localize.Get( "msg_limited_inventory" );
			msg = string.Format( msg, iRemain );
			if( PTR.gameMode == GameMode.OUT_GAME )
			{
				if( LobbyUIController.Inst != null )
				{
					LobbyUIController.Inst.showMsgWithBtn( msg, null );
					return false;
				}
			}
			else if( PlayMode.mUi != null )
			{
				PlayMode.mUi.MsgBox.showWithButton( msg, null );
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Items not held need one free inventory entry; held ones are capped at 999 per entry.
	/// Example: 995 held plus 10 gives 1005 and is refused, while exactly 999 is allowed.
	/// </summary>
	public bool CheckiAvailableMaterialCount( int iItemTblId, int iAddCount )
	{
		ItemInfo info = GetItemInfoFromItemId( iItemTblId );
		if( info == null )
		{
			bool bRet = CheckiAvailableInventoryCount( 1 );
			return bRet;
		}

		ItemTbl itemTbl = ItemTblMgr.PTR.Find( iItemTblId );
		int iMaxCount = 999;
		int iTotal = info.iCount + iAddCount;
		if( iTotal > iMaxCount )
		{
			string msg = Localize.Get( "msg_limited_inventory_count" );
			LobbyUIController.Inst.showMsgWithBtn( msg, null );
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same remaining-space rule as the inventory check, against iMerInventoryMax and the number of
	/// owned mercenaries; the message always goes through the lobby UI.
	/// </summary>
	public bool CheckiAvailableMercenaryCount( int iNeedCount )
	{
		int iMax = _kAccountInfo.iMerInventoryMax;
		int iUsed = _lsMercenaryInfos.Count;
		int iRemain = iMax - iUsed;
		if( iRemain < iNeedCount )
		{
			string msg = Localize.Get( "msg_limited_mercenary_count" );
			LobbyUIController.Inst.showMsgWithBtn( msg, null );
			return false;
		}
		return true;
	}
}
