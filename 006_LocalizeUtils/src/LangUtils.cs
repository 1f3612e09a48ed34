/*
 * Reads the user's language setting and the matching translation dictionary from data files. A
 * language code is taken from lng.dat; if that file is absent, the thread's current culture is
 * used. GetCurrentLng returns that code, and GetDict loads lang/<code>.dat as a JSON string map.
 * GetDict returns null for any code starting with "zh-". GetLngList loads lang/list.dat the same
 * way. All file reads go through ReadStringFromFile and GetMapPath, and failures become null or a
 * default language instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Web;
using System.IO;

namespace LocalizeUtils
{

    public class LangUtils
    {

        /// <summary>
        /// 获取支持的语言列表
        /// </summary>
        /// <returns>返回语言列表</returns>
        public static Dictionary<string, string> GetLngList()
        {
            // Any exception, including malformed JSON, returns null, so callers cannot tell a
            // broken list from a missing one.
            try
            {
                
                // The path is rooted: Path.Combine in GetMapPath returns it as it is, so
                // BaseDirectory is not doubled, and the web leaves it unmapped.
                string strListFile = GetMapPath(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lang"), "list.dat"));
                if (File.Exists(strListFile))
                {
                    string strJson = ReadStringFromFile(strListFile);

                    JavaScriptSerializer json = new JavaScriptSerializer();
                    // The file must hold a flat JSON object of string values; {"en-us":"English"}
                    // gives one entry.
                    return json.Deserialize<Dictionary<string, string>>(strJson);

                }
                else
                {
                    return null;
                }
            }
            catch {
                return null;
            }

        }


        /// <summary>
        /// 读取当前用户的语言
        /// </summary>
        /// <returns></returns>
        public static string  GetCurrentLng()
        {
            // The name is relative, so in a web request Server.MapPath resolves it against the
            // request path; elsewhere it resolves to BaseDirectory\lng.dat.
            string strCfg =  GetMapPath("lng.dat"); 
            string strLng = "zh-cn";
            try
            {
                //获取地区文件
                if (File.Exists(strCfg))
                {
                    string strContent = ReadStringFromFile(strCfg);
                    //如果收到空的地区，设置为中文
                    if (strContent != "")
                    {
                        // The stored code is lowercased as read, so "EN-US" becomes "en-us";
                        // surrounding whitespace or newlines are kept as part of the code.
                        strLng = strContent.ToLower();
                    }

                }
                //如果没有地区文件，那么根据系统代码页判断
                else
                {
                    //非中文则切换为英文
                    if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToLower().StartsWith("zh-") == false)
                        return "en-us";
                }

                return strLng;
            }
            catch
            {
                return "zh-cn";
            }
        }


        /// <summary>
        /// 读取当前用户的语言字典
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetDict()
        {
            try
            {

                // GetDict chooses the language with the same rules as GetCurrentLng but repeats
                // them here, so a change to one must be copied to the other.
                string strCfg =  GetMapPath("lng.dat"); 
                string strLng = "zh-cn";
                //获取地区文件
                if (File.Exists(strCfg))
                {
                    string strContent = ReadStringFromFile(strCfg);
                    //如果收到空的地区，设置为中文
                    if (strContent != "")
                    {
                        strLng = strContent.ToLower();
                    }

                    //中文则不生成语言字典
                    if (strLng.StartsWith("zh-") == false)
                    {

                        // The code becomes the file name directly, so "fr-fr" loads
                        // lang/fr-fr.dat; if it is missing the result is null, with no fallback to
                        // en-us.
                        string strLngFile = GetMapPath(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lang"), strLng + ".dat"));

                        //输入的语言包存在，则读取
                        if (File.Exists(strLngFile))
                        {
                            string strJson = ReadStringFromFile(strLngFile);

                            JavaScriptSerializer json = new JavaScriptSerializer();
                            return json.Deserialize<Dictionary<string, string>>(strJson);

                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }

                }

                //如果没有地区文件，那么根据系统代码页判断
                else
                {
                    //非中文则切换为英文
                    if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToLower().StartsWith("zh-") == false)
                    {

                        // With no lng.dat, any non-Chinese culture such as en-GB loads en-us.dat,
                        // which matches the "en-us" that GetCurrentLng returns in that case.
                        string strLngFile = GetMapPath(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lang"), "en-us.dat"));

                        //输入的语言包存在，则读取
                        if (File.Exists(strLngFile))
                        {
                            string strJson = ReadStringFromFile(strLngFile);

                            JavaScriptSerializer json = new JavaScriptSerializer();
                            return json.Deserialize<Dictionary<string, string>>(strJson);

                        }
                        else
                        {
                            return null;
                        }

                    }
                    else
                        return null;

                }

            }
            catch
            {
                return null;
            }


        }

        //从文件读文本
        private static string ReadStringFromFile(string FilePath)
        {
            try
            {
                // This StreamReader constructor still detects a byte order mark, so UTF-16 files
                // with a BOM are read correctly too.
                StreamReader sr = new StreamReader(FilePath, System.Text.Encoding.UTF8);
                string srAll = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
                return srAll;
            }
            catch
            {
                // An unreadable lng.dat therefore reads as empty, and the callers fall back to
                // zh-cn.
                return "";
            }
        }


        //转换虚拟目录到绝对物理目录
        private static string GetMapPath(string strPath)
        {
            // A path that is already physical (the lang folder under BaseDirectory) is used as
            // it is, in the web too.
            if (HttpContext.Current != null && !Path.IsPathRooted(strPath))
            {
                return HttpContext.Current.Server.MapPath(strPath);
            }
            else //非web程序引用
            {
                // Outside the web a relative name like "lng.dat" is placed under BaseDirectory; a
                // rooted path is returned unchanged by Path.Combine.
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strPath);

            }


        }

    }
}
