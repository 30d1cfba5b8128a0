/*
 * Shows one mail post as a reusable scroll-view row and claims its attachment. Cell data from the
 * grid supplies the post and a refresh callback. SetDataSet fills in the sender, message, received
 * and expiry times, and an icon slot chosen by content type. SetContentsSlot also records the
 * table row that later labels gem and gold rewards. Pressing the take button checks for inventory
 * room, shows the loading overlay and sends a receive request. cbReceivePost then reads the server
 * packet field by field, writes the new totals into InfoMgr, shows a reward popup with the gained
 * amount, removes the post from PostMgr and lets the callback rebuild the list.
 */
using UnityEngine;
using GameEnum;
using Nettention.Proud;
using System;
using Epic;
using Marshaler = Nettention.Proud.Marshaler;

public class PostListItem : UIReuseScrollViewCell
{
    /// <summary>
    /// The post this row currently shows; it is reassigned whenever the reused cell is bound to
    /// another post.
    /// </summary>
    public NetPostData      _pPostData;

    ItemSlot                _pItemSlot;
    UILabel                 _lbFromName;
    UILabel                 _lbMsg;
    UILabel                 _lbTime;
    /// <summary>
    /// Table row picked in SetContentsSlot. The gem and gold branches of cbReceivePost read its
    /// i_id for the reward popup, so it must be set before a claim is answered.
    /// </summary>
    ItemTbl                 _pItemTbl;
    MercenaryTbl            _pMercTbl;
    int                     _iItemAmount;
    bool                    _bIsLoaded;
    /// <summary>
    /// Refresh callback from the panel. It is invoked after a reward popup is dismissed or after an
    /// expired post's message is acknowledged.
    /// </summary>
    Action                  _cbReseiveContents;

    void Load()
    {
        // Child lookups run only once per cell, because the same cell is rebound to many posts as
        // the list scrolls.
        if (_bIsLoaded)
            return;

        _bIsLoaded          = true;

        Transform mTr       = Utils.GetGameObject(gameObject, "ItemSlotPivot").transform;
        _pItemSlot          = ItemSlot.GetObject(mTr, 0.4f);
        _pItemSlot.SetDepth(10);
        _lbFromName         = Utils.GetGameObject(gameObject, "lbFrom").GetComponent<UILabel>();
        _lbMsg              = Utils.GetGameObject(gameObject, "lbMsg").GetComponent<UILabel>();
        _lbTime             = Utils.GetGameObject(gameObject, "lbTime").GetComponent<UILabel>();

        GameObject obj      = Utils.GetGameObject(gameObject, "btnTakeReward");
        UIEventListener.Get(obj).onClick = onClickEvent;
    }

    public override void UpdateData(IReuseCellData CellData)
    {
        ItemCellData cData = CellData as ItemCellData;
        // Cell data of any other type is ignored, and the row keeps its previous contents.
        if (cData == null)
            return;
        SetDataSet(cData.m_pNetPostData);
        // Assigned after SetDataSet runs, so the cell data's callback replaces anything set there.
        _cbReseiveContents = cData.m_cbReseivePost;
    }

    public void SetDataSet(NetPostData data, Action cb = null)
    {
        Load();

        _pPostData          = data;

        if (cb != null)
            _cbReseiveContents = cb;

        _lbFromName.text    = string.Format("From.{0}", data._Sender);

        // Template ID 0 means the server-sent text is shown as is; any other ID is resolved to a
        // localized template string.
        if (data._PostTempleteID == 0)
        {
            _lbMsg.text = string.Format("{0}", data._StrMessage);
        }
        else
        {
            string postStr = null;
            StringMgr.PTR.GetPostStrNewDescStr(data._PostTempleteID, out postStr);
            _lbMsg.text = postStr;
        }

        int year    = data._ReceiveYear;
        int month   = data._ReceiveMonth;
        int day     = data._ReceiveDay;
        int hour    = data._ReceiveHour;
        // The localized format takes year, month, day and hour as arguments 0 to 3 and is reused
        // for both ends of the time range.
        string format = Localize.Get("txt_date_y_m_d_h");
        string start = string.Format(format, year, month, day, hour);

        year    = data._ExpireYear;
        month   = data._ExpireMonth;
        day     = data._ExpireDay;
        hour    = data._ExpireHour;
        string end;
        // This fixed expiry timestamp marks a post that never expires, so the infinity text is
        // shown instead of a date.
        if(year == 2000 && month == 1 && day == 1 && hour == 0)
        {
            string strKey = Localize.Get("post_widget_infinity");
            end = strKey;
        }
        else
            end = string.Format(format, year, month, day, hour);
        _lbTime.text = string.Format("{0} - {1}", start, end);
        SetContentsSlot(data);
    }

