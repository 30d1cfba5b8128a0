using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Driver of the MainTitle scene: loads the tables, strings and options, joins the game server,
/// logs in with the stored ID (or signs up through the scene's MembershipPopup), reads the account
/// data into InfoMgr and moves on to the lobby. Each reply starts the next request; a refused one
/// shows its message through the scene's LobbyUIController and stops there.
/// </summary>
public class MainTitle : MonoBehaviour
{
	private MembershipPopup m_pMembershipPopup;

	void Start()
	{
		ResLoadMgr.PTR.Init();
		StringMgr.PTR.Init();
		Localize.Load();
		Localize.SelectLanguage(OptionMgr.PTR.eLanguage.ToString());
		JsonLoader.CheckSoundOption();

		// The scene's controller holds the message box and loading panel that the title's messages use.
		// Its stack is made as the lobby's loader makes it, for the pushes that ask for the top screen.
		LobbyUIController.Inst = FindObjectOfType<LobbyUIController>();
		LobbyUIController.Inst.init();
		// The sign-up form shows only without a stored ID (CbVersion).
		m_pMembershipPopup = FindObjectOfType<MembershipPopup>();
		m_pMembershipPopup.Hide();

		NetworkMain.Instance.InitializeNetworkSystem();
		NetworkMain.Instance.SetupErrorMessageCallback(NotifyMgr.PTR._CbReceiveSystemMsg);
		NetworkMain.Instance.SetupAllClientKickCallback(NotifyMgr.PTR.CbSetupAllClientKickCallback);
		NetworkMain.Instance.SetupAllClientNotifyCallback(NotifyMgr.PTR.CbSetupAllClientNotifyCallback);
		NetworkMain.Instance.SetupAttendanceInfoCallBack(NotifyMgr.PTR.CbLoginEvent);
		NetworkMain.Instance.PvpOpenCallBack(NotifyMgr.PTR._CbReceivePvpEventOpenMsg);
		NetworkMain.Instance.WorldBossOpenCallBack(NotifyMgr.PTR._CbReceiveWorldBossEventOpenMsg);
		NetworkMain.Instance.SetupFarmCallback(NotifyMgr.PTR.CbComplateFarm);
		NetworkMain.Instance.SetupMissionListUpdateCallBack(MissionMgr.PTR.cbMissionClear);
		NetworkMain.Instance.SetupPostCallback(PostMgr.PTR.cbPostInfo);

		NetworkMain.Instance.ConnectServer(OnConnect, OnDisconnect);
	}

	void OnConnect(bool isConnected)
	{
		NetworkMain.Instance.System_RequestVersion(CbVersion);
	}

	/// <summary>
	/// A failed join (0) shows that the server is not reached; leaving (1) or the server going
	/// offline (2) shows the lobby's disconnection message, out of game only, as the chat
	/// connection's leave does.
	/// </summary>
	void OnDisconnect(int code)
	{
		Debug.LogError("MainTitle - server connection lost : " + code);
		if (code == 0)
		{
			LobbyUIController.Inst.showMsgWithBtn(Networks.Msg.SERVER_NOT_CONNECTED, LobbyUIController.Inst.InitAndGotoLobby);
		}
		else if (InfoMgr.PTR.gameMode == GameMode.OUT_GAME)
		{
			LobbyUIController.Inst.SmServerDisconnected();
		}
	}

	/// <summary>
	/// A refused reply's result names its message (the eSE_TYPE name as the localization key), as
	/// the lobby's reply handlers show theirs.
	/// </summary>
	bool IsRefused(int result)
	{
		if (result == (int)eSE_TYPE.eSE_OK)
		{
			return false;
		}

		Debug.LogError("MainTitle - refused : " + (eSE_TYPE)result);
		LobbyUIController.Inst.showMsgWithBtn(Localize.Get(((eSE_TYPE)result).ToString()), null);
		return true;
	}

	void CbVersion(int result)
	{
		if (result != (int)eSE_TYPE.eSE_OK)
		{
			Debug.LogError("MainTitle - version check failed : " + (eSE_TYPE)result);
			LobbyUIController.Inst.showMsgWithBtn(Networks.Msg.LOW_VERSION, null);
			return;
		}

		InitialInfoLoader.Instance.FilePath = Application.persistentDataPath;
		InitialInfoLoader.Instance.LoadData();
		if (string.IsNullOrEmpty(InitialInfoLoader.Instance.UserID))
		{
			m_pMembershipPopup.Show(OnRegister);
			return;
		}

		NetworkMain.Instance.User_RequestLoginWithIdPw(InitialInfoLoader.Instance.UserID, InitialInfoLoader.Instance.Passwd, CbLogin);
	}

	/// <summary>A new account logs in with the same reply (CbLogin); CbRegister gets every result.</summary>
	void OnRegister(string id, string pw)
	{
		NetworkMain.Instance.User_RequestRegisterUser(id, pw, (int)Application.platform, CbLogin, CbRegister);
	}

