/*
 * Acts as a single persistent scene object that instantiates prefabs through KSResource, names
 * each clone after the last segment of its path, and can parent and position it. UI loads go
 * through KSResource.Instantiate, and model loads go through the asset-bundle variants. Effects
 * are loaded once as inactive templates into _lsEffects and cloned on demand by GetEffect.
 * SetBundles keeps a list of GameObjects for each category, built from loaded object arrays.
 */
using UnityEngine;
using System.Collections.Generic;
using KSPlugins;

public class ResourceMgr : MonoBehaviour
{
    static private ResourceMgr _Mgr;
    private bool _bLoadComplate = false;

    public enum Bundle
    {
        UI,
        ATLAS,
        MODEL,
    }

    /// <summary>
    /// Filled only by SetBundles, with one list per Bundle value.
    /// </summary>
    public Dictionary<Bundle, List<GameObject>> _dicBundles = new Dictionary<Bundle, List<GameObject>>();
    /// <summary>
    /// Inactive templates added by AddEffects; GetEffect clones them rather than handing them out.
    /// </summary>
    public List<GameObject> _lsEffects = new List<GameObject>();

    /// <summary>
    /// Resolves the instance lazily: it first reuses a scene object named ResourceMgr. Only if none
    /// exists does it create one, add the component and mark it to survive scene loads, so later
    /// accesses return the cached _Mgr.
    /// </summary>
    static public ResourceMgr PTR
    {
        get
        {
            if (null == _Mgr)
            {
                GameObject cur = GameObject.Find("ResourceMgr");
                if (cur != null)
                {
                    _Mgr = cur.GetComponent<ResourceMgr>();
                }
                else
                {
                    cur = Utils.NewGameObject("ResourceMgr");
                    _Mgr = cur.AddComponent<ResourceMgr>();
                    Utils.DontDestroyOnLoad(cur);
                }
            }

            return _Mgr;
        }
    }

    public bool LoadComplate
    {
        get { return _bLoadComplate; }
        set { _bLoadComplate = value; }
    }

    /// <summary>
    /// Null arrays are logged and ignored, and null or non-GameObject entries are skipped, so an
    /// array of three prefabs and one texture yields a list of three. Dictionary.Add throws on a
    /// key already present, so each Bundle can be set only once.
    /// </summary>
    public void SetBundles(Bundle key, System.Object[] obj)
    {
        if (obj == null)
        {
            Debug.LogError("Bundle is Null");
            return;
        }

        List<GameObject> ls = new List<GameObject>();

        for (int i = 0; i < obj.Length; ++i)
        {
            if (obj[i] == null)
            {
                continue;
            }
            GameObject pre = obj[i] as GameObject;
            if (pre == null)
            {
                continue;
            }
            ls.Add(pre);
        }

        _dicBundles.Add(key, ls);
    }

    /// <summary>
    /// Keeps the text after the last slash, lower-cased: "Prefab/UI/MainPanel" gives "mainpanel",
    /// and a path with no slash is lowered whole.
    /// </summary>
    private string GetObjectName(string path)
    {
        string[] tmp = path.Split('/');
        string name = tmp[tmp.Length - 1];
        return name.ToLower();
    }

    /// <summary>
    /// Returns null both when instantiation fails, in which case the path is logged, and when the
    /// clone has no T component.
    /// </summary>
    public T CreateObject<T>(string path, Transform parent, Vector3 localPos) where T : Component
    {
        GameObject obj = KSResource.Instantiate(path, false);
        if (obj == null)
        {
            Debug.Log(path);
            return null;
        }
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = localPos;
        if (parent != null)
        {
            Utils.AddChild(parent.gameObject, obj);
        }
        obj.name = GetObjectName(path);

        return obj.GetComponent<T>();
    }

    public UIAtlas GetAtlas(string name)
    {
        GameObject goAtlas = KSResource.Instantiate("Atlas/" + name, true);
        UIAtlas ret = null;
        if (goAtlas != null)
        {
            ret = goAtlas.GetComponent<UIAtlas>();            
            return ret;
        }

        return null;
    }

    public GameObject LoadUIGo(string path)
    {
        GameObject obj = KSResource.Instantiate(path, false);
        if (obj == null)
        {
            return null;
        }
        obj.name = GetObjectName(path);

        return obj;
    }

    public GameObject LoadUIGo(string path, Transform parent, Vector3 pos)
    {
        GameObject obj = LoadUIGo(path);
        if (obj == null)
        {
            return null;
        }

        if (parent != null)
        {
            Utils.AddChild(parent.gameObject, obj);
        }

        // Position is applied after Utils.AddChild here, whereas CreateObject assigns it before
        // parenting.
        obj.transform.localPosition = pos;
        return obj;
    }

    public GameObject LoadGo(string path)
    {
        GameObject obj = KSResource.AssetBundleInstantiate(path, false);
        if (obj == null)
        {
            return null;
        }
        obj.name = GetObjectName(path);

        return obj;
    }

    public GameObject LoadGo(string path, Transform parent, Vector3 pos)
    {
        GameObject obj = LoadGo(path);
        if (obj == null)
        {
            return null;
        }

        if (parent != null)
        {
            Utils.AddChild(parent.gameObject, obj);
        }
        obj.transform.localPosition = pos;
        return obj;
    }

    /// <summary>
    /// Unlike the other loaders, this one keeps whatever name the instantiated clone has.
    /// </summary>
    public GameObject LoadObject(string path)
    {
        GameObject obj = KSResource.Instantiate(path, true);
        if (obj == null)
        {
            return null;
        }

        return obj;
    }

    public GameObject LoadHeroModel(string path)
    {
        GameObject obj = KSResource.DontDestroyAssetBundleInstantiate(path, false);
        if (obj == null)
        {
            return null;
        }
        obj.name = GetObjectName(path);

        return obj;
    }

    /// <summary>
    /// Templates are deactivated at once so they stay hidden; only their clones from GetEffect are
    /// shown.
    /// </summary>
    public void AddEffects(string name)
    {
        GameObject go = KSResource.DontDestroyAssetBundleInstantiate("Prefab/Effects/" + name, true);
        ObjectUtils.SetActive(go, false);
        _lsEffects.Add(go);
    }

    public GameObject GetEffect(string name, GameObject parent)
    {
        for (int i = 0; i < _lsEffects.Count; ++i)
        {
            // This is a substring match, so the first template in list order whose name contains
            // name wins.
            if (_lsEffects[i].name.Contains(name) == true)
            {
                GameObject go = Object.Instantiate(_lsEffects[i]) as GameObject;
                Utils.AddChild(parent, go);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                return go;
            }
        }

        return null;
    }

    public void RemoveEffect(string name)
    {
        for (int i = 0; i < _lsEffects.Count; ++i)
        {
            if (_lsEffects[i].name.Contains(name) == true)
            {
                // Acts on every matching template, moving it back under this manager and
                // deactivating it; clones already handed out are left alone.
                Utils.AddChild(this.gameObject, _lsEffects[i]);
                ObjectUtils.SetActive(_lsEffects[i], false);
            }
        }
    }
}
