/*
 * Adds web shop sync schema to an existing SQL Server database: a log table, a settings table, two
 * sale-request link tables, and a nullable WebShopID column on tblCustomer and tblKala. RunScript
 * issues each DDL statement through ExecuteCommand. ExecuteCommand opens the one shared
 * connection, runs the statement and closes the connection again. It turns any exception into a
 * false result, which RunScript ignores.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace WebShopSync.DataAccess
{

    public class FixTables
    {

        /// <summary>
        /// Created unopened in the constructor; ExecuteCommand opens and closes it around every
        /// statement, so it is closed between steps.
        /// </summary>
        private SqlConnection SqlCon;

        public FixTables(string SqlConnectionString)
        {

            SqlCon = new SqlConnection(SqlConnectionString);

        }

        /// <summary>
        /// Order is independent because every step fails on its own.
        /// </summary>
        public void RunScript()
        {
            // On a database that already has these objects, every CREATE TABLE or ADD fails
            // because the object exists. Those failures are swallowed, so calling RunScript again
            // leaves existing tables and columns as they are.
            CreateLogTable();
            AddtblCustomerWebShopId();
            AddtblKalaWebShopId();
            CreateSaleRequestMasterToWebShop();
            CreateSettingTable();
        }


        void CreateSaleRequestMasterToWebShop()
        {
            // for save WebShopID for SaleRequestMaster date price ans Payment

            string Command = @"CREATE TABLE [dbo].[SaleRequestMasterToWebShop](
   	                            [GSaleRequestMasterID] [uniqueidentifier] NULL,
	                            [WebShopID] [int] NULL,
	                            [WebShopDate] [nvarchar](250) NULL,
	                            [WebShopPrice] [decimal](18, 0) NULL,
	                            [WebShopPayment] [nvarchar](250) NULL
                            ) ON [PRIMARY] ";

            this.ExecuteCommand(Command);


            // Runs even when the first CREATE failed, since ExecuteCommand reports failure by its
            // return value rather than by throwing.
            Command = @"CREATE TABLE WebShopSync (
                                      [Id] [int] IDENTITY(1,1) primary key NOT NULL,
                                      GSaleRequestMasterID uniqueidentifier not null,
		                              WebShopID [int] not null
                                )";

            this.ExecuteCommand(Command);
        }

        void AddtblCustomerWebShopId()
        {
            string Command = "ALTER TABLE tblCustomer ADD WebShopID INT NULL";
                this.ExecuteCommand(Command);
        }

        void AddtblKalaWebShopId()
        {
            string Command = "ALTER TABLE tblKala ADD WebShopID INT NULL";
                    this.ExecuteCommand(Command);
        }





        void CreateSettingTable()
        {
            string Command = @"CREATE TABLE dbo.WebShopSetting
                            (
                            	Id int NOT NULL IDENTITY (1, 1) Primary Key,
                            	Type int NULL,
                            	[Key] nvarchar(MAX) NULL,
                            	Value nvarchar(MAX) NULL
                            ) ";

            this.ExecuteCommand(Command);

       }

        void CreateLogTable()
        {

            string Command = @"CREATE TABLE dbo.LogWebShopSync
                            (
                            	Id int NOT NULL IDENTITY (1, 1) Primary Key,
                            	[uID] nvarchar(10) NOT NULL,
                                GuCode uniqueidentifier NOT NULL,
                            	[date] datetime NOT NULL default GetDate() ,
                            	[Event] nvarchar(max) NOT NULL
                            ) ";

            this.ExecuteCommand(Command);
        }

        /// <summary>
        /// Returns true only when the statement ran without an exception. The connection is opened
        /// only if it is not already open, and it is closed in finally whatever the outcome.
        /// </summary>
        bool ExecuteCommand(string Command)
        {
            bool Result = true;
            try
            {
                SqlCommand cmd = new SqlCommand(Command, SqlCon);
                if (SqlCon.State != ConnectionState.Open) SqlCon.Open();
                cmd.ExecuteNonQuery();
            }
            catch { Result = false; }
            finally { if (SqlCon.State != ConnectionState.Closed) SqlCon.Close(); }
            return Result;


        }

    }
}
