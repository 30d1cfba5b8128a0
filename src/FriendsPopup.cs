/*
 * Runs the lobby friends popup: four tabs backed by reusable scroll grids and a nested user-info
 * panel. Each grid is rebuilt from lists held on FriendMgr.PTR. Opening the popup first asks the
 * server for the friend list, and the window only appears once that reply arrives. Most server
 * requests show the shared loading overlay, and their callback hides it, checks the eSE_TYPE
 * result and shows a localized error on failure, or otherwise updates the FriendMgr lists and
 * rebuilds the matching grid. Grid rows carry delegates back into this class, and button clicks
 * are routed by GameObject name, so hierarchy names must match the switch cases.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FriendsPopup : BaseUI
{
    /// <summary>
    /// Values double as indices into _tgTabs, in the same order the four toggles are looked up in
    /// onCreate.
    /// </summary>
    public enum eSELECTED_TAB
    {
        ACCOUNT_FRIEND = 0,
        SOCIAL_FRIEND,
        ADD_FRIEND,
        REQUEST_FRIEND,
    }

    // Fields
    private const int MAX_FRIENDS_COUNT = 100;

    /// <summary>
    /// Server ID passed to the most recent single accept.
    /// </summary>
    private int _iRequestAcceptId;
    private int _iRequestRefuseId;

    // 상단 Tabs
    private UIToggle[] _tgTabs = new UIToggle[(int)eSELECTED_TAB.REQUEST_FRIEND + 1];

    // FriendsCount 레이블 컴포넌트
    private UILabel _lbFriendsCnt;

    // Lists 아이템 템플릿 게임 오브젝트
    private GameObject _goFriendsPopupListItem;

    // ListAccountFriends 스크롤뷰, 리얼 그리드
    private UIReuseScrollView _svAccountFriends;
    /// <summary>
    /// The grid holds the row data; the scroll view above it is only repositioned after a rebuild.
    /// </summary>
    private UIReuseGrid _gdAccountFriends;

    // ListAccountFriends button 버튼
    private GameObject _goAccountButton;

    // ListAddFriends 스크롤뷰, 리얼 그리드
    private UIReuseScrollView _svAddFriends;
    private UIReuseGrid _gdAddFriends;

    // ListAddFriends InputNickName 인풋버튼, NickName: 닉네임
    private UIInput _inputNickName;

    // ListRequestList 스크롤뷰, 리얼 그리드
    private UIReuseScrollView _svRequestList;
    private UIReuseGrid _gdRequestList;

    // ListRequestList lbRequestCount 레이블, RequestCount: 요청 카운트
    private UILabel _lbRequestCnt;

    // ListRequestList Buttons 게임 오브젝트
    private GameObject _goRequestButtons;

    // UserInfoPopup 게임 오브젝트
    private GameObject _goUserInfoPopup;

    // UserInfoPopup spIcon 세부 컴포넌트들
    private UISprite _spUserInfoPopup_Icon;
    private UILabel _lbUserInfoPopup_NickName;
    private UILabel _lbUserInfoPopup_FinalAccessDay;
    private UILabel _lbUserInfoPopup_IsConnected;
    private UILabel _lbUserInfoPopup_SpeechBubble;

    // UserInfoPopup Buttons 버튼
    private GameObject _goUserInfoPopup_Buttons;
    /// <summary>
    /// Captured by SetUserInfoPopup so the panel's delete and chat buttons act on the user it last
    /// showed.
    /// </summary>
    private int _iUserInfoPopup_FriendID;
    private string _srUserInfoPopup_NickName;

    // 현재 선택된 탭
    public eSELECTED_TAB _eSelectedTab;

    // 요청 탭의 New 아이콘
    private GameObject _goRequestNewIcon;

    // Methods
    public FriendsPopup()
    {
    }

    #region AcountFriends 탭 업데이트
    /// <summary>
    /// AcountFriends 탭을 업데이트한다
    /// </summary>
    public void UpdateAccountFriend()
    {
        // Rows are rebuilt first so the view is reset against the new content.
        MakeItemFriendList();
        _svAccountFriends.ResetPosition();
    }

    /// <summary>
    /// Friend 목록 정보 아이템들을 배열 만든다.
    /// </summary>
    public void MakeItemFriendList() // 아이템 만들기
    {
        // Clearing first keeps repeated rebuilds from stacking duplicate rows.
        _gdAccountFriends.ClearItem();

        // Reads the shared list directly; it is assigned in _CbResultRequestFriendList when the
        // popup opens.
        List<NetFriendInfo_Game> listFriends = FriendMgr.PTR._lsFriendInfo;
        int iFriendCount = listFriends.Count;

        for (int i = 0; i < iFriendCount; i++)
        {
            ReuseFriendData rfData = new ReuseFriendData();
            rfData.Index = i;
            rfData.m_pNetFriendInfo = listFriends[i];
            // A row's gift action hands back a list of server IDs, which goes straight into one
            // network request.
            rfData.m_cbSendGift = RequestSocialPointGift;
            _gdAccountFriends.AddItem(rfData);
        }

        // Cells are refreshed once, after every item has been added.
        _gdAccountFriends.UpdateAllCellData();
    }

    /// <summary>
    /// 소셜 포인트 선물 요청
    /// </summary>
    /// <param name="listServerId"> 요청할 리스트</param>
    private void RequestSocialPointGift(List<int> listServerId)
    {
        // The overlay shown here is hidden in _CbRequestSocialPointGift.
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Friend_RequestSocialPointGift(listServerId, _CbRequestSocialPointGift);
    }

    /// <summary>
    /// On success the reply is read in a fixed order: a byte count, then a hero table ID, then the
    /// accumulated social points.
    /// </summary>
    private void _CbRequestSocialPointGift(int result, Nettention.Proud.ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        Networks.Log("_CbResultRequestSocialPointGift result : " + result);
        LobbyUIController.Inst.mLoading.hide();
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            // The failure code's enum name doubles as the localization key.
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        Nettention.Proud.Message msg1 = new Nettention.Proud.Message(packet);
        byte ResultCount;
        msg1.Read(out ResultCount);

        int HeroTblID;
        msg1.Read(out HeroTblID);

        int AccumulateGetSocialPoint;
        msg1.Read(out AccumulateGetSocialPoint);
    }
    #endregion

    #region AddFriends 탭 업데이트
    /// <summary>
    /// AddFriends 탭을 업데이트한다
    /// </summary>
    public void UpdateAddFriends()
    {
        // Clearing the search box here also resets it after a friend request completes, since
        // _CbResultRequestAddFriend calls this method.
        _inputNickName.value = string.Empty;
        RequestRecommendFriends();
        _svAddFriends.ResetPosition();
    }

    /// <summary>
    /// 닉네임이 입력되고, 검색 버튼을 누르면 검색을 실행하며 출력
    /// </summary>
    private void RequestSearchFriend()
    {
        // An empty search box sends nothing and shows no message.
        if (_inputNickName.value == string.Empty) return;

        // NickName이 같으면 패스
        string strMyNickName = InfoMgr.PTR.strNickName;
        string strNickName = _inputNickName.value;
        // The comparison ignores case, so searching "bob" while your own nickname is "Bob" returns
        // 0 and no request is sent.
        if (string.Compare(strNickName, strMyNickName, true) == 0) // 대소문자 상관없이 같은 값이면 서버 요청 안함
        {
            return;
        }

        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Friend_RequestSearchUserByNick(strNickName, _CbResultRequestSearchFriend);
    }

    /// <summary>
    /// Receives the result of RequestSearchFriend and, on success, shows the single user found in
    /// the shared AddFriends grid.
    /// </summary>
    private void _CbResultRequestSearchFriend(int result, Nettention.Proud.ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        // An unknown nickname gets its own message, not the enum-name key used for the other
        // failures.
        if (result == (int)eSE_TYPE.eSE_SearchUserByNick_UserLoadFailed)
        {
            string msg = Localize.Get("txt_unkown_user");
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        Nettention.Proud.Message msg1 = new Nettention.Proud.Message(packet);

        // The search result replaces the whole recommend list, so the shared grid then shows only
        // the found user.
        FriendMgr.PTR._lsRecommendFriendInfo.Clear();
        NetFriendInfo_Game pNetFriendInfo_Game = new NetFriendInfo_Game();

        // Fields must be read in the server's order; unlike the recommend reply there is no
        // leading count and no greetings field.
        msg1.Read(out pNetFriendInfo_Game._Nick);
        msg1.Read(out pNetFriendInfo_Game._AccountLv);
        msg1.Read(out pNetFriendInfo_Game._RepHeroTblID);
        msg1.Read(out pNetFriendInfo_Game._Atk);
        msg1.Read(out pNetFriendInfo_Game._Year);
        msg1.Read(out pNetFriendInfo_Game._Month);
        msg1.Read(out pNetFriendInfo_Game._Day);
        msg1.Read(out pNetFriendInfo_Game._Hour);
        msg1.Read(out pNetFriendInfo_Game._Minute);

        FriendMgr.PTR._lsRecommendFriendInfo.Add(pNetFriendInfo_Game);

        MakeItemAddFriend();

        // The box is cleared only on success; on an error return above, the typed nickname stays
        // in place.
        _inputNickName.value = string.Empty;
    }

    /// <summary>
    /// AddFriends 탭에서 추천 친구 정보를 요청한다 (친구 정보가 이미 있다면 패스)
    /// </summary>
    private void RequestRecommendFriends()
    {
        int iCnt = FriendMgr.PTR._lsRecommendFriendInfo.Count;
        // Two or more cached entries are reused without a request; zero or one triggers a fresh
        // fetch. For example, after a search leaves one entry, reopening the tab fetches
        // recommendations again.
        if (iCnt > 1)
        {
            MakeItemAddFriend();
        }
        else
        {
            LobbyUIController.Inst.mLoading.show();
            NetworkMain.Instance.Friend_RequestRecommendFriends(_CbResultRequestRecommendFriends);
        }
    }

    /// <summary>
    /// Receives the recommend reply and replaces the cached list with its entries.
    /// </summary>
    private void _CbResultRequestRecommendFriends(int result, Nettention.Proud.ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        Nettention.Proud.Message msg1 = new Nettention.Proud.Message(packet);

        // The cache is emptied before parsing, so a reply with zero entries leaves an empty grid.
        FriendMgr.PTR._lsRecommendFriendInfo.Clear();
        byte ResultCount;
        // The count is a byte, so one reply carries at most 255 entries.
        msg1.Read(out ResultCount);
        for (int i = 0; i < ResultCount; i++)
        {
            NetFriendInfo_Game pNetFriendInfo_Game = new NetFriendInfo_Game();

            // Per-entry field order must match the server; this reply includes _Greetings after
            // the nickname.
            msg1.Read(out pNetFriendInfo_Game._Nick);
            msg1.Read(out pNetFriendInfo_Game._Greetings);
            msg1.Read(out pNetFriendInfo_Game._AccountLv);
            msg1.Read(out pNetFriendInfo_Game._RepHeroTblID);
            msg1.Read(out pNetFriendInfo_Game._Atk);
            msg1.Read(out pNetFriendInfo_Game._Year);
            msg1.Read(out pNetFriendInfo_Game._Month);
            msg1.Read(out pNetFriendInfo_Game._Day);
            msg1.Read(out pNetFriendInfo_Game._Hour);
            msg1.Read(out pNetFriendInfo_Game._Minute);

            FriendMgr.PTR._lsRecommendFriendInfo.Add(pNetFriendInfo_Game);
        }

        MakeItemAddFriend();
    }

    /// <summary>
    /// 친구 추천 정보 아이템들을 배열한다(검색 결과/추천 친구 결과/SNS 친구/연락처 친구 결과 모두 공유)
    /// </summary>
    public void MakeItemAddFriend() // 아이템 만들기
    {
        // The grid is shared by search results and recommendations; both fill
        // _lsRecommendFriendInfo before calling this.
        _gdAddFriends.ClearItem();

        var listFriends = FriendMgr.PTR._lsRecommendFriendInfo;

        int iCount = listFriends.Count;

        for (int i = 0; i < iCount; i++)
        {
            ReuseFriendData rfData = new ReuseFriendData();
            rfData.Index = i;
            rfData.m_pNetRecommnedFriendInfo = listFriends[i];
            // A row's request button calls RequestAddFriend with that row's nickname.
            rfData.m_cbRequest = RequestAddFriend;
            _gdAddFriends.AddItem(rfData);
        }

        _gdAddFriends.UpdateAllCellData();
    }

    /// <summary>
    /// 상대방에게 친구 요청
    /// </summary>
    private void RequestAddFriend(string nickName)
    {
        // A null nickname is dropped before the overlay is shown, so the overlay is never left
        // waiting for a callback.
        if (nickName == null) return;

        LobbyUIController.Inst.mLoading.show();
        // This callback receives only a result code, with no packet.
        NetworkMain.Instance.Friend_RequestFriending(nickName, this._CbResultRequestAddFriend);
    }

    private void _CbResultRequestAddFriend(int result)
    {
        LobbyUIController.Inst.mLoading.hide();

        // Cleared before the result check, so the search box empties on failure as well as
        // success.
        _inputNickName.value = string.Empty; // Contact이나 SNS친구 요청 결과도 AddFriends의 텍스트 박스 엔티티를 사용함

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        string msg2 = Localize.Get("txt_complete_request_friend");
        LobbyUIController.Inst.showMsgWithBtn(msg2, null);

        // [외 처리] 요청 버튼을 눌렀을 때 AddFriends를 리컨스트럭션하고 SearchInput.value = string.Empty;을 반드시 해줘야 다시 재요청 할 수 있음.
        UpdateAddFriends();
    }
    #endregion

    #region RequestList 탭 업데이트
    /// <summary>
    /// RequestList 탭을 업데이트한다
    /// </summary>
    public void UpdateRequestList()
    {
        // The accept-all and refuse-all buttons are hidden while there are no pending requests.
        if (FriendMgr.PTR._lsFriendRequestInfo.Count <= 0)
        {
            _goRequestButtons.SetActive(false);
        }
        else
        {
            _goRequestButtons.SetActive(true);
        }

        // Rebuilding here also refreshes the request count label.
        MakeItemRequestList();
        _svRequestList.ResetPosition();
    }

    /// <summary>
    /// 받은 요청 목록 정보 아이템들을 배열하여 만든다.
    /// </summary>
    private void MakeItemRequestList() // 아이템 만들기
    {
        _gdRequestList.ClearItem();

        // The list is shared with FriendMgr; the accept and refuse paths remove entries from it
        // and then call back into UpdateRequestList.
        List<NetFriendRequestInfo> listFriendsRequest = FriendMgr.PTR._lsFriendRequestInfo;
        int iFriendsRequestCount = listFriendsRequest.Count;

        for (int i = 0; i < iFriendsRequestCount; i++)
        {
            ReuseFriendData rfData = new ReuseFriendData();
            rfData.Index = i;
            rfData.m_pNetFriendRequestInfo = listFriendsRequest[i];
            // Both row callbacks receive a server ID, not the row position.
            rfData.m_cbAccept = RequestAccept;
            rfData.m_cbRefuse = RequestRefuse;
            _gdRequestList.AddItem(rfData);
        }

        _gdRequestList.UpdateAllCellData();

        // Shows the raw count; for example, three pending requests display "3".
        _lbRequestCnt.text = string.Format("{0}", iFriendsRequestCount);
    }

    /// <summary>
    /// 한 항목의 수락 버튼을 눌렀을 때, 수락 요청을 한다
    /// </summary>
    private void RequestAccept(int index)
    {
        // The index is a server ID, which is why it is passed to FindNickNameWithServerID below.
        _iRequestAcceptId = index;
        List<int> listServerIndex = new List<int>();
        listServerIndex.Add(index);
        // The accept is sent with no callback, and no loading overlay is shown; the local list and
        // UI below are updated at once.
        NetworkMain.Instance.Friend_RequestFriendingAccept(listServerIndex);

        // 닉네임 추출
        string nickName = FriendMgr.PTR.FindNickNameWithServerID(index);
        // The localized text carries a {0} slot that is filled with the accepted user's nickname.
        string msg = Localize.Get("txt_complete_accept_request_friend");
        msg = string.Format(msg, nickName);
        LobbyUIController.Inst.showMsgWithBtn(msg, null);

        // 클라이언트 상 '받은 요청' 리스트에서 수락 후 제거
        FriendMgr.PTR.RemoveFriendRequestInfo(index);

        // 새로고침
        UpdateRequestList();

        // New icon 표시 업데이트
        bool bIsNewRequest = FriendMgr.PTR.CheckNewFriendRequest();
        ObjectUtils.SetActive(_goRequestNewIcon, bIsNewRequest);
    }

    /// <summary>
    /// 모두 수락 버튼을 눌렀을 때, 수락 요청을 한다
    /// </summary>
    private void RequestAcceptAll()
    {
        // Shown and hidden within this method, since no reply callback follows.
        LobbyUIController.Inst.mLoading.show();

        List<NetFriendRequestInfo> listFriendsRequest = FriendMgr.PTR._lsFriendRequestInfo;
        List<int> listServerIndex = new List<int>();
        for (int i = 0; i < listFriendsRequest.Count; i++)
        {
            // Collects the server ID (_Index) of every pending request so they can all be accepted
            // in one call.
            listServerIndex.Add(listFriendsRequest[i]._Index);
        }
        NetworkMain.Instance.Friend_RequestFriendingAccept(listServerIndex);
        // Accepting has no reply, and NotifyFriendAdd comes only when someone was added, so the
        // overlay goes once the request is sent.
        LobbyUIController.Inst.mLoading.hide();

        // 클라이언트 상 '받은 요청' 리스트 초기화
        FriendMgr.PTR._lsFriendRequestInfo.Clear();

        // 새로고침
        UpdateRequestList();

        // New icon 표시 업데이트
        bool bIsNewRequest = FriendMgr.PTR.CheckNewFriendRequest();
        ObjectUtils.SetActive(_goRequestNewIcon, bIsNewRequest);

        string msg = Localize.Get("txt_complete_accept_all_request_friend");
        LobbyUIController.Inst.showMsgWithBtn(msg, null);
    }

    /// <summary>
    /// 한 항목의 거절 버튼을 눌렀을 때, 거절 요청을 한다
    /// </summary>
    private void RequestRefuse(int index)
    {
        // Server ID of the request being refused.
        _iRequestRefuseId = index;
        List<int> listServerIndex = new List<int>();
        listServerIndex.Add(index);
        // The overlay is hidden in _CbResultRequestRefuse, which is shared with RequestRefuseAll.
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Friend_RequestFriendingReject(listServerIndex, _CbResultRequestRefuse);
    }

    /// <summary>
    /// 모두 거절 버튼을 눌렀을 때, 거절 요청을 한다
    /// </summary>
    private void RequestRefuseAll()
    {
        // Unlike RequestAcceptAll, the local list is left untouched until the refuse callback
        // reports success.
        List<NetFriendRequestInfo> listFriendsRequest = FriendMgr.PTR._lsFriendRequestInfo;
        List<int> listServerIndex = new List<int>();
        for (int i = 0; i < listFriendsRequest.Count; i++)
        {
            listServerIndex.Add(listFriendsRequest[i]._Index);
        }
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Friend_RequestFriendingReject(listServerIndex, _CbResultRequestRefuse);
    }

    /// <summary>
    /// Handles both single and bulk refusals; the packet carries the list of refused server IDs.
    /// </summary>
    private void _CbResultRequestRefuse(int result, object packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string strMsg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strMsg, null);
            return;
        }

        // The cast relies on the packet being the List<int> of server IDs.
        List<int> listServerIndex = (List<int>)packet;

        // 클라이언트 상 '받은 요청' 리스트에서 거절 후 제거
        FriendMgr.PTR.RemoveFriendRequestInfo(listServerIndex);

        // 새로고침
        UpdateRequestList();

        // New icon 표시 업데이트
        bool bIsNewRequest = FriendMgr.PTR.CheckNewFriendRequest();
        ObjectUtils.SetActive(_goRequestNewIcon, bIsNewRequest);

        string msg = Localize.Get("txt_complete_remove_friend");
        LobbyUIController.Inst.showMsgWithBtn(msg, null);
    }
    #endregion

    /// <summary>
    /// Caches components and wires click handlers by hierarchy path once; later methods assume
    /// every field set here is non-null.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();

        // FriendsCount 레이블 개체 찾기
        _lbFriendsCnt = Utils.GetGameObject(obj, "FriendsCount/lbCount").GetComponent<UILabel>();

        _goFriendsPopupListItem = Utils.GetGameObject(obj, "Lists/Child/ReuseFriendsPopupListItem");

        // Array slots follow eSELECTED_TAB order, which InitPopup and the SNS tab handler rely on
        // when they set _tgTabs[0].
        _tgTabs[0] = Utils.GetGameObject(obj, "Tabs/tabAccountFriends").GetComponent<UIToggle>();
        _tgTabs[1] = Utils.GetGameObject(obj, "Tabs/tabSnsFriends").GetComponent<UIToggle>();
        _tgTabs[2] = Utils.GetGameObject(obj, "Tabs/tabAddFriends").GetComponent<UIToggle>();
        _tgTabs[3] = Utils.GetGameObject(obj, "Tabs/tabRequestList").GetComponent<UIToggle>();

        // spBgFade 버튼 (Not in DataBase)        
        GameObject go = Utils.GetGameObject(obj, "Base/spBgFade");
        // The outer background fade goes through OnClickEvent, which closes the popup by way of
        // hide().
        UIEventListener.Get(go).onClick = OnClickEvent;

        _svAccountFriends = Utils.GetGameObject(obj, "Lists/ListAccountFriends/ReuseScrollView").GetComponent<UIReuseScrollView>();
        _gdAccountFriends = Utils.GetGameObject(obj, "Lists/ListAccountFriends/ReuseScrollView/ReuseGrid").GetComponent<UIReuseGrid>();
        _goAccountButton = Utils.GetGameObject(obj, "Lists/ListAccountFriends/btnGiftAll");

        _svAddFriends = Utils.GetGameObject(obj, "Lists/ListAddFriends/ReuseScrollView").GetComponent<UIReuseScrollView>();
        _gdAddFriends = Utils.GetGameObject(obj, "Lists/ListAddFriends/ReuseScrollView/ReuseGrid").GetComponent<UIReuseGrid>();
        _inputNickName = Utils.GetGameObject(obj, "Lists/ListAddFriends/Search/InputNickName").GetComponent<UIInput>();

        // 찾기 버튼
        go = Utils.GetGameObject(obj, "Lists/ListAddFriends/Search/btnSearch");
        UIEventListener.Get(go).onClick = OnClickEvent;

        _svRequestList = Utils.GetGameObject(obj, "Lists/ListRequestList/ReuseScrollView").GetComponent<UIReuseScrollView>();
        _gdRequestList = Utils.GetGameObject(obj, "Lists/ListRequestList/ReuseScrollView/ReuseGrid").GetComponent<UIReuseGrid>();
        _lbRequestCnt = Utils.GetGameObject(obj, "Lists/ListRequestList/lbRequestCount").GetComponent<UILabel>();
        _goRequestButtons = Utils.GetGameObject(obj, "Lists/ListRequestList/Buttons");

        // acceptAll 버튼
        go = Utils.GetGameObject(obj, "Lists/ListRequestList/Buttons/btnAcceptAll");
        UIEventListener.Get(go).onClick = OnClickEvent;

        // refuseAll 버튼
        go = Utils.GetGameObject(obj, "Lists/ListRequestList/Buttons/btnRefuseAll");
        UIEventListener.Get(go).onClick = OnClickEvent;

        #region UserInfoPopup
        // Lets code that holds FriendMgr.PTR reach this popup instance.
        FriendMgr.PTR._pFriendsPopup = this;

        _goUserInfoPopup = Utils.GetGameObject(obj, "UserInfoPopup");

        _spUserInfoPopup_Icon = Utils.GetGameObject(obj, "UserInfoPopup/spIcon").GetComponent<UISprite>();

        _lbUserInfoPopup_NickName = Utils.GetGameObject(obj, "UserInfoPopup/Labels/lbNickName").GetComponent<UILabel>();
        _lbUserInfoPopup_FinalAccessDay = Utils.GetGameObject(obj, "UserInfoPopup/Labels/lbFinalAccessDay").GetComponent<UILabel>();
        _lbUserInfoPopup_IsConnected = Utils.GetGameObject(obj, "UserInfoPopup/Labels/lbIsConnected").GetComponent<UILabel>();
        _lbUserInfoPopup_SpeechBubble = Utils.GetGameObject(obj, "UserInfoPopup/Labels/lbSpeechBubble").GetComponent<UILabel>();

        _goUserInfoPopup_Buttons = Utils.GetGameObject(obj, "UserInfoPopup/Buttons");

        // spBgFade 버튼 (Not in DataBase)        
        go = Utils.GetGameObject(obj, "UserInfoPopup/Base/spBgFade");
        // The inner panel's fade and buttons use their own handler, so a click on them closes only
        // the panel.
        UIEventListener.Get(go).onClick = OnClickEvent_UserInfoPopup;

        go = Utils.GetGameObject(obj, "UserInfoPopup/Buttons/btnDelete");
        UIEventListener.Get(go).onClick = OnClickEvent_UserInfoPopup;

        go = Utils.GetGameObject(obj, "UserInfoPopup/Buttons/btnChatting");
        UIEventListener.Get(go).onClick = OnClickEvent_UserInfoPopup;
        #endregion

        // 각 탭의 클릭 이벤트 설정
        go = Utils.GetGameObject(obj, "Tabs/tabAccountFriends");
        UIEventListener.Get(go).onClick = OnClickEvent_Tab;

        go = Utils.GetGameObject(obj, "Tabs/tabSnsFriends");
        UIEventListener.Get(go).onClick = OnClickEvent_Tab;

        go = Utils.GetGameObject(obj, "Tabs/tabAddFriends");
        UIEventListener.Get(go).onClick = OnClickEvent_Tab;

        go = Utils.GetGameObject(obj, "Tabs/tabRequestList");
        UIEventListener.Get(go).onClick = OnClickEvent_Tab;

        // 요청 탭의 New 아이콘 컴포넌트
        _goRequestNewIcon = Utils.GetGameObject(obj, "Alarm");
    }

    /// <summary>
    /// base.show is deferred to InitPopup, so the window stays hidden until the friend list reply
    /// arrives and never opens if the request fails.
    /// </summary>
    public override void show()
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        LobbyUIController.Inst.mLoading.show();
        // 초기는 전체 친구 목록 요청
        NetworkMain.Instance.Friend_RequestFriendList(_CbResultRequestFriendList);
    }

    /// <summary>
    /// On success, the packet is the friend list itself, not raw bytes.
    /// </summary>
    private void _CbResultRequestFriendList(int result, object packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        // Replaces FriendMgr's list, so the account grid and count label built afterwards reflect
        // this reply.
        FriendMgr.PTR._lsFriendInfo = (List<NetFriendInfo_Game>)packet;
        FriendMgr.PTR.RequestFriendInfomation();

        InitPopup();
    }

    /// <summary>
    /// 팝업 초기화
    /// </summary>
    private void InitPopup()
    {
        // The popup becomes visible only here, after the friend data is in place.
        base.show();

        // The tab is recorded as ACCOUNT_FRIEND so a later click on that tab is ignored by
        // OnClickEvent_Tab.
        _tgTabs[0].value = true;
        _eSelectedTab = eSELECTED_TAB.ACCOUNT_FRIEND;

        // New icon 표시 업데이트
        bool bIsNewRequest = FriendMgr.PTR.CheckNewFriendRequest();
        ObjectUtils.SetActive(_goRequestNewIcon, bIsNewRequest);

        // Also hides the gift-all button when the friend list is empty.
        PrintFriendsCount();
    }

    public override void hide()
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        // While the user-info panel is open, a close request shuts only that panel; a second call
        // closes the popup.
        if (_goUserInfoPopup.activeSelf)
        {
            ObjectUtils.SetActive(_goUserInfoPopup, false);
            return;
        }
        base.hide();
    }

    private void OnClickEvent(GameObject go)
    {
        // Dispatch is by object name, so renaming a button in the hierarchy silently disables its
        // case.
        switch (go.name)
        {
            #region AddFriends 탭
            case "btnSearch":
                RequestSearchFriend();
                break;
            #endregion
            #region 기타
            case "spBgFade":
                hide();
                break;
            #endregion
            #region RequestList 탭
            case "btnAcceptAll":
                string strMsgAcceptAll = Localize.Get("txt_ask_accept_all_request_friend");
                // The bulk action runs only if the player picks the positive answer; any other
                // choice does nothing.
                LobbyUIController.Inst.showYesNoQuestion(strMsgAcceptAll, delegate (QuestionBox.Select sel)
                {
                    if (sel == QuestionBox.Select.Positive)
                    {
                        RequestAcceptAll();
                    }
                });
                break;
            case "btnRefuseAll":
                string strMsgRefuseAll = Localize.Get("txt_ask_refuse_all_request_friend");
                // Same confirmation pattern as accept-all, but this path waits for the server
                // before changing the local list.
                LobbyUIController.Inst.showYesNoQuestion(strMsgRefuseAll, delegate (QuestionBox.Select sel)
                {
                    if (sel == QuestionBox.Select.Positive)
                    {
                        RequestRefuseAll();
                    }
                });
                break;
                #endregion
        }
    }

    /// <summary>
    /// DB에서 받아온 요청 리스트 중, 이미 친구로 등록된 ID를 리스트에서 1 Effort 제거 한다
    /// </summary>
    public void CheckOverlapData()
    {
        // Both lists are FriendMgr's own, so removals here change the shared request list
        // directly.
        List<NetFriendInfo_Game> listFriend = FriendMgr.PTR._lsFriendInfo;
        List<NetFriendRequestInfo> listRequestFriend = FriendMgr.PTR._lsFriendRequestInfo;
        for (int i = 0; i < listFriend.Count; i++)
        {
            for (int j = 0; j < listRequestFriend.Count; j++)
            {
                // This is a substring test: a friend named "Alice2" matches a request from
                // "Alice".
                if (listFriend[i]._Nick.Contains(listRequestFriend[j]._FriendNick))
                {
                    // Breaking right after RemoveAt avoids reading the shifted index, so at most
                    // one request is removed per friend.
                    listRequestFriend.RemoveAt(j);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 현재 친구 숫자를 출력한다. 친구수/MAX_FRIENDS_COUNT(명)
    /// </summary>
    public void PrintFriendsCount()
    {
        int iFriendsCount = FriendMgr.PTR._lsFriendInfo.Count;
        // For example, 37 friends display as "37/100"; the constant is used only for this label.
        _lbFriendsCnt.text = string.Format("{0}/{1}", iFriendsCount, MAX_FRIENDS_COUNT);

        // The gift-all button is hidden when there are no friends to gift.
        if (iFriendsCount <= 0)
        {
            _goAccountButton.SetActive(false);
        }
        else
        {
            _goAccountButton.SetActive(true);
        }
    }

    /// <summary>
    /// 프로퍼티들을 설정하여 UserInfoPopup 윈도우를 출력한다
    /// </summary>
    /// <param name="nickName">닉네임 설정</param>
    public void SetUserInfoPopup(
        int friendID, int iHeroTblId, string nickName,
        string finalAccessDay, bool isConnected,
        string speechBubble, bool isActiveButtons)
    {
        _iUserInfoPopup_FriendID = friendID;
        _srUserInfoPopup_NickName = nickName;
        // The icon comes from the hero table entry for the given ID; heroTbl is used without a
        // null check.
        HeroTbl heroTbl = HeroTblMgr.PTR.Find(iHeroTblId);
        _spUserInfoPopup_Icon.SetSpriteSet(heroTbl.srIcon);

        _lbUserInfoPopup_NickName.text = string.Format("{0}", nickName);
        _lbUserInfoPopup_FinalAccessDay.text = string.Format("{0}", finalAccessDay);
        _lbUserInfoPopup_SpeechBubble.text = string.Format("{0}", speechBubble);

        string srIsConnect;
        // Online and offline states get different localized text and different label colours.
        if (isConnected)
        {
            srIsConnect = Localize.Get("txt_is_connected_true");
            _lbUserInfoPopup_IsConnected.color = new Color32(11, 193, 75, 255);
        }
        else
        {
            srIsConnect = Localize.Get("txt_is_connected_false");
            _lbUserInfoPopup_IsConnected.color = new Color32(185, 196, 211, 255);
        }
        _lbUserInfoPopup_IsConnected.text = string.Format(srIsConnect);

        // The sound plays only when the panel goes from hidden to shown, so refreshing an open
        // panel is silent.
        if (false == _goUserInfoPopup.activeSelf)
        {
            SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
            ObjectUtils.SetActive(_goUserInfoPopup, true);
        }

        // Delete and chat buttons can be hidden, so the same panel also works as a view-only
        // profile.
        ObjectUtils.SetActive(_goUserInfoPopup_Buttons, isActiveButtons);
    }

    /// <summary>
    /// Handles the inner panel's fade, delete and chat buttons, routed by object name like the
    /// outer handler.
    /// </summary>
    private void OnClickEvent_UserInfoPopup(GameObject go)
    {
        switch (go.name)
        {
            case "spBgFade":
                SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
                ObjectUtils.SetActive(_goUserInfoPopup, false);
                break;
            case "btnDelete":
                SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
                ObjectUtils.SetActive(_goUserInfoPopup, false);
                // The removal is sent with no callback, and the panel closes before it goes out.
                NetworkMain.Instance.Friend_RequestFriendRmove(_iUserInfoPopup_FriendID);
                break;
            case "btnChatting":
                // The panel is deactivated first so that hide() below skips its panel-only branch
                // and closes the whole popup.
                ObjectUtils.SetActive(_goUserInfoPopup, false);

                LobbyUIController.Inst.ShowChattingPopup(null);
                // Sets the stored nickname as the whisper target in the chat popup that was just
                // opened.
                ChatMgr.PTR._pChattingPopup.SetWisper(_srUserInfoPopup_NickName);

                hide();
                break;
        }
    }

    /// <summary>
    /// Each tab rebuilds its content only when it differs from _eSelectedTab, so clicking the
    /// current tab only plays the sound.
    /// </summary>
    private void OnClickEvent_Tab(GameObject go)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        switch (go.name)
        {
            #region account friends Tab
            case "tabAccountFriends":
                if (_eSelectedTab != eSELECTED_TAB.ACCOUNT_FRIEND)
                {
                    _eSelectedTab = eSELECTED_TAB.ACCOUNT_FRIEND;
                    UpdateAccountFriend();
                }
                break;
            #endregion
            #region sns friends Tab
            case "tabSnsFriends":
                // SOCIAL_FRIEND is never assigned, so this branch always runs: it shows a notice
                // and switches back to the account tab.
                if (_eSelectedTab != eSELECTED_TAB.SOCIAL_FRIEND)
                {
                    string msgTemp = Localize.Get("msg_notice_preparing");
                    LobbyUIController.Inst.showMsgWithBtn(msgTemp, null);

                    // The toggle is moved back by hand so the highlighted tab matches the reverted
                    // _eSelectedTab.
                    _tgTabs[0].value = true;
                    _eSelectedTab = eSELECTED_TAB.ACCOUNT_FRIEND;
                    UpdateAccountFriend();
                }
                break;
            #endregion
            #region add friends Tab
            case "tabAddFriends":
                if (_eSelectedTab != eSELECTED_TAB.ADD_FRIEND)
                {
                    _eSelectedTab = eSELECTED_TAB.ADD_FRIEND;
                    UpdateAddFriends();
                }
                break;
            #endregion
            #region request list Tab
            case "tabRequestList":
                if (_eSelectedTab != eSELECTED_TAB.REQUEST_FRIEND)
                {
                    // Switching to this tab refreshes the request list from FriendMgr without any
                    // server request.
                    _eSelectedTab = eSELECTED_TAB.REQUEST_FRIEND;
                    UpdateRequestList();
                }
                break;
                #endregion
        }
    }
}
