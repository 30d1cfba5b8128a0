/*
 * Drives a world-map treasure icon for one theme stage. Init caches the bonus sprite and hides the
 * stage label. SetStageTreasureIconState turns a use state into the sprite color, the rotation
 * tween and whether the collider is on. CloseTreasureBox shows the loading overlay and sends a
 * request; its callback hides the overlay, then either shows an error or stores the returned state
 * on the theme and updates the icon. Init must run first.
 */
using System;
using UnityEngine;

public class StageTreasureIcon : BaseBehaviour
{
    public int THEME;
    public int STAGE;
    public int TREASURE_IDX;

    private UISprite _bonusIcon;
    private GameObject _stageName;

    public void Init(int theme, int stage)
    {
        THEME = theme;
        // STAGE is kept one-based, so stage 0 becomes 1, and TREASURE_IDX copies that value.
        STAGE = stage + 1;
        TREASURE_IDX = STAGE;

        _bonusIcon = Utils.GetGameObject(gameObject, "spBonusIcon").GetComponent<UISprite>();
        _bonusIcon.gameObject.SetActive(true);

        _stageName = Utils.GetGameObject(gameObject, "lbStageName");
        _stageName.SetActive(false);
    }

    public void SetStageTreasureIconState(StageUseState state)
    {
        switch (state)
        {
            case StageUseState.Disable:
                _bonusIcon.color = WorldmapManager.ColorOff;
                // Disabled and used icons switch off the collider so they cannot be clicked.
                gameObject.collider.enabled = false;
                break;

            case StageUseState.Open:
                _bonusIcon.color = WorldmapManager.ColorOn;

                TweenRotation tweenRotation = _bonusIcon.GetComponent<TweenRotation>();
                tweenRotation.enabled = true;

                gameObject.collider.enabled = true;
                break;

            case StageUseState.Used:
                _bonusIcon.color = WorldmapManager.ColorOff;

                _bonusIcon.GetComponent<TweenRotation>().enabled = false;

                gameObject.collider.enabled = false;
                break;
        }
    }

    #region Networks
    private void _CbTreasureResult(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("_CbTreasureResult result : " + result);

        LobbyUIController.Inst.mLoading.hide();

        // A nonzero result is cast to eSE_TYPE, and its name is used as the localization key.
        if (result != 0)
        {
            String msg = Localize.Get(((eSE_TYPE)result).ToString());

            LobbyUIController.Inst.showMsgWithBtn(msg, null);

            return;
        }

        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

        ThemeInfo themeInfo = InfoMgr.PTR.GetThemeInfo(THEME);

        // The reply holds the treasure slot first and then its use state, so the reads must keep
        // this order.
        int stageTreasure;
        message.Read(out stageTreasure);

        int useState;
        message.Read(out useState);

        // Only slots 1 and 2 are handled; any other value leaves the theme info and the icon
        // unchanged.
        switch (stageTreasure)
        {
            case 1:
                StageUseState useState1 = themeInfo.eStageTreasure1 = (StageUseState)useState;
                SetStageTreasureIconState(useState1);
                break;

            case 2:
                StageUseState useState2 = themeInfo.eStageTreasure2 = (StageUseState)useState;
                SetStageTreasureIconState(useState2);
                break;
        }
    }
    #endregion Networks

    public void CloseTreasureBox()
    {
        int theme = THEME;
        int stage = STAGE;

        LobbyUIController.Inst.mLoading.show();

        NetworkMain.Instance.Stage_RequestStageUseTreasure(theme, stage, _CbTreasureResult);
    }
}
