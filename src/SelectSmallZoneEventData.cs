/// <summary>
/// A small zone was picked on the world map (ClientEventType.SelectSmallZone).
/// </summary>
public class SelectSmallZoneEventData : AreaClientEventData
{
}
