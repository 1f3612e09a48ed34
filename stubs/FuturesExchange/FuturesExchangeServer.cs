// Stand-in for the futures exchange whose REST API TordeNia.HBCUtils calls; the real one can't be
// reached here. It listens on 127.0.0.1 on the port it is given and serves the six endpoints
// HBCUtils uses, in the JSON shapes HBCUtils reads. It checks each private call's HmacSHA256
// signature with the secret of the one AccessKeyId it was started with, keeps orders, fills
// "opponent" orders at once at its current Price and leaves "limit" orders open, cancels open
// orders, keeps positions and margin balances from the fills and builds klines from the fills.
// Contracts are inverse: each is worth ContractValue in quote currency and margined in the coin.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace FuturesExchange
{
    public class FuturesExchangeServer : IDisposable
    {
        /// <summary>
        /// Every contract here is worth 100 in quote currency, whatever the coin. On the exchange
        /// only BTC contracts have that value, and other coins have smaller ones.
        /// </summary>
        public const decimal ContractValue = 100;

        private class Order
        {
            public long Id;
            public string Symbol, ContractType, ContractCode, Direction, Offset, PriceType;
            public decimal Price, Volume, TradeVolume, TradeAvgPrice, Profit;
            public int Lever, Status; // 3 open, 6 filled, 7 cancelled
            public long CreatedAt;
        }

        private class Position
        {
            public string Symbol, ContractCode, Direction;
            public decimal Volume, Frozen, Cost;
            public int Lever;
        }

        private class Fill
        {
            public string KlineSymbol;
            public decimal Price, Volume;
            public long Time;
        }

        private static readonly Dictionary<string, string> PeriodCodes = new Dictionary<string, string>
        {
            { "this_week", "CW" }, { "next_week", "NW" }, { "quarter", "CQ" }
        };
        private static readonly Dictionary<string, long> PeriodSeconds = new Dictionary<string, long>
        {
            { "1min", 60 }, { "5min", 300 }, { "15min", 900 }, { "30min", 1800 }, { "60min", 3600 },
            { "4hour", 14400 }, { "1day", 86400 }, { "1week", 604800 }
        };

        private readonly HttpListener listener = new HttpListener();
        private readonly Thread worker;
        private readonly object sync = new object();
        private readonly string accessKey, secretKey;
        private readonly Dictionary<long, Order> orders = new Dictionary<long, Order>();
        private readonly List<Position> positions = new List<Position>();
        private readonly Dictionary<string, decimal> balances = new Dictionary<string, decimal>();
        private readonly List<Fill> fills = new List<Fill>();
        private long nextOrderId = 1000000000001;

        /// <summary>
        /// The last trade price; opponent orders fill at it and open positions are valued at it.
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// When set, fills are stamped with this time instead of the clock (Unix seconds).
        /// </summary>
        public long? Clock { get; set; }

        public FuturesExchangeServer(int port, string accessKey, string secretKey, decimal price, IDictionary<string, decimal> startBalances)
        {
            this.accessKey = accessKey;
            this.secretKey = secretKey;
            Price = price;
            foreach (KeyValuePair<string, decimal> kv in startBalances)
            {
                balances[kv.Key.ToUpper()] = kv.Value;
            }
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            worker = new Thread(Serve) { IsBackground = true };
            worker.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch
                {
                    return;
                }
                string reply;
                try
                {
                    lock (sync)
                    {
                        reply = Handle(ctx.Request).ToString(Newtonsoft.Json.Formatting.None);
                    }
                }
                catch (Exception ex)
                {
                    reply = Error(ex.Message).ToString();
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.ContentType = "application/json";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        private JObject Handle(HttpListenerRequest request)
        {
            string raw = request.RawUrl;
            int q = raw.IndexOf('?');
            string path = q < 0 ? raw : raw.Substring(0, q);
            string query = q < 0 ? "" : raw.Substring(q + 1);
            if (path == "/market/history/kline")
            {
                return Kline(HttpUtility.ParseQueryString(query));
            }
            string error = CheckSignature(request, path, query);
            if (error != null)
            {
                return Error(error);
            }
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            JObject data = body.Trim() == "" ? new JObject() : JObject.Parse(body);
            switch (path)
            {
                case "/api/v1/contract_order": return PlaceOrder(data);
                case "/api/v1/contract_order_info": return OrderInfo(data);
                case "/api/v1/contract_cancel": return Cancel(data);
                case "/api/v1/contract_account_info": return AccountInfo();
                case "/api/v1/contract_position_info": return PositionInfo();
            }
            return Error("Unknown path " + path);
        }

        /// <summary>
        /// Signs "POST\n{host}\n{path}\n" and the query's other parameters sorted by name, as
        /// they were sent, and compares with Signature. Returns the error, or null.
        /// </summary>
        private string CheckSignature(HttpListenerRequest request, string path, string query)
        {
            SortedDictionary<string, string> pars = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                pars[eq < 0 ? pair : pair.Substring(0, eq)] = eq < 0 ? "" : pair.Substring(eq + 1);
            }
            string key, signature;
            // Only the key and the signature are checked. A stale Timestamp parameter is signed
            // and accepted here, while the exchange rejects requests whose timestamp is too old.
            if (!pars.TryGetValue("AccessKeyId", out key) || key != accessKey)
            {
                return "Incorrect Access key";
            }
            if (!pars.TryGetValue("Signature", out signature))
            {
                return "Missing Signature";
            }
            pars.Remove("Signature");
            pars.Remove("PrivateSignature");
            string text = request.HttpMethod + "\n" + request.Headers["Host"] + "\n" + path + "\n"
                + string.Join("&", pars.Select(p => p.Key + "=" + p.Value));
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secretKey)))
            {
                string expected = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
                if (expected != HttpUtility.UrlDecode(signature))
                {
                    return "Verification failure";
                }
            }
            return null;
        }

        private JObject PlaceOrder(JObject data)
        {
            Order o = new Order
            {
                Id = nextOrderId++,
                Symbol = ((string)data["symbol"]).ToUpper(),
                ContractType = (string)data["contract_type"],
                ContractCode = (string)data["contract_code"],
                Direction = (string)data["direction"],
                Offset = (string)data["offset"],
                PriceType = (string)data["order_price_type"],
                Price = decimal.Parse((string)data["price"], System.Globalization.CultureInfo.InvariantCulture),
                Volume = decimal.Parse((string)data["volume"], System.Globalization.CultureInfo.InvariantCulture),
                Lever = int.Parse((string)data["lever_rate"]),
                Status = 3,
                CreatedAt = Now() * 1000
            };
            if (o.Volume <= 0 || !PeriodCodes.ContainsKey(o.ContractType ?? "") || (o.Direction != "buy" && o.Direction != "sell") || (o.Offset != "open" && o.Offset != "close"))
            {
                return Error("Invalid order");
            }
            if (o.Offset == "close")
            {
                Position p = FindPosition(o.ContractCode, ClosedSide(o));
                if (p == null || p.Volume - p.Frozen < o.Volume)
                {
                    return Error("Insufficient close amount available");
                }
                p.Frozen += o.Volume;
            }
            orders[o.Id] = o;
            // Only opponent orders ever fill here, whole and at Price. A limit order stays open
            // until it is cancelled, even when Price reaches it, whereas the exchange matches
            // orders against its order book and can fill them partly or at other prices.
            if (o.PriceType == "opponent")
            {
                Execute(o, Price);
            }
            return Ok(new JObject { ["order_id"] = o.Id });
        }

        private static string ClosedSide(Order o)
        {
            return o.Direction == "buy" ? "sell" : "buy";
        }

        private Position FindPosition(string code, string direction)
        {
            return positions.FirstOrDefault(p => p.ContractCode == code && p.Direction == direction);
        }

        /// <summary>
        /// Fills the whole order at price: an open adds to the position at the averaged cost, a
        /// close takes from it and books the profit into the coin's balance.
        /// </summary>
        private void Execute(Order o, decimal price)
        {
            if (o.Offset == "open")
            {
                Position p = FindPosition(o.ContractCode, o.Direction);
                if (p == null)
                {
                    p = new Position { Symbol = o.Symbol, ContractCode = o.ContractCode, Direction = o.Direction };
                    positions.Add(p);
                }
                p.Cost = (p.Cost * p.Volume + price * o.Volume) / (p.Volume + o.Volume);
                p.Volume += o.Volume;
                p.Lever = o.Lever;
            }
            else
            {
                Position p = FindPosition(o.ContractCode, ClosedSide(o));
                o.Profit = Profit(p.Direction, o.Volume, p.Cost, price);
                p.Frozen -= o.Volume;
                p.Volume -= o.Volume;
                if (p.Volume == 0)
                {
                    positions.Remove(p);
                }
                decimal balance;
                balances.TryGetValue(o.Symbol, out balance);
                balances[o.Symbol] = balance + o.Profit;
            }
            o.TradeVolume = o.Volume;
            o.TradeAvgPrice = price;
            o.Status = 6;
            fills.Add(new Fill { KlineSymbol = o.Symbol + "_" + PeriodCodes[o.ContractType], Price = price, Volume = o.Volume, Time = Now() });
        }

        private static decimal Profit(string direction, decimal volume, decimal cost, decimal price)
        {
            decimal longProfit = volume * ContractValue * (1 / cost - 1 / price);
            return Math.Round(direction == "buy" ? longProfit : -longProfit, 18);
        }

        private JObject OrderInfo(JObject data)
        {
            Order o;
            if (!orders.TryGetValue(ParseId(data["order_id"]), out o))
            {
                return Error("This order doesn't exist.");
            }
            JObject item = new JObject
            {
                ["symbol"] = o.Symbol, ["contract_type"] = o.ContractType, ["contract_code"] = o.ContractCode,
                ["volume"] = o.Volume, ["price"] = o.Price, ["order_price_type"] = o.PriceType,
                ["direction"] = o.Direction, ["offset"] = o.Offset, ["lever_rate"] = o.Lever,
                ["order_id"] = o.Id, ["created_at"] = o.CreatedAt, ["trade_volume"] = o.TradeVolume,
                ["trade_avg_price"] = o.TradeVolume > 0 ? new JValue(o.TradeAvgPrice) : JValue.CreateNull(),
                ["profit"] = o.Profit, ["status"] = o.Status
            };
            return Ok(new JArray(item));
        }

        private JObject Cancel(JObject data)
        {
            JArray errors = new JArray();
            List<string> successes = new List<string>();
            foreach (string id in ((string)data["order_id"]).Split(','))
            {
                Order o;
                if (!orders.TryGetValue(ParseId(id), out o))
                {
                    errors.Add(new JObject { ["order_id"] = id, ["err_code"] = 1061, ["err_msg"] = "This order doesn't exist." });
                }
                else if (o.Status != 3)
                {
                    errors.Add(new JObject { ["order_id"] = id, ["err_code"] = 1071, ["err_msg"] = "Repeated withdraw." });
                }
                else
                {
                    o.Status = 7;
                    if (o.Offset == "close")
                    {
                        FindPosition(o.ContractCode, ClosedSide(o)).Frozen -= o.Volume;
                    }
                    successes.Add(id);
                }
            }
            return Ok(new JObject { ["errors"] = errors, ["successes"] = string.Join(",", successes) });
        }

        private JObject AccountInfo()
        {
            JArray list = new JArray();
            foreach (KeyValuePair<string, decimal> kv in balances)
            {
                decimal unreal = positions.Where(p => p.Symbol == kv.Key).Sum(p => Profit(p.Direction, p.Volume, p.Cost, Price));
                list.Add(new JObject { ["symbol"] = kv.Key, ["margin_balance"] = kv.Value + unreal });
            }
            return Ok(list);
        }

        private JObject PositionInfo()
        {
            JArray list = new JArray();
            foreach (Position p in positions)
            {
                decimal profit = Profit(p.Direction, p.Volume, p.Cost, Price);
                decimal margin = p.Volume * ContractValue / (p.Cost * p.Lever);
                list.Add(new JObject
                {
                    ["symbol"] = p.Symbol, ["contract_code"] = p.ContractCode,
                    ["direction"] = p.Direction, ["volume"] = p.Volume, ["available"] = p.Volume - p.Frozen,
                    ["frozen"] = p.Frozen, ["cost_open"] = p.Cost, ["cost_hold"] = p.Cost,
                    ["profit_unreal"] = profit, ["profit_rate"] = Math.Round(profit / margin, 18), ["lever_rate"] = p.Lever
                });
            }
            return Ok(list);
        }

        /// <summary>
        /// The fills of one symbol ("BTC_CW") in bars of the period, oldest first, the last size.
        /// </summary>
        private JObject Kline(System.Collections.Specialized.NameValueCollection pars)
        {
            long seconds;
            if (pars["period"] == null || !PeriodSeconds.TryGetValue(pars["period"], out seconds))
            {
                return Error("invalid period");
            }
            int size = pars["size"] == null ? 150 : int.Parse(pars["size"]);
            JArray bars = new JArray();
            foreach (IGrouping<long, Fill> bar in fills.Where(f => f.KlineSymbol == pars["symbol"]).GroupBy(f => f.Time / seconds * seconds).OrderBy(g => g.Key))
            {
                bars.Add(new JObject
                {
                    ["id"] = bar.Key, ["open"] = bar.First().Price, ["close"] = bar.Last().Price,
                    ["low"] = bar.Min(f => f.Price), ["high"] = bar.Max(f => f.Price), ["count"] = bar.Count(),
                    ["vol"] = bar.Sum(f => f.Volume), ["amount"] = bar.Sum(f => f.Volume * ContractValue / f.Price)
                });
            }
            JObject reply = Ok(new JArray(bars.Skip(Math.Max(0, bars.Count - size))));
            reply["ch"] = "market." + pars["symbol"] + ".kline." + pars["period"];
            return reply;
        }

        private long Now()
        {
            return Clock ?? DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private static long ParseId(JToken id)
        {
            long value;
            return long.TryParse((string)id, out value) ? value : -1;
        }

        private JObject Ok(JToken data)
        {
            return new JObject { ["status"] = "ok", ["data"] = data, ["ts"] = Now() * 1000 };
        }

        private JObject Error(string message)
        {
            // Every error carries err-code 1000 here, while the exchange gives each kind of
            // failure its own code.
            return new JObject { ["status"] = "error", ["err-code"] = 1000, ["err-msg"] = message, ["ts"] = Now() * 1000 };
        }
    }
}
