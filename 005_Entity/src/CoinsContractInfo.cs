/*
 * Holds one contract trading pair tied to an account and an API. It carries the open and close
 * thresholds, reinforcement settings, pre-order data, time windows and a Status code. Most members
 * are plain fields. The read-only getters turn Status, OpenType, LoopStop, EqualCoinName and
 * LeverageType into localized labels. They also compute profit from PositionPrice, CurrentPrice,
 * LeverageType and InvestAmt. ReinforceConfigJson, PreOpenData and PreCloseData are re-parsed into
 * CoinReinforceInfo and ContractPreOrderInfo objects on every read. Nothing is cached, so each
 * read costs a parse, and a malformed numeric field throws from Convert.
 */
using System;

using LocalizeUtils;

namespace Entity
{
    public class CoinsContractInfo
    {
        private long _ID;
        public long ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _ApiCode;
        public string ApiCode
        {
            get { return _ApiCode; }
            set { _ApiCode = value; }
        }

        private string _ApiName;
        public string ApiName
        {
            get { return _ApiName; }
            set { _ApiName = value; }
        }

        private long _AccountID;
        public long AccountID
        {
            get { return _AccountID; }
            set { _AccountID = value; }
        }

        private string _AccountName;
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }

        private string _CoinsName;
        public string CoinsName
        {
            get { return _CoinsName; }
            set { _CoinsName = value; }
        }

        private string _EqualCoinName;
        public string EqualCoinName
        {
            get { return _EqualCoinName; }
            set { _EqualCoinName = value; }
        }

        public string Symbol
        {
            get
            {
                // There is no emptiness check here: each part is joined as is. Null names give
                // "/", and "BTC" with a null EqualCoinName gives "BTC/".
                return _CoinsName+"/"+_EqualCoinName;
            }
        }

        private int _OpenType;
        public int OpenType
        {
            get { return _OpenType; }
            set { _OpenType = value; }
        }
        public string OpenTypeName
        {
            get
            {
                // 0 maps to the long label (开多). Every other value, not just 1, maps to the short
                // label (开空).
                if (_OpenType == 0)
                {
                    return BaseEntity.LocalizeString("开多");
                }
                return BaseEntity.LocalizeString("开空");
            }
        }

        private int _LeverageType;
        public int LeverageType
        {
            get { return _LeverageType; }
            set { _LeverageType = value; }
        }

        public string TimeTypeName
        {
            get
            {
                // EqualCoinName is matched exactly and case-sensitively as a period code: CW
                // current week, NW next week, CQ quarter, PC perpetual. Anything else, including
                // null or lowercase "cq", gives the unknown label.
                if (_EqualCoinName == "CW")
                {
                    return BaseEntity.LocalizeString("当周");
                }
                if (_EqualCoinName == "NW")
                {
                    return BaseEntity.LocalizeString("次周");
                }
                if (_EqualCoinName == "CQ")
                {
                    return BaseEntity.LocalizeString("季度");
                }
                if (_EqualCoinName == "PC")
                {
                    return BaseEntity.LocalizeString("永续");
                }
                return BaseEntity.LocalizeString("未知");
            }
        }

        public string CoinDisplayName
        {
            get
            {
                // Joins period, direction, leverage, coin and ApiName with '|' and '@'. For
                // example, period CQ, open type 0, leverage 20 and coin BTC give
                // "<quarter>|<long>|X20|BTC@" followed by ApiName, with the labels localized.
                return TimeTypeName + "|" + OpenTypeName + "|X" + _LeverageType.ToString()+"|" + _CoinsName+"@" +ApiName;
            }
        }
        public string CoinDisplayNameSimple
        {
            get
            {
                // This is the short form, without the period and direction labels. For example,
                // leverage 5 and coin ETH give "X5|ETH@" plus ApiName.
                return "X" + _LeverageType.ToString() + "|" + _CoinsName + "@" + ApiName;
            }
        }

        private int _OpenTimeLimit;
        public int OpenTimeLimit
        {
            get { return _OpenTimeLimit; }
            set { _OpenTimeLimit = value; }
        }

        private decimal _OpenPercentLimit;
        public decimal OpenPercentLimit
        {
            get { return _OpenPercentLimit; }
            set { _OpenPercentLimit = value; }
        }

