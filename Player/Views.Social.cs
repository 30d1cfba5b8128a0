using UnityEngine;

/// <summary>The views of the social area: the friends, chat, mail and mission popups, the coupon
/// panel and the tutorial panel's controllers.</summary>
public static partial class Views
{
	static partial void Social()
	{
		Friends();
		Chatting();
		Post();
		Mission();
		Tutorials();
	}

	/// <summary>A list's row template: kept inactive beside the list, each clone its own row.</summary>
	static GameObject Template<T>(GameObject parent, string path, System.Action<GameObject> parts) where T : Component
	{
		GameObject go = Part(parent, path);
		go.SetActive(false);
		parts(go);
		Script<T>(go);
		return go;
	}

	/// <summary>A reuse scroll view at path whose grid clones the template.</summary>
	static void ReuseList(GameObject parent, string path, GameObject template)
	{
		Part(parent, path, typeof(UIReuseScrollView));
		Part<UIReuseGrid>(parent, path + "/ReuseGrid").m_ScrollViewPrefab = template;
	}

	/// <summary>An input with the label it writes to.</summary>
	static UIInput Input(GameObject parent, string path)
	{
		UIInput input = Part<UIInput>(parent, path);
		input.label = Part<UILabel>(input.gameObject, "Label");
		return input;
	}

	static void Friends()
	{
		Prefab<FriendsPopup>("Prefab/UINew/FriendsPopup", (go, popup) =>
		{
			GameObject item = Template<FriendsPopupListItem>(go, "Lists/Child/ReuseFriendsPopupListItem", row =>
			{
				Part(row, "spIcon", typeof(UISprite));
				foreach (string label in new[] { "lbLevel", "lbNickName", "lbBattlePoint" }) Part(row, label, typeof(UILabel));
				foreach (string b in new[] { "btnSendGift", "btnInvite", "btnRequest", "btnAccept", "btnRefuse", "btnWhisper" })
					Part(row, "Buttons/" + b).SetActive(false);
			});
			Part(go, "FriendsCount/lbCount", typeof(UILabel));
			foreach (string tab in new[] { "tabAccountFriends", "tabSnsFriends", "tabAddFriends", "tabRequestList" })
				Part<UIToggle>(go, "Tabs/" + tab).group = 41;
			// Each tab shows its list while it is on (the SNS tab has none: the code turns it back to the account tab).
			foreach (string tab in new[] { "AccountFriends", "AddFriends", "RequestList" })
				Part<UIToggledObjects>(go, "Tabs/tab" + tab).activate = Part(go, "Lists/List" + tab);
			Part(go, "Base/spBgFade");
			ReuseList(go, "Lists/ListAccountFriends/ReuseScrollView", item);
			Part(go, "Lists/ListAccountFriends/btnGiftAll");
			ReuseList(go, "Lists/ListAddFriends/ReuseScrollView", item);
			Input(go, "Lists/ListAddFriends/Search/InputNickName");
			Part(go, "Lists/ListAddFriends/Search/btnSearch");
			ReuseList(go, "Lists/ListRequestList/ReuseScrollView", item);
			Part(go, "Lists/ListRequestList/lbRequestCount", typeof(UILabel));
			Part(go, "Lists/ListRequestList/Buttons/btnAcceptAll");
			Part(go, "Lists/ListRequestList/Buttons/btnRefuseAll");
			GameObject info = Part(go, "UserInfoPopup");
			Part(info, "spIcon", typeof(UISprite));
			foreach (string label in new[] { "lbNickName", "lbFinalAccessDay", "lbIsConnected", "lbSpeechBubble" })
				Part(info, "Labels/" + label, typeof(UILabel));
			Part(info, "Base/spBgFade");
			Part(info, "Buttons/btnDelete");
			Part(info, "Buttons/btnChatting");
			info.SetActive(false);
			Part(go, "Alarm");
		});
	}

