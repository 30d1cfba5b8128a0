/*
 * Represents one marker on the farm world map: either the player's own farm or an enemy farm that
 * can be plundered. SetUserData or SetEnemyData fills the marker and decides whether it is shown
 * and locked. A click then opens the player's info panel or, for an enemy, checks the battle timer
 * and remaining attacks before opening the enemy info panel. _eState gates clicks, and SetState
 * keeps the lock sprite in step with it.
 */
using SyriLix;
using UnityEngine;

public class FarmWorldmapIcon : BaseBehaviour
{
    public NetFarmRecordInfo _pUserInfo;
    public NetFarmPlunderInfo _pPlunderInfo;
    public IsWho _eIsWho;
    private GameObject _goLock;
    private UISprite _spClassIcon;
    private UILabel _lbName;
    /// <summary>
    /// Starts unlocked; onCreate applies this so the lock sprite matches.
    /// </summary>
    private State _eState = State.UnLock;

    protected override void onCreate()
    {
        base.onCreate();

        _goLock = Utils.GetGameObject(obj, "spLock");
        _spClassIcon = Utils.GetGameObject(obj, "spGradeIcon").GetComponent<UISprite>();
        _lbName = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();

        UIEventListener.Get(gameObject, UIEffectSound.NONE).onJJClick = this.onJJSoundClick;

        SetState(_eState);
    }

    public void DestroyThis()
    {
        Utils.Destroy(obj);
    }

    /// <summary>
    /// Marks the icon as belonging to nobody and locked, so onJJSoundClick ignores later clicks.
    /// </summary>
    public void RemoveIcon()
    {
        _pPlunderInfo._ServerID = 0;
        _eIsWho = IsWho.none;
        _eState = State.Lock;
    }

    /// <summary>
    /// A null record hides the icon. The name and class icon come from the stored player nickname
    /// and farm level, not from info.
    /// </summary>
    public void SetUserData(NetFarmRecordInfo info)
    {
        if (info == null)
        {
            ObjectUtils.SetActive(obj, false);
            return;
        }

        _pUserInfo = info;
        _eIsWho = IsWho.user;
        _eState = State.UnLock;
        ObjectUtils.SetActive(obj, true);

        _lbName.text = string.Format("{0}", InfoMgr.PTR.strNickName);

        _spClassIcon.spriteName = FarmLobbyPanel.GetFarmClassSpriteName(InfoMgr.PTR._pFarmUserInfo._Level);
    }

    public void SetEnemyData(NetFarmPlunderInfo info)
    {
        if (info == null)
        {
            ObjectUtils.SetActive(obj, false);
            return;
        }

        ObjectUtils.SetActive(obj, true);
        _pPlunderInfo = info;

        _eIsWho = IsWho.enemy;
        _lbName.text = string.Format("{0}", _pPlunderInfo._Nick);

        _spClassIcon.spriteName = FarmLobbyPanel.GetFarmClassSpriteName(_pPlunderInfo._Level);
        Utils.SetSpriteLabelPosition(_spClassIcon, _lbName);

        //Lock 상태 체크
        //승리 했거나, 현재 유저가 디펜스중이지 않을땐 Lock
        if (info._Result == (int) FarmWorldmapPanel.ePlunderResult.WIN ||
            InfoMgr.PTR._pFarmUserInfo._IsActing == (int) NetFarmRecordInfo.eIsActing.NO)
        {
            // Locked when this enemy was already beaten or the player is not running a defence. NO
            // or END results unlock it, and any other result leaves the previous state.
            SetState(State.Lock);
        }
        else if (info._Result == (int) FarmWorldmapPanel.ePlunderResult.NO ||
                 info._Result == (int) FarmWorldmapPanel.ePlunderResult.END)
        {
            SetState(State.UnLock);
        }
    }

    /// <summary>
    /// The default argument is the enum's zero value, which is Lock.
    /// </summary>
    public void SetState(State state = new State())
    {
        _eState = state;

        //잠김
        switch (_eState)
        {
            case State.Lock:
                ObjectUtils.SetActive(_goLock, true);
                break;
            case State.UnLock:
                ObjectUtils.SetActive(_goLock, false);
                break;
        }
    }


    public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
    {
        base.onJJSoundClick(go, UISound);

        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        //잠겨있는 상태에서는 onClick이벤트 차단시키기
        if (_eState == State.Lock) return;

        //피지기 관련해서만 OnClick이벤트
        switch (_eIsWho)
        {
            // Locked icons never reach this switch. User icons open the player's farm info, and an
            // icon set to none does nothing.
            case IsWho.user:
                LobbyUIController.Inst.setUI(UIKey.FarmUserInfo, StackOption.HideBackStack);
                break;
            case IsWho.enemy:
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                // A timer at or below zero means the defence has ended, so no attack is offered.
                if (Timer.PTR._iFarmTimePrograss <= 0)
                {
                    LobbyUIController.Inst.showMsg("전투가 종료되었습니다.", true);
                }
                else
                {
                    // Remaining attacks are the constant minus the attacks used. When the two are
                    // equal, 0 remain and the purchase popup opens instead.
                    if (Const.FARM_ATK_CNT - InfoMgr.PTR._pFarmUserInfo.GetFarmAttackCount() <= 0)
                    {
                        FarmLobbyPanel.Inst.FarmBuyBattleCountPopup();
                    }
                    else
                    {
                        // The chosen enemy is stored in both the lobby and InfoMgr before the
                        // enemy info panel opens.
                        FarmLobbyPanel.Inst.SelectedPlunderEnemy = _pPlunderInfo;
                        InfoMgr.PTR._pFarmPlunderInfo = _pPlunderInfo;
                        LobbyUIController.Inst.setUI(UIKey.FarmEnemyInfo, StackOption.HideBackStack);
                    }
                }

                break;
        }
    }


    //who: the user or an enemy
    public enum IsWho
    {
        none,
        user,
        enemy,
    }

    //Ui
    public enum State
    {
        Lock = 0,
        UnLock = 1,
    };
}
