/*
 * Unit checks of the rule calculators: card experience, enhancement, evolution and empowerment,
 * money, stat recovery, buffs, craft and recovery costs, time conversion and key builders. Each
 * case is a static call checked against worked numbers. The small ExpTable is passed to the
 * calculators through the GetExp delegate. The common table comes from CommonTableDataBuilder fed
 * rows keyed by field name. One case builds a behaviour tree from XML and steps frames through
 * UnityEngine.EngineLoop, destroying its GameObject afterwards.
 */
using System;
using System.Collections.Generic;
using Shared.DataClass;
using Shared.Helper;
using UI.CardList.InfoSub;
using Xunit;
using HelperTime = Shared.Helper.Time;

namespace Game.Tests
{
    public class RulesTests
    {
        // Card exp table: level 1 needs 50, level 2 needs 60, level 3 is the top (0).
        // Empower: step 0 needs 100, step 1 needs 200, step 2 is the top.
        static readonly Dictionary<int, CardExpData> ExpTable = new Dictionary<int, CardExpData>
        {
            { 1, new CardExpData { Level = 1, NextLevelExp = 50, StackedExp = 0, NextEmpowerExp = 200 } },
            { 2, new CardExpData { Level = 2, NextLevelExp = 60, StackedExp = 50 } },
            { 3, new CardExpData { Level = 3, NextLevelExp = 0, StackedExp = 110 } },
            { 0, new CardExpData { Level = 0, NextEmpowerExp = 100 } },
        };

        /// <summary>
        /// This is the lookup delegate handed to the calculators; for a level missing from
        /// ExpTable, TryGetValue leaves the out value at its default, and that is returned.
        /// </summary>
        static CardExpData GetExp(int level)
        {
            CardExpData data;
            ExpTable.TryGetValue(level, out data);
            return data;
        }

        /// <summary>
        /// Builds a new table on each call from rows whose ElementId matches a field name; a row
        /// fills either numbers through RegInt or text through RegStr.
        /// </summary>
        static CommonTableData Table()
        {
            return CommonTableDataBuilder.BuildCommonTableData(new Dictionary<string, CommonData>
            {
                { "CardEnhance_Money_Cost", new CommonData { ElementId = "CardEnhance_Money_Cost", RegInt = new double[] { 100 } } },
                { "CardEvolve_Money_Cost", new CommonData { ElementId = "CardEvolve_Money_Cost", RegInt = new double[] { 10, 20 } } },
                { "CardStorage_Money_Cost", new CommonData { ElementId = "CardStorage_Money_Cost", RegInt = new double[] { 5, 50 } } },
                { "Summon_Level_Per_Cost", new CommonData { ElementId = "Summon_Level_Per_Cost", RegInt = new double[] { 10 } } },
                { "GaCha_Probability", new CommonData { ElementId = "GaCha_Probability", RegStr = new[] { "text" } } },
            });
        }

        [Fact]
        public void CommonTableIsBuiltFromTheRowsNamedAsItsFields()
        {
            CommonTableData table = Table();
            // A one-value RegInt row fills a scalar field, a longer one fills an array, and a
            // field with no row, such as BuyEggSlotList, stays null.
            Assert.Equal(100, table.CardEnhance_Money_Cost);
            Assert.Equal(new[] { 10, 20 }, table.CardEvolve_Money_Cost);
            Assert.Equal("text", table.GaCha_Probability);
            Assert.Null(table.BuyEggSlotList);
        }

