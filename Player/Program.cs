using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It registers, for each scene name the scripts load, the root
/// objects with the components that drive that scene, loads the first scene and runs frames.
/// Usage: Player [--id ID --password PW] [--seconds N]
/// The ID and password, when given, are stored where InitialInfoLoader reads them, as on a device
/// that has logged in before.
/// </summary>
public static class Program
{
	public const string FIRST_SCENE = "AssetBundle";

	public static void RegisterScenes()
	{
		Host.RegisterScene(FIRST_SCENE, () => new GameObject("AssetBundlePanel").AddComponent<AssetBundlePanel>());
		Host.RegisterScene("MainTitle", () => new GameObject("MainTitle").AddComponent<MainTitle>());
		Host.RegisterScene("MainLoad", () =>
		{
			GameObject go = new GameObject("MainLoad");
			go.AddComponent<BackgroundSceneLoader>();
			go.AddComponent<LoadScene>();
		});
		Host.RegisterScene("Lobby", () => new GameObject("LobbySceneLoader").AddComponent<LobbySceneLoader>());
	}

	public static void StoreLogin(string id, string password)
	{
		File.WriteAllLines(Path.Combine(Application.persistentDataPath, "IDFile"),
			new string[] { InitialInfoLoader.eLOGIN_TYPE.eNotnic.ToString(), id, password });
	}

	public static int Main(string[] args)
	{
		float seconds = 60f;
		string id = null, password = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--id": id = args[i + 1]; break;
				case "--password": password = args[i + 1]; break;
				case "--seconds": seconds = float.Parse(args[i + 1]); break;
			}
		}

		if (id != null)
		{
			StoreLogin(id, password);
		}

		RegisterScenes();
		Application.LoadLevel(FIRST_SCENE);
		bool reached = Host.RunUntil(() => Application.loadedLevelName == "Lobby", seconds);
		// A few more frames let the lobby's loader run as far as its scene objects allow.
		Host.RunUntil(() => false, 1f);

		AccountInfo account = InfoMgr.PTR._kAccountInfo;
		Console.WriteLine("Scene: " + Application.loadedLevelName);
		if (account != null)
		{
			Console.WriteLine(string.Format("Account: gold {0}, cash {1}, level {2}", account.iGold, account.iCash, account.iAccountLv));
		}
		return reached ? 0 : 1;
	}
}
