/*
 * Two processors that switch the auto-battle button on or off one frame after they start. Each
 * takes an index from Scene.GetNewAutoProcessIndex, yields one frame, and then acts only if
 * Scene.AutoProcessIndex still equals that index. If anything changes AutoProcessIndex during that
 * frame, the run leaves the button alone.
 */
using System.Collections;

using Shared.DataClass;

// ---------------------------------------------------------------- 
/// <summary>
/// ˆê’èŠÔ…—‚³‚ê‰Á‚¦ŠÔˆ—
/// </summary>
// ----------------------------------------------------------------
public class BattleAutoStartProcessor : PartyBattleLogProcessor
{
    /// <summary>
    /// ŽÀsˆ—
    /// </summary>
    /// <returns></returns>
    public override IEnumerator Process()
    {
        var currentIndex = Scene.GetNewAutoProcessIndex;
        // This one-frame pause is when AutoProcessIndex can change before the check below.
        yield return null;
        // ·°Êß·°´ÃÞ°¸®°ÄÞì‚ê‚Ü‚²ÃÂéÃÞ°¸®°ÄÞto
        if (Scene.AutoProcessIndex != currentIndex)
        {
            yield break;
        }
        Scene.PanelObjects.AutoBattleButton.SetButtonEnable(true);
    }
}

// ---------------------------------------------------------------- 
/// <summary>
/// ˆê’èŠÔ…—‚³‚ê‰Á‚¦ªÝÎÉ¯Ä
/// </summary>
// ----------------------------------------------------------------
public class BattleAutoCancelProcessor : PartyBattleLogProcessor
{
    /// <summary>
    /// ŽÀsˆ—
    /// </summary>
    /// <returns></returns>
    public override IEnumerator Process()
    {
        var currentIndex = Scene.GetNewAutoProcessIndex;
        // This is the same one-frame index check as the start processor, but a matching run
        // disables the button instead of enabling it.
        yield return null;
        // ·°Êß·°´ÃÞ°¸®°ÄÞù‚ê‚Ü‚²ÃÂéÃÞ°¸®°ÄÞto
        if (Scene.AutoProcessIndex != currentIndex)
        {
            yield break;
        }
        Scene.PanelObjects.AutoBattleButton.SetButtonEnable(false);
    }
}
