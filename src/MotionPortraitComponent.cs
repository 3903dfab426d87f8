using UnityEngine;

/// <summary>
/// One layer of a motion portrait: a grid mesh (MotionPortrait builds it) whose base vertex
/// positions are kept in Vertices. On a morph layer the vertices sway by their MorphRates with a
/// damped spring that MorphExternalForce (the card's tilt) drives.
/// </summary>
public class MotionPortraitComponent : MonoBehaviour
{
    public GameObject GameObject { get; set; }
    public MeshFilter MeshFilter { get; set; }
    public MeshRenderer MeshRenderer { get; set; }
    public int CellCountX { get; set; }
    public int CellCountY { get; set; }
    public Vector3[] Vertices { get; set; }
    public float[] MorphRates { get; set; }
    public bool MorphObject { get; set; }
    public Vector3 MorphExternalForce { get; set; }

    private Vector3 _morphOffset;
    private Vector3 _morphVelocity;

    private void Update()
    {
        if (!MorphObject || MorphRates == null || Vertices == null || MeshFilter == null || MeshFilter.sharedMesh == null)
        {
            return;
        }

        float deltaTime = Time.deltaTime;
        Vector3 acceleration = MorphExternalForce
            - MotionPortrait.MorphSpringConstant * _morphOffset
            - MotionPortrait.MorphDampingConstant * _morphVelocity;
        _morphVelocity += acceleration * deltaTime;
        _morphOffset += _morphVelocity * deltaTime;
        if (_morphOffset.magnitude > MotionPortrait.MorphLimit)
        {
            _morphOffset = _morphOffset.normalized * MotionPortrait.MorphLimit;
        }

        Vector3 shift = Vector3.Scale(_morphOffset, MotionPortrait.MorphMultiplier);
        var vertices = new Vector3[Vertices.Length];
        for (int i = 0; i < vertices.Length; ++i)
        {
            vertices[i] = Vertices[i] + shift * MorphRates[i];
        }
        MeshFilter.sharedMesh.vertices = vertices;
    }
}
