/*
 * Estimates the result of breaking down the chosen cards. For each card it looks up card data and
 * level-based break-rate data and gets a rate from CraftCalculator. It splits that rate into whole
 * units of 10000 and a per-card remainder. Remainders above a configured base value are counted as
 * expected successes. A negative rate from any card ends the loop and marks the result as not all
 * succeeded.
 */
using System;
using System.Collections.Generic;
using Shared.DataClass;
using Shared.Helper;

namespace Util
{
    public static class ExpectCraftBreak
    {
        /// <summary>
        /// CraftUIで選択した、カード・召喚石の分解時のボーナス係数などを取得する。
        /// </summary>
        /// <param name="materialItem"></param>
        /// <param name="userCardInfos"></param>
        /// <returns></returns>
        public static ExpectCraftBreakInfo GetExpectCraftBreakInfo(ItemData materialItem, List<UserCardInfo> userCardInfos)
        {
            var isAllSucceeded = true;

            // ボーナスレート
            var bonusTotalRate = 0;	// ボーナスレートの合計
            var expectedSucceedMaterialNum = 0;	// 期待される成功のカウント数

            Dictionary<UserCardInfo, int> breakRates = new Dictionary<UserCardInfo, int>(); // カードごとの端数レート

            foreach (var userCardInfo in userCardInfos)
            {
                var cardData = PersistentScene.Static.CardDataManager.GetCardData(userCardInfo.CardNumber);
                var breakRateData = PersistentScene.Static.CraftBreakRateDataManager.GetData(userCardInfo.Level);
                long breakRate = CraftCalculator.GetBreakRate(breakRateData, userCardInfo, cardData, materialItem);
                // A negative rate stops the loop early, so later cards get no entry in breakRates
                // and the totals cover only the cards before it.
                if (breakRate < 0)
                {
                    isAllSucceeded = false;
                    break;
                }

                // Whole units of 10000 go into the bonus total. For example, a rate of 23500 adds
                // 2 and leaves 3500 as that card's remainder.
                int rateAdd = (int)breakRate / 10000;
                bonusTotalRate += rateAdd;

                long bonusBreakRate = (breakRate - (rateAdd * 10000));
                breakRates[userCardInfo] = (int)Math.Max(bonusBreakRate, 0);

                var expectRateBase = PersistentScene.Static.CommonDataManager.CommonTableData.Craft_Expect_Rate_Base;
                if (expectRateBase == null || expectRateBase.Length <= 0)
                {
                    expectRateBase = new int[] { 0 };
                }

                // Only remainders strictly between the first base value and 10000 count. With the
                // fallback base of 0, any positive remainder counts.
                if (expectRateBase[0] < bonusBreakRate && bonusBreakRate < 10000) expectedSucceedMaterialNum++;
            }

            // Adds whole units and expected successes, e.g. a bonus total of 2 plus 1 expected
            // success gives 3.
            int totalRateCount = bonusTotalRate + expectedSucceedMaterialNum;
            return new ExpectCraftBreakInfo(isAllSucceeded, bonusTotalRate, totalRateCount, breakRates);
        }
    }
}