	static void Chatting()
	{
		Prefab<ChattingPopup>("Prefab/UINew/ChattingPopup", (go, popup) =>
		{
			Input(go, "Input/Input");
			Input(go, "SelectServer/InputServer");
			Part(go, "SelectServer/btnSelectServer");
			foreach (string list in new[] { "Total", "System", "Server", "Whisper", "Guild" })
			{
				Part(go, "ChatList/" + list, typeof(UITextList));
				Part(go, "ChatList/" + list + "/Label", typeof(UILabel));
			}
			Part(go, "SelectFriend/lbFriend", typeof(UILabel));
			Part(go, "SelectFriend/btnSelectFriend");
			// The tabs are one group, each showing its list while on: the whisper tab is on until another tab is tapped.
			string[] lists = { "Total", "Server", "System", "Whisper", "Guild" }, tabs = { "tabTotal", "tabCommon", "tabSystem", "tabWhisper", "tabGuild" };
			for (int i = 0; i < tabs.Length; i++)
			{
				Part<UIToggle>(go, "Tabs/" + tabs[i]).group = 42;
				Part<UIToggledObjects>(go, "Tabs/" + tabs[i]).activate = Part(go, "ChatList/" + lists[i]);
			}
			Part(go, "Base/spBgFade");
			Part(go, "btnSendMsg");
		});
	}

	static void Post()
	{
		Prefab<PostPanelNew>("Prefab/UINew/PostPanelNew", (go, panel) =>
		{
			GameObject item = Template<PostListItem>(go, "Child/PostListItem", row =>
			{
				foreach (string label in new[] { "lbFrom", "lbMsg", "lbTime" }) Part(row, label, typeof(UILabel));
				Part(row, "ItemSlotPivot");
				Part(row, "btnTakeReward");
			});
			Part(go, "lbPostCnt", typeof(UILabel));
			ReuseList(go, "ReuseScrollView", item);
			Part(go, "Base/spFadeBg");
			Part(go, "btnTakeAll/spDim");
		});
	}

	static void Mission()
	{
		Prefab<MissionPanel>("Prefab/UINew/MissionPanel", (go, panel) =>
		{
			GameObject item = Template<MissionListItem>(go, "Child/MissionListItem", row =>
			{
				foreach (string label in new[] { "lbName", "lbDesc", "lbClearRate" }) Part(row, label, typeof(UILabel));
				Part(row, "SlClearRate", typeof(UISlider));
				foreach (string name in new[] { "ItemSlotPivot", "btnReward", "btnGoToMission", "btnImpossible", "btnCleared", "spDim" }) Part(row, name);
			});
			ReuseList(go, "ReuseScrollView", item);
			foreach (string tab in new[] { "btnDaily", "btnWeek", "btnMon", "btnStory" })
				Part<UIToggle>(go, "Tabs/" + tab).group = 43;
			for (int i = 1; i <= 4; i++)
				Part(go, "ClearLabels/ClearCnt0" + i + "/lbCnt", typeof(UILabel));
			GameObject reward = Part(go, "RewardViewPopup");
			Part(reward, "lbName", typeof(UILabel));
			Part(reward, "ItemSlot");
			Script<MissionRewardPopup>(reward);
			reward.SetActive(false);
			Part(go, "Base/spFadeBg");
			Part(go, "btnTakeAll/spDim");
		});
	}

	/// <summary>The tutorial panel (its root is the lobby's, registered again here with its parts): one
	/// controller a lobby tutorial, each with the layers it shows by index, and the world map guide
	/// that the hero, mercenary and inventory tutorials end on.</summary>
	static void Tutorials()
	{
		Prefab<TutorialPanel>("Prefab/UINew/TutorialPanel", (go, panel) =>
		{
			Tutorial<TutorialGacha>(go, 3, false);
			Tutorial<TutorialHero>(go, 19, true);
			Tutorial<TutorialMerc>(go, 16, true);
			Tutorial<TutorialInven>(go, 14, true);
			Tutorial<TutorialFarm>(go, 22, false);
			Tutorial<TutorialInfinite>(go, 11, false);
		});
	}

	static void Tutorial<T>(GameObject panel, int layers, bool guide) where T : TutorialController
	{
		GameObject go = Part(panel, typeof(T).Name);
		go.SetActive(false);
		for (int i = 0; i < layers; i++) Part(go, "Layer" + i).SetActive(false);
		if (guide) Part(go, "WorldmapGuide").SetActive(false);
		Script<T>(go);
	}
}
