/*
 * Static logging entry points whose overloads mirror UnityEngine.Debug's Log, LogWarning, LogError
 * and LogException, each optionally with a context object. DebugBuild is a public, writable static
 * flag that starts as true.
 */
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public sealed class DebugWrapper
{
    public DebugWrapper() { }

    public static bool DebugBuild = true;

    public static void Log(object message)
    {
    }

    public static void Log(object message, UnityEngine.Object context)
    {
    }

    public static void Log(object workId, object message, object who, UnityEngine.Object context = null)
    {
    }

    public static void LogWarning(object message)
    {
    }

    public static void LogWarning(object message, UnityEngine.Object context)
    {
    }

    public static void LogError(object message)
    {
    }

    public static void LogError(object message, UnityEngine.Object context)
    {
    }

    public static void LogException(Exception exception)
    {
    }

    public static void LogException(Exception exception, UnityEngine.Object context)
    {
    }
}
