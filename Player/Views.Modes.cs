/*
 * Builds the object trees of the game-mode screens (stadium, PvP, world boss, infinity tower and
 * farm), their in-game HUDs and the cameras of their stage scenes. Each builder hands Prefab,
 * Host.RegisterPrefab, Root or Scene a callback that lays out children by slash path with Part,
 * adding the listed components. Each builder then attaches the screen's script with Script or
 * AddComponent after the parts it covers. Reusable rows come from small helpers such as
 * PvpUserInfo, MercSlots and PvpTeamIcon. Scroll-grid cells are registered as separate assets by
 * Cell and loaded back as the grid's template.
 */
using UnityEngine;

/// <summary>The views of the game modes: the stadium, PvP, world boss, infinity tower and farm screens,
/// their in-game UIs and their stage scenes' cameras.</summary>
public static partial class Views
{
	/// <summary>
	/// Runs every mode builder in turn. Each one registers its own prefab paths and scenes, and no
	/// two builders share a path, so a new mode is added with one more call here.
	/// </summary>
	static partial void Modes()
	{
		Stadium();
		Pvp();
		PvpInGame();
		WorldBoss();
		WorldBossInGame();
		Tower();
		Farm();
		StageCameras();
	}

	/// <summary>A cell template that a UIReuseGrid clones (as its prefab would reference it): an asset
	/// registered at path and loaded.</summary>
	static GameObject Cell<T>(string path, System.Action<GameObject> parts) where T : Component
	{
		// The parts callback runs before Script<T>, so the cell's component is attached only once
		// every child built by parts exists.
		Host.RegisterPrefab(path, go =>
		{
			parts(go);
			Script<T>(go);
		});
		// The asset is loaded only after its builder is registered, and the cast result becomes
		// the m_ScrollViewPrefab of the grid that called Cell.
		return (GameObject)Resources.Load(path);
	}

	/// <summary>
	/// Each path gets a UILabel under go; with no paths nothing is added. Sprites below does the
	/// same with UISprite.
	/// </summary>
	static void Labels(GameObject go, params string[] paths)
	{
		foreach (string p in paths) Part(go, p, typeof(UILabel));
	}

	static void Sprites(GameObject go, params string[] paths)
	{
		foreach (string p in paths) Part(go, p, typeof(UISprite));
	}

	/// <summary>A content button of the stadium: its description, dim and help icon.</summary>
	static void ContentButton(GameObject panel, string name)
	{
		// Paths are built on the button's name, for example "btnPvp/spDescBg/lbDesc", so every
		// content button carries the same three children.
		Part(panel, name + "/spDescBg/lbDesc", typeof(UILabel));
		Part(panel, name + "/spDim", typeof(UISprite));
		Part(panel, name + "/HelpIcon");
	}

	static void Stadium()
	{
		Prefab<UIStadiumPanel>("Prefab/UINew/UIStadiumPanel", (go, s) =>
		{
			// All four content buttons share one layout, so each is built by ContentButton.
			foreach (string b in new[] { "btnPvp", "btnWorldBoss", "btnDailyDungeon", "btnInfiniteDungeon" }) ContentButton(go, b);
		});
	}

	/// <summary>A PvP team row: nick, score, rank icon, the four team icons and the selection frame; a
	/// ranking row also its rank.</summary>
	static PvpUserInfoItem PvpUserInfo(GameObject parent, string path, bool rank)
	{
		// The row object returned here is the parent of every path that follows, so all of them
		// are relative to the row.
		GameObject go = Part(parent, path);
		Labels(go, "lbNickName", "lbScore");
		Sprites(go, "spRankIcon", "TeamIcons/Hero/spIcon", "TeamIcons/Transformer/spIcon", "TeamIcons/Mercenary1/spIcon", "TeamIcons/Mercenary2/spIcon");
		// Only ranking rows get the rank number and the three top-place sprites; team rows in the
		// PvP lobby pass false and skip them.
		if (rank)
		{
			Labels(go, "Rank/lbRank");
			Sprites(go, "Rank/spTop1", "Rank/spTop2", "Rank/spTop3");
		}
		Part(go, "spActive");
		// The script goes on last, after the nick, icons, rank parts and selection frame are in
		// place.
		return Script<PvpUserInfoItem>(go);
	}

