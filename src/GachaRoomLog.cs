/*
 * Indexed gacha room log entry holding an EmotionLog and a GachaActionLog.
 */
using System;
using Shared;
using Shared.DataClass;


[JsonSerializable]
public class GachaRoomLog
{
    public int Index { get; set; }
    public EmotionLog EmotionLog { get; set; }
    public GachaActionLog ActionLog { get; set; }
    public GachaRoomLog()
    {
    }
}
