/// <summary>
/// A zone's entry in ClientZoneSpeakDataManager's storage; a later row for the zone replaces its ZoneSpeakData.
/// </summary>
public class ZoneSpeakListData {
    public ZoneSpeakData ZoneSpeakData { get; set; }
}
