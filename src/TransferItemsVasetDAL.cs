using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Inventory.Data;
using MySql.Data.MySqlClient;

namespace WebShopSync
{
    /// <summary>
    /// Copies stock transfer lines into TransferItemsVaset, skipping any whose GTransferItemID is
    /// already stored.
    /// </summary>
    public sealed class TransferItemsVasetDAL
    {

        public static void Insert(List<TransferItemsVasetModel> LstTransferItems)
        {
            SqlCommand cmd = DpaConnectionManager.ConfigureCommand(null, null, "");
            // The existence check and the insert run as one batch per line, and each value also
            // fills its b-prefixed column.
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
            foreach (TransferItemsVasetModel Transfer in LstTransferItems)
            {
                // Parameters are cleared because one command is shared across all lines.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@CreateAt", Transfer.CreateAt == DateTime.MinValue ? (object)DBNull.Value : Transfer.CreateAt);
                cmd.Parameters.AddWithValue("@FaniNo", Transfer.FaniNo);
                cmd.Parameters.AddWithValue("@GTransferID", Transfer.GTransferID);
                cmd.Parameters.AddWithValue("@GTransferItemID", Transfer.GTransferItemID);
                cmd.Parameters.AddWithValue("@KalaNo", Transfer.KalaNo);
                cmd.Parameters.AddWithValue("@Quantity", Transfer.Quantity);
                cmd.Parameters.AddWithValue("@RadyabiNo", Transfer.RadyabiNo);
                cmd.Parameters.AddWithValue("@SefareshNo", Transfer.SefareshNo);
                cmd.Parameters.AddWithValue("@TransferItemID", Transfer.TransferItemID);
                cmd.Parameters.AddWithValue("@TransferItemsDesc", Transfer.TransferItemsDesc);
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
            // Reached only when the loop completes without an escaping exception.
            DpaConnectionManager.CloseConnection(cmd.Connection, null);
            if (error != null) throw error;
		}
    }
}
