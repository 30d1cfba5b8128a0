/*
 * Keeps a global StageMgr set on creation and exposes its Stage and owned skill ids. cTransformer
 * only holds max and current counts.
 */
using System.Collections.Generic;

using UnityEngine;

public class cTransformer
{
    public int _iMaxCount { get; protected set; }
    public int _iNowCount { get; protected set; }

}


public class StageMgr : BaseBehaviour
{
	public static StageMgr PTR { get; private set; }

	#region Skill Slots

	public List<int> OwnedSkills { get; set; }

	#endregion

	#region 스테이지 기본 오브젝트 정리 부분

	protected override void onCreate()
	{
		base.onCreate();

		PTR = this;
	}


	public Stage _mStage;

	public Stage _stage
	{
		// Reads through PTR, so it returns the most recently created manager's stage.
		get { return StageMgr.PTR._mStage; }
	}

	#endregion
}
