using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The views of battle: the stage scene's cameras and spots, the in-game UI with the popups it
/// holds, the in-game message boxes, the fighters' placeholders and the lobby's battle popups.</summary>
public static partial class Views
{
	static partial void Battle()
	{
		Actors();
		Layers();
		foreach (string stage in new[] { "Stage_01", "Farm1", "Farm2", "Farm3" }) Scene(stage, Cameras);
		IngameUI();
		IngameParts();
		Stories();
		Popups();
	}

	/// <summary>Missing art: each fighter of the tables is a blank model with its body collider, the state
	/// clips' holder, the spots its HP bar hangs at and blows aim at and, for its normal attack (the table's skill), a weapon
	/// collider reaching ahead of it and the attack's clip with the frames it hits in (a shot: the frame its
	/// projectile leaves at, the projectile and the point it leaves from); effects and obstacles are blank
	/// placeholders.</summary>
	static void Actors()
	{
		// The tables are read in the title: every stage is reached through the loading scene.
		Scene("MainLoad", () =>
		{
			// A model's normal attacks: those of the table rows that name it.
			Dictionary<string, List<int>> attacks = new Dictionary<string, List<int>>();
			Action<string, int> add = (prefab, attack) =>
			{
				if (!attacks.ContainsKey(prefab)) attacks[prefab] = new List<int>();
				if (SkillTblMgr.PTR.Find(attack) != null && !attacks[prefab].Contains(attack)) attacks[prefab].Add(attack);
			};
			foreach (EnemyTbl t in EnemyTblMgr.PTR.LISTS.Values) add(t.srPrefab, t.iskill_normak_attack);
			HashSet<string> randoms = new HashSet<string>();
			foreach (EnemyTbl t in EnemyTblMgr.PTR.LISTS.Values) if (t.iinfo_grade == 3 || t.iinfo_grade == 4) randoms.Add(t.srPrefab);
			foreach (HeroTbl t in HeroTblMgr.PTR.LISTS.Values) add(t.srPrefab, t.iskill_atk);
			// A hero's skills (its row's, which the stand-in makes it carry and own): a blank clip each.
			Dictionary<string, int[]> heroSkills = new Dictionary<string, int[]>();
			foreach (HeroTbl t in HeroTblMgr.PTR.LISTS.Values)
				heroSkills[t.srPrefab] = new[] { t.iskill_id_1, t.iskill_id_2, t.iskill_id_3, t.iskill_id_4, t.iskill_id_5, t.iown_skill_2, t.iown_skill_3, t.iown_skill_4,
					t.iown_skill_5, t.iown_skill_6, t.iown_skill_7, t.iown_skill_8, t.iown_skill_9, t.iown_skill_10 };
			foreach (MercenaryTbl t in MercenaryTblMgr.PTR.LISTS.Values) add(t.srPrefab, t.iskill_normak_attack);
			foreach (TransformerTbl t in TransformerTblMgr.PTR.LISTS.Values) add(t.srPrefab, t.iBasic_skill_table_id);
			// A shot's projectile: a blank object.
			GameObject shot = (GameObject)Resources.Load("Prefab/Effects/Shot");
			foreach (KeyValuePair<string, List<int>> model in attacks)
				Host.RegisterPrefab(model.Key, go =>
				{
					Part(go, "Model/BODYCOLLIDER", typeof(BoxCollider));
					Animation ani = Part<Animation>(go, "Model");
					// Each state's clip is a blank one.
					StateTarget states = Part<StateTarget>(go, "State");
					foreach (StateType st in Enum.GetValues(typeof(StateType)))
						states.lsState.Add(new StateInfo { eType = st, Ani = new AnimationClip { name = st.ToString() } });
					// A random monster (grade 3, 4) reports its death from its death clip (ChangeGameObj beside the clips).
					if (randoms.Contains(model.Key))
					{
						Part(go, "Model", typeof(ChangeGameObj));
						states.GetStateInfo(StateType.DEATH).Ani.AddEvent(new AnimationEvent { functionName = "DeathChangeObjTime" });
					}
					SkillInfoTarget skills = Part<SkillInfoTarget>(go, "Skill");
					foreach (int attack in model.Value)
					{
						SkillInfo hit = new SkillInfo { iTblId = attack, AnimClip = new AnimationClip { name = "ATTACK" + attack, length = 1f }, ScriptName = "" };
						// Its script name is empty, as the editor serializes an unset string. A SHOT's projectile leaves its
						// point ahead of the model at frame 10 (ActorSkill._Shot gives it its collider, rigidbody and
						// ShotCollider); other attacks hit with the right hand's weapon.
						if (SkillTblMgr.PTR.Find(attack).srType == SkillType.SHOT.ToString())
						{
							GameObject point = Part(go, "Model/SHOTPOINT");
							point.transform.localPosition = new Vector3(0f, 1f, 0.5f);
							hit.bProjectile = true;
							hit.lsProjectiles.Add(new I1F1G2 { i = 10, g1 = shot, g2 = point });
						}
						else
						{
							hit.bRightAttack = true;
							hit.lsRightHitFrame.Add(new I2(10, 20));
						}
						ani.AddClip(hit.AnimClip, hit.AnimClip.name);
						skills.ls.Add(hit);
					}
					if (heroSkills.ContainsKey(model.Key))
						foreach (int id in heroSkills[model.Key])
							if (SkillTblMgr.PTR.Find(id) != null && skills.ls.Find(x => x.iTblId == id) == null)
							{
								SkillInfo skill = new SkillInfo { iTblId = id, AnimClip = new AnimationClip { name = "SKILL" + id, length = 1f } };
								ani.AddClip(skill.AnimClip, skill.AnimClip.name);
								skills.ls.Add(skill);
							}
					if (model.Value.Count > 0)
					{
						BoxCollider weapon = Part<BoxCollider>(go, "Model/WEAPONR_COLL");
						weapon.center = new Vector3(0f, 1f, 1.25f);
						weapon.size = new Vector3(1f, 1f, 2.5f);
					}
					Part(go, "GeneralPosition/HPBar_Indicator");
					Part(go, "GeneralPosition/Point_Center");
					Part(go, "ExtraPosition/Position_Center");
				});
		});
		Host.RegisterPrefab("Prefab/Effects/TeamMarking_Our", go => { });
		Host.RegisterPrefab("Prefab/Effects/Shot", go => { });
		Host.RegisterPrefab("Prefab/Stage/ClearCamera", go => Script<ClearCamera>(go, (g, c) => Part(g, "Camera", typeof(Animation), typeof(Camera))));
	}

