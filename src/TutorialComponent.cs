/*
 * Drives the on-screen side of a tutorial: it shows and hides the focus mask and speech panel,
 * blocks input, and runs a two-step skip popup and a one-step start popup. A caller queues speech
 * through StartSpeak, the speech manager is given OnSpeakEnd as its end callback, and that fires
 * the single-use OnComplete. While the input blocker is up, holding it or the mask root for 0.7
 * seconds calls OnHoldInputBlock, which runs OnHoldFocusArea and resets the hold handlers on both
 * objects. Popup button handlers are registered each time a popup is shown, and the IsShowing
 * flags report which popup view is open.
 */
using System;
using UnityEngine;
using Shared.ClientTextKey;
using Shared.DataClass;

public class TutorialComponent : MonoBehaviour
{
    public FocusMaskComponent FocusMask;

    /// <summary>
    /// 정보 안내 컴포넌트
    /// </summary>
    public SpeakProcessorManager SpeakProcessorManager;

    /// <summary>
    /// 입력 차단용 오브젝트
    /// </summary>
    public GameObject InputBlockObject;
    public GameObject MaskRootObject;

    /// <summary>
    /// 스킵/시작 팝업 컴포넌트
    /// </summary>

    public UIPanel PopupPanel;
    public GameObject AskObject;
    public GameObject PopupOkButton;
    public GameObject PopupCancelButton;
    public GameObject ConfirmObject;
    public GameObject ConfirmButton;
    public UILabel PopupMessage;

    /// <summary>
    /// Single-use: OnSpeakEnd clears it before running it, so it fires once for each speak batch.
    /// </summary>
    public Action OnComplete { get; set; }
    /// <summary>
    /// Called by OnHoldInputBlock when a hold lands on the input blocker or the mask root; its bool
    /// result is not read here.
    /// </summary>
    public Func<bool> OnHoldFocusArea { get; set; }

    /// <summary>
    /// Skip action passed to ShowSkipPanel; it runs only after the second, confirming step.
    /// </summary>
    private Action _onPopupOk;
    private Action _onPopupConfirm;
    /// <summary>
    /// Second-step text kept from ShowSkipPanel, because the label shows the ask text until
    /// OnSkipTutorial swaps it in.
    /// </summary>
    private string _confirmMessage;

    /// <summary>
    /// The blocker and the popup start hidden, so neither shows until a tutorial turns them on.
    /// </summary>
    void Start()
    {
        EnableInputBlockObject(false);
        UIHelper.EnableGameObject(PopupPanel, false);
    }

    public void Show()
    {
        UIHelper.EnableGameObject(this, true);
        UIHelper.EnableGameObject(FocusMask, true);
    }

    public void Hide()
    {
        FocusMask.HideFocusArea();
        SpeakProcessorManager.Hide(true);
    }

    /// <summary>
    /// Tolerates a missing blocker. Hold handlers are registered only when enabling; disabling just
    /// deactivates the blocker and leaves the handler on MaskRootObject as it was.
    /// </summary>
    public void EnableInputBlockObject(bool enable)
    {
        if (InputBlockObject == null)
            return;

        UIHelper.EnableGameObject(InputBlockObject, enable);
        if (enable)
        {
            RegisterHoldAction(InputBlockObject);
            RegisterHoldAction(MaskRootObject);
        }
    }

    public void OnHoldInputBlock()
    {
        if (OnHoldFocusArea != null)
            OnHoldFocusArea();

        ResetHoldAction(InputBlockObject);
        ResetHoldAction(MaskRootObject);
    }

    /// <summary>
    /// Sets up a UIButtonHoldMessage so that a 0.7 second hold sends OnHoldInputBlock by name to
    /// this GameObject. The name is taken from a delegate, so it follows the method. An existing
    /// component on the object is reset and reused instead of adding a second one.
    /// </summary>
    private void RegisterHoldAction(GameObject handleObject)
    {
        if (handleObject == null)
            return;

        Action onHold = OnHoldInputBlock;

        var holdMessage = handleObject.GetComponent<UIButtonHoldMessage>() ?? handleObject.AddComponent<UIButtonHoldMessage>();
        holdMessage.Reset();
        holdMessage.functionName = onHold.Method.Name;
        holdMessage.target = gameObject;
        holdMessage.HoldTime = 0.7f;
    }

    private void ResetHoldAction(GameObject handleObject)
    {
        if (handleObject)
        {
            var holdMessage = handleObject.GetComponent<UIButtonHoldMessage>();
            if (holdMessage)
            {
                holdMessage.Reset();
            }
        }
    }

