// Stand-in for the Spine runtime's Unity component SkeletonAnimation (spine-unity 2.x): holds its animation state, draws nothing.
using Spine;
using UnityEngine;

/// <summary>
/// Built on the empty skeleton data from base Reset, not on a skeleton data asset as in
/// spine-unity.
/// </summary>
public class SkeletonAnimation : SkeletonRenderer
{
    public delegate void UpdateBonesDelegate(SkeletonAnimation skeleton);

    public float timeScale = 1;
    public bool loop;
    public UpdateBonesDelegate UpdateBones;
    public Spine.AnimationState state;

    public override void Reset()
    {
        base.Reset();
        state = new Spine.AnimationState(new AnimationStateData(skeleton.Data));
    }

    public virtual void Update()
    {
        if (!valid)
        {
            return;
        }
        float deltaTime = Time.deltaTime * timeScale;
        skeleton.Update(deltaTime);
        state.Update(deltaTime);
        state.Apply(skeleton);
        if (UpdateBones != null)
        {
            UpdateBones(this);
        }
        skeleton.UpdateWorldTransform();
    }
}
