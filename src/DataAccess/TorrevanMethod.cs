/*
 * Checks whether an item's stock, summed from View_SanadKala, covers a requested quantity. Also
 * runs the stored procedure usp_UpdateSaleSanadMain for a sale factor and returns its first result
 * as a byte.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BuyAndSale.Entity;


namespace WebShopSync.DataAccess
{
    public sealed class TorrevanMethod
    {


        public static bool CheckMojodiKala(Guid GInvID, Guid GkalaID, decimal quantity, int year, string operdate)
        {
          
            // Stock is the sum of Varede minus Sadere over rows for this GInvID, item and year
            // dated on or before OperDate; with no matching rows, ISNULL yields 0.
            string cmd = @"select top 1 ISNULL(SUM(Varede - Sadere),0) re  from View_SanadKala
                                WHERE GInvID = @GInvID AND GKalaID = @GkalaID AND  FinancialYear = @FinancialYear AND OperDate <= @OperDate";

            SqlCommand sqlcom = DpaConnectionManager.ConfigureCommand(null, null, "");
            sqlcom.CommandText = cmd;
            sqlcom.Parameters.AddWithValue("@GInvID", GInvID);
            sqlcom.Parameters.AddWithValue("@GkalaID", GkalaID);
            sqlcom.Parameters.AddWithValue("@FinancialYear", year);
            sqlcom.Parameters.AddWithValue("@OperDate", operdate); 

            decimal mojodi = decimal.Parse(sqlcom.ExecuteScalar().ToString());
            DpaConnectionManager.CloseConnection(sqlcom.Connection);


            // Equal counts as enough: stock 5 and quantity 5 give true, while zero stock gives
            // true only for a quantity of 0 or less.
            return (mojodi >= quantity);

        }


        public static byte UpdateSaleSanad(
        Guid GSaleFactorMasterId,
            bool IsYaddasht,
        SqlConnection sqlcon = null,
        SqlTransaction sqlTran = null,
        string DatabaseName = "")
        {
            SqlCommand sqlcom = DpaConnectionManager.ConfigureCommand(sqlcon, sqlTran, DatabaseName);
            sqlcom.CommandText = "[dbo].[usp_UpdateSaleSanadMain]";
            sqlcom.CommandType = CommandType.StoredProcedure;
            sqlcom.Parameters.AddWithValue("@GSaleFactorMasterId", GSaleFactorMasterId);
            sqlcom.Parameters.AddWithValue("@IsYaddasht", IsYaddasht);
            byte Result;
            try
            {
                // The first column of the first row must parse as a byte (0 to 255). Otherwise the
                // parse error reaches the caller once the finally block has closed the connection.
                Result = byte.Parse(sqlcom.ExecuteScalar().ToString());
            }
            finally
            {
                DpaConnectionManager.CloseConnection(sqlcom.Connection, sqlTran);
            }
            return Result;
        }



    }
}
