/*
 * A speak-script step that shows a line of text as enemy speech in the party battle scene, at the
 * position the script gives.
 */
using Shared.DataManager;
using System.Collections;
using UnityEngine;

public class BattleSpeakData : CustomSpeakData
{
    public string Text { get; set; }
    public int Position { get; set; }

    public override IEnumerator OnCustomAction(object context)
    {
        PartyBattleScene scene = FindObjectOfType(typeof(PartyBattleScene)) as PartyBattleScene;
        if (scene == null)
        {
            yield break;
        }

        // Text comes from token 1 and Position from token 2; the third argument is always 3f.
        scene.AddBattleEnemySpeak(Text, Position, 3f);
    }
}

public class BattleSpeakDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context)
    {
        return new BattleSpeakData { Text = context.GetToken(1), Position = context.GetTokenInt(2) };
    }
}
