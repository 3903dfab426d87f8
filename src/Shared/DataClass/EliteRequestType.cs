/*
 * Elite request actions, numbered implicitly from Summon 0 to Remove 3.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum EliteRequestType
    {
        Summon,
        Ready,
        Cancel,
        Remove,
    }
}
