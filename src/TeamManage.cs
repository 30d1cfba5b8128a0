/*
 * Runs the team-setup panel. It picks which team deck to edit from the lobby screen the player
 * came from, then loads that deck's hero, transformer, two mercenaries and three supporters from
 * InfoMgr and draws them into slots. Clicking a slot records it in _eSelectedSlot and fills the
 * shared character-info area. Empty slots and the change button open a list popup whose callback
 * sends a change request to NetworkMain. Each request shows the loading overlay. Its callback
 * hides the overlay and either shows a localized error or stores the returned TeamInfo and calls
 * UpdateUI, which re-reads the team and redraws every slot.
 */
using UnityEngine;
using System.Security.Cryptography;
using UIBase;

/// <summary>
/// Panel class derived from MainPanel that overrides its create, top-registration, back-key and
/// sound-click hooks.
/// </summary>
public class TeamManage : MainPanel
{
	// 고정 영역 
	protected UISprite _spHero;
	protected UILabel _lbLvName;
	protected UILabel _lbPower; 

	// 가변 영역
	ItemSlot _pTransformerSlot;
	/// <summary>
	/// The mercenary slots, like the transformer slot above, are renamed in onCreate so that
	/// onJJSoundClick can tell them apart by object name.
	/// </summary>
	ItemSlot _pMercenarySlot1;
	ItemSlot _pMercenarySlot2;

	// 캐릭터 정보 (스탯이나 슬롯 선택 텍스트로 변한다)
	ItemSlot _pCharacterSlot;
	UILabel _lbCharacterName;
	/// <summary>
	/// The stats block and the supporter-skill block share the info area. After any
	/// SetCharacterInfo overload or SetSuppoterSkill call at most one of them is active, and
	/// ClearCharacterInfo hides both.
	/// </summary>
	GameObject _goStatus;
	UILabel _lbStatusValue1;
	UILabel _lbStatusValue2;
	GameObject _goSuppoterSkill;
	UILabel _lbSuppotSkill;

	/// <summary>
	/// Each SUPPOTER_n_SLOT value maps to _arrSupporter[n-1] and to team-buff index n in the
	/// network requests.
	/// </summary>
	public enum eSELECTED_SLOT
	{
		NONE,
		HERO_SLOT,
		TRANSFORMER_SLOT,
		MERCENARY_1_SLOT,
		MERCENARY_2_SLOT,
		SUPPOTER_1_SLOT,
		SUPPOTER_2_SLOT,
		SUPPOTER_3_SLOT,
	}

	/// <summary>
	/// Reset to NONE whenever the panel opens or the deck changes. NONE dims the change button and
	/// empties the info area.
	/// </summary>
	eSELECTED_SLOT _eSelectedSlot = eSELECTED_SLOT.NONE;

	// 용병 슬롯 컨트롤 관련
	struct ChangeMercInfo
	{
		public int teamIndex;
		public int mercSlotIndex;
		public int mercServerId;
	}
	/// <summary>
	/// Filled before each mercenary request. teamIndex is the deck type minus one, mercSlotIndex is
	/// 0 or 1, and mercServerId is the entered id, or 0 for a removal.
	/// </summary>
	ChangeMercInfo _pChangedMercInfo;

	/// <summary>
	/// Set to the chosen transformer before the request goes out. The callback itself works from
	/// the TeamInfo the server returns.
	/// </summary>
	int _pChangedTrasnformerServerId;

	/// <summary>
	/// Deck being edited, compared against the NetData.UTYPE_INFO_TEAM constants. The deck type
	/// minus one is the index into InfoMgr's team list, the page toggles and LastUsedTeam.
	/// </summary>
	int _iTeamDeckType = NetData.UTYPE_INFO_TEAM.PVE;

	/// <summary>
	/// Team and its members as last resolved by GetTeamInfo. A member field is null wherever
	/// InfoMgr returns no info for the stored id.
	/// </summary>
	protected TeamInfo _pTeamInfo;
	HeroInfo _pHeroInfo;
	TransformerInfo _pTransformerInfo;
	MercenaryInfo _pMercenaryInfo1;
	MercenaryInfo _pMercenaryInfo2;	
	MercenaryInfo _pSuppoterInfo1;
	MercenaryInfo _pSuppoterInfo2;
	MercenaryInfo _pSuppoterInfo3;

	/// <summary>
	/// Purchase popup for a locked supporter slot. If it is open, onBackPressed closes it before
	/// doing anything else.
	/// </summary>
	BuySuppoterSlotPopup _pBuySuppoterSlotPopup;

	// 팀박스
	UILabel _lbSelectedTeam;
	UILabel _lbOtherTeam1;
	UILabel _lbOtherTeam2;
	/// <summary>
	/// Page lamps for the three switchable decks (story, PVP, world boss). Each is stored at its
	/// deck type minus one.
	/// </summary>
	UIToggle[] _tgPage = new UIToggle[3];

	/// <summary>
	/// Dim overlay on the change button. It is shown only while no slot is selected.
	/// </summary>
	UISprite _spDimBtnChange;

	GameObject _goPageTabs;
	GameObject _goDeckTabs;
	GameObject _goDeckLamps;

	/// <summary>
	/// Notice bar that is active only when the panel was opened from one of the content screens
	/// listed in InitSelectedTeamDeck.
	/// </summary>
	MoveNotice _pMoveNotice;

	/// <summary>
	/// The three supporter (team-buff) slots. Element i is drawn from lsTeamBuff[i].
	/// </summary>
	private Supporter[] _arrSupporter = new Supporter[3];

	/// <summary>
	/// View bundle for one supporter slot: its item slot, its labels, and the state
	/// SetSupporterSlot last assigned. OnClickSuppoterSlot uses that state to decide what a click
	/// does.
	/// </summary>
	class Supporter
	{
		public enum eSTATE
		{
			ENTERED,
			EMPTY,
			LOCK,
			BAN,
		}

		public ItemSlot 	_pItemSlot;
		public UILabel 		_lbGrade;
		public UILabel 		_lbLevel;
		public UILabel 		_lbEmpty;
		public UILabel 		_lbLock;
		public UILabel 		_lbBan;

		/// <summary>
		/// Stays LOCK until SetSupporterSlot first runs.
		/// </summary>
		public eSTATE 		_eState = eSTATE.LOCK;

		/// <summary>
		/// Binds the children by path under the given slot object. The item slot's own collider is
		/// disabled, and onCreate attaches the click listener to the parent slot object instead.
		/// </summary>
		public void LoadObject(GameObject go)
		{
			Transform itemSlotPivot = Utils.GetGameObject( go, "ItemSlotPivot").transform;
			_pItemSlot = ItemSlot.GetObject( itemSlotPivot , 0.7f );
			_pItemSlot .SetDepth(3);
			_pItemSlot .SetActiveBoxColider(false);
			_lbGrade = Utils.GetGameObject( go, "Labels/lbGrade").GetComponent<UILabel>();
			_lbLevel = Utils.GetGameObject( go, "Labels/lbLevel").GetComponent<UILabel>();
			_lbEmpty = Utils.GetGameObject( go, "Labels/lbEmpty").GetComponent<UILabel>();
			_lbLock = Utils.GetGameObject( go, "Labels/lbLock").GetComponent<UILabel>();
			_lbBan = Utils.GetGameObject( go, "Labels/lbBan").GetComponent<UILabel>();
		}
	}

	///////////////////////////////////////////////////////////
	// Initialize 
	///////////////////////////////////////////////////////////

