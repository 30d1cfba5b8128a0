/*
 * Collects an ID, a password and an optional confirmation from three inputs and passes the ID and
 * password to the callback given to Show. Register checks them before calling it: a non-empty
 * confirmation must equal the password, and the ID may contain only ASCII letters and digits.
 * Cancel hides the popup and clears the stored strings.
 */
using System;
using UnityEngine;
using Nettention.Proud;

public class MembershipPopup : BaseBehaviour
{
    private UIInput m_pInputID;
    private UIInput m_pInputPW;
    private UIInput m_pInputReconfirmPW;

    private string m_srID;
    private string m_srPW;
    private string m_srReconfirmPW;

    private Action<string, string> m_cbAction = null;

    protected override void onCreate()
    {
        base.onCreate();

        m_pInputID = Utils.GetGameObject(obj, "Input/InputID").GetComponent<UIInput>();
        m_pInputPW = Utils.GetGameObject(obj, "Input/InputPW").GetComponent<UIInput>();
        m_pInputReconfirmPW = Utils.GetGameObject(obj, "Input/InputReconfirmPW").GetComponent<UIInput>();

        GameObject btnCancel = Utils.GetGameObject(obj, "Buttons/btnCancel");
        UIEventListener.Get(btnCancel).onClick = OnClickButton;

        GameObject btnRegister = Utils.GetGameObject(obj, "Buttons/btnRegister");
        UIEventListener.Get(btnRegister).onClick = OnClickButton;
    }

    public void Show(Action<string, string> cbAction)
    {
        ObjectUtils.SetActive(obj, true);

        // Register invokes this callback, so Show must run before the register button is clicked.
        m_cbAction = cbAction;
    }
    public void Hide()
    {
        m_srID = string.Empty;
        m_srPW = string.Empty;
        m_srReconfirmPW = string.Empty;

        ObjectUtils.SetActive(obj, false);
    }

    private void OnClickButton(GameObject go)
    {
        switch (go.name)
        {
            case "btnCancel":
                Hide();
                break;

            case "btnRegister":
                Register();
                break;
        }
    }

    private void Register()
    {
        m_srID = m_pInputID.value;
        m_srPW = m_pInputPW.value;
        m_srReconfirmPW = m_pInputReconfirmPW.value;

        // A typed password confirmation and the ID are validated before the callback runs.
        if (m_srReconfirmPW.Length > 0 && m_srPW != m_srReconfirmPW)
        {
            // A mismatch returns with no message and without calling the callback.
            return;
        }

        if (!CheckID())
        {
            string msg = Localize.Get("msg_llimited_create_nick_name");
            LobbyUIController.Inst.showMsgWithBtn(msg);

            return;
        }

        // The popup is not hidden here; closing it is left to the callback or to cancel.
        m_cbAction(m_srID, m_srPW);
    }

    private bool CheckID()
    {
        string srID = m_srID;

        // An empty ID passes because the loop never runs; "ab12" passes, "ab_1" fails at '_'.
        for(int i = 0; i < srID.Length; i++)
        {
            // Only ASCII ranges are accepted, so accented letters and other scripts fail.
            if (srID[i] >= '0' && srID[i] <= '9') continue;
            if ((srID[i] >= 'A' && srID[i] <= 'Z') || (srID[i] >= 'a' && srID[i] <= 'z')) continue;

            return false;
        }

        return true;
    }
}
