/*
 * Drives the result popup shown after a world-map stage is cleared. show() collects the current
 * stage, hero and mercenary data, fills the character slots, and sends the matching clear request
 * for a tutorial, cheat, daily, special or normal stage. The reply callback parses the packet in a
 * fixed order and writes account, item and world-map state into InfoMgr. It then starts the
 * ShowAnim coroutine, which reveals the stars, experience bars, rewards and buttons in timed steps
 * and waits while a level-up panel is open. Button clicks return to the lobby or world map, or
 * request a replay or the next stage, and _cbDungeonEnter loads that stage.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;
using Epic;

/**
 * 월드맵 Step 인 스테이지를 완료(Clear) 하였을 때 표시되는 Popup이다. 
 */
public class StageClearPopup : BaseBehaviour
{	
	// 미리 위치되어 있는 GameObject의 참조값들
	private GameObject _goFirstBase;
	/// <summary>
	/// Panel root that ShowAnim activates after the first banner is hidden; it holds the stars,
	/// experience and reward sections.
	/// </summary>
	private GameObject _goBaseBg;
	/// <summary>
	/// Set only by ShowUserLevelUpPopup and stays null when the account did not level up, so
	/// ShowAnim shows the panel only when it exists.
	/// </summary>
	private GameObject _goUserLvPanel;
	private GameObject _goStar1;
	private GameObject _goStar2;
	private GameObject _goStar3;
	/// <summary>
	/// Number of cleared mission conditions (0 to 3) for the stage just played; set only by
	/// _cbStageClear, and ShowAnim shows one star per point.
	/// </summary>
	private int	_iStarCnt = 0;
	/// <summary>
	/// Empty star frames; hidden for daily and special dungeons, which show _goTxtClear instead of
	/// stars.
	/// </summary>
	private GameObject _goBgStars;
	private GameObject _goTxtClear;
	/// <summary>
	/// Hidden by ShowAnim for daily dungeons, together with the next-stage button.
	/// </summary>
	private GameObject _goBtnWorldmap;


	/// <summary>
	/// Section showing the account level and the experience gained; its labels are filled by the
	/// clear callbacks before it fades in.
	/// </summary>
	private GameObject _goAccountExp;
	private UILabel _lbAccountLevel;
	private UILabel _lbAccountExp;

	/// <summary>
	/// Section holding the hero slot and five mercenary slots. The first
	/// NUM_FORMATION_TEAM_MERCENARY slots are for party mercenaries and the support mercenaries
	/// follow them.
	/// </summary>
	private GameObject _goCharacterExp;
	private CharacterSlot _pHeroIcon;
	private CharacterSlot[] _arrMercIcons = 
		new CharacterSlot[5];	// 영웅과 용병(5명)의 아이콘 및 Exp 표시용 UI들
	
	// 보상 아이템 슬롯 및 명칭들 표시용 UI 참조 (아래 7줄)
	private GameObject _goReward;
	private UIGrid _gdSlots;
	/// <summary>
	/// Four reward slots built at runtime under the grid. Index 3 is always overwritten with the
	/// stage's gold reward after the server items are placed.
	/// </summary>
	private ItemSlot[] _arrRewardItems = new ItemSlot[4];
	private UILabel[] _arrRewardNames = new UILabel[4];

	/// <summary>
	/// Extra reward slot filled from InfoMgr.PTR.BoxInfo by SetImpReward; its frame is hidden when
	/// there is no treasure.
	/// </summary>
	private ItemSlot _pImpRewardSlot;
	private UILabel _lbImpRewardName;
	private UISprite _spImpRewardFrame;

	private GameObject _goButtons;
	private GameObject _goTutorialButtonSet;

	/// <summary>
	/// Its active state is set in show() and read by ShowAnim to shift the button row left by 100
	/// units when it is visible.
	/// </summary>
	private GameObject _btnNexStage;
		
	private GameObject _goSceneMgr;	// sendMessage("SmExitStage")용
	
	/// <summary>
	/// Table row of the stage just cleared. Almost every method reads it, so SetInfoData must have
	/// set it before the request and click handlers run.
	/// </summary>
	private StageTbl _pStageTbl = null;
	/// <summary>
	/// Theme index of the cleared stage, 1-based, because UpdateEnterCount indexes lsTheme with
	/// _iThemeIdx - 1. Zero makes SetInfoData stop before reading team data.
	/// </summary>
	private int _iThemeIdx = 0;

	private TeamInfo _pTeamInfo = null;
	private HeroInfo _pHeroInfo = null;
	/// <summary>
	/// Party mercenaries read from the story team. SetInfoData fills only indices 0 and 1, and null
	/// entries are skipped everywhere.
	/// </summary>
	private MercenaryInfo[] _arrMercInfos = 
		new MercenaryInfo[Config.NUM_FORMATION_TEAM_MERCENARY];
	/// <summary>
	/// Support mercenaries read from the story team's buff list; their slots come after the party
	/// slots in _arrMercIcons.
	/// </summary>
	private MercenaryInfo[] _arrBuffInfos = 
		new MercenaryInfo[3];	
	
	/// <summary>
	/// Hero data read from the clear reply, used by UpdateHeroInfo as the target for the experience
	/// bar animation.
	/// </summary>
	private HeroInfo _pCurrHeroInfo = null;
	/// <summary>
	/// Mercenary data from the clear reply, matched to the local infos by iServerId in
	/// UpdateMercenaryInfo.
	/// </summary>
	private List<MercenaryInfo> _lsCurrMercInfo= null;

	// 영웅 Exp, 유저 Exp update시 Exp bar의 이동이 종료된 후, 표시되게 되는 레벨업 UI 연출 용도
	private bool _isUseLvUp = false;

	// 클리어 연출 이펙트 1개
	private GameObject _goClearEffect = null;
    /// <summary>
    /// Background sprite faded in by ShowAnim when the base panel appears.
    /// </summary>
    private GameObject _goBg = null;
	/// <summary>
	/// Star effects, one per star and in the order of the StarFx children found in onCreate.
	/// </summary>
	private GameObject[] _fxStar = new GameObject[3];

    /// <summary>
    /// Set by RequestStageClear to decide how MakeRewardItems reads the item counts in the reply.
    /// </summary>
    private enum eDungeonType
	{
		NORMAL,
		DAILY,
		SPECIAL,
	}

	/// <summary>
	/// Stage that _cbDungeonEnter loads: the current stage for a replay, or the next table id for
	/// the next-stage button.
	/// </summary>
	private int _iPlayStageId = 0;

	private eDungeonType _eDungeonType;

	/**
	 * 정산 결과를 받은 후, 결과 연출을 시작한다. 
	 */
	private void ShowResultAnim()
	{
		// The coroutine is started by name, so ShowAnim must keep its name and take no arguments.
		StartCoroutine("ShowAnim");
	}