	protected override void onCreate()
	{
		// Binds widgets by hierarchy path and wires click listeners, once per panel instance.
		base.onCreate();

		_spHero = Utils.GetGameObject( gameObject, "ActiveTeam/Hero/spHeroIcon").GetComponent<UISprite>();
		_lbLvName = Utils.GetGameObject( gameObject, "ActiveTeam/Hero/lbHeroLevelName").GetComponent<UILabel>();
		_lbPower = Utils.GetGameObject( gameObject, "ActiveTeam/lbBattlePointValue").GetComponent<UILabel>();

		// The hero, transformer and mercenary slots and the change button all share
		// onJJSoundClick, which dispatches on the clicked object's name.
		UIEventListener.Get( _spHero . gameObject, UIEffectSound.NONE).onJJClick = onJJSoundClick;
		
		Transform t1 = Utils.GetGameObject( gameObject, "ActiveTeam/Slots/SlotTransformer/ItemSlotPivot").transform;
		Transform t2 = Utils.GetGameObject( gameObject, "ActiveTeam/Slots/SlotMerc01/ItemSlotPivot").transform;
		Transform t3 = Utils.GetGameObject( gameObject, "ActiveTeam/Slots/SlotMerc02/ItemSlotPivot").transform;
		_pTransformerSlot = ItemSlot.GetObject( t1 );
		_pMercenarySlot1 = ItemSlot.GetObject( t2  );
		_pMercenarySlot2 = ItemSlot.GetObject( t3  );

		_pMercenarySlot1.transform.localScale = Vector3.one * 0.9f;
		_pMercenarySlot2.transform.localScale = Vector3.one * 0.9f;

		// These names are the case labels in onJJSoundClick. If a name here and its case differ, a
		// click on that slot only reapplies the current selection highlight.
		_pTransformerSlot.name = "SlotTransformer";
		_pMercenarySlot1.name = "SlotMerc01";
		_pMercenarySlot2.name = "SlotMerc02";

		UIEventListener.Get( _pTransformerSlot.gameObject, UIEffectSound.NONE).onJJClick = onJJSoundClick;
		UIEventListener.Get( _pMercenarySlot1.gameObject, UIEffectSound.NONE).onJJClick = onJJSoundClick;
		UIEventListener.Get( _pMercenarySlot2.gameObject, UIEffectSound.NONE).onJJClick = onJJSoundClick;

		// OnClickSuppoterSlot matches these objects by name, and array indices 0, 1 and 2 follow
		// the same order.
		GameObject goS1 = Utils.GetGameObject(obj, "Suppoters/Slots/Supporter1st");
		GameObject goS2 = Utils.GetGameObject(obj, "Suppoters/Slots/Supporter2st");
		GameObject goS3 = Utils.GetGameObject(obj, "Suppoters/Slots/Supporter3st");
		_arrSupporter[0] = new Supporter();
		_arrSupporter[0].LoadObject( goS1 );
		_arrSupporter[1] = new Supporter();
		_arrSupporter[1].LoadObject( goS2 );
		_arrSupporter[2] = new Supporter();
		_arrSupporter[2].LoadObject( goS3 );
		UIEventListener.Get( goS1, UIEffectSound.NONE ).onClick = OnClickSuppoterSlot;
		UIEventListener.Get( goS2, UIEffectSound.NONE ).onClick = OnClickSuppoterSlot;
		UIEventListener.Get( goS3, UIEffectSound.NONE ).onClick = OnClickSuppoterSlot;

		// Character-info area: one icon slot, a name label, and two alternative bodies, one for
		// attack stats and one for supporter-skill text.
		Transform tIcon = Utils.GetGameObject(obj, "CharacterInfo/IconSlot/ItemSlotPivot").transform;
		_pCharacterSlot = ItemSlot.GetObject( tIcon, 0.9f);
		_pCharacterSlot.SetDepth( 10 );
		_lbCharacterName = Utils.GetGameObject(obj, "CharacterInfo/lbName").GetComponent<UILabel>();
		_goStatus = Utils.GetGameObject(obj, "CharacterInfo/Status");
		_lbStatusValue1 = Utils.GetGameObject(_goStatus, "lbStatusValue1").GetComponent<UILabel>();
		_lbStatusValue2 = Utils.GetGameObject(_goStatus, "lbStatusValue2").GetComponent<UILabel>();
		_goSuppoterSkill = Utils.GetGameObject( obj, "CharacterInfo/SuppoterSkill");
		_lbSuppotSkill = Utils.GetGameObject( _goSuppoterSkill, "lbDescription").GetComponent<UILabel>();

		// 변경버튼
		GameObject goBtnChange = Utils.GetGameObject(obj, "CharacterInfo/btnChange");
		// The change button is matched by the name "btnChange" in onJJSoundClick and opens the
		// list popup for the selected slot.
		UIEventListener.Get( goBtnChange ).onJJClick = onJJSoundClick;

		_pBuySuppoterSlotPopup = Utils.GetGameObject(obj, "BuySuppoterSlotPopup").GetComponent<BuySuppoterSlotPopup>();

		// 팀박스
		_lbSelectedTeam = Utils.GetGameObject( obj, "ActiveTeam/Base/lbTitle").GetComponent<UILabel>();
		_lbOtherTeam1 = Utils.GetGameObject( obj, "ActiveTeam/Tabs/spTab1/lbText").GetComponent<UILabel>();
		_lbOtherTeam2 = Utils.GetGameObject( obj, "ActiveTeam/Tabs/spTab2/lbText").GetComponent<UILabel>();	

		// In OnClickTeam, spTab1 steps the deck forward and spTab2 steps it backward through the
		// story, PVP and world boss decks.
		_goDeckTabs = Utils.GetGameObject( obj, "ActiveTeam/Tabs" );
		GameObject goTab = Utils.GetGameObject( _goDeckTabs, "spTab1");
		UIEventListener.Get (goTab).onClick = OnClickTeam;
		goTab = Utils.GetGameObject( _goDeckTabs, "spTab2");
		UIEventListener.Get (goTab).onClick = OnClickTeam;

		_goDeckLamps = Utils.GetGameObject( obj, "Page" );
		// Each toggle is stored at its deck type minus one, the same offset used for InfoMgr's
		// team list.
		_tgPage[NetData.UTYPE_INFO_TEAM.PVE - 1] = Utils.GetGameObject( _goDeckLamps, "page1" ).GetComponent<UIToggle>();	
		_tgPage[NetData.UTYPE_INFO_TEAM.PVP - 1] = Utils.GetGameObject( _goDeckLamps, "page2" ).GetComponent<UIToggle>();	
		_tgPage[NetData.UTYPE_INFO_TEAM.WORLDBOSS - 1] = Utils.GetGameObject( _goDeckLamps, "page3" ).GetComponent<UIToggle>();	

		// 상단 페이지 탭

		_goPageTabs = Utils.GetGameObject( gameObject, "Tabs" );
		
		// Every child of the top tab strip gets OnClickTabs, which switches screens by the child's
		// name.
		foreach (Transform child in _goPageTabs.transform)
		{
			UIEventListener.Get(child.gameObject).onClick = OnClickTabs;
		}

		_spDimBtnChange = Utils.GetGameObject(obj, "CharacterInfo/btnChange/spDim").GetComponent<UISprite>();

		// 팀추가 알림
		_pMoveNotice = Utils.GetGameObject(obj, "MoveNotice").GetComponent<MoveNotice>();
	}

	/// <summary>
	/// Runs each time the panel comes to the top. InitSelectedTeamDeck must set the deck type
	/// before InitEmptyTeamDeck and SetTeamDeckTabs read it. The selection is reset before UpdateUI
	/// so the info area starts empty.
	/// </summary>
	public override void onTopRegistered( UIKey topPanel )
	{
		base.onTopRegistered( topPanel );
		
		InitSelectedTeamDeck();
		InitEmptyTeamDeck();		// 빈 팀이 있으면 초기화

		SetTeamDeckTabs();

		_eSelectedSlot = eSELECTED_SLOT.NONE;
		UpdateUI();
		SetCharacterInfo();
	}
	
	/// <summary>
	/// A matching tutorial group is advanced first. Arrival from a listed content screen then hands
	/// control to the base handling. Otherwise an open supporter purchase popup is closed, and only
	/// after that does the lobby go Home.
	/// </summary>
	public override bool onBackPressed()
	{
		// 튜토리얼 처리
		if ( TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team ||
		     TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP ||
		     TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.INFINITE ||
		     TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM ||
			 TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.WORLDBOSS)
		{
			TutorialMgr.PTR.TutorialNextStep();
		}
		
		// PVP씬에서는 뒤로가기를 누르지 않아도 백키올림. 
		if(LobbyUIController.Inst.prevKey == UIKey.pvpNew || LobbyUIController.Inst.prevKey == UIKey.Worldboss || LobbyUIController.Inst.prevKey == UIKey.INFINITY_DUNGEON ||
		   LobbyUIController.Inst.prevKey == UIKey.FarmUserInfo || LobbyUIController.Inst.prevKey == UIKey.FarmEnemyInfo || LobbyUIController.Inst.prevKey == UIKey.Stadium ||
			LobbyUIController.Inst.prevKey == UIKey.Worldmap || LobbyUIController.Inst.prevKey == UIKey.LobbyDailyDungeon  )
		{
			// These are the same screens InitSelectedTeamDeck treats as entry points for a
			// specific deck, so back returns through the base panel handling.
			return base.onBackPressed();
		}
		// Closing the popup consumes the back press, so one press only dismisses it.
		if(_pBuySuppoterSlotPopup.IsActive()) {
			_pBuySuppoterSlotPopup.hide();
			return true;
		}
		
		// Opened from anywhere else, back goes straight to Home and clears the UI stack.
		LobbyUIController.Inst.setUI( UIKey.Home, StackOption.ClearStack );
		return true;
	}
	
