using System;
using System.Collections.Generic;
using UnityEngine;
using ObteVex;

/// <summary>
/// Plain singleton, not a component. It loads through ObdaTra asset bundles and caches atlases by
/// path.
/// </summary>
public sealed class ResLoadMgr
{
    private static ResLoadMgr _Mgr;
    private Transform _tfAtlases;

    private readonly Dictionary<string, UnityEngine.Object> _dicObj = new Dictionary<string, UnityEngine.Object>();
    private readonly Dictionary<string,GameObject> _dicAtlas = new Dictionary<string, GameObject>();
    
    ResLoadMgr() {}

    public static ResLoadMgr PTR
    {
        get
        {
            if(_Mgr == null)
            {
                _Mgr = new ResLoadMgr();
            }
            return _Mgr;
        }
    }

    ~ResLoadMgr() { Clear(); }

    /// <summary>
    /// The next PTR access builds a new instance with empty caches.
    /// </summary>
    public void DelPtr()
    {
        if( _Mgr != null ) 
            _Mgr = null;
    }

    public void Init() { }

    public void Clear()
    {
    }

    public GameObject LoadGo(string path)
    {
        // Loads from a bundle by path, whereas the overload below copies an object that is already
        // loaded.
        return ObdaTra.AssetBundleInstantiate(path, false);
    }
    
    public GameObject LoadGo(GameObject go)
    {
        return null == go || null == _dicObj 
            ? null
            : Utils.Instantiate(go);
    }

    /// <summary>
    /// 프리팹 이름만으로 로드
    /// </summary>
    public GameObject LoadPrefab(string name)
    {
        // Prefixes "Prefab/" and passes false, whereas LoadPrefabFromPath uses the path as given
        // and passes true.
        return ObdaTra.AssetBundleInstantiate("Prefab/" + name, false);
    }

    /// <summary>
    /// 전체 경로로 로드
    /// </summary>
    public GameObject LoadPrefabFromPath(string fullPath)
    {
        return ObdaTra.AssetBundleInstantiate(fullPath, true);
    }

    public string[] LoadText(string path, string file)
    {
        var result = ObdaTra.AssetBundleInstantiate<TextAsset>(path + file, true);
        
        if (result != null)
        {
            // Splitting on '\n' and trimming '\r' handles both LF and CRLF files.
            var _text = result.text.Split('\n');
            
            for (var j = 0; j < _text.Length; ++j)
            {
                _text[j] = _text[j].Trim('\r');
            }

            // Drops the last element, which a trailing newline leaves empty. "a\nb\n" yields
            // ["a","b"], but without a trailing newline the real last line is lost. Empty text
            // yields an empty array.
            Array.Resize(ref _text, _text.Length - 1);

            return (_text);
        }
        
        return null;
    }

    public Material LoadMaterial(string name)
    {
        UnityEngine.Object result = ObdaTra.AssetBundleInstantiate<Material>("Materials/" + name, false);

        return result != null ? result as Material : null;
    }

    /// <summary>
    /// 1. 찾아서 리턴
    /// 2. null이면 다시 찾아서 리턴
    /// 3. null인데 또 찾아서 없으면 null리턴
    /// </summary>
    public UIAtlas LoadAtlas(string path)
    {
        // The explicit casts use Unity's destroyed-object check, so a destroyed parent is
        // recreated.
        if (_dicAtlas.Count == 0 || !(bool)(UnityEngine.Object)_tfAtlases)
            _tfAtlases = Utils.NewGameObject("Atlases").transform;
        GameObject result;
        if (!_dicAtlas.TryGetValue(path, out result))
        {
            result = LoadGo(path);
            // Null results are cached too. The check below treats them as missing, so a failed
            // load is retried on each call.
            _dicAtlas.Add(path, result);
            if (result != null)
                result.transform.parent = _tfAtlases;
        }
        else if (!(bool)(UnityEngine.Object)result)
        {
            // The stale entry is removed first because Add throws on an existing key.
            _dicAtlas.Remove(path);
            result = LoadGo(path);
            _dicAtlas.Add(path, result);
            if (result != null)
                result.transform.parent = _tfAtlases;
        }
        // Still null if the loaded object has no UIAtlas component.
        return !(bool)(UnityEngine.Object)result ? null : result.GetComponent<UIAtlas>();
    }

    public TextAsset LoadTextAsset(string path, string file)
    {
        return ObdaTra.AssetBundleInstantiate<TextAsset>(path + file, true);
    }

    /// <summary>
    /// 캐시에서 경로로 찾고, 없으면 경로로 로드
    /// </summary>
    public GameObject FindGo(string path)
    {
        UnityEngine.Object result;
        // A cached entry that is not a GameObject gives null rather than a load.
        if (_dicObj.TryGetValue(path, out result))
            return result as GameObject;
        return LoadGo(path);
    }
}
