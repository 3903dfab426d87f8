/*
 * Moves the object's local position, rotation and scale between the From and To keys and fades its
 * child widgets or one panel, with both driven by curves evaluated against elapsed time. Play or
 * PlayReverse starts a coroutine that waits StartDelay, then Init records the start time and marks
 * the tween started; from then on Update advances UpdateTween every frame until Finished.
 * TweenAnimation gives the ratio for the transform interpolation, and its last key time is the
 * loop length, while FadeAnimation gives alpha directly. Once time runs past the loop length,
 * LoopType decides whether to finish, restart, or play back toward the start.
 */
using System;
using System.Collections;
using UnityEngine;

public class EasyTweener : MonoBehaviour
{
    public enum TweenState
    {
        None,
        Start,
        Playing,
        End
    }

    public enum LoopStyle
    {
        None,
        Repeat,
        PingPong
    }

    [Serializable]
    public class KeyTransform
    {
        public Vector3 Position;
        public Vector3 Rotation;
        public Vector3 Scale;

        public void Set(Vector3 position, Vector3 rotation, Vector3 scale)
        {
            Position = position;
            Rotation = rotation;
            Scale = scale;
        }
    }

    public KeyTransform From = new KeyTransform();
    public KeyTransform To = new KeyTransform();

    public bool tweenPosition = true;
    public bool tweenRotation = true;
    public bool tweenScale = true;
    public bool TweenAlpha = true;

    public bool WaitForStartCall;
    public float StartDelay;

    public UIPanel AlphaControlPanel;

    /// <summary>
    /// The default fade curve is flat at 1, so alpha stays full.
    /// </summary>
    public AnimationCurve FadeAnimation = new AnimationCurve(new Keyframe(0f, 1f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));

    /// <summary>
    /// The default tween curve goes from 0 to 1 over one second.
    /// </summary>
    public AnimationCurve TweenAnimation = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

    public LoopStyle LoopType;

    protected UIWidget[] Targets;

    private float _elaspedTime;
    private float _startTime;

    /// <summary>
    /// The loop length is the time of the last TweenAnimation key; e.g. with keys at 0 and 1,
    /// setting 2 adds a key (2, 1), while setting 0.5 moves the last key to 0.5 and keeps its value
    /// and tangents.
    /// </summary>
    public float TotalLoopDuration
    {
        get { return TweenAnimation.keys[TweenAnimation.length - 1].time; }
        set
        {
            if (value > TotalLoopDuration)
            {
                TweenAnimation.AddKey(value, 1);
                return;
            }
            Keyframe lastKey = TweenAnimation.keys[TweenAnimation.length - 1];
            TweenAnimation.MoveKey(TweenAnimation.length - 1, new Keyframe(value, lastKey.value, lastKey.inTangent, lastKey.outTangent));
        }
    }

    public bool Started { get; private set; }
    public bool Finished { get; private set; }

    public Action<GameObject> OnFinished { get; set; }
    public TweenState CurrentState { get; private set; }

    private void Awake()
    {
        // Widgets are collected once here, so children added later are not faded.
        Targets = gameObject.GetComponentsInChildren<UIWidget>();

        // If the fade starts at zero, targets are hidden right away so they do not show at full
        // alpha during StartDelay.
        if (Mathf.Approximately(FadeAnimation.Evaluate(0f), 0f))
        {
            //multiple panels support
            if (AlphaControlPanel != null)
            {
                AlphaControlPanel.alpha = 0f;
            }
            else if (Targets != null)
            {
                foreach (UIWidget target in Targets)
                {
                    target.alpha = 0f;
                }
            }
        }
        CurrentState = TweenState.None;
    }

    private void Start()
    {
        // With WaitForStartCall set, nothing moves until Play or PlayReverse is called.
        if (!WaitForStartCall)
        {
            Play();
        }
    }

    private void Update()
    {
        UpdateTween();
    }

    public void Init()
    {
        // Anchors are disabled so they stop repositioning the object while it tweens.
        var anchors = gameObject.GetComponentsInChildren<UIAnchor>();
        if (anchors != null)
        {
            foreach (UIAnchor uiAnchor in anchors)
            {
                uiAnchor.enabled = false;
            }
        }

        // Based on Time.time, so the tween follows Time.timeScale.
        _startTime = Time.time;
        _elaspedTime = 0f;
        Finished = false;
        Started = true;
    }

    /// <summary>
    /// Leaves CurrentState and the current pose unchanged.
    /// </summary>
    public void Reset()
    {
        Finished = false;
        Started = false;
    }

    public void SetToStartTransform()
    {
        TweenTransform(0);
        // A tween in progress keeps its Playing state.
        if (CurrentState != TweenState.Playing)
        {
            CurrentState = TweenState.Start;
        }
    }

