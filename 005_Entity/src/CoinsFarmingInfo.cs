/*
 * Holds the state of one farming task that trades a coin pair between AccountID and AccountIDOther
 * on one API. It keeps counters and sums for buys and sells, a numeric Status and the current
 * record GID. Setters store values unchanged. The derived members build keys and labels from the
 * stored fields: Symbol joins the coin names, HashKey combines the API code, both account IDs and
 * the lowercased symbol, and the Name properties map integer codes to localized labels.
 */
namespace Entity
{
using System;
using LocalizeUtils;

public class CoinsFarmingInfo
	{		
		private long _ID;
		private string _ApiCode;
		private string _ApiName;
		private long _AccountID = 0;
		private long _AccountIDOther = 0;
		private string _AccountName;
		private string _AccountOtherName;
		private string _CoinsName;
		private string _EqualCoinName;
		private int _SleepTime = 0;
		private int _BillType = 0;
		private int _UpRequired = 0;
		private decimal _FarmingAmt = new decimal(0);
		private decimal _BuyedAmt = new decimal(0);
		private decimal _BuyedPrice = new decimal(0);
		private int _BuyCount = 0;
		private int _SellCount = 0;
		private decimal _BuyAmtSum = new decimal(0);
		private decimal _SellAmtSum = new decimal(0);
		private int _Status = 0;
		private string _LastMessage;
		private string _CurrentRecordGID;
		private int _CancelExpireLen = 0;
		private DateTime _CreateTime = new DateTime(0);
	
	
		public long ID{ get{ return _ID;} set{ _ID = value;} }
		public string ApiCode{ get{ return _ApiCode;} set{ _ApiCode = value;} }
		public string ApiName{ get{ return _ApiName;} set{ _ApiName = value;} }
		public 	long AccountID{get{ return _AccountID;} set{ 
																												
			_AccountID = value;
																												} }
		public 	long AccountIDOther{get{ return _AccountIDOther;} set{ 
																											
			_AccountIDOther = value;
																											} }
		public string AccountName{ get{ return _AccountName;} set{ _AccountName = value;} }
		public string AccountOtherName{ get{ return _AccountOtherName;} set{ _AccountOtherName = value;} }
		/// <summary>
		/// Example: ApiCode "x", AccountID 1, AccountIDOther 2 and coins "BTC" and "USDT" give
		/// "x_1_2_btc/usdt"; only the symbol part is lowercased, so ApiCode keeps its case.
		/// </summary>
		public string HashKey{ get{ return _ApiCode+"_"+_AccountID+"_"+_AccountIDOther+"_"+this.Symbol.ToLower();} }
		public 	string CoinsName{get{ return _CoinsName;} set{ 
																												
			_CoinsName = value;
																												} }
		public 	string EqualCoinName{get{ return _EqualCoinName;} set{ 
																										
			_EqualCoinName = value;
																										} }
		/// <summary>
		/// Null names concatenate as empty strings, so unset coins give "/" and HashKey's ToLower
		/// call never meets null here.
		/// </summary>
		public string Symbol{ get{return _CoinsName+"/"+_EqualCoinName;} }
		public int SleepTime{ get{ return _SleepTime;} set{ _SleepTime = value;} }
		public 	int BillType{get{ return _BillType;} set{ 
																										
			_BillType = value;
		} }
		/// <summary>
		/// Zero gives the first label and any other value the second.
		/// </summary>
		public string BillTypeName{ get{ if(_BillType==0){	return BaseEntity.LocalizeString("中间价");}else{return BaseEntity.LocalizeString("盘口一价");}  } }
		public 	int UpRequired{get{ return _UpRequired;} set{ 
																									
			_UpRequired = value;
																									} }
		/// <summary>
		/// Zero gives the first label and any other value the second.
		/// </summary>
		public string UpRequiredName{ get{ if(_UpRequired==0){	return BaseEntity.LocalizeString("不判断");}else{return BaseEntity.LocalizeString("上涨趋势");}  } }
		public 	decimal FarmingAmt{get{ return _FarmingAmt;} set{ 
																						
			_FarmingAmt = value;
			} }
		public 	decimal BuyedAmt{get{ return _BuyedAmt;} set{ 
																						
			_BuyedAmt = value;
			} }
		public 	decimal BuyedPrice{get{ return _BuyedPrice;} set{ 
																						
			_BuyedPrice = value;
			} }
		public 	int BuyCount{get{ return _BuyCount;} set{ 
																						
			_BuyCount = value;
			} }
		public 	int SellCount{get{ return _SellCount;} set{ 
																						
			_SellCount = value;
			} }
		public 	decimal BuyAmtSum{get{ return _BuyAmtSum;} set{ 
																						
			_BuyAmtSum = value;
			} }
		public 	decimal SellAmtSum{get{ return _SellAmtSum;} set{ 
																						
			_SellAmtSum = value;
			} }
		public 	int Status{get{ return _Status;} set{ 
																						
			_Status = value;
		} }
		/// <summary>
		/// Codes 0 through 6 each have their own label; anything else, including negatives, falls
		/// to the unknown-status label.
		/// </summary>
		public string StatusName{ get{ if(_Status==0){	return BaseEntity.LocalizeString("未开始");}else if(_Status==1){	return BaseEntity.LocalizeString("待卖出");}else if(_Status==2){	return BaseEntity.LocalizeString("已卖出待确认");}else if(_Status==3){	return BaseEntity.LocalizeString("待买入");}else if(_Status==4){	return BaseEntity.LocalizeString("已买入待确认");}else if(_Status==5){	return BaseEntity.LocalizeString("交易完成");}else if(_Status==6){	return BaseEntity.LocalizeString("交易撤消");}else 	{	return BaseEntity.LocalizeString("未知状态");}  } }
		public 	string LastMessage{get{ return _LastMessage;} set{ 
																								
			_LastMessage = value;
																								} }
		public 	string CurrentRecordGID{get{ return _CurrentRecordGID;} set{ 
																						
			_CurrentRecordGID = value;
																						} }
		public 	int CancelExpireLen{get{ 
																					
			// Zero or negative stored values read as 2; the setter keeps the raw value.
			if(_CancelExpireLen<=0){return 2;}
			return _CancelExpireLen;
																					} set{ 
																											
			_CancelExpireLen = value;
																										} }
		public DateTime CreateTime{ get{ return _CreateTime;} set{ _CreateTime = value;} }
	}
}
