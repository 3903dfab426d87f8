/*
 * Holds shared timing values and ties the processor to a scene that runs its coroutines. Waiting
 * processors poll StopRequest to end early, and SetStopRequestEnable is the call that sets it.
 */
using UnityEngine;

public class BattleLogProcessor : CoroutineProcessor
{
    public const float TimeMessageShow = 0.50f;
    public const float TimeValueShow = 0.50f;
    public const float TimeWait = 0.30f;
    public const float TimeWaitShort = 0.1f;

    MonoBehaviour _scene = null;

    public MonoBehaviour Scene
    {
        get { return _scene; }
        set 
        { 
            _scene = value;
            // Setting the inherited MonoBehaviour as well is what lets subclasses call
            // MonoBehaviour.StartCoroutine on this scene.
            MonoBehaviour = value;
        }
    }

    public virtual bool RushCancelable
    {
        get { return true; }
    }

    public void SetStopRequestEnable()
    {
        StopRequest = true;
    }
}
