/*
 * Holds one cancel record for an order on an API account: the record GID and title, rule and
 * record type codes, coin amounts and price, and a status. Setters store values unchanged.
 * RuleTypeName, RecordTypeName and StatusName map the integer codes to labels through
 * BaseEntity.LocalizeString, each falling back differently on unexpected codes.
 */
namespace Entity
{
using System;
using LocalizeUtils;

public class CoinsRecordCancelInfo
	{
		
		
		private long _ID;
		private string _ApiCode;
		private string _ApiName;
		private long _AccountID = 0;
		private string _AccountName;
		private string _RecordTitle;
		private string _RecordGID;
		private int _RuleType = 0;
		private int _RecordType = 0;
		private decimal _TotalCoinAmt = new decimal(0);
		private decimal _TradeCoinAmt = new decimal(0);
		private decimal _TradePrice = new decimal(0);
		private int _Status = 0;
		private DateTime _CreateTime = new DateTime(0);
	
	
		public long ID{ get{ return _ID;} set{ _ID = value;} }
		public string ApiCode{ get{ return _ApiCode;} set{ _ApiCode = value;} }
		public string ApiName{ get{ return _ApiName;} set{ _ApiName = value;} }
		public 	long AccountID{get{ return _AccountID;} set{ 
																													
			_AccountID = value;
			
		} }
		public string AccountName{ get{ return _AccountName;} set{ _AccountName = value;} }
		public 	string RecordTitle{get{ return _RecordTitle;} set{ 
																													
			_RecordTitle = value;
			
		} }
		public 	string RecordGID{get{ return _RecordGID;} set{ 
																													
			_RecordGID = value;
			
		} }
		public 	int RuleType{get{ return _RuleType;} set{ 
																													
			_RuleType = value;
			
		} }
		/// <summary>
		/// Codes 0 to 5 each get their own label; any other value gets the unknown-type label.
		/// </summary>
		public string RuleTypeName{ get{ if(_RuleType==0){	return BaseEntity.LocalizeString("高频交易");}else if(_RuleType==1){	return BaseEntity.LocalizeString("常规买入");}else if(_RuleType==2){	return BaseEntity.LocalizeString("常规卖出");}else if(_RuleType==3){	return BaseEntity.LocalizeString("对冲卖出");}else if(_RuleType==4){	return BaseEntity.LocalizeString("对冲买入");}else if(_RuleType==5){	return BaseEntity.LocalizeString("趋势交易");}else 	{	return BaseEntity.LocalizeString("未知类型");}  } }
		public 	int RecordType{get{ return _RecordType;} set{ 
																													
			_RecordType = value;
			
		} }
		/// <summary>
		/// Only 0 maps to the first label; every other value, including negatives, maps to the
		/// second, so this mapping has no unknown case.
		/// </summary>
		public string RecordTypeName{ get{ if(_RecordType==0){	return BaseEntity.LocalizeString("买入");}else 	{	return BaseEntity.LocalizeString("卖出");}  } }
		public 	decimal TotalCoinAmt{get{ return _TotalCoinAmt;} set{ 
																							
			_TotalCoinAmt = value;
			
																							} }
		public 	decimal TradeCoinAmt{get{ return _TradeCoinAmt;} set{ 
																							
			_TradeCoinAmt = value;
			
																							} }
		public 	decimal TradePrice{get{ return _TradePrice;} set{ 
																						
			_TradePrice = value;
			
																						} }
		public 	int Status{get{ return _Status;} set{ 
																						
			_Status = value;
			
																						} }
		/// <summary>
		/// Codes 0 and 1 have their own labels; anything else reads as unknown.
		/// </summary>
		public string StatusName{ get{ if(_Status==0){	return BaseEntity.LocalizeString("待处理");}else if(_Status==1){	return BaseEntity.LocalizeString("已处理");}else 	{	return BaseEntity.LocalizeString("未知");}  } }
		public DateTime CreateTime{ get{ return _CreateTime;} set{ _CreateTime = value;} }
	}
}