	/// <summary>
	/// Timed reveal: the banner shows for 2 s, then the base, the stars or clear text, account exp,
	/// an optional level-up panel, character exp, rewards and the buttons. The star branch adds 0.9
	/// s of waits even when no star is earned. The coroutine does not go on past the level-up step
	/// until UserLevelUpPanelOkEvent clears _isUseLvUp.
	/// </summary>
	IEnumerator ShowAnim()
	{
		ObjectUtils.SetActive(_goFirstBase, true);
		
		yield return new WaitForSeconds(2.0f);
		
		ObjectUtils.SetActive(_goFirstBase, false);
		
		yield return new WaitForSeconds(0.5f);
		
		ObjectUtils.SetActive(_goBaseBg, true);
		ActionUI.ActionAlphaOn(_goBg, 0.5f);
		
		yield return new WaitForSeconds(0.5f);
		
		// Daily and both kinds of special dungeon have no mission stars, so they show only the
		// clear text.
		if (WorldmapManager.IsHighSpecialDungeon(_pStageTbl.i_id) == true ||
		    WorldmapManager.IsLowSpecialDungeon(_pStageTbl.i_id) == true ||
		    WorldmapManager.IsDailyDungeon(_pStageTbl.i_id) == true)
		{
			ObjectUtils.SetActive(_goBgStars, false);
			ObjectUtils.SetActive(_goTxtClear, true);
		}
		else
		{
			ObjectUtils.SetActive(_goBgStars, true);
			
			// Each threshold shows one more star; for example _iStarCnt 2 lights stars 1 and 2 and
			// leaves star 3 hidden, with 0.3 s between the steps.
			if (_iStarCnt >= 1)
			{
				ObjectUtils.SetActive(_goStar1, true);
				ObjectUtils.SetActive(_fxStar[0], true);
				ActionUI.ActionScaleToOne(_goStar1, 0.1f);
			}
			
			yield return new WaitForSeconds(0.3f);
			
			if (_iStarCnt >= 2)
			{
				ObjectUtils.SetActive(_goStar2, true);
				ObjectUtils.SetActive(_fxStar[1], true);
				ActionUI.ActionScaleToOne(_goStar2, 0.1f);
			}
			
			yield return new WaitForSeconds(0.3f);
			
			if (_iStarCnt >= 3)
			{
				ObjectUtils.SetActive(_goStar3, true);
				ObjectUtils.SetActive(_fxStar[2], true);
				ActionUI.ActionScaleToOne(_goStar3, 0.1f);
			}
			
			yield return new WaitForSeconds(0.3f);
		}
		
		ObjectUtils.SetActive(_goAccountExp, true);
		ActionUI.ActionAlphaOn(_goAccountExp, 0.2f);
		
		yield return new WaitForSeconds(0.4f);
		
		if (_goUserLvPanel != null)
		{
			ObjectUtils.SetActive(_goUserLvPanel, true);
			SoundSpeaker.Inst.Play("Sound/UI/sound_user_levelup");
		}
		
		// Waits frame by frame until the level-up panel's OK button calls UserLevelUpPanelOkEvent;
		// without a level-up the flag is already false.
		while (_isUseLvUp == true)
		{
			yield return null;
		}
		
		yield return new WaitForSeconds(0.3f);
		
		ObjectUtils.SetActive(_goCharacterExp, true);
		ActionUI.ActionAlphaOn(_goCharacterExp, 0.2f);
		
		// The bars are animated only now, so the player sees the experience filling after the
		// section has faded in.
		UpdateHeroInfo(_pCurrHeroInfo);
		UpdateMercenaryInfo(_lsCurrMercInfo);
		
		yield return new WaitForSeconds(0.8f);
		
		ObjectUtils.SetActive(_goReward, true);
		ActionUI.ActionAlphaOn(_goReward, 0.2f);
		
		yield return new WaitForSeconds(0.4f);
		
		// During an event tutorial or an unfinished relay tutorial only the tutorial button set
		// appears, and the method ends before the normal buttons are shown.
		if (TutorialMgr.PTR.CheckOpenEventTutorial(InfoMgr.PTR._kAccountInfo.iAccountLv) == true ||
		    (TutorialMgr.PTR.CheckIsRelayTutorial() == true && TutorialMgr.PTR.GetTutorialGroup() != TutorialOrder.End))
		{
			ObjectUtils.SetActive(_goTutorialButtonSet, true);
			ActionUI.ActionAlphaOn(_goTutorialButtonSet, 0.2f);
			yield break;
		}
		
		ObjectUtils.SetActive(_goButtons, true);
		ActionUI.ActionAlphaOn(_goButtons, 0.2f);
		
		// Moves the row so it stays centred: x -100 with the next-stage button shown, x 0 without
		// it.
		if (_btnNexStage.activeSelf == true)
		{
			_goButtons.transform.localPosition = new Vector3(-100f, -301.62f, 0f);
		}
		else
		{
			_goButtons.transform.localPosition = new Vector3(0f, -301.62f, 0f);
		}
		
		// Daily dungeons keep only the lobby and replay paths, so the world-map and next-stage
		// buttons are hidden after the row appears.
		if (WorldmapManager.IsDailyDungeon(_pStageTbl.i_id) == true)
		{
			ObjectUtils.SetActive(_goBtnWorldmap, false);
			ObjectUtils.SetActive(_btnNexStage, false);
		}
	}

	/// <summary>
	/// Finds the prefab children by path and builds the slots once. Every path must exist in the
	/// prefab, since GetComponent is called straight on the lookup result.
	/// </summary>
	protected override void onCreate()
	{
		base.onCreate();

		_goFirstBase = Utils.GetGameObject(obj, "FirstBase");
		_goBaseBg = Utils.GetGameObject(obj, "Base");
		_goStar1 = Utils.GetGameObject(obj, "spStar1");
		_goStar2 = Utils.GetGameObject(obj, "spStar2");
		_goStar3 = Utils.GetGameObject(obj, "spStar3");
		_goBgStars = Utils.GetGameObject(obj, "StarBgs");
		_goTxtClear = Utils.GetGameObject(obj, "spTxtClear");
		_goBtnWorldmap = Utils.GetGameObject(obj, "Buttons/btnWorldmap");


		_goAccountExp = Utils.GetGameObject(obj, "AccountExp");
		_lbAccountLevel = Utils.GetGameObject(_goAccountExp, "lbLevel").GetComponent<UILabel>();
		_lbAccountExp = Utils.GetGameObject(_goAccountExp, "lbExp").GetComponent<UILabel>();

		_goBg = Utils.GetGameObject(obj, "Base/spBase");
		
		_goCharacterExp = Utils.GetGameObject(obj, "CharacterExp");
		GameObject go = Utils.GetGameObject(_goCharacterExp, "Slots/Hero");
		_pHeroIcon = new CharacterSlot(go);
		
		go = Utils.GetGameObject(_goCharacterExp, "Slots/Merc1");
		_arrMercIcons[0] = new CharacterSlot(go);
		go = Utils.GetGameObject(_goCharacterExp, "Slots/Merc2");
		_arrMercIcons[1] = new CharacterSlot(go);
		go = Utils.GetGameObject(_goCharacterExp, "Slots/Merc3");
		_arrMercIcons[2] = new CharacterSlot(go);
		go = Utils.GetGameObject(_goCharacterExp, "Slots/Merc4");
		_arrMercIcons[3] = new CharacterSlot(go);
		go = Utils.GetGameObject(_goCharacterExp, "Slots/Merc5");
		_arrMercIcons[4] = new CharacterSlot(go);
		
		_goReward = Utils.GetGameObject (obj, "Reward");
		_gdSlots = Utils.GetGameObject (_goReward, "Slots").GetComponent<UIGrid>();
		
		// Each reward slot starts as an empty icon so unused slots still show a frame.
		for (int i = 0; i < _arrRewardItems.Length; i++)
		{
			_arrRewardItems[i] = ItemSlot.GetObject(_gdSlots.transform, 0.4f);
			_arrRewardItems[i].SetOnlyIcon(ItemSlot.eSlotType.EMPTY, 0.6f);
		}
		
		_arrRewardNames[0] = Utils.GetGameObject(_goReward, "Labels/lbRewardName1").GetComponent<UILabel>();
		_arrRewardNames[1] = Utils.GetGameObject(_goReward, "Labels/lbRewardName2").GetComponent<UILabel>();
		_arrRewardNames[2] = Utils.GetGameObject(_goReward, "Labels/lbRewardName3").GetComponent<UILabel>();
		_arrRewardNames[3] = Utils.GetGameObject(_goReward, "Labels/lbRewardName4").GetComponent<UILabel>();
		
		Transform tsImpRewardSlot = Utils.GetGameObject(_goReward, "ImpRewardSlotPivot").transform;
		
		_pImpRewardSlot = ItemSlot.GetObject(tsImpRewardSlot, 0.4f);
		_lbImpRewardName = Utils.GetGameObject(tsImpRewardSlot.gameObject, "lbRewardName").GetComponent<UILabel>();
		_spImpRewardFrame = Utils.GetGameObject(tsImpRewardSlot.gameObject, "spFrame").GetComponent<UISprite>();



		_goButtons = Utils.GetGameObject(obj, "Buttons");
		
		// Every direct child of Buttons shares OnClickEvent, which dispatches on the child's
		// GameObject name.
		foreach (Transform child in _goButtons.transform)
		{
			UIEventListener.Get(child.gameObject).onClick = OnClickEvent;
		}
		
		_goTutorialButtonSet = Utils.GetGameObject(obj, "TutorialButtonSet");
		
		go = Utils.GetGameObject(_goTutorialButtonSet, "btnReturnLobby");
		UIEventListener.Get(go).onClick = OnClickEvent;
		
		go = Utils.GetGameObject(obj, "StarFx");
		int i1 = 0;
		// Fills _fxStar in child order, so the StarFx children must be ordered star 1, 2, 3.
		foreach (Transform child1 in go.transform)
		{
			_fxStar[i1] = child1.gameObject;
			i1++;
		}

		_goClearEffect = Utils.GetGameObject(obj, "Effect/FX_StageClear");
		ObjectUtils.SetActive(_goClearEffect, true);

		_btnNexStage = Utils.GetGameObject(obj, "Buttons/btnNextStage");
	}

