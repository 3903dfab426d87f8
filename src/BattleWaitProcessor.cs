/*
 * Waits TimeToWaitMs, checking once per frame, and ends early as soon as StopRequest is set.
 */
using System.Collections;

public class BattleWaitProcessor : BattleLogProcessor
{
    public int TimeToWaitMs;

    public override IEnumerator Process()
    {
        var timeManager = new ClientNormalTimeManager(TimeToWaitMs);
        while (timeManager.CheckProcessNotEnd() && StopRequest == false)
        {
            yield return null;
        }
    }
}
