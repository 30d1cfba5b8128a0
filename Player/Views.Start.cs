using System;
using UnityEngine;

/// <summary>The views of the start: the title's sign-up form, the lobby scene's roots and the lobby's prefabs.</summary>
public static partial class Views
{
	static partial void Start()
	{
		Title();
		Lobby();
		Worldmap();
	}

	/// <summary>Scene "MainTitle": the sign-up form that MainTitle shows when no login is stored, and the
	/// LobbyUIController whose message box and loading panel (hidden until shown) the form's ID check and
	/// MainTitle's refused replies and lost connection show their messages in.</summary>
	static void Title()
	{
		Scene("MainTitle", () => Root("TitleNGUIRoot", root =>
		{
			root.AddComponent<UIRoot>();
			GameObject form = Part(root, "MembershipPopup");
			Part(form, "Input/InputID", typeof(UIInput));
			Part(form, "Input/InputPW", typeof(UIInput));
			Part(form, "Input/InputReconfirmPW", typeof(UIInput));
			Part(form, "Buttons/btnCancel");
			Part(form, "Buttons/btnRegister");
			Script<MembershipPopup>(form);

			GameObject box = Part(root, "MessageBox");
			Part(box, "lb_msg", typeof(UILabel));
			Part(box, "btn_ok");
			box.SetActive(false);
			GameObject loading = Part(root, "UILoadingPanel");
			Part(loading, "lbCount", typeof(UILabel));
			loading.SetActive(false);
			LobbyUIController ui = Part<LobbyUIController>(root, "LobbyUIController");
			Set(ui, "mMessageView", Script<MessageBox>(box));
			ui.mLoading = Script<UILoadingPanel>(loading);
			// Only its messages serve here: the lobby's back handling (its Update) stays off.
			ui.enabled = false;
		}));
	}

	/// <summary>Scene "Lobby" and the lobby's prefabs.</summary>
	static void Lobby()
	{
		// The lobby's guide (missing art: a blank model, whose part the lobby panel finds by name).
		Scene("Lobby", () =>
		{
			foreach (OperatorTbl t in OperatorTblMgr.PTR.LISTS.Values) Host.RegisterPrefab(t.srPrefab1, go => Part(go, "bandi_a1"));
			// The story team's models (missing art: blank, with the point the name panel's labels follow).
			Action<GameObject> model = go =>
			{
				Part(go, "Model/BODYCOLLIDER", typeof(BoxCollider));
				Part(go, "Model", typeof(Animation));
				Part(go, "State", typeof(StateTarget));
				Part(go, "Point_Top");
			};
			foreach (HeroTbl t in HeroTblMgr.PTR.LISTS.Values) Host.RegisterPrefab(t.srPrefab, model);
			foreach (MercenaryTbl t in MercenaryTblMgr.PTR.LISTS.Values) Host.RegisterPrefab(t.srPrefab, model);
			foreach (TransformerTbl t in TransformerTblMgr.PTR.LISTS.Values) Host.RegisterPrefab(t.srPrefab, model);
		});
		Scene("Lobby", () => Root("LobbyNGUIRoot", root =>
		{
			root.AddComponent<UIRoot>();
			LobbyBackground(Part(root, "Cam01.Background"));
			GameObject ui = Part(root, "Cam03.UI", typeof(Camera));
			Script<UINamePanel>(Part(ui, "00.NamePanel"), (go, panel) =>
			{
				Set(panel, "mLbHero", Part<UILabel>(go, "lb_hero"));
				Set(panel, "mLbTrans", Part<UILabel>(go, "lb_trans"));
				Set(panel, "mLbMerc1", Part<UILabel>(go, "lb_merc1"));
				Set(panel, "mLbMerc2", Part<UILabel>(go, "lb_merc2"));
			});
			LobbyPanel(Part(ui, "00.LobbyPanel"));
			LobbyMenu(Part(ui, "99.MenuPanel"));
			LobbyTopBar(Part(ui, "99.TopBarPanel"));
			// Shown only when the lobby pushes it (UIKey.Dev).
			Script<CheatViewForDev>(Part(ui, "CheatViewForDev")).gameObject.SetActive(false);
			GameObject message = Part(root, "Cam06.Message", typeof(Camera));
			Script<UILoadingPanel>(Part(message, "UILoadingPanel", typeof(UIPanel)), (go, panel) => Part<UILabel>(go, "lbCount"));
			Script<MessageBox>(Part(message, "MessageBox"), (go, box) =>
			{
				Part<UILabel>(go, "lb_msg");
				Part(go, "btn_ok");
			});
			Script<QuestionBox>(Part(message, "QuestionBox"), (go, box) =>
			{
				Part<UILabel>(go, "lb_msg");
				foreach (string button in new[] { "TwoButtonContainer/btn_positive", "TwoButtonContainer/btn_negative", "OneButtonContainer/btn_ok" })
					Part<UILabel>(Part(go, button, typeof(EpicButton)), "lbText");
				// The two-button layout is the one shown until a one-button question asks otherwise.
				Part(go, "OneButtonContainer").SetActive(false);
			});
			Script<BuyQuestionBox>(Part(message, "BuyQuestionBox"), (go, box) =>
			{
				Part(go, "spIcon", typeof(UISprite));
				Part(go, "spPriceIcon", typeof(UISprite));
				Part(go, "lbItemName", typeof(UILabel));
				Part(go, "lbPrice", typeof(UILabel));
				Part(go, "lbMsg", typeof(UILabel));
				Part(go, "ItemSlotPivot");
				Part(go, "btnOk");
				Part(go, "btnCancle");
			});
			Script<UseItemQuestionBox>(Part(message, "UseItemQuestionBox"), (go, box) =>
			{
				Part(go, "ItemSlot", typeof(ItemSlot));
				Part(go, "spIcon", typeof(UISprite));
				Part(go, "lbItemName", typeof(UILabel));
				Part(go, "btnOk");
				Part(go, "btnCancle");
			});
			Script<ItemLackPopup>(Part(message, "ItemLackPopup"), (go, popup) =>
			{
				Part(go, "lbList", typeof(UILabel));
				Part(go, "btnClose");
			});
		}).transform.Find("Cam03.UI/99.MenuPanel/LoginEventPanel").gameObject.SetActive(false));
		Prefab<TempCharacterController>("Prefab/UINew/LobbyCharacterRoot");
		Prefab<OperatorController>("Prefab/UINew/LobbyOperator", (go, op) => Part(go, "OperatorRect", typeof(OperatorRect)));
		LobbyPopups();
	}

