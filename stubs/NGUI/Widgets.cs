// Replacement for the NGUI library: widgets (rect, widget, sprite, label, texture, atlas). Nothing is drawn; they keep what is set.
using System.Text.RegularExpressions;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public GameObject cachedGameObject { get { return gameObject; } }
	public Transform cachedTransform { get { return transform; } }

	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		TopRight,
		Right,
		Center,
		BottomLeft,
		BottomRight,
	}

	protected Color mColor = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth;
	public int width = 100;
	public int height = 100;

	public Color color { get { return mColor; } set { mColor = value; } }

	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

	public Vector2 localSize { get { return new Vector2(width, height); } }

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	/// Snaps the position to whole pixels and the scale to 1, keeping its sign.
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), pos.z);
		Vector3 ls = transform.localScale;
		transform.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
	}
}

public abstract class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
	}

	public enum Flip
	{
		Nothing,
		Horizontally,
	}

	public Type type = Type.Simple;
	public Flip flip = Flip.Nothing;

	float mFillAmount = 1f;
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

/// An atlas prefab: the sprites are named by UISprite.spriteName and never read here.
public class UIAtlas : MonoBehaviour
{
}

public class UILabel : UIWidget
{
	public enum Overflow
	{
		ShrinkContent,
		ResizeFreely,
	}

	string mText = "";
	int mFontSize = 16;
	Overflow mOverflow = Overflow.ShrinkContent;
	public Color effectColor = Color.black;

	public string text { get { return mText; } set { mText = value ?? ""; Resize(); } }
	public int fontSize { get { return mFontSize; } set { mFontSize = value; Resize(); } }
	public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; Resize(); } }

	/// ResizeFreely fits the width to the text. No font is loaded: each visible character,
	/// colour tags left out, is taken as half the font size wide, and a line as the font size high.
	void Resize()
	{
		if (mOverflow != Overflow.ResizeFreely)
			return;
		string[] lines = Regex.Replace(mText, @"\[([0-9a-fA-F]{6}|-)\]", "").Split('\n');
		int longest = 0;
		foreach (string line in lines)
			longest = Mathf.Max(longest, line.Length);
		width = longest * mFontSize / 2;
		height = lines.Length * mFontSize;
	}
}
