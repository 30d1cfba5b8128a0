/*
 * Shows the end-of-match PVP result. ShowResult records the outcome once, activates the panel and
 * sends the outcome to the server. On success, the server's reply updates the match record, items,
 * stamina and recovery timers, then the win, lose or time-over animation plays, rolls the team
 * score toward its new value and enables the OK button. canGoLobby holds back the OnClick route to
 * the lobby until that sequence ends or an error reply arrives. The OK button's listener loads the
 * lobby scene unless the quick-start option is on.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class PvpResultPanel : BaseBehaviour
{
    private PvpInGameUI m_PvpInGameUI;

    /// <summary>
    /// NONE means no result yet; any other value makes later ShowResult calls return immediately.
    /// </summary>
    private PvpResult _ePvpResult = PvpResult.NONE;

    private UISprite _spFadeBg;
    private UISprite _spWin;
    private UISprite _spLose;
	private UISprite _spTimeOver;
	private UILabel _lbPvpPoint;
    private UILabel _lbPvpPointValue;

    private GameObject _goPvpReward;
    private GameObject _goRewardSlot1;
    private GameObject _goRewardSlot2;
    private GameObject _goRewardSlot3;
    private UILabel _lbRewardTokenCount;
    private UILabel _lbRewardStaminaCount;
    private UILabel _lbRewardFastAutoTicket;

    private GameObject _btnOk;
    private GameObject m_lbTimeOver;

    private bool canGoLobby = false;

    protected override void onCreate()
    {
        base.onCreate();

        m_PvpInGameUI = ObjectUtils.FindInParents<PvpInGameUI>(this);

        _spFadeBg = Utils.GetGameObject(obj, "spBgFade").GetComponent<UISprite>();

        _spWin = Utils.GetGameObject(obj, "spWin").GetComponent<UISprite>();
        _spLose = Utils.GetGameObject(obj, "spLose").GetComponent<UISprite>();
		_spTimeOver = Utils.GetGameObject (obj, "spTimeOver").GetComponent<UISprite> ();

        _lbPvpPoint = Utils.GetGameObject(obj, "lbPvpPoint").GetComponent<UILabel>();
        _lbPvpPointValue = Utils.GetGameObject(obj, "lbPvpPointValue").GetComponent<UILabel>();

        _goPvpReward = Utils.GetGameObject(obj, "lbPvpReward");
        _goRewardSlot1 = Utils.GetGameObject(obj, "RewardSlot1");
        _goRewardSlot2 = Utils.GetGameObject(obj, "RewardSlot2");
        _goRewardSlot3 = Utils.GetGameObject(obj, "RewardSlot3");

        _lbRewardTokenCount = Utils.GetGameObject(obj, "RewardSlot1/lbCount").GetComponent<UILabel>();
        _lbRewardStaminaCount = Utils.GetGameObject(obj, "RewardSlot2/lbCount").GetComponent<UILabel>();
        _lbRewardFastAutoTicket = Utils.GetGameObject(obj, "RewardSlot3/lbCount").GetComponent<UILabel>();

        _btnOk = Utils.GetGameObject(obj, "btnOk");
        UIEventListener.Get(_btnOk).onClick = OnClickEvent;
    }

    public void ShowResult(int result)
    {
        if (_ePvpResult != PvpResult.NONE)
        {
            return;
        }

        // The int is cast straight to PvpResult; the animation later treats 0 as lose, 1 as win
        // and 2 as time over.
        _ePvpResult = (PvpResult)result;

        if (this.gameObject.activeSelf == false)
        {
            this.gameObject.SetActive(true);
        }

        // In quick-start mode no result is sent, so _CbMatchResult never runs and the result
        // animation is not started from here.
        if (DevOptions.IS_QUICKSTART == false)
        {
            ResultDataToServer(result);
        }
    }


    public void ShowTimeOut()
    {
        if (this.gameObject.activeSelf == false)
        {
            ObjectUtils.SetActive(obj, true);
        }

    }

    public void ResultDataToServer(int result)
    {
        System.Guid myTeamUid = InfoMgr.PTR._pPvPEnemyInfo.EnemyUID;
        string teamName = InfoMgr.PTR._pPvPEnemyInfo.srName;
        byte squadType = (byte)InfoMgr.PTR.ePvpSquadType;

        // Only the enemy team name, squad type and raw result go to the server; the reply arrives
        // in _CbMatchResult.
        NetworkMain.Instance.Pvp_RequestSendResult(teamName, squadType, result, new NetworkMain.ReceiveEventRMI(_CbMatchResult));
    }

    void _CbMatchResult(int result, Nettention.Proud.ByteArray Packet)
    {
        Dbg.Log(Dbg.Type.DEV, "cb");
        Networks.Log("_CbMatchResult result : " + result);

        if( result != 0)
        {
            // A non-zero code is treated as a server error. Its eSE_TYPE name is the localization
            // key, and the OK button is enabled at once with no result animation.
            string msg = Localize.Get( ((eSE_TYPE)result).ToString() );
            LobbyUIController.Inst.showMsgWithBtn(msg , null);
            ObjectUtils.SetActive(_btnOk, true);
            ActionUI.ActionAlphaOn(_btnOk, 0.5f);
            canGoLobby = true;
            return;
		}
        
        // The reads below must stay in the packet's order: rank info, PVP token item, PVP stamina,
        // its recovery time, stamina, its recovery time, then the fast-auto ticket item.
        Nettention.Proud.Message msg2 = new Nettention.Proud.Message(Packet);

        //PvP 전적 갱신
        PvPRankInfo rankInfo;
        Epic.Marshaler.Read(msg2, out rankInfo);

        PvPRecordInfo recordInfo = new PvPRecordInfo();
        recordInfo.eSquadType = rankInfo.eSquadType;
        recordInfo.iWin = rankInfo.iWin;
        recordInfo.iLose = rankInfo.iLose;
        recordInfo._LoseChanged = rankInfo.iLoseChanged;
        recordInfo.iTeamScore = rankInfo.iTeamScore;

        // The new team score stored here is the value ActionResult later rolls toward.
        InfoMgr.PTR._kMatchRecord = recordInfo;
        InfoMgr.PTR.ePvpSquadType = recordInfo.eSquadType;

        //pvp 티겟 갱신
        ItemInfo tokenInfo;
        Epic.Marshaler.Read(msg2, out tokenInfo);

        ItemInfo infoToken = InfoMgr.PTR.GetItemInfoFromServerId(tokenInfo.iServerId);

        int count = 0;

        // A token the client did not hold yet counts in full; a known one shows the difference.
        // For example, if 3 were held and the server sends 5, the slot shows 2.
        if (infoToken == null)
        {
            count = tokenInfo.iCount;
            InfoMgr.PTR.AddItemInfo(tokenInfo);
            InfoMgr.PTR.AddNewItemInfo(tokenInfo);
        }
        else
        {
            count = tokenInfo.iCount - infoToken.iCount;
            infoToken.iCount = tokenInfo.iCount;
            InfoMgr.PTR.AddNewItemInfo(tokenInfo);
        }

        //남은 pvp 스테미나 갱신
        int pvpStamina;
        msg2.Read(out pvpStamina);
        InfoMgr.PTR._kAccountInfo.iPVPStamina = pvpStamina;

        //다음 pvp 스테미나 회복 시간 갱신
        int pvpStRecovery;
        msg2.Read(out pvpStRecovery);
        if (pvpStRecovery <= 0)
        {
            pvpStRecovery = 0;
        }
        Timer.PTR._iPvpStaminaRecoveryTime = pvpStRecovery;

        //남은 스테미나 갱신
        int stamina;
        msg2.Read(out stamina);

        // The stamina reward is the server value minus the old local value, taken before the local
        // value is overwritten; for example, 40 before and 45 now shows 5.
        int staminaAmount = stamina - InfoMgr.PTR._kAccountInfo.iStamina;

        InfoMgr.PTR._kAccountInfo.iStamina = stamina;

        //다음 스테미나 회복 시간 갱신
        int stRecovery;
        msg2.Read(out stRecovery);
        if (stRecovery <= 0)
        {
            stRecovery = 0;
        }
        Timer.PTR._iStaminaRecoveryTime = stRecovery;

        //pvp 빠른전투 티겟 갱신
        ItemInfo fastAutoTicketItemInfo;
        Epic.Marshaler.Read(msg2, out fastAutoTicketItemInfo);

        ItemInfo infoFastAutoTicket = InfoMgr.PTR.GetItemInfoFromServerId(fastAutoTicketItemInfo.iServerId);

        int fastAutoTicketCount = 0;

        if (infoFastAutoTicket == null)
        {
            fastAutoTicketCount = fastAutoTicketItemInfo.iCount;
            InfoMgr.PTR.AddItemInfo(fastAutoTicketItemInfo);
            InfoMgr.PTR.AddNewItemInfo(fastAutoTicketItemInfo);
        }
        else
        {
            fastAutoTicketCount = fastAutoTicketItemInfo.iCount - infoFastAutoTicket.iCount;
            infoFastAutoTicket.iCount = fastAutoTicketItemInfo.iCount;
            InfoMgr.PTR.AddNewItemInfo(fastAutoTicketItemInfo);
        }

        // The {0:0} format prints these integers as they are, including negative differences.
        _lbRewardTokenCount.text = string.Format("{0:0}", count);
        _lbRewardStaminaCount.text = string.Format("{0:0}", staminaAmount);
        _lbRewardFastAutoTicket.text = string.Format("{0:0}", fastAutoTicketCount );

        // After a give-up the labels are still filled, but no animation runs and canGoLobby is not
        // set from this path.
        if (!m_PvpInGameUI._bGiveUp)
        {
            StartCoroutine(ActionResult((int)_ePvpResult));
        }
    }

    public IEnumerator ActionResult(int result)
    {
        // Clicks are blocked while the sequence plays, and the main panel is stopped and closed
        // before anything appears.
        canGoLobby = false;

        m_PvpInGameUI.GetPvpMainPanel().IsStop = true;
        m_PvpInGameUI.GetPvpMainPanel().ClosePanel();

        yield return new WaitForSeconds(1f);
        ObjectUtils.SetActive(_spFadeBg.gameObject, true);
        ActionUI.ActionAlphaOn(_spFadeBg.gameObject, 0.8f, 0.5f);

        yield return new WaitForSeconds(0.5f);
        // Only results 0, 1 and 2 show a banner; other values skip straight to the score labels.
        if (result == 0)
        {
            ObjectUtils.SetActive(_spLose.gameObject, true);
            ActionUI.ActionScale(_spLose.gameObject, Vector3.one * 3f, Vector3.one, 0.3f);
        }
        else if (result == 1)
        {
            ObjectUtils.SetActive(_spWin.gameObject, true);
            ActionUI.ActionScale(_spWin.gameObject, Vector3.one * 3f, Vector3.one, 0.3f);
        }
        else if (result == 2)
        {
            ObjectUtils.SetActive(_spTimeOver.gameObject, true);
            ActionUI.ActionScale(_spTimeOver.gameObject, Vector3.one * 3f, Vector3.one, 0.3f);
        }

        yield return new WaitForSeconds(0.15f);
        ObjectUtils.SetActive(_lbPvpPoint.gameObject, true);
        ActionUI.ActionScale(_lbPvpPoint.gameObject, Vector3.one * 3f, Vector3.one, 0.3f);

        yield return new WaitForSeconds(0.15f);
        ObjectUtils.SetActive(_lbPvpPointValue.gameObject, true);
        ActionUI.ActionScaleToOne(_lbPvpPointValue.gameObject, 0.5f);

        int iScore = InfoMgr.PTR._kMatchRecord.iTeamScore;

        // Only win and lose roll the score; after a time over the value label is not updated here.
        if (result == 0)
        {
            yield return StartCoroutine(RoulettePoint(_lbPvpPointValue, iScore, -10));
            // The final text uses NGUI colour codes, and the ±10 shown is fixed text, not read
            // from the server.
            _lbPvpPointValue.text = string.Format("[EEEEEE]{0}[-] [CA1D1D](-10)[-]", iScore);
        }
        else if (result == 1)
        {
            yield return StartCoroutine(RoulettePoint(_lbPvpPointValue, iScore, 10));
            _lbPvpPointValue.text = string.Format("[EEEEEE]{0}[-] [EFBC58](+10)[-]", iScore);
        }

        yield return new WaitForSeconds(0.15f);
        ObjectUtils.SetActive(_goPvpReward, true);
        ActionUI.ActionScale(_goPvpReward, Vector3.one * 3f, Vector3.one, 0.3f);

        yield return new WaitForSeconds(0.15f);
        ObjectUtils.SetActive(_goRewardSlot1, true);
        ObjectUtils.SetActive(_goRewardSlot2, true);
        ObjectUtils.SetActive(_goRewardSlot3, true);
        ActionUI.ActionScaleToOne(_goRewardSlot1, 0.5f);
        ActionUI.ActionScaleToOne(_goRewardSlot2, 0.5f);
        ActionUI.ActionScaleToOne(_goRewardSlot3, 0.5f);

        yield return new WaitForSeconds(0.15f);
        ObjectUtils.SetActive(_btnOk, true);
        ActionUI.ActionAlphaOn(_btnOk, 0.5f);

        canGoLobby = true;
    }

    /// <summary>
    /// A shorter sequence with no server data: it closes the main panel, waits a second, pops the
    /// time-over banner in from four times scale and enables the OK button.
    /// </summary>
    public IEnumerator ActionTimeOver()
    {
        canGoLobby = false;
        m_PvpInGameUI.GetPvpMainPanel().ClosePanel();
        yield return new WaitForSeconds(1f);
        ObjectUtils.SetActive(_spTimeOver.gameObject, true);
        ActionUI.ActionScale(_spTimeOver.gameObject, Vector3.one * 4f, Vector3.one, 0.4f);

        ObjectUtils.SetActive(_btnOk, true);
        ActionUI.ActionAlphaOn(_btnOk, 0.5f);

        canGoLobby = true;
    }

    void OnClick()
    {
        if (!canGoLobby)
            return;

        // Stopping coroutines halts any score roll still running before the lobby scene loads.
        this.StopAllCoroutines();

        LobbyUIController.moveTo = UIKey.pvpNew;
        LoadScene.ShowLoadScene("Lobby");
    }

    /// <summary>
    /// Steps one unit per frame from maxPoint - gapPoint to maxPoint. For a win with score 1200 and
    /// gap 10 it shows 1190, 1191 … 1200 over ten frames, while a loss with gap -10 counts down
    /// from 1210. With gap 0 it stops on the first pass.
    /// </summary>
    IEnumerator RoulettePoint(UILabel lbTxt, int maxPoint, int gapPoint)
    {
        int point = maxPoint - gapPoint;
        while (true)
        {
            if (maxPoint < point)
            {
                point--;
            }
            else if (maxPoint > point)
            {
                point++;
            }

            lbTxt.text = string.Format("{0}", point);

            if (point == maxPoint) break;

            yield return null;
        }
        lbTxt.text = string.Format("{0}", maxPoint);
    }

    void OnClickEvent(GameObject go)
    {
        switch (go.name)
        {
            // This listener path does not consult canGoLobby, and in quick-start mode the button
            // does nothing.
            case "btnOk":
                if (DevOptions.IS_QUICKSTART == false)
                {
                    LobbyUIController.moveTo = UIKey.pvpNew;
                    LoadScene.ShowLoadScene("Lobby");
                }
                break;
        }
    }
}
