/*
 * Shows the world boss defeat result and the token reward earned anyway. Show stops the battle
 * timer, reports the accumulated damage to the server, and starts a two-second wait back to the
 * lobby that does not wait for the reply. The OK button returns sooner. The reply handler shows
 * the token gain in the item slot and as the item name plus a localized amount.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class WorldBossFailResultPanel : WorldBossInGameUI.WorldBossChildPanel
{
    // resources
    private Transform _tfItemSlotPivot;
    private ItemSlot _pItemSlot;
    private UILabel _lbRewardContent;

    protected override void OnLoad()
    {
        base.OnLoad();
        _tfItemSlotPivot = Utils.GetGameObject(base.gameObject, "Reward/ItemSlotPivot").transform;
        _pItemSlot = ItemSlot.GetObject(_tfItemSlotPivot, 0.5f);
        _lbRewardContent = Utils.GetGameObject(base.gameObject, "Reward/lbRewardContent").GetComponent<UILabel>();

        GameObject btnOk = Utils.GetGameObject(_root, "btnOk");
        UIEventListener.Get(btnOk).onClick = OnClickEvent;
    }

    protected override void Show()
    {
        base.Show();
        _wbRoot._cbTimer(false);

        int _iDmg = BossStageMgr.PTR._iBossDamagePoint;

        NetworkMain.Instance.Worldboss_UserSetResult(_iDmg, _cbWorldBossResult);

        // Started right after the request, so the lobby load begins after two seconds even if
        // _cbWorldBossResult has not run yet.
        StartCoroutine(ReturnToLobby());
    }

    protected override void Close()
    {
        base.Close();
    }

    protected override void OnClickEvent(GameObject btn)
    {
        ReturnLobby();
    }

    void _cbWorldBossResult(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("_CbTreasureResult result : " + result);
        if (result != 0)
        {
            string msg = Networks.Msg.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

        WorldUserBossInfo _pWorldUserBossInfo;
        Epic.Marshaler.Read(message, out _pWorldUserBossInfo);

        int _invenItemIID;
		message.Read(out _invenItemIID);

        int _iAfterCount = 0;
		message.Read(out _iAfterCount);
        // Defaults to the full after-count, which stays the shown reward when the token was not
        // held before. Otherwise it becomes the difference: 12 after holding 10 gives 2.
        int rewardItemCnt = _iAfterCount;

        ItemInfo pInvenTarget = InfoMgr.PTR.GetItemInfoFromServerId(_invenItemIID);
        if (pInvenTarget != null)
        {
            rewardItemCnt = _iAfterCount - pInvenTarget.iCount;
        }

        InfoMgr.PTR.SetWorldbossTokenCnt(_invenItemIID, _iAfterCount);
        
        // Looked up again after SetWorldbossTokenCnt so that an item which did not exist before is
        // found.
        pInvenTarget = InfoMgr.PTR.GetItemInfoFromServerId(_invenItemIID);
        _pItemSlot.SetSlotMaterial(pInvenTarget.iTableID, rewardItemCnt, 0);

        string reward_item_amount = Localize.Get("txt_reward_item_amount");
        reward_item_amount = string.Format(reward_item_amount, rewardItemCnt);

        ItemTbl pItemTable = ItemTblMgr.PTR.Find(pInvenTarget.iTableID);
        // Without an item table entry, the slot is already filled but the reward label keeps its
        // previous text.
        if (pItemTable == null)
        {
            return;
        }

        string strItem;
        StringMgr.PTR.GetItemStr(pInvenTarget.iTableID, out strItem);

        _lbRewardContent.text = string.Format("{0} {1}", strItem, reward_item_amount);
    }

    IEnumerator ReturnToLobby()
    {
        yield return new WaitForSeconds(2.0f);
        ReturnLobby();
    }
}
