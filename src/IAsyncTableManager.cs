/// <summary>
/// A table or asset set loaded in the background; Loaded turns true once it is done.
/// </summary>
public interface IAsyncTableManager
{
	bool Loaded { get; }
}
