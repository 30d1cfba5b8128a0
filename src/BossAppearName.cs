using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on a boss model: during the boss's appear animation the boss name is shown on the stage
/// UI from frame iNameFrame of the clip, and hidden again when the clip ends.
/// </summary>
public class BossAppearName : MonoBehaviour
{
	public int iNameFrame = 0;

	public void Init(Enemy enemy, float aniLength, float frameRate)
	{
		string name = null;
		if (enemy != null && enemy._pTbl != null)
			StringMgr.PTR.GetEnemyStr(enemy._pTbl.iString, out name);

		float fShow = frameRate > 0f ? iNameFrame / frameRate : 0f;
		StopAllCoroutines();
		StartCoroutine(_CoShowName(name, fShow, aniLength));
	}

	IEnumerator _CoShowName(string name, float fShow, float aniLength)
	{
		yield return new WaitForSeconds(fShow);
		_BossAppear(true, name ?? string.Empty);

		yield return new WaitForSeconds(Mathf.Max(0f, aniLength - fShow));
		_BossAppear(false, string.Empty);
	}

	void _BossAppear(bool isActive, string name)
	{
		if (PlayMode.bIsStage)
			StageMgr.PTR.BossAppear(isActive, name);
		else if (PlayMode.bIsInfinity)
			InfinityStageMgr.PTR.BossAppear(isActive, name);
	}
}
