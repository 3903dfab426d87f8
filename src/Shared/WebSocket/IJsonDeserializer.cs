/*
 * Contract for turning a JSON string into an instance of reference type T.
 */
namespace Shared.WebSocket
{
    /// <summary>
    /// JSONデシリアライズインターフェース.
    /// </summary>
    public interface IJsonDeserializer
    {
        T Deserialize<T>(string data) where T : class;
    }
}
