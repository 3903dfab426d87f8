/// <summary>
/// An area is being left for the world map (ClientEventType.LeaveArea, CompletePreviewScreen).
/// </summary>
public class LeaveAreaEventData : AreaClientEventData
{
}
