/*
 * Holds one candlestick bar for a trading channel: its interval, volume, trade count, traded
 * value, open/high/low/close prices, two averages and a ratio. Every property is a plain get/set
 * over a private backing field, with no validation or derived logic, so callers fill and read all
 * values. The Serializable attribute lets instances pass through .NET serialization.
 */
using System;

namespace TordeNia
{
    /// <summary>
    /// K线数据
    /// </summary>
    [Serializable()]
    public class TradeKlineInfo
    {
        /// <summary>
        /// 交易渠道
        /// </summary>
        private string _ApiCode;
        /// <summary>
        /// Null until set, and nothing here checks it against any list of channels.
        /// </summary>
        public string ApiCode
        {
            get { return _ApiCode; }
            set { _ApiCode = value; }
        }
        /// <summary>
        /// K线间隔毫秒
        /// </summary>
        private long _ApiKID;
        /// <summary>
        /// The interval length is in milliseconds, for example 60000 for one-minute bars and
        /// 86400000 for daily bars. A long holds spans of many days without overflow.
        /// </summary>
        public long ApiKID
        {
            get { return _ApiKID; }
            set { _ApiKID = value; }
        }
        /// <summary>
        /// 成交量
        /// </summary>
        private decimal _TradeAmount;
        public decimal TradeAmount
        {
            get { return _TradeAmount; }
            set { _TradeAmount = value; }
        }
        /// <summary>
        /// 成交次数
        /// </summary>
        private decimal _TradeCount;
        public decimal TradeCount
        {
            get { return _TradeCount; }
            set { _TradeCount = value; }
        }
        /// <summary>
        /// 成交额
        /// </summary>
        private decimal _TradeVol;
        public decimal TradeVol
        {
            get { return _TradeVol; }
            set { _TradeVol = value; }
        }
        /// <summary>
        /// 最低价
        /// </summary>
        private decimal _LowPrice;
        /// <summary>
        /// The prices are stored independently, so nothing here keeps LowPrice at or below the open
        /// and close or HighPrice at or above them. Each price is 0m until it is assigned.
        /// </summary>
        public decimal LowPrice
        {
            get { return _LowPrice; }
            set { _LowPrice = value; }
        }
        /// <summary>
        /// 最高价
        /// </summary>
        private decimal _HighPrice;
        public decimal HighPrice
        {
            get { return _HighPrice; }
            set { _HighPrice = value; }
        }
        /// <summary>
        /// 开盘价
        /// </summary>
        private decimal _OpenPrice;
        public decimal OpenPrice
        {
            get { return _OpenPrice; }
            set { _OpenPrice = value; }
        }
        /// <summary>
        /// 收盘价
        /// </summary>
        private decimal _ClosePrice;
        public decimal ClosePrice
        {
            get { return _ClosePrice; }
            set { _ClosePrice = value; }
        }
         /// <summary>
        /// 五天均成交额
        /// </summary>
        private decimal _MA5;
        /// <summary>
        /// MA5 and MA10 are not computed from the other properties here, so whoever builds the bar
        /// must assign them.
        /// </summary>
        public decimal MA5
        {
            get { return _MA5; }
            set { _MA5 = value; }
        }
         /// <summary>
        /// 十天均成交额
        /// </summary>
        private decimal _MA10;
        public decimal MA10
        {
            get { return _MA10; }
            set { _MA10 = value; }
        }
        /// <summary>
        /// 超重比例
        /// </summary>
        private decimal _AmtPercent;
        /// <summary>
        /// Stored as assigned, with no scaling applied here.
        /// </summary>
        public decimal AmtPercent
        {
            get { return _AmtPercent; }
            set { _AmtPercent = value; }
        }
    }
}