	static void Pvp()
	{
		Prefab<PvpPanelNew>("Prefab/UINew/PvpPanelNew", (go, s) =>
		{
			PvpUserInfo(go, "MyPvpTeam/PvpUserInfo", false);
			// Builds the three opponent rows PvpUserInfo1, PvpUserInfo2 and PvpUserInfo3 beside
			// the player's own row built above.
			for (int i = 1; i <= 3; i++) PvpUserInfo(go, "UserPvpInfos/UserList/PvpUserInfo" + i, false);
			Part(go, "UserPvpInfos/UserList/spDim");
			Part(go, "MyPvpInfo/spRankIcon", typeof(UISprite));
			foreach (string l in new[] { "MyPvpInfo/lbRankName", "MyPvpInfo/lbRecord", "MyPvpInfo/lbScore", "MyPvpInfo/lbTimer", "UserPvpInfos/lbReflashTimer", "Buttons/btnStartGame/lbPlayCount", "ReplayTimer/lbTimer" })
				Part(go, l, typeof(UILabel));
			Part(go, "MyPvpInfo/slTimer", typeof(UISlider));
			Part(go, "Buttons/btnStartGame/spLock");
			Part(go, "UserPvpInfos/btnReflashList/spDim");
			Part(go, "MoveNotice/lbNotice", typeof(UILabel));
			// The notice label is created on the line above, so MoveNotice is attached to a
			// MoveNotice object that already holds lbNotice.
			Script<MoveNotice>(Part(go, "MoveNotice"));
			foreach (string b in new[] { "btnRank", "btnTeamManage", "btnReward", "btnReceiveReward", "btnPvpShop" }) Part(go, "Buttons/" + b);
			// The squad toggles, in the order of PvpSquadType from ATTACK.
			foreach (string b in new[] { "btnTypeAtk", "btnTypeDef", "btnTypeBalance" }) Part(go, "MyPvpInfo/Buttons/" + b, typeof(UIToggle));
		});

		Prefab<PvpRankingPopup>("Prefab/UINew/PvpRankingPopup", (go, s) =>
		{
			// The popup has two ranking rows, one directly under Rank and one under Rank/Child;
			// both take rank true, so both carry the rank number and top sprites.
			PvpUserInfo(go, "Rank/PvpUserInfoItem", true);
			PvpUserInfo(go, "Rank/Child/PvpUserInfoItem", true);
			Part(go, "Rank/ScrollView/Grid", typeof(UIGrid));
			// The grade row gets its icon, name and score before its PvpRankGradeItem script is
			// attached.
			GameObject grade = Part(go, "Info/Child/PvpRankGradeItem");
			Part(grade, "spIcon", typeof(UISprite));
			Part(grade, "lbName", typeof(UILabel));
			Part(grade, "lbScore", typeof(UILabel));
			Script<PvpRankGradeItem>(grade);
			Part(go, "Info/ScrollView/Grid", typeof(UIGrid));
		});
	}

	static void WorldBossRankItem(GameObject go)
	{
		// These parts are shared by the popup's own rank row and by the grid cell template, so
		// both rows have the same layout.
		Sprites(go, "Rank/spRank1", "Rank/spRank2", "Rank/spRank3", "spSelected");
		Labels(go, "Rank/lbRank", "lbNickname", "lbScore");
	}

