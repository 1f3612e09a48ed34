/*
 * Drives HBCUtils against a local futures exchange server on a free loopback port, covering
 * delivery dates, order placement, status queries, cancellation, balances, positions, klines and
 * request signing. Each test gets a fresh server, built in the constructor with price 6000 and
 * balances of 1 BTC and 2 ETH, and stopped in Dispose. HBCUtils keeps its base URL and domain in
 * static fields, so the constructor points them at the new port every time. The assembly-wide
 * switch that disables parallel runs keeps tests from overwriting each other's address. Orders go
 * through Place and Query, and later assertions in a test depend on the fills from its earlier
 * steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Entity;
using FuturesExchange;
using TordeNia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// HBCUtils of 003_TordeNia; the requests go to the exchange stand-in on 127.0.0.1.
    /// </summary>
    public class HbcTests : IDisposable
    {
        private const string Key = "test-key", Secret = "test-secret";
        private readonly FuturesExchangeServer exchange;
        private readonly CoinsAccountInfo account = new CoinsAccountInfo { ApiCode = "hbc", ApiKey = Key, ApiSecret = Secret };

        public HbcTests()
        {
            int port = Env.FreePort();
            // The starting price of 6000 equals Place's default price, so a market order placed
            // before any price change fills at average 6000.
            exchange = new FuturesExchangeServer(port, Key, Secret, 6000M, new Dictionary<string, decimal> { { "BTC", 1M }, { "ETH", 2M } });
            // The URL keeps a trailing slash while the domain is host:port only; both are static
            // and must follow this test's port.
            HBCUtils.HBCMainURL = "http://127.0.0.1:" + port + "/";
            HBCUtils.HBCMainDomain = "127.0.0.1:" + port;
        }

        public void Dispose()
        {
            exchange.Dispose();
        }

        /// <summary>
        /// Places an order for BTC this week; returns the order id, or the error as "!" + message.
        /// </summary>
        private string Place(int tradeType, int priceType, int size, decimal price = 6000M, string secret = Secret)
        {
            string code = "BTC_TEST", msg = "";
            // Contract type "CW", leverage 10 and the given tradeType and priceType are passed
            // through. On success msg holds the order id, otherwise the error text, which the "!"
            // prefix keeps apart from ids.
            bool ok = HBCUtils.PlaceContract(ref code, "btc", "CW", 10, tradeType, priceType, Key, secret, price, 2, size, ref msg);
            return ok ? msg : "!" + msg;
        }

        private string Query(string id, out decimal filled, out decimal size, out decimal avg, out decimal profit, out string msg)
        {
            filled = size = avg = profit = 0;
            msg = "";
            // The result is the mapped order status: "2" filled, "0" waiting, "-1" cancelled, and
            // "" on an error, when msg carries the message.
            return HBCUtils.QueryBillStatus("BTC_TEST", "BTC", id, Key, Secret, "", "", ref msg, ref filled, ref size, ref avg, ref profit);
        }

        [Fact]
        public void DeliveryDatesRollAtFridayEightAndQuarterEnd()
        {
            // From Wednesday 2024-05-15 the current-week contract is that Friday, 240517; it stays
            // so until 08:00 on the Friday itself and then rolls to 240524.
            Assert.Equal("240517", HBCUtils.GetDeliveryDate(new DateTime(2024, 5, 15), "CW"));
            Assert.Equal("240517", HBCUtils.GetDeliveryDate(new DateTime(2024, 5, 17, 7, 59, 0), "CW"));
            Assert.Equal("240524", HBCUtils.GetDeliveryDate(new DateTime(2024, 5, 17, 8, 0, 0), "CW"));
            // Next week ("NW") is one Friday past the current week: 240524 from the 15th, 240531
            // once the 17th has passed 08:00.
            Assert.Equal("240524", HBCUtils.GetDeliveryDate(new DateTime(2024, 5, 15), "NW"));
            Assert.Equal("240531", HBCUtils.GetDeliveryDate(new DateTime(2024, 5, 17, 10, 0, 0), "NW"));
            // CQ from mid-May is the quarter's last Friday, the same date GetLastWeek5InQuarter
            // returns below.
            Assert.Equal("240628", HBCUtils.GetDeliveryDate(new DateTime(2024, 5, 15), "CQ"));
            // From 2024-06-14 10:00, two weeks before 240628, CQ already names 240927; 2023-06-24,
            // six days before 230630, likewise gives 230929.
            Assert.Equal("240927", HBCUtils.GetDeliveryDate(new DateTime(2024, 6, 14, 10, 0, 0), "CQ"));
            Assert.Equal("230929", HBCUtils.GetDeliveryDate(new DateTime(2023, 8, 15), "CQ"));
            Assert.Equal("230929", HBCUtils.GetDeliveryDate(new DateTime(2023, 6, 24), "CQ"));
            // An unknown contract type yields an empty string rather than an exception.
            Assert.Equal("", HBCUtils.GetDeliveryDate(new DateTime(2024, 5, 15), "XX"));
            Assert.Equal(new DateTime(2024, 6, 28), HBCUtils.GetLastWeek5InQuarter(new DateTime(2024, 5, 15)));
            // The lower-case symbol comes back upper-cased with the six-digit yymmdd delivery date
            // appended.
            Assert.Matches(@"^BTC\d{6}$", HBCUtils.GetInstrumentID("btc", "CQ"));
        }

        [Fact]
        public void PlaceContractReturnsTheOrderIdOrTheMistake()
        {
            string code = null, msg = "";
            // With code passed as null, PlaceContract fills it with the instrument id and msg with
            // a 13-digit order id; a price with three decimals is accepted.
            Assert.True(HBCUtils.PlaceContract(ref code, "btc", "NW", 10, 2, 0, Key, Secret, 6100.129M, 2, 1, ref msg));
            Assert.Matches(@"^BTC\d{6}$", code);
            Assert.Matches(@"^\d{13}$", msg);
            // Zero-size orders get distinct messages for opening (1) and closing (3), and the
            // unknown trade type 5 gets a parameter error, all without the 错误： prefix.
            Assert.Equal("!开仓数量不足，至少需一张合约", Place(1, 1, 0));
            Assert.Equal("!平仓数量不足，至少一张合约", Place(3, 1, 0));
            Assert.Equal("!参数错误", Place(5, 1, 1));
            // A wrong secret fails the server's signature check; such errors arrive prefixed with
            // 错误：, as does closing when nothing is open.
            Assert.Equal("!错误：Verification failure", Place(1, 1, 1, 6000M, "wrong-secret"));
            Assert.Equal("!错误：Insufficient close amount available", Place(3, 1, 1));
        }

        [Fact]
        public void QueryBillStatusMapsTheExchangeStatus()
        {
            decimal filled, size, avg, profit;
            string msg;
            // A market order (priceType 1) fills at once, so status is "2" with 5 of 5 filled at
            // 6000.
            string opened = Place(1, 1, 5);
            Assert.Equal("2", Query(opened, out filled, out size, out avg, out profit, out msg));
            Assert.Equal(new[] { 5M, 5M, 6000M }, new[] { filled, size, avg });
            // A limit buy at 5500, below the 6000 market, rests unfilled: status "0", 0 of 3
            // filled, no average.
            string waiting = Place(1, 0, 3, 5500M);
            Assert.Equal("0", Query(waiting, out filled, out size, out avg, out profit, out msg));
            Assert.Equal(new[] { 0M, 3M, 0M }, new[] { filled, size, avg });
            msg = "";
            HBCUtils.CancelBill("BTC_TEST", "BTC", waiting, Key, Secret, "", "", ref msg);
            Assert.Equal("-1", Query(waiting, out filled, out size, out avg, out profit, out msg));
            // Closing the 5 contracts at 7500 after opening them at 6000 reports profit
            // 0.0166666666666667.
            exchange.Price = 7500M;
            string closed = Place(3, 1, 5, 7500M);
            Assert.Equal("2", Query(closed, out filled, out size, out avg, out profit, out msg));
            Assert.Equal(0.0166666666666667M, profit);
            // An unknown id returns "" with the message in msg, and the same text is appended to
            // debug.log in the base directory after a "querybill:" tag.
            Assert.Equal("", Query("42", out filled, out size, out avg, out profit, out msg));
            Assert.Equal("错误：This order doesn't exist.", msg);
            Assert.EndsWith("querybill:错误：This order doesn't exist." + Environment.NewLine, File.ReadAllText(Path.Combine(Env.Dir, "debug.log")));
        }

        [Fact]
        public void CancelBillCancelsAnOpenOrderOnly()
        {
            // Only a waiting order can be cancelled. A second attempt fails, and so does an
            // unknown id; the message here comes without the prefix that QueryBillStatus adds.
            string waiting = Place(1, 0, 3, 5500M);
            string msg = "";
            Assert.True(HBCUtils.CancelBill("BTC_TEST", "BTC", waiting, Key, Secret, "", "", ref msg));
            Assert.False(HBCUtils.CancelBill("BTC_TEST", "BTC", waiting, Key, Secret, "", "", ref msg));
            Assert.Equal("Repeated withdraw.", msg);
            Assert.False(HBCUtils.CancelBill("BTC_TEST", "BTC", "77", Key, Secret, "", "", ref msg));
            Assert.Equal("This order doesn't exist.", msg);
        }

        [Fact]
        public void BalancesFollowTheFillsAndFilterByCoin()
        {
            // Opening 6 at 6000 and closing them at 5000 is a loss that leaves BTC's free balance
            // at 0.98 of the starting 1.
            Place(1, 1, 6);
            exchange.Price = 5000M;
            Place(3, 1, 6, 5000M);
            string msg = "";
            CoinsBalanceInfo[] all = HBCUtils.GetBalanceList(account, ref msg);
            Assert.Equal(new[] { "BTC", "ETH" }, all.Select(b => b.CoinName));
            Assert.Equal(0.98M, all[0].FreeBalance);
            // The coin filter ignores case ("eth" finds ETH) and gives an empty array for a coin
            // the exchange does not hold.
            Assert.Equal("ETH", Assert.Single(HBCUtils.GetBalanceListForAmonnt("eth", account, ref msg)).CoinName);
            Assert.Empty(HBCUtils.GetBalanceListForAmonnt("xrp", account, ref msg));
            // A failed signature makes GetBalanceList return null and put the prefixed error in
            // msg.
            account.ApiSecret = "wrong";
            Assert.Null(HBCUtils.GetBalanceList(account, ref msg));
            Assert.Equal("错误：Verification failure", msg);
        }

        [Fact]
        public void PositionsCarryTheExchangesProfitRateAndSkipFrozenOnes()
        {
            // A long of 5 (tradeType 1) and a short of 2 (tradeType 2) are open; at 6600 the
            // long's rate is 90.91 and the short shows the same figure negated.
            Place(1, 1, 5);
            Place(2, 1, 2);
            exchange.Price = 6600M;
            bool errorFound = true;
            TordeNia.CoinsContractInfo[] positions = HBCUtils.GetPositions(account, ref errorFound);
            Assert.False(errorFound);
            Assert.Equal(2, positions.Length);
            TordeNia.CoinsContractInfo held = positions.Single(p => p.OpenType == 0);
            Assert.Equal(new[] { 5M, 6000M, 90.91M }, new[] { held.CoinsAmt, held.PositionPrice, held.PreProfitsPercent });
            // LeverageType carries the 10 that Place sends.
            Assert.Equal(10, held.LeverageType);
            Assert.Equal(-90.91M, positions.Single(p => p.OpenType == 1).PreProfitsPercent);
            // A resting close order for the whole long freezes its 5 contracts, so GetPositions
            // leaves that position out and only the short remains.
            Place(3, 0, 5, 9000M);
            Assert.Single(HBCUtils.GetPositions(account, ref errorFound));
            // An unknown key makes GetPositions return null and set errorFound, which the earlier
            // call had cleared.
            account.ApiKey = "unknown";
            Assert.Null(HBCUtils.GetPositions(account, ref errorFound));
            Assert.True(errorFound);
        }

        [Fact]
        public void KlinesComeNewestFirst()
        {
            // Clock 1700000000 falls in the minute starting at 1699999980; after adding 60, the
            // later trades fall in the minute starting at 1700000040.
            exchange.Clock = 1700000000;
            Place(1, 1, 1);
            exchange.Clock += 60;
            exchange.Price = 6100M;
            Place(1, 1, 2);
            Place(1, 1, 1);
            TradeKlineInfo[] bars = HBCUtils.GetKline("BTC_CW", "1min", 10);
            Assert.Equal(new[] { 1700000040L, 1699999980L }, bars.Select(b => b.ApiKID));
            // The newest bar holds the two later trades: volume 2 + 1 = 3, count 2, close 6100. A
            // limit of 1 keeps only that bar, and an unsupported period gives null.
            Assert.Equal(new[] { 3M, 6100M, 2M }, new[] { bars[0].TradeVol, bars[0].ClosePrice, bars[0].TradeCount });
            Assert.Single(HBCUtils.GetKline("BTC_CW", "1min", 1));
            Assert.Null(HBCUtils.GetKline("BTC_CW", "2min", 10));
        }

        [Fact]
        public void SigningIsBase64HmacOverSortedParameters()
        {
            // HmacSHA256 returns the Base64 of the raw digest, not hex.
            Assert.Equal("97yD9DBThCSxMpjmqm+xQ+9NWaFJRhdZl0edvC0aPNg=", HBCUtils.HmacSHA256("The quick brown fox jumps over the lazy dog", "key"));
            Hashtable headers = new Hashtable { { "Timestamp", "T" }, { "AccessKeyId", "A" }, { "SignatureVersion", "2" }, { "SignatureMethod", "HmacSHA256" } };
            // A Hashtable has no order, so the sign source sorts the keys; they come out
            // alphabetically as key=value pairs joined by &.
            Assert.Equal("AccessKeyId=A&SignatureMethod=HmacSHA256&SignatureVersion=2&Timestamp=T", HBCUtils.GetAsciiSignSource(headers));
            // A private key from which no signature can be made yields an empty string, and the
            // balance request still succeeds with the account holding that key.
            Assert.Equal("", HBCUtils.GetPrivateSignatureStr("bm90IGEga2V5", "signed"));
            account.PrivateKey = "bm90IGEga2V5";
            string msg = "";
            Assert.Equal(2, HBCUtils.GetBalanceList(account, ref msg).Length);
        }
    }
}
