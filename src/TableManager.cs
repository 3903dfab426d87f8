/*
 * Loads JSON table files strictly one after another. Callers queue TableTask entries through
 * AddTask, and PopNextTask runs at most one at a time. For a List task it calls OnStart, has the
 * asset bundle manager read the file text, trims a trailing comma, and passes each parsed object
 * to OnLoadListData from a coroutine that yields roughly every 100 ms. When that coroutine ends,
 * OnLoadComplete runs and the next task is popped. Loaded turns true once the queue is found
 * empty, and a lock guards the queue and the current task while callbacks run outside it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

public class TableManager : IAsyncTableManager
{
    public delegate void OnStart();
    public delegate void OnLoadData(string data);
    public delegate void OnLoadListData(IDictionary data);
    public delegate void OnLoadCompleteFunc();

    protected enum TableTaskType
    {
        List,
        StartOnly
    }

    /// <summary>
    /// One queued unit of work; FileName, Unicode and UseStreamingAsset are only read for List
    /// tasks, and OnStart and OnLoadComplete may be null.
    /// </summary>
    protected class TableTask 
    {
        public string FileName;
        public bool Unicode;
        public bool UseStreamingAsset;
        public TableTaskType Type;
        
        public OnStart            OnStart;
        public OnLoadData         OnLoadData;
        public OnLoadListData     OnLoadListData;
        public OnLoadCompleteFunc OnLoadComplete;
    }

    /// <summary>
    /// A non-null value stops PopNextTask(false) from starting another task, which keeps tasks
    /// strictly sequential.
    /// </summary>
    private TableTask _currentTask;
    private readonly Queue<TableTask> _tableTaskQueue = new Queue<TableTask>();

    /// <summary>
    /// True only after PopNextTask finds the queue empty with nothing running; AddTask resets it to
    /// false.
    /// </summary>
    public bool Loaded
    {
        get;
        private set;
    }

    public TableManager()
    {
    }

    /// <summary>
    /// Synchronous parse: each string is deserialized on its own and handed to onLoad only when the
    /// result is a dictionary, so anything else is skipped without notice.
    /// </summary>
    public void LoadListDataFromJson(string[] jsonArray, OnLoadListData onLoad)
    {
        foreach (string jsonString in jsonArray)
        {
            IDictionary element = Json.Deserialize(jsonString) as IDictionary;
            if (element != null)
            {
                onLoad(element);
            }
        }
    }

    protected void AddTask(TableTask tableTask)
    {
        // Cleared first so Loaded reads false while this task waits or runs, even if an earlier
        // batch had already finished.
        Loaded = false;

        lock (_tableTaskQueue)
        {
            _tableTaskQueue.Enqueue(tableTask);
        }

        // Starts the task at once only when nothing is running; otherwise the running task's
        // completion pops it later.
        PopNextTask(false);
    }

    /// <summary>
    /// 다음 테이블 작업을 수행한다.
    /// </summary>
    /// <param name="forceNextTask">강제 다음 테이블 작업 여부</param>
    private void PopNextTask(bool forceNextTask)
    {
        lock (_tableTaskQueue)
        {
            // The forced path comes from a finished task, so its slot is released before the next
            // dequeue.
            if (forceNextTask)
            {
                _currentTask = null;
            }
            else if (_currentTask != null)
            {
                return;
            }

            // An empty queue with nothing running means every queued table has been handled.
            if (0 >= _tableTaskQueue.Count)
            {
                Loaded = true;
                return;
            }

            _currentTask = _tableTaskQueue.Dequeue();
        }

        if (_currentTask != null)
        {
            if (_currentTask.OnStart != null)
            {
                _currentTask.OnStart();
            }
            
            switch (_currentTask.Type)
            {
                case TableTaskType.List:
                    // The completion lambda reads _currentTask when it fires, which is still this
                    // task because nothing replaces it before PopNextTask(true).
                    LoadListDataFromFileAsync(_currentTask.FileName, _currentTask.Unicode, _currentTask.OnLoadListData, () =>
                        {
                            if (_currentTask.OnLoadComplete != null)
                            {
                                _currentTask.OnLoadComplete();
                            }
                            
                            PopNextTask(true);
                        },
                        _currentTask.UseStreamingAsset);
                    break;
                
                // A StartOnly task only runs OnStart and then advances immediately; a run of such
                // tasks recurses through PopNextTask.
                case TableTaskType.StartOnly:
                    PopNextTask(true);
                    break;
            }
        }
    }

    #region Asynchronous

    public void LoadDataFromFileAsync(string filePath, bool unicode, OnLoadData onLoad, bool useStreamingAsset = false)
    {
        // An empty path completes immediately and synchronously with an empty string.
        if (string.IsNullOrEmpty(filePath))
        {
            if (onLoad != null)
            {
                onLoad(string.Empty);
            }
            return;
        }

        string path = string.Empty;
        if (useStreamingAsset)
        {
            path = PersistentScene.GetStreamingAssetPath(filePath);
        }
        else
        {
            // Example: filePath "Table/Item.json" becomes the common asset-bundle path followed by
            // "/Table/Item.json".
            path = PersistentScene.GetCommonAssetbundlePath() + "/" + filePath;
        }

        // 파일 읽기
        PersistentScene.Static.AssetbundleManager.LoadTextAsync(
            // 데이터 파일 경로
            path,
            // 유니코드 존재 여부
            unicode,
            // StreamingAsset 사용 여부
            useStreamingAsset,
            // 완료 처리됬을 때 콜백 함수
            (text) =>
            {
                if (onLoad != null)
                {
                    onLoad(text);
                }
            }
        );
    }

    /// <summary>
    /// 파일으로부터 리스트 형식의 데이터를 읽는다.
    /// </summary>
    /// <param name="filePath">파일 경로</param>
    /// <param name="unicode">유니코드 여부</param>
    /// <param name="onLoad">개별 데이터를 처리할 콜백</param>
    /// <param name="onLoadComplete">모든 파일 처리가 완료된 후의 콜백</param>
    /// <param name="useStreamingAsset">StreamingAsset 사용 여부</param>
    private void LoadListDataFromFileAsync(string filePath, bool unicode, OnLoadListData onLoad, OnLoadCompleteFunc onLoadComplete, bool useStreamingAsset = false)
    {
        // Without a path nothing is parsed and only the completion callback fires, so a queued
        // task still advances.
        if (string.IsNullOrEmpty(filePath))
        {
            if (onLoadComplete != null)
            {
                onLoadComplete();
            }
            return;
        }

        // 파일 읽기
        LoadDataFromFileAsync(filePath, unicode,
            (jsonString) =>
            {
                // Missing file text is treated as an empty string so the string calls below never
                // see null.
                if (string.IsNullOrEmpty(jsonString))
                {
                    jsonString = string.Empty;
                }
                
                // Only one trailing comma is dropped: "{a},{b}," becomes "{a},{b}".
                if (jsonString.EndsWith(","))
                {
                    jsonString = jsonString.Remove(jsonString.Length - 1, 1);
                }
                
                // Parsing continues in a coroutine so that a large table is spread over several
                // frames.
                CoroutineManager.StartCoroutine(LoadListDataAsync(filePath, jsonString, onLoad, onLoadComplete, useStreamingAsset), true);
            },
            useStreamingAsset);
    }
    
    /// <summary>
    /// 정해진 갯수의 데이터를 읽는다.
    /// </summary>
    /// <param name="filePath">파일 경로</param>
    /// <param name="jsonString">JSON 문자열</param>
    /// <param name="onLoad">단일 데이터를 처리할 콜백</param>
    /// <param name="onLoadComplete">모든 파일 처리가 완료된 후의 콜백</param>
    /// <param name="useStreamingAsset">StreamingAsset 사용 여부</param>
    /// <returns></returns>
    private IEnumerator LoadListDataAsync(string filePath, string jsonString, OnLoadListData onLoad, OnLoadCompleteFunc onLoadComplete, bool useStreamingAsset)
    {
        // Per-frame time budget: elements are handled until 100 ms of wall-clock time have passed,
        // then the coroutine yields one frame and starts a new budget.
        DateTime nextYieldTime = DateTime.Now.AddMilliseconds(100);
        Json.JsonArrayParser jsonParser = new Json.JsonArrayParser(jsonString);
        
        int dataCount = 0;
        // dataCount ends equal to the number of elements given to onLoad, because it only
        // increments after a successful pass; three elements followed by a null give 3.
        for (dataCount = 0; ; dataCount++)
        {
            IDictionary element;
            // Exceptions from both the parser and onLoad land in the catch, which logs the file,
            // the flag and the whole JSON text, then stops the loop.
            try
            {
                // 다음 리스트 출력
                element = jsonParser.GetNextData() as IDictionary;
                // 값이 존재하지 않으면 종료
                if (element == null)
                {
                    break;
                }
                // 데이터 처리
                onLoad(element);
            }
            catch (Exception)
            {
                DebugWrapper.LogError("LoadListDataAsync Parsing [" + filePath + " | " + useStreamingAsset + "] : " + jsonString);
                element = null;
            }

            // Covers the catch path, where element was reset to null.
            if (element == null)
            {
                break;
            }

            // 타이머 체크
            DateTime currentTime = DateTime.Now;
            // 프레임에 끼어들기 시간이 됬으면
            if (currentTime >= nextYieldTime)
            {
                // 다음 끼어들기 시간 확보
                nextYieldTime = DateTime.Now.AddMilliseconds(100);
                // 프레임 끼어들기
                yield return null;
            }
        }
        
        // 읽었으나 데이터가 하나도 없다면
        if (dataCount <= 0)
        {
            DebugWrapper.LogError("LoadListDataAsync Count [" + filePath + " | " + useStreamingAsset + "] : " + jsonString);
        }
        
        // 완료 이벤트
        if (onLoadComplete != null)
        {
            // Completion runs even after a parse error or an empty list, so the task queue moves
            // on.
            onLoadComplete();
        }
    }
    #endregion
}
