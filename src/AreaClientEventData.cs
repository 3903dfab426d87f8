/// <summary>
/// A client event about one zone; CutSceneProcessor plays the cut scene stored for ZoneId, or the
/// zone-0 one for an area entered before (IsNewMap false).
/// </summary>
public class AreaClientEventData : IClientEventData
{
	public int ZoneId { get; set; }
	public bool IsNewMap { get; set; }
}