	/// <summary>The project's layer collision matrix (its physics settings), for the layers the actors take
	/// (Actor._SetLayerForPve/_SetLayerForPvp): a side's attack colliders meet only the other side's bodies;
	/// the other pairs of these layers never touch.</summary>
	static void Layers()
	{
		// Bodies: hero 17, monster 18, mercenary 19, the rival's hero 20 and mercenaries 21. Attacks: the
		// monsters' 14 (ATKCOLLIDER), the hero's 15, the rival hero's 16, the mercenaries' 17, the rival's 18.
		int[,] meet = { { 14, 17 }, { 14, 19 }, { 15, 18 }, { 17, 18 }, { 15, 20 }, { 15, 21 }, { 17, 20 }, { 17, 21 }, { 16, 17 }, { 16, 19 }, { 18, 19 } };
		for (int a = 14; a <= 21; a++)
			for (int b = a; b <= 21; b++)
				Physics.IgnoreLayerCollision(a, b);
		for (int i = 0; i < meet.GetLength(0); i++) Physics.IgnoreLayerCollision(meet[i, 0], meet[i, 1], false);
	}

	/// <summary>A stage scene's cameras: the main camera, the follow camera's rig (StageCamera/MainCamera)
	/// and the boss appearance rig (BossCamera/Camera001/MainCamera), which the stage turns off.</summary>
	static void Cameras()
	{
		GameObject main = new GameObject("Main Camera");
		main.AddComponent<Camera>();
		main.tag = "MainCamera";
		Part(new GameObject("StageCamera"), "MainCamera", typeof(Camera));
		Part(new GameObject("BossCamera"), "Camera001/MainCamera", typeof(Camera));
	}

