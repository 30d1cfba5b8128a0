/*
 * Switches into a target scene by way of a loading scene. ShowLoadScene stores the destination in
 * the static TargetSceneName and asks AssetBundleManager to load the level "MainLoad"; later,
 * Start on a LoadScene component unpauses, finds a BackgroundSceneLoader on the same object and
 * hands it the stored name. The static field is what carries the name across the scene change, so
 * ShowLoadScene must run before Start reads it. The Json test region builds hero, transformer and
 * squad values from JSON, filling in fixed sample data.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 씬 전환 로드용 스크립트
/// </summary>
public class LoadScene : MonoBehaviour
{
    private BackgroundSceneLoader sceneLoader;
	[HideInInspector]
	public static string TargetSceneName = string.Empty;

    void Awake()
    {
    }

    void Start()
    {
        Utils.Pause(false);

        sceneLoader = gameObject.GetComponent<BackgroundSceneLoader>();
        // Each check logs an error and returns before StartLoad, so the load never begins and the
        // current scene stays.
        if (sceneLoader == null)
        {
            Debug.LogError("no BackgroundSceneLoader in LoadScene");
            return;
        }

		if (string.IsNullOrEmpty (TargetSceneName)) {
			Debug.LogError ("TargetSceneName is null");
			return;
		}

		sceneLoader.StartLoad(TargetSceneName, true);
    }

	
	public static void ShowLoadScene(string sceneName)
	{
        TargetSceneName = sceneName;
        // The name is stored before the load is requested because Start reads TargetSceneName once
        // the component starts.
        AssetBundleManager.instance.LoadLevelInAssetbundle("MainLoad", false, AssetBundleManager.eLastSceneResrouceRemoveType.REMOVE);
        DevOptions.IS_QUICKSTART = false;
	}
	#region Json test
	/// <summary>
	/// test data -> struct
	/// </summary>
	/// <param name="serverId">User id</param>
	/// <param name="json"></param>
	/// <returns></returns>
	HeroInfo pvpHeroFromJson(int serverId, SimpleJSON.JSONNode json)
    {
        // Only "type" and "lv" come from the JSON; the server id comes from the caller.
        HeroInfo heroInfo = new HeroInfo();
        heroInfo.iServerId  = serverId;
        heroInfo.iTableId   = json["type"].AsInt;
        heroInfo.iLv            = json["lv"].AsInt;

        // Table id 1 gets fixed helm, left weapon and armor values, and id 2 has every slot
        // zeroed, including the right weapon. Any other id leaves pEquip as HeroInfo builds it.
        if(heroInfo.iTableId == 1)
        {
            heroInfo.pEquip.iHelm = 10;
            heroInfo.pEquip.iHelmTblId = 21130362;
            heroInfo.pEquip.iWeaponL = 11;
            heroInfo.pEquip.iWeaponlTblId = 23130364;
            heroInfo.pEquip.iArmor = 13;
            heroInfo.pEquip.iArmorTblId = 22130361;
        }
        else if(heroInfo.iTableId == 2)
        {
            heroInfo.pEquip.iHelm = 0;
            heroInfo.pEquip.iHelmTblId = 0;
            heroInfo.pEquip.iWeaponL = 0;
            heroInfo.pEquip.iWeaponlTblId = 0;
            heroInfo.pEquip.iWeaponR = 0;
            heroInfo.pEquip.iWeaponrTblId = 0;
            heroInfo.pEquip.iArmor = 0;
            heroInfo.pEquip.iArmorTblId = 0;
        }
        heroInfo.SetTempSkillId();
        
        return(heroInfo);
    }

    TransformerInfo pvpTransFromJson(SimpleJSON.JSONNode json)
    {
        TransformerInfo transInfo = new TransformerInfo();
        transInfo.iTableId = json["trans"].AsInt;

        // Transformer table ids 11, 21, 31 and 41 map to server ids 46, 47, 48 and 49. Any other
        // id leaves iServerId at its default.
        switch(transInfo.iTableId)
        {
            case 11:        transInfo.iServerId = 46;
                break;
            case 21:        transInfo.iServerId = 47;
                break;
            case 31:        transInfo.iServerId = 48;
                break;
            case 41:        transInfo.iServerId = 49;
                break;
        }
        return (transInfo);
    }

    PvpSquadType pvpSquadtype(SimpleJSON.JSONNode json)
    {
        // The raw integer under "type" is cast directly, so a number with no PvpSquadType member
        // still yields an unnamed enum value.
        return((PvpSquadType)json["type"].AsInt);
    }
    #endregion
}
