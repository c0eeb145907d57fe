// Stand-in for the maker's PrileLix.DbUtils library (not available): the SQL Server helpers the
// managers call, handed on to System.Data.SqlClient.
using System.Data;
using System.Data.SqlClient;

namespace PrileLix.DbUtils
{
    public static class SQLServerUtils
    {
        public static int CommandExecuteNonQuery(string sql, SqlConnection cn, SqlTransaction transaction = null)
        {
            using (SqlCommand cmd = CreateCommand(sql, cn, transaction))
                return cmd.ExecuteNonQuery();
        }

        public static object CommandExecuteScalar(string sql, SqlConnection cn, SqlTransaction transaction = null)
        {
            using (SqlCommand cmd = CreateCommand(sql, cn, transaction))
                return cmd.ExecuteScalar();
        }

        public static DataTable CreateDataTableAndFill(string sql, SqlConnection cn, SqlTransaction transaction = null, SqlParameter[] parameters = null)
        {
            using (SqlCommand cmd = CreateCommand(sql, cn, transaction))
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
            {
                if (parameters != null)
                    cmd.Parameters.AddRange(parameters);
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        private static SqlCommand CreateCommand(string sql, SqlConnection cn, SqlTransaction transaction)
        {
            if (cn.State == ConnectionState.Closed)
                cn.Open();
            return new SqlCommand(sql, cn, transaction);
        }
    }
}
