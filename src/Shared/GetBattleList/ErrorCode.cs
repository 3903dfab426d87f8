/*
 * GetBattleList error codes: None 0, CoolTime 1, CacheError 2.
 */
namespace Shared.GetBattleList
{
    [Jsonizer.JsonSerializable]
    public enum ErrorCode
    {
        None,
        CoolTime,
        CacheError,
    }
}