        [Fact]
        public void EnhanceBindsACopyOrABindCardIntoTheGauge()
        {
            var baseData = new CardData { Number = 1, Rarity = 3, EnhanceCount = 5 };
            var bindData = new CardData { Number = 9, Rarity = 4, FusionType = (int)CardFusionType.EnhanceAdd };
            var overData = new CardData { Number = 8, Rarity = 4, FusionType = (int)CardFusionType.EnhanceOver };
            var baseCard = new UserCardInfo { SlotIndex = 0, CardNumber = 1, EnhanceCount = 1, EvolveCount = 1 };
            int evolve, over, enhance;

            // With a copy of the same card, evolve comes out as the material's 2, and the expected
            // enhance of 4 equals base 1 plus material 2 plus one.
            Assert.True(CardExpCalculator.CheckEnhanceResult(baseCard, baseData, new UserCardInfo { CardNumber = 1, EnhanceCount = 2, EvolveCount = 2 }, baseData, out evolve, out over, out enhance));
            Assert.Equal(new[] { 2, 0, 4 }, new[] { evolve, over, enhance });
            baseCard.EnhanceCount = 4;
            // From 4 the same sum would be 7, but the result is held at baseData.EnhanceCount, 5.
            CardExpCalculator.CheckEnhanceResult(baseCard, baseData, new UserCardInfo { CardNumber = 1, EnhanceCount = 2 }, baseData, out evolve, out over, out enhance);
            Assert.Equal(5, enhance);
            // Below the cap, an EnhanceAdd card is accepted, while an EnhanceOver card and an
            // unrelated plain card are refused.
            Assert.True(CardExpCalculator.CheckEnhanceResult(baseCard, baseData, new UserCardInfo { CardNumber = 9 }, bindData));
            Assert.False(CardExpCalculator.CheckEnhanceResult(baseCard, baseData, new UserCardInfo { CardNumber = 8 }, overData));
            Assert.False(CardExpCalculator.CheckEnhanceResult(baseCard, baseData, new UserCardInfo { CardNumber = 2 }, new CardData { Number = 2, Rarity = 3 }));

            // At the cap of 5 the roles flip: EnhanceOver adds one to over while enhance stays 5,
            // and another same-card copy is refused.
            baseCard.EnhanceCount = 5;
            CardExpCalculator.CheckEnhanceResult(baseCard, baseData, new UserCardInfo { CardNumber = 8 }, overData, out evolve, out over, out enhance);
            Assert.Equal(new[] { 1, 5 }, new[] { over, enhance });
            Assert.False(CardExpCalculator.CheckEnhanceResult(baseCard, baseData, new UserCardInfo { CardNumber = 1 }, baseData));

            // A swap is expected when the material copy's level (2) is above the base's unset
            // level (0), and not when the levels are equal.
            Assert.True(CardExpCalculator.CheckEnhanceBaseSwapForCardExp(baseCard, baseData, new UserCardInfo { CardNumber = 1, Level = 2 }, baseData));
            Assert.False(CardExpCalculator.CheckEnhanceBaseSwapForCardExp(new UserCardInfo { CardNumber = 1, Level = 2 }, baseData, new UserCardInfo { CardNumber = 1, Level = 2 }, baseData));
        }

        [Fact]
        public void ExperienceCarriesOverAndRaisesLevelsByTheTable()
        {
            var burn = new UserCardInfo { Level = 2, Exp = 7 };
            var burnData = new CardData { BaseCardExp = 3, BaseExp = 40 };
            Assert.Equal(3 + 50 + 7, CardExpCalculator.GetEnhanceExpAdd(burn, burnData, null, GetExp));
            Assert.Equal(60, CardExpCalculator.GetEvolveExpAdd(burn, burnData, null, GetExp));
            // The 1.5 argument still yields 60 here; empower exp is expected to be the material's
            // BaseExp, 40.
            Assert.Equal(60d, CardExpCalculator.GetEvolveExp(burn, null, 1.5, burnData, GetExp));
            Assert.Equal(40, CardExpCalculator.GetEmpowerExp(burn, burnData, null));

            long add = 100;
            int level;
            long exp;
            // Level 1 at 30 exp gets 100 more. Of that, 20 complete level 1 (which needs 50) and
            // 60 complete level 2, leaving 20. Level 3 has NextLevelExp 0, so the card stops there
            // with exp 0 and the 20 is handed back in add.
            CardExpCalculator.GetExpUpResult(1, 30, ref add, out level, out exp, GetExp);
            Assert.Equal(new long[] { 3, 0, 20 }, new long[] { level, exp, add });
            add = 10;
            // 30 + 10 = 40 stays under level 1's 50, so the level holds, exp becomes 40 and add is
            // used up.
            CardExpCalculator.GetExpUpResult(1, 30, ref add, out level, out exp, GetExp);
            Assert.Equal(new long[] { 1, 40, 0 }, new long[] { level, exp, add });

            long point = 150;
            // Step 0 at 60 needs 100, taken from entry 0's NextEmpowerExp. So 40 of the 150 points
            // reach step 1, whose need is 200 from entry 1, and the remaining 110 stay as exp.
            CardExpCalculator.GetEmpowerResult(0, 60, ref point, out level, out exp, GetExp);
            Assert.Equal(new long[] { 1, 110, 0 }, new long[] { level, exp, point });
        }

