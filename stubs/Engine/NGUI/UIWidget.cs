// Stand-in for the NGUI UI kit: UIWidget and its kinds (UILabel, UISprite and sprite variants, UITexture), UIFont and UIAtlas; they hold what the code sets, nothing is drawn.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	protected UIPanel mPanel;
	Color mColor = Color.white;
	Pivot mPivot = Pivot.Center;
	Material mMat;
	Texture mTex;
	Transform mTrans;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
	public UIPanel panel { get { return mPanel; } set { mPanel = value; } }

	public Transform cachedTransform
	{
		get { if (mTrans == null) mTrans = transform; return mTrans; }
	}

	public virtual Material material { get { return mMat; } set { mMat = value; } }

	public virtual Texture mainTexture
	{
		get { if (mTex != null) return mTex; Material m = material; return m != null ? m.mainTexture : null; }
		set { mTex = value; }
	}

	public virtual void MakePixelPerfect() { }

	// Geometry fill; nothing asks for geometry in the stand-in.
	public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { }
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }

	string mText = "";

	public UIFont font;
	public int lineWidth;
	public int maxLineCount;
	public Effect effectStyle;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;

	public string text { get { return mText; } set { mText = value ?? ""; } }

	// Size in units of the font size: here one unit per character of the longest line, one per line.
	public Vector2 relativeSize
	{
		get
		{
			if (mText.Length == 0) return Vector2.zero;
			string[] lines = mText.Split('\n');
			int width = 0;
			foreach (string l in lines) width = Math.Max(width, l.Length);
			return new Vector2(width, lines.Length);
		}
	}

	public void ForceProcessWrap(int width, int maxLines) { }
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }

	protected Rect mInner;
	protected Rect mInnerUV;
	protected Rect mOuterUV;

	public UIAtlas atlas;
	public string spriteName;
	public Type type;
	public FillDirection fillDirection;
	public float fillAmount = 1f;
	public bool invert;
	public bool fillCenter = true;

	public override Material material
	{
		get { return atlas != null ? atlas.spriteMaterial : base.material; }
		set { base.material = value; }
	}
}

public class UISlicedSprite : UISprite { }

public class UITiledSprite : UISlicedSprite { }

public class UIFilledSprite : UISprite { }

public class UITexture : UIWidget
{
	// The stand-in never makes a material of its own.
	public bool hasDynamicMaterial { get { return false; } }
}

public class UIFont : MonoBehaviour
{
	public UIAtlas atlas;
	public string spriteName;
	public Texture2D texture { get { return atlas != null ? atlas.texture as Texture2D : null; } }

	// Reports the characters the font can't draw (none: the stand-in has no glyph table) and the text without them.
	public string CheckUnavailableCharacters(string text, out string modifiedText)
	{
		modifiedText = text;
		return null;
	}
}

public class UIAtlas : MonoBehaviour
{
	public enum Coordinates { Pixels, TexCoords }

	public Material spriteMaterial;
	public bool premultipliedAlpha;
	public float pixelSize = 1f;
	public Coordinates coordinates;

	public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }
}
