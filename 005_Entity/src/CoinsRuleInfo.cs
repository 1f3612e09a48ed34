/*
 * Holds one trading rule for a coin pair: account and exchange identifiers, buy and sell
 * thresholds, top-up (reinforce) settings, the current position and prices, and order-handling
 * options. Each stored value sits in a plain field behind a get/set property, and the remaining
 * properties are read-only values computed on every read from those fields. The integer Status is
 * a state code from 0 to 6. StatusName, BuyTimeName, BuyPriceName and PreProfitsAmt each switch on
 * it, so adding a state means updating all four. Display labels go through
 * BaseEntity.LocalizeString, with the Chinese text as the key and optional format arguments.
 */
using System;
using LocalizeUtils;

namespace Entity
{
    public class CoinsRuleInfo
    {
        private long _ID;
        private string _ApiCode;
        private string _ApiName;
        private int _RuleType;
        private long _AccountID;
        private string _AccountName;
        
        private string _CoinsName;
        private string _EqualCoinName;
        private int _BuyTimeLimit;
        private decimal _BuyPercentLimit;
        private decimal _SellPercentLimit;
        private decimal _ExceptPercent;
        private decimal _DropPercent;
        private decimal _BuyAmt;
        private int _ReinforceTimes;
        private int _HasReinforceTimes;
        private string _LastMessage;
        private decimal _ProfitsAmt;
        private decimal _InvestAmt;
        private decimal _CoinsAmt;
        private int _Status;
        private DateTime _BuyTime;
        private decimal _BuyPrice;
        private decimal _CurrentPrice;

        private decimal _EQCurrentPrice;
        private decimal _EQCheckPointPrice;
        private decimal _EnableEQPriceCheck;

