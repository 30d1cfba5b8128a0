using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// One row of the friend list, reused by the scroll view for friends, incoming requests and
/// recommendations. Clicks are routed by GameObject name, so the prefab's object names must match
/// the strings in OnClickEvent.
/// </summary>
public class FriendsPopupListItem : UIReuseScrollViewCell
{
    private NetFriendInfo_Game  					_pFriendInfo;
    private NetFriendRequestInfo 					_pFriendRequestInfo;
    private NetFriendInfo_Game 						_pRecommendFriendInfo;

    private int                                     _iServerId;
    private string                                  _srNickName;
    private string 									_srGreetings;
    private int 									_iAccountLv;
    private byte 									_byRepHeroTableID;
    private int 									_iBattlePoint;
    private string 									_srFinalAccessday;
    private UISprite 								_spIcon;
    private UILabel 								_lbLevel;
    private UILabel 								_lbNickName;
    private UILabel 								_lbBattlePoint;
    private GameObject 								_btnSendGift;
    private GameObject 								_btnInvite;
    private GameObject 								_btnRequest;
    private GameObject 								_btnAccept;
    private GameObject 								_btnRefuse;
    private GameObject								_btnWhisper;
    private string 									_srMsg1;
    private string 									_srMsg2;
    private bool 									_bIsConnected;

    private System.Action<List<int>> 				_cbSendGift;
    private System.Action 							_cbInvite;
    private System.Action<string>					_cbRequest;
    private System.Action<int>						_cbAccept;							
    private System.Action<int>						_cbRefuse;
    private System.Action                           _cbWhisper;

    /// <summary>
    /// Runs at the start of every SetType call so the fields exist before SetData writes the
    /// labels. Handlers are assigned with =, so repeated calls replace the listener instead of
    /// stacking it.
    /// </summary>
    private void Load()
    {
        _spIcon = Utils.GetGameObject(gameObject, "spIcon").GetComponent<UISprite>();
        _lbLevel = Utils.GetGameObject(gameObject, "lbLevel").GetComponent<UILabel>();
        _lbNickName = Utils.GetGameObject(gameObject, "lbNickName").GetComponent<UILabel>();
        _lbBattlePoint = Utils.GetGameObject(gameObject, "lbBattlePoint").GetComponent<UILabel>();
        _btnSendGift = Utils.GetGameObject(gameObject, "Buttons/btnSendGift");
        _btnInvite = Utils.GetGameObject(gameObject, "Buttons/btnInvite");
        _btnRequest = Utils.GetGameObject(gameObject, "Buttons/btnRequest");
        _btnAccept = Utils.GetGameObject(gameObject, "Buttons/btnAccept");
        _btnRefuse = Utils.GetGameObject(gameObject, "Buttons/btnRefuse");
        _btnWhisper = Utils.GetGameObject(gameObject, "Buttons/btnWhisper");

        UIEventListener.Get(_btnSendGift).onClick = OnClickEvent;
        UIEventListener.Get(_btnInvite).onClick = OnClickEvent;
        UIEventListener.Get(_btnRequest).onClick = OnClickEvent;
        UIEventListener.Get(_btnAccept).onClick = OnClickEvent;
        UIEventListener.Get(_btnRefuse).onClick = OnClickEvent;
        UIEventListener.Get(_btnWhisper).onClick = OnClickEvent;
        UIEventListener.Get(_spIcon.gameObject).onClick = OnClickEvent;
    }

    /// <summary>
    /// The first non-null info decides the row type, in the order friend, request, recommendation.
    /// Data of another type, or with all three null, leaves the row unchanged.
    /// </summary>
    public override void UpdateData(IReuseCellData CellData)
    {
        ReuseFriendData pReuseFriendData = CellData as ReuseFriendData;
        if (pReuseFriendData == null)
            return;

        if (pReuseFriendData.m_pNetFriendInfo != null)
        {
            SetTypeAccountFriend(pReuseFriendData.m_pNetFriendInfo, pReuseFriendData.m_cbSendGift);
        }
        else if (pReuseFriendData.m_pNetFriendRequestInfo != null)
        {
            SetTypeAcceptRefuse(pReuseFriendData.m_pNetFriendRequestInfo, pReuseFriendData.m_cbAccept, pReuseFriendData.m_cbRefuse);
        }
        else if (pReuseFriendData.m_pNetRecommnedFriendInfo != null)
        {
            SetTypeRequest(pReuseFriendData.m_pNetRecommnedFriendInfo, pReuseFriendData.m_cbRequest);
        }
    }

    private void OnClickEvent(GameObject go)
    {
        switch (go.name)
        {
            case "btnSendGift":
                break;
            case "btnInvite":
                _cbInvite();
                break; 
            case "btnRequest":
                // The YES callbacks read the fields when the answer arrives, not when the box
                // opens.
                LobbyUIController.Inst.showYesNoQuestion(_srMsg1, (QuestionBox.Select sel) =>
                {
                    if (sel == QuestionBox.Select.Positive)
                    {
                        _cbRequest(_srNickName);
                    }
                });
                break;
            case "btnAccept":
                LobbyUIController.Inst.showYesNoQuestion(_srMsg1, (QuestionBox.Select sel) =>
                {
                    if (sel == QuestionBox.Select.Positive)
                    {
                        _cbAccept(_pFriendRequestInfo._Index);
                    }
                });
                break;
            case "btnRefuse":
                LobbyUIController.Inst.showYesNoQuestion(_srMsg2, (QuestionBox.Select sel) =>
                {
                    if (sel == QuestionBox.Select.Positive)
                    {
                        _cbRefuse(_pFriendRequestInfo._Index);
                    }
                });
                break;
            case "btnWhisper":
                _cbWhisper();
                break;
            case "spIcon":
                ShowUserInfoPopup();
                break;
        }
    }

