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
		Host.RegisterScene("StagePvP", () => new GameObject("PvpMgr").AddComponent<PvpMgr>());
		Host.RegisterScene("Stage_InfiniteDungeon", () => new GameObject("InfinityStageMgr").AddComponent<InfinityStageMgr>());
		// Missing art: the actors' models are blank, the in-game UIs and the clear camera bare components.
		Func<Transform, string, Type, Transform> part = (parent, name, type) =>
		{
			GameObject g = new GameObject(name);
			g.transform.parent = parent;
			g.AddComponent(type);
			return g.transform;
		};
		Action prefabs = () =>
		{
			Action<GameObject> actor = go =>
			{
				part(part(go.transform, "Model", typeof(Animation)), "BODYCOLLIDER", typeof(BoxCollider));
				part(go.transform, "State", typeof(StateTarget));
			};
			foreach (EnemyTbl t in EnemyTblMgr.PTR.LISTS.Values) Host.RegisterPrefab(t.srPrefab, actor);
			foreach (HeroTbl t in HeroTblMgr.PTR.LISTS.Values) Host.RegisterPrefab(t.srPrefab, actor);
			foreach (MercenaryTbl t in MercenaryTblMgr.PTR.LISTS.Values) Host.RegisterPrefab(t.srPrefab, actor);
			foreach (TransformerTbl t in TransformerTblMgr.PTR.LISTS.Values) Host.RegisterPrefab(t.srPrefab, actor);
			Host.RegisterPrefab("Prefab/UINew/IngameUI", go => go.AddComponent<StageIngameUI>());
			Host.RegisterPrefab("Prefab/UINew/WorldBossInGameUI", go => go.AddComponent<WorldBossInGameUI>());
			Host.RegisterPrefab("Prefab/UINew/DamageText", go =>
			{
				DamageText text = go.AddComponent<DamageText>();
				foreach (System.Reflection.FieldInfo f in typeof(DamageText).GetFields())
					if (f.FieldType.IsSubclassOf(typeof(Behaviour))) f.SetValue(text, part(go.transform, f.Name, f.FieldType).GetComponent(f.FieldType));
			});
			Host.RegisterPrefab("Prefab/Stage/ClearCamera", go => go.AddComponent<ClearCamera>());
		};
		// A stage's manager with each step's spots of the hero and mercenaries (Pos/<step>: H, M1, M2; a farm
		// also has the 27 monster points E and 2 rival points B of each step) and its steps (Steps/<step>).
		Action<int, StageMgr.eType> stage = (count, type) =>
		{
			prefabs();
			GameObject mgr = new GameObject("StageMgr");
			Transform pos = new GameObject("Pos").transform, steps = new GameObject("Steps").transform;
			pos.parent = steps.parent = mgr.transform;
			for (int i = 1; i <= count; i++)
			{
				Transform step = new GameObject(i.ToString()).transform;
				step.parent = pos;
				new GameObject(i.ToString()).transform.parent = steps;
				foreach (string spot in new[] { "H", "M1", "M2" }) new GameObject(spot).transform.parent = step;
				for (int e = 0; type == StageMgr.eType.FARM && e < 29; e++) new GameObject((e < 27 ? "E" : "B") + e).transform.parent = step;
			}
			// As the scene holds it: its stage type is set and its serialized lists are empty, not null.
			mgr.SetActive(false);
			StageMgr stageMgr = mgr.AddComponent<StageMgr>();
			stageMgr.m_eStageType = type;
			stageMgr.lsActiveEffect = new System.Collections.Generic.List<ActiveEffect>();
			stageMgr.lsBarrierEffect = new System.Collections.Generic.List<BarrierEffect>();
			mgr.SetActive(true);
		};
		Host.RegisterScene("Stage_01", () => stage(1, StageMgr.eType.NORMAL));
		// The farm maps of FarmMapData, three steps each.
		for (int map = 1; map <= 3; map++) Host.RegisterScene("Farm" + map, () => stage(3, StageMgr.eType.FARM));
		// The world boss stage: the boss manager with the hero and mercenary spots (Pos/H, M1, M2).
		Host.RegisterScene("Stage_WorldBoss", () =>
		{
			prefabs();
			GameObject mgr = new GameObject("BossStageMgr");
			Transform pos = new GameObject("Pos").transform;
			pos.parent = mgr.transform;
			foreach (string spot in new[] { "H", "M1", "M2" }) new GameObject(spot).transform.parent = pos;
			mgr.AddComponent<BossStageMgr>();
		});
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
