/*
 * Writes each DaryaftVasetModel in a list to the DaryaftVaset table through one reused SqlCommand,
 * adding a row only when no row with the same GDaryaftID exists. Each value is stored twice, in
 * its plain column and in the matching b-prefixed column. Rows run one at a time. A failing row is
 * recorded and the loop goes on; after the connection is closed, the first failure is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Inventory.Data;
using MySql.Data.MySqlClient;

namespace WebShopSync
{
    public sealed class DaryaftVasetDAL
    {
        public static void Insert(List<DaryaftVasetModel> LstDaryaft)
        {
            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null, null, "");
            // IF NOT EXISTS makes the insert happen once per GDaryaftID, so running the same list
            // again adds nothing; each parameter appears twice in VALUES to fill both column sets.
            cmd.CommandText = @"IF NOT EXISTS (SELECT TOP 1 1 FROM [DaryaftVaset] WHERE GDaryaftID = @GDaryaftID)
BEGIN
	INSERT INTO [dbo].[DaryaftVaset]
	(	
		[DaryaftID],[RegDate],[DaryaftNo],[DaryaftDate],[TotPrice],[CashPrice],[Description],[FishPrice],[FishNo],[DaryaftKind],
		[FinancialYear],[AtfNo],[GDaryaftID],[GCashID],[GBankId],[CustNo],[CustName],[CustMobile],[CustAddress],[GPreFactorMasterID],
		[DaryaftStatusCode],[bDaryaftID],[bRegDate],[bDaryaftNo],[bDaryaftDate],[bTotPrice],[bCashPrice],[bDescription],[bFishPrice],
		[bFishNo],[bDaryaftKind],[bFinancialYear],[bAtfNo],[bGDaryaftID],[bGCashID],[bGBankId],[bCustNo],[bCustName],[bCustMobile],
		[bCustAddress],[bGPreFactorMasterID],[bDaryaftStatusCode]
	)
	VALUES
	(
		 @DaryaftID,@RegDate,@DaryaftNo,@DaryaftDate,@TotPrice,@CashPrice,@Description,@FishPrice,@FishNo,@DaryaftKind,
		 @FinancialYear,@AtfNo,@GDaryaftID,@GCashID,@GBankId,@CustNo,@CustName,@CustMobile,@CustAddress,@GPreFactorMasterID,
		 @DaryaftStatusCode,@DaryaftID,@RegDate,@DaryaftNo,@DaryaftDate,@TotPrice,@CashPrice,@Description,@FishPrice,
		 @FishNo,@DaryaftKind,@FinancialYear,@AtfNo,@GDaryaftID,@GCashID,@GBankId,@CustNo,@CustName,@CustMobile,
		 @CustAddress,@GPreFactorMasterID,@DaryaftStatusCode
	)
END";

            Exception error = null;
            foreach (DaryaftVasetModel daryaft in LstDaryaft)
            {
                // The one command serves every row, so the previous row's parameters are cleared
                // before this row's are added, keeping them from piling up.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@AtfNo", daryaft.AtfNo);
                cmd.Parameters.AddWithValue("@CashPrice", daryaft.CashPrice);
                cmd.Parameters.AddWithValue("@CustAddress", daryaft.CustAddress);
                cmd.Parameters.AddWithValue("@CustMobile", daryaft.CustMobile);
                cmd.Parameters.AddWithValue("@CustName", daryaft.CustName);
                cmd.Parameters.AddWithValue("@CustNo", daryaft.CustNo);
                cmd.Parameters.AddWithValue("@DaryaftDate", daryaft.DaryaftDate);
                cmd.Parameters.AddWithValue("@DaryaftID", daryaft.DaryaftID);
                cmd.Parameters.AddWithValue("@DaryaftKind", daryaft.DaryaftKind);
                cmd.Parameters.AddWithValue("@DaryaftNo", daryaft.DaryaftNo);
                // A null status code is sent as DBNull.Value, which stores SQL NULL.
                cmd.Parameters.AddWithValue("@DaryaftStatusCode", (object)daryaft.DaryaftStatusCode ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@Description", daryaft.Description);
                cmd.Parameters.AddWithValue("@FinancialYear", daryaft.FinancialYear);
                cmd.Parameters.AddWithValue("@FishNo", daryaft.FishNo);
                cmd.Parameters.AddWithValue("@FishPrice", daryaft.FishPrice);
                cmd.Parameters.AddWithValue("@GBankId", daryaft.GBankId);
                cmd.Parameters.AddWithValue("@GCashID", daryaft.GCashID);
                cmd.Parameters.AddWithValue("@GDaryaftID", daryaft.GDaryaftID);
                cmd.Parameters.AddWithValue("@GPreFactorMasterID", daryaft.GPreFactorMasterID);
                // DateTime.MinValue is taken to mean no date and stored as NULL.
                cmd.Parameters.AddWithValue("@RegDate", daryaft.RegDate == DateTime.MinValue ? (object)DBNull.Value : daryaft.RegDate);
                cmd.Parameters.AddWithValue("@TotPrice", daryaft.TotPrice);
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
            // Runs after the whole list, whether or not any row failed; an empty list only closes
            // the connection.
            DpaConnectionManager.CloseConnection(cmd.Connection, null);
            if (error != null) throw error;
		}
    }
}
