namespace Shared.DataClass
{
    /// <summary>
    /// Named only by JsonDeserializer's dispatch; no caller reads a member of it.
    /// </summary>
    [JsonSerializable]
    public class CommonTableBaseData
    {
    }
}
