/*
 * Integer constants for cash item numbers. They cover gacha kinds, world boss retry, battle revive
 * and SP, BP and elite point recovery, plus a start and max for daily zone entry and a world boss
 * start value.
 */
namespace Shared.DataClass
{
    public class CashItemNumber
    {
        public const int GachaStart = 210;
        public const int GachaPremium = 214;
        public const int GachaPremium11 = 259;
        public const int GachaRole = 263;
        public const int GachaSRPlus = 264;
        public const int WorldBossRetry = 205;
        public const int BattleRevive = 209;
        public const int RecoverSp = 204;
        public const int RecoverBp = 261;
        public const int RecoverElitePoint = 262;
        public const int DailyZoneEnterStart = 400;
        public const int DailyZoneEnterMax = 450;
        public const int WorldBossStart = 500;
    }
}
