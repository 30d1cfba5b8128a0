using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the tutorial group in progress. A group's id is its TutorialOrder value, in the tutorial
/// table and on the server alike. TutorialNextStep only raises _bCanNextStep; the wait loop of the
/// playing controller takes it down again.
/// </summary>
public class TutorialMgr
{
	static TutorialMgr _Mgr = null;
	public static TutorialMgr PTR
	{
		get
		{
			if (_Mgr == null)
				_Mgr = new TutorialMgr();
			return _Mgr;
		}
	}

	private TutorialOrder _eTutorialGroup = TutorialOrder.End;
	private List<int> _lsClearIDs = new List<int>();

	public bool _bCanNextStep = false;
	// Set when a group opens; the menu panel clears it and shows the tutorial once.
	public bool ReleaseTutorial = false;
	public TutorialController mPlayingTutorialPanel = null;

	/// <summary>
	/// Asks the server which groups are cleared, then opens the first one due at the account level.
	/// </summary>
	public void Init()
	{
		NetworkMain.Instance.RequestTutorialInfomation(_cbTutorialInfomation);
	}

	void _cbTutorialInfomation(int result, object packet)
	{
		if (result != 0)
			return;

		_lsClearIDs = (List<int>)packet;
		_eTutorialGroup = TutorialOrder.End;
		CheckOpenEventTutorial(InfoMgr.PTR._kAccountInfo.iAccountLv);
	}

	public TutorialOrder GetTutorialGroup()
	{
		return _eTutorialGroup;
	}

	public void TutorialNextStep()
	{
		_bCanNextStep = true;
	}

	public bool IsTutorialPlaying()
	{
		return mPlayingTutorialPanel != null && mPlayingTutorialPanel.IsPlaying;
	}

	/// <summary>
	/// Groups open in TutorialOrder order: the first uncleared one becomes current when its table
	/// row appears at or below the level. True only when that changes the current group.
	/// </summary>
	public bool CheckOpenEventTutorial(int level)
	{
		for (TutorialOrder group = TutorialOrder.Battle; group < TutorialOrder.End; ++group)
		{
			if (_lsClearIDs.Contains((int)group))
				continue;

			TutorialTbl tbl = TutorialTblMgr.PTR.Find((int)group);
			if (tbl == null || tbl.iAppearanceVaule > level || _eTutorialGroup == group)
				return false;

			_eTutorialGroup = group;
			ReleaseTutorial = true;
			return true;
		}
		return false;
	}

	/// <summary>
	/// True while the current group is open and not yet cleared, so play goes on into it.
	/// </summary>
	public bool CheckIsRelayTutorial()
	{
		return _eTutorialGroup != TutorialOrder.None && !_lsClearIDs.Contains((int)_eTutorialGroup);
	}

	public void C2STutorialStartSign(TutorialOrder group)
	{
		NetworkMain.Instance.RequestTutorialStart((int)group, result => Networks.Log("TutorialStart result : " + result));
	}

	public void SaveComplateTutorial(TutorialOrder group)
	{
		NetworkMain.Instance.RequestTutorialClear((int)group, (result, packet) =>
		{
			Networks.Log("TutorialClear result : " + result);
			if (result != 0)
				return;

			if (!_lsClearIDs.Contains((int)group))
				_lsClearIDs.Add((int)group);
			if (_eTutorialGroup == group)
				_eTutorialGroup = TutorialOrder.End;
			CheckOpenEventTutorial(InfoMgr.PTR._kAccountInfo.iAccountLv);
		});
	}

	/// <summary>
	/// The battle tutorial's stage clear is also its completion, so its reward is sent with it.
	/// </summary>
	public void C2SSendStageClearTutorialGroup()
	{
		if (InfoMgr.PTR.gameMode == GameMode.BATTLE_TUTORIAL)
			SaveComplateTutorial(TutorialOrder.Battle);
	}
}
