/*
 * Holds one exchange-rate record: the rate from OrignCurrency to TargetCurrency reported for an
 * ApiCode, with an ID and creation time, all as plain get/set properties with no derived values.
 */
namespace Entity
{
using System;
using LocalizeUtils;

public class CoinsExchangeRateInfo
	{
		
		
		private long _ID;
		private string _ApiCode;
		/// <summary>
		/// Starts at zero, so a record whose rate was never set reads as a zero rate.
		/// </summary>
		private decimal _ExchangeRate = new decimal(0);
		private string _OrignCurrency;
		private string _TargetCurrency;
		private DateTime _CreateTime = new DateTime(0);
	
	
		public long ID{ get{ return _ID;} set{ _ID = value;} }
		public string ApiCode{ get{ return _ApiCode;} set{ _ApiCode = value;} }
		public decimal ExchangeRate{ get{ return _ExchangeRate;} set{ _ExchangeRate = value;} }
		public string OrignCurrency{ get{ return _OrignCurrency;} set{ _OrignCurrency = value;} }
		public string TargetCurrency{ get{ return _TargetCurrency;} set{ _TargetCurrency = value;} }
		public DateTime CreateTime{ get{ return _CreateTime;} set{ _CreateTime = value;} }
	}
}
