/*
 * Parses token 1 as a SceneType name; Enum.Parse matches case-sensitively and throws when the
 * token is not a valid name.
 */
using UnityEngine;
using System;

public class MoveSceneDataFactory : CustomSpeakDataFactory
{
    public override CustomSpeakData CreateCustomSpeakData(Shared.DataManager.SpeakDataContext context)
    {
        SceneType sceneType = (SceneType)Enum.Parse(typeof(SceneType), context.GetToken(1));

        MoveSceneData data = new MoveSceneData();
        data.SceneType = sceneType;
        return data;
    }
}
