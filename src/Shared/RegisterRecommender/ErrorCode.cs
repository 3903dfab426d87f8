/*
 * Recommender registration error codes: None is 0, and six failure reasons follow, from
 * NotEnoughLevel at 1 to SystemError at 6.
 */
namespace Shared.RegisterRecommender
{
    [Jsonizer.JsonSerializable]
    public enum ErrorCode
    {
        None,
        NotEnoughLevel,    // 相手がレベル条件に満たしていない
        InvalidUserCode,   // 招待コードが不正
        NotFound,          // ユーザが見つからない
        CannotSelfRecommend,// 自分を招待出来ない
        AlreadyRecommend,   // すでに招待されてる
        SystemError,        // システムエラー
    }
}
