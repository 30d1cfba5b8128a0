using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Driver of the MainTitle scene: loads the tables, strings and options, joins the game server,
/// logs in with the stored ID (or the one MembershipPopup takes), reads the account data into
/// InfoMgr and moves on to the lobby. Each reply starts the next request.
/// </summary>
public class MainTitle : MonoBehaviour
{
	void Start()
	{
		ResLoadMgr.PTR.Init();
		StringMgr.PTR.Init();
		Localize.Load();
		Localize.SelectLanguage(OptionMgr.PTR.eLanguage.ToString());
		JsonLoader.CheckSoundOption();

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

	void OnDisconnect(int code)
	{
		Debug.LogError("MainTitle - server connection lost : " + code);
	}

	void CbVersion(int result)
	{
		if (result != (int)eSE_TYPE.eSE_OK)
		{
			Debug.LogError("MainTitle - version check failed : " + result);
			return;
		}

		InitialInfoLoader.Instance.FilePath = Application.persistentDataPath;
		InitialInfoLoader.Instance.LoadData();
		if (string.IsNullOrEmpty(InitialInfoLoader.Instance.UserID))
		{
			MembershipPopup popup = FindObjectOfType<MembershipPopup>();
			if (popup == null)
			{
				Debug.LogError("MainTitle - no stored ID and no MembershipPopup in the scene");
				return;
			}
			popup.Show((id, pw) => NetworkMain.Instance.User_RequestRegisterUser(id, pw, (int)Application.platform, CbLogin, null));
			return;
		}

		NetworkMain.Instance.User_RequestLoginWithIdPw(InitialInfoLoader.Instance.UserID, InitialInfoLoader.Instance.Passwd, CbLogin);
	}

	void CbLogin(int result, object loginType)
	{
		if (result != (int)eSE_TYPE.eSE_OK)
		{
			Debug.LogError("MainTitle - login failed : " + (eSE_TYPE)result);
			return;
		}

		InfoMgr.PTR.strNickName = NetworkMain.Instance.m_nickName;
		NetworkMain.Instance.BaseInfo_RequestAll(result2 =>
			NetworkMain.Instance.Character_RequestHeroInformation(0, (r, p) => {
				foreach (HeroInfo info in (List<HeroInfo>)p) InfoMgr.PTR.AddHeroInfo(info);
			NetworkMain.Instance.Item_RequestItemInformation(0, (r2, p2) => {
				foreach (ItemInfo info in (List<ItemInfo>)p2) InfoMgr.PTR.AddItemInfo(info);
			NetworkMain.Instance.Character_RequestMercenaryInformation(0, (r3, p3) => {
				foreach (MercenaryInfo info in (List<MercenaryInfo>)p3) InfoMgr.PTR.AddMercenaryInfo(info);
			NetworkMain.Instance.BaseInfo_RequestTeamInformation((r4, p4) => {
				InfoMgr.PTR.UpdateTeam((List<TeamInfo>)p4);
			NetworkMain.Instance.Character_RequestTransInformation(0, (r5, p5) => {
				foreach (TransformerInfo info in (List<TransformerInfo>)p5) InfoMgr.PTR.AddTransformerInfo(info);
			NetworkMain.Instance.SkillGetlist((r6, p6) => {
				InfoMgr.PTR._lsSkillData = (List<NetSkillData>)p6;
			NetworkMain.Instance.BaseInfo_RequestUserGetDailyCount((r7, p7) =>
			NetworkMain.Instance.RequestVIPInfomation((r8, p8) => {
				InfoMgr.PTR._VIPInfo = (NetVIPData)p8;
				EnterLobby();
			}));});});});});});}));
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

	// A theme's treasures and its cleared stages, into the world map's progress.
	void CbStageSave(int result, Nettention.Proud.ByteArray packet)
	{
		if (result != (int)eSE_TYPE.eSE_OK)
		{
			Debug.LogError("MainTitle - stage progress refused : " + (eSE_TYPE)result);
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
