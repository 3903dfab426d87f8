namespace Shared.DataClass
{
    /// <summary>
    /// The general states come first. The Elite states are for the client only, per the marker.
    /// </summary>
    [JsonSerializable]
    public enum OpenState
    {
        None,       // 없음
        OpenWait,   // 오픈 대기
        Opened,     // 오픈 완료
        OpenAndClosed,  // 오픈 완료 되었다가 다시 소환 종료됨
        OpenBlocked,    // 오픈 불가 (소환종료 or eventcount 소진)

        /// Elite 전용, ServerSide에서 쓰지 말것
        EliteSummon,    // 소환만 하고 준비는 안한 경우
        EliteReady,     // 준비 완료
        EliteStart,     // 실제 배틀 시작
        EliteCancel,    // 소환만 하고 취소함
        EliteDismissed, // 소환됐는데 준비 안하고 취소, 해체됨
    }
}
