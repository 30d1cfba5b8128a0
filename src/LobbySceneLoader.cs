/*
 * Boots the lobby: it frees memory and clears sounds, then a coroutine sets up the UI controller,
 * the character view and the background. It waits for the controller's own UI loading and finally
 * removes itself.
 */
using UnityEngine;
using System.Collections;

public class LobbySceneLoader : BaseBehaviour
{
	protected override void onCreate()
	{
		base.onCreate();
		System.GC.Collect();
		SoundMgr.PTR.Clear();

		StartCoroutine(LoadUI());
	}

	IEnumerator LoadUI()
	{
		LobbyUIController uiController = obj.AddComponent<LobbyUIController>();
		uiController.tag = "UIController";
		uiController.init();
		// Inst is set before the background setup below reads LobbyUIController.Inst.
		LobbyUIController.Inst = uiController;

		GameObject characterVieLobbyUIController = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/LobbyCharacterRoot");
		characterVieLobbyUIController.transform.position = new Vector3(-40.0f, 0.0f, 0.0f);
		TempCharacterController charController = characterVieLobbyUIController.GetComponent<TempCharacterController>();
		TempCharacterController.Inst = charController;

		GameObject nguiVieLobbyUIController = GameObject.Find("LobbyNGUIRoot");
		nguiVieLobbyUIController.transform.position = Vector3.zero;
		
		BackgroundMgr mgr = ObjectUtils.GetChild<BackgroundMgr>(nguiVieLobbyUIController, "Cam01.Background");
		// The character camera is registered as a sub-scroll of the background scroller with a
		// factor of 0.016.
		mgr.scroller.addSubScroll(TempCharacterController.Inst.characterCamera, 0.016f, TempCharacterController.Inst.totalContainer.transform);
		LobbyUIController.Inst.bgMgr = mgr;

		GameObject gOperator = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/LobbyOperator");
		yield return StartCoroutine(uiController.LoadUI(ObjectUtils.GetChild(nguiVieLobbyUIController, "Cam03.UI"), ObjectUtils.GetChild(nguiVieLobbyUIController, "Cam06.Message")));
		BillingMgr.PTR.VerifyError();
		name = "LobbyUIController";

		// Only this loader component is destroyed; the controller added to the same object stays.
		Destroy(this);
	}
}