	// The popups the lobby controller loads for the other screens: each with the parts its script looks up.
	static void LobbyPopups()
	{
		Prefab<NoticePanel>("Prefab/UINew/NoticePanel", (go, panel) => { LobbyLabels(go, "lbUrl"); Part(go, "btnClose"); });
		Prefab<NoticeMessagePanel>("Prefab/UINew/NoticeMessagePanel", (go, panel) => LobbyLabels(go, "lbMsg"));
		Prefab<BandiWindow>("Prefab/UINew/BandiMsgBox", (go, window) =>
		{
			LobbyLabels(go, "lbMsg");
			Part(go, "spBandi", typeof(UISprite));
			Part(go, "GuideFinger");
		});
		Prefab<AccountInfoPopup>("Prefab/UINew/AccountInfoPopup", (go, popup) =>
		{
			Part(go, "spIconCharacter", typeof(UISprite));
			Part(go, "Greetings", typeof(UIInput));
			LobbyLabels(go, "Labels/lbNickName", "Labels/lbAccountLevel", "Labels/lbVIPLevel", "Labels/lbBattlePoint", "Labels/lbGuild", "Labels/lbMaxLevel",
				"ChangeNickNamePopup/Price/lbPrice");
			Part(go, "ChangeNickNamePopup/NickName", typeof(UIInput));
			Part(go, "Base/spBgFade");
			Part(go, "Buttons/btnChangeNickName");
			Part(go, "Buttons/btnChangeGreetings");
			Part(go, "ChangeNickNamePopup/btnChange");
			Part(go, "ChangeNickNamePopup/btnCancel");
		});
		// The JJPopupBase popups make their backdrop themselves; their other fields are looked up.
		LobbyJJPopup<RewardViewPopup>("Prefab/UINew/RewardViewPopup", go =>
		{
			Part(go, "ItemSlotPivot");
			LobbyLabels(go, "lbItemName", "lbItemAmount", "lbMsg");
			Part(go, "btnOk");
		});
		LobbyJJPopup<UserLevelUpPanel>("Prefab/UINew/UserLevelUpPanel", go =>
		{
			LobbyLabels(go, "Labels/lbAccountLevelBefore", "Labels/lbAccountLevelAfter", "Labels/lbMaxStaminaBefore", "Labels/lbMaxStaminaAfter",
				"Labels/lbEventMessage", "Bandi/lbTxt");
			Part(go, "Reward/ItemSlotPivot");
			Part(go, "Buttons/btnOk");
		});
		LobbyJJPopup<HelpPopup>("Prefab/UINew/HelpPopup", go =>
		{
			LobbyLabels(go, "Base/spTitle/lbTxt", "Contents/ScrollView/lbTxt", "Description/lbName", "Description/lbText", "Evolve/lbName");
			Part(go, "Evolve/BeforeSlotPivot");
			Part(go, "Evolve/AfterSlotPivot");
			for (int i = 1; i <= 3; i++)
			{
				Part(go, "Evolve/Terms/Terms" + i + "/spIconPositive");
				Part(go, "Evolve/Terms/Terms" + i + "/spIconNegative");
				LobbyLabels(go, "Evolve/Terms/Terms" + i + "/lbtxt");
			}
			Part(go, "btnOk");
		});
		LobbyJJPopup<ResultPopup>("Prefab/UINew/ResultPopup", go =>
		{
			LobbyLabels(go, "Enchant/Title/lbTxt", "Enchant/EnchantUp/lbBeforeValue", "Enchant/EnchantUp/lbAfterValue", "Enchant/lbName", "Evolve/Name/lbTxt");
			Part(go, "Enchant/ItemSlotPivot");
			Part(go, "Evolve/Model/CharacterCamera/Character/Pivot");
			Part(go, "Evolve/GradeGroup/Grade1/star1");
			// Grade n holds n stars, lit in child order.
			for (int grade = 2; grade <= 5; grade++)
				for (int star = 1; star <= grade; star++) Part(go, "Evolve/GradeGroup/Grade" + grade + "/star" + star);
			Part(go, "spTouchBg");
			Part(go, "Effect");
		});
		LobbyJJPopup<RewardInfoListPopup>("Prefab/UINew/RewardInfoListPopup", go =>
		{
			LobbyLabels(go, "Base/spTitleAreaBg/lbTitle");
			Part(go, "PvpTabs");
			Part(go, "WorldbossTabs");
			foreach (string list in new[] { "ScrollViewRankReward", "ScrollViewScoreReward", "ScrollViewParticipationReward" })
				Part(go, "RewardLists/" + list + "/Grid", typeof(UIGrid)).transform.parent.gameObject.AddComponent<UIScrollView>();
			// The row template, kept under an inactive holder; each row is a copy with its own script.
			GameObject child = Part(go, "RewardLists/Child");
			child.SetActive(false);
			GameObject item = Part(child, "RewardInfoListItem");
			LobbyLabels(item, "RankReward/lbRank", "ScoreReward/lbCutOffScore", "ParticipationReward/lbParticipationCount");
			Part(item, "ScoreReward/spIcon", typeof(UISprite));
			Part(item, "RewardSlots/ItemSlotPivot1");
			Part(item, "RewardSlots/ItemSlotPivot2");
			Script<RewardInfoListItem>(item);
		});
		Prefab<Tooltip>("Prefab/UINew/Tooltip", (go, tooltip) =>
		{
			foreach (string info in new[] { "EquipItemInfo", "EtcItemInfo", "EnemyInfo", "MercenaryInfo", "SkillInfo" })
			{
				Part(go, info + "/Base/spBg", typeof(UIWidget));
				LobbyLabels(go, info + "/lbName", info + "/lbContent", info + (info == "SkillInfo" ? "/lbCooltime" : "/lbCategory"));
			}
			LobbyLabels(go, "EquipItemInfo/StatusValue/lbValue1", "EquipItemInfo/StatusValue/lbValue2", "EquipItemInfo/StatusValue/lbValue3",
				"EquipItemInfo/StatusValue/lbValue4", "EquipItemInfo/Price/lbValue", "EtcItemInfo/Price/lbValue");
			Part(go, "EquipItemInfo/OffensiveStatus");
			Part(go, "EquipItemInfo/DefensiveStatus");
			Part(go, "EquipItemInfo/Price/lbValue/spIcon", typeof(UISprite));
			Part(go, "EtcItemInfo/Price/lbValue/spIcon", typeof(UISprite));
		});
	}

