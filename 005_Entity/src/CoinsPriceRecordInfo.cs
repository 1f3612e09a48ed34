/*
 * Holds one price record for a coin pair on an API, tagged with ApiKID, with trade amount, count
 * and volume, the low, high, open and close prices, and a creation time. Every member is a plain
 * get/set property, and nothing is derived or validated. All decimals start at zero and CreateTime
 * at DateTime's zero tick, so unset values cannot be told apart from real zeros.
 */
namespace Entity
{
using System;

public class CoinsPriceRecordInfo
	{
		
		
		private long _ID;
		private string _ApiCode;
		private string _NickName;
		private string _CoinName;
		private string _EqualCoinName;
		private string _ApiKID;
		private decimal _TradeAmount = new decimal(0);
		private decimal _TradeCount = new decimal(0);
		private decimal _TradeVol = new decimal(0);
		private decimal _LowPrice = new decimal(0);
		private decimal _HighPrice = new decimal(0);
		private decimal _OpenPrice = new decimal(0);
		private decimal _ClosePrice = new decimal(0);
		private DateTime _CreateTime = new DateTime(0);
	
	
		public long ID{ get{ return _ID;} set{ _ID = value;} }
		public string ApiCode{ get{ return _ApiCode;} set{ _ApiCode = value;} }
		public string NickName{ get{ return _NickName;} set{ _NickName = value;} }
		public string CoinName{ get{ return _CoinName;} set{ _CoinName = value;} }
		public string EqualCoinName{ get{ return _EqualCoinName;} set{ _EqualCoinName = value;} }
		public string ApiKID{ get{ return _ApiKID;} set{ _ApiKID = value;} }
		public decimal TradeAmount{ get{ return _TradeAmount;} set{ _TradeAmount = value;} }
		public decimal TradeCount{ get{ return _TradeCount;} set{ _TradeCount = value;} }
		public decimal TradeVol{ get{ return _TradeVol;} set{ _TradeVol = value;} }
		public decimal LowPrice{ get{ return _LowPrice;} set{ _LowPrice = value;} }
		public decimal HighPrice{ get{ return _HighPrice;} set{ _HighPrice = value;} }
		public decimal OpenPrice{ get{ return _OpenPrice;} set{ _OpenPrice = value;} }
		public decimal ClosePrice{ get{ return _ClosePrice;} set{ _ClosePrice = value;} }
		public DateTime CreateTime{ get{ return _CreateTime;} set{ _CreateTime = value;} }
	}
}