	static void WorldBoss()
	{
		Prefab<UIRootWbPersonal>("Prefab/UINew/UIRootWbPersonal", (go, s) =>
		{
			Part(go, "sprBg", typeof(UISprite));
			foreach (string p in new[] { "Hero", "Transformer", "Mercenary1", "Mercenary2" }) Part(go, "Base/" + p);
		});
		Prefab<UIWbPersonalSelectPanel>("Prefab/UINew/UIWbPersonalSelectPanel", (go, s) =>
		{
			// Each of these world boss panels puts a UIPanel on its root before laying out its
			// children.
			go.AddComponent<UIPanel>();
			Part(go, "ScrollView", typeof(UIPanel), typeof(UIScrollView));
			// The world boss kinds to choose: Item0 is the solo boss.
			Part(go, "ScrollView/Grid/Item0", typeof(BoxCollider));
		});
		Prefab<UIWbPersonalLobbyPanel>("Prefab/UINew/UIWbPersonalLobbyPanel", (go, s) =>
		{
			go.AddComponent<UIPanel>();
			Labels(go, "TeamInfo/lbNickName", "BossInfo/lbLevel", "BossInfo/lbName", "BossInfo/lbHpValue", "BossInfo/lbPossibleBattleCount",
				"Buttons/btnStart/spr_bg/lbNeedAmount", "BossInfo/lbSeasonTimer", "MoveNotice/lbNotice");
			Sprites(go, "TeamInfo/Icons/HeroIcon", "TeamInfo/Icons/TransformerIcon");
			Part(go, "BossInfo/slHpGage", typeof(UISlider));
			Part(go, "BossInfo/slSeasonTimerGauge", typeof(UISlider));
			Part(go, "PopupBtnStart/btnOk");
			Script<MoveNotice>(Part(go, "MoveNotice"));
			foreach (string b in new[] { "btnRank", "btnReward", "btnTeam", "btnStart", "btnShop" }) Part(go, "Buttons/" + b, typeof(EpicButton));
		});
		Prefab<UIWbPersonalRecordPanel>("Prefab/UINew/UIWbPersonalRecordPanel", (go, s) =>
		{
			go.AddComponent<UIPanel>();
			Labels(go, "lbRecord");
			Part(go, "btnClose", typeof(EpicButton));
		});
		Prefab<WorldBossRankPopup>("Prefab/UINew/WorldBossRankPopup", (go, s) =>
		{
			// The same path is fetched again on the next line so the script goes onto the row that
			// already has its parts.
			WorldBossRankItem(Part(go, "MyRankInfo/WorldBossRankItem"));
			Script<WorldBossRankItem>(Part(go, "MyRankInfo/WorldBossRankItem"));
			Part(go, "ReuseScrollView", typeof(UIPanel), typeof(UIReuseScrollView));
			UIReuseGrid grid = Part<UIReuseGrid>(go, "ReuseScrollView/ReuseGrid");
			// Passing WorldBossRankItem as the parts callback gives each scrolled cell the same
			// children as the player's own rank row.
			grid.m_ScrollViewPrefab = Cell<WorldBossRankItem>("Prefab/UINew/WorldBossRankItem", WorldBossRankItem);
		});
	}

