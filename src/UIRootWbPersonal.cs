/*
 * Hosts the personal world boss screens as a stack of child panels keyed by WbStack, and shows the
 * player's world boss team as 3D models on named pivots. registerUI creates the lobby, record and
 * select panels, registers them with the stack controller and hides them. onSetOpened and
 * onSetClosed show or hide each child and switch the background music. ShowModels reads the team
 * info, builds each model, parents it under its pivot and records it so that ClearModels can
 * destroy it later. initVariables runs once, from whichever of onCreate or registerUI calls it
 * first.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRootWbPersonal : UIBase.SubStackMainPanel<UIRootWbPersonal.WbStack, UIRootWbPersonal.ChildPanel>
{
	#region define
	public enum WbStack
	{
		Select,
		Lobby,
		Record,
		Shop,
		Team,
	}

	public enum PivotType
	{
		Hero,
		Transformer,
		Mercenary1,
		Mercenary2,
	}
	#endregion

	#region member
	Camera _uiCamera;

	/// <summary>
	/// Filled by registerUI. The Shop and Team keys get no entry, so lookups for them find nothing.
	/// </summary>
	Dictionary<WbStack, ChildPanel> _dicPanels = new Dictionary<WbStack, ChildPanel>();
	Dictionary<PivotType, Transform> _dicPivots = new Dictionary<PivotType, Transform>();
	/// <summary>
	/// Holds the models spawned by ShowModels, keyed by pivot; ClearModels destroys them and
	/// empties it.
	/// </summary>
	Dictionary<PivotType, GameObject> _dicModels = new Dictionary<PivotType, GameObject>();

	UISprite _sprBg;

	/// <summary>
	/// Guards initVariables, so the camera, background and pivots are looked up once even though
	/// both onCreate and registerUI call it.
	/// </summary>
	bool isInitialized;
	#endregion

	protected override void onCreate()
	{
		base.onCreate();

		if (!isInitialized)
			initVariables();
	}

	void initVariables()
	{
		if (isInitialized)
			return;

		_uiCamera = LobbyUIController.Inst.uiCamera;
		_sprBg = Utils.GetGameObject(gameObject, "sprBg").GetComponent<UISprite>();

		_FindPivots();

		isInitialized = true;
	}

	void _FindPivots()
	{
		// Clearing first keeps Add from throwing on a duplicate key when pivots are searched
		// again. Pivots missing under Base are simply left out.
		_dicPivots.Clear();

		Transform tfBase = ObjectUtils.GetChild(gameObject, "Base");
		if (tfBase == null)
			return;

		Transform tfPivot = ObjectUtils.GetChild(tfBase, "Hero");
		if (tfPivot != null)
			_dicPivots.Add(PivotType.Hero, tfPivot);

		tfPivot = ObjectUtils.GetChild(tfBase, "Transformer");
		if (tfPivot != null)
			_dicPivots.Add(PivotType.Transformer, tfPivot);

		tfPivot = ObjectUtils.GetChild(tfBase, "Mercenary1");
		if (tfPivot != null)
			_dicPivots.Add(PivotType.Mercenary1, tfPivot);

		tfPivot = ObjectUtils.GetChild(tfBase, "Mercenary2");
		if (tfPivot != null)
			_dicPivots.Add(PivotType.Mercenary2, tfPivot);
	}




	//==================
	//     baseCode
	//==================

	public override void onAddStack(UIKey topPanel)
	{
		base.onAddStack(topPanel);
	}

	public override void onPopStack(UIKey topPanel)
	{
		base.onPopStack(topPanel);

		// Popping this root also empties its own child stack.
		mStackController.clearStack();
	}

	// Stack이 최상위인 상황에서 뒤로가기 버튼을 눌렀을 때
	public override bool onBackPressed()
	{
		// With more than one child, step back and report the press as handled. With exactly one,
		// the child decides; if it declines, the stack is cleared and false lets the caller handle
		// back. With an empty stack, nothing is handled.
		if (mStackController.count > 1)
		{
			mStackController.goPrev();
			return true;
		}
		else if (mStackController.count == 1)
		{
			ChildPanel child = mStackController.topValue;
			bool ret = child.onBackPressed();
			if (!ret)
				mStackController.clearStack();
			return ret;
		}
		else
			return false;
	}

	public void ShowModels()
	{
		if (_dicPivots.Count == 0)
			_FindPivots();
		// Old models are destroyed first; otherwise the Add calls below would throw on keys that
		// are already present.
		ClearModels();

		TeamInfo info = InfoMgr.PTR.GetWorldBossTeamInfo();

		//====================
		//     set model
		//====================
		HeroInfo _heroData = InfoMgr.PTR.GetHeroInfo(info.iHero);
		if (_heroData != null)
		{
			var hero = TeamMgr.CreateHero(ref _heroData);
			// A failed hero build returns from the method, so the transformer and mercenaries are
			// not created either.
			if (hero == null)
				return;
			else
				hero.SmUpdateEquip();

			Utils.RemoveScript(hero.goMine);

			// The indexer throws if the pivot was not found, so the Base/Hero child must exist;
			// the same holds for the other pivots.
			var parent = _dicPivots[PivotType.Hero];
			Utils.Attach(hero.tfMine, parent);
			hero.tfMine.Rotate(0f, 180f, 0f);
			// The layer is copied from the pivot so the whole model shares the pivot's rendering
			// layer.
			ObjectUtils.SetLayerAllChildren(hero.goMine, parent.gameObject.layer);

			_dicModels.Add(PivotType.Hero, hero.goMine);
		}

		//========================
		//     set transform
		//========================
		TransformerInfo _transData = InfoMgr.PTR.GetTransInfo(info.iTransformer);
		if (_transData != null)
		{
			var go = TeamMgr.CreateTransformerGo(ref _transData);
			if (go == null)
				return;
			go.transform.Rotate(0f, 180f, 0f);

			var parent = _dicPivots[PivotType.Transformer];
			Utils.Attach(go.transform, parent);
			go.transform.Rotate(0f, 180f, 0f);
			ObjectUtils.SetLayerAllChildren(go, parent.gameObject.layer);

			_dicModels.Add(PivotType.Transformer, go);
		}

		//=================================
		//      set mercenary listTeam view
		//=================================
		for (int i = 0; i < info.lsMercenary.Count; i++)
		{
			MercenaryInfo _mercData = InfoMgr.PTR.GetMercenaryInfo(info.lsMercenary[i]);
			if (_mercData == null)
				continue;
			var go = TeamMgr.CreateMercenaryGo(ref _mercData, i);
			if (go == null)
				continue;
			go.transform.Rotate(0f, 180f, 0f);

			// Enum arithmetic maps the list index to a slot: 0 gives Mercenary1 and 1 gives
			// Mercenary2.
			var parent = _dicPivots[PivotType.Mercenary1 + i];
			Utils.Attach(go.transform, parent);
			go.transform.Rotate(0f, 180f, 0f);
			ObjectUtils.SetLayerAllChildren(go, parent.gameObject.layer);

            _dicModels.Add(PivotType.Mercenary1 + i, go);
        }
	}

	void ClearModels()
	{
		foreach (var pair in _dicModels)
			Destroy(pair.Value);
		_dicModels.Clear();
	}

	public void HideModels()
	{
		ClearModels();
	}

	public override void onSetClosed(WbStack key, ChildPanel child)
	{
		base.onSetClosed(key, child);

		// Closing the lobby stops its music.
		child.hide();

		switch (key)
		{
			case WbStack.Lobby:
				StopBgm("bgm_worldBossLobby");
				break;
		}
	}

	public override void onSetOpened(WbStack key, ChildPanel child)
	{
		base.onSetOpened(key, child);

		// Opening the lobby stops every sound first, then starts the lobby track, and advances the
		// tutorial when the world boss tutorial group is active. Opening Select starts the main
		// track.
		child.show(this);

		switch (key)
		{
			case WbStack.Lobby:
				if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.WORLDBOSS)
				{
					TutorialMgr.PTR.TutorialNextStep();
				}

				StopAllAudio();
				PlayBgm("bgm_worldBossLobby");
				break;

			case WbStack.Select:
				PlayBgm("bgm_main");
				break;
		}
	}



	//====================
	//    uiRegisteration
	//====================

	protected override void registerUI()
	{
		// Initialises here too, in case registerUI runs before onCreate.
		if (!isInitialized)
			initVariables();

		_dicPanels.Clear();

		//=========================
		//     make main panels
		//=========================

		Vector3 localPos = Vector3.zero;
		// All panels spawn at local z 500 under this root.
		localPos.z = 500f;

		UIWbPersonalLobbyPanel panel00 = ResourceMgr.PTR.CreateObject<UIWbPersonalLobbyPanel>("Prefab/UINew/UIWbPersonalLobbyPanel", transform, localPos);
		_dicPanels.Add(WbStack.Lobby, panel00);

		UIWbPersonalRecordPanel panel01 = ResourceMgr.PTR.CreateObject<UIWbPersonalRecordPanel>("Prefab/UINew/UIWbPersonalRecordPanel", transform, localPos);
		_dicPanels.Add(WbStack.Record, panel01);

		UIWbPersonalSelectPanel panel02 = ResourceMgr.PTR.CreateObject<UIWbPersonalSelectPanel>("Prefab/UINew/UIWbPersonalSelectPanel", transform, localPos);
		_dicPanels.Add(WbStack.Select, panel02);

		//=============================
		//     register main controller
		//=============================

		foreach (var pair in _dicPanels)
		{
			mStackController.registerUI(pair.Key, pair.Value);
			// Each panel gets depth 2 and starts hidden until the stack opens it.
			pair.Value.setDepth(2);
			pair.Value.hide();
		}
	}

	public void SetBackground(string sprName)
	{
		if (_sprBg == null)
			return;
		_sprBg.spriteName = sprName;
		// The color is reset to white, undoing the gray that ClearBackground sets.
		_sprBg.color = Color.white;
	}

    public void ClearBackground()
    {
        if (_sprBg == null)
            return;
        _sprBg.spriteName = "empty_sprite";
        _sprBg.color = Color.gray;
    }

	void PlayBgm(string bgmName)
	{
		SoundMgr.PTR.Play(gameObject, SoundType.BGM, "Sound/Bgm/" + bgmName, true);
	}

	void StopAllAudio()
	{
		SoundMgr.PTR.StopAll();
	}

	void StopBgm(string bgmName)
	{
		SoundMgr.PTR.Stop(bgmName);
	}

	bool IsPlayBgm(string bgmName)
	{
		return SoundMgr.PTR.IsPlaying(gameObject, bgmName);
	}






	public UIWbPersonalLobbyPanel GetWorldBossLobby()
	{
		ChildPanel lobby;
		// TryGetValue leaves lobby null when registerUI has not run, so callers get null rather
		// than an exception.
		_dicPanels.TryGetValue(WbStack.Lobby, out lobby);

		if (lobby == null)
			return null;
		return (UIWbPersonalLobbyPanel)lobby;
	}


	// 아직 제작되지 않은 UI차일드패널들을 치워울 용도 (널체크 귀찮)
	public class ChildPanel : BaseBehaviour, UIBase.IActiveControlable<UIRootWbPersonal>, UIStackNamespace.IUIStackable<WbStack>, UIBase.IClosable
	{
		/// <summary>
		/// Set by show, and null before the first show.
		/// </summary>
		protected UIRootWbPersonal mRoot;

		#region active
		public virtual void show(UIRootWbPersonal root)
		{
			ObjectUtils.SetActive(obj, true);
			mRoot = root;
		}

		public virtual void hide()
		{
			ObjectUtils.SetActive(obj, false);
		}
		#endregion

		#region stackCode
		public virtual bool onBackPressed()
		{
			// False means the child did not handle back, and UIRootWbPersonal.onBackPressed then
			// clears the stack.
			return false;
		}

		public virtual void setDepth(int depth)
		{
			// Requires a UIPanel on the same GameObject.
			GetComponent<UIPanel>().depth = depth;
		}

		public virtual void onAddStack(WbStack topPanel)
		{
		}

		public virtual void onPopStack(WbStack topPanel)
		{
		}

		public virtual void onTopRegistered(WbStack topPanel)
		{
		}

		public virtual void onTopReleased(WbStack topPanel)
		{
		}
		#endregion

		#region clickEvents

		public virtual void onClickEvent(GameObject btn) { }
		#endregion
	}
}
