/*
 * Holds one hedging task that watches the same coin pair on two APIs, A and B, each with its own
 * account, together with amount limits, automation flags, status and running totals. Stored values
 * pass through the setters unchanged. Derived getters build display pairs and the symbol, map
 * Status to a localized label and supply a default for InitTimeLen. CurrentPriceDiff computes the
 * percentage spread between the latest A and B prices, so callers must set both CurrentApiAPrice
 * and CurrentApiBPrice before it returns a nonzero result.
 */
namespace Entity
{
using System;
using LocalizeUtils;

public class CoinsHedgingInfo
	{		
		private long _ID;
		private string _ApiCodeA;
		private string _ApiNameA;
		private string _ApiCodeB;
		private string _ApiNameB;
		private long _AccountIDA = 0;
		private long _AccountIDB = 0;
		private string _AccountNameA;
		private string _AccountNameB;
		private string _CoinName;
		private string _EqualCoin;
		private decimal _PriceDiff = new decimal(0);
		private int _AvgCoinEnbled = 0;
		private decimal _AvgCoinRate = new decimal(0);
		private int _AutoHedgingAmt = 0;
		private decimal _AvgDiffAmt = new decimal(0);
		private int _AutoHedgingPrice = 0;
		private decimal _CoinAmtMin = new decimal(0);
		private decimal _CoinAmtMax = new decimal(0);
		private decimal _MinAmt = new decimal(0);
		private decimal _MaxAmt = new decimal(0);
		private decimal _DepthAmt = new decimal(0);
		private int _Status = 0;
		private decimal _CurrentApiAPrice = new decimal(0);
		private decimal _CurrentApiBPrice = new decimal(0);
		private decimal _HedgingAmt = new decimal(0);
		private decimal _ProfitsAmt = new decimal(0);
		private string _CurrentRecordGID;
		private string _LastMessage;
		private int _InitTimeLen = 0;
		private DateTime _CreateTime = new DateTime(0);
	
	
		public long ID{ get{ return _ID;} set{ _ID = value;} }
		public string ApiCodeA{ get{ return _ApiCodeA;} set{ _ApiCodeA = value;} }
		public string ApiNameA{ get{ return _ApiNameA;} set{ _ApiNameA = value;} }
		public string ApiCodeB{ get{ return _ApiCodeB;} set{ _ApiCodeB = value;} }
		public string ApiNameB{ get{ return _ApiNameB;} set{ _ApiNameB = value;} }
		/// <summary>
		/// Null names concatenate as empty strings, giving "A: vs B:" when neither is set.
		/// </summary>
		public string ApiPair{ get{ return "A:"+_ApiNameA+" vs B:"+_ApiNameB;} }
		public 	long AccountIDA{get{ return _AccountIDA;} set{ 
																												
			_AccountIDA = value;
				} }
		public 	long AccountIDB{get{ return _AccountIDB;} set{ 
																												
			_AccountIDB = value;
				} }
		public string AccountNameA{ get{ return _AccountNameA;} set{ _AccountNameA = value;} }
		public string AccountNameB{ get{ return _AccountNameB;} set{ _AccountNameB = value;} }
		public string AccountPair{ get{ return "A:"+_AccountNameA+" vs B:"+_AccountNameB;} }
		public 	string CoinName{get{ return _CoinName;} set{ 
																								
			_CoinName = value;
			} }
		public 	string EqualCoin{get{ return _EqualCoin;} set{ 
																								
			_EqualCoin = value;
			} }
		public string Symbol{ get{return _CoinName+"/"+_EqualCoin;} }
		public 	decimal PriceDiff{get{ return _PriceDiff;} set{ 
																						
			_PriceDiff = value;
			} }
		public 	int AvgCoinEnbled{get{ return _AvgCoinEnbled;} set{ 
																_AvgCoinEnbled = value;
																} }
		public 	decimal AvgCoinRate{get{ return _AvgCoinRate;} set{ 
																						
			_AvgCoinRate = value;
			} }
		public 	int AutoHedgingAmt{get{ return _AutoHedgingAmt;} set{ 
																		_AutoHedgingAmt = value;
																		} }
		public 	decimal AvgDiffAmt{get{ return _AvgDiffAmt;} set{ 
																				
			_AvgDiffAmt = value;
			} }
		public 	int AutoHedgingPrice{get{ return _AutoHedgingPrice;} set{ 
																						
			_AutoHedgingPrice = value;
																						} }
		public 	decimal CoinAmtMin{get{ return _CoinAmtMin;} set{ 
																						
			_CoinAmtMin = value;
			} }
		public 	decimal CoinAmtMax{get{ return _CoinAmtMax;} set{ 
																						
			_CoinAmtMax = value;
			} }
		public decimal MinAmt{ get{ return _MinAmt;} set{ _MinAmt = value;} }
		public decimal MaxAmt{ get{ return _MaxAmt;} set{ _MaxAmt = value;} }
		public decimal DepthAmt{ get{ return _DepthAmt;} set{ _DepthAmt = value;} }
		public 	int Status{get{ return _Status;} set{ 
																				
			_Status = value;
			} }
		/// <summary>
		/// Starts from the unknown-status label and overwrites it only for codes 0 to 3, so any
		/// other code keeps that label.
		/// </summary>
		public string StatusName{ get{ string rName=BaseEntity.LocalizeString("未知状态"); 
																				
			if(_Status==0){rName=BaseEntity.LocalizeString("未开始");}
			else if(_Status==1){rName=BaseEntity.LocalizeString("监视中");}
			else if(_Status==2){rName=BaseEntity.LocalizeString("对冲失败");}
			else if(_Status==3){rName=BaseEntity.LocalizeString("确认中");}
			return rName;
				} }
		public decimal CurrentApiAPrice{ get{ return _CurrentApiAPrice;} set{ _CurrentApiAPrice = value;} }
		public decimal CurrentApiBPrice{ get{ return _CurrentApiBPrice;} set{ _CurrentApiBPrice = value;} }
		/// <summary>
		/// Percentage by which A's price exceeds B's, relative to A, rounded by
		/// BaseEntity.RoundDecimal to 2 places: A 101 and B 100 give 1/101*100, about 0.99; the
		/// result is negative when B is higher.
		/// </summary>
		public decimal CurrentPriceDiff{ get{ 
									
			// Requiring A to be nonzero prevents a DivideByZeroException from decimal division;
			// requiring B to be nonzero stops a missing B price from reporting a spread of 100 (A
			// 100, B 0).
			if(_CurrentApiAPrice!=0 && _CurrentApiBPrice!=0)
			{
				return BaseEntity.RoundDecimal((_CurrentApiAPrice-_CurrentApiBPrice)/_CurrentApiAPrice*100,2);
			}
			else
			{
				return 0;
			}
			
			} }
		public 	decimal HedgingAmt{get{ return _HedgingAmt;} set{ 
																							
			_HedgingAmt = value;
																						} }
		public 	decimal ProfitsAmt{get{ return _ProfitsAmt;} set{ 
																							
			_ProfitsAmt = value;
																						} }
		public 	string CurrentRecordGID{get{ return _CurrentRecordGID;} set{ 
																				
			_CurrentRecordGID = value;
																				} }
		public 	string LastMessage{get{ return _LastMessage;} set{ 
																							
			_LastMessage = value;
																						} }
		public 	int InitTimeLen{get{ 
																			
			// Zero or negative stored values read as 2; the setter stores the raw value.
			if(_InitTimeLen<=0){return 2;}
			return _InitTimeLen;
																			} set{ 
																											
			_InitTimeLen = value;
																										} }
		public DateTime CreateTime{ get{ return _CreateTime;} set{ _CreateTime = value;} }
	}
}
