/*
 * Runs the ready-to-Go sequence before a battle. It shows the ready panel and picks its controls
 * by whether the local account owns the battle. Unless the battle has already started, it then
 * waits frame by frame until BattleDataManager.Started turns true or a stop is requested; with
 * AutoProcess set, it calls Scene.OnPressReady on every frame of that wait. Next it plays the
 * start sound, shows the Go panel for 250 ms (ShowPassive) or 500 ms, sets the panel alpha over a
 * 250 ms fade, and hides the panel.
 */
using UnityEngine;
using System.Collections;
using Shared.DataClass;

/// <summary>
/// ”nD½€ñJn
/// </summary>
public class BattleShowReadyProcessor : PartyBattleLogProcessor
{
    #region ’è”
    /// <summary>
    /// Go•\¦n‚Ü‚Å‚Ì‘Ò‚¿ŠÔ(ms)
    /// </summary>
    private const int GoPanelWaitTimeMs = 250;

    /// <summary>
    /// Wait before the Go panel is shown when ShowPassive is false (ms)
    /// </summary>
    private const int GoPanelLongWaitTimeMs = 500;

    /// <summary>
    /// Go•\¦n‚Ö‚Ì•ÏŒ»‚É‚©‚©‚éŠÔ
    /// </summary>
    private const int GoPanelFadeTimeMs = 250;
    /// <summary>
    /// Ú°½ÁÜÈöºÝÁ°½Ò†[
    /// </summary>
    private const float TouchIndicatorPanelWaitTimeSec = 3f;
    #endregion

    public bool ShowPassive;
    public bool AutoProcess;



