using System;
using System.Collections.Generic;
using System.Reflection;
using Nettention.Proud;
using StandInServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>J33 friends, J34 chat, J35 mail, J36 missions, J37 coupons, J38 attendance, J39 account, J40 tutorials.</summary>
	public class SocialTests : GameTest
	{
		/// <summary>
		/// The chat and friend managers keep static init flags that outlive a test. Clearing them
		/// lets the next lobby entry initialize them again instead of reusing the earlier test's
		/// state.
		/// </summary>
		public SocialTests(GameFixture fx) : base(fx)
		{
			ChatMgr._isInit = false;
			// FriendMgr's flag is private, so it is reached by reflection. If the field were
			// renamed, GetField would return null and SetValue would throw here, failing every
			// test in the class.
			typeof(FriendMgr).GetField("_bIsInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		}

		/// <summary>Connects, lets setup register the push callbacks (as MainTitle does before it connects), logs in.</summary>
		static void LoginAs(string id, string pw, Action setup = null)
		{
			Connect();
			// setup runs after Connect but before the login request, so push callbacks are already
			// registered when the server starts sending data after login.
			if (setup != null) setup();
			// -1 is a sentinel that no result has arrived. The callback overwrites it with the
			// login result code, and 0 is the only accepted value.
			int r = -1;
			NetworkMain.Instance.User_RequestLoginWithIdPw(id, pw, (res, t) => r = res);
			Assert.True(Wait(() => r != -1));
			Assert.Equal(0, r);
			// The nickname the login reported is copied into InfoMgr by hand.
			InfoMgr.PTR.strNickName = NetworkMain.Instance.m_nickName;
			bool done = false;
			// Login is only treated as finished once the base-info request's callback has fired.
			NetworkMain.Instance.BaseInfo_RequestAll(res => done = true);
			Assert.True(Wait(() => done));
		}

		/// <summary>
		/// Indexes the fixture's account table directly, so an unknown id throws
		/// KeyNotFoundException.
		/// </summary>
		Account Acc(string id) { return Fx.Server.Accounts[id]; }

		const string LOBBY = "LobbyNGUIRoot/Cam03.UI/00.LobbyPanel/Anchor_TopRight/";
		const string MESSAGE = "LobbyNGUIRoot/Cam06.Message/";
		const string FRIENDS = MESSAGE + "friendspopup/";
		/// <summary>
		/// Starts and ends with a slash so it can sit between a list's path and a child of that
		/// list's cloned row.
		/// </summary>
		const string ROW = "/ReuseScrollView/ReuseGrid/ReuseFriendsPopupListItem(Clone)/";
		const string CHAT = MESSAGE + "chattingpopup/";
		const string MENU = "LobbyNGUIRoot/Cam03.UI/99.MenuPanel/";

		/// <summary>
		/// Every UI command must return an empty string; any text it returns fails the test at that
		/// step.
		/// </summary>
		static void Click(string path) { Assert.Equal("", Program.Command("click " + path)); }
		static void Type(string path, string text) { Assert.Equal("", Program.Command("type " + path + " " + text)); }
		/// <summary>
		/// Confirms the two-button question box that guarded actions open before they send
		/// anything.
		/// </summary>
		static void Yes() { Click(MESSAGE + "QuestionBox/TwoButtonContainer/btn_positive"); }
		/// <summary>
		/// Reads the one-button message box's text; if no box is open, Find's result is null and
		/// this throws.
		/// </summary>
		static string Message() { return Program.Find(MESSAGE + "MessageBox/lb_msg").GetComponent<UILabel>().text; }

		[Fact]
		public void J33_FriendsPopupAcceptsSearchesRequestsAndRemoves()
		{
			Account tester = Acc("tester"), rival = Acc("rival"), duelist = Acc("duelist");
			// Gives tester two pending requests, from rival and duelist. Server accounts are only
			// changed under SyncRoot throughout these tests.
			lock (Fx.Server.SyncRoot) { tester.FriendRequests[rival.UserNo] = DateTime.Now; tester.FriendRequests[duelist.UserNo] = DateTime.Now; }
			EnterLobby();
			Click(LOBBY + "btn_Friends");
			Click(FRIENDS + "Tabs/tabRequestList");
			// Program.Show lists scene paths with quoted label text, so this checks that the
			// request row shows Rival's nickname.
			Assert.Contains(FRIENDS + "Lists/ListRequestList" + ROW + "lbNickName \"Rival\"", Program.Show());
			Click(FRIENDS + "Lists/ListRequestList" + ROW + "Buttons/btnAccept");
			Yes();
			// Acceptance reaches the client asynchronously, so the friend list is polled until
			// Rival appears.
			Assert.True(Wait(() => FriendMgr.PTR.FindFriendInfo("Rival") != null));
			// Accept all on a request gone from the server (nobody is added, so no push comes) leaves the screen usable.
			lock (Fx.Server.SyncRoot) tester.FriendRequests.Remove(duelist.UserNo);
			Click(FRIENDS + "Lists/ListRequestList/Buttons/btnAcceptAll");
			Yes();
			// Accept all ends in a message box that must be closed before the popup takes further
			// clicks.
			Click(MESSAGE + "MessageBox/btn_ok");
			// Friendship is stored on both accounts, so both sides are checked.
			Assert.True(tester.Friends.ContainsKey(rival.UserNo) && rival.Friends.ContainsKey(tester.UserNo));

			// An unknown nickname gets the search's own message; a found one can be asked.
			Click(FRIENDS + "Tabs/tabAddFriends");
			Type(FRIENDS + "Lists/ListAddFriends/Search/InputNickName", "Nobody");
			Click(FRIENDS + "Lists/ListAddFriends/Search/btnSearch");
			// An unknown nickname gets the txt_unkown_user text rather than an empty result list.
			Assert.Equal(Localize.Get("txt_unkown_user"), Message());
			Type(FRIENDS + "Lists/ListAddFriends/Search/InputNickName", "Duelist");
			Click(FRIENDS + "Lists/ListAddFriends/Search/btnSearch");
			Assert.Contains(FRIENDS + "Lists/ListAddFriends" + ROW + "lbNickName \"Duelist\"", Program.Show());
			Click(FRIENDS + "Lists/ListAddFriends" + ROW + "Buttons/btnRequest");
			Yes();
			// The request is stored on the target's account, keyed by the requester's UserNo.
			Assert.True(Wait(() => duelist.FriendRequests.ContainsKey(tester.UserNo)));
			Assert.Equal(Localize.Get("txt_complete_request_friend"), Message());

			// The friend's card, then removing the friend.
			Click(FRIENDS + "Tabs/tabAccountFriends");
			// Clicking a friend row's icon opens that friend's user info popup.
			Click(FRIENDS + "Lists/ListAccountFriends" + ROW + "spIcon");
			Assert.Contains(FRIENDS + "UserInfoPopup/Labels/lbSpeechBubble \"Hi there\"", Program.Show());
			Click(FRIENDS + "UserInfoPopup/Buttons/btnDelete");
			// Rival was the only friend, so removal leaves the client list empty.
			Assert.True(Wait(() => FriendMgr.PTR._lsFriendInfo.Count == 0));
			Assert.False(tester.Friends.ContainsKey(rival.UserNo));
			// Removes the request this test created so duelist is left as the fixture set it.
			lock (Fx.Server.SyncRoot) duelist.FriendRequests.Remove(tester.UserNo);
		}

		[Fact]
		public void J34_ChattingPopupSendsToTheChannelWhispersAndChangesChannel()
		{
			EnterLobby();
			Click(LOBBY + "btnChat");

			// A second player on channel 1 with the project's chat proxies and stubs.
			NetClient other = new NetClient();
			EpicChatC2S.Proxy c2s = new EpicChatC2S.Proxy();
			EpicChatC2C.Proxy c2c = new EpicChatC2C.Proxy();
			EpicChatS2C.Stub s2c = new EpicChatS2C.Stub();
			EpicChatC2C.Stub peer = new EpicChatC2C.Stub();
			other.AttachProxy(c2s); other.AttachProxy(c2c); other.AttachStub(s2c); other.AttachStub(peer);
			// Stays HostID_None until the P2P join handler reports the group this client was put
			// in.
			HostID group = HostID.HostID_None;
			string whisper = null, heard = null;
			// As soon as the connection completes, logs on as "Rival" to channel 1.
			other.JoinServerCompleteHandler = (e, b) => c2s.RequestLogon(HostID.HostID_Server, RmiContext.ReliableSend, "Rival", 1);
			other.P2PMemberJoinHandler = (m, g, n, b) => group = g;
			s2c.NotifyWisper = (r, c, sender, target, msg) => { whisper = sender + ": " + msg; return true; };
			// Only lines sent by Tester are kept, so Rival's own broadcast does not count.
			peer.NotifyChatMsg = (r, c, sender, msg) => { if (sender == "Tester") heard = msg; return true; };
			other.Connect(new NetConnectionParam { serverPort = (ushort)Fx.Server.Chat.Port, protocolVersion = new Nettention.Proud.Guid(ChatServer.Protocol) });
			try
			{
				// NetClient only runs its handlers inside FrameMove, so each wait on this client
				// pumps it.
				Assert.True(Wait(() => { other.FrameMove(); return group != HostID.HostID_None; }));
				// Sent over the P2P group rather than to the server.
				c2c.NotifyChatMsg(group, RmiContext.ReliableSend, "Rival", "hello all");
				Click(CHAT + "Tabs/tabCommon");
				// The chat label wraps the sender's name in NGUI color markup, which the expected
				// text includes.
				Assert.True(Wait(() => Program.Find(CHAT + "ChatList/Server/Label").GetComponent<UILabel>().text.Contains("Rival[-] [A3B0BF]: hello all")));

				// What the player types goes filtered to the server and the group.
				Type(CHAT + "Input/Input", "you idiot");
				Click(CHAT + "btnSendMsg");
				Assert.True(Wait(() => { other.FrameMove(); return heard != null; }));
				// Both the peer's copy and the server log hold the filtered text ("you idiot"
				// arrives as "you **").
				Assert.Equal("you **", heard);
				Assert.Contains("Tester: you **", Fx.Server.Chat.Log);

				// On the whisper tab, "/nick text" whispers; the answer is on the whisper list.
				Click(CHAT + "Tabs/tabWhisper");
				Type(CHAT + "Input/Input", "/Rival psst");
				Click(CHAT + "btnSendMsg");
				Assert.True(Wait(() => { other.FrameMove(); return whisper != null; }));
				// The text after "/Rival" keeps its leading space: sender "Tester" + ": " + "
				// psst" gives "Tester:  psst".
				Assert.Equal("Tester:  psst", whisper);
				// The server sends a whisper from Rival back to Tester, and the call must report
				// success.
				Assert.True(Fx.Server.Chat.Whisper("Rival", "Tester", "back"));
				Assert.True(Wait(() => Program.Find(CHAT + "ChatList/Whisper/Label").GetComponent<UILabel>().text.Contains("Rival[-] [A3B0BF]: back")));
				// A server-wide system message should land on the popup's system tab.
				Fx.Server.Chat.SystemMessage("maintenance at noon");
				Click(CHAT + "Tabs/tabSystem");
				Assert.True(Wait(() => Program.Find(CHAT + "ChatList/System/Label").GetComponent<UILabel>().text.Contains("maintenance at noon")));

				// A channel out of the range is refused by the popup; one in range is joined.
				Type(CHAT + "SelectServer/InputServer", "99");
				Click(CHAT + "SelectServer/btnSelectServer");
				// Channel 99 is refused, and the message names the allowed range 1 ~ 10.
				Assert.Contains("1 ~ 10", Message());
				// One that is not a whole number gets the numbers-only message; the channel stays.
				int channel = ChatMgr.PTR._iChatChannelNum;
				Type(CHAT + "SelectServer/InputServer", "1.5");
				Click(CHAT + "SelectServer/btnSelectServer");
				Assert.Equal(Localize.Get("msg_request_only_input_number"), Message());
				Assert.Equal(channel, ChatMgr.PTR._iChatChannelNum);
				Type(CHAT + "SelectServer/InputServer", "3");
				Click(CHAT + "SelectServer/btnSelectServer");
				// The channel change completes asynchronously, so the test waits for it.
				Assert.True(Wait(() => ChatMgr.PTR._iChatChannelNum == 3));
			}
			finally
			{
				// Runs in finally so a failed assertion does not leave the second client
				// connected.
				other.Disconnect();
			}
		}

		[Fact]
		public void J35_PostPanelClaimsTheNewestMailThenAll()
		{
			const string POST = "LobbyNGUIRoot/Cam03.UI/postpanelnew/";
			Account acc = Acc("tester");
			EnterLobby();
			Click(MENU + "btnPost");
			// The count label must equal the number of mails the client holds.
			Assert.Equal(PostMgr.PTR._lsPostData.Count.ToString(), Program.Find(POST + "lbPostCnt").GetComponent<UILabel>().text);

			// The list is newest first: the top row's claim takes that mail.
			int newest = PostMgr.PTR._lsPostData[0]._ServerID;
			Click(POST + "ReuseScrollView/ReuseGrid/PostListItem(Clone)/btnTakeReward");
			// The claimed mail has to leave both the client's list and the server's account.
			Assert.True(Wait(() => !PostMgr.PTR._lsPostData.Exists(p => p._ServerID == newest)));
			Assert.False(acc.Posts.Exists(p => p._ServerID == newest));

			// Taking all claims every mail still valid; the totals follow the server's.
			Click(POST + "btnTakeAll");
			// Only mail whose expiry has not passed must be gone from the server. Expired mail may
			// stay.
			Assert.True(Wait(() => !acc.Posts.Exists(p => Account.Expiry(p) >= DateTime.Now)));
			// After take all, the client's gold and cash must equal the server totals rather than
			// a sum computed on the client.
			Assert.True(Wait(() => InfoMgr.PTR._kAccountInfo.iGold == acc.Info.iGold && InfoMgr.PTR._kAccountInfo.iCash == acc.Info.iCash));
			// Item table id 1 must exist on the server; otherwise Find returns null and this
			// throws.
			Assert.Equal(acc.Items.Find(i => i.iTableID == 1).iCount, InfoMgr.PTR.GetItemInfoFromItemId(1).iCount);
			Assert.Equal(Localize.Get("msg_receive_all_complete"), Message());
		}

		[Fact]
		public void J35_ExpiredMailIsRefusedAndDropped()
		{
			// Registers the post push callback before login so the mail list the server pushes
			// reaches PostMgr.
			LoginAs("tester", "tester1", () => NetworkMain.Instance.SetupPostCallback(PostMgr.PTR.cbPostInfo));
			Assert.True(Wait(() => PostMgr.PTR._lsPostData.Count > 0));
			NetPostData old = PostMgr.PTR._lsPostData.Find(p => p._StrMessage == "Old gift");
			// Expiry is built from year, month, day and hour with zero minutes and seconds, and
			// must already be past.
			Assert.True(new DateTime(old._ExpireYear, old._ExpireMonth, old._ExpireDay, old._ExpireHour, 0, 0) < DateTime.Now);
			int result;
			// The first claim of the expired mail is refused as expired.
			Call<ByteArray>(cb => NetworkMain.Instance.RequestReceivePost(old._ServerID, (r, p) => cb(r, p)), out result);
			Assert.Equal((int)eSE_TYPE.eSE_ReceivePostFailed_Expired, result);
			// The second claim finds no such mail, which shows the first refusal also removed it
			// from the server.
			Call<ByteArray>(cb => NetworkMain.Instance.RequestReceivePost(old._ServerID, (r, p) => cb(r, p)), out result);
			Assert.Equal((int)eSE_TYPE.eSE_ReceivePostFailed_NotExistIdx, result);
		}

		[Fact]
		public void J36_MissionPanelClaimsADoneMissionAndOpensThePackageReward()
		{
			const string MISSION = MESSAGE + "missionpanel/";
			const string ROW = MISSION + "ReuseScrollView/ReuseGrid/MissionListItem(Clone)/";
			Account acc = Acc("tester");
			EnterLobby();
			// Gold before the claim; the daily mission's reward is 500 gold.
			int gold = InfoMgr.PTR._kAccountInfo.iGold;

			// The daily tab lists the done mission first, with its claim button.
			Click(MENU + "btnMission");
			Click(ROW + "btnReward");
			Assert.True(Wait(() => MissionMgr.PTR.GetResultMissionList(101) == MissionStateType.Cleared));
			Assert.Equal(gold + 500, InfoMgr.PTR._kAccountInfo.iGold);
			// A claimed row swaps its reward button for the cleared marker.
			Assert.NotNull(Program.Find(ROW + "btnCleared"));

			// The level mission on the story tab, taken by take all, rewards a package, which is opened at once.
			Click(MISSION + "Tabs/btnStory");
			// Take all is enabled only when its dim sprite is absent.
			Assert.Null(Program.Find(MISSION + "btnTakeAll/spDim"));
			Click(MISSION + "btnTakeAll");
			Assert.True(Wait(() => InfoMgr.PTR._kAccountInfo.iGold == acc.Info.iGold && MissionMgr.PTR.GetResultMissionList(103) == MissionStateType.Cleared));
			// The package item (table id 92) is not kept on the server, because claiming it opens
			// it at once.
			Assert.Null(acc.Items.Find(i => i.iTableID == 92));
			Assert.Equal(acc.Items.Find(i => i.iTableID == 1).iCount, InfoMgr.PTR.GetItemInfoFromItemId(1).iCount);

			int result;
			// Mission 102 is not done yet, so a direct clear is refused.
			Call<ByteArray>(cb => NetworkMain.Instance.RequestMissionClear(102, (r, p) => cb(r, p)), out result);
			Assert.Equal((int)eSE_TYPE.eSE_MissionClearFailed, result);
			// Mission 101 was claimed above, so a second clear gets the already-cleared code.
			Call<ByteArray>(cb => NetworkMain.Instance.RequestMissionClear(101, (r, p) => cb(r, p)), out result);
			Assert.Equal((int)eSE_TYPE.eSE_MissionClearFailed_AlreadyCleared, result);
		}

		[Fact]
		public void J36_AClaimAfterATakeAllShowsItsRewardAndTheLobbysNewGold()
		{
			const string MISSION = MESSAGE + "missionpanel/";
			const string REWARD = MESSAGE + "rewardviewpopup/";
			// Champion, given the done daily stage mission and story level mission.
			Account acc = Acc("champion");
			// Seeds champion with mission 101 at 3 stage clears and mission 103 at account level
			// 10, so both count as done.
			lock (Fx.Server.SyncRoot)
				acc.Missions.AddRange(new[] {
					new NetMissionData { iTableID = 101, iRemainTimeOut = 86400, byCurStageClearCount = 3 },
					new NetMissionData { iTableID = 103, iRemainTimeOut = 86400, byCurAccountLevel = 10 } });
			EnterLobby("champion", "champion1");

			// The daily tab's take all, to its closing message.
			Click(MENU + "btnMission");
			Click(MISSION + "btnTakeAll");
			// Take all finishes with a message box, which is waited for before it is closed.
			Assert.True(Wait(() => Program.Find(MESSAGE + "MessageBox/btn_ok") != null));
			Click(MESSAGE + "MessageBox/btn_ok");

			// Then the level mission alone: its reward shows, and its Ok shows the lobby the package's gold.
			Click(MISSION + "Tabs/btnStory");
			Click(MISSION + "ReuseScrollView/ReuseGrid/MissionListItem(Clone)/btnReward");
			Assert.True(Wait(() => Program.Find(REWARD + "btnOk") != null && InfoMgr.PTR._kAccountInfo.iGold == acc.Info.iGold));
			Click(REWARD + "btnOk");
			// After Ok, the lobby's gold label must show the server's gold, which includes the
			// package's gold.
			Assert.Equal(acc.Info.iGold.ToString(), Program.Find("LobbyNGUIRoot/Cam03.UI/00.LobbyPanel/m_lbGold").GetComponent<UILabel>().text);

			// Farmer's take all, whose daily mission was taken elsewhere since login, stops at the refusal; the level
			// mission claimed then shows its reward.
			Account farmer = Acc("farmer");
			lock (Fx.Server.SyncRoot)
				farmer.Missions.AddRange(new[] {
					new NetMissionData { iTableID = 101, iRemainTimeOut = 86400, byCurStageClearCount = 3 },
					new NetMissionData { iTableID = 103, iRemainTimeOut = 86400, byCurAccountLevel = 10 } });
			// Releasing the network singleton and resetting Host lets the next EnterLobby start a
			// new session as farmer.
			NetworkMain.ReleaseInstance();
			Host.Reset();
			EnterLobby("farmer", "farmer1");
			// Mission 101 is marked cleared on the server after login, so the client still treats
			// it as claimable.
			lock (Fx.Server.SyncRoot) farmer.Missions.Find(m => m.iTableID == 101).byCleared = 1;
			Click(MENU + "btnMission");
			Click(MISSION + "btnTakeAll");
			Assert.True(Wait(() => Program.Find(MESSAGE + "MessageBox/btn_ok") != null));
			// The refusal text comes from Networks.Msg, keyed by the error enum's name.
			Assert.Equal(Networks.Msg.Get(eSE_TYPE.eSE_MissionClearFailed_AlreadyCleared.ToString()), Message());
			Click(MESSAGE + "MessageBox/btn_ok");
			Click(MISSION + "Tabs/btnStory");
			Click(MISSION + "ReuseScrollView/ReuseGrid/MissionListItem(Clone)/btnReward");
			Assert.True(Wait(() => Program.Find(REWARD + "btnOk") != null));
		}

		[Fact]
		public void J36_MissionStatesFollowTheTableGoalAndMerge()
		{
			// Loads the mission table that defines each mission's goal.
			Mission_QuestTblMgr.PTR.Init();
			// Covers the cases: 101 with 2 of 3 stage clears, 102 past its goal with 60 kills, 103
			// already cleared, and 999, which is absent from the table.
			MissionMgr.PTR.cbMissionClear(new List<NetMissionData> {
				new NetMissionData { iTableID = 101, byCurStageClearCount = 2 }, new NetMissionData { iTableID = 102, iCurMonsterKillCnt = 60 },
				new NetMissionData { iTableID = 103, byCurAccountLevel = 5, byCleared = 1 }, new NetMissionData { iTableID = 999 } });
			Assert.Equal(MissionStateType.prograss, MissionMgr.PTR.GetResultMissionList(101));
			Assert.Equal(MissionStateType.Complete, MissionMgr.PTR.GetResultMissionList(102));
			// Reports 50 from 60 kills, so the count is capped at the goal.
			Assert.Equal(50, MissionMgr.PTR.GetMissionData(102).resultCnt);
			Assert.Equal(MissionStateType.Cleared, MissionMgr.PTR.GetResultMissionList(103));
			Assert.Equal(MissionStateType.Impossible, MissionMgr.PTR.GetResultMissionList(999));
			Assert.Equal(MissionStateType.Impossible, MissionMgr.PTR.GetResultMissionList(555));
			// Counts missions in the Complete state: 102 is the only one now. Cleared 103 is not
			// counted.
			Assert.Equal(1, MissionMgr.PTR.iMissionClearCnt);
			Assert.Equal(1, MissionMgr.PTR.iMissionWeek);

			// A later push updates the known entry in place.
			MissionMgr.PTR.cbMissionClear(new List<NetMissionData> { new NetMissionData { iTableID = 101, byCurStageClearCount = 3 } });
			// Still four entries, because the push for 101 updated the existing one instead of
			// adding another.
			Assert.Equal(4, MissionMgr.PTR._lsMissionData.Count);
			Assert.Equal(MissionStateType.Complete, MissionMgr.PTR.GetResultMissionList(101));
			// 101 is now Complete as well, so the count becomes 2.
			Assert.Equal(2, MissionMgr.PTR.iMissionClearCnt);
		}

		[Fact]
		public void J37_CouponPanelRedeemsTheChosenEventsCodeOnceByMail()
		{
			const string COUPON = "LobbyNGUIRoot/Cam03.UI/optionpopup/CouponPanel/";
			Account acc = Acc("tester");
			// Clears used codes so the redeem below can succeed.
			lock (Fx.Server.SyncRoot) acc.UsedCoupons.Clear();
			EnterLobby();
			Click(LOBBY + "btn_option");
			Click("LobbyNGUIRoot/Cam03.UI/optionpopup/Tabs/tabAccountSetting");
			Click("LobbyNGUIRoot/Cam03.UI/optionpopup/AccountSetting/btnInputCode");
			Assert.Contains(COUPON + "ScrollView/Grid/CouponButton(Clone)/lbTitle \"Welcome\"", Program.Show());
			Click(COUPON + "ScrollView/Grid/CouponButton(Clone)");
			Assert.Contains(COUPON + "Input/lbContent \"A welcome gift of rubies.\"", Program.Show());

			// Punctuation is refused before sending; an unknown code and a used one get the invalid coupon message.
			Func<string, string> redeem = code =>
			{
				Type(COUPON + "Input/InputCouponNumber", code);
				Click(COUPON + "Buttons/btnOk");
				Assert.True(Wait(() => Program.Find(COUPON + "ResultPopup") != null));
				string text = Program.Find(COUPON + "ResultPopup/lbText").GetComponent<UILabel>().text;
				Click(COUPON + "ResultPopup/btnResultOk");
				return text;
			};
			// A code with punctuation gets the txt_notice_limited_nickname text and is never sent.
			Assert.Equal(Localize.Get("txt_notice_limited_nickname"), redeem("WELCOME-100"));
			Assert.Equal(Localize.Get("txt_notice_invalid_coupon"), redeem("NOPE"));
			// Neither failed attempt recorded a used coupon on the server.
			Assert.Empty(acc.UsedCoupons);
			Assert.Equal(Localize.Get("msg_coupon_used_success"), redeem("WELCOME100"));
			// The reward arrives as mail worth 100 instead of being added directly.
			Assert.True(Wait(() => PostMgr.PTR._lsPostData.Exists(p => p._StrMessage == "Coupon WELCOME100" && p._Amount == 100)));
			Assert.Equal(Localize.Get("txt_notice_invalid_coupon"), redeem("WELCOME100"));
			// The refused second use added no second mail.
			Assert.Single(acc.Posts.FindAll(p => p._StrMessage == "Coupon WELCOME100"));
		}

		[Fact]
		public void J38_LoginEventPanelShowsTheDaysAndTheDayIsRewardedByMail()
		{
			const string EVENT = "LobbyNGUIRoot/Cam03.UI/99.MenuPanel/LoginEventPanel/";
			Account acc = Acc("tester");
			// Four days counted, the last one yesterday, so today's first lobby entry counts day
			// five.
			lock (Fx.Server.SyncRoot) { acc.AttendDays = 4; acc.LastAttend = DateTime.Today.AddDays(-1); }
			EnterLobby();

			// The first lobby of the day: the fifth day counted, its row's rubies mailed.
			Assert.True(Wait(() => Program.Find(EVENT + "Base/lbDays") != null));
			Assert.Equal("5" + Localize.Get("txt_time_day"), Program.Find(EVENT + "Base/lbDays").GetComponent<UILabel>().text);
			AttendanceTbl day = null;
			// Picks the table row for this month's fifth day; if several rows match, the last one
			// wins.
			foreach (AttendanceTbl t in AttendanceTblMgr.PTR.LISTS.Values)
				if (t.iMonth == DateTime.Today.Month && t.iCheckDays == 5) day = t;
			Assert.True(Wait(() => PostMgr.PTR._lsPostData.Exists(p => p._StrMessage == "Attendance day 5" && p._Amount == day.iRewardRuby)));
			// Clicking the fade background closes the panel.
			Click(EVENT + "Base/spFadeBg");
			Assert.Null(Program.Find(EVENT + "Base/lbDays"));

			// Asking again the same day counts no new day.
			NotifyMgr.PTR._loginEventData = null;
			NetworkMain.Instance.Attend_RequestAttendanceInfo();
			Assert.True(Wait(() => NotifyMgr.PTR._loginEventData != null));
			// i3 holds the day count, which stays at 5 on a second request the same day.
			Assert.Equal(5, NotifyMgr.PTR._loginEventData.i3);
		}

		[Fact]
		public void J39_AccountInfoPopupRefusesATakenNickThenChangesNickAndGreetings()
		{
			const string INFO = MESSAGE + "accountinfopopup/";
			Account acc = Acc("tester");
			try
			{
				EnterLobby();
				// Cash before the change, to check the fixed ruby price.
				int cash = InfoMgr.PTR._kAccountInfo.iCash;
				Click("LobbyNGUIRoot/Cam03.UI/00.LobbyPanel/Anchor_TopLeft/Account/Buttons/btnAccount");
				Click(INFO + "Buttons/btnChangeNickName");
				Type(INFO + "ChangeNickNamePopup/NickName", "Rival");
				Click(INFO + "ChangeNickNamePopup/btnChange");
				Assert.Equal(Localize.Get("txt_exist_overlap_nickname"), Message());
				// The refused nickname leaves the server account unchanged.
				Assert.Equal("Tester", acc.Nick);

				Type(INFO + "ChangeNickNamePopup/NickName", "Newbie");
				Click(INFO + "ChangeNickNamePopup/btnChange");
				Yes();
				Assert.True(Wait(() => acc.Nick == "Newbie"));
				Assert.Equal("Newbie", Program.Find(INFO + "Labels/lbNickName").GetComponent<UILabel>().text);
				// A successful change costs exactly CHANGE_NICKNAME_NEED_RUBY_AMOUNT.
				Assert.Equal(cash - Const.CHANGE_NICKNAME_NEED_RUBY_AMOUNT, InfoMgr.PTR._kAccountInfo.iCash);

				Type(INFO + "Greetings", "Nice day");
				Click(INFO + "Buttons/btnChangeGreetings");
				Assert.True(Wait(() => acc.Info.sGreetings == "Nice day"));
			}
			finally
			{
				// Puts back the nickname, greeting and spent rubies even if an assertion failed.
				lock (Fx.Server.SyncRoot) { acc.Nick = "Tester"; acc.Info.sGreetings = "Hello!"; acc.Info.iCash += Const.CHANGE_NICKNAME_NEED_RUBY_AMOUNT; }
			}
		}

		[Fact]
		public void J40_GachaTutorialLeadsThroughItsLayersAndClears()
		{
			const string GACHA = MESSAGE + "tutorialpanel/TutorialGacha/";
			try
			{
				// A new player who has done the battle tutorial: the gacha one opens at the first lobby.
				EnterLobby("rookie", "rookie1");
				// Rookie's first lobby entry opens the gacha tutorial at its first layer.
				Assert.True(Wait(() => Program.Find(GACHA + "Layer0") != null));
				Assert.Equal(TutorialOrder.Gacha, TutorialMgr.PTR.GetTutorialGroup());

				// The lobby's own buttons move it on: the mission button, the mission panel's close.
				Click(MENU + "btnMission");
				// Each mission button press moves the tutorial on one layer, and closing the panel
				// hides that layer.
				Assert.NotNull(Program.Find(GACHA + "Layer1"));
				Click(MESSAGE + "missionpanel/Base/spFadeBg");
				Assert.Null(Program.Find(GACHA + "Layer1"));
				Click(MENU + "btnMission");
				Assert.NotNull(Program.Find(GACHA + "Layer2"));
				Click(MESSAGE + "missionpanel/Base/spFadeBg");
				// Closing the panel the second time finishes the group, and the server records it.
				Assert.True(Wait(() => Acc("rookie").Tutorials.Contains((int)TutorialOrder.Gacha)));
				Assert.True(Wait(() => Program.Find(MESSAGE + "tutorialpanel/TutorialGacha") == null));
				// The next group, the team's, opens at level 2.
				Assert.Equal(TutorialOrder.End, TutorialMgr.PTR.GetTutorialGroup());

				// Clearing it again is refused.
				int result;
				// A second clear of the same group is refused.
				Call<ByteArray>(cb => NetworkMain.Instance.RequestTutorialClear((int)TutorialOrder.Gacha, (r, p) => cb(r, p)), out result);
				Assert.Equal((int)eSE_TYPE.eSE_TutorialClearFailed_AlreadyClear, result);
			}
			finally
			{
				// Removes the cleared group so rookie is new again for later runs.
				lock (Fx.Server.SyncRoot) Acc("rookie").Tutorials.Remove((int)TutorialOrder.Gacha);
			}
		}
	}
}
