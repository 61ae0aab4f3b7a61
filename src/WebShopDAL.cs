/*
 * Reads and writes the local SQL Server accounting and inventory tables that tie local customers,
 * goods and sale requests to records in several online shops, plus a shop database reached through
 * the SQLShop connection string. Schema helpers add the link columns and tables and ignore their
 * own errors, so they can be called again once the change exists. Lookups find a local customer or
 * item by its shop id and, for some shops, build and insert the local record from shop data, then
 * store the shop id through UpdateCustomer or UpdateKala so later lookups find it. Order methods
 * record imported orders and report which shop ids are already recorded. The class keeps no state
 * between calls.
 */
using Bukimedia.PrestaSharp.Entities;
using Bukimedia.PrestaSharp.Factories;
using _20Baft.Models;
using DPA.CommonLibrary;
using Janus.Windows.GridEX;
using MySql.Data.MySqlClient;
using Parsictel.Model;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using WebShopSync.Model;
using WooCommerceNET.WooCommerce.v3;

namespace WebShopSync
{
    /// <summary>
    /// Sealed, with only static members and no fields, so each call works only through its own
    /// command and what is already in the database.
    /// </summary>
    public sealed class WebShopDAL
    { 
        // اینتا برای بررسی درک هوشمند نرم افزار و سیستم تشخیص ورژن دیتابیس است
        static internal int GetVersion()
        {
            return 40107;
        }
        /// <summary>
        /// Returns the current stock of each item that has a SanadKala document registered in the
        /// fromDate to toDate window, together with the item's shop ids. The window only decides
        /// which items come back; the stock itself is summed over all View_SanadKala rows of the
        /// given financial year. Example: an item with one document in the window and year totals
        /// of 20 in Varede and 5 in Sadere comes back with Mojodi 15, while an item with no
        /// document in the window is left out even if its stock changed earlier.
        /// </summary>
        public static List<MojodiKalaModel> GetChangeMojodiKalas(int year, DateTime fromDate ,DateTime toDate)
        {
            string sqlCommand;
            // first get all id
            sqlCommand = @"SELECT DISTINCT GKalaID
into #tmp
from SanadKala
where RegDate >= @FromDate AND RegDate <= @ToDate

select (Sum(Varede) - sum(Sadere)) AS Mojodi  , sk.GKalaID,k.KalaNo,k.KalaName ,k.WebShopID ,k.PWebShopID from View_SanadKala sk
Inner Join tblKala k On k.GKalaID = sk.GKalaID
where sk.FinancialYear = @FinancialYear 
AND sk.GKalaID in (Select GKalaID From #tmp)
Group By sk.GKalaID,k.KalaNo,k.KalaName ,k.WebShopID ,k.PWebShopID

Drop Table #tmp";

            // Passing null for both arguments is the pattern used for the local database
            // throughout this class; the methods that work on the shop database pass their own
            // connection instead.
            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);
            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@FinancialYear", year);
            myCommand.Parameters.AddWithValue("@FromDate", fromDate);
            myCommand.Parameters.AddWithValue("@ToDate", toDate);
            List<MojodiKalaModel> list = new List<MojodiKalaModel>();
            try
            {
                // The reader is disposed by the using block, the connection is closed in finally
                // whether reading succeeds or fails, and any error still reaches the caller
                // through the rethrow.
                using (IDataReader rdr = myCommand.ExecuteReader())
                    while (rdr.Read())
                    {
                        MojodiKalaModel model = new MojodiKalaModel();
                        // WebShopID and PWebShopID are nullable tblKala columns, so items never
                        // linked to a shop product reach these conversions with no value;
                        // PWebShopID is the column added by AddParentIDFieldToKala.
                        model.GKalaId = rdr["GKalaID"].ToString().ToGuid();
                        model.Mojodi = rdr["Mojodi"].ToString().ToDecimal();
                        model.shkalaId = rdr["WebShopID"].ToString().ToLong();
                        model.pshkalaId = rdr["PWebShopID"].ToString().ToLong();
                        model.bKalaName = rdr["KalaName"].ToString();
                        model.bKalaNo = rdr["KalaNo"].ToString();
                        
                        list.Add(model);
                    }
            }
            catch
            {
                list = new List<MojodiKalaModel>();
                throw;
            }
            finally
            {
                DpaConnectionManager.CloseConnection(myCommand.Connection);
            }
            return list;
        }
        /// <summary>
        /// Returns a DataSet of all customers with CustTypeCode 2, the same type code the
        /// customer-creating lookups below assign, so customers created from shop orders are
        /// included. The WebShopID column shows the caller which rows are already linked to a shop
        /// customer.
        /// </summary>
        public static DataSet GetCustomerFromTorrevan()
        {
            // first get all id
            string sqlCommand = "SELECT GCustomerID, CustNo, CustName, Phone, Mobile, WebShopID FROM tblCustomer WHERE (dbo.tblCustomer.CustTypeCode = 2)";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);
            myCommand.CommandText = sqlCommand;

            DataSet ds = DpaConnectionManager.ExecuteDataset(myCommand);
            
            DpaConnectionManager.CloseConnection(myCommand.Connection);

            return ds;
        }
        
        /// <summary>
        /// Adds the nullable text column tblCustomer.WebShopID that the customer lookups match on
        /// and UpdateCustomer writes. When the column already exists the ALTER fails and the error
        /// is ignored, so the call can be repeated without stopping the caller.
        /// </summary>
        static internal void AddFieldToCustomer()
        {
            
            var sqlCommand = $"Alter Table tblCustomer Add WebShopID nvarchar(50) null ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;

            try
            {

            myCommand.ExecuteNonQuery();

            }
            catch
            {
                
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection); 
        }         
        
