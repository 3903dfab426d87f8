/// <summary>
/// The adventure scene of an area has opened (ClientEventType.EnterArea).
/// </summary>
public class EnterAreaEventData : AreaClientEventData
{
}