        private decimal _OpenPercentBack;
        public decimal OpenPercentBack
        {
            get { return _OpenPercentBack; }
            set { _OpenPercentBack = value; }
        }

        private decimal _ClosePercentLimit;
        public decimal ClosePercentLimit
        {
            get { return _ClosePercentLimit; }
            set { _ClosePercentLimit = value; }
        }
        private decimal _ClosePercentBack;
        public decimal ClosePercentBack
        {
            get { return _ClosePercentBack; }
            set { _ClosePercentBack = value; }
        }

        private decimal _OpenAmt;
        public decimal OpenAmt
        {
            get { return _OpenAmt; }
            set { _OpenAmt = value; }
        }

        private string _OpenAmtLimit;
        public string OpenAmtLimit
        {
            get { return _OpenAmtLimit; }
            set { _OpenAmtLimit = value; }
        }

        private decimal _PositionPrice;
        public decimal PositionPrice
        {
            get { return _PositionPrice; }
            set { _PositionPrice = value; }
        }
        public string PositionPriceName
        {
            get
            {
                // Status 0 shows "--" and status 1 shows the pending-open label. Any other status,
                // including unknown codes, prints the price with up to 12 decimals and no trailing
                // zeros, so 12.50 becomes "12.5".
                if (_Status == 0)
                {
                    return "--";
                }
                else if (_Status == 1)
                {
                    return BaseEntity.LocalizeString("待开仓");
                }
                return _PositionPrice.ToString("0.############");
            }
        }

        private DateTime _PositionTime;
        public DateTime PositionTime
        {
            get { return _PositionTime; }
            set { _PositionTime = value; }
        }
        public string PositionTimeName
        {
            get
            {
                // Uses the same Status branching as PositionPriceName. The time itself uses
                // DateTime.ToString(), so it follows the current culture's default format.
                if (_Status == 0)
                {
                    return "--";
                }
                else if (_Status == 1)
                {
                    return BaseEntity.LocalizeString("待开仓");
                }
                return _PositionTime.ToString();
            }
        }

        private decimal _MaxReinforceAmount;
        public decimal MaxReinforceAmount
        {
            get { return _MaxReinforceAmount; }
            set { _MaxReinforceAmount = value; }
        }

        private decimal _ProfitsAmt;
        public decimal ProfitsAmt
        {
            get { return _ProfitsAmt; }
            set { _ProfitsAmt = value; }
        }

        private decimal _InvestAmt;
        public decimal InvestAmt
        {
            get { return _InvestAmt; }
            set { _InvestAmt = value; }
        }

        private decimal _CoinsAmt;
        public decimal CoinsAmt
        {
            get { return _CoinsAmt; }
            set { _CoinsAmt = value; }
        }

        /// <summary>
        /// 仓位详情
        /// </summary>
        public string PositionDetails
        {
            get
            {
                // Shows invested amount / maximum reinforce amount / reinforce count. For example,
                // 50, 200.00 and 2 give "50/200/No.2".
                return _InvestAmt.ToString("0.############") + "/" + _MaxReinforceAmount.ToString("0.############") + "/No." + _HasReinforceTimes;
            }
        }

