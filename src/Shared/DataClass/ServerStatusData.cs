/*
 * Carries one server's status snapshot for serialization: host name, log, user and request counts,
 * and total, usable and service memory as 64-bit values. It holds data only and has no behaviour.
 */
namespace Shared.DataClass
{
    [JsonSerializable]
    public class ServerStatusData
    {
        #region Constructor

        public ServerStatusData()
        {
        }

        #endregion Constructor

        #region Public Properties

        public string Host { get; set; }

        public int LogCount { get; set; }

        public long TotalMemory { get; set; }

        public long UsableMemory { get; set; }

        public long ServiceMemory { get; set; }

        public int UserCount { get; set; }

        public int RequestCount { get; set; }

        #endregion Public Properties
    }
}
