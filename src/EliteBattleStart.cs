/*
 * Plays the Go sequence when an elite battle opens. It first waits for the gap between OpenTime
 * and now, then shows the Go panel. It records whether the battle type is EliteWait in
 * Scene.EliteStart and RequestExitRoom, clears OpenState, refreshes the scene and hides all player
 * state marks. It then plays the start sound, waits 250 ms, sets the panel alpha over a 250 ms
 * fade, and hides the panel; Scene.StopCoroutineFlag or StopRequest skips or ends those last two
 * waits.
 */
using UnityEngine;
using System.Collections;

using Shared.DataClass;

// ---------------------------------------------------------------- 
/// <summary>
/// —Rˆ«¯Ìß³Ý“ü‚èˆ—
/// </summary>
// ----------------------------------------------------------------
public class EliteBattleStart 
	: PartyBattleLogProcessor
{
    #region ’è”
    /// <summary>
    /// Go•\¦n‚Ü‚Å‚Ì‘Ò‚¿ŠÔ(ms)
    /// </summary>
    private const int GoPanelWaitTimeMs = 250;

    /// <summary>
    /// Go•\¦n‚Ö‚Ì•ÏŒ»‚É‚©‚©‚éŠÔ
    /// </summary>
    private const int GoPanelFadeTimeMs = 250;

    #endregion

    /// <summary>
    /// J—ÌƒŠƒNƒGƒXƒg‚ª—ˆ‚½ŠÔ
    /// </summary>
    public System.DateTime OpenTime = System.DateTime.Now;

    /// <summary>
    /// ŽÀsˆ—
    /// </summary>
    public override IEnumerator Process()
    {
        // •·•ªó•t‚©‚çJ—ÌƒŠƒNƒGƒXƒg‚ª—ˆ‚éŠÔA·°ÊÀÝâÝ¸¸‚µ¶²¼Þ¯ÄÝ½Ù§¯Ä‚ð‚µ‚Ä‚­‚¾‚³‚¢
        var deltaTime = (int)(OpenTime - System.DateTime.Now).TotalMilliseconds;
        {
            // deltaTime is OpenTime minus now, in milliseconds, so an OpenTime 1.5 s ahead gives
            // 1500. Unless it is set, OpenTime is the moment this object was created.
            var timeManager = new ClientNormalTimeManager(deltaTime);
            // This wait checks neither stop flag, so it always runs its full length.
            while (timeManager.CheckProcessNotEnd())
            {
                yield return null;
            }
        }

        // Ú°½Ý¸“OŽÒ‚Â‚  Ì§ÄÞÙ‚É•·•ª“§âù‚ÉÏÝø÷×‚·‚é
        UIHelper.EnableGameObject(Scene.ReadyObjects.Panel, true);
        
        UIHelper.EnableGameObject(Scene.ReadyObjects.GoPanel, true);
        UIHelper.EnableGameObject(Scene.ReadyObjects.ReadyPanel, false);
        UIHelper.EnableGameObject(Scene.ReadyObjects.ReadyButton, false);
        UIHelper.EnableGameObject(Scene.ReadyObjects.ChangeOpenBattleButton, false);

        UIHelper.EnableGameObject(Scene.ReadyObjects.Panel, true);

        // —Rˆ«Ì§Þ°Ñî•ñXV
        Scene.EliteStart = (PersistentScene.Static.BattleDataManager.BattleData.Type == BattleType.EliteWait);
        // GoPanelè¶²¹Þ½Ä‚Å—Rˆ«Ì§Þ°Ñî•ñXV
        PersistentScene.Static.BattleDataManager.RequestExitRoom = Scene.EliteStart;
        // OpenState is reset to None before the refresh on the next line.
        PersistentScene.Static.BattleDataManager.OpenState = OpenState.None;
        Scene.UpdateForceOpenState();
        // This is passed the same EliteStart value stored above, with true as its second argument.
        Scene.CheckEliteBattleStart(Scene.EliteStart, true);

        // ÕÆÉ¯Ìß³Ý‚»‚Ì‚à‚Ì‚Ì¶³¾Ý¶Ý‚ÌÍÞÂÝŽ~‚ß
        Scene.HideAllPlayerStateMark(BattleUserState.None);

        if (!Scene.StopCoroutineFlag && !StopRequest)
        {
            SoundHelper.SetVolume(Scene.AudioObjects.BattleStartAudioSource, OptionScene.OptionData.SfxVolume);
            SoundHelper.Play(Scene.AudioObjects.BattleStartAudioSource);
            // ·°ÊÁ°’Ü°Ä™ÃÞ ³ÜÝØÄÞØÁ°¯ÄÌßÄÝ½À‚ð•\¦‚·‚é
            var timeManager = new ClientNormalTimeManager(GoPanelWaitTimeMs);
            while (timeManager.CheckProcessNotEnd() && !Scene.StopCoroutineFlag && !StopRequest)
            {
                yield return null;
            }
        }
        if (!Scene.StopCoroutineFlag && !StopRequest)
        {
            // ”wŒiƒpƒlƒ‹ÌÙÄÞÙ‚ÌÌßÄÝ½À‚ð“§âù‚·‚é
            var timeManager = new ClientNormalTimeManager(GoPanelFadeTimeMs);
            while (timeManager.CheckProcessNotEnd() && !Scene.StopCoroutineFlag && !StopRequest)
            {
                // Alpha is GetDeltaTimeMs over the 250 ms fade time, so a value of 125 gives 0.5.
                var alphaValue = timeManager.GetDeltaTimeMs() / (float)GoPanelFadeTimeMs;
                UIHelper.SetUiWidgetAlpha(Scene.ReadyObjects.Panel, alphaValue);
                yield return null;
            }
        }
        // This always runs, so a stop still leaves the panel hidden.
        UIHelper.EnableGameObject(Scene.ReadyObjects.Panel, false);
    }
}