        private decimal _CurrentPrice;
        public decimal CurrentPrice
        {
            get { return _CurrentPrice; }
            set { _CurrentPrice = value; }
        }
        /// <summary>
        /// 百分比盈利值
        /// </summary>
        public decimal PreProfitsPercent
        {
            get
            {
                // Guards the division by PositionPrice and the leverage factor, returning 0
                // whatever the Status when either is zero or negative.
                if (_PositionPrice <= decimal.Zero || _LeverageType <= 0)
                {
                    return decimal.Zero;
                }
                // Only Status 3 (awaiting close) yields a figure; every other status reads 0.
                if (_Status == 3)
                {
                    if (_OpenType == 0)//开多
                    {
                        // For a long position: the price change over the entry price, times
                        // leverage, times 100, truncated to 2 decimals. For example, entry 100,
                        // current 110 and leverage 10 give 100.00. Entry 100, current 99.9995 and
                        // leverage 10 give -0.005, which floors to -0.01.
                        return BaseEntity.RoundDecimalDrop((_CurrentPrice - _PositionPrice) / _PositionPrice * _LeverageType * 100, 2);
                    }
                    else
                    {
                        // For a short position the sign flips, so entry 100, current 110 and
                        // leverage 10 give -100.00.
                        return BaseEntity.RoundDecimalDrop((_PositionPrice - _CurrentPrice) / _PositionPrice * _LeverageType * 100, 2);
                    }
                }
                return decimal.Zero;
            }
        }
        /// <summary>
        /// 盈利金额
        /// </summary>
        public decimal PreProfitsAmt
        {
            get
            {
                // Adds a positive InvestAmt to the guards of PreProfitsPercent, so a zero or
                // negative investment reads 0.
                if (_PositionPrice <= decimal.Zero || _LeverageType <= 0 || _InvestAmt <= decimal.Zero)
                {
                    return decimal.Zero;
                }
                if (_Status == 3)
                {
                    // Uses the already truncated PreProfitsPercent, divides the leverage back out,
                    // then truncates to 8 decimals. For example, InvestAmt 50, percent 100.00 and
                    // leverage 10 give 50 × 1 / 10 = 5.
                    return BaseEntity.RoundDecimalDrop(_InvestAmt * (this.PreProfitsPercent / 100) / _LeverageType, 8);
                }
                return decimal.Zero;
            }
        }

        private DateTime _CurrentPriceTime;
        public DateTime CurrentPriceTime
        {
            get { return _CurrentPriceTime; }
            set { _CurrentPriceTime = value; }
        }

        private decimal _CheckPointPrice;
        public decimal CheckPointPrice
        {
            get { return _CheckPointPrice; }
            set { _CheckPointPrice = value; }
        }

        private DateTime _CheckPointTime;
        public DateTime CheckPointTime
        {
            get { return _CheckPointTime; }
            set { _CheckPointTime = value; }
        }

        private decimal _DropPercent;
        public decimal DropPercent
        {
            get { return _DropPercent; }
            set { _DropPercent = value; }
        }

        private string _CurrentRecordGID;
        public string CurrentRecordGID
        {
            get { return _CurrentRecordGID; }
            set { _CurrentRecordGID = value; }
        }

        private int _LoopStop;
        public int LoopStop
        {
            get { return _LoopStop; }
            set { _LoopStop = value; }
        }
        public string LoopStopName
        {
            get
            {
                // 0 gives the endless-loop label; any other value gives the stop-after-loop label.
                if (_LoopStop == 0)
                {
                    return BaseEntity.LocalizeString("无限循环");//无限循环
                }
                return BaseEntity.LocalizeString("循环后停止");
            }
        }



        private decimal _ReinforceRate;
        public decimal ReinforceRate
        {
            get { return _ReinforceRate; }
            set { _ReinforceRate = value; }
        }

        private decimal _ReinforcePercent;
        public decimal ReinforcePercent
        {
            get { return _ReinforcePercent; }
            set { _ReinforcePercent = value; }
        }

        private decimal _ReinforcePercentBack;
        public decimal ReinforcePercentBack
        {
            get { return _ReinforcePercentBack; }
            set { _ReinforcePercentBack = value; }
        }

        private int _ReinforceType;
        public int ReinforceType
        {
            get { return _ReinforceType; }
            set { _ReinforceType = value; }
        }

        private int _ReinforceFeeType;
        public int ReinforceFeeType
        {
            get { return _ReinforceFeeType; }
            set { _ReinforceFeeType = value; }
        }

        /// <summary>
        /// 逐级补仓的全部配置比率按照JSON串存储保存后形成
        /// </summary>
        private string _ReinforceConfigJson = "";
        /// <summary>
        /// 逐级补仓的全部配置比率按照JSON串存储保存后形成
        /// </summary>
        public string ReinforceConfigJson
        {
            // Must not be set to null, because ReinforceConfig calls Split on it. The initial
            // empty string makes ReinforceConfig return an empty array.
            get { return _ReinforceConfigJson; }
            set { _ReinforceConfigJson = value; }
        }

