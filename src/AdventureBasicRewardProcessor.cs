/*
 * Hands the response and its index to the scene to apply to stats, then ends without waiting a
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using Shared;
using Shared.DataClass;
using UnityEngine;

public class AdventureBasicRewardProcessor : AdventureProcessor
{
    public Adventure.Response Response;
    public int ResponseIndex;

    public override IEnumerator Process()
    {
        Scene.ApplyResponseForStat(Response, ResponseIndex);
        yield break;
    }
}
