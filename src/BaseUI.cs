using UnityEngine;

public class BaseUI : BaseBehaviour
{
	protected override void onCreate()
	{
		base.onCreate();

		// The collider is sized to the screen in pixels once, at creation, with zero depth. A
		// later resolution change does not resize it.
		BoxCollider boxCollider = gameObject.GetComponent<BoxCollider> ();
		if (boxCollider != null) {
			Vector3 vt = boxCollider.size;
			vt.x = Screen.width;
			vt.y = Screen.height;
			vt.z = 0.0f;
			boxCollider.size = vt;
		}
	}

	public virtual void show() {
		ObjectUtils.SetActive(obj, true);
	}

	public virtual void hide() {
		ObjectUtils.SetActive(obj, false);
	}

	/// <summary>
	/// Gets the active state.
	/// gameObject's own active flag check.
	/// </summary>
	/// <returns><c>true</c>, if active state was gotten, <c>false</c> otherwise.</returns>
	public bool GetActiveState()
	{
		return obj.activeSelf;
	}
}
