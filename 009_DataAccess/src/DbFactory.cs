using System;

namespace DataAccess
{
    public class DbFactory
    {
        /// <summary>
        /// dbType is "sqlite" (connectionString "Data Source=file") or "pgsql" (an Npgsql
        /// connection string).
        /// </summary>
        public DbUtility Create(string dbType, string connectionString)
        {
            if (dbType != "sqlite" && dbType != "pgsql")
            {
                throw new ArgumentException("Unknown database type: " + dbType);
            }
            return new DbUtility(dbType, connectionString);
        }
    }
}
