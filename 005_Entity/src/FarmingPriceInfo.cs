/*
 * Pairs a decimal price with a timestamp as plain stored values with no checks; an unset time
 * stays DateTime.MinValue.
 */
using System;

namespace Entity
{
    public class FarmingPriceInfo
    {
        private decimal _price;
        private DateTime _time;
        /// <summary>
        /// 价格
        /// </summary>
        public decimal price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime time
        {
            get { return _time; }
            set { _time = value; }
        }
    }
}
