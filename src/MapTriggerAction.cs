/// <summary>
/// What an event does to its trigger (EventComponent.TriggerId). Saved by name.
/// </summary>
public enum MapTriggerAction
{
    None,
}