        /// <summary>
        /// Returns the BatchID from the first row VersionConfig yields, or 0 when the table is
        /// missing, empty or holds a value that is not an integer. An empty result makes
        /// ExecuteScalar return null, the ToString call on it then throws, and the empty catch
        /// leaves batchId at 0.
        /// </summary>
        static internal int GetVersionTorrevan()
        {
            var sqlCommand = $"select top 1 BatchID from VersionConfig ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            int batchId = 0;
            try
            {

            batchId = int.Parse(myCommand.ExecuteScalar().ToString());

            }
            catch
            {
                
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
            return batchId;
        }         

        /// <summary>
        /// Brings a SaleRequestMasterToWebShop table up to the layout AddFieldToOrders creates,
        /// adding DataFromSite and then GBranchID. Each ALTER has its own try, so an existing
        /// DataFromSite column does not stop GBranchID from being added; the same command object is
        /// reused with new text for the second statement.
        /// </summary>
        static internal void AddFieldToWebShop()
        {
            
            var sqlCommand = "Alter Table SaleRequestMasterToWebShop Add DataFromSite NVARCHAR(max) null ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;

            try
            {

            myCommand.ExecuteNonQuery();

            }
            catch
            {

            }
            sqlCommand = " ALTER TABLE SaleRequestMasterToWebShop ADD  GBranchID Uniqueidentifier null ";

                myCommand.CommandText = sqlCommand;

                try
                {

                    myCommand.ExecuteNonQuery();

                }
                catch
                {

                }
            DpaConnectionManager.CloseConnection(myCommand.Connection); 
        }
        
        /// <summary>
        /// WebShopDate is stored as text, so FilterIds and GetGSaleRequestMasterID compare dates as strings.
        /// Callers must pass dates in a format whose text order matches date order for the BETWEEN
        /// range to work.
        /// </summary>
        static internal void AlterWebShopDate()
        {
            
            // Errors are ignored here too, including the case where the table does not exist yet.
            var sqlCommand = " ALTER TABLE SaleRequestMasterToWebShop ALTER COLUMN WebShopDate NVARCHAR(50); ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;

            try
            {

            myCommand.ExecuteNonQuery();

            }
            catch
            {

            }
            DpaConnectionManager.CloseConnection(myCommand.Connection); 
        }
        
        /// <summary>
        /// Sets tblCustomer.WebShopID to NVARCHAR(50), the type AddFieldToCustomer uses, for a
        /// database where the column exists with a different type. Failures are ignored.
        /// </summary>
        static internal void AltertblCustomerWebShopID()
        {
            
            var sqlCommand = "  ALTER TABLE tblCustomer ALTER COLUMN WebShopID NVARCHAR(50); ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;

            try
            {

            myCommand.ExecuteNonQuery();

            }
            catch
            {

            }
            DpaConnectionManager.CloseConnection(myCommand.Connection); 
        }

        /// <summary>
        /// Creates SaleRequestMasterToWebShop, which maps a local sale request id to a shop order
        /// id, the order date as text, price, payment text, raw site data and branch. No key or
        /// unique constraint is declared; repeated rows for the same order and branch are kept out
        /// only by the existence check in UpdateOrderAsOld. If the table already exists, CREATE
        /// fails and the error is ignored.
        /// </summary>
        static internal void AddFieldToOrders()
        {
            var sqlCommand = @"CREATE TABLE [dbo].[SaleRequestMasterToWebShop](
   	                            [GSaleRequestMasterID] [uniqueidentifier] NULL,
	                            [WebShopID] [bigint] NULL,
	                            [WebShopDate] [nvarchar](50) NULL,
	                            [DataFromSite] [nvarchar](MAX) NULL,
	                            [WebShopPrice] [decimal](18, 0) NULL,
	                            [WebShopPayment] [nvarchar](250) NULL,
                                [GBranchID] [Uniqueidentifier] NULL
                            ) ON [PRIMARY] ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;

            try
            {

            myCommand.ExecuteNonQuery();

            }
            catch
            {
                
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
        }         
        
        /// <summary>
        /// Returns all non-null shop order ids recorded in SaleRequestMasterToWebShop, across all
        /// branches. Errors while reading are ignored, so a failure partway returns the ids read so
        /// far and a missing table returns an empty list.
        /// </summary>
        static internal List<long> GetOrdersIds()
        {
             List<long> _ordersIds = new List<long>();

            var sqlCommand = "Select WebShopID From SaleRequestMasterToWebShop Where WebShopID IS NOT NULL ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;

            try
            {
                var rdr = myCommand.ExecuteReader();

                while (rdr.Read())
                {
                    _ordersIds.Add(long.Parse(rdr["WebShopID"].ToString()));
                }

            }
            catch
            {
                
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);

            return _ordersIds;
        }         
        
        /// <summary>
        /// Stores the shop customer id in tblCustomer.WebShopID for one customer. The customer
        /// lookups call it right after inserting a customer, so the next lookup by the same shop id
        /// finds that row. Errors are ignored and the number of matched rows is not reported.
        /// </summary>
        static internal void UpdateCustomer(Guid gCustomerID, long shcustomerId)
        {
         
            var sqlCommand = "Update tblCustomer Set WebShopID = @WebShopID Where GCustomerID = @GCustomerID ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", shcustomerId);
            myCommand.Parameters.AddWithValue("@GCustomerID", gCustomerID);

            try
            {

            myCommand.ExecuteNonQuery();

            }
            catch
            {
                
            }
            DpaConnectionManager.CloseConnection(myCommand.Connection);
        }     
        
        /// <summary>
        /// Same update as the long overload, for shops whose customer ids are text;
        /// SelectGCustomerByWebShopIDParsictel is the caller here.
        /// </summary>
        static internal void UpdateCustomer(Guid gCustomerID, string shcustomerId)
        {
         
            var sqlCommand = "Update tblCustomer Set WebShopID = @WebShopID Where GCustomerID = @GCustomerID ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", shcustomerId);
            myCommand.Parameters.AddWithValue("@GCustomerID", gCustomerID);