	/// <summary>A refused sign-up keeps the form open; an accepted one closes it.</summary>
	void CbRegister(int result)
	{
		if (IsRefused(result))
		{
			return;
		}

		m_pMembershipPopup.Hide();
		LobbyUIController.Inst.showMsg(Networks.Msg.REGISTER_COMPLETED, true);
	}

	void CbLogin(int result, object loginType)
	{
		if (IsRefused(result))
		{
			return;
		}

		InfoMgr.PTR.strNickName = NetworkMain.Instance.m_nickName;
		NetworkMain.Instance.BaseInfo_RequestAll(CbBaseInfo);
	}

	/// <summary>NetworkMain has stored the account in InfoMgr.</summary>
	void CbBaseInfo(int result)
	{
		if (IsRefused(result))
		{
			return;
		}

		NetworkMain.Instance.Character_RequestHeroInformation(0, CbHeroInfo);
	}

	void CbHeroInfo(int result, object packet)
	{
		if (IsRefused(result))
		{
			return;
		}

		foreach (HeroInfo info in (List<HeroInfo>)packet) InfoMgr.PTR.AddHeroInfo(info);
		NetworkMain.Instance.Item_RequestItemInformation(0, CbItemInfo);
	}

	void CbItemInfo(int result, object packet)
	{
		if (IsRefused(result))
		{
			return;
		}

		foreach (ItemInfo info in (List<ItemInfo>)packet) InfoMgr.PTR.AddItemInfo(info);
		NetworkMain.Instance.Character_RequestMercenaryInformation(0, CbMercenaryInfo);
	}

	void CbMercenaryInfo(int result, object packet)
	{
		if (IsRefused(result))
		{
			return;
		}

		foreach (MercenaryInfo info in (List<MercenaryInfo>)packet) InfoMgr.PTR.AddMercenaryInfo(info);
		NetworkMain.Instance.BaseInfo_RequestTeamInformation(CbTeamInfo);
	}

	void CbTeamInfo(int result, object packet)
	{
		if (IsRefused(result))
		{
			return;
		}

		InfoMgr.PTR.UpdateTeam((List<TeamInfo>)packet);
		NetworkMain.Instance.Character_RequestTransInformation(0, CbTransInfo);
	}

	void CbTransInfo(int result, object packet)
	{
		if (IsRefused(result))
		{
			return;
		}

		foreach (TransformerInfo info in (List<TransformerInfo>)packet) InfoMgr.PTR.AddTransformerInfo(info);
		NetworkMain.Instance.SkillGetlist(CbSkillList);
	}

	void CbSkillList(int result, object packet)
	{
		if (IsRefused(result))
		{
			return;
		}

		InfoMgr.PTR._lsSkillData = (List<NetSkillData>)packet;
		NetworkMain.Instance.BaseInfo_RequestUserGetDailyCount(CbDailyCount);
	}

	/// <summary>NetworkMain has stored the daily counts in InfoMgr.</summary>
	void CbDailyCount(int result, object packet)
	{
		if (IsRefused(result))
		{
			return;
		}

		NetworkMain.Instance.RequestVIPInfomation(CbVIPInfo);
	}

	void CbVIPInfo(int result, object packet)
	{
		if (IsRefused(result))
		{
			return;
		}

		InfoMgr.PTR._VIPInfo = (NetVIPData)packet;
		EnterLobby();
	}

	void EnterLobby()
	{
		// The world map's progress first, theme by theme: each reply comes back here.
		int theme = InfoMgr.PTR._pWorldmapInfo.lsTheme.Count + 1;
		if (theme <= WorldmapManager.THEME_COUNT)
		{
			NetworkMain.Instance.Stage_RequestStageGetSave(theme, CbStageSave);
			return;
		}

		ChatMgr.PTR.Init();
		FriendMgr.PTR.Init();
		TutorialMgr.PTR.Init();
		Debug.Log(string.Format("MainTitle - logged in as {0}: level {1}, gold {2}, cash {3}", InfoMgr.PTR.strNickName,
			InfoMgr.PTR._kAccountInfo.iAccountLv, InfoMgr.PTR._kAccountInfo.iGold, InfoMgr.PTR._kAccountInfo.iCash));
		LoadScene.ShowLoadScene("Lobby");
	}

	/// <summary>A theme's treasures and its cleared stages, into the world map's progress.</summary>
	void CbStageSave(int result, Nettention.Proud.ByteArray packet)
	{
		if (IsRefused(result))
		{
			return;
		}

		Nettention.Proud.Message msg = new Nettention.Proud.Message(packet);
		ThemeInfo theme;
		List<StageInfo> stages;
		Epic.Marshaler.Read(msg, out theme);
		Epic.Marshaler.Read(msg, out stages);
		InfoMgr.PTR._pWorldmapInfo.UpdateThemeInfo(theme.iThemeId, theme);
		foreach (StageInfo stage in stages) InfoMgr.PTR._pWorldmapInfo.UpdateStageInfo(theme.iThemeId, stage);
		// The next theme's request waits for the frame after this reply, whose slot is cleared on return.
		Invoke("EnterLobby", 0f);
	}
}
