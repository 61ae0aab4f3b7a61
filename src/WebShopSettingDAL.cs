/*
 * Reads and writes rows of the dbo.WebShopSetting table, where each row has an Id, an integer Type
 * and a Key/Value string pair. Every public method follows the same steps: get a command from
 * DpaConnectionManager, set parameterised SQL, run it inside a catch-all, close the command's
 * connection, and return the result. Any SQL or parsing error is absorbed, so callers only see a
 * default result: 0, an unfilled model, or a partial or empty list. Each read method builds its
 * models through ConvertDataRowToObject.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace WebShopSync
{
    public sealed class WebShopSettingDAL
    {
        public static int Insert(int type, string key, string value)
        {
            // The INSERT and SELECT SCOPE_IDENTITY() run as one batch. The INSERT returns no
            // result set, so ExecuteScalar gets the identity value created in this scope.
            string cmdText = "INSERT INTO dbo.WebShopSetting ([Type], [Key], [Value]) " +
                "VALUES (@type, @key, @value) " +
                "SELECT SCOPE_IDENTITY() as Id";

            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null,null,"");
            cmd.CommandText = cmdText;

            cmd.Parameters.AddWithValue("@type", type);
            cmd.Parameters.AddWithValue("@key", key);
            cmd.Parameters.AddWithValue("@value", value);


            // Stays 0 when the insert or the parse fails, so 0 means no Id was obtained.
            int newId = 0;
            try
            {
                newId = int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch
            {

            }

            // The connection is closed after the try block, so this also runs when the command
            // threw.
            DpaConnectionManager.CloseConnection(cmd.Connection,null);

            return newId;
        }

        public static int Update(int id, int type, string key, string value)
        {
            string cmdText = "UPDATE dbo.WebShopSetting SET [Type] = @type, [Key] = @key, [Value] = @value " +
                "WHERE  [id] = @id" +
                " ";

            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null,null,"");
            cmd.CommandText = cmdText;

            cmd.Parameters.AddWithValue("@id", id);
            cmd.Parameters.AddWithValue("@type", type);
            cmd.Parameters.AddWithValue("@key", key);
            cmd.Parameters.AddWithValue("@value", value);

            // ExecuteNonQuery gives the number of rows changed, so 0 covers both "no row with this
            // id" and a failed command.
            int result = 0;
            try
            {
                result = cmd.ExecuteNonQuery();
            }
            catch
            {

            }

            DpaConnectionManager.CloseConnection(cmd.Connection,null);

            return result;
        }

        public static int Delete(int id)
        {
            string cmdText = "DELETE FROM dbo.WebShopSetting  " +
                "WHERE  [id] = @id" +
                " ";

            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null,null,"");
            cmd.CommandText = cmdText;

            cmd.Parameters.AddWithValue("@id", id);

            // As in Update, the result is 1 when the row existed, and 0 when it did not or the
            // command failed.
            int result = 0;
            try
            {
                result = cmd.ExecuteNonQuery();
            }
            catch
            {

            }

            DpaConnectionManager.CloseConnection(cmd.Connection,null);

            return result;
        }

        public static WebShopSettingModel Select(int id)
        {
            string cmdText = "SELECT * FROM dbo.WebShopSetting  " +
                "WHERE  [id] = @id" +
                " ";

            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null,null,"");
            cmd.CommandText = cmdText;

            cmd.Parameters.AddWithValue("@id", id);

            // When no row matches, or reading fails, the caller gets this unfilled model rather
            // than null.
            WebShopSettingModel result = new WebShopSettingModel();
            try
            {
                SqlDataReader reader = cmd.ExecuteReader();
                // Id is the key, so at most the first row is read.
                if (reader.Read())
                    result = ConvertDataRowToObject(reader);
            }
            catch
            {

            }

            DpaConnectionManager.CloseConnection(cmd.Connection,null);

            return result;
        }

        public static List<WebShopSettingModel> SelectByType(int type)
        {
            string cmdText = "SELECT * FROM dbo.WebShopSetting  " +
                "WHERE  [type] = @type" +
                " ";

            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null,null,"");
            cmd.CommandText = cmdText;

            cmd.Parameters.AddWithValue("@type", type);

            // If an error happens partway through reading, the rows already added are still
            // returned.
            List<WebShopSettingModel> result = new List<WebShopSettingModel>();
            try
            {
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                    result.Add(ConvertDataRowToObject(reader));
            }
            catch
            {

            }

            DpaConnectionManager.CloseConnection(cmd.Connection,null);

            return result;
        }

        public static List<WebShopSettingModel> SelectAll()
        {
            string cmdText = "SELECT * FROM dbo.WebShopSetting";

            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null,null,"");
            cmd.CommandText = cmdText;

           
            List<WebShopSettingModel> result = new List<WebShopSettingModel>();
            try
            {
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                    result.Add(ConvertDataRowToObject(reader));
            }
            catch
            {

            }

            DpaConnectionManager.CloseConnection(cmd.Connection,null);

            return result;
        }

        /// <summary>
        /// Reads the columns by name and converts Id and Type through their string form. A NULL Id
        /// or Type makes int.Parse throw, and the calling method's catch absorbs that error. A NULL
        /// Key or Value does not throw.
        /// </summary>
        static WebShopSettingModel ConvertDataRowToObject(SqlDataReader dr)
        {
            WebShopSettingModel result = new WebShopSettingModel();

            result.Id = int.Parse(dr["Id"].ToString());
            result.Type = int.Parse(dr["Type"].ToString());
            result.Key = dr["Key"].ToString();
            result.Value = dr["Value"].ToString();

            return result;
        }
    }
}
