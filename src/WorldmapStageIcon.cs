/*
 * Draws one world map stage button: its stage number label, star sprite, lock and clear marks.
 * SetStageData turns the theme and this icon's StageIdx into a stage id, then fills in stars,
 * label and lock state. Load runs at the start of SetStageData and SetStarCount and looks the
 * child objects up again. The lock methods find spLock themselves.
 */
using UnityEngine;

public class WorldmapStageIcon : BaseBehaviour
{
	public int StageTheme;
	/// <summary>
	/// StageIdx is not set in this class; SetStageData reads it to compute StageId.
	/// </summary>
	public int StageIdx;
	public int StageId;
	public int StarCount;
	public bool IsOpen;

	private UILabel		_lbStageString	= null;
	private UISprite	_spStar			= null;
	private GameObject	_goLock			= null;
	private GameObject	_goClear		= null;

	void Load()
	{
		base.onCreate();

		GameObject tempObj = Utils.GetGameObject( base.gameObject, "spStar" );
		if( tempObj != null )
			_spStar = tempObj.GetComponent<UISprite>();

		_lbStageString = Utils.GetGameObject( base.gameObject, "Base/lbStageIdx" ).GetComponent<UILabel>();
		_goClear = Utils.GetGameObject( base.gameObject, "spClear" );
	}

	public void SetStageData(int theme)
	{
		Load();

		StageTheme = theme;
		StageId = WorldmapManager.GetStageIdFromThemeIdxAndStageIdx(theme, StageIdx);
		StarCount = InfoMgr.PTR.GetStageStarCountFromStageId(StageId);

		SetStarCount(StarCount);

		_lbStageString.text = WorldmapManager.GetStageStringFromStageId(StageId);

		StageInfo stage = InfoMgr.PTR.GetStageInfoFromTableId(StageId);
		int next_stageId = WorldmapManager.GetNetxtStageTableId(0);

		// The icon is locked only when no StageInfo exists for this stage and it is not the stage
		// GetNetxtStageTableId returns for 0.
		if (stage == null && next_stageId != StageId)
		{
			SetStageLock(false);
		}
		else
		{
			SetStageLock(true);
		}
	}

	public void SetStarCount(int count)
	{
		Load();

		if ( _spStar == null )
			return;

		StarCount = count;

		// Counts 0 to 3 each pick a sprite, and any other count keeps the current sprite.
		switch (count)
		{
			case 0:
				_spStar.spriteName = "ui_worldmap_star_01";
				break;

			case 1:
				_spStar.spriteName = "ui_worldmap_star_02";
				break;

			case 2:
				_spStar.spriteName = "ui_worldmap_star_03";
				break;

			case 3:
				_spStar.spriteName = "ui_worldmap_star_04";
				break;
		}
	}

	public void SetStageLock( bool isOpen )
	{
		_goLock = Utils.GetGameObject(base.gameObject, "spLock");
		// Without an spLock child, IsOpen is left unchanged as well.
		if (_goLock == null)
			return;

		IsOpen = isOpen;
		
		_goLock.SetActive( !isOpen );
	}

	public void SetBonusStageState( StageUseState state )
	{
		_goLock = Utils.GetGameObject(base.gameObject, "spLock");
		if (_goLock == null)
			return;

		_goClear = Utils.GetGameObject(base.gameObject, "spClear");
		if (_goClear == null)
			return;

		// Disable shows only the lock, Open shows neither mark, and Used shows both. Both children
		// must exist or nothing changes.
		switch (state)
		{
			case StageUseState.Disable:
				ObjectUtils.SetActive(_goLock, true);
				ObjectUtils.SetActive(_goClear, false);
				break;

			case StageUseState.Open:
				ObjectUtils.SetActive(_goLock, false);
				ObjectUtils.SetActive(_goClear, false);
				break;

			case StageUseState.Used:
				ObjectUtils.SetActive(_goLock, true);
				ObjectUtils.SetActive(_goClear, true);
				break;
		}
	}
}