        [Fact]
        public void EvolveNeedsTheStepsPointsAndAnUsefulMaterial()
        {
            var baseData = new CardData { EvolveCount = 2, EvolveReqPoint = new[] { 100, 300 }, BaseMaxLevel = 10, EvolveIncLevel = 5 };
            // EvolveReqPoint is indexed by the current evolve count; at count 2, equal to the
            // card's EvolveCount, the need is 0.
            Assert.Equal(300, CardExpCalculator.GetEvolveReqExp(1, baseData));
            Assert.Equal(0, CardExpCalculator.GetEvolveReqExp(2, baseData));

            var evolveMaterial = new CardData { FusionType = (int)CardFusionType.EvolveExp, BaseExp = 10 };
            var plain = new CardData();
            // Level 15 equals BaseMaxLevel 10 plus one EvolveIncLevel of 5. At that level only the
            // EvolveExp material is expected to pass, while at 14 a plain card passes.
            var capped = new UserCardInfo { Level = 15, EvolveCount = 1 };
            Assert.True(CardExpCalculator.CheckEvolveResult(capped, baseData, new UserCardInfo(), evolveMaterial));
            Assert.False(CardExpCalculator.CheckEvolveResult(capped, baseData, new UserCardInfo(), plain));
            Assert.True(CardExpCalculator.CheckEvolveResult(new UserCardInfo { Level = 14, EvolveCount = 1 }, baseData, new UserCardInfo(), plain));
            // At EvolveCount 2, the card's last step, empowering is refused even with an EvolveExp
            // material. A SellOnly card cannot be broken, but a plain one can.
            Assert.False(CardExpCalculator.CheckEmpowerResult(new UserCardInfo { Level = 20, EvolveCount = 2 }, baseData, new UserCardInfo(), evolveMaterial));
            Assert.False(CardExpCalculator.CheckBreakResult(new UserCardInfo(), new CardData { FusionType = (int)CardFusionType.SellOnly }));
            Assert.True(CardExpCalculator.CheckBreakResult(new UserCardInfo(), plain));
        }

        [Fact]
        public void MoneyForSellingStoringEnhancingAndEvolving()
        {
            CommonTableData table = Table();
            // Selling is expected as 300 × 4; storage index 2 is expected to give 50, the row's
            // second value.
            Assert.Equal(1200, MoneyCalculator.GetSellingValue(300, 4));
            Assert.Equal(50, MoneyCalculator.GetStorageValue(2, table));
            // Enhance cost is 100, the table's CardEnhance value, for arguments 6, 3, 2, and −100
            // for 5, 3, 3. Evolve-exp cost stays 60 whether the second argument is 1 or 5.
            Assert.Equal(100, MoneyCalculator.GetEnhanceCost(6, 3, 2, table));
            Assert.Equal(-100, MoneyCalculator.GetEnhanceCost(5, 3, 3, table));
            Assert.Equal(60, MoneyCalculator.GetEvolveExpCost(3, 1, table));
            Assert.Equal(60, MoneyCalculator.GetEvolveExpCost(3, 5, table));
        }

