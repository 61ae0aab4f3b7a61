/*
 * Keeps the SQL Server table BistBaft as a queue of order Ids, each with a shipping cost and a
 * preFactorDate. CreateTableBistBaft and then AlterTableBistBaft must run first, because the later
 * queries filter on Status and lock, and only the alter step adds those columns. InsertBistBaft
 * queues a row and SelectAllBistBaftTop claims up to ten pending rows by setting lock to 1.
 * UpdateBistBaftStatus then sets Status to 1 with an error text, and SelectAllBistBaft reads those
 * rows back. Every method builds its own command through DpaConnectionManager.ConfigureCommand and
 * closes that connection after its try block.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WebShopSync.Model;

namespace WebShopSync.DataAccess
{
    public sealed class bistbaftClass
    {
        /// <summary>
        /// The IF NOT EXISTS check on sysobjects (xtype U, user tables) makes repeated calls do
        /// nothing. Any SQL error is swallowed and not reported to the caller.
        /// </summary>
        internal static void CreateTableBistBaft()
        {
            string ssql = @"
IF NOT EXISTS (SELECT * FROM sysobjects WHERE name='BistBaft' and xtype='U')

Create Table BistBaft(
                             	Id bigint not null,
	                            shippingCost int not null,
                                preFactorDate nvarchar(50)
                              )";

            System.Data.SqlClient.SqlCommand oSqlCommand = DpaConnectionManager.ConfigureCommand(null, null, "");
            oSqlCommand.CommandText = ssql;
            try
            {
                oSqlCommand.ExecuteNonQuery();
            }
            catch
            {

            }
            finally
            {
            }
            // This line is reached even after an error, because the empty catch absorbs every
            // exception.
            DpaConnectionManager.CloseConnection(oSqlCommand.Connection, null);

        }
        /// <summary>
        /// Adds Status, ErrorLog and lock one at a time, and only the ones sys.columns lacks, so
        /// repeated calls change nothing. Status and lock are NOT NULL with default 0, so rows
        /// already in the table get 0 and count as pending and unlocked.
        /// </summary>
        internal static void AlterTableBistBaft()
        {
            string ssql = @"
IF NOT EXISTS (
  SELECT * 
  FROM   sys.columns 
  WHERE  object_id = OBJECT_ID(N'[dbo].[BistBaft]') 
         AND name = 'Status'
)
ALTER TABLE BistBaft ADD [Status] bit default(0) not null


IF NOT EXISTS (
  SELECT * 
  FROM   sys.columns 
  WHERE  object_id = OBJECT_ID(N'[dbo].[BistBaft]') 
         AND name = 'ErrorLog'
)
ALTER TABLE BistBaft ADD [ErrorLog] nvarchar(max) null


IF NOT EXISTS (
  SELECT * 
  FROM   sys.columns 
  WHERE  object_id = OBJECT_ID(N'[dbo].[BistBaft]') 
         AND name = 'lock'
)
ALTER TABLE BistBaft ADD [lock] bit default(0) not null

";

            System.Data.SqlClient.SqlCommand oSqlCommand = DpaConnectionManager.ConfigureCommand(null, null, "");
            oSqlCommand.CommandText = ssql;
            try
            {
                oSqlCommand.ExecuteNonQuery();
            }
            catch
            {

            }
            finally
            {
            }
            DpaConnectionManager.CloseConnection(oSqlCommand.Connection, null);

        }
        /// <summary>
        /// Queues one order with Status and lock at their defaults of 0. Id has no key constraint
        /// here, so the same Id can be inserted twice; an error is written to the error log.
        /// </summary>
        internal static void InsertBistBaft(long Id, int shippingCost, string preFactorDate)
        {
            string ssql = @"Insert INTO  BistBaft (Id, shippingCost,preFactorDate) VALUES (@Id, @shippingCost ,@preFactorDate)";

            System.Data.SqlClient.SqlCommand oSqlCommand = DpaConnectionManager.ConfigureCommand(null, null, "");
            oSqlCommand.CommandText = ssql;
            oSqlCommand.Parameters.AddWithValue("Id", Id);
            oSqlCommand.Parameters.AddWithValue("shippingCost", shippingCost);
            // A null preFactorDate is passed as DBNull.Value, so that column stores NULL.
            oSqlCommand.Parameters.AddWithValue("preFactorDate", (object)preFactorDate ?? System.DBNull.Value);

            try
            {
                oSqlCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                CGlobalValue.Logtxt("error : " + ex.Message + ", OrderId : " + Id);
            }
            finally
            {
            }
            DpaConnectionManager.CloseConnection(oSqlCommand.Connection, null);

        }
        /// <summary>
        /// Status becomes 1 whatever errorLog holds, so Status 1 covers both success and failure,
        /// told apart only by ErrorLog. The update applies to every row with this Id. An Id with no
        /// row changes nothing and raises no error. Exceptions are logged with the Id and not
        /// rethrown.
        /// </summary>
        internal static void UpdateBistBaftStatus(long Id, string errorLog)
        {
            string ssql = @"Update BistBaft SET [Status] = 1 , ErrorLog = @ErrorLog WHERE Id = @ID";

            System.Data.SqlClient.SqlCommand oSqlCommand = DpaConnectionManager.ConfigureCommand(null, null, "");
            oSqlCommand.CommandText = ssql;
            oSqlCommand.Parameters.AddWithValue("Id", Id);
            oSqlCommand.Parameters.AddWithValue("ErrorLog", (object)errorLog ?? System.DBNull.Value);

            try
            {
                oSqlCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                CGlobalValue.Logtxt("error : " + ex.Message + ", OrderId : " + Id);
            }
            finally
            {
            }
            DpaConnectionManager.CloseConnection(oSqlCommand.Connection, null);

        }
        /// <summary>
        /// Removes every row with this Id, claimed or not. An unknown Id and any SQL error both
        /// pass silently.
        /// </summary>
        internal static void DeleteBistBaft(long Id)
        {
            string ssql = @"DELETE FROM BistBaft WHERE Id = @ID";

            System.Data.SqlClient.SqlCommand oSqlCommand = DpaConnectionManager.ConfigureCommand(null, null, "");
            oSqlCommand.CommandText = ssql;
            oSqlCommand.Parameters.AddWithValue("Id", Id);

            try
            {
                oSqlCommand.ExecuteNonQuery();
            }
            catch
            {

            }
            finally
            {
            }
            DpaConnectionManager.CloseConnection(oSqlCommand.Connection, null);

        }
        /// <summary>
        /// Copies at most ten rows with Status 0 and lock 0 into a temp table, locks those Ids,
        /// returns the copies and drops the temp table. With no ORDER BY, the server picks the ten.
        /// Example: with 25 pending rows, successive calls return 10, 10, 5 and then an empty list.
        /// Within this class, lock is only ever set to 1.
        /// </summary>
        internal static List<bistbaftModel> SelectAllBistBaftTop()
        {
            string ssql = @"
                        Select Top 10 * 
                        INTO #tmp
                        FROM BistBaft 
                        WHERE [Status] = 0 AND [lock] = 0
                        
                        Update BistBaft SET [lock] = 1 WHERE Id in (SELECT ID FROM #tmp)
                        
                        SELECT * FROM #tmp
                        
                        Drop Table #tmp";

            System.Data.SqlClient.SqlCommand oSqlCommand = DpaConnectionManager.ConfigureCommand(null, null, "");
            oSqlCommand.CommandText = ssql;
            System.Data.IDataReader oReader;
            List<bistbaftModel> bistbafts = new List<bistbaftModel>();
            // Any exception ends reading, and the rows added so far are still returned.
            try
            {
                bistbaftModel bistbaft = null;
                // SELECT INTO and UPDATE return no result set, so the reader starts on the rows of
                // SELECT * FROM #tmp.
                oReader = oSqlCommand.ExecuteReader();
                while (oReader.Read())
                {
                    bistbaft = new bistbaftModel();
                    bistbaft.Id = long.Parse(oReader["Id"].ToString());
                    bistbaft.shippingCost = int.Parse(oReader["shippingCost"].ToString());
                    // A NULL date reads as DBNull, whose ToString gives an empty string. ErrorLog
                    // is not read here, so it stays null on these models.
                    bistbaft.preFactorDate = oReader["preFactorDate"].ToString();
                    bistbafts.Add(bistbaft);
                }
            }
            catch
            {

            }
            finally
            {
            }
            DpaConnectionManager.CloseConnection(oSqlCommand.Connection, null);
            return bistbafts;
        }
        /// <summary>
        /// Returns every Status 1 row regardless of lock. An error yields whatever was read,
        /// possibly an empty list.
        /// </summary>
        internal static List<bistbaftModel> SelectAllBistBaft()
        {
            string ssql = @"Select * FROM BistBaft WHERE [Status] = 1";

            System.Data.SqlClient.SqlCommand oSqlCommand = DpaConnectionManager.ConfigureCommand(null, null, "");
            oSqlCommand.CommandText = ssql;
            System.Data.IDataReader oReader;
            List<bistbaftModel> bistbafts = new List<bistbaftModel>();
            try
            {
                bistbaftModel bistbaft = null;
                oReader = oSqlCommand.ExecuteReader();
                while (oReader.Read())
                {
                    bistbaft = new bistbaftModel();
                    bistbaft.Id = long.Parse(oReader["Id"].ToString());
                    bistbaft.shippingCost = int.Parse(oReader["shippingCost"].ToString());
                    bistbaft.preFactorDate = oReader["preFactorDate"].ToString();
                    // A NULL ErrorLog reads back as an empty string.
                    bistbaft.ErrorLog = oReader["ErrorLog"].ToString();
                    bistbafts.Add(bistbaft);
                }
            }
            catch
            {

            }
            finally
            {
            }
            DpaConnectionManager.CloseConnection(oSqlCommand.Connection, null);
            return bistbafts;
        }

    }
}
