/*
 * Draws a theme's star gauge and its bronze, silver and gold bonus markers. SetStageStar reads the
 * theme's star count, fills the slider as a share of 30, prints "n/30", then calls
 * CheckStarBonusState, which shows each marker only while its treasure is Open. Load looks the
 * children up again on each call.
 */
using System;
using UnityEngine;

public class WorldmapStarBonus : BaseBehaviour
{
	public int Theme;
	public int StarCount;

	private UILabel _lbStarCount		= null;
	private UISlider _slStarGage		= null;
	private GameObject _goBonusBronze	= null;
	private GameObject _goBonusSilver	= null;
	private GameObject _goBonusGold		= null;

	public Action<int> _cbOpenBonus;

	void Load()
	{
		base.onCreate();

		_lbStarCount = Utils.GetGameObject(base.gameObject, "lbBonusCount").GetComponent<UILabel>();
		_slStarGage = Utils.GetGameObject(base.gameObject, "BonusSlider").GetComponent<UISlider>();

		_goBonusBronze = Utils.GetGameObject(base.gameObject, "spBonusBronze");
		_goBonusSilver = Utils.GetGameObject(base.gameObject, "spBonusSilver");
		_goBonusGold = Utils.GetGameObject(base.gameObject, "spBonusGold");
	}

	/// <summary>
	/// Only the count is zeroed; the slider and label keep their last values.
	/// </summary>
	public void Close()
	{
		StarCount = 0;
	}

	public void SetStageStar(int theme)
	{
		Load();
		Theme = theme;

		StarCount = InfoMgr.PTR.GetThemeStarCount(theme);
		// For example, 18 stars give a slider value of 0.6 and the text "18/30".
		_slStarGage.value = StarCount / 30f;
		_lbStarCount.text = string.Format("{0}/{1}", StarCount, 30);

		CheckStarBonusState();
	}

	/// <summary>
	/// This uses the Theme stored by the last SetStageStar. States other than Disable, Used and
	/// Open leave a marker as it was.
	/// </summary>
	public void CheckStarBonusState()
	{
		Load();

		ThemeInfo info = InfoMgr.PTR.GetThemeInfo(Theme);

		if (info.eStarTreasure1 == StageUseState.Disable || info.eStarTreasure1 == StageUseState.Used)
		{
			_goBonusBronze.SetActive(false);
		}
		else if (info.eStarTreasure1 == StageUseState.Open)
		{
			_goBonusBronze.SetActive(true);
		}

		if (info.eStarTreasure2 == StageUseState.Disable || info.eStarTreasure2 == StageUseState.Used)
		{
			_goBonusSilver.SetActive(false);
		}
		else if (info.eStarTreasure2 == StageUseState.Open)
		{
			_goBonusSilver.SetActive(true);
		}

		if (info.eStarTreasure3 == StageUseState.Disable || info.eStarTreasure3 == StageUseState.Used)
		{
			_goBonusGold.SetActive(false);
		}
		else if (info.eStarTreasure3 == StageUseState.Open)
		{
			_goBonusGold.SetActive(true);
		}
	}
	
	/// <summary>
	/// Passes 3, 4 or 5 by marker name. _cbOpenBonus has to be assigned before a click, or the call
	/// throws a NullReferenceException.
	/// </summary>
	private void onClickEvent( GameObject btn )
	{
		switch (btn.name)
		{
			case "spBonusBronze":	_cbOpenBonus(3);	break;
			case "spBonusSilver":	_cbOpenBonus(4);	break;
			case "spBonusGold":		_cbOpenBonus(5);	break;
		}
	}
}
