/*
 * Pause menu for a running PvP match, with a confirmation popup. Awake finds the PvpInGameUI two
 * parents up and the result panel under its Camera child, then sends every button click to
 * OnClickEvent, which dispatches by GameObject name. Resume or play closes the panel and ends the
 * pause through the main panel. Give-up, exit and lobby open the popup with a localized message,
 * and the popup's OK reports result 0 and loads the Lobby scene.
 */
using UnityEngine;

public class PvpOptionPanel : MonoBehaviour
{
	private PvpInGameUI m_PvpInGameUI;

	private GameObject m_Objects;

	private GameObject m_MsgBox;

	private UILabel m_lbMsgBoxMessage;

	private PvpResultPanel _pvpResultPanel;

	private void Awake()
	{
		m_PvpInGameUI = base.gameObject.transform.parent.parent.GetComponent<PvpInGameUI>();
		m_Objects = Utils.GetGameObject(base.gameObject, "Objects");
		m_MsgBox = Utils.GetGameObject(base.gameObject, "MessagePopup");
		m_lbMsgBoxMessage = Utils.GetGameObject(m_MsgBox, "lbMsg").GetComponent<UILabel>();
		_pvpResultPanel = Utils.GetGameObject(m_PvpInGameUI.gameObject, "Camera/PvpResultPanel").GetComponent<PvpResultPanel>();
		GameObject gameObject = Utils.GetGameObject(m_Objects, "Buttons");
		foreach (Transform item in gameObject.transform)
		{
			EpicButton component = item.GetComponent<EpicButton>();
			if (component != null)
			{
				component.onClick = OnClickEvent;
			}
		}
		// btnExit and btnResume are also hooked through UIEventListener, whether or not they carry
		// an EpicButton.
		gameObject = Utils.GetGameObject(m_Objects, "Buttons/btnExit");
		UIEventListener.Get(gameObject).onClick = OnClickEvent;
		gameObject = Utils.GetGameObject(m_Objects, "Buttons/btnResume");
		UIEventListener.Get(gameObject).onClick = OnClickEvent;
		gameObject = Utils.GetGameObject(m_MsgBox, "btnCancel");
		UIEventListener.Get(gameObject).onClick = OnClickEvent;
		gameObject = Utils.GetGameObject(m_MsgBox, "btnOk");
		UIEventListener.Get(gameObject).onClick = OnClickEvent;
	}

	public void Show()
	{
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		// The scale-in animation replays on every Show call, even when the panel was already
		// active.
		ActionUI.ActionScaleToOne(m_Objects, 0.3f);
	}

	public void CloseOptionPanel()
	{
		if (base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(false);
		}
		// Unpausing goes through the main panel, so closing the menu also resumes the match.
		m_PvpInGameUI.GetPvpMainPanel().OffPause();
	}

	private void OnClickEvent(GameObject btn)
	{
		switch (btn.name)
		{
		case "btnResume":
		case "btnPlay":
			CloseOptionPanel();
			break;
		case "btnOption":
			// Matched so that this button's click does nothing.
			break;
		case "btnExit":
		case "btnGiveUp":
		{
			string message2 = Localize.Get("msg_give_up_pvp");
			OnMessageBox(true, message2);
			break;
		}
		case "btnLobby":
		{
			string message = Localize.Get("msg_return_to_lobby_pvp");
			OnMessageBox(true, message);
			break;
		}
		case "btnOk":
			// Sends result 0 through the result panel, sets the lobby destination to the PvP
			// screen before the scene loads, and then lifts the pause.
			_pvpResultPanel.ResultDataToServer(0);
			LobbyUIController.moveTo = UIKey.pvpNew;
			LoadScene.ShowLoadScene("Lobby");
			Utils.Pause(false);
			break;
		// Both spellings of the cancel button name close the popup.
		case "btnCancle":
		case "btnCancel":
			OnMessageBox(false);
			break;
		}
	}

	private void OnMessageBox(bool IsOn, string Message = null)
	{
		m_MsgBox.SetActive(IsOn);
		// The text is written only when the box is shown, so hiding it keeps the previous message.
		if (m_MsgBox.activeSelf)
		{
			ActionUI.ActionScaleToOne(m_MsgBox);
			m_lbMsgBoxMessage.text = Message;
		}
	}
}
