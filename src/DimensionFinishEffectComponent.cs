using UnityEngine;

/// <summary>
/// The dimension's finish effect (FX/Rz_LDimAfter): the cleared dimension with the avatar in
/// it. Its timeline runs Loop, Act and Clear, one clip each, from the moment it is shown;
/// DimensionScene reads the state from the camera animator.
/// </summary>
public class DimensionFinishEffectComponent : MonoBehaviour
{
    public Transform CharacterPosition;
    public Animator CameraAnimator;
    public GameObject LavelUpFxObject;
    public float ClipLength = 1.0f;

    public string LoopStateName = "Base Layer.Loop";
    public string ActStateName = "Base Layer.Act";
    public string ClearStateName = "Base Layer.Clear";

    private string _stateName;
    private float _stateStartTime;

    void OnEnable()
    {
        PlayState(LoopStateName);
    }

    void Update()
    {
        if (Time.time - _stateStartTime < ClipLength)
            return;

        if (_stateName == LoopStateName)
            PlayState(ActStateName);
        else if (_stateName == ActStateName)
            PlayState(ClearStateName);
    }

    private void PlayState(string stateName)
    {
        _stateName = stateName;
        _stateStartTime = Time.time;
        if (CameraAnimator != null)
            CameraAnimator.Play(stateName);
    }
}
