/*
 * Starts and stops coroutines through the persistent scene object and, in the Windows editor,
 * records where each traced coroutine was started. StartCoroutine either runs the routine directly
 * or hands it to StartInstantCoroutineForDebug. That method stores an ActiveCoroutineInfo in
 * _coroutineList and runs a wrapper that removes the entry when the routine ends.
 * DumpActiveCoroutines logs whatever entries remain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using UnityEngine;

public class CoroutineManager
{
    private readonly List<ActiveCoroutineInfo> _coroutineList = new List<ActiveCoroutineInfo>();

    public CoroutineManager()
    {
    }

    public static bool TraceCoroutine()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
            return true;
        return false;
    }

    /// <summary>
    /// Coroutines on the persistent scene object are stopped first, whatever exceptTypes holds.
    /// Then every MonoBehaviour returned by Resources.FindObjectsOfTypeAll is stopped, including
    /// inactive ones. Types are matched exactly, so a subclass of an excepted type is still
    /// stopped.
    /// </summary>
    public static void StopAllCoroutine(params Type[] exceptTypes)
    {
        if (PersistentScene.Static == null)
        {
            return;
        }

        PersistentScene.Static.StopAllCoroutines();

        UnityEngine.Object[] objs = Resources.FindObjectsOfTypeAll(typeof(MonoBehaviour));
        foreach (MonoBehaviour t in objs)
        {
            if (exceptTypes.Contains(t.GetType()))
                continue;
                
            t.StopAllCoroutines();
        }
    }

    public static Coroutine StartCoroutine(IEnumerator routine, bool enableTracing = true)
    {
        if (PersistentScene.Static == null)
        {
            return null;
        }

        // Tracing applies only when both the platform check and enableTracing hold. The returned
        // Coroutine is then the wrapper, which finishes when the routine does.
        if (TraceCoroutine() && enableTracing)
        {
            // used for debug
            return PersistentScene.Static.CoroutineManager.StartInstantCoroutineForDebug(routine);
        }
            
        return PersistentScene.Static.StartCoroutine(routine);
    }

    /// <summary>
    /// 활성화되어 있는 코루틴 덤프 찍기
    /// </summary>
    public void DumpActiveCoroutines()
    {
        if (_coroutineList.Count == 0)
        {
            return;
        }

        var sb = new StringBuilder();
        sb.AppendLine("Dumping active coroutines..");
        foreach (var each in _coroutineList)
        {
            sb.AppendLine(each.ToString());
        }
        DebugWrapper.LogWarning(sb);
    }

    Coroutine StartInstantCoroutineForDebug(IEnumerator routine)
    {
        if (PersistentScene.Static == null) { return null; }

        // 이건 코루틴 트래킹용
        var st = new StackTrace(true);
        var frames = st.GetFrames();
        var coroutineInfo = new ActiveCoroutineInfo();
        if (frames != null && frames.Length >= 3)
        {
            // Frame 0 is this method and frame 1 is the static StartCoroutine, so frame 2 is the
            // code that asked for the coroutine. The file name and line number come from debug
            // symbols when they are present.
            var targetFrame = frames[2].GetMethod();
            coroutineInfo.MemberName = targetFrame.DeclaringType != null ? targetFrame.DeclaringType.Name : "Unknown";
            coroutineInfo.MethodName = targetFrame.Name;
            coroutineInfo.SourcePosition = frames[2].GetFileName() + ":" + frames[2].GetFileLineNumber();
        }
        else
        {
            coroutineInfo.MemberName = "Unknown";
            coroutineInfo.MethodName = "Unknown";
        }
        coroutineInfo.StartedTime = DateTime.Now;
        _coroutineList.Add(coroutineInfo);


        var coroutine = PersistentScene.Static.StartCoroutine(
            WaitForCoroutineEndCoroutine(routine, coroutineInfo));

        return coroutine;
    }

    IEnumerator WaitForCoroutineEndCoroutine(IEnumerator routine, ActiveCoroutineInfo info)
    {
        var coroutine = PersistentScene.Static.StartCoroutine(routine);
        yield return coroutine;
        // This line runs only if the routine ends normally. If the wrapper is stopped first, for
        // example by StopAllCoroutine, the entry stays and shows up in later dumps.
        _coroutineList.Remove(info);
    }

    public class ActiveCoroutineInfo
    {
        public ActiveCoroutineInfo() { }
        public string MemberName { get; set; }

        public string MethodName { get; set; }

        public string SourcePosition { get; set; }

        public DateTime StartedTime { get; set; }

        public override string ToString()
        {
            // StartedTime is left out. For example, MemberName "Menu", MethodName "Open" and
            // SourcePosition "Menu.cs:42" print as "Menu_Open (Menu.cs:42)".
            return MemberName + "_" + MethodName + " (" + SourcePosition + ")";
        }
    }
}
