using System.Collections;

/// <summary>
/// Holds the queue for WaitTime seconds.
/// </summary>
public class AdventureWaitProcessor : AdventureProcessor
{
    public float WaitTime;

    public override IEnumerator Process()
    {
        yield return Wait(WaitTime);
    }
}
