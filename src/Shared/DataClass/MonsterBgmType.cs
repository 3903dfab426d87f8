namespace Shared.DataClass
{
    /// <summary>
    /// None means the monster index was set wrongly, since it is never used in a real battle.
    /// </summary>
    public enum MonsterBgmType
    {
        None = 0, // 실제 배틀중 사용되진 않음. 사용하면 몬스터 인덱스를 잘못 지정한 경우
        Default = 1,    // 기본
        Strategic = 2,  // 전략
        Bright = 3, // 발랄
        Dark = 4    // 다크
    }
}