	/// <summary>Prefab/UINew/IngameUI: StageIngameUI under its camera, with the widgets, the pause, revival
	/// and fail panels and the stage clear popup it finds by path.</summary>
	static void IngameUI()
	{
		// StageIngameUI finds every part itself; its serialized gauges are unused.
		Host.RegisterPrefab("Prefab/UINew/IngameUI", go =>
		{
			go.AddComponent<UIRoot>();
			GameObject cam = Part(go, "Camera", typeof(Camera), typeof(UICamera));
			GameObject pause = Part(cam, "PausePanel");
			Part(pause, "btnExit", typeof(EpicButton));
			Part(pause, "btnResume", typeof(EpicButton));
			GameObject widgets = Part(cam, "WidgetPanel", typeof(UIPanel));
			GameObject rt = Part(widgets, "AncRT");
			Part(rt, "btnPause", typeof(EpicButton));
			Part(rt, "btnAutoBtl", typeof(EpicButton));
			Part<UILabel>(rt, "StageWave/lbStap");
			Script<HpGauge>(Part(rt, "HpGauge"), (g, h) =>
			{
				Part(g, "HpSlider", typeof(UISlider));
				Part(g, "SubHpSlider", typeof(UISlider));
				Part(g, "SkillSlider", typeof(UISlider));
			});
			Part(rt, "GoGoTexture");
			Part<UILabel>(rt, "spTimeBg/lbTimer");
			Part<UILabel>(rt, "spTimeLimitBg/lbTimeLimit");
			Part(widgets, "AncLT");
			GameObject rb = Part(widgets, "AncRB");
			SkillButton(Part(rb, "ButtonMain"), SkillButtonType.Attack);
			for (int i = 1; i <= 5; i++) SkillButton(Part(rb, "ButtonSkill" + i), SkillButtonType.Skill1 + i - 1);
			SkillButton(Part(rb, "btnTransformer"), SkillButtonType.Transformer);
			GameObject potion = Part(rb, "btnPotion", typeof(EpicButton));
			Part(potion, "spItemIcon", typeof(UISprite));
			Part(potion, "lbCnt", typeof(UILabel));
			Part(widgets, "GaugeUIRoot");
			Part(widgets, "DamageUI");
			Part(widgets, "spBlood");
			Part(widgets, "EnemyDirection/spArrowL");
			Part(widgets, "EnemyDirection/spArrowR");
			Script<JoysticHandler>(Part(cam, "JoystickPanel/JoystickHandler"), (g, j) => Part(g, "sprController"));
			Part(cam, "ScreenEffect/spStartBattleTxt");
			Part(cam, "ScreenEffect/spDmgDisplayEffect");
			Part<UILabel>(cam, "AppearBossPanel/lbName");
			Part(cam, "StageFailPanel").SetActive(false);
			Script<StageTitle>(Part(cam, "StageStartTitle"));
			GameObject revival = Part(cam, "RevivalPopup");
			Part(revival, "btnOk");
			Part(revival, "btnCancle");
			Part<UILabel>(revival, "Ruby/lbNeedRubyCnt");
			Part<UILabel>(revival, "Ruby/lbhavingRubyCnt");
			Part(cam, "FadePanel", typeof(UIPanel), typeof(CameraFade));
			Part(cam, "UIEffect");
			StageClearPopup(Part(cam, "StageClearPopup"));
			// The tower's clear panel and the farm's result (shown by the modes' stages).
			GameObject tower = Part(cam, "InfinityClearPanel");
			Part(tower, "FirstBase");
			Part(tower, "Base/SpBase");
			Part(tower, "Base/spBgClear");
			ExpSlots(tower);
			Part(tower, "Reward/Slots", typeof(UIGrid));
			Part(tower, "Buttons/btnOk");
			tower.AddComponent<InfinityClearPanel>();
			GameObject farm = Part(cam, "FarmClearResultPanel");
			foreach (string part in new[] { "Reward/ItemSlotPivot", "Reward/spNoItem", "Reward/lbNoItem", "btnOk", "spBgLose", "ClearTitle" }) Part(farm, part);
			farm.AddComponent<FarmClearResultPopup>();
			Script<StageDpsUpdator>(Part(widgets, "AncRT/DpsLabel"), (g, dps) => dps.DpsLabel = g.AddComponent<UILabel>());
			go.AddComponent<StageIngameUI>();
		});
	}

	static void SkillButton(GameObject go, SkillButtonType type)
	{
		Part(go, "Cooltime", typeof(UISprite));
		Part(go, "spDim");
		Part<UILabel>(go, "lbPoint");
		Part(go, "Effect");
		Part(go, "Background/spActiveFrame", typeof(UISprite));
		go.AddComponent<EpicButton>();
		Script<SkillButtonHandler>(go, (g, b) =>
		{
			b.ButtonType = type;
			b._lbTimer = Part<UILabel>(g, "lbTimer");
		});
	}

	/// <summary>The stage clear popup: stars, exp of the account and the team, the rewards and its buttons.</summary>
	static void StageClearPopup(GameObject go)
	{
		Part(go, "FirstBase");
		Part(go, "Base/spBase");
		// The popup switches on the stars earned.
		foreach (string star in new[] { "spStar1", "spStar2", "spStar3", "StarBgs", "spTxtClear" }) Part(go, star).SetActive(!star.StartsWith("spStar"));
		ExpSlots(go);
		Part(go, "Reward/Slots", typeof(UIGrid));
		for (int i = 1; i <= 4; i++) Part<UILabel>(go, "Reward/Labels/lbRewardName" + i);
		Part<UILabel>(go, "Reward/ImpRewardSlotPivot/lbRewardName");
		Part(go, "Reward/ImpRewardSlotPivot/spFrame", typeof(UISprite));
		foreach (string b in new[] { "btnWorldmap", "btnReplay", "btnLobby", "btnNextStage" }) Part(go, "Buttons/" + b);
		Part(go, "TutorialButtonSet/btnReturnLobby");
		for (int i = 1; i <= 3; i++) Part(go, "StarFx/fxStar" + i);
		Part(go, "Effect/FX_StageClear");
		Script<StageClearPopup>(go);
	}

