/*
 * Handles a player dismissal. The scene processes it, the coroutine waits up to 3000 ms, and then
 * it clears RequestExitRoom and returns to the previous scene.
 */
using System.Collections;

// ---------------------------------------------------------------- 
/// <summary>
/// —Rˆ«•ÏXˆ—
/// </summary>
// ----------------------------------------------------------------
public class ElitePlayerDismissed
    : PartyBattleLogProcessor
{
    /// <summary>
    /// ŽÀsˆ—
    /// </summary>
    public override IEnumerator Process()
    {
        // ’²©¸Ìð½¸Þ‚ÉÞÜ°¼®Ý‚ð‚·‚é
        Scene.ProcessUserDismissed();

        // 3•bÊ‚ é‘O‚ÉŽ¡üÃ°ÌßÝÃÞ‚ð •·•ª‘Ò‚¿ˆ
        var timeManager = new ClientNormalTimeManager(3000);
        // A stop flag ends only this wait; the flag reset and scene move below still run.
        while (timeManager.CheckProcessNotEnd() && !Scene.StopCoroutineFlag && !StopRequest)
        {
            yield return null;
        }

        //İ»Ş³°ÄÞˆÚs
        PersistentScene.Static.BattleDataManager.RequestExitRoom = false;
        PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
    }
}
