using Shared.DataClass;

/// <summary>
/// One row of the raid list: the server's battle with its leader, and which list it came from.
/// </summary>
public class BattleDataWithLeaderClient
{
    public BattleDataWithLeader BattleDataWithLeader;
    public bool MyBattle;
    public bool Elite;
    public bool Opened;
}
