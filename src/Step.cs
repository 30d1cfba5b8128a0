using UnityEngine;

/// <summary>
/// The ground of one stage step. Its area on the ground (x, z) comes from the step object's
/// collider, or its renderer; actors and the camera are kept inside it until the step is cleared.
/// </summary>
public class Step : MonoBehaviour
{
	private Rect _rt;
	private bool _bRect;	// the area is known
	private bool _bClear;	// the step is cleared

	public Rect RECT { get { return _rt; } }
	public bool CLEAR { get { return _bClear; } }

	void Awake()
	{
		Bounds b;
		Collider c = GetComponent<Collider>();
		if (c == null) c = GetComponentInChildren<Collider>();
		if (c != null)
		{
			b = c.bounds;
		}
		else
		{
			Renderer r = GetComponentInChildren<Renderer>();
			if (r == null) return;
			b = r.bounds;
		}

		_rt = new Rect(b.min.x, b.min.z, b.size.x, b.size.z);
		_bRect = true;
	}

	public void SnapPosStep(Transform t)
	{
		if (!t) return;

		Vector3 pos = t.position;
		SnapPosStep(ref pos);
		t.position = pos;
	}

	public void SnapPosStep(ref Vector3 pos)
	{
		if (!_bRect) return;

		pos.x = Mathf.Clamp(pos.x, _rt.xMin, _rt.xMax);
		pos.z = Mathf.Clamp(pos.z, _rt.yMin, _rt.yMax);
	}

	public void PointInStep(ref Vector3 v3)
	{
		SnapPosStep(ref v3);
	}

	public void Clear()
	{
		_bClear = true;
	}

	// Inside the area on the ground (always, while the area is unknown).
	public bool IsIn(Transform t)
	{
		if (!t) return false;
		if (!_bRect) return true;
		return _rt.Contains(new Vector2(t.position.x, t.position.z));
	}

	public bool IsIn(System.Collections.Generic.List<Transform> ls)
	{
		for (int i = 0; i < ls.Count; ++i)
		{
			if (ls[i] && !IsIn(ls[i])) return false;
		}
		return true;
	}

	public float ZmaxInStep()
	{
		return _rt.yMax;
	}
}
