/*
 * Shows the win or lose popup after a farm plunder, reports the outcome to the server once and
 * displays the rewards from the reply. show picks the layout and sends the request. The shared
 * callback _cbStageClear reads the record info and plunder info from the reply, builds a gold
 * entry and an optional ruby entry for MakeRewardItems, and then replaces the cached farm info in
 * InfoMgr. The OK button leads to the lobby's farm world map, and a server error offers the same
 * route through a message box.
 */
using UnityEngine;
using System.Collections.Generic;

public class FarmClearResultPopup : BaseBehaviour
{
    //----------------------------------------------
    // # UI #
    //----------------------------------------------
    GameObject _goReward = null;
    GameObject _goButtons = null;

    // Reward Info
    private ItemSlot[] _arrRewardItems = new ItemSlot[4];

    //----------------------------------------------
    // # Data #
    //----------------------------------------------
    private GameObject _goSceneMgr = null;
    /// <summary>
    /// Stays 0 until a result is sent. Once it is non-zero, show returns early, so the request and
    /// the slot creation happen once per popup instance. The 1 or 2 stored here is the same code
    /// sent to the server, and it is copied into InfoMgr after a successful reply.
    /// </summary>
    private int _iPlunderResult = 0;     // 1: Win, 2: Lose

    //----------------------------------------------
    // # Interface #
    //----------------------------------------------
    protected override void onCreate()
    {
        base.onCreate();
    }

    public void show(GameObject mgr, bool isWin)
    {
        if (_iPlunderResult != 0)
            return;

        _goSceneMgr = mgr;

        _goReward = Utils.GetGameObject(obj, "Reward");
        Transform trItemSlotPivot = Utils.GetGameObject(_goReward, "ItemSlotPivot").transform;
        // Only two of the four array entries get slots; MakeRewardItems skips the null ones.
        _arrRewardItems[0] = ItemSlot.GetObject(trItemSlotPivot, 1f);
        _arrRewardItems[1] = ItemSlot.GetObject(trItemSlotPivot, 1f);

        _goButtons = Utils.GetGameObject(obj, "btnOk");
        UIEventListener.Get(_goButtons).onClick = OnClickEvent;

        if (obj.activeSelf == false)
            obj.SetActive(true);

        if (isWin)
        {
            RequestStageClear();

            Utils.GetGameObject(obj, "spBgLose").SetActive(false);
            Utils.GetGameObject(obj, "ClearTitle").SetActive(true);
        }
        else
        {
            RequestStageFail();

            Utils.GetGameObject(obj, "spBgLose").SetActive(true);
            Utils.GetGameObject(obj, "ClearTitle").SetActive(false);
        }
    }

    //----------------------------------------------
    // # Local Functions #
    //----------------------------------------------
    // 스테이지 클리어 요청
    void RequestStageClear()
    {
        StageMgr.PTR._mbUiConnector.mLoading.show();
        NetworkMain.Instance.Farm_RequestFarmPlunderResult(1, _cbStageClear);

        _iPlunderResult = 1;
    }

    // 스테이지 실패 요청
    void RequestStageFail()
    {
        StageMgr.PTR._mbUiConnector.mLoading.show();
        // A loss uses the same callback as a win, and the server's plunder result decides whether
        // rewards are shown.
        NetworkMain.Instance.Farm_RequestFarmPlunderResult(2, _cbStageClear);

        _iPlunderResult = 2;
    }

    void _cbStageClear(int result, Nettention.Proud.ByteArray packet)
    {
        StageMgr.PTR._mbUiConnector.mLoading.hide();
        Networks.Log("_cbClearStage result : " + (eSE_TYPE)result);

        // On error the cached farm info is left as it was, and the only way forward is the message
        // box button back to the lobby.
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Networks.Msg.Get(((eSE_TYPE)result).ToString());
            StageMgr.PTR._mbUiConnector.MsgBox.showWithButton(msg, ReturnLobby);

            return;
        }

        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

        NetFarmRecordInfo kNetFarmRecordInfo;
        Epic.Marshaler.Read(message, out kNetFarmRecordInfo);

        NetFarmPlunderInfo kNetFarmPlunderInfo;
        Epic.Marshaler.Read(message, out kNetFarmPlunderInfo);

