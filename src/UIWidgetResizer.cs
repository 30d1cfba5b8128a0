/*
 * Animates a UIWidget's width and height from one size to another over a set time. Begin adds the
 * component to the widget's object, fills from, to, duration and the callback, then calls start.
 * start enables the component, so Update lerps the size each frame until it snaps to the end size,
 * fires the callback and disables itself.
 */
using System;
using UnityEngine;

public class UIWidgetResizer : BaseBehaviour
{
	public float duration; 
	public Action cbFinished;
	private UIWidget mTarget; 
	private float fElapsedTime;
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.zero;
	
	protected override void onCreate()
	{
		base.onCreate();
		enabled = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		fElapsedTime += Time.deltaTime;
		// With duration 0.5, after 0.25 s t is 0.5 and the size is halfway; only x and y are used,
		// truncated to ints.
		float t = fElapsedTime / duration;
		if (t >= 1f)
		{
			mTarget.width = (int)to.x;
			mTarget.height = (int)to.y;
			if (cbFinished != null)
				cbFinished();
			enabled = false;
			return;
		}
		
		Vector3 size = Vector3.Lerp(from, to, t);
		mTarget.width = (int)size.x;
		mTarget.height = (int)size.y;
	}
	
	/// <summary>
	/// Named in lower case, so Unity never calls it on its own; the false result when no UIWidget
	/// is found is ignored by Begin.
	/// </summary>
	public bool start()
	{
		mTarget = GetComponent<UIWidget>();
		if (mTarget == null)
			return false;
		
		fElapsedTime = 0f;
		enabled = true;
		return true;
	}
	
	public static void Begin(UIWidget widget, Vector3 from, Vector3 to, float duration, Action cb=null)
	{
		UIWidgetResizer scope = ObjectUtils.AddComponent<UIWidgetResizer>(widget.cachedGameObject);
		scope.from = from;
		scope.to = to;
		scope.duration = duration;
		scope.cbFinished = cb;
		scope.start();
	}
}
