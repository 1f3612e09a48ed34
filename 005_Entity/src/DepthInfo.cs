/*
 * Represents one order-book price level as a price and an amount, and supplies two non-generic
 * comparers for sorting such levels with ArrayList.Sort or Array.Sort. DepthInfoAscent orders by
 * price from low to high, while DepthInfoDescent swaps its arguments to order from high to low;
 * e.g. prices 3, 1, 2 become 1, 2, 3 or 3, 2, 1.
 */
using System;
using System.Collections.Generic;

namespace Entity
{
    /// <summary>
    /// 深度排序升序
    /// </summary>
    public class DepthInfoAscent : System.Collections.IComparer
    {
        #region IComparer 成员
        public int Compare(object x, object y)
        {
            // Each argument is cast to DepthInfo, so a list holding another type throws
            // InvalidCastException; equal prices compare as 0, and their relative order is not
            // kept by an unstable sort.
            return ((DepthInfo)x).Price.CompareTo(((DepthInfo)y).Price);
        }
        #endregion
    }
    /// <summary>
    /// 深度排序降序
    /// </summary>
    public class DepthInfoDescent : System.Collections.IComparer
    {
        #region IComparer 成员
        public int Compare(object x, object y)
        {
            return ((DepthInfo)y).Price.CompareTo(((DepthInfo)x).Price);
        }
        #endregion
    }
    /// <summary>
    /// 深度
    /// </summary>
    public class DepthInfo
    {
        private decimal _Price;
        private decimal _Amt;

        public DepthInfo() { }
        public DepthInfo(decimal price, decimal amt)
        {
            this._Price = price;
            this._Amt = amt;
        }
        /// <summary>
        /// 价格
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
