using UnityEngine;

/// <summary>
/// Receives the drag, press and click of the items of a recycled list.
/// </summary>
public interface IScrollViewtEventHandler
{
	void handleDrag(Vector2 delta);
	void handlePress(bool isPressed);
	void handleClick(GameObject obj, int index);
}