        /// <summary>
        /// 格式化后的逐级补仓数组，按照每一级补仓返回
        /// </summary>
        public CoinReinforceInfo[] ReinforceConfig
        {
            get
            {
                // Splits entries on commas and fields on colons. For example,
                // "0:1.5:2:0.5,1:2:3:0.6:5:1:0.2" gives two levels, and the second has DropMax 5,
                // DropMin 1 and DropBack 0.2.
                string[] reinforceArr = this._ReinforceConfigJson.Split(',');
                System.Collections.ArrayList al = new System.Collections.ArrayList();
                for (int i = 0; i < reinforceArr.Length; i++)
                {
                    // Blank or whitespace-only entries, such as the one left by a trailing comma,
                    // are skipped.
                    if (reinforceArr[i].Trim() == "")
                    {
                        continue;
                    }
                    string[] ratePercentArr = reinforceArr[i].Split(':');
                    // Entries with fewer than four fields are dropped without error. A non-numeric
                    // field makes Convert throw FormatException, and decimals are parsed with the
                    // current culture.
                    if (ratePercentArr.Length >= 4)
                    {
                        CoinReinforceInfo kInfo = new CoinReinforceInfo();
                        kInfo.ReinforceFeeType = Convert.ToInt32(ratePercentArr[0]);
                        kInfo.ReinforceRate = Convert.ToDecimal(ratePercentArr[1]);
                        // A stored percent of 0 or below reads back as 0.01 through
                        // CoinReinforceInfo's getter.
                        kInfo.ReinforcePercent = Convert.ToDecimal(ratePercentArr[2]);
                        kInfo.ReinforcePercentBack = Convert.ToDecimal(ratePercentArr[3]);
                        // Drop values are read only when all three are present. Five or six fields
                        // leave them at 0, and fields past the seventh are ignored.
                        if (ratePercentArr.Length >= 7)
                        {
                            kInfo.DropMax = Convert.ToDecimal(ratePercentArr[4]);
                            kInfo.DropMin = Convert.ToDecimal(ratePercentArr[5]);
                            kInfo.DropBack = Convert.ToDecimal(ratePercentArr[6]);
                        }
                        al.Add(kInfo);
                    }
                }
                // Levels keep their order in the string, so index 0 is the first entry that
                // parsed.
                return (CoinReinforceInfo[])al.ToArray(typeof(CoinReinforceInfo));
            }
        }

        private decimal _AmendPercentBack;
        public decimal AmendPercentBack
        {
            get { return _AmendPercentBack; }
            set { _AmendPercentBack = value; }
        }

        private decimal _LastChange;
        public decimal LastChange
        {
            get { return _LastChange; }
            set { _LastChange = value; }
        }
        
        private int _CancelExpireLen;
        public int CancelExpireLen
        {
            get {
                // A zero or negative value reads as 10, so an unset field acts as 10.
                if (_CancelExpireLen <= 0)
                {
                    return 10;
                }
                return _CancelExpireLen; 
            }
            set { _CancelExpireLen = value; }
        }

        private int _Status;
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        public string StatusName
        {
            get
            {
                // Status codes run 0 not started, 1 awaiting open, 2 open awaiting confirmation, 3
                // awaiting close and 4 close awaiting confirmation; other codes show the unknown
                // label. PositionPriceName, PositionTimeName and both profit properties branch on
                // these same codes.
                if (_Status == 0) //未开始
                {
                    return BaseEntity.LocalizeString("未开始");
                }
                else if (_Status == 1)
                {
                    return BaseEntity.LocalizeString("待开仓");
                }
                else if (_Status == 2)
                {
                    return BaseEntity.LocalizeString("开仓待确认");
                }
                else if (_Status == 3)
                {
                    return BaseEntity.LocalizeString("待平仓");
                }
                else if (_Status == 4)
                {
                    return BaseEntity.LocalizeString("平仓待确认");
                }
                return BaseEntity.LocalizeString("未知状态");
            }
        }

        private string _LastMessage;
        public string LastMessage
        {
            get { return _LastMessage; }
            set { _LastMessage = value; }
        }

        private string _InstrumentID;
        /// <summary>
        /// 在交易所所对应的交易合约ID
        /// </summary>
        public string InstrumentID
        {
            get { return _InstrumentID; }
            set { _InstrumentID = value; }
        }

