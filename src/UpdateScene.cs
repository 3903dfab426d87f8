/*
 * Runs the startup update flow: it checks the client version with the server, compares the
 * server's asset manifest with the local asset.xml, downloads and extracts the zip archives that
 * hold changed files, and then loads tables and moves on to the login scene. Control passes
 * through coroutines in a fixed order: Awake, DelayedStart, SendUpdateRequest,
 * CheckAssetVersionCoroutine, PatchAssetCoroutine, LoadTableAndStartGameCoroutine. Popup buttons
 * and the patch coroutine share instance flags, such as whether to download voice files. The
 * download loop and the extraction coroutines share an UnzipContext. Static helpers manage
 * optional voice files through two newline-separated list files: one for downloaded files and one
 * for files not yet downloaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Shared;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using UnityEngine;

using Shared.DataClass;
using Debug = UnityEngine.Debug;

/// <summary>
/// Scene behaviour that drives the update screen. All of its work starts from Awake and runs as
/// coroutines on this component, so stopping or destroying the object also stops the update.
/// </summary>
public class UpdateScene : BaseScene
{
    /// <summary>
    /// State shared between PatchAssetCoroutine's download loop and the
    /// UnzipDownloadedArchiveCoroutine instances it starts. The loop waits while
    /// ProgressingArchivePathList is non-empty, so only one archive is extracted at a time.
    /// OnUnzipped uses the other members to keep the local manifest in step with what has been
    /// extracted.
    /// </summary>
    private class UnzipContext
    {
        public UnzipContext()
        {
            // Both lists are created here so that the extraction coroutine and OnUnzipped can add
            // to them without null checks.
            this.ProgressingArchivePathList = new List<string>();
            this.ProgressedArchivePathList = new List<string>();
        }

        /// <summary>
        /// An archive path is added when its extraction begins. It is removed when extraction ends
        /// or when the zip cannot be opened, so an empty list means no extraction is running.
        /// </summary>
        public List<string> ProgressingArchivePathList { get; set; }
        /// <summary>
        /// An archive path is appended after each finished extraction. Only its count is read, by
        /// OnUnzipped, to decide when to save progress.
        /// </summary>
        public List<string> ProgressedArchivePathList { get; set; }
        /// <summary>
        /// The local manifest. OnUnzipped rewrites its entries as files are extracted, and that
        /// partial state is what gets saved periodically.
        /// </summary>
        public AssetVersionInfo AssetVersionInfo { get; set; }
        /// <summary>
        /// The server manifest for the target version. It supplies the source hash and size that
        /// OnUnzipped copies into each updated local entry.
        /// </summary>
        public AssetVersionInfo NewAssetVersionInfo { get; set; }
    }

    public UpdateGameObjectContainer UpdateGameObjects;
    public VoiceFileDownloadPopup VoiceDownloadObjects;
    /// <summary>
    /// Set to true by LoadTableAndStartGameCoroutine once tables are loaded. This class never
    /// resets it.
    /// </summary>
    public bool IsAssetPatchFinished { get; set; }
	
    /// <summary>
    /// The client version string must have exactly this many dot-separated integer parts.
    /// </summary>
    private const int VERSION_LENGTH = 3;
    /// <summary>
    /// Comic data taken from the update response, with BaseUrl filled in from the same response.
    /// When it is non-null, PatchAssetCoroutine shows a comic viewer during the download.
    /// </summary>
    private ComicGroupRefineData _comicGroupRefineData = null;
    /// <summary>
    /// Set to false in Awake and checked before each archive download. When true, the download loop
    /// returns without saving the manifest.
    /// </summary>
    private bool _skipRequested;
    /// <summary>
    /// Ensures the download loop starts LoadingTextCoroutine at most once.
    /// </summary>
    private bool _showLoadingMessage;
    /// <summary>
    /// True while the option OpeningTutorialCompleted is 0. It is sent in the update request and
    /// chooses between the tutorial and the loading text when the comic closes.
    /// </summary>
    private bool _isInitial;
    /// <summary>
    /// Set by either voice popup button. PatchAssetCoroutine waits on it only when no local
    /// asset.xml could be read.
    /// </summary>
    private bool _downloadStart = false;
    /// <summary>
    /// Starts as true only if the downloaded-voice list file already exists, and the popup buttons
    /// overwrite it. When false, manifest files under a Voice folder are left out of the integrity
    /// check.
    /// </summary>
    private bool _downloadVoice = true;

    public ComicViewerComponent ComicViewer { get; set; }

    public override bool IsScreenlock()
    {
        return true;
    }

    /// <summary>
    /// Puts every label into a placeholder state, using "-" for values not yet known, wires the
    /// start and voice popup buttons, and starts DelayedStart. The later coroutines fill in the
    /// real values.
    /// </summary>
    private void Awake()
    {
        string voiceDownloadedFilePath = PersistentScene.GetAssetbundlePath("");
        voiceDownloadedFilePath += "/" + AssetVersionInfo.GetVoiceDownloadedListName();
        // Having a downloaded-voice list from an earlier run makes voice download the default
        // choice.
        _downloadVoice = File.Exists(voiceDownloadedFilePath);

        _skipRequested = false;
        // A value of 0, meaning the opening tutorial has not been completed, marks this as the
        // initial run.
        _isInitial = PersistentScene.Static.Option.GetValueInt("OpeningTutorialCompleted") == 0;

        PersistentScene.Static.AudioManager.StopBgmClip(0.3f);
        HomeScene.IsNoticeLaunched = false;
        UIHelper.SetUiLabelText(UpdateGameObjects.AnnounceText, UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UPDATE_CHECK));
        UIHelper.EnableGameObject(UpdateGameObjects.AnnounceText, true);
        UIHelper.EnableGameObject(UpdateGameObjects.LoadingText, false);
        UIHelper.EnableGameObject(UpdateGameObjects.Panel, true);

        string revisionMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UPDATE_VERSION_REVISION,
            "value", PersistentScene.Static.Config.configData.Revision
        );
        UIHelper.SetUiLabelText(UpdateGameObjects.RevisionLabel, revisionMessage);

        string clientVersionMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UPDATE_VERSION_CLIENT,
            "value", PersistentScene.Static.Config.configData.Version
        );
        UIHelper.SetUiLabelText(UpdateGameObjects.VersionLabel, clientVersionMessage);

        // Shows "-" until CheckAssetVersionCoroutine replaces it with the server's asset version.
        string assetVersionMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UPDATE_VERSION_ASSET,
            "value", "-"
        );
        UIHelper.SetUiLabelText(UpdateGameObjects.AssetLabel, assetVersionMessage);

        // The count placeholders stay until PatchAssetCoroutine knows how many archives it must
        // download.
        string updateCountMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UPDATE_COUNT,
            "count", "- ",
            "max", " -"
        );
        UIHelper.SetUiLabelText(UpdateGameObjects.UpdateCountLabel, updateCountMessage);

        UIHelper.SetUiSliderValueFix(UpdateGameObjects.UpdateSlider, 0f);

        UIHelper.RegisterUIButtonHandler(
            UpdateGameObjects.StartButton, gameObject, OnPressStartButton,
            bestColliderAutoSize: true, bestColliderKeepDepth: true
        );

        // Hidden until LoadRandomImageCoroutine has assigned a texture.
        UIHelper.EnableGameObject(UpdateGameObjects.ImageTexture, false);
        // The voice choice popup is shown only by PatchAssetCoroutine on a first download.
        UIHelper.EnableGameObject(VoiceDownloadObjects.Root, false);
        UIHelper.RegisterUIButtonHandler(VoiceDownloadObjects.OkButton, gameObject, OnClickVoiceOK,
            bestColliderAutoSize: true, bestColliderKeepDepth: true);
        UIHelper.RegisterUIButtonHandler(VoiceDownloadObjects.CancelButton, gameObject, OnClickVoiceCancel,
            bestColliderAutoSize: true, bestColliderKeepDepth: true);

        // StartCoroutine runs DelayedStart up to its first yield before the lines below execute.
        StartCoroutine(DelayedStart());

        ShowStartButton(false);
        UIHelper.EnableGameObject(UpdateGameObjects.SliderUnknownObject, true);
    }

    /// <summary>
    /// Asks the slider foreground's UIManualStretch to recompute its stretch. It returns quietly if
    /// the slider, its foreground or the component is missing.
    /// </summary>
    private void SetUpdateSliderLength()
    {
        if (UpdateGameObjects.UpdateSlider == null)
            return;
        Transform foreground = UpdateGameObjects.UpdateSlider.foreground;
        if (foreground == null)
            return;

        UIManualStretch uiManualStretch = foreground.GetComponent<UIManualStretch>();
        if (uiManualStretch == null)
            return;

        uiManualStretch.Initialize(false);
        uiManualStretch.ProcessStretch();
    }

    /// <summary>
    /// Runs after every Awake in the scene, so the stretch is computed once the layout objects
    /// exist.
    /// </summary>
    private void Start()
    {
        SetUpdateSliderLength();
    }

    /// <summary>
    /// Restores the default sleep timeout, which VoiceDownload sets to NeverSleep.
    /// </summary>
    private void OnDestroy()
    {
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }

    /// <summary>
    /// Shows the background image first, then polls once per frame until no scene move is running
    /// and a request URL is available. Only then does it send the update request, because
    /// SendUpdateRequest needs that URL.
    /// </summary>
    private IEnumerator DelayedStart()
    {
        yield return StartCoroutine(LoadRandomImageCoroutine());

        while (PersistentScene.Static.SceneMoveManager.IsSceneMoving ||
               PersistentScene.Static.IsRequestUrlEmpty())
        {
            yield return null;
        }
        if (UpdateGameObjects.Panel != null)
        {
            // Every UIManualAnchor under the panel is disabled; null entries are skipped.
            UIManualAnchor[] manualAnchors = UpdateGameObjects.Panel.GetComponentsInChildren<UIManualAnchor>();
            if (manualAnchors != null)
            {
                foreach (UIManualAnchor manualAnchor in manualAnchors)
                {
                    if (manualAnchor == null)
                        continue;
                    manualAnchor.enabled = false;
                }
            }
        }

        SendUpdateRequest();
    }

    /// <summary>
    /// Picks a random loading image and tries to load it from the platform file path. If there is
    /// no file name, the request fails, or no texture comes back, it falls back to the GameNameLogo
    /// resource.
    /// </summary>
    private IEnumerator LoadRandomImageCoroutine()
    {
        if (UpdateGameObjects.ImageTexture == null)
        {
            yield break;
        }

        Texture tex = null;
        string textureFilename = PersistentScene.Static.UpdateImageDataManager.GetRandomFileName();

        if (!string.IsNullOrEmpty(textureFilename))
        {
            textureFilename = textureFilename.Trim();
            string backgoundImageUrl = PersistentScene.GetLoadingImageAssetbundlePath(textureFilename);
            string backgoundImagePath = AssetbundleManager.GetPlatformFilePath(backgoundImageUrl);
            DebugWrapper.Log("Try to load from streaming asset first : " + backgoundImagePath);
            WWW backgoundImageWww = new WWW(backgoundImagePath);
            yield return backgoundImageWww;
            // Both conditions must hold; an empty error with no texture still leads to the
            // fallback.
            if (string.IsNullOrEmpty(backgoundImageWww.error) && backgoundImageWww.texture)
            {
                tex = backgoundImageWww.texture;
                backgoundImageWww.Dispose();
            }
        }

        if (tex == null)
        {
            tex = Resources.Load("GameNameLogo") as Texture;
        }

        // Creates a material with an unlit transparent shader if the widget has none, so that the
        // texture can be assigned.
        if (UpdateGameObjects.ImageTexture.material == null)
        {
            Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
            UpdateGameObjects.ImageTexture.material = mat;
        }
        UpdateGameObjects.ImageTexture.material.mainTexture = tex;
        UIHelper.EnableGameObject(UpdateGameObjects.ImageTexture, true);
    }

    private void ShowStartButton(bool show)
    {
        UIHelper.EnableGameObject(UpdateGameObjects.StartButton, show);
    }

    /// <summary>
    /// Hides the button, stops the update speech, quits the tutorial and hides the comic.
    /// LoadTableAndStartGameCoroutine polls these same states before it moves to the login scene.
    /// </summary>
    public void OnPressStartButton()
    {
        ShowStartButton(false);
        PersistentScene.Static.TutorialProcessor.StopUpdateSpeak();
        PersistentScene.Static.TutorialProcessor.QuitTutorial();
        if (ComicViewer != null)
        {
            ComicViewer.ShowComic(false);
        }
    }

    /// <summary>
    /// The player agreed to voice download. Setting _downloadStart releases the wait in
    /// PatchAssetCoroutine.
    /// </summary>
    public void OnClickVoiceOK()
    {
        this._downloadStart = true;
        this._downloadVoice = true;
        UIHelper.EnableGameObject(VoiceDownloadObjects.Root, false);
    }

    /// <summary>
    /// The player declined voice download, so voice files are skipped in the integrity check.
    /// _downloadStart still releases the wait.
    /// </summary>
    public void OnClickVoiceCancel()
    {
        this._downloadStart = true;
        this._downloadVoice = false;
        UIHelper.EnableGameObject(VoiceDownloadObjects.Root, false);
    }


    /// <summary>
    /// Asks the server whether this client version may continue and receives the common table data,
    /// the version time and the comic data. On success it starts the asset version check; on error
    /// it shows a popup whose retry calls this method again.
    /// </summary>
    private void SendUpdateRequest()
    {
        // Cleared before the request so that no value from an earlier attempt remains while
        // waiting for the reply.
        PersistentScene.Static.VersionTimeMs = 0;
        var request = new Shared.Update.Request
        {
            Initial = _isInitial
        };

        PersistentScene.TrackFunnelEvent(PersistentScene.FunnelEvent.VERSION_REQUEST);
        PersistentScene.RequestToServer<Shared.Update.Request, Shared.Update.Response>(
            request,
            (response) =>
            {
                PersistentScene.TrackFunnelEvent(PersistentScene.FunnelEvent.VERSION_REPLY);

                var serverCheckResult = response.ClientVersion;
                // A client whose major or minor version differs from the server's stops here. The
                // popup only opens the store page, and the update flow does not continue.
                if (!isValidClientVersion(serverCheckResult))
                {
                    PersistentScene.Static.ShowOneConfirmButtonPopup(UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.BUILD_UPDATE_JPN),
                        () => {
                            Application.OpenURL("market://details?id=com.example.games.qurare.gp");
                    });
                    return;
                }

                PersistentScene.TrackFunnelEvent(PersistentScene.FunnelEvent.VERSION_OK);
                // The table data is loaded before the asset check, which later waits for all data
                // to be loaded.
                PersistentScene.Static.CommonDataManager.LoadDataFromJson(response.CommonTableData);
                
                PersistentScene.Static.VersionTimeMs = response.VersionTimeMs;

                _comicGroupRefineData = response.ComicData;
                if (_comicGroupRefineData != null)
                {
                    // The comic data does not carry its own base URL, so the response's BaseUrl is
                    // attached before the viewer uses it.
                    _comicGroupRefineData.BaseUrl = response.BaseUrl;
                }

                BeginCheckAssetVersion();
            },
            (response) =>
            {
                PersistentScene.TrackFunnelEvent(PersistentScene.FunnelEvent.VERSION_REPLY);
                var errorMessage = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);

                // Passing this method as the retry action resends the whole request after the
                // player confirms.
                PersistentScene.Static.ShowErrorPopup(errorMessage, SendUpdateRequest);
            },
            PersistentScene.RequestToServerArgs.HideErrorPanel
        );


    }

    private void OnClickUpdateResultConfirmButton()
    {
    }

    private void OnGUI()
    {
    }

    /// <summary>
    /// Returns the documents path with backslashes turned into forward slashes and a trailing slash
    /// added; for example, C:\data becomes C:/data/. The local asset.xml lives here.
    /// </summary>
    public static string GetAssetDownloadPath()
    {
        return AssetbundleManager.GetDocumentsPath().Replace('\\', '/') + "/";
    }

    /// <summary>
    /// Root folder for extracted asset bundles, under the download path.
    /// </summary>
    public static string GetAssetbundleExtractPath()
    {
        return UpdateScene.GetAssetDownloadPath() + "assetbundles/";
    }

    /// <summary>
    /// Builds the update-info URL in the form "{request url}/{update file name}".
    /// </summary>
    public static string GetAssetUpdateFileUrl()
    {
        string updateFile = AssetVersionInfo.GetUpdateFileName();

        return string.Format(
            "{0}/{1}",
            PersistentScene.AssetbundleRequestUrl, updateFile
        );
    }
    
    /// <summary>
    /// Builds the URL of the server's voice file list under the voice folder.
    /// </summary>
    public static string GetAssetVoiceFileListUrl()
    {
        string fileName = AssetVersionInfo.GetVoiceFileNotDownloadedListName();

        return string.Format(
            "{0}/voice/{1}",
            PersistentScene.AssetbundleRequestUrl, fileName
        );
    }

    /// <summary>
    /// The _t query carries the current time in milliseconds, so each request URL is unique and not
    /// served from a cache.
    /// </summary>
    public static string GetAssetVersionFileUrl(int version)
    {
        string assetVersionFileName = AssetVersionInfo.GetAssetVersionFileName(version);
        // 캐시된 asset.xml 파일을 읽어 file integrity 검증하는 방식으로 업데이트하지 않고 있으므로,
        // 서버 asset.xml 읽기는 항상 서버에 요청하도록 함.
        return string.Format(
            "{0}/{1}?_t={2}",
            PersistentScene.AssetbundleRequestUrl, assetVersionFileName, Shared.Helper.Time.ToTimeMs(DateTime.Now)
        );
    }

    private void BeginCheckAssetVersion()
    {
        StartCoroutine(CheckAssetVersionCoroutine());
    }

    /// <summary>
    /// Accepts the client only when the first two numbers of the server's version equal the first
    /// two of the local version. The third local number only has to be a non-negative integer. For
    /// example, local 1.4.7 with server 1.4.0 passes, while server 1.5.0 fails.
    /// </summary>
    private bool isValidClientVersion(string clientVersionFromServer)
    {
        string clientVersion = PersistentScene.Static.Config.configData.Version;

        var clientVersionArray = clientVersion.Split('.');
        var serverVersionArray = clientVersionFromServer.Split('.');
        // Only the first two server parts are parsed, so the server string needs at least two
        // dot-separated integers.
        int[] valueFromServer = {int.Parse(serverVersionArray[0]), int.Parse(serverVersionArray[1])};

        if (clientVersionArray.Length != VERSION_LENGTH)
        {
            Debug.LogError("Current version: " + PersistentScene.Static.Config.configData.Version +
                            ", Client version must be consist of three level");
            return false;
        }

        // Each local part must parse as an int; a part such as 4a rejects the version.
        int[] valueFromApp = new int[VERSION_LENGTH];
        for (int index = 0; index < VERSION_LENGTH; ++index)
        {
            if (!int.TryParse(clientVersionArray[index], out valueFromApp[index]))
            {
                Debug.LogError("Current version: " + PersistentScene.Static.Config.configData.Version +
                                ", Client version must be consist of integer type");
                return false;
            }
        }

        foreach (var value in valueFromApp)
        {
            if (value < 0)
            {
                Debug.LogError("Current version: " + PersistentScene.Static.Config.configData.Version +
                                ", Client version must be consist of positive integer");
                return false;
            }
        }

        if (valueFromServer[0] != valueFromApp[0] || valueFromServer[1] != valueFromApp[1])
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Result of a confirm popup. It stays Waiting until one of the popup callbacks sets Ok or
    /// Cancel.
    /// </summary>
    private enum PopupInputType
    {
        Waiting,
        Ok,
        Cancel,
    }
    /// <summary>
    /// On a cellular data connection, warns before downloading. OK continues; Cancel asks whether
    /// to quit. Confirming the quit closes the application, while declining it shows the warning
    /// again. On any other network state it returns at once.
    /// </summary>
    private static IEnumerator ConfirmDataCarrierWarning()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            PopupInputType dataCarrierWarningInput;
            PopupInputType quitInput;

            do
            {
                dataCarrierWarningInput = PopupInputType.Waiting;
                PersistentScene.Static.ShowConfirmPopup(
                    UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.DATA_CARRIER_WARNING),
                    () =>
                    {
                        dataCarrierWarningInput = PopupInputType.Ok;
                    },
                    () =>
                    {
                        dataCarrierWarningInput = PopupInputType.Cancel;
                    }
                );
                // The callbacks run later, so the coroutine polls the flag once per frame.
                while (dataCarrierWarningInput == PopupInputType.Waiting)
                {
                    yield return null;
                }

                if (dataCarrierWarningInput == PopupInputType.Ok)
                {
                    yield break;
                }

                quitInput = PopupInputType.Waiting;
                PersistentScene.Static.ShowConfirmPopup(
                    UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.APPLICATION_QUIT),
                    () =>
                    {
                        quitInput = PopupInputType.Ok;
                    },
                    () =>
                    {
                        quitInput = PopupInputType.Cancel;
                    }
                );
                while (quitInput == PopupInputType.Waiting)
                {
                    yield return null;
                }
            } while (quitInput != PopupInputType.Ok);

            // Background running is turned off before Quit.
            Application.runInBackground = false;
            Application.Quit();
        }
    }

    /// <summary>
    /// Fetches the update info without caching and reads the target asset version and whether an
    /// update is enabled. If an update is needed, it fetches that version's manifest and runs
    /// PatchAssetCoroutine, then records the new version and loads tables. Either network failure
    /// shows a popup whose retry restarts this coroutine from the beginning.
    /// </summary>
    private IEnumerator CheckAssetVersionCoroutine()
    {
        // develop
        float timestamp = Time.realtimeSinceStartup;

        string updateFileUrl = GetAssetUpdateFileUrl();
        DebugWrapper.Log("Checking latest version from " + updateFileUrl);

        // The no-cache header asks for a fresh copy, so a new version is seen as soon as it is
        // published.
        var headerDic = new Dictionary<string, string>() {
            {"Cache-Control", "no-cache" }
        };

        WWW serverVersionWww = new WWW(updateFileUrl, null, headerDic);
        DebugWrapper.Log("///// www (server ver) created /////");
        yield return serverVersionWww;
        
        // develop
        float updatedtimestamp = Time.realtimeSinceStartup;
        DebugWrapper.Log("///// www (server ver) = " + (updatedtimestamp - timestamp) + " sec /////");
        timestamp = updatedtimestamp;

        if (!string.IsNullOrEmpty(serverVersionWww.error))
        {
            string message = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.NETWORK_UNABLE);
            PersistentScene.Static.ShowErrorPopup(message, () =>
            {
                StartCoroutine(CheckAssetVersionCoroutine());
            });
            DebugWrapper.LogError("Server assetbundle version error #1 : " + serverVersionWww.error);
            yield break;
        }

        string updateInfoText = Encoding.UTF8.GetString(serverVersionWww.bytes);

        PersistentScene.TrackFunnelEvent(PersistentScene.FunnelEvent.DOWNLOAD_BEGIN);

        // The stored version is only logged; whether to update depends on updateEnabled and on the
        // per-file check in PatchAssetCoroutine.
        int myVersion = PersistentScene.Static.Option.GetValueInt("AssetVersion");
        int newVersion;
        bool updateEnabled;
        AssetVersionInfo.ReadUpdateInfo(updateInfoText, out newVersion, out updateEnabled);

        DebugWrapper.Log("Latest version   : " + newVersion);
        DebugWrapper.Log("My version       : " + myVersion);
        DebugWrapper.Log("Update enabled   : " + updateEnabled);
        string versionMessage = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UPDATE_VERSION_ASSET,
            "value", newVersion
        );
        UIHelper.SetUiLabelText(UpdateGameObjects.AssetLabel, versionMessage);

        // The force flag is cleared as it is used, so it applies to one check only.
        if (PersistentScene.Static.ForceDownloadAssets)
        {
            PersistentScene.Static.ForceDownloadAssets = false;
            DebugWrapper.Log("FORCED UPDATE");
            updateEnabled = true;
        }

        // With updates disabled, no manifest is fetched and the stored AssetVersion stays
        // unchanged.
        if (!updateEnabled)
        {
            StartCoroutine(LoadTableAndStartGameCoroutine());
            yield break;
        }

        string newAssetVersionFileUrl = GetAssetVersionFileUrl(newVersion);
        var headerDic2 = new Dictionary<string, string>() {
            {"Cache-Control", "no-cache" }
        };

        WWW assetVersionWww = new WWW(newAssetVersionFileUrl, null, headerDic2);
        DebugWrapper.Log("///// www (asset ver) created /////");
        yield return assetVersionWww;

        // develop
        updatedtimestamp = Time.realtimeSinceStartup;
        DebugWrapper.Log("///// www (asset ver) = " + (updatedtimestamp - timestamp) + " sec /////");
        timestamp = updatedtimestamp;

        if (!string.IsNullOrEmpty(assetVersionWww.error))
        {
            string message = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.NETWORK_UNABLE);
            PersistentScene.Static.ShowErrorPopup(message, () =>
            {
                StartCoroutine(CheckAssetVersionCoroutine());
            });
            DebugWrapper.LogError("Server assetbundle version error #2 : " + assetVersionWww.error);
            yield break;
        }

        DebugWrapper.LogWarning("Begin update!");
        string xmlText = Encoding.UTF8.GetString(assetVersionWww.bytes);
        // Waits for the whole patch, including the last extraction, before the version is
        // recorded.
        yield return StartCoroutine(PatchAssetCoroutine(xmlText, newVersion));

        // The version is stored only after PatchAssetCoroutine returns.
        PersistentScene.Static.Option.SetValue("AssetVersion", newVersion);

        DebugWrapper.Log("Finished");

        StartCoroutine(LoadTableAndStartGameCoroutine());
    }

    /// <summary>
    /// Waits for all data to load, then shows the start button and marks the patch as finished. It
    /// then waits in turn for the comic to close, the opening tutorial to end and the update speech
    /// to stop. After that it marks the opening tutorial as completed and moves to the login scene.
    /// </summary>
    private IEnumerator LoadTableAndStartGameCoroutine()
    {
        bool allDataLoaded = false;
        // The callback flips a local flag, which the loop below polls once per frame.
        StartCoroutine(PersistentScene.Static.WaitForAllDataLoadedCoroutine(
            false, () => { allDataLoaded = true; }
        ));
        while (!allDataLoaded)
        {
            yield return null;
        }

        PersistentScene.TrackFunnelEvent(PersistentScene.FunnelEvent.DOWNLOAD_END);
        DebugWrapper.Log("TABLE LOAD END");

        ShowStartButton(true);

        if(ComicViewer != null)
        {
            ComicViewer.EnableSkipButtonGameObject(false);
        }

        IsAssetPatchFinished = true;

        if (ComicViewer != null)
        {
            while (ComicViewer.IsShowingComic)
            {
                yield return null;
            }
        }

        while(PersistentScene.Static.TutorialProcessor.IsInOpeningTutorial)
        {
            yield return null;
        }

        // Speech is stopped before waiting for it, so the wait ends once the stop has taken
        // effect.
        PersistentScene.Static.TutorialProcessor.StopUpdateSpeak();

        while(PersistentScene.Static.TutorialProcessor.IsUpdateSpeaking)
        {
            yield return null;
        }

        // Written only here, so an update that is quit before this point is treated as the initial
        // run again next time.
        PersistentScene.Static.Option.SetValue("OpeningTutorialCompleted", 1);

        ShowStartButton(false);
        PersistentScene.Static.SceneMoveManager.MoveScene(SceneType.LandscapeLogin, true, null, true, true);
    }

    /// <summary>
    /// Decides whether a local entry still matches the server entry. Each size pair is compared
    /// only when both sizes are positive. The source hashes are compared when both are present;
    /// otherwise the file hashes are compared. For example, local FileSize 0 with server FileSize
    /// 1200 skips the size check, and matching source hashes then return true.
    /// </summary>
    public bool IsValidMd5(AssetVersionInfo.FileInfo myFileInfo, AssetVersionInfo.FileInfo fileInfo)
    {
        if ((myFileInfo.FileSize > 0) && (fileInfo.FileSize > 0))
        {
            if (!myFileInfo.FileSize.Equals(fileInfo.FileSize))
                return false;
        }

        if ((myFileInfo.FileSourceSize > 0) && (fileInfo.FileSourceSize > 0))
        {
            if (!myFileInfo.FileSourceSize.Equals(fileInfo.FileSourceSize))
                return false;
        }

        if (string.IsNullOrEmpty(myFileInfo.FileSourceMd5)
            || string.IsNullOrEmpty(fileInfo.FileSourceMd5))
        {
            return string.Equals(myFileInfo.FileMd5, fileInfo.FileMd5);
        }
        return string.Equals(myFileInfo.FileSourceMd5, fileInfo.FileSourceMd5);
    }

    /// <summary>
    /// Parses the server manifest and loads the local asset.xml, then lists the files that are
    /// missing or no longer match. It downloads each archive that contains any of them, one at a
    /// time, and extracts it while the next one downloads. At the end it saves the server manifest
    /// as the local one. Parse failure, nothing to update, or a skip request ends it early.
    /// </summary>
    IEnumerator PatchAssetCoroutine(string xmlText, int newVersion)
    {
        
        // develop
        string assetDownloadPath = GetAssetDownloadPath();
        string myAssetVersionFilePath = assetDownloadPath + "asset.xml";

        // develop
        float updatedtimestamp = Time.realtimeSinceStartup;
        float timestamp = updatedtimestamp;

        AssetVersionInfo newAssetVersionInfo = new AssetVersionInfo();
        // An unparsable server manifest ends the patch without touching local files.
        if (!newAssetVersionInfo.LoadAssetVersionText(xmlText))
        {
            DebugWrapper.LogError("Parsing error : " + xmlText);
            yield break;
        }

        // develop
        updatedtimestamp = Time.realtimeSinceStartup;
        DebugWrapper.Log("///// load www asset version text = " + (updatedtimestamp - timestamp) + " sec /////");
        timestamp = updatedtimestamp;

        //data open check..
        bool virginDownload = false;

        AssetVersionInfo myAssetVersionInfo = new AssetVersionInfo();
        // A missing or unreadable local asset.xml marks this as a first download. The result of
        // parsing the local text is not checked here.
        try
        {
            string myAssetVersionText = File.ReadAllText(myAssetVersionFilePath);
            myAssetVersionInfo.LoadAssetVersionText(myAssetVersionText);
        }
        catch (System.Exception)
        {
            virginDownload = true;
        }

        // develop
        updatedtimestamp = Time.realtimeSinceStartup;
        DebugWrapper.Log("///// load client asset version text = " + (updatedtimestamp - timestamp) + " sec /////");
        timestamp = updatedtimestamp;

        // Only on a first download is the voice popup shown, and the patch waits until one of its
        // buttons is pressed.
        if (virginDownload)
        {
            UIHelper.EnableGameObject(VoiceDownloadObjects.Root, true);

            while (this._downloadStart == false)
                yield return null;
        }

        DebugWrapper.Log("Begin checking file integrity..");
        List<AssetVersionInfo.FileInfo> invalidFileInfoList = new List<AssetVersionInfo.FileInfo>();
        foreach (AssetVersionInfo.FileInfo fileInfo in newAssetVersionInfo.FileDictionary.Values)
        {
            // A file counts as a voice file when "/Voice/" appears after the first character of
            // its path.
            bool voiceFile = fileInfo.FilePath.IndexOf("/Voice/", StringComparison.Ordinal) > 0;
            if (this._downloadVoice == false && voiceFile == true)
            {
                continue;
            }

            // With the force flag set, every file that was not skipped is downloaded again.
            if (PersistentScene.Static.ForceUpdateAsset)
            {
                invalidFileInfoList.Add(fileInfo);
                continue;
            }

            AssetVersionInfo.FileInfo myFileInfo;
            // A file absent from the local manifest is always downloaded.
            if (!myAssetVersionInfo.FileDictionary.TryGetValue(fileInfo.FilePath, out myFileInfo))
            {
                invalidFileInfoList.Add(fileInfo);
                continue;
            }

            if (IsValidMd5(myFileInfo, fileInfo) == false)
            {
                invalidFileInfoList.Add(fileInfo);
                continue;
            }
        }

        // develop
        updatedtimestamp = Time.realtimeSinceStartup;
        DebugWrapper.Log("///// file integrity check = " + (updatedtimestamp - timestamp) + " sec /////");

        // Nothing changed, so it returns and the caller still records the new version.
        if (invalidFileInfoList.Count == 0 && PersistentScene.Static.ForceUpdateAsset == false)
        {
            yield break;
        }

        // The cellular warning comes after the check, so it is shown only when something will
        // actually be downloaded.
        yield return StartCoroutine(ConfirmDataCarrierWarning());

        UIHelper.EnableGameObject(UpdateGameObjects.AnnounceText, false);
        UIHelper.EnableGameObject(UpdateGameObjects.LoadingText, false);
        bool showTutorial = false;

        // When comic data exists, the viewer is set up and started. Its callback hides the viewer
        // and then either starts the tutorial (initial run) or shows the loading text.
        if (_comicGroupRefineData != null)
        {
            ComicViewer = GetComicViewerComponent(UpdateGameObjects.ComicViewerPosition.transform);
            if (ComicViewer != null)
            {
                ComicViewer.Setup(ComicViewerComponent.ViewerType.Update, _comicGroupRefineData, () =>
                {
                    UIHelper.EnableGameObject(ComicViewer, false);
                    if (_isInitial)
                    {
                        UIHelper.EnableGameObject(UpdateGameObjects.ImageTexture, false);
                        if (!PersistentScene.Static.TutorialProcessor.StartOpeningTutorial())
                        {
                            // Start with opening tutorial is prior to this speak
                            PersistentScene.Static.TutorialProcessor.StartUpdateSpeak();
                        }
                    }
                    else
                    {
                        StartCoroutine(LoadingTextCoroutine());
                    }
                });
                ComicViewer.Process(0);
                showTutorial = true;
            }
        }

        // Without a comic, the tutorial path runs whether or not this is the initial run.
        if (!showTutorial)
        {
            UIHelper.EnableGameObject(UpdateGameObjects.ImageTexture, false);
            if (!PersistentScene.Static.TutorialProcessor.StartOpeningTutorial())
            {
                // Start with opening tutorial is prior to this speak
                PersistentScene.Static.TutorialProcessor.StartUpdateSpeak();
            }
        }

        // An archive is listed once, even if several of its files are invalid, because of the
        // break. For example, if archive A holds files x and y and both are invalid, A is added
        // only once.
        List<AssetVersionInfo.ArchiveInfo> needDownloadArchiveList = new List<AssetVersionInfo.ArchiveInfo>();
        foreach (AssetVersionInfo.ArchiveInfo archiveInfo in newAssetVersionInfo.Patch.ArchiveList)
        {
            foreach (AssetVersionInfo.FileInfo invalidInfoInfo in invalidFileInfoList)
            {
                if (archiveInfo.IncludedFilePathList.Contains(invalidInfoInfo.FilePath))
                {
                    needDownloadArchiveList.Add(archiveInfo);
                    break;
                }
            }
        }

        // Archives for a version live under "{request url}/{version}/".
        string archivePath = string.Format(
            "{0}/{1}/",
            PersistentScene.AssetbundleRequestUrl,
            newVersion
        );

        // Counts consecutive failed downloads of the current archive and is reset after each
        // success.
        int retryErrorCount = 0;

        UnzipContext unzipContext = new UnzipContext()
        {
            AssetVersionInfo = myAssetVersionInfo,
            NewAssetVersionInfo = newAssetVersionInfo
        };

        float downloadStartTime = Time.time;

        int currentCount = 0;
        // maxCount is the number of archives, not files, so the counter and slider move once per
        // archive.
        int maxCount = needDownloadArchiveList.Count;

        string message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UPDATE_COUNT,
            "count", currentCount,
            "max", maxCount
        );
        UIHelper.SetUiLabelText(UpdateGameObjects.UpdateCountLabel, message);

        // The indeterminate slider object is hidden once real counts are shown.
        UIHelper.EnableGameObject(UpdateGameObjects.SliderUnknownObject, false);

        int archiveIndex = 0;
        // archiveIndex advances only after a successful download, so a failed archive is retried
        // at the same index.
        while (archiveIndex < maxCount)
        {
            // The manifest is not saved on this path.
            if (_skipRequested)
            {
                // Abandon all files to be downloaded
                yield break;
            }

            AssetVersionInfo.ArchiveInfo archiveInfo = needDownloadArchiveList[archiveIndex];

            string archiveFileUrl = string.Format(
                "{0}{1}?_t={2}",
                archivePath, archiveInfo.ArchiveFileInfo.FilePath, Shared.Helper.Time.ToTimeMs(DateTime.Now)
            );

            DateTime downloadZipStartTime = DateTime.Now;

            // The count is 1-based and the slider moves before the download begins; for example,
            // the 3rd of 8 archives sets the slider to 0.375.
            currentCount = archiveIndex + 1;
            message = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UPDATE_COUNT,
                "count", currentCount,
                "max", maxCount
            );
            UIHelper.SetUiLabelText(UpdateGameObjects.UpdateCountLabel, message);
            
            UIHelper.SetUiSliderValue(UpdateGameObjects.UpdateSlider, (float)currentCount / (float)maxCount);

            WWW archiveFileWww = new WWW(archiveFileUrl);
            yield return archiveFileWww;
            if (!string.IsNullOrEmpty(archiveFileWww.error))
            {
                DebugWrapper.LogError("Downloading error : path=" + archiveFileUrl
                                      + " error=" + archiveFileWww.error);

                bool confirmed = true;
                // After more than 10 consecutive failures, the loop waits for the player to
                // confirm a popup, which resets the count. Every failure then waits one second
                // before retrying.
                if (++retryErrorCount > 10)
                {
                    confirmed = false;
                    String alertMessage = UtilityLocalize.GetErrorMessage(BaseSocketItem.ErrorMessageKey.SERVER_DOWN);
                    PersistentScene.Static.ShowErrorPopup(alertMessage, () =>
                    {
                        retryErrorCount = 0;
                        confirmed = true;
                    });
                }

                while (!confirmed)
                {
                    yield return null;
                }
                
                yield return new WaitForSeconds(1);
            }
            else
            {
                // The bytes are copied into a stream for extraction so the request can be disposed
                // right away.
                MemoryStream archiveStream = new MemoryStream(archiveFileWww.bytes);
                archiveFileWww.Dispose();

                // Waits for the previous extraction to finish, so two extractions never run at
                // once even though this download has already completed.
                while (unzipContext.ProgressingArchivePathList.Count > 0)
                {
                    yield return null;
                }

                // On indices 0, 10, 20 and so on, memory is collected and unused assets are
                // unloaded before the next extraction.
                if (archiveIndex % 10 == 0)
                {
                    System.GC.Collect();
                    yield return Resources.UnloadUnusedAssets();
                }

                // Extraction is started without waiting, so the loop goes on to download the next
                // archive while this one is extracted. OnUnzipped runs when it finishes.
                StartCoroutine(UnzipDownloadedArchiveCoroutine(
                    unzipContext, archiveInfo, archiveStream, null, OnUnzipped
                ));

                ++archiveIndex;
                retryErrorCount = 0;

                // Loading text starts at most once, and only when neither the comic nor the
                // tutorial or speech is on screen.
                if (!_showLoadingMessage)
                {
                    if ((ComicViewer == null) || !ComicViewer.IsShowingComic)
                    {
                        if (!PersistentScene.Static.TutorialProcessor.IsInOpeningTutorial &&
                            !PersistentScene.Static.TutorialProcessor.IsUpdateSpeaking)
                        {
                            _showLoadingMessage = true;
                            StartCoroutine(LoadingTextCoroutine());
                        }
                    }
                }
            }
        }

        UIHelper.SetUiSliderValue(UpdateGameObjects.UpdateSlider, 1);

#region download voiceCollection (optional)
        // After a first download with voice chosen, the not-downloaded voice list is written with
        // no entries.
        if (virginDownload && this._downloadVoice == true)
        {
            List<string> voiceUrlList = new List<string>();

            // zip file don't have voice...
            WriteLeftVoiceFileList(voiceUrlList);
        }
#endregion

        // Waits for the last extraction, whose OnUnzipped call would otherwise run after the save
        // below.
        while (unzipContext.ProgressingArchivePathList.Count > 0)
        {
            yield return null;
        }

        float downloadEndTime = Time.time;
        float elapsedDownloadTime = downloadEndTime - downloadStartTime;
        DebugWrapper.Log("Elapsed download time : " + elapsedDownloadTime);

        // Saving the full server manifest replaces the partial state saved by OnUnzipped, marking
        // every file as current.
        SaveMyAssetVersionToFile(newAssetVersionInfo);
    }

    /// <summary>
    /// After an archive is extracted, it hashes each listed file on disk and replaces the matching
    /// local manifest entry. The entry uses the measured hash and size together with the server's
    /// source hash and size. Paths absent from the server manifest are left alone. Every tenth
    /// completed archive, the partial local manifest is saved.
    /// </summary>
    private void OnUnzipped(UnzipContext unzipContext, AssetVersionInfo.ArchiveInfo archiveInfo)
    {
        string rootPath = GetAssetbundleExtractPath();
        foreach (string filePath in archiveInfo.IncludedFilePathList)
        {
            // Files listed under a Voice folder are written under Sound by the extractor, so the
            // same mapping finds them on disk.
            string extractedFileSourcePath = filePath.Replace("/Voice/", "/Sound/");
            string extractedFilePath = rootPath + extractedFileSourcePath;
            using (FileStream fileStream = File.OpenRead(extractedFilePath))
            {
                string fileSourceMd5;
                int fileSourceSize;
                AssetVersionInfo.GetFileInfo(fileStream, out fileSourceMd5, out fileSourceSize);

                AssetVersionInfo.FileInfo fileInfo;
                if (!unzipContext.NewAssetVersionInfo.FileDictionary.TryGetValue(filePath, out fileInfo))
                {
                    continue;
                }
                // Remove before Add avoids a duplicate-key error when the path already has a local
                // entry.
                unzipContext.AssetVersionInfo.FileDictionary.Remove(filePath);
                unzipContext.AssetVersionInfo.FileDictionary.Add(filePath, new AssetVersionInfo.FileInfo()
                {
                    FilePath = filePath,
                    FileSize = fileSourceSize,
                    FileMd5 = fileSourceMd5,
                    FileSourceMd5 = fileInfo.FileSourceMd5,
                    FileSourceSize = fileInfo.FileSourceSize
                });
            }
        }

        // The count already includes this archive, so saves happen after the 10th, 20th and later
        // archives.
        if ((unzipContext.ProgressedArchivePathList.Count % 10) == 0)
        {
            SaveMyAssetVersionToFile(unzipContext.AssetVersionInfo);
        }
    }

    /// <summary>
    /// Writes a manifest to asset.xml in the download path. Failures in deleting or writing are
    /// ignored, so an earlier file may remain.
    /// </summary>
    private void SaveMyAssetVersionToFile(AssetVersionInfo assetVersionInfo)
    {
        string assetDownloadPath = GetAssetDownloadPath();
        string myAssetVersionFilePath = assetDownloadPath + "asset.xml";

        try
        {
            // The old file is deleted first because File.OpenWrite does not truncate, and a
            // shorter manifest would otherwise leave trailing bytes.
            if (File.Exists(myAssetVersionFilePath))
            {
                File.Delete(myAssetVersionFilePath);
            }
        }
        catch (Exception)
        {
        }

        try
        {
            using (FileStream fileStream = File.OpenWrite(myAssetVersionFilePath))
            {
                assetVersionInfo.SaveToFile(fileStream);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Extracts every entry of a downloaded archive under the asset bundle root, mapping Voice
    /// folders to Sound. Entries that would land outside the root are skipped, and the names of
    /// extracted voice files are appended to the downloaded-voice list. It registers itself in the
    /// context while running and calls onUnzip after a successful run. A zip that cannot be opened
    /// exits without the callback.
    /// </summary>
    private IEnumerator UnzipDownloadedArchiveCoroutine(UnzipContext unzipContext,
        AssetVersionInfo.ArchiveInfo archiveInfo, Stream archiveStream,
        List<string> includedFilesToExtractList, Action<UnzipContext, AssetVersionInfo.ArchiveInfo> onUnzip)
    {
        string assetbundleExtractPath = GetAssetbundleExtractPath();
        string archiveFilePath = archiveInfo.ArchiveFileInfo.FilePath;

        DateTime extractStartTime = DateTime.Now;
        string voiceDownloadedFilePath = PersistentScene.GetAssetbundlePath("/" + AssetVersionInfo.GetVoiceDownloadedListName());

        if (unzipContext != null)
        {
            unzipContext.ProgressingArchivePathList.Add(archiveFilePath);
        }

        using (archiveStream)
        {
            ZipFile zipFile = null;

            try
            {
                zipFile = new ZipFile(archiveStream);
            }
            catch (Exception e)
            {
                DebugWrapper.LogError("Exception : " + e);
            }

            // An archive that cannot be opened is dropped from the in-progress list, so the
            // download loop is not blocked. It is not retried.
            if (zipFile == null)
            {
                DebugWrapper.LogError("Failed to load zip file : " + archiveFilePath);

                if (unzipContext != null)
                {
                    unzipContext.ProgressingArchivePathList.Remove(archiveFilePath);
                }

                yield break;
            }

            // The coroutine yields after every tenth of the entries; 250 entries yield every 25.
            // Below 10 entries this is 0, so it yields after each entry.
            long fileCountToYield = (zipFile.Count / 10);
            int currentExtractedFileCount = 0;
            byte[] buffer = new byte[4096];
            foreach (ZipEntry zipEntry in zipFile)
            {
                if (zipEntry == null)
                {
                    DebugWrapper.LogError("null zipEntry");
                    continue;
                }

                bool isDirectory = zipEntry.IsDirectory;
                string zipEntryName = zipEntry.Name.Replace("\\", "/");
                string extractFilePath = assetbundleExtractPath + zipEntryName;

                bool isVoice = false;
                // The voice check matches "Voice/" anywhere in the path, while the rename below
                // needs slashes on both sides.
                if (extractFilePath.Contains("Voice/") == true)
                {
                    isVoice = true;
                }
                extractFilePath = extractFilePath.Replace("/Voice/", "/Sound/");

                try
                {
                    // The check runs on the path after the Voice to Sound rename, because that is
                    // the path that will be written.
                    if (!IsPathInsideFolder(assetbundleExtractPath, extractFilePath))
                    {
                        DebugWrapper.LogError("Zip entry outside of extract path : " + zipEntryName);
                        continue;
                    }

                    if (isDirectory)
                    {
                        if (!Directory.Exists(extractFilePath))
                        {
                            Directory.CreateDirectory(extractFilePath);
                        }
                    }
                    else
                    {
                        // The optional filter compares the original entry name. A null list, as
                        // passed by the patch loop, extracts everything.
                        if ((includedFilesToExtractList != null) && !includedFilesToExtractList.Contains(zipEntryName))
                        {
                            continue;
                        }

                        string directoryName = Path.GetDirectoryName(extractFilePath);
                        if (directoryName == null)
                        {
                            DebugWrapper.LogError("Directory name is null : " + extractFilePath);
                            continue;
                        }

                        // Create path if path is not exists
                        if (!Directory.Exists(directoryName))
                        {
                            Directory.CreateDirectory(directoryName);
                        }

                        // Write file binary to file system
                        using (FileStream zipOutput = new FileStream(extractFilePath, FileMode.Create, FileAccess.Write))
                        {
                            Stream zipInput = zipFile.GetInputStream(zipEntry);
                            while (true)
                            {
                                int read = zipInput.Read(buffer, 0, buffer.Length);
                                if (read <= 0)
                                {
                                    break;
                                }
                                zipOutput.Write(buffer, 0, read);
                            }
                        }

                        if (isVoice == true)
                        {
                            // Records the part after "Sound/", whose length is 6; for example,
                            // root/Sound/a/b.ogg is recorded as a/b.ogg. The bounds check skips
                            // paths that end at "Sound/".
                            int index = extractFilePath.LastIndexOf("Sound/", StringComparison.Ordinal);
                            if (index >= 0 && (index + 6) < extractFilePath.Length)
                            {
                                string fileName = extractFilePath.Substring(index + 6);
                                StreamWriter downloadedList = new StreamWriter(voiceDownloadedFilePath, append: true);
                                downloadedList.Write(fileName + "\n");
                                downloadedList.Close();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failing entry is logged and extraction goes on with the next entry.
                    DebugWrapper.LogError("Exception occured : " + e);
                }

                if (++currentExtractedFileCount >= fileCountToYield)
                {
                    currentExtractedFileCount = 0;

                    yield return null;
                }
            }

            zipFile.Close();
        }
        System.GC.Collect();

        // Moving the path from in-progress to done is what releases the waits in
        // PatchAssetCoroutine.
        if (unzipContext != null)
        {
            unzipContext.ProgressingArchivePathList.Remove(archiveFilePath);
            unzipContext.ProgressedArchivePathList.Add(archiveFilePath);
        }

        if (onUnzip != null)
        {
            onUnzip(unzipContext, archiveInfo);
        }
    }

    /// <summary>
    /// Resolves both paths with Path.GetFullPath, so ".." segments collapse, and then requires the
    /// path to start with the folder plus a separator. For example, root/../x resolves outside and
    /// fails, and a folder named root2 does not count as being inside root. Any exception while
    /// resolving returns false.
    /// </summary>
    private static bool IsPathInsideFolder(string folderPath, string path)
    {
        try
        {
            string fullFolder = Path.GetFullPath(folderPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullFolder, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Shows the download message and animates the loading label until the coroutine is stopped.
    /// The dot count cycles from 1 to 10 once per second; at 0.35 seconds elapsed, (3 % 10) + 1
    /// gives 4 dots.
    /// </summary>
    IEnumerator LoadingTextCoroutine()
    {
        UIHelper.EnableGameObject(UpdateGameObjects.ImageTexture, true);
        string text = UtilityLocalize.GetClientTextMessage(ClientTextKey.MessageKey.UPDATE_DOWNLOAD);
        UIHelper.SetUiLabelText(UpdateGameObjects.AnnounceText, text);
        UIHelper.EnableGameObject(UpdateGameObjects.AnnounceText, true);
        UIHelper.EnableGameObject(UpdateGameObjects.LoadingText, true);

        float startTime = Time.time;
        while (true)
        {
            float currentTime = Time.time;
            int dotCount = (((int)((currentTime - startTime) * 10)) % 10) + 1;
            string dotMessage = string.Empty;
            for (int i = 0; i < dotCount; ++i)
            {
                dotMessage += ".";
            }
            UIHelper.SetUiLabelText(UpdateGameObjects.LoadingText, dotMessage);

            yield return null;
        }
    }

    /// <summary>
    /// Fetches a URL through the asset bundle manager with no timeout limit. It writes the body to
    /// savePath plus the URL's file name; errors are logged and nothing is written.
    /// </summary>
    public static void Downloader(string url, string savePath)
    {
        WWW www = new WWW(url);

        PersistentScene.Static.AssetbundleManager.LoadFromWww(
            www,
            onLoading: null,
            onLoaded: (responseWww) =>
            {
                if (!string.IsNullOrEmpty(responseWww.error))
                {
                    DebugWrapper.LogError("Voice File List Error : " + responseWww.error);
                    return;
                }

                MemoryStream archiveStream = new MemoryStream(responseWww.bytes);
                responseWww.Dispose();

                try
                {
                    byte[] buffer = new byte[4096];
                    string assetSoundFullPath = savePath + "/" + Path.GetFileName(url);

                    using (FileStream fileStream = new FileStream(assetSoundFullPath, FileMode.Create, FileAccess.Write))
                    {
                        while (true)
                        {
                            int read = archiveStream.Read(buffer, 0, buffer.Length);
                            if (read <= 0)
                            {
                                break;
                            }
                            fileStream.Write(buffer, 0, read);
                        }
                    }
                }
                catch (Exception error)
                {
                    DebugWrapper.LogError("Voice DownloadCoroutine [" + url + " | " + Path.GetFileName(url) + "] : " + error);
                }
            },
            onLoadFailed: null,
            timeout: float.MaxValue);
    }

    /// <summary>
    /// Recreates the not-downloaded voice list with one entry per line. File errors are ignored.
    /// </summary>
    public static void WriteLeftVoiceFileList(List<string> voiceFiles)
    {
        string voiceDownloadedFilePath = PersistentScene.GetAssetbundlePath("/" + AssetVersionInfo.GetVoiceFileNotDownloadedListName());

        try
        {
            if (File.Exists(voiceDownloadedFilePath))
            {
                File.Delete(voiceDownloadedFilePath);
            }
        }
        catch (System.Exception)
        {
        }

        try
        {
            using (StreamWriter fileStream = File.CreateText(voiceDownloadedFilePath))
            {
                foreach (string voiceFilePath in voiceFiles)
                {
                    fileStream.Write(voiceFilePath + "\n");
                }
                fileStream.Close();
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Splits on newlines and appends each complete line to fileList. Text after the last newline
    /// is dropped, so "a\nb\nc" adds only a and b. Every writer in this class ends each entry with
    /// a newline.
    /// </summary>
    public static void ReadVoiceFile(string data, ref List<string> fileList)
    {
        if (fileList == null)
            return;

        while (true)
        {
            int index = data.IndexOf("\n");
            if (index == -1)
                break;

            fileList.Add(data.Substring(0, index));
            data = data.Remove(0, index + 1);
        }
    }

    /// <summary>
    /// Reports whether voice files are still pending. If the list file is missing, it returns true
    /// with nothing added, which tells VoiceDownload to fetch the server list. If the file exists,
    /// its lines are appended to the list and it returns true only when there was at least one
    /// line.
    /// </summary>
    public static bool IsLeftVoiceFiles(ref List<string> voiceFileList)
    {
        string voiceDownloadedFilePath = PersistentScene.GetAssetbundlePath("/" + AssetVersionInfo.GetVoiceFileNotDownloadedListName());

        if (!File.Exists(voiceDownloadedFilePath))
        {
            return true;
        }

        string readData = string.Empty;
        readData = File.ReadAllText(voiceDownloadedFilePath);
        ReadVoiceFile(readData, ref voiceFileList);

        return voiceFileList.Count > 0 ? true : false ;
    }

    /// <summary>
    /// Downloads pending voice files one by one into the Sound folder, keeping the screen awake.
    /// Each success is appended to the downloaded list and reported to onFunc. Lines starting with
    /// "AAA" are skipped as already done. An error stops the coroutine without calling onFinish or
    /// rewriting the pending list. A normal finish writes an empty pending list, calls onFinish and
    /// reapplies the screen lock option.
    /// </summary>
    public static IEnumerator VoiceDownload(Action<int, int, List<string>> onFunc = null, Action onFinish = null)
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        string voiceDownloadedFilePath = PersistentScene.GetAssetbundlePath("/" + AssetVersionInfo.GetVoiceDownloadedListName());
        List<string> voiceUrlList = new List<string>();

        // 조회에 성공할 경우는, 다시 다운로드할 필요가 없을 때의 정보이므로.
        if (IsLeftVoiceFiles(ref voiceUrlList) == false)
        {
            WriteLeftVoiceFileList(voiceUrlList);

            if (onFinish != null)
            {
                onFinish();
            }
            yield break;
        }

        // An empty list here means no pending file existed, so the full list is fetched from the
        // server.
        if (voiceUrlList.Count == 0)
        {
            var voiceFileListUrl = GetAssetVoiceFileListUrl();
            DebugWrapper.Log("Checking Voice File List from " + voiceFileListUrl);
            WWW voiceFileListWww = new WWW(voiceFileListUrl);
            yield return voiceFileListWww;
            if (!string.IsNullOrEmpty(voiceFileListWww.error))
            {
                DebugWrapper.LogError("Voice File List Error : " + voiceFileListWww.error);
                yield break;
            }

            string voiceUrlData = Encoding.UTF8.GetString(voiceFileListWww.bytes);
            ReadVoiceFile(voiceUrlData, ref voiceUrlList);
        }

        int downloadCount = 0;
        int totalCount = voiceUrlList.Count;
        if (onFunc != null)
        {
            // Progress starts at 0 of the total before any file is fetched.
            onFunc(downloadCount, totalCount, voiceUrlList);
        }

        voiceUrlList.Sort();

        string assetSoundPath = PersistentScene.GetAssetbundlePath("/Sound/");
        string urlBasePath = PersistentScene.AssetbundleRequestUrl + "/voice/";

        // A copy is kept so entries can be marked while voiceUrlList is enumerated.
        List<String> leftFileList = new List<string>(voiceUrlList);

        foreach (string voiceUrl in voiceUrlList)
        {
            if (voiceUrl.IndexOf("AAA") == 0)
            {
                ++downloadCount;
                continue;
            }

            // A name that resolves outside the Sound folder is counted as done without being
            // downloaded.
            if (!IsPathInsideFolder(assetSoundPath, assetSoundPath + voiceUrl))
            {
                DebugWrapper.LogError("Voice file outside of sound path : " + voiceUrl);
                ++downloadCount;
                continue;
            }

            WWW downloadProcess = new WWW(urlBasePath + voiceUrl);
            yield return downloadProcess;

            if (!string.IsNullOrEmpty(downloadProcess.error))
            {
                DebugWrapper.LogError("Voice File List Error : " + downloadProcess.error);
                yield break;
            }

            MemoryStream archiveStream = new MemoryStream(downloadProcess.bytes);
            downloadProcess.Dispose();

            try
            {
                byte[] buffer = new byte[4096];
                string assetSoundFullPath = assetSoundPath + voiceUrl;
                using (FileStream fileStream = new FileStream(assetSoundFullPath, FileMode.Create, FileAccess.Write))
                {
                    while (true)
                    {
                        int read = archiveStream.Read(buffer, 0, buffer.Length);
                        if (read <= 0)
                        {
                            break;
                        }
                        fileStream.Write(buffer, 0, read);
                    }
                }
                
                // The downloaded list is appended only after the file has been fully written.
                StreamWriter downloadedList = new StreamWriter(voiceDownloadedFilePath, append: true);
                downloadedList.Write(voiceUrl + "\n");
                downloadedList.Close();
            }
            catch (Exception error)
            {
                DebugWrapper.LogError("Voice DownloadCoroutine [" + voiceUrl + " | " + Path.GetFileName(voiceUrl) + "] : " + error);
                yield break;
            }

            // A finished entry is replaced in the copy by a version prefixed with "AAA" and moved
            // to the end, and the copy is what onFunc receives.
            leftFileList.Add(voiceUrl.Insert(0, "AAA"));
            leftFileList.Remove(voiceUrl);

            if (onFunc != null)
            {
                onFunc(++downloadCount, totalCount, leftFileList);
            }
        }

        // The list is cleared before writing, so the saved pending file is empty and
        // IsLeftVoiceFiles then returns false.
        leftFileList.Clear();
        WriteLeftVoiceFileList(leftFileList);

        if (onFinish != null)
        {
            onFinish();
        }

        SceneMoveManager.ScreenlockByOption();
    }

    /// <summary>
    /// Returns whether the downloaded-voice list file exists, or false if resolving the path
    /// throws.
    /// </summary>
    public static bool IsVoiceDownloadedListExists()
    {
        try
        {
            string voiceDownloadedFilePath = PersistentScene.GetAssetbundlePath("/" + AssetVersionInfo.GetVoiceDownloadedListName());

            return File.Exists(voiceDownloadedFilePath);
        }
        catch (Exception)
        {
        }

        return false;
    }

    /// <summary>
    /// Deletes every existing Sound file named in the downloaded-voice list, then deletes that list
    /// and the pending list. Each block swallows its own exceptions; an error in the first block
    /// skips the rest of that block but not the second.
    /// </summary>
    public static void DeleteVoiceFiles()
    {
        string voiceDownloadedFilePath = PersistentScene.GetAssetbundlePath("/" + AssetVersionInfo.GetVoiceDownloadedListName());
        string assetSoundPath = PersistentScene.GetAssetbundlePath("/Sound/");
        string voiceFilesLeft = PersistentScene.GetAssetbundlePath("/" + AssetVersionInfo.GetVoiceFileNotDownloadedListName());

        try
        {
            if (File.Exists(voiceDownloadedFilePath))
            {
                List<string> pathList = new List<string>();
                string readData = File.ReadAllText(voiceDownloadedFilePath);

                ReadVoiceFile(readData, ref pathList);
                
                foreach (var path in pathList)
                {
                    string filePath = assetSoundPath + path;

                    // check to exist
                    if (!File.Exists(filePath))
                    {
                        continue;
                    }

                    File.Delete(filePath);
                }

                File.Delete(voiceDownloadedFilePath);
            }
        }
        catch (System.Exception)
        {
        }

        try
        {
            if (File.Exists(voiceFilesLeft))
            {
                File.Delete(voiceFilesLeft);
            }
        }
        catch (System.Exception)
        {
        }
    }
}
