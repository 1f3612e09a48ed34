/*
 * Holds the settings and progress of one trading rule for an account and API code: the coin pair,
 * the buy or sell side, the reference price choice, limits, counters, status and a record ID.
 * Integer codes are stored as plain fields. Getters turn them into display text through
 * BaseEntity.LocalizeString, so the wording follows whatever dictionary that method loads. Symbol
 * is rebuilt from CoinsName and EqualCoinName on every read.
 */
using System;

namespace Entity
{
    public class AutoShopingRuleInfo
    {
        private long _ID;
        public long ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _AccountName;
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }

        private string _ApiCode;
        public string ApiCode
        {
            get { return _ApiCode; }
            set { _ApiCode = value; }
        }

        private long _AccountID;
        public long AccountID
        {
            get { return _AccountID; }
            set { _AccountID = value; }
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
                // Both coin names must be non-null and non-empty to form a pair. For example,
                // "ETH" and "USDT" give "ETH/USDT", and if either name is missing the result is an
                // empty string.
                if (_CoinsName!=null&&_CoinsName!=""&&_EqualCoinName!=null&&_EqualCoinName!="")
                {
                    return _CoinsName+"/"+_EqualCoinName;
                }
                return "";
            }
            set { _Symbol = value; }
        }
        private string _Symbol;

        private int _TradeType;
        public int TradeType
        {
            get { return _TradeType; }
            set { _TradeType = value; }
        }
        private string _TradeTypeName;
        public string TradeTypeName
        {
            get
            {
                // Only 0 maps to the buy label (买入). Every other value, including negatives or 2,
                // maps to the sell label (卖出).
                if (_TradeType == 0) //买入
                {
                    return BaseEntity.LocalizeString("买入");
                }
                return BaseEntity.LocalizeString("卖出");
            }
            set { _TradeTypeName = value; }
        }

        private int _ReferencePrice;
        public int ReferencePrice
        {
            get { return _ReferencePrice; }
            set { _ReferencePrice = value; }
        }
        private string _ReferencePriceName;
        public string ReferencePriceName
        {
            get
            {
                // 0 selects the best-bid label (买一价), and any other value selects the best-ask
                // label (卖一价).
                if (_ReferencePrice == 0)
                {
                    return BaseEntity.LocalizeString("买一价");
                }
                return BaseEntity.LocalizeString("卖一价");
            }
            set { _ReferencePriceName = value; }
        }

        private decimal _TradingLimit;
        public decimal TradingLimit
        {
            get { return _TradingLimit; }
            set { _TradingLimit = value; }
        }

        private decimal _TradableNumber;
        public decimal TradableNumber
        {
            get { return _TradableNumber; }
            set { _TradableNumber = value; }
        }

        private int _OrderCancelTimes;
        public int OrderCancelTimes
        {
            get { return _OrderCancelTimes; }
            set { _OrderCancelTimes = value; }
        }

        private DateTime _CreateTime;
        public DateTime CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

        private decimal _CurrentTradeVolume;
        public decimal CurrentTradeVolume
        {
            get { return _CurrentTradeVolume; }
            set { _CurrentTradeVolume = value; }
        }

        private decimal _CumulativePurchase;
        public decimal CumulativePurchase
        {
            get { return _CumulativePurchase; }
            set { _CumulativePurchase = value; }
        }

        private string _TradeRemark;
        public string TradeRemark
        {
            get { return _TradeRemark; }
            set { _TradeRemark = value; }
        }

        private int _RuleStatus;
        public int RuleStatus
        {
            get { return _RuleStatus; }
            set { _RuleStatus = value; }
        }
        public string RuleStatusName
        {
            get
            {
                // Codes 0, 1 and 2 map to not started, trading and confirming, and any other code
                // gives the unknown-status label. There is no setter, so this text always follows
                // RuleStatus.
                if (_RuleStatus == 0) //未开始
                {
                    return BaseEntity.LocalizeString("未开始");
                }
                if (_RuleStatus == 1)
                {
                    return BaseEntity.LocalizeString("交易中");
                }
                if (_RuleStatus == 2)
                {
                    return BaseEntity.LocalizeString("确认中");
                }
                return BaseEntity.LocalizeString("未知状态");
            }
        }

        private string _CurrentRecordGID;
        public string CurrentRecordGID
        {
            get { return _CurrentRecordGID; }
            set { _CurrentRecordGID = value; }
        }
    }
}
