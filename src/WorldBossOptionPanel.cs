/*
 * Shows the world boss pause menu. Showing it creates a confirmation box and pauses the root
 * panel, and closing it lifts the pause; Resume closes the menu, and Exit asks for confirmation
 * before returning to the lobby.
 */
using UnityEngine;

public class WorldBossOptionPanel : WorldBossInGameUI.WorldBossChildPanel
{
    private QuestionBox _mQBox;

    protected override void OnLoad()
    {
        base.OnLoad();
        GameObject go = Utils.GetGameObject(gameObject, "btnExit");
        UIEventListener.Get(go).onClick = OnClickEvent;

        go = Utils.GetGameObject(gameObject, "btnResume");
        UIEventListener.Get(go).onClick = OnClickEvent;
    }

    protected override void Show()
    {
        // A new QuestionBox is created on each Show, before the panel becomes visible.
        LoadObject();

        base.Show();

        _wbRoot.OnPause();
    }

    protected override void Close()
    {
        base.Close();

        _wbRoot.OffPause();
    }

    void LoadObject()
    {

        _mQBox = ResourceMgr.PTR.CreateObject<QuestionBox>("Prefab/UINew/QuestionBox", transform.parent, new Vector3(0, 0f, 500f));

        UIPanel mPanel = _mQBox.GetComponent<UIPanel>();
        if (mPanel != null)
        {
            // Higher NGUI panel depth draws above panels with lower depth.
            mPanel.depth = 6;
        }
        _mQBox.hide();
    }

    protected override void OnClickEvent(GameObject btn)
    {
        base.OnClickEvent(btn);

        switch (btn.name)
        {
            case "btnExit":
                ShowMsgBox();
                break;
            case "btnResume":
                Close();
                break;
        }
    }

    void ShowMsgBox()
    {
        string text = Localize.Get("msg_ask_back_to_lobby");
        _mQBox.show(text, QuestionBox.Type.OkCancel, ReturnToLobby);
    }

    void ReturnToLobby(QuestionBox.Select select)
    {
        // Any other answer leaves the menu open and the game paused.
        if (select == QuestionBox.Select.Positive)
        {
            ReturnLobby();
        }
    }
}
