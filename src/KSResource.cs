using UnityEngine;

namespace KSPlugins
{
    /// <summary>
    /// Loads assets by path from Resources; a path that finds nothing gives null. bBundle is the
    /// asset-bundle flag, which these loaders do not read.
    /// </summary>
    public class KSResource
    {
        public static T AssetBundleInstantiate<T>(string path, bool bBundle) where T : Object
        {
            Object obj = Resources.Load(path, typeof(T));
            // Prefabs are copied, other assets are handed out as loaded.
            if (obj is GameObject)
                return Object.Instantiate(obj) as T;
            return obj as T;
        }

        public static GameObject AssetBundleInstantiate(string path, bool bBundle = false)
        {
            return AssetBundleInstantiate<GameObject>(path, bBundle);
        }

        public static GameObject Instantiate(string path, bool bBundle)
        {
            return AssetBundleInstantiate<GameObject>(path, bBundle);
        }

        // "DontDestroy" keeps the loaded bundle for the next copy; the copy itself belongs to the
        // scene, as the battle's fighters and PvP's heroes must end with their stage.
        public static GameObject DontDestroyAssetBundleInstantiate(string path, bool bBundle)
        {
            return AssetBundleInstantiate<GameObject>(path, bBundle);
        }
    }
}
