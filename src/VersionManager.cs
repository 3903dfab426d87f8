/// <summary>
/// The client's version state; PersistentScene creates it at start. The version check itself is
/// the Update scene's (the update request and the asset version files).
/// </summary>
public class VersionManager
{
}
