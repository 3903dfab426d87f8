/*
 * Builds and deforms a flat grid mesh that renders a portrait with depth. CreateMotionPortrait
 * makes the GameObject and grid. SetMotionPortraitHeightmap then sets each vertex's z from a
 * height texture, and SetMotionPortraitMorphmap stores per-vertex morph rates from a texture's
 * alpha. RotateOffset bends the mesh from the stored rest pose in
 * MotionPortraitComponent.Vertices. GetHeightmapBytes packs three portraits' depths into one PNG.
 * Every method indexes vertices as y * (CellCountX + 1) + x, so all of them assume the mesh was
 * built by SetMotionPortraitCellSize with the same cell counts.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class MotionPortrait
{
    public const string ChannelPostfixR = "R";
    public const string ChannelPostfixG = "G";
    public const string ChannelPostfixB = "B";
    public const string ChannelPostfixHeightMap = "L";
    public const string ChannelPostfixBackground = "D";

    public const int CellCountX = 127;
    public const int CellCountY = 127;

    public const int PictureX = 320;
    public const int PictureY = 448;
    /// <summary>
    /// Both are 1.3125 times the base size: 320 becomes 420 and 448 becomes 588.
    /// </summary>
    public const int BigPictureX = (int)(PictureX * 1.3125f);
    public const int BigPictureY = (int)(PictureY * 1.3125f);

    /// <summary>
    /// Scales heights into z in SetMotionPortraitHeightmap.
    /// </summary>
    public static float DepthMultiplier = 1.0f;

    public static Vector3 MorphMultiplier = new Vector3(0.05f, 0.16f, 0.0f);
    public static float MorphLimit = 0.2f;
    public static float MorphSpringConstant = 80.0f;
    public static float MorphDampingConstant = 1.6f;

    public static float ClampBound = 0.3f;
    public static float AccConst = 50.0f;

    #region MotionPortraitComponent

    /// <summary>
    /// The object starts at the origin facing +z. The grid is built at once, so the returned
    /// component already has a mesh and rest-pose Vertices.
    /// </summary>
    public static MotionPortraitComponent CreateMotionPortrait(int cellCountX, int cellCountY, 
        Texture2D texture = null)
    {
        GameObject meshRendererObj= new GameObject();
        MeshFilter meshFilter = meshRendererObj.AddComponent<MeshFilter>();
        MeshRenderer meshRenderer = meshRendererObj.AddComponent<MeshRenderer>();
        meshRendererObj.transform.position = Vector3.zero;
        meshRendererObj.transform.rotation = Quaternion.LookRotation(Vector3.forward);

        MotionPortraitComponent portrait = meshRendererObj.AddComponent<MotionPortraitComponent>();
        portrait.GameObject = meshRendererObj;
        portrait.MeshFilter = meshFilter;
        portrait.CellCountX = cellCountX;
        portrait.CellCountY = cellCountY;
        portrait.MeshRenderer = meshRenderer;

        SetMotionPortraitCellSize(portrait, cellCountX, cellCountY, texture);
        return portrait;
    }

    public static void SetMotionPortraitCellSize(
        MotionPortraitComponent motionPortrait, 
        int cellCountX, 
        int cellCountY,
        Texture2D texture = null)
    {
        if (motionPortrait == null)
        {
            return;
        }

        // A new mesh on every call, so calling again with other cell counts replaces the grid, and
        // any height or morph data must be applied again.
        var mesh = new Mesh();

        var vertices = new List<Vector3>();
        var uvs = new List<Vector2>();

        // Builds (cellCountX + 1) × (cellCountY + 1) vertices on a unit square centred on the
        // origin. For example, 2 × 2 cells give 9 vertices from -0.5 to 0.5, with UVs 0 to 1.
        for (int y = 0; y <= cellCountY; ++y)
        {
            for (int x = 0; x <= cellCountX; ++x)
            {
                float uvX = (float)x / (float)cellCountX;
                float uvY = (float)y / (float)cellCountY;

                vertices.Add(new Vector3(uvX - 0.5f, uvY - 0.5f, 0.0f));
                uvs.Add(new Vector3(uvX, uvY, 0.0f));
            }
        }

        var triangles = new List<int>();
        for (int y = 0; y < cellCountY; ++y)
        {
            for (int x = 0; x < cellCountX; ++x)
            {
                int topLeft = y * (cellCountX + 1) + x;
                int bottomLeft = (y + 1) * (cellCountX + 1) + x;
                int bottomRight = (y + 1) * (cellCountX + 1) + x + 1;
                int topRight = y * (cellCountX + 1) + x + 1;

                // The four texture samples are the cell's corners: (uv0, uv2) is topLeft, (uv1,
                // uv3) is bottomRight, (uv1, uv2) is topRight and (uv0, uv3) is bottomLeft.
                float uv0 = (float)x / cellCountX;
                float uv1 = (float)(x + 1) / cellCountX;
                float uv2 = (float)y / cellCountY;
                float uv3 = (float)(y + 1) / cellCountY;

                Color color00 = texture ? texture.GetPixelBilinear(uv0, uv2) : Color.black;
                Color color11 = texture ? texture.GetPixelBilinear(uv1, uv3) : Color.black;
                Color color10 = texture ? texture.GetPixelBilinear(uv1, uv2) : Color.black;
                Color color01 = texture ? texture.GetPixelBilinear(uv0, uv3) : Color.black;

                // Brightness times alpha, so a corner that is pure black or fully transparent
                // counts as empty.
                float r00 = (color00.r + color00.g + color00.b) * color00.a;
                float r11 = (color11.r + color11.g + color11.b) * color11.a;
                float r10 = (color10.r + color10.g + color10.b) * color10.a;
                float r01 = (color01.r + color01.g + color01.b) * color01.a;

                // Each cell is split into two triangles. A triangle is kept if any of its three
                // corners is non-empty, so the mesh is cut away only where the texture is blank.
                // With no texture, every triangle is kept.
                if (texture == null || !Mathf.Approximately(r00, 0.0f) || !Mathf.Approximately(r01, 0.0f) || !Mathf.Approximately(r11, 0.0f))
                {
                    triangles.Add(topLeft);
                    triangles.Add(bottomLeft);
                    triangles.Add(bottomRight);
                }

                if (texture == null || !Mathf.Approximately(r00, 0.0f) || !Mathf.Approximately(r11, 0.0f) || !Mathf.Approximately(r10, 0.0f))
                {
                    triangles.Add(topLeft);
                    triangles.Add(bottomRight);
                    triangles.Add(topRight);
                }
            }
        }

        mesh.vertices = vertices.ToArray();
        mesh.triangles = triangles.ToArray();
        mesh.uv = uvs.ToArray();
        mesh.RecalculateNormals();

        motionPortrait.MeshFilter.sharedMesh = mesh;
        // Stores the untouched vertex positions as the rest pose that RotateOffset deforms from.
        motionPortrait.Vertices = mesh.vertices;
    }

    public static void SetMotionPortraitHeightmap(MotionPortraitComponent motionPortraitComponent, 
        Texture2D heightmapTexture, Color channelScale)
    {
        if (motionPortraitComponent.MeshFilter == null)
        {
            return;
        }

        var mesh = motionPortraitComponent.MeshFilter.sharedMesh;
        if (mesh == null)
        {
            return;
        }

        Vector3[] modifiedVertices = mesh.vertices;
        for (int y = 0; y <= motionPortraitComponent.CellCountY; ++y)
        {
            for (int x = 0; x <= motionPortraitComponent.CellCountX; ++x)
            {
                float uvX = (float)x / (float)motionPortraitComponent.CellCountX;
                float uvY = (float)y / (float)motionPortraitComponent.CellCountY;
                int vertexIndex = y * (motionPortraitComponent.CellCountX + 1) + x;

                // With no texture every vertex reads (0,0,0,1), so height becomes channelScale.a
                // everywhere.
                Color color = heightmapTexture != null ? heightmapTexture.GetPixelBilinear(uvX, uvY) : new Color(0.0f, 0.0f, 0.0f, 1.0f);
                // Height is the texel dotted with channelScale, so a single channel can be chosen.
                // For example, channelScale (1,0,0,0) and red 0.6 give height 0.6, and z = -0.6 ×
                // 1 + 0.5 = -0.1.
                float height = color.r * 
                    channelScale.r +
                    color.g * channelScale.g +
                    color.b * channelScale.b +
                    color.a * channelScale.a;

                Vector3 modifiedVertex = modifiedVertices[vertexIndex];
                modifiedVertex.z = -height * DepthMultiplier + 0.5f;
                modifiedVertices[vertexIndex] = modifiedVertex;
            }
        }
        mesh.vertices = modifiedVertices;
        // Also updates the rest pose, so later RotateOffset calls bend the height-mapped shape,
        // not the flat grid.
        motionPortraitComponent.Vertices = modifiedVertices;
        mesh.RecalculateBounds();
        mesh.RecalculateNormals();
    }

    public static void SetMotionPortraitMorphmap(MotionPortraitComponent motionPortraitComponent, 
        Texture2D heightmapTexture)
    {
        if (motionPortraitComponent == null)
        {
            return;
        }

        // Uses the cell counts stored on the component, which keep the indexing in line with the
        // mesh built for it.
        SetMotionPortraitMorphmap(motionPortraitComponent, heightmapTexture,
            motionPortraitComponent.CellCountX, motionPortraitComponent.CellCountY);
    }

    public static void SetMotionPortraitMorphmap(MotionPortraitComponent motionPortraitComponent, 
        Texture2D heightmapTexture, int cellCountX, int cellCountY)
    {
        if (heightmapTexture == null)
        {
            return;
        }

        if (motionPortraitComponent.MeshFilter == null)
        {
            return;
        }

        var mesh = motionPortraitComponent.MeshFilter.sharedMesh;
        if (mesh == null)
        {
            return;
        }


        Vector3[] modifiedVertices = mesh.vertices;
        
        // One rate per vertex, reset on every call. The cell counts passed in must match the mesh
        // grid, or vertexIndex won't line up with these slots.
        motionPortraitComponent.MorphRates = new float[modifiedVertices.Length];
        for (int y = 0; y <= cellCountY; ++y)
        {
            for (int x = 0; x <= cellCountX; ++x)
            {
                float uvX = (float)x / (float)cellCountX;
                float uvY = (float)y / (float)cellCountY;
                int vertexIndex = y * (cellCountX + 1) + x;

                Color color = heightmapTexture.GetPixelBilinear(uvX, uvY);
                Color32 color32 = color;

                // Only partly transparent texels morph. Alpha bytes 1 to 253 keep the float alpha
                // (128 gives about 0.5), while fully opaque (254 and up) and fully transparent
                // texels get 0.
                if (color32.a >= 254)
                {
                    motionPortraitComponent.MorphRates[vertexIndex] = 0;
                }
                else if (color32.a >= 1)
                {
                    motionPortraitComponent.MorphRates[vertexIndex] = color.a;
                }
                else
                {
                    motionPortraitComponent.MorphRates[vertexIndex] = 0;
                }
            }
        }

        motionPortraitComponent.MorphObject = true;
        // Marks the mesh for frequent vertex updates.
        mesh.MarkDynamic();
    }

    /// <summary>
    /// Writes one pixel per vertex, with the character's height in red, the background's in green
    /// and the effect's in blue. The size comes from the character portrait, so the other two need
    /// at least as many vertices.
    /// </summary>
    public static byte[] GetHeightmapBytes(
        MotionPortraitComponent characterMotionPortrait, 
        MotionPortraitComponent backgroundMotionPortrait,
        MotionPortraitComponent effectMotionPortrait)
    {
        int cellCountX = characterMotionPortrait.CellCountX + 1;
        int cellCountY = characterMotionPortrait.CellCountY + 1;

        Texture2D texture = new Texture2D(cellCountX, cellCountY, TextureFormat.ARGB32, false);
        Color[] pixels = new Color[cellCountX * cellCountY];
        
        for (int y = 0; y < cellCountY; ++y)
        {
            for (int x = 0; x < cellCountX; ++x)
            {
                int vertexIndex = y * cellCountX + x;

                Vector3 characterVertex = characterMotionPortrait.Vertices[vertexIndex];
                // Height is the negated z clamped to 0..1: z = -0.1 gives 0.1, and any z at or
                // above 0 gives 0.
                float characterHeight = Mathf.Clamp01(-characterVertex.z);

                Vector3 backgroundVertex = backgroundMotionPortrait.Vertices[vertexIndex];
                float backgroundHeight = Mathf.Clamp01(-backgroundVertex.z);

                Vector3 effectVertex = effectMotionPortrait.Vertices[vertexIndex];
                float effectHeight = Mathf.Clamp01(-effectVertex.z);

                pixels[vertexIndex] = new Color(characterHeight, backgroundHeight, effectHeight, 1.0f);
            }
        }

        texture.SetPixels(pixels);
        texture.Apply();
        byte[] bytes = texture.EncodeToPNG();
        // The texture exists only to encode the PNG, so it is destroyed right away.
        GameObject.DestroyImmediate(texture);

        return bytes;
    }

    public static void SetMotionPortraitImage(MotionPortraitComponent motionPortraitComponent, Material material)
    {
        if (motionPortraitComponent.MeshRenderer == null)
        {
            return;
        }

        motionPortraitComponent.MeshRenderer.material = material;
    }

    #endregion

    #region mesh modified

    public static void RotateOffset(MotionPortraitComponent motionPortraitComponent, Vector2 offset)
    {
        if (motionPortraitComponent == null)
        {
            return;
        }

        var mesh = motionPortraitComponent.MeshFilter.sharedMesh;
        if (mesh == null)
        {
            return;
        }

        // The current mesh array is read only for its length; each vertex is rebuilt from the rest
        // pose in Vertices, so repeated calls replace the bend instead of adding to it.
        Vector3[] modifiedVertices = mesh.vertices;
        for (int i = 0; i < modifiedVertices.Length; ++i)
        {
            Vector3 vertex = motionPortraitComponent.Vertices[i];
            float original = vertex.z;
            // The shift grows with depth and shrinks away from the centre. Example: rest vertex
            // (0.3, 0.4, -0.2) is 0.5 from the centre, so its weight is 0.5; offset (1, 0) moves x
            // by 1 × 0.5 × -0.2 = -0.1. Vertices with z = 0 never move.
            float weight = Mathf.Clamp01(1.0f - new Vector2(vertex.x, vertex.y).magnitude);
            Vector2 vector = offset * weight * original;
            vertex += new Vector3(vector.x, vector.y);
            modifiedVertices[i] = vertex;
        }
        mesh.vertices = modifiedVertices;
    }
    #endregion
}