	static void Tower()
	{
		Prefab<UIInfinityDungeon>("Prefab/UINew/UIInfinityDungeonLobby", (go, s) =>
		{
			// The three information values and the move notice's label are laid out before
			// MoveNotice is attached to its parent.
			Labels(go, "Infomation/lbTextValue01", "Infomation/lbTextValue02", "Infomation/lbTextValue03", "MoveNotice/lbNotice");
			Part(go, "Infomation/slTimer", typeof(UISlider));
			Script<MoveNotice>(Part(go, "MoveNotice"));
			Part(go, "ReuseScrollView", typeof(UIPanel), typeof(UIReuseScrollView));
			// The popups start hidden: each shows itself with its data. A floor row a cell: its name, floor, clear mark and selection frame.
			Part<UIReuseGrid>(go, "ReuseScrollView/ReuseGrid").m_ScrollViewPrefab = Cell<InfinityDungeonFloorItem>("Prefab/UINew/InfinityDungeonFloorItem", c =>
			{
				Labels(c, "lbName", "lbFloor");
				Part(c, "spClear");
				Part(c, "spSelFrame");
			});
			// The six lobby buttons are added bare, with no components, under Buttons.
			foreach (string b in new[] { "btnStartGame", "btnTower", "btnRank", "btnReward", "btnInfomation", "btnTeam" }) Part(go, "Buttons/" + b);

			GameObject info = Part(go, "InfinityInfoPopup");
			Labels(info, "lbRank", "lbRate", "lbMsg", "ScrollView/Grid/InfoItem/lbTxt");
			foreach (string p in new[] { "SlotPivotL", "SlotPivotC", "SlotPivotR", "Base/spFadeBg" }) Part(info, p);
			// The script is attached while the popup is still active, and only then is the popup
			// hidden. The reward and rank popups below follow the same order.
			Script<InfinityInfoPopup>(info);
			info.SetActive(false);

			GameObject reward = Part(go, "InfinityPointRewardPopup");
			Labels(reward, "lbPoint", "lbCareerHigh");
			Part(reward, "ReuseScrollView", typeof(UIPanel), typeof(UIReuseScrollView));
			Part(reward, "Base/spFadeBg");
			// Each reward cell has a point label, three slot pivots and the take button's dim.
			Part<UIReuseGrid>(reward, "ReuseScrollView/ReuseGrid").m_ScrollViewPrefab = Cell<InfinityPointRewardPopupItem>("Prefab/UINew/InfinityPointRewardPopupItem", c =>
			{
				Labels(c, "lbPoint");
				foreach (string p in new[] { "SlotPivotL", "SlotPivotC", "SlotPivotR", "btnTake/spDim" }) Part(c, p);
			});
			Script<InfinityPointRewardPopup>(reward);
			reward.SetActive(false);

			GameObject rank = Part(go, "InfinityRankPopup");
			Labels(rank, "lbPoint", "lbCareerHigh");
			Part(rank, "ScrollView/Child/Item");
			Part(rank, "ReuseScrollView", typeof(UIPanel), typeof(UIReuseScrollView));
			Part(rank, "Base/spFadeBg");
			// Each rank cell has point, career-high, name and rank labels plus a slot icon and a
			// rank sprite.
			Part<UIReuseGrid>(rank, "ReuseScrollView/ReuseGrid").m_ScrollViewPrefab = Cell<InfinityRankPopupItem>("Prefab/UINew/InfinityRankPopupItem", c =>
			{
				Labels(c, "lbPoint", "lbCreerHigh", "lbName", "lbRank");
				Sprites(c, "spSlotIcon", "spRank");
			});
			Script<InfinityRankPopup>(rank);
			rank.SetActive(false);
		});
	}

	/// <summary>A farm's deck: the five slots under MercSlotList (or MercList), each holding an ItemSlot.</summary>
	static void MercSlots(GameObject go, string list)
	{
		// Creates Slot0 through Slot4 under the given list path, so a deck always has five slots.
		for (int i = 0; i < 5; i++) Part(go, list + "/Slot" + i);
	}