	// A JJPopupBase prefab: its parts, then the script (not filled: the backdrop it holds is made at its start).
	static void LobbyJJPopup<T>(string path, Action<GameObject> parts) where T : SyriLix.JJPopupBase
	{
		Host.RegisterPrefab(path, go =>
		{
			parts(go);
			go.AddComponent<T>();
		});
	}

	static void LobbyLabels(GameObject go, params string[] paths)
	{
		foreach (string path in paths) Part(go, path, typeof(UILabel));
	}

	// The lobby's background: its camera, sprite and the scroller that moves the cameras.
	static void LobbyBackground(GameObject go)
	{
		Script<BackgroundMgr>(go, (bg, mgr) =>
		{
			mgr.bgCamera = Part<Camera>(bg, "bgCamera");
			mgr.mSprBackground = Part<UISprite>(bg, "mSprBackground");
			mgr.scroller = Script<TempLobbyScroller>(Part(bg, "scroller"), (g, scroller) =>
			{
				scroller.mainScrollCamera = new TempLobbyScroller.CameraBundle { camera = mgr.bgCamera };
				// The mushrooms in the background open the developer view: their tap goes to the scroller's handler.
				UIEventListener.Get(Part(g, "spr_mushrooms", typeof(UISprite))).onClick = button => scroller.SendMessage("onClickEvent", button);
			});
		});
	}

