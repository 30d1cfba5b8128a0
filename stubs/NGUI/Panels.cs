// Replacement for the NGUI library: panel, root, anchor, localized label, text list, downloaded texture.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	public int depth;
	public bool generateNormals;
	public bool cullWhileDragging;
	/// Clip centre (x, y) and size (z, w).
	public Vector4 baseClipRegion;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}

public class UIRoot : MonoBehaviour
{
	static List<UIRoot> list = new List<UIRoot>();

	public int manualWidth = 1280;
	public int manualHeight = 720;

	/// Pixels of the UI per screen pixel: the UI is fitted to the screen height.
	public float pixelSizeAdjustment
	{
		get
		{
			int height = Screen.height;
			return height > 1 ? (float)manualHeight / height : 1f;
		}
	}

	public static float GetPixelSizeAdjustment(GameObject go)
	{
		UIRoot root = NGUITools.FindInParents<UIRoot>(go);
		return root != null ? root.pixelSizeAdjustment : 1f;
	}

	/// Sends the message to every object under every enabled root.
	public static void Broadcast(string funcName)
	{
		foreach (UIRoot root in list.ToArray())
			if (root != null)
				root.BroadcastMessage(funcName, SendMessageOptions.DontRequireReceiver);
	}

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }
}

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
}

/// Puts the localized string for key into the label beside it, at enable and on OnLocalize.
public class UILocalize : MonoBehaviour
{
	public string key;

	void OnEnable() { OnLocalize(); }

	void OnLocalize()
	{
		UILabel lbl = GetComponent<UILabel>();
		if (lbl != null && !string.IsNullOrEmpty(key))
			lbl.text = Localize.Get(key);
	}
}

/// Keeps the last paragraphs and shows them, one a line, in its label.
public class UITextList : MonoBehaviour
{
	const int paragraphHistory = 50;
	UILabel textLabel;
	List<string> mParagraphs = new List<string>();

	public void Add(string text)
	{
		mParagraphs.Add(text);
		if (mParagraphs.Count > paragraphHistory)
			mParagraphs.RemoveAt(0);
		UpdateLabel();
	}

	public void Clear()
	{
		mParagraphs.Clear();
		UpdateLabel();
	}

	void UpdateLabel()
	{
		if (textLabel == null)
			textLabel = GetComponentInChildren<UILabel>();
		if (textLabel != null)
			textLabel.text = string.Join("\n", mParagraphs);
	}
}

/// Loads the image at url into the UITexture beside it.
public class DownloadTexture : MonoBehaviour
{
	public string url;

	void Start() { StartCoroutine(Load()); }

	IEnumerator Load()
	{
		WWW www = new WWW(url);
		yield return www;
		UITexture ut = GetComponent<UITexture>();
		if (string.IsNullOrEmpty(www.error) && ut != null)
			ut.mainTexture = www.texture;
		www.Dispose();
	}
}
