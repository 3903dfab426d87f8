/*
 * Shows and edits game options: BGM and SFX sliders plus two-button toggle groups for
 * notifications, screen lock, power saving, battle opening and low graphics. Awake hooks up button
 * handlers, refreshes the voice download buttons, then fills the controls from the static
 * OptionData and ClientOptionData, which LoadSavedValues reads without a null check unless
 * resetting. Each toggle click updates its group, applies frame rate and BGM volume, then sends
 * the server option set and saves the local-only low graphics flag. Voice files download in a
 * coroutine whose progress callback drives a popup; cancel and delete stop that coroutine and
 * refresh the buttons.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class OptionScene : BaseScene
{
    /// <summary>
    /// Static, so it outlives this scene; RequestOptionDataSave replaces it only inside the server
    /// response callback, and a reset replaces it at once.
    /// </summary>
    public static Shared.DataClass.OptionData OptionData;
    /// <summary>
    /// Replaced synchronously on every RequestOptionDataSave, with no wait for the server.
    /// </summary>
    public static ClientOptionDataClass ClientOptionData;

    /// <summary>
    /// A set of buttons where only the one at the current index shows as set; for the on/off
    /// options here, index 1 reads as on and index 0 as off, so inspector order matters.
    /// </summary>
    [System.Serializable]
    public class ToggleButtonGroup
    {
        public Transform Parent;
        public ToggleButtonComponent[] Button;
        
        /// <summary>
        /// Starts at 0, so a group reads as off until something sets it.
        /// </summary>
        int _enabledIndex = 0;
        public int EnabledIndex
        {
            get { return _enabledIndex; }
            set { SetButtonsEnabledAs(value); }
        }
        public bool IsEnabled()
        {
            return _enabledIndex == 1;
        }
        /// <summary>
        /// An index at or past the array length is ignored and leaves the old index in place.
        /// </summary>
        public void SetButtonsEnabledAs(int index)
        {
            if (Button == null)
                return;
            if (index >= Button.Length)
                return;

            _enabledIndex = index;
            // Null entries are skipped but still counted, so positions keep matching the array.
            for (int i = 0; i < Button.Length; ++i)
            {
                if (Button[i] == null)
                    continue;
                Button[i].SetButton(i == index);
            }
        }

        public void SetButtonsEnabledAsBool(bool enabled)
        {
            int index = enabled ? 1 : 0;
            SetButtonsEnabledAs(index);
        }
        /// <summary>
        /// Finds the clicked button's position by reference; with two buttons and the second
        /// clicked, the loop breaks at 1 and index 1 is set. A button not in the array runs index
        /// up to Length, so nothing changes.
        /// </summary>
        public void SetButtonEnabled(GameObject buttonObject)
        {
            if (Button == null)
                return;
            if (buttonObject == null)
                return;
            var toggleButton = buttonObject.GetComponent<ToggleButtonComponent>();
            if (toggleButton == null)
                return;

            int index = 0;
            foreach(var asButton in Button)
            {
                if (asButton == toggleButton)
                    break;
                ++index;
            }
            if (index < Button.Length)
                SetButtonsEnabledAs(index);
        }
    }

    [System.Serializable]
    public class VoiceDownloadPopupContainer
    {
        public GameObject Root;
        public UILabel ProgressLabel;
        public GameObject CancelButton;
    }

    [System.Serializable]
    public class OptionObjectsContainer
    {
        public UISlider SfxSlider;
        public UISlider BgmSlider;
        public ToggleButtonGroup NotificationCubeRoom;
        public ToggleButtonGroup NotificationSummon;
        public ToggleButtonGroup NotificationRecovery;
        public ToggleButtonGroup NotificationMessage;
        public ToggleButtonGroup NotificationEvent;
        public ToggleButtonGroup Screenlock;
        public ToggleButtonGroup PowerSaveMode;
        public ToggleButtonGroup OpenBattle;
        public ToggleButtonGroup LowGraphicsMode;
        public GameObject[] NotificationObjects;
        public GameObject CustomerServiceButton;
        public GameObject ApplyButton;
        public GameObject ResetButton;
        public GameObject SoundDownButton;
        public GameObject ComplateSoundDownButton;
        public UIButtonController DeleteVoiceButton;
    }
    /// <summary>
    /// Options kept only on the device and never sent to the server, stored under the
    /// "UseSimpleEffectOnBattle" key of PersistentScene.Static.Option.
    /// </summary>
    public class ClientOptionDataClass
    {
        public bool LowGraphicsMode { get; set; }

        public static ClientOptionDataClass DefaultOptionData()
        {
            return new ClientOptionDataClass() {
                LowGraphicsMode = false
            };
        }
        public void Save()
        {
            var ps = PersistentScene.Static;
            ps.Option.SetValue("UseSimpleEffectOnBattle", LowGraphicsMode);
        }
        public void Load()
        {
            var ps = PersistentScene.Static;
            LowGraphicsMode = ps.Option.GetValueBool("UseSimpleEffectOnBattle");
        }
    }

    public OptionObjectsContainer OptionObjects;
    public VoiceDownloadPopupContainer VoiceDownloadPopup;

    /// <summary>
    /// The popup is hidden and handlers are registered before LoadSavedValues sets the controls.
    /// </summary>
    void Awake()
    {
        if (BaseStatTemplateComponent != null)
            BindStatViewer(BaseStatTemplateComponent.StatGameObjectContainer);

        UIHelper.EnableGameObject(VoiceDownloadPopup.Root, false);

        UIHelper.RegisterUIButtonHandler(OptionObjects.ApplyButton, gameObject, OnClickApply);
        UIHelper.RegisterUIButtonHandler(OptionObjects.CustomerServiceButton, gameObject, OnClickCustomerService);
        UIHelper.RegisterUIButtonHandler(OptionObjects.ResetButton, gameObject, OnClickReset);
        UIHelper.RegisterUIButtonHandler(OptionObjects.SoundDownButton, gameObject, OnClickDownloadSound);
        // The delete button is optional; its handler goes on its ButtonEnable object.
        if(OptionObjects.DeleteVoiceButton != null)
        {
            UIHelper.RegisterUIButtonHandler(OptionObjects.DeleteVoiceButton.ButtonEnable, gameObject, OnClickDeleteVoice);
        }

        UIHelper.RegisterUIButtonHandler(VoiceDownloadPopup.CancelButton, gameObject, OnClickCancelVoiceDownload);

        RegisterToggleGroup(OptionObjects.NotificationCubeRoom);
        RegisterToggleGroup(OptionObjects.NotificationSummon);
        RegisterToggleGroup(OptionObjects.NotificationRecovery);
        RegisterToggleGroup(OptionObjects.NotificationMessage);
        RegisterToggleGroup(OptionObjects.NotificationEvent);
        RegisterToggleGroup(OptionObjects.Screenlock);
        RegisterToggleGroup(OptionObjects.PowerSaveMode);
        RegisterToggleGroup(OptionObjects.OpenBattle);
        RegisterToggleGroup(OptionObjects.LowGraphicsMode);
        RefreshVoiceDownloadButton();
        LoadSavedValues();
    }
    /// <summary>
    /// Last slider values seen by Update, compared each frame to detect changes.
    /// </summary>
    float _sfxSliderValue = 0f;
    float _bgmSliderValue = 0f;
    /// <summary>
    /// Polls the sliders each frame. An SFX change is only recorded, while a BGM change is applied
    /// to the audio manager at once; neither is saved here.
    /// </summary>
    void Update()
    {
        if(OptionObjects.SfxSlider != null && !Mathf.Approximately(OptionObjects.SfxSlider.sliderValue, _sfxSliderValue))
        {
            _sfxSliderValue = OptionObjects.SfxSlider.sliderValue;
        }
        if (OptionObjects.BgmSlider != null && !Mathf.Approximately(OptionObjects.BgmSlider.sliderValue, _bgmSliderValue))
        {
            _bgmSliderValue = OptionObjects.BgmSlider.sliderValue;
            PersistentScene.Static.AudioManager.ApplyBgmVolume(_bgmSliderValue);
        }
    }
    /// <summary>
    /// Every button of a group gets the same OnClickToggle handler, which works out the group from
    /// the button's parent.
    /// </summary>
    void RegisterToggleGroup(ToggleButtonGroup group)
    {
        if (group == null)
            return;
        if (group.Button == null)
            return;
        foreach(var button in group.Button)
        {
            UIHelper.RegisterUIButtonHandler(button, gameObject, OnClickToggle);
        }
    }
    /// <summary>
    /// With resetToDefault, both static option sets become defaults, are shown, and are then saved;
    /// otherwise the stored values are only shown.
    /// </summary>
    void LoadSavedValues(bool resetToDefault = false)
    {
        if (resetToDefault)
        {
            OptionData = Shared.DataClass.OptionData.DefaultOptionData();
            ClientOptionData = ClientOptionDataClass.DefaultOptionData();
        }
        
        if(OptionObjects.SfxSlider != null)
        {
            OptionObjects.SfxSlider.sliderValue = OptionData.SfxVolume;
        }
        if (OptionObjects.BgmSlider != null)
        {
            OptionObjects.BgmSlider.sliderValue = OptionData.BgmVolume;
        }
        OptionObjects.NotificationCubeRoom.SetButtonsEnabledAsBool(OptionData.NotificationCubeRoom);
        OptionObjects.NotificationSummon.SetButtonsEnabledAsBool(OptionData.NotificationSummon);
        OptionObjects.NotificationRecovery.SetButtonsEnabledAsBool(OptionData.NotificationRecovery);
        OptionObjects.NotificationEvent.SetButtonsEnabledAsBool(OptionData.NotificationEvent);
        OptionObjects.NotificationMessage.SetButtonsEnabledAsBool(OptionData.NotificationMessage);
        OptionObjects.Screenlock.SetButtonsEnabledAsBool(OptionData.Screenlock);
        OptionObjects.PowerSaveMode.SetButtonsEnabledAsBool(OptionData.PowerSaveMode);
        // Stored inverted as DisableOpenBattle, so the "on" button means battle opening is
        // allowed.
        OptionObjects.OpenBattle.SetButtonsEnabledAsBool(!OptionData.DisableOpenBattle);
        OptionObjects.LowGraphicsMode.SetButtonsEnabledAsBool(ClientOptionData.LowGraphicsMode);

        // Uses the value Update last saw, not the slider value just set; if they differ, Update
        // applies the new one on the next frame.
        PersistentScene.Static.AudioManager.ApplyBgmVolume(_bgmSliderValue);

        // A reset is saved immediately, since the defaults exist only in memory until then.
        if (resetToDefault)
            RequestOptionDataSave();
    }
    /// <summary>
    /// Fades every UIWidget under each listed object to half alpha when disabling, and restores
    /// full alpha when enabling.
    /// </summary>
    void EnableNotificationObjects(bool enable)
    {
        if (OptionObjects.NotificationObjects == null)
            return;
        float alpha = enable ? 1.0f : 0.5f;
        foreach (var parent in OptionObjects.NotificationObjects)
        {
            var widgets = parent.GetComponentsInChildren<UIWidget>();
            if (widgets == null)
                continue;
            foreach (var widget in widgets)
            {
                if (widget == null)
                    continue;
                widget.alpha = alpha;
            }
        }
    }
    /// <summary>
    /// Starts from defaults and overwrites them from the controls, so a missing slider leaves its
    /// default volume in the result.
    /// </summary>
    Shared.DataClass.OptionData GetCurrentOptionData()
    {
        var optionData = Shared.DataClass.OptionData.DefaultOptionData();
        if(OptionObjects.SfxSlider != null)
        {
            optionData.SfxVolume = OptionObjects.SfxSlider.sliderValue;
        }
        if (OptionObjects.BgmSlider != null)
        {
            optionData.BgmVolume = OptionObjects.BgmSlider.sliderValue;
        }

        optionData.NotificationCubeRoom = OptionObjects.NotificationCubeRoom.IsEnabled();
        optionData.NotificationSummon = OptionObjects.NotificationSummon.IsEnabled();
        optionData.NotificationRecovery = OptionObjects.NotificationRecovery.IsEnabled();
        optionData.NotificationEvent = OptionObjects.NotificationEvent.IsEnabled();
        optionData.NotificationMessage = OptionObjects.NotificationMessage.IsEnabled();
        optionData.Screenlock = OptionObjects.Screenlock.IsEnabled();
        optionData.PowerSaveMode = OptionObjects.PowerSaveMode.IsEnabled();
        optionData.DisableOpenBattle = !OptionObjects.OpenBattle.IsEnabled();
        return optionData;
    }
    
    ClientOptionDataClass GetCurrentClientOptionData()
    {
        var optionData = ClientOptionDataClass.DefaultOptionData();
        optionData.LowGraphicsMode = OptionObjects.LowGraphicsMode.IsEnabled();
        return optionData;
    }
    /// <summary>
    /// Sends the option set as JSON with the login id. The static OptionData changes only in the
    /// response callback, so until a reply arrives it holds the previous values. Client options are
    /// saved locally right away, whatever the server does.
    /// </summary>
    void RequestOptionDataSave()
    {
        var optionData = GetCurrentOptionData();
        var request = new Shared.OptionSave.Request()
        {
            LoginId = PersistentScene.Static.AccountInfo.LoginId,
            OptionJson = Shared.JsonDeserializer.EncodeJsonString(optionData, true),
        };
        PersistentScene.RequestToServer<Shared.OptionSave.Request, Shared.OptionSave.Response>(request, (res) =>
        {
            OptionData = optionData;
        });
        ClientOptionData = GetCurrentClientOptionData();
        ClientOptionData.Save();
    }
    /// <summary>
    /// Exactly one of the download and downloaded buttons is shown at a time.
    /// </summary>
    void SetVoiceDownloadButtonState(bool enable)
    {
        UIHelper.EnableGameObject(OptionObjects.SoundDownButton, enable);
        UIHelper.EnableGameObject(OptionObjects.ComplateSoundDownButton, !enable);
    }
    /// <summary>
    /// The download button shows while voice files remain; the delete button is enabled only when a
    /// downloaded-list record exists.
    /// </summary>
    void RefreshVoiceDownloadButton()
    {
        List<string> notDownloadedFiles = new List<string>();
        bool hasLeftVoiceFiles = UpdateScene.IsLeftVoiceFiles(ref notDownloadedFiles);
        SetVoiceDownloadButtonState(hasLeftVoiceFiles);

        bool isVoiceExists = UpdateScene.IsVoiceDownloadedListExists();
        if (OptionObjects.DeleteVoiceButton != null)
        {
            OptionObjects.DeleteVoiceButton.SetButtonEnable(isVoiceExists);
        }
    }

    /// <summary>
    /// Static, so callers outside this scene can apply options too. Power save caps the frame rate
    /// at 20, otherwise 30.
    /// </summary>
    public static void AdjustOptionValue(Shared.DataClass.OptionData currentOptionData)
    {
        Application.targetFrameRate = currentOptionData.PowerSaveMode ? 20 : 30;

        PersistentScene.Static.AudioManager.ApplyBgmVolume(currentOptionData.BgmVolume);
    }

    /// <summary>
    /// Latest file list reported by the download progress callback, written back on cancel so the
    /// remaining files are recorded.
    /// </summary>
    List<string> _checkVoiceFiles = new List<string>();
    /// <summary>
    /// Set only when a download starts, so it can be null before the first download.
    /// </summary>
    Coroutine DownloadCoroutine;
    // Event
    void OnReleaseSfx()
    {
        RequestOptionDataSave();
    }
    void OnReleaseBgm()
    {
        RequestOptionDataSave();
    }
    void OnClickApply()
    {

    }
    /// <summary>
    /// Saves and leaves without waiting for the server reply to the save request.
    /// </summary>
    public override void OnClickBack()
    {
        RequestOptionDataSave();
        PersistentScene.Static.SceneMoveManager.MoveToPrevScene();
    }
    void OnClickCustomerService()
    {

    }
    /// <summary>
    /// Restores defaults for both option sets and saves them, with no confirmation.
    /// </summary>
    void OnClickReset()
    {
        LoadSavedValues(true);
    }
    /// <summary>
    /// Compares the sender's parent with each group's Parent and has no else branches, so every
    /// matching group is told. SetButtonEnabled ignores buttons not in its own array, so only the
    /// owning group changes. Options are then applied and saved on every click, even when the state
    /// is unchanged.
    /// </summary>
    void OnClickToggle(GameObject sender)
    {
        if (sender == null)
            return;
        var parent = sender.transform.parent;
        if(parent == OptionObjects.NotificationCubeRoom.Parent)
        {
            OptionObjects.NotificationCubeRoom.SetButtonEnabled(sender);
        }
        if (parent == OptionObjects.NotificationSummon.Parent)
        {
            OptionObjects.NotificationSummon.SetButtonEnabled(sender);
        }
        if (parent == OptionObjects.NotificationRecovery.Parent)
        {
            OptionObjects.NotificationRecovery.SetButtonEnabled(sender);
        }
        if (parent == OptionObjects.NotificationEvent.Parent)
        {
            OptionObjects.NotificationEvent.SetButtonEnabled(sender);
        }
        if (parent == OptionObjects.NotificationMessage.Parent)
        {
            OptionObjects.NotificationMessage.SetButtonEnabled(sender);
        }
        if (parent == OptionObjects.Screenlock.Parent)
        {
            OptionObjects.Screenlock.SetButtonEnabled(sender);
        }
        if (parent == OptionObjects.PowerSaveMode.Parent)
        {
            OptionObjects.PowerSaveMode.SetButtonEnabled(sender);
        }
        if (parent == OptionObjects.OpenBattle.Parent)
        {
            OptionObjects.OpenBattle.SetButtonEnabled(sender);
        }
        if (parent == OptionObjects.LowGraphicsMode.Parent)
        {
            OptionObjects.LowGraphicsMode.SetButtonEnabled(sender);
        }

        var currentOptionData = GetCurrentOptionData();
        AdjustOptionValue(currentOptionData);
        RequestOptionDataSave();
    }
    /// <summary>
    /// Progress is reported as count and total: at 3 of 4 the label reads "75.0 %" and the popup
    /// stays visible; at 4 of 4 the popup hides and the downloaded button shows.
    /// RefreshVoiceDownloadButton is also passed to VoiceDownload.
    /// </summary>
    void OnClickDownloadSound()
    {
        _checkVoiceFiles.Clear();
        Action<int, int, List<string>> progress = (count, total, fileList) =>
        {
            bool isVisible = count < total;
            
            UIHelper.EnableGameObject(VoiceDownloadPopup.Root, isVisible);
            SetVoiceDownloadButtonState(isVisible);

            float percentage = (float)count / (float)total * 100f;
            UIHelper.SetUiLabelText(VoiceDownloadPopup.ProgressLabel, string.Format("{0:F1} %", percentage));
            _checkVoiceFiles = fileList;
        };
        DownloadCoroutine = StartCoroutine(UpdateScene.VoiceDownload(progress, RefreshVoiceDownloadButton));
    }
    /// <summary>
    /// Acts only while the popup is visible, which the progress callback keeps true while count is
    /// below total.
    /// </summary>
    public void OnClickCancelVoiceDownload()
    {
        if (!UIHelper.IsUiWidgetVisible(VoiceDownloadPopup.Root))
            return;
        StopCoroutine(DownloadCoroutine);
        // Writes the last reported file list so an interrupted download leaves a record of the
        // remaining files.
        UpdateScene.WriteLeftVoiceFileList(_checkVoiceFiles);
        
        UIHelper.EnableGameObject(VoiceDownloadPopup.Root, false);
        RefreshVoiceDownloadButton();
    }
    /// <summary>
    /// Nothing happens until the user confirms; then any running download is stopped before the
    /// files are deleted and the buttons refreshed.
    /// </summary>
    void OnClickDeleteVoice()
    {
        PersistentScene.Static.ShowConfirmPopup(UtilityLocalize.GetClientTextMessage(Shared.ClientTextKey.MessageKey.OPTION_DELETE_VOICE_CONFIRM), () =>
        {
            if (DownloadCoroutine != null)
                StopCoroutine(DownloadCoroutine);
            UpdateScene.DeleteVoiceFiles();
            RefreshVoiceDownloadButton();
        });
    }
}