        [Fact]
        public void StatsRecoverAPointAnIntervalUpToTheMax()
        {
            long used;
            // The stat starts at 5 with a max of 10, and 250 time units pass at 60 per point. Four
            // whole intervals add 4 points, giving 9, and consume 240.
            Assert.Equal(9, StatCalculator.GetCurrentTimeStat(5, 10, 250, 60, null, out used));
            Assert.Equal(240, used);
            // A buff Value of 100 fills the five missing points after 150, that is 30 per point,
            // and the stat stops at the max of 10. A stat already above its max (12 over 10) is
            // kept as is and consumes nothing.
            Assert.Equal(10, StatCalculator.GetCurrentTimeStat(5, 10, 250, 60, new EventBuffData { Value = 100 }, out used));
            Assert.Equal(150, used);
            Assert.Equal(12, StatCalculator.GetCurrentTimeStat(12, 10, 999, 60, null, out used));
            Assert.Equal(0, used);
        }

        // The lobby avatar's tree: a Sequence stops each child as it ends, and a Wait stopped so
        // still waits its full time when the tree runs it again (the avatar's second sit lasted a frame).
        [Fact]
        public void AWaitStoppedInOneRunOfTheTreeWaitsInFullTheNextRun()
        {
            var document = new System.Xml.XmlDocument();
            document.LoadXml("<Root><Sequence><Wait Duration=\"1\" /><SetPhase Phase=\"Up\" /><SetPhase Phase=\"Down\" /></Sequence></Root>");
            var root = (BT.Root)CharacterComponent.CreateBehavior(document.DocumentElement);
            var avatar = new UnityEngine.GameObject("Avatar");
            var context = new BT.BehaviorContext { Component = avatar.AddComponent<UnityEngine.MonoBehaviour>(), OwnerObject = avatar };
            var ups = new List<float>();
            // At most 40 frames of 0.1 s are run, stopping once two changes into Up are seen.
            // Before holds the previous frame's phase, so a change is counted only once, and the
            // Down step makes each pass produce a fresh change.
            for (int frame = 0; frame < 40 && ups.Count < 2; frame++)
            {
                string before = context.Phase;
                root.Update(context);
                UnityEngine.EngineLoop.RunFrame(0.1f);
                if (context.Phase == "Up" && before != "Up")
                {
                    ups.Add(UnityEngine.Time.time);
                }
            }
            UnityEngine.Object.DestroyImmediate(avatar);
            Assert.Equal(2, ups.Count);
            Assert.True(ups[1] - ups[0] >= 1f, "second wait " + (ups[1] - ups[0]));
        }

        [Fact]
        public void BuffsRatesPercentagesAndTableEntries()
        {
            // 700 matches 1000 × (1.2 − 1) plus 1000 × 50 / 100; a rate of 1 with 0 adds nothing.
            Assert.Equal(700, BuffCalculator.CalcAddedValue(1000, 1.2, 50));
            Assert.Equal(0, BuffCalculator.CalcAddedValue(1000, 1d, 0));
            // 1200 is 1000 × 12000 / 10000, and 75 is 750 of 1000 as a percent.
            Assert.Equal(1200, RateCalculator.GetValuePptt(1000, 12000));
            Assert.Equal(75d, Percentage.GetPercentageValue(750, 1000));
            // An index past the end yields 0 unless arrangeOverIndex is set, in which case 2, the
            // array's last value, comes back.
            Assert.Equal(0, CalculateHelper.GetArrayValue(new[] { 1, 2 }, 2));
            Assert.Equal(2, CalculateHelper.GetArrayValue(new[] { 1, 2 }, 5, arrangeOverIndex: true));
        }