	/// <summary>
	/// Entry point; mgr receives the SmExitStage message when leaving. The order matters:
	/// SetInfoData loads the stage and team, SetIcons draws them, and RequestStageClear needs
	/// _pStageTbl. isCheat sends the cheat clear request instead of the normal one.
	/// </summary>
	public void show(GameObject mgr, bool isCheat = false)
	{
		_goSceneMgr = mgr;

		if (obj.activeSelf == false)
		{
			obj.SetActive(true);
		}

		if (OptionMgr.PTR._bActiveVibration == true)
		{
			Handheld.Vibrate();
		}

		SetInfoData();

		SetIcons();

		RequestStageClear(isCheat);

		int stageId = _pStageTbl.i_id;

		// Boss stages and high special dungeons offer no next stage, so the button is hidden;
		// every other stage shows it.
		bool isBossStage = WorldmapManager.GetIsBossStage(stageId);
		bool isHighDungeon = WorldmapManager.IsHighSpecialDungeon(stageId);

		if (isBossStage == true || isHighDungeon == true)
		{
			ObjectUtils.SetActive(_btnNexStage, false);
		}
		else
		{
			ObjectUtils.SetActive(_btnNexStage, true);
		}
	}

	/// <summary>
	/// Infinity-clear variant: it only activates the popup and vibrates, with no request and no
	/// animation.
	/// </summary>
	public void showInfinityClear()
	{
		if (obj.activeSelf == false)
		{
			obj.SetActive(true);
		}
		
		if (OptionMgr.PTR._bActiveVibration == true)
		{
			Handheld.Vibrate();
		}
	}

	/**
     *	현재 Stage의 정보와 현재 파티 및 지원 팀의 정보를 지역 변수에 저장한다. 
     */
	private void SetInfoData()
	{
		// 무한의 탑은 StageMgr.PTR._iStageId 가 최초 입장값, 즉 종료값과 같으므로 처리하면 안된다. 
		if (StageMgr.PTR.m_eStageType == StageMgr.eType.NORMAL)
		{
			// For NORMAL stages only, the current stage id gives the table row and theme; a
			// missing row or theme 0 returns before the team data is read.
			int curStageTblId = StageMgr.PTR._iStageId;
			_pStageTbl = StageTblMgr.PTR.Find(curStageTblId);
			
			if (_pStageTbl == null)
				return;
			
			_iThemeIdx = WorldmapManager.GetThemeSetStageId(curStageTblId);
			
			if (_iThemeIdx == 0)
			{	
				return;
			}
		}
		
		// With no team info the hero and mercenary fields keep their earlier values and SetIcons
		// skips what is null.
		_pTeamInfo = TeamMgr.PTR._pTeamInfo;
		
		if (_pTeamInfo == null)
		{
			return;
		}
		
		_pHeroInfo = InfoMgr.PTR.PlayHero();
		
		// 파티 용병 정보
		List<int> lsStoryTeamInfos = InfoMgr.PTR.GetStoryTeamInfo().lsMercenary;
		
		// Reads fixed indices 0 and 1 of the party list and 0 to 2 of the buff list, so the story
		// team lists must have at least that many entries. Ids with no mercenary info leave the
		// array entry unchanged.
		MercenaryInfo mercInfo0 = InfoMgr.PTR.GetMercenaryInfo(lsStoryTeamInfos[0]);
		
		if (mercInfo0 != null)
		{
			_arrMercInfos[0] = mercInfo0;
		}

		mercInfo0 = InfoMgr.PTR.GetMercenaryInfo(lsStoryTeamInfos[1]);
		
		if (mercInfo0 != null)
		{
			_arrMercInfos[1] = mercInfo0;
		}
		
		// 지원 용병 정보
		List<int> lsStoryTeamBuffInfos = InfoMgr.PTR.GetStoryTeamInfo().lsTeamBuff;
		
		MercenaryInfo mercInfo1 = InfoMgr.PTR.GetMercenaryInfo(lsStoryTeamBuffInfos[0]);
		
		if (mercInfo1 != null)
		{
			_arrBuffInfos[0] = mercInfo1;
		}
		
		mercInfo1 = InfoMgr.PTR.GetMercenaryInfo(lsStoryTeamBuffInfos[1]);
		
		if (mercInfo1 != null)
		{
			_arrBuffInfos[1] = mercInfo1;
		}
		
		mercInfo1 = InfoMgr.PTR.GetMercenaryInfo(lsStoryTeamBuffInfos[2]);
		
		if (mercInfo1 != null)
		{
			_arrBuffInfos[2] = mercInfo1;
		}
	}
	
	/**
	 * Stage Clear 정산용 프로토콜을 서버에 전송한다. 
	 */
	private void RequestStageClear(bool isCheat)
	{
		// 튜토리얼이면 골드도 마찬가지로 주기위해서 요청부에 처리
		TutorialMgr.PTR.C2SSendStageClearTutorialGroup();
		
		// The battle tutorial requests transformer info instead of a clear result; _CbTransInfo
		// then returns to the lobby without the result animation.
		if (InfoMgr.PTR.gameMode == GameMode.BATTLE_TUTORIAL)
		{
			NetworkMain.Instance.Character_RequestTransInformation(-1, _CbTransInfo);
			return;
		}
		
		if (isCheat == true)
		{
			_eDungeonType = eDungeonType.NORMAL;
			
			StageMgr.PTR._mbUiConnector.mLoading.show();
			NetworkMain.Instance.Stage_RequestStageClearCheat(_pStageTbl.i_id, _cbStageClear);
		}
		else
		{
			// Daily and both special dungeon kinds share cbDailyDungeonClear, because their
			// replies carry no theme data. Normal and cheat clears use _cbStageClear. Each branch
			// shows the loading indicator, which the callbacks hide.
			if (WorldmapManager.IsDailyDungeon(_pStageTbl.i_id) == true)
			{
				_eDungeonType = eDungeonType.DAILY;
				
				StageMgr.PTR._mbUiConnector.mLoading.show();
				NetworkMain.Instance.Stage_RequestDailyClear(_pStageTbl.i_id, cbDailyDungeonClear);
			}
			else if(WorldmapManager.IsHighSpecialDungeon(_pStageTbl.i_id) == true)
			{
				_eDungeonType = eDungeonType.SPECIAL;
				
				StageMgr.PTR._mbUiConnector.mLoading.show();
				NetworkMain.Instance.Stage_RequestSpecialClear(_pStageTbl.i_id, cbDailyDungeonClear);
			}
			else if(WorldmapManager.IsLowSpecialDungeon(_pStageTbl.i_id) == true)
			{
				_eDungeonType = eDungeonType.SPECIAL;
				
				StageMgr.PTR._mbUiConnector.mLoading.show();
				NetworkMain.Instance.Stage_RequestSpecialClear(_pStageTbl.i_id, cbDailyDungeonClear);
			}
			else
			{
				_eDungeonType = eDungeonType.NORMAL;
				
				StageMgr.PTR._mbUiConnector.mLoading.show();
				NetworkMain.Instance.Stage_RequestStageClear(_pStageTbl.i_id, _cbStageClear);
			}
		}
	}
	
	/// <summary>
	/// Switches the game mode back to OUT_GAME, waits 3 s, then loads the lobby home screen.
	/// </summary>
	IEnumerator TutorialClear()
	{
		// 전투 튜토리얼 체크
		InfoMgr.PTR.gameMode = GameMode.OUT_GAME;
		
		yield return new WaitForSeconds(3.0f);
		
		ReturnLobby();
	}
	
