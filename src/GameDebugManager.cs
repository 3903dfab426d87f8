/*
 * Provides in-game debug tools: IMGUI buttons placed on a screen-relative grid, time-scale and
 * pause toggles, a toggle for the top UI panels, a GameObject tree browser, and a text console
 * that sends cheat commands to the server. Init must run first, because it creates the console
 * window prefab and wires OnConsoleInput to it. CreateButton and ShowObjectList draw with GUI
 * calls, so they belong in an OnGUI pass each frame. Cheat replies are applied to the persistent
 * scene's card, item, avatar and stat data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using Shared;
using Shared.Cheat;
using Shared.DataClass;


public class GameDebugManager
{
    /// <summary>
    /// Computed once from the screen size at construction, so a later resolution change is not
    /// reflected. The two gap fields below work the same way.
    /// </summary>
    public readonly Vector2 AdjustedButtonSize = new Vector2(Screen.width * 0.1f, Screen.height * 0.1f);
    readonly int _xyStartGap = 20;
    readonly int _xGap = (int)(Screen.width * 0.1f);
    readonly int _yGap = (int)(Screen.height * 0.1f);

    /// <summary>
    /// ToggleTimeScale starts from index 0 and advances before applying, so successive calls give
    /// 2, 5, 10, 0.2, 0.5 and then 1 again.
    /// </summary>
    readonly float[] _testTimeScale = new float[] { 1f, 2f, 5f, 10f, 0.2f, 0.5f };

    ConsoleComponent _consoleComponent;
    UIInput _consoleUiInput;
    UITextList _consoleUiTextList;
    bool _showConsoleWindow = false;
    int _testTimeScaleIndex = 0;

    public bool TestPause = false;

    public GameObject ConsoleWindow { get; set; }
    public bool DemoMode { get; set; }

    bool _showObjWindow = false;
    Vector2 _objScrollPosition;
    int _objLineNum = 0;
    GameObject _selectedGameObject;

    public void Init()
    {
        CreateConsoleWindow();
        DemoMode = false;
    }

    public void CreateButton(Vector2 size, string labelText, OnClick onClick, Vector2 forceIndex)
    {
        // Example on a 1280x720 screen: _xGap is 128 and _yGap is 72, so index (2, 1) lands at x =
        // 2*128 + 2*20 = 296 and y = 72 + 2*20 = 112. Each row gets one extra 20 px top margin.
        float x = (forceIndex.x * _xGap) + (forceIndex.x * _xyStartGap);
        float y = (forceIndex.y * _yGap) + ((forceIndex.y + 1) * _xyStartGap);

        if (GUI.Button(new Rect(x, y, size.x, size.y), labelText))
        {
            if (onClick != null)
                onClick();
        }
    }

    public void ToggleTimeScale()
    {
        _testTimeScaleIndex = (_testTimeScaleIndex + 1) % _testTimeScale.Length;
        Time.timeScale = _testTimeScale[_testTimeScaleIndex];
    }


    public void TogglePause()
    {
        TestPause = !TestPause;

        // Resuming always sets 1, not the ToggleTimeScale value. Calling ToggleTimeScale while
        // paused changes the scale without clearing TestPause.
        Time.timeScale = TestPause ? 0 : 1;
    }

    public void ToggleConsoleWindow()
    {
        ShowConsoleWindow(!_showConsoleWindow);
    }

    public void ToggleObjList()
    {
        _showObjWindow = !_showObjWindow;
    }

    public void ToggleUI()
    {
        DemoMode = !DemoMode;
        // Each UIRoot's first descendant named UIPanel is flipped from its own current state.
        // Panels that start out of step with DemoMode therefore stay out of step.
        UnityEngine.Object[] roots = UnityEngine.Object.FindObjectsOfType(typeof(UIRoot));

        foreach (UIRoot root in roots)
        {
            GameObject o = FindUIPanel(root.gameObject);
            if (o != null)
                o.SetActive(!o.gameObject.activeInHierarchy);
        }
    }

    void CreateConsoleWindow()
    {
        // The prefab is created on the persistent scene. The lookups below expect a UITextList, a
        // UIInput and a ConsoleComponent inside it, and the window starts hidden.
        ConsoleWindow = PersistentScene.Static.CreatePrefabOnPersistent(
            "Prefab/ConsoleWindow", ConsoleWindow, false);

        _consoleUiTextList = ConsoleWindow.GetComponentInChildren<UITextList>();
        _consoleUiInput = ConsoleWindow.GetComponentInChildren<UIInput>();
        _consoleComponent = ConsoleWindow.GetComponentInChildren<ConsoleComponent>();

        // Every line submitted in the console is routed to OnConsoleInput.
        _consoleComponent.OnConsoleInput = OnConsoleInput;

        UIHelper.EnableGameObject(ConsoleWindow, false);
        _showConsoleWindow = false;
    }

    public void ShowConsoleWindow(bool show)
    {
        // Before Init there is no window, so the call does nothing and the flag stays as it was.
        if (ConsoleWindow != null)
        {
            _showConsoleWindow = show;
            UIHelper.EnableGameObject(ConsoleWindow, _showConsoleWindow);

            if (_showConsoleWindow)
            {
                // Only the window's root object gets the persistent UI layer. Each time the window
                // opens, every | character is removed from the input text.
                ConsoleWindow.layer = PersistentScene.Static.PersistentUILayer;
                _consoleUiInput.text = _consoleUiInput.text.Replace("|", string.Empty);
            }
        }
    }

    public void AddConsoleLog(string log)
    {
        // Lines added before the window exists are dropped.
        if (_consoleUiTextList != null)
        {
            _consoleUiTextList.Add(log);
        }
    }

    void OnConsoleInput(string input)
    {
        string[] inputArgs = input.Split(' ');
        if (inputArgs.Length == 0)
            return;
        
        // "dump" matches in any case and passes the config, the account and the optional second
        // word to the persistent log. Nothing is sent to the server.
        if (inputArgs[0].ToLower() == "dump")
        {
            PersistentScene.Static.PersistentLog.Dump(
                        PersistentScene.Static.Config.configData,
                        PersistentScene.Static.AccountInfo,
                        inputArgs.Length > 1 ? inputArgs[1] : string.Empty);
            return;
        }
        
        // 입력받은 문자열에 띄어쓰기가 몇개든 처리 하기로함 (서버 및 시스템 학습용)
        string code = inputArgs[0];
        // The remaining words become the arguments. For example, "additem 100 3" gives code
        // "additem" and arguments ["100", "3"], while a single word leaves arguments null.
        // Splitting is on single spaces, so two spaces in a row produce an empty argument.
        string[] arguments = null;
        if (inputArgs.Length > 1)
        {
            arguments = new string[inputArgs.Length - 1];
            for (int i = 0; i < inputArgs.Length-1; i ++)
            {
                arguments[i] = inputArgs[i+1];
            }
        }

        Request request = new Request()
        {
            Code = code,
            Arguments = arguments
        };

        PersistentScene.RequestToServer<Request, Response>(request,
            response =>
            {
                switch (response.CheatType)
                {
                    case CheatType.Card:
                        {
                            if (response.AddedInfo != null)
                            {
                                // AddedInfo is expected to be a JSON array of objects. Each
                                // element is cast to IDictionary, which throws for a non-object
                                // element, and only cards that parse are added.
                                var obj = MiniJSON.Json.Deserialize(response.AddedInfo) as IList;

                                if (obj != null)
                                {
                                    foreach (var item in obj)
                                    {
                                        UserCardInfo addedCardInfo = null;
                                        bool ret = Shared.JsonDeserializer.ParseJsonObject<UserCardInfo>(
                                            (IDictionary)item, out addedCardInfo, true);

                                        if (ret)
                                        {
                                            PersistentScene.Static.UserCardInfoList.AddInfo(addedCardInfo);
                                        }

                                        // Runs once per element, whether or not that element
                                        // parsed.
                                        PersistentScene.Static.SetStat(StatType.CardCount, 0);
                                    }
                                }
                            }

                            break;
                        }
                    case CheatType.Item:
                        {
                            if (response.AddedInfo != null)
                            {
                                var obj = MiniJSON.Json.Deserialize(response.AddedInfo) as IList;

                                if (obj != null)
                                {
                                    foreach (var item in obj)
                                    {
                                        UserItemData addedItemData = null;
                                        bool ret = Shared.JsonDeserializer.ParseJsonObject<UserItemData>(
                                            (IDictionary)item, out addedItemData, true);

                                        if (ret)
                                        {
                                            PersistentScene.Static.UserItemInfoList.AddInfo(addedItemData);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    case CheatType.ClearCard:
                        {
                            // After cards are cleared, only a popup asking the user to log in
                            // again is shown. Local card data is not changed here.
                            PersistentScene.Static.ShowGeneralPopup("다시 로그인하세요.", null, false);
                            break;
                        }
                    case CheatType.Avatar:
                        {
                            // AddedInfo is a comma-separated id list such as "3,7,12". int.Parse
                            // throws on any piece that is not an integer, and the result replaces
                            // the whole avatar skin array.
                            string[] avatars = response.AddedInfo.Split(',');
                            List<int> skinIndicses = new List<int>();
                            foreach (string avatar in avatars)
                            {
                                int id = int.Parse(avatar);
                                skinIndicses.Add(id);
                            }

                            PersistentScene.Static.AccountInfo.AvatarSkinIndics = skinIndicses.ToArray();

                            break;
                        }
                    case CheatType.Emblem:
                        {
                            if (response.AddedInfo != null)
                            {
                                // The emblem reply carries a single integer id, which is stored as
                                // the EmblemIndex stat.
                                int id = int.Parse(response.AddedInfo);
                                PersistentScene.Static.SetStat(StatType.EmblemIndex, id);
                            }

                            break;
                        }
                }
            },
            response =>
            {
                // Failures show a localized error popup built from the reply's message key and
                // argument.
                string message = UtilityLocalize.GetErrorMessage(response.MessageKey, response.MessageArg);
                PersistentScene.Static.ShowErrorPopup(message, null);
            }
            , PersistentScene.RequestToServerArgs.None
        );
    }

    /// <summary>
    /// Draws o and its subtree depth-first, one 22 px row per object, advancing the shared
    /// _objLineNum and indenting 30 px per level. Yellow marks the selection, green an active
    /// object and red an inactive one.
    /// </summary>
    void BuildObjListButton(GameObject o, int indentLevel)
    {
        if (o == _selectedGameObject)
        {
            GUI.color = Color.yellow;
        }
        else if (o.activeInHierarchy)
        {
            GUI.color = Color.green;
        }
        else
        {
            GUI.color = Color.red;
        }

        // Roots are drawn as labels only. Clicking a child selects it, and clicking it again
        // clears the selection.
        if (o.transform.parent == null)
        {
            GUI.Label(new Rect(indentLevel * 30, _objLineNum * 22, 200, 20), o.name);
        }
        else if (GUI.Button(new Rect(indentLevel * 30, _objLineNum * 22, 200, 20), o.name))
        {
            _selectedGameObject = _selectedGameObject == o ? null : o;
        }
        _objLineNum++;

        foreach (Transform child in o.transform)
        {
            BuildObjListButton(child.gameObject, indentLevel + 1);
        }
    }

    public void ShowObjectList()
    {
        if (_showObjWindow)
        {
            var defaultColor = GUI.color;
            float sectionWidth = 100;
            float sectionStart = 20;
            float w = Screen.width - sectionWidth - 10;
            float scrollWidth = w * 3;

            var GUIVeiwRect = new Rect(sectionWidth - 5, sectionStart - 10, w, Screen.height - sectionStart - 10);

            Color defaultBackgroundColor = GUI.backgroundColor;
            GUI.backgroundColor = Color.red;
            GUI.Box(GUIVeiwRect, string.Empty);
            GUI.Box(GUIVeiwRect, string.Empty);
            GUI.backgroundColor = defaultBackgroundColor;

            // The content area is 10000 px tall, so with 22 px rows only about the first 455
            // objects fit.
            _objScrollPosition = GUI.BeginScrollView(GUIVeiwRect, _objScrollPosition,
                 new Rect(sectionWidth, 10, scrollWidth - 20, 10000), true, true);

            GUIStyle GUIBoxStyle = new GUIStyle();
            GUIBoxStyle.padding = new RectOffset(2, 2, 2, 2);

            GUI.BeginGroup(new Rect(sectionWidth, 10, scrollWidth - 20, 10000), GUIBoxStyle);

            // FindObjectsOfType returns only active objects, so inactive roots are not listed.
            // Inactive children still appear through their parents' transforms.
            var objs = UnityEngine.Object.FindObjectsOfType(typeof(GameObject));

            // The row counter is reset on every pass; without this, rows would keep moving down
            // each frame.
            _objLineNum = 0;

            defaultBackgroundColor = GUI.backgroundColor;

            foreach (GameObject o in objs)
            {
                var gameObj = o.gameObject;
                if (gameObj != null && gameObj.transform.parent == null)
                {
                    BuildObjListButton(gameObj, 0);
                }
            }
            GUI.EndGroup();
            GUI.backgroundColor = defaultBackgroundColor;
            GUI.EndScrollView();

            GUI.color = defaultColor;
           
            if (_selectedGameObject != null)
            {
                // The detail column starts at 60% of the view width, with 24 px rows below a 10 px
                // offset.
                float wGap = w * 0.6f;

                int lineCount = 1;
                GUI.Label(new Rect(wGap, 10 + (lineCount * 24), 200, 22), "Selected : " + _selectedGameObject.name);
                lineCount++;

                GUI.color = _selectedGameObject.activeInHierarchy ? Color.green : Color.red;

                if (GUI.Button(new Rect(wGap, 10 + (lineCount * 24), 200, 22), "enabled"))
                {
                    // The toggle reads activeInHierarchy, so for a child of an inactive parent a
                    // click sets it active without making it visible.
                    _selectedGameObject.SetActive(!_selectedGameObject.activeInHierarchy);
                }

                GUI.color = defaultColor;
                lineCount++;


                if (_selectedGameObject.renderer != null
                    && _selectedGameObject.renderer.sharedMaterial != null
                    && _selectedGameObject.renderer.sharedMaterial.shader != null)
                {
                    GUI.Label(new Rect(wGap, 10 + (lineCount * 24), 200, 22),
                        "shader : " + _selectedGameObject.renderer.sharedMaterial.shader.name);

                    lineCount++;
                }

                var uiPanel = _selectedGameObject.GetComponent<UIPanel>();

                if (uiPanel != null)
                {
                    if (GUI.Button(new Rect(wGap, 10 + (lineCount * 24), 200, 22), "UIPanel Refresh"))
                    {
                        uiPanel.Refresh();
                    }

                    lineCount++;
                }

                var uiWidget = _selectedGameObject.GetComponent<UIWidget>();
                // A UIWidget with a material shows its own mainTexture. Otherwise the renderer is
                // checked step by step, and the first missing piece is reported.
                if (uiWidget != null && uiWidget.material != null)
                {
                    GUI.DrawTexture(new Rect(wGap, 10+(lineCount * 24), 300, 300), uiWidget.mainTexture);
                }
                else
                {
                    if (_selectedGameObject.renderer == null)
                    {
                        GUI.Label(new Rect(wGap, 10 + (lineCount * 24), 200, 22), "null renderer");

                        lineCount++;
                    }
                    else if (_selectedGameObject.renderer.material == null)
                    {
                        GUI.Label(new Rect(wGap, 10 + (lineCount * 24), 200, 22), "null material");

                        lineCount++;
                    }
                    else if (_selectedGameObject.renderer.material.mainTexture == null)
                    {
                        GUI.Label(new Rect(wGap, 10 + (lineCount * 24), 200, 22), "material exist, null texture");

                        lineCount++;
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(wGap, 10 + (lineCount * 24), 300, 300), _selectedGameObject.renderer.material.mainTexture);
                    }
                }
            }
        }
    }

    GameObject FindUIPanel(GameObject o)
    {
        // Checks o before its children and returns the first depth-first match by exact name, or
        // null if there is none.
        if (o.name == "UIPanel")
            return o;

        foreach (Transform child in o.transform)
        {
            GameObject ret = FindUIPanel(child.gameObject);
            if (ret != null)
                return ret;
        }
        return null;
    }

    public void CrashForTest()
    {
        int a = 10;
        DebugWrapper.Log("a = " + a);

        int b = 0;
        DebugWrapper.Log("b = " + b);

        // Integer division by zero throws DivideByZeroException here, so the last log line never
        // runs.
        int c = a / b;
        DebugWrapper.Log("c = " + c);
    }

    /// <summary>
    /// Callback type for CreateButton. A null handler is allowed and simply skipped.
    /// </summary>
    public delegate void OnClick();
}
