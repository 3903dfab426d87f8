/*
 * Shows a comic one page at a time as a texture on a UI element, and downloads any missing page
 * images to local storage in the background. Setup stores the comic group, picks the base URL,
 * records which page files are already on disk and applies the layout. Process then picks an
 * episode by mode, and LoadChapter queues that episode's missing pages and requests page 0. Each
 * frame, Update advances two pipelines that each run one job at a time: one downloads queued pages
 * and marks them present, and the other waits until the requested page is present and then loads
 * it. Page buttons are ignored while a page load is running.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Shared.DataClass;
using UnityEngine;

public class ComicViewerComponent : MonoBehaviour
{
    /// <summary>
    /// Selects which layout set SetUiType turns on: UpdateLayoutObjects for Update,
    /// PopupLayoutObjects for Popup.
    /// </summary>
    public enum ViewerType
    {
        Update,
        Popup
    }

    public UITexture ComicTexture;

    public UIManualAnchor[] Anchors;
    public UIManualStretch[] Stretches;

    public GameObject PrevPageButton;
    public GameObject PrevArrow;
    public UITweener PrevArrowFader;

    public GameObject NextPageButton;
    public GameObject NextArrow;
    public UITweener NextArrowFader;

    public GameObject NextChapterArrow;
    public UITweener NextChapterArrowFader;

    public UIButtonController SkipButtonForUpdateUi;

    public GameObject CloseButton;

    public GameObject Background;
    public GameObject LoadingPanel;

    /// <summary>
    /// Index of the last episode chosen in Random mode; -1 means none yet, and it is passed to
    /// GetRandomEpisode on the next pick.
    /// </summary>
    private int _prevSelectedEpisodeIndex = -1;

    public GameObject[] UpdateLayoutObjects;
    public GameObject[] PopupLayoutObjects;

    /// <summary>
    /// Prefix for download URLs, taken from the group's BaseUrl or, when that is empty, from the
    /// shared event banner info.
    /// </summary>
    private string _baseUrl = string.Empty;

    /// <summary>
    /// Tracks the skip button's shown state so that arrows are refreshed only when it changes;
    /// Random mode shows the next-chapter arrow only while it is true.
    /// </summary>
    private bool _skipAble = false;

    private ComicViewType _mode;
    private int _currentPageIndex;

    private Action _onFinish;

    private ComicGroupRefineData   _comicGroupRefineData;
    private ComicEpisodeData       _comicEpisodeData;

    /// <summary>
    /// Hash keys of pages whose file is on disk. The startup scan and successful downloads fill it,
    /// the page loader polls it, and a failed texture load removes the key again.
    /// </summary>
    readonly Util.LockHashSet<string> _existFileSet = new Util.LockHashSet<string>();
    /// <summary>
    /// Pages still to download. A failed download goes back to the end of this queue.
    /// </summary>
    readonly Util.LockQueue<ImageDownloadInfo> _loadProcessingQueue = new Util.LockQueue<ImageDownloadInfo>();
    /// <summary>
    /// True while a download is in flight, so UpdateDownloadProcess starts at most one at a time.
    /// </summary>
    bool _downloadProcessExist;

    /// <summary>
    /// The single page-load request: LoadPage fills it and UpdateShowImage consumes it.
    /// </summary>
    readonly LoadImageInfo _loadImageInfo = new LoadImageInfo();

    /// <summary>
    /// One queued download: an episode and the index of the page inside it.
    /// </summary>
    private sealed class ImageDownloadInfo
    {
        public ComicEpisodeData Data;
        public int PageIndex;
    }

    /// <summary>
    /// Two-flag state for a page load: ProcessSet means requested but not started, and ProcessExist
    /// means running. SetData, Start and End move it through idle, set, running and back to idle.
    /// </summary>
    private sealed class LoadImageInfo
    {
        public bool ProcessExist { get; private set; }
        public bool ProcessSet { get; private set; }

        public string HashValue { get; private set; }
        public string FilePath { get; private set; }
        public string AssetUrl { get; private set; }

        public void SetData(ComicEpisodeData comicData, int pageIndex)
        {
            // A request made while another is pending or running is dropped, so the first request
            // made in a frame wins.
            if (ProcessExist || ProcessSet)
            {
                return;
            }

            ProcessSet = true;

            HashValue = comicData.GetHashSetIndex(pageIndex);
            FilePath = GetImageLocalPath(comicData, pageIndex);
            AssetUrl = GetImageAssetPath(comicData, pageIndex);
        }

        /// <summary>
        /// Marks the request as taken so UpdateShowImage does not start it a second time.
        /// </summary>
        public void Start()
        {
            ProcessExist = true;
            ProcessSet = false;
        }

        public void End()
        {
            ProcessExist = false;
            ProcessSet = false;
        }
    }

    /// <summary>
    /// Set to true by Process and to false by ShowComic(false).
    /// </summary>
    public bool IsShowingComic { get; private set; }

	private void Awake()
	{
        UIHelper.RegisterUIButtonHandler(PrevPageButton, gameObject, OnClickPrevPage);
        UIHelper.RegisterUIButtonHandler(NextPageButton, gameObject, OnClickNextPage);
        UIHelper.RegisterUIButtonHandler(SkipButtonForUpdateUi.ButtonEnable, gameObject, OnClickSkipToNextComic);
        UIHelper.RegisterUIButtonHandler(CloseButton, gameObject, OnClickCloseComic);

        // Starts hidden; arrows and buttons appear only once a page texture is shown.
        ShowComic(false);
	}

	private void OnDestroy()
	{
        // Releases the material that SetCurrentTexture created.
        ClearData();
	}

	private void Update()
	{
	    UpdateShowImage();
        UpdateDownloadProcess();
	}

    /// <summary>
    /// Starts the loader for a pending request and, once the texture arrives, shows it, redraws the
    /// arrows and frees the request slot. Arrows are refreshed here because _currentPageIndex may
    /// have changed since LoadPage ran.
    /// </summary>
    private void UpdateShowImage()
    {
        if (_loadImageInfo.ProcessExist || !_loadImageInfo.ProcessSet)
        {
            return;
        }

        _loadImageInfo.Start();

        StartCoroutine(LoadImageCoroutine(_loadImageInfo.HashValue, _loadImageInfo.FilePath, _loadImageInfo.AssetUrl, (Texture2D texture) =>
        {
            SetCurrentTexture(texture);

            RefreshPageArrows();
            FadeArrows();

            _loadImageInfo.End();
        }));
    }

    /// <summary>
    /// Runs one queued download at a time. On success the page's hash goes into _existFileSet,
    /// which lets a waiting LoadImageCoroutine go on. On failure the page is queued again and
    /// retried later.
    /// </summary>
    private void UpdateDownloadProcess()
    {
        if (_downloadProcessExist)
        {
            return;
        }

        // A null result means the queue is empty and there is nothing to start this frame.
        var resultQueueInfo = _loadProcessingQueue.Dequeue();
        if (resultQueueInfo == null)
        {
            return;
        }

        _downloadProcessExist = true;

        ImageDownloadCoroutine(resultQueueInfo, (ImageDownloadInfo resultDataInfo, bool success) =>
        {
            if (success)
            {
                var hashValue = resultDataInfo.Data.GetHashSetIndex(resultDataInfo.PageIndex);
                _existFileSet.Add(hashValue);
            }
            else
            {
                _loadProcessingQueue.Enqueue(resultDataInfo);
            }

            _downloadProcessExist = false;
        });
    }

    /// <summary>
    /// Must be called before Process. A null group sets mode None, which makes Process do nothing.
    /// </summary>
    public void Setup(ViewerType uitype, ComicGroupRefineData data, Action onFinish)
    {
        _prevSelectedEpisodeIndex = -1;

        _comicGroupRefineData = data;

        _onFinish = onFinish;

        if (_comicGroupRefineData != null)
        {
            if (!string.IsNullOrEmpty(_comicGroupRefineData.BaseUrl))
            {
                _baseUrl = _comicGroupRefineData.BaseUrl;
            }
            else
            {
                _baseUrl = PersistentScene.Static.EventImageBannerInfo.Comic;
            }

            // Rebuilds the set of present files and empties the download queue for the new group.
            CheckComicFileExist(_comicGroupRefineData);
            _mode = _comicGroupRefineData.Type;
        }
        else
        {
            _mode = ComicViewType.None;
        }

        SetUiType(uitype);
    }

    /// <summary>
    /// Turns on the layout set for the chosen type and hides the skip button. It then re-applies
    /// anchors and stretches, and finally moves the three arrows to the comic texture's world
    /// height. The height is read only after the anchors and stretches have been applied.
    /// </summary>
    private void SetUiType(ViewerType type)
    {
        if (UpdateLayoutObjects != null)
        {
            foreach (var updateLayoutObject in UpdateLayoutObjects)
            {
                UIHelper.EnableGameObject(updateLayoutObject, type == ViewerType.Update);
            }
        }

        if (PopupLayoutObjects != null)
        {
            foreach (var popupLayoutObject in PopupLayoutObjects)
            {
                UIHelper.EnableGameObject(popupLayoutObject, type == ViewerType.Popup);
            }
        }

        EnableSkipButtonGameObject(false);

        if (Anchors != null)
        {
            foreach (var anchor in Anchors)
            {
                if (anchor == null)
                {
                    continue;
                }
                anchor.Initialize(true);
                anchor.ProcessAnchor();
            }
        }

        if (Stretches != null)
        {
            foreach (var stretch in Stretches)
            {
                if (stretch == null)
                {
                    continue;
                }
                stretch.Initialize(false);
                stretch.ProcessStretch();
            }
        }

        if (ComicTexture != null)
        {
            var comicBaseYPos = ComicTexture.transform.position.y;
            if (PrevArrow != null)
            {
                var prevArrowPrevPosition = PrevArrow.transform.position;
                PrevArrow.transform.position = new Vector3(prevArrowPrevPosition.x, comicBaseYPos, prevArrowPrevPosition.z);
            }
            if (NextArrow != null)
            {
                var nextArrowPrevPosition = NextArrow.transform.position;
                NextArrow.transform.position = new Vector3(nextArrowPrevPosition.x, comicBaseYPos, nextArrowPrevPosition.z);
            }
            if (NextChapterArrow != null)
            {
                var nextChapterArrowPrevPosition = NextChapterArrow.transform.position;
                NextChapterArrow.transform.position = new Vector3(nextChapterArrowPrevPosition.x, comicBaseYPos, nextChapterArrowPrevPosition.z);
            }
        }
    }

    /// <summary>
    /// Picks the episode for the current mode. It serves as the start call, the skip button action
    /// and the next-page action on a last page, so what it does depends on the episode already
    /// loaded.
    /// </summary>
    public void Process(int startChapter = 0)
    {
        if (_mode == ComicViewType.None)
        {
            return;
        }

        DebugWrapper.Log("COMIC VIEWER. Init chapter. Mode = " + _mode);

        IsShowingComic = true;

        switch (_mode)
        {
        case ComicViewType.Random:
            EnableSkipButtonGameObject(true);
            SetSkipButtonControllerEnable(true);
            // The previous index is passed in together with the shared random source; when the
            // pick is null, LoadChapter hides the comic and the skip button.
            var episodeData = _comicGroupRefineData.GetRandomEpisode(PersistentScene.Static.Random, _prevSelectedEpisodeIndex);
            if (episodeData != null)
            {
                _prevSelectedEpisodeIndex = episodeData.Index;
            }
            LoadChapter(episodeData);
            break;
        case ComicViewType.Single:
            EnableSkipButtonGameObject(false);
            SetSkipButtonControllerEnable(false);
            UIHelper.EnableGameObject(CloseButton, true);
            episodeData = _comicGroupRefineData.GetEpisode(startChapter);
            LoadChapter(episodeData);
            break;
        // Sequence mode starts at the first episode and then moves to the one after the current
        // episode. When there is no next episode, viewing ends through OnClose, which also runs
        // the finish callback.
        case ComicViewType.Sequence:
            EnableSkipButtonGameObject(false);
            SetSkipButtonControllerEnable(true);
            if (_comicEpisodeData == null)
            {
                episodeData = _comicGroupRefineData.GetFirstEpisode();
                LoadChapter(episodeData);
            }
            else
            {
                episodeData = _comicGroupRefineData.GetNextEpisode(_comicEpisodeData.Index);
                if (episodeData == null)
                {
                    OnClose();
                    return;
                }
                LoadChapter(episodeData);
            }
            break;
        // Mode None or any other mode loads nothing and only redraws the arrows.
        default:
            RefreshPageArrows();
            break;
        }
    }

    /// <summary>
    /// Stores the episode before anything else, because LoadPage and RefreshPageArrows read
    /// _comicEpisodeData.
    /// </summary>
    private void LoadChapter(ComicEpisodeData data)
    {
        _comicEpisodeData = data;

        if (data == null)
        {
            ShowComic(false);
            EnableSkipButtonGameObject(false);
            return;
        }

        DebugWrapper.Log("COMIC VIEWER. LOAD CHAPTER = " + data.Index);

        // Queues every page of this episode that is not yet on disk; LoadPage then waits for page
        // 0 to arrive.
        CheckAndDownloadImage(data);

        _currentPageIndex = 0;
        LoadPage(_currentPageIndex);
    }

    /// <summary>
    /// Ignored while a page load is running, so a new episode cannot be picked in the middle of a
    /// load.
    /// </summary>
    public void OnClickSkipToNextComic()
    {
        if (_loadImageInfo.ProcessExist)
        {
            return;
        }

        Process();
    }

    public void OnClickCloseComic()
    {
        OnClose();
    }

    /// <summary>
    /// The finish callback runs before the comic is hidden and its data cleared.
    /// </summary>
    private void OnClose()
    {
        if (_onFinish != null)
        {
            _onFinish();
        }
        ShowComic(false);
        ClearData();
    }

	/// <summary>
	/// Showing the comic recomputes the arrows, because RefreshPageArrows hides them all while the
	/// texture object is inactive.
	/// </summary>
	public void ShowComic(bool enable)
	{
	    UIHelper.EnableGameObject(ComicTexture, enable);
		if (enable)
		{
			RefreshPageArrows();
		}
		else
		{
			IsShowingComic = false;
		}
	}

	private void SetSkipButtonControllerEnable(bool enable)
	{
        SkipButtonForUpdateUi.SetButtonEnable(enable);
	}

    /// <summary>
    /// Sets the skip button's visibility and keeps _skipAble in step with it.
    /// </summary>
    public void EnableSkipButtonGameObject(bool enable)
    {
        UIHelper.EnableGameObject(SkipButtonForUpdateUi, enable);
        if (_skipAble != enable)
        {
            _skipAble = enable;
            RefreshPageArrows();
        }
    }

    /// <summary>
    /// Empties the download queue but keeps _existFileSet, since files already on disk stay valid.
    /// </summary>
    private void ClearData()
    {
        _comicEpisodeData = null;
        _currentPageIndex = 0;
        _loadProcessingQueue.Clear();

        if (ComicTexture != null)
        {
            // Destroys the material created in SetCurrentTexture and clears the reference, so the
            // next page creates a fresh one.
            Destroy(ComicTexture.material);
            ComicTexture.material = null;
        }
    }

    /// <summary>
    /// Only records the request; the loading happens in Update. Arrows are redrawn at once and
    /// again when the texture arrives.
    /// </summary>
    private void LoadPage(int page)
    {
        _loadImageInfo.SetData(_comicEpisodeData, page);

        RefreshPageArrows();
        FadeArrows();
    }

    /// <summary>
    /// A null texture, meaning a missing file or a failed load, hides the comic and with it all
    /// arrows.
    /// </summary>
    private void SetCurrentTexture(Texture2D texture)
    {
        if (texture == null)
        {
            ShowComic(false);
        }
        else if (ComicTexture == null)
        {
            return;
        }
        else
        {
            // Creates the material on first use, or after ClearData has destroyed it.
            if (ComicTexture.material == null)
            {
                var newMat = new Material(Shader.Find("Unlit/Transparent Colored"));
                ComicTexture.material = newMat;
            }

            ComicTexture.material.SetTexture("_MainTex", texture);
            ComicTexture.material.mainTexture = texture;

            ShowComic(true);
        }
    }

    /// <summary>
    /// On page 0 it moves to the last page of the previous episode, if there is one; otherwise it
    /// steps back one page.
    /// </summary>
    private void OnClickPrevPage()
    {
        if (_loadImageInfo.ProcessExist)
        {
            return;
        }

        if (_currentPageIndex == 0)
        {
            var prevChapterData = _comicGroupRefineData.GetPrevEpisode(_comicEpisodeData.Index);
            if (prevChapterData != null)
            {
                // The episode is replaced before LoadPage because SetData builds the file paths
                // from _comicEpisodeData.
                _comicEpisodeData = prevChapterData;
                _currentPageIndex = _comicEpisodeData.GetLastPageIndex();
                LoadPage(_currentPageIndex);
            }
        }
        else
        {
            var newPage = _currentPageIndex - 1;
            LoadPage(newPage);
            _currentPageIndex = newPage;
        }
    }

    /// <summary>
    /// On the last page this acts as the skip button, so Process picks the next episode or closes
    /// the viewer. Otherwise it steps forward one page.
    /// </summary>
    private void OnClickNextPage()
    {
        if (_loadImageInfo.ProcessExist)
        {
            return;
        }

        if (_currentPageIndex == _comicEpisodeData.GetLastPageIndex())
        {
            OnClickSkipToNextComic();
        }
        else
        {
            var newPage = _currentPageIndex + 1;
            LoadPage(newPage);
            _currentPageIndex = newPage;
        }
    }

    /// <summary>
    /// Decides which arrows and page buttons are visible from the page position, the mode and
    /// _skipAble. With no episode loaded, the last index counts as 0, so page 0 is both the first
    /// and the last page.
    /// </summary>
    private void RefreshPageArrows()
    {
        const bool ARROW_ENABLE = true;

        var isFirstPage = _currentPageIndex == 0;
        var endPageIndex = _comicEpisodeData != null ? _comicEpisodeData.GetLastPageIndex() : 0;
        var isLastPage = _currentPageIndex == endPageIndex;

        var prevEnable = true;
        var nextPageEnable = true;
        var skipChapterEnable = true;
        // When the texture is hidden, every arrow and page button is turned off.
        if (ComicTexture == null || !ComicTexture.gameObject.activeSelf)
        {
            prevEnable = false;
            nextPageEnable = false;
            skipChapterEnable = false;
        }
        else
        {
            // On the first page, only Sequence mode keeps the previous arrow, and only when a
            // previous episode exists.
            if (isFirstPage)
            {
                if (_mode == ComicViewType.Sequence)
                {
                    if (_comicEpisodeData == null || _comicGroupRefineData.GetPrevEpisode(_comicEpisodeData.Index) == null)
                    {
                        prevEnable = false;
                    }
                }
                else
                {
                    prevEnable = false;
                }
            }
            // Example: if GetLastPageIndex returns 2, then on page 2 the next-page arrow is
            // hidden. Sequence always shows the next-chapter arrow there, Random shows it only
            // while the skip button is shown, and other modes hide it.
            if (isLastPage)
            {
                nextPageEnable = false;
                switch (_mode)
                {
                    case ComicViewType.Sequence:
                        break;
                    case ComicViewType.Random:
                        skipChapterEnable = _skipAble == ARROW_ENABLE;
                        break;
                    default:
                        skipChapterEnable = false;
                        break;
                }
            }
            else
            {
                skipChapterEnable = false;
            }
        }

        UIHelper.EnableGameObject(PrevArrow, prevEnable == ARROW_ENABLE);
        UIHelper.EnableGameObject(PrevPageButton, prevEnable == ARROW_ENABLE);

        UIHelper.EnableGameObject(NextChapterArrow, skipChapterEnable == ARROW_ENABLE);

        UIHelper.EnableGameObject(NextArrow, nextPageEnable == ARROW_ENABLE);
        // Because == binds more tightly than ||, the next button stays clickable while either
        // arrow is shown; on a last page a click goes to OnClickSkipToNextComic.
        UIHelper.EnableGameObject(NextPageButton, nextPageEnable || skipChapterEnable == ARROW_ENABLE);
    }

    /// <summary>
    /// Restarts all three arrow tweens from the start after the given delay.
    /// </summary>
    public void FadeArrows(float delay = 0)
    {
        if (PrevArrowFader != null)
        {
            PrevArrowFader.delay = delay;
            PrevArrowFader.Reset();
            PrevArrowFader.Play(true);
        }
        if (NextArrowFader != null)
        {
            NextArrowFader.delay = delay;
            NextArrowFader.Reset();
            NextArrowFader.Play(true);
        }
        if (NextChapterArrowFader != null)
        {
            NextChapterArrowFader.delay = delay;
            NextChapterArrowFader.Reset();
            NextChapterArrowFader.Play(true);
        }
    }

    /// <summary>
    /// The remote URL is the base URL, then the episode's BasePath, then the page's file name.
    /// </summary>
    private string GetImageDownloadPath(ComicEpisodeData episodeData, int pageIndex)
    {
        return _baseUrl + episodeData.BasePath + episodeData.FileName[pageIndex];
    }

    /// <summary>
    /// The local path uses the same relative part under the comic image folder, so that a download
    /// is written where the loader looks for it.
    /// </summary>
    private static string GetImageLocalPath(ComicEpisodeData episodeData, int pageIndex)
    {
        return PersistentScene.GetComicImagePath() + episodeData.BasePath + episodeData.FileName[pageIndex];
    }

    /// <summary>
    /// The same local path, passed through GetPlatformFilePath, so that WWW can load it.
    /// </summary>
    private static string GetImageAssetPath(ComicEpisodeData episodeData, int pageIndex)
    {
        return AssetbundleManager.GetPlatformFilePath(PersistentScene.GetComicImagePath() + episodeData.BasePath + episodeData.FileName[pageIndex]);
    }

    /// <summary>
    /// Scans every page of every episode in the group and records the hash of each one whose local
    /// file exists.
    /// </summary>
    private void CheckComicFileExist(ComicGroupRefineData comicData)
    {
        _existFileSet.Clear();
        _loadProcessingQueue.Clear();

        foreach (var episodeData in comicData.Episode)
        {
            var fileCount = episodeData.FileName.Length;
            for (var pageIndex = 0; pageIndex < fileCount; ++pageIndex)
            {
                var localPath = GetImageLocalPath(episodeData, pageIndex);
                var hashValue = episodeData.GetHashSetIndex(pageIndex);

                if (File.Exists(localPath))
                {
                    _existFileSet.Add(hashValue);
                }
            }
        }
    }

    /// <summary>
    /// Queues a download for each page whose hash is not in _existFileSet.
    /// </summary>
    public void CheckAndDownloadImage(ComicEpisodeData comicEpisodeData)
    {
        var fileCount = comicEpisodeData.FileName.Length;
        for (var pageIndex = 0; pageIndex < fileCount; ++pageIndex)
        {
            var hashValue = comicEpisodeData.GetHashSetIndex(pageIndex);

            if (_existFileSet.Contains(hashValue) == false)
            {
                _loadProcessingQueue.Enqueue(new ImageDownloadInfo() { Data = comicEpisodeData, PageIndex = pageIndex });
            }
        }
    }

    /// <summary>
    /// Downloads one page and reports success or failure through onEnd. Both network failure paths,
    /// an empty response and the error callback, report false.
    /// </summary>
    private void ImageDownloadCoroutine(ImageDownloadInfo dataInfo, Action<ImageDownloadInfo, bool> onEnd)
    {
        var episodeData = dataInfo.Data;
        var pageIndex = dataInfo.PageIndex;

        var imageUrl = GetImageDownloadPath(episodeData, pageIndex);
        var filePath = GetImageLocalPath(episodeData, pageIndex);

        var www = new WWW(imageUrl);
        PersistentScene.Static.AssetbundleManager.LoadFromWww(www,
            null,
            (WWW loadedWww) =>
            {
                //여기는 네트워크 오류
                if (loadedWww.size == 0)
                {
                    if (onEnd != null)
                    {
                        onEnd(dataInfo, false);
                    }
                    return;
                }

                // The bytes are copied into memory, so the WWW can be disposed before the file is
                // written.
                var stream = new MemoryStream(loadedWww.bytes);
                loadedWww.Dispose();

                //폴더까지 경로에 대해서만 검사해줌~
                var tempIndex = filePath.LastIndexOf('.');
                // "_temp" goes in front of the last '.', so a page named 01.png is first written
                // as 01_temp.png.
                var tempFilePath = filePath.Insert(tempIndex, "_temp");

                // The folder is the part before the last '/', and it is created when missing.
                var pathIndex = tempFilePath.LastIndexOf('/');
                var path = tempFilePath.Substring(0, pathIndex);

                if (Directory.Exists(path) == false)
                {
                    Directory.CreateDirectory(path);
                }

                //여기는 파일 오류
                var result = false;
                try
                {
                    // Copies the data to the temporary file in 4096-byte chunks.
                    var buffer = new Byte[4096];
                    using (var fs = new FileStream(tempFilePath, FileMode.Create, FileAccess.Write))
                    {
                        while (true)
                        {
                            var bytesRead = stream.Read(buffer, 0, buffer.Length);
                            if (bytesRead > 0)
                            {
                                fs.Write(buffer, 0, bytesRead);
                                continue;
                            }
                            break;
                        }
                    }

                    // The old file is deleted first, since File.Move fails when the target already
                    // exists. The final path is only written by a move from a finished temporary
                    // file.
                    File.Delete(filePath);
                    File.Move(tempFilePath, filePath);
                    
                    result = true;
                }
                catch (Exception e)
                {
                    // Any file error is logged with the URL and temporary path and reported as a
                    // failure, so the page is queued again.
                    DebugWrapper.LogError("ImageDownloadCoroutine #2[" + imageUrl + " | " + tempFilePath + "] : " + e);
                    result = false;
                }

                if (onEnd != null)
                {
                    onEnd(dataInfo, result);
                }
            },
            () =>
            {
                //여기는 네트워크 오류
                if (onEnd != null)
                {
                    onEnd(dataInfo, false);
                }
            });
    }

    /// <summary>
    /// Polls once per frame until the page's hash is present, showing the loading panel while it
    /// waits. It then loads the file through WWW and hands back the texture, or null on any
    /// failure.
    /// </summary>
    private IEnumerator LoadImageCoroutine(string hashValue, string filePath, string assetUrl, Action<Texture2D> onEnd)
    {
        var showLoadingPanel = false;
        while (_existFileSet.Contains(hashValue) == false)
        {
            if (showLoadingPanel == false)
            {
                showLoadingPanel = true;
                UIHelper.EnableGameObject(LoadingPanel, true);
            }

            yield return null;
        }
        UIHelper.EnableGameObject(LoadingPanel, false);

        // A hash can be present while its file is gone; this reports null, so the comic is hidden.
        if (File.Exists(filePath) == false)
        {
            if (onEnd != null)
            {
                onEnd(null);
            }
            yield break;
        }

        // Frees unreferenced assets before the new texture is loaded.
        yield return Resources.UnloadUnusedAssets();

        var www = new WWW(assetUrl);
        yield return www;

        // The texture is kept only if there is no error and the texture object is valid.
        Texture2D texture = null;
        //모호한 에러가 발생한다고 해서 조건을 추가함
        if (string.IsNullOrEmpty(www.error) && www.texture)
        {
            texture = www.texture;
        }
        www.Dispose();

        //이미 이미지 파일이 있는데 로딩에 실패한 경우
        //다운로드 받으면서 체크한 데이터가 문제가 있는 경우
        //이럴 경우 다시 다운로드 해줘야 한다.
        if (texture == null)
        {
            // Removing the hash marks the page as missing, so the next CheckAndDownloadImage for
            // this episode queues a new download.
            _existFileSet.Remove(hashValue);
        }

        if (onEnd != null)
        {
            onEnd(texture);
        }
    }
}