	// The home screen's panel: the account's money and level (MoneyInfoUpdater), the buttons its
	// scripts look up and those the prefab binds to the panel's click handler.
	static void LobbyPanel(GameObject go)
	{
		Script<MoneyInfoUpdater>(go);
		Script<UILobbyPanel>(go, (g, panel) =>
		{
			Part(g, "Anchor_TopLeft/Account/Buttons/btnVip");
			Part(g, "Anchor_TopLeft/Account/Buttons/btnAccount");
			Part(g, "Anchor_TopRight/btnChat/spAlarm");
			Part(g, "Anchor_TopRight/btn_Friends/Alarm");
			Part(g, "Anchor_TopRight/btnShowMeTheMoney");
			panel._tfBandiCollider = Part(g, "btnBandi").transform;
			Part<UILabel>(Part(g, "spBandiMsgBox", typeof(UISprite)), "lbMsg");
			foreach (string button in new[] { "Anchor_TopRight/btn_Friends", "Anchor_TopRight/btn_option", "Anchor_TopRight/1.Key/btn_keyShop",
				"Anchor_TopRight/2.Gold/btn_goldShop", "Anchor_TopRight/3.Jewelry/btn_jwShop", "Anchor_TopRight/4.PlayPoint/btn_playPoint" })
				UIEventListener.Get(Part(g, button)).onJJClick = panel.onJJSoundClick;
		});
	}

	// The menu: its buttons, named as the lobby panel's click handler tells them apart, with their
	// alarms, and the login event panel.
	static void LobbyMenu(GameObject go)
	{
		Script<MenuPanel>(go, (g, menu) =>
		{
			string[,] buttons = {
				{ "_btnTeam", "btnTeam" }, { "_btnHero", "btnHero" }, { "_btnTranformer", "btnTransformer" },
				{ "_btnMercenary", "btnMercenary" }, { "_btnInventory", "btnInventory" }, { "_btnRandomShop", "btnRandomShop" },
				{ "_btnSummonShop", "btnSummonShop" }, { "_btnMission", "btnMission" }, { "_btnPost", "btnPost" },
				{ "_btnFight", "btn_fight" }, { "_btnAdventure", "btn_adventure" }, { "_btnParm", "btnParm" } };
			for (int i = 0; i < buttons.GetLength(0); i++)
			{
				GameObject button = Part(g, buttons[i, 1]);
				Set(menu, buttons[i, 0], button);
				UIEventListener.Get(button).onClick = menu.onClickEvent;
			}
			Part<UILabel>(g, "btnMission/MissionAlarm/lbTxt");
			Part<UILabel>(g, "btnPost/PostAlarm/lbTxt");
			Part<UILabel>(g, "btnInventory/Alarm/lbTxt");
			Part<UILabel>(g, "btnMercenary/Alarm/lbTxt");
			Part(g, "btnParm/Alarm");
			Part<UILabel>(g, "btnParm/Lock/lbLevel");
			// Awake with the lobby (its parts bound), then closed until the lobby opens it once the event notices
			// are checked, the menu shown or not.
			menu._loginEventPanel = LobbyLoginEvent(Part(g, "LoginEventPanel"));
		});
	}

