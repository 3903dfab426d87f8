using System.Collections;

/// <summary>
/// Moves the camera close to the player (IsZoomIn) or back, DelayTime seconds after the step
/// starts, and then shows or hides the spine portrait.
/// </summary>
public class AdventureZoomPlayerProcessor : AdventureProcessor
{
    public float DelayTime;
    public bool IsZoomIn;
    public bool EnableSpinePortrait;

    public override IEnumerator Process()
    {
        yield return Wait(DelayTime);

        if (IsZoomIn)
            Scene.ZoomInCamera(true);
        else
            Scene.ZoomOutCamera(true);

        Scene.SetSpinePortrait(EnableSpinePortrait, true);
    }
}