	static void Farm()
	{
		Prefab<FarmLobbyPanel>("Prefab/UINew/FarmLobbyPanel", (go, s) =>
		{
			// All three lobby rows share one layout: join, in-progress and reward buttons, title
			// and timer, a lock and five merc slots. Each row gets its own FarmLobbyListItem.
			foreach (string row in new[] { "FarmItem01", "FarmItem02", "FarmItem03" })
			{
				GameObject item = Part(go, "ScrollView/Grid/" + row);
				foreach (string b in new[] { "btnJoin", "btnOnGoing", "btnReward" }) Part(item, "Buttons/" + b);
				Labels(item, "lbTitle", "lbTimer");
				Part(item, "spLock");
				MercSlots(item, "MercList");
				Script<FarmLobbyListItem>(item);
			}
			Labels(go, "MoveNotice/lbNotice");
			Script<MoveNotice>(Part(go, "MoveNotice"));
		});
		Prefab<FarmUserInfoWindow>("Prefab/UINew/FarmUserInfoWindow", (go, s) =>
		{
			Sprites(go, "spClassMark");
			Labels(go, "lbName", "lbGold", "lbCash", "lbAtkCnt", "lbDefCnt", "lbTimeCnt");
			Part(go, "SlTimer", typeof(UISlider));
			Part(go, "btnAddCnt");
		});
		Prefab<FarmUserPanel>("Prefab/UINew/FarmUserPanel", (go, s) =>
		{
			Sprites(go, "Base/spBaseBg", "spClassMark");
			Labels(go, "lbMapName");
			foreach (string b in new[] { "btnAtk", "btnDef", "btnClassInfo", "btnTeamManage" }) Part(go, "Buttons/" + b);
			Part(go, "spLockButton");
			Part(go, "DimDeck");
			MercSlots(go, "MercSlotList");
		});
		Prefab<FarmEnemyPanel>("Prefab/UINew/FarmEnemyPanel", (go, s) =>
		{
			Sprites(go, "Base/spBaseBg", "spClassMark");
			Labels(go, "lbMapName", "Notice/Content/lbTxt");
			foreach (string b in new[] { "btnClassInfo", "btnStart" }) Part(go, "Buttons/" + b);
			MercSlots(go, "MercSlotList");
		});
		// Shared by the user, revenge and enemy marks, so all seven world map icons have a lock,
		// grade icon, name and FarmWorldmapIcon.
		System.Action<GameObject> icon = g =>
		{
			Part(g, "spLock");
			Sprites(g, "spGradeIcon");
			Labels(g, "lbName");
			Script<FarmWorldmapIcon>(g);
		};
		Prefab<FarmWorldmapPanel>("Prefab/UINew/FarmWorldmapPanel", (go, s) =>
		{
			icon(Part(go, "UserIcon"));
			icon(Part(go, "RevengeIcon"));
			// The farms of the plunder list: five marks, as many as the server lists.
			for (int i = 0; i < 5; i++) icon(Part(go, "EnemyIcons/EnemyIcon" + i));
			foreach (string b in new[] { "btnRefresh", "btnRevenge", "btnRecord" }) Part(go, b);
		});
		Prefab<FarmBattleRecord>("Prefab/UINew/FarmBattleRecord", (go, s) =>
		{
			// The record row gets its result, class, slot and reward sprites and labels before its
			// FarmBattleRecordItem script is attached.
			GameObject item = Part(go, "ScrollView/Child/Item");
			Sprites(item, "spResult", "spBg", "spClassIcon", "spSlot", "spRewardRuby", "spRewardGold");
			Labels(item, "lbName", "lbTime", "lbRewardRuby", "lbRewardGold");
			Script<FarmBattleRecordItem>(item);
			Part(go, "ScrollView/Grid", typeof(UIGrid));
			Part(go, "Base/spFadeBg");
		});
		Prefab<FarmBuyBattleCountPopup>("Prefab/UINew/FarmBuyBattleCountPopup", (go, s) =>
		{
			Labels(go, "lbPrice");
			Part(go, "Buttons/btnOk");
			Part(go, "Buttons/btnCancle");
		});
		Prefab<FarmLobbyRewardPopup>("Prefab/UINew/FarmLobbyRewardPopup", (go, s) =>
		{
			Sprites(go, "spRewardGoldIcon", "spRewardRubyIcon");
			Labels(go, "lbRewardGoldCnt", "lbRewardRubyCnt", "lbBasicRewardDesc", "lbClassRewardDesc", "lbVIPRewardDesc");
			Part(go, "btnOk");
		});
		Prefab<FarmVictoryRewardPopup>("Prefab/UINew/FarmVictoryRewardPopup", (go, s) =>
		{
			Sprites(go, "spRewardIcon");
			Labels(go, "lbRewardCnt", "lbBasicRewardDesc", "lbClassRewardDesc", "lbVIPRewardDesc");
			Part(go, "btnOk");
		});
		Prefab<FarmBonusRewardPopup>("Prefab/UINew/FarmBonusRewardPopup", (go, s) =>
		{
			Sprites(go, "spRewardIcon");
			Labels(go, "lbRewardItemName", "lbRewardCnt", "lbRewardItemMsg");
			Part(go, "Base/spFadeBg");
			Part(go, "btnOk");
		});
	}

	/// <summary>A team's face in the PvP HUD: icon, life and skill gauges, guard bar, buff icons, death mask.</summary>
	static void PvpTeamIcon(GameObject team, string name)
	{
		GameObject w = Part(team, name);
		// Each team face gets its portrait, the two life gauge sprites, guard bar, skill gauge,
		// death mask and skill effect, plus an icon grid and target marker.
		Sprites(w, "sprIcon", "LifeGauge/ForegroundSprite", "LifeGauge/spSubLifeGage", "spGuardBar", "SkillGauge/sprSkillGauge", "spDeathMask", "spActiveSkillEffect");
		Part(w, "IconGrid");
		Part(w, "spTargetMarker");
	}

