/*
 * Runs one demonstration picked by the first command-line argument and returns 0, or prints the
 * usage line and returns 1 when the argument is missing or unknown. Each demonstration is a static
 * method that drives one library and prints what it gets back to the console. Patch writes a patch
 * file to the temp folder and then reads it back through PatchFunction. Accounts builds the schema
 * in a database and stores two accounts in it. Hbc starts a FuturesExchangeServer on a free
 * loopback port and points HBCUtils at it, so every call goes to that local server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace Examples
{
    /// <summary>
    /// One short example per library, chosen by the first argument.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the thread that runs ControlsForm.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // With no argument the empty string matches no case, so the usage line is printed.
            string which = args.Length > 0 ? args[0] : "";
            switch (which)
            {
                case "localize": Localize(); return 0;
                case "entity": EntityExample(); return 0;
                case "patch": Patch(args); return 0;
                case "accounts": Accounts(args); return 0;
                case "hbc": Hbc(); return 0;
                case "controls": Application.Run(new ControlsForm()); return 0;
            }
            Console.WriteLine("usage: Examples.exe localize | entity | patch FILE... | accounts [DbPath] | hbc | controls");
            return 1;
        }

        private static void Localize()
        {
            Console.WriteLine("current language: " + LocalizeUtils.LangUtils.GetCurrentLng());
            Dictionary<string, string> list = LocalizeUtils.LangUtils.GetLngList();
            // GetLngList may give null, so an empty dictionary stands in and the loop prints
            // nothing.
            foreach (KeyValuePair<string, string> kv in list ?? new Dictionary<string, string>())
            {
                Console.WriteLine("offered: " + kv.Key + " " + kv.Value);
            }
            // The dictionary is keyed by the source text; when the dictionary is null or has no
            // entry for a key, the key itself is printed.
            Dictionary<string, string> dict = LocalizeUtils.LangUtils.GetDict();
            foreach (string key in new[] { "数据库备份", "取消", "开多" })
            {
                Console.WriteLine(key + " -> " + (dict != null && dict.ContainsKey(key) ? dict[key] : key));
            }
        }

        private static void EntityExample()
        {
            // The two positions differ in OpenType, Status, leverage and in whether the current
            // price is above or below the position price, so the derived properties print for
            // contrasting inputs. Only longPos sets the reinforcement fields and a reinforce
            // config string.
            Entity.CoinsContractInfo longPos = new Entity.CoinsContractInfo { CoinsName = "BTC", EqualCoinName = "CW", ApiName = "HBC", OpenType = 0, LeverageType = 10, Status = 3, PositionPrice = 100, CurrentPrice = 105, InvestAmt = 100, MaxReinforceAmount = 500, HasReinforceTimes = 2, ReinforceConfigJson = "0:1.5:2:0.3,1:2:3:0.5:10:5:1" };
            Entity.CoinsContractInfo shortPos = new Entity.CoinsContractInfo { CoinsName = "ETH", EqualCoinName = "CQ", ApiName = "HBC", OpenType = 1, LeverageType = 20, Status = 1, PositionPrice = 200, CurrentPrice = 190 };
            foreach (Entity.CoinsContractInfo c in new[] { longPos, shortPos })
            {
                Console.WriteLine(c.Symbol + " " + c.CoinDisplayName + " status=" + c.StatusName + " loop=" + c.LoopStopName + " price=" + c.PositionPriceName);
                Console.WriteLine("  profit%=" + c.PreProfitsPercent + " profit=" + c.PreProfitsAmt + " details=" + c.PositionDetails + " cancelExpire=" + c.CancelExpireLen);
                foreach (Entity.CoinReinforceInfo r in c.ReinforceConfig)
                {
                    Console.WriteLine("  reinforce fee=" + r.ReinforceFeeType + " rate=" + r.ReinforceRate + " percent=" + r.ReinforcePercent + " back=" + r.ReinforcePercentBack + " drop=" + r.DropMax + "/" + r.DropMin + "/" + r.DropBack);
                }
            }
            Entity.CoinsHedgingInfo hedge = new Entity.CoinsHedgingInfo { CurrentApiAPrice = 101, CurrentApiBPrice = 100 };
            Console.WriteLine("hedging price diff %: " + hedge.CurrentPriceDiff);
            // Both rounding helpers get a value with a third decimal, so their handling of that
            // digit can be compared.
            Console.WriteLine("RoundDecimal(2.345,2)=" + Entity.BaseEntity.RoundDecimal(2.345M, 2) + " RoundDecimalDrop(-1.231,2)=" + Entity.BaseEntity.RoundDecimalDrop(-1.231M, 2));
        }

        /// <summary>
        /// Writes a patch of the given files (16-byte version, the files, the item list, 16-byte
        /// list length), then verifies it and takes each file back out.
        /// </summary>
        private static void Patch(string[] args)
        {
            // FileMode.Create below overwrites any patch left by an earlier run.
            string patchFile = Path.Combine(Path.GetTempPath(), "example.patch");
            int version = 2;
            List<PatchUtility.PatchItemInfo> items = new List<PatchUtility.PatchItemInfo>();
            using (FileStream fs = new FileStream(patchFile, FileMode.Create))
            {
                // The version is padded with zeros to 16 digits, for example 2 becomes
                // "0000000000000002". That keeps the header exactly the 16 bytes that are written.
                fs.Write(Encoding.Default.GetBytes(version.ToString().PadLeft(16, '0')), 0, 16);
                // The loop starts at 1 because args[0] is the word "patch".
                for (int i = 1; i < args.Length; i++)
                {
                    byte[] bytes = File.ReadAllBytes(args[i]);
                    // Offsets are taken from the stream position before the write, so they count
                    // from the file's start, header included. A first file of 10 bytes gets
                    // StartOffset 16 and EndOffset 26.
                    items.Add(new PatchUtility.PatchItemInfo { FileName = Path.GetFileName(args[i]), md5 = PatchUtility.PatchFunction.md5_hash(args[i]), FileSize = bytes.Length, StartOffset = fs.Position, EndOffset = fs.Position + bytes.Length });
                    fs.Write(bytes, 0, bytes.Length);
                }
                byte[] list = PatchUtility.PatchFunction.Serialize(items.ToArray());
                fs.Write(list, 0, list.Length);
                // The list's length is the last 16 bytes, so a reader can find the list counting
                // back from the end of the file.
                fs.Write(Encoding.Default.GetBytes(list.Length.ToString().PadLeft(16, '0')), 0, 16);
            }
            using (FileStream fs = File.OpenRead(patchFile))
            {
                // The whole patch is loaded into one MemoryStream, and every later call reads from
                // that stream.
                MemoryStream ms = PatchUtility.PatchFunction.GetMemoryStreamFromPatchFile(fs);
                Console.WriteLine("version " + PatchUtility.PatchFunction.GetVersionCode(ms) + ", verified: " + PatchUtility.PatchFunction.VerfityPatch(ms, version));
                foreach (PatchUtility.PatchItemInfo item in PatchUtility.PatchFunction.GetListInfo(ms))
                {
                    string outFile = Path.Combine(Path.GetTempPath(), item.FileName);
                    // The bytes go through Compress and back through Decompress before they are
                    // written. The printed md5 of the output equals item.md5 only if that round
                    // trip gives them back unchanged.
                    byte[] packed = PatchUtility.PatchFunction.Compress(PatchUtility.PatchFunction.GetFileBytes(ms, item));
                    File.WriteAllBytes(outFile, PatchUtility.PatchFunction.Decompress(packed));
                    Console.WriteLine(item.FileName + " " + item.FileSize + " bytes, md5 " + item.md5 + ", taken out: " + PatchUtility.PatchFunction.md5_hash(outFile));
                }
            }
        }

        private static void Accounts(string[] args)
        {
            // A database string given as the second argument takes the place of the one in the
            // config file.
            string dbString = args.Length > 1 ? args[1] : TALLETOR2Pro.BaseProcess.GetConfigDbString();
            DataAccess.DbUtility db = TALLETOR2Pro.BaseProcess.GetDbUtility("sqlite", dbString);
            // "sqlite" is passed to GetDbUtility for both engines. Only the "pgsql=" prefix of the
            // string decides which schema script runs, as in AccountTests.
            string schema = dbString.StartsWith("pgsql=") ? "pgsql.sql" : "sqlite.sql";
            db.ExecuteScalar(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema", schema)));
            // Both accounts use ApiCode "hbc" and differ only in name and keys.
            foreach (string name in new[] { "main", "spare" })
            {
                TALLETOR2Pro.CoinsAccountInfo cai = new TALLETOR2Pro.CoinsAccountInfo { AccountName = name, ApiCode = "hbc", ApiKey = name + "-key", ApiSecret = name + "-secret", PublicKey = "", PrivateKey = "" };
                Console.WriteLine("added account " + name + " with id " + TALLETOR2Pro.BaseProcess.AddAccount(db, cai));
            }
            foreach (TALLETOR2Pro.CoinsAccountInfo cai in TALLETOR2Pro.BaseProcess.GetAccountsList(db))
            {
                Console.WriteLine(cai.ID + " " + cai.AccountName + " " + cai.ApiName + " " + cai.DisplayApiSecret + " " + cai.CreateTime);
            }
            // Dumps the API table so the ApiName shown for each account can be matched to its row.
            foreach (DataRow row in TALLETOR2Pro.BaseProcess.GetData(db, "XT_CoinsApi").Rows)
            {
                Console.WriteLine("XT_CoinsApi: " + string.Join(", ", row.ItemArray));
            }
        }

        private static void Hbc()
        {
            // Binding to port 0 lets the system pick a free port. The listener is stopped again
            // right away so the server below can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The server's key and secret match cai's, so signed calls pass. It starts with Price
            // 6000 and a BTC balance of 1.
            using (new FuturesExchange.FuturesExchangeServer(port, "example-key", "example-secret", 6000M, new Dictionary<string, decimal> { { "BTC", 1M } }))
            {
                TordeNia.HBCUtils.HBCMainURL = "http://127.0.0.1:" + port + "/";
                TordeNia.HBCUtils.HBCMainDomain = "127.0.0.1:" + port;
                Entity.CoinsAccountInfo cai = new Entity.CoinsAccountInfo { ApiCode = "hbc", ApiKey = "example-key", ApiSecret = "example-secret" };
                // code starts as null and is filled through ref by PlaceContract. msg carries back
                // each call's reply.
                string code = null, msg = "";
                // The server fills an opponent order at once at its Price of 6000 and leaves a
                // limit order open. The two queries below then show one filled and one open order,
                // and only the open one can be cancelled.
                bool ok = TordeNia.HBCUtils.PlaceContract(ref code, "btc", "CW", 10, 1, 1, cai.ApiKey, cai.ApiSecret, 6000M, 2, 5, ref msg);
                // After a call that succeeds, msg holds the order id, which the queries and the
                // cancel use.
                string filledId = msg;
                Console.WriteLine("opponent order on " + code + ": " + ok + " " + msg);
                ok = TordeNia.HBCUtils.PlaceContract(ref code, "btc", "CW", 10, 1, 0, cai.ApiKey, cai.ApiSecret, 5500M, 2, 3, ref msg);
                string openId = msg;
                Console.WriteLine("limit order: " + ok + " " + msg);
                foreach (string id in new[] { filledId, openId })
                {
                    decimal filled = 0, size = 0, avg = 0, profit = 0;
                    // "BTC" is uppercase here and "btc" above; the server upper-cases the symbol
                    // when it stores an order.
                    string state = TordeNia.HBCUtils.QueryBillStatus(code, "BTC", id, cai.ApiKey, cai.ApiSecret, "", "", ref msg, ref filled, ref size, ref avg, ref profit);
                    Console.WriteLine("order " + id + ": state " + state + ", filled " + filled + "/" + size + " at " + avg + ", profit " + profit);
                }
                Console.WriteLine("cancel " + openId + ": " + TordeNia.HBCUtils.CancelBill(code, "BTC", openId, cai.ApiKey, cai.ApiSecret, "", "", ref msg));
                // The server reports the stored balance plus the unrealised profit at its Price.
                // Nothing moves Price after the fill at 6000, so any open position adds nothing to
                // it.
                foreach (Entity.CoinsBalanceInfo b in TordeNia.HBCUtils.GetBalanceList(cai, ref msg))
                {
                    Console.WriteLine("balance " + b.CoinName + ": " + b.FreeBalance);
                }
                bool errorFound = false;
                foreach (TordeNia.CoinsContractInfo p in TordeNia.HBCUtils.GetPositions(cai, ref errorFound))
                {
                    Console.WriteLine("position " + p.InstrumentID + " " + (p.OpenType == 0 ? "long" : "short") + " " + p.CoinsAmt + " at " + p.PositionPrice + " x" + p.LeverageType + ", profit " + p.PreProfitsPercent + "%");
                }
                // The server groups fills by symbol, an underscore and the contract type's code
                // (this_week is CW), so "BTC_CW" selects the fills of the orders above.
                foreach (TordeNia.TradeKlineInfo k in TordeNia.HBCUtils.GetKline("BTC_CW", "1min", 10))
                {
                    Console.WriteLine("kline " + k.ApiKID + ": open " + k.OpenPrice + " close " + k.ClosePrice + " vol " + k.TradeVol);
                }
            }
        }
    }
}
