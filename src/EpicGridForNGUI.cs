using UnityEngine;

/// <summary>
/// The grid of an EpicRecycledScrollView. Drags and presses on the grid itself go to its root.
/// </summary>
public class EpicGridForNGUI : UIGrid
{
	public IScrollViewtEventHandler root;

	void OnDrag(Vector2 delta)
	{
		if (root != null)
			root.handleDrag(delta);
	}

	void OnPress(bool isPressed)
	{
		if (root != null)
			root.handlePress(isPressed);
	}
}
