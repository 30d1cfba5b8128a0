/*
 * Confirms buying more plunder attacks. OK sends the purchase request behind the loading
 * indicator, and Cancel hides the popup. A failed result shows a message and leaves the popup
 * open. On success the reply carries the new ruby balance followed by the full farm record, which
 * replace the account cash and the farm user info before the farm window is rebuilt and the popup
 * closes.
 */
using UnityEngine;
using Nettention.Proud;


public class FarmBuyBattleCountPopup : SyriLix.JJPopupBase
{
    UILabel _lbPrice;

    public override void JJInit()
    {
        base.JJInit();
        _lbPrice = Utils.GetGameObject(obj, "lbPrice").GetComponent<UILabel>();
        JJButtonsEvent("Buttons", UIEffectSound.NONE);
    }

    public void show()
    {
    }

    public override void hide()
    {
        base.hide();
    }

    protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
    {
        base.JJClickEvent(ButtonObj, sound);

        switch (ButtonObj.name)
        {
            case "btnOk":
                LobbyUIController.Inst.mLoading.show();
                NetworkMain.Instance.Farm_RequestFarmBuyPlunderAttackCnt(FarmRequestFarmBuyPlunderAttackCnt);
                break;
            case "btnCancle":
                hide();
                break;
        }
    }

    void FarmRequestFarmBuyPlunderAttackCnt(int result, Nettention.Proud.ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log(string.Format("_CbItemNew result : {0}", result));
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string strTemp = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsg(strTemp, true);
            return;
        }
        Nettention.Proud.Message msg = new Nettention.Proud.Message(packet);
        int tempRuby;
        // The reads must follow the packet's write order: the int balance first, then
        // NetFarmRecordInfo.
        Nettention.Proud.Marshaler.Read(msg, out tempRuby);
        InfoMgr.PTR._kAccountInfo.iCash = tempRuby;
        InfoMgr.PTR.UpdateTopbar();

        NetFarmRecordInfo tempInfo;
        Epic.Marshaler.Read(msg, out tempInfo);
        InfoMgr.PTR._pFarmUserInfo = tempInfo;
        // If FarmWindow is null, only the stored data changes and nothing is redrawn.
        if (FarmLobbyPanel.Inst.FarmWindow != null)
        {
            FarmLobbyPanel.Inst.FarmWindow.InitWindow();
        }
        hide();
    }
}
