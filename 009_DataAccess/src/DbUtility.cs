/*
 * Runs SQL against SQLite or PostgreSQL, chosen by the dbType string given at construction. Every
 * call opens a fresh connection through CreateConnection and builds its command through
 * CreateCommand, which turns {n} placeholders into named parameters. ExecuteData and ExecuteScalar
 * close their connection before returning; ExecuteReader leaves it open for the reader to close.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Npgsql;

namespace DataAccess
{
    public class DbUtility
    {
        private readonly string dbType;
        private readonly string connectionString;

        public DbUtility(string dbType, string connectionString)
        {
            this.dbType = dbType;
            this.connectionString = connectionString;
            if (dbType == "sqlite")
            {
                // Debian's SQLite has no encryption (sqlite3_key is missing), so the file is
                // opened without the Password the caller adds.
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                // The builder parses the key/value pairs. Its Remove does nothing when there is no
                // Password key.
                builder.ConnectionString = connectionString;
                builder.Remove("Password");
                this.connectionString = builder.ConnectionString;
            }
        }

        private DbConnection CreateConnection()
        {
            // Any dbType other than "sqlite" falls through to Npgsql.
            if (dbType == "sqlite")
            {
                return new SqliteConnection(connectionString);
            }
            return new NpgsqlConnection(connectionString);
        }

        /// <summary>
        /// {0}, {1}... in sql stand for values[0], values[1]... and are sent as parameters.
        /// </summary>
        private DbCommand CreateCommand(DbConnection conn, string sql, object[] values)
        {
            DbCommand cmd = conn.CreateCommand();
            // For example, "WHERE a={0} AND b={1}" becomes "WHERE a=@p0 AND b=@p1", bound below to
            // values[0] and values[1].
            cmd.CommandText = Regex.Replace(sql, @"\{(\d+)\}", "@p$1");
            for (int i = 0; values != null && i < values.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                // A null value becomes DBNull.Value, so the database receives SQL NULL.
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        public DataTable ExecuteData(string sql)
        {
            using (DbConnection conn = CreateConnection())
            {
                conn.Open();
                using (DbCommand cmd = CreateCommand(conn, sql, null))
                using (DbDataReader dr = cmd.ExecuteReader())
                {
                    DataTable dt = new DataTable();
                    // Load reads every row before the using blocks close the reader and
                    // connection, so the table stays usable after return.
                    dt.Load(dr);
                    return dt;
                }
            }
        }

        public object ExecuteScalar(string sql, params object[] values)
        {
            using (DbConnection conn = CreateConnection())
            {
                conn.Open();
                using (DbCommand cmd = CreateCommand(conn, sql, values))
                {
                    // A query with no rows gives null; mapping it to DBNull.Value lets callers
                    // treat no row and a NULL column alike, as the Utils getters do.
                    return cmd.ExecuteScalar() ?? DBNull.Value;
                }
            }
        }

        /// <summary>
        /// The reader owns its connection: closing the reader closes it.
        /// </summary>
        public DbDataReader ExecuteReader(string sql)
        {
            DbConnection conn = CreateConnection();
            try
            {
                conn.Open();
                return CreateCommand(conn, sql, null).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // If Open or ExecuteReader throws, no reader exists to close the connection, so it
                // is disposed here before rethrowing.
                conn.Dispose();
                throw;
            }
        }
    }
}
