/*
 * Holds one trend-trading rule for a coin pair. It has the same account, price, position, top-up
 * and order-timeout fields as the trading rule, plus a K-line type, an amount percentage and a
 * required maximum profit percentage. Stored values sit behind plain get/set properties, and the
 * remaining properties compute labels and figures from those fields on each read. Status again
 * runs from 0 to 6 and drives StatusName, BuyTimeName, BuyPriceName and PreProfitsAmt, so those
 * four switches must stay in step. ReinforceConfig turns the stored top-up text into a
 * CoinReinforceInfo array each time it is read.
 */
using System;

namespace Entity
{
    public class CoinsTrendInfo
    {
        private long _ID;
        private string _ApiCode;
        private string _ApiName;
        private long _AccountID;
        private string _AccountName;
        private string _CoinsName;
        private string _EqualCoinName;
        private decimal _BuyAmt;
        private decimal _BuyPercentLimit;
        private int _BuyTimeLimit;
        private decimal _AmtPercent;
        private decimal _SellPercentLimit;
        private decimal _MaxProfitPercentRequired;
        private decimal _ReinforceRate;
        private int _ReinforceFeeType;
        private decimal _ReinforcePercent;
        private decimal _ReinforcePercentBack;
        private decimal _LastChange;
        private int _ReinforceTimes;
        private int _HasReinforceTimes;
        private decimal _BuyPrice;
        private DateTime _BuyTime;
        private decimal _ProfitsAmt;
        private decimal _InvestAmt;
        private decimal _CoinsAmt;
        private decimal _CurrentPrice;
        private DateTime _CurrentPriceTime;
        private int _Status;
        private string _CurrentRecordGID;
        private decimal _DropPercent;
        private string _LastMessage;
        private int _DepthType;
        private decimal _CheckAmt;
        private int _KlineType;
        private int _ReinforceType;
        private int _ReinforceSale;
        private int _CancelExpireLen;
        private int _CancelPartialType;
        private DateTime _CreateTime;
        #region Propertys
        public long ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string ApiCode
        {
            get { return _ApiCode; }
            set { _ApiCode = value; }
        }
        public string ApiName
        {
            get { return _ApiName; }
            set { _ApiName = value; }
        }
        public long AccountID
        {
            get { return _AccountID; }
            set { _AccountID = value; }
        }
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }
        public string CoinsName
        {
            get { return _CoinsName; }
            set { _CoinsName = value; }
        }
        public string EqualCoinName
        {
            get { return _EqualCoinName; }
            set { _EqualCoinName = value; }
        }
        /// <summary>
        /// Joins the two coin names with a slash on each read, e.g. "ABC" and "XYZ" give "ABC/XYZ";
        /// a null name contributes nothing.
        /// </summary>
        public string Symbol
        {
            get
            {
                return _CoinsName + "/" + _EqualCoinName;
            }
        }
        public decimal BuyAmt
        {
            get { return _BuyAmt; }
            set { _BuyAmt = value; }
        }
        public decimal BuyPercentLimit
        {
            get { return _BuyPercentLimit; }
            set { _BuyPercentLimit = value; }
        }
        public int BuyTimeLimit
        {
            get { return _BuyTimeLimit; }
            set { _BuyTimeLimit = value; }
        }
        public decimal AmtPercent
        {
                get { return _AmtPercent; }
            set { _AmtPercent = value; }
        }
        public decimal SellPercentLimit
        {
            get { return _SellPercentLimit; }
            set { _SellPercentLimit = value; }
        }
        public decimal MaxProfitPercentRequired
        {
            get { return _MaxProfitPercentRequired; }
            set { _MaxProfitPercentRequired = value; }
        }
        /// <summary>
        /// 补仓比率
        /// </summary>
        public decimal ReinforceRate
        {
            get { return _ReinforceRate; }
            set { _ReinforceRate = value; }
        }
        /// <summary>
        /// 补仓费用类型
        /// </summary>
        public int ReinforceFeeType
        {
            get { return _ReinforceFeeType; }
            set { _ReinforceFeeType = value; }
        }
        /// <summary>
        /// 补仓涨跌比率
        /// </summary>
        public decimal ReinforcePercent
        {
            get { return _ReinforcePercent; }
            set { _ReinforcePercent = value; }
        }
        /// <summary>
        /// 补仓涨跌比率返回
        /// </summary>
        public decimal ReinforcePercentBack
        {
            get { return _ReinforcePercentBack; }
            set { _ReinforcePercentBack = value; }
        }
        /// <summary>
        /// 上一次买入后的涨跌，如果又设置了补仓涨跌比率
        /// </summary>
        public decimal LastChange
        {
            get { return _LastChange; }
            set { _LastChange = value; }
        }
        /// <summary>
        /// 补仓次数
        /// </summary>
        public int ReinforceTimes
        {
            get { return _ReinforceTimes; }
            set { _ReinforceTimes = value; }
        }
        /// <summary>
        /// 已补仓次数
        /// </summary>
        public int HasReinforceTimes
        {
            get { return _HasReinforceTimes; }
            set { _HasReinforceTimes = value; }
        }
        /// <summary>
        /// 补仓次数名称
        /// </summary>
        public string ReinforceTimesName
        {
            get
            {
                return _HasReinforceTimes.ToString() + "/" + _ReinforceTimes.ToString();
            }
        }
        public decimal BuyPrice
        {
            get { return _BuyPrice; }
            set { _BuyPrice = value; }
        }
        public DateTime BuyTime
        {
            get { return _BuyTime; }
            set { _BuyTime = value; }
        }
        /// <summary>
        /// Statuses 2 through 6 show BuyTime in the current culture's default format; status 0 and
        /// unknown codes show "--", and status 1 shows the awaiting-buy label.
        /// </summary>
        public string BuyTimeName
        {
            get
            {
                if (_Status == 0)//未开始
                {
                    return "--";
                }
                else if (_Status == 1)//待机买入
                {
                    return BaseEntity.LocalizeString("待机买入");
                }
                else if (_Status == 2)//已买入待确认
                {
                    return _BuyTime.ToString();
                }
                else if (_Status == 3)//待卖出
                {
                    return _BuyTime.ToString();
                }
                else if (_Status == 4)//已卖出待确认
                {
                    return _BuyTime.ToString();
                }
                else if (_Status == 5)//交易完成
                {
                    return _BuyTime.ToString();
                }
                else if (_Status == 6)//交易取消
                {
                    return _BuyTime.ToString();
                }
                else
                {
                    return "--";
                }
            }
        }
        /// <summary>
        /// Shows the price only for statuses 2 to 4. Plain decimal ToString keeps the stored scale,
        /// so 0.50 shows as "0.50" and is not trimmed as in the trading rule's twelve-place format.
        /// </summary>
        public string BuyPriceName
        {
            get
            {
                if (_Status == 0)//未开始
                {
                    return "--";
                }
                else if (_Status == 1)//待机买入
                {
                    return BaseEntity.LocalizeString("待机买入");
                }
                else if (_Status == 2)//已买入待确认
                {
                    return _BuyPrice.ToString();
                }
                else if (_Status == 3)//待卖出
                {
                    return _BuyPrice.ToString();
                }
                else if (_Status == 4)//已卖出待确认
                {
                    return _BuyPrice.ToString();
                }
                else
                {
                    return "--";
                }
            }
        }
        public decimal ProfitsAmt
        {
            get { return _ProfitsAmt; }
            set { _ProfitsAmt = value; }
        }
        public decimal InvestAmt
        {
            get { return _InvestAmt; }
            set { _InvestAmt = value; }
        }
        public decimal CoinsAmt
        {
            get { return _CoinsAmt; }
            set { _CoinsAmt = value; }
        }
        /// <summary>
        /// 当前价格
        /// </summary>
        public decimal CurrentPrice
        {
            get { return _CurrentPrice; }
            set { _CurrentPrice = value; }
        }
        /// <summary>
        /// 当前价格时间
        /// </summary>
        public DateTime CurrentPriceTime
        {
            get { return _CurrentPriceTime; }
            set { _CurrentPriceTime = value; }
        }
        /// <summary>
        /// Nonzero only in status 3, computed as (CurrentPrice - BuyPrice) times CoinsAmt; e.g.
        /// price 8, buy price 10 and 3 coins give 24 - 30 = -6, so a loss shows as a negative
        /// number.
        /// </summary>
        public decimal PreProfitsAmt
        {
            get
            {
                if (_Status == 3)
                {
                    return _CurrentPrice * _CoinsAmt - _BuyPrice * _CoinsAmt;
                }
                return 0;
            }
        }
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        /// <summary>
        /// Same codes as the trading rule, from 0 (not started) to 6 (cancelled); any other value
        /// maps to the unknown-status label.
        /// </summary>
        public string StatusName
        {
            get
            {
                if (_Status == 0)
                {
                    return BaseEntity.LocalizeString("未开始");
                }
                else if (_Status == 1)
                {
                    return BaseEntity.LocalizeString("待买入");
                }
                else if (_Status == 2)
                {
                    return BaseEntity.LocalizeString("已买入待确认");
                }
                else if (_Status == 3)
                {
                    return BaseEntity.LocalizeString("待卖出");
                }
                else if (_Status == 4)
                {
                    return BaseEntity.LocalizeString("已卖出待确认");
                }
                else if (_Status == 5)
                {
                    return BaseEntity.LocalizeString("交易完成");
                }
                else if (_Status == 6)
                {
                    return BaseEntity.LocalizeString("交易撤消");
                }
                else
                {
                    return BaseEntity.LocalizeString("未知状态");
                }
            }
        }
        public string CurrentRecordGID
        {
            get { return _CurrentRecordGID; }
            set { _CurrentRecordGID = value; }
        }
        public decimal DropPercent
        {
            get { return _DropPercent; }
            set { _DropPercent = value; }
        }
        public string LastMessage
        {
            get
            {
                return _LastMessage;
            }
            set
            {
                _LastMessage = value;
            }
        }
        /// <summary>
        /// 当前补仓配置字符串
        /// </summary>
        public string ReinforceConfigJson
        {
            get { return _ReinforceConfigJson; }
            set { _ReinforceConfigJson = value; }
        }
        /// <summary>
        /// 当前补仓配置
        /// </summary>
        public CoinReinforceInfo[] ReinforceConfig
        {
            get
            {
                string[] items = _ReinforceConfigJson.Split(',');
                System.Collections.ArrayList configlist = new System.Collections.ArrayList();
                for (int i = 0; i < items.Length; i++)
                {
                    // Blank items, e.g. from an empty string or a trailing comma, are skipped
                    // before splitting.
                    if (items[i].Trim() != "")
                    {
                        string[] vals = items[i].Split(':');
                        // Short items are dropped and extra fields ignored; e.g. "1:2:3:0.5,0:1"
                        // yields one entry, since the second item has only two fields.
                        if (vals.Length >= 4)
                        {
                            CoinReinforceInfo config = new CoinReinforceInfo();
                            // A non-numeric field makes Convert throw, so a single bad item fails
                            // the whole read; numbers follow the current culture's decimal
                            // separator.
                            config.ReinforceFeeType = Convert.ToInt32(vals[0]);
                            config.ReinforceRate = Convert.ToDecimal(vals[1]);
                            config.ReinforcePercent = Convert.ToDecimal(vals[2]);
                            config.ReinforcePercentBack = Convert.ToDecimal(vals[3]);
                            configlist.Add(config);
                        }
                    }
                }
                // Empty when nothing qualified, never null.
                return (CoinReinforceInfo[])configlist.ToArray(typeof(CoinReinforceInfo));
            }
        }
        /// <summary>
        /// Although declared after the property that reads it, this initializer runs when the
        /// object is constructed, so ReinforceConfig on a new object returns an empty array.
        /// </summary>
        private string _ReinforceConfigJson="";
        /// <summary>
        /// 类型
        /// </summary>
        public int DepthType
        {
            get { return _DepthType; }
            set { _DepthType = value; }
        }
        /// <summary>
        /// 验证金额
        /// </summary>
        public decimal CheckAmt
        {
            get { return _CheckAmt; }
            set { _CheckAmt = value; }
        }
        /// <summary>
        /// K线类型
        /// </summary>
        public int KlineType
        {
            get { return _KlineType; }
            set { _KlineType = value; }
        }
        /// <summary>
        /// 补仓类型, 0 固定费用,1 获利比例
        /// </summary>
        public int ReinforceType
        {
            get { return _ReinforceType; }
            set { _ReinforceType = value; }
        }
        /// <summary>
        /// 高频后是否执行卖出 0卖出 1不卖出
        /// </summary>
        public int ReinforceSale
        {
            get { return _ReinforceSale; }
            set { _ReinforceSale = value; }
        }
        /// <summary>
        /// 订单取消超时秒数
        /// </summary>
        public int CancelExpireLen
        {
            get 
            {
                if (_CancelExpireLen <= 0)
                {
                    return 2;
                }
                return _CancelExpireLen; 
            }
            // The setter keeps the raw value, so the default of 2 applies only when the property
            // is read.
            set { _CancelExpireLen = value; }
        }
        /// <summary>
        /// 订单部分成交处理方式 0正常 1部分成交 2 对冲
        /// </summary>
        public int CancelPartialType
        {
            get { return _CancelPartialType; }
            set { _CancelPartialType = value; }
        }
        /// <summary>
        /// 交易货币详情
        /// </summary>
        public string MonetaryDetails
        {
            get
            {
                if (_CoinsAmt <= 0 || _BuyPrice <= 0)
                {
                    return BaseEntity.LocalizeString("待机买入");
                }
                else
                {
                    return BaseEntity.LocalizeString("数量:{0}/总额:{1}",  BaseEntity.RoundDecimal(_CoinsAmt, 4), BaseEntity.RoundDecimal(_CoinsAmt * _BuyPrice, 4));
                }
            }
        }
        /// <summary>
        /// 交易创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        #endregion
    }
}
