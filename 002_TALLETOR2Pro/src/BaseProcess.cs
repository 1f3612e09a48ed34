/*
 * Reads the database connection string from Config.xml, turns it into a DbUtility, and offers
 * static helpers that read tables, insert coin accounts and list them joined with their platform
 * names, plus WinForms message and confirm dialogs. GetData, AddAccount and GetAccountsList take
 * the DbUtility that GetDbUtility builds, and GetConfigDbString supplies a string GetDbUtility
 * accepts. The class keeps no state of its own.
 */
using System;
using System.Linq;
using DataAccess;
using FuncUtility;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace TALLETOR2Pro
{
    public class BaseProcess
    {
        public static DataTable GetData(DbUtility dbUtility, string TableName)
        {
            string sql = "select * from " + TableName;
            return dbUtility.ExecuteData(sql);
        }

        public static long AddAccount(DbUtility dbUtility, CoinsAccountInfo cai)
        {
            // ExecuteScalar fills {0} to {5} with the six account values in order, and RETURNING
            // id makes the insert yield the new row's id.
            object oID = dbUtility.ExecuteScalar("insert into XT_CoinsAccount(AccountName,ApiCode,ApiKey,ApiSecret,PublicKey,PrivateKey) values({0},{1},{2},{3},{4},{5}) RETURNING id",
                      cai.AccountName,cai.ApiCode,cai.ApiKey,cai.ApiSecret,cai.PublicKey,cai.PrivateKey);
            // A DBNull result gives 0, so 0 means no id came back.
            if (oID != DBNull.Value)
            {
                return Utils.GetLong(oID);
            }
            return 0;

        }

        public static CoinsAccountInfo[] GetAccountsList(DbUtility dbUtility)
        {
            // Joins each account to XT_CoinsApi by ApiCode, so an account whose ApiCode has no
            // match there is left out.
            string strWhere = "where o.ApiCode=ap.ApiCode ";


            System.Collections.ArrayList al = new System.Collections.ArrayList();
            System.Data.Common.DbDataReader dr = dbUtility.ExecuteReader("select o.*,ap.ApiName from XT_CoinsAccount o,XT_CoinsApi ap " + strWhere);
            // The finally block closes the reader even if a field conversion throws partway
            // through.
            try
            {
                while (dr.Read())
                {
                    CoinsAccountInfo cai = new CoinsAccountInfo();
                    cai.ID = Utils.GetLong(dr["ID"]);
                    cai.AccountName = Utils.SafeString(dr["AccountName"]);
                    cai.ApiCode = Utils.SafeString(dr["ApiCode"]);
                    cai.ApiName = Utils.SafeString(dr["ApiName"]);
                    cai.ApiKey = Utils.SafeString(dr["ApiKey"]);
                    cai.ApiSecret = Utils.SafeString(dr["ApiSecret"]);
                    cai.PublicKey = Utils.SafeString(dr["PublicKey"]);
                    cai.PrivateKey = Utils.SafeString(dr["PrivateKey"]);
                    cai.CreateTime = Utils.GetDateTime(dr["CreateTime"]);

                    al.Add(cai);

                }
            }
            finally
            {
                dr.Close();
                dr.Dispose();
            }
            // No matching rows gives an empty array.
            return (CoinsAccountInfo[])al.ToArray(typeof(CoinsAccountInfo));
        }

        public static DbUtility GetDbUtility(string dbType,string DbString)
        {
            DbFactory df = new DbFactory();
            string dbpath = DbString;
            // A "pgsql=" prefix overrides dbType; for "pgsql=Host=h;Password={password}", the
            // six-character prefix is cut off and the {password} token is replaced.
            if (dbpath.StartsWith("pgsql="))
            {
                dbType = "pgsql";
                dbpath = dbpath.Substring(6, dbpath.Length - 6).Replace("{password}", "PGSQL_PASSWORD_PLACEHOLDER");
            }
            if (dbType == "sqlite")
            {
                // For sqlite, the stored path is mapped to a file path and wrapped in a connection
                // string with a fixed password.
                dbpath = "Data Source=" + Utils.GetMapPath(dbpath) + ";Password=SQLITE_PASSWORD_PLACEHOLDER";
            }
            return df.Create(dbType,dbpath);
        }

        public static string GetConfigDbString()
        {

            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Utils.GetMapPath("Config.xml"));
            // If Settings/DbPath has no text node, SelectSingleNode returns null and reading Value
            // throws.
            return xDoc.SelectSingleNode("Settings/DbPath/text()").Value;
        }

        public static void Msg(string MessageCnt)
        {
            MessageBox.Show(MessageCnt);
        }

        public static void Msg(string MessageCnt,string Title)
        {
            MessageBox.Show(MessageCnt, Title);
        }

        public static bool Confirm(string MessageCnt)
        {
            // Only OK gives true, and closing the dialog counts as Cancel.
            if (MessageBox.Show(MessageCnt.ToString(), "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                return true;
            else
                return false;
        }
    }
}
