/*
 * Opens connections to the SQLite database and runs parameterized SQL for every business class.
 * Open runs App_Data/schema.sql when the database has no objects and turns foreign keys on.
 * Execute, Scalar and Query then build each command from alternating name and value arguments.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Web.Hosting;
using Mono.Data.Sqlite;

namespace BLL
{
    // The SQLite database named by the "MeldeVel" connection string; created from App_Data/schema.sql on first use.
    internal static class Db
    {
        private static readonly object schemaLock = new object();
        /// <summary>
        /// Set after the first Open in this process so later opens skip the sqlite_master count;
        /// the lock keeps two first requests from both running the schema.
        /// </summary>
        private static bool schemaReady;

        public static SqliteConnection Open()
        {
            var conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["MeldeVel"].ConnectionString);
            conn.Open();
            lock (schemaLock)
            {
                if (!schemaReady && Convert.ToInt64(Scalar(conn, "SELECT COUNT(*) FROM sqlite_master")) == 0)
                    Execute(conn, File.ReadAllText(HostingEnvironment.MapPath("~/App_Data/schema.sql")));
                schemaReady = true;
            }
            // SQLite keeps this setting per connection, so it is set on every open.
            Execute(conn, "PRAGMA foreign_keys = ON");
            return conn;
        }

        // args: parameter name, value, name, value...
        private static SqliteCommand Command(SqliteConnection conn, string sql, object[] args)
        {
            var cmd = new SqliteCommand(sql, conn);
            // args must alternate name and value; an odd count reads past the end.
            for (int i = 0; i < args.Length; i += 2)
            {
                // DateTime values are sent as invariant yyyy-MM-dd HH:mm:ss text, which SQLite
                // date() reads and Date below parses back; null becomes DBNull.
                object value = args[i + 1] is DateTime date ? date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : args[i + 1];
                cmd.Parameters.AddWithValue((string)args[i], value ?? DBNull.Value);
            }
            return cmd;
        }

        public static int Execute(SqliteConnection conn, string sql, params object[] args)
        {
            using (var cmd = Command(conn, sql, args))
                return cmd.ExecuteNonQuery();
        }

        public static object Scalar(SqliteConnection conn, string sql, params object[] args)
        {
            using (var cmd = Command(conn, sql, args))
                return cmd.ExecuteScalar();
        }

        public static List<T> Query<T>(SqliteConnection conn, string sql, Func<IDataRecord, T> map, params object[] args)
        {
            var rows = new List<T>();
            using (var cmd = Command(conn, sql, args))
            using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                    rows.Add(map(reader));
            return rows;
        }

        public static DateTime? Date(object value)
        {
            return value == null || value is DBNull ? (DateTime?)null : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
        }
    }
}
