using System.Collections;

/// <summary>
/// Brings the player's spine portrait in once the opening steps queued before it are done.
/// </summary>
public class AdventureSpinePortraitInitProcessor : AdventureProcessor
{
    public override IEnumerator Process()
    {
        Scene.SetSpinePortrait(true, true);
        yield break;
    }
}
