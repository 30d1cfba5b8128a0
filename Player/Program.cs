using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It registers, for each scene name the scripts load, the root
/// objects with the components that drive that scene and the views (Views*.cs), loads the first
/// scene and runs frames, taking typed commands on its standard input as a player's taps:
///   click PATH       the press and click on the active object at PATH (names from a scene root, '/' between, NAME#N the Nth of that name)
///   type PATH TEXT   the text into the UIInput at PATH
///   back             the back key for one frame
///   wait SECONDS     runs frames for that long
///   show             prints the active objects under the UI roots, labels with their text, toggles and inputs
///   quit             ends (so does the end of the input)
/// Usage: Player [--id ID --password PW]
/// The ID and password, when given, are stored where InitialInfoLoader reads them, as on a device
/// that has logged in before.
/// </summary>
public static class Program
{
	public const string FIRST_SCENE = "AssetBundle";

	/// <summary>Registers a scene: its views first, then its driver.</summary>
	static void Scene(string name, Action driver)
	{
		Host.RegisterScene(name, () =>
		{
			Views.Build(name);
			driver();
		});
	}

	public static void RegisterScenes()
	{
		Views.Register();
		Scene(FIRST_SCENE, () => new GameObject("AssetBundlePanel").AddComponent<AssetBundlePanel>());
		Scene("MainTitle", () => new GameObject("MainTitle").AddComponent<MainTitle>());
		Scene("MainLoad", () =>
		{
			GameObject go = new GameObject("MainLoad");
			go.AddComponent<BackgroundSceneLoader>();
			go.AddComponent<LoadScene>();
		});
		Scene("Lobby", () => new GameObject("LobbySceneLoader").AddComponent<LobbySceneLoader>());
		// The PvP manager with both teams' spots (Pos), its step and the camera rig of its view (PvpCamera).
		Scene("StagePvP", () =>
		{
			GameObject mgr = new GameObject("PvpMgr");
			Transform pos = new GameObject("Pos").transform;
			pos.parent = mgr.transform;
			foreach (string spot in new[] { "H", "M1", "M2", "OH", "OM1", "OM2", "EH", "EM1", "EM2", "ET", "ECAMERA" }) new GameObject(spot).transform.parent = pos;
			new GameObject("Step").transform.parent = mgr.transform;
			mgr.SetActive(false);
			mgr.AddComponent<PvpMgr>()._gCamera = GameObject.Find("PvpCamera");
			mgr.SetActive(true);
		});
		// The tower's manager with the team's spots (Pos/H, M1, M2), the enemies' ways (Pos/E1-E4), the team's
		// clear spots (Pos/ClearHeroesPos), its step, its enemy pool and the enemies' container.
		Scene("Stage_InfiniteDungeon", () =>
		{
			GameObject mgr = new GameObject("InfinityStageMgr");
			Transform pos = new GameObject("Pos").transform, clear = new GameObject("ClearHeroesPos").transform;
			pos.parent = mgr.transform;
			foreach (string spot in new[] { "H", "M1", "M2", "E1", "E2", "E3", "E4" }) new GameObject(spot).transform.parent = pos;
			clear.parent = pos;
			foreach (string spot in new[] { "H", "M1", "M2" }) new GameObject(spot).transform.parent = clear;
			Transform steps = new GameObject("Steps").transform;
			steps.parent = mgr.transform;
			new GameObject("1").transform.parent = steps;
			new GameObject("EnemyPool").AddComponent<EnemyPool>().transform.parent = mgr.transform;
			new GameObject("Enemy").transform.parent = mgr.transform;
			// As the scene holds it: its serialized clear spots an object (the manager's start fills them).
			mgr.AddComponent<InfinityStageMgr>()._ClearPos = new T3();
		});
		// A stage's manager with each step's spots of the hero and mercenaries (Pos/<step>: H, M1, M2; a farm
		// also has the 27 monster points E and 2 rival points B of each step), the clear spot (Pos/4) and its
		// steps (Steps/<step>).
		Action<int, StageMgr.eType> stage = (count, type) =>
		{
			GameObject mgr = new GameObject("StageMgr");
			Transform pos = new GameObject("Pos").transform, steps = new GameObject("Steps").transform;
			pos.parent = steps.parent = mgr.transform;
			for (int i = 1; i <= Math.Max(count, 4); i++)
			{
				Transform step = new GameObject(i.ToString()).transform;
				step.parent = pos;
				foreach (string spot in new[] { "H", "M1", "M2" }) new GameObject(spot).transform.parent = step;
				if (i > count) continue;
				new GameObject(i.ToString()).transform.parent = steps;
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
		Scene("Stage_01", () => stage(1, StageMgr.eType.NORMAL));
		// The farm maps of FarmMapData, three steps each.
		for (int map = 1; map <= 3; map++) Scene("Farm" + map, () => stage(3, StageMgr.eType.FARM));
		// The world boss stage: the boss manager with the hero and mercenary spots (Pos/H, M1, M2), its camera's
		// spot, the boss's appearance spot and the depth spots.
		Scene("Stage_WorldBoss", () =>
		{
			GameObject mgr = new GameObject("BossStageMgr");
			Transform pos = new GameObject("Pos").transform;
			pos.parent = mgr.transform;
			foreach (string spot in new[] { "H", "M1", "M2", "DEFAULT_CAMERA", "APPEAR_EFFECT_POS", "DEEP1", "DEEP2", "DEEP3", "DEEP4", "DEEP5", "DEEP6" }) new GameObject(spot).transform.parent = pos;
			mgr.AddComponent<BossStageMgr>();
		});
	}

	public static void StoreLogin(string id, string password)
	{
		File.WriteAllLines(Path.Combine(Application.persistentDataPath, "IDFile"),
			new string[] { InitialInfoLoader.eLOGIN_TYPE.eNotnic.ToString(), id, password });
	}

	/// <summary>The active object at PATH: names from an active scene root down, '/' between; NAME#N is
	/// the Nth active child of that name (rows made from one template share their name).</summary>
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		foreach (GameObject root in Host.Roots())
		{
			if (root.name != names[0] || !root.activeSelf) continue;
			Transform t = root.transform;
			for (int i = 1; t != null && i < names.Length; i++)
			{
				string name = names[i];
				int n = 1, hash = name.LastIndexOf('#');
				if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n)) name = name.Substring(0, hash);
				Transform next = null;
				foreach (Transform child in t)
					if (child.name == name && child.gameObject.activeSelf && --n == 0) { next = child; break; }
				t = next;
			}
			if (t != null) return t.gameObject;
		}
		return null;
	}

	// The active object at PATH, waiting for it a few seconds as a player waits for a screen, and while a
	// loading overlay (UILoadingPanel, drawn over every panel) would catch the tap.
	static GameObject Await(string path)
	{
		GameObject go = null;
		Host.RunUntil(() => (go = Find(path)) != null && !Covered(), 10f);
		return go;
	}

	static bool Covered() { return UnityEngine.Object.FindObjectOfType<UILoadingPanel>() != null; }

	/// <summary>Runs one typed command and the frames after it; returns what it prints.</summary>
	public static string Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string output = "";
		GameObject go;
		switch (words[0])
		{
			case "click":
				if (words.Length < 2) return "usage: click PATH\n";
				// The rest of the line is the path: the code names some objects with spaces ("Item 0-1").
				string path = line.Trim().Substring(words[0].Length).Trim();
				if ((go = Await(path)) == null) return "no active object at " + path + "\n";
				if (Covered()) return "the loading overlay covers the screen\n";
				// As the event camera sends a tap: press, release, click.
				Touch(go);
				go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				break;
			case "drag":
				// PATH may hold spaces: the last three words are the offset and the time.
				string[] d = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				float dx = 0, dy = 0, held = 0;
				System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
				if (d.Length < 5 || !float.TryParse(d[d.Length - 3], System.Globalization.NumberStyles.Float, inv, out dx) || !float.TryParse(d[d.Length - 2], System.Globalization.NumberStyles.Float, inv, out dy)
					|| !float.TryParse(d[d.Length - 1], System.Globalization.NumberStyles.Float, inv, out held)) return "usage: drag PATH DX DY SECONDS\n";
				string dragPath = string.Join(" ", d, 1, d.Length - 4);
				if ((go = Await(dragPath)) == null) return "no active object at " + dragPath + "\n";
				// As the event camera sends a drag: the press, the move by the offset (in pixels), the touch held, the release.
				Touch(go);
				go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				go.SendMessage("OnDrag", new Vector2(dx, dy), SendMessageOptions.DontRequireReceiver);
				Host.RunUntil(() => false, held);
				if (go != null) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				break;
			case "type":
				if (words.Length < 2) return "usage: type PATH TEXT\n";
				if ((go = Await(words[1])) == null || go.GetComponent<UIInput>() == null) return "no active input at " + words[1] + "\n";
				go.GetComponent<UIInput>().value = words.Length > 2 ? words[2] : "";
				break;
			case "back":
				Host.PressKey(KeyCode.Escape);
				break;
			case "wait":
				float seconds;
				if (words.Length < 2 || !float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) return "usage: wait SECONDS\n";
				Host.RunUntil(() => false, seconds);
				return "";
			case "show":
				output = Show();
				break;
			default:
				return "unknown command: " + words[0] + " (click, drag, type, back, wait, show, quit)\n";
		}
		Host.RunUntil(() => false, 0.5f);
		return output;
	}

	// What the event camera sets before it sends a touch to go: the touch (the mouse's, id -1) and the camera
	// that draws go (the event camera above it, as NGUI picks it by go's layer).
	static void Touch(GameObject go)
	{
		UICamera.currentTouchID = -1;
		UICamera.currentTouch = UICamera.GetTouch(-1);
		UICamera ev = go.GetComponentInParent<UICamera>();
		UICamera.currentCamera = ev != null ? ev.GetComponent<Camera>() : UICamera.mainCamera;
	}

	/// <summary>Each active object under the UI roots with its path; labels with their text, inputs with
	/// their value, toggles with their state.</summary>
	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("Scene: " + Application.loadedLevelName);
		foreach (GameObject root in Host.Roots())
			if (root.activeSelf && (root.GetComponentsInChildren<UIRoot>(true).Length > 0 || root.GetComponentsInChildren<UIRect>(true).Length > 0))
				Show(root.transform, root.name, sb);
		return sb.ToString();
	}

	static void Show(Transform t, string path, StringBuilder sb)
	{
		sb.Append(path);
		UILabel label = t.GetComponent<UILabel>();
		UIInput input = t.GetComponent<UIInput>();
		UIToggle toggle = t.GetComponent<UIToggle>();
		if (input != null) sb.Append(" [input] \"" + input.value + "\"");
		else if (label != null) sb.Append(" \"" + label.text.Replace("\n", "\\n") + "\"");
		if (toggle != null) sb.Append(toggle.value ? " [on]" : " [off]");
		sb.AppendLine();
		System.Collections.Generic.Dictionary<string, int> seen = new System.Collections.Generic.Dictionary<string, int>();
		foreach (Transform child in t)
		{
			if (!child.gameObject.activeSelf) continue;
			int n;
			seen[child.name] = n = seen.TryGetValue(child.name, out n) ? n + 1 : 1;
			Show(child, path + "/" + child.name + (n > 1 ? "#" + n : ""), sb);
		}
	}

	public static int Main(string[] args)
	{
		string id = null, password = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--id": id = args[i + 1]; break;
				case "--password": password = args[i + 1]; break;
			}
		}

		if (id != null)
		{
			StoreLogin(id, password);
		}

		RegisterScenes();
		Application.LoadLevel(FIRST_SCENE);

		// Typed lines are read beside the frames, which run while no command is waiting.
		BlockingCollection<string> lines = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) lines.Add(line);
			lines.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();
		while (!Host.QuitRequested)
		{
			string line;
			if (lines.TryTake(out line))
			{
				Console.WriteLine("> " + line);
				if (line.Trim() == "quit") break;
				Console.Write(Command(line));
			}
			else if (lines.IsCompleted) break;
			else Host.RunUntil(() => lines.Count > 0 || lines.IsCompleted, 0.1f);
		}

		AccountInfo account = InfoMgr.PTR._kAccountInfo;
		Console.WriteLine("Scene: " + Application.loadedLevelName);
		if (account != null)
		{
			Console.WriteLine(string.Format("Account: gold {0}, cash {1}, level {2}", account.iGold, account.iCash, account.iAccountLv));
		}
		return 0;
	}
}