	// The attendance calendar: its labels, the tap that closes it and its day cells.
	static LoginEventPanel LobbyLoginEvent(GameObject go)
	{
		return Script<LoginEventPanel>(go, (g, panel) =>
		{
			Part<UILabel>(g, "lbTitle");
			Part<UILabel>(g, "lbMsg");
			Part<UILabel>(g, "Base/lbDays");
			Part(g, "Base/spFadeBg");
			for (int day = 1; day <= 20; day++)
			{
				GameObject cell = Part(g, "Grid/" + day);
				Part<UILabel>(cell, "lbVIP").gameObject.SetActive(false);
				Part<UILabel>(cell, "lbDays");
				Part(cell, "spDim").SetActive(false);
				Part(cell, "ItemSlotPivot");
			}
		});
	}

	// The top bar of the screens above home: back, friends, chat, the shops' buttons and the money.
	static void LobbyTopBar(GameObject go)
	{
		Script<MoneyInfoUpdater>(go);
		Script<TopBarMgr>(go, (g, bar) =>
		{
			Part(g, "Anchor_TopLeft/btn_back");
			Part(g, "Anchor_TopRight/btnFriend");
			Part(g, "Anchor_TopRight/btnChat/spAlarm");
			Part(g, "Anchor_TopRight/1.Key/btn_keyShop");
			Part(g, "Anchor_TopRight/2.Gold/btn_goldShop");
			Part(g, "Anchor_TopRight/3.Jewelry/btn_jwShop");
			Part(g, "Anchor_TopRight/4.PlayPoint/btn_playPoint");
		});
	}

