/// <summary>
/// The data that goes with a client event; each event type has its own class.
/// </summary>
public interface IClientEventData
{
}
