// Stand-in for the maker's ERP libraries: the SqlClient calls that the stand-in classes share.
using System.Data;
using System.Data.SqlClient;

namespace ErpStandIn
{
    static class ErpDb
    {
        static SqlCommand Command(SqlConnection con, string sql, object[] nameValues)
        {
            var cmd = new SqlCommand(sql, con);
            for (int i = 0; i < nameValues.Length; i += 2)
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? System.DBNull.Value);
            return cmd;
        }

        public static object Scalar(string connectionString, string sql, params object[] nameValues)
        {
            using (var con = new SqlConnection(connectionString))
            {
                con.Open();
                object value = Command(con, sql, nameValues).ExecuteScalar();
                return value == System.DBNull.Value ? null : value;
            }
        }

        public static int Exec(string connectionString, string sql, params object[] nameValues)
        {
            using (var con = new SqlConnection(connectionString))
            {
                con.Open();
                return Command(con, sql, nameValues).ExecuteNonQuery();
            }
        }

        /// <summary>A key column's value; Guid.Empty for NULL.</summary>
        public static System.Guid Id(object value)
        {
            return value is System.Guid id ? id : System.Guid.Empty;
        }

        public static DataTable Table(string connectionString, string sql, params object[] nameValues)
        {
            using (var con = new SqlConnection(connectionString))
            {
                var table = new DataTable();
                new SqlDataAdapter(Command(con, sql, nameValues)).Fill(table);
                return table;
            }
        }
    }
}
