/*
 * A panel whose only behavior beyond BaseUI's show and hide is closing itself when its btnClose
 * EpicButton is clicked.
 */
using UnityEngine;

public class FriendsPanel : BaseUI
{
	protected override void onCreate ()
	{
		base.onCreate ();

		EpicButton btnClose = Utils.GetGameObject ( gameObject, "btnClose" ).GetComponent<EpicButton> ();
		btnClose.onClick = onClickEvent;
	}

	public override void show ()
	{
		base.show ();
	}

	public override void hide ()
	{
		base.hide ();
	}

	private void onClickEvent ( GameObject go )
	{
		switch ( go.name )
		{
		case "btnClose":
			{
				hide ();
				break;
			}
		}
	}
}
