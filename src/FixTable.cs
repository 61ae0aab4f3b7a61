/*
 * Creates a fixed set of tables in the database named by the connection string, and reads version
 * numbers from VersionConfig. SetNewDataChange runs seven CREATE TABLE scripts one after another
 * through ExecuteCommand, which swallows errors. A table that already exists is therefore skipped
 * and the remaining ones are still created. Every table lists its columns twice, the second copy
 * prefixed with b and of the same type. GetVersionId and GetBatchId use the same connection object
 * and return 0 on any failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace WebShopSync
{
    public class FixTable
    {
        /// <summary>
        /// One connection object is shared by every method. Each method opens it on demand and
        /// closes it before returning, so calls from several threads at once would share one
        /// connection.
        /// </summary>
        SqlConnection SqlCon;
        public FixTable(string SqlConnectionString)
        {
            // Only builds the connection; nothing is opened until a script or query runs.
            SqlCon = new SqlConnection(SqlConnectionString);
        }

        public void SetNewDataChange()
        {
            // The results are ignored, and the scripts declare no foreign keys. Order therefore
            // has no effect on constraints, and a failed script does not stop the next one.
            // Re-running leaves existing tables as they are.
            DaryaftVaset();
            Factor();
            PreFactorMasterVaset();
            PreFactorDetailVaset();
            SanadHesabdari();
            TransferVaset();
            TransferItemsVaset();
        }

        void DaryaftVaset()
        {
            // There are no defaults. Inserts must therefore supply DaryaftID, AtfNo, GCashID,
            // GBankId and the four Cust columns, plus their b copies, since all of these are NOT
            // NULL. DaryaftDate is held as nvarchar(10) text while RegDate is a datetime.
            // GPreFactorMasterID is the text column also found in the pre-factor tables.
            string Command = @"CREATE TABLE DaryaftVaset (
  DaryaftID bigint NOT NULL,
  RegDate datetime NULL,
  DaryaftNo nvarchar(50) NULL,
  DaryaftDate nvarchar(10) NULL,
  TotPrice float NULL,
  CashPrice float NULL,
  Description nvarchar(500) NULL,
  FishPrice float NULL,
  FishNo nvarchar(100) NULL,
  DaryaftKind nvarchar(10) NULL,
  FinancialYear bigint NULL,
  AtfNo nvarchar(10) NOT NULL,
  GDaryaftID nvarchar(50) NULL,
  GCashID nvarchar(50) NOT NULL,
  GBankId nvarchar(50) NOT NULL,
  CustNo nvarchar(50) NOT NULL,
  CustName nvarchar(50) NOT NULL,
  CustMobile nvarchar(50) NOT NULL,
  CustAddress nvarchar(1000) NOT NULL,
  GPreFactorMasterID nvarchar(50) NULL,
  DaryaftStatusCode nvarchar(10) NULL,
  bDaryaftID bigint NOT NULL,
  bRegDate datetime NULL,
  bDaryaftNo nvarchar(50) NULL,
  bDaryaftDate nvarchar(10) NULL,
  bTotPrice float NULL,
  bCashPrice float NULL,
  bDescription nvarchar(500) NULL,
  bFishPrice float NULL,
  bFishNo nvarchar(100) NULL,
  bDaryaftKind nvarchar(10) NULL,
  bFinancialYear bigint NULL,
  bAtfNo nvarchar(10) NOT NULL,
  bGDaryaftID nvarchar(50) NULL,
  bGCashID nvarchar(50) NOT NULL,
  bGBankId nvarchar(50) NOT NULL,
  bCustNo nvarchar(50) NOT NULL,
  bCustName nvarchar(50) NOT NULL,
  bCustMobile nvarchar(50) NOT NULL,
  bCustAddress nvarchar(1000) NOT NULL,
  bGPreFactorMasterID nvarchar(50) NULL,
  bDaryaftStatusCode nvarchar(10) NULL
)";
            ExecuteCommand(Command);


        }

        void Factor()
        {
            // Only FactorID and bFactorID are NOT NULL. The other columns are the text id
            // GFactorID, the links GPreFactorMasterID and GDaryaftVasetID, CreateAt, OrderId,
            // Status and Description.
            string Command = @"CREATE TABLE Factor (
  FactorID bigint NOT NULL,
  GFactorID nvarchar(50) NULL,
  GPreFactorMasterID nvarchar(50) NULL,
  GDaryaftVasetID nvarchar(50) NULL,
  CreateAt datetime NULL,
  OrderId nvarchar(50) NULL,
  Status nvarchar(50) NULL,
  Description nvarchar(1000) NULL,
  bFactorID bigint NOT NULL,
  bGFactorID nvarchar(50) NULL,
  bGPreFactorMasterID nvarchar(50) NULL,
  bGDaryaftVasetID nvarchar(50) NULL,
  bCreateAt datetime NULL,
  bOrderId nvarchar(50) NULL,
  bStatus nvarchar(50) NULL,
  bDescription nvarchar(1000) NULL
)";
            ExecuteCommand(Command);


        }

        void PreFactorMasterVaset()
        {
            // Besides the id, the required columns are PreFactorNo, PreFactorDate, GBranchID,
            // GCustomerID and the four Cust columns. PreFactorDate is held as nvarchar(50) text
            // rather than a datetime. GPreFactorMasterID is the value that detail rows carry to
            // point at this header.
            string Command = @"CREATE TABLE PreFactorMasterVaset (
  PreFactorMasterID bigint NOT NULL,
  PreFactorNo nvarchar(50) NOT NULL,
  PreFactorDate nvarchar(50) NOT NULL,
  AccYear bigint NULL,
  CreatedDate datetime NULL,
  OkDate nvarchar(10) NULL,
  Descriptions nvarchar(500) NULL,
  GPreFactorMasterID nvarchar(50) NULL,
  AtfNo nvarchar(50) NULL,
  GBranchID nvarchar(50) NOT NULL,
  GCustomerID nvarchar(50) NOT NULL,
  PreFactorDescript1 nvarchar(1000) NULL,
  PreFactorDescript2 nvarchar(1000) NULL,
  PreFactorDescript3 nvarchar(1000) NULL,
  PreFactorDescript4 nvarchar(1000) NULL,
  PreFactorDescript5 nvarchar(1000) NULL,
  PreFactorStatusCode bigint NULL,
  PreFactorStatusDesc nvarchar(500) NULL,
  CustNo nvarchar(50) NOT NULL,
  CustName nvarchar(50) NOT NULL,
  CustMobile nvarchar(50) NOT NULL,
  CustAddress nvarchar(1000) NOT NULL,
  bPreFactorMasterID bigint NOT NULL,
  bPreFactorNo nvarchar(50) NOT NULL,
  bPreFactorDate nvarchar(50) NOT NULL,
  bAccYear bigint NULL,
  bCreatedDate datetime NULL,
  bOkDate nvarchar(10) NULL,
  bDescriptions nvarchar(500) NULL,
  bGPreFactorMasterID nvarchar(50) NULL,
  bAtfNo nvarchar(50) NULL,
  bGBranchID nvarchar(50) NOT NULL,
  bGCustomerID nvarchar(50) NOT NULL,
  bPreFactorDescript1 nvarchar(1000) NULL,
  bPreFactorDescript2 nvarchar(1000) NULL,
  bPreFactorDescript3 nvarchar(1000) NULL,
  bPreFactorDescript4 nvarchar(1000) NULL,
  bPreFactorDescript5 nvarchar(1000) NULL,
  bPreFactorStatusCode bigint NULL,
  bPreFactorStatusDesc nvarchar(500) NULL,
  bCustNo nvarchar(50) NOT NULL,
  bCustName nvarchar(50) NOT NULL,
  bCustMobile nvarchar(50) NOT NULL,
  bCustAddress nvarchar(1000) NOT NULL
)";
            ExecuteCommand(Command);


        }

        void PreFactorDetailVaset()
        {
            // Rows point to their header through GPreFactorMasterID and carry their own
            // GPreFactorDetailID. Only PreFactorDetailID and bPreFactorDetailID are NOT NULL, so
            // any of the float columns (Quantity, UnitPrice, OtherCost, Discount, AwardAmount) can
            // be left empty.
            string Command = @"CREATE TABLE PreFactorDetailVaset (
  PreFactorDetailID bigint NOT NULL,
  KalaNo nvarchar(50) NULL,
  FaniNo nvarchar(50) NULL,
  Quantity float NULL,
  UnitPrice float NULL,
  OtherCost float NULL,
  Discount float NULL,
  GPreFactorDetailID nvarchar(50) NULL,
  GPreFactorMasterID nvarchar(50) NULL,
  Descript nvarchar(200) NULL,
  SefareshNo nvarchar(50) NULL,
  RadyabiNo nvarchar(50) NULL,
  AwardKalaNo nvarchar(50) NULL,
  AwardFaniNo nvarchar(50) NULL,
  AwardAmount float NULL,
  PreFactorDetailStatusCode bigint NULL,
  PreFactorDetailStatusDesc bigint NULL,
  bPreFactorDetailID bigint NOT NULL,
  bKalaNo nvarchar(50) NULL,
  bFaniNo nvarchar(50) NULL,
  bQuantity float NULL,
  bUnitPrice float NULL,
  bOtherCost float NULL,
  bDiscount float NULL,
  bGPreFactorDetailID nvarchar(50) NULL,
  bGPreFactorMasterID nvarchar(50) NULL,
  bDescript nvarchar(200) NULL,
  bSefareshNo nvarchar(50) NULL,
  bRadyabiNo nvarchar(50) NULL,
  bAwardKalaNo nvarchar(50) NULL,
  bAwardFaniNo nvarchar(50) NULL,
  bAwardAmount float NULL,
  bPreFactorDetailStatusCode bigint NULL,
  bPreFactorDetailStatusDesc bigint NULL
)";
            ExecuteCommand(Command);


        }

        void SanadHesabdari()
        {
            // Matches Factor column for column under different id names: the same types, the same
            // NULL rules and the same two link columns. A row shaped for one therefore fits the
            // other.
            string Command = @"CREATE TABLE SanadHesabdari (
  SanadHesabdariID bigint NOT NULL,
  GSanadHesabdariID nvarchar(50) NULL,
  GPreFactorMasterID nvarchar(50) NULL,
  GDaryaftVasetID nvarchar(50) NULL,
  CreateAt datetime NULL,
  OrderId nvarchar(50) NULL,
  Status nvarchar(50) NULL,
  Description nvarchar(1000) NULL,
  bSanadHesabdariID bigint NOT NULL,
  bGSanadHesabdariID nvarchar(50) NULL,
  bGPreFactorMasterID nvarchar(50) NULL,
  bGDaryaftVasetID nvarchar(50) NULL,
  bCreateAt datetime NULL,
  bOrderId nvarchar(50) NULL,
  bStatus nvarchar(50) NULL,
  bDescription nvarchar(1000) NULL
)";
            ExecuteCommand(Command);


        }

        void TransferVaset()
        {
            // All dates and times here are text. TahvilDate is nvarchar(10), TahvilTime is
            // nvarchar(20), and CreatedDate, RegDate and TransferDate are nvarchar(15). Besides
            // TransferID, the NOT NULL columns are RegDate, TransferDate and TransferNo, and their
            // b copies.
            string Command = @"CREATE TABLE TransferVaset (
  TransferID bigint NOT NULL,
  GTransferID nvarchar(50) NULL,
  GFromInvID nvarchar(50) NULL,
  GToInvID nvarchar(50) NULL,
  TahvilDate nvarchar(10) NULL,
  TahvilTime nvarchar(20) NULL,
  TahvilDesc nvarchar(500) NULL,
  AtfNo nvarchar(10) NULL,
  FinancialYear bigint NULL,
  FinalStatusCode bigint NULL,
  CreatedDate nvarchar(15) NULL,
  RegDate nvarchar(15) NOT NULL,
  Description nvarchar(50) NULL,
  TransferDate nvarchar(15) NOT NULL,
  TransferNo nvarchar(10) NOT NULL,
  bTransferID bigint NOT NULL,
  bGTransferID nvarchar(50) NULL,
  bGFromInvID nvarchar(50) NULL,
  bGToInvID nvarchar(50) NULL,
  bTahvilDate nvarchar(10) NULL,
  bTahvilTime nvarchar(20) NULL,
  bTahvilDesc nvarchar(500) NULL,
  bAtfNo nvarchar(10) NULL,
  bFinancialYear bigint NULL,
  bFinalStatusCode bigint NULL,
  bCreatedDate nvarchar(15) NULL,
  bRegDate nvarchar(15) NOT NULL,
  bDescription nvarchar(50) NULL,
  bTransferDate nvarchar(15) NOT NULL,
  bTransferNo nvarchar(10) NOT NULL
)";
            ExecuteCommand(Command);


        }

        void TransferItemsVaset()
        {
            // Items refer to their transfer through GTransferID, the text id also kept in
            // TransferVaset. Only TransferItemID and bTransferItemID are NOT NULL.
            string Command = @"CREATE TABLE TransferItemsVaset (
  TransferItemID bigint NOT NULL,
  GTransferItemID nvarchar(50) NULL,
  GTransferID nvarchar(50) NULL,
  CreateAt datetime NULL,
  SefareshNo nvarchar(50) NULL,
  KalaNo nvarchar(50) NULL,
  FaniNo nvarchar(50) NULL,
  RadyabiNo nvarchar(50) NULL,
  Quantity float NULL,
  TransferItemsDesc nvarchar(500) NULL,
  bTransferItemID bigint NOT NULL,
  bGTransferItemID nvarchar(50) NULL,
  bGTransferID nvarchar(50) NULL,
  bCreateAt datetime NULL,
  bSefareshNo nvarchar(50) NULL,
  bKalaNo nvarchar(50) NULL,
  bFaniNo nvarchar(50) NULL,
  bRadyabiNo nvarchar(50) NULL,
  bQuantity float NULL,
  bTransferItemsDesc nvarchar(500) NULL
)";
            ExecuteCommand(Command);

        }

        /// <summary>
        /// Opens the shared connection if needed and runs the script. It returns true, or false on
        /// any exception. The finally block closes the connection on both paths. No caller in this
        /// class reads the return value.
        /// </summary>
        bool ExecuteCommand(string Command)
        {
            bool result = true;
            try
            {
                SqlCommand cmd = new SqlCommand(Command, SqlCon);
                if (SqlCon.State != System.Data.ConnectionState.Open)
                    SqlCon.Open();

                cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                result = false;

            }
            finally { if (SqlCon.State != System.Data.ConnectionState.Closed) SqlCon.Close(); }
            return result;
        }

        public int GetVersionId()
        {
            int value = 0;
            try
            {
                string command = "SELECT TOP 1 VersionId FROM VersionConfig";

                SqlCommand cmd = new SqlCommand(command, SqlCon);
                if (SqlCon.State != ConnectionState.Open)
                    SqlCon.Open();

                // A missing row makes ExecuteScalar return null. A NULL value, a non-integer value
                // or a missing table also ends in an exception. All of these land in the catch, so
                // the caller gets 0, the same as a stored 0.
                value = int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch (Exception e)
            {

            }
            finally
            {
                // Runs even when Open failed; Close on a closed connection does nothing.
                SqlCon.Close();
            }
            return value;
        }
        /// <summary>
        /// Same pattern as GetVersionId, reading the BatchId column, with the same 0 on any
        /// failure.
        /// </summary>
        public int GetBatchId()
        {
            int value = 0;
            try
            {
                string command = "SELECT TOP 1 BatchId FROM VersionConfig";

                SqlCommand cmd = new SqlCommand(command, SqlCon);
                if (SqlCon.State != ConnectionState.Open)
                    SqlCon.Open();

                value = int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch (Exception e)
            {

            }
            finally
            {
                SqlCon.Close();
            }
            return value;
        }
    }
}
