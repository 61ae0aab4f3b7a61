/*
 * Writes and reads rows of the LogWebShopSync table. Each row holds a uID, a GUID code, an event
 * text, and a date that the database fills with GETDATE() on insert. Every method gets its command
 * from DpaConnectionManager, swallows SQL errors and then closes the connection. The read methods
 * turn each row into a model through ConvertRowToObject.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using WebShopSync.Model;

namespace WebShopSync.DataAccess
{
    public sealed class LogWebShopSyncDAL
    {


        /// <summary>
        /// Any insert error is swallowed, so a failed log write is silent and the caller cannot
        /// tell it happened.
        /// </summary>
        internal static void Insert(Guid GuCode, string uID, string Event)
        {
            string cmdText = @"Insert Into LogWebShopSync ([uID], GuCode, [Event]) VALUES (@uID, @GuCode, @Event) ";

            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null, null, "");
            cmd.CommandText = cmdText;
            cmd.Parameters.AddWithValue("uID", uID);
            cmd.Parameters.AddWithValue("Event", Event);
            cmd.Parameters.AddWithValue("GuCode", GuCode);

            try { cmd.ExecuteNonQuery(); } catch { }
            DpaConnectionManager.CloseConnection(cmd.Connection);
        }

        internal static List<LogWebShopSyncModel> SelectAll()
        {
            string Command = @"SELECT * FROM LogWebShopSync";

            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null, null, "");
            cmd.CommandText = Command;
            SqlDataReader dr;
            List<LogWebShopSyncModel> logs = new List<LogWebShopSyncModel>();
            // On an error, the list is still returned holding the rows read before the failure; an
            // error before the first row gives an empty list.
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    logs.Add(ConvertRowToObject(dr));
                }
            }
            catch { }
            DpaConnectionManager.CloseConnection(cmd.Connection);
            return logs;
        }

        internal static List<LogWebShopSyncModel> SelectByDate(DateTime minDate, DateTime maxDate)
        {
            // BETWEEN includes both ends, so rows stamped exactly at minDate or maxDate are
            // returned.
            string Command = @"Select * from LogWebShopSync WHERE [date] between @minDate AND @maxDate ";

            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null, null, "");
            cmd.CommandText = Command;

            cmd.Parameters.AddWithValue("minDate", minDate);
            cmd.Parameters.AddWithValue("maxDate", maxDate);

            SqlDataReader dr;
            List<LogWebShopSyncModel> logs = new List<LogWebShopSyncModel>();
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    logs.Add(ConvertRowToObject(dr));
                }
            }
            catch { }
            DpaConnectionManager.CloseConnection(cmd.Connection);
            return logs;
        }

        private static LogWebShopSyncModel ConvertRowToObject(SqlDataReader dr)
        {
            LogWebShopSyncModel log = new LogWebShopSyncModel();
            // Each value is turned into a string and parsed back; a parse error here is thrown
            // into the caller's try block and ends the read.
            log.Id = int.Parse("" + dr["Id"]);
            log.GuCode = new Guid("" + dr["GuCode"]);
            log.Date = DateTime.Parse("" + dr["date"]);
            log.Event = "" + dr["Event"];
            log.uId = "" + dr["uId"];
            return log;
        }
    }
}
