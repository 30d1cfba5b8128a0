// Replacement for the NGUI library: NGUITools helpers.
using UnityEngine;

public static class NGUITools
{
	/// The first T on go or on one of its parents, or null.
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		Transform t = go.transform;
		T comp = null;
		while (t != null && comp == null)
		{
			comp = t.GetComponent<T>();
			t = t.parent;
		}
		return comp;
	}
}
