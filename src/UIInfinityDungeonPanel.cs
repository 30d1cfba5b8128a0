/*
 * Lobby panel for the infinite dungeon that finds its child objects and buttons in onCreate,
 * builds the recycled scroll view each time the panel becomes top, and routes every button click
 * through one name-based switch. The continue panel's btnCancle sends a play-start request, and
 * _cbCheckStamina handles the reply: it either shows an error message or stores the returned
 * stamina and play-point values, refreshes the top bar and loads the dungeon scene.
 */
using UnityEngine;

public class UIInfinityDungeonPanel : UIBase.MainPanel
{
    private GameObject _continuePanel;
	private GameObject _goItem;
	private EpicRecycledScrollView _scrollView;

    public UIInfinityDungeonPanel () : base()
    {
	}
    
    protected override void onCreate()
	{
		base.onCreate();

		// _continuePanel has to be found before the last three buttons, because they are looked up
		// as its children.
		_continuePanel = Utils.GetGameObject(this.gameObject, "ContinuePanel");

		_scrollView = Utils.GetGameObject(this.gameObject, "ScrollView").GetComponent<EpicRecycledScrollView>();
		_goItem = Utils.GetGameObject(this.gameObject, "ScrollView/Dummy/Item");
        
		EpicButton button;
		
        button = ObjectUtils.GetChild<EpicButton>(this, "btnStart");
		button.onClick = onClickEvent;
		button = ObjectUtils.GetChild<EpicButton>(this, "btnTeamManage");
		button.onClick = onClickEvent;
        button = ObjectUtils.GetChild<EpicButton>(this, "btnInventory");
		button.onClick = onClickEvent;

        button = ObjectUtils.GetChild<EpicButton>(_continuePanel, "btnClose");
		button.onClick = onClickEvent;
        button = ObjectUtils.GetChild<EpicButton>(_continuePanel, "btnOk");
		button.onClick = onClickEvent;
        button = ObjectUtils.GetChild<EpicButton>(_continuePanel, "btnCancle");
		button.onClick = onClickEvent;
	}

    public override void onTopRegistered (UIKey topPanel)
	{
		base.onTopRegistered(topPanel);

		this.MakeScrollView();
	}

    private void MakeScrollView()
	{
		// Asks the scroll view for 10 entries cloned from the dummy item, with onMakeItems called
		// for each index.
		_scrollView.make(_goItem, 10, this.onMakeItems);
	}
    
    private void onMakeItems(ListEventHandler listItem, int idx)
	{
	}

	public override void onClickEvent (GameObject btn)
	{
		// Buttons are told apart only by their GameObject name, so these cases must match the
		// child names used in onCreate exactly; any other name does nothing.
		switch (btn.name)
		{
        case "btnStart":
            SwitchContinuePanel(true);
            break;
        case "btnTeamManage":
            LobbyUIController.Inst.CbOpenTeamManage();
            break;
        case "btnInventory":
            LobbyUIController.Inst.CbOpenInventory();
            break;
        case "btnClose":
            SwitchContinuePanel(false);
            break;
        case "btnOk":
            LobbyUIController.Inst.showWorking();
            break;
        case "btnCancle":
            NetworkMain.Instance.Stage_RequestInfinityPlayStart(1, _cbCheckStamina);
            break;
		}
	}

    private void SwitchContinuePanel(bool isOn)
    {
        // Does nothing if ContinuePanel was not found.
        if (_continuePanel == null)
        {
            return;
        }

        _continuePanel.SetActive(isOn);
    }

    private void StartGame()
    {
        LoadScene.ShowLoadScene("Stage_InfiniteDungeon");
    }

    private void _cbCheckStamina(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("_cbCheckStamina result : " + ((eSE_TYPE)result).ToString());
        // Hides the loading indicator before the result is checked, so it is hidden on both the
        // error and the success path.
        LobbyUIController.Inst.mLoading.hide();

        if (result != 0)
        {
            // A nonzero result is cast to eSE_TYPE, and its enum name is used as the key for the
            // localized message.
            string styped_msg = Networks.Msg.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(styped_msg);
            return;
        }

        // The reads below must follow the order the reply was written in: a byte stage mode, then
        // ints for stamina, recovery time and play points.
        Nettention.Proud.Message temp = new Nettention.Proud.Message(packet);

        byte StageMode;
        temp.Read(out StageMode);

        int iStamina;
        temp.Read(out iStamina);

        int iTime;
        temp.Read(out iTime);

        int iPlayPoint;
        temp.Read(out iPlayPoint);

        InfoMgr.PTR._kAccountInfo.iPlayPoint = iPlayPoint;
        InfoMgr.PTR._kAccountInfo.iStamina = iStamina;
        Timer.PTR._iStaminaRecoveryTime = iTime;

        InfoMgr.PTR.UpdateTopbar();
        TopBarMgr.Inst.updateMoneyInfo();

        // Shows the loading indicator again so it stays up while the scene loads.
        LobbyUIController.Inst.mLoading.show();

        StartGame();
   }
}