            try
            {

            myCommand.ExecuteNonQuery();

            }
            catch
            {
                
            }
            DpaConnectionManager.CloseConnection(myCommand.Connection);
        }
        
        /// <summary>
        /// Returns the shop order ids recorded for one branch whose stored WebShopDate text falls
        /// between minDate and maxDate, both ends included, joined with commas. Example: two
        /// matching rows with ids 101 and 105 give those two numbers separated by a comma, and no
        /// matching rows give an empty string. Errors are rethrown after the connection is closed.
        /// </summary>
        static internal string FilterIds(string minDate, string maxDate, Guid GBranchID)
        {
            var sqlCommand = "Select WebShopID From SaleRequestMasterToWebShop Where (WebShopDate between @minDate AND @maxDate ) AND GBranchID = @GBranchID";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@maxDate", maxDate);
            myCommand.Parameters.AddWithValue("@minDate", minDate);
            myCommand.Parameters.AddWithValue("@GBranchID", GBranchID);
            IDataReader rdr;
            var _ordersIds = new List<int>();
            try
            {
                rdr = myCommand.ExecuteReader();

                while (rdr.Read())
                {
                    _ordersIds.Add(int.Parse(rdr["WebShopID"].ToString()));
                }

            }
            catch(Exception ex)
            {
                throw ex;
            }finally
            {
                DpaConnectionManager.CloseConnection(myCommand.Connection);
            }


            return String.Join(",",_ordersIds);
        }

        /// <summary>
        /// Reports whether any SaleRequestMasterToWebShop row carries this shop order id, whatever
        /// its branch. The IF EXISTS batch always yields exactly one value, 1 or 0, so
        /// ExecuteScalar returns a value here and the result is compared with 1. Errors are
        /// rethrown after the connection is closed.
        /// </summary>
        static internal bool ExistBistBaft(long WebShopID)
        {
            var sqlCommand = @"IF EXISTS (Select top 1 1  From SaleRequestMasterToWebShop Where WebShopID = @WebShopID)
                                SELECT 1
                                ELSE
                                SELECT 0

                                ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", WebShopID);
           var isExist = false;
            try
            {
                var result =  myCommand.ExecuteScalar();
                isExist = result.ToString().ToInt() == 1;

            }
            catch(Exception ex)
            {
                throw ex;
            }finally
            {
                DpaConnectionManager.CloseConnection(myCommand.Connection);
            }


            return isExist;
        }
        
        /// <summary>
        /// Returns the sale request id of a row whose WebShopDate text equals date exactly; when
        /// several rows match, TOP 1 without ORDER BY leaves the choice to the server. An empty
        /// Guid comes back when nothing matches or the read fails, since errors are ignored.
        /// </summary>
        static internal Guid GetGSaleRequestMasterID( string date)
        {
            var sqlCommand = "Select top 1  GSaleRequestMasterID From SaleRequestMasterToWebShop Where WebShopDate = @date";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@date", date);
            IDataReader rdr;
            var guid = new Guid();
            try
            {
                rdr = myCommand.ExecuteReader();

                if(rdr.Read())
                {
                    guid = Guid.Parse(rdr["GSaleRequestMasterID"].ToString());
                }

            }
            catch
            {

            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);

            return guid;
        }
        /// <summary>
        /// Returns, joined with commas, the recorded shop order ids greater than or equal to
        /// orderid, across all branches. Example: recorded ids 98, 100 and 103 with orderid 100
        /// give the two ids 100 and 103. Errors are ignored, leaving the ids read before the
        /// failure, or an empty string.
        /// </summary>
        static internal string FilterIds(long orderid)
        {
            var sqlCommand = "Select WebShopID From SaleRequestMasterToWebShop Where WebShopID >= @orderid";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@orderid", orderid);
            IDataReader rdr;
            var _ordersIds = new List<int>();
            try
            {
                rdr = myCommand.ExecuteReader();

                while (rdr.Read())
                {
                    _ordersIds.Add(int.Parse(rdr["WebShopID"].ToString()));
                }

            }
            catch
            {

            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);

            return String.Join(",", _ordersIds);
        }
        
        static internal void UpdateOrderAsOld(TorrevanSaleRequestModel saleReq)
        {
            // Inserts only when this shop order id is not yet recorded for the branch, so running
            // the import again for the same order and branch adds no second row. The same order id
            // under another branch is still inserted. Unlike the other writers, errors are
            // rethrown here, after the connection is closed.
            var sqlCommand = @"if Not Exists (Select Top 1 1 From SaleRequestMasterToWebShop Where WebShopID = @WebShopID AND GBranchID = @GBranchID)
                                     Insert Into SaleRequestMasterToWebShop (GSaleRequestMasterID, WebShopID, WebShopDate, WebShopPrice, WebShopPayment, DataFromSite,GBranchID) 
                                                                     Values (@GSaleRequestMasterID, @WebShopID, @WebShopDate, @WebShopPrice, @WebShopPayment, @DataFromSite,@GBranchID)
                               ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@GSaleRequestMasterID", saleReq.GSaleRequestMasterID);
            myCommand.Parameters.AddWithValue("@GBranchID", saleReq.GBranchID);
            // The shop order id goes into WebShopID and the order date into WebShopDate, the
            // columns that ExistBistBaft, both FilterIds overloads and GetGSaleRequestMasterID
            // later search.
            myCommand.Parameters.AddWithValue("@WebShopID", saleReq.OrderId);
            myCommand.Parameters.AddWithValue("@WebShopDate", saleReq.orderDate);
            myCommand.Parameters.AddWithValue("@WebShopPrice", saleReq.total_paid);
            myCommand.Parameters.AddWithValue("@WebShopPayment", saleReq.Payment);
            // AddWithValue with a null value leaves the parameter without a value and the
            // statement fails, so a missing DataFromSite is sent as DBNull.Value and stored as
            // NULL.
            myCommand.Parameters.AddWithValue("@DataFromSite", (object)saleReq.DataFromSite ?? DBNull.Value);

            try
            {

            myCommand.ExecuteNonQuery();

            }
            catch
            {
                throw;
            }
            finally
            {
                DpaConnectionManager.CloseConnection(myCommand.Connection);
            }
        }
        /// <summary>
        /// Creates the WebShopSync table in the shop database, with an identity key, the local sale
        /// request id and the shop order id. UpdateWebSite fills it and SelectOrdersIds reads it to
        /// skip orders already brought over. An existing table makes CREATE fail and the error is
        /// ignored.
        /// </summary>
        static internal void AddTableToNopCommerce()
        {
            var sqlCommand = @"CREATE TABLE WebShopSync (
                                      [Id] [int] IDENTITY(1,1) primary key NOT NULL,
                                      GSaleRequestMasterID uniqueidentifier not null,
		                              WebShopID [int] not null
                                )";

            // The connection is built from the SQLShop entry in the application configuration and
            // handed to ConfigureCommand in place of null, so this statement goes to the shop
            // database rather than the local one.
            SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["SQLShop"].ConnectionString);
            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(myConnection, null);

            myCommand.CommandText = sqlCommand;

            try
            {

            myCommand.ExecuteNonQuery();

            }
            catch
            {
                
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
        }         
        /// <summary>
        /// Records in the shop's WebShopSync table that shop order OrderId became local sale
        /// request GSaleRequestMasterID, unless that order id is already present there. Once
        /// recorded, SelectOrdersIds no longer returns that order. Unlike UpdateOrderAsOld, the
        /// check ignores branches, and errors are ignored.
        /// </summary>
        static internal void UpdateWebSite(TorrevanSaleRequestModel saleReq)
        {
            var sqlCommand = @"if Not Exists (Select Top 1 1 From WebShopSync Where WebShopID = @WebShopID)
                                     Insert Into WebShopSync (GSaleRequestMasterID, WebShopID) 
                                                                     Values (@GSaleRequestMasterID, @WebShopID)
                               ";

            SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["SQLShop"].ConnectionString);
            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(myConnection, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@GSaleRequestMasterID", saleReq.GSaleRequestMasterID);
            myCommand.Parameters.AddWithValue("@WebShopID", saleReq.OrderId);

            try
            {

            myCommand.ExecuteNonQuery();

            }
            catch
            {
                
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
        }   
        /// <summary>
        /// Returns ids from the shop database's [Order] table created between minDate and maxDate,
        /// both ends included, that have no row in WebShopSync yet. CreatedOnUtc is compared
        /// directly with the passed DateTime values, with no conversion in this method. Errors are
        /// ignored and leave the list with what was read before the failure.
        /// </summary>
        static internal List<int> SelectOrdersIds(DateTime minDate, DateTime maxDate)
        {
            var sqlCommand = @"Select id from [Order] where CreatedOnUtc between @minDate AND @maxDate  AND  id NOT IN (select WebShopID from WebShopSync)";

            SqlConnection myConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["SQLShop"].ConnectionString);
            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(myConnection, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@maxDate", maxDate);
            myCommand.Parameters.AddWithValue("@minDate", minDate);
            IDataReader rdr;
            List<int> _ordersIds = new List<int>();
            try
            {
                 rdr = myCommand.ExecuteReader();

                while (rdr.Read())
                {
                    _ordersIds.Add( int.Parse(rdr["id"].ToString()));
                }

            }
            catch
            {
                
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);

            return _ordersIds;
        }


        static internal Guid SelectGCustomerByWebShopIDNop(long webShopID, Guid GCustGroupID, Guid GDetailID, NopSharp.Models.CustomerModel custmodel, NopSharp.Models.BillingAddressModel billingAddress)
        {
            // Trimming the stored text lets a WebShopID saved with leading or trailing spaces
            // still match the id passed in.
            var sqlCommand = @"Select Top 1 GCustomerID From tblCustomer Where LTRIM(RTRIM(WebShopID)) = @WebShopID";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", webShopID);

            var result = myCommand.ExecuteScalar();

            Guid gCustomerID = Guid.Empty;

            // ExecuteScalar gives null only when no customer row matches, which is what selects
            // the create branch; a found value is turned back into a Guid from its text.
            if (result != null)
                gCustomerID = new Guid(result.ToString());
            else if (GDetailID != Guid.Empty)
            {
                var customerBLL = new ArgessAccBusiness.TblCustomerBLL();
                var customer = new ArgessAccModel.TblCustomerModel();

                var detailGroup = ArgessAccData.DetailGroupData.Select(GDetailID);
                customer.CustNo = ArgessAccData.TblCustomerDAL.MaxCustomerNo(detailGroup);

                customer.CustName = custmodel.FirstName + " " + custmodel.LastName;
                customer.GDetailID = GDetailID;
                customer.CreatedBy = BuyAndSale.CGolobalValue.GuCode;
                customer.CreatedDate = "";
                customer.CustDesc = "";
                customer.CustTypeCode = 2;
                customer.EconomNo = "";
                customer.Email = custmodel.Email;
                customer.EshterakNo = "";
                customer.FaxNo = "";
                customer.LastUpdatedBy_1 = "";
                customer.LastUpdatedDate = "";
                customer.Mobile = billingAddress.PhoneNumber;
                customer.NationalID = billingAddress.CountryId.ToString();
                customer.OkDate = "";
                customer.Phone = billingAddress.PhoneNumber;
                customer.PostCode = billingAddress.ZipPostalCode;
                customer.PreName = "";
                customer.RegisterDate = DateTime.Now;
                customer.RegistNo = "";
                customer.Semat = "";
                customer.Status = "1";
                customer.uID = "admin";
                customer.WebSite = "";
                customer.Address = string.Concat(billingAddress.City, " - ", billingAddress.Address1, " - ", billingAddress.Address2);
                customer.BirthDate = "";
                customer.CityTelCode = "";
                customer.CompanyName = billingAddress.Company;
                customer.CreatedBy_1 = "admin";


                // Insert runs outside any try in this variant, so an insert error reaches the
                // caller before the group link or the WebShopID update is written.
                gCustomerID = customerBLL.Insert(customer, GDetailID, CGlobalValue.GuCode).GCustomerID;

                ArgessAccData.TblCustomerDAL.InsertCustomerGroup(gCustomerID, GCustGroupID);
                // Writing the shop id back is what makes the next call for the same shop customer
                // take the lookup branch instead of creating another customer.
                UpdateCustomer(gCustomerID, webShopID);
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
            return gCustomerID;
        }

        /// <summary>
        /// WooCommerce variant with the same lookup. On a miss the customer is fetched from the
        /// shop by id, blocking on the asynchronous call through Result. The customer's email fills
        /// Email, WebSite and CompanyName alike. Errors from Insert are caught and not passed to
        /// the caller.
        /// </summary>
        static internal Guid SelectGCustomerByWebShopIDWoo(int webShopID, Guid GCustGroupID, Guid GDetailID, WooCommerceNET.WooCommerce.v3.WCObject wc)
        {
            var sqlCommand = @"Select Top 1 GCustomerID From tblCustomer Where LTRIM(RTRIM(WebShopID)) = @WebShopID";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", webShopID);

            var result = myCommand.ExecuteScalar();

            Guid gCustomerID = Guid.Empty;

            if (result != null)
                gCustomerID = new Guid(result.ToString());
            else if (GDetailID != Guid.Empty)
            {
                var wooCustomer =  wc.Customer.Get((ulong)webShopID, null).Result;

                // Exists is checked first because taking element [0] of an empty filter result
                // would throw; when several billing_national_id entries exist, the first is used,
                // and without one the national id is an empty string.
                var nationalId = wooCustomer.meta_data.Exists(p => p.key == "billing_national_id") ? wooCustomer.meta_data.Where(p => p.key == "billing_national_id").ToList()[0].value.ToString() : "";
                var billingAdress = wooCustomer.billing;

                
                var customerBLL = new ArgessAccBusiness.TblCustomerBLL();
                var customer = new ArgessAccModel.TblCustomerModel();

                var detailGroup = ArgessAccData.DetailGroupData.Select(GDetailID);
                customer.CustNo = ArgessAccData.TblCustomerDAL.MaxCustomerNo(detailGroup);

                customer.CustName = wooCustomer.first_name + " " + wooCustomer.last_name;
                customer.GDetailID = GDetailID;
                customer.CreatedBy = BuyAndSale.CGolobalValue.GuCode;
                customer.CreatedDate = "";
                customer.CustDesc = "";
                customer.CustTypeCode = 2;
                customer.EconomNo = "";
                customer.Email = wooCustomer.email;
                customer.EshterakNo = "";
                customer.FaxNo = "";
                customer.LastUpdatedBy_1 = "";
                customer.LastUpdatedDate = "";
                customer.Mobile = billingAdress.phone;
                customer.NationalID = nationalId;
                customer.OkDate = "";
                customer.Phone = billingAdress.phone;
                customer.PostCode = billingAdress.postcode;
                customer.PreName = "";
                customer.RegisterDate = DateTime.Now;
                customer.RegistNo = "";
                customer.Semat = "";
                customer.Status = "1";
                customer.uID = "admin";
                customer.WebSite = wooCustomer.email;
                customer.Address = string.Concat(billingAdress.city, " - ", billingAdress.address_1, " - ", billingAdress.address_2);
                customer.BirthDate = "";
                customer.CityTelCode = "";
                customer.CompanyName = wooCustomer.email;
                customer.CreatedBy_1 = "admin";
                // CustomerTaxType 8 and CustomerTypeCode 1 are set in this variant and the 20Baft
                // one, but not in the Nop, Parsictel or PrestaShop variants.
                customer.CustomerTaxType = 8;
                customer.CustomerTypeCode = 1;
                try
                {
                    gCustomerID = customerBLL.Insert(customer, GDetailID, CGlobalValue.GuCode).GCustomerID;

                }
                catch (Exception)
                {}

                ArgessAccData.TblCustomerDAL.InsertCustomerGroup(gCustomerID, GCustGroupID);
                UpdateCustomer(gCustomerID, webShopID);
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
            return gCustomerID;
        }
        
        /// <summary>
        /// Variant for orders that already carry the buyer: the lookup uses orderModel.data.user.id
        /// and, on a miss, every customer field comes from that user record and the order's
        /// pre_factor_date, with no further call to the shop. The description text is fixed for
        /// customers created here.
        /// </summary>
        static internal Guid SelectGCustomerByWebShopID20Baft(OrderModel orderModel, Guid GCustGroupID, Guid GDetailID)
        {
            var sqlCommand = @"Select Top 1 GCustomerID From tblCustomer Where LTRIM(RTRIM(WebShopID)) = @WebShopID";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", orderModel.data.user.id);

            var result = myCommand.ExecuteScalar();

            Guid gCustomerID = Guid.Empty;

            if (result != null)
                gCustomerID = new Guid(result.ToString());
            else if (GDetailID != Guid.Empty)
            {
                var customerBLL = new ArgessAccBusiness.TblCustomerBLL();
                var customer = new ArgessAccModel.TblCustomerModel();

                var detailGroup = ArgessAccData.DetailGroupData.Select(GDetailID);
                customer.CustNo = ArgessAccData.TblCustomerDAL.MaxCustomerNo(detailGroup);

                customer.CustName = orderModel.data.user.name + " " + orderModel.data.user.family;
                customer.GDetailID = GDetailID;
                customer.CreatedBy = BuyAndSale.CGolobalValue.GuCode;
                customer.CreatedDate = orderModel.data.pre_factor_date;
                customer.CustDesc = "ایجاد توسط فروشگاه اینترنتی";
                customer.CustTypeCode = 2;
                customer.EconomNo = "";
                customer.Email = "";
                customer.EshterakNo = "";
                customer.FaxNo = "";
                customer.LastUpdatedBy_1 = "";
                customer.LastUpdatedDate = "";
                customer.Mobile = orderModel.data.user.mobile;
                customer.NationalID = orderModel.data.user.national_code;
                customer.OkDate = "";
                customer.Phone = orderModel.data.user.phone;
                customer.PostCode = "";
                customer.PreName = "";
                customer.RegisterDate = DateTime.Now;
                customer.RegistNo = "";
                customer.Semat = "";
                customer.Status = "1";
                customer.uID = "admin";
                customer.WebSite = "";
                customer.Address = orderModel.data.user.address;
                customer.BirthDate = "";
                customer.CityTelCode = "";
                customer.CompanyName = "";
                customer.CreatedBy_1 = "admin";
                customer.CustomerTaxType = 8;
                customer.CustomerTypeCode = 1;

                try
                {
                    // ConvertNullToEmpty runs inside the same try as Insert, so an error from
                    // either is caught; the user id is cast to long afterwards to pick the numeric
                    // UpdateCustomer overload.
                    customer.ConvertNullToEmpty();
                    gCustomerID = customerBLL.Insert(customer, GDetailID, CGlobalValue.GuCode).GCustomerID;
                }
                catch (Exception)
                {}

                ArgessAccData.TblCustomerDAL.InsertCustomerGroup(gCustomerID, GCustGroupID);
                UpdateCustomer(gCustomerID, (long)orderModel.data.user.id);
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
            return gCustomerID;
        }
        /// <summary>
        /// Variant for a shop with text customer ids: on a miss the customer is read through
        /// Parsictel.Factories.CustomerFactory with the address, account and password held in
        /// CGlobalValue. Mobile, NationalID, Address and CompanyName fall back to an empty string
        /// when the shop value is null, while Phone takes Tel as it is. The string overload of
        /// UpdateCustomer stores the id.
        /// </summary>
        static internal Guid SelectGCustomerByWebShopIDParsictel(string webShopID, Guid GCustGroupID, Guid GDetailID)
        {
            var sqlCommand = @"Select Top 1 GCustomerID From tblCustomer Where LTRIM(RTRIM(WebShopID)) = @WebShopID";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", webShopID);

            var result = myCommand.ExecuteScalar();

            Guid gCustomerID = Guid.Empty;

            if (result != null)
                gCustomerID = new Guid(result.ToString());
            else if (GDetailID != Guid.Empty)
            {
                var factory = new Parsictel.Factories.CustomerFactory(CGlobalValue.BaseUrl, CGlobalValue.Account, CGlobalValue.Password);
                Parsictel.Model.CustomerModel customer = factory.GetCustomer(webShopID);
                Dictionary<string, string> filter = new Dictionary<string, string>
                {
                    { "id_customer", customer.UserId.ToString() }
                };

                var customerBLL = new ArgessAccBusiness.TblCustomerBLL();
                var cstmr = new ArgessAccModel.TblCustomerModel();

                var detailGroup = ArgessAccData.DetailGroupData.Select(GDetailID);
                var name = customer.FirstName + " " + customer.LastName;
                cstmr.CustNo = ArgessAccData.TblCustomerDAL.MaxCustomerNo(detailGroup);
                cstmr.CustName = name;
                cstmr.GDetailID = GDetailID;
                cstmr.CreatedBy = BuyAndSale.CGolobalValue.GuCode;
                cstmr.CreatedDate = "";
                cstmr.CustDesc = "";
                cstmr.CustTypeCode = 2;
                cstmr.EconomNo = "";
                cstmr.Email = "";
                cstmr.EshterakNo = "";
                cstmr.FaxNo = "";
                cstmr.LastUpdatedBy_1 = "";
                cstmr.LastUpdatedDate = "";
                cstmr.Mobile = customer.Tel ?? "";
                cstmr.NationalID = customer.NationalCode ?? "";
                cstmr.OkDate = "";
                cstmr.Phone = customer.Tel;
                cstmr.PostCode = "";
                cstmr.PreName = "";
                cstmr.RegisterDate = DateTime.Now;
                cstmr.RegistNo = "";
                cstmr.Semat = "";
                cstmr.Status = "1";
                cstmr.uID = "admin";
                cstmr.WebSite = "";
                cstmr.Address = customer.Address ?? "";
                cstmr.BirthDate = "";
                cstmr.CityTelCode = "";
                cstmr.CompanyName = customer.CompanyCode ?? "";
                cstmr.CreatedBy_1 = "admin";



                try
                {
                    gCustomerID = customerBLL.Insert(cstmr, GDetailID, CGlobalValue.GuCode).GCustomerID;
                }
                catch (Exception)
                { }

                ArgessAccData.TblCustomerDAL.InsertCustomerGroup(gCustomerID, GCustGroupID);
                UpdateCustomer(gCustomerID, webShopID);
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
            return gCustomerID;
        }
        
        /// <summary>
        /// PrestaShop variant: on a miss the customer is fetched through Bukimedia.PrestaSharp,
        /// then its addresses are requested with an id_customer filter. Mobile, national id (dni),
        /// phone, postcode and address all come from the first address returned, the address as
        /// "city - line1 - line2". Insert errors are caught and not passed on.
        /// </summary>
        static internal Guid SelectGCustomerByWebShopID(long webShopID, Guid GCustGroupID, Guid GDetailID)
        {
            var sqlCommand = @"Select Top 1 GCustomerID From tblCustomer Where LTRIM(RTRIM(WebShopID)) = @WebShopID";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", webShopID);

            var result = myCommand.ExecuteScalar();

            Guid gCustomerID = Guid.Empty;

            if (result != null)
                gCustomerID = new Guid(result.ToString());
            else if (GDetailID != Guid.Empty)
            {
                var factory = new Bukimedia.PrestaSharp.Factories.CustomerFactory(CGlobalValue.BaseUrl, CGlobalValue.Account, CGlobalValue.Password);
                customer customer = factory.Get(webShopID);

                var addressFactory = new AddressFactory(CGlobalValue.BaseUrl, CGlobalValue.Account, CGlobalValue.Password);
                Dictionary<string, string> filter = new Dictionary<string, string>
                {
                    { "id_customer", customer.id.Value.ToString() }
                };
                var address = addressFactory.GetByFilter(filter);

                var customerBLL = new ArgessAccBusiness.TblCustomerBLL();
                var cstmr = new ArgessAccModel.TblCustomerModel();

                var detailGroup = ArgessAccData.DetailGroupData.Select(GDetailID);
                cstmr.CustNo = ArgessAccData.TblCustomerDAL.MaxCustomerNo(detailGroup);

                cstmr.CustName = customer.firstname + " " + customer.lastname;
                cstmr.GDetailID = GDetailID;
                cstmr.CreatedBy = BuyAndSale.CGolobalValue.GuCode;
                cstmr.CreatedDate = "";
                cstmr.CustDesc = "";
                cstmr.CustTypeCode = 2;
                cstmr.EconomNo = "";
                cstmr.Email = customer.email;
                cstmr.EshterakNo = "";
                cstmr.FaxNo = "";
                cstmr.LastUpdatedBy_1 = "";
                cstmr.LastUpdatedDate = "";
                cstmr.Mobile = address[0].phone_mobile;
                cstmr.NationalID = address[0].dni;
                cstmr.OkDate = "";
                cstmr.Phone = address[0].phone;
                cstmr.PostCode = address[0].postcode;
                cstmr.PreName = "";
                cstmr.RegisterDate = DateTime.Now;
                cstmr.RegistNo = "";
                cstmr.Semat = "";
                cstmr.Status = "1";
                cstmr.uID = "admin";
                cstmr.WebSite = customer.website;
                cstmr.Address = address[0].city + " - " + address[0].address1 + " - " + address[0].address2;
                cstmr.BirthDate = "";
                cstmr.CityTelCode = "";
                cstmr.CompanyName = customer.company;
                cstmr.CreatedBy_1 = "admin";



                try
                {
                    gCustomerID = customerBLL.Insert(cstmr, GDetailID, CGlobalValue.GuCode).GCustomerID;
                }
                catch (Exception)
                { }

                ArgessAccData.TblCustomerDAL.InsertCustomerGroup(gCustomerID, GCustGroupID);
                UpdateCustomer(gCustomerID, webShopID);
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
            return gCustomerID;
        }
        /// <summary>
        /// Finds an item for a Parsictel product id by matching either tblKala.WebShopID or the
        /// trimmed FaniNo text equal to that id. Example: id 57 finds a row with WebShopID 57 or
        /// with FaniNo " 57". Ids of zero or below return an empty Guid without a query, and
        /// nothing is created on a miss.
        /// </summary>
        static internal Guid SelectGKalaIDByWebShopIDParsictel(ProductModel item)
        {
            if (item.ProductModelId <= 0) return Guid.Empty;
            var sqlCommand = @"SELECT TOP 1 GKalaID FROM tblKala WHERE WebShopID = @WebShopID OR LTRIM(RTRIM(FaniNo)) = @product_reference";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", item.ProductModelId);
            myCommand.Parameters.AddWithValue("@product_reference", item.ProductModelId.ToString());
            var result = myCommand.ExecuteScalar();
            // The connection is closed as soon as the scalar is read, before the result is parsed.
            DpaConnectionManager.CloseConnection(myCommand.Connection);


            Guid gKalaID = Guid.Empty;

            if (result != null)
                gKalaID = new Guid(result.ToString());

            return gKalaID;
        }        
        static internal void InsertUpdateSaleFactor(order orderToSaveInTorrevan, List<order_detail> orderdetailToSaveInTorrevan)
        {

        }        
        
        /// <summary>
        /// Adds tblKala.WebShopID as a nullable int, the column UpdateKala writes and the item
        /// lookups match on; an existing column makes the ALTER fail and the error is ignored.
        /// </summary>
        static internal void AddFieldToKala()
        {
            
            var sqlCommand = "Alter Table tblKala Add WebShopID int null ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;

            try
            {

            myCommand.ExecuteNonQuery();

            }
            catch
            {
                
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
        }
        /// <summary>
        /// Returns all items with number, name and WebShopID as a DataSet, with no filter; rows
        /// with a NULL WebShopID are those not yet linked to a shop product.
        /// </summary>
        public static DataSet GetKalaFromTorrevan()
        {
            // first get all id
            string sqlCommand = "SELECT GKalaID, KalaNo, KalaName, WebShopID FROM tblKala ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);
            myCommand.CommandText = sqlCommand;

            DataSet ds = DpaConnectionManager.ExecuteDataset(myCommand);
            
            DpaConnectionManager.CloseConnection(myCommand.Connection);

            return ds;
        }
        /// <summary>
        /// Stores the shop product id on one item. The creating lookups call it right after
        /// inserting an item, so later lookups match on WebShopID. Errors are ignored.
        /// </summary>
        static internal void UpdateKala(Guid gKalaID, long shkalaId)
        {
         
            var sqlCommand = "Update tblKala Set WebShopID = @WebShopID Where GKalaID = @GKalaID ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", shkalaId);
            myCommand.Parameters.AddWithValue("@GKalaID", gKalaID);

            try
            {

            myCommand.ExecuteNonQuery();

            }
            catch
            {
                
            }
            DpaConnectionManager.CloseConnection(myCommand.Connection);
        }        

        /// <summary>
        /// nopCommerce variant: matches only WebShopID against the product Id. On a miss it inserts
        /// a new item through KalaBLL with KalaNo set to the product id as text, the product name
        /// and fixed defaults (active, sold on tablet and internet, twelve months warranty,
        /// MojodiCtrl "3"), then links it with UpdateKala. There is no group guard here, so each
        /// miss creates an item.
        /// </summary>
        static internal Guid SelectGKalaIDByWebShopIDNop(NopSharp.Models.ProductModel _product)
        {
            var sqlCommand = @"SELECT TOP 1 GKalaID FROM tblKala WHERE WebShopID = @WebShopID";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", _product.Id);
            var result = myCommand.ExecuteScalar();

            Guid gKalaID = Guid.Empty;

            if (result != null)
                gKalaID = new Guid(result.ToString());
            else
            {
                //insert
                var kalaFactory = new NopSharp.Factories.ProductsFactory(CGlobalValue.Account, CGlobalValue.BaseUrl);

                var kalaBLL = new Inventory.Business.KalaBLL();
                var _kala = new Inventory.Entity.KalaModel();

                _kala.KalaNo = _product.Id.ToString();
                _kala.KalaName = _product.Name;
                _kala.vahed1 = "عدد";
                _kala.Active = true;
                _kala.barCode = "";
                _kala.FaniNo = "";
                _kala.High = "";
                _kala.IranCode = "";
                _kala.KalaDesc = "";
                _kala.KalaBatch = 1;
                _kala.KalaDesc2 = "";
                _kala.KalaDesc3 = "";
                _kala.KalaDesc4 = "";
                _kala.KalaStatus = "1";
                _kala.Length = "";
                _kala.MojodiCtrl = "3";
                _kala.PeygiriNo = "";
                _kala.Porsant = 0;
                _kala.SaleInTablet = true;
                _kala.SaleInternet = true;
                _kala.SCALE = 0;
                _kala.SerialForce = false;
                _kala.SerialPazir = true;
                _kala.WarrantyMonth = 12;
                _kala.Weight = "";
                _kala.Width = "";
                _kala.zaribTablet = 0;

                gKalaID = kalaBLL.Insert(_kala);
                UpdateKala(gKalaID, _product.Id);
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
            return gKalaID;
        }
        
        /// <summary>
        /// Compares the trimmed input with the trimmed KalaNo in View_KalaServiceWithGroup, so "
        /// A12 " and "A12" find the same row. Null or empty input returns an empty Guid without a
        /// query, and nothing is created on a miss.
        /// </summary>
        static internal Guid SelectGKalaIDByWebShopIDDorraRel(string  item)
        {
            if (string.IsNullOrEmpty(item)) return Guid.Empty;
            var sqlCommand = @"SELECT TOP 1 GKalaID FROM [View_KalaServiceWithGroup] WHERE  LTRIM(RTRIM(KalaNo)) = @product_reference";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@product_reference", item.Trim());
            var result = myCommand.ExecuteScalar();

            Guid gKalaID = Guid.Empty;

            if (result != null)
                gKalaID = new Guid(result.ToString());

            DpaConnectionManager.CloseConnection(myCommand.Connection);

            return gKalaID;           
        }
        
        
        /// <summary>
        /// Returns an empty Guid when part_id is 0; otherwise the trimmed sku is compared with the
        /// trimmed KalaNo in View_KalaService, the view also used by the WooCommerce lookup.
        /// Nothing is created on a miss.
        /// </summary>
        static internal Guid SelectGKalaIDByWebShopID20Baft(_20Baft.Models.Product item)
        {
            if (item.part_id == 0) return Guid.Empty;
            var sqlCommand = @"SELECT TOP 1 GKalaID FROM View_KalaService WHERE  LTRIM(RTRIM(KalaNo)) = @product_reference";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@product_reference", item.sku.Trim());
            var result = myCommand.ExecuteScalar();

            Guid gKalaID = Guid.Empty;

            if (result != null)
                gKalaID = new Guid(result.ToString());

            DpaConnectionManager.CloseConnection(myCommand.Connection);
            return gKalaID;
        }
        
        /// <summary>
        /// Same sku to KalaNo match for a WooCommerce order line; a null or empty sku returns an
        /// empty Guid without a query, and nothing is created on a miss.
        /// </summary>
        static internal Guid SelectGKalaIDByWebShopIDWoo(OrderLineItems item, WooCommerceNET.WooCommerce.v3.WCObject wc)
        {
            if (string.IsNullOrEmpty(item.sku)) return Guid.Empty;
            var sqlCommand = @"SELECT TOP 1 GKalaID FROM View_KalaService WHERE  LTRIM(RTRIM(KalaNo)) = @product_reference";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@product_reference", item.sku.Trim());
            var result = myCommand.ExecuteScalar();

            Guid gKalaID = Guid.Empty;


            if (result != null)
                gKalaID = new Guid(result.ToString());

            DpaConnectionManager.CloseConnection(myCommand.Connection);

            return gKalaID;        
        }
        /// <summary>
        /// Requires the shop id text to parse as an int, then matches it against WebShopID or the
        /// trimmed Sku against trimmed FaniNo. Example: Id "12" with Sku " X-1 " finds a row whose
        /// WebShopID is 12 or whose FaniNo is "X-1". The id goes in as text, and SQL Server
        /// converts it for the comparison with the int column.
        /// </summary>
        static internal Guid SelectGKalaIDByWebShopIDWebZi(WebZi.Models.ProductModel item)
        {
            if (!int.TryParse(item.Id , out _)) return Guid.Empty;
            var sqlCommand = @"SELECT TOP 1 GKalaID FROM tblKala WHERE WebShopID = @WebShopID OR LTRIM(RTRIM(FaniNo)) = @product_reference";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", item.Id);
            myCommand.Parameters.AddWithValue("@product_reference", item.Sku.Trim());
            var result = myCommand.ExecuteScalar();

            Guid gKalaID = Guid.Empty;


            if (result != null)
                gKalaID = new Guid(result.ToString());

            DpaConnectionManager.CloseConnection(myCommand.Connection);

            return gKalaID;           
        }
        /// <summary>
        /// Matches the variant id against WebShopID, or its text against FaniNo exactly, without
        /// the trimming the other FaniNo lookups apply; the id is not checked before the query.
        /// </summary>
        static internal Guid SelectGKalaIDByWebShopIDDigi(Digikala.Models.VariantModel item)
        {
            var sqlCommand = @"SELECT TOP 1 GKalaID FROM tblKala WHERE WebShopID = @WebShopID OR FaniNo = @product_reference";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", item.Id);
            myCommand.Parameters.AddWithValue("@product_reference", item.Id.ToString());
            var result = myCommand.ExecuteScalar();

            Guid gKalaID = Guid.Empty;

            if (result != null)
                gKalaID = new Guid(result.ToString());

            DpaConnectionManager.CloseConnection(myCommand.Connection);

            return gKalaID;           
        }
        /// <summary>
        /// PrestaShop variant: matches WebShopID or KalaNo exactly. On a miss the product is
        /// fetched from the shop and inserted with the same fixed defaults as the nopCommerce
        /// variant, using the first entry of the product's name list as the item name, and the new
        /// item is linked with UpdateKala.
        /// </summary>
        static internal Guid SelectGKalaIDByWebShopID(long shkalaId, string product_reference)
        {
            var sqlCommand = @"SELECT TOP 1 GKalaID FROM tblKala WHERE WebShopID = @WebShopID OR KalaNo = @product_reference";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;
            myCommand.Parameters.AddWithValue("@WebShopID", shkalaId);
            myCommand.Parameters.AddWithValue("@product_reference", product_reference);
            var result = myCommand.ExecuteScalar();

            Guid gKalaID = Guid.Empty;

            if (result != null)
                gKalaID = new Guid(result.ToString());
            else
            {
                var kalaFactory = new ProductFactory(CGlobalValue.BaseUrl, CGlobalValue.Account, CGlobalValue.Password);
                product kala = kalaFactory.Get(shkalaId);

                var kalaBLL = new Inventory.Business.KalaBLL();
                var _kala = new Inventory.Entity.KalaModel();

                // Example: product_reference "" and shop product id 340 give KalaNo "340", while
                // reference "AB-7" gives KalaNo "AB-7".
                _kala.KalaNo = product_reference.Length > 0 ? product_reference : kala.id.Value.ToString();
                _kala.KalaName = kala.name[0].Value;
                _kala.vahed1 = "عدد";
                _kala.Active = true;
                _kala.barCode = "";
                _kala.FaniNo = "";
                _kala.High = "";
                _kala.IranCode = "";
                _kala.KalaDesc = "";
                _kala.KalaBatch = 1;
                _kala.KalaDesc2 = "";
                _kala.KalaDesc3 = "";
                _kala.KalaDesc4 = "";
                _kala.KalaStatus = "1";
                _kala.Length = "";
                _kala.MojodiCtrl = "3";
                _kala.PeygiriNo = "";
                _kala.Porsant = 0;
                _kala.SaleInTablet = true;
                _kala.SaleInternet = true;
                _kala.SCALE = 0;
                _kala.SerialForce = false;
                _kala.SerialPazir = true;
                _kala.WarrantyMonth = 12;
                _kala.Weight = "";
                _kala.Width = "";
                _kala.zaribTablet = 0;

                gKalaID = kalaBLL.Insert(_kala);
                UpdateKala(gKalaID, shkalaId);
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
            return gKalaID;
        }
        
        /// <summary>
        /// Reads rows of VOFMS_Torrevan whose InvDate lies between the bounds, both ends included,
        /// and whose Rate is 1, ordered by ServiceId, from the database named by conStr rather than
        /// through DpaConnectionManager. SqlDataAdapter.Fill opens the closed connection itself and
        /// closes it again when done.
        /// </summary>
        static internal DataSet SelectVOFMS_Torrevan(string conStr, DateTime fromDate, DateTime toDate)
        {
            DataSet ds = new DataSet();
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = conStr;
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = "Select * From VOFMS_Torrevan Where InvDate Between @FromInvDate And @ToInvDate AND Rate = 1 Order By ServiceId ";

            cmd.Parameters.AddWithValue("@FromInvDate", fromDate);
            cmd.Parameters.AddWithValue("@ToInvDate", toDate);
            SqlDataAdapter sda = new SqlDataAdapter (cmd);
            sda.Fill(ds);
            return ds;
        }


        /// <summary>
        /// Returns the customer whose CustNo equals CustCode exactly, or an empty Guid when none
        /// matches; the connection is closed before the result is parsed.
        /// </summary>
        static internal Guid SelectCustomerByCode(string CustCode)
        {
            Guid GCustomerID = Guid.Empty;
            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);
            myCommand.CommandText = "SELECT TOP 1 GCustomerID FROM tblCustomer WHERE CustNo = @CustNo";
            myCommand.Parameters.AddWithValue("@CustNo", CustCode);
            var result = myCommand.ExecuteScalar();
            DpaConnectionManager.CloseConnection(myCommand.Connection);
            if (result != null)
                GCustomerID = new Guid(result.ToString());
            return GCustomerID;
        }


        /// <summary>
        /// Returns one entry per VisitorToCustomer row that has a matching visitor in
        /// View_AllVisitors; rows without one are dropped by the inner join, and a customer
        /// assigned to two visitors appears twice. The view's name column is read as VizitorName.
        /// </summary>
        static internal List<BuyAndSale.Entity.VisitorToCustomerModel> SelectCustomerToVisitor()
        {
            var models = new List<BuyAndSale.Entity.VisitorToCustomerModel>();
            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);
            myCommand.CommandText = "Select vtc.*, v.VizitorName From VisitorToCustomer vtc Inner Join View_AllVisitors v On vtc.GVisitorID = v.GVisitorID";
            var rdr = myCommand.ExecuteReader();
            while (rdr.Read())
            {
                BuyAndSale.Entity.VisitorToCustomerModel model = new BuyAndSale.Entity.VisitorToCustomerModel();
                model.GVisitorID = new Guid(rdr["GVisitorID"].ToString());
                model.VisitorName = rdr["VizitorName"].ToString();
                model.GCustomerID = new Guid(rdr["GCustomerID"].ToString());
                models.Add(model);
            }
            DpaConnectionManager.CloseConnection(myCommand.Connection);
            return models;
        }


        /// <summary>
        /// True only when a PreFactorMaster row has this id: SELECT TOP 1 1 yields 1 or no row, and
        /// no row gives null from ExecuteScalar, which the null check turns into false.
        /// </summary>
        static internal bool OrderAlreadyExists(Guid gPreFactorMasterID)
        {
            bool result = false;
            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);
            myCommand.CommandText = "SELECT TOP 1 1 FROM PreFactorMaster WHERE GPreFactorMasterID = @GPreFactorMasterID";
            myCommand.Parameters.AddWithValue("@GPreFactorMasterID", gPreFactorMasterID);
            object obj = myCommand.ExecuteScalar();
            DpaConnectionManager.CloseConnection(myCommand.Connection);
            if (obj != null && int.Parse(obj.ToString()) == 1)
                result = true;
            return result;
        }
        /// <summary>
        /// Adds tblKala.PWebShopID as a nullable bigint, the column GetChangeMojodiKalas reads
        /// back; failures such as an existing column are ignored.
        /// </summary>
        internal static void AddParentIDFieldToKala()
        {
            var sqlCommand = $"Alter Table tblKala Add PWebShopID bigint null ";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;

            try
            {

                myCommand.ExecuteNonQuery();

            }
            catch
            {

            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);
        }
        /// <summary>
        /// Adds SanadKala.RegDate with a named default of GETDATE(). Because the column is NOT NULL
        /// with a default, SQL Server fills existing rows with the time the ALTER runs, so all
        /// older documents share that one value and fall into any GetChangeMojodiKalas window that
        /// covers it. Failures are ignored.
        /// </summary>
        internal static void AddRegDateFieldToSanadKala()
        {
            var sqlCommand = $@"ALTER TABLE SanadKala
                                ADD RegDate DATETIME NOT NULL
                                CONSTRAINT DF_SanadKala_RegDate DEFAULT GETDATE();";

            SqlCommand myCommand = DpaConnectionManager.ConfigureCommand(null, null);

            myCommand.CommandText = sqlCommand;

            try
            {
                myCommand.ExecuteNonQuery();
            }
            catch
            {

                
            }

            DpaConnectionManager.CloseConnection(myCommand.Connection);

        }
    }
}
