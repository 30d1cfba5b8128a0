/*
 * Shows one world map theme page at a time, out of themes 1 to 15, cycled with arrow buttons.
 * onCreate caches the children and binds click handlers. onTopRegistered closes stage info, takes
 * the last theme index and calls SetThemePage. SetThemePage may instead jump once to the last
 * played stage's theme, then refreshes the background, name, stage icons, bonus icons, special
 * stage and star gauge. Stage clicks open WorldmapStageInfo. Bonus and lock clicks open
 * StageRewardPopup with a reward type, and only bonus clicks pass SetBonusIcon to refresh the
 * icons afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldmapPanel : UIBase.MainPanel
{
	private static int _iSelectedStage = 0;
	/// <summary>
	/// Themes run from 1 to 15 inclusive, and lsTheme is indexed by theme minus 1.
	/// </summary>
	private const int FIRST_THEME = 1;
	private const int LAST_THEME = 15;
	private int _iThisTheme = FIRST_THEME;

	/// <summary>
	/// Setting this does not redraw anything; the page changes only on the next SetThemePage.
	/// </summary>
	public int ThemeNow
	{
		get
		{
			return _iThisTheme;
		}
		set
		{
			_iThisTheme = value;
		}
	}

	private List<WorldmapStageIcon>	_lsStageIcon					= new List<WorldmapStageIcon>();
	private WorldmapStageInfo		_pWorldmapStageInfo				= null;
	private WorldmapStarBonus		_pWorldmapStarBonus				= null;
	private GameObject				_goSpecialStage					= null;
	private WorldmapStageIcon		_pBonus01						= null;
	private WorldmapStageIcon		_pBonus02						= null;
	private GameObject				_goBonus03						= null;
	private GameObject				_goBonus04						= null;
	private GameObject				_goBonus05						= null;
	private UISprite				_spThemeBg						= null;
	private UILabel					_lbThemeName					= null;
	private StageRewardPopup		_pStageRewardPopup				= null;

	protected override void onCreate()
	{
		base.onCreate();

		_spThemeBg = Utils.GetGameObject(obj, "Theme/spThemeBg").GetComponent<UISprite>();
		_lbThemeName = Utils.GetGameObject(obj, "Theme/lbThemeName").GetComponent<UILabel>();

		_pWorldmapStageInfo = Utils.GetGameObject(obj, "WorldmapStageInfo").GetComponent<WorldmapStageInfo>();
		_pWorldmapStarBonus = Utils.GetGameObject(obj, "Theme/StarBonus").GetComponent<WorldmapStarBonus>();
		_goSpecialStage = Utils.GetGameObject(obj, "Theme/SpecialStage/Stage");

		// All five bonus targets share onClickBonus, which tells them apart by object name.
		_pBonus01 = Utils.GetGameObject(obj, "Theme/BonusStage/Reward01").GetComponent<WorldmapStageIcon>();
		UIEventListener.Get(_pBonus01.gameObject).onClick = onClickBonus;
		_pBonus02 = Utils.GetGameObject(obj, "Theme/BonusStage/Reward02").GetComponent<WorldmapStageIcon>();
		UIEventListener.Get(_pBonus02.gameObject).onClick = onClickBonus;
		_goBonus03 = Utils.GetGameObject(obj, "Theme/StarBonus/spBonusBronze");
		UIEventListener.Get(_goBonus03).onClick = onClickBonus;
		_goBonus04 = Utils.GetGameObject(obj, "Theme/StarBonus/spBonusSilver");
		UIEventListener.Get(_goBonus04).onClick = onClickBonus;
		_goBonus05 = Utils.GetGameObject(obj, "Theme/StarBonus/spBonusGold");
		UIEventListener.Get(_goBonus05).onClick = onClickBonus;

		GameObject goLock;
		// Both stage reward locks are named spLock, so OnClickLockStageReward tells them apart by
		// their parent's name.
		goLock = Utils.GetGameObject(_pBonus01.gameObject, "spLock");
		UIEventListener.Get(goLock).onClick = OnClickLockStageReward;
		goLock = Utils.GetGameObject(_pBonus02.gameObject, "spLock");
		UIEventListener.Get(goLock).onClick = OnClickLockStageReward;

		goLock = Utils.GetGameObject(obj, "Theme/StarBonus/Base/spLockStarReward1");
		UIEventListener.Get(goLock).onClick = OnClickLockStageReward;
		goLock = Utils.GetGameObject(obj, "Theme/StarBonus/Base/spLockStarReward2");
		UIEventListener.Get(goLock).onClick = OnClickLockStageReward;
		goLock = Utils.GetGameObject(obj, "Theme/StarBonus/Base/spLockStarReward3");
		UIEventListener.Get(goLock).onClick = OnClickLockStageReward;

		GameObject goStage = Utils.GetGameObject(obj, "Theme/Stage");
		// Every direct child of Theme/Stage is taken as a stage icon, in hierarchy order.
		foreach (Transform tf in goStage.transform)
		{
			_lsStageIcon.Add(tf.GetComponent<WorldmapStageIcon>());
			UIEventListener.Get(tf.gameObject).onClick = onClickStageIcon;
		}

		GameObject goButton = Utils.GetGameObject(obj, "Buttons");
		// Every child of Buttons calls the arrow handler. A name other than btnPrevMap or
		// btnNextMap only redraws the current theme.
		foreach (Transform tf in goButton.transform)
		{
			UIEventListener.Get(tf.gameObject).onClick = onClickArrowButton;
		}
		// The two special stage objects are routed by name in onClickStageIcon.
		goStage = Utils.GetGameObject(_goSpecialStage, "SpecialLow");
		UIEventListener.Get(goStage).onClick = onClickStageIcon;
		goStage = Utils.GetGameObject(_goSpecialStage, "SpecialHigh");
		UIEventListener.Get(goStage).onClick = onClickStageIcon;

		_pStageRewardPopup = Utils.GetGameObject(obj, "StageRewardPopup").GetComponent<StageRewardPopup>();
		_pStageRewardPopup.hide();
	}

	public override void onTopRegistered(UIKey topPanel)
	{
		base.onTopRegistered(topPanel);

		_pWorldmapStageInfo.Close();
		
		// This theme can still be replaced in SetThemePage by the last played stage's theme.
		_iThisTheme = InfoMgr.PTR.GetLastThemeIndex();
		SetThemePage();
	}

	public override bool onBackPressed()
	{
		if (_pWorldmapStageInfo.gameObject.activeSelf == true)
		{
			_pWorldmapStageInfo.Close();
			return true;
		}

		return base.onBackPressed();
	}

	private void SetThemePage()
	{
		// A nonzero last played stage sends the page to that stage's theme. The id is then cleared
		// so the jump happens only once.
		if (InfoMgr.PTR._pWorldmapInfo.iLastPlayStageId != 0)
		{
			int theme = WorldmapManager.GetThemeSetStageId(InfoMgr.PTR._pWorldmapInfo.iLastPlayStageId);
			_iThisTheme = theme;
			InfoMgr.PTR._pWorldmapInfo.iLastPlayStageId = 0;
		}

		WorldmapManager.SetThemeBg(_spThemeBg, _iThisTheme);
		string themeName = "";
		StringMgr.PTR.GetThemeName(_iThisTheme, out themeName);
		// For example, theme 3 gives "3. " followed by its name.
		_lbThemeName.text = string.Format("{0}. {1}", _iThisTheme, themeName);
		for (int i = 0; i < _lsStageIcon.Count; i++)
		{
			_lsStageIcon[i].SetStageData(_iThisTheme);
		}

		SetBonusIcon();

		_pWorldmapStarBonus.SetStageStar(_iThisTheme);
	}

	private void SetBonusIcon()
	{
		// The list holds theme minus 1, so theme 1 reads element 0.
		StageUseState state = InfoMgr.PTR._pWorldmapInfo.lsTheme[_iThisTheme - 1].eStageTreasure1;
		SetThemeBonusStage(state, _pBonus01);

		state = InfoMgr.PTR._pWorldmapInfo.lsTheme[_iThisTheme - 1].eStageTreasure2;
		SetThemeBonusStage(state, _pBonus02);

		state = InfoMgr.PTR._pWorldmapInfo.lsTheme[_iThisTheme - 1].eStarTreasure1;
		// Each star treasure icon is shown only while its state is Open.
		SetBonusMissionIcon(state, _goBonus03);
		state = InfoMgr.PTR._pWorldmapInfo.lsTheme[_iThisTheme - 1].eStarTreasure2;
		SetBonusMissionIcon(state, _goBonus04);
		state = InfoMgr.PTR._pWorldmapInfo.lsTheme[_iThisTheme - 1].eStarTreasure3;
		SetBonusMissionIcon(state, _goBonus05);

		SetSpecialStage();
	}
	
	private void SetSpecialStage()
	{
		bool isSpecial = InfoMgr.PTR.GetSpecialStageFromThemeIndex(_iThisTheme);
		ObjectUtils.SetActive(_goSpecialStage, isSpecial);
	}

	/// <summary>
	/// The popup opens first, then the page switches to the stage's theme and redraws.
	/// </summary>
	public void ShowStageInfoPopup( int stageId )
	{
		_pWorldmapStageInfo.OpenStageInfoPopup(stageId);

		_iThisTheme = WorldmapManager.GetStageTheme(stageId);
		SetThemePage();
	}

	private void SetBonusMissionIcon(StageUseState state, GameObject icon)
	{
		switch (state)
		{
			case StageUseState.Open:
				icon.SetActive(true);
				break;

			default:
				icon.SetActive(false);
				break;
		}
	}

	private void SetThemeBonusStage(StageUseState state, WorldmapStageIcon icon)
	{
		icon.SetBonusStageState(state);
	}

	/// <summary>
	/// A special name selects that theme's low or high special dungeon. Any object carrying a
	/// WorldmapStageIcon then records a first play and opens its own stage.
	/// </summary>
	private void onClickStageIcon( GameObject go )
	{
		int stageId = 0;

		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

		switch (go.name)
		{
			case "SpecialLow":
				stageId = WorldmapManager.GetLowSpecialDungeonIdFromThemeIndex( _iThisTheme );
				_pWorldmapStageInfo.OpenStageInfoPopup(stageId);
				break;

			case "SpecialHigh":
				stageId = WorldmapManager.GetHighSpecialDungeonIdFromThemeIndex( _iThisTheme );
				_pWorldmapStageInfo.OpenStageInfoPopup(stageId);
				break;
		}

		WorldmapStageIcon icon = go.GetComponent<WorldmapStageIcon>();
		if (icon != null)
		{
			InfoMgr.PTR._pWorldmapInfo.CheckStageFirstPlay(icon.StageId);
			_pWorldmapStageInfo.OpenStageInfoPopup(icon.StageId);
		}
	}

	private void onClickArrowButton( GameObject go )
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

		switch (go.name)
		{
			// The theme wraps around: Prev from 1 goes to 15, and Next from 15 goes to 1.
			case "btnPrevMap":
				_iThisTheme--;
				if (_iThisTheme < FIRST_THEME)	_iThisTheme = LAST_THEME;
				break;

			case "btnNextMap":
				_iThisTheme++;
				if (_iThisTheme > LAST_THEME)	_iThisTheme = FIRST_THEME;
				break;
		}

		SetThemePage();
	}

	private void OnClickLockStageReward(GameObject go)
	{
		StageRewardPopup.eREWARD_TYPE type = StageRewardPopup.eREWARD_TYPE.NONE;
		switch (go.name)
		{
			case "spLock":
				Transform tfParents = go.transform.parent;
				if (tfParents.name == "Reward01")
				{
					type = StageRewardPopup.eREWARD_TYPE.STAGE_REWARD_1;
				}
				else if (tfParents.name == "Reward02")
				{
					type = StageRewardPopup.eREWARD_TYPE.STAGE_REWARD_2;
				}
				break;
			case "spLockStarReward1":
				type = StageRewardPopup.eREWARD_TYPE.STAR_REWARD_1;
				break;
			case "spLockStarReward2":
				type = StageRewardPopup.eREWARD_TYPE.STAR_REWARD_2;
				break;
			case "spLockStarReward3":
				type = StageRewardPopup.eREWARD_TYPE.STAR_REWARD_3;
				break;
		}

		// Lock clicks pass false and no callback, while bonus clicks pass true and SetBonusIcon.
		_pStageRewardPopup.show(_iThisTheme, type, false, null);
	}


	private void onClickBonus(GameObject go)
	{
		StageRewardPopup.eREWARD_TYPE type = StageRewardPopup.eREWARD_TYPE.NONE;

		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

		switch (go.name)
		{
			case "Reward01":
				type = StageRewardPopup.eREWARD_TYPE.STAGE_REWARD_1;
				break;
			case "Reward02":
				type = StageRewardPopup.eREWARD_TYPE.STAGE_REWARD_2;
				break;
			case "spBonusBronze":
				type = StageRewardPopup.eREWARD_TYPE.STAR_REWARD_1;
				break;
			case "spBonusSilver":
				type = StageRewardPopup.eREWARD_TYPE.STAR_REWARD_2;
				break;
			case "spBonusGold":
				type = StageRewardPopup.eREWARD_TYPE.STAR_REWARD_3;
				break;
		}

		_pStageRewardPopup.show(_iThisTheme, type, true, SetBonusIcon);
	}

	/// <summary>
	/// Marks every non-null stage icon open by hiding its lock.
	/// </summary>
	public void UnLockStage()
	{
		for ( int i = 0; i < _lsStageIcon.Count; i++ )
		{
			if (_lsStageIcon[i] == null)
				continue;

			_lsStageIcon[i].SetStageLock(true);
		}
	}
}
