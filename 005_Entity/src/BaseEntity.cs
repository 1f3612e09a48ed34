/*
 * Shared static helpers used by the entity getters: two decimal rounding modes and a lazily loaded
 * translation lookup that formats its result with string.Format.
 */
using System;
using System.Collections.Generic;

using LocalizeUtils;

namespace Entity
{
    public class BaseEntity
    {
        /// <summary>
        /// 进行四舍五入
        /// </summary>
        public static decimal RoundDecimal(decimal dec, int digits)
        {
            return Math.Round(dec, digits, MidpointRounding.AwayFromZero);
        }
        public static decimal RoundDecimalDrop(decimal dec, int digits)
        {
            // Scales by 10^digits, floors, then scales back. For example, 1.2399 with 2 digits
            // gives 1.23, while -1.231 gives -1.24, because Math.Floor moves toward negative
            // infinity.
            return Math.Floor(dec*Convert.ToDecimal(Math.Pow(10, digits)))/Convert.ToDecimal(Math.Pow(10, digits));
        }

        private static bool IsInitLang = false;
        private static Dictionary<string, string> LngDict;
        /// <summary>
        /// 进行国际语言的转换
        /// </summary>
        public static string LocalizeString(string orign, params object[] replaces)
        {
            // The dictionary is fetched once. The flag is set even when the result is null, so a
            // null dictionary is not fetched again and every call formats the untranslated text.
            if (!IsInitLang)
            {
                LngDict = LangUtils.GetDict();
                IsInitLang = true;
            }
            if (LngDict == null)
                return string.Format(orign, replaces);

            string dealtext = orign;
            if (LngDict.ContainsKey(orign))
            {
                dealtext = LngDict[orign];
            }
            // The looked-up text or the original is used as a composite format string, so literal
            // braces must be doubled.
            return string.Format(dealtext, replaces);
        }
    }
}