	/// <summary>The option popup, the developer views, the world map, the team check popup and the stage
	/// rewards' popups.</summary>
	static void Worldmap()
	{
		// The option popup: three setting tabs, the hidden language picker and the coupon panel (its
		// parts: Coupon below).
		Prefab<OptionPopup>("Prefab/UINew/OptionPopup", (go, popup) =>
		{
			Part(go, "Base/spFade");
			// The tabs are one group, each showing its page while on (show() turns the account tab on).
			foreach (string page in new[] { "AccountSetting", "GameSetting", "AlarmSetting" })
			{
				Part<UIToggle>(go, "Tabs/tab" + page).group = 1;
				Part<UIToggledObjects>(go, "Tabs/tab" + page).activate = Part(go, page);
			}
			foreach (string language in new[] { "Korean", "English", "Chinese" })
				Part<UIToggle>(go, "Language/" + language).group = 2;
			CouponPanel coupon = Coupon(Part(go, "CouponPanel"));
			Script<AccountSetting>(Part(go, "AccountSetting"), (setting, script) =>
			{
				Part(setting, "lbNickName", typeof(UILabel));
				Part(setting, "btnInputCode");
				script._Coupon = coupon;
			});
			// The other tabs' pages open when their tab is tapped.
			GameObject game = Part(go, "GameSetting"), alarm = Part(go, "AlarmSetting");
			foreach (string toggle in new[] { "Sound", "Vibration", "SkillDirection" }) Part(game, toggle, typeof(UIToggle));
			Part(alarm, "PushAlarm", typeof(UIToggle));
			Script<GameSetting>(game).gameObject.SetActive(false);
			Script<AlarmSetting>(alarm).gameObject.SetActive(false);
		});
		// The developer views: the lobby's scene object (placed by the lobby's views) gets its tool's
		// buttons, as the scene bound them to its handlers; the item list view is a prefab.
		Scene("Lobby", () => CheatView());
		Prefab<CheatViewForDevNew>("Prefab/UINew/CheatViewForDevNew", (go, view) =>
		{
			foreach (string count in new[] { "btn_1", "btn_10", "btn_100", "btn_500" }) Part(go, "Buttons/" + count);
			Part(go, "Child/ItemSlotPivot");
			Part(go, "lbItemName", typeof(UILabel));
			Scroll(Part(go, "ScrollView"), 5, new Vector2(100f, 100f));
		});
		Prefab<WorldmapPanel>("Prefab/UINew/WorldmapPanel", (go, panel) =>
		{
			GameObject theme = Part(go, "Theme");
			Part(theme, "spThemeBg", typeof(UISprite));
			Part(theme, "lbThemeName", typeof(UILabel));
			for (int i = 1; i <= 10; i++)
			{
				GameObject stage = Part(theme, "Stage/Stage" + i);
				Part(stage, "Base/lbStageIdx", typeof(UILabel));
				Part(stage, "spStar", typeof(UISprite));
				Part(stage, "spClear");
				Part(stage, "spLock");
				Script<WorldmapStageIcon>(stage).StageIdx = i;
			}
			foreach (string bonus in new[] { "Reward01", "Reward02" })
			{
				GameObject icon = Part(theme, "BonusStage/" + bonus);
				Part(icon, "spLock");
				Part(icon, "spClear");
				Script<WorldmapStageIcon>(icon);
			}
			Part(theme, "SpecialStage/Stage/SpecialLow");
			Part(theme, "SpecialStage/Stage/SpecialHigh");
			GameObject stars = Part(theme, "StarBonus");
			Part(stars, "lbBonusCount", typeof(UILabel));
			Part(stars, "BonusSlider", typeof(UISlider));
			foreach (string medal in new[] { "Bronze", "Silver", "Gold" }) Part(stars, "spBonus" + medal);
			for (int i = 1; i <= 3; i++) Part(stars, "Base/spLockStarReward" + i);
			Script<WorldmapStarBonus>(stars);
			Part(go, "Buttons/btnPrevMap");
			Part(go, "Buttons/btnNextMap");
			StageInfo(Part(go, "WorldmapStageInfo", typeof(UIPanel)));
			GameObject reward = Part(go, "StageRewardPopup");
			Part(reward, "Category/lbTxt", typeof(UILabel));
			for (int i = 1; i <= 3; i++) Part(reward, "RewardGrid/Slot" + i);
			Part(reward, "Buttons/btnOk");
			Part(reward, "Buttons/btnReceive");
			Part(reward, "Base/spFade");
			Script<StageRewardPopup>(reward);
		});
		Prefab<TeamCheckPopup>("Prefab/UINew/TeamCheckPopup", (go, popup) =>
		{
			foreach (string label in new[] { "Base/spTitle/lbTxt", "Base/spNameBg1/lbTxt", "HeroAndTransformer/Name/lbTxt", "lbBattlePointValue",
				"Buttons/btnStartStory/lbValue", "SupporterSkill/Skill1/lbTxt", "SupporterSkill/Skill2/lbTxt", "SupporterSkill/Skill3/lbTxt" })
				Part(go, label, typeof(UILabel));
			Part(go, "HeroAndTransformer/spHero", typeof(UISprite));
			Part(go, "HeroAndTransformer/spTransformer", typeof(UISprite));
			foreach (string pivot in new[] { "Mercenary/MercenarySlotPivot1", "Mercenary/MercenarySlotPivot2",
				"Supporter/SupporterSlotPivot1", "Supporter/SupporterSlotPivot2", "Supporter/SupporterSlotPivot3" })
				Part(go, pivot);
			Part(go, "Base/spFade");
			foreach (string button in new[] { "btnTeamManage", "btnStartStory", "btnStartPvp" }) Part(go, "Buttons/" + button);
		});
	}

	/// <summary>The stage's info panel on the world map, with the random reward list it opens.</summary>
	static void StageInfo(GameObject go)
	{
		foreach (string label in new[] { "Objects/lbTitle", "Objects/lbStory", "Objects/lbCondition1", "Objects/lbCondition2", "Objects/lbCondition3",
			"Exp/UserExp/lbTxt", "Exp/UserExp/lbUserExp", "Exp/HeroExp/lbTxt", "Exp/HeroExp/lbHeroExp",
			"Exp/MercenaryExp/lbTxt", "Exp/MercenaryExp/lbMercenaryExp", "Exp/SupporterExp/lbTxt", "Exp/SupporterExp/lbSupporterExp" })
			Part(go, label, typeof(UILabel));
		for (int i = 1; i <= 3; i++) Part(go, "Objects/spMissionGrade" + i, typeof(UISprite));
		Part(go, "GridMonster", typeof(UIGrid));
		Part(go, "GridItem");
		Part(go, "GoldSlotPivot");
		Part(go, "Buttons/btnReadyBattle/lbNeedAmount/spStaminaIcon", typeof(UISprite));
		Part(go, "Buttons/btnReadyBattle/lbNeedAmount", typeof(UILabel));
		Part(go, "Buttons/btnFastAutoBattle/spLock");
		Part(go, "Base/spFadeBg");
		GameObject random = Part(go, "StageRandomRewardPopup");
		Part(random, "Category/lbTxt", typeof(UILabel));
		Part(random, "ScrollView", typeof(UIScrollView));
		Part(random, "ScrollView/Grid", typeof(UIGrid));
		Part(random, "ScrollView/Child/ItemSlotPivot");
		Part(random, "btnOk");
		Script<StageRandomRewardPopup>(random);
		Script<WorldmapStageInfo>(go);
	}

