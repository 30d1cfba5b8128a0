/*
 * Routes click, press, drag and scroll events on this object to one listener, either by
 * SendMessage to a target GameObject under configurable method names or through delegates. Each
 * event runs only when its use flag is set. It takes the SendMessage path whenever a target and a
 * non-empty method name exist, otherwise the delegate, otherwise it logs a warning. Assigning any
 * delegate property clears the target, so the delegates then win; the callbackType setter clears
 * whichever side it does not select.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class TouchEventHandler : BaseBehaviour
{
	public TouchEventHandler.CallbackType callbackType
	{
		get
		{
			return this.eCallbackType;
		}
		set
		{
			this.eCallbackType = value;
			if (this.eCallbackType == TouchEventHandler.CallbackType.DelegateCallback)
			{
				this.clearSendMessageValue();
			}
			else
			{
				this.clearDelegate();
			}
		}
	}

	protected override void onCreate()
	{
		base.onCreate();
		base.enabled = false;
	}

	public void setDelegateType()
	{
		this.eCallbackType = TouchEventHandler.CallbackType.DelegateCallback;
		this.clearSendMessageValue();
	}

	public void setSendMessageType()
	{
		this.eCallbackType = TouchEventHandler.CallbackType.SendMessage;
		this.clearDelegate();
	}

	public void SetTaret(GameObject g)
	{
		// Only records the type and the target; delegates already set are kept, but the target
		// takes priority in dispatch while its method name is non-empty.
		this.eCallbackType = TouchEventHandler.CallbackType.SendMessage;
		this.mTarget = g;
	}

	public void SwitchClick(bool b)
	{
		this.useClick = b;
	}

	public bool isSetTarget()
	{
		return this.mTarget != null;
	}

	public void SetClick(GameObject g, string method)
	{
		// Enables click alone; press, drag and scroll keep their own flags and method names.
		this.useClick = true;
		this.mTarget = g;
		this.mClickMethodName = method;
	}

	public Action<GameObject> cbClick
	{
		set
		{
			this.setDelegateType();
			this.mClickCallback = value;
			// Assigning null turns click handling off, since the flag follows the new value.
			this.useClick = (this.mClickCallback != null);
			this.clearSendMessageValue();
		}
	}

	public Action<GameObject, bool> cbPress
	{
		set
		{
			this.setDelegateType();
			this.mPressCallback = value;
			this.usePress = (this.mPressCallback != null);
			this.clearSendMessageValue();
		}
	}

	public Action<Vector2> cbDrag
	{
		set
		{
			this.setDelegateType();
			this.mDragCallback = value;
			this.useDrag = (this.mDragCallback != null);
			this.clearSendMessageValue();
		}
	}

	public Action<Vector2> cbScroll
	{
		set
		{
			this.setDelegateType();
			this.mScrollCallback = value;
			this.useScroll = (this.mScrollCallback != null);
			this.clearSendMessageValue();
		}
	}

	public TouchEventHandler.Callback eventHandler
	{
		set
		{
			// Unlike the single-callback setters, this enables all four events and leaves
			// eCallbackType unchanged; clearing the target still makes these delegates the ones
			// used.
			this.mClickCallback = new Action<GameObject>(value.onClickEvent);
			this.mPressCallback = new Action<GameObject, bool>(value.onPressEvent);
			this.mDragCallback = new Action<Vector2>(value.onDragEvent);
			this.mScrollCallback = new Action<Vector2>(value.onScrollEvent);
			this.useClick = (this.usePress = (this.useDrag = (this.useScroll = true)));
			this.clearSendMessageValue();
		}
	}

	private void clearSendMessageValue()
	{
		this.mTarget = null;
	}

	private void clearDelegate()
	{
		this.mClickCallback = null;
		this.mPressCallback = null;
		this.mDragCallback = null;
		this.mScrollCallback = null;
	}

	private void OnClick()
	{
		if (!this.useClick)
		{
			return;
		}
		if (this.mTarget == null || string.IsNullOrEmpty(this.mClickMethodName))
		{
			if (this.mClickCallback == null)
			{
				Debug.LogWarning(base.name + " not have click event observer");
			}
			else
			{
				this.mClickCallback(base.gameObject);
			}
		}
		else
		{
			// Passes this GameObject as the argument; DontRequireReceiver means a target without
			// the method raises no error.
			this.mTarget.SendMessage(this.mClickMethodName, base.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnPress(bool pressed)
	{
		if (!this.usePress)
		{
			return;
		}
		if (this.mTarget == null || string.IsNullOrEmpty(this.mPressMethodName))
		{
			if (this.mPressCallback == null)
			{
				Debug.LogWarning(base.name + " not have press event observer");
			}
			else
			{
				this.mPressCallback(base.gameObject, pressed);
			}
		}
		else
		{
			// The press message carries only the bool, while the delegate also gets this
			// GameObject.
			this.mTarget.SendMessage(this.mPressMethodName, pressed, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnDrag(Vector2 delta)
	{
		if (!this.useDrag)
		{
			return;
		}
		if (this.mTarget == null || string.IsNullOrEmpty(this.mDragMethodName))
		{
			if (this.mDragCallback == null)
			{
				Debug.LogWarning(base.name + " not have drag event observer");
			}
			else
			{
				this.mDragCallback(delta);
			}
		}
		else
		{
			this.mTarget.SendMessage(this.mDragMethodName, delta, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnScroll(Vector2 delta)
	{
		if (!this.useScroll)
		{
			return;
		}
		if (this.mTarget == null || string.IsNullOrEmpty(this.mScrollMethodName))
		{
			if (this.mScrollCallback == null)
			{
				Debug.LogWarning(base.name + " not have scroll event observer");
			}
			else
			{
				this.mScrollCallback(delta);
			}
		}
		else
		{
			this.mTarget.SendMessage(this.mScrollMethodName, delta, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Dispatch never reads this; the path taken depends only on the target, the method names and
	/// the delegates.
	/// </summary>
	[SerializeField]
	[HideInInspector]
	private TouchEventHandler.CallbackType eCallbackType;

	[SerializeField]
	[HideInInspector]
	public bool useClick = true;

	[SerializeField]
	[HideInInspector]
	public bool usePress;

	[HideInInspector]
	[SerializeField]
	public bool useDrag;

	[HideInInspector]
	[SerializeField]
	public bool useScroll;

	[SerializeField]
	[HideInInspector]
	private GameObject mTarget;

	/// <summary>
	/// The default method names are the same as the Callback interface's method names.
	/// </summary>
	[SerializeField]
	[HideInInspector]
	private string mClickMethodName = "onClickEvent";

	[SerializeField]
	[HideInInspector]
	private string mPressMethodName = "onPressEvent";

	[SerializeField]
	[HideInInspector]
	private string mDragMethodName = "onDragEvent";

	[SerializeField]
	[HideInInspector]
	private string mScrollMethodName = "onScrollEvent";

	/// <summary>
	/// Public, so assigning it directly bypasses cbClick and leaves useClick and the target
	/// unchanged.
	/// </summary>
	public Action<GameObject> mClickCallback;

	private Action<GameObject, bool> mPressCallback;

	private Action<Vector2> mDragCallback;

	private Action<Vector2> mScrollCallback;

	public enum CallbackType
	{
		SendMessage,
		DelegateCallback
	}

	/// <summary>
	/// Implemented by a listener handed to eventHandler, which binds all four methods at once.
	/// </summary>
	public interface Callback
	{
		void onClickEvent(GameObject obj);

		void onPressEvent(GameObject obj, bool isPressed);

		void onDragEvent(Vector2 delta);

		void onScrollEvent(Vector2 delta);
	}
}
