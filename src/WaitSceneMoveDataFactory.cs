/*
 * Builds a WaitSceneMoveData from token 1; an empty or null token makes it wait for any pending
 * scene move instead.
 */
using UnityEngine;

public class WaitSceneMoveDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        string targetSceneName = context.GetToken(1);

        WaitSceneMoveData data = new WaitSceneMoveData();
        data.TargetSceneName = targetSceneName;
        return data;
    }
}
