/*
 * Each account test runs once per engine listed by Engines, on a database that EmptyDatabase
 * prepares. The config test rewrites Config.xml in Env.Dir and always puts the kept text back. The
 * dialog test answers message boxes through Ui.Answering, which gives back the messages shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using TALLETOR2Pro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// BaseProcess of 002_TALLETOR2Pro: config, accounts, tables and message boxes, on SQLite
    /// and on the PostgreSQL that test.sh starts.
    /// </summary>
    public class AccountTests
    {
        /// <summary>
        /// Feeds the Theory tests, so each one runs on SQLite and then on PostgreSQL.
        /// </summary>
        public static IEnumerable<object[]> Engines()
        {
            yield return new object[] { "sqlite" };
            yield return new object[] { "pgsql" };
        }

        /// <summary>
        /// A DbUtility on an empty database of that engine, with the shipped schema applied.
        /// </summary>
        private static DbUtility EmptyDatabase(string engine)
        {
            string dbString;
            if (engine == "sqlite")
            {
                // A fresh file under a new Guid name for each call, so SQLite tests never share
                // data.
                dbString = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            }
            else
            {
                dbString = Environment.GetEnvironmentVariable("TALLETOR_PGSQL");
                // The PostgreSQL connection string comes only from TALLETOR_PGSQL, and the test
                // fails at once if it lacks the "pgsql=" prefix.
                Assert.StartsWith("pgsql=", dbString);
            }
            // "sqlite" is passed for both engines; the PostgreSQL case differs only through its
            // connection string.
            DbUtility db = BaseProcess.GetDbUtility("sqlite", dbString);
            if (engine == "pgsql")
            {
                // The PostgreSQL database is shared by every test, so both tables are dropped
                // before the schema runs again.
                db.ExecuteScalar("DROP TABLE IF EXISTS XT_CoinsAccount, XT_CoinsApi");
            }
            db.ExecuteScalar(File.ReadAllText(Path.Combine(Env.Dir, "schema", engine + ".sql")));
            return db;
        }

        private static CoinsAccountInfo Account(string name, string apiCode)
        {
            // PrivateKey is null here, and the listing test expects it back as "".
            return new CoinsAccountInfo { AccountName = name, ApiCode = apiCode, ApiKey = "key", ApiSecret = "secret-" + name, PublicKey = "", PrivateKey = null };
        }

        [Fact]
        public void ConfigNamesTheDatabaseAndAMissingDbPathThrows()
        {
            string config = Path.Combine(Env.Dir, "Config.xml");
            string kept = File.ReadAllText(config);
            Assert.Equal("garneren.db", BaseProcess.GetConfigDbString());
            try
            {
                File.WriteAllText(config, "<Settings><DbPath></DbPath></Settings>");
                // An empty DbPath is expected to throw NullReferenceException. The finally block
                // restores the file even when this assertion fails.
                Assert.Throws<NullReferenceException>(() => BaseProcess.GetConfigDbString());
            }
            finally
            {
                File.WriteAllText(config, kept);
            }
        }

        [Theory]
        [MemberData(nameof(Engines))]
        public void AccountsAreAddedAndListedWithTheirApiName(string engine)
        {
            DbUtility db = EmptyDatabase(engine);
            // The one-minute margin on each side allows for the clock of the database server.
            DateTime before = DateTime.Now.AddMinutes(-1);
            long first = BaseProcess.AddAccount(db, Account("O'Brien", "hbc"));
            // "nowhere" has no row in XT_CoinsApi, so only the first account is listed, while the
            // ids still run on by one. The apostrophe in "O'Brien" checks that names are stored as
            // given.
            long second = BaseProcess.AddAccount(db, Account("orphan", "nowhere"));
            Assert.True(first > 0);
            Assert.Equal(first + 1, second);
            CoinsAccountInfo listed = Assert.Single(BaseProcess.GetAccountsList(db));
            Assert.Equal(first, listed.ID);
            Assert.Equal("O'Brien", listed.AccountName);
            Assert.Equal("HBC", listed.ApiName);
            // The secret "secret-O'Brien" shows as its first four characters and eight asterisks,
            // a mask that does not follow the secret's length.
            Assert.Equal("secr********", listed.DisplayApiSecret);
            Assert.Equal("", listed.PrivateKey);
            Assert.InRange(listed.CreateTime, before, DateTime.Now.AddMinutes(1));
        }

        [Theory]
        [MemberData(nameof(Engines))]
        public void GetDataGivesEveryRow(string engine)
        {
            DbUtility db = EmptyDatabase(engine);
            BaseProcess.AddAccount(db, Account("a", "hbc"));
            BaseProcess.AddAccount(db, Account("b", "x"));
            DataTable accounts = BaseProcess.GetData(db, "XT_CoinsAccount");
            // Unlike GetAccountsList, GetData returns the orphan account too.
            Assert.Equal(new[] { "a", "b" }, accounts.Rows.Cast<DataRow>().Select(r => (string)r["AccountName"]).OrderBy(n => n));
            // The schema seeds "hbc" as the first row of XT_CoinsApi.
            Assert.Equal("hbc", BaseProcess.GetData(db, "XT_CoinsApi").Rows[0]["ApiCode"]);
        }

        [Fact]
        public void MsgAndConfirmShowMessageBoxes()
        {
            Assert.Equal(new[] { "saved" }, Ui.Answering(DialogResult.OK, () => BaseProcess.Msg("saved", "title")));
            bool answer = false;
            // Confirm gives true for OK and false for Cancel, and each call shows exactly one box.
            Ui.Answering(DialogResult.OK, () => answer = BaseProcess.Confirm("delete?"));
            Assert.True(answer);
            Assert.Equal(new[] { "delete?" }, Ui.Answering(DialogResult.Cancel, () => answer = BaseProcess.Confirm("delete?")));
            Assert.False(answer);
        }
    }
}