    public BattleShowReadyProcessor()
    {
    }
    /// <summary>
    /// Sets up the ready panel by battle type. In Sanki battles the owner sees the change-open
    /// button, with its BP cost in both labels, and the button is enabled only when the cost is
    /// above zero, so a cost of 0 shows it disabled. Non-owners see no button. Any other battle
    /// type hides the button, shows the soon-start label, and moves the ready button to x = 0,
    /// keeping its y and z.
    /// </summary>
    private void MakeReadyPanel(bool isMyBattle)
    {
        if (PersistentScene.Static.BattleDataManager.BattleData.Type == BattleType.Sanki)
        {
            if (isMyBattle)
            {
                UIHelper.EnableGameObject(Scene.ReadyObjects.ChangeOpenBattleButtonRoot, true);
                int cost = PersistentScene.Static.BattleDataManager.ChangeOpenBattleBpCost;
                Scene.ReadyObjects.ChangeOpenBattleButton.SetButtonEnable(cost > 0);
                UIHelper.SetUiLabelText(Scene.ReadyObjects.ChangeOpenBattleBPCostValue, cost);
                UIHelper.SetUiLabelText(Scene.ReadyObjects.ChangeOpenBattleBPCostValueDisable, cost);
            }
            else
            {
                UIHelper.EnableGameObject(Scene.ReadyObjects.ChangeOpenBattleButtonRoot, false);
            }
        }
        else
        {
            UIHelper.EnableGameObject(Scene.ReadyObjects.ChangeOpenBattleButtonRoot, false);
            UIHelper.EnableGameObject(Scene.ReadyObjects.SoonBattleStartLabel, true);
            //‚±‚ ‚Ïê‚É•ÏX
            Scene.ReadyObjects.ReadyButton.transform.localPosition = new Vector3(0f, Scene.ReadyObjects.ReadyButton.transform.localPosition.y, Scene.ReadyObjects.ReadyButton.transform.localPosition.z);
        }
    }
    public override IEnumerator Process()
    {
        var isEnable = true;
        // This is true when the battle owner's login ID matches the local account's login ID,
        // which separates the owner's controls from the waiting view.
        var myBattle = PersistentScene.Static.BattleDataManager.BattleData.OwnerLoginId == PersistentScene.Static.AccountInfo.LoginId;
        // isEnable is always true, so this is just whether IsSpeakAble() returns true.
        var isReadySpeakAble = PersistentScene.Static.BattleDataManager.BattleData.IsSpeakAble() == isEnable;
        // ‰¼‚Ç‚Þ‚Ñ•Â‚¶‚éƒŠ[ƒNƒ`ƒƒƒ“‚Ï
        UIHelper.EnableGameObject(Scene.ReadyCommunicateObjects.PanelButton, false);
        // ‰¼‚Ç‚Þ‚Ñ•Â‚¶‚éƒŠ[ƒNƒ`ƒƒƒ“‚Ï
        UIHelper.EnableGameObject(Scene.ReadyCommunicateObjects.MessagePanelButton, isReadySpeakAble);
        // Ú°½Ý¸“OŽÒ‚Â‚  Ì§ÄÞÙ‚É•·•ª“§âùÆ
        UIHelper.EnableGameObject(Scene.ReadyObjects.Panel, true);

        // If the battle has already started, this setup and wait are skipped and the code goes on
        // to the start sound and Go panel, unless a stop was requested.
        if (!PersistentScene.Static.BattleDataManager.Started)
        {
            // Ú°½Ý¸“OŽÒ‚Â‚  Ì§ÄÞÙ‚É•·•ª“§âù
            UIHelper.EnableGameObject(Scene.ReadyObjects.Panel, true);
            UIHelper.EnableGameObject(Scene.ReadyObjects.GoPanel, false);
            // ‰¼‚Ç‚Þ‚Ñ•Â‚¶‚éƒŠ[ƒNƒ`ƒƒƒ“‚Ï
            UIHelper.EnableGameObject(Scene.ReadyObjects.ReadyPanel, !myBattle);
            // ‰¼‚Ç‚Þ‚Ñ•Â‚¶‚éƒŠ[ƒNƒ`ƒƒƒ“‚Ï
            UIHelper.EnableGameObject(Scene.ReadyObjects.ReadyButton, myBattle == true);
            // This is called after the ready button is enabled, because for non-Sanki battles it
            // moves that button's x position.
            MakeReadyPanel(myBattle);
            // ‰¼‚Ç‚Þ‚Ñ•Â‚¶‚éƒŠ[ƒNƒ`ƒƒƒ“‚Ï
            UIHelper.EnableGameObject(Scene.ReadyObjects.PressScreenLabel, myBattle == true);
            // ‰¼‚Ç‚Þ‚Ñ•Â‚¶‚éƒŠ[ƒNƒ`ƒƒƒ“‚Ï
            UIHelper.EnableGameObject(Scene.ReadyObjects.WaitScreenLabel, !myBattle);

            // ƒŠƒjƒAÏÙ¼®Ý‚âèÝØ²ÀÝœ‚É½¸Þ‚ß‚½ê‡‚âÏÝ¼Þ½Ù§¯Ä‚É‚æ‚Á‚Ä“Á’èŠÔ–ˆ‚É”»’èÏ‚Ý›¯Ä
            if (!AutoProcess)
            { 
                // ‚¢‚¸‚ê‚©‚ÌÚ°½Ý¸‚ª“ü—Í‚³‚ê‚é‚©ÏÝœƒIƒuƒWƒFƒNƒg‚ªé‚¡‚Ä‚­‚é‚Ü‚Å‘Ò‹@
                while (!PersistentScene.Static.BattleDataManager.Started && !StopRequest)
                {
                    // Polls once per frame, refreshing the forced open state on each pass until
                    // the start or a stop.
                    Scene.UpdateForceOpenState();
                    yield return null;
                }
            }
        }
        
        // This check sits outside the Started branch. With AutoProcess set, OnPressReady is called
        // on every frame, not just once, until Started turns true or a stop arrives. If the battle
        // had already started, the loop body never runs.
        if (AutoProcess)
        {
            while (!PersistentScene.Static.BattleDataManager.Started && !StopRequest)
            {
                Scene.OnPressReady();
                Scene.UpdateForceOpenState();
                yield return null;
            }
        }
        // A stop request during the wait skips the sound, the Go panel and its delay.
        if (!StopRequest)
        {
            SoundHelper.SetVolume(Scene.AudioObjects.BattleStartAudioSource, OptionScene.OptionData.SfxVolume);
            SoundHelper.Play(Scene.AudioObjects.BattleStartAudioSource);
            // ‰¼‚Ç‚Þ‚Ñ•Â‚¶‚éƒŠ[ƒNƒ`ƒƒƒ“‚Ï
            UIHelper.EnableGameObject(Scene.ReadyCommunicateObjects.PanelButton, false);
            // ‰¼‚Ç‚Þ‚Ñ•Â‚¶‚éƒŠ[ƒNƒ`ƒƒƒ“‚Ï
            UIHelper.EnableGameObject(Scene.ReadyCommunicateObjects.MessagePanelButton, false);
            UIHelper.EnableGameObject(Scene.ReadyObjects.GoPanel, true);
            UIHelper.EnableGameObject(Scene.ReadyObjects.ReadyPanel, false);
            UIHelper.EnableGameObject(Scene.ReadyObjects.ReadyButton, false);
            // ‰¼‚Ç‚Þ‚Ñ•Â‚¶‚éƒŠ[ƒNƒ`ƒƒƒ“‚Ï
            UIHelper.EnableGameObject(Scene.ReadyObjects.ChangeOpenBattleButton, false);
            UIHelper.EnableGameObject(Scene.ReadyObjects.Panel, true);
            // ShowPassive true gives a 250 ms wait here; false gives 500 ms.
            var timeManager = new ClientNormalTimeManager(ShowPassive ? GoPanelWaitTimeMs : GoPanelLongWaitTimeMs);
            // ÆÝÏÝŒÉƒÂÞ°½
            while (timeManager.CheckProcessNotEnd() && !StopRequest)
            {
                Scene.UpdateForceOpenState();
                yield return null;
            }
        }
        // Checked again so that a stop during the Go wait also skips the fade.
        if (!StopRequest)
        {
            // ”wŒiƒpƒlƒ‹ÌÙÄÞÙ‚ÌÌßÄÝ½À‚ð“§âù‚·‚é
            var timeManager = new ClientNormalTimeManager(GoPanelFadeTimeMs);
            while (timeManager.CheckProcessNotEnd() && !StopRequest)
            {
                // Alpha is the ratio of GetDeltaTimeMs to the 250 ms fade time, so a value of 125
                // gives 0.5 and 250 gives 1.
                var alphaValue = timeManager.GetDeltaTimeMs() / (float)GoPanelFadeTimeMs;
                UIHelper.SetUiWidgetAlpha(Scene.ReadyObjects.Panel, alphaValue);
                Scene.UpdateForceOpenState();
                yield return null;
            }
        }
        // This runs on every path, including a stop request, so the ready panel is always hidden
        // when the coroutine ends.
        UIHelper.EnableGameObject(Scene.ReadyObjects.Panel, false);
    }
}