        private int _HasReinforceTimes;
        /// <summary>
        /// 已经补仓的次数
        /// </summary>
        public int HasReinforceTimes
        {
            get { return _HasReinforceTimes; }
            set { _HasReinforceTimes = value; }
        }
        
        /// <summary>
        /// K线模式下的开仓状态判断
        /// </summary>
        private int _KlineType;
        public int KlineType
        {
            get { return _KlineType; }
            set { _KlineType = value; }
        }

        private int _StopOpen;
        public int StopOpen
        {
            get { return _StopOpen; }
            set { _StopOpen = value; }
        }

        private decimal _DropAmt;
        public decimal DropAmt
        {
            get { return _DropAmt; }
            set { _DropAmt = value; }
        }

        private int _OpenDirect;
        /// <summary>
        /// 开仓方向的设置，BOTH,LONG,SHORT
        /// </summary>
        public int OpenDirect
        {
            get { return _OpenDirect; }
            set { _OpenDirect = value; }
        }

        private int _EnablePreOpen;
        /// <summary>
        /// 是否开启开仓预挂单，0为不允许，1表示允许
        /// </summary>
        public int EnablePreOpen
        {
            get { return _EnablePreOpen; }
            set { _EnablePreOpen = value; }
        }

        private decimal _PreOpenPriceDiff;
        /// <summary>
        /// 开仓预挂单，与系统检测到的最新价格的差距
        /// </summary>
        public decimal PreOpenPriceDiff
        {
            get { return _PreOpenPriceDiff; }
            set { _PreOpenPriceDiff = value; }
        }

        private int _EnablePreClose;
        /// <summary>
        /// 是否启用平仓预挂单，0为不允许开启平仓预挂单，1为允许开启
        /// </summary>
        public int EnablePreClose
        {
            get { return _EnablePreClose; }
            set { _EnablePreClose = value; }
        }

        private decimal _PreClosePriceDiff;
        /// <summary>
        /// 预备单检验价格的差距值
        /// </summary>
        public decimal PreClosePriceDiff
        {
            get { return _PreClosePriceDiff; }
            set { _PreClosePriceDiff = value; }
        }

        private string _PreOpenData;
        /// <summary>
        /// 格式为[本预挂单价格,预挂单张数,预挂单ID,是否已经吃单]
        /// </summary>
        public string PreOpenData
        {
            get { return _PreOpenData; }
            set { _PreOpenData = value; }
        }
        public ContractPreOrderInfo PreOpenInfo
        {
            get
            {
                // A new object is built on each read, so changes made to it are not written back
                // to PreOpenData.
                ContractPreOrderInfo info = new ContractPreOrderInfo();
                // Null, empty or under-three-character data sets OrderID to an empty string and
                // leaves the other fields as a new ContractPreOrderInfo has them.
                if (_PreOpenData == null || _PreOpenData == "" || _PreOpenData.Length<3)
                {
                    info.OrderID = "";
                    return info;
                }
                string[] arr = this._PreOpenData.Split(',');
                // Needs at least four comma-separated parts: fewer also give an empty OrderID, and
                // extra parts are ignored. The ticket and type fields go through Convert.ToInt32,
                // so a value like "2.5" throws.
                if (arr.Length >= 4)
                {
                    info.OrderPrice = Convert.ToDecimal(arr[0]);
                    info.TicketAmt =Convert.ToInt32(arr[1]);
                    info.OrderID = arr[2];
                    info.OrderType = Convert.ToInt32(arr[3]);
                }
                else
                {
                    info.OrderID = "";
                }
                return info;
            }
        }
        private string _PreCloseData;
        /// <summary>
        /// 本次循环的开启平仓预备单的订单号
        /// </summary>
        public string PreCloseData
        {
            get { return _PreCloseData; }
            set { _PreCloseData = value; }
        }

