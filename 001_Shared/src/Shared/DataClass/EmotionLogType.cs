/// <summary>
/// The emotion a gacha-room member sends; sent and stored by name. Global, because the gacha
/// room's request classes in Shared.GachaRoom.* name it without importing Shared.DataClass.
/// </summary>
[JsonSerializable]
public enum EmotionLogType
{
    None,
    Question,
    Exclamation,
    Consideration,
}