        private DateTime _CurrentPriceTime;
        private decimal _CheckPointPrice;
        private DateTime _CheckPointTime;
        private int _PullTime;
        private int _PullUpRate;
        private int _PullAddBuyRate;
        private string _CurrentRecordGID;
        private int _LoopStop;
        /// <summary>
        /// Starts as an empty string, so reading ReinforceConfig before any value is set parses
        /// nothing and returns an empty array instead of splitting a null reference.
        /// </summary>
        private string _ReinforceConfigJson="";
        private int _DepthType;
        private decimal _CheckAmt;
        private decimal _ReinforceRate;
        private decimal _TurnPrice;
        private decimal _LastChange;
        private decimal _BuyPercentBack;
        private decimal _SellPercentBack;
        private decimal _ReinforcePercent;
        private decimal _ReinforcePercentBack;
        private int _ReinforceType;
        private int _ReinforceFeeType;
        private int _ReinforceSale;
        private int _CancelExpireLen;
        private int _CancelPartialType;
        private string _RuleTag;
        private int _PullStopLen;
        private int _PullType;
        private DateTime _PullStopTime;
        private decimal _AmendPercentBack;
        private int _CloseGridPosition;
        private int _CloseGridProfit;
        private string _PloyID;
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
        /// 0高频交易, 1常规买入, 2常规卖出
        public int RuleType
        {
            get { return _RuleType; }
            set { _RuleType = value; }
        }
        /// 0高频交易, 1常规买入, 2常规卖出
        public string RuleTypeName
        {
            get
            {
                if (_RuleType == 0)
                {
                    return BaseEntity.LocalizeString("高频交易");
                }
                else if (_RuleType == 1)
                {
                    return BaseEntity.LocalizeString("常规买入");
                }
                else if (_RuleType == 2)
                {
                    return BaseEntity.LocalizeString("常规卖出");
                }
                else
                {
                    return BaseEntity.LocalizeString("未知类型");
                }
            }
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
        /// Built on every read by joining the two coin names with a slash, e.g. CoinsName "ABC" and
        /// EqualCoinName "XYZ" give "ABC/XYZ"; a null name adds nothing, so a missing EqualCoinName
        /// gives "ABC/".
        /// </summary>
        public string Symbol
        {
            get 
            {
                return _CoinsName + "/" + _EqualCoinName;
            }
        }
        public int BuyTimeLimit
        {
            get { return _BuyTimeLimit; }
            set { _BuyTimeLimit = value; }
        }
        public decimal BuyPercentLimit
        {
            get { return _BuyPercentLimit; }
            set { _BuyPercentLimit = value; }
        }
        public decimal SellPercentLimit
        {
            get { return _SellPercentLimit; }
            set { _SellPercentLimit = value; }
        }
        public decimal ExceptPercent
        {
            get 
            {
                return 1000;
            }
            set { _ExceptPercent = value; }
        }
        public decimal DropPercent
        {
            get { return _DropPercent; }
            set { _DropPercent = value; }
        }
        public decimal BuyAmt
        {
            get { return _BuyAmt; }
            set { _BuyAmt = value; }
        }
        public int ReinforceTimes
        {
            get { return _ReinforceTimes; }
            set { _ReinforceTimes = value; }
        }
        public int HasReinforceTimes
        {
            get { return _HasReinforceTimes; }
            set { _HasReinforceTimes = value; }
        }
        /// <summary>
        /// Shows top-ups done over top-ups allowed, e.g. HasReinforceTimes 1 and ReinforceTimes 3
        /// give "1/3"; nothing here keeps the first number at or below the second.
        /// </summary>
        public string ReinforceTimesName
        {
            get
            {
                return _HasReinforceTimes.ToString() + "/" + _ReinforceTimes.ToString();
            }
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
        /// Estimated profit on the held coins, computed only while Status is 3 (awaiting sell) as
        /// CurrentPrice times CoinsAmt minus BuyPrice times CoinsAmt. For example price 10.5, buy
        /// price 10 and 2 coins give 21 - 20 = 1. A current price below the buy price gives a
        /// negative value, and every other status gives 0.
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
        /// Maps the state code to a label: 0 not started, 1 awaiting buy, 2 bought awaiting
        /// confirmation, 3 awaiting sell, 4 sold awaiting confirmation, 5 trade complete, 6 trade
        /// cancelled; any other value gets the unknown-status label.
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
        public DateTime BuyTime
        {
            get { return _BuyTime; }
            set { _BuyTime = value; }
        }
        /// <summary>
        /// Shows "--" for status 0 and unknown codes and the awaiting-buy label for status 1. For
        /// statuses 2 through 6 it shows BuyTime in the current culture's default format, so a
        /// finished or cancelled rule still shows when it bought.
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
        public decimal BuyPrice
        {
            get { return _BuyPrice; }
            set { _BuyPrice = value; }
        }
        /// <summary>
        /// Unlike BuyTimeName, this shows the price only for statuses 2 to 4; completed (5),
        /// cancelled (6) and unknown codes show "--". The "0.############" format drops trailing
        /// zeros and keeps up to twelve decimals, e.g. 0.25000 shows as "0.25".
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
                    return _BuyPrice.ToString("0.############");
                }
                else if (_Status == 3)//待卖出
                {
                    return _BuyPrice.ToString("0.############");
                }
                else if (_Status == 4)//已卖出待确认
                {
                    return _BuyPrice.ToString("0.############");
                }
                else
                {
                    return "--";
                }
            }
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
        /// 当前国际站价格
        /// </summary>
        public decimal EQCurrentPrice
        {
            get { return _EQCurrentPrice; }
            set { _EQCurrentPrice = value; }
        }
        /// <summary>
        /// 国际站检测价
        /// </summary>
        public decimal EQCheckPointPrice
        {
            get { return _EQCheckPointPrice; }
            set { _EQCheckPointPrice = value; }
        }
        /// <summary>
        /// 国际站价格检测允许比
        /// </summary>
        public decimal EnableEQPriceCheck
        {
            get { return _EnableEQPriceCheck; }
            set { _EnableEQPriceCheck = value; }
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
        /// 检测点价格
        /// </summary>
        public decimal CheckPointPrice
        {
            get { return _CheckPointPrice; }
            set { _CheckPointPrice = value; }
        }
        /// <summary>
        /// 检测点时间
        /// </summary>
        public DateTime CheckPointTime
        {
            get { return _CheckPointTime; }
            set { _CheckPointTime = value; }
        }
        /// <summary>
        /// 多少分钟内
        /// </summary>
        public int PullTime
        {
            get { return _PullTime; }
            set { _PullTime = value; }
        }
        /// <summary>
        /// 涨了多少百分比
        /// </summary>
        public int PullUpRate
        {
            get { return _PullUpRate; }
            set { _PullUpRate = value; }
        }
        /// <summary>
        /// 买价乘于多少倍
        /// </summary>
        public int PullAddBuyRate
        {
            get { return _PullAddBuyRate; }
            set { _PullAddBuyRate = value; }
        }
        /// <summary>
        /// (暂时不是入库字段)多少分钟内, 涨 多少 %, 买价X 乘于几
        /// </summary>
        public string PullDesc
        {
            get
            {
                if (_PullTime > 0 && _PullUpRate > 0 && _PullAddBuyRate > 0)
                {
                    return BaseEntity.LocalizeString("{0}分钟内发生涨{1}%时，买入跌幅X{2}倍", _PullTime, _PullUpRate, _PullAddBuyRate);
                }
                else
                {
                    return BaseEntity.LocalizeString("未设置");
                }
            }
        }
        /// <summary>
        /// 当前买入的交易记录
        /// </summary>
        public string CurrentRecordGID
        {
            get { return _CurrentRecordGID; }
            set { _CurrentRecordGID = value; }
        }
        /// <summary>
        /// 是否终止循环
        /// </summary>
        public int LoopStop
        {
            get { return _LoopStop; }
            set { _LoopStop = value; }
        }
        /// <summary>
        /// Only 0 reads as endless looping; every other value, not just 1, shows the
        /// stop-after-loop label.
        /// </summary>
        public string LoopStopName
        {
            get
            {
                if (_LoopStop == 0)
                {
                    return BaseEntity.LocalizeString("无限循环");
                }
                else
                {
                    return BaseEntity.LocalizeString("循环后停止");
                }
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
                // Blank items, such as those left by a trailing comma or an empty string, are
                // skipped before splitting.
                string[] items = _ReinforceConfigJson.Split(',');
                System.Collections.ArrayList configlist = new System.Collections.ArrayList();
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i].Trim() != "")
                    {
                        string[] vals = items[i].Split(':');
                        // Items with fewer than four fields are dropped silently, and fields past
                        // the fourth are ignored. For example, "0:1.5:2:0.5,1:2" yields one entry
                        // with fee type 0, rate 1.5, percent 2 and percent back 0.5.
                        if (vals.Length >= 4)
                        {
                            CoinReinforceInfo config = new CoinReinforceInfo();
                            // The Convert calls read numbers in the current culture and throw on
                            // text that is not a number, so one malformed field makes the whole
                            // property read fail instead of skipping that item.
                            config.ReinforceFeeType = Convert.ToInt32(vals[0]);
                            config.ReinforceRate = Convert.ToDecimal(vals[1]);
                            config.ReinforcePercent = Convert.ToDecimal(vals[2]);
                            config.ReinforcePercentBack = Convert.ToDecimal(vals[3]);
                            configlist.Add(config);
                        }
                    }
                }
                // ArrayList.ToArray with the element type builds a typed array; when no item
                // qualifies it is empty, never null.
                return (CoinReinforceInfo[])configlist.ToArray(typeof(CoinReinforceInfo));
            }
        }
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
        /// 补仓阈值
        /// </summary>
        public decimal ReinforceRate
        {
            get { return _ReinforceRate; }
            set { _ReinforceRate = value; }
        }
        /// <summary>
        /// 掉头检测点价格
        /// </summary>
        public decimal TurnPrice
        {
            get { return _TurnPrice; }
            set { _TurnPrice = value; }
        }
        /// <summary>
        /// 上次补仓后的涨跌
        /// </summary>
        public decimal LastChange
        {
            get { return _LastChange; }
            set { _LastChange = value; }
        }
        /// <summary>
        /// 买入百分比返回
        /// </summary>
        public decimal BuyPercentBack
        {
            get { return _BuyPercentBack; }
            set { _BuyPercentBack = value; }
        }
        /// <summary>
        /// 卖出百分比返回
        /// </summary>
        public decimal SellPercentBack
        {
            get { return _SellPercentBack; }
            set { _SellPercentBack = value; }
        }
        /// <summary>
        /// 补仓比例
        /// </summary>
        public decimal ReinforcePercent
        {
            get { return _ReinforcePercent; }
            set { _ReinforcePercent = value; }
        }
        /// <summary>
        /// 补仓比例返回
        /// </summary>
        public decimal ReinforcePercentBack
        {
            get { return _ReinforcePercentBack; }
            set { _ReinforcePercentBack = value; }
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
        /// 补仓费用类型, 0 计算收入,1 记入成本
        /// </summary>
        public int ReinforceFeeType
        {
            get { return _ReinforceFeeType; }
            set { _ReinforceFeeType = value; }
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
        /// 触发点标识
        /// </summary>
        public string RuleTag
        {
            get { return _RuleTag; }
            set { _RuleTag = value; }
        }
        /// <summary>
        /// 比特币急刹车功能
        /// </summary>
        public int PullStopLen
        {
            get { return _PullStopLen; }
            set { _PullStopLen = value; }
        }
        /// <summary>
        /// 急刹车监测走势类型 0:10分钟 1:5分钟 2:3分钟
        /// </summary>
        public int PullType
        {
            get { return _PullType; }
            set { _PullType = value; }
        }
        /// <summary>
        /// 急刹车停止时间
        /// </summary>
        public DateTime PullStopTime
        {
            get { return _PullStopTime; }
            set { _PullStopTime = value; }
        }
        /// <summary>
        /// 改价百分比
        /// </summary>
        public decimal AmendPercentBack
        {
            get { return _AmendPercentBack; }
            set { _AmendPercentBack = value; }
        }
        /// <summary>
        /// 卖出平仓操作
        /// </summary>
        public int CloseGridPosition
        {
            get { return _CloseGridPosition; }
            set { _CloseGridPosition = value; }
        }
        /// <summary>
        /// 平仓止盈
        /// </summary>
        public int CloseGridProfit
        {
            get { return _CloseGridProfit; }
            set { _CloseGridProfit = value; }
        }
        /// <summary>
        /// 跟随策略编号
        /// </summary>
        public string PloyID
        {
            get { return _PloyID; }
            set { _PloyID = value; }
        }
        /// <summary>
        /// 跟随策略描述
        /// </summary>
        public string PloyFollowDesc
        {
            // A null or empty PloyID gives an empty string; otherwise the ID gets a prefix, e.g.
            // "12" becomes "No.12".
            get
            {
                if (_PloyID == null || _PloyID == "") return "";
                return "No." + _PloyID;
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
        /// <summary>
        /// 交易货币详情
        /// </summary>
        public string MonetaryDetails
        {
            // Falls back to the awaiting-buy label when either CoinsAmt or BuyPrice is zero or
            // negative, whatever the Status. Otherwise it computes quantity and total cost
            // (CoinsAmt times BuyPrice, e.g. 2 x 10 = 20). Each value goes through
            // BaseEntity.RoundDecimal with 4 and the trailing-zero-free format before it fills the
            // localized template.
            get
            {
                if (_CoinsAmt <= 0 || _BuyPrice <= 0)
                {
                    return BaseEntity.LocalizeString("待机买入");
                }
                else
                {
                    return BaseEntity.LocalizeString("数量:{0}/总额:{1}", BaseEntity.RoundDecimal(_CoinsAmt, 4).ToString("0.############"), BaseEntity.RoundDecimal(_CoinsAmt * _BuyPrice, 4).ToString("0.############"));
                }
            }
        }
        #endregion
    }
}
