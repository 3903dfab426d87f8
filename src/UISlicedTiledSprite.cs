/*
 * Builds a sliced sprite mesh whose edges and center are repeated as tiles instead of stretched.
 * OnFill points the fields at the caller's lists so AddQuad can append to them, lays out four
 * corner quads, tiles the edges and, when fillCenter is set, a center grid, then clears the
 * fields. Sprites without a border, or without a texture, use the base sliced fill.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Sprite (SlicedTiled)")]
public class UISlicedTiledSprite : UISlicedSprite
{
	// try to stay without allocations   
	BetterList<Vector3>	m_verts;
	BetterList<Vector2>	m_uvs;
	BetterList<Color32>	m_cols;

	/// <summary>
	/// Emits vertices in the order (x1,y0),(x1,y1),(x0,y1),(x0,y0) with UVs in the same order, so
	/// callers must pass positions and UVs for matching corners.
	/// </summary>
	void AddQuad (float x0, float y0, float x1, float y1,
				  float u0, float v0, float u1, float v1)
	{
		m_verts.Add(new Vector3(x1, y0));
		m_verts.Add(new Vector3(x1, y1));
		m_verts.Add(new Vector3(x0, y1));
		m_verts.Add(new Vector3(x0, y0));

		m_uvs.Add(new Vector2(u1, v0));
		m_uvs.Add(new Vector2(u1, v1));
		m_uvs.Add(new Vector2(u0, v1));
		m_uvs.Add(new Vector2(u0, v0));

		m_cols.Add(Color.white);
		m_cols.Add(Color.white);
		m_cols.Add(Color.white);
		m_cols.Add(Color.white);
	}

	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		Texture tex = mainTexture;

		if (mOuterUV == mInnerUV ||
			tex == null)
		{
			base.OnFill(verts, uvs, cols);
			return;
		}

		m_verts	= verts;
		m_uvs	= uvs;
		m_cols	= cols;

		Vector2[]	v = new Vector2[4];
		Vector2[]	u = new Vector2[4];

		v[0] = Vector2.zero;
		v[1] = Vector2.zero;
		v[2] = new Vector2(1f, -1f);
		v[3] = new Vector2(1f, -1f);

		float pixelSize = atlas.pixelSize;
		// Borders in UV units times pixelSize; top and bottom come out negative, matching the
		// layout where y runs from 0 down to -1.
		float borderL = (mInnerUV.xMin - mOuterUV.xMin) * pixelSize;
		float borderR = (mOuterUV.xMax - mInnerUV.xMax) * pixelSize;
		float borderT = (mInnerUV.yMax - mOuterUV.yMax) * pixelSize;
		float borderB = (mOuterUV.yMin - mInnerUV.yMin) * pixelSize;

		Vector3	scale = cachedTransform.localScale;
		scale.x = Mathf.Max(0,scale.x);
		scale.y = Mathf.Max(0,scale.y);
		Vector2	scaledPixSize = new Vector2(
			scale.x / tex.width,
			scale.y / tex.height);

		// Borders become fractions of the widget size: a 10-pixel left border on a 256-wide
		// texture, pixelSize 1 and scale.x 100 gives s.x 0.1.
		Vector2 s = new Vector2(borderL/scaledPixSize.x,
						borderT/scaledPixSize.y);
		Vector2 e = new Vector2(borderR/scaledPixSize.x,
						borderB/scaledPixSize.y);

		Pivot	pv = pivot;
		// Right pivots anchor the right edge at 1: with s.x 0.7 and e.x 0.5 the columns become
		// -0.2, 0.5, 0.5, 1.0.
		if (pv == Pivot.Right || pv == Pivot.TopRight || pv == Pivot.BottomRight)
		{
			v[0].x = Mathf.Min(0,1-(e.x+s.x));

			v[1].x = v[0].x + s.x;
			v[2].x = v[0].x + Mathf.Max(s.x, (1-e.x));
			v[3].x = v[0].x + Mathf.Max(s.x+e.x, 1);
		}
		else
		{
			v[1].x = s.x;
			v[2].x = Mathf.Max(s.x, (1-e.x));
			v[3].x = Mathf.Max(s.x+e.x, 1);
		}

		if (pv == Pivot.Bottom || pv == Pivot.BottomLeft || pv == Pivot.BottomRight)
		{
			v[0].y = Mathf.Max(0,-1-(s.y+e.y));
			v[1].y = v[0].y + s.y;
			v[2].y = v[0].y + Mathf.Min(s.y, (-1-e.y));
			v[3].y = v[0].y + Mathf.Min(s.y+e.y, -1);
		}
		else
		{
			v[1].y = s.y;
			v[2].y = Mathf.Min(s.y, (-1-e.y));
			v[3].y = Mathf.Min(s.y+e.y, -1);
		}

		u[0] = new Vector2(mOuterUV.xMin, mOuterUV.yMax);
		u[1] = new Vector2(mInnerUV.xMin, mInnerUV.yMax);
		u[2] = new Vector2(mInnerUV.xMax, mInnerUV.yMin);
		u[3] = new Vector2(mOuterUV.xMax, mOuterUV.yMin);

		AddQuad(v[0].x, v[0].y, v[1].x, v[1].y, u[0].x, u[0].y, u[1].x, u[1].y);
		AddQuad(v[2].x, v[0].y, v[3].x, v[1].y, u[2].x, u[0].y, u[3].x, u[1].y);
		AddQuad(v[0].x, v[2].y, v[1].x, v[3].y, u[0].x, u[2].y, u[1].x, u[3].y);
		AddQuad(v[2].x, v[2].y, v[3].x, v[3].y, u[2].x, u[2].y, u[3].x, u[3].y);

		// Tile counts compare on-screen center size with texture center size: a 0.8 center at
		// scale.x 200 is 160 pixels, over a 32-pixel texture center that gives 5.
		float sx = (v[2].x - v[1].x) * scale.x / pixelSize;		// width of center in "pixels"
		float sy = (v[2].y - v[1].y) * scale.y / pixelSize;		// height of center in "pixels"
		float tx = (u[2].x - u[1].x) * tex.width / pixelSize;	// width of center in texture "pixels"
		float ty = (u[2].y - u[1].y) * tex.height / pixelSize;	// height of center in texture "pixels"
		// Rounding stretches or squeezes tiles slightly to fit a whole count rather than clipping
		// the last one.
		tx = Mathf.Round(sx / tx);
		ty = Mathf.Round(sy / ty);
		if(tx<1 || float.IsInfinity(tx)) tx=1;
		if(ty<1 || float.IsInfinity(ty)) ty=1;

		// With the example, inctx is 0.16; incty is negative because rows step downward.
		float inctx = ((v[2].x - v[1].x) / tx);					// increment of x per tile
		float incty = ((v[2].y - v[1].y) / ty);					// increment of y per tile

		float	xf,yf,xf1,yf1;
		float	tmpBegx0 = v[1].x;
		float	tmpBegx1 = v[1].x + inctx;
		float	tmpBegy0 = v[1].y;
		float	tmpBegy1 = v[1].y + incty;

		xf = tmpBegx0;
		xf1 = tmpBegx1;
		// Top and bottom edges get tx tiles, each using the full inner UV width.
		for(int itx=0;itx<tx;++itx)
		{
			AddQuad(xf, v[0].y, xf1, v[1].y, u[1].x, u[0].y, u[2].x, u[1].y);
			AddQuad(xf, v[2].y, xf1, v[3].y, u[1].x, u[2].y, u[2].x, u[3].y);
			xf = xf1;
			xf1 +=inctx;
		}

		yf = tmpBegy0;
		yf1 = tmpBegy1;

		// Left and right edges get ty tiles down the center rows.
		for(int ity=0;ity<ty;++ity)
		{
			AddQuad(v[0].x, yf, v[1].x, yf1, u[0].x, u[1].y, u[1].x, u[2].y);
			AddQuad(v[2].x, yf, v[3].x, yf1, u[2].x, u[1].y, u[3].x, u[2].y);
			yf = yf1;
			yf1 +=incty;
		}

		// Grid of tx by ty quads, restarting x at each row.
		if(fillCenter)
		{
			yf = tmpBegy0;
			yf1 = tmpBegy1;

			for(int ity=0;ity<ty;++ity)
			{
				xf = tmpBegx0;
				xf1 = tmpBegx1;
				for (int itx=0;itx<tx;++itx)
				{
					AddQuad(xf, yf, xf1,  yf1, u[1].x, u[1].y, u[2].x, u[2].y);
					xf = xf1;
					xf1 +=inctx;
				}
				yf = yf1;
				yf1 +=incty;
			}
		}

		// Cleared so no reference to the caller's lists outlives this fill.
		m_verts = null;
		m_uvs	= null;
		m_cols	= null;
	}
}
