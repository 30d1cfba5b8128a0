/*
 * Holds scene references for the lobby background camera, sprite, pivot and scroller; creation
 * only runs the base setup.
 */
using UnityEngine;

public class BackgroundMgr : BaseBehaviour 
{
	// 로비백그라운드 카메라
	public Camera bgCamera;

	// 로비백그라운드 sprite mgr
	public UISprite mSprBackground;
	public Transform mBackgroundPivot;

	public TempLobbyScroller scroller;

	protected override void onCreate ()
	{
		base.onCreate ();
	}

}
