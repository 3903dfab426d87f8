/*
 * Builds NGUI sprite geometry as a parallelogram. OnFill picks one of four fill routines from the
 * sprite type, and each routine appends quads to the shared lists as four vertices, four UVs and
 * four colours. Vertices live in a unit space where x runs from 0 to 1 and y runs from 0 down to
 * -1. Each vertex is shifted right by _skew times (1 + y), so the top edge moves by the full skew
 * and the bottom edge stays put. The fill routines set _skew from SkewAmount and the horizontal
 * scale before they use it.
 */
using System;
using UnityEngine;


[ExecuteInEditMode]
public class UIParallelogramSprite : UISprite
{
    /// <summary>
    /// Horizontal shift of the top edge relative to the bottom, in the transform's scaled units; it
    /// is divided by localScale.x to give _skew.
    /// </summary>
    public float SkewAmount;
    /// <summary>
    /// Skew in unit space, set by a fill routine and read by the vertex math later in the same
    /// call.
    /// </summary>
    float _skew;

    public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        switch (type)
        {
        case Type.Simple:   SimpleFill(verts, uvs, cols);   break;
        case Type.Sliced:   SlicedFill(verts, uvs, cols);   break;
        case Type.Filled:   FilledFill(verts, uvs, cols);   break;
        case Type.Tiled:    TiledFill (verts, uvs, cols);   break;
        }
    }

    void SimpleFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        Vector2 uv0 = new Vector2(mOuterUV.xMin, mOuterUV.yMin);
        Vector2 uv1 = new Vector2(mOuterUV.xMax, mOuterUV.yMax);
        // A zero horizontal scale gives no skew instead of dividing by zero. Example: SkewAmount
        // 20 with localScale.x 100 gives _skew 0.2, so the top corners sit at x 1.2 and 0.2 while
        // the bottom corners stay at 1 and 0.
        this._skew = Mathf.Approximately(transform.localScale.x, 0) ? 0 : SkewAmount / transform.localScale.x;

        verts.Add(new Vector3(1f + _skew, 0f, 0f));
        verts.Add(new Vector3(1f,  -1f,  0f));
        verts.Add(new Vector3(0f,  -1f,  0f));
        verts.Add(new Vector3(_skew, 0f, 0f));

        // UVs follow the vertex corner order: top-right, bottom-right, bottom-left, top-left.
        uvs.Add(uv1);
        uvs.Add(new Vector2(uv1.x, uv0.y));
        uvs.Add(uv0);
        uvs.Add(new Vector2(uv0.x, uv1.y));

        Color c = color;
        // Sprite alpha is scaled by the panel's alpha, and atlases with premultiplied alpha also
        // get a premultiplied colour.
        c.a *= mPanel.alpha;
        Color32 col = atlas.premultipliedAlpha ? NGUITools.ApplyPMA(c) : c;

        cols.Add(col);
        cols.Add(col);
        cols.Add(col);
        cols.Add(col);
    }

    void SlicedFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        // With no inner border rectangle there is nothing to slice, so one plain quad is drawn.
        if (mOuterUV == mInnerUV)
        {
            SimpleFill(verts, uvs, cols);
            return;
        }

        // div holds four split positions per axis in unit space (outer edge, inner border, inner
        // border, outer edge), and uvDiv holds the matching texture coordinates; the x and y of
        // each entry are used independently.
        var div = new Vector2[4];
        var uvDiv = new Vector2[4];

        var tex = mainTexture;

        div[0] = Vector2.zero;
        div[1] = Vector2.zero;
        div[2] = new Vector2(1,  -1);
        div[3] = new Vector2(1,  -1);

        // Without a texture the splits stay at the quad corners and all UVs are zero, so only the
        // centre cell has any area.
        if (tex != null)
        {
            float px = atlas.pixelSize;
            float minX = (mInnerUV.xMin - mOuterUV.xMin) * px;
            float maxX = (mOuterUV.xMax - mInnerUV.xMax) * px;
            float maxY = (mInnerUV.yMax - mOuterUV.yMax) * px;
            float minY = (mOuterUV.yMin - mInnerUV.yMin) * px;

            var sc = cachedTransform.localScale;
            sc.x = Mathf.Max(0f, sc.x);
            sc.y = Mathf.Max(0f, sc.y);
            // This uses the scale after negative components were clamped to zero.
            _skew = SkewAmount / sc.x;

            // Make adjustments if the sprite was stretched
            Vector2 scale = new Vector2(sc.x / tex.width, sc.y / tex.height);

            // Calculate the actual division of space (in pixels, where '1' represents the entire scale)
            Vector2 mid0 = new Vector2(minX / scale.x, maxY / scale.y);
            // mid0 and mid1 are the border sizes as fractions of the unit quad, with mid0 for the
            // left/top borders and mid1 for the right/bottom ones.
            Vector2 mid1 = new Vector2(maxX / scale.x, minY / scale.y);

            // Align to origin -- this is a workaround for scale actually scaling from center
            var align = this.pivot;

            if (align == Pivot.Right || align == Pivot.TopRight || align == Pivot.BottomRight)
            {
                // Right-aligned sprites shift every split left when the borders exceed the width,
                // so the right edge stays at 1. Example: mid0.x 0.3 and mid1.x 0.9 give splits
                // -0.2, 0.1, 0.1, 1.0.
                div[0].x = Mathf.Min(0, 1f - (mid1.x + mid0.x));
                div[1].x = div[0].x + mid0.x;
                div[2].x = div[0].x + Mathf.Max(mid0.x, 1f - mid1.x);
                div[3].x = div[0].x + Mathf.Max(mid0.x + mid1.x, 1f);
            }
            else
            {
                // Left-aligned example: mid0.x 0.3 and mid1.x 0.2 give splits 0, 0.3, 0.8, 1. With
                // mid1.x 0.9 they become 0, 0.3, 0.3, 1.2, so the right edge moves past 1 instead
                // of the borders overlapping.
                div[1].x = mid0.x;
                div[2].x = Mathf.Max(mid0.x, 1f - mid1.x);
                div[3].x = Mathf.Max(mid0.x + mid1.x, 1f);
            }

            if (align == Pivot.Bottom || align == Pivot.BottomLeft || align == Pivot.BottomRight)
            {
                // Mirrors the right-pivot case along y, where values grow more negative downward,
                // so a bottom pivot keeps the bottom edge fixed.
                div[0].y = Mathf.Max(0, -1f - (mid1.y + mid0.y));
                div[1].y = div[0].y + mid0.y;
                div[2].y = div[0].y + Mathf.Min(mid0.y, -1f - mid1.y);
                div[3].y = div[0].y + Mathf.Min(mid0.y + mid1.y, -1f);
            }
            else
            {
                div[1].y = mid0.y;
                div[2].y = Mathf.Min(mid0.y, -1f - mid1.y);
                div[3].y = Mathf.Min(mid0.y + mid1.y, -1f);
            }

            // Texture coordinates for the splits: x goes from the outer left to the outer right,
            // and y goes from yMax at the top to yMin at the bottom, matching div's downward
            // order.
            uvDiv[0] = new Vector2(mOuterUV.xMin, mOuterUV.yMax);
            uvDiv[1] = new Vector2(mInnerUV.xMin, mInnerUV.yMax);
            uvDiv[2] = new Vector2(mInnerUV.xMax, mInnerUV.yMin);
            uvDiv[3] = new Vector2(mOuterUV.xMax, mOuterUV.yMin);
        }
        else
        {
            for (int i = 0; i < 4; i++)
                uvDiv[i] = Vector2.zero;
        }

        Color alpha = color;
        alpha.a *= mPanel.alpha;
        Color32 col = atlas.premultipliedAlpha ? NGUITools.ApplyPMA(alpha) : alpha;

        // Loops through all sprites
        for (int x0 = 0, x1 = 1; x0 < 3; x0++, x1++)
        {
            for (int y0 = 0, y1 = 1; y0 < 3; y0++, y1++)
            {
                // The centre cell is skipped when fillCenter is off, leaving a frame of eight
                // quads instead of nine.
                if (!fillCenter && y0 == 1 && x0 == 1)
                    continue;

                float[] skews = new float[4];
                {
                    // Each corner is skewed by its own row position, so the sliced cells join into
                    // one continuous parallelogram; a split at y -0.5 gets half of _skew.
                    float skew_y0 = _skew * (1f + div[y0].y);
                    float skew_y1 = _skew * (1f + div[y1].y);
                    skews[0] = skew_y0;
                    skews[1] = skew_y1;
                    skews[2] = skew_y1;
                    skews[3] = skew_y0;
                }

                verts.Add(new Vector3(div[x1].x + skews[0],   div[y0].y, 0f));
                verts.Add(new Vector3(div[x1].x + skews[1],   div[y1].y, 0f));
                verts.Add(new Vector3(div[x0].x + skews[2],   div[y1].y, 0f));
                verts.Add(new Vector3(div[x0].x + skews[3],   div[y0].y, 0f));

                uvs.Add(new Vector2(uvDiv[x1].x,    uvDiv[y0].y));
                uvs.Add(new Vector2(uvDiv[x1].x,    uvDiv[y1].y));
                uvs.Add(new Vector2(uvDiv[x0].x,    uvDiv[y1].y));
                uvs.Add(new Vector2(uvDiv[x0].x,    uvDiv[y0].y));

                cols.Add(col);
                cols.Add(col);
                cols.Add(col);
                cols.Add(col);
            }
        }
    }


    void FilledFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        // The clip rectangle starts as the whole unit quad, with y 0 at the top and -1 at the
        // bottom.
        float cx0 = 0.0f;     // fill clipping area
        float cy0 = 0.0f;
        float cx1 = 1.0f;
        float cy1 = -1.0f;

        float uvUl = mOuterUV.xMin;    // fill uv-coords
        float uvUb = mOuterUV.yMin;
        float uvUr = mOuterUV.xMax;
        float uvUt = mOuterUV.yMax;

        float fillFraction = fillAmount;
        bool invert = this.invert;

        // Figure out what should be clipped and what shouldn't

        if (fillDirection == FillDirection.Horizontal || fillDirection == FillDirection.Vertical)
        {
            // UV span kept by the fill; for example, fillAmount 0.5 keeps half the outer UV width
            // or height.
            float deltaU = (uvUr - uvUl) * fillFraction;
            float deltaV = (uvUt - uvUb) * fillFraction;

            if (fillDirection == FillDirection.Horizontal)
            {
                if (invert)
                {
                    // Inverted horizontal fill keeps the right part: fillAmount 0.3 clips x to
                    // 0.7..1 and takes the rightmost 30% of the UVs.
                    cx0 = 1.0f - fillFraction;
                    uvUl = uvUr - deltaU;
                }
                else
                {
                    // Normal horizontal fill keeps the left part, from x 0 to fillAmount.
                    cx1 *= fillFraction;
                    uvUr = uvUl + deltaU;
                }
            }
            else if (fillDirection == FillDirection.Vertical)
            {
                if (invert)
                {
                    // Inverted vertical fill keeps the top part, from y 0 down to -fillAmount.
                    cy1 *= fillFraction;
                    uvUb = uvUt - deltaV;
                }
                else
                {
                    // Normal vertical fill keeps the bottom part: fillAmount 0.3 clips y to
                    // -0.7..-1.
                    cy0 = -(1.0f - fillFraction);
                    uvUt = uvUb + deltaV;
                }
            }
        }
        else
        {
            // Radial fill directions add no vertices.
            DebugWrapper.LogWarning("UIParallelogramSprite: radial fill not supported yet");
            return;
        }

        this._skew = Mathf.Approximately(transform.localScale.x, 0) ? 0 : SkewAmount / transform.localScale.x;

        Vector2[] v = new Vector2[4];
        Vector2[] uv = new Vector2[4];

        // Generate the quad
        v[0] = new Vector2(cx1 + _skew * (1f + cy0), cy0);
        // The skew uses the clipped y values, so a partial fill lines up with the edges of the
        // full parallelogram.
        v[1] = new Vector2(cx1 + _skew * (1f + cy1), cy1);
        v[2] = new Vector2(cx0 + _skew * (1f + cy1), cy1);
        v[3] = new Vector2(cx0 + _skew * (1f + cy0), cy0);

        uv[0] = new Vector2(uvUr, uvUt);
        uv[1] = new Vector2(uvUr, uvUb);
        uv[2] = new Vector2(uvUl, uvUb);
        uv[3] = new Vector2(uvUl, uvUt);

        Color alpha = color;
        alpha.a *= mPanel.alpha;
        Color32 col = atlas.premultipliedAlpha ? NGUITools.ApplyPMA(alpha) : alpha;

        for (int i = 0; i < 4; i++)
        {
            verts.Add(v[i]);
            uvs.Add(uv[i]);
            cols.Add(col);
        }
    }

    void TiledFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        // The texture size is needed to normalise the tile rect, so nothing is drawn without a
        // texture.
        Texture tex = material.mainTexture;

        if (tex == null)
            return;
        Rect rect = mInner;

        // The inner rect is converted to pixels when the atlas stores it as texture coordinates.
        if (atlas.coordinates == UIAtlas.Coordinates.TexCoords)
            rect = NGUIMath.ConvertToPixels(rect, tex.width, tex.height, true);

        Vector2 scale = (Vector2)cachedTransform.localScale;
        this._skew = Mathf.Approximately(scale.x, 0) ? 0 : SkewAmount / scale.x;

        // Tile size as a fraction of the unit quad. Example: a 32-pixel tile with pixelSize 1 on a
        // sprite scaled to 80 gives x 0.4, so a row holds tiles of 0.4, 0.4 and a clipped 0.2.
        float x = Mathf.Abs(rect.width / scale.x) * atlas.pixelSize;
        float y = Mathf.Abs(rect.height / scale.y) * atlas.pixelSize;

        if (x < 0.01f || y < 0.01f)
        {
            DebugWrapper.LogWarning("The tiled sprite (" + NGUITools.GetHierarchy(gameObject) +
                ") is too small.\nConsider using a bigger one.");
            // Clamping keeps both loops finite, because a zero step would never advance fx or fy;
            // it also caps each row and column at 100 tiles.
            x = 0.01f;
            y = 0.01f;
        }

        // Tile UV bounds normalised by the texture size. clipped holds the far UV of the current
        // tile and shrinks for partial edge tiles.
        Vector2 min = new Vector2(rect.xMin / tex.width, rect.yMin / tex.height);
        Vector2 max = new Vector2(rect.xMax / tex.width, rect.yMax / tex.height);
        Vector2 clipped = max;

        Color alpha = color;
        alpha.a *= mPanel.alpha;
        Color32 col = atlas.premultipliedAlpha ? NGUITools.ApplyPMA(alpha) : alpha;

        for (float fy = 0f; fy < 1.0f;)
        {
            float fx = 0f;
            // Each row starts again with full-width tile UVs, undoing the clip left by the
            // previous row's last tile.
            clipped.x = max.x;
            float fy2 = fy + y;

            // Don't let the edge stretch out past the sprite's rect
            if (fy2 > 1f)
            {
                // The last row's UV is cut in proportion to the part that fits. With y 0.4 and fy
                // 0.8 only half a tile remains, so clipped.y lands halfway between min.y and
                // max.y.
                clipped.y = min.y + (max.y - min.y) * (1f - fy) / (fy2 - fy);
                fy2 = 1f;
            }

            // Draw repeated parts and parts which stretch beyond the edge of the sprite's rectangle
            while (fx < 1.0f)
            {
                float fx2 = fx + x;

                // Don't let the sprite stretch out past the quad it was designed to be placed in
                if (fx2 > 1f)
                {
                    // Same proportional cut for the last column: with fx 0.8 and x 0.4, clipped.x
                    // sits halfway across the tile's UV range.
                    clipped.x = min.x + (max.x - min.x) * (1f - fx) / (fx2 - fx);
                    fx2 = 1f;
                }

                // Draw each tiled group (but keep the coordinates from becoming messed up)
                verts.Add(new Vector3(fx2 + _skew * (1f - fy), -fy, 0f));
                verts.Add(new Vector3(fx2 + _skew * (1f - fy2), -fy2, 0f));
                verts.Add(new Vector3(fx + _skew * (1f - fy2), -fy2, 0f));
                verts.Add(new Vector3(fx + _skew * (1f - fy), -fy, 0f));

                // V is flipped with 1 minus the value, so min.y maps to the tile's top edge.
                uvs.Add(new Vector2(clipped.x, 1f - min.y));
                uvs.Add(new Vector2(clipped.x, 1f - clipped.y));
                uvs.Add(new Vector2(min.x, 1f - clipped.y));
                uvs.Add(new Vector2(min.x, 1f - min.y));

                cols.Add(col);
                cols.Add(col);
                cols.Add(col);
                cols.Add(col);

                fx += x;
            }

            fy += y;
        }
    }
}
