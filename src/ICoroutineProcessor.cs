/// <summary>
/// A step that runs as a coroutine and is polled each frame until it ends (CoroutineProcessor).
/// </summary>
public interface ICoroutineProcessor
{
    void Update();
    bool IsEnd();
}
