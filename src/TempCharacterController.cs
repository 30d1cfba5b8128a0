/*
 * Builds the lobby's 3D team models and answers drag events from the name panel.
 * updatePositionByTopPanel resets the scroller and activates the object; when the top UI is Home
 * it enables the four containers and rebuilds the team. updateTeamModels clears the containers and
 * fills them with the story team's hero, transformer and first two mercenaries, registering each
 * with the name panel. Drags either scroll the lobby or, with rotation on, spin the hero or
 * transformer container.
 */
using UnityEngine;

public class TempCharacterController : BaseBehaviour,
	UINamePanel.OnCharacterEvent
{
	protected const int COON = 9;
	protected const int NOO = 10;
	protected const int XIANA = 11;


	public static TempCharacterController Inst;

	public UnityEngine.Camera characterCamera;
	public GameObject totalContainer;

	public GameObject actorContainer;   // ObjectContainer/Actor_Hero
	public GameObject transContainer;   // ObjectContainer/Actor_Trans
	public GameObject pet1Container;
	public GameObject pet2Container;

	protected override void onCreate()
	{
		base.onCreate();
	}

	protected override void OnDisable()
	{
		base.OnDisable();
	}

	public void updatePositionByTopPanel()
	{
		TempLobbyScroller.Inst.resetPosition();
		totalContainer.transform.rotation = Quaternion.identity;

		// setActive also hides the name panel; only the Home case shows it again, so for any other
		// key it stays hidden.
		setActive(true);

		UIKey key = LobbyUIController.Inst.topKey;
		switch (key)
		{
			case UIKey.Home:
				actorContainer.SetActive(true);
				transContainer.SetActive(true);
				pet1Container.SetActive(true);
				pet2Container.SetActive(true);

				actorContainer.transform.rotation = Quaternion.identity;
				transContainer.transform.rotation = Quaternion.identity;


				LobbyUIController.Inst.mNamePanel.show(characterCamera);
				updateTeamModels();
				break;
		}
	}

	public void updateTeamModels()
	{
		TeamInfo info = InfoMgr.PTR.GetStoryTeamInfo();

		if (info == null)
			return;

		PlayMode.Init( GameMode.OUT_GAME );


		// All four containers are cleared before the hero and transformer checks, so a missing
		// hero leaves every container empty and a missing transformer leaves both pet containers
		// empty.
		ObjectUtils.ClearChilds(actorContainer);
		ObjectUtils.ClearChilds(transContainer);
		ObjectUtils.ClearChilds(pet1Container);
		ObjectUtils.ClearChilds(pet2Container);

		HeroInfo heroInfo = InfoMgr.PTR.GetHeroInfo( info.iHero );

		if( heroInfo == null )
			return;
		
		Hero hero = TeamMgr.CreateHero(ref heroInfo);
		if ( hero )
		{
			Utils.Attach(hero.tfMine, actorContainer.transform);
			hero.ResetTransform();
            hero.transform.Rotate(0, 180f, 0);
            hero.SendMessage("SmUpdateEquip");
			hero.goMine.SetLayerAllChildren(actorContainer.layer);
			LobbyUIController.Inst.mNamePanel.setHero(info.iHero, hero.goMine, this);
            // Destroy unused script(Rigidbody)
            Utils.RemoveScript(hero.goMine);

			hero.gameObject.AddComponent<HeroLobbyStandAni>();
		}

		TransformerInfo transInfo = InfoMgr.PTR.GetTransInfo(info.iTransformer);

		if( transInfo == null )
			return;
				
		GameObject transObj = TeamMgr.CreateTransformerGo(ref transInfo);
		if (transObj)
		{
			Utils.Attach(transObj.transform, transContainer.transform);
			transObj.ResetTransform();
			transObj.transform.Rotate(0, 180f, 0);
			// Only the transformer is scaled, to 1.5 times unit size.
			transObj.transform.localScale = Vector3.one * 1.5f;
			transObj.SetLayerAllChildren(transContainer.layer);
			LobbyUIController.Inst.mNamePanel.setTrans(info.iTransformer, transObj, this);

			transObj.gameObject.AddComponent<HeroLobbyStandAni>();
		}

		// Index 0 goes to pet1Container and index 1 to pet2Container; any later index is created,
		// reset and rotated but neither attached nor registered with the name panel.
		for (int i = 0; i < info.lsMercenary.Count; i++)
		{
			MercenaryInfo mercenaryInfo = InfoMgr.PTR.GetMercenaryInfo( info.lsMercenary[i] );

			if( mercenaryInfo == null )
				continue;
				
			GameObject mercenary = TeamMgr.CreateMercenaryGo(ref mercenaryInfo, i);
			if (mercenary)
			{
				if (i == 0)
				{
					Utils.Attach(mercenary.transform, pet1Container.transform);
					mercenary.SetLayerAllChildren(pet1Container.layer);
				}
				else if (i == 1)
				{
					Utils.Attach(mercenary.transform, pet2Container.transform);
					mercenary.SetLayerAllChildren(pet2Container.layer);
				}

				mercenary.ResetTransform();
				mercenary.transform.Rotate(0, 180f, 0);

				if (i == 0)
				{
					LobbyUIController.Inst.mNamePanel.setMerc1(info.lsMercenary[0], mercenary, this);
				}
				else if (i == 1)
				{
					LobbyUIController.Inst.mNamePanel.setMerc2(info.lsMercenary[1], mercenary, this);
				}
			}
		}
	}

	public void setActive(bool active)
	{
		obj.SetActive(active);
		LobbyUIController.Inst.mNamePanel.hide();
	}

	// namepanel events
	public void onClickCharacter(UINamePanel.CharType type)
	{
	}

	public void onDragCharacter(UINamePanel.CharType type, Vector2 delta)
	{
		// useRotate starts false, so by default every drag scrolls the lobby.
		if (!useRotate)
		{
			TempLobbyScroller.Inst.OnDrag(delta);
			return;
		}

		// With rotation on, a drag with delta.x = 30 turns the container -30 degrees about its up
		// axis; a null container falls back to scrolling, and other character types are ignored.
		switch (type)
		{
			case UINamePanel.CharType.Hero:
				if (actorContainer != null)
					actorContainer.transform.Rotate(Vector3.up, -delta.x);
				else
					TempLobbyScroller.Inst.OnDrag(delta);
				break;

			case UINamePanel.CharType.Trans:
				if (transContainer != null)
					transContainer.transform.Rotate(Vector3.up, -delta.x);
				else
					TempLobbyScroller.Inst.OnDrag(delta);
				break;
		}
	}

	private bool useRotate = false;
}
