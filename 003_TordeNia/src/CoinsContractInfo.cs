using System;

namespace TordeNia
{
    /// <summary>
    /// 合约持仓, as GetPositions fills it from the exchange. Unlike Entity.CoinsContractInfo,
    /// PreProfitsPercent is stored as the exchange reports it, not computed.
    /// </summary>
    [Serializable()]
    public class CoinsContractInfo
    {
        /// <summary>
        /// 交易渠道
        /// </summary>
        private string _ApiCode;
        public string ApiCode
        {
            get { return _ApiCode; }
            set { _ApiCode = value; }
        }
        /// <summary>
        /// 交易合约ID
        /// </summary>
        private string _InstrumentID;
        public string InstrumentID
        {
            get { return _InstrumentID; }
            set { _InstrumentID = value; }
        }
        /// <summary>
        /// 币种
        /// </summary>
        private string _CoinsName;
        public string CoinsName
        {
            get { return _CoinsName; }
            set { _CoinsName = value; }
        }
        /// <summary>
        /// 开仓方向，0开多，1开空
        /// </summary>
        private int _OpenType;
        public int OpenType
        {
            get { return _OpenType; }
            set { _OpenType = value; }
        }
        /// <summary>
        /// 杠杆倍数
        /// </summary>
        private int _LeverageType;
        public int LeverageType
        {
            get { return _LeverageType; }
            set { _LeverageType = value; }
        }
        /// <summary>
        /// 持仓价格
        /// </summary>
        private decimal _PositionPrice;
        public decimal PositionPrice
        {
            get { return _PositionPrice; }
            set { _PositionPrice = value; }
        }
        /// <summary>
        /// 持仓张数
        /// </summary>
        private decimal _CoinsAmt;
        public decimal CoinsAmt
        {
            get { return _CoinsAmt; }
            set { _CoinsAmt = value; }
        }
        /// <summary>
        /// 交易所给出的盈利百分比
        /// </summary>
        private decimal _PreProfitsPercent;
        public decimal PreProfitsPercent
        {
            get { return _PreProfitsPercent; }
            set { _PreProfitsPercent = value; }
        }
    }
}
