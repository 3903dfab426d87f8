/*
 * Plain record of one log entry: its time, message, repeat count, Unity log type and line count.
 */
using System;
using UnityEngine;

public class DebugLog
{
    public DebugLog()
    {
    }

    public DateTime Time { get; set; }

    public string Message { get; set; }

    public int Count { get; set; }

    public LogType Type { get; set; }

    public int LineCount { get; set; }
}
