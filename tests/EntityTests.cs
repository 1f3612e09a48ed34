/*
 * Checks the display and calculation properties of the entity classes against worked numbers, with
 * Env.English() run before every test. Covered are translated format strings, the names a contract
 * shows for its status and settings, two rounding helpers, the expected profit of an open
 * position, the parsing of the reinforcement setting string, and a hedging price difference.
 */
using Entity;
using Xunit;

namespace Tests
{
    public class EntityTests
    {
        public EntityTests()
        {
            Env.English();
        }

        [Fact]
        public void LocalizeStringTranslatesAndFillsArguments()
        {
            // The Chinese template is translated first and then filled, so both placeholders
            // survive translation.
            Assert.Equal("Amount:3/Total:9", BaseEntity.LocalizeString("数量:{0}/总额:{1}", 3, 9));
            // A template without a translation stays as it is but still gets its argument.
            Assert.Equal("新币种 5", BaseEntity.LocalizeString("新币种 {0}", 5));
        }

        [Fact]
        public void NamesFollowStatusTypeAndLoop()
        {
            // DisplayApiSecret stays null even with both keys set.
            Assert.Null(new CoinsAccountInfo { PublicKey = "public", PrivateKey = "private" }.DisplayApiSecret);
            CoinsContractInfo c = new CoinsContractInfo { CoinsName = "BTC", EqualCoinName = "NW", ApiName = "HBC", OpenType = 1, LeverageType = 20 };
            Assert.Equal("BTC/NW", c.Symbol);
            // NW shows as Next week, OpenType 1 as Short and LeverageType 20 as X20, followed by
            // CoinsName@ApiName.
            Assert.Equal("Next week|Short|X20|BTC@HBC", c.CoinDisplayName);
            Assert.Equal("X20|BTC@HBC", c.CoinDisplayNameSimple);
            // Statuses 0 to 4 each have a name; 5, past them, shows Unknown status.
            string[] statuses = { "Not started", "To open", "Open to confirm", "To close", "Close to confirm", "Unknown status" };
            for (int i = 0; i < statuses.Length; i++)
            {
                c.Status = i;
                Assert.Equal(statuses[i], c.StatusName);
            }
            c.Status = 0;
            // At status 0 the price shows as --.
            Assert.Equal("--", c.PositionPriceName);
            c.Status = 1;
            Assert.Equal("To open", c.PositionTimeName);
            c.Status = 3;
            c.PositionPrice = 1.50M;
            // The price drops its trailing zero: 1.50 shows as 1.5.
            Assert.Equal("1.5", c.PositionPriceName);
            c.EqualCoinName = "cw";
            // cw is not a code the name maps, so it shows Unknown.
            Assert.Equal("Unknown", c.TimeTypeName);
            c.OpenType = 0;
            Assert.Equal("Long", c.OpenTypeName);
            // LoopStop starts at 0, which means loop forever.
            Assert.Equal("Loop forever", c.LoopStopName);
            c.LoopStop = 1;
            Assert.Equal("Stop after loop", c.LoopStopName);
            c.InvestAmt = 100; c.MaxReinforceAmount = 500; c.HasReinforceTimes = 2;
            // Joined as InvestAmt/MaxReinforceAmount/No.HasReinforceTimes.
            Assert.Equal("100/500/No.2", c.PositionDetails);
            // Empty until PloyID is set.
            Assert.Equal("", c.PloyFollowDesc);
            c.PloyID = "12";
            Assert.Equal("No.12", c.PloyFollowDesc);
        }

        [Fact]
        public void RoundingHalvesOutwardAndDropsTowardNegative()
        {
            // Halves round away from zero: 2.345 to 2.35 and -2.345 to -2.35.
            Assert.Equal(2.35M, BaseEntity.RoundDecimal(2.345M, 2));
            Assert.Equal(-2.35M, BaseEntity.RoundDecimal(-2.345M, 2));
            // The Drop variant rounds toward negative infinity: 1.239 to 1.23 but -1.231 to -1.24.
            Assert.Equal(1.23M, BaseEntity.RoundDecimalDrop(1.239M, 2));
            Assert.Equal(-1.24M, BaseEntity.RoundDecimalDrop(-1.231M, 2));
        }

