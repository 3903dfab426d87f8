using System.Collections;

/// <summary>
/// Plays a player animation DelayTime seconds after the step starts; with WaitAnimEnd the step
/// lasts until the animation stops.
/// </summary>
public class AdventureAnimationProcessor : AdventureProcessor
{
    public string AnimName;
    public bool WaitAnimEnd;
    public float DelayTime;

    public override IEnumerator Process()
    {
        yield return Wait(DelayTime);

        var player = Scene.PlayerComponent;
        if (player == null)
            yield break;

        player.PlayAnimation(AnimName, 0.2f);

        while (WaitAnimEnd && player != null && player.IsPlaying(AnimName))
            yield return null;
    }
}