	/// <summary>A clear panel's exp of the account and of the team's slots.</summary>
	static void ExpSlots(GameObject go)
	{
		Part<UILabel>(go, "AccountExp/lbLevel");
		Part<UILabel>(go, "AccountExp/lbExp");
		foreach (string slot in new[] { "Hero", "Merc1", "Merc2", "Merc3", "Merc4", "Merc5" })
		{
			GameObject s = Part(go, "CharacterExp/Slots/" + slot);
			Part(s, "ItemSlotPivot");
			Part(s, "slExpBar", typeof(UISlider));
			Part<UILabel>(s, "lbExpBar");
			Part<UILabel>(s, "lbExp");
		}
	}

	/// <summary>The in-game UI's own prefabs: message boxes, loading, face buttons, combo, damage numbers,
	/// the monsters' HP bars, the transform panels and the battle tutorial.</summary>
	static void IngameParts()
	{
		Prefab<MessageBox>("Prefab/UINew/MessageBox", (go, box) =>
		{
			go.AddComponent<UIPanel>();
			Part<UILabel>(go, "lb_msg");
			Part(go, "btn_ok");
		});
		Prefab<QuestionBox>("Prefab/UINew/QuestionBox", (go, box) =>
		{
			go.AddComponent<UIPanel>();
			Part<UILabel>(go, "lb_msg");
			foreach (string button in new[] { "TwoButtonContainer/btn_positive", "TwoButtonContainer/btn_negative", "OneButtonContainer/btn_ok" })
				Part<UILabel>(Part(go, button, typeof(EpicButton)), "lbText");
		});
		Prefab<UILoadingPanel>("Prefab/UINew/UILoadingPanel", (go, panel) =>
		{
			go.AddComponent<UIPanel>();
			Part<UILabel>(go, "lbCount");
		});
		Prefab<StagePlayerButtonManager>("Prefab/UINew/PlayerFaceBtns", (go, mgr) =>
		{
			Set(mgr, "_mbHero", FaceButton(Part(go, "Hero")));
			Set(mgr, "_mbMercenarys", new[] { FaceButton(Part(go, "Mercenary1")), FaceButton(Part(go, "Mercenary2")) });
		});
		Prefab<ComboCalculation>("Prefab/UINew/ComboCalulatuion", (go, combo) =>
			Part(go, "lbCombo", typeof(UILabel), typeof(TweenScale), typeof(TweenAlpha), typeof(TweenPosition)));
		Prefab<DamageText>("Prefab/UINew/DamageText", (go, text) => text.totalTime = 1f);
		Prefab<MonsterLifeGauge>("Prefab/UINew/GaugeBarForNormalEnemy", (go, gauge) =>
		{
			Part(go, "spBar", typeof(UISprite));
			Part(go, "spBg", typeof(UISprite));
			Part(go, "spGuardBar", typeof(UISprite));
			for (int i = 1; i <= 3; i++) Part(go, "BuffGrid/BuffIcon" + i, typeof(UISprite));
			Part(go, "BuffGrid", typeof(UIGrid));
			Part<UILabel>(go, "BuffFont/lbBuffTxt");
			Part<UILabel>(go, "BuffFont/lbDeBuffTxt");
		});
		foreach (string name in new[] { "Elizabeth", "Sonokong", "Tan", "Rihul" })
			Prefab<ChangeTransformerPanel>("Prefab/UI/Transformer/Change" + name + "Panel", (go, panel) =>
			{
				Part(go, "spTransformerL", typeof(Animation));
				Part(go, "spTransformerR", typeof(Animation));
			});
	}

