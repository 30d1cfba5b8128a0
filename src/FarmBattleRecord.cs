/*
 * Shows the farm plunder log in a popup. show only sends the request, and the popup stays
 * inactive, as JJInit left it. It becomes active only when the callback decodes a non-empty list
 * from the packet, and it is then filled with one cloned row per entry under a grid. A failed
 * result or an empty list only shows a message.
 */
using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;


public class FarmBattleRecord : SyriLix.JJPopupBase
{

    FarmBattleRecordItem _listItem;
    UIGrid              _grGrid;

    public override void JJInit()
    {
        base.JJInit();
        _listItem           = Utils.GetGameObject(obj, "ScrollView/Child/Item").GetComponent<FarmBattleRecordItem>();
        _grGrid             = Utils.GetGameObject(obj, "ScrollView/Grid").GetComponent<UIGrid>();
        JJButtonEvent("Base/spFadeBg", UIEffectSound.NONE);
        ObjectUtils.SetActive(obj, false);
        
    }

    public void show()
    {
        NetworkMain.Instance.Farm_RequestFarmPlunderLog(cbRequestFarmPlunderLog);
    }

    public override void hide()
    {
        base.hide();
    }

    void MakeLogList(object list)
    {
        List<NetFarmPlunderLog> bttempLogList = (List<NetFarmPlunderLog>)list;
        // Each row is a clone of the Child/Item template parented to the grid. If a clone lacks
        // the component, the loop stops and Reposition is skipped.
        for (int i = 0;i < bttempLogList.Count; i++)
        {
            FarmBattleRecordItem item = _listItem.GetObject(_grGrid.gameObject);
            if(item == null)
            {
                return;
            }
            item.SetData(bttempLogList[i]);
        }
        _grGrid.Reposition();
    }

    void cbRequestFarmPlunderLog(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log(string.Format("_CbHeroInfo result : {0}", result));
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string strTemp = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strTemp, null);
            return;
        }
        Nettention.Proud.Message msg = new Nettention.Proud.Message(packet);
        List<NetFarmPlunderLog> bttempLogList;
        // Decoded with Epic.Marshaler; a null list and an empty list are both handled as no
        // records.
        Epic.Marshaler.Read(msg, out bttempLogList);

        if (bttempLogList == null || bttempLogList.Count == 0)
        {
            string strTemp = Localize.Get("FarmNoRecord");
            LobbyUIController.Inst.showMsg(strTemp, true);
        }
        else
        {
            ObjectUtils.SetActive(obj, true);
            MakeLogList(bttempLogList);
        }
    }

    protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
    {
        base.JJClickEvent(ButtonObj, sound);
    }
}
