/*
 * Shows the mailbox as a reusable grid built from PostMgr's post list and handles bulk claiming.
 * Each cell receives ReceiveContentsOk as its callback, so any single claim rebuilds the whole
 * list and refreshes the count label and the take-all button's dimmed state. The take-all button
 * sends one request. Its reply holds a record count followed by that many post records, each
 * applied silently to InfoMgr by UnpackingPostPacket, and then one completion message is shown.
 * TakeAll and cbReceivePost instead claim posts one at a time, coordinated through the _isSendOk
 * flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameEnum;
using Nettention.Proud;
using System;
using Epic;
using Marshaler = Nettention.Proud.Marshaler;

public class PostPanelNew : BaseUI
{
    /// <summary>
    /// Pause in seconds between consecutive single claims in TakeAll.
    /// </summary>
    const float				_fAllTakePostDelayTime = 0.3f;
    List<PostListItem>      _lsItems            = new List<PostListItem>();

    GameObject              _goListItem;
    UILabel                 _lbPostCount;
    /// <summary>
    /// Set by either reply callback. TakeAll polls it every frame to learn that the current request
    /// was answered, then clears it.
    /// </summary>
    bool                    _isSendOk;
    /// <summary>
    /// Server ID of the post TakeAll is currently claiming; the expiry branches of both callbacks
    /// remove it.
    /// </summary>
    int                     _iPostServerId;
    GameObject              _goDimBtnTakeAll;

    UIReuseScrollView       _svReuseScrollView;
    UIReuseGrid             _gdReuseGrid;

    protected override void onCreate()
    {
        base.onCreate();

        _goListItem         = Utils.GetGameObject(gameObject, "Child/PostListItem");
        _lbPostCount        = Utils.GetGameObject(gameObject, "lbPostCnt").GetComponent<UILabel>();

        _svReuseScrollView  = Utils.GetGameObject(gameObject, "ReuseScrollView").GetComponent<UIReuseScrollView>();
        _gdReuseGrid        = Utils.GetGameObject(gameObject, "ReuseScrollView/ReuseGrid").GetComponent<UIReuseGrid>();


        GameObject obj      = Utils.GetGameObject(gameObject, "Base/spFadeBg");
        UIEventListener.Get(obj).onJJClick = onJJSoundClick;

        obj                 = Utils.GetGameObject(gameObject, "btnTakeAll");
        UIEventListener.Get(obj).onJJClick = onJJSoundClick;

        // Dim overlay on the take-all button, shown while the mailbox is empty.
        _goDimBtnTakeAll    = Utils.GetGameObject(gameObject, "btnTakeAll/spDim");
    }

    public override void show()
    {
        base.show();
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        _svReuseScrollView.ResetPosition();

        MakePostList();
        _lbPostCount.text   = string.Format("{0}", PostMgr.PTR._lsPostData.Count);

        CheckTakeAllButtonActiveState();
    }

    public override void hide()
    {
        base.hide();
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    void MakePostList()
    {
        List<NetPostData> lsPostData    = PostMgr.PTR._lsPostData;

        // Sorts PostMgr's own list in place by descending server ID, so IDs 3, 7, 5 become 7, 5,
        // 3, and grid index i follows that order.
        lsPostData.Sort((NetPostData a, NetPostData b) => { return b._ServerID.CompareTo(a._ServerID); });

        _lsItems.Clear();

        for (int i = 0; i < lsPostData.Count; i++)
        {
            // Each cell carries its list index, the post and the rebuild callback; cells are bound
            // later by UpdateAllCellData.
            ItemCellData cData          = new ItemCellData();
            cData.Index                 = i;
            cData.m_pNetPostData        = lsPostData[i];
            cData.m_cbReseivePost       = ReceiveContentsOk;
            _gdReuseGrid.AddItem(cData);
        }
        _gdReuseGrid.UpdateAllCellData();
    }

    void ReceiveContentsOk()
    {
        // Started by method name, so the rebuild runs as a coroutine spread over several frames.
        StartCoroutine("ReMakePostList");
    }

    IEnumerator ReMakePostList()
    {
        // Each yield waits one frame, so clearing, showing the loading overlay, rebuilding and
        // hiding the overlay happen on separate frames.
        _gdReuseGrid.ClearItem(true);
        
        yield return null;

        LobbyUIController.Inst.mLoading.show();

        yield return null;
        
        MakePostList();

        yield return null;

        LobbyUIController.Inst.mLoading.hide();

        // The count and button state are refreshed only after the rebuild, from PostMgr's current
        // list.
        _lbPostCount.text   = string.Format("{0}", PostMgr.PTR._lsPostData.Count);
        CheckTakeAllButtonActiveState();
    }
    
    void CheckTakeAllButtonActiveState()
    {
        // A count of zero or less dims the button.
        if (PostMgr.PTR._lsPostData.Count <= 0)
        {
            ObjectUtils.SetActive(_goDimBtnTakeAll, true);
        }
        else
        {
            ObjectUtils.SetActive(_goDimBtnTakeAll, false);
        }
    }

    public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
    {
        base.onJJSoundClick(go, UISound);
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        switch (go.name)
        {
            case "spFadeBg":
                // Grid items are cleared before hiding, so the next show adds cells to an empty
                // grid.
                _gdReuseGrid.ClearItem(false);
                hide();
                break;

            case "btnTakeAll":
                RequestAllReceivePost();
                break;
        }
    }
    // 티켓아이템 유무체크
    bool CheckTikketItems(NetPostData data)
    {
        // Only item posts (type 1) with content IDs 77 to 91 return false, which makes TakeAll
        // skip them; every other post is claimed.
        if (data._ContentsType == 1)
        {
            if ((data._ContentsID >= 77 && data._ContentsID <= 81) || (data._ContentsID >= 82 && data._ContentsID <= 86) ||
                (data._ContentsID >= 87 && data._ContentsID <= 91))
            {
                return false;
            }
            else
                return true;
        }
        else
            return true;
    }
    IEnumerator TakeAll()
    {
        LobbyUIController.Inst.mLoading.show();

        List<NetPostData> lsPostData = PostMgr.PTR._lsPostData;
        // Posts are claimed one at a time. The loop sends a request and waits each frame until
        // cbReceivePost sets _isSendOk. It then clears the flag and pauses before the next post.
        for (int i = 0; i < lsPostData.Count; i++)
        {
            if (CheckTikketItems(lsPostData[i]) == false)
                continue;

            _iPostServerId = lsPostData[i]._ServerID;
            NetworkMain.Instance.RequestReceivePost(_iPostServerId, cbReceivePost);
            while (_isSendOk == false)
            {
                yield return null;
            }
            _isSendOk = false;
            yield return new WaitForSeconds(_fAllTakePostDelayTime);
        }

        yield return null;
        ReceiveContentsOk();

        LobbyUIController.Inst.mLoading.hide();
        string msg = Localize.Get("msg_receive_all_complete");
        LobbyUIController.Inst.showMsgWithBtn(msg);
    }
    void cbReceivePost(int result, ByteArray Packet)
    {
        // Set before any result check, so TakeAll resumes even when the claim fails.
        _isSendOk = true;

        // 우편기한 없음
        if (result == (int)eSE_TYPE.eSE_ReceivePostFailed_Expired)
        {
            // Expired posts are removed here without any message.
            PostMgr.PTR.RemovePost(_iPostServerId);
            return;
        }

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            return;
        }

        Message cPacket = new Message(Packet);

        UnpackingPostPacket(cPacket);

    }

    void RequestAllReceivePost()
    {
        LobbyUIController.Inst.mLoading.show();
        // A single request claims every post; the overlay is hidden in CbResultAllReceivePost.
        NetworkMain.Instance.RequestAllReceivePost(CbResultAllReceivePost);
    }

    void CbResultAllReceivePost(int result, ByteArray Packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("CbResultAllReceivePost result : " + result);

        // Also sets _isSendOk, the same flag that the one-at-a-time path waits on.
        _isSendOk = true;

        if (result == (int)eSE_TYPE.eSE_ReceivePostFailed_Expired)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg);
            PostMgr.PTR.RemovePost(_iPostServerId);
            return;
        }


        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg);
            return;
        }

        Message cPacket = new Message(Packet);

        int Count;
        // A record count comes first, then that many post records read back to back from the same
        // packet. Each UnpackingPostPacket call must consume exactly one record.
        Marshaler.Read(cPacket, out Count);

        for (int i = 0; i < Count; i++)
        {
            UnpackingPostPacket(cPacket);
        }

        // The list is rebuilt once, after all records are applied, and then one completion message
        // is shown.
        ReceiveContentsOk();

        string strText = Localize.Get("msg_receive_all_complete");
        LobbyUIController.Inst.showMsgWithBtn(strText);
    }

    void UnpackingPostPacket(Message cPacket)
    {
        byte bContentsType;
        // Each record has a content-type byte, then type-specific fields, then the post's server
        // ID last, which removes that post from PostMgr. No reward popup is shown for any type.
        Marshaler.Read(cPacket, out bContentsType);

        // 아이템 타입
        if (bContentsType == (int)ePostContents.eItem)
        {
            byte bIsExist;
            Marshaler.Read(cPacket, out bIsExist);

            // 기본 형식
            if (bIsExist == 1)
            {
                ItemInfo pInfo;
                Epic.Marshaler.Read(cPacket, out pInfo);

                int asksCount           = 0;
                ItemInfo itemInfo       = InfoMgr.PTR.GetItemInfoFromServerId(pInfo.iServerId);

                if (itemInfo != null)
                {
                    asksCount           = itemInfo.iCount;
                }

                AddReceiveItem(pInfo);
            }
            else
            {
                return;
            }
        }



        // 상자 타입
        if (bContentsType == (int)ePostContents.eBox)
        {
            byte bItemType;
            // A box record here holds one item-type byte. Type 1 is followed by a table ID and an
            // item record, and only the item record is applied.
            Marshaler.Read(cPacket, out bItemType);

            // 아이템 형식
            if (bItemType == 1)
            {
                int postBoxItemTablieId;
                Marshaler.Read(cPacket, out postBoxItemTablieId);

                ItemInfo pInfo;
                Epic.Marshaler.Read(cPacket, out pInfo);

                AddReceiveItem(pInfo);
            }

            else if (bItemType == (int)ePostItembox.eItemOther)
            {
                byte bResult;
                Marshaler.Read(cPacket, out bResult);

                if (bResult == (int)ePostItembox.eItem)
                {
                    ItemInfo pInfo;
                    Epic.Marshaler.Read(cPacket, out pInfo);

                    AddReceiveItem(pInfo);

                    ItemInfo pInfoOther;
                    Epic.Marshaler.Read(cPacket, out pInfoOther);

                    // 아이템 타입 OTHER
                    AddReceiveItem(pInfoOther);
                }
                // 용병으로 받은 형식
                else if (bResult == (int)ePostItembox.eMerc)
                {
                    MercenaryInfo pMercInfo;

                    Epic.Marshaler.Read(cPacket, out pMercInfo);

                    InfoMgr.PTR.AddMercenaryInfo(pMercInfo);
                    // The mercenary is also appended to InfoMgr's new-mercenary list.
                    InfoMgr.PTR._lsNewAddMercList.Add(pMercInfo);
                }
            }
        }

        // 젬을 받는다.
        else if (bContentsType == (int)ePostContents.eGem)
        {
            int iCashAmount;
            int asksCashAmount = 0;

            Marshaler.Read(cPacket, out iCashAmount);
            asksCashAmount                  = InfoMgr.PTR._kAccountInfo.iCash;
            // Gem, gold and stamina values are the server's new totals and replace the account
            // fields directly, after which the top bar is redrawn.
            InfoMgr.PTR._kAccountInfo.iCash = iCashAmount;
            InfoMgr.PTR.UpdateTopbar();
        }
        // 골드를 받는다.
        else if (bContentsType == (int)ePostContents.eGold)
        {
            int iGoldAmount;
            int asksGoldAmount              = 0;

            Marshaler.Read(cPacket, out iGoldAmount);
            asksGoldAmount                  = InfoMgr.PTR._kAccountInfo.iGold;
            InfoMgr.PTR._kAccountInfo.iGold = iGoldAmount;
            InfoMgr.PTR.UpdateTopbar();
        }
        // 스테미너를 받는다.
        else if (bContentsType == (int)ePostContents.eStamina)
        {
            int iStaminaAmount;
            int asksStaminaAmount           = 0;

            Marshaler.Read(cPacket, out iStaminaAmount);
            asksStaminaAmount = InfoMgr.PTR._kAccountInfo.iStamina;
            InfoMgr.PTR._kAccountInfo.iStamina = iStaminaAmount;

            int iReceiveTime;
            Marshaler.Read(cPacket, out iReceiveTime);

            // The stamina record also carries the recovery time, which is copied into the shared
            // Timer.
            Timer.PTR._iStaminaRecoveryTime = iReceiveTime;
            InfoMgr.PTR.UpdateTopbar();
        }
        int iPostServerID;
        // Read after every content branch, so the next record in a bulk reply starts at the right
        // position.
        Marshaler.Read(cPacket, out iPostServerID);
        PostMgr.PTR.RemovePost(iPostServerID);
    }

    void AddReceiveItem(ItemInfo info)
    {
        // Unknown server IDs are added, known ones take the server's count as their total, and
        // both are flagged as new before the lobby alarm is rechecked.
        ItemInfo itemInfo   = InfoMgr.PTR.GetItemInfoFromServerId(info.iServerId);

        if (itemInfo == null)
        {
            InfoMgr.PTR.AddItemInfo(info);
            InfoMgr.PTR.AddNewItemInfo(info);
        }
        else
        {
            itemInfo.iCount = info.iCount;
            InfoMgr.PTR.AddNewItemInfo(itemInfo);
        }

        LobbyUIController.Inst.CheckMainLobbyAlarm();

    }
}
