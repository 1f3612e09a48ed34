/*
 * Wraps a futures-contract REST API. It works out contract codes from the current UTC time and a
 * period code, places, queries and cancels orders, and reads balances, positions and candlestick
 * data. Each signed call builds four query parameters, sorts and joins them with
 * GetAsciiSignSource, and signs "POST\n" + host + "\n" + path + "\n" + that query with HmacSHA256.
 * Most of these calls also append an ECDSA signature from GetPrivateSignatureStr, then send a JSON
 * body through UrlRequest and parse the reply with Newtonsoft JSON. Failures reach the caller as
 * false, "" or null, with a message in a ref string or a ref flag. The class keeps no state
 * besides its static endpoint and calendar settings.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using FuncUtility;
using Entity;
using Newtonsoft.Json.Linq;
namespace TordeNia
{
    public class HBCUtils
    {
        /// <summary>
        /// Base address ends in a slash, and every request appends a path with no leading slash, so
        /// both must keep that form.
        /// </summary>
        public static string HBCMainURL = "https://api.hbdm.com/";
        /// <summary>
        /// Host placed in every signed string; it must match the host of HBCMainURL so that the
        /// signed text describes the request actually sent.
        /// </summary>
        public static string HBCMainDomain = "api.hbdm.com";
        public static decimal TradeFee = 0.0003M;
        public static string[] HBCMainURLS = null;
        /// <summary>
        /// Hour of delivery added to midnight of the delivery Friday; GetDeliveryDate compares the
        /// result with UTC times, so it is a UTC hour.
        /// </summary>
        public static int DeliveryHour = 8;
        /// <summary>
        /// Appends the yyMMdd delivery date for the period code (CW, NW or CQ), taken at the
        /// current UTC time, to the upper-cased coin name. An unrecognised code yields the coin
        /// name alone, because GetDeliveryDate then returns "".
        /// </summary>
        public static string GetInstrumentID(string CoinsName, string TimeType)//BTCUSD170630
        {
            return CoinsName.ToUpper() + GetDeliveryDate(DateTime.UtcNow, TimeType);
        }

        /// <summary>
        /// Returns, as yyMMdd, the delivery Friday of the current-week (CW), next-week (NW) or
        /// quarterly (CQ) contract live at dt, or "" for any other code. dt is expected in UTC, as
        /// GetInstrumentID passes it, and a time at or after DeliveryHour on a delivery Friday
        /// rolls over to the next contract.
        /// </summary>
        public static string GetDeliveryDate(DateTime dt, string TimeType)
        {
            // Midnight of dt's day: the week arithmetic starts here, while the comparisons below
            // use the full dt.
            DateTime stardt = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
            if(TimeType== "CW")
            {
                //大于周五的8点自动累计到下一周
                int weeknow = Convert.ToInt32(stardt.DayOfWeek.ToString("d"));//0-6-->day of week 周日-周六
                // DayOfWeek numbers run from Sunday 0 to Saturday 6, so 5 - weeknow lands on the
                // Friday of the Sunday-to-Saturday week. Wednesday (3) moves forward 2 days,
                // Saturday (6) back 1 day, Sunday (0) forward 5 days.
                DateTime cmpdt = stardt.AddDays(5 - weeknow);//标准时间  周五
                DateTime delivery8dt = cmpdt.AddHours(DeliveryHour);
                // Example: on a Wednesday at 10:00 the Friday two days ahead is returned. On a
                // Saturday, or on a Friday from 08:00, that Friday's delivery time is not after
                // dt, so the following Friday is returned.
                if (dt >= delivery8dt)
                {
                    return cmpdt.AddDays(7).ToString("yyMMdd");
                }
                else
                {
                    return cmpdt.ToString("yyMMdd");
                }

            }
            else if(TimeType== "NW")
            {
                // Moving a week ahead first puts cmpdt on the Friday of the following week; the
                // 168-hour test below then decides whether to add one more week.
                stardt = stardt.AddDays(7);
                //大于周五的8点自动累计到下一周
                int weeknow = Convert.ToInt32(stardt.DayOfWeek.ToString("d"));//0-6-->day of week 周日-周六
                DateTime cmpdt = stardt.AddDays(5 - weeknow);
                // 168 hours is one week. Wednesday 10:00: cmpdt is 9 days ahead, the gap is 214
                // hours, so that Friday is returned. Saturday 10:00: cmpdt is 6 days ahead, the
                // gap is 142 hours, so 13 days ahead is returned. Friday 09:00: the gap is 167
                // hours, so 14 days ahead is returned. In each case the result is the Friday one
                // week after the CW result.
                if((cmpdt.AddHours(DeliveryHour)-dt).TotalHours <= 168)
                {
                    return cmpdt.AddDays(7).ToString("yyMMdd");
                }
                else
                {
                    return cmpdt.ToString("yyMMdd");
                }
            }else if(TimeType== "CQ")
            {
                // These four steps turn any day into the last day of its calendar quarter: back to
                // the quarter's first month, to the 1st, forward three months, back one day.
                // Example: a day in month 8 goes to month 7, then its 1st, then the 1st of month
                // 10, then the last day of month 9. Moving to the 1st before adding months keeps
                // the result independent of month lengths.
                stardt = stardt.AddMonths(0-((stardt.Month - 1) % 3));
                stardt = stardt.AddDays(1-stardt.Day);
                stardt= stardt.AddMonths(3);
                stardt = stardt.AddDays(-1);
                int weeknow = Convert.ToInt32(stardt.DayOfWeek.ToString("d"));//0-6-->day of week 周日-周六
                DateTime cmpdt = stardt;
                // If the last day is not a Friday, the first Friday after the day seven days
                // earlier is taken. Example: a last day that is Sunday the 30th gives Sunday the
                // 23rd, then Friday the 28th; a Saturday the 30th gives Friday the 29th.
                if (weeknow != 5)//非周五
                {
                    DateTime lastweek = cmpdt.AddDays(-7);
                    int lastweeknow = Convert.ToInt32(lastweek.DayOfWeek.ToString("d"));
                    // (5 - lastweeknow + 7) % 7 is the number of days, 0 to 6, forward to the next
                    // Friday, and 0 when the day is already a Friday.
                    cmpdt = lastweek.AddDays((5 - lastweeknow + 7) % 7);
                }
                DateTime delivery8dt = cmpdt.AddHours(DeliveryHour);
                // Reads the next-week delivery Friday back from the yyMMdd text of the NW branch,
                // so the quarterly date can be compared with it.
                stardt = DateTime.ParseExact(GetDeliveryDate(dt,"NW"), "yyMMdd", System.Globalization.CultureInfo.CurrentCulture);//季度合约交割时间应该是第5周
                DateTime nw8dt= stardt.AddHours(DeliveryHour);
                // Once the quarter's last Friday is no later than the next-week contract's Friday,
                // the quarterly contract moves to the following quarter, so CQ always comes after
                // NW and CW. The last Friday falls late in its month, so adding three months lands
                // in the next quarter's last month, whose last Friday GetLastWeek5InQuarter then
                // finds.
                if (delivery8dt <= nw8dt)
                {
                    //已过时
                    return GetLastWeek5InQuarter(delivery8dt.AddMonths(3)).ToString("yyMMdd");
                }
                else
                {
                    return delivery8dt.ToString("yyMMdd");
                }
            }

            // Any other period code gives an empty date.
            return "";
        }

        /// <summary>
        /// 返回季度合约的最后1个周5
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static DateTime GetLastWeek5InQuarter(DateTime time)
        {
            time = time.AddMonths(0 - ((time.Month - 1) % 3));
            time=time.AddDays(1 - time.Day);
            time = time.AddMonths(3);
            time = time.AddDays(-1);
            int weeknow = Convert.ToInt32(time.DayOfWeek.ToString("d"));//0-6-->day of week 周日-周六
            DateTime cmpdt = time;
            if (weeknow != 5)//非周五
            {
                DateTime lastweek = cmpdt.AddDays(-7);
                int lastweeknow = Convert.ToInt32(lastweek.DayOfWeek.ToString("d"));
                cmpdt = lastweek.AddDays((5 - lastweeknow + 7) % 7);
            }

            return cmpdt;
        }
        /// <summary>
        /// 下单
        /// </summary>
        /// <param name="CoinName"></param>
        /// <param name="tradeType">  // 1-开多 2-开空 3-平多 4-平空</param>
        /// <param name="priceType"> //  0-限价 1-对手价</param>
        /// <param name="apikey"></param>
        /// <param name="secretkey"></param>
        /// <param name="realprice"></param>
        /// <param name="realsize"></param>
        /// <returns></returns>
        public static bool PlaceContract(ref string InstrumentID,string CoinName,string EqualCoinName,int Leverage,int tradeType,int priceType,string apikey,string secretkey,decimal realprice,int PricePrecision,int realsize, ref string errorMsg)
        {
            // Any exception in the body, including JSON parsing or a missing reply field, ends in
            // the catch with the network-failure message.
            try
            {
                string InstrumentID2 = CoinName.ToUpper() + EqualCoinName.ToUpper();
                if (InstrumentID == null || InstrumentID=="")
                {
                    // An empty code is computed from the coin name and the current delivery date,
                    // with EqualCoinName used as the period code (CW, NW or CQ). The code is
                    // handed back through the ref parameter.
                    InstrumentID = GetInstrumentID(CoinName, EqualCoinName);
                }

                //针对平仓单
                if(tradeType==3|| tradeType==4)
                {
                    realprice = Utils.RoundDecimalDrop(realprice, PricePrecision);
                    if (realsize <= 0)
                    {
                        errorMsg = "平仓数量不足，至少一张合约";
                        return false;
                    }
                }
                else//开单price向下取整，张数向下取整
                {
                    realprice = Utils.RoundDecimalDrop(realprice, PricePrecision);
                    if (realsize <= 0)
                    {
                        errorMsg = "开仓数量不足，至少需一张合约";
                        return false;
                    }
                }
                // The four parameters used by every signed call; their values enter the query
                // unchanged, so Timestamp is encoded here.
                Hashtable headers = new Hashtable();
                headers["AccessKeyId"] = apikey;
                headers["SignatureMethod"] = "HmacSHA256";
                headers["SignatureVersion"] = "2";
                // UrlEncode turns the space into '+' and each ':' into "%3a". ToUpper then gives
                // "%3A", and the '+' is replaced with 'T', giving yyyy-MM-ddTHH%3Amm%3Ass, ready
                // for the query.
                headers["Timestamp"] = HttpUtility.UrlEncode(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"), Encoding.UTF8).ToUpper().Replace("+", "T");
                // The same sorted string is both signed and sent, so the signed text and the URL
                // query agree.
                string signtargetstr = GetAsciiSignSource(headers);
                // Method, host and path each end in a newline before the query is appended; the
                // path must equal the one used in the request URL below.
                string signstr = string.Concat("POST\n" + HBCMainDomain + "\n", "/api/v1/contract_order\n");
               
                string signdatastr = signstr + signtargetstr;
                string signresult = HmacSHA256(signdatastr, secretkey);
                // The base64 signature is URL-encoded because base64 may contain '+', '/' and '='.
                // This call adds no PrivateSignature parameter.
                string ApiSecretNew = signtargetstr + "&Signature=" + HttpUtility.UrlEncode(signresult, Encoding.UTF8);
               
                // Contract type follows the period code; any code other than NW or CQ is sent as
                // the current week.
                string sizetype = "this_week";
                if (EqualCoinName == "NW")
                {
                    sizetype = "next_week";
                }
                if (EqualCoinName == "CQ")
                {
                    sizetype = "quarter";
                }
                // Closing a long (3) sells and closing a short (4) buys. Any value outside 1 to 4
                // returns a parameter error before a request is sent.
                string tradetype = "buy";

                string offsetType = "open";
                if (tradeType == 1)
                {
                    tradetype = "buy";
                    offsetType = "open";
                }
                else if (tradeType == 2)
                {
                    tradetype = "sell";
                    offsetType = "open";
                }
                else if (tradeType == 3)
                {
                    tradetype = "sell";
                    offsetType = "close";
                }
                else if (tradeType == 4)
                {
                    tradetype = "buy";
                    offsetType = "close";
                }
                else
                {
                    errorMsg = "参数错误";
                    return false;
                }
              
                string pricetype = "";
                // 0 sends a limit order at realprice; any other value sends "opponent", and the
                // price field is still filled in.
                if (priceType == 0)
                {
                    pricetype = "limit";
                }
                else
                {
                    pricetype = "opponent";
                }

                // Body built by concatenation, with every value sent as a quoted string; the price
                // is the rounded decimal's ToString text.
                string datastr = "{\"symbol\":\"" + CoinName + "\",\"contract_type\":\"" + sizetype+ "\",\"contract_code\":\"" + InstrumentID + "\",\"price\":\""+ realprice + "\",\"volume\":\""+ realsize + "\",\"direction\":\""+  tradetype + "\",\"offset\":\""+ offsetType + "\",\"lever_rate\":\""+  Leverage+ "\",\"order_price_type\":\""+ pricetype + "\"}";
               
                // The signed parameters travel in the URL and the order in the JSON body; the body
                // is not part of the signed text.
                string result = UrlRequest(HBCMainURL + "api/v1/contract_order?" + ApiSecretNew, "POST", datastr, "application/json");
               
                // A reply of five characters or fewer is treated as an API error.
                if (result != null && result.Length > 5)
                {
                    
                    JObject jo = JObject.Parse(result);
                    if(jo["status"].ToString() == "ok")
                    {
                        // On success errorMsg carries the new order id, not an error text, and
                        // callers read the id from there.
                        errorMsg = jo["data"]["order_id"].ToString();
                        return true;
                    }
                    else
                    {
                        // A reply without err-msg throws here and ends in the catch.
                        errorMsg = "错误："+jo["err-msg"].ToString();
                        return false;
                    }
                   
                    
                   
                }
                else
                {
                    errorMsg = "接口错误";
                    return false;
                }
            }
            catch
            {
                errorMsg = "网络故障";
                return false;
            }
        }
        /// <summary>
        /// byOrderid 里面包含了 contractsubType
        /// </summary>
        /// <param name="BillID"></param>
        /// <param name="apikey"></param>
        /// <param name="secretkey"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public static string QueryBillStatus(string InstrumentID,string CoinName,string BillID,  string apikey, string secretkey,string publickey,string privatekey, ref string errorMsg, ref decimal FilledAmt, ref decimal placesize, ref decimal avgprice, ref decimal profitamt)
        {
            try
            {
               

                Hashtable headers = new Hashtable();
                headers["AccessKeyId"] = apikey;
                headers["SignatureMethod"] = "HmacSHA256";
                headers["SignatureVersion"] = "2";
                headers["Timestamp"] = HttpUtility.UrlEncode(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"), Encoding.UTF8).ToUpper().Replace("+", "T");
                string signtargetstr = GetAsciiSignSource(headers);
                // Same signing as PlaceContract, over the order-info path.
                string signstr = string.Concat("POST\n" + HBCMainDomain + "\n", "/api/v1/contract_order_info\n");
                string signdatastr = signstr + signtargetstr;
                string signresult = HmacSHA256(signdatastr, secretkey);
                string PrivateSignature = "";
                // The ECDSA signature is made over the base64 HMAC text and is appended after
                // Signature, outside the signed query. GetPrivateSignatureStr returns "" when it
                // fails, and the parameter is then left out.
                if (privatekey != null && privatekey != "")
                {
                    PrivateSignature = GetPrivateSignatureStr(privatekey, signresult);
                }
                string ApiSecretNew = signtargetstr + "&Signature=" + HttpUtility.UrlEncode(signresult, Encoding.UTF8);
                if (PrivateSignature != "")
                {
                    ApiSecretNew = ApiSecretNew + "&PrivateSignature=" + HttpUtility.UrlEncode(PrivateSignature, Encoding.UTF8);
                }
                string datastr = "{\"order_id\":\"" + BillID + "\",\"symbol\":\"" + CoinName +  "\"}";
                
                // The JSON body carries the order id and symbol; only the query is signed.
                string result = UrlRequest(HBCMainURL + "api/v1/contract_order_info?" + ApiSecretNew, "POST", datastr, "application/json");
                if (result != null && result.Length > 5)
                {
                    //"filled_qty": "0",
                    //{"ts":1537591831315,
                    //"data":[
                    //{"symbol":"BTC",
                    //"contract_code":"BTCUSD180921",
                    //"volume":10.0,
                    //"price":6363.0,
                    //"order_price_type":"opponent",
                    //"order_type":1,
                    //"direction":"buy",
                    //"offset":"close",
                    //"lever_rate":20,
                    //"order_id":180444900997939200,
                    //"client_order_id":null,
                    //"created_at":1537591488417,
                    //"trade_volume":0.000000000000000000,
                    //"trade_turnover":0E-18,"fee":0.0,"trade_avg_price":null,"margin_frozen":0E-18,"profit":0.000000000000000000,
                    //  "status":4,
                    //  "order_source":"api"
                    // 
                    //  }],
                    //"status":"ok"}
                    JObject jo = JObject.Parse(result);
                    if (jo["status"].ToString() == "ok")
                    {
                        string orderstate = "";
                        //只有一条
                        JToken item2 = jo["data"];
                        // When several entries come back, the ref values and state of the last one
                        // remain. An empty data array returns "" without setting errorMsg.
                        foreach (var item in item2.Children())
                        {
                            string status = item["status"].ToString();
                            placesize = Utils.GetDecimal(item["volume"].ToString());
                            FilledAmt = Utils.GetDecimal(item["trade_volume"].ToString());
                            avgprice = Utils.GetDecimal(item["trade_avg_price"].ToString());
                            profitamt = Utils.GetDecimal(item["profit"].ToString());
                            // The sample reply above has status 4 and volume 10, so it yields "1"
                            // with placesize 10 and FilledAmt 0.
                            if (status == "1" || status == "2" || status == "3")
                            {
                                orderstate = "0";
                            }
                            else if (status == "4")
                            {
                                orderstate = "1";
                            }
                            else if (status == "5" || status == "7" || status == "11")
                            {
                                orderstate = "-1";
                            }
                            else if (status == "6")
                            {
                                orderstate = "2";
                            }
                            else
                            {
                                // For an unrecognised status orderstate keeps its previous value,
                                // which is "" for a single entry, so the caller gets "" together
                                // with this message.
                                errorMsg = "Unknown Error";
                            }
                        }

                        return orderstate;
                    }
                    else
                    {
                        errorMsg = "错误：" + jo["err-msg"].ToString();
                        // Rejected queries are also written to the debug log through BaseProcess.
                        BaseProcess.DebugLog("querybill:" + errorMsg);
                        return "";
                    }
                    
                }
                else
                {
                    errorMsg = "接口错误";
                    return "";
                }
            }
            catch
            {
                errorMsg = "网络故障";
                return "";
            }
        }

       
        /// <summary>
        /// 撤单
        /// </summary>
        /// <param name="BillID"></param>
        /// <param name="apikey"></param>
        /// <param name="secretkey"></param>
        /// <param name="errorMsg"></param>
        public static bool CancelBill(string InstrumentID, string CoinName, string orderid, string apikey, string secretkey, string publickey, string privatekey, ref string errorMsg)
        {
            try
            {
                Hashtable headers = new Hashtable();
                headers["AccessKeyId"] = apikey;
                headers["SignatureMethod"] = "HmacSHA256";
                headers["SignatureVersion"] = "2";
                headers["Timestamp"] = HttpUtility.UrlEncode(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"), Encoding.UTF8).ToUpper().Replace("+", "T");
               
                string signtargetstr = GetAsciiSignSource(headers);

                string signstr = string.Concat("POST\n" + HBCMainDomain + "\n", "/api/v1/contract_cancel\n");
                
                string signdatastr = signstr + signtargetstr;
                string signresult = HmacSHA256(signdatastr, secretkey);
                string PrivateSignature = "";
                // Optional ECDSA signature, handled as in QueryBillStatus.
                if (privatekey != null && privatekey != "")
                {
                    PrivateSignature = GetPrivateSignatureStr(privatekey, signresult);
                }
                string ApiSecretNew = signtargetstr + "&Signature=" + HttpUtility.UrlEncode(signresult, Encoding.UTF8);
                if (PrivateSignature != "")
                {
                    ApiSecretNew = ApiSecretNew + "&PrivateSignature=" + HttpUtility.UrlEncode(PrivateSignature, Encoding.UTF8);
                }
                string datastr = "{\"order_id\":\"" + orderid + "\",\"symbol\":\""+CoinName+"\"}";
                
                // Same signing scheme, over the cancel path; the body names the order and symbol.
                string result = UrlRequest(HBCMainURL + "api/v1/contract_cancel?" + ApiSecretNew, "POST", datastr, "application/json");
                if (result != null && result.Length > 5)
                {
                    //{"data":{
                    //  "errors":[],
                    //  "successes":"180434805889110016"
                    //  },
                    //  "status":"ok",
                    //  "ts":1537433360818
                    // }
                    //部分成功
                    //{
                    //  "data":{
                    //           "errors":[
                    //    {
                    //      "err_code":1061,
                    //      "order_id":"180433415702056960",
                    //      "err_msg":"This order doesn't exist."
                    //    }
                    //  ],
                    //  "successes":"180434805889110016,2,3"
                    //},
                    //  "status":"ok",
                    //  "ts":1537434035333
                    //}
                    JObject jo = JObject.Parse(result);
                    if (jo["status"].ToString() == "ok")
                    {
                        JToken item = jo["data"];
                        //errors
                        bool errorfound = false;
                        
                        // A matching error entry makes the result false even when successes also
                        // names the order.
                        foreach (var item2 in item["errors"].Children())
                        {
                            if(item2["order_id"].ToString()== orderid)
                            {
                                errorfound = true;
                                errorMsg = item2["err_msg"].ToString();
                            }
                        }
                        if(!errorfound)
                        {
                            // In the replies above, successes is a comma-separated string. IndexOf
                            // finds the id anywhere in it; for example, "180434805889110016" is
                            // found in "180434805889110016,2,3".
                            if (item["successes"].ToString().IndexOf(orderid) != -1)
                            {
                                return true;
                            }
                            else
                            {
                                // Second pass for a successes value given as an array, comparing
                                // each element with the id exactly.
                                foreach (var item2 in item["successes"].Children())
                                {
                                    if (item2.ToString() == orderid)
                                    {
                                        return true;
                                    }
                                }
                                // Neither the errors nor the successes name the order.
                                errorMsg = "can not found order";
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                        
                    }
                    else
                    {
                        errorMsg = "错误：" + jo["err-msg"].ToString();
                        return false;
                    }
                   
                   
                }
                else
                {
                    errorMsg = "接口无法访问";
                    return false;
                }
            }
            catch
            {
                
                errorMsg = "网络故障";
                return false;
            }
        }

        /// <summary>
        /// Balances for all coins, through GetBalanceListForAmonnt with an empty filter.
        /// </summary>
        public static CoinsBalanceInfo[] GetBalanceList(CoinsAccountInfo cai, ref string errorMsg)
        {
            return GetBalanceListForAmonnt("", cai, ref errorMsg);
        }
            /// <summary>
            /// 留待后续检查错误用
            /// </summary>
            /// <param name="Amonnt"></param>
            /// <param name="cai"></param>
            /// <param name="errorMsg"></param>
            public static CoinsBalanceInfo[] GetBalanceListForAmonnt(string Amonnt, CoinsAccountInfo cai, ref string errorMsg)
        {
            try
            {
                Hashtable headers = new Hashtable();
                headers["AccessKeyId"] = cai.ApiKey;
                headers["SignatureMethod"] = "HmacSHA256";
                headers["SignatureVersion"] = "2";
                headers["Timestamp"] = HttpUtility.UrlEncode(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"), Encoding.UTF8).ToUpper().Replace("+", "T");
                string signtargetstr = GetAsciiSignSource(headers);

                string signstr = string.Concat("POST\n" + HBCMainDomain + "\n", "/api/v1/contract_account_info\n");

                string signdatastr = signstr + signtargetstr;
                string signresult = HmacSHA256(signdatastr, cai.ApiSecret);
                string PrivateSignature = "";
                if (cai.PrivateKey!=null && cai.PrivateKey != "")
                {
                    PrivateSignature = GetPrivateSignatureStr(cai.PrivateKey, signresult);
                }
                string ApiSecretNew = signtargetstr + "&Signature=" + HttpUtility.UrlEncode(signresult, Encoding.UTF8);
                if (PrivateSignature != "")
                {
                    ApiSecretNew = ApiSecretNew + "&PrivateSignature=" + HttpUtility.UrlEncode(PrivateSignature, Encoding.UTF8);
                }
                string datastr = "";
                string result = UrlRequest(HBCMainURL + "api/v1/contract_account_info?" + ApiSecretNew, "POST", datastr, "application/json");
                if (result != null && result.Length > 5)
                {
                    JObject jo = JObject.Parse(result);
                    if (jo["status"].ToString() == "ok")
                    {
                        ArrayList alist = new ArrayList();
                        JToken item = jo["data"];
                        foreach (var item2 in item.Children())
                        {
                            CoinsBalanceInfo cbi = new CoinsBalanceInfo();
                            cbi.ApiCode = cai.ApiCode;
                            cbi.CoinName = item2["symbol"].ToString().ToUpper();
                            // The whole margin_balance is reported as free, and the locked part is
                            // set to 0.
                            cbi.FreeBalance = Utils.GetDecimal(item2["margin_balance"].ToString());
                            cbi.LockedBalance = 0;

                            // Amonnt is upper-cased to match CoinName, which is upper-cased above.
                            if(Amonnt!=null && Amonnt!="")
                            {
                                if(Amonnt.ToUpper()== cbi.CoinName)
                                {
                                    alist.Add(cbi);

                                }
                            }
                            else
                            {
                                alist.Add(cbi);
                            }
                        }
                        return (CoinsBalanceInfo[])alist.ToArray(typeof(CoinsBalanceInfo));
                    }
                    else
                    {
                        errorMsg = "错误：" + jo["err-msg"].ToString();
                        return null;
                    }
                    
                }
                else
                {
                    errorMsg = "网络故障";
                    return null;
                }
            }
            catch
            {
                errorMsg = "网络故障";
                return null;
            }
        }
        /// <summary>
        /// Signed position-info request that turns each data entry with a positive available
        /// quantity into a CoinsContractInfo. There is no try/catch, so exceptions from the request
        /// or parsing reach the caller. A reply of 20 characters or fewer, or a status other than
        /// ok, sets errorFound and returns null.
        /// </summary>
        public static CoinsContractInfo[] GetPositions(CoinsAccountInfo cai, ref bool errorFound)
        {
            Hashtable headers = new Hashtable();
            headers["AccessKeyId"] = cai.ApiKey;
            headers["SignatureMethod"] = "HmacSHA256";
            headers["SignatureVersion"] = "2";
            headers["Timestamp"] = HttpUtility.UrlEncode(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"), Encoding.UTF8).ToUpper().Replace("+", "T");
            string signtargetstr = GetAsciiSignSource(headers);

            string signstr = string.Concat("POST\n" + HBCMainDomain + "\n", "/api/v1/contract_position_info\n");

            string signdatastr = signstr + signtargetstr;
            string signresult = HmacSHA256(signdatastr, cai.ApiSecret);
            string PrivateSignature = "";
            if (cai.PrivateKey != null && cai.PrivateKey != "")
            {
                PrivateSignature = GetPrivateSignatureStr(cai.PrivateKey, signresult);
            }
            string ApiSecretNew = signtargetstr + "&Signature=" + HttpUtility.UrlEncode(signresult, Encoding.UTF8);
            if (PrivateSignature != "")
            {
                ApiSecretNew = ApiSecretNew + "&PrivateSignature=" + HttpUtility.UrlEncode(PrivateSignature, Encoding.UTF8);
            }
            string datastr = "";
            
            string result = UrlRequest(HBCMainURL + "api/v1/contract_position_info?" + ApiSecretNew, "POST", datastr, "application/json");
            if (result != null && result.Length>20)
            {
                JObject jo = JObject.Parse(result);

                //{"data":[{
                //    "symbol":"BTC",
                //    "contract_code":"BTC180615",
                //    "direction":"sell",
                //    "available":10.000000000000000000,
                //    "frozen":0E-17,
                //    "cost_open":11784.142857142857000,
                //    "cost_hold":7501.8,
                //    "profit_unreal":0E-18,
                //    "profit_rate":-0.00733213342268851870,
                //    "lever_rate":20
                //    }],
                //    "status":"ok",
                //    "ts":1536729432612}
                if (jo["status"].ToString().ToLower() == "ok")
                {
                    ArrayList alist = new ArrayList();
                    JToken item = jo["data"];
                    foreach (var item2 in item.Children())
                    {
                        // The hold cost, not the open cost, becomes the position price.
                        decimal Last = Utils.GetDecimal(item2["cost_hold"].ToString());
                        int Leverage = Utils.GetInt(item2["lever_rate"].ToString());
                        decimal availPos = Utils.GetDecimal(item2["available"].ToString());
                        // The rate is scaled to a percentage before rounding to 2 places; the
                        // sample's -0.00733... becomes -0.733... before RoundDecimal.
                        decimal profitper = Utils.RoundDecimal( Utils.GetDecimal(item2["profit_rate"].ToString())*100, 2);//需改成百分占比
                        
                        string InstrumentID = Utils.SafeString(item2["contract_code"].ToString());
                        string cointype = Utils.SafeString(item2["symbol"].ToString());
                        //CW本周 NW次周 CQ季度
                        string contractType = Utils.SafeString(item2["contract_type"]?.ToString()); //合约类型
                        //buy表示多单OpenType=0， sell表示空单OpenType=1
                        string openType = Utils.SafeString(item2["direction"].ToString());
                        // Entries with zero or negative available quantity are dropped, so an ok
                        // reply can give an empty array.
                        if(availPos>0)
                        {
                            CoinsContractInfo cci = new CoinsContractInfo();
                            cci.ApiCode = "hbc";
                            cci.LeverageType = Leverage;
                            // "buy" becomes OpenType 0, and any other direction becomes 1.
                            if (openType == "buy")
                            {
                                cci.OpenType = 0;
                            }
                            else
                            {
                                cci.OpenType = 1;
                            }
                            cci.PositionPrice = Last;
                            cci.CoinsAmt = availPos;
                            cci.InstrumentID = InstrumentID;
                            cci.CoinsName  = cointype;
                            cci.PreProfitsPercent = profitper;
                            alist.Add(cci);
                        }

                    }
                    // errorFound is set on every return path, so callers can rely on it.
                    errorFound = false;
                    return (CoinsContractInfo[])alist.ToArray(typeof(CoinsContractInfo));
                }
                else
                {
                    errorFound = true;
                    return null;
                }
            }
            else
            {
                errorFound = true;
                return null;
            }
        }
        
        /// <summary>
        /// Unsigned GET for candlesticks with symbol, period and size in the query. Each entry of
        /// data becomes a TradeKlineInfo, with every value passed through RoundDecimal at 10
        /// places, and the list is sorted with TradeKlineInfoDescent. A reply of 20 characters or
        /// fewer, a missing data field or any exception returns null.
        /// </summary>
        public static TradeKlineInfo[] GetKline(string Symbol, string KlineType, int Size)
        {
            try
            {
                //GET /market/history/kline 获取K线数据
                //输入参数
                //参数名 是否必须 类型 描述 取值范围
                //symbol true string 品种代码 取值参考接口参考 -> 公共参数 符合条件者即可
                //period true string K线类型
                //        1min, 5min, 15min, 30min
                //        60min, 4hour, 1day, 1mon
                //        1week, 1year
                //size false integer 获取数量，（默认150条，最多2000条）

                string dataarray = UrlRequest(HBCMainURL + "market/history/kline?symbol="+ Symbol+ "&period="+KlineType+"&size="+Size, "GET", "", "application/json");
                // [{   "period": "1min", "id": 1537619580, "amount": 1245277262.589197130168785022, "count": 20257, "vol": 8842894125641.489,
                //"low": 5881.47, "high": 5884.5, "open": 5884.5, "close": 5884.5},....]
                if (dataarray != null && dataarray.Length > 20)
                {
                    // The reply is parsed as an object, and its candles are read from the data
                    // field below.
                    JObject jo = JObject.Parse(dataarray);
                    if (jo["data"] != null)
                    {
                        ArrayList alist = new ArrayList();
                        foreach (var item in jo["data"].Children())
                        {
                            TradeKlineInfo tki = new TradeKlineInfo();
                            // Entries are tagged with the fixed ApiCode "hbc", as positions are in
                            // GetPositions.
                            tki.ApiCode = "hbc";
                            tki.ApiKID = Utils.GetLong(item["id"].ToString());
                            tki.TradeAmount = Utils.RoundDecimal(Utils.GetDecimal(item["amount"].ToString()), 10);
                            tki.TradeCount = Utils.RoundDecimal(Utils.GetDecimal(item["count"].ToString()), 10);
                            tki.TradeVol = Utils.RoundDecimal(Utils.GetDecimal(item["vol"].ToString()), 10);
                            tki.LowPrice = Utils.RoundDecimal(Utils.GetDecimal(item["low"].ToString()), 10);
                            tki.HighPrice = Utils.RoundDecimal(Utils.GetDecimal(item["high"].ToString()), 10);

                            tki.OpenPrice = Utils.RoundDecimal(Utils.GetDecimal(item["open"].ToString()), 10);
                            tki.ClosePrice = Utils.RoundDecimal(Utils.GetDecimal(item["close"].ToString()), 10);

                            alist.Add(tki);

                        }
                        // Sorting happens after all entries are read, so the order of the reply
                        // does not matter.
                        alist.Sort(new TradeKlineInfoDescent());
                        return (TradeKlineInfo[])alist.ToArray(typeof(TradeKlineInfo));
                    }
                    else
                    {
                        return null;

                    }

                }
                else
                {
                    return null;
                }
                
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Every request in this class goes through here with UTF-8, a fixed referer and browser
        /// user-agent string, and the given content type; the remaining arguments are null, "" or
        /// false. Callers treat a null or short result as failure.
        /// </summary>
        public static string UrlRequest(string Url, string Method, string DataToSend, string ContentType)
        {


            string result = HttpWebRequestUtils.Request(
               Url,
               Method,
               DataToSend,
               Encoding.UTF8,
               null,
               "https://www.hbdm.com/",
               ContentType, "", false,
               "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/39.0.2171.71 Safari/537.36",
               null
             );

            return result;




        }


        /// <summary>
        /// Keyed with the UTF-8 bytes of the secret, it hashes the UTF-8 bytes of the text and
        /// returns the 32-byte digest as 44 base64 characters.
        /// </summary>
        public static string HmacSHA256(string orignstr, string key)
        {
            HMACSHA256 myHMACSHA256 = new HMACSHA256(Encoding.UTF8.GetBytes(key));
           
            return Convert.ToBase64String(myHMACSHA256.ComputeHash(Encoding.UTF8.GetBytes(orignstr)));
        }

        /// <summary>
        /// Imports a base64 PKCS#8 private key through CNG, which is a Windows API, and signs the
        /// UTF-8 bytes of signData with ECDSA over SHA-256. The result is returned as base64. Any
        /// exception, such as bad base64 or an unsupported key, gives "", which callers read as no
        /// private signature.
        /// </summary>
        public static string GetPrivateSignatureStr(string privateKeyStr, string signData)
        {
            string result = "";
            try
            {
                using (CngKey cngKey = CngKey.Import(Convert.FromBase64String(privateKeyStr), CngKeyBlobFormat.Pkcs8PrivateBlob))
                using (ECDsaCng eCDsaCng = new ECDsaCng(cngKey))
                {
                    eCDsaCng.HashAlgorithm = CngAlgorithm.Sha256;
                    byte[] c_sign_byte = Encoding.UTF8.GetBytes(signData);
                    result = Convert.ToBase64String(eCDsaCng.SignData(c_sign_byte));


                    return result;
                }
            }
            catch
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Builds the query text: keys are sorted with ArrayList.Sort's default comparer, then
        /// joined as key=value pairs separated by '&amp;'. The four signing parameters come out as
        /// AccessKeyId, SignatureMethod, SignatureVersion, Timestamp. Keys must be strings and
        /// values non-null, because each key is cast and each value's ToString is called; an empty
        /// table gives "".
        /// </summary>
        public static string GetAsciiSignSource(Hashtable hash)
        {

            ArrayList akeys = new ArrayList();

            foreach (DictionaryEntry de in hash)
            {
                akeys.Add(de.Key);
            }

            akeys.Sort();
            string str = "";
            for (int i = 0; i < akeys.Count; i++)
            {
                string key = (string)akeys[i];
                str = str + key + "=" + hash[key].ToString() + "&";
            }
            // Drops the '&' left after the last pair by the loop.
            if(str.EndsWith("&"))
            {
                str = str.Substring(0, str.Length - 1);
                
            }



            return str;
        }
    }
}
