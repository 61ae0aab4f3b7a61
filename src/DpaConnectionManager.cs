/*
 * Builds SQL Server connections from the app config and prepares commands on them. The connection
 * string comes from the SQLCON entry. When that entry is absent, it comes from SQLCOM, with its
 * argess_config text replaced by the requested database name. Either way the stored string is
 * encoded and goes through Decript first. ConfigureCommand and ExecuteDataset let data-access code
 * run queries, and CloseConnection leaves connections of open transactions alone.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
namespace WebShopSync
{
    public class DpaConnectionManager
    {

        /// <summary>
        /// The connection passed in is always replaced, so its value is never used. Throws the
        /// open's own error when the database cannot be opened.
        /// </summary>
        public static SqlConnection GetConnection(SqlConnection sqlcon, string DatabaseName = "")
        {


            // SQLCON takes precedence, and DatabaseName only matters on the SQLCOM path. If
            // neither entry exists, reading ConnectionString throws NullReferenceException.
            if (ConfigurationManager.ConnectionStrings["SQLCON"] == null)
                sqlcon = new SqlConnection(Decript(ConfigurationManager.ConnectionStrings["SQLCOM"].ConnectionString).Replace("argess_config", DatabaseName));
            else
                sqlcon = new SqlConnection(Decript(ConfigurationManager.ConnectionStrings["SQLCON"].ConnectionString));

            try
            {
                if (sqlcon.State == ConnectionState.Closed)
                    sqlcon.Open();
            }
            catch
            {
                throw;
            }
            return sqlcon;
        }

        /// <summary>
        /// Same arithmetic as CGlobalValue.Decript, but without its empty check. Empty input still
        /// gives empty output, while null throws.
        /// </summary>
        public static string Decript(string Pass)
        {

            string output = "";
            int count = 1;
            foreach (char s in Pass.ToCharArray())
            {
                int code = (int)s;
                int decript = (code - 12) / count;
                output = output + ((char)decript);
                count++;

            }
            return output;
        }

        /// <summary>
        /// Unlike the overload above, this calls Open without checking the state; a newly built
        /// connection is always closed at this point.
        /// </summary>
        public static SqlConnection GetConnection(string DatabaseName = "")
        {
            SqlConnection sqlcon;
            if (ConfigurationManager.ConnectionStrings["SQLCON"] == null)
            {
                sqlcon = new SqlConnection(Decript(ConfigurationManager.ConnectionStrings["SQLCOM"].ConnectionString).Replace("argess_config", DatabaseName));
            }

            else
                sqlcon = new SqlConnection(Decript(ConfigurationManager.ConnectionStrings["SQLCON"].ConnectionString));

            try
            {
                sqlcon.Open();
            }
            catch
            {
                throw;
            }
            return sqlcon;
        }

        /// <summary>
        /// When sqlcon is null, the new connection is not handed back to the caller, so only the
        /// returned command (through cmd.Connection) can reach it.
        /// </summary>
        internal static SqlCommand ConfigureCommand(SqlConnection sqlcon = null, SqlTransaction sqlTran = null, string DatabaseName = "")
        {
            if (sqlcon == null)
                sqlcon = GetConnection(sqlcon, DatabaseName);
            if (sqlcon.State != ConnectionState.Open)
                sqlcon.Open();
            SqlCommand cmd = sqlcon.CreateCommand();
            if (sqlTran != null)
                cmd.Transaction = sqlTran;

            // int.MaxValue seconds, so queries are not cut off at the 30-second default.
            cmd.CommandTimeout = int.MaxValue;
            return cmd;
        }

        /// <summary>
        /// A connection used by a transaction stays open, because closing it would roll back the
        /// uncommitted work. The caller closes it after commit or rollback.
        /// </summary>
        public static void CloseConnection(SqlConnection sqlcon, SqlTransaction sqlTran = null)
        {
            if (sqlTran == null)
                if (sqlcon != null)
                    sqlcon.Close();
        }

        /// <summary>
        /// Fill opens the command's connection if it is closed and returns it to that state
        /// afterwards. Each result set becomes one DataTable in the DataSet.
        /// </summary>
        internal static DataSet ExecuteDataset(SqlCommand cmd)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            da.SelectCommand = cmd;
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds;
        }

    }
}
