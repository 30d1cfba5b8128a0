/*
 * The path helpers add folder prefixes and choose KSResource's flag. LoadText turns a text asset
 * into trimmed lines. LoadAtlas keeps one live object per atlas path, parented under a shared
 * Atlases object. Init fills the table managers in a fixed order. DelPtr forgets the instance, so
 * the next PTR access starts with empty caches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using KSPlugins;

/// <summary>
/// Plain singleton, not a component. It loads through KSResource asset bundles and caches atlases
/// by path.
/// </summary>
public sealed class ResLoadMgr
{
    private static ResLoadMgr _Mgr;
    /// <summary>
    /// Parent for loaded atlases; LoadAtlas recreates it when it is missing or destroyed.
    /// </summary>
    private Transform _tfAtlases;

    /// <summary>
    /// FindGo looks here before loading from a bundle.
    /// </summary>
    private readonly Dictionary<string, UnityEngine.Object> _dicObj = new Dictionary<string, UnityEngine.Object>();
    /// <summary>
    /// Maps an atlas path to its loaded object. A failed load is stored as null and retried on the
    /// next request.
    /// </summary>
    private readonly Dictionary<string,GameObject> _dicAtlas = new Dictionary<string, GameObject>();
    
    /// <summary>
    /// Private, so PTR is the only way to get an instance.
    /// </summary>
    ResLoadMgr() {}

    public static ResLoadMgr PTR
    {
        get
        {
            // There is no lock, so the first access should happen on one thread, such as Unity's
            // main thread.
            if(_Mgr == null)
            {
                _Mgr = new ResLoadMgr();
            }
            return _Mgr;
        }
    }

    /// <summary>
    /// Runs Clear when the garbage collector collects an instance, e.g. after DelPtr dropped the
    /// last reference.
    /// </summary>
    ~ResLoadMgr() { Clear(); }

    public void DelPtr()
    {
        // Only the static reference is cleared; the old instance's caches and atlas objects are
        // not touched here.
        if( _Mgr != null ) 
            _Mgr = null;
    }

    /// <summary>
    /// Loads every table from TblBytes/ and logs how many rows each holds.
    /// </summary>
    public void Init()
    {
        // Each manager is initialised before its row count is logged. If one Init throws, the
        // tables after it stay unloaded.
        AiTypeTblMgr.PTR.Init(); Debug.Log("TblBytes/AiType: " + AiTypeTblMgr.PTR.LISTS.Count + " rows");
        AttendanceTblMgr.PTR.Init(); Debug.Log("TblBytes/Attendance: " + AttendanceTblMgr.PTR.LISTS.Count + " rows");
        DefineTblMgr.PTR.Init(); Debug.Log("TblBytes/Define: " + DefineTblMgr.PTR.LISTS.Count + " rows");
        DrawHeroItemTblMgr.PTR.Init(); Debug.Log("TblBytes/DrawHeroItem: " + DrawHeroItemTblMgr.PTR.LISTS.Count + " rows");
        DrawMercenaryItemTblMgr.PTR.Init(); Debug.Log("TblBytes/DrawMercenaryItem: " + DrawMercenaryItemTblMgr.PTR.LISTS.Count + " rows");
        DrawRulesTblMgr.PTR.Init(); Debug.Log("TblBytes/DrawRules: " + DrawRulesTblMgr.PTR.LISTS.Count + " rows");
        EnemyTblMgr.PTR.Init(); Debug.Log("TblBytes/Enemy: " + EnemyTblMgr.PTR.LISTS.Count + " rows");
        EquipmentGrowTblMgr.PTR.Init(); Debug.Log("TblBytes/EquipmentGrow: " + EquipmentGrowTblMgr.PTR.LISTS.Count + " rows");
        ExpTblMgr.PTR.Init(); Debug.Log("TblBytes/Exp: " + ExpTblMgr.PTR.LISTS.Count + " rows");
        ExpMercenaryTblMgr.PTR.Init(); Debug.Log("TblBytes/ExpMercenary: " + ExpMercenaryTblMgr.PTR.LISTS.Count + " rows");
        FarmMapDataTblMgr.PTR.Init(); Debug.Log("TblBytes/FarmMapData: " + FarmMapDataTblMgr.PTR.LISTS.Count + " rows");
        FarmMonsterDataTblMgr.PTR.Init(); Debug.Log("TblBytes/FarmMonsterData: " + FarmMonsterDataTblMgr.PTR.LISTS.Count + " rows");
        GrowVariableTblMgr.PTR.Init(); Debug.Log("TblBytes/GrowVariable: " + GrowVariableTblMgr.PTR.LISTS.Count + " rows");
        HeroTblMgr.PTR.Init(); Debug.Log("TblBytes/Hero: " + HeroTblMgr.PTR.LISTS.Count + " rows");
        InfinityPointRewardTblMgr.PTR.Init(); Debug.Log("TblBytes/InfinityPointReward: " + InfinityPointRewardTblMgr.PTR.LISTS.Count + " rows");
        InfinityRankingRewardTblMgr.PTR.Init(); Debug.Log("TblBytes/InfinityRankingReward: " + InfinityRankingRewardTblMgr.PTR.LISTS.Count + " rows");
        InfinityRewardTblMgr.PTR.Init(); Debug.Log("TblBytes/InfinityReward: " + InfinityRewardTblMgr.PTR.LISTS.Count + " rows");
        InfinitySpawnInfoTblMgr.PTR.Init(); Debug.Log("TblBytes/InfinitySpawnInfo: " + InfinitySpawnInfoTblMgr.PTR.LISTS.Count + " rows");
        ItemTblMgr.PTR.Init(); Debug.Log("TblBytes/Item: " + ItemTblMgr.PTR.LISTS.Count + " rows");
        ItemExchangeShopTblMgr.PTR.Init(); Debug.Log("TblBytes/ItemExchangeShop: " + ItemExchangeShopTblMgr.PTR.LISTS.Count + " rows");
        ItemGrowTblMgr.PTR.Init(); Debug.Log("TblBytes/ItemGrow: " + ItemGrowTblMgr.PTR.LISTS.Count + " rows");
        ItemLevelTblMgr.PTR.Init(); Debug.Log("TblBytes/ItemLevel: " + ItemLevelTblMgr.PTR.LISTS.Count + " rows");
        LoadingTblMgr.PTR.Init(); Debug.Log("TblBytes/Loading: " + LoadingTblMgr.PTR.LISTS.Count + " rows");
        MercenaryTblMgr.PTR.Init(); Debug.Log("TblBytes/Mercenary: " + MercenaryTblMgr.PTR.LISTS.Count + " rows");
        MercenaryEquipmentGrowTblMgr.PTR.Init(); Debug.Log("TblBytes/MercenaryEquipmentGrow: " + MercenaryEquipmentGrowTblMgr.PTR.LISTS.Count + " rows");
        MercenaryGrowTblMgr.PTR.Init(); Debug.Log("TblBytes/MercenaryGrow: " + MercenaryGrowTblMgr.PTR.LISTS.Count + " rows");
        MercenarySkillLevelTblMgr.PTR.Init(); Debug.Log("TblBytes/MercenarySkillLevel: " + MercenarySkillLevelTblMgr.PTR.LISTS.Count + " rows");
        Mission_QuestTblMgr.PTR.Init(); Debug.Log("TblBytes/Mission_Quest: " + Mission_QuestTblMgr.PTR.LISTS.Count + " rows");
        OperatorTblMgr.PTR.Init(); Debug.Log("TblBytes/Operator: " + OperatorTblMgr.PTR.LISTS.Count + " rows");
        OperatorRewardTblMgr.PTR.Init(); Debug.Log("TblBytes/OperatorReward: " + OperatorRewardTblMgr.PTR.LISTS.Count + " rows");
        PackageItemTblMgr.PTR.Init(); Debug.Log("TblBytes/PackageItem: " + PackageItemTblMgr.PTR.LISTS.Count + " rows");
        PostTempleteTblMgr.PTR.Init(); Debug.Log("TblBytes/PostTemplete: " + PostTempleteTblMgr.PTR.LISTS.Count + " rows");
        PvpTblMgr.PTR.Init(); Debug.Log("TblBytes/Pvp: " + PvpTblMgr.PTR.LISTS.Count + " rows");
        PvpExchangeShopTblMgr.PTR.Init(); Debug.Log("TblBytes/PvpExchangeShop: " + PvpExchangeShopTblMgr.PTR.LISTS.Count + " rows");
        PvpRewardTblMgr.PTR.Init(); Debug.Log("TblBytes/PvpReward: " + PvpRewardTblMgr.PTR.LISTS.Count + " rows");
        RandomEnemyTblMgr.PTR.Init(); Debug.Log("TblBytes/RandomEnemy: " + RandomEnemyTblMgr.PTR.LISTS.Count + " rows");
        ShopTblMgr.PTR.Init(); Debug.Log("TblBytes/Shop: " + ShopTblMgr.PTR.LISTS.Count + " rows");
        ShopRefreshCostTblMgr.PTR.Init(); Debug.Log("TblBytes/ShopRefreshCost: " + ShopRefreshCostTblMgr.PTR.LISTS.Count + " rows");
        SkillTblMgr.PTR.Init(); Debug.Log("TblBytes/Skill: " + SkillTblMgr.PTR.LISTS.Count + " rows");
        SkillEffectTblMgr.PTR.Init(); Debug.Log("TblBytes/SkillEffect: " + SkillEffectTblMgr.PTR.LISTS.Count + " rows");
        SkillLevelTblMgr.PTR.Init(); Debug.Log("TblBytes/SkillLevel: " + SkillLevelTblMgr.PTR.LISTS.Count + " rows");
        SoulExchangeShopTblMgr.PTR.Init(); Debug.Log("TblBytes/SoulExchangeShop: " + SoulExchangeShopTblMgr.PTR.LISTS.Count + " rows");
        SoundTblMgr.PTR.Init(); Debug.Log("TblBytes/Sound: " + SoundTblMgr.PTR.LISTS.Count + " rows");
        StageTblMgr.PTR.Init(); Debug.Log("TblBytes/Stage: " + StageTblMgr.PTR.LISTS.Count + " rows");
        StageRewardTblMgr.PTR.Init(); Debug.Log("TblBytes/StageReward: " + StageRewardTblMgr.PTR.LISTS.Count + " rows");
        StageTreasureRewardTblMgr.PTR.Init(); Debug.Log("TblBytes/StageTreasureReward: " + StageTreasureRewardTblMgr.PTR.LISTS.Count + " rows");
        TeamAbilityTblMgr.PTR.Init(); Debug.Log("TblBytes/TeamAbility: " + TeamAbilityTblMgr.PTR.LISTS.Count + " rows");
        TotalShopTblMgr.PTR.Init(); Debug.Log("TblBytes/TotalShop: " + TotalShopTblMgr.PTR.LISTS.Count + " rows");
        TransformerTblMgr.PTR.Init(); Debug.Log("TblBytes/Transformer: " + TransformerTblMgr.PTR.LISTS.Count + " rows");
        TransformerGrowTblMgr.PTR.Init(); Debug.Log("TblBytes/TransformerGrow: " + TransformerGrowTblMgr.PTR.LISTS.Count + " rows");
        TutorialTblMgr.PTR.Init(); Debug.Log("TblBytes/Tutorial: " + TutorialTblMgr.PTR.LISTS.Count + " rows");
        VIPGiftBoxTblMgr.PTR.Init(); Debug.Log("TblBytes/VIPGiftBox: " + VIPGiftBoxTblMgr.PTR.LISTS.Count + " rows");
        VipTblMgr.PTR.Init(); Debug.Log("TblBytes/Vip: " + VipTblMgr.PTR.LISTS.Count + " rows");
        WorldBossTblMgr.PTR.Init(); Debug.Log("TblBytes/WorldBoss: " + WorldBossTblMgr.PTR.LISTS.Count + " rows");
        WorldBossExchangeShopTblMgr.PTR.Init(); Debug.Log("TblBytes/WorldBossExchangeShop: " + WorldBossExchangeShopTblMgr.PTR.LISTS.Count + " rows");
        WorldBossRewardTblMgr.PTR.Init(); Debug.Log("TblBytes/WorldBossReward: " + WorldBossRewardTblMgr.PTR.LISTS.Count + " rows");
    }

    public void Clear()
    {
    }

    public GameObject LoadGo(string path)
    {
        // Passes false as KSResource's second argument, as LoadPrefab and LoadMaterial do.
        // LoadPrefabFromPath, LoadText and LoadTextAsset pass true.
        return KSResource.AssetBundleInstantiate(path, false);
    }
    
    public GameObject LoadGo(GameObject go)
    {
        // Copies an existing object through Utils.Instantiate, and returns null for null input.
        return null == go || null == _dicObj 
            ? null
            : Utils.Instantiate(go);
    }

    /// <summary>
    /// 프리팹 이름만으로 로드
    /// </summary>
    public GameObject LoadPrefab(string name)
    {
        // Only a name is needed: "Boss01" becomes Prefab/Boss01.
        return KSResource.AssetBundleInstantiate("Prefab/" + name, false);
    }

    /// <summary>
    /// 전체 경로로 로드
    /// </summary>
    public GameObject LoadPrefabFromPath(string fullPath)
    {
        return KSResource.AssetBundleInstantiate(fullPath, true);
    }

    public string[] LoadText(string path, string file)
    {
        // path and file are joined with no separator, so path must end with one, e.g. "Tbl/" +
        // "Enemy".
        var result = KSResource.AssetBundleInstantiate<TextAsset>(path + file, true);
        
        if (result != null)
        {
            // Splitting on '\n' and then trimming '\r' handles both line endings: "a\r\nb" gives
            // ["a","b"]. Trim also strips a leading '\r'.
            var _text = result.text.Split('\n');
            
            for (var j = 0; j < _text.Length; ++j)
            {
                _text[j] = _text[j].Trim('\r');
            }

            // Drops the last element when a trailing newline leaves it empty. "a\nb\n" yields
            // ["a","b"], and without a trailing newline the real last line is kept. Empty text
            // yields an empty array.
            if (_text[_text.Length - 1].Length == 0)
                Array.Resize(ref _text, _text.Length - 1);

            // One string per line, with no line-ending characters left.
            return (_text);
        }
        
        return null;
    }

    public Material LoadMaterial(string name)
    {
        UnityEngine.Object result = KSResource.AssetBundleInstantiate<Material>("Materials/" + name, false);

        // The cast yields null if the loaded object is not a Material.
        return result != null ? result as Material : null;
    }

    /// <summary>
    /// 1. 찾아서 리턴
    /// 2. null이면 다시 찾아서 리턴
    /// 3. null인데 또 찾아서 없으면 null리턴
    /// </summary>
    public UIAtlas LoadAtlas(string path)
    {
        // The explicit bool cast uses Unity's object test, so a destroyed Atlases object counts as
        // missing and a fresh one is made. Adding any entry, even a null one, stops the Count
        // check from firing again.
        if (_dicAtlas.Count == 0 || !(bool)(UnityEngine.Object)_tfAtlases)
            _tfAtlases = Utils.NewGameObject("Atlases").transform;
        GameObject result;
        // TryGetValue tells a path never requested apart from one cached as null.
        if (!_dicAtlas.TryGetValue(path, out result))
        {
            // A missing atlas is cached as null; the next call then takes the branch below and
            // tries again.
            result = LoadGo(path);
            _dicAtlas.Add(path, result);
            // Parenting keeps all atlases under one object, so destroying Atlases destroys them
            // too.
            if (result != null)
                result.transform.parent = _tfAtlases;
        }
        else if (!(bool)(UnityEngine.Object)result)
        {
            // Remove followed by Add replaces an entry whose object was destroyed with a fresh
            // load.
            _dicAtlas.Remove(path);
            result = LoadGo(path);
            _dicAtlas.Add(path, result);
            if (result != null)
                result.transform.parent = _tfAtlases;
        }
        // Returns null when the load failed or the object has no UIAtlas component.
        return !(bool)(UnityEngine.Object)result ? null : result.GetComponent<UIAtlas>();
    }

    public TextAsset LoadTextAsset(string path, string file)
    {
        // Same joining rule as LoadText, but the asset is returned whole.
        return KSResource.AssetBundleInstantiate<TextAsset>(path + file, true);
    }

    /// <summary>
    /// 캐시에서 경로로 찾고, 없으면 경로로 로드
    /// </summary>
    public GameObject FindGo(string path)
    {
        UnityEngine.Object result;
        // Only objects already in _dicObj are served from the cache. A cached entry that is not a
        // GameObject comes back as null through the as cast rather than being reloaded.
        if (_dicObj.TryGetValue(path, out result))
            return result as GameObject;
        return LoadGo(path);
    }
}
