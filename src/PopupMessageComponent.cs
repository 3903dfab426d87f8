/*
 * Shows one popup at a time from a queue of PopupSettingInfo requests, using seven panel layouts:
 * announce, message, input, new content, scrolling message, message with a check box, and single
 * confirm. Enqueue drops any request whose message text matches one that is queued, stacked or
 * currently shown, and starts RunNextPopup when no panel is visible. RunNextPopup pushes a copy of
 * the current request onto a stack, takes a forced request before the queue, copies its callbacks
 * and text into this component, and shows the matching panel with a sound. Most button handlers
 * record the click, hide the panels, run the stored callback, then either advance the queue or, on
 * cancel with RestorePreviousOnCancel, pop the stack to show the earlier popup again. When nothing
 * is left, the GameObject is deactivated and the stack is cleared.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PopupMessageComponent : MonoBehaviour
{
    [Serializable]
    public class PopupPanelContainer
    {
        public GameObject Root;
        public UILabel ActiveLabel;
        public UILabel NickNameLabel;
        public UILabel NickNameSuffixLabel;
        public GameObject OkButton;
        public GameObject CancelButton;
        public GameObject CheckButton;
        public UILabel CheckLabel;
        public GameObject CheckMark;
        public UIInput Input;

        /// <summary>
        /// Copied from each request in RunNextPopup. When true, showing the Input popup hides the
        /// nickname suffix label.
        /// </summary>
        public bool IsToAll = false;
    }

    public enum ClickedState
    {
        None,
        Ok,
        Cancel
    }

    public enum PopupType
    {
        None,
        Announce,
        Message,
        Input,
        AnnounceLeft,
        NewContent,
        ScrollMessage,
        MessageCheck,
        OneConfirmButton,
    }

    public class LabelInitialSettings
    {
        public UILabel.Pivot Pivot = UILabel.Pivot.Center;
        public Vector3 LocalPosition = Vector3.zero;
    }


    public PopupPanelContainer AnnouncePopup;
    public PopupPanelContainer MessagePopup;
    public PopupPanelContainer InputPopup;
    public PopupPanelContainer NewContentPopup;
    public PopupPanelContainer ScrollMessagePopup;
    public PopupPanelContainer MessageCheckPopup;
    public PopupPanelContainer OneConfirmButtonPopup;

    /// <summary>
    /// RunNextPopup and RestorePreviousPopup overwrite these callbacks from the current request, so
    /// a value set by hand lasts only until the next popup starts.
    /// </summary>
    public Action OkAction { get; set; }
    public Action<string> SubmitAction { get; set; }
    public Action CancelAction { get; set; }
    
    public AudioSource PushAlertAudioSource;
    public AudioSource NegativeAudioSource;

    public UIGrid Grid;

    private ClickedState _clicked = ClickedState.None;
    private const float NegativeAudioDelay = 0.03f;

    public PopupType Type
    {
        get { return _popupType; }
    }

    /// <summary>
    /// Static, so it is shared by every instance. Awake resets it and the check button flips it.
    /// </summary>
    public static bool IsChecked { get; set; }

    void Awake()
    {
        if (AnnouncePopup.ActiveLabel != null)
        {
            _announceLabelSettings = new LabelInitialSettings
            {
                Pivot = AnnouncePopup.ActiveLabel.pivot,
                LocalPosition = AnnouncePopup.ActiveLabel.transform.localPosition
            };
        }
        else
        {
            _announceLabelSettings = new LabelInitialSettings();
        }

        IsChecked = false;
    }

    void Start()
    {
        UIHelper.RegisterUIButtonHandler(AnnouncePopup.OkButton, gameObject, OnClickOk, true, true);
        UIHelper.RegisterUIButtonHandler(MessagePopup.OkButton, gameObject, OnClickOk, true, true);
        UIHelper.RegisterUIButtonHandler(MessagePopup.CancelButton, gameObject, OnClickCancel, true, true);
        UIHelper.RegisterUIButtonHandler(ScrollMessagePopup.OkButton, gameObject, OnClickOk, true, true);
        UIHelper.RegisterUIButtonHandler(ScrollMessagePopup.CancelButton, gameObject, OnClickCancel, true, true);
        UIHelper.RegisterUIButtonHandler(InputPopup.OkButton, gameObject, OnClickInputSubmit, true, true);
        UIHelper.RegisterUIButtonHandler(InputPopup.CancelButton, gameObject, OnClickCancelInput, true, true);
        UIHelper.RegisterUIButtonHandler(NewContentPopup.OkButton, gameObject, OnClickOk, true, true);
        UIHelper.RegisterUIButtonHandler(NewContentPopup.CancelButton, gameObject, OnClickCancel, true, true);
        UIHelper.RegisterUIButtonHandler(MessageCheckPopup.OkButton, gameObject, OnClickOk, true, true);
        UIHelper.RegisterUIButtonHandler(MessageCheckPopup.CheckButton, gameObject, OnClickCheck, true, true);
        UIHelper.RegisterUIButtonHandler(MessageCheckPopup.CancelButton, gameObject, OnClickCancel, true, true);
        UIHelper.RegisterUIButtonHandler(OneConfirmButtonPopup.OkButton, gameObject, OnClickConfirm, true, true);
    }

    private void Update()
    {
    }

    public bool IsPopupOn()
    {
        return AnnouncePopup.Root.activeInHierarchy ||
               MessagePopup.Root.activeInHierarchy ||
               InputPopup.Root.activeInHierarchy ||
               NewContentPopup.Root.activeInHierarchy ||
               ScrollMessagePopup.Root.activeInHierarchy ||
               MessageCheckPopup.Root.activeInHierarchy ||
               OneConfirmButtonPopup.Root.activeInHierarchy;
    }

    public void Close(bool forceCancel = false)
    {
        if (forceCancel == false)
        {
            switch (_popupType)
            {
                case PopupType.Announce:
                case PopupType.AnnounceLeft:
                    OnClickOk();
                    break;
                case PopupType.Message:
                case PopupType.Input:
                case PopupType.NewContent:
                case PopupType.ScrollMessage:
                    OnClickCancel();
                    break;
            }
        }
        else
        {
            OnClickCancel();
        }
    }

    private void ShowPopup(PopupType type, bool show)
    {
        UIHelper.EnableGameObject(AnnouncePopup.Root, show && (type == PopupType.Announce || type == PopupType.AnnounceLeft));
        UIHelper.EnableGameObject(MessagePopup.Root, show && type == PopupType.Message);
        UIHelper.EnableGameObject(InputPopup.Root, show && type == PopupType.Input);
        UIHelper.EnableGameObject(NewContentPopup.Root, show && type == PopupType.NewContent);
        UIHelper.EnableGameObject(ScrollMessagePopup.Root, show && type == PopupType.ScrollMessage);
        UIHelper.EnableGameObject(MessageCheckPopup.Root, show && type == PopupType.MessageCheck);
        UIHelper.EnableGameObject(OneConfirmButtonPopup.Root, show && type == PopupType.OneConfirmButton);
    }

    public void ClosePopup()
    {
        ShowPopup(PopupType.None, false);
    }

    public void ShowPopup(bool show)
    {
        switch (_popupType)
        {
            case PopupType.Announce:
            case PopupType.AnnounceLeft:
                // AnnounceLeft is passed as Announce because the two share a panel.
                ShowPopup(PopupType.Announce, show);

                if (show == true)
                {
                    // The volume is read from the options on every show, so a changed setting
                    // applies to the next popup.
                    SoundHelper.SetVolume(_audioSource, OptionScene.OptionData.SfxVolume);
                    SoundHelper.Play(_audioSource, _audioDelay, false);
                }
                break;

            case PopupType.Message:
            case PopupType.ScrollMessage:
                ShowPopup(_popupType, show);

                if (show == true)
                {
                    SoundHelper.SetVolume(_audioSource, OptionScene.OptionData.SfxVolume);
                    SoundHelper.Play(_audioSource, _audioDelay, false);
                }
                break;

            case PopupType.Input:
                ShowPopup(PopupType.Input, show);

                if (show == true)
                {
                    // Reads IsToAll, which RunNextPopup assigns just before calling this.
                    UIHelper.EnableGameObject(InputPopup.NickNameSuffixLabel, !InputPopup.IsToAll);
                    UIHelper.SetUiLabelText(InputPopup.Input, string.Empty);
                }
                break;

            case PopupType.NewContent:
                ShowPopup(PopupType.NewContent, show);

                if (show == true)
                {
                    SoundHelper.SetVolume(_audioSource, OptionScene.OptionData.SfxVolume);
                    SoundHelper.Play(_audioSource, _audioDelay, false);
                }
                break;

            case PopupType.MessageCheck:
                ShowPopup(PopupType.MessageCheck, show);

                if (show == true)
                {
                    SoundHelper.SetVolume(_audioSource, OptionScene.OptionData.SfxVolume);
                    SoundHelper.Play(_audioSource, _audioDelay, false);
                }
                break;

            case PopupType.OneConfirmButton:
                ShowPopup(PopupType.OneConfirmButton, show);

                if (show == true)
                {
                    SoundHelper.SetVolume(_audioSource, OptionScene.OptionData.SfxVolume);
                    SoundHelper.Play(_audioSource, _audioDelay, false);
                }
                break;
        }
    }

    private PopupType _popupType;
    /// <summary>
    /// Chosen by SetPopupType. Input is not in that switch, so an Input popup keeps the previous
    /// source, but the Input path never plays it.
    /// </summary>
    private AudioSource _audioSource;
    private float _audioDelay;

    public void SetPopupType(PopupType popupType, bool isNegative = false)
    {
        _popupType = popupType;

        switch (popupType)
        {
			case PopupType.Announce:
            case PopupType.Message:
            case PopupType.AnnounceLeft:
            case PopupType.NewContent:
            case PopupType.ScrollMessage:
            case PopupType.MessageCheck:
            case PopupType.OneConfirmButton:
                {
                    if (isNegative == true)
                    {
                        this._audioSource = this.NegativeAudioSource;
                        _audioDelay = 0.0f;
                    }
                    else
                    {
                        this._audioSource = this.PushAlertAudioSource;
                        _audioDelay = 0.0f;
                    }
                }
                break;
        }
    }

    private LabelInitialSettings _announceLabelSettings;

    public void SetMessageText(string text)
    {
        switch (_popupType)
        {
            case PopupType.Announce:
                UIHelper.SetUiLabelText(AnnouncePopup.ActiveLabel, text);
                AdjustLabelProperty(_popupType, AnnouncePopup.ActiveLabel, _announceLabelSettings);
                break;

            case PopupType.AnnounceLeft:
                UIHelper.SetUiLabelText(AnnouncePopup.ActiveLabel, text);
                AdjustLabelProperty(_popupType, AnnouncePopup.ActiveLabel, _announceLabelSettings);
                break;

            case PopupType.Input:
                UIHelper.SetUiLabelText(InputPopup.ActiveLabel, text);
                break;

            case PopupType.Message:
                UIHelper.SetUiLabelText(MessagePopup.ActiveLabel, text);
                break;
            case PopupType.ScrollMessage:
                UIHelper.SetUiLabelText(ScrollMessagePopup.ActiveLabel, text);
                // 스크롤뷰 쓰는 경우.. Y좌표 세팅을 누락하고 있더라.. 이게 최선입니다..
	            if (ScrollMessagePopup.ActiveLabel != null)
		            ScrollMessagePopup.ActiveLabel.transform.position = new Vector3(ScrollMessagePopup.ActiveLabel.transform.position.x,0,ScrollMessagePopup.ActiveLabel.transform.position.z); 
                break;
            case PopupType.NewContent:
                UIHelper.SetUiLabelText(NewContentPopup.ActiveLabel, text);
                break;

            case PopupType.MessageCheck:
                UIHelper.SetUiLabelText(MessageCheckPopup.ActiveLabel, text);
                break;

            case PopupType.OneConfirmButton:
                UIHelper.SetUiLabelText(OneConfirmButtonPopup.ActiveLabel, text);
                break;
        }
    }

    static void AdjustLabelProperty(PopupType popupType, UILabel uiLabel, LabelInitialSettings initialSettings)
    {
        if (uiLabel == null)
        {
            return;
        }

        uiLabel.pivot = initialSettings.Pivot;
        uiLabel.transform.localPosition = initialSettings.LocalPosition;

        switch (popupType)
        {
            case PopupType.Announce:
				uiLabel.lineWidth = 580;
				uiLabel.maxLineCount = 8;
				uiLabel.pivot = UILabel.Pivot.Center;
                break;
            case PopupType.AnnounceLeft:
				uiLabel.lineWidth = 540;
                uiLabel.maxLineCount = 9;
                uiLabel.pivot = UILabel.Pivot.Left;
                break;
        }
    }

    public void SetNicknameText(string nickname)
    {
        UIHelper.SetUiLabelText(InputPopup.NickNameLabel, nickname);
        UIHelper.ConcateUiLabelPosition(InputPopup.NickNameLabel, 5f, InputPopup.NickNameSuffixLabel);
    }

    public void SetInputPreloadedText(string text)
    {
        if (_popupType != PopupType.Input)
        {
            return;
        }
        if (InputPopup == null || InputPopup.Input == null)
        {
            return;
        }
        InputPopup.Input.defaultText = text;
        InputPopup.Input.useLabelTextAtStart = true;
    }

    public void ResetInputPreloadedText()
    {
        if (InputPopup == null || InputPopup.Input == null)
        {
            return;
        }
        InputPopup.Input.defaultText = string.Empty;
        InputPopup.Input.useLabelTextAtStart = false;
    }

    #region ♠Custom code about UI part

    void OnClickOk()
    {
        _clicked = ClickedState.Ok;
        ClosePopup();

        if (OkAction != null)
        {
            OkAction();
        }

        if (IsPopupOn() == false)
        {
            RunNextPopup();
        }
    }
    
    void OnClickCancel()
    {
        _clicked = ClickedState.Cancel;
        ClosePopup();

        if (CancelAction != null)
        {
            CancelAction();
        }

        if (IsPopupOn())
        {
            return;
        }

        // The stack top is the request that was showing before this one: RunNextPopup pushed it
        // when this popup started, and the current request has not been pushed yet.
        if (_currentPopupInfo.RestorePreviousOnCancel)
        {
            if (false == RestorePreviousPopup())
            {
                RunNextPopup();
            }
        }
        else
        {
            RunNextPopup();
        }
    }

    void OnClickCheck()
    {
        UIHelper.EnableGameObject(MessageCheckPopup.CheckMark, !MessageCheckPopup.CheckMark.activeSelf);
        IsChecked = !IsChecked;
    }

    void OnClickConfirm()
    {
        if (OkAction != null)
        {
            OkAction();
        }
    }

    public ClickedState PopClickedStateInfo()
    {
        ClickedState result = _clicked;
        _clicked = ClickedState.None;
        return result;
    }

    public void SetInputHelpLabel(string text)
    {
        UIHelper.SetUiLabelText(InputPopup.ActiveLabel, text);
    }

    void OnInput()
    {
        UIHelper.SetUiInputSelected(InputPopup.Input, true);
    }

    void OnClickSubmit()
    {
        _clicked = ClickedState.Ok;

        ClosePopup();

        if (SubmitAction != null)
        {
            SubmitAction(InputPopup.Input.text);
        }

        RunNextPopup();
    }

    /// <summary>
    /// The text is copied now so the handler receives what was typed at the click, even if the
    /// field changes before the callback runs.
    /// </summary>
    void OnClickInputSubmit()
    {
        if (InputPopup.Input == null)
        {
            return;
        }

        // Hides the panels before handing the field to PersistentScene. The callback given there
        // does the Ok bookkeeping: it records the click, hides the panels again, submits the
        // copied text and advances the queue.
        ClosePopup();

        string inputTxt = InputPopup.Input.text;
        PersistentScene.Static.OnSubmitUIInput(InputPopup.Input, ()=>
            {
                _clicked = ClickedState.Ok;

                ClosePopup();

                if (SubmitAction != null)
                {
                    SubmitAction(inputTxt);
                }

                RunNextPopup();
            }, null);
    }

    void OnClickCancelInput()
    {
        _clicked = ClickedState.Cancel;

        ClosePopup();

        if (CancelAction != null)
        {
            CancelAction();
        }

        if (IsPopupOn())
        {
            return;
        }

        if (_currentPopupInfo.RestorePreviousOnCancel)
        {
            if (false == RestorePreviousPopup())
            {
                RunNextPopup();
            }
        }
        else
        {
            RunNextPopup();
        }
    }

    bool _isPopupQueued;

    /// <summary>
    /// Requests waiting to be shown, in arrival order.
    /// </summary>
    readonly Queue<PopupSettingInfo> _infoQueue = new Queue<PopupSettingInfo>();
    /// <summary>
    /// Copies of popups that a later popup replaced, so that a cancel can return to them. Cleared
    /// when the queue drains.
    /// </summary>
    readonly Stack<PopupSettingInfo> _infoStack = new Stack<PopupSettingInfo>();

    public void Enqueue(PopupSettingInfo info, bool forceInsert = false)
    {
        if (info == null)
        {
            return;
        }

        // 메세지 큐 중복 체크.
        foreach (var msg in _infoQueue)
        {
            if(info.MessageText.CompareTo(msg.MessageText) == 0)
                return;
        }
        // 메세지 스택 중복 체크
        foreach (var msg in _infoStack)
        {
            if (info.MessageText.CompareTo(msg.MessageText) == 0)
                return;
        }
        // 현재 팝업 메세지와 중복되는지 체크
        if (_currentPopupInfo != null)
        {
            if(info.MessageText.CompareTo(_currentPopupInfo.MessageText) == 0)
                return;
        }

        if (forceInsert == true)
        {
            _forcedPopupInfoBuffer = info;
        }
        else
        {
            _infoQueue.Enqueue(info);
        }

        // While a popup is visible, the request waits until a button handler advances the queue.
        if (IsPopupOn() == false)
        {
            RunNextPopup();
        }
    }

    private PopupSettingInfo _currentPopupInfo;
    /// <summary>
    /// Holds at most one forced request. RunNextPopup takes it before anything in the queue.
    /// </summary>
    private PopupSettingInfo _forcedPopupInfoBuffer;

    public void RunNextPopup()
    {
        _isPopupQueued = true;
        SaveCurrentPopup();

        if (_infoQueue.Count == 0 &&
            _forcedPopupInfoBuffer == null)
        {
            gameObject.SetActive(false);
            _infoStack.Clear();

            _isPopupQueued = false;
            _currentPopupInfo = null;
            return;
        }

        if (_forcedPopupInfoBuffer != null)
        {
            _currentPopupInfo = _forcedPopupInfoBuffer;
            _forcedPopupInfoBuffer = null;
        }
        else
        {
            _currentPopupInfo = _infoQueue.Dequeue();
        }

        // The object is switched off before PreAction and back on after it, so PreAction runs
        // while this component is inactive.
        gameObject.SetActive(false);

        if (string.IsNullOrEmpty(_currentPopupInfo.MessageText))
        {
            _currentPopupInfo = null;
            RunNextPopup();
            return;
        }

        if (_currentPopupInfo.PreAction != null)
        {
            _currentPopupInfo.PreAction();
        }

        gameObject.SetActive(true);

        // The type must be set before SetMessageText and ShowPopup, because both dispatch on it.
        SetPopupType(_currentPopupInfo.PopupType, _currentPopupInfo.IsNegative);
        OkAction = _currentPopupInfo.OkAction;
        SubmitAction = _currentPopupInfo.SubmitAction;
        CancelAction = _currentPopupInfo.CancelAction;

        SetMessageText(_currentPopupInfo.MessageText);
        SetNicknameText(_currentPopupInfo.NicknameText);

        InputPopup.IsToAll = _currentPopupInfo.IsToAll;

        ShowPopup(true);
    }

    public void SaveCurrentPopup()
    {
        if (_currentPopupInfo == null)
        {
            return;
        }

        PopupSettingInfo saveInfo = new PopupSettingInfo
        {
            InputText = (InputPopup.Input) ? InputPopup.Input.text : null,
            PopupType = _currentPopupInfo.PopupType,
            IsNegative = _currentPopupInfo.IsNegative,
            MessageText = _currentPopupInfo.MessageText,
            NicknameText = _currentPopupInfo.NicknameText,
            IsToAll = _currentPopupInfo.IsToAll,
            OkAction = _currentPopupInfo.OkAction,
            SubmitAction = _currentPopupInfo.SubmitAction,
            CancelAction = _currentPopupInfo.CancelAction,
            PreAction = _currentPopupInfo.PreAction,
            RestorePreviousOnCancel = _currentPopupInfo.RestorePreviousOnCancel
        };

        _infoStack.Push(saveInfo);
    }

    public bool RestorePreviousPopup()
    {
        if (_infoStack.Count <= 0)
        {
            return false;
        }

        PopupSettingInfo currInfo = _infoStack.Pop();
        if (currInfo == null)
        {
            return false;
        }

        _currentPopupInfo = currInfo;
        OkAction = _currentPopupInfo.OkAction;
        SubmitAction = _currentPopupInfo.SubmitAction;
        CancelAction = _currentPopupInfo.CancelAction;
        
        SetPopupType(_currentPopupInfo.PopupType, _currentPopupInfo.IsNegative);
        
        SetNicknameText(_currentPopupInfo.NicknameText);
        UIHelper.SetUiLabelText(InputPopup.ActiveLabel, _currentPopupInfo.MessageText);
        UIHelper.SetUiLabelText(InputPopup.Input, _currentPopupInfo.InputText);
        InputPopup.IsToAll = _currentPopupInfo.IsToAll;
        
        ShowPopup(_currentPopupInfo.PopupType, true);

        return true;
    }

    #endregion
}
