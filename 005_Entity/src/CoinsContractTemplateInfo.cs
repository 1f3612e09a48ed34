/*
 * Holds the settings of one coin contract template as plain fields with getters and setters, plus
 * a few derived read-only values. Most properties pass values through unchanged. LoopStopName and
 * OpenDirectName turn integer flags into display labels, and CancelExpireLen substitutes a default
 * when unset. ReinforceConfig parses the comma- and colon-delimited ReinforceConfigJson string
 * into CoinReinforceInfo objects on every read. Nothing here validates or persists data; callers
 * fill the fields and read them back.
 */
namespace Entity
{
using System;
using System.Collections;
using LocalizeUtils;

public class CoinsContractTemplateInfo
	{
		
		
		private long _ID;
		private string _TemplateName;
		private string _CoinsName;
		private int _LeverageType = 0;
		private int _OpenTimeLimit = 0;
		private decimal _OpenPercentLimit = new decimal(0);
		private decimal _OpenPercentBack = new decimal(0);
		private decimal _ClosePercentLimit = new decimal(0);
		private decimal _ClosePercentBack = new decimal(0);
		private decimal _OpenAmt = new decimal(0);
		private decimal _MaxReinforceAmount = new decimal(0);
		private decimal _DropPercent = new decimal(0);
		private int _LoopStop = 0;
		private decimal _ReinforceRate = new decimal(0);
		private decimal _ReinforcePercent = new decimal(0);
		private decimal _ReinforcePercentBack = new decimal(0);
		private int _ReinforceType = 0;
		private int _ReinforceFeeType = 0;
		private string _ReinforceConfigJson = "";
		private decimal _AmendPercentBack = new decimal(0);
		private int _CancelExpireLen = 0;
		private int _KlineType = 0;
		private int _StopOpen = 0;
		private decimal _DropAmt = new decimal(0);
		private int _OpenDirect = 0;
		private int _EnablePreOpen = 0;
		private decimal _PreOpenPriceDiff = new decimal(0);
		private int _EnablePreClose = 0;
		private decimal _PreClosePriceDiff = new decimal(0);
		private decimal _PreClosePositionAmt = new decimal(0);
		private decimal _ChangeLeverageLoss = new decimal(0);
		private int _StopLoopAfterLoss = 0;
		private int _DynamicTimeEnable = 0;
		private DateTime _CreateTime = new DateTime(0);
	
	
		public long ID{ get{ return _ID;} set{ _ID = value;} }
		public string TemplateName{ get{ return _TemplateName;} set{ _TemplateName = value;} }
		public string CoinsName{ get{ return _CoinsName;} set{ _CoinsName = value;} }
		public int LeverageType{ get{ return _LeverageType;} set{ _LeverageType = value;} }
		public int OpenTimeLimit{ get{ return _OpenTimeLimit;} set{ _OpenTimeLimit = value;} }
		public decimal OpenPercentLimit{ get{ return _OpenPercentLimit;} set{ _OpenPercentLimit = value;} }
		public decimal OpenPercentBack{ get{ return _OpenPercentBack;} set{ _OpenPercentBack = value;} }
		public decimal ClosePercentLimit{ get{ return _ClosePercentLimit;} set{ _ClosePercentLimit = value;} }
		public decimal ClosePercentBack{ get{ return _ClosePercentBack;} set{ _ClosePercentBack = value;} }
		public decimal OpenAmt{ get{ return _OpenAmt;} set{ _OpenAmt = value;} }
		public decimal MaxReinforceAmount{ get{ return _MaxReinforceAmount;} set{ _MaxReinforceAmount = value;} }
		public decimal DropPercent{ get{ return _DropPercent;} set{ _DropPercent = value;} }
		public int LoopStop{ get{ return _LoopStop;} set{ _LoopStop = value;} }
		/// <summary>
		/// Any nonzero _LoopStop yields the second label, so values other than 0 and 1 read the
		/// same as 1; both labels pass through BaseEntity.LocalizeString.
		/// </summary>
		public string LoopStopName{ get{ if(_LoopStop==0){	return BaseEntity.LocalizeString("无限循环");}else{return BaseEntity.LocalizeString("循环后停止");}  } }
		public decimal ReinforceRate{ get{ return _ReinforceRate;} set{ _ReinforceRate = value;} }
		public decimal ReinforcePercent{ get{ return _ReinforcePercent;} set{ _ReinforcePercent = value;} }
		public decimal ReinforcePercentBack{ get{ return _ReinforcePercentBack;} set{ _ReinforcePercentBack = value;} }
		public int ReinforceType{ get{ return _ReinforceType;} set{ _ReinforceType = value;} }
		public int ReinforceFeeType{ get{ return _ReinforceFeeType;} set{ _ReinforceFeeType = value;} }
		public string ReinforceConfigJson{ get{ return _ReinforceConfigJson;} set{ _ReinforceConfigJson = value;} }
		/// <summary>
		/// Parsed afresh on each access, so every read returns a new array, and edits to its
		/// elements do not change ReinforceConfigJson; assign a new string to change the
		/// configuration.
		/// </summary>
		public 	CoinReinforceInfo[] ReinforceConfig{get{ 
																						
			// Entries are separated by commas and fields within an entry by colons, e.g.
			// "0:2:60:60,2:1:70:50:2000:1:1" gives two elements, the second with DropMax 2000,
			// DropMin 1 and DropBack 1.
			string[] rArray = _ReinforceConfigJson.Split(',');
			ArrayList cidArray = new ArrayList();
			for(int i=0;i<rArray.Length;i++)
			{//0:2:60:60,0:2:60:60
				// Blank entries, such as those from a trailing comma, are skipped so they never
				// reach the numeric conversions.
				if(rArray[i].Trim()!="")
				{
																					
					string[] cArray = rArray[i].Split(':');
					// Entries with fewer than four fields are dropped silently; with four to six
					// fields only the first four are read.
					if(cArray.Length>=4)
					{
							CoinReinforceInfo rModel= new CoinReinforceInfo();
							// Convert.ToInt32 and Convert.ToDecimal throw FormatException on
							// non-numeric text, and the exception propagates out of the getter.
							rModel.ReinforceFeeType=Convert.ToInt32(cArray[0]);
							rModel.ReinforceRate=Convert.ToDecimal(cArray[1]);
							rModel.ReinforcePercent=Convert.ToDecimal(cArray[2]);
							rModel.ReinforcePercentBack=Convert.ToDecimal(cArray[3]);
							// The drop fields are read only when all three are present; otherwise
							// they keep whatever CoinReinforceInfo sets by default.
							if(cArray.Length>=7)
							{ //"0:2:60:60:1000:1:1,2:1:70:50:2000:1:1" 
								
								rModel.DropMax=Convert.ToDecimal(cArray[4]);
								rModel.DropMin=Convert.ToDecimal(cArray[5]);
								rModel.DropBack=Convert.ToDecimal(cArray[6]);
							}
							cidArray.Add(rModel);
					}
				}
			}
			// An empty or all-blank string yields an empty array rather than null.
			return (CoinReinforceInfo[])cidArray.ToArray(typeof(CoinReinforceInfo));
																	} }
		public decimal AmendPercentBack{ get{ return _AmendPercentBack;} set{ _AmendPercentBack = value;} }
		/// <summary>
		/// Zero or negative stored values read back as 10, so the getter never returns less than 1;
		/// the setter stores the raw value unchanged.
		/// </summary>
		public int CancelExpireLen{ get{ if(_CancelExpireLen<=0){return 10;} return _CancelExpireLen;} set{ _CancelExpireLen = value;} }
		public int KlineType{ get{ return _KlineType;} set{ _KlineType = value;} }
		public int StopOpen{ get{ return _StopOpen;} set{ _StopOpen = value;} }
		public decimal DropAmt{ get{ return _DropAmt;} set{ _DropAmt = value;} }
		public int OpenDirect{ get{ return _OpenDirect;} set{ _OpenDirect = value;} }
		/// <summary>
		/// Zero maps to the first literal label and every other value to the second; these strings
		/// are returned as written, without BaseEntity.LocalizeString.
		/// </summary>
		public string OpenDirectName{ get{ if(_OpenDirect==0){return "抢反弹";}return "顺势单";} }
		public int EnablePreOpen{ get{ return _EnablePreOpen;} set{ _EnablePreOpen = value;} }
		public decimal PreOpenPriceDiff{ get{ return _PreOpenPriceDiff;} set{ _PreOpenPriceDiff = value;} }
		public int EnablePreClose{ get{ return _EnablePreClose;} set{ _EnablePreClose = value;} }
		public decimal PreClosePriceDiff{ get{ return _PreClosePriceDiff;} set{ _PreClosePriceDiff = value;} }
		public decimal PreClosePositionAmt{ get{ return _PreClosePositionAmt;} set{ _PreClosePositionAmt = value;} }
		public decimal ChangeLeverageLoss{ get{ return _ChangeLeverageLoss;} set{ _ChangeLeverageLoss = value;} }
		public int StopLoopAfterLoss{ get{ return _StopLoopAfterLoss;} set{ _StopLoopAfterLoss = value;} }
		public int DynamicTimeEnable{ get{ return _DynamicTimeEnable;} set{ _DynamicTimeEnable = value;} }
		public DateTime CreateTime{ get{ return _CreateTime;} set{ _CreateTime = value;} }
	}
}
