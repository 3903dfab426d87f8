/*
 * Handles an elite summon cancel. It sets OpenState to EliteSummon, waits 3000 ms unless stopped,
 * refreshes the forced open state, and hides the Summon, Cancel and Ready player state marks.
 */
using System.Collections;

using Shared.DataClass;

// ---------------------------------------------------------------- 
/// <summary>
/// —Rˆ«³Ü›¸®Ñˆ—
/// </summary>
// ----------------------------------------------------------------
public class EliteSummonCancel 
	: PartyBattleLogProcessor
{
	/// <summary>
	/// ŽÀsˆ—
	/// </summary>
	public override IEnumerator Process()
	{
        // The state is set before the wait, so it holds for the whole delay before the refresh
        // reads it.
        PersistentScene.Static.BattleDataManager.OpenState = Shared.DataClass.OpenState.EliteSummon;

        // 3•bÊ‚ é‘O‚ÉŽ¡üÃ°ÌßÝÃÞ‚ð •·•ª‘Ò‚¿ˆ
        var timeManager = new ClientNormalTimeManager(3000);
        while (timeManager.CheckProcessNotEnd() && !Scene.StopCoroutineFlag && !StopRequest)
        {
            yield return null;
        }

        // —Lˆ¹ªÌ§ÂÊßØ‚·‚é
        Scene.UpdateForceOpenState();

        // ··×¶³¾Ý¶Ý‚ª³Ü›¸®Ñˆ
        Scene.HideAllPlayerStateMark(BattleUserState.Summon);
        // ··×¶³¾Ý¶Ý‚ªªÝÎÉ¯Ä—\’è
        Scene.HideAllPlayerStateMark(BattleUserState.Cancel);
        
        // The marks are hidden only after the refresh and the full wait.
        Scene.HideAllPlayerStateMark(BattleUserState.Ready);
        yield break;
    }
}