        [Fact]
        public void ProfitForLongAndShortOnlyWhileWaitingToClose()
        {
            CoinsContractInfo c = new CoinsContractInfo { OpenType = 0, LeverageType = 10, PositionPrice = 100, CurrentPrice = 105, InvestAmt = 100, Status = 3 };
            // Long: (105 − 100) / 100 × leverage 10 × 100 = 50 percent.
            Assert.Equal(50M, c.PreProfitsPercent);
            Assert.Equal(5M, c.PreProfitsAmt);
            c.OpenType = 1;
            c.CurrentPrice = 95;
            // Short turns the sign: (100 − 95) / 100 × 10 × 100 = 50.
            Assert.Equal(50M, c.PreProfitsPercent);
            c.CurrentPrice = 101.2345M;
            // (100 − 101.2345) / 100 × 10 × 100 = −12.345, rounded half away from zero to −12.35.
            Assert.Equal(-12.35M, c.PreProfitsPercent);
            c.InvestAmt = 0;
            // With nothing invested the profit amount is 0.
            Assert.Equal(0M, c.PreProfitsAmt);
            c.Status = 2;
            // Status 2 is not the waiting-to-close status 3, so the percent is 0.
            Assert.Equal(0M, c.PreProfitsPercent);
            c.Status = 3;
            c.LeverageType = 0;
            // Zero leverage, and below a zero position price, both give 0 instead of a computed
            // percent.
            Assert.Equal(0M, c.PreProfitsPercent);
            c.LeverageType = 10;
            c.PositionPrice = 0;
            Assert.Equal(0M, c.PreProfitsPercent);
        }

        [Fact]
        public void ReinforceConfigReadsFourOrSevenPartsAndSkipsShortEntries()
        {
            // Entries are split on commas; the blank entry and the three-part 1:2:3 are skipped,
            // leaving three levels.
            CoinsContractInfo c = new CoinsContractInfo { ReinforceConfigJson = "0:1.5:2:0.3, ,1:2:3,1:2:3:0.5:10:5:1,2:1:1:1:9" };
            CoinReinforceInfo[] levels = c.ReinforceConfig;
            Assert.Equal(3, levels.Length);
            Assert.Equal(1.5M, levels[0].ReinforceRate);
            Assert.Equal(0.3M, levels[0].ReinforcePercentBack);
            // A four-part entry leaves DropMax at 0.
            Assert.Equal(0M, levels[0].DropMax);
            Assert.Equal(1, levels[1].ReinforceFeeType);
            // The seven-part entry also sets DropMax from its fifth part and DropBack from its
            // seventh.
            Assert.Equal(10M, levels[1].DropMax);
            Assert.Equal(1M, levels[1].DropBack);
            // The five-part entry is read like a four-part one, so its DropMax stays 0.
            Assert.Equal(0M, levels[2].DropMax);
            // With no setting string the result is an empty array, not null.
            Assert.Empty(new CoinsContractInfo().ReinforceConfig);
        }

        [Fact]
        public void PriceDiffAndCancelExpireDefaults()
        {
            // (101 − 100) / 101 × 100 = 0.9901, which comes out as 0.99.
            Assert.Equal(0.99M, new CoinsHedgingInfo { CurrentApiAPrice = 101, CurrentApiBPrice = 100 }.CurrentPriceDiff);
            // A zero A price gives 0 rather than dividing by it.
            Assert.Equal(0M, new CoinsHedgingInfo { CurrentApiAPrice = 0, CurrentApiBPrice = 100 }.CurrentPriceDiff);
            CoinsContractInfo c = new CoinsContractInfo { CancelExpireLen = -3 };
            // A negative length falls back to 10, while a positive one is kept.
            Assert.Equal(10, c.CancelExpireLen);
            c.CancelExpireLen = 25;
            Assert.Equal(25, c.CancelExpireLen);
        }
    }
}
