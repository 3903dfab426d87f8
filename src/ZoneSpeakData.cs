using System.Collections.Generic;
using Shared.DataClass;

/// <summary>
/// One zone's speak scripts, parsed from its ZoneSpeakInfoScript row: the script played on entering
/// the zone, the one played on clearing it, and the event scripts by event number (1 to 9).
/// </summary>
public class ZoneSpeakData {
    public SpeakData[] StartSpeakData { get; set; }
    public SpeakData[] ClearSpeakData { get; set; }
    public Dictionary<int, SpeakData[]> EventZoneSpeakDataDictionary { get; set; }
}