        // Computed before the cached info is overwritten further down, so it is the ruby gained by
        // this plunder: a cached 120 and a returned 150 give 30.
        int iPlunderRubyReward = kNetFarmRecordInfo._RubyGain - InfoMgr.PTR._pFarmUserInfo._RubyGain;

        FarmMapDataTbl kFarmMapDataTbl = FarmMapDataTblMgr.PTR.Find(InfoMgr.PTR._pFarmUserInfo._MapID);

        if (kNetFarmPlunderInfo._Result == (int)NetFarmPlunderInfo.RESULT.SUCCESS)
        {
            // 보상 배열 지정
            List<ItemInfo> reward_items = new List<ItemInfo>();
            ItemInfo item_info = new ItemInfo();

            item_info.iTableID = (int)FarmDefine.FINISH_REWARD_ITEM_CODE.Gold;

            if (kFarmMapDataTbl != null)
            {
                // The gold reward is a tenth of the map's reward gold, truncated, so 1234 gives
                // 123. If the map table is missing, the count keeps ItemInfo's default.
                item_info.iCount = (int)(kFarmMapDataTbl.iRewardGold * 0.1f);
            }
            reward_items.Add(item_info);

            // The ruby entry is added only for a positive gain, so the list holds one or two
            // items.
            if (iPlunderRubyReward > 0)
            {
                item_info = new ItemInfo();
                item_info.iTableID = (int)FarmDefine.FINISH_REWARD_ITEM_CODE.Ruby;
                item_info.iCount = iPlunderRubyReward;

                reward_items.Add(item_info);
            }


            MakeRewardItems(reward_items);
            // The no-item markers are hidden only on a successful plunder. Otherwise they stay
            // visible and no slot is filled.
            Utils.GetGameObject(_goReward, "spNoItem").SetActive(false);
            Utils.GetGameObject(_goReward, "lbNoItem").SetActive(false);
        }

        InfoMgr.PTR._pFarmUserInfo = kNetFarmRecordInfo;
        InfoMgr.PTR._pFarmPlunderInfo = kNetFarmPlunderInfo;

        InfoMgr.PTR._pFarmUserInfo._iPlunderRewardRuby = iPlunderRubyReward;
        InfoMgr.PTR._pFarmUserInfo._iPlunderResult = _iPlunderResult;
    }

    //----------------------------------------------
    // # 보상 아이템들 생성 #
    //----------------------------------------------
    private void MakeRewardItems(List<ItemInfo> vecItemInfos)
    {
        // Centres the row around x 0 with 190 units between slots, so two items get offsets of -95
        // and +95. The offset is added to each slot's current local position rather than assigned
        // to it.
        Vector3 vecPos = new Vector3(-(vecItemInfos.Count - 1) * 190.0f * 0.5f, 0, 0);

        for (int i = 0; i < _arrRewardItems.Length; ++i)
        {
            // FarmMgr에서 생성시 오류 사항 체크
            if (_arrRewardItems[i] == null)
                continue;

            // 보상아이템이 슬롯수보다 못채워졌을때
            if (vecItemInfos.Count <= i)
            {
                _arrRewardItems[i].gameObject.SetActive(false);
                continue;
            }

            _arrRewardItems[i].SetSlotItem(vecItemInfos[i].iTableID, vecItemInfos[i].iCount, 0, vecItemInfos[i].iLv);
            _arrRewardItems[i].SetDepth(10);
            _arrRewardItems[i].gameObject.transform.localPosition += vecPos + (float)(i) * new Vector3(190, 0, 0);
        }
    }

    //----------------------------------------------
    // # Event Callback #
    //----------------------------------------------
    void OnClickEvent(GameObject go)
    {
        StageMgr.PTR._mbUiConnector.mLoading.show();
        // Tells the scene manager object to run SmExitStage before the lobby scene loads.
        // ReturnLobby skips this step and the loading indicator.
        _goSceneMgr.SendMessage("SmExitStage");

        LobbyUIController.moveTo = UIKey.FarmWorldmap;
        LoadScene.ShowLoadScene("Lobby");
    }

    void ReturnLobby()
    {
        LobbyUIController.moveTo = UIKey.FarmWorldmap;
        LoadScene.ShowLoadScene("Lobby");
    }
}
