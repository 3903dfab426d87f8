using Shared.DataClass;

namespace Shared.Helper
{
    public static class BattleIdCalculator
    {
        /// <summary>
        /// The id that names one battle across battle servers: its host, its id on that host and
        /// its register time, e.g. "host_42_1700000000000".
        /// </summary>
        public static string BuildBattleHashId(BattleData battleData)
        {
            return string.Format("{0}_{1}_{2}", battleData.Host, battleData.BattleId, battleData.RegisterTimeMs);
        }
    }
}