	/// <summary>The story cut scenes (Prefab/UI/StoryPanel00-05) and the battle tutorial's panel: five layers
	/// with their message, and the guide's window.</summary>
	static void Stories()
	{
		for (int i = 0; i <= 5; i++)
			Prefab<StoryPanel>("Prefab/UI/StoryPanel0" + i, (go, story) =>
			{
				Part<UILabel>(go, "lbText");
			});
		Host.RegisterPrefab("Prefab/UINew/TutorialInGame", go =>
		{
			for (int i = 1; i <= 5; i++) Part<UILabel>(go, "TutorialPanel/Layer" + i + "/lbMsg");
			Script<BandiWindow>(Part(go, "BandiWindow"), (g, w) =>
			{
				Part<UILabel>(g, "lbMsg");
				Part(g, "spBandi", typeof(UISprite));
				Part(g, "GuideFinger");
			});
		});
	}

	static StageFaceButton FaceButton(GameObject go)
	{
		// The tap's collider, switched off when its fighter dies.
		if (go.GetComponent<BoxCollider>() == null) go.AddComponent<BoxCollider>();
		Part(go, "sprIcon", typeof(UISprite));
		Part(go, "LifeGauge/ForegroundSprite", typeof(UISprite));
		Part(go, "LifeGauge/spSubLifeGage", typeof(UISprite));
		Part(go, "SkillGauge/sprSkillGauge", typeof(UISprite));
		Part(go, "spGuardBar", typeof(UISprite));
		Part(go, "IconGrid", typeof(UIGrid));
		return Script<StageFaceButton>(go, (g, face) =>
		{
			face._spDeathMask = Part<UISprite>(g, "spDeathMask");
			face._spActiveSkillEffect = Part(g, "spActiveSkillEffect", typeof(UISprite), typeof(TweenAlpha)).GetComponent<UISprite>();
		});
	}

	/// <summary>The lobby's battle screens: the sweep popup (with its reward row template), the daily
	/// dungeons' panel and the random monster's reward popup.</summary>
	static void Popups()
	{
		Prefab<FastBattlePopup>("Prefab/UINew/FastBattlePopup", (go, popup) =>
		{
			Part(go, "Select/HavingCount/lbCount/spIcon", typeof(UISprite));
			Part<UILabel>(go, "Select/HavingCount/lbCount");
			Part(go, "Select/btnOnce");
			Part(go, "Select/btnFiveTimes");
			Part(go, "Result/ScrollView", typeof(UIScrollView));
			Part(go, "Result/ScrollView/Grid", typeof(UIGrid));
			GameObject row = Part(go, "Result/ScrollView/Child/FastAutoPlayResultItem");
			Part<UILabel>(row, "Base/MainTitle/lbTxt");
			foreach (string exp in new[] { "AccountExp", "HeroExp", "MercenaryExp", "SupporterExp" })
			{
				Part<UILabel>(row, "Exp/" + exp + "/lbTxt");
				Part<UILabel>(row, "Exp/" + exp + "/lbValue");
			}
			for (int i = 1; i <= 4; i++) Part<UILabel>(row, "Item/Reward" + i + "/lbType");
			Part(go, "Complete/spFadeComplete");
		});
		Prefab<LobbyDailyDungeon>("Prefab/UINew/LobbyDailyDungeon", (go, panel) =>
		{
			// The tabs (one group: the chosen one is on) and the monster grids, five each, in the dungeons' order.
			string[] tabs = { "ExpDungeon", "GoldDungeon", "EnchantDungeon", "StarstoneDungeon", "SibelonDungeon" };
			for (int i = 0; i < tabs.Length; i++)
			{
				Part(go, "DailyDungeonList/" + tabs[i] + "/spDim");
				Part<UIToggle>(go, "DailyDungeonList/" + tabs[i]).group = 51;
				Part(go, "DungeonInfo/Monster/Grid" + (i + 1), typeof(UIGrid));
			}
			Part(go, "DungeonInfo/Reward");
			Part<UILabel>(go, "DungeonInfo/lbName");
			Part<UILabel>(go, "DungeonInfo/lbDescription");
			Part<UILabel>(go, "DungeonInfo/GradeLTab/lbSelectedGrade");
			foreach (string grade in new[] { "Low", "Middle", "High" }) Part(go, "DungeonInfo/GradeLTab/GradeList/" + grade);
			Part<UILabel>(go, "btnReady/lbStaminaCnt");
			Part(go, "btnReady/lbStaminaCnt/spIcon", typeof(UISprite));
			Part(go, "btnReady/spDim");
			Part<UILabel>(go, "PlayCount/lbCount");
		});
		Prefab<StageRandomRewardPopup>("Prefab/UINew/StageRandomRewardPopup", (go, popup) =>
		{
			Part<UILabel>(go, "Category/lbTxt");
			Part(go, "ScrollView", typeof(UIScrollView));
			Part(go, "ScrollView/Grid", typeof(UIGrid));
			Part(go, "ScrollView/Child/ItemSlotPivot");
			Part(go, "btnOk");
		});
	}
}
