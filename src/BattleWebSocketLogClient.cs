using Shared.DataClass;

/// <summary>
/// A battle log entry as the client queues it: the server's entry plus whether it was received as
/// a pending (replayed) log.
/// </summary>
public class BattleWebSocketLogClient : BattleWebSocketLog
{
    public bool IsPendingLog { get; private set; }

    public BattleWebSocketLogClient(BattleWebSocketLog log, bool isPendingLog)
    {
        BattleHashId = log.BattleHashId;
        Seq = log.Seq;
        Type = log.Type;
        JsonValue = log.JsonValue;
        IsPendingLog = isPendingLog;
    }
}
