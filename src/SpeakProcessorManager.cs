/*
 * Runs a cutscene dialogue window: it queues SpeakProcessor steps, types text out one character at
 * a time, shakes portraits and the background, captures the contents cameras into a still texture,
 * and spawns FX prefabs. Update starts only the head of the processor queue, and each processor's
 * end triggers a manual capture when manual rendering is on. SetSpeakText hands a line to the
 * typing coroutine through the _speakText field, so StartUpdateSpeakTextCoroutine must run first.
 * Loaded FX prefabs and live FX instances sit in two dictionaries that ClearFx empties.
 * StopAllProcessors stops every coroutine, empties the queue and resets the touch handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared.DataClass;
using UnityEngine;

/// <summary>
/// A single component holds the scene references and all the dialogue, camera and FX state, so
/// every coroutine here stops together when StopAllCoroutines runs.
/// </summary>
public class SpeakProcessorManager : MonoBehaviour
{
    public const int BackgroundImageExpandSize = 100;

    public GameObject SpeakPanel;
    public GameObject SpeakTextPanel;
    public GameObject SpeakDialogPanel;

    // 동영상도 찍어야 되는 카메라
    public CutSceneCameraInfo[] ContentsCameraInfo;
    // FX를 뒤에서 보여줘야 하는 카메라
    public CutSceneCameraInfo FxBehindCameraInfo;
    // FX를 앞에서 보여줘야 하는 카메라
    public CutSceneCameraInfo FxFrontCameraInfo;

    // 수동 렌더링용 카메라
    public Camera ManualContentsCamera;

    public GameObject BackgroundPanel;
    public GameObject BackgroundImageBackground;
    /// <summary>
    /// ShowDialogPanel enables this sprite and HideInstance disables it, so it appears and
    /// disappears together with the dialog panel.
    /// </summary>
    public UISprite BackgroundSprite;
    public UILabel SpeakNameLabel;

    public UILabel SpeakTextLabel;
    public GameObject SpeakNextPanel;
    public GameObject SkipSpeakButton;
    public GameObject CloseButton;
    public GameObject NextButton;
    public GameObject AutoProgressingIcon;
    public GameObject ReplayMarkPanel;

    public GameObject SpeakSelectPanel;
    /// <summary>
    /// OnClickSelectableLabel pairs these highlights with SelectableLabel by array index, so entry
    /// i here belongs to label i there.
    /// </summary>
    public GameObject[] SelectHighlight;
    public UILabel[] SelectableLabel;
    public Color LabelSelectedColor;
    public Color LabelDisabledColor;

    // Fx 붙는 위치
    public Transform FxPositionLeftBehind;
    /// <summary>
    /// These transforms form front and behind pairs for left, mid, right and global. InitFx chooses
    /// one pair from the FX data's Position and the orientation argument.
    /// </summary>
    public Transform FxPositionLeftFront;
    public Transform FxPositionMidBehind;
    public Transform FxPositionMidFront;
    public Transform FxPositionRightBehind;
    public Transform FxPositionRightFront;
    public Transform FxPositionGlobalBehind;
    public Transform FxPositionGlobalFront;

    /// <summary>
    /// This object is the target of the background shakes unless a manual render texture exists; in
    /// that case the captured texture is shaken instead.
    /// </summary>
    public GameObject BackgroundImageObject { get; set; }

    /// <summary>
    /// This flag is the loop condition of every endless background shake coroutine.
    /// ShakeBackground(false) clears it and so does HideInstance, and each running loop then puts
    /// its object back on its next frame.
    /// </summary>
    private bool BackgroundEndlessShakeFlag = false;

    /// <summary>
    /// SetSpeakText writes this field and the typing coroutine reads it and sets it back to null. A
    /// new non-empty value that arrives while a line is still typing cuts short the per-character
    /// waits of the current line.
    /// </summary>
    private string _speakText;
    /// <summary>
    /// SkipSpeakText sets this flag. The coroutine clears it at the start of each new line, so a
    /// skip requested while no line is typing has no effect on the next one.
    /// </summary>
    private bool _skipSpeakText;
    private bool _isTextSpeaking;

    private System.Action _onTouchWholeScreen;
    private System.Action _onHoldWholeScreen;
    /// <summary>
    /// This guard lets StartUpdateSpeakTextCoroutine launch only one typing coroutine. Only
    /// StopAllProcessors clears it.
    /// </summary>
    private bool _speakTextCoroutineStarted;

    private System.Action _onSkipButton;
    private System.Action _onCloseButton;
    private System.Action _onNextButton;

    /// <summary>
    /// HideInstance re-applies this value instead of hiding the replay mark, so the mark stays
    /// visible across hides until ShowReplayMark(false) is called.
    /// </summary>
    private bool _showReplayMark;
    /// <summary>
    /// A running suffix that makes each FX instance key different. Only ClearFx with cleanup set
    /// resets it to zero.
    /// </summary>
    private int _fxObjectCount;
    /// <summary>
    /// While this is true, the end of each speak processor triggers a fresh capture into
    /// _manualRenderTexture.
    /// </summary>
    private bool _isManualRendering;
    private UITexture _manualRenderTexture;
    private UITexture _manualRenderBackground;

    /// <summary>
    /// These are the portrait slots. AddSpeakData restores their flip and shade, HideInstance
    /// clears them, and the lookups and shakes find them by Position flag bits.
    /// </summary>
    public List<SpeakPortraitData> SpeakPortraitDatas = new List<SpeakPortraitData>();

    /// <summary>
    /// The processors run as a FIFO queue. Only the head entry is started, and it is removed once
    /// it reports End.
    /// </summary>
    private readonly List<SpeakProcessor> _speakProcessorList = new List<SpeakProcessor>();
    /// <summary>
    /// Loaded FX prefabs keyed by FX name. A null value left by a failed load causes the next
    /// request for that name to load it again.
    /// </summary>
    private readonly Dictionary<string, GameObject> _fxResourceDic = new Dictionary<string, GameObject>();
    /// <summary>
    /// Live FX instances keyed by command tag, FX name and counter. TryGetFxObjects searches these
    /// keys by substring, so the tag layout matters.
    /// </summary>
    private readonly Dictionary<string, GameObject> _fxObjectDic = new Dictionary<string, GameObject>();

    /// <summary>
    /// CreateSpeakContext copies this delegate into every context it builds.
    /// </summary>
    public Func<bool> OnHoldSpeak { get; set; }

    private void Awake()
    {
        // The manual camera stays disabled and is switched on only for the moment of each capture
        // in RenderManualContentsCameraCoroutine.
        UIHelper.EnableGameObject(ManualContentsCamera, false);
    }

    public void Start()
    {
        // Start calls HideInstance, so the panels begin hidden without stopping voice audio,
        // unlike a call to Hide.
        HideInstance();

        // The flag is static, so only the first instance records the label's scale as the default.
        // Later instances reuse that value; if no instance records one, the default stays at 26,
        // 26, 1.
        if (SpeakTextLabel.transform != null && !_defaultFontSizeSaved)
        {
            _defaultFontSize = SpeakTextLabel.transform.localScale;
            _defaultFontSizeSaved = true;
        }
        RestoreTextSize();

        SetCameraLayers();
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// Copies each serialized CullingMask onto its camera and skips missing entries or cameras. It
    /// runs in Start and again each time the typing coroutine is started.
    /// </summary>
    public void SetCameraLayers()
    {
        if (ContentsCameraInfo != null)
            foreach (var info in ContentsCameraInfo)
            {
                if (info == null)
                    continue;
                if (info.Camera == null)
                    continue;
                info.Camera.cullingMask = info.CullingMask;
            }
        if (FxBehindCameraInfo != null && FxBehindCameraInfo.Camera != null)
            FxBehindCameraInfo.Camera.cullingMask = FxBehindCameraInfo.CullingMask;
        if (FxFrontCameraInfo != null && FxFrontCameraInfo.Camera != null)
            FxFrontCameraInfo.Camera.cullingMask = FxFrontCameraInfo.CullingMask;
    }

    /// <summary>
    /// SpeakContext 생성
    /// </summary>
    /// <returns>SpeakContext</returns>
    public SpeakContext CreateSpeakContext()
    {
        // If the avatar has no character data, the context gets a card id of 0 instead of failing.
        var avatarIndex = PersistentScene.Static.AccountInfo.AvatarIndex;
        var data = PersistentScene.Static.CharacterDataManager.GetCharacterData(avatarIndex);
        var avatarCardId = data != null ? data.CardId : 0;
        return new SpeakContext
        {
            AvatarIndex = avatarIndex,
            AvatarCardId = avatarCardId,
            OnHoldSpeak = OnHoldSpeak
        };
    }

    /// <summary>
    /// 대화창 텍스트 메세지 처리를 시작한다.
    /// 이 코루틴은 동시에 두개가 돌 수 없다.
    /// 대화창 초기화 함수 호출 전에 이 함수를 호출해줄 것
    /// </summary>
    public void StartUpdateSpeakTextCoroutine()
    {
        // A second call does nothing until StopAllProcessors resets the flag, so two typing
        // coroutines never run at once.
        if (_speakTextCoroutineStarted)
            return;

        SetCameraLayers();

        _speakTextCoroutineStarted = true;
        StartCoroutine(UpdateSpeakTextCoroutine());
    }

    /// <summary>
    /// 재시작 또는 강제 스킵시 적용되야 되는 코드
    /// </summary>
    public void StopAllProcessors(bool hide = true)
    {
        // Both flags are reset before StopAllCoroutines because that call ends the typing
        // coroutine without letting it clear _isTextSpeaking itself.
        _speakTextCoroutineStarted = false;
        _isTextSpeaking = false;

        // This also ends any portrait or background shake, FX instantiation or capture coroutine
        // that is still running on this component.
        StopAllCoroutines();

        ClearSpeakData();

        if (hide)
            Hide();

        UnregisterWholeScreenTouchHandler();
        // The whole-screen click handler is switched back on after unregistering, so the next
        // registration starts from an enabled state.
        EnableWholeScreenTouchHand(true);
    }

    public void Update()
    {
        // Each frame the head of the queue is started once and then checked for End. Finished
        // heads are removed and the loop moves on, so several processors that end at once all
        // drain in the same frame. Any processor that is still running stops the loop.
        while (_speakProcessorList.Count > 0)
        {
            var speak = _speakProcessorList[0];
            if (speak.Started == false)
            {
                // The capture hook is attached before Start, so an end raised during Start itself
                // still triggers the capture.
                speak.OnEnd += RenderManualContentsCamera;
                speak.Start();
            }

            if (speak.End == false)
                break;

            _speakProcessorList.RemoveAt(0);
        }
    }

    public void AddSpeakData(SpeakData[] speakDatas, SpeakProcessor.EndDelegate onEnd = null)
    {
        // A null or empty array invokes onEnd at once, so callers still get their completion
        // callback even when there is nothing to show.
        if (speakDatas == null || speakDatas.Length <= 0)
        {
            if (onEnd != null)
                onEnd();
            return;
        }

        for (int i = 0; i < speakDatas.Length; ++i)
        {
            var speakData = speakDatas[i];

            // 대화가 끝날 때 처리할 이벤트가 있다면,
            // 마지막 스피크 프로세서에 이벤트를 등록한다.
            // NOTE: 초상화 스피크 프로세서가 마지막에 있다고 가정한다.
            var isLast = (i == speakDatas.Length - 1);
            // Only the last processor of this batch carries onEnd, so the callback fires once,
            // after the whole batch.
            var speakProcessor = new SpeakProcessor(this, speakData, isLast ? onEnd : null);

            _speakProcessorList.Add(speakProcessor);
        }

        // 초상화 상태 복원
        foreach (var portraitData in SpeakPortraitDatas)
        {
            // Every non-empty batch resets each portrait's flip and shade, and this happens even
            // while processors from an earlier batch are still queued.
            portraitData.RestoreFlip();
            portraitData.Shade(1, 1);
        }
    }

    public void ClearSpeakData()
    {
        // Drops every queued processor, including one that is running, without telling it to end.
        _speakProcessorList.Clear();
    }

    public void Hide(bool destroyBackground = true)
    {
        // Hide also stops the voice. HideInstance, which Start uses, leaves audio alone.
        HideInstance(destroyBackground);
        PersistentScene.Static.AudioManager.StopVoice();
    }

    public void HideInstance(bool destroyBackground = true)
    {
        foreach (var portraitData in SpeakPortraitDatas)
            portraitData.Clear();

        UIHelper.EnableGameObject(SpeakPanel, false);
        UIHelper.EnableGameObject(SpeakDialogPanel, false);

        UIHelper.EnableGameObject(BackgroundImageBackground, false);
        UIHelper.EnableGameObject(BackgroundSprite, false);

        UIHelper.EnableGameObject(SkipSpeakButton, false);
        // The replay mark follows _showReplayMark instead of being hidden with the rest.
        UIHelper.EnableGameObject(ReplayMarkPanel, _showReplayMark);
        UIHelper.EnableGameObject(CloseButton, false);
        UIHelper.EnableGameObject(NextButton, false);

        SenarioPopupSpeakData.DestroySenarioPopup(this);

        // Passing false keeps the background image, so a later scene can reuse it while the rest
        // of the window is torn down.
        if (destroyBackground)
            BackgroundImageSpeakData.DestroyBackgroundImage(this);

        // Clearing the flag lets each endless shake loop exit on its next frame and restore its
        // object's position.
        BackgroundEndlessShakeFlag = false;

        // This removes the grayscale effect from the contents and FX cameras.
        // SetManualContentsRenderingGray manages the one on the manual camera.
        DestroyCutSceneCameraComponent<CameraGrayScaleFx>();

        // Passing true also unloads the cached prefabs and resets the instance counter.
        ClearFx(true);
    }

    /// <summary>
    /// Example: "Hi &lt;username/&gt;;Bye;" becomes "Hi &lt;username/&gt;\nBye\n", then the
    /// nickname goes in, and TrimEnd removes the trailing newline, giving "Hi Nick\nBye". A null or
    /// empty input is returned unchanged.
    /// </summary>
    public string ConvertText(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            // ;를 \n 문자로 변경해 준다
            text = text.Replace(';', '\n');

            // 유저네임 변경 태그 처리
            text = text.Replace("<username/>", PersistentScene.Static.AccountInfo.NickName);

            // 문장 끝에 남아 있는 잉여 개행문자 처리
            text = text.TrimEnd(';', '\n', '\r');
        }
        return text;
    }

    public void ShowSkipButton(System.Action onSkipButton)
    {
        UIHelper.EnableGameObject(SkipSpeakButton, true);
        // The callback is stored after the handler is registered. Hiding the button does not clear
        // the callback, which is why IsSkipButtonOn checks visibility as well.
        UIHelper.RegisterUIButtonHandler(SkipSpeakButton, gameObject, OnClickSkipButton, true);
        _onSkipButton = onSkipButton;
    }
    public void OnClickSkipButton()
    {
        if (_onSkipButton != null)
            _onSkipButton();
    }

    public void HideSkipButton()
    {
        UIHelper.EnableGameObject(SkipSpeakButton, false);
    }

    public void ShowReplayMark(bool show)
    {
        // The value is stored so that later HideInstance calls keep the mark in the same state.
        _showReplayMark = show;
        UIHelper.EnableGameObject(ReplayMarkPanel, _showReplayMark);
    }

    public void ShowCloseButton(System.Action onCloseButton)
    {
        UIHelper.EnableGameObject(CloseButton, true);
        UIHelper.RegisterUIButtonHandler(CloseButton, gameObject, OnClickCloseButton, true);
        _onCloseButton = onCloseButton;
    }
    public void OnClickCloseButton()
    {
        if (_onCloseButton != null)
            _onCloseButton();
    }

    public void HideCloseButton()
    {
        UIHelper.EnableGameObject(CloseButton, false);
    }

    public void ShowNextButton(System.Action onNextButton)
    {
        UIHelper.EnableGameObject(NextButton, true);
        UIHelper.RegisterUIButtonHandler(NextButton, gameObject, OnClickNextButton, true);
        _onNextButton = onNextButton;
    }
    public void OnClickNextButton()
    {
        if (_onNextButton != null)
            _onNextButton();
    }
    public void HideNextButton()
    {
        UIHelper.EnableGameObject(NextButton, false);
    }

    public void ShowDialogPanel()
    {
        // The label is cleared before the panels are shown, so the previous line never flashes up
        // before typing starts.
        UIHelper.SetUiLabelText(SpeakTextLabel, string.Empty);
        UIHelper.EnableGameObject(BackgroundSprite, true);
        UIHelper.EnableGameObject(SpeakDialogPanel, true);
        UIHelper.EnableGameObject(SpeakPanel, true);
    }

    private void UpdateAutoProgressingLabel()
    {
        if (AutoProgressingIcon == null)
            return;

        var autoEnabled = PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled();
        // The icon is toggled only when its visibility differs from the auto setting, which avoids
        // calling EnableGameObject every frame.
        var currentVisible = UIHelper.IsUiWidgetVisible(AutoProgressingIcon.gameObject);

        if (autoEnabled != currentVisible)
            UIHelper.EnableGameObject(AutoProgressingIcon, autoEnabled);

        // The icon turns at 400 degrees per second clockwise about the z axis; at 60 frames per
        // second that is about 6.7 degrees each frame.
        if (autoEnabled && AutoProgressingIcon)
            AutoProgressingIcon.transform.Rotate(Vector3.forward, -Time.deltaTime * 400);
    }

    /// <summary>
    /// This coroutine runs forever. Each frame it checks _speakText, and when a line is present it
    /// types it out and then goes back to idling.
    /// </summary>
    private IEnumerator UpdateSpeakTextCoroutine()
    {
        while (true)
        {
            if (!string.IsNullOrEmpty(_speakText))
            {
                var currentSpeakText = _speakText;
                _speakText = null;
                _skipSpeakText = false;
                _isTextSpeaking = true;

                // The condition becomes true as soon as a new line is queued, so the current
                // line's character waits end early.
                var exitCondition = (Func<bool>)(() => !string.IsNullOrEmpty(_speakText));

                ShowDialogPanel();
                UIHelper.EnableGameObject(SpeakNextPanel, false);
                string remainingText = ConvertText(currentSpeakText);
                // Counts the newlines still ahead. Padding each partial display with that many
                // newlines keeps the typed text at the full text's line count. For "A\nB\nC", the
                // first frame shows "A" followed by two newlines.
                int lineEnterWeight = remainingText.Count(letterValue => letterValue == '\n');
                string spokenText = string.Empty;

                ClientNormalTimeManager textSpeakTimeManager = new ClientNormalTimeManager();
                for (int i = 0; i < remainingText.Length; ++i)
                {
                    var convertedText = remainingText[i];
                    if (_skipSpeakText)
                        break;

                    if (convertedText == '\n')
                        --lineEnterWeight;

                    spokenText += convertedText;
                    // A bracketed run is copied whole up to and including the closing bracket, so
                    // it never appears half-typed. If there is no closing bracket, the '[' is
                    // shown on its own.
                    if (convertedText == '[')
                    {
                        var nextIndex = remainingText.IndexOf(']', i + 1);
                        if (nextIndex > 0)
                        {
                            // Example: with '[' at index 4 and ']' at index 9, Substring(5, 5)
                            // appends indexes 5 to 9 and i jumps to 9.
                            spokenText += remainingText.Substring(i + 1, nextIndex - i);
                            i = nextIndex;
                        }
                    }
                    var displayText = spokenText;
                    if (lineEnterWeight > 0) //개행문자 패딩 추가
                    {
                        for (int padingCount = 0; padingCount < lineEnterWeight; ++padingCount)
                            displayText = displayText + System.Environment.NewLine;
                    }
                    UIHelper.SetUiLabelText(SpeakTextLabel, displayText);

                    // 텍스트 출력 시간은 OptionData에 따르나, 오토 진행시 조금 빨라짐
                    // 텍스트 출력 속도가 0이면 OptionData의 Default값 적용
                    int speakTextSpeed = OptionScene.OptionData.SpeakTextSpeed;
                    speakTextSpeed = (speakTextSpeed > 0) ? speakTextSpeed : OptionData.DefaultOptionData().SpeakTextSpeed;
                    // Auto mode types 1.3 times faster, truncated to an int. A speed of 30 becomes
                    // 39, which gives 1000/39 = 25 ms per character instead of 33 ms.
                    speakTextSpeed = PersistentScene.Static.SceneMoveManager.GetAutoProcessEnabled() ? (int)(speakTextSpeed * 1.3f) : speakTextSpeed;
                    // The clamp to at least 1 keeps the division below from dividing by zero when
                    // both the option value and the default are zero or negative.
                    speakTextSpeed = Mathf.Max(speakTextSpeed, 1);
                    textSpeakTimeManager.SetEndTimeMs((1000 / speakTextSpeed), true);

                    // Each character waits its time slice, updating the auto icon every frame. A
                    // skip or a new line breaks the wait early.
                    while (textSpeakTimeManager.CheckProcessNotEnd())
                    {
                        UpdateAutoProgressingLabel();
                        yield return null;

                        // After a skip, the outer loop stops at its next character. After a new
                        // line arrives, the rest of the current line keeps appearing one character
                        // per frame before the new line begins.
                        if (exitCondition() || _skipSpeakText)
                            break;
                    }
                }
                _isTextSpeaking = false;

                UIHelper.EnableGameObject(SpeakNextPanel, true);
                // The full converted text replaces the padded partial text, so a skipped line
                // still ends fully shown, together with the next indicator.
                UIHelper.SetUiLabelText(SpeakTextLabel, remainingText);
            }

            UpdateAutoProgressingLabel();
            yield return null;
        }
    }

    public void SetSpeakerName(string speakerName)
    {
        UIHelper.SetUiLabelText(SpeakNameLabel, speakerName);
    }

    public void SetSpeakText(string text)
    {
        // The coroutine ignores null or empty text, so passing either does not start or interrupt
        // a line.
        _speakText = text;
    }

    public void SkipSpeakText()
    {
        _skipSpeakText = true;
    }

    public bool IsTextSpeaking()
    {
        return _isTextSpeaking;
    }

    /// <summary>
    /// These are shared by every instance; the first Start to record a scale sets the default for
    /// all of them.
    /// </summary>
    private static Vector3 _defaultFontSize = new Vector3(26, 26, 1);
    private static bool _defaultFontSizeSaved = false;
        
    public void ChangeTextSize(int size)
    {
        UIHelper.SetUiLabelSize(SpeakTextLabel, size);
    }

    /// <summary>
    /// Restores the label to the scale that Start recorded, not to a stored font size.
    /// </summary>
    public void RestoreTextSize()
    {
        UIHelper.SetUiLabelSize(SpeakTextLabel, _defaultFontSize);
    }

    /// <summary>
    /// Returns the first portrait in list order whose Position shares any bit with the argument.
    /// With several bits set, only one portrait is returned; null means no portrait matched.
    /// </summary>
    public SpeakPortraitData GetSinglePortrait(SpeakPositionFlag position)
    {
        foreach (var portraitData in SpeakPortraitDatas)
        {
            if ((portraitData.Position & position) != 0)
                return portraitData;
        }

        return null;
    }

    public void ShakePortrait(SpeakPositionFlag position, float maxAmplitude, float duration)
    {
        // All is handled without the bit test, so every portrait shakes whatever its Position.
        if (position == SpeakPositionFlag.All)
        {
            foreach (var portraitData in SpeakPortraitDatas)
                StartCoroutine(ShakePortraitCoroutine(portraitData, maxAmplitude, duration));
        }
        else
        {
            foreach (var portraitData in SpeakPortraitDatas)
            {
                if ((portraitData.Position & position) != 0)
                    StartCoroutine(ShakePortraitCoroutine(portraitData, maxAmplitude, duration));
            }
        }
    }

    /// <summary>
    /// Moves the portrait along x in 0.03 s steps. In even steps it moves from 0 to +A, then it
    /// jumps to -A and returns to 0 in odd steps, while A shrinks linearly to zero over the
    /// duration.
    /// </summary>
    private IEnumerator ShakePortraitCoroutine(SpeakPortraitData portraitData, float maxAmplitude, float duration)
    {
        const float fixedTermSec = 0.03f;
        Vector3 originalPosition = portraitData.GetPosition();

        float startTime = Time.time;
        float endTime = startTime + duration;

        while (Time.time < endTime)
        {
            float elapsedTime = Time.time - startTime;
            float remainTime = endTime - Time.time;
            // Example: duration 0.5 s and amplitude 10 at t = 0.045 s gives shakeCount 1,
            // moveRatio 0.5 and remainRatio 0.91, so the offset is -4.55. A zero duration never
            // enters the loop, so there is no division by zero.
            float remainRatio = remainTime / duration;

            int shakeCount = (int)(elapsedTime / fixedTermSec);
            float moveRatio = (elapsedTime - shakeCount * fixedTermSec) / fixedTermSec;

            int direction = 1;
            if (shakeCount % 2 != 0)
            {
                direction = -1;
                moveRatio = 1 - moveRatio;
            }

            float amplitude = maxAmplitude * remainRatio * moveRatio;
            Vector3 offset = new Vector3(amplitude * direction, 0, 0); // 물론 좌우로만 흔든다

            portraitData.SetPosition(originalPosition + offset);
            yield return null;
        }

        // The position captured at the start is restored once time runs out. A coroutine stopped
        // early never reaches this restore.
        portraitData.SetPosition(originalPosition);
    }

    public void EnableBackgroundImageBorder(bool enable)
    {
        UIHelper.EnableGameObject(BackgroundImageBackground, enable);
    }

    /// <summary>
    /// Makes the amplitude positive and caps it. For example, -120 becomes 120 and is then limited
    /// to 88.9.
    /// </summary>
    private static float ConstrainBackgroundShakeAmplitude(float maxAmplitude)
    {
        if (maxAmplitude < 0)
            maxAmplitude *= -1;

        if (maxAmplitude > 88.9f)
            maxAmplitude = 88.9f;

        return maxAmplitude;
    }

    /// <summary>
    /// Both duration arguments are in milliseconds, and zero or negative values fall back to 0.4 s.
    /// For example, 250 and 0 give a 0.25 s full shake followed by a 0.4 s decay.
    /// </summary>
    public void ShakeBackground(float maxAmplitude, int duration, int decayDuration)
    {
        var shakeObject = BackgroundImageObject;

        // When manual rendering is on, the background shows through the captured texture, so that
        // texture is the object shaken.
        if (_manualRenderTexture != null)
        {
            // 배경도 수동 렌더링을 하고 있는 상태
            shakeObject = _manualRenderTexture.gameObject;
        }

        if (shakeObject == null)
            return;

        maxAmplitude = ConstrainBackgroundShakeAmplitude(maxAmplitude);
        var shakeDuration = 0.4f;
        if (duration > 0)
            shakeDuration = (float)duration / 1000;

        var decayRatio = 0.4f;
        if (decayDuration > 0)
            decayRatio = (float)decayDuration / 1000;

        StartCoroutine(ShakeBackgroundCoroutine(shakeObject, maxAmplitude, shakeDuration, decayRatio));
    }
    
    /// <summary>
    /// The shake has two phases: first a full-amplitude triangle wave for the duration, then a
    /// fading wave for decayDuration. The object's starting localPosition is restored at the end.
    /// </summary>
    private static IEnumerator ShakeBackgroundCoroutine(GameObject shakeObject, float maxAmplitude, float duration, float decayDuration)
    {
        const float fixedTermSec = 0.03f;
        Vector3 originalPosition = shakeObject.transform.localPosition;

        float startTime = Time.time;
        float endTime = startTime + duration;

        while (Time.time < endTime)
        {
            float elapsedTime = Time.time - startTime;

            int shakeCount = (int)(elapsedTime / fixedTermSec);
            float moveRatio = (elapsedTime - shakeCount * fixedTermSec) / fixedTermSec;

            int direction = 1;
            if (shakeCount % 2 != 0)
            {
                direction = -1;
                moveRatio = 1 - moveRatio;
            }

            Vector3 offset = new Vector3(maxAmplitude * direction * moveRatio, 0, 0); // 물론 좌우로만 흔든다

            shakeObject.transform.localPosition = originalPosition + offset;
            yield return null;
        }

        // A decay time of zero or less skips the fading phase and puts the object straight back.
        if (decayDuration <= 0)
        {
            // decay 파라미터가 죽어 있다면 원위치로
            shakeObject.transform.localPosition = originalPosition;
            yield break;
        }

        startTime = Time.time;
        endTime = startTime + decayDuration;

        while (Time.time < endTime)
        {
            float elapsedTime = Time.time - startTime;
            float remainTime = endTime - Time.time;
            // Dividing by three times the decay time makes the ratio start at one third. With a
            // 0.4 s decay it is 0.4/1.2 = 0.33 at the phase switch, so the amplitude drops right
            // away and then falls to zero.
            float remainRatio = remainTime / (decayDuration * 3); // 임의로 3배수로 domino 효과처럼 작용하게 한다

            int shakeCount = (int)(elapsedTime / fixedTermSec);
            float moveRatio = (elapsedTime - shakeCount * fixedTermSec) / fixedTermSec;

            int direction = 1;
            if (shakeCount % 2 != 0)
            {
                direction = -1;
                moveRatio = 1 - moveRatio;
            }

            Vector3 offset = new Vector3(maxAmplitude * direction * moveRatio * remainRatio, 0, 0); // 물론 좌우로만 흔든다

            shakeObject.transform.localPosition = originalPosition + offset;
            yield return null;
        }

        shakeObject.transform.localPosition = originalPosition;
    }

    /// <summary>
    /// Each call with true starts another endless coroutine, and all of them share the flag, so a
    /// single false call stops them all.
    /// </summary>
    public void ShakeBackground(bool enable, float maxAmplitude = 0)
    {
        BackgroundEndlessShakeFlag = enable;
        if (!enable)
            return;

        maxAmplitude = ConstrainBackgroundShakeAmplitude(maxAmplitude);
        StartCoroutine(ShakeBackgroundEndlessCoroutine(maxAmplitude));
    }

    private IEnumerator ShakeBackgroundEndlessCoroutine(float maxAmplitude)
    {
        // The target is resolved when the coroutine starts, so a manual render texture created
        // later does not change which object shakes.
        var shakeObject = BackgroundImageObject;
        if (_manualRenderTexture != null)
        {
            // 배경도 수동 렌더링을 하고 있는 상태
            shakeObject = _manualRenderTexture.gameObject;
        }

        if (shakeObject == null)
            yield break;

        const float fixedTermSec = 0.03f;
        Vector3 originalPosition = shakeObject.transform.localPosition;
        float startTime = Time.time;

        // The wave has full amplitude and no decay. It runs until the flag clears, then the
        // starting position is restored.
        while (BackgroundEndlessShakeFlag)
        {
            float elapsedTime = Time.time - startTime;

            int shakeCount = (int)(elapsedTime / fixedTermSec);
            float moveRatio = (elapsedTime - shakeCount * fixedTermSec) / fixedTermSec;

            int direction = 1;
            if (shakeCount % 2 != 0)
            {
                direction = -1;
                moveRatio = 1 - moveRatio;
            }

            Vector3 offset = new Vector3(maxAmplitude * direction * moveRatio, 0, 0); // 물론 좌우로만 흔든다

            shakeObject.transform.localPosition = originalPosition + offset;
            yield return null;
        }

        shakeObject.transform.localPosition = originalPosition;
    }

    /// <summary>
    /// Adds or removes the grayscale component on the manual camera only. Asking for the state that
    /// is already in place does nothing.
    /// </summary>
    public void SetManualContentsRenderingGray(bool enable)
    {
        if (ManualContentsCamera == null)
            return;

        var grayScaleFx = ManualContentsCamera.GetComponent<CameraGrayScaleFx>();
        
        if (grayScaleFx == null)
        {
            if(enable)
                grayScaleFx = ManualContentsCamera.gameObject.AddComponent<CameraGrayScaleFx>();
        }
        else
        {
            if(enable == false)
                Destroy(grayScaleFx);
        }
    }

    /// <summary>
    /// Builds two UI quads under the dialog panel. The first holds the capture: it is scaled to the
    /// UI root size and has no texture until the first capture. The second is a black backing
    /// placed further back on z. Setting the world position afterwards centres both quads at world
    /// x and y zero while keeping their local depth.
    /// </summary>
    public void StartManualContentsRendering()
    {
        if (ManualContentsCamera == null)
            return;

        var manualRenderingObject = new GameObject("ManualRenderTexture");
        {
            manualRenderingObject.transform.parent = SpeakDialogPanel.transform;
            manualRenderingObject.layer = SpeakDialogPanel.layer;

            manualRenderingObject.transform.localPosition = new Vector3(0, 0, 0.9f);
            manualRenderingObject.transform.position = new Vector3(0, 0, manualRenderingObject.transform.position.z);
            manualRenderingObject.transform.localScale = new Vector3(PersistentScene.Static.UiRootScreenWidth, PersistentScene.Static.UiRootScreenHeight, 1);

            _manualRenderTexture = manualRenderingObject.AddComponent<UITexture>();
        }

        var backgroundObject = new GameObject("ManualRenderBackground");
        {
            backgroundObject.transform.parent = SpeakDialogPanel.transform;
            backgroundObject.layer = SpeakDialogPanel.layer;

            backgroundObject.transform.localPosition = new Vector3(0, 0, 0.95f);
            backgroundObject.transform.position = new Vector3(0, 0, backgroundObject.transform.position.z);
            // The backing is 100 units wider on each side. With a 1280-wide root, for example, it
            // is 1480 wide.
            backgroundObject.transform.localScale = new Vector3(PersistentScene.Static.UiRootScreenWidth + (100 * 2), PersistentScene.Static.UiRootScreenHeight, 1);

            _manualRenderBackground = backgroundObject.AddComponent<UITexture>();
            _manualRenderBackground.mainTexture = Texture2D.blackTexture;
        }

        UIHelper.EnableGameObject(_manualRenderTexture, true);
        UIHelper.EnableGameObject(_manualRenderBackground, true);

        // From now on each processor end triggers RenderManualContentsCamera. Nothing is captured
        // before the first processor ends.
        _isManualRendering = true;
    }

    public void EndManualContentsRendering()
    {
        _isManualRendering = false;

        // Each capture turns the contents cameras off, so they are switched back on here before
        // the captured quads are removed.
        var contentsCameras = GetContentsCameras();
        foreach (var camera in contentsCameras)
        {
            UIHelper.EnableGameObject(camera, true);
        }

        if (_manualRenderTexture != null)
        {
            // The last capture's RenderTexture is released and destroyed before its quad is
            // destroyed, so it does not outlive the quad.
            var capturedTexture = _manualRenderTexture.mainTexture as RenderTexture;
            if (capturedTexture != null)
            {
                capturedTexture.Release();
                Destroy(capturedTexture);
            }
            Destroy(_manualRenderTexture.gameObject);
        }
        if (_manualRenderBackground != null)
            Destroy(_manualRenderBackground.gameObject);
    }

    private void RenderManualContentsCamera()
    {
        if (!_isManualRendering)
            return;

        if (ManualContentsCamera == null)
            return;

        if (_manualRenderTexture == null)
            return;

        // A coroutine is needed because the swap waits for the end of the frame after rendering.
        StartCoroutine(RenderManualContentsCameraCoroutine());
    }

    private IEnumerator RenderManualContentsCameraCoroutine()
    {
        // A new RenderTexture is made on every capture, and the one it replaces is released.
        var renderTexture = new RenderTexture(PersistentScene.Static.ScreenResolutionWidth, PersistentScene.Static.ScreenResolutionHeight, 16);
        // Capture size follows the screen resolution, not the UI root size used for the quad, with
        // a 16-bit depth buffer.
        ManualContentsCamera.targetTexture = renderTexture;

        UIHelper.EnableGameObject(ManualContentsCamera, true);
        ManualContentsCamera.Render();
        // The new texture goes on the quad only at the end of the frame. The previous capture
        // stays visible until then and is released only after the swap.
        yield return new WaitForEndOfFrame();

        var previousTexture = _manualRenderTexture.mainTexture as RenderTexture;
        _manualRenderTexture.mainTexture = renderTexture;
        if (previousTexture != null && previousTexture != renderTexture)
        {
            previousTexture.Release();
            Destroy(previousTexture);
        }
        UIHelper.EnableGameObject(ManualContentsCamera, false);

        // Once the still image is in place, the live contents cameras are turned off, so the
        // frozen frame stands in for them until EndManualContentsRendering.
        var originalCameras = GetContentsCameras();
        foreach (var originalCamera in originalCameras)
        {
            UIHelper.EnableGameObject(originalCamera, false);
        }
    }

    public Camera GetFxBehindCamera()
    {
        if (FxBehindCameraInfo == null)
            return null;
        return FxBehindCameraInfo.Camera;
    }

    public Camera GetFxFrontCamera()
    {
        if (FxFrontCameraInfo == null)
            return null;
        return FxFrontCameraInfo.Camera;
    }

    /// <summary>
    /// Returns null when no array is set. Entries whose Camera is null are still included; only
    /// null info entries are skipped.
    /// </summary>
    public Camera[] GetContentsCameras()
    {
        if (ContentsCameraInfo == null)
            return null;

        var cameras = new List<Camera>();
        if (ContentsCameraInfo != null)
            foreach (var info in ContentsCameraInfo)
            {
                if (info == null)
                    continue;
                cameras.Add(info.Camera);
            }
        return cameras.ToArray();
    }

    /// <summary>
    /// Order is contents cameras, then behind, then front. The FX cameras are added even when their
    /// Camera is null.
    /// </summary>
    public Camera[] GetAllCutSceneCameras()
    {
        var cameras = new List<Camera>();

        cameras.AddRange(GetContentsCameras());
        if (FxBehindCameraInfo != null)
            cameras.Add(FxBehindCameraInfo.Camera);
        if (FxFrontCameraInfo != null)
            cameras.Add(FxFrontCameraInfo.Camera);

        return cameras.ToArray();
    }

    public T GetPortraitCameraComponent<T>(bool addIfNull) where T : Component
    {
        if (ContentsCameraInfo == null)
            return null;

        // 초상화 Layer로 지정된 Mask 찾기
        var mask = 1 << LayerMask.NameToLayer("CutScenePortrait");
        foreach (var info in ContentsCameraInfo)
        {
            if (info == null)
                continue;
            if (info.Camera == null)
                continue;
            if (info.CullingMask.value != mask)
                continue;

            var comp = info.Camera.GetComponent<T>();
            if (comp == null && addIfNull)
                comp = info.Camera.gameObject.AddComponent<T>();
            // Returns on the first match, so at most one portrait camera gets a component even
            // when addIfNull is set.
            return comp;
        }
        return null;
    }

    public T[] GetContentsCameraComponents<T>(bool addIfNull) where T : Component
    {
        var components = new List<T>();

        if (ContentsCameraInfo != null)
            foreach (var info in ContentsCameraInfo)
            {
                if (info == null)
                    continue;
                if (info.Camera == null)
                    continue;

                // When addIfNull is false, a camera without the component contributes a null
                // entry, so indexes line up with the cameras that are present.
                var comp = info.Camera.GetComponent<T>();
                if (comp == null && addIfNull)
                    comp = info.Camera.gameObject.AddComponent<T>();

                components.Add(comp);
            }

        return components.ToArray();
    }

    public T[] GetFxCameraComponents<T>(bool addIfNull) where T : Component
    {
        var components = new List<T>();

        if (FxBehindCameraInfo != null && FxBehindCameraInfo.Camera != null)
        {
            // The behind camera always comes before the front camera in the result.
            var comp = FxBehindCameraInfo.Camera.GetComponent<T>();
            if (comp == null && addIfNull)
                comp = FxBehindCameraInfo.Camera.gameObject.AddComponent<T>();
            components.Add(comp);
        }

        if (FxFrontCameraInfo != null && FxFrontCameraInfo.Camera != null)
        {
            var comp = FxFrontCameraInfo.Camera.GetComponent<T>();
            if (comp == null && addIfNull)
                comp = FxFrontCameraInfo.Camera.gameObject.AddComponent<T>();
            components.Add(comp);
        }

        return components.ToArray();
    }

    public T[] GetAllCutSceneCameraComponents<T>(bool addIfNull) where T : Component
    {
        var components = new List<T>();

        // Contents components come first, then FX components, each in the order their getters
        // return.
        components.AddRange(GetContentsCameraComponents<T>(addIfNull));
        components.AddRange(GetFxCameraComponents<T>(addIfNull));

        return components.ToArray();
    }

    public void DestroyCutSceneCameraComponent<T>() where T : Component
    {
        // The contents cameras, then the behind and front FX cameras, each have their component of
        // type T destroyed.
        if (ContentsCameraInfo != null)
            foreach (var info in ContentsCameraInfo)
            {
                if (info == null)
                    continue;
                if (info.Camera == null)
                    continue;

                var comp = info.Camera.GetComponent<T>();
                Destroy(comp);
            }

        if (FxBehindCameraInfo != null && FxBehindCameraInfo.Camera != null)
        {
            var comp = FxBehindCameraInfo.Camera.GetComponent<T>();
            Destroy(comp);
        }

        if (FxFrontCameraInfo != null && FxFrontCameraInfo.Camera != null)
        {
            var comp = FxFrontCameraInfo.Camera.GetComponent<T>();
            Destroy(comp);
        }
    }

    /// <summary>
    /// Looks up the FX data for the command, chooses parents and a side suffix from its Position
    /// and the orientation, then applies the PlayType to the front and behind resources. Instance
    /// keys take the form command + suffix + "_F_" or "_B_" + FX name + counter.
    /// </summary>
    public void InitFx(string command, string orientation = "")
    {
        if (string.IsNullOrEmpty(command))
            return;

        var fxData = PersistentScene.Static.CutSceneFxDataManager.GetData(command);
        if (fxData == null)
            return;

        // 캐릭터 방향
        Transform frontParent = null;
        Transform behindParent = null;
        bool flip = false;
        // Global ignores the orientation. For a portrait, an orientation other than l, m, r or
        // empty leaves both parents null, so nothing is spawned or removed.
        var commandOption = "_"; //_l,_r,_m,_g 순서는 동일
        switch (fxData.Position)
        {
            case FxPosition.Global:
                frontParent = FxPositionGlobalFront;
                behindParent = FxPositionGlobalBehind;
                commandOption = "_G";
                break;
            case FxPosition.Portrait:
                // Matching is case-insensitive, and an empty orientation means the middle
                // position.
                switch (orientation.ToLower())
                {
                    case "l":
                        frontParent = FxPositionLeftFront;
                        behindParent = FxPositionLeftBehind;
                        flip = fxData.FlipOnLeft;
                        commandOption = "_L";
                        break;
                    case "":
                    case "m":
                        frontParent = FxPositionMidFront;
                        behindParent = FxPositionMidBehind;
                        commandOption = "_M";
                        break;
                    case "r":
                        frontParent = FxPositionRightFront;
                        behindParent = FxPositionRightBehind;
                        flip = fxData.FlipOnRight;
                        commandOption = "_R";
                        break;
                }
                break;
        }

        // 전경 이펙트 처리
        if (frontParent != null)
        {
            switch (fxData.PlayType)
            {
                // Each front resource here is itself an FX command. Every live instance whose key
                // contains that command plus this side's suffix is destroyed, which covers both
                // its _F_ and _B_ instances. For example, "Rain_L" matches "Rain_L_F_drop_3" and
                // "Rain_L_B_mist_4".
                case FxPlayType.Off:
                    // 모두 끔으로 처리
                    foreach (var frontResource in fxData.FrontResource)
                    {
                        var fxData2 = PersistentScene.Static.CutSceneFxDataManager.GetData(frontResource);
                        if (fxData2 == null)
                            continue;

                        KeyValuePair<string, GameObject>[] fxObjects;
                        TryGetFxObjects(fxData2.Command + commandOption, null, out fxObjects);
                        if (fxObjects == null)
                            continue;

                        foreach (var pair in fxObjects)
                        {
                            var fxObject = pair.Value;
                            _fxObjectDic.Remove(pair.Key);
                            Destroy(fxObject);
                        }
                    }
                    break;
                case FxPlayType.Once:
                    foreach (var frontResource in fxData.FrontResource)
                        LoadFxPrefab(fxData.Command + commandOption + "_F_", frontResource, frontParent, flip, false);
                    break;
                case FxPlayType.On:
                    foreach (var frontResource in fxData.FrontResource)
                        LoadFxPrefab(fxData.Command + commandOption + "_F_", frontResource, frontParent, false, true);
                    break;
            }
        }

        // 후경 이펙트 처리
        if (behindParent != null)
        {
            switch (fxData.PlayType)
            {
                case FxPlayType.Off:
                    // 모두 끔으로 처리
                    break;
                case FxPlayType.Once:
                    foreach (var frontResource in fxData.BehindResource)
                        LoadFxPrefab(fxData.Command + commandOption + "_B_", frontResource, behindParent, flip, false);
                    break;
                case FxPlayType.On:
                    foreach (var frontResource in fxData.BehindResource)
                        LoadFxPrefab(fxData.Command + commandOption + "_B_", frontResource, behindParent, false, true);
                    break;
            }
        }
    }

    /// <summary>
    /// Uses the cached prefab when one exists; otherwise it loads from the FX folder asynchronously
    /// and instantiates from the callback. A load error is logged and the result, possibly null, is
    /// cached under the name.
    /// </summary>
    private void LoadFxPrefab(string commandTag, string fxName, Transform parent, bool isFlip = false, bool isLoop = false)
    {
        if (string.IsNullOrEmpty(fxName) || parent == null)
            return;

        GameObject fxResource = null;
        _fxResourceDic.TryGetValue(fxName, out fxResource);
        if (fxResource == null)
        {
            FXLoader.LoadFX("FX/" + fxName, (resource, error) =>
            {
                if (string.IsNullOrEmpty(error) == false)
                    DebugWrapper.LogError(error);

                _fxResourceDic[fxName] = resource;
                StartCoroutine(InstantiateFxPrefab(commandTag, fxName, resource, parent, isFlip, isLoop));
            });
        }
        else
        {
            StartCoroutine(InstantiateFxPrefab(commandTag, fxName, fxResource, parent, isFlip, isLoop));
        }
    }

    private IEnumerator InstantiateFxPrefab(string commandTag, string fxName, GameObject resource, Transform parent, bool isFlip, bool isLoop)
    {
        if (resource == null || parent == null)
            yield break;

        // The counter suffix makes each key distinct, so the same FX can be spawned several times
        // under one parent.
        var key = commandTag + fxName + "_" + (_fxObjectCount++);
        if (_fxObjectDic.ContainsKey(key))
        {
            DebugWrapper.LogWarning("CUTSCENE FX. Same FX exists : " + key);
            yield break;
        }

        var fxObject = MonoBehaviour.Instantiate(resource) as GameObject;
        if (fxObject == null)
            yield break;

        // The instance is parented, centred on the parent, given unit scale, mirrored on x if
        // asked, and moved to the parent's layer while still inactive.
        fxObject.SetActive(false);
        fxObject.transform.parent = parent;
        fxObject.transform.position = parent.position;
        fxObject.transform.localScale = Vector3.one;

        if (isFlip)
        {
            var oScale = fxObject.transform.localScale;
            fxObject.transform.localScale = new Vector3(-oScale.x, oScale.y, oScale.z);
        }
        NGUITools.SetLayer(fxObject, parent.gameObject.layer);

        // The instance is registered before activation, so ClearFx or an Off command can already
        // find it during the wait below.
        _fxObjectDic.Add(key, fxObject);

        yield return null;
        yield return new WaitForEndOfFrame();

        // Activation waits for the end of the next frame. BattleEffectComponent then plays its
        // sound and, for one-shot FX, starts its self timer.
        fxObject.SetActive(true);

        var fxComp = fxObject.GetComponent<BattleEffectComponent>();
        if (fxComp != null)
        {
            fxComp.PlaySound();
            if (isLoop == false)
                fxComp.StartSelfTimer();
        }
    }

    public void ClearFx(bool cleanup = true)
    {
        // The values are copied before Clear, so the dictionary is not changed while it is being
        // enumerated.
        var objects = new List<GameObject>();
        objects.AddRange(_fxObjectDic.Values);
        _fxObjectDic.Clear();

        foreach (var fxObject in objects)
            Destroy(fxObject);

        // Without cleanup, the loaded prefabs and the counter are kept, so later spawns reuse the
        // cache.
        if (cleanup == false)
            return;

        var assets = new List<GameObject>();
        assets.AddRange(_fxResourceDic.Values);
        _fxResourceDic.Clear();

        foreach (var fxResource in assets)
        {
            if (fxResource == null)
                continue;
            // Each prefab is unloaded by the path FX/ plus the resource's own name.
            FXLoader.UnloadFX("FX/" + fxResource.name);
        }

        _fxObjectCount = 0;
    }

    /// <summary>
    /// Returns entries whose key contains the first token and, if a second token is given, also the
    /// second. The result is null only when the first token is empty; otherwise it may be an empty
    /// array.
    /// </summary>
    private void TryGetFxObjects(string keyToken1, string keyToken2, out KeyValuePair<string, GameObject>[] keyValuePairs)
    {
        keyValuePairs = null;
        if (string.IsNullOrEmpty(keyToken1))
            return;
        var useKeyToken2 = !string.IsNullOrEmpty(keyToken2);

        var result = new List<KeyValuePair<string, GameObject>>();
        foreach (var keyValuePair in _fxObjectDic)
        {
            if (!keyValuePair.Key.Contains(keyToken1))
                continue;

            if (useKeyToken2 && !keyValuePair.Key.Contains(keyToken2))
                continue;

            result.Add(keyValuePair);
        }

        keyValuePairs = result.ToArray();
    }

    public void EnableWholeScreenTouchHand(bool enabled)
    {
        // 화면 전체를 클릭해서 스피크 넘기지 못하게 하기
        UIHelper.EnableWholeScreenClickHandler(enabled);
    }
    
    public void RegisterWholeScreenTouchHandler(Action onTouch, bool autoUnregister = true)
    {
        // The root layer is passed only when this object sits on the persistent UI layer;
        // otherwise -1 is passed.
        int rootLayer = -1;
        if(gameObject.layer == PersistentScene.Static.PersistentUILayer)
            rootLayer = gameObject.layer;

        var result = false;
        if(autoUnregister)
            result = UIHelper.RegisterWholeScreenClickHandler(gameObject, OnTouchWholeScreenAndUnregister, rootLayer);
        else
            result = UIHelper.RegisterWholeScreenClickHandler(gameObject, OnTouchWholeScreen, rootLayer);
        
        // The callback and click sound are set only if registration succeeded, so a failed
        // registration keeps the previous callback.
        if (result)
        {
            _onTouchWholeScreen = onTouch;
            UIHelper.SetWholeScreenClickSound(UIHelper.ClickSoundType.Simple);
        }
    }

    public void RegisterWholeScreenHoldHandler(Action onHold, float holdTime)
    {
        // Unlike the touch handler, the hold callback is stored without checking whether
        // registration succeeded.
        UIHelper.RegisterWholeScreenHoldHandler(gameObject, OnHoldWholeScreen, holdTime);
        _onHoldWholeScreen = onHold;
    }

    /// <summary>
    /// Both stored callbacks are cleared, so a later touch or hold that still reaches this
    /// component does nothing.
    /// </summary>
    public void UnregisterWholeScreenTouchHandler()
    {
        UIHelper.UnregisterWholeScreenClickHandler();
        _onTouchWholeScreen = null;
        _onHoldWholeScreen = null;
    }

    public void OnHoldWholeScreen()
    {
        if (_onHoldWholeScreen != null)
            _onHoldWholeScreen();
    }

    public void OnTouchWholeScreen()
    {
        if (_onTouchWholeScreen != null)
            _onTouchWholeScreen();
    }

    private void OnTouchWholeScreenAndUnregister()
    {
        // The callback runs before the unregister, so a handler that the callback itself registers
        // is cleared straight away.
        OnTouchWholeScreen();
        UnregisterWholeScreenTouchHandler();
    }

    public bool IsSpeakProcessorExist()
    {
        return _speakProcessorList.Count > 0;
    }

    public bool IsLastSpeakData()
    {
        // True when only the running head processor remains, meaning the current step is the last
        // one queued.
        return _speakProcessorList.Count == 1;
    }

    /// <summary>
    /// Selected and highlighted entries are matched by index across the two arrays. A sender that
    /// is not in SelectableLabel leaves every label in the disabled colour and every highlight off.
    /// </summary>
    public void OnClickSelectableLabel(GameObject sender)
    {
        var label = sender.GetComponent<UILabel>();
        if (label == null)
            return;

        var hightlightIndex = -1;
        var count = 0;
        foreach (var selectableLabel in SelectableLabel)
        {
            if (selectableLabel == label)
            {
                selectableLabel.color = LabelSelectedColor;
                hightlightIndex = count;
            }
            else
            {
                selectableLabel.color = LabelDisabledColor;
            }
            ++count;
        }

        count = 0;
        foreach (var selectHighlight in SelectHighlight)
        {
            if (hightlightIndex == count)
                UIHelper.EnableGameObject(selectHighlight, true);
            else
                UIHelper.EnableGameObject(selectHighlight, false);
            ++count;
        }
    }

    public bool IsPopupOn()
    {
        return UIHelper.IsUiWidgetVisible(SpeakPanel);
    }

    public bool IsSkipButtonOn()
    {
        // True only while the button is visible and a callback has been stored, since hiding the
        // button does not clear the callback.
        return UIHelper.IsUiWidgetVisible(SkipSpeakButton) && _onSkipButton != null;
    }

    /// <summary>
    /// A serialized pair of a camera and its mask. SetCameraLayers applies the mask, and
    /// GetPortraitCameraComponent compares it to find the portrait camera.
    /// </summary>
    [System.Serializable]
    public class CutSceneCameraInfo
    {
        public Camera Camera;
        public LayerMask CullingMask;
    }

}
