using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;

namespace FuncUtility
{
    /// <summary>
    /// Conversions for values read from a DbDataReader (DBNull included) and for the texts taken
    /// from an exchange's JSON. A value that can't be read gives 0, DateTime.MinValue or "".
    /// </summary>
    public class Utils
    {
        public static long GetLong(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            if (!(obj is string))
            {
                return Convert.ToInt64(obj);
            }
            long result;
            if (long.TryParse((string)obj, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            // "20.0" or "1E+3": read as a number, then cut to a whole one.
            return (long)Math.Truncate(GetDecimal(obj));
        }

        public static int GetInt(object obj)
        {
            return (int)GetLong(obj);
        }

        /// <summary>
        /// Reads "0E-18", "10.000000000000000000" and "" (a JSON null) alike, with the invariant
        /// culture.
        /// </summary>
        public static decimal GetDecimal(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            if (!(obj is string))
            {
                return Convert.ToDecimal(obj);
            }
            decimal result;
            if (decimal.TryParse((string)obj, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return 0;
        }

        public static DateTime GetDateTime(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return DateTime.MinValue;
            }
            if (obj is DateTime)
            {
                return (DateTime)obj;
            }
            DateTime result;
            if (DateTime.TryParse(obj.ToString(), out result))
            {
                return result;
            }
            return DateTime.MinValue;
        }

        public static string SafeString(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return "";
            }
            return obj.ToString();
        }

        //转换虚拟目录到绝对物理目录
        public static string GetMapPath(string strPath)
        {
            if (HttpContext.Current != null)
            {
                return HttpContext.Current.Server.MapPath(strPath);
            }
            else //非web程序引用
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strPath);
            }
        }

        /// <summary>
        /// 进行四舍五入
        /// </summary>
        public static decimal RoundDecimal(decimal dec, int digits)
        {
            return Math.Round(dec, digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Cuts toward negative infinity: 1.239 at 2 digits gives 1.23, -1.231 gives -1.24.
        /// </summary>
        public static decimal RoundDecimalDrop(decimal dec, int digits)
        {
            return Math.Floor(dec * Convert.ToDecimal(Math.Pow(10, digits))) / Convert.ToDecimal(Math.Pow(10, digits));
        }

        //序列化对象
        public static byte[] Serialize(object obj)
        {
            BinaryFormatter binFormatter = new BinaryFormatter();
            using (MemoryStream stm = new MemoryStream())
            {
                binFormatter.Serialize(stm, obj);
                return stm.ToArray();
            }
        }
    }
}
