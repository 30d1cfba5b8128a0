/*
 * Shows the world boss victory result: the boss level and name, plus the token reward gained. Show
 * stops the battle timer and sends the accumulated boss damage to the server. The reply reaches
 * _cbWorldBossResult, which reads the packet, fills the labels and item slot, and updates the
 * local token count. The OK button returns to the lobby.
 */
using UnityEngine;

public class WorldBossClearResultPanel : WorldBossInGameUI.WorldBossChildPanel
{
    // resources
    private UILabel _lbLevelName;
    private Transform _tfItemSlotPivot;
    private ItemSlot _pItemSlot;

    protected override void OnLoad()
    {
        base.OnLoad();
        _lbLevelName = Utils.GetGameObject(base.gameObject, "WorldBoss/lbLevelName").GetComponent<UILabel>();
        _tfItemSlotPivot = Utils.GetGameObject(base.gameObject, "Reward/ItemSlotPivot").transform;
        // Created once in OnLoad under the reward pivot; each server reply only refills it.
        _pItemSlot = ItemSlot.GetObject(_tfItemSlotPivot, 0.5f);

        GameObject btnOk = Utils.GetGameObject(_root, "btnOk");
        UIEventListener.Get(btnOk).onClick = OnClickEvent;
    }

    protected override void Show()
    {
        base.Show();
        _wbRoot._cbTimer(false);
        int _iDmg = BossStageMgr.PTR._iBossDamagePoint;
        NetworkMain.Instance.Worldboss_UserSetResult(_iDmg, _cbWorldBossResult);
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
        // A nonzero result is cast to eSE_TYPE, and its enum name is used as the message key.
        // Nothing on the panel is filled in that case.
        if (result != 0)
        {
            string msg = Networks.Msg.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

        WorldUserBossInfo _pWorldUserBossInfo;
        Epic.Marshaler.Read(message, out _pWorldUserBossInfo);

        // 하위 랭크 테이블 내 Lv. 변수(index 때문에 ilv-1)
        int ilv = 0;
        // If the table lookups below fail, the label falls back to level 0 and an empty name.
        string levelName = string.Empty;

        // 보스전 기본 정보
        WorldBossTbl rankInfo = WorldBossTblMgr.PTR.Find(_pWorldUserBossInfo.iBossTableID);
        if (rankInfo != null)
        {
            ilv = rankInfo.ilv - 1;
        }

        EnemyTbl enemyInfo = EnemyTblMgr.PTR.Find(Const.WORLDBOSS_DIGINI_TABLE_ID);
        if (enemyInfo != null)
        {
            StringMgr.PTR.GetEnemyStr(enemyInfo.iString, out levelName);
        }

        // 보스전 정보 갱신
        _lbLevelName.text = string.Format("LV.{0:0} {1}", ilv, levelName);

        // 보스전 재료 드랍 부분
        int _invenItemIID;
		// Fields are read in packet order: boss info, then the token's inventory id, then its
		// count after the reward.
		message.Read(out _invenItemIID);

        int _iAfterCount = 0;
        message.Read(out _iAfterCount);

        ItemInfo pInven = InfoMgr.PTR.GetItemInfoFromServerId(_invenItemIID);
        if (pInven != null)
        {
            // Computed before SetWorldbossTokenCnt overwrites the stored count, so this is the
            // gain. Holding 5 with an after-count of 8 shows 3.
            int _iCount = _iAfterCount - pInven.iCount;
            _pItemSlot.SetSlotMaterial(pInven.iTableID, _iCount, 0);

            InfoMgr.PTR.SetWorldbossTokenCnt(_invenItemIID, _iAfterCount);
        }
        else // 인벤토리에 없으면 아이템 생성 후 드랍
        {
            // The token is not yet in inventory. Setting the count first lets the lookup below
            // find the item, and the whole after-count is shown as the gain.
            InfoMgr.PTR.SetWorldbossTokenCnt(_invenItemIID, _iAfterCount);

            pInven = InfoMgr.PTR.GetItemInfoFromServerId(_invenItemIID);
            _pItemSlot.SetSlotMaterial(pInven.iTableID, _iAfterCount, 0);
        }
    }
}
