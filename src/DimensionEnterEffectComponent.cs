using UnityEngine;

/// <summary>
/// The dimension's enter effect (FX/Rz_LDim_ADV): the flight the player's avatar rides, its
/// camera and the names of its timeline. DimensionScene reads the timeline's state from the
/// camera animator and steers it with the Intro, Fly, Finish and Auto conditions.
/// The component plays the timeline's controller: Intro goes on to WaitingFly when Intro is set
/// (or, on Auto, after its clip), WaitingFly to Fly when Fly is set, Fly after its clip to
/// ToBattle when Finish is set or else to WaitingFinish, WaitingFinish to Fly when Finish is set,
/// and ToBattle after its clip to End.
/// </summary>
public class DimensionEnterEffectComponent : MonoBehaviour
{
    public Transform CharacterPosition;
    public Animator CameraAnimator;
    public GameObject LavelUpFxObject;

    /// <summary>
    /// Milliseconds between two rewards shown during the flight.
    /// </summary>
    public int RingInterval = 300;
    public float ClipLength = 1.0f;

    public string IntroStateName = "Base Layer.Intro";
    public string WaitingFlyStateName = "Base Layer.WaitingFly";
    public string FlyStateName = "Base Layer.Fly";
    public string WaitingFinishStateName = "Base Layer.WaitingFinish";
    public string ToBattleStateName = "Base Layer.ToBattle";
    public string EndStateName = "Base Layer.End";

    public string IntroCondition = "Intro";
    public string FlyCondition = "Fly";
    public string FinishCondition = "Finish";
    public string AutoCondition = "Auto";

    private string _stateName;
    private float _stateStartTime;

    public Animator[] GetAnimators()
    {
        return GetComponentsInChildren<Animator>(true);
    }

    void OnEnable()
    {
        PlayState(IntroStateName);
    }

    void Update()
    {
        if (CameraAnimator == null)
            return;

        var clipEnded = Time.time - _stateStartTime >= ClipLength;
        var finish = CameraAnimator.GetBool(FinishCondition);

        if (_stateName == IntroStateName)
        {
            if (CameraAnimator.GetBool(IntroCondition) || (CameraAnimator.GetBool(AutoCondition) && clipEnded))
                PlayState(WaitingFlyStateName);
        }
        else if (_stateName == WaitingFlyStateName)
        {
            if (CameraAnimator.GetBool(FlyCondition))
                PlayState(FlyStateName);
        }
        else if (_stateName == FlyStateName)
        {
            if (clipEnded)
                PlayState(finish ? ToBattleStateName : WaitingFinishStateName);
        }
        else if (_stateName == WaitingFinishStateName)
        {
            if (finish)
                PlayState(FlyStateName);
        }
        else if (_stateName == ToBattleStateName)
        {
            if (clipEnded)
                PlayState(EndStateName);
        }
    }

    private void PlayState(string stateName)
    {
        _stateName = stateName;
        _stateStartTime = Time.time;
        if (CameraAnimator != null)
            CameraAnimator.Play(stateName);
    }
}