	static void PvpInGame()
	{
		// PvpInGameUI finds every part itself; its loading panel it makes at its start.
		Host.RegisterPrefab("Prefab/UINew/PvpInGameUI", go =>
		{
			// Every panel of the HUD is a child of this camera, which carries both Camera and
			// UICamera.
			GameObject cam = Part(go, "Camera", typeof(Camera), typeof(UICamera));
			Part(cam, "DamageText");
			GameObject main = Part(cam, "PvpMainPanel", typeof(UIPanel));
			Labels(main, "lbTimeCount");
			Part(main, "btnOption", typeof(EpicButton));
			foreach (string team in new[] { "MyTeam", "EnemyTeam" })
			{
				GameObject t = Part(main, team);
				// Each side shows three faces, Hero, Mercenary1 and Mercenary2, with no
				// Transformer face, plus its squad icon and user name.
				foreach (string w in new[] { "Hero", "Mercenary1", "Mercenary2" }) PvpTeamIcon(t, w);
				Sprites(t, "spIconSquad");
				Labels(t, "UserName");
			}
			GameObject option = Part(cam, "PvpOptionPanel", typeof(UIPanel));
			Part(option, "Objects/Buttons/btnExit");
			Part(option, "Objects/Buttons/btnResume");
			Labels(option, "MessagePopup/lbMsg");
			Part(option, "MessagePopup/btnCancel");
			Part(option, "MessagePopup/btnOk");
			// The option and result panels open when the menu is pressed or the fight ends.
			option.SetActive(false);
			// Unlike the option panel, this panel is left active; only its direct children are
			// hidden below.
			GameObject result = Part(cam, "PvpResultPanel", typeof(UIPanel));
			Sprites(result, "spBgFade", "spWin", "spLose", "spTimeOver");
			Labels(result, "lbPvpPoint", "lbPvpPointValue", "RewardSlot1/lbCount", "RewardSlot2/lbCount", "RewardSlot3/lbCount");
			Part(result, "lbPvpReward");
			Part(result, "btnOk");
			// The result's parts come up one by one as it plays out; the panel itself is up (a give-up's reply
			// fills its reward counts).
			foreach (Transform t in result.transform) t.gameObject.SetActive(false);
			GameObject ready = Part(cam, "PvpReadyPanel", typeof(UIPanel));
			foreach (string team in new[] { "PlayerTeam", "EnemyTeam" })
			{
				// Part is called twice for the same team path, once for the three icon sprites and
				// once for the name label.
				Sprites(Part(ready, team), "spHeroIcon", "spMerc1Icon", "spMerc2Icon");
				Labels(Part(ready, team), "lbName");
			}
			Part(ready, "FX_VS_");
			Sprites(ready, "spFadeBg");
			// PvpInGameUI is added last, once the camera and its main, option, result and ready
			// panels are all built.
			go.AddComponent<PvpInGameUI>();
		});
		// A buff icon is just an object with a UISprite.
		Host.RegisterPrefab("Prefab/UINew/BuffIcon", go => go.AddComponent<UISprite>());
		// Missing art: the rival team's marking effect is a blank placeholder.
		Host.RegisterPrefab("Prefab/Effects/TeamMarking_Enemy", go => { });
	}

	/// <summary>The cameras the boss, PvP and tower stages find: the main camera (the joystick reads its
	/// turn) and a rig with its MainCamera found by name; PvpCamera follows the CameraPivot.</summary>
	static void StageCameras()
	{
		// Every stage gets a camera tagged MainCamera, so Unity's Camera.main returns it, plus a
		// rig root under the given name with a MainCamera child holding a Camera.
		System.Action<string> rig = name =>
		{
			Root("Main Camera", go =>
			{
				go.AddComponent<Camera>();
				go.tag = "MainCamera";
			});
			Root(name, go => Part(go, "MainCamera", typeof(Camera)));
		};
		Scene("Stage_WorldBoss", () => rig("BossCamera"));
		Scene("Stage_InfiniteDungeon", () => rig("StageCamera"));
		// The PvP stage alone adds an empty CameraPivot root next to its PvpCamera rig.
		Scene("StagePvP", () =>
		{
			rig("PvpCamera");
			Root("CameraPivot", go => { });
		});
	}