	// stage clear 정산결과 받음. 
	private void _cbStageClear(int result, ByteArray packet)
	{
		// Hides the loading indicator first so it is also cleared on an error. An error shows a
		// localized message whose button returns to the lobby.
		StageMgr.PTR._mbUiConnector.mLoading.hide();
		
		Networks.Log("_cbClearStage result : " + ((eSE_TYPE)result).ToString());
		
		if (result != (int)eSE_TYPE.eSE_OK)
		{
			string s = Networks.Msg.Get(((eSE_TYPE)result).ToString());
			StageMgr.PTR._mbUiConnector.MsgBox.showWithButton(s, ReturnLobby);
			
			return;
		}
		
		// 작은 정산 표시를 위해서 기존 account level, exp 정보를 직접가져온다. 
		Message msg = new Message(packet);

		int iAccountLv;
		msg.Read(out iAccountLv);

		int iAccountExp;
		msg.Read(out iAccountExp);

		// The old level is saved before the overwrite so the level-up panel can show old and new
		// levels.
		int iPrevAccountLv = InfoMgr.PTR._kAccountInfo.iAccountLv;
		InfoMgr.PTR._kAccountInfo.iAccountLv = iAccountLv;
		InfoMgr.PTR._kAccountInfo.iAccountExp = iAccountExp;

		_lbAccountLevel.text = string.Format("LV.{0}", iAccountLv);
		// The label shows the table's reward exp, not a difference between the old and new values.
		_lbAccountExp.text = string.Format("EXP+{0}", _pStageTbl.iRewardAccountExp);

		int iStamina;
		Nettention.Proud.Marshaler.Read(msg, out iStamina);
		InfoMgr.PTR._kAccountInfo.iStamina = iStamina;

		int iStmRevTime;
		Nettention.Proud.Marshaler.Read(msg, out iStmRevTime);
		Timer.PTR._iStaminaRecoveryTime = iStmRevTime;
		
		int iPlayPoint;
		Nettention.Proud.Marshaler.Read(msg, out iPlayPoint);
		InfoMgr.PTR._kAccountInfo.iPlayPoint = iPlayPoint;
		
		int iBaseGold;
		msg.Read(out iBaseGold);
		InfoMgr.PTR._kAccountInfo.iGold = iBaseGold;
		
		// 해당 Stage에 있는 보상 아이템 정보 표시용 
		List<ItemInfo> lsRewardItems;
		Epic.Marshaler.Read(msg, out lsRewardItems);
		MakeRewardItems(lsRewardItems);
		
		// 경험치 바 update전 정보, 참조값으로만 사용한다. 
		Epic.Marshaler.Read(msg, out _pCurrHeroInfo);
		Epic.Marshaler.Read(msg, out _lsCurrMercInfo);
		
		// 방금 플레이한 stage에 대한 별갯수 표시 준비
		StageInfo pPlayedStage;	// 이번에 게임을 플레이 했던 스테이지 정보 
		Epic.Marshaler.Read(msg, out pPlayedStage);
		// Each mission flag adds one; for example flags 1, 0 and 1 give _iStarCnt 2.
		_iStarCnt = pPlayedStage.bMissionCondition1 +
			pPlayedStage.bMissionCondition2 +
			pPlayedStage.bMissionCondition3;
		
		// 방금 플레이한 stage가 속한 theme에 대한 정보 update 
		ThemeInfo pPlayedThemeInfo;
		Epic.Marshaler.Read(msg, out pPlayedThemeInfo);
		
		//	update wolrdmap info
		InfoMgr.PTR._pWorldmapInfo.UpdateThemeInfo(_iThemeIdx, pPlayedThemeInfo);
		InfoMgr.PTR._pWorldmapInfo.UpdateStageInfo(_iThemeIdx, pPlayedStage);
		
		byte iLvUP = 0;
		Nettention.Proud.Marshaler.Read(msg, out iLvUP);
		
		// The item id and amount follow only when the level-up byte is non-zero; reading them
		// otherwise would go past the packet data.
		if (iLvUP > 0)
		{
			int itemId;
			Nettention.Proud.Marshaler.Read(msg, out itemId);
			int amount;
			Nettention.Proud.Marshaler.Read(msg, out amount);
			
			ShowUserLevelUpPopup(itemId, amount, iPrevAccountLv, iAccountExp);
		}
		
		ShowResultAnim();

		InfoMgr.PTR.NotifyPowerUpdated();
	}
	
	/// <summary>
	/// Same flow as _cbStageClear for daily and special dungeons, but the reply has no theme info
	/// and the stage info is read without changing _iStarCnt or the world map. The read order must
	/// match what the server writes.
	/// </summary>
	private void cbDailyDungeonClear(int result, ByteArray packet)
	{
		StageMgr.PTR._mbUiConnector.mLoading.hide();
		
		Networks.Log("_cbClearStage result : " + ((eSE_TYPE)result).ToString());
		
		if (result != (int)eSE_TYPE.eSE_OK)
		{
			string s = Networks.Msg.Get(((eSE_TYPE)result).ToString());
			StageMgr.PTR._mbUiConnector.MsgBox.showWithButton(s, ReturnLobby);
			
			return;
		}
		
		// 작은 정산 표시를 위해서 기존 account level, exp 정보를 직접가져온다. 
		Message msg = new Message(packet);
		
		int iAccountLv;
		msg.Read(out iAccountLv);
		
		int iAccountExp;
		msg.Read(out iAccountExp);
		
		int iPrevAccountLv = InfoMgr.PTR._kAccountInfo.iAccountLv;
		InfoMgr.PTR._kAccountInfo.iAccountLv = iAccountLv;
		InfoMgr.PTR._kAccountInfo.iAccountExp = iAccountExp;
		
		_lbAccountLevel.text = string.Format("LV.{0}", iAccountLv);
		_lbAccountExp.text = string.Format("EXP+{0}", _pStageTbl.iRewardAccountExp);
		
		int iStamina;
		Nettention.Proud.Marshaler.Read(msg, out iStamina);
		InfoMgr.PTR._kAccountInfo.iStamina = iStamina;
		
		int iStmRevTime;
		Nettention.Proud.Marshaler.Read(msg, out iStmRevTime);
		Timer.PTR._iStaminaRecoveryTime = iStmRevTime;
		
		int iPlayPoint;
		Nettention.Proud.Marshaler.Read(msg, out iPlayPoint);
		InfoMgr.PTR._kAccountInfo.iPlayPoint = iPlayPoint;
		
		int iBaseGold;
		msg.Read(out iBaseGold);
		InfoMgr.PTR._kAccountInfo.iGold = iBaseGold;
		
		// 해당 Stage에 있는 보상 아이템 정보 표시용 
		List<ItemInfo> lsRewardItems;
		Epic.Marshaler.Read(msg, out lsRewardItems);
		MakeRewardItems(lsRewardItems);
		
		// 경험치 바 update전 정보, 참조값으로만 사용한다. 
		Epic.Marshaler.Read(msg, out _pCurrHeroInfo);
		Epic.Marshaler.Read(msg, out _lsCurrMercInfo);
		
		// 방금 플레이한 stage 정보
		StageInfo pPlayedStage;	// 이번에 게임을 플레이 했던 스테이지 정보 
		Epic.Marshaler.Read(msg, out pPlayedStage);
		
		
		byte iLvUP = 0;
		Nettention.Proud.Marshaler.Read(msg, out iLvUP);
		
		if (iLvUP > 0)
		{
			int itemId;
			Nettention.Proud.Marshaler.Read(msg, out itemId);
			int amount;
			Nettention.Proud.Marshaler.Read(msg, out amount);
			
			ShowUserLevelUpPopup(itemId, amount, iPrevAccountLv, iAccountExp);
		}
		
		ShowResultAnim();
		
		InfoMgr.PTR.NotifyPowerUpdated();
	}

	/// <summary>
	/// Stores the new account level and exp, then asks the in-game UI to build the level-up panel.
	/// The panel is hidden at once and ShowAnim shows it later. Setting _isUseLvUp makes ShowAnim
	/// wait until the panel's OK is pressed.
	/// </summary>
	private void ShowUserLevelUpPopup(int itemId, int amount, int prevLevel, int exp)
	{
		// account level, exp update
		int iLvUpRetAccountLv = InfoMgr.PTR._kAccountInfo.iAccountLv;
		InfoMgr.PTR.UpdateAccountLevelExp(iLvUpRetAccountLv, exp);

		StageIngameUI scriptStageIngameUI = StageMgr.PTR._gIngameUi.GetComponent<StageIngameUI>();
		_goUserLvPanel = scriptStageIngameUI.DisplayUserLevelUpPanel(itemId, amount, prevLevel,  iLvUpRetAccountLv, UserLevelUpPanelOkEvent);
		ObjectUtils.SetActive (_goUserLvPanel, false);

		_isUseLvUp = true;
	}

	/**
	 * Level up panel의 Ok event가 발생하였을 때 호출된다. 
	 */
	private void UserLevelUpPanelOkEvent()
	{
		// Lets ShowAnim continue past its wait loop.
		_isUseLvUp = false;
	}

