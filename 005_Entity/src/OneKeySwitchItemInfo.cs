/*
 * Maps a numeric range from StartNum to EndNum onto a template ID, and supplies a non-generic
 * comparer that orders such items by StartNum from low to high. Nothing here checks that StartNum
 * is not above EndNum or that the ranges of different items do not overlap, and the comparer looks
 * only at the start value.
 */
using System;
using System.Collections.Generic;

namespace Entity
{
    /// <summary>
    /// 一键切换项排序升序
    /// </summary>
    public class OneKeySwitchItemInfoAscent : System.Collections.IComparer
    {
        #region IComparer 成员
        public int Compare(object x, object y)
        {
            // Both arguments are cast to OneKeySwitchItemInfo, so another type throws; e.g. starts
            // 5, 0, 10 sort to 0, 5, 10.
            return ((OneKeySwitchItemInfo)x).StartNum.CompareTo(((OneKeySwitchItemInfo)y).StartNum);
        }
        #endregion
    }
    /// <summary>
    /// 一键切换项目
    /// </summary>
    public class OneKeySwitchItemInfo
    {
        private decimal _StartNum;
        private decimal _EndNum;
        private long _TemplateID;
        /// <summary>
        /// 起始价格
        /// </summary>
        public decimal StartNum
        {
            get { return _StartNum; }
            set { _StartNum = value; }
        }
        /// <summary>
        /// 结束价格
        /// </summary>
        public decimal EndNum
        {
            get { return _EndNum; }
            set { _EndNum = value; }
        }
        /// <summary>
        /// 模版id
        /// </summary>
        public long TemplateID
        {
            get { return _TemplateID; }
            set { _TemplateID = value; }
        }
    }
}