	/// <summary>Prefab/UINew/WorldBossInGameUI: its camera with the main, option and result panels it finds by
	/// path (each panel adds its own script), the fade, title and the gauge and damage roots.</summary>
	static void WorldBossInGame()
	{
		Host.RegisterPrefab("Prefab/UINew/WorldBossInGameUI", go =>
		{
			// The root carries UIRoot and UIPanel, and every other part hangs under its Camera.
			go.AddComponent<UIRoot>();
			go.AddComponent<UIPanel>();
			GameObject cam = Part(go, "Camera", typeof(Camera), typeof(UICamera));
			GameObject main = Part(cam, "MainPanel");
			// The joystick handler gets its sprController child through the callback passed to
			// Script.
			Script<JoysticHandler>(Part(main, "JoystickPanel/JoystickHandler"), (g, j) => Part(g, "sprController"));
			Labels(main, "AncRT/lbTimer");
			Part(main, "AncRT/btnOption");
			Part(main, "AncRT/btnAuto", typeof(EpicButton));
			Part(main, "AncLT");
			GameObject gauge = Part(main, "WorldBossLifeGuage");
			Labels(gauge, "lbHp");
			Part(gauge, "HpSlider", typeof(UISlider));
			Part(gauge, "HpEffectSlider", typeof(UISlider));
			foreach (string p in new[] { "spBossSkill_1", "spBossSkill_2", "spBossSkill_3", "spSubBossSkill_1", "spSubBossSkill_2", "spSubBossSkill_3" }) Part(main, p);
			// Builds ChangeElizabethPanel, ChangeSonokongPanel, ChangeTanPanel and
			// ChangeRihulPanel, each with two animated transformer sprites and its own
			// ChangeTransformerPanel.
			foreach (string name in new[] { "Elizabeth", "Sonokong", "Tan", "Rihul" })
			{
				GameObject change = Part(main, "Change" + name + "Panel");
				Part(change, "spTransformerL", typeof(Animation));
				Part(change, "spTransformerR", typeof(Animation));
				Script<ChangeTransformerPanel>(change);
			}
			GameObject skills = Part(main, "SkillButtons");
			SkillButton(Part(skills, "ButtonMain"), SkillButtonType.Attack);
			// ButtonSkill1 maps to Skill1 and each later button to the next value, so ButtonSkill5
			// takes the value four past Skill1.
			for (int i = 1; i <= 5; i++) SkillButton(Part(skills, "ButtonSkill" + i), SkillButtonType.Skill1 + i - 1);
			SkillButton(Part(skills, "btnTransformer"), SkillButtonType.Transformer);
			GameObject option = Part(cam, "OptionPanel");
			Part(option, "btnExit");
			Part(option, "btnResume");
			// Both result panels share a reward slot pivot, reward text and OK button.
			foreach (string result in new[] { "FailResultPanel", "ClearResultPanel" })
			{
				GameObject r = Part(cam, result);
				Part(r, "Reward/ItemSlotPivot");
				Labels(r, "Reward/lbRewardContent");
				Part(r, "btnOk");
			}
			// Only the clear result gets the boss level name label.
			Labels(cam, "ClearResultPanel/WorldBoss/lbLevelName");
			Part(cam, "Child/spBossSkillEffect");
			Script<StageTitle>(Part(cam, "StageStartTitle"));
			Part(cam, "FadePanel", typeof(UIPanel), typeof(CameraFade));
			Part(cam, "GaugeUIRoot");
			Part(cam, "DamageUI");
			Part(cam, "StartTxt");
			// WorldBossInGameUI is added last, after the camera and all of its panels exist.
			go.AddComponent<WorldBossInGameUI>();
		});
	}
}
