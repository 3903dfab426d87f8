/*
 * Clears the pre-battle screen for an elite start. It hides the panel and message buttons of both
 * the ready and the in-battle communicate objects, hides the ready panel, and then refreshes the
 * forced open state. All of this happens in one step, without yielding a frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Shared.DataClass;

// ---------------------------------------------------------------- 
/// <summary>
/// —Rˆ«¬—§Žžî•ñˆ—
/// </summary>
// ----------------------------------------------------------------
public class BattleShowEliteStartProcessor
    : PartyBattleLogProcessor
{
    public bool ShowPassive;
    public bool AutoProcess;

    public override IEnumerator Process()
    {
        // “Áß¼°½®°¼¬Þ¼®Ý‚ð‚¢‚Á‚Ä     ‚ ‚é‚¿		¨       
        // ·°Êß·°ÀÝ¸¸=‰Ÿ‚µ‚Ä•·•ªó‚¯Žæ‚Á‚½         
        // ·°Êß·°¶²¼Þ¯Ä=‰Ÿ‚·‘O‚É•·•ªó‚¯Žæ‚Á‚½        
        // ·°Êß·°·Ý¸Ä¹Ý°¸‚¶‚á‚à     ‚¿         ‚É‚¢‚­ê‡
        UIHelper.EnableGameObject(Scene.ReadyCommunicateObjects.PanelButton, false);
        UIHelper.EnableGameObject(Scene.ReadyCommunicateObjects.MessagePanelButton, false);
        UIHelper.EnableGameObject(Scene.CommunicateObjects.PanelButton, false);
        UIHelper.EnableGameObject(Scene.CommunicateObjects.MessagePanelButton, false);

        // ·°ÊÁ°’Ü°Ä™ÃÞ ·Á °Á°ÊÙ‚ð•·•ª“§âù‚ÉÏÝø÷×‚·‚é
        UIHelper.EnableGameObject(Scene.ReadyObjects.Panel, false);
        // The refresh is called last, after every object above has been hidden.
        Scene.UpdateForceOpenState();

        // The coroutine ends on its first step, so the caller waits no frames.
        yield break;
    }
}
