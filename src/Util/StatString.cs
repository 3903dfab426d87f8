/*
 * Builds colour codes and display strings for status values. It keeps a fixed Color32 table
 * indexed by ColorType and turns colours into NGUI tags of the form [RRGGBB]. StatType and
 * BoosterType are mapped onto ColorType before the table is read, with opaque black as the
 * fallback. It also gives localized labels for stat types, a cost text that marks over-limit and
 * boosted costs, and a rounded count string driven by CommonTableData settings.
 */
using Shared.ClientTextKey;
using Shared.DataClass;
using UnityEngine;

using System.Text;

namespace Util
{
    /// <summary>
    /// ステータスの文字列などに関わるutility
    /// </summary>
    public static class StatString
    {
        /// <summary>
        /// サーバプロジェクトのShared.Utilities.ColorTypeと揃える
        /// </summary>
        public enum ColorType
        {
            /// <summary>
            /// Each value is used directly as an index into _colorValue, so the enum and the colour
            /// table must keep the same order and count. NotUsed takes the fifth colour.
            /// </summary>
            ExpAccount = 0,
            ExpCard,
            Money,
            Cost,

            NotUsed,
        }

        /// <summary>
        /// Colorを各ColorTypeに対応させる
        /// </summary>
        private static readonly Color32[] _colorValue = new[]
        {
            new Color32(147, 250, 0, 255),
            new Color32(248, 66, 246, 255),
            new Color32(255, 252, 0, 255),
            new Color32(0, 168, 255, 255),
            new Color32(135, 135, 135, 255),
        };

        /// <summary>
        /// ColorをNGUIのフォーマットの文字列に変換
        /// </summary>
        public static string ColorToNGUIFormat(Color32 color32)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[");
            // Alpha is dropped and each channel is written as two upper-case hex digits, e.g.
            // Color32(255, 252, 0, 255) becomes [FFFC00].
            builder.Append(color32.r.ToString("X2"));
            builder.Append(color32.g.ToString("X2"));
            builder.Append(color32.b.ToString("X2"));
            builder.Append("]");
            return builder.ToString();
        }

        /// <summary>
        /// ColorTypeに対応するColor32を返す
        /// </summary>
        public static Color32 GetStatColor(ColorType type)
        {
            // There is no range check, so a value cast from outside the enum throws
            // IndexOutOfRangeException.
            return _colorValue[(int)type];
        }

        /// <summary>
        /// ColorをNGUIのフォーマットに変換した文字列を返す
        /// </summary>
        public static string GetStatColorString(Color32 color)
        {
            return ColorToNGUIFormat(color);
        }

        /// <summary>
        /// ColorTypeに対応する、NGUIのフォーマットに変換した文字列を返す
        /// </summary>
        public static string GetStatColorString(ColorType type)
        {
            return ColorToNGUIFormat(_colorValue[(int)type]);
        }

        /// <summary>
        /// StatTypeに対応するColorを返す
        /// </summary>
        public static Color32 GetStatColor(StatType statType)
        {
            // Only Exp, Money and MaxCost have a colour here. Every other stat type falls through
            // to opaque black.
            switch (statType)
            {
                case StatType.Exp:
                    return GetStatColor(ColorType.ExpAccount);
                case StatType.Money:
                    return GetStatColor(ColorType.Money);
                case StatType.MaxCost:
                    return GetStatColor(ColorType.Cost);
            }
            return new Color32(0, 0, 0, 255);
        }

        /// <summary>
        /// BoosterTypeに対応するColorの文字列を返す
        /// </summary>
        public static string GetStatColor(BoosterType boosterType)
        {
            Color32 boosterColor;
            switch (boosterType)
            {
                case BoosterType.ExpAccount:
                    boosterColor = GetStatColor(ColorType.ExpAccount);
                    break;
                case BoosterType.ExpCard:
                    boosterColor = GetStatColor(ColorType.ExpCard);
                    break;
                case BoosterType.Money:
                    boosterColor = GetStatColor(ColorType.Money);
                    break;
                case BoosterType.Cost:
                    boosterColor = GetStatColor(ColorType.Cost);
                    break;
                default:
                    boosterColor = new Color32(0, 0, 0, 255);
                    break;
            }
            // Unlike the other GetStatColor overloads, this one returns the NGUI tag string, e.g.
            // Cost gives [00A8FF].
            return GetStatColorString(boosterColor);
        }

