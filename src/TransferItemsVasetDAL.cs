/*
 * Writes each TransferItemsVasetModel in a list to the TransferItemsVaset table through one reused
 * SqlCommand. A row is added only when none with the same GTransferItemID exists, and every value
 * goes into both its plain and its b-prefixed column. Rows run one at a time with cleared
 * parameters, and failures are collected rather than stopping the loop. After the connection is
 * closed, the first failure is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Inventory.Data;
using MySql.Data.MySqlClient;

namespace WebShopSync
{
    public sealed class TransferItemsVasetDAL
    {

        public static void Insert(List<TransferItemsVasetModel> LstTransferItems)
        {
            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null, null, "");
            // The GTransferItemID check makes each line insert-once; the VALUES list names every
            // parameter twice, so the b-prefixed columns copy the plain ones.
            cmd.CommandText = @"IF NOT EXISTS (SELECT TOP 1 1 FROM [TransferItemsVaset] WHERE GTransferItemID = @GTransferItemID)
BEGIN
	INSERT INTO [dbo].[TransferItemsVaset]
	(
		[TransferItemID],[GTransferItemID],[GTransferID],[CreateAt],[SefareshNo],[KalaNo],[FaniNo],[RadyabiNo],[Quantity],[TransferItemsDesc],
        [bTransferItemID],[bGTransferItemID],[bGTransferID],[bCreateAt],[bSefareshNo],[bKalaNo],[bFaniNo],[bRadyabiNo],[bQuantity],[bTransferItemsDesc]
	)
	VALUES
	(
		@TransferItemID, @GTransferItemID, @GTransferID, @CreateAt, @SefareshNo, @KalaNo, @FaniNo, @RadyabiNo, @Quantity, @TransferItemsDesc, @TransferItemID,
		@GTransferItemID, @GTransferID, @CreateAt, @SefareshNo, @KalaNo, @FaniNo, @RadyabiNo, @Quantity, @TransferItemsDesc
	)
END";

            Exception error = null;
            foreach (TransferItemsVasetModel transferItem in LstTransferItems)
            {
                // The previous line's parameters are cleared before this line's are added to the
                // shared command.
                cmd.Parameters.Clear();
                // DateTime.MinValue is taken as no date and stored as NULL.
                cmd.Parameters.AddWithValue("@CreateAt", transferItem.CreateAt == DateTime.MinValue ? (object)DBNull.Value : transferItem.CreateAt);
                cmd.Parameters.AddWithValue("@FaniNo", transferItem.FaniNo);
                cmd.Parameters.AddWithValue("@GTransferID", transferItem.GTransferID);
                cmd.Parameters.AddWithValue("@GTransferItemID", transferItem.GTransferItemID);
                cmd.Parameters.AddWithValue("@KalaNo", transferItem.KalaNo);
                cmd.Parameters.AddWithValue("@Quantity", transferItem.Quantity);
                cmd.Parameters.AddWithValue("@RadyabiNo", transferItem.RadyabiNo);
                cmd.Parameters.AddWithValue("@SefareshNo", transferItem.SefareshNo);
                cmd.Parameters.AddWithValue("@TransferItemID", transferItem.TransferItemID);
                cmd.Parameters.AddWithValue("@TransferItemsDesc", transferItem.TransferItemsDesc);
                // A failing line does not stop the loop; the first error is thrown to the caller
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
            // Runs once after the whole list, even when lines failed; an empty list only closes
            // the connection.
            DpaConnectionManager.CloseConnection(cmd.Connection, null);
            if (error != null) throw error;
		}
    }
}