	/// <summary>An item list: the clipped panel and the grid that its rows are laid out on.</summary>
	static EpicRecycledScrollView Scroll(GameObject go, int perLine, Vector2 itemSize)
	{
		go.AddComponent<UIPanel>().baseClipRegion = new Vector4(0f, 0f, itemSize.x * perLine, itemSize.y * 4);
		Part<EpicGridForNGUI>(go, "Grid").maxPerLine = perLine;
		return Script<EpicRecycledScrollView>(go, (g, view) =>
		{
			view.itemSize = itemSize;
			Set(view, "mFlingBundle", new EpicRecycledScrollView.FlingBundle());
		});
	}

	/// <summary>The coupon entry that the option popup's account tab opens.</summary>
	static CouponPanel Coupon(GameObject go)
	{
		go.SetActive(false);
		foreach (string label in new[] { "lbSubTitle", "Input/lbContent", "ResultPopup/lbText" }) Part(go, label, typeof(UILabel));
		Part(go, "ScrollView/Grid", typeof(UIGrid));
		Part(go, "ScrollView", typeof(UIScrollView));
		GameObject button = Part(go, "ScrollView/Child/CouponButton");
		Part(button, "Images/Event");
		Part(button, "Images/Empty", typeof(UISprite));
		Part(button, "lbTitle", typeof(UILabel));
		Part(button, "lbDescription", typeof(UILabel));
		Script<CouponButton>(button);
		Part(go, "ScrollView/Child").SetActive(false);
		Input(go, "Input/InputCouponNumber");
		foreach (string b in new[] { "Buttons/btnBack", "Buttons/btnOk", "Buttons/btnClose", "ResultPopup/btnResultOk" }) Part(go, b);
		Part(go, "ResultPopup").SetActive(false);
		return Script<CouponPanel>(go);
	}

	/// <summary>The lobby's developer tool (Cam03.UI/CheatViewForDev, which the background's mushrooms
	/// open): its grant buttons as the scene bound them, each group to its handler. Nothing in the code
	/// checks the password that the tool asks for, so its cheat page never opens: the buttons stand
	/// beside it.</summary>
	static void CheatView()
	{
		GameObject root = System.Array.Find(Host.Roots(), r => r.name == "LobbyNGUIRoot");
		Transform t = root != null ? root.transform.Find("Cam03.UI/CheatViewForDev") : null;
		if (t == null) return;
		CheatViewForDev cheat = t.GetComponent<CheatViewForDev>();
		var groups = new (string, UIEventListener.VoidDelegate, string)[]
		{
			("Mahon", cheat.OnClickBtnMahon, "PonkiC Beetle Bee Doonchi Celena Garura Warchunze Cherno Lyuker Ain Zhda Riderponki Tobor Battaley Ifriman Goblinwarrior Chicaca Goblinreaper Nokong Betty Ruawu Egam Mio Cana Tray"),
			("StarStone", cheat.OnClickBtnStarStone, "StarStone1 StarStone2 StarStone3 StarStone4 StarStone5"),
			("Sibelon", cheat.OnClickBtnSibelon, "Sibelon1 Sibelon2 Sibelon3 Sibelon4 Sibelon5 Sibelon6 Sibelon7"),
			("EnchantMat", cheat.OnClickBtnEnthantMat, "FilderSet StemSet WillowSet DivisionSet ShardSet UrbanSet MirageSet HalluciSet ConfusionSet SanctuarySet HeavenSet MiracleSet DestroySet OblivionSet ChaosSet"),
			("Etc", cheat.OnClickBtnEtc, "EpicBall Soulgem MultiSoulgem ExpPotionBig ExpPotionMidium ExpPotionSmall HpPotionBig HpPotionMedium HpPotionSmall PvpToken WorldBossToken EquipmentToken EquipmentPiece FastAutoTiket Ok"),
		};
		foreach (var (group, handler, names) in groups)
			foreach (string name in names.Split(' '))
				UIEventListener.Get(Part(t.gameObject, "Tools/" + group + "/btn" + name)).onClick = handler;
	}
}