	///////////////////////////////////////////////////////////
	// Update
	///////////////////////////////////////////////////////////

	void UpdateUI()
	{
		// Full refresh: re-read the team, redraw every slot group, recalculate buff stats, then
		// rebuild the info area for the current selection. Every successful network callback ends
		// by calling this.
		GetTeamInfo();
		SetHeroSlot();
		SetTransformerSlot();
		SetMercenarySlot();
		SetSupporterSlot();
		SetTeamBattlePoint();

		// Placed after the slot redraws and before SetCharacterInfo, so the info area reads the
		// hero and mercenaries after their team-buff stats are recalculated.
		CalcSuppoterStatus();

		// 현재 선택된 칸의 내용이 반영되도록..
		SetCharacterInfo();

		SetActiveChangeButton();
		SetMoveNotice();
	}

	///////////////////////////////////////////////////////////
	// Event Handler
	///////////////////////////////////////////////////////////


	void OnClickTabs( GameObject btn ){
		// Each tab opens a sibling screen with HideBackStack. A tutorial step is advanced only
		// when the current tutorial group matches that tab.
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		switch( btn.name )
		{
		case "tabHero":
			if ( TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Hero )
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
			LobbyUIController.Inst.setUI( UIKey.TEAMMANAGE, StackOption.HideBackStack );
			break;
		case "tabMercenary":
			if ( TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Merc )
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
			
			LobbyUIController.Inst.setUI( UIKey.Merc, StackOption.HideBackStack );
			break;
		case "tabTransformer":
			if ( TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans )
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
			
			LobbyUIController.Inst.setUI( UIKey.TRANSFORMERMANAGE, StackOption.HideBackStack );
			break;
		case "tabRebirth":
			// The rebirth tab advances the Team tutorial group, not a group of its own.
			if ( TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team )
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
			LobbyUIController.Inst.setUI( UIKey.Rebirth, StackOption.HideBackStack );
			break;			
		}
	}