    /// <summary>
    /// Row for a recommended player. A confirmed request passes the nickname to cb.
    /// </summary>
    public void SetTypeRequest(NetFriendInfo_Game info, System.Action<string> cb)
    {
        Load();

        _pRecommendFriendInfo = info;
        SetData(info);

        _cbRequest = cb;
        _btnRequest.SetActive(true);

        // The prompt must be built after SetData, because SetData fills _srNickName.
        string srFormat = Localize.Get("txt_ask_send_request_friend");
        _srMsg1 = string.Format(srFormat, _srNickName);
    }

    /// <summary>
    /// Row for an incoming request. Accept and refuse each ask first, then pass the request's
    /// _Index.
    /// </summary>
    public void SetTypeAcceptRefuse(NetFriendRequestInfo info, System.Action<int> cb, System.Action<int> cb2)
    {
        Load();

        _pFriendRequestInfo = info;
        SetData(info);

        _cbAccept = cb;
        _cbRefuse = cb2;
        _btnAccept.SetActive(true);
        _btnRefuse.SetActive(true);

        string srFormat = Localize.Get("txt_ask_accept_request_friend");
        _srMsg1 = string.Format(srFormat, _srNickName);

        srFormat = Localize.Get("txt_ask_refuse_request_friend");
        _srMsg2 = string.Format(srFormat, _srNickName);
    }

    public void SetTypeAccountFriend(NetFriendInfo_Game info, System.Action<List<int>> cb)
    {
        Load();

        _pFriendInfo = info;
        SetData(info);

        _cbSendGift = cb;
        _btnSendGift.SetActive(true);

        string srFormat = Localize.Get("txt_ask_send_social_point");
        _srMsg1 = string.Format(srFormat, _srNickName);
    }

    /// <summary>
    /// Refreshes the row from FriendMgr's current copy, looked up by nickname, before opening the
    /// profile popup. The checks run in the same priority as UpdateData, and only the friend branch
    /// passes isMyInfo as true.
    /// </summary>
    private void ShowUserInfoPopup()
    {	
		bool isMyInfo = false;
        if (_pFriendInfo != null)
        {
            NetFriendInfo_Game pFriendInfo = FriendMgr.PTR.FindFriendInfo(_pFriendInfo._Nick);
            SetData(pFriendInfo);
            isMyInfo = true;
        }
        else if (_pFriendRequestInfo != null)
        {
            NetFriendRequestInfo pFriendRequestInfo = FriendMgr.PTR.FindFriendRequestInfo(_pFriendRequestInfo._FriendNick);
            SetData(pFriendRequestInfo);
            isMyInfo = false;
        }
        else
        {
            NetFriendInfo_Game pRecommendFriendInfo = FriendMgr.PTR.FindRecommendFriendInfo(_pRecommendFriendInfo._Nick);
            SetData(pRecommendFriendInfo);
            isMyInfo = false;
        }

        // Only an exactly empty greeting gets the localized default. A null greeting is passed on
        // as it is.
        if (_srGreetings == string.Empty)
            _srGreetings = Localize.Get("txt_greeting");

        FriendMgr.PTR._pFriendsPopup.SetUserInfoPopup(_iServerId, _byRepHeroTableID, _srNickName, _srFinalAccessday, _bIsConnected, _srGreetings, isMyInfo);
    }

    private void SetData(NetFriendInfo_Game info)
    {
        _iServerId = info._ServerID;
        _srNickName = info._Nick;
        _srGreetings = info._Greetings;
        _iAccountLv = info._AccountLv;
        _byRepHeroTableID = info._RepHeroTblID;
        _iBattlePoint = info._Atk;
        _bIsConnected = info._Connect;

        // The localized pattern gets year, month, day, hour and minute as {0} to {4}.
        string srFinalAccessday = Localize.Get("txt_date_y_m_d_h_m");
        _srFinalAccessday = string.Format(srFinalAccessday, info._Year, info._Month, info._Day, info._Hour, info._Minute);

        _lbLevel.text = string.Format("LV.{0}", info._AccountLv);
        _lbNickName.text = string.Format("{0}", _srNickName);
        // _Atk is assigned to an int without a cast, so it is integral. "{0:0}" prints it with no
        // group separators, e.g. 12345 shows as "12345".
        _lbBattlePoint.text = string.Format("{0:0}", info._Atk);

        HeroTbl pHeroTbl = HeroTblMgr.PTR.Find(_byRepHeroTableID);
        _spIcon.SetSpriteSet(pHeroTbl.srIcon);
    }

    private void SetData(NetFriendRequestInfo info)
    {
        _iServerId = info._Index;
        _srNickName = info._FriendNick;
        _srGreetings = info._Greetings;
        _iAccountLv = info._AccountLevel;
        _byRepHeroTableID = info._RepHeroTableID;
        _iBattlePoint = info._Atk;

        string srFinalAccessday = Localize.Get("txt_date_y_m_d_h_m");
        _srFinalAccessday = string.Format(srFinalAccessday, info._Year, info._Month, info._Day, info._Hour, info._Minute);

        _lbLevel.text = string.Format("LV.{0}", _iAccountLv);
        _lbNickName.text = string.Format("{0}", _srNickName);
        _lbBattlePoint.text = string.Format("{0:0}", _iBattlePoint);

        HeroTbl pHeroTbl = HeroTblMgr.PTR.Find(_byRepHeroTableID);
        _spIcon.SetSpriteSet(pHeroTbl.srIcon);
    }
}
