/*
 * Base for alert panels built on a UIPanel with a BoxCollider. A click on the collider calls
 * onTouchOutside only when allowHideOnTouchOutside is set, and onCreate disables this component
 * after the base setup runs.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
[RequireComponent(typeof(BoxCollider))]
public class BaseAlert : BaseUI
{
	public bool allowHideOnTouchOutside;

	/// <summary>
	/// Unity runs Reset in the editor when the component is added, which sizes the collider to the
	/// UIRoot's manual width and height.
	/// </summary>
	private void Reset()
	{
		UIPanel panel = gameObject.GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.generateNormals = true;
			panel.cullWhileDragging = true;
		}

		BoxCollider boxCollider = gameObject.GetComponent<BoxCollider>();
		if (boxCollider != null)
		{
			boxCollider.isTrigger = true;

			UIRoot root = gameObject.GetComponentInParent<UIRoot>();
			if (root == null)
			{
				return;
			}

			var size = boxCollider.size;
			size.x = root.manualWidth;
			size.y = root.manualHeight;
			size.z = 0;
			boxCollider.size = size;
		}
	}

	protected override void onCreate()
	{
		base.onCreate();
		enabled = false;
	}

	public override sealed void show()
	{
		base.show();
	}

	public virtual void onTouchOutside()
	{

	}

	public virtual void onClickEvent(GameObject btn)
	{

	}

	void OnClick()
	{
		if (allowHideOnTouchOutside)
		{
			onTouchOutside();
		}
	}
}
