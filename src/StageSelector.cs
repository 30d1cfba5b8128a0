using UnityEngine;

/// <summary>
/// Starts a battle: the stage manager of the mode reads the stage row into its statics and names
/// the scene, which is then loaded through the loading scene. An unknown stage loads nothing.
/// </summary>
public static class StageSelector
{
	// Farm map N is the stage table row FARM_STAGE_ID + N.
	public const int FARM_STAGE_ID = 90000;

	public static int ConvertStageId(int farmMapId)
	{
		return FARM_STAGE_ID + farmMapId;
	}

	public static void LoadStage(int stageId)
	{
		_Load(StageMgr.ReadScene(stageId), stageId);
	}

	public static void LoadBossStage(int stageId)
	{
		_Load(BossStageMgr.ReadScene(stageId), stageId);
	}

	public static void LoadFarmStage(int farmMapId)
	{
		_Load(StageMgr.ReadFarmScene(farmMapId), farmMapId);
	}

	static void _Load(string scene, int id)
	{
		if (string.IsNullOrEmpty(scene))
		{
			Debug.LogError("StageSelector: no scene for stage " + id);
			return;
		}
		InfoMgr.PTR._pWorldmapInfo.IsFastAuto = false;
		LoadScene.ShowLoadScene(scene);
	}
}
