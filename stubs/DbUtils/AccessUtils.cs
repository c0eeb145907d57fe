// Stand-in for the maker's PrileLix.DbUtils library (not available): the Access helpers the
// managers call, handed on to System.Data.OleDb.
using System.Data;
using System.Data.OleDb;

namespace PrileLix.DbUtils
{
    public static class AccessUtils
    {
        /// <summary>
        /// Connection to the .mdb file whose path is stored in the settings.
        /// </summary>
        public static OleDbConnection GetConnection(string file)
        {
            return new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
        }

        public static bool TableExists(OleDbConnection cn, string table)
        {
            Open(cn);
            using (DataTable tables = cn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, table, "TABLE" }))
                return tables.Rows.Count > 0;
        }

        public static int ExecuteNonQuery(string sql, OleDbConnection cn)
        {
            Open(cn);
            using (OleDbCommand cmd = new OleDbCommand(sql, cn))
                return cmd.ExecuteNonQuery();
        }

        public static object ExecuteScalar(string sql, OleDbConnection cn)
        {
            Open(cn);
            using (OleDbCommand cmd = new OleDbCommand(sql, cn))
                return cmd.ExecuteScalar();
        }

        public static DataTable CreateTableAndFill(string sql, OleDbConnection cn)
        {
            Open(cn);
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, cn))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        private static void Open(OleDbConnection cn)
        {
            if (cn.State == ConnectionState.Closed)
                cn.Open();
        }
    }
}
