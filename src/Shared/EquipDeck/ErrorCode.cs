/*
 * EquipDeck error codes, where None is 0 and NoChange is 1.
 */
namespace Shared.EquipDeck
{
    [Jsonizer.JsonSerializable]
    public enum ErrorCode
    {
        None,
        NoChange,
    }
}
