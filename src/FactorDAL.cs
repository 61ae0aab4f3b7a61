/*
 * Writes each FactorModel in a list to the Factor table through one reused SqlCommand, inserting
 * only when no row with the same GFactorID exists and filling the plain and b-prefixed columns
 * with the same values. Failures are collected so the other rows still run, then the connection is
 * closed and the first failure is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Inventory.Data;
using MySql.Data.MySqlClient;

namespace WebShopSync
{
    public sealed class FactorDAL
    {
        public static void Insert(List<FactorModel> LstFactor)
        {
            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null, null, "");
            // Skips the insert when a row with this GFactorID is already present, so repeated runs
            // do not add duplicates.
            cmd.CommandText = @"IF NOT EXISTS (SELECT TOP 1 1 FROM [Factor] WHERE GFactorID = @GFactorID)
BEGIN
	INSERT INTO [dbo].[Factor]
	(
		[FactorID],[GFactorID],[GPreFactorMasterID],[GDaryaftVasetID],[CreateAt],[OrderId],[Status],[Description],
		[bFactorID],[bGFactorID],[bGPreFactorMasterID],[bGDaryaftVasetID],[bCreateAt],[bOrderId],[bStatus],[bDescription]
	)
	VALUES
	(
		@FactorID, @GFactorID, @GPreFactorMasterID, @GDaryaftVasetID, @CreateAt, @OrderId, @Status, @Description,
		@FactorID, @GFactorID, @GPreFactorMasterID, @GDaryaftVasetID, @CreateAt, @OrderId, @Status, @Description
	)
END";

            Exception error = null;
            foreach (FactorModel Factor in LstFactor)
            {
                cmd.Parameters.Clear();
                // DateTime.MinValue is stored as NULL instead of a date.
                cmd.Parameters.AddWithValue("@CreateAt", Factor.CreateAt == DateTime.MinValue ? (object)DBNull.Value : Factor.CreateAt);
                cmd.Parameters.AddWithValue("@Description", Factor.Description);
                cmd.Parameters.AddWithValue("@FactorID", Factor.FactorID);
                cmd.Parameters.AddWithValue("@GFactorID", Factor.GFactorID);
                // Parameter and model names differ here: @GPreFactorMasterID takes
                // PreFactorMasterID, and below @GDaryaftVasetID takes DaryaftID.
                cmd.Parameters.AddWithValue("@GPreFactorMasterID", Factor.PreFactorMasterID);
                cmd.Parameters.AddWithValue("@OrderId", Factor.OrderId);
                cmd.Parameters.AddWithValue("@Status", Factor.Status);
                cmd.Parameters.AddWithValue("@GDaryaftVasetID", Factor.DaryaftID);
                // A failing row does not stop the loop; the first error is thrown to the caller
                // once the connection is closed.
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    if (error == null) error = ex;
                }
            }
            DpaConnectionManager.CloseConnection(cmd.Connection, null);
            if (error != null) throw error;
		}
    }
}