        private decimal _PreClosePositionAmt;
        /// <summary>
        /// 预平仓挂单的情况下，提前配置好的平仓数量
        /// </summary>
        public decimal PreClosePositionAmt
        {
            get { return _PreClosePositionAmt; }
            set { _PreClosePositionAmt = value; }
        }
        public ContractPreOrderInfo PreCloseInfo
        {
            get
            {
                // Applies the same parsing and empty-OrderID rules as PreOpenInfo to PreCloseData.
                // PreClosePositionAmt is not read from this string.
                ContractPreOrderInfo info = new ContractPreOrderInfo();
                if (_PreCloseData == null ||_PreCloseData=="" ||_PreCloseData.Length<3)
                {
                    info.OrderID = "";
                    return info;
                }
                string[] arr = this._PreCloseData.Split(',');
                if (arr.Length >= 4)
                {
                    info.OrderPrice = Convert.ToDecimal(arr[0]);
                    info.TicketAmt = Convert.ToInt32(arr[1]);
                    info.OrderID = arr[2];
                    info.OrderType = Convert.ToInt32(arr[3]);
                }
                else
                {
                    info.OrderID = "";
                }
                return info;
            }
        }

        private int _EnableTimeForbidden;
        /// <summary>
        /// 是否启用时段控制
        /// </summary>
        public int EnableTimeForbidden
        {
            get { return _EnableTimeForbidden; }
            set { _EnableTimeForbidden = value; }
        }

        private DateTime _ForbiddenStartTime;
        /// <summary>
        /// 开始禁止的时间点
        /// </summary>
        public DateTime ForbiddenStartTime
        {
            get { return _ForbiddenStartTime; }
            set { _ForbiddenStartTime = value; }
        }

        private DateTime _ForbiddenEndTime;
        public DateTime ForbiddenEndTime
        {
            get { return _ForbiddenEndTime; }
            set { _ForbiddenEndTime = value; }
        }

        private int _OrignLeverageType;
        /// <summary>
        /// 初始化的时候的最大杠杆倍数
        /// </summary>
        public int OrignLeverageType
        {
            get { return _OrignLeverageType; }
            set { _OrignLeverageType = value; }
        }

        private decimal _ChangeLeverageLoss;
        /// <summary>
        /// 亏损多次则开启自动降杠杆功能
        /// </summary>
        public decimal ChangeLeverageLoss
        {
            get { return _ChangeLeverageLoss; }
            set { _ChangeLeverageLoss = value; }
        }

        private int _StopLoopAfterLoss;
        /// <summary>
        /// 策略的止损开关，1=开启止损功能，循环必须重来，0=不开启止损功能
        /// </summary>
        public int StopLoopAfterLoss
        {
            get { return _StopLoopAfterLoss; }
            set { _StopLoopAfterLoss = value; }
        }

        private int _DynamicTimeEnable;
        /// <summary>
        /// 是否允许对当前交易对实施动态的规则计算，DynamicTimeEnable
        /// </summary>
        public int DynamicTimeEnable
        {
            get { return _DynamicTimeEnable; }
            set { _DynamicTimeEnable = value; }
        }

        private string _PloyID;
        /// <summary>
        /// 策略的ID标识
        /// </summary>
        public string PloyID
        {
            get { return _PloyID; }
            set { _PloyID = value; }
        }
        /// <summary>
        /// 查看当前的交易对是否是跟随某个交易策略，如果有的话，显示跟随策略的信息
        /// </summary>
        public string PloyFollowDesc
        {
            get {
                // Null or empty PloyID gives an empty string. Otherwise the ID is prefixed, so
                // "12" becomes "No.12".
                if (_PloyID == null || _PloyID=="")
                {
                    return "";
                }
                return "No."+ _PloyID; 
            }
        }

        private decimal _MaxLossProfitsPercent;
        /// <summary>
        /// 按照盈利百分比设置的最大的亏损值
        /// </summary>
        public decimal MaxLossProfitsPercent
        {
            get { return _MaxLossProfitsPercent; }
            set { _MaxLossProfitsPercent = value; }
        }

        private decimal _MinLossProfitsPercent;
        /// <summary>
        /// 按照盈利百分比设置的最小亏损值
        /// </summary>
        public decimal MinLossProfitsPercent
        {
            get { return _MinLossProfitsPercent; }
            set { _MinLossProfitsPercent = value; }
        }

        private DateTime _CreateTime;
        public DateTime CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
    }
}
