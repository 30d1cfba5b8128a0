// Replacement for the NGUI library: grid, scroll view, drag forwarding and the panel spring.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public enum Sorting
	{
		None,
		Alphabetic,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	/// Cells on a line before the next line starts; 0 puts every cell on one line.
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;

	/// Lays the grid out at its next update.
	public bool repositionNow { set { if (value) enabled = true; } }

	/// The children in layout order: by name when sorted, else in hierarchy order.
	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		Transform myTrans = transform;
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf)
				list.Add(t);
		}
		if (sorting == Sorting.Alphabetic)
			list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}

	/// Places cell i at column i % maxPerLine and row i / maxPerLine (swapped when vertical),
	/// rows going down; z is kept.
	public void Reposition()
	{
		List<Transform> list = GetChildList();
		int x = 0;
		int y = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * x, -cellHeight * y, depth) :
				new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}

	void Start() { Update(); }

	void Update()
	{
		Reposition();
		enabled = false;
	}
}

/// Scrolling moves this object; ResetPosition brings it back to where it started.
public class UIScrollView : MonoBehaviour
{
	Vector3 mStartPos;

	void Awake() { mStartPos = transform.localPosition; }

	public void ResetPosition()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null)
			sp.enabled = false;
		transform.localPosition = mStartPos;
	}
}

/// Drags on this object scroll the scroll view it names, by default the one above it. The
/// project's copy derives from its BaseBehaviour (ExchangeItem overrides onCreate).
public class UIDragScrollView : BaseBehaviour
{
	public UIScrollView scrollView;

	protected override void OnEnable()
	{
		base.OnEnable();
		if (scrollView == null)
			scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
	}
}

/// Moves the panel toward target each frame and stops there.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	void Update()
	{
		Vector3 pos = Vector3.Lerp(transform.localPosition, target, Mathf.Clamp01(strength * Time.deltaTime));
		if ((pos - target).sqrMagnitude < 0.01f)
		{
			pos = target;
			enabled = false;
		}
		transform.localPosition = pos;
	}
}