	/// <summary>
	/// Rotates among the three switchable decks: spTab1 goes story → PVP → world boss → story, and
	/// spTab2 goes the other way. This matches the labels SetTeamDeckTabs writes; from story, tab1
	/// reads PVP Team and tab2 WorldBoss Team. Farm and infinity decks match no branch and stay
	/// unchanged.
	/// </summary>
	void OnClickTeam( GameObject go ) // 팀박스
	{
		switch(go.name) 
		{
			case "spTab1":
			if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.PVE) 
				_iTeamDeckType = NetData.UTYPE_INFO_TEAM.PVP; 
			else if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.PVP) 
				_iTeamDeckType = NetData.UTYPE_INFO_TEAM.WORLDBOSS;
			else if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.WORLDBOSS) 
				_iTeamDeckType = NetData.UTYPE_INFO_TEAM.PVE;
			break;
			
			case "spTab2":
			if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.PVE) 
				_iTeamDeckType = NetData.UTYPE_INFO_TEAM.WORLDBOSS;
			else if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.PVP) 
				_iTeamDeckType = NetData.UTYPE_INFO_TEAM.PVE;
			else if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.WORLDBOSS) 
				_iTeamDeckType = NetData.UTYPE_INFO_TEAM.PVP;
			break;
		}
		    
		// LastUsedTeam is kept zero-based, so deck type 2 is stored as 1. The newly selected deck
		// then has an empty hero or transformer filled in before the redraw.
		InfoMgr.PTR.LastUsedTeam = _iTeamDeckType - 1;
		_eSelectedSlot = eSELECTED_SLOT.NONE;
		InitEmptyTeamDeck();
		SetTeamDeckTabs();
		UpdateUI();
	}

	///////////////////////////////////////////////////////////
	// 팀 위치 관련

	void InitSelectedTeamDeck()	// 팀 위치 정하기.
	{
		// Maps the previous screen to a deck and title: PVP or stadium gives PVP, world boss gives
		// world boss, either farm info screen gives siege, world map or daily dungeon gives story,
		// and infinity dungeon gives infinity. For these screens the page tabs are hidden and the
		// move notice shown. Any other screen uses the story deck and keeps the page tabs visible.
		// The deck tabs and page lamps are hidden in both paths.
		if( (LobbyUIController.Inst.prevKey == UIKey.pvpNew) || 
		    (LobbyUIController.Inst.prevKey == UIKey.Stadium))
		{
			_iTeamDeckType = (int)NetData.UTYPE_INFO_TEAM.PVP;
			_lbSelectedTeam.text = string.Format( "PVP Team" );
		}

		else if(LobbyUIController.Inst.prevKey == UIKey.Worldboss)
		{
			_iTeamDeckType = (int)NetData.UTYPE_INFO_TEAM.WORLDBOSS;
			_lbSelectedTeam.text = string.Format( "WorldBoss Team" );
		}
		
		else if(LobbyUIController.Inst.prevKey == UIKey.FarmUserInfo ||
				LobbyUIController.Inst.prevKey == UIKey.FarmEnemyInfo )
		{
			_iTeamDeckType = (int)NetData.UTYPE_INFO_TEAM.FARM;
			_lbSelectedTeam.text = string.Format( "Siege Team" );
		}	
		
		else if(LobbyUIController.Inst.prevKey == UIKey.Worldmap || LobbyUIController.Inst.prevKey == UIKey.LobbyDailyDungeon)
		{
			_iTeamDeckType = (int)NetData.UTYPE_INFO_TEAM.PVE;
			_lbSelectedTeam.text = string.Format( "Story Team" );
		}

		else if(LobbyUIController.Inst.prevKey == UIKey.INFINITY_DUNGEON)
		{
			_iTeamDeckType = (int)NetData.UTYPE_INFO_TEAM.INFINITE;
			_lbSelectedTeam.text = string.Format( "Infinity Team" );
		}

		else
		{
			_iTeamDeckType = (int)NetData.UTYPE_INFO_TEAM.PVE;
			_lbSelectedTeam.text = string.Format( "Story Team" );

			ObjectUtils.SetActive( _goPageTabs, true );
			ObjectUtils.SetActive( _goDeckTabs, false );
			ObjectUtils.SetActive( _goDeckLamps, false );
			ObjectUtils.SetActive( _pMoveNotice, false );
			return;
		}
		
		ObjectUtils.SetActive( _goPageTabs, false );
		ObjectUtils.SetActive( _goDeckTabs, false );
		ObjectUtils.SetActive( _goDeckLamps, false );
		ObjectUtils.SetActive( _pMoveNotice, true );
	}

	/// <summary>
	/// Writes the current deck's title, the names of the next (tab1) and previous (tab2) decks in
	/// OnClickTeam's cycle, and turns on that deck's page toggle. Farm and infinity decks match no
	/// branch, so the title set by InitSelectedTeamDeck stays.
	/// </summary>
	void SetTeamDeckTabs()	// 팀 탭에 팀 이름 지정
	{
		if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.PVE)
		{
			_lbSelectedTeam.text = string.Format( "Story Team" );
			_lbOtherTeam1.text = string.Format( "PVP Team" );
			_lbOtherTeam2.text = string.Format( "WorldBoss Team" );
			_tgPage[0].value = true;
		}		
		else if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.PVP)
		{
			_lbSelectedTeam.text = string.Format( "PVP Team" );
			_lbOtherTeam1.text = string.Format( "WorldBoss Team" );
			_lbOtherTeam2.text = string.Format( "Story Team" );
			_tgPage[1].value = true;
		}
		else if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.WORLDBOSS)
		{
			_lbSelectedTeam.text = string.Format( "WorldBoss Team" );
			_lbOtherTeam1.text = string.Format( "Story Team" );
			_lbOtherTeam2.text = string.Format( "PVP Team" );
			_tgPage[2].value = true;
		}
	}


	/// <summary>
	/// Only the deck being edited is checked, and the story deck itself is never filled. The server
	/// requests pass null callbacks, so no response from them is handled here.
	/// </summary>
	void InitEmptyTeamDeck()	// PVE팀에 있는 캐릭터를 다른팀으로 옮기자. 빈 팀이 있으면 초기화한다.
	{
		// _lsTeamInfo is indexed by deck type minus one.
		TeamInfo pveTeamInfo = InfoMgr.PTR._lsTeamInfo[(int)NetData.UTYPE_INFO_TEAM.PVE - 1];
		TeamInfo pvpTeamInfo = InfoMgr.PTR._lsTeamInfo[(int)NetData.UTYPE_INFO_TEAM.PVP - 1];
		TeamInfo worldbossTeamInfo = InfoMgr.PTR._lsTeamInfo[(int)NetData.UTYPE_INFO_TEAM.WORLDBOSS - 1];
		TeamInfo FarmTeamInfo = InfoMgr.PTR._lsTeamInfo[(int)NetData.UTYPE_INFO_TEAM.FARM - 1];
		TeamInfo InfinityTeamInfo = InfoMgr.PTR._lsTeamInfo[(int)NetData.UTYPE_INFO_TEAM.INFINITE - 1]; 
		// If either id is 0, both are replaced. A PVP team with a hero but transformer 0 takes the
		// story team's hero as well as its transformer. PVP uses its own request methods, while
		// the other decks pass their deck type to the shared ones.
		if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.PVP)
		{
			if(pvpTeamInfo.iHero == 0 || pvpTeamInfo.iTransformer == 0)
			{
				pvpTeamInfo.iHero = pveTeamInfo.iHero;
				pvpTeamInfo.iTransformer = pveTeamInfo.iTransformer;
				// request
				NetworkMain.Instance.BaseInfo_RequestPVPTeamHeroChange(pvpTeamInfo.iHero, null);
				NetworkMain.Instance.BaseInfo_RequestPVPTeamTransformerChange(pvpTeamInfo.iTransformer, null);	
			}
		}
		
		if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.WORLDBOSS)
		{
			if(worldbossTeamInfo.iHero == 0 || worldbossTeamInfo.iTransformer == 0)
			{
				worldbossTeamInfo.iHero = pveTeamInfo.iHero;
				worldbossTeamInfo.iTransformer = pveTeamInfo.iTransformer;
				// request
				NetworkMain.Instance.BaseInfo_RequestTeamHeroChange(NetData.UTYPE_INFO_TEAM.WORLDBOSS ,worldbossTeamInfo.iHero, null);
				NetworkMain.Instance.BaseInfo_RequestTeamTransChange(NetData.UTYPE_INFO_TEAM.WORLDBOSS , worldbossTeamInfo.iTransformer, null);
			}		
		}
		
		if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.FARM)
		{
			if(FarmTeamInfo.iHero == 0 || FarmTeamInfo.iTransformer == 0)
			{
				FarmTeamInfo.iHero = pveTeamInfo.iHero;
				FarmTeamInfo.iTransformer = pveTeamInfo.iTransformer;
				// request
				NetworkMain.Instance.BaseInfo_RequestTeamHeroChange(NetData.UTYPE_INFO_TEAM.FARM ,FarmTeamInfo.iHero, null);
				NetworkMain.Instance.BaseInfo_RequestTeamTransChange(NetData.UTYPE_INFO_TEAM.FARM , FarmTeamInfo.iTransformer, null);;
			}		
		}
		
		if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.INFINITE)
		{
			if(InfinityTeamInfo.iHero == 0 || InfinityTeamInfo.iTransformer == 0)
			{
				InfinityTeamInfo.iHero = pveTeamInfo.iHero;
				InfinityTeamInfo.iTransformer = pveTeamInfo.iTransformer;
				// request
				NetworkMain.Instance.BaseInfo_RequestTeamHeroChange(NetData.UTYPE_INFO_TEAM.INFINITE , InfinityTeamInfo.iHero, null);
				NetworkMain.Instance.BaseInfo_RequestTeamTransChange(NetData.UTYPE_INFO_TEAM.INFINITE , InfinityTeamInfo.iTransformer, null);;
			}		
		}
	}



	///////////////////////////////////////////////////////////
	// 메인 캐릭터 선택

	void GetTeamInfo()
	{
		// Resolves each stored server id through InfoMgr by fixed index: mercenaries from
		// lsMercenary[0] and [1], supporters from lsTeamBuff[0] to [2].
		_pTeamInfo = InfoMgr.PTR.GetTeamInfo(_iTeamDeckType);
		// With no team for this deck, every member field keeps the value from the previous read.
		if ( null == _pTeamInfo )
			return;

		_pHeroInfo = InfoMgr.PTR.GetHeroInfo( _pTeamInfo.iHero );
		_pTransformerInfo = InfoMgr.PTR.GetTransInfo( _pTeamInfo.iTransformer );
		_pMercenaryInfo1 = InfoMgr.PTR.GetMercenaryInfo( _pTeamInfo.lsMercenary[0] );
		_pMercenaryInfo2 = InfoMgr.PTR.GetMercenaryInfo( _pTeamInfo.lsMercenary[1] );
		_pSuppoterInfo1 = InfoMgr.PTR.GetMercenaryInfo( _pTeamInfo.lsTeamBuff[0] );
		_pSuppoterInfo2 = InfoMgr.PTR.GetMercenaryInfo( _pTeamInfo.lsTeamBuff[1] );
		_pSuppoterInfo3 = InfoMgr.PTR.GetMercenaryInfo( _pTeamInfo.lsTeamBuff[2] );
	}

	///////////////////////////////////////////////////////////
	// 캐릭터 슬롯들 클릭 처리

	public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
	{
		// Hero and transformer clicks only show info. Mercenary clicks also open the list popup
		// when the slot is empty. The change button opens the popup for whichever slot is already
		// selected.
		base.onJJSoundClick(go, UISound);
		
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		
		switch( go.name )
		{
			case "spHeroIcon":
			{
				_eSelectedSlot = eSELECTED_SLOT.HERO_SLOT;
				SetCharacterInfo( _pHeroInfo );
			}
			break;

			case "SlotTransformer":
			{
				_eSelectedSlot = eSELECTED_SLOT.TRANSFORMER_SLOT;
				SetCharacterInfo( _pTransformerInfo );
			}
			break;

			case "SlotMerc01":
			{
				if(TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team || 
				   TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP || 
				   TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM )	// 튜토리얼 처리
				{
					TutorialMgr.PTR.TutorialNextStep();
				}


				_eSelectedSlot = eSELECTED_SLOT.MERCENARY_1_SLOT;
				SetCharacterInfo( _pMercenaryInfo1 );

				// 선택해야 한다.
				if ( _pTeamInfo.lsMercenary[0] == 0 )
				{
					// An empty mercenary slot (id 0) opens the selection list at once instead of
					// waiting for the change button.
					ShowTeamSelectedPopup();
				}
			}
			break;

			case "SlotMerc02":
			{
				if(TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team || 
				   TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP || 
				   TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM )	// 튜토리얼 처리
				{
					TutorialMgr.PTR.TutorialNextStep();
				}
				
				_eSelectedSlot = eSELECTED_SLOT.MERCENARY_2_SLOT;
				SetCharacterInfo( _pMercenaryInfo2 );

				if ( _pTeamInfo.lsMercenary[1] == 0 )
				{
					ShowTeamSelectedPopup();
				}
			}
			break;

			case "btnChange":
			{
				if(TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team || 
				   TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP || 
				   TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM )	// 튜토리얼 처리
				{
					TutorialMgr.PTR.TutorialNextStep();
				}
				
				// Uses the slot chosen earlier. With NONE selected, ShowTeamSelectedPopup matches
				// no case and nothing opens.
				ShowTeamSelectedPopup();

				// Returns before SetSlotSelected, so the current highlight is left as it was.
				return;
			}
		}


		// Re-highlights the selection. Because the hero icon has no item-slot highlight, choosing
		// the hero just clears every highlight.
		SetSlotSelected( _eSelectedSlot );

	}

	///////////////////////////////////////////////////////////
	// 트랜스포머 변경

	void RequestTransformerChange(int serverId)
	{
		// The transformer list popup calls this with the chosen id, and the reply goes to
		// CbRequestTransformerChange.
		LobbyUIController.Inst.mLoading.show();
		_pChangedTrasnformerServerId = serverId;
		// Request...
		LobbyUIController.Inst.mLoading.show();

		if( _iTeamDeckType == NetData.UTYPE_INFO_TEAM.PVP)
		{
			NetworkMain.Instance.BaseInfo_RequestPVPTeamTransformerChange(serverId, CbRequestTransformerChange);
		}

		else
		{
			NetworkMain.Instance.BaseInfo_RequestTeamTransChange( _iTeamDeckType , serverId, CbRequestTransformerChange);
		}
	}

	void CbRequestTransformerChange(int result, object objTeam)
	{
		// A nonzero result is cast to eSE_TYPE, and that enum name is the localization key for the
		// message box; stored data is left unchanged. On success the returned TeamInfo replaces
		// the stored team and the panel is redrawn.
		Networks.Log("CbRequestTransformerChange result : " + result);
		LobbyUIController.Inst.mLoading.hide();
		if(result != 0)
		{
			string text = Localize.Get( ((eSE_TYPE)result).ToString() );
			LobbyUIController.Inst.showMsgWithBtn( text, null );

			// nack
			return;
		}

		// ok

		TeamInfo team = (TeamInfo)objTeam;
		InfoMgr.PTR.UpdateTeam( team );
		UpdateUI();
	}

	///////////////////////////////////////////////////////////
	// 용병 변경
	///////////////////////////////////////////////////////////

	void SelectedMerc(int serverId)
	{
		// The mercenary list popup sends every pick here. Picking a current member removes it; any
		// other id is entered into the selected slot.
		if(_IsTeamMember(serverId))
		{
			ResuestRemoveMercenary(serverId);
		}
		else
		{
			RequestEnterMercenary(serverId);
		}
	}

	/// <summary>
	/// Linear scan of the two mercenary ids. Returns false when no team is loaded.
	/// </summary>
	bool _IsTeamMember(int mercId)		// 현재 선택 안되어 있는 녀석이면 false, 선택 되어있는 녀석이면 true
	{
		if(_pTeamInfo == null)
		{
			return false;
		}

		foreach(int _serverID in _pTeamInfo.lsMercenary)
		{
			if(mercId == _serverID)
			{
				return true;
			}
		}

		return false;
	}

	void RequestEnterMercenary(int serverId)
	{
		// 양쪽 중 하나에 넣어야 하는 처리.
		// 하나 선택되어 있으면 나머지 하나에 넣자.
		// 둘다 없으면 첫번째 자리로.
		int firstServerID = 0, secondServerID = 0;
		
		if(_pTeamInfo == null)
			return;

		// The server takes both mercenary ids together, so the other slot's id is resent
		// unchanged. With team [101, 0] and slot 2 selected, picking 205 sends (101, 205); with
		// slot 1 selected it sends (205, 0).
		switch(_eSelectedSlot)
		{
			case eSELECTED_SLOT.MERCENARY_1_SLOT:
			{
				firstServerID = serverId;
				secondServerID = _pTeamInfo.lsMercenary[1];
				_pChangedMercInfo.teamIndex = _iTeamDeckType - 1;
				_pChangedMercInfo.mercSlotIndex = 0;
				_pChangedMercInfo.mercServerId = serverId;
			}
			break;

			case eSELECTED_SLOT.MERCENARY_2_SLOT:
			{
				firstServerID = _pTeamInfo.lsMercenary[0];
				secondServerID = serverId;
				_pChangedMercInfo.teamIndex = _iTeamDeckType - 1;
				_pChangedMercInfo.mercSlotIndex = 1;
				_pChangedMercInfo.mercServerId = serverId;
			}
			break;
		}
		
		LobbyUIController.Inst.mLoading.show();

		if( _iTeamDeckType == NetData.UTYPE_INFO_TEAM.PVP)
		{
			NetworkMain.Instance.BaseInfo_RequestPVPTeamMercenaryChange(firstServerID, secondServerID, CbRequestMercenaryChange);
		}
		
		else
		{
			NetworkMain.Instance.BaseInfo_RequestTeamMercenaryChange(_iTeamDeckType, firstServerID, secondServerID, CbRequestMercenaryChange);
		}
	}

	void ResuestRemoveMercenary(int serverId)
	{
		int firstServerID = 0, secondServerID = 0;
		if(_pTeamInfo == null)
			return;

		// Finds which slot holds the id and sends the pair with that side zeroed. With team [101,
		// 205], removing 205 sends (101, 0).
		for(int i = 0 ; i < _pTeamInfo.lsMercenary.Count ; ++i)
		{
			if( serverId == _pTeamInfo.lsMercenary[i])
			{
				if(i == 0)
				{
					firstServerID = 0;
					secondServerID = _pTeamInfo.lsMercenary[1];
					_pChangedMercInfo.teamIndex = _iTeamDeckType - 1;
					_pChangedMercInfo.mercSlotIndex = 0;
					_pChangedMercInfo.mercServerId = 0;
					break;
				}

				else if(i == 1)
				{
					firstServerID = _pTeamInfo.lsMercenary[0];
					secondServerID = 0;
					_pChangedMercInfo.teamIndex = _iTeamDeckType - 1;
					_pChangedMercInfo.mercSlotIndex = 1;
					_pChangedMercInfo.mercServerId = 0;
					break;
				}
			}
		}
		
		LobbyUIController.Inst.mLoading.show();

		if( _iTeamDeckType == NetData.UTYPE_INFO_TEAM.PVP)
		{
			NetworkMain.Instance.BaseInfo_RequestPVPTeamMercenaryChange(firstServerID, secondServerID, 
			                                                            CbRequestMercenaryChange );
		}
		
		else
		{
			NetworkMain.Instance.BaseInfo_RequestTeamMercenaryChange(_iTeamDeckType, firstServerID, secondServerID, 
			                                                         CbRequestMercenaryChange );
		}
	}

	void CbRequestMercenaryChange( int Result, object objTeam)
	{
		Networks.Log("_CbTemChange result : " + Result);
		LobbyUIController.Inst.mLoading.hide();

		if(Result != 0)
		{
			string text = Localize.Get( ((eSE_TYPE)Result).ToString() );
			LobbyUIController.Inst.showMsgWithBtn( text, null );

			// nack
			return;
		}

		// Ok
		TeamInfo team = (TeamInfo)objTeam;
		// Besides the redraw, success here also tells InfoMgr that power changed.
		InfoMgr.PTR.UpdateTeam( team );

		UpdateUI();
		InfoMgr.PTR.NotifyPowerUpdated();
	}

	/// <summary>
	/// Points the TouchEventHandler on the given transform at obj. A null transform, or one without
	/// a handler, is left alone.
	/// </summary>
	protected void _SetTarget(Transform t)
	{
		if(t)
		{
			TouchEventHandler handler = t.GetComponent<TouchEventHandler>();
			if(handler)
				handler.SetTaret(obj);
		}
	}

	///////////////////////////////////////////////////////////
	// 캐릭터 정보 표시 처리
	///////////////////////////////////////////////////////////

	protected void SetHeroSlot()
	{
		// With no hero, the previous icon and label stay as they were.
		if ( _pHeroInfo == null )
			return;
		
		string szName, szTitle;
		StringMgr.PTR.GetHeroStr(_pHeroInfo.iTableId, out szName, out szTitle);
		// Produces text such as "LV.12  <name>" with two spaces; the title returned by GetHeroStr
		// is not shown.
		_lbLvName.text = string.Format( "LV.{0}  {1}", _pHeroInfo.iLv, szName );

		// The icon changes only when the hero table row is found.
		HeroTbl tbl = HeroTblMgr.PTR.Find( _pHeroInfo.iTableId );
		if(null != tbl)
			_spHero.SetSpriteSet(tbl.srIcon);
	}

	protected void SetTransformerSlot()
	{
		// With no transformer, the slot keeps its previous content and visibility.
		if ( _pTransformerInfo == null )
			return;
		
		_pTransformerSlot.SetSlotTransformer( _pTransformerInfo );
		ObjectUtils.SetActive(_pTransformerSlot, true);
	}

	protected void SetMercenarySlot()
	{
		// World boss decks ban both mercenary slots and disable their colliders, so clicks on them
		// never reach onJJSoundClick.
		if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.WORLDBOSS)
		{
			_pMercenarySlot1.SetOnlyIcon( ItemSlot.eSlotType.BAN, 0.5f );
			_pMercenarySlot2.SetOnlyIcon( ItemSlot.eSlotType.BAN, 0.5f );
			_pMercenarySlot1.SetActiveBoxColider(false);
			_pMercenarySlot2.SetActiveBoxColider(false);
			return;
		}

		// Other decks show the mercenary or a plus icon. The colliders are re-enabled because an
		// earlier world boss view may have turned them off.
		if ( _pMercenaryInfo1 != null )
			_pMercenarySlot1.SetSlotMercenary(_pMercenaryInfo1);
		else
			_pMercenarySlot1.SetOnlyIcon( ItemSlot.eSlotType.PLUS, 0.5f );
		
		if ( _pMercenaryInfo2 != null )
			_pMercenarySlot2.SetSlotMercenary(_pMercenaryInfo2);
		else
			_pMercenarySlot2.SetOnlyIcon( ItemSlot.eSlotType.PLUS, 0.5f );

		_pMercenarySlot1.SetActiveBoxColider(true);
		_pMercenarySlot2.SetActiveBoxColider(true);
	}

	protected void SetTeamBattlePoint()
	{
		// The battle point comes from InfoMgr for the current team, and "{0:0}" prints it as a
		// whole number such as 15320.
		int BattlePoint = InfoMgr.PTR.GetTeamBattlePoint( _pTeamInfo );
		
		if ( _lbPower )
			_lbPower.text = string.Format("{0:0}", BattlePoint );
	}

	void TeamSlotClear()
	{
		// Clears only the mercenary slots whose info is null.
		if ( _pMercenaryInfo1 == null )
			_pMercenarySlot1.ClearAll();
		
		if ( _pMercenaryInfo2 == null )
			_pMercenarySlot2.ClearAll();
	}

	void SetSlotSelected(eSELECTED_SLOT slot)
	{
		// Clears every highlight, then lights the one item slot matching the selection. Hero,
		// supporter and NONE light nothing here.
		SetDeactiveAllSelectedSlot();

		switch(slot)
		{
		case eSELECTED_SLOT.TRANSFORMER_SLOT:
			_pTransformerSlot.SetSelected(true, 0);
			break;
		case eSELECTED_SLOT.MERCENARY_1_SLOT:
			_pMercenarySlot1.SetSelected(true, 0);
			break;
		case eSELECTED_SLOT.MERCENARY_2_SLOT:
			_pMercenarySlot2.SetSelected(true, 0);
			break;
		}
	}

	void SetCharacterInfo( HeroInfo info )
	{
		// Fills the info area with the hero's name and its maximum physical and magic attack from
		// pStats.pMax. A null hero hides the stats block, shows a plus icon, sets the name to null
		// and shows 0 for both stats.
		ObjectUtils.SetActive( _goSuppoterSkill, false );
		SetActiveChangeButton();
		
		if( null == info )			ObjectUtils.SetActive( _goStatus, false );
		else						ObjectUtils.SetActive( _goStatus, true );

		string szName = null, szTitle = null;
		int patk = 0, matk = 0;

		// The plus icon is drawn first and replaced when a hero exists.
		_pCharacterSlot.SetOnlyIcon( ItemSlot.eSlotType.PLUS, 1f );
		if ( info != null )
		{
			_pCharacterSlot.SetSlotHero( info );

			StringMgr.PTR.GetHeroStr( info.iTableId, out szName, out szTitle);			
			patk = info.pStats.pMax.iPatk;
			matk = info.pStats.pMax.iMatk;
		}

		_lbCharacterName.text = szName;
		// Hero names always use this fixed color, while transformer and mercenary names take their
		// grade color.
		_lbCharacterName.color = new Color32( 185, 196, 211, 255);
		_lbStatusValue1.text = string.Format( "{0:0}", patk );
		_lbStatusValue2.text = string.Format( "{0:0}", matk );
	}
	
	void SetCharacterInfo( TransformerInfo info )
	{
		ObjectUtils.SetActive( _goSuppoterSkill, false );
		SetActiveChangeButton();
		
		if( null == info )			ObjectUtils.SetActive( _goStatus, false );
		else						ObjectUtils.SetActive( _goStatus, true );

		string szName = null;
		int patk = 0, matk = 0;

		// For null info the name color is not reset, so it keeps whatever the previous display
		// set.
		_pCharacterSlot.ClearAll();
		if ( info != null )
		{
			TransformerTbl tbl = TransformerTblMgr.PTR.Find( info.iTableId );
			
			_pCharacterSlot.SetSlotTransformer( info );
			// The name comes from the transformer table's string id, not from the instance's table
			// id.
			StringMgr.PTR.GetChangeMonStr( tbl.iString, out szName );
			patk = info.pStats.pMax.iPatk;
			matk = info.pStats.pMax.iMatk;

			_lbCharacterName.color = Const.GetGradeColor( info.iGrade );
		}
		_lbCharacterName.text = szName;
		_lbStatusValue1.text = string.Format( "{0:0}", patk );
		_lbStatusValue2.text = string.Format( "{0:0}", matk );
	}

	void SetCharacterInfo( MercenaryInfo info )
	{
		ObjectUtils.SetActive( _goSuppoterSkill, false );
		SetActiveChangeButton();
		
		if( null == info )			ObjectUtils.SetActive( _goStatus, false );
		else						ObjectUtils.SetActive( _goStatus, true );

		string szName = null;
		int patk = 0, matk = 0;

		_pCharacterSlot.ClearAll();
		if ( info != null )
		{
			MercenaryTbl tbl = MercenaryTblMgr.PTR.Find( info.iTableId );
			
			_pCharacterSlot.SetSlotMercenary( info );
			// The name is looked up by the instance's table id; the color below comes from the
			// instance's grade.
			StringMgr.PTR.GetMonsterStr( info.iTableId, 0, out szName );
			patk = info.pStats.pMax.iPatk;
			matk = info.pStats.pMax.iMatk;

			_lbCharacterName.color = Const.GetGradeColor( info.iGrade );
		}
		_lbCharacterName.text = szName;
		_lbStatusValue1.text = string.Format( "{0:0}", patk );
		_lbStatusValue2.text = string.Format( "{0:0}", matk );
	}

	void ClearCharacterInfo()
	{
		// Empties the info area and hides both bodies. It is used for the NONE selection and at
		// the start of every supporter click.
		_pCharacterSlot.ClearAll();
		_lbCharacterName.text = string.Empty;
		_lbStatusValue1.text = string.Empty;
		_lbStatusValue2.text = string.Empty;
		_lbSuppotSkill.text = string.Empty;

		ObjectUtils.SetActive( _goStatus, false );
		ObjectUtils.SetActive( _goSuppoterSkill, false );
	}

	void SetCharacterInfo()
	{
		// Re-reads the team, then rebuilds the info area and highlight for _eSelectedSlot. The
		// hero case clears highlights because the hero icon has no item-slot highlight.
		GetTeamInfo();

		switch( _eSelectedSlot )
		{
		case eSELECTED_SLOT.NONE:
			ClearCharacterInfo();
			SetDeactiveAllSelectedSlot();
			break;
		
		case eSELECTED_SLOT.HERO_SLOT:
			SetCharacterInfo( _pHeroInfo );
			SetDeactiveAllSelectedSlot();
			break;

		case eSELECTED_SLOT.TRANSFORMER_SLOT:
			SetCharacterInfo( _pTransformerInfo );
			_pTransformerSlot.SetSelected( true, 0 );
			break;

		case eSELECTED_SLOT.MERCENARY_1_SLOT:
			SetCharacterInfo( _pMercenaryInfo1 );
			_pMercenarySlot1.SetSelected( true, 0 );
			break;

		case eSELECTED_SLOT.MERCENARY_2_SLOT:
			SetCharacterInfo( _pMercenaryInfo2 );
			_pMercenarySlot2.SetSelected( true, 0 );
			break;

		case eSELECTED_SLOT.SUPPOTER_1_SLOT:
			SetSuppoterSkill( _pSuppoterInfo1 );
			_arrSupporter[0]._pItemSlot.SetSelected( true, 0 );
			break;
		case eSELECTED_SLOT.SUPPOTER_2_SLOT:
			SetSuppoterSkill( _pSuppoterInfo2 );
			_arrSupporter[1]._pItemSlot.SetSelected( true, 0 );
			break;
		case eSELECTED_SLOT.SUPPOTER_3_SLOT:
			SetSuppoterSkill( _pSuppoterInfo3 );
			_arrSupporter[2]._pItemSlot.SetSelected( true, 0 );
			break;
		}
		
	}

	void ShowTeamSelectedPopup()
	{
		// Opens the list popup for the selected slot, each with the callback that acts on the
		// pick. The hero list gets the deck type plus SetCharacterInfo and UpdateUI; the
		// transformer list gets RequestTransformerChange; mercenary slots get SelectedMerc in TEAM
		// mode; supporter slots get SelectedBuff in BUFF mode.
		switch( _eSelectedSlot )
		{
		case eSELECTED_SLOT.HERO_SLOT:
			LobbyUIController.Inst.CbHeroListPopup(_iTeamDeckType, SetCharacterInfo, UpdateUI );
			break;
		case eSELECTED_SLOT.TRANSFORMER_SLOT:
			LobbyUIController.Inst.CbTransformerListPopup( RequestTransformerChange );
			break;
		case eSELECTED_SLOT.MERCENARY_1_SLOT:
		case eSELECTED_SLOT.MERCENARY_2_SLOT:
			LobbyUIController.Inst.CbMercListPopup( SelectedMerc, _pTeamInfo, MercListPopup.SelectMercPopupType.TEAM );
			break;
		case eSELECTED_SLOT.SUPPOTER_1_SLOT:
		case eSELECTED_SLOT.SUPPOTER_2_SLOT:
		case eSELECTED_SLOT.SUPPOTER_3_SLOT:
			LobbyUIController.Inst.CbMercListPopup( SelectedBuff, _pTeamInfo, MercListPopup.SelectMercPopupType.BUFF );
			break;
		}
	}

	// 팀 버프 용병 슬롯 셋팅
	void SetSupporterSlot()
	{
		// Element i of _arrSupporter is drawn from lsTeamBuff[i], so that list must hold at most
		// three entries. All labels are hidden first, and only the one matching the new state is
		// turned back on.
		for(int i = 0; i < _pTeamInfo.lsTeamBuff.Count; ++i)
		{
			Supporter supporter = _arrSupporter[i];
			
			// 사용할 수 없는 색을 지정하고 레이블 끄기
			ObjectUtils.SetActive( supporter._lbGrade, false );
			ObjectUtils.SetActive( supporter._lbLevel, false );
			ObjectUtils.SetActive( supporter._lbEmpty, false );
			ObjectUtils.SetActive( supporter._lbLock, false );
			ObjectUtils.SetActive( supporter._lbBan, false );

			// World boss decks ban every supporter slot whatever id it holds.
			if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.WORLDBOSS)
			{
				supporter._pItemSlot.SetOnlyIcon( ItemSlot.eSlotType.BAN, 0.5f );
				ObjectUtils.SetActive( supporter._lbBan, true );
				supporter._eState = Supporter.eSTATE.BAN;
				continue;
			}

			int serverID = _pTeamInfo.lsTeamBuff[i];
			MercenaryInfo buffInfo = InfoMgr.PTR.GetMercenaryInfo( serverID );

			// An id that resolves to a mercenary gives ENTERED, id 0 gives EMPTY, and any other id
			// InfoMgr cannot resolve gives LOCK. For example, lsTeamBuff [301, 0, 7] with only 301
			// resolvable gives ENTERED, EMPTY, LOCK.
			if( null != buffInfo )
			{
				supporter._pItemSlot.SetSlotMercenary( buffInfo );
				
				// _lbGrade receives the level text and _lbLevel the grade name; _lbLevel is
				// colored from the table's grade field when the row exists.
				supporter._lbGrade.text = string.Format( "LV.{0:0}", buffInfo.iLv );

				string gradeName = Const.GetGradeName( buffInfo.iGrade );
				supporter._lbLevel.text = gradeName;
				MercenaryTbl mercTbl = MercenaryTblMgr.PTR.Find( buffInfo.iTableId );
				if(null != mercTbl)	supporter._lbLevel.color = Const.GetGradeColor( mercTbl.iinfo_grade );
				
				supporter._eState = Supporter.eSTATE.ENTERED;
				ObjectUtils.SetActive( supporter._lbGrade, true );
				ObjectUtils.SetActive( supporter._lbLevel, true );
			}

			else if( serverID == 0 )
			{
				supporter._pItemSlot.SetOnlyIcon( ItemSlot.eSlotType.PLUS, 0.5f );
				supporter._eState = Supporter.eSTATE.EMPTY;
				ObjectUtils.SetActive( supporter._lbEmpty, true );
			}
			
			else
			{
				supporter._pItemSlot.SetOnlyIcon( ItemSlot.eSlotType.LOCK, 0.5f );
				supporter._eState = Supporter.eSTATE.LOCK;
				ObjectUtils.SetActive( supporter._lbLock, true );
			}
		}
	}

	void ShowBuySuppoterSlotPopup()
	{
		// UpdateUI is handed to the popup as its callback.
		_pBuySuppoterSlotPopup.show( UpdateUI );
	}

	void OnClickSuppoterSlot( GameObject go )
	{
		// Every supporter click first clears all highlights and the info area, and world boss
		// decks stop there.
		SetDeactiveAllSelectedSlot();
		ClearCharacterInfo();

		if(_iTeamDeckType == NetData.UTYPE_INFO_TEAM.WORLDBOSS)
		{
			return;
		}

		Supporter supporter = null;
		MercenaryInfo suppoterInfo = null;

		switch( go.name )
		{
		case "Supporter1st":
			supporter = _arrSupporter[0];
			suppoterInfo = _pSuppoterInfo1;
			_eSelectedSlot = eSELECTED_SLOT.SUPPOTER_1_SLOT;
			break;
		case "Supporter2st":
			supporter = _arrSupporter[1];
			suppoterInfo = _pSuppoterInfo2;
			_eSelectedSlot = eSELECTED_SLOT.SUPPOTER_2_SLOT;
			break;
		case "Supporter3st":
			supporter = _arrSupporter[2];
			suppoterInfo = _pSuppoterInfo3;
			_eSelectedSlot = eSELECTED_SLOT.SUPPOTER_3_SLOT;
			break;
		}

		// LOCK opens the purchase popup. ENTERED highlights the slot and shows its skill. EMPTY
		// highlights it and opens the BUFF list, which works because _eSelectedSlot was set just
		// above.
		if( supporter._eState == Supporter.eSTATE.LOCK )
		{
			ClearCharacterInfo();
			ShowBuySuppoterSlotPopup();
		}
		else if( supporter._eState == Supporter.eSTATE.ENTERED )
		{
			supporter._pItemSlot.SetSelected( true, 0 );
			// 지원 스킬 설명
			SetSuppoterSkill( suppoterInfo );
		}
		else
		{
			supporter._pItemSlot.SetSelected( true, 0 );
			ShowTeamSelectedPopup();
		}
	}

	void SetDeactiveAllSelectedSlot()
	{
		// Removes the highlight from all six item slots: transformer, two mercenaries and three
		// supporters.
		_pTransformerSlot.SetSelected( false, 0 );
		_pMercenarySlot1.SetSelected( false, 0 );
		_pMercenarySlot2.SetSelected( false, 0 );
		_arrSupporter[0]._pItemSlot.SetSelected( false, 0 );
		_arrSupporter[1]._pItemSlot.SetSelected( false, 0 );
		_arrSupporter[2]._pItemSlot.SetSelected( false, 0 );
	}

	void SelectedBuff(int serverId)
	{
		// Picking a mercenary already used as a team buff removes it; any other pick is entered
		// into the selected supporter slot.
		if(CheckUseTeamBuff(serverId))
		{
			RequestRemoveSuppoter(serverId);
		}
		else
		{
			RequestEnterSuppoter(serverId);
		}
	}

	bool CheckUseTeamBuff(int serverId)
	{
		TeamInfo teamInfo = _pTeamInfo;

		// Compares the id against all three team-buff ids of the loaded team.
		foreach(int _serverID in teamInfo.lsTeamBuff)
		{
			if(serverId == _serverID)
				return true;
		}

		return false;
	}

	// 팀버프를 해제하는건 Scene을 옮기지 않고 즉시 처리 되야 한다.
	void RequestRemoveSuppoter(int serverId)
	{
		// Team-buff slots are numbered 1 to 3 in these requests, and sending mercenary id 0
		// empties that slot. An id held by the second supporter sends index 2 with id 0; an id
		// matching none stays at index 0.
		int teamBuffIndex = 0;
		
		if(_pSuppoterInfo1 != null && _pSuppoterInfo1.iServerId == serverId)
		{
			teamBuffIndex = 1;
		}
		else if(_pSuppoterInfo2 != null &&  _pSuppoterInfo2.iServerId == serverId)
		{
			teamBuffIndex = 2;
		}
		else if(_pSuppoterInfo3 != null && _pSuppoterInfo3.iServerId == serverId)
		{
			teamBuffIndex = 3;
		}
		
		LobbyUIController.Inst.mLoading.show();
		
		if( _iTeamDeckType == NetData.UTYPE_INFO_TEAM.PVP)
		{
			// Removal and entry share _CbResultEnterSuppoter for the reply.
			NetworkMain.Instance.EquipMercenaryForPVPTeamBuff( teamBuffIndex , 0 , _CbResultEnterSuppoter);
		}

		else
		{
			NetworkMain.Instance.EquipMercenaryForTeamBuff(_iTeamDeckType , teamBuffIndex , 0 , _CbResultEnterSuppoter);
		}
	}

	void RequestEnterSuppoter(int serverId)
	{
		int teamBuffIndex = 0;

		// The 1-based slot index comes from the selected supporter slot, so SUPPOTER_2_SLOT gives
		// 2. Any other selection leaves 0.
		switch(_eSelectedSlot)
		{
		case eSELECTED_SLOT.SUPPOTER_1_SLOT:
			teamBuffIndex = 1;
			break;
		
		case eSELECTED_SLOT.SUPPOTER_2_SLOT:
			teamBuffIndex = 2;
			break;
		
		case eSELECTED_SLOT.SUPPOTER_3_SLOT:
			teamBuffIndex = 3;
			break;
		}
		
		LobbyUIController.Inst.mLoading.show();
		
		if( _iTeamDeckType == NetData.UTYPE_INFO_TEAM.PVP)
		{
			NetworkMain.Instance.EquipMercenaryForPVPTeamBuff( teamBuffIndex , serverId , _CbResultEnterSuppoter);
		}

		else
		{
			NetworkMain.Instance.EquipMercenaryForTeamBuff(_iTeamDeckType, teamBuffIndex , serverId , _CbResultEnterSuppoter);
		}
	}

	void _CbResultEnterSuppoter(int Result, object Team)
	{
		LobbyUIController.Inst.mLoading.hide();
		Networks.Log("_CbTemChange result : " + Result);
		
		// Follows the other callbacks: a localized error on a nonzero result, otherwise store the
		// returned team and redraw.
		if(Result != 0)
		{
			string text = Localize.Get( ((eSE_TYPE)Result).ToString() );
			LobbyUIController.Inst.showMsgWithBtn( text, null );

			// nack
			return;
		}
		
		// Ok
		InfoMgr.PTR.UpdateTeam((TeamInfo)Team);
		UpdateUI();
	}

	void SetSuppoterSkill( MercenaryInfo suppoterInfo )
	{
		// 용병 정보 대신 지원 스킬 설명을 표시
		ObjectUtils.SetActive( _goStatus, false );
		// Replaces the stats with supporter information. The stats block is hidden, and the skill
		// block is shown only for a non-null supporter.
		SetActiveChangeButton();

		if( null == suppoterInfo )		ObjectUtils.SetActive( _goSuppoterSkill, false );
		else							ObjectUtils.SetActive( _goSuppoterSkill, true );

		// A null supporter empties the icon, name and skill text and returns.
		if(suppoterInfo == null)
		{
			_pCharacterSlot.ClearAll();
			_lbCharacterName.text = string.Empty;
			_lbSuppotSkill.text = string.Empty;
			return;
		}

		MercenaryTbl tbl = MercenaryTblMgr.PTR.Find( suppoterInfo.iTableId );
		// A missing mercenary or skill row returns early, leaving earlier skill text in place.
		if(tbl == null)
		{
			return;
		}

		_pCharacterSlot.SetSlotMercenary( suppoterInfo );
		// 설명
		string szName;
		StringMgr.PTR.GetMonsterStr( tbl.i_id, 0, out szName );
		_lbCharacterName.text = szName;
		_lbCharacterName.color = Const.GetGradeColor( tbl.iinfo_grade );
				
		SkillTbl skill = SkillTblMgr.PTR.Find(tbl.iskill_teambuff);
		if(null == skill)
		{
			return;
		}
						
		string statusHeroName = string.Empty;
		float valueHero = 0f;
		string statusMercName = string.Empty;
		float valueMerc = 0f;

		// Only the first nonzero hero stat in this fixed order is used: hp, physical attack,
		// physical defence, magic attack, magic defence, dodge, critical rate, critical damage.
		// The block below picks the mercenary-side stat in the same order.
		if(skill.fh_status_hp != 0f)
		{
			statusHeroName = Localize.Get("txt_health_point");
			valueHero = skill.fh_status_hp;
		}
		else if(skill.fh_status_attack_physical != 0f)
		{
			statusHeroName = Localize.Get("txt_physical_attack");
			valueHero = skill.fh_status_attack_physical;
		}
		else if(skill.fh_status_defense_physical != 0)
		{
			statusHeroName = Localize.Get("txt_physical_defence");
			valueHero = skill.fh_status_defense_physical;
		}
		else if(skill.fh_status_attack_magic != 0)
		{
			statusHeroName = Localize.Get("txt_magic_attack");
			valueHero = skill.fh_status_attack_magic;
		}
		else if(skill.fh_status_defense_magic != 0)
		{
			statusHeroName = Localize.Get("txt_magic_defence");
			valueHero = skill.fh_status_defense_magic;
		}
		else if(skill.fh_status_dodge != 0)
		{
			statusHeroName = Localize.Get("txt_dodge_rate");
			valueHero = skill.fh_status_dodge;
		}
		else if(skill.fh_status_critical_rate != 0)
		{
			statusHeroName = Localize.Get("txt_critical_rate");
			valueHero = skill.fh_status_critical_rate;
		}
		else if(skill.fh_status_critical_damage != 0)
		{
			statusHeroName = Localize.Get("txt_critical_damage");
			valueHero = skill.fh_status_critical_damage;
		}

		//----------------
		if(skill.fm_status_hp != 0)
		{
			statusMercName = Localize.Get("txt_health_point");
			valueMerc = skill.fm_status_hp;
		}
		else if(skill.fm_status_attack_physical != 0f)
		{
			statusMercName = Localize.Get("txt_physical_attack");
			valueMerc = skill.fm_status_attack_physical;
		}
		else if(skill.fm_status_defense_physical != 0)
		{
			statusMercName = Localize.Get("txt_physical_defence");
			valueMerc = skill.fm_status_defense_physical;
		}
		else if(skill.fm_status_attack_magic != 0)
		{
			statusMercName = Localize.Get("txt_magic_attack");
			valueMerc = skill.fm_status_attack_magic;
		}
		else if(skill.fm_status_defense_magic != 0)
		{
			statusMercName = Localize.Get("txt_magic_defence");
			valueMerc = skill.fm_status_defense_magic;
		}
		else if(skill.fm_status_dodge != 0)
		{
			statusMercName = Localize.Get("txt_dodge_rate");
			valueMerc = skill.fm_status_dodge;
		}
		else if(skill.fm_status_critical_rate != 0)
		{
			statusMercName = Localize.Get("txt_critical_rate");
			valueMerc = skill.fm_status_critical_rate;
		}
		else if(skill.fm_status_critical_damage != 0)
		{
			statusMercName = Localize.Get("txt_critical_damage");
			valueMerc = skill.fm_status_critical_damage;
		}

		string skillDescription = string.Empty;

		string translationHero = Localize.Get( "txt_hero" );
		string translationMercenary = Localize.Get( "txt_mercenary" );
		string translationUp = Localize.Get( "txt_increase" );
		
		// The hero stat wins when its value is nonzero, and the mercenary text is used only
		// otherwise, so one line is shown. For example, fh_status_attack_physical 5 gives the
		// localized hero, stat-name and increase words inside the first NGUI color tag, then "5%"
		// inside the second.
		if(statusHeroName != null && valueHero != 0)
		{
			skillDescription = string.Format("[B9C4D3]{0} {1} {2}[-] [3CD717]{3}%[-] ", 
			                                 translationHero, statusHeroName, translationUp, valueHero);
		}
		
		else if(statusMercName != null && valueMerc != 0)
		{
			skillDescription = string.Format("[B9C4D3]{0} {1} {2}[-] [3CD717]{3}%[-] ", 
			                                 translationMercenary, statusMercName,translationUp, valueMerc);
		}
		
		_lbSuppotSkill.text = string.Format( skillDescription );
	}

	void CalcSuppoterStatus()
	{
		// Recalculates team-buff stats for the current deck on the hero and both mercenaries,
		// skipping any that are null; the transformer is not included.
		TeamInfo teamInfo = _pTeamInfo;

		if(null == teamInfo)
			return;
	
		if( _pHeroInfo != null)
		{
			_pHeroInfo.SetCalcTeamBuffStats(_iTeamDeckType );
		}
		if(_pMercenaryInfo1 != null)
		{
			_pMercenaryInfo1.SetCalcTeamBuffStats(_iTeamDeckType);
		}
		if(_pMercenaryInfo2 != null)
		{
			_pMercenaryInfo2.SetCalcTeamBuffStats(_iTeamDeckType);
		}
	}

	void SetActiveChangeButton()
	{
		// The button is dimmed exactly when no slot is selected. Each info-area setter calls this,
		// so the dim follows _eSelectedSlot.
		if(_eSelectedSlot == eSELECTED_SLOT.NONE)
			ObjectUtils.SetActive(_spDimBtnChange, true);
		else 
			ObjectUtils.SetActive(_spDimBtnChange, false);
	}
	
	void SetMoveNotice()
	{
		// Acts only when InitSelectedTeamDeck activated the notice, that is, on arrival from a
		// content screen. Deck types without a case, such as infinity, pass an empty message.
		if(_pMoveNotice.gameObject.activeSelf == false)
			return;
		
		string message = string.Empty;
		
		switch(_iTeamDeckType)
		{
			case NetData.UTYPE_INFO_TEAM.WORLDBOSS:	message = Localize.Get("msg_notice_worldboss_teamset");break;
			case NetData.UTYPE_INFO_TEAM.PVP:		message = Localize.Get("msg_notice_pvp_teamset");break;
			case NetData.UTYPE_INFO_TEAM.PVE:		message = Localize.Get("msg_notice_story_teamset");break;
			case NetData.UTYPE_INFO_TEAM.FARM:		message = Localize.Get("msg_notice_farm_teamset");break;
		}

		_pMoveNotice.SetNoticeMessege(message, 0);
		ObjectUtils.SetActive(_pMoveNotice, true);
	}
}
