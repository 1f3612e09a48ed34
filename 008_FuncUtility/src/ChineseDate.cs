using System;
using System.Globalization;

namespace FuncUtility
{
    /// <summary>
    /// One day seen in both the lunar (农历) and the solar calendar, on ChineseLunisolarCalendar.
    /// A lunar month is the calendar's month number: in a year with a leap month the leap month
    /// takes the number after its namesake and the later months move up by one (1 to 13).
    /// </summary>
    public class ChineseDate
    {
        public class ItemInfo
        {
            private int _Value;
            public int Value
            {
                get { return _Value; }
                set { _Value = value; }
            }

            private string _Name;
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
        }

        /// <summary>
        /// The first year that BirthPicker offers.
        /// </summary>
        private const int FirstYear = 1902;
        private static readonly ChineseLunisolarCalendar Calendar = new ChineseLunisolarCalendar();
        private static readonly string[] MonthNames = { "正月", "二月", "三月", "四月", "五月", "六月", "七月", "八月", "九月", "十月", "冬月", "腊月" };
        private static readonly string[] DayNames = {
            "初一", "初二", "初三", "初四", "初五", "初六", "初七", "初八", "初九", "初十",
            "十一", "十二", "十三", "十四", "十五", "十六", "十七", "十八", "十九", "二十",
            "廿一", "廿二", "廿三", "廿四", "廿五", "廿六", "廿七", "廿八", "廿九", "三十" };

        private DateTime solar;

        /// <summary>
        /// A lunar date. A part past its range (a 13th month in a year with no leap month, a 30th
        /// of a short month) is taken as the last one there is.
        /// </summary>
        public ChineseDate(int year, int month, int day)
        {
            int lastYear = Calendar.GetYear(Calendar.MaxSupportedDateTime);
            year = Math.Max(Calendar.GetYear(Calendar.MinSupportedDateTime), Math.Min(year, lastYear));
            month = Math.Max(1, Math.Min(month, Calendar.GetMonthsInYear(year)));
            day = Math.Max(1, Math.Min(day, Calendar.GetDaysInMonth(year, month)));
            solar = Calendar.ToDateTime(year, month, day, 0, 0, 0, 0);
        }

        /// <summary>
        /// A solar date; the fourth argument only tells this form from the lunar one.
        /// </summary>
        public ChineseDate(int year, int month, int day, object solarDate)
        {
            year = Math.Max(1, Math.Min(year, 9999));
            month = Math.Max(1, Math.Min(month, 12));
            day = Math.Max(1, Math.Min(day, DateTime.DaysInMonth(year, month)));
            DateTime dt = new DateTime(year, month, day);
            if (dt < Calendar.MinSupportedDateTime)
            {
                dt = Calendar.MinSupportedDateTime.Date;
            }
            if (dt > Calendar.MaxSupportedDateTime)
            {
                dt = Calendar.MaxSupportedDateTime.Date;
            }
            solar = dt;
        }

        public DateTime SolarDate
        {
            get { return solar; }
        }

        public int ChineseYear
        {
            get { return Calendar.GetYear(solar); }
        }

        public int ChineseMonth
        {
            get { return Calendar.GetMonth(solar); }
        }

        public int ChineseDay
        {
            get { return Calendar.GetDayOfMonth(solar); }
        }

        public ItemInfo[] ChineseYearList
        {
            get { return Range(FirstYear, Calendar.GetYear(Calendar.MaxSupportedDateTime), null); }
        }

        /// <summary>
        /// The months of ChineseYear; a leap month is named 闰 and its namesake, e.g. 闰二月.
        /// </summary>
        public ItemInfo[] ChineseMonthList
        {
            get
            {
                int year = ChineseYear;
                int leap = Calendar.GetLeapMonth(year);
                ItemInfo[] list = Range(1, Calendar.GetMonthsInYear(year), null);
                for (int i = 0; i < list.Length; i++)
                {
                    int month = list[i].Value;
                    if (leap > 0 && month >= leap)
                    {
                        list[i].Name = (month == leap ? "闰" : "") + MonthNames[month - 2];
                    }
                    else
                    {
                        list[i].Name = MonthNames[month - 1];
                    }
                }
                return list;
            }
        }

        public ItemInfo[] ChineseDayList
        {
            get { return Range(1, Calendar.GetDaysInMonth(ChineseYear, ChineseMonth), DayNames); }
        }

        public ItemInfo[] SolarYearList
        {
            get { return Range(FirstYear, Calendar.MaxSupportedDateTime.Year - 1, null); }
        }

        public ItemInfo[] SolarMonthList
        {
            get { return Range(1, 12, null); }
        }

        public ItemInfo[] SolarDayList
        {
            get { return Range(1, DateTime.DaysInMonth(solar.Year, solar.Month), null); }
        }

        private static ItemInfo[] Range(int first, int last, string[] names)
        {
            ItemInfo[] list = new ItemInfo[last - first + 1];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = new ItemInfo();
                list[i].Value = first + i;
                list[i].Name = names == null ? list[i].Value.ToString() : names[i];
            }
            return list;
        }
    }
}
