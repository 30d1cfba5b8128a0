using UnityEngine;

/// <summary>
/// Decides where the game's resources come from. With the load type RESOURCES nothing is patched
/// and scenes load directly; BUNDLE hands the check to the Patcher.
/// </summary>
public class AssetBundleManager
{
	public enum LOADTYPE
	{
		RESOURCES = 0,
		BUNDLE,
	}

	public enum eLastSceneResrouceRemoveType
	{
		NONE = 0,
		REMOVE,
	}

	private static AssetBundleManager _instance = null;
	public static AssetBundleManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new AssetBundleManager();
			}
			return _instance;
		}
	}

	public LOADTYPE m_eLoadType = LOADTYPE.RESOURCES;

	private AssetBundlePatcher _pPatcher = null;
	public AssetBundlePatcher Patcher
	{
		get { return _pPatcher; }
	}

	/// <summary>
	/// Returns false when there is nothing to patch, so the caller goes on to the title.
	/// </summary>
	public bool StartPatch()
	{
		if (m_eLoadType != LOADTYPE.BUNDLE)
		{
			return false;
		}

		if (_pPatcher == null)
		{
			_pPatcher = new AssetBundlePatcher();
		}
		_pPatcher.CheckPatch();
		return true;
	}

	public void LoadLevelInAssetbundle(string sceneName, bool isAdditive, eLastSceneResrouceRemoveType removeType)
	{
		if (removeType == eLastSceneResrouceRemoveType.REMOVE)
		{
			Resources.UnloadUnusedAssets();
		}

		if (isAdditive)
		{
			Application.LoadLevelAdditive(sceneName);
		}
		else
		{
			Application.LoadLevel(sceneName);
		}
	}
}