    public void SetToEndTransform()
    {
        TweenTransform(1);
        if (CurrentState != TweenState.Playing)
        {
            CurrentState = TweenState.End;
        }
    }

    public void UpdateTween()
    {
        if (!Started || Finished)
        {
            return;
        }
        float evaluatTime = 0f;
        _elaspedTime = Time.time - _startTime;

        if (_playDirection)
        {
            evaluatTime = _elaspedTime;
        }
        else
        {
            // Reverse play reads the curves backward; e.g. length 1 and elapsed 0.3 evaluates at
            // 0.7.
            evaluatTime = TotalLoopDuration - _elaspedTime;
        }

        CurrentState = TweenState.Playing;

        if (_elaspedTime > TotalLoopDuration)
        {
            if (LoopType == LoopStyle.None)
            {
                // OnFinished fires before the final pose is applied further down in this same
                // call.
                if (OnFinished != null)
                {
                    OnFinished(this.gameObject);
                }
                evaluatTime = _playDirection ? TotalLoopDuration : 0;
                CurrentState = _playDirection ? TweenState.End : TweenState.Start;
                Finished = true;
            }
            else if (LoopType == LoopStyle.Repeat)
            {
                // Repeat restarts at time 0 whatever the play direction.
                _startTime = Time.time;
                _elaspedTime = 0;
                evaluatTime = 0;
            }
            else if (LoopType == LoopStyle.PingPong)
            {
                if (TotalLoopDuration > 0)
                {
                    // PingPong plays backward between one and two lengths and restarts after that;
                    // e.g. length 1 and elapsed 1.4 evaluates at 0.6.
                    if (_elaspedTime > 2 * TotalLoopDuration)
                    {
                        _startTime = Time.time;
                        _elaspedTime = 0;
                        evaluatTime = 0;
                    }
                    else
                    {
                        evaluatTime = 2 * TotalLoopDuration - _elaspedTime;
                    }
                }
            }
        }

        float alphaValue = FadeAnimation.Evaluate(evaluatTime);
        TweenAlphaValue(alphaValue);

        TweenTransform(TweenAnimation.Evaluate(evaluatTime));
    }

    public void TweenAlphaValue(float elaspedRatio)
    {
        if (!TweenAlpha)
        {
            return;
        }
        //multiple panels support
        if (AlphaControlPanel != null)
        {
            AlphaControlPanel.alpha = elaspedRatio;
        }
        else if (Targets != null)
        {
            foreach (UIWidget target in Targets)
            {
                target.alpha = elaspedRatio;
            }
        }
    }

    public void TweenTransform(float elaspedRatio)
    {
        if (tweenPosition)
        {
            // The interpolation is not clamped, so curve values outside 0 to 1 overshoot From or
            // To.
            transform.localPosition = From.Position + elaspedRatio * (To.Position - From.Position);
        }
        if (tweenRotation)
        {
            // Slerp clamps its ratio to 0 to 1, so rotation never overshoots the way position and
            // scale can.
            transform.localRotation = Quaternion.Slerp(Quaternion.Euler(From.Rotation), Quaternion.Euler(To.Rotation), elaspedRatio);
        }
        if (tweenScale)
        {
            transform.localScale = From.Scale + elaspedRatio * (To.Scale - From.Scale);
        }
    }

    /// <summary>
    /// Clamps each key value to 0 to 1 and negative times to 0, keeping the tangents.
    /// </summary>
    public void ValidateCurve(AnimationCurve curve)
    {
        for (int i = 0; i < curve.length; i++)
        {
            Keyframe keyframe = curve.keys[i];
            float validateCurveValue = Mathf.Clamp01(keyframe.value);
            float time = keyframe.time < 0 ? 0 : keyframe.time;
            curve.MoveKey(i, new Keyframe(time, validateCurveValue, keyframe.inTangent, keyframe.outTangent));
        }
    }

    private bool _playDirection = true;

    public void Play()
    {
        _playDirection = true;
        // The direction is set before the delay coroutine starts, so UpdateTween reads it once
        // Init runs.
        StartCoroutine(StartSequence());
    }

    public void PlayReverse()
    {
        _playDirection = false;
        StartCoroutine(StartSequence());
    }

    IEnumerator StartSequence()
    {
        // Checks the delay timer once per frame and calls Init when it reports done.
        ClientNormalTimeManager timer = new ClientNormalTimeManager(this.StartDelay);

        while (timer.CheckProcessNotEnd())
        {
            yield return null;
        }

        Init();
    }

    public void Stop()
    {
        Finished = true;
    }

    public bool IsPlayingForward()
    {
        bool playingForward = true;
        // True only while the state is Playing and the direction is forward.
        return CurrentState == TweenState.Playing && _playDirection == playingForward;
    }

    public bool IsPlayingReverse()
    {
        bool playingForward = true;
        return CurrentState == TweenState.Playing && _playDirection != playingForward;
    }
}
