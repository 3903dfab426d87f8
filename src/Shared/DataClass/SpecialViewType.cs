/*
 * Special view effects: Dim is 1, Anim is 2 and None is zero.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public enum SpecialViewType : int
    {
        None = 0x00,

        Dim = 0x01,         // 스크린 어둡게
        Anim = 0x02,
    }
}
