using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base of the lobby tutorials. Each child object is one layer, shown by index; a sequence waits
/// between layers until TutorialMgr's step flag is raised.
/// </summary>
public class TutorialController : BaseBehaviour
{
	protected bool _bIsPlaying = false;
	protected List<GameObject> _lsLayer = new List<GameObject>();

	public bool IsPlaying { get { return _bIsPlaying; } }

	protected override void onCreate()
	{
		base.onCreate();

		foreach (Transform child in trf)
			_lsLayer.Add(child.gameObject);
	}

	public virtual void showTutorial(TutorialOrder group)
	{
		ObjectUtils.SetActive(obj, true);
		TutorialMgr.PTR.mPlayingTutorialPanel = this;
	}

	/// <summary>
	/// Shows only the layer at index.
	/// </summary>
	protected void ShowLayer(int index)
	{
		for (int i = 0; i < _lsLayer.Count; ++i)
			ObjectUtils.SetActive(_lsLayer[i], i == index);
	}

	protected void CloseLayer(int index)
	{
		ObjectUtils.SetActive(_lsLayer[index], false);
	}

	/// <summary>
	/// The guide is the layer named WorldmapGuide; it points at the world map button.
	/// </summary>
	protected void ShowWorldmapGuide()
	{
		for (int i = 0; i < _lsLayer.Count; ++i)
			ObjectUtils.SetActive(_lsLayer[i], _lsLayer[i].name == "WorldmapGuide");
	}

	protected IEnumerator WaitingLoop()
	{
		while (!TutorialMgr.PTR._bCanNextStep)
			yield return null;

		TutorialMgr.PTR._bCanNextStep = false;
	}

	protected void EndTutorial()
	{
		_bIsPlaying = false;
		if (TutorialMgr.PTR.mPlayingTutorialPanel == this)
			TutorialMgr.PTR.mPlayingTutorialPanel = null;
		ObjectUtils.SetActive(obj, false);
	}
}