	/**
	 * 영웅, 용병들의 Icon 정보를 표시한다.
	 * 용병 Icon, level 표시 등. 
	 */
	private void SetIcons()
	{	
		// Draws the state from before the clear: current exp over the needed exp, plus the reward
		// amount that will be added. Example: 30 exp with 120 needed shows "30/120", a slider
		// value of 0.25 and "EXP+" with the hero reward.
		if (_pHeroInfo != null)
		{
			_pHeroIcon.pItemSlot.SetSlotHero(_pHeroInfo);
			ObjectUtils.SetActive(_pHeroIcon.lbExpBar, true);

			ExpTbl kExpTbl = ExpTblMgr.PTR.Find(_pHeroInfo.iLv);
			int iMaxExp = kExpTbl.ihero_exp;
			int iCurExp = _pHeroInfo.iExp;

			_pHeroIcon.lbExpBar.text = string.Format("{0:0}/{1:0}", iCurExp, iMaxExp);
			// Integer exp is cast to float first, otherwise integer division would give 0 for any
			// value below the maximum.
			_pHeroIcon.slExpBar.value = (float) iCurExp / iMaxExp;

			ObjectUtils.SetActive(_pHeroIcon.slExpBar, true);
			_pHeroIcon.lbExp.text = string.Format("EXP+{0}", _pStageTbl.iRewardHeroExp);
			ObjectUtils.SetActive(_pHeroIcon.lbExp, true);
		}

		//
		// SetSlot() 처리 후 level을 처리해야 한다. 
		//
		for (int i = 0; i < _arrMercInfos.Length; i++)
		{
			MercenaryInfo mercInfo = _arrMercInfos[i];
			
			if (mercInfo == null)
			{
				continue;
			}
			
			MercenaryTbl mercTbl = MercenaryTblMgr.PTR.Find(mercInfo.iTableId);
			
			if (mercTbl == null)
			{
				continue;
			}
			
			_arrMercIcons[i].pItemSlot.SetSlotMercenary(mercInfo);

			ObjectUtils.SetActive(_arrMercIcons[i].lbExpBar, true);
			ObjectUtils.SetActive(_arrMercIcons[i].slExpBar, true);
			ObjectUtils.SetActive(_arrMercIcons[i].lbExp, true);

			int gradeFromTbl = mercTbl.iinfo_grade;
			int nextLevel = mercInfo.iLv + 1;
			// The needed exp is looked up by grade and the next level; zero or less means no next
			// level, so the slot shows MAX and a reward of 0.
			int iMaxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(gradeFromTbl, nextLevel);
			int iCurExp = 0;

			if (iMaxExp <= 0)
			{
				_arrMercIcons[i].lbExpBar.text = string.Format("MAX");
				_arrMercIcons[i].slExpBar.value = 0;
				_arrMercIcons[i].lbExp.text = string.Format("EXP+0");
			}
			else
			{
				iCurExp = mercInfo.iExp;
				_arrMercIcons[i].lbExpBar.text = string.Format("{0:0}/{1:0}", iCurExp, iMaxExp);
				_arrMercIcons[i].slExpBar.value = (float) iCurExp / iMaxExp;
				_arrMercIcons[i].lbExp.text = string.Format("EXP+{0}", _pStageTbl.iRewardMercExp);
			}
		}
		
		for (int i = 0; i < _arrBuffInfos.Length; i++)
		{
			MercenaryInfo mercInfo = _arrBuffInfos[i];
			
			if (mercInfo == null)
			{
				continue;
			}
			
			MercenaryTbl mercTbl = MercenaryTblMgr.PTR.Find(mercInfo.iTableId);
			
			if (mercTbl == null)
			{
				continue;
			}
			
			// Support mercenaries go in the slots after the party ones, offset by
			// NUM_FORMATION_TEAM_MERCENARY.
			int index = i + Config.NUM_FORMATION_TEAM_MERCENARY;
			_arrMercIcons[index].pItemSlot.SetSlotMercenary(mercInfo);
			
			ObjectUtils.SetActive(_arrMercIcons[index].lbExpBar, true);
			ObjectUtils.SetActive(_arrMercIcons[index].slExpBar, true);
			ObjectUtils.SetActive(_arrMercIcons[index].lbExp, true);
			
			int gradeFromTbl = mercTbl.iinfo_grade;
			int nextLevel = mercInfo.iLv + 1;
			int iMaxExp = ExpMercenaryTblMgr.PTR.GetMaxExpValue(gradeFromTbl, nextLevel);
			int iCurExp = 0;
			
			if (iMaxExp <= 0)
			{
				_arrMercIcons[index].lbExpBar.text = string.Format("MAX");
				_arrMercIcons[index].slExpBar.value = 0f;
				_arrMercIcons[index].lbExp.text = string.Format("EXP+0");
			}
			else
			{
				iCurExp = mercInfo.iExp;
				_arrMercIcons[index].lbExpBar.text = string.Format("{0:0}/{1:0}", iCurExp, iMaxExp);
				_arrMercIcons[index].slExpBar.value = (float) iCurExp / iMaxExp;
				// Support mercenaries show the stage's support reward, not the party mercenary
				// reward.
				_arrMercIcons[index].lbExp.text = string.Format("EXP+{0}", _pStageTbl.iRewardSupportExp);
			}
		}
	}
	
	/**
     * 영웅 정보, Exp Bar value update 
     */
	private void UpdateHeroInfo(HeroInfo currHeroInfo)
	{
		// _pHeroInfo holds the state before the clear and currHeroInfo the server's state after
		// it. A changed level triggers a stat recalculation before the bar is animated.
		if (_pHeroInfo.iLv != currHeroInfo.iLv)
		{
			_pHeroInfo.CalculateStats();
		}
		
		ExpCalculator.Inst.CalcHeroExpBar(_pHeroInfo, currHeroInfo, 
		                                  ref _pHeroIcon.slExpBar, 
		                                  ref _pHeroIcon.lbExpBar, 
		                                  ref _pHeroIcon.lbLevel);

		// The team hero copy takes whatever level and exp _pHeroInfo holds after the calculation.
		InfoMgr.PTR.GetTeamHeroInfo().iLv = _pHeroInfo.iLv;
		InfoMgr.PTR.GetTeamHeroInfo().iExp = _pHeroInfo.iExp;
	}
	
	/// <summary>
	/// Animates each party and support slot toward the server data with the same iServerId.
	/// Mercenaries already at their table's max level show MAX and their level without any
	/// animation.
	/// </summary>
	private void UpdateMercenaryInfo(List<MercenaryInfo> vecCurrMercInfos)
	{
		// 용병 정보 클라이언트 임시 처리
		// 파티 용병 정보 . 서버에서 받아온 데이터 기준으로 갱신해도 좋으나, 2명의 용병에 대한 서버요청 및 응답 종료시간보다
		// 클라에서 Exp를 증가시키는 시간이 클 수밖에 없다. 따라서, 전투결과 받기 직전의 데이터를 기준으로 예상치를 출력한다. 
		for (int i = 0; i < _arrMercInfos.Length; i++)
		{
			if (_arrMercInfos[i] == null)
				continue;
			
			MercenaryTbl pMercTbl = MercenaryTblMgr.PTR.Find(_arrMercInfos[i].iTableId);
			
			if (pMercTbl == null)
				return;
			
			if (pMercTbl.iMaxLevel == _arrMercInfos[i].iLv)
			{
				_arrMercIcons[i].lbExpBar.text = "MAX";
				_arrMercIcons[i].lbLevel.text = string.Format("LV.{0}", pMercTbl.iMaxLevel);
			}
			else
			{
				// Looks through all received infos for the matching server id; with no match the
				// slot keeps the values SetIcons drew.
				for (int j = 0; j < vecCurrMercInfos.Count; j++)
				{
					if (_arrMercInfos[i].iServerId != vecCurrMercInfos[j].iServerId)
						continue;
					
					if (_arrMercInfos[i].iLv != vecCurrMercInfos[j].iLv)
					{
						_arrMercInfos[i].CalculateStats();
					}

					ExpCalculator.Inst.CalcMercExpBar(_arrMercInfos[i], vecCurrMercInfos[j], 
					                                  ref _arrMercIcons[i].slExpBar, 
					                                  ref _arrMercIcons[i].lbExpBar, 
					                                  ref _arrMercIcons[i].lbLevel);
				}
			}
		}
		
		// 지원용병 정보 . 서버에서 받아온 데이터 기준으로 갱신해도 좋으나, 2명의 용병에 대한 서버요청 및 응답 종료시간보다
		// 클라에서 Exp를 증가시키는 시간이 클 수밖에 없다. 따라서, 전투결과 받기 직전의 데이터를 기준으로 예상치를 출력한다.
		// 현재는 UI상 팀원 수가 정해져있으나, 추후 튜토리얼 등에서 가변 teamBuff 슬롯 수가 필요할 경우를 대비하여
		// *1,2,3 처럼 1번지를 건너뛰지 않고, 0번지부터 작업을 진행한다. 
		for (int i = 0; i < _arrBuffInfos.Length; i++)
		{
			if (_arrBuffInfos[i] == null)
				continue;
			
			MercenaryTbl pMercTbl = MercenaryTblMgr.PTR.Find(_arrBuffInfos[i].iTableId);
			
			if (pMercTbl == null)
				return;
			
			if (pMercTbl.iMaxLevel == _arrBuffInfos[i].iLv)
			{
				_arrMercIcons[i + Config.NUM_FORMATION_TEAM_MERCENARY].lbExpBar.text = "MAX";
				_arrMercIcons[i + Config.NUM_FORMATION_TEAM_MERCENARY].lbLevel.text = string.Format("LV.{0}", pMercTbl.iMaxLevel);
			}
			else
			{
				for (int j = 0; j < vecCurrMercInfos.Count; j++)
				{
					if (_arrBuffInfos[i].iServerId != vecCurrMercInfos[j].iServerId)
						continue;
					
					if (_arrBuffInfos[i].iLv != vecCurrMercInfos[j].iLv)
					{
						_arrBuffInfos[i].CalculateStats();
					}
					
					ExpCalculator.Inst.CalcMercExpBar(_arrBuffInfos[i], vecCurrMercInfos[j], 
					                                  ref _arrMercIcons[i + Config.NUM_FORMATION_TEAM_MERCENARY].slExpBar, 
					                                  ref _arrMercIcons[i + Config.NUM_FORMATION_TEAM_MERCENARY].lbExpBar, 
					                                  ref _arrMercIcons[i + Config.NUM_FORMATION_TEAM_MERCENARY].lbLevel);
				}
			}
		}
	}

