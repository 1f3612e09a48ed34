/*
 * Chooses the UI language and loads its string table from JSON files in the lang folder under the
 * application base directory. The language comes from lng.dat when that file exists. Otherwise it
 * comes from the current thread's culture: a culture starting with "zh-" counts as Chinese, and
 * any other culture falls back to English. GetLngList reads the catalogue in lang/list.dat,
 * GetCurrentLng returns the language code, and GetDict returns the matching key/value pack. All
 * three build paths through GetMapPath and read text through ReadStringFromFile, and they return
 * null or a default code instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Web;
using System.Web.Script.Serialization;
using System.Text;

namespace PatchUtility
{
    /// <summary>
    /// 多语言支持
    /// </summary>
    public class LangUtils
    {
        /// <summary>
        /// 获取语言列表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetLngList()
        {
            try
            {
                // list.dat must hold a JSON object with string values; anything else makes
                // Deserialize throw, and the catch returns null.
                string savePath = GetMapPath(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lang"), "list.dat"));
                if (File.Exists(savePath))
                {
                    string LngStr = ReadStringFromFile(savePath);

                    JavaScriptSerializer jss = new JavaScriptSerializer();

                    Dictionary<string, string> objFieldList = jss.Deserialize<Dictionary<string, string>>(LngStr);
                    return objFieldList;
                }
                else
                {
                    return null;
                }
            }
            catch { return null; }
        }
        /// <summary>
        /// 获取当前语言配置
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentLng()
        {
            //判断配置文件是否存在
            string savePath = GetMapPath("lng.dat");
            // This default stays when lng.dat exists but is empty or unreadable
            // (ReadStringFromFile yields ""), and the system culture is then not consulted.
            string lng = "zh-cn";
            try
            {
                if (File.Exists(savePath))
                {
                    string LngStr = ReadStringFromFile(savePath);
                    if (LngStr != "")
                    {
                        //获取语言代码
                        lng = LngStr.ToLower();
                    }
                }
                else
                {
                    //如果没有语言配置,则根据系统当前语言选择语言包            
                    if (!Thread.CurrentThread.CurrentCulture.Name.ToLower().StartsWith("zh-"))
                    {
                        //非中文系统...使用英文语言包
                        return "en-us";
                    }
                }

                // Without lng.dat, a Chinese culture such as "zh-TW" still yields "zh-cn", not the
                // culture name.
                return lng;
            }
            catch
            {
                return "zh-cn";
            }

        }
        /// <summary>
        /// 获取当前语言包
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetDict()
        {
            // Uses the same selection as GetCurrentLng. Null means a Chinese language was chosen,
            // the pack file is missing, or reading or parsing failed.
            try
            {
                //判断配置文件是否存在
                string savePath = GetMapPath("lng.dat");
                string lng = "zh-cn";
                if (File.Exists(savePath))
                {
                    string LngStr = ReadStringFromFile(savePath);
                    if (LngStr != "")
                    {
                        //获取语言代码
                        lng = LngStr.ToLower();
                    }

                    // Chinese codes load no pack. Any other code names its file directly, e.g.
                    // "fr-fr" → lang/fr-fr.dat.
                    if (!lng.StartsWith("zh-"))
                    {
                        string savePath2 = GetMapPath(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lang"), lng + ".dat"));
                        if (File.Exists(savePath2))
                        {
                            string LngStr2 = ReadStringFromFile(savePath2);
                            JavaScriptSerializer jss = new JavaScriptSerializer();

                            Dictionary<string, string> objFieldList = jss.Deserialize<Dictionary<string, string>>(LngStr2);
                            return objFieldList;
                        }
                        else { return null; }
                    }
                    else { return null; }
                }
                else
                {
                    //如果没有语言配置,则根据系统当前语言选择语言包            
                    if (!Thread.CurrentThread.CurrentCulture.Name.ToLower().StartsWith("zh-"))
                    {
                        //非中文系统...使用英文语言包
                        string savePath2 = GetMapPath(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lang"), "en-us.dat"));
                        // Without lng.dat, any non-Chinese culture, e.g. "de-DE", maps to
                        // en-us.dat.
                        if (File.Exists(savePath2))
                        {
                            string LngStr2 = ReadStringFromFile(savePath2);
                            JavaScriptSerializer jss = new JavaScriptSerializer();

                            Dictionary<string, string> objFieldList = jss.Deserialize<Dictionary<string, string>>(LngStr2);
                            return objFieldList;
                        }
                        else { return null; }
                    }
                    else { return null; }
                }
            }
            catch { return null; }

        }
        #region 从字符串文件中读取内容(私有方法)
        /// <summary>
        /// 从字符串文件中读取内容
        /// </summary>
        /// <param name="FilePath">字符串文件</param>
        /// <returns>返回字符串内容</returns>
        private static string ReadStringFromFile(string FilePath)
        {
            try
            {
                // StreamReader still honours a byte-order mark if present. Any failure returns "",
                // which callers treat like an empty file.
                StreamReader sr = new System.IO.StreamReader(FilePath, Encoding.UTF8);

                string strContent = sr.ReadToEnd();

                sr.Close();
                sr.Dispose();

                return strContent;

            }
            catch
            {
                return "";
            }
        }
        #endregion
        #region 获取文件完整路径(私有方法)
        /// <summary>
        /// Outside a web request, Path.Combine returns an already rooted strPath unchanged, and
        /// relative names like "lng.dat" resolve against the base directory.
        /// </summary>
        private static string GetMapPath(string strPath)
        {
            // A path that is already physical (the lang folder under BaseDirectory) is used as
            // it is, in the web too.
            if (HttpContext.Current != null && !Path.IsPathRooted(strPath))
            {
                return HttpContext.Current.Server.MapPath(strPath);
            }
            else
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strPath);
            }
        }
        #endregion
    }
}
