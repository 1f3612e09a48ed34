/*
 * Holds a market snapshot for one coin pair on one API: ticker prices and volumes, success and
 * fail counters, precision and step settings, the order book as Asks and Bids strings, and an
 * untyped tmpobj slot for callers. Most properties pass values through. Symbol is computed from
 * CoinName and EqualCoinName, TradeVolStr formats the volume, and Asks and Bids never return null
 * or empty.
 */
namespace Entity
{
using System;

public class CoinsPriceInfo
	{
		
		
		private long _ID;
		private string _ApiCode;
		private string _NickName;
		private string _CoinName;
		private string _EqualCoinName;
		private string _Symbol;
		private string _TradePair;
		private int _SortOrder = 0;
		private decimal _TradeAmount = new decimal(0);
		private decimal _TradeCount = new decimal(0);
		private decimal _TradeVol = new decimal(0);
		private decimal _LowPrice = new decimal(0);
		private decimal _HighPrice = new decimal(0);
		private decimal _OpenPrice = new decimal(0);
		private decimal _ClosePrice = new decimal(0);
		private decimal _CNYPrice = new decimal(0);
		private long _SuccessCount = 0;
		private long _FailCount = 0;
		private decimal _MinAmt = new decimal(0);
		private int _PricePrecision = 0;
		private DateTime _UpdateTime = new DateTime(0);
		private string _Asks;
		private string _Bids;
		private decimal _MaxPrice = new decimal(0);
		private decimal _MinPrice = new decimal(0);
		private DateTime _PriceUpdateTime = new DateTime(0);
		private int _PriceStep = 0;
		private string _SettleCoin;
		private DateTime _CreateTime = new DateTime(0);
		private object _tmpobj;
	
	
		public long ID{ get{ return _ID;} set{ _ID = value;} }
		public string ApiCode{ get{ return _ApiCode;} set{ _ApiCode = value;} }
		public string NickName{ get{ return _NickName;} set{ _NickName = value;} }
		public string CoinName{ get{ return _CoinName;} set{ _CoinName = value;} }
		public string EqualCoinName{ get{ return _EqualCoinName;} set{ _EqualCoinName = value;} }
		/// <summary>
		/// The getter returns "" unless both names are non-empty, e.g. "ETH" with "" gives "", and
		/// "ETH" with "USDT" gives "ETH/USDT".
		/// </summary>
		public string Symbol{ get{ if(_CoinName!=null && _CoinName!="" && _EqualCoinName!=null &&_EqualCoinName!=""){return _CoinName+"/"+EqualCoinName;}return "";} set{ _Symbol = value;} }
		public string TradePair{ get{ return _TradePair;} set{ _TradePair = value;} }
		public int SortOrder{ get{ return _SortOrder;} set{ _SortOrder = value;} }
		public decimal TradeAmount{ get{ return _TradeAmount;} set{ _TradeAmount = value;} }
		public decimal TradeCount{ get{ return _TradeCount;} set{ _TradeCount = value;} }
		public decimal TradeVol{ get{ return _TradeVol;} set{ _TradeVol = value;} }
		/// <summary>
		/// decimal.ToString() formats with the current culture, so the decimal separator can differ
		/// between machines.
		/// </summary>
		public string TradeVolStr{ get{ return TradeVol.ToString();} }
		public decimal LowPrice{ get{ return _LowPrice;} set{ _LowPrice = value;} }
		public decimal HighPrice{ get{ return _HighPrice;} set{ _HighPrice = value;} }
		public decimal OpenPrice{ get{ return _OpenPrice;} set{ _OpenPrice = value;} }
		public decimal ClosePrice{ get{ return _ClosePrice;} set{ _ClosePrice = value;} }
		public decimal CNYPrice{ get{ return _CNYPrice;} set{ _CNYPrice = value;} }
		public long SuccessCount{ get{ return _SuccessCount;} set{ _SuccessCount = value;} }
		public long FailCount{ get{ return _FailCount;} set{ _FailCount = value;} }
		public decimal MinAmt{ get{ return _MinAmt;} set{ _MinAmt = value;} }
		public int PricePrecision{ get{ return _PricePrecision;} set{ _PricePrecision = value;} }
		public DateTime UpdateTime{ get{ return _UpdateTime;} set{ _UpdateTime = value;} }
		/// <summary>
		/// Null or empty text reads back as "[]", an empty JSON array, so callers always get a
		/// non-empty string; Bids below follows the same rule.
		/// </summary>
		public string Asks{ get{ if(_Asks==null ||_Asks==""){return "[]";}return _Asks;} set{ _Asks = value;} }
		public string Bids{ get{ if(_Bids==null ||_Bids==""){return "[]";}return _Bids;} set{ _Bids = value;} }
		public decimal MaxPrice{ get{ return _MaxPrice;} set{ _MaxPrice = value;} }
		public decimal MinPrice{ get{ return _MinPrice;} set{ _MinPrice = value;} }
		public DateTime PriceUpdateTime{ get{ return _PriceUpdateTime;} set{ _PriceUpdateTime = value;} }
		public int PriceStep{ get{ return _PriceStep;} set{ _PriceStep = value;} }
		public string SettleCoin{ get{ return _SettleCoin;} set{ _SettleCoin = value;} }
		/// <summary>
		/// Typed as object, so readers must cast it to whatever type the caller stored.
		/// </summary>
		public object tmpobj{ get{ return _tmpobj;} set{ _tmpobj = value;} }
		public DateTime CreateTime{ get{ return _CreateTime;} set{ _CreateTime = value;} }
	}
}
