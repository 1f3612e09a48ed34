/*
 * Holds a price with an amount and provides two non-generic comparers for sorting lists of them:
 * PriceItemInfoAscent orders from the lowest price up, and PriceItemInfoDescent swaps its
 * arguments to order from the highest down. Unlike DepthInfo, this class has only the
 * parameterless constructor, so both values are set through the properties.
 */
using System;
using System.Collections.Generic;

namespace Entity
{
    /// <summary>
    /// 价格项排序升序
    /// </summary>
    public class PriceItemInfoAscent : System.Collections.IComparer
    {
        #region IComparer 成员
        public int Compare(object x, object y)
        {
            return ((PriceItemInfo)x).Price.CompareTo(((PriceItemInfo)y).Price);
        }
        #endregion
    }
    /// <summary>
    /// 价格项排序降序
    /// </summary>
    public class PriceItemInfoDescent : System.Collections.IComparer
    {
        #region IComparer 成员
        public int Compare(object x, object y)
        {
            // Comparing y to x reverses the order, e.g. prices 1.2 and 1.5 put 1.5 first; a
            // non-PriceItemInfo argument throws on the cast.
            return ((PriceItemInfo)y).Price.CompareTo(((PriceItemInfo)x).Price);
        }
        #endregion
    }
    /// <summary>
    /// 价格项
    /// </summary>
    public class PriceItemInfo
    {
        private decimal _Price;
        private decimal _Amt;
        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Amt
        {
            get { return _Amt; }
            set { _Amt = value; }
        }
    }
}
