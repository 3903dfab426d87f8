// Stand-in for the Spine runtime's Unity component SkeletonRenderer (spine-unity 2.x): holds the skeleton and clip settings, draws nothing.
using Spine;
using UnityEngine;

public class SkeletonRenderer : MonoBehaviour
{
    public bool valid;
    public Skeleton skeleton;

    // Clip settings the card popup sets.
    public bool Clipping;
    public Rect ClipRect;
    public Shader ClipShader;

    public virtual void Awake()
    {
        Reset();
    }

    /// <summary>No skeleton data files here: builds an empty skeleton with no animations.</summary>
    public virtual void Reset()
    {
        skeleton = new Skeleton(new SkeletonData());
        valid = true;
    }
}
