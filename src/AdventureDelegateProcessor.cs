using System;
using System.Collections;

/// <summary>
/// Runs OnAction once, Delay seconds after the step starts.
/// </summary>
public class AdventureDelegateProcessor : AdventureProcessor
{
    public float Delay;
    public Action OnAction;

    public override IEnumerator Process()
    {
        yield return Wait(Delay);

        if (OnAction != null)
            OnAction();
    }
}