        [Fact]
        public void CraftBreakCostAndRate()
        {
            var rate = new CraftBreakRateData { Level = 5, Enhance = new[] { 15000, 25300 } };
            var card = new UserCardInfo { Level = 5, EnhanceCount = 1 };
            // The rate is expected as Enhance[1], 25300, for EnhanceCount 1 when Rarity 3 meets
            // FunctionArgs {3, 4}, and 0 for Rarity 2. EnhanceCount 2, past the two-entry array,
            // yields −1.
            Assert.Equal(200, CraftCalculator.GetBreakCost(100, 20, rate, card));
            Assert.Equal(25300, CraftCalculator.GetBreakRate(rate, card, new CardData { Rarity = 3 }, new ItemData { FunctionArgs = new[] { 3, 4 } }));
            Assert.Equal(0, CraftCalculator.GetBreakRate(rate, card, new CardData { Rarity = 2 }, new ItemData { FunctionArgs = new[] { 3, 4 } }));
            Assert.Equal(-1, CraftCalculator.GetBreakRate(rate, new UserCardInfo { EnhanceCount = 2 }, new CardData(), new ItemData()));
        }

        [Fact]
        public void RecoveryAndSummonCosts()
        {
            // FP cost 70 equals 10 + 20 × 3, and summon cost 3 equals 30 over
            // Summon_Level_Per_Cost 10. A needed time of 0 costs no cash.
            Assert.Equal(11, RecoveryCalculater.GetNeededCash(90000, 3, 5));
            Assert.Equal(0, RecoveryCalculater.GetNeededCash(0, 3, 5));
            Assert.Equal(135, RecoverCardAccelCalcluator.GetHatchTimeMin(1200, 0.1f, 15));
            Assert.Equal(70, RecoverCardAccelCalcluator.GetFpCost(10, 20, 3));
            Assert.Equal(3, SummonBattleCalculator.GetSummonCost(30, Table()));
        }

        [Fact]
        public void TimesIdsAndCells()
        {
            var utc = new DateTime(1970, 1, 1, 0, 0, 1, DateTimeKind.Utc);
            // One second after the Unix epoch is 1000 ms or 1 s; ToDateTime's result is passed
            // through ToUniversalTime before comparing.
            Assert.Equal(1000, HelperTime.ToTimeMs(utc));
            Assert.Equal(1, HelperTime.ToTimeSecond(utc));
            Assert.Equal(utc, HelperTime.ToDateTime(1000).ToUniversalTime());
            // 3725 s is 1 h 2 min 5 s; hours do not wrap at 24, so 360000 s prints as 100 hours.
            Assert.Equal("01:02:05", HelperTime.FormatString(3725));
            Assert.Equal("100:00:00", HelperTime.FormatString(360000));
            // The shop's date window (first-commit ShopItemInfo) compares server epoch ms with ToTimeMs(DateTime.Now).
            long serverNowMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // A window from a minute before to a minute after now is purchasable; moving its end
            // to 30 s ago closes it.
            var sale = new ShopItemInfo { LimitInfo = new ShopItemLimitInfo { StartTimeMs = serverNowMs - 60000, EndTimeMs = serverNowMs + 60000 } };
            Assert.True(sale.IsPurchable());
            sale.LimitInfo.EndTimeMs = serverNowMs - 30000;
            Assert.False(sale.IsPurchable());

            Assert.Equal("3_1001_77", UserCardInfoKeyBuilder.BuildUserCardInfoKey(new UserCardInfo { SlotIndex = 3, CardNumber = 1001, CreatedTimeMs = 77 }));
            Assert.Equal("h_42_77", BattleIdCalculator.BuildBattleHashId(new BattleData { Host = "h", BattleId = 42, RegisterTimeMs = 77 }));
            int x, y;
            AreaMapCalculator.GetTileCell(20005, out x, out y);
            Assert.Equal(new[] { 2, 5 }, new[] { x, y });
        }
    }
}