    /// <summary>
    /// Order matters: old speech is optionally cleared, InitSpeakData prepares the array against
    /// the manager, the caller's post handler may replace it, and only then is it queued with
    /// OnSpeakEnd as its end callback and the text coroutine started.
    /// </summary>
    public void StartSpeak(SpeakData[] speakDatas, bool clearOldSpeak, Func<SpeakData[], SpeakData[]> speakDataPostHandler = null)
    {
        if (clearOldSpeak)
            SpeakProcessorManager.Hide(true);

        speakDatas = ClientZoneSpeakDataManager.InitSpeakData(SpeakProcessorManager, speakDatas, false);

        if (speakDataPostHandler != null)
            speakDatas = speakDataPostHandler(speakDatas);

        SpeakProcessorManager.AddSpeakData(speakDatas, OnSpeakEnd);
        SpeakProcessorManager.StartUpdateSpeakTextCoroutine();
    }

    public void OnSpeakEnd()
    {
        if (OnComplete != null)
        {
            // OnComplete may start a new sequence and set a new callback, so it is cleared before
            // the call, and a callback set during the call is kept.
            var onComplete = OnComplete;
            OnComplete = null;
            onComplete();
        }
    }

    public bool IsShowingSkipPanel
    {
        get;
        private set;
    }

    public bool IsShowingSkipConfirmedPanel
    {
        get;
        private set;
    }
    /// <summary>
    /// Step one of the skip popup: shows the ask view, sends OK to the confirm step and Cancel to
    /// close. onSkip is only stored here; it runs in OnSkipConfirmed.
    /// </summary>
    public void ShowSkipPanel(string askMessage, string confirmMessage, Action onSkip)
    {
        UIHelper.EnableGameObject(PopupPanel, true);
        UIHelper.EnableGameObject(AskObject, true);
        UIHelper.EnableGameObject(ConfirmObject, false);

        UIHelper.RegisterUIButtonHandler(PopupOkButton, gameObject, new UIHelper.UiButtonHandler(OnSkipTutorial));
        UIHelper.RegisterUIButtonHandler(PopupCancelButton, gameObject, new UIHelper.UiButtonHandler(OnCancelSkipTutorial));

        UIHelper.SetUiLabelText(PopupMessage, askMessage);
        _confirmMessage = confirmMessage;
        _onPopupOk = onSkip;
        IsShowingSkipPanel = true;
    }

    /// <summary>
    /// Switches the same popup to its confirm view and swaps in the stored confirm text; the two
    /// flags change together so that only one of them is true.
    /// </summary>
    private void OnSkipTutorial()
    {
        UIHelper.EnableGameObject(AskObject, false);
        UIHelper.EnableGameObject(ConfirmObject, true);

        UIHelper.RegisterUIButtonHandler(ConfirmButton, gameObject, new UIHelper.UiButtonHandler(OnSkipConfirmed));
        UIHelper.SetUiLabelText(PopupMessage, _confirmMessage);
        IsShowingSkipPanel = false;
        IsShowingSkipConfirmedPanel = true;
    }

    /// <summary>
    /// Closes the popup without running the skip action; _onPopupOk keeps its value until the next
    /// ShowSkipPanel overwrites it.
    /// </summary>
    public void OnCancelSkipTutorial()
    {
        UIHelper.EnableGameObject(PopupPanel, false);
        IsShowingSkipPanel = false;
    }

    /// <summary>
    /// The skip action runs before the popup is hidden.
    /// </summary>
    public void OnSkipConfirmed()
    {
        //此处是skip click
        if (_onPopupOk != null)
            _onPopupOk();

        UIHelper.EnableGameObject(PopupPanel, false);
        IsShowingSkipConfirmedPanel = false;
    }

    public bool IsShowingStartPanel { get; private set; }

    /// <summary>
    /// Uses only the confirm view. ConfirmButton is shared with the skip flow's confirm view, so it
    /// is registered again here for this popup.
    /// </summary>
    public void ShowStartTutorialPopup(string confirmMessage, Action onConfirm)
    {
        UIHelper.EnableGameObject(PopupPanel, true);
        UIHelper.EnableGameObject(AskObject, false);
        UIHelper.EnableGameObject(ConfirmObject, true);

        UIHelper.RegisterUIButtonHandler(ConfirmButton, gameObject, new UIHelper.UiButtonHandler(OnStartTutorialConfirmed));
        UIHelper.SetUiLabelText(PopupMessage, confirmMessage);
        _confirmMessage = confirmMessage;
        _onPopupConfirm = onConfirm;
        IsShowingStartPanel = true;
    }

    /// <summary>
    /// Same order as the skip confirmation: the callback runs first, then the popup hides.
    /// </summary>
    public void OnStartTutorialConfirmed()
    {
        if (_onPopupConfirm != null)
            _onPopupConfirm();

        UIHelper.EnableGameObject(PopupPanel, false);
        IsShowingStartPanel = false;
    }
}
