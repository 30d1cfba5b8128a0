using UnityEngine;
using System.Collections;

/// <summary>
/// Lives on the MainLoad scene. Loads the target scene asynchronously while the loading screen
/// shows, optionally freeing unused resources first.
/// </summary>
public class BackgroundSceneLoader : MonoBehaviour
{
	public float Progress = 0f;

	public void StartLoad(string sceneName, bool isUnloadUnused)
	{
		StartCoroutine(LoadProcess(sceneName, isUnloadUnused));
	}

	IEnumerator LoadProcess(string sceneName, bool isUnloadUnused)
	{
		if (isUnloadUnused)
		{
			yield return Resources.UnloadUnusedAssets();
		}

		AsyncOperation op = Application.LoadLevelAsync(sceneName);
		while (!op.isDone)
		{
			Progress = op.progress;
			yield return null;
		}
		Progress = 1f;
	}
}