	/// <summary>
	/// Clears the names, then fills one slot per server item and updates the inventory cache. For
	/// NORMAL clears the server count is the new total, so the shown gain is the difference: 5 held
	/// and 8 received shows 3 and stores 8. Other dungeon types send the gained amount, which is
	/// added to the count held.
	/// </summary>
	private void MakeRewardItems(List<ItemInfo> vecItemInfos)
	{
		for (int i = 0; i < _arrRewardNames.Length; i++)
		{
			_arrRewardNames[i].text = string.Empty;
		}

		for (int i = 0; i < vecItemInfos.Count; i++)
		{
			ItemInfo pItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(vecItemInfos[i].iServerId);
			int sumCnt = 0;

			// An item not yet in the inventory is added whole, and its full count is the gain.
			if (pItemInfo == null)
			{
				sumCnt = vecItemInfos[i].iCount;
				InfoMgr.PTR.AddItemInfo(vecItemInfos[i]);
				InfoMgr.PTR.AddNewItemInfo(vecItemInfos[i]);
			}
			else
			{
				if (_eDungeonType == eDungeonType.NORMAL)
				{
					sumCnt = vecItemInfos[i].iCount - pItemInfo.iCount;
					pItemInfo.iCount = vecItemInfos[i].iCount;
				}
				else
				{
					sumCnt = vecItemInfos[i].iCount;
					pItemInfo.iCount += vecItemInfos[i].iCount;
				}

				InfoMgr.PTR.AddNewItemInfo(pItemInfo);
			}

			// A missing table row leaves an empty icon and no name; otherwise the name comes from
			// the category for shoes, materials and boxes and from iuse_character for the rest.
			ItemTbl pItemTbl = ItemTblMgr.PTR.Find(vecItemInfos[i].iTableID);

			if (pItemTbl == null)
			{
				_arrRewardItems[i].SetOnlyIcon(ItemSlot.eSlotType.EMPTY, 0.7f);
			}
			else
			{
				_arrRewardItems[i].SetSlotItem(pItemTbl.i_id, sumCnt, (int)eSLOT_FLAG.NOT_EQUIP, vecItemInfos[i].iLv);

				if (pItemTbl.iinfo_category == (int) E_ItemKind.BATTLE_SHOE)
				{
					_arrRewardNames[i].text = GetRewardItemName((int) E_ItemKind.BATTLE_SHOE);
				}
				else if(pItemTbl.iinfo_category == (int) E_ItemKind.CHARACTER_MATERIAL)
				{
					_arrRewardNames[i].text = GetRewardItemName((int) E_ItemKind.CHARACTER_MATERIAL);
				}
				else if(pItemTbl.iinfo_category == (int) E_ItemKind.ITEM_BOX)
				{
					_arrRewardNames[i].text = GetRewardItemName((int) E_ItemKind.ITEM_BOX);
				}
				else
				{
					_arrRewardNames[i].text = GetRewardItemName(pItemTbl.iuse_character);
				}
			}
		}

		// After the server items, slot 3 always shows the stage's fourth reward amount as gold,
		// without a tooltip.
		int quantity = _pStageTbl.ireward_4_item_amount;

		_arrRewardItems[3].SetSlotItem((int)E_ItemKind.ITEM_GOLD, quantity, (int)eSLOT_FLAG.NOT_EQUIP, 0);
		
		_arrRewardItems[3].SetPossibleShowTooltip(false);
		_arrRewardNames[3].text = GetRewardItemName((int)E_ItemKind.ITEM_GOLD);

		SetImpReward();
	}

	/// <summary>
	/// Fills the extra reward slot from the box info in InfoMgr for gold, ruby or an item; any
	/// other treasure type empties the slot and hides its frame. The box info is then cleared.
	/// </summary>
	private void SetImpReward()
	{
		byte TreasType = InfoMgr.PTR.BoxInfo.TreasureType;
		int TreasCnt = InfoMgr.PTR.BoxInfo.TreasureCount;
		ItemInfo itemInfo = InfoMgr.PTR.BoxInfo.itemInfo;

		switch (TreasType)
		{
		case (byte)E_TreasureType.POINT_GOLD:
			_pImpRewardSlot.SetSlotItem((int)E_ItemKind.ITEM_GOLD, TreasCnt, (int)eSLOT_FLAG.NOT_EQUIP, 0);
			_pImpRewardSlot.SetPossibleShowTooltip(false);
			_lbImpRewardName.text = GetRewardItemName((int)E_ItemKind.ITEM_GOLD);
			break;
		case (byte)E_TreasureType.POINT_RUBY:
			_pImpRewardSlot.SetSlotItem((int)E_ItemKind.ITEM_RUBY, TreasCnt, (int)eSLOT_FLAG.NOT_EQUIP, 0);
			_pImpRewardSlot.SetPossibleShowTooltip(false);
			_lbImpRewardName.text = GetRewardItemName((int)E_ItemKind.ITEM_RUBY);
			break;
		case (byte)E_TreasureType.POINT_ITEM:
			ItemTbl pItemTbl = ItemTblMgr.PTR.Find(itemInfo.iTableID);

			if (pItemTbl == null)
				return;

			_pImpRewardSlot.SetSlotItem(itemInfo.iTableID, TreasCnt, (int)eSLOT_FLAG.NOT_EQUIP, 0);
			// Items tied to a character are named from iuse_character; the rest from their
			// category.
			if (pItemTbl.iuse_character != 0)
			{	
				_lbImpRewardName.text = GetRewardItemName(pItemTbl.iuse_character);
			}
			else
			{
				_lbImpRewardName.text = GetRewardItemName(pItemTbl.iinfo_category);
			}
			break;
		default:
			_pImpRewardSlot.SetOnlyIcon(ItemSlot.eSlotType.EMPTY, 0.6f);
			_pImpRewardSlot.SetPossibleShowTooltip(false);
			_lbImpRewardName.text = string.Empty;
			_spImpRewardFrame.enabled = false;
			break;
		}
		InfoMgr.PTR.BoxInfo.Clear();
	}

	//해당하는 아이템의 이름을 반환하는 메서드
	//=> E_ItemKind 를 이용하기 위함
	private string GetRewardItemName(int typeIndex)
	{
		// Maps an item kind value to its localized label. Callers pass both category values and
		// iuse_character values into this switch, and anything unmatched gets the no-reward text.
		switch (typeIndex)
		{
		case (int)E_ItemKind.EQUIP_HERO:
			return Localize.Get("txt_hero_eqipment");
		case (int)E_ItemKind.EQUIP_MERC:
			return Localize.Get("txt_merc_equipment");
		case (int)E_ItemKind.CHARACTER_MATERIAL:
			return Localize.Get("txt_material");
		case (int)E_ItemKind.ITEM_BOX:
			return Localize.Get("btn_piece");
		case (int)E_ItemKind.BATTLE_SHOE:
			return Localize.Get("txt_consumable");
		case (int)E_ItemKind.ITEM_GOLD:
			return Localize.Get("txt_gold");
		case (int)E_ItemKind.ITEM_RUBY:
			return Localize.Get("txt_ruby");
		default:
			return Localize.Get("txt_farm_result_noreward");
		}
		
	}

	
	/**
     *	반투명 button들에 대한 click event 처리. 
     */
	private void OnClickEvent(GameObject go)
	{
		// Plays the click sound, then dispatches on the clicked object's name, so renaming a
		// button in the prefab stops its handler.
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		
		switch(go.name)
		{
		case "btnReplay":
			// A replay loads the same stage id in _cbDungeonEnter.
			_iPlayStageId = _pStageTbl.i_id;
			
			RequestReplayGame();
			break;
			
		case "btnWorldmap":
			ObjectUtils.SetActive(_goClearEffect, false);
			ObjectUtils.SetActive(obj, false);
			
			// The clear cutscene runs first. Its callback shows loading, tells the scene manager
			// to exit the stage and loads the lobby opened on the world map.
			StoryPanel.ShowStageClearCutScene(_pStageTbl.i_id, () =>
			{
				StageMgr.PTR._mbUiConnector.mLoading.show();
				_goSceneMgr.SendMessage("SmExitStage");
				LobbyUIController.moveTo = UIKey.Worldmap;
				LoadScene.ShowLoadScene("Lobby");
			});
			break;
		case "btnReturnLobby":
		case "btnLobby":
			ObjectUtils.SetActive(_goClearEffect, false);
			ObjectUtils.SetActive(obj, false);

			StoryPanel.ShowStageClearCutScene(_pStageTbl.i_id, () =>
				{
					StageMgr.PTR._mbUiConnector.mLoading.show();
					_goSceneMgr.SendMessage("SmExitStage");

					// Uses StageMgr's current stage id to pick the lobby screen: the daily dungeon
					// screen for daily stages, otherwise home.
					int stageId = StageMgr.PTR._iStageId;
					bool isDailyDungeon = InfoMgr.PTR.CheckThisStageIsDailyDungeon(stageId);

					if (isDailyDungeon == true)
					{
						LobbyUIController.moveTo = UIKey.LobbyDailyDungeon;
					}
					else
					{
						LobbyUIController.moveTo = UIKey.Home;
					}

					LoadScene.ShowLoadScene("Lobby");
				});
			break;
		case "btnNextStage":
			RequestNextStagePlay();
			break;
		}
	}
	
