using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;

/// <summary>
/// The plunder map: the player's farm, the farms on the plunder list, the farm to take revenge on,
/// and the result of the last plunder when the map is reached again after the battle.
/// </summary>
public class FarmWorldmapPanel : UIBase.MainPanel
{
    /// <summary>
    /// NetFarmPlunderInfo._Result: NO not attacked yet, WIN plundered, END attacked and lost.
    /// </summary>
    public enum ePlunderResult
    {
        NO = 0,
        WIN = 1,
        END = 2,
    }

    private FarmWorldmapIcon _pUserIcon;
    private FarmWorldmapIcon _pRevengeIcon;
    private List<FarmWorldmapIcon> _lsEnemyIcon = new List<FarmWorldmapIcon>();
    private NetFarmPlunderInfo _pRevengeInfo;

    protected override void onCreate()
    {
        base.onCreate();

        _pUserIcon = Utils.GetGameObject(obj, "UserIcon").GetComponent<FarmWorldmapIcon>();
        _pRevengeIcon = Utils.GetGameObject(obj, "RevengeIcon").GetComponent<FarmWorldmapIcon>();
        foreach (Transform child in Utils.GetGameObject(obj, "EnemyIcons").transform)
            _lsEnemyIcon.Add(child.GetComponent<FarmWorldmapIcon>());

        UIEventListener.Get(Utils.GetGameObject(obj, "btnRefresh"), UIEffectSound.NONE).onJJClick = this.onJJSoundClick;
        UIEventListener.Get(Utils.GetGameObject(obj, "btnRevenge"), UIEffectSound.NONE).onJJClick = this.onJJSoundClick;
        UIEventListener.Get(Utils.GetGameObject(obj, "btnRecord"), UIEffectSound.NONE).onJJClick = this.onJJSoundClick;
    }

    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);

        NetworkMain.Instance.SetupFarmInfoCallBack(cbNotifyRevenge);
        _pUserIcon.SetUserData(InfoMgr.PTR._pFarmUserInfo);
        _pRevengeIcon.SetEnemyData(_pRevengeInfo);
        RequestPlunderList(false);
        ShowPlunderResult();
    }

    public override void onTopReleased(UIKey topPanel)
    {
        base.onTopReleased(topPanel);
        NetworkMain.Instance.SetupFarmInfoCallBack(null);
    }

    public override bool onBackPressed()
    {
        LobbyUIController.Inst.setUI(UIKey.FarmLobby, StackOption.HideBackStack);
        return true;
    }

    public override void onClickEvent(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnRefresh":
                // A refresh before the server's wait has run out comes back as an error code.
                RequestPlunderList(true);
                break;
            case "btnRevenge":
                if (_pRevengeInfo == null)
                    return;
                LobbyUIController.Inst.mLoading.show();
                NetworkMain.Instance.Farm_RequestRevengeStart(_pRevengeInfo._ServerID, cbRevengeStart);
                break;
            case "btnRecord":
                FarmLobbyPanel.Inst.FarmBattleRecordPopup();
                break;
        }
    }

    private void RequestPlunderList(bool bRefresh)
    {
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Farm_RequestPlunderList(bRefresh, cbPlunderList);
    }

    private void cbPlunderList(int result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        if (result != 0)
        {
            LobbyUIController.Inst.showMsgWithBtn(Localize.Get(((eSE_TYPE)result).ToString()), null);
            return;
        }

        Message msg = new Message(packet);
        List<NetFarmPlunderInfo> lsPlunder;
        Epic.Marshaler.Read(msg, out lsPlunder);
        InfoMgr.PTR._lsFarmPlunderInfo = lsPlunder;

        // Icons past the end of the list are hidden.
        for (int i = 0; i < _lsEnemyIcon.Count; ++i)
            _lsEnemyIcon[i].SetEnemyData(i < lsPlunder.Count ? lsPlunder[i] : null);
    }

    /// <summary>
    /// The push names the farm that plundered the player; it stays the revenge target.
    /// </summary>
    private void cbNotifyRevenge(object packet)
    {
        Message msg = new Message((ByteArray)packet);
        Epic.Marshaler.Read(msg, out _pRevengeInfo);
        _pRevengeIcon.SetEnemyData(_pRevengeInfo);
    }

    private void cbRevengeStart(int result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        if (result != 0)
        {
            LobbyUIController.Inst.showMsgWithBtn(Localize.Get(((eSE_TYPE)result).ToString()), null);
            return;
        }

        // A started revenge is used up.
        _pRevengeInfo = null;
        _pRevengeIcon.SetEnemyData(null);
    }

    /// <summary>
    /// After a won plunder the reward is shown once, then the ruby bonus if there was one.
    /// </summary>
    private void ShowPlunderResult()
    {
        if (InfoMgr.PTR._pFarmUserInfo._iPlunderResult != (int)ePlunderResult.WIN)
            return;

        InfoMgr.PTR._pFarmUserInfo._iPlunderResult = 0;
        FarmLobbyPanel.Inst.FarmVictoryRewardPopup(() =>
        {
            if (InfoMgr.PTR._pFarmUserInfo._iPlunderRewardRuby > 0)
                FarmLobbyPanel.Inst.FarmBonusRewardPopup();
        });
    }
}