        public static string GetStatTypeString(StatType type)
        {
            // Stat types without a case return an empty string.
            var str = string.Empty;
            switch(type)
            {
                case StatType.CurrentSp:
                    str = UtilityLocalize.GetClientTextMessage(MessageKey.ADVENTURE_REWARD_BASIC_SP);
                    break;
                case StatType.EventPoint:
                    str = UtilityLocalize.GetClientTextMessage(MessageKey.ADVENTURE_REWARD_BASIC_EVENT);
                    break;
                case StatType.Money:
                    str = UtilityLocalize.GetClientTextMessage(MessageKey.ADVENTURE_REWARD_BASIC_MONEY);
                    break;
                case StatType.Exp:
                    str = UtilityLocalize.GetClientTextMessage(MessageKey.ADVENTURE_REWARD_BASIC_EXP);
                    break;
                case StatType.Fp:
                    str = UtilityLocalize.GetClientTextMessage(MessageKey.ADVENTURE_REWARD_BASIC_FP);
                    break;                
            }
            return str;
        }

		/// <summary>
		/// コストテキストを生成
		/// </summary>
		/// <param name="boosterTotalInfo">ブースターデータ</param>
        /// <param name="currentCost">現在コスト</param>
        /// <param name="baseMaxCost">最大コスト（素）</param>
		public static string BuildCostText(BoosterTotalInfo boosterTotalInfo, int currentCost, int baseMaxCost)
        {
            var maxCost = boosterTotalInfo.GetBoostedMaxCost(baseMaxCost);
            var costStr = string.Empty;
            var maxCostStr = string.Empty;

            //現在コストが最大コストを超えていたらコストのみ赤色に変更
            if (maxCost < currentCost)
            {
                // A cost equal to the maximum is not over the limit, e.g. 30 of a maximum of 30
                // stays uncoloured.
                costStr = "[FF0000]" + currentCost;
            }
            else
            {
                costStr = currentCost.ToString();
            }

            //ブーストされていない場合は素の最大コストを表示
            if (baseMaxCost == maxCost)
            {
                // If the boosted maximum is below the base, neither branch runs and maxCostStr
                // stays empty, so the text ends with " / ".
                maxCostStr = baseMaxCost.ToString();
            }
            //ブーストされている時はコスト色にしコストを表示
            else if (baseMaxCost < maxCost)
            {
                // Puts the Cost colour tag in front of the boosted value, e.g. [00A8FF]35 for a
                // boosted maximum of 35.
                maxCostStr = GetStatColor(BoosterType.Cost) + maxCost;
            }

            // The [000000] tag makes the separator and everything after it black, so an unboosted
            // maximum shows in black while a boosted one carries its own colour tag.
            return costStr + "[000000] / " + maxCostStr;
        }

        /// <summary>
        /// 値を計上単位で丸めた文字列を返します。
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="useUnit">単位表示</param>
        public static string GetCountByValue(long value, bool useUnit = false)
        {
            int countBy = PersistentScene.Static.CommonDataManager.CommonTableData.ValueCountBy;
            int minViewCount = PersistentScene.Static.CommonDataManager.CommonTableData.MinViewCountBy;	// 計上表示する最低値
            string baseStr = UtilityLocalize.GetClientTextMessage(MessageKey.VALUE_COUNT_BY);
            var tmpValueString = value.ToString();

            // Rounding applies only when countBy is positive and value is at least countBy.
            // Smaller, zero or negative values come back as plain digits.
            if (countBy <= value 
                && 0 < countBy
                && 0 < value)
            {
                // 計上後
                long resultTmpValue = value / countBy;
                // For example, with countBy 1000 and minViewCount 5, a value of 4200 gives 4 and
                // is returned unchanged as "4200".
                if( resultTmpValue < minViewCount )	// 計上後の値が、minViewCountより小さいときは、単位系の計算を行わない。
                {
                    return tmpValueString;
                }

                var elseValue = value % countBy;
                // Rounds half down: with countBy 1000, a remainder of 501 raises 4 to 5, but
                // exactly 500 does not.
                if( countBy/2 < elseValue )
                {
                    ++resultTmpValue;
                }

                if (useUnit)
                {
                    tmpValueString = resultTmpValue + " " + baseStr;
                }
                else
                {
                    // Without useUnit, any value that reaches this point is replaced by the
                    // WORLDBOSS_HP_UNKNOWN client text instead of a number.
                    tmpValueString = UtilityLocalize.GetClientTextMessage(MessageKey.WORLDBOSS_HP_UNKNOWN);
                }
            }
            return tmpValueString;
        }
    }
}
