using UnityEngine;

/// <summary>
/// The head-look settings of an avatar, as HomeScene.AddHeadLookController fills them: the bone
/// chains to bend (segments), the joints that keep their pose (nonAffectedJoints), and whether
/// the look may override the animation. The client gives it no look target.
/// </summary>
public class HeadLookController : MonoBehaviour
{
    public BendingSegment[] segments;
    public NonAffectedJoints[] nonAffectedJoints;
    public bool overrideAnimation = false;
}