    void SetContentsSlot(NetPostData data)
    {
        // Content types 1 to 4 decide what the slot shows; any other type leaves the slot
        // untouched. Cases 3 and 4 ignore _ContentsID and load fixed table rows instead.
        switch (data._ContentsType)
		{
            case 1: // 아이템
                _pItemTbl	= ItemTblMgr.PTR.Find(data._ContentsID);
                // A missing table row returns without touching the slot or _iItemAmount.
                if (_pItemTbl == null)
                    return;
                _pItemSlot.SetSlotItem(_pItemTbl.i_id, data._Amount);
                _iItemAmount= data._Amount;
			break;

            case 2: // 용병
                _pMercTbl	    = MercenaryTblMgr.PTR.Find(data._ContentsID);
                if (_pMercTbl == null)
                    return;
                _pItemSlot.SetSlotMercenary(_pMercTbl.i_id, 0, 1);
                _iItemAmount    = data._Amount;
			break;

            case 3: // 젬
                _pItemTbl       = ItemTblMgr.PTR.Find(67);
                if (_pItemTbl == null)
                    return;
                _pItemSlot.SetSlotItem(_pItemTbl.i_id, data._Amount);
                _iItemAmount    = data._Amount;
			break;
            case 4: // 골드

                _pItemTbl       = ItemTblMgr.PTR.Find(66);
                if (_pItemTbl == null)
                    return;
                _pItemSlot.SetSlotItem(_pItemTbl.i_id, data._Amount);
                _iItemAmount    = data._Amount;
			break;
        }
    }
    void onClickEvent(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnTakeReward":
                TackContents();
            break;
        }
    }
    void TackContents()
    {
        // The pre-check runs before the loading overlay appears, so a refused claim never shows
        // it.
        bool bIsCheckServer = CheckPossibleRequestServer();

        if (bIsCheckServer == false)
            return;

        // The overlay stays up until cbReceivePost hides it when the server answers.
        LobbyUIController.Inst.mLoading.show();
        // 보상요청
        NetworkMain.Instance.RequestReceivePost(_pPostData._ServerID, cbReceivePost);
    }
    void cbReceivePost(int result, ByteArray Packet)
	{
        // Hidden first, so every outcome, errors included, clears the overlay.
        LobbyUIController.Inst.mLoading.hide();

        // 우편기한 없음
        if (result == (int)eSE_TYPE.eSE_ReceivePostFailed_Expired)
        {
            // An expired post is dropped locally. cbPost runs when the message's button is pressed
            // and then calls the refresh callback.
            PostMgr.PTR.RemovePost(_pPostData._ServerID);
            string msg = Localize.Get("txt_expiration_date");
            LobbyUIController.Inst.showMsgWithBtn(msg, cbPost);
            return;
        }

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            // Any other failure code is shown through the localized text keyed by the enum
            // member's name.
            string msg = Localize.Get( ((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsg(msg, true);
            return;
        }

        // The packet is read strictly in order: a content-type byte, then the fields for that
        // type, then the post's server ID at the end. Each branch must therefore read exactly its
        // own fields.
        Message cPacket	    = new Message(Packet);
        byte bContentsType;
        Marshaler.Read(cPacket, out bContentsType);

        if (bContentsType == (int)ePostContents.eItem)
		{
            byte bIsExist;
            Marshaler.Read(cPacket, out bIsExist);

            // Form 1 is a single item record. Form 2 is followed by a type byte that chooses
            // between an item and a mercenary.
            if (bIsExist == 1)
            {
                ItemInfo pInfo;
                Epic.Marshaler.Read(cPacket, out pInfo);

                int asksCount = 0;
                // The held count is captured before AddReceiveItem overwrites it with the server's
                // total, so the popup shows only the gain. Holding 5 and receiving a record with
                // count 8 shows 3; an item not yet held shows the full 8.
                ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(pInfo.iServerId);

                if (itemInfo != null)
                {
                    asksCount = itemInfo.iCount;
                }

                AddReceiveItem(pInfo);

                LobbyUIController.Inst.DisplayRewardItem(pInfo.iTableID, pInfo.iCount - asksCount, _cbReseiveContents);
            }

            else if (bIsExist == 2)
            {
                byte bType;
                Marshaler.Read(cPacket, out bType);

                if (bType == (int)ePostItembox.eItem)
                {
                    ItemInfo pInfo;
                    Epic.Marshaler.Read(cPacket, out pInfo);

                    InfoMgr.PTR.AddItemInfo(pInfo);
                    InfoMgr.PTR.AddNewItemInfo(pInfo);
                    LobbyUIController.Inst.CheckMainLobbyAlarm();
                    LobbyUIController.Inst.showBuyOnePopup(pInfo.iTableID, (GameObject go) =>
                    {
                        _cbReseiveContents();
                    });
                }
                else if (bType == (int)ePostItembox.eMerc)
                {
                    int bResult;
                    MercenaryInfo pMercInfo;

                    // An int precedes the mercenary record and must be read to reach it.
                    Marshaler.Read(cPacket, out bResult);
                    Epic.Marshaler.Read(cPacket, out pMercInfo);

                    InfoMgr.PTR.AddMercenaryInfo(pMercInfo);
                    LobbyUIController.Inst.CheckMainLobbyAlarm();
                    MercenaryTbl pMercTbl   = MercenaryTblMgr.PTR.Find(pMercInfo.iTableId);
                    LobbyUIController.Inst.showGachaOneViewMercenary(pMercTbl, _cbReseiveContents);
                }
                
            }
		}

        else if (bContentsType == (int)ePostContents.eBox)
		{
            byte bPostBoxListCount;
            // A byte count follows, then that many entries, each starting with an int item type.
            Marshaler.Read(cPacket, out bPostBoxListCount);

            for (int i = 0; i < bPostBoxListCount; i++)
            {
                int bItemType;
                int asksCount = 0;

                Marshaler.Read(cPacket, out bItemType);
                if (bItemType == (int)ePostItembox.eItem)
                {
                    int postBoxItemTablieId;
                    // The table ID is read even when its row is missing. AddReceiveItem still
                    // records the item, and only the popup is skipped through continue.
                    Marshaler.Read(cPacket, out postBoxItemTablieId);
                    
                    ItemTbl tbInfo  = ItemTblMgr.PTR.Find(postBoxItemTablieId);

                    ItemInfo pInfo;
                    Epic.Marshaler.Read(cPacket, out pInfo);

                    ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(pInfo.iServerId);
                    if (itemInfo != null)
                    {
                        asksCount = itemInfo.iCount;
                    }
                
                    AddReceiveItem(pInfo);

                    if (tbInfo == null)
                        continue;

                    LobbyUIController.Inst.DisplayRewardItem(tbInfo.i_id, pInfo.iCount - asksCount, _cbReseiveContents);
                }

                else if (bItemType == (int)ePostItembox.eItemOther)
                {
                    int bResult;
                    Marshaler.Read(cPacket, out bResult);

                    if (bResult == (int)ePostItembox.eItem)
                    {
                        ItemInfo pInfo;
                        // This form carries two item records. Both are recorded, but only the
                        // second one's gain is shown.
                        Epic.Marshaler.Read(cPacket, out pInfo);

                        AddReceiveItem(pInfo);

                        ItemInfo pInfoOther;
                        Epic.Marshaler.Read(cPacket, out pInfoOther);

                        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId(pInfoOther.iServerId);

                        if (itemInfo != null)
                        {
                            asksCount = itemInfo.iCount;
                        }

                        AddReceiveItem(pInfoOther);
                        
                        LobbyUIController.Inst.DisplayRewardItem(pInfoOther.iTableID, pInfoOther.iCount - asksCount, _cbReseiveContents);
                    }
                    else if (bResult == (int)ePostItembox.eMerc)
                    {
                        MercenaryInfo pMercInfo;
    
                        // The mercenary is recorded before the null check, and a null record ends
                        // the handler.
                        Epic.Marshaler.Read(cPacket, out pMercInfo);
    
                        InfoMgr.PTR.AddMercenaryInfo(pMercInfo);
    
                        if (pMercInfo == null)
                            return;
                        
                        LobbyUIController.Inst.DisplayRewardItem(pMercInfo, _cbReseiveContents);
                        
                    }
                }
            }    
        }
	    else if (bContentsType == (int)ePostContents.eGem)
	    {
            int iCashAmount;
            int asksCashAmount = 0;
            Marshaler.Read(cPacket, out iCashAmount);

            // The server sends the new gem total, not the increment. With 100 held and 150
            // received, the account is set to 150 and the popup shows 50.
            asksCashAmount = InfoMgr.PTR._kAccountInfo.iCash;

            InfoMgr.PTR._kAccountInfo.iCash = iCashAmount;
            InfoMgr.PTR.UpdateTopbar();

            LobbyUIController.Inst.DisplayRewardItem(_pItemTbl.i_id, iCashAmount - asksCashAmount, _cbReseiveContents);
		}
	    else if (bContentsType == (int)ePostContents.eGold)
	    {
            int iGoldAmount;
            int asksGoldAmount = 0;
            Marshaler.Read(cPacket, out iGoldAmount);
            // Gold follows the same total-then-difference rule as gems, and both label the popup
            // with the row stored in _pItemTbl.
            asksGoldAmount = InfoMgr.PTR._kAccountInfo.iGold;
            InfoMgr.PTR._kAccountInfo.iGold = iGoldAmount;
            InfoMgr.PTR.UpdateTopbar();

            LobbyUIController.Inst.DisplayRewardItem(_pItemTbl.i_id, iGoldAmount - asksGoldAmount, _cbReseiveContents);

		}
        else if (bContentsType == (int)ePostContents.eStamina)
        {
            int iStaminaAmount;

            int asksStaminaAmount = 0;

            Marshaler.Read(cPacket, out iStaminaAmount);
            asksStaminaAmount = InfoMgr.PTR._kAccountInfo.iStamina;
            InfoMgr.PTR._kAccountInfo.iStamina = iStaminaAmount;

            int iReceiveTime;
            Marshaler.Read(cPacket, out iReceiveTime);

            // The stamina record also carries the recovery time, which is copied into the shared
            // Timer; no reward popup is shown for stamina.
            Timer.PTR._iStaminaRecoveryTime = iReceiveTime;
            InfoMgr.PTR.UpdateTopbar();
        }
        int iPostServerID;
        // The post is removed by the ID taken from the packet, not from _pPostData, after
        // whichever content branch ran.
        Marshaler.Read(cPacket, out iPostServerID);
        PostMgr.PTR.RemovePost(iPostServerID);
	}

    void cbPost()
    {
        // Removes the expired post and triggers the panel refresh once the message is dismissed.
        PostMgr.PTR.RemovePost(_pPostData._ServerID);
        _cbReseiveContents();
    }


    void AddReceiveItem(ItemInfo info)
    {
        // Items are matched by server ID. An unknown item is added, while a known one takes the
        // server's count as its new total. Both are flagged as new, and then the lobby alarm is
        // rechecked.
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

    // 보상받기를 요청전 체크해야될 사항을 체크
    bool CheckPossibleRequestServer()
    {
        // The post's content ID is used as an item table ID whatever the content type, and a
        // missing row allows the request.
        int itemNum             = _pPostData._ContentsID;
        int itemCount           = _pPostData._Amount;
        bool check              = true;

        ItemTbl pItemTbl		= ItemTblMgr.PTR.Find(itemNum);

        if (pItemTbl == null)
            return check;

        int category            = pItemTbl.iinfo_category;
        // 아이템, 리스트아이템 (목록형 아이템)
        if ((itemNum >= 77 && itemNum <= 81) || (itemNum >= 82 && itemNum <= 86))
        {
            check               = InfoMgr.PTR.CheckiAvailableInventoryCount(1);
        }
        // 상자, 리스트상자 (목록형 상자)
        else if (itemNum >= 87 && itemNum <= 91)
        {
            check               = InfoMgr.PTR.CheckiAvailableInventoryCount(1);
        }
        // 아이템 재화
        else if (category == 98 || category == 99 || category == 100)
        {
            check               = InfoMgr.PTR.CheckiAvailableMaterialCount(itemNum, itemCount);
        }

        return check;
    }
}
