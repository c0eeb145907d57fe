// Stand-in for the maker's PrileLix.DbUtils library (not available): the SQLite helpers the
// program calls, handed on to System.Data.SQLite.
using System;
using System.Data.SQLite;

namespace PrileLix.DbUtils
{
    public static class SQLiteUtils
    {
        /// <summary>
        /// Opens the database file, creating it when it does not exist.
        /// </summary>
        public static SQLiteConnection GetConnection(string file)
        {
            SQLiteConnection cn = new SQLiteConnection("Data Source=" + file);
            cn.Open();
            return cn;
        }

        /// <summary>
        /// Schema version, kept in PRAGMA user_version (0 for a new file).
        /// </summary>
        public static long GetDBVersion(SQLiteConnection cn)
        {
            return Convert.ToInt64(ExecuteScalar("PRAGMA user_version", cn));
        }

        public static void SetDBVersion(long version, SQLiteConnection cn)
        {
            ExecuteNonQuery("PRAGMA user_version=" + version, cn);
        }

        public static int ExecuteNonQuery(string sql, SQLiteConnection cn)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, cn))
                return cmd.ExecuteNonQuery();
        }

        public static object ExecuteScalar(string sql, SQLiteConnection cn)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, cn))
                return cmd.ExecuteScalar();
        }
    }
}
