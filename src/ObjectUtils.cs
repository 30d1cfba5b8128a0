using UnityEngine;

/// <summary>
/// GameObject helpers for the UI: show/hide, child lookup by path, creation from prefabs.
/// Some are also extension methods (label.SetActive(true), go.ResetTransform()).
/// </summary>
public static class ObjectUtils
{
	public static void SetActive(GameObject go, bool _on)
	{
		if (go != null && go.activeSelf != _on)
			go.SetActive(_on);
	}

	public static void SetActive(this Component c, bool _on)
	{
		if (c != null)
			SetActive(c.gameObject, _on);
	}

	// A nullable flag: only true shows the object.
	public static void SetActive(GameObject go, bool? active)
	{
		SetActive(go, active == true);
	}

	public static void SetActive(Component c, bool? active)
	{
		SetActive(c, active == true);
	}

	/// <summary>
	/// Open means it exists and is active in the hierarchy.
	/// </summary>
	public static bool IsOpen(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	public static bool IsOpen(Component c)
	{
		return c != null && IsOpen(c.gameObject);
	}

	/// <summary>
	/// The child at the path ("A/B/C") under parent, or null.
	/// </summary>
	public static Transform GetChild(Component parent, string path)
	{
		if (parent == null)
			return null;
		return parent.transform.Find(path);
	}

	public static Transform GetChild(GameObject parent, string path)
	{
		if (parent == null)
			return null;
		return parent.transform.Find(path);
	}

	public static T GetChild<T>(Component parent, string path) where T : Component
	{
		Transform child = GetChild(parent, path);
		return child == null ? null : child.GetComponent<T>();
	}

	public static T GetChild<T>(GameObject parent, string path) where T : Component
	{
		Transform child = GetChild(parent, path);
		return child == null ? null : child.GetComponent<T>();
	}

	public static T GetChild<T>(Component parent, int index) where T : Component
	{
		return parent.transform.GetChild(index).GetComponent<T>();
	}

	/// <summary>
	/// The T on the child at the path, added when the child has none.
	/// </summary>
	public static T GetOrAddChild<T>(Component parent, string path) where T : Component
	{
		Transform child = GetChild(parent, path);
		if (child == null)
			return null;
		T t = child.GetComponent<T>();
		if (t == null)
			t = child.gameObject.AddComponent<T>();
		return t;
	}

	/// <summary>
	/// Depth-first search of the whole hierarchy under go for a child named name.
	/// </summary>
	public static GameObject FindAllChild(GameObject go, string name)
	{
		foreach (Transform child in go.transform)
		{
			if (child.name == name)
				return child.gameObject;
			GameObject found = FindAllChild(child.gameObject, name);
			if (found != null)
				return found;
		}
		return null;
	}

	public static GameObject FindChildByTag(Transform parent, string tag)
	{
		foreach (Transform child in parent)
		{
			if (child.CompareTag(tag))
				return child.gameObject;
			GameObject found = FindChildByTag(child, tag);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>
	/// The first T on go or one of its parents.
	/// </summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
			return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null)
				return comp;
		}
		return null;
	}

	public static T FindInParents<T>(Component c) where T : Component
	{
		return c == null ? null : FindInParents<T>(c.gameObject);
	}

	/// <summary>
	/// The component of that type the object holds, added when it holds none (ItemSlot.GetObject
	/// takes the one its prefab carries).
	/// </summary>
	public static T AddComponent<T>(GameObject go) where T : Component
	{
		T comp = go.GetComponent<T>();
		return comp != null ? comp : go.AddComponent<T>();
	}

	public static T AddComponent<T>(this Component c) where T : Component
	{
		return AddComponent<T>(c.gameObject);
	}

	/// <summary>
	/// Destroys every child of parent.
	/// </summary>
	public static void ClearChilds(this Transform parent)
	{
		if (parent == null)
			return;
		for (int i = parent.childCount - 1; i >= 0; i--)
		{
			Transform child = parent.GetChild(i);
			child.parent = null;
			Object.Destroy(child.gameObject);
		}
	}

	public static void ClearChilds(this GameObject parent)
	{
		if (parent != null)
			ClearChilds(parent.transform);
	}

	public static void SetLayerAllChildren(this GameObject go, int layer)
	{
		go.layer = layer;
		foreach (Transform child in go.transform)
			SetLayerAllChildren(child.gameObject, layer);
	}

	public static void ResetTransform(this GameObject go)
	{
		ResetTransform(go.transform);
	}

	public static void ResetTransform(this Component c)
	{
		Transform t = c.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
	}

	public static GameObject LoadPrefab(string path)
	{
		return Resources.Load(path) as GameObject;
	}

	/// <summary>
	/// A list item template from Const.LISTITEM_PATH.
	/// </summary>
	public static GameObject LoadListItem(string name)
	{
		return LoadPrefab(Const.LISTITEM_PATH + name);
	}

	public static GameObject CreateEmptyObject(string name)
	{
		return new GameObject(name);
	}

	public static GameObject CreateEmptyObject(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.layer = parent.gameObject.layer;
		Transform t = go.transform;
		t.parent = parent;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	/// <summary>
	/// An instance of prefab under parent, at localPos with unit scale and the parent's layer.
	/// </summary>
	public static GameObject CreateObject(GameObject prefab, Transform parent, Vector3 localPos)
	{
		if (prefab == null)
			return null;
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (parent != null)
		{
			go.transform.parent = parent;
			go.layer = parent.gameObject.layer;
		}
		go.transform.localPosition = localPos;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static GameObject CreateObject(GameObject prefab, Transform parent)
	{
		return CreateObject(prefab, parent, Vector3.zero);
	}

	public static GameObject CreateObject(string name, GameObject prefab, Transform parent, Vector3 localPos)
	{
		GameObject go = CreateObject(prefab, parent, localPos);
		if (go != null)
			go.name = name;
		return go;
	}

	public static T CreateObject<T>(GameObject prefab, Transform parent, Vector3 localPos) where T : Component
	{
		GameObject go = CreateObject(prefab, parent, localPos);
		return go == null ? null : go.GetComponent<T>();
	}

	/// <summary>
	/// Moves the widgets under root so the lowest starts at depth, keeping their order and gaps.
	/// </summary>
	public static void SortWidgetDepth(Component root, int depth)
	{
		UIWidget[] widgets = root.GetComponentsInChildren<UIWidget>(true);
		if (widgets.Length == 0)
			return;
		int min = int.MaxValue;
		foreach (UIWidget w in widgets)
			min = Mathf.Min(min, w.depth);
		foreach (UIWidget w in widgets)
			w.depth = depth + (w.depth - min);
	}

	/// <summary>
	/// Local position for icon just left of a right-anchored label's text, on the icon's own line.
	/// </summary>
	public static Vector3 GetTextForwardPositionAnchorRight(UIWidget icon, UILabel label)
	{
		Vector3 pos = icon.transform.localPosition;
		pos.x = label.transform.localPosition.x - label.width - icon.width * 0.5f;
		return pos;
	}

	/// <summary>
	/// Same for a centred label.
	/// </summary>
	public static Vector3 GetTextForwardPositionAnchorCenter(UIWidget icon, UILabel label)
	{
		Vector3 pos = icon.transform.localPosition;
		pos.x = label.transform.localPosition.x - label.width * 0.5f - icon.width * 0.5f;
		return pos;
	}
}