	/**
     *	스테이지 재도전 버튼을 누른경우에 대한 처리. 
     */
	private void RequestReplayGame()
	{
		// Daily and special dungeons must pass the stamina, entry-count and battle inventory
		// checks; normal stages only stamina and inventory. The check methods show their own
		// messages when they fail.
		if (WorldmapManager.IsHighSpecialDungeon(_pStageTbl.i_id) == true ||
		    WorldmapManager.IsLowSpecialDungeon(_pStageTbl.i_id) == true ||
		    WorldmapManager.IsDailyDungeon(_pStageTbl.i_id) == true)
		{
			bool isPossibleEnterBeStamina = CheckHavingStamina();
			bool isPossibleEnterByCount = CheckRemainingEnterCount();
			
			if (isPossibleEnterBeStamina == true && isPossibleEnterByCount == true)
			{	
				bool isPossibleEnterByCountInventory = InfoMgr.PTR.CheckiAvailableInventoryCount((int) eSLOT_FLAG.BATTLE);
				
				if (isPossibleEnterByCountInventory)
				{
					NetworkMain.Instance.Stage_RequestSpecialPlayStart(_pStageTbl.i_id, _cbDungeonEnter);
				}
			}
		}
		else
		{
			bool isPossibleEnterBeStamina = CheckHavingStamina();
			
			if (isPossibleEnterBeStamina == true)
			{
				bool isPossibleEnterByCountInventory = InfoMgr.PTR.CheckiAvailableInventoryCount((int) eSLOT_FLAG.BATTLE);
				
				if (isPossibleEnterByCountInventory)
				{
					NetworkMain.Instance.Stage_RequestStagePlayStart(_pStageTbl.i_id, _cbDungeonEnter);
				}
			}
		}
	}
	
	/**
     * 다음 스테이지를 진행하는 요청에 대한 처리
     */
	private void RequestNextStagePlay()
	{
		// Uses the same checks as a replay. Both paths play the clear cutscene first and then
		// request the next table id, which _cbDungeonEnter loads through _iPlayStageId.
		bool isPossibleEnter = false;
		
		if (WorldmapManager.IsHighSpecialDungeon(_pStageTbl.i_id) == true ||
		    WorldmapManager.IsLowSpecialDungeon(_pStageTbl.i_id) == true ||
		    WorldmapManager.IsDailyDungeon(_pStageTbl.i_id) == true)
		{
			bool isPossibleEnterBeStamina = CheckHavingStamina();
			bool isPossibleEnterByCount = CheckRemainingEnterCount();
			
			if (isPossibleEnterBeStamina == true && isPossibleEnterByCount == true)
			{	
				bool isPossibleEnterByCountInventory = InfoMgr.PTR.CheckiAvailableInventoryCount((int) eSLOT_FLAG.BATTLE);
				
				if (isPossibleEnterByCountInventory)
				{
					isPossibleEnter = true;
				}
			}
		}
		else
		{
			bool isPossibleEnterBeStamina = CheckHavingStamina();
			
			if (isPossibleEnterBeStamina == true)
			{
				bool isPossibleEnterByCountInventory = InfoMgr.PTR.CheckiAvailableInventoryCount((int) eSLOT_FLAG.BATTLE);
				
				if (isPossibleEnterByCountInventory)
				{	
					StoryPanel.ShowStageClearCutScene(_pStageTbl.i_id, () =>
					{
						_iPlayStageId = WorldmapManager.GetNetxtStageTableId(_pStageTbl.i_id);
						NetworkMain.Instance.Stage_RequestStagePlayStart(_iPlayStageId, _cbDungeonEnter);
					});
				}
			}
		}
		
		if (isPossibleEnter == true)
		{
			StoryPanel.ShowStageClearCutScene(_pStageTbl.i_id, () => 
			{	
				_iPlayStageId = WorldmapManager.GetNetxtStageTableId(_pStageTbl.i_id);
				NetworkMain.Instance.Stage_RequestStagePlayStart(_iPlayStageId, _cbDungeonEnter);
			});
		}
	}

	
	// 게임 시작 확정 응답. 스테이지 이동전에 기존 스테이지 정보 clear한다. 
	private void _cbDungeonEnter(int result, ByteArray packet)
	{
		// On success it reads, in server order, the remaining entry count for daily and special
		// dungeons, then stamina, recovery time and play point, then for normal stages a reward
		// flag with optional fields. It then loads _iPlayStageId.
		Networks.Log("_cbCheckStamina result : " + ((eSE_TYPE)result).ToString());
		
		if (result != (int)eSE_TYPE.eSE_OK)
		{
			string s = Networks.Msg.Get(((eSE_TYPE)result).ToString());
			StageMgr.PTR._mbUiConnector.ShowMsg(s, null);
			
			return;
		}
		
		Message msg = new Message(packet);

		// 던전이 3번 가능하므로 남은 입장 수량 체크
		if (WorldmapManager.IsHighSpecialDungeon(_pStageTbl.i_id) == true ||
		    WorldmapManager.IsLowSpecialDungeon(_pStageTbl.i_id) == true ||
		    WorldmapManager.IsDailyDungeon(_pStageTbl.i_id) == true)
		{
			byte remainingCount;
			msg.Read(out remainingCount);
			
			UpdateEnterCount(_pStageTbl.i_id, remainingCount);
		}
		
		// 일반 던전일경우
		int stamina;
		msg.Read(out stamina);
		
		int revTime;
		msg.Read(out revTime);
		
		int iActionPoint;
		msg.Read(out iActionPoint);
		InfoMgr.PTR._kAccountInfo.iPlayPoint = iActionPoint;
		
		// 일반 던전인 경우와 특수 던전인 경우(특성던전에서 보상을 이미 받음)
		if (WorldmapManager.IsHighSpecialDungeon(_pStageTbl.i_id) == false &&
		    WorldmapManager.IsLowSpecialDungeon(_pStageTbl.i_id) == false &&
		    WorldmapManager.IsDailyDungeon(_pStageTbl.i_id) == false)
		{
			// The reward point and second flag are read but not stored anywhere.
			byte isReward;
			msg.Read(out isReward);
			
			if (isReward > 0)
			{		
				int iRewardPoint;
				msg.Read(out iRewardPoint);
				
				byte isReward2;
				msg.Read(out isReward2);
			}
		}

		// Stamina and the recovery timer are written only after the whole reply is read.
		InfoMgr.PTR._kAccountInfo.iStamina = stamina;
		Timer.PTR._iStaminaRecoveryTime = revTime;
		
		StageSelector.LoadStage(_iPlayStageId);
	}

	/// <summary>
	/// Used as the error button callback and by the tutorial path; it opens the lobby home screen.
	/// </summary>
	private void ReturnLobby()
	{
		//lobby로 돌아감
		LobbyUIController.moveTo = UIKey.Home;
		LoadScene.ShowLoadScene("Lobby");
	}

	/**
      * 특수 던전 Enter에 대하여 남은 입장 회수를 갱신한다. 
      */
	private void UpdateEnterCount(int stageId, byte count)
	{
		// 특수 던전 처리
		if (WorldmapManager.IsHighSpecialDungeon(stageId) == true)
		{
			// Themes 1 to 15 each have their own daily count field; another theme id updates only
			// the world-map theme entry. _iThemeIdx is 1-based, so a theme index of 1 writes
			// lsTheme[0].
			int iThemeId = WorldmapManager.GetStageTheme(stageId);
			
			switch(iThemeId)
			{
			case 1:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme1HighCnt = count;
				break;
			case 2:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme2HighCnt = count;
				break;
			case 3:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme3HighCnt = count;
				break;
			case 4:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme4HighCnt = count;
				break;
			case 5:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme5HighCnt = count;
				break;
			case 6:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme6HighCnt = count;
				break;
			case 7:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme7HighCnt = count;
				break;
			case 8:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme8HighCnt = count;
				break;
			case 9:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme9HighCnt = count;
				break;
			case 10:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme10HighCnt = count;
				break;
			case 11:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme11HighCnt = count;
				break;
			case 12:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme12HighCnt = count;
				break;
			case 13:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme13HighCnt = count;
				break;
			case 14:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme14HighCnt = count;
				break;
			case 15:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme15HighCnt = count;
				break;
			}
			
			InfoMgr.PTR._pWorldmapInfo.lsTheme[_iThemeIdx - 1].iSpecialHighDungeonCnt = count;
		}
		else if (WorldmapManager.IsLowSpecialDungeon(_pStageTbl.i_id) == true)
		{
			int iThemeId = WorldmapManager.GetStageTheme(stageId);
			
			switch(iThemeId)
			{
			case 1:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme1LowCnt = count;
				break;
			case 2:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme2LowCnt = count;
				break;
			case 3:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme3LowCnt = count;
				break;
			case 4:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme4LowCnt = count;
				break;
			case 5:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme5LowCnt = count;
				break;
			case 6:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme6LowCnt = count;
				break;
			case 7:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme7LowCnt = count;
				break;
			case 8:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme8LowCnt = count;
				break;
			case 9:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme9LowCnt = count;
				break;
			case 10:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme10LowCnt = count;
				break;
			case 11:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme11LowCnt = count;
				break;
			case 12:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme12LowCnt = count;
				break;
			case 13:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme13LowCnt = count;
				break;
			case 14:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme14LowCnt = count;
				break;
			case 15:
				InfoMgr.PTR._pDailyInfo.bySpecialTheme15LowCnt = count;
				break;
			}
			
			InfoMgr.PTR._pWorldmapInfo.lsTheme[_iThemeIdx - 1].iSpecialLowDungeonCnt = count;
		}
		else if (WorldmapManager.IsDailyDungeon(_pStageTbl.i_id) == true)
		{
			InfoMgr.PTR._pDailyInfo.byTodayDailyDungeonCnt = count;
		}
	}
	
	/// <summary>
	/// Reads the stored entry count for the stage's kind and theme; stages that are not daily or
	/// special, or themes outside 1 to 15, return 0.
	/// </summary>
	private byte GetEnterCount(int stageId)
	{
		if(WorldmapManager.IsHighSpecialDungeon(stageId) == true)
		{
			int iThemeId = WorldmapManager.GetStageTheme(stageId);
			
			switch(iThemeId)
			{
			case 1:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme1HighCnt;
			case 2:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme2HighCnt;
			case 3:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme3HighCnt;
			case 4:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme4HighCnt;
			case 5:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme5HighCnt;
			case 6:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme6HighCnt;
			case 7:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme7HighCnt;
			case 8:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme8HighCnt;
			case 9:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme9HighCnt;
			case 10:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme10HighCnt;
			case 11:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme11HighCnt;
			case 12:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme12HighCnt;
			case 13:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme13HighCnt;
			case 14:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme14HighCnt;
			case 15:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme15HighCnt;
			}
		}
		else if (WorldmapManager.IsLowSpecialDungeon(stageId) == true)
		{
			int iThemeId = WorldmapManager.GetStageTheme(stageId);
			
			switch(iThemeId)
			{
			case 1:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme1LowCnt;
			case 2:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme2LowCnt;
			case 3:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme3LowCnt;
			case 4:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme4LowCnt;
			case 5:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme5LowCnt;
			case 6:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme6LowCnt;
			case 7:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme7LowCnt;
			case 8:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme8LowCnt;
			case 9:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme9LowCnt;
			case 10:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme10LowCnt;
			case 11:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme11LowCnt;
			case 12:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme12LowCnt;
			case 13:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme13LowCnt;
			case 14:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme14LowCnt;
			case 15:
				return InfoMgr.PTR._pDailyInfo.bySpecialTheme15LowCnt;
			}
		}
		else if (WorldmapManager.IsDailyDungeon(_pStageTbl.i_id) == true)
		{
			return InfoMgr.PTR._pDailyInfo.byTodayDailyDungeonCnt;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Compares current stamina with this stage's ineed_stamina. When short it shows a message
	/// whose button exits the stage and loads the lobby, and returns false.
	/// </summary>
	private bool CheckHavingStamina()
	{
		// Next 도전을 하는 것이므로, 목표 Stage의 table 정보를 기준으로 해야 한다. 
		int iRequirementStamina = _pStageTbl.ineed_stamina;
		
		int iCurrentStamina = InfoMgr.PTR._kAccountInfo.iStamina;
		
		if (iCurrentStamina < iRequirementStamina)
		{
			string s = Localize.Get("msg_cant_replay_limit_stamina");
			StageMgr.PTR._mbUiConnector.ShowMsg(s, ()=>
			{
				_goSceneMgr.SendMessage("SmExitStage");
				LoadScene.ShowLoadScene("Lobby");				
			});
			
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// A stored count of 3 or more blocks entry with a message; for example 2 lets the player in
	/// and 3 does not.
	/// </summary>
	private bool CheckRemainingEnterCount()
	{
		int _iRemainingEnter = GetEnterCount(_pStageTbl.i_id);
		
		if (_iRemainingEnter >= 3)
		{
			string s = Localize.Get("msg_daily_enter_count_limited");
			StageMgr.PTR._mbUiConnector.MsgBox.showWithButton(s, null);
			return false;
		}

		return true;
	}
	
	/// <summary>
	/// Turning the effect off before on makes the activation take effect even when it is already
	/// active.
	/// </summary>
	void PlayEffectResult()
	{
		ObjectUtils.SetActive(_goClearEffect, false);
		ObjectUtils.SetActive(_goClearEffect, true);
	}

		/// <summary>
		/// 변환체를 가져온다..
		/// </summary>
		/// <param name="result">Result.</param>
		/// <param name="Packet">Packet.</param>
		void _CbTransInfo(int result, object Packet)
		{
			// On success the transformer list is sorted by iTableId ascending, the cached list is
			// replaced, and the tutorial coroutine returns to the lobby. An error shows a message
			// and stays on the popup.
			Networks.Log("_CbTransInfo result : " + result);
			
			if (result != (int)eSE_TYPE.eSE_OK)
			{
				string error = Localize.Get(((eSE_TYPE)result).ToString());
				StageMgr.PTR._mbUiConnector.MsgBox.showWithButton(error, null);
				
				return;
			}
			
			List<TransformerInfo> lsTransInfos = (List<TransformerInfo>)Packet;
			
			//트랜스포머 정렬해서 무조건 1번 인덱스로 조회되게 하기
			lsTransInfos.Sort(SortTrnaform);
			InfoMgr.PTR.TransInfos.Clear();
			
			foreach (TransformerInfo info in lsTransInfos)
			{
				InfoMgr.PTR.AddTransformerInfo(info);
			}
			
			StartCoroutine(TutorialClear());
		}
			
			/// <summary>
			/// Ascending comparer on iTableId, so the lowest table id ends up first.
			/// </summary>
			int SortTrnaform(TransformerInfo a, TransformerInfo b)
			{
				return a.iTableId.CompareTo(b.iTableId);
			}
			
	/// <summary>
	/// UI references for one character slot. The constructor needs the ItemSlotPivot, slExpBar,
	/// lbExpBar and lbExp children and starts the slot as a plus icon at depth 10.
	/// </summary>
	public class CharacterSlot
	{
		
		public ItemSlot pItemSlot;
		public UILabel lbLevel;
		public UISlider slExpBar;
		public UILabel lbExpBar;
		public UILabel lbExp;
		
		public CharacterSlot(GameObject go)
		{
			Transform DiaSlot = Utils.GetGameObject(go, "ItemSlotPivot").transform;
			pItemSlot = ItemSlot.GetObject(DiaSlot, 0.4f);			
			pItemSlot.SetDepth(10);
			pItemSlot.SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);

			// The level label belongs to the item slot, so it must be read after the slot is
			// created.
			lbLevel = pItemSlot.GetLevelLabel();
			
			slExpBar = Utils.GetGameObject(go, "slExpBar").GetComponent<UISlider>();
			lbExpBar = Utils.GetGameObject(go, "lbExpBar").GetComponent<UILabel>();
			lbExp = Utils.GetGameObject(go, "lbExp").GetComponent<UILabel>();
		}
	}
}
