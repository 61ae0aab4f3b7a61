/*
 * Moves records between a MySQL staging database and the rest of the program through static
 * methods only. Each method builds a fresh connection from the CGlobalValue settings, runs one
 * statement, maps any rows into entity models and closes. Most Select methods return only rows
 * whose status column is NULL, and the matching Update method writes a non-null status, so a
 * caller reads pending rows, processes them, then updates each one so it is not read again. The
 * two Upsert methods write shop persons and products keyed by torrevan_id, checking for an
 * existing row first on the same connection. SelectAllDataCount counts MySQL rows per operation
 * type and SelectTorrevanDataCount counts SQL Server rows per user with the same type codes, so
 * the two lists can be matched by OperationTypeCode.
 */
using BuyAndSale.Data;
using BuyAndSale.Entity;
using DPA.CommonLibrary;
using Inventory.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace WebShopSync
{
  /// <summary>
  /// No fields are declared, so nothing is cached between calls. Every method opens its own
  /// connection, and a read and the update that follows it run as separate statements with no
  /// transaction joining them.
  /// </summary>
  public  sealed class PhpMyAdminDAL
    {
        /// <summary>
        /// Returns a connection that is not yet open; each caller opens it, runs its command and
        /// closes it. The string is rebuilt from CGlobalValue on every call, so changed settings
        /// take effect on the next method call.
        /// </summary>
        private static MySql.Data.MySqlClient.MySqlConnection GetConnection()
        {
            // The value of BaseUrl goes into the Server key, so it must be a host name or address
            // the MySQL driver can resolve, not a full URL with a scheme or path.
            string Server = CGlobalValue.BaseUrl;
            string Database = CGlobalValue.DbName;
            string UserName = CGlobalValue.Account;
            string PassWord = CGlobalValue.Password;
            string port = CGlobalValue.Port;
            // The placeholders map {0} to the server, {1} to the port, {2} to the database name,
            // {3} to the user and {4} to the password. The order of keys inside the finished
            // string does not matter to the driver.
            var conString = string.Format("Server={0}; Port={1}; database={2}; UID={3}; password={4}",
                Server, port, Database, UserName, PassWord);
            // Each call returns a new connection object. Pooling in the MySQL driver, on by
            // default, can reuse the underlying network connection across these short-lived
            // objects.
            return new MySql.Data.MySqlClient.MySqlConnection(conString);
        }

          /// <summary>
          /// Reads every pre-invoice header in PreFactorMasterVaset whose PreFactorStatusCode is
          /// still null, meaning it has not been marked by UpdatePreFactorStatus. Returns an empty
          /// list when nothing is pending.
          /// </summary>
          public static List<PreFactorMasterModel> SelectPreFactor()
        {
            // The braces after this declaration open a plain block, not a using block. The reader
            // and connection are released only by the explicit Close calls after the loop.
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
        {
                cmd.Connection = GetConnection();
                
                // CommandTimeout is in seconds, so 1500 lets a single statement run for 25 minutes
                // before the driver stops waiting. Every command in this class uses the same
                // value.
                cmd.CommandTimeout = 1500;
                // PreFactorStatusCode IS NULL is the pending test. UpdatePreFactorStatus sets the
                // code to 1, after which the header no longer appears here.
                cmd.CommandText = @"SELECT PreFactorMasterID, PreFactorNo, PreFactorDate, AccYear, CreatedDate, OkDate, Descriptions, GPreFactorMasterID, AtfNo, GBranchID, 
    GCustomerID, PreFactorDescript1, PreFactorDescript2, PreFactorDescript3, PreFactorDescript4, PreFactorDescript5, PreFactorStatusCode, 
	PreFactorStatusDesc, CustNo, CustName, CustMobile, CustAddress, OtherCost, Discount
FROM PreFactorMasterVaset
WHERE PreFactorStatusCode IS NULL";
                var results = new List<PreFactorMasterModel>();
                
                // The connection must be open before ExecuteReader. Setting the command text first
                // needs no live connection, so the order of these setup steps is free up to this
                // point.
                cmd.Connection.Open();
                var Reader1 = cmd.ExecuteReader();
               
                // Read returns false after the last row, so an empty pending set gives an empty
                // list, never null.
                while (Reader1.Read())
                { 
                    // A new model is built per row, so a row that fails part way still yields its
                    // own object holding whatever fields were set before the failure.
                    PreFactorMasterModel model = new PreFactorMasterModel();
                    try
                    {

                        // A NULL text column returns DBNull, whose ToString gives an empty string.
                        // These text fields therefore become "" rather than null when the database
                        // has no value.
                        model.PreFactorNo = Reader1["PreFactorNo"].ToString();
                        model.PreFactorDate = Reader1["PreFactorDate"].ToString();
                        model.CreatedDate = Reader1["CreatedDate"].ToString();
                        model.OkDate = Reader1["OkDate"].ToString();
                        model.Descriptions = Reader1["Descriptions"].ToString();
                        model.AtfNo = Reader1["AtfNo"].ToString();
                        model.PreFactorDescript1 = Reader1["PreFactorDescript1"].ToString();
                        model.PreFactorDescript2 = Reader1["PreFactorDescript2"].ToString();
                        model.PreFactorDescript3 = Reader1["PreFactorDescript3"].ToString();
                        model.PreFactorDescript4 = Reader1["PreFactorDescript4"].ToString();
                        model.PreFactorDescript5 = Reader1["PreFactorDescript5"].ToString();
                        model.PreFactorStatusName = Reader1["PreFactorStatusDesc"].ToString();
                        model.CustomerNo = Reader1["CustNo"].ToString();
                        model.CustomerName = Reader1["CustName"].ToString();
                        model.Mobile = Reader1["CustMobile"].ToString();
                        model.Address = Reader1["CustAddress"].ToString();

                           // Typed columns are converted through their text form, so the mapping
                           // works whichever provider type the reader returns. A NULL leaves the
                           // property at its default, 0 for numbers and Guid.Empty for Guids.
                           if (Reader1["PreFactorMasterID"] != System.DBNull.Value)
                        model.PreFactorMasterID = int.Parse(Reader1["PreFactorMasterID"].ToString());
                    if (Reader1["AccYear"] != System.DBNull.Value)
                        model.AccYear = int.Parse(Reader1["AccYear"].ToString());
                    // The WHERE clause admits only NULL status codes, so this branch never runs
                    // for rows from this query. The model keeps the default code unless the catch
                    // below sets it.
                    if (Reader1["PreFactorStatusCode"] != System.DBNull.Value)
                        model.PreFactorStatusCode = byte.Parse(Reader1["PreFactorStatusCode"].ToString());
                    // The Guid constructor throws FormatException for text that is not a Guid in
                    // one of its accepted formats. Inside this try, that sends the row to the
                    // catch instead of ending the read.
                    if (Reader1["GPreFactorMasterID"] != System.DBNull.Value)
                        model.GPreFactorMasterID = new Guid(Reader1["GPreFactorMasterID"].ToString());
                    if (Reader1["GBranchID"] != System.DBNull.Value)
                        model.GBranchID = new Guid(Reader1["GBranchID"].ToString());
                    if (Reader1["GCustomerID"] != System.DBNull.Value)
                        model.GCustomerID = new Guid(Reader1["GCustomerID"].ToString());
                    // decimal.Parse follows the current culture, so the decimal separator in the
                    // value's text and the culture's separator must agree. If they do not, the
                    // parse either throws or yields a different number.
                    if (Reader1["OtherCost"] != System.DBNull.Value)
                        model.OtherCost = decimal.Parse(Reader1["OtherCost"].ToString());
                    if (Reader1["Discount"] != System.DBNull.Value)
                        model.Discount = decimal.Parse(Reader1["Discount"].ToString());

                    }
                    catch (Exception e)
                    {
                       // 255 is the largest byte value and differs from the 1 written by
                       // UpdatePreFactorStatus, so a caller can tell a row that could not be read
                       // from a pending or a processed one. The exception message replaces the
                       // row's Descriptions text.
                       model.PreFactorStatusCode = 255;
                        model.Descriptions = e.Message;
                    }
                    // The model is added whether or not it parsed, so the list length always
                    // equals the number of pending rows read.
                    results.Add(model);

                }
                // The reader is closed before its connection. Both calls are reached only after
                // the loop has consumed every row.
                Reader1.Close();
                cmd.Connection.Close();
                return results;
            }
            
        }
        /// <summary>
        /// Same pending-header query as SelectPreFactor, minus OtherCost and Discount, mapped
        /// into the mirror model with the table's own column names. There is no per-row try/catch
        /// here, so one unparsable row aborts the whole read and leaves the reader and connection
        /// open.
        /// </summary>
        public static List<PreFactorMasterVasetModel> SelectPreFactorVaset()
        {
            // Property names here follow the table columns, such as CustNo, CustMobile and
            // PreFactorStatusDesc, while SelectPreFactor renames them for its own model. The two
            // lists are therefore not interchangeable.
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.Connection = GetConnection();


                 cmd.CommandTimeout = 1500;
                cmd.CommandText = @"SELECT PreFactorMasterID, PreFactorNo, PreFactorDate, AccYear, CreatedDate, OkDate, Descriptions, GPreFactorMasterID, AtfNo, GBranchID, 
    GCustomerID, PreFactorDescript1, PreFactorDescript2, PreFactorDescript3, PreFactorDescript4, PreFactorDescript5, PreFactorStatusCode, 
	PreFactorStatusDesc, CustNo, CustName, CustMobile, CustAddress
FROM PreFactorMasterVaset
WHERE PreFactorStatusCode IS NULL";
                var results = new List<PreFactorMasterVasetModel>();

                cmd.Connection.Open();
                var Reader1 = cmd.ExecuteReader();

                while (Reader1.Read())
                {
                    PreFactorMasterVasetModel model = new PreFactorMasterVasetModel();
                    if (Reader1["PreFactorMasterID"] != System.DBNull.Value)
                        model.PreFactorMasterID = int.Parse(Reader1["PreFactorMasterID"].ToString());
                    if (Reader1["AccYear"] != System.DBNull.Value)
                        model.AccYear = int.Parse(Reader1["AccYear"].ToString());
                    // This branch is never taken for rows of this query, since the WHERE clause
                    // keeps only NULL status codes.
                    if (Reader1["PreFactorStatusCode"] != System.DBNull.Value)
                        model.PreFactorStatusCode = byte.Parse(Reader1["PreFactorStatusCode"].ToString());
                    if (Reader1["GPreFactorMasterID"] != System.DBNull.Value)
                        model.GPreFactorMasterID = new Guid(Reader1["GPreFactorMasterID"].ToString());
                    if (Reader1["GBranchID"] != System.DBNull.Value)
                        model.GBranchID = new Guid(Reader1["GBranchID"].ToString());
                    if (Reader1["GCustomerID"] != System.DBNull.Value)
                        model.GCustomerID = new Guid(Reader1["GCustomerID"].ToString());
                    model.PreFactorNo = Reader1["PreFactorNo"].ToString();
                    model.PreFactorDate = Reader1["PreFactorDate"].ToString();
                    // CreatedDate is parsed to a DateTime here; the other reader keeps it as text.
                    if (Reader1["CreatedDate"] != System.DBNull.Value)
                        model.CreatedDate = DateTime.Parse(Reader1["CreatedDate"].ToString());
                    model.OkDate = Reader1["OkDate"].ToString();
                    model.Descriptions = Reader1["Descriptions"].ToString();
                    model.AtfNo = Reader1["AtfNo"].ToString();
                    model.PreFactorDescript1 = Reader1["PreFactorDescript1"].ToString();
                    model.PreFactorDescript2 = Reader1["PreFactorDescript2"].ToString();
                    model.PreFactorDescript3 = Reader1["PreFactorDescript3"].ToString();
                    model.PreFactorDescript4 = Reader1["PreFactorDescript4"].ToString();
                    model.PreFactorDescript5 = Reader1["PreFactorDescript5"].ToString();
                    model.PreFactorStatusDesc = Reader1["PreFactorStatusDesc"].ToString();
                    model.CustNo = Reader1["CustNo"].ToString();
                    model.CustName = Reader1["CustName"].ToString();
                    model.CustMobile = Reader1["CustMobile"].ToString();
                    model.CustAddress = Reader1["CustAddress"].ToString();
                    results.Add(model);
                    
                }
                Reader1.Close();
                cmd.Connection.Close();
                return results;
            }
            
        }
        /// <summary>
        /// Returns every detail line of one pre-invoice with no status filter, so lines still come
        /// back after their header has been marked by UpdatePreFactorStatus. A Guid with no lines
        /// gives an empty list.
        /// </summary>
        public static List<PreFactorDetailModel> SelectPreFactorDetailByGPreFactorMasterID(Guid GPreFactorMasterID)
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.CommandTimeout = 1500;
                cmd.Connection = GetConnection();
                cmd.CommandText = @"SELECT PreFactorDetailID, KalaNo, FaniNo, Quantity, UnitPrice, OtherCost, Discount, GPreFactorDetailID, GPreFactorMasterID, 
	Descript, SefareshNo, RadyabiNo, AwardKalaNo, AwardFaniNo, AwardAmount, PreFactorDetailStatusCode, PreFactorDetailStatusDesc 
FROM PreFactorDetailVaset 
WHERE GPreFactorMasterID = @GPreFactorMasterID";
                var results = new List<PreFactorDetailModel>();
               
                cmd.Connection.Open();
                // The parameter only has to exist before ExecuteReader. Adding it after Open works
                // because the value is sent at execution time.
                cmd.Parameters.AddWithValue("GPreFactorMasterID", GPreFactorMasterID);
                var Reader1 = cmd.ExecuteReader();
                
                while (Reader1.Read())
                { 
                    PreFactorDetailModel model = new PreFactorDetailModel();
                   // Unlike SelectPreFactor, this loop has no per-row try/catch. One unparsable
                   // row ends the whole call with an exception, and no partial list is returned.
                   if (Reader1["PreFactorDetailID"] != System.DBNull.Value)
                        model.PreFactorDetailID = int.Parse(Reader1["PreFactorDetailID"].ToString());
                    if (Reader1["GPreFactorDetailID"] != System.DBNull.Value)
                        model.GPreFactorDetailID = new Guid(Reader1["GPreFactorDetailID"].ToString());
                    if (Reader1["GPreFactorMasterID"] != System.DBNull.Value)
                        model.GPreFactorMasterID = new Guid(Reader1["GPreFactorMasterID"].ToString());
                    // The status code is parsed as a byte, so a stored value above 255 or below 0
                    // throws OverflowException.
                    if (Reader1["PreFactorDetailStatusCode"] != System.DBNull.Value)
                        model.PreFactorDetailStatusCode = byte.Parse(Reader1["PreFactorDetailStatusCode"].ToString());
                    // A NULL description gives "" through DBNull.ToString, like the other text
                    // columns.
                    model.PreFactorDetailStatusName = Reader1["PreFactorDetailStatusDesc"].ToString();
                    model.KalaNo = Reader1["KalaNo"].ToString();
                    model.FaniNo = Reader1["FaniNo"].ToString();
                    model.Descript = Reader1["Descript"].ToString();
                    model.SefareshNo = Reader1["SefareshNo"].ToString();
                    model.RadyabiNo = Reader1["RadyabiNo"].ToString();
                    model.AwardKalaNo = Reader1["AwardKalaNo"].ToString();
                    // Quantity is held as a decimal, so fractional quantities such as 2.5 keep
                    // exactly the digits of their text.
                    if (Reader1["Quantity"] != System.DBNull.Value)
                        model.Quantity = decimal.Parse(Reader1["Quantity"].ToString());
                    if (Reader1["UnitPrice"] != System.DBNull.Value)
                        model.UnitPrice = decimal.Parse(Reader1["UnitPrice"].ToString());
                    if (Reader1["Discount"] != System.DBNull.Value)
                        model.Discount = decimal.Parse(Reader1["Discount"].ToString());
                    if (Reader1["OtherCost"] != System.DBNull.Value)
                        model.OtherCost = decimal.Parse(Reader1["OtherCost"].ToString());
                    if (Reader1["AwardAmount"] != System.DBNull.Value)
                        model.AwardAmount = decimal.Parse(Reader1["AwardAmount"].ToString());
                    results.Add(model);
                    
                }
                Reader1.Close();
                cmd.Connection.Close();
                return results;
            }
            
        }
        /// <summary>
        /// Returns the detail lines of all pending headers in one query, by joining each line to
        /// its header and keeping lines whose header status is NULL. If a header Guid is stored on
        /// two master rows, each of its lines appears twice, because the inner join pairs every
        /// line with every matching header.
        /// </summary>
        public static List<PreFactorDetailVasetModel> SelectPreFactorDetailVaset()
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.CommandTimeout = 1500;
                cmd.Connection = GetConnection();
                // The column list is qualified with Pfd, so only detail columns are returned. The
                // header table is used only for the status test.
                cmd.CommandText = @"SELECT Pfd.PreFactorDetailID, Pfd.KalaNo, Pfd.FaniNo, Pfd.Quantity, Pfd.UnitPrice, Pfd.OtherCost, Pfd.Discount, Pfd.GPreFactorDetailID, 
    Pfd.GPreFactorMasterID, Pfd.Descript, Pfd.SefareshNo, Pfd.RadyabiNo, Pfd.AwardKalaNo, Pfd.AwardFaniNo, Pfd.AwardAmount, Pfd.PreFactorDetailStatusCode, Pfd.PreFactorDetailStatusDesc 
FROM PreFactorDetailVaset AS Pfd INNER JOIN PreFactorMasterVaset AS Pfm ON Pfd.GPreFactorMasterID = Pfm.GPreFactorMasterID
WHERE Pfm.PreFactorStatusCode IS NULL";
                var results = new List<PreFactorDetailVasetModel>();
                
                cmd.Connection.Open();
                var Reader1 = cmd.ExecuteReader();
                
                while (Reader1.Read())
                { 
                    PreFactorDetailVasetModel model = new PreFactorDetailVasetModel();
                    if (Reader1["PreFactorDetailID"] != System.DBNull.Value)
                        model.PreFactorDetailID = int.Parse(Reader1["PreFactorDetailID"].ToString());
                    if (Reader1["GPreFactorDetailID"] != System.DBNull.Value)
                        model.GPreFactorDetailID = new Guid(Reader1["GPreFactorDetailID"].ToString());
                    if (Reader1["GPreFactorMasterID"] != System.DBNull.Value)
                        model.GPreFactorMasterID = new Guid(Reader1["GPreFactorMasterID"].ToString());
                    // The status code is parsed as int here, whereas
                    // SelectPreFactorDetailByGPreFactorMasterID parses it as byte. This reader
                    // therefore accepts codes outside 0 to 255.
                    if (Reader1["PreFactorDetailStatusCode"] != System.DBNull.Value)
                        model.PreFactorDetailStatusCode = int.Parse(Reader1["PreFactorDetailStatusCode"].ToString());
                    if (Reader1["PreFactorDetailStatusDesc"] != System.DBNull.Value)
                        model.PreFactorDetailStatusDesc = int.Parse(Reader1["PreFactorDetailStatusDesc"].ToString());
                    model.KalaNo = Reader1["KalaNo"].ToString();
                    model.FaniNo = Reader1["FaniNo"].ToString();
                    model.Descript = Reader1["Descript"].ToString();
                    model.SefareshNo = Reader1["SefareshNo"].ToString();
                    model.RadyabiNo = Reader1["RadyabiNo"].ToString();
                    model.AwardKalaNo = Reader1["AwardKalaNo"].ToString();
                    if (Reader1["Quantity"] != System.DBNull.Value)
                        model.Quantity = decimal.Parse(Reader1["Quantity"].ToString());
                    if (Reader1["UnitPrice"] != System.DBNull.Value)
                        model.UnitPrice = decimal.Parse(Reader1["UnitPrice"].ToString());
                    if (Reader1["Discount"] != System.DBNull.Value)
                        model.Discount = decimal.Parse(Reader1["Discount"].ToString());
                    if (Reader1["OtherCost"] != System.DBNull.Value)
                        model.OtherCost = decimal.Parse(Reader1["OtherCost"].ToString());
                    if (Reader1["AwardAmount"] != System.DBNull.Value)
                        model.AwardAmount = decimal.Parse(Reader1["AwardAmount"].ToString());
                    results.Add(model);
                }
                Reader1.Close();
                cmd.Connection.Close();
                return results;
            }
            
        }
        /// <summary>
        /// Marks a header as processed by writing status 1 with a fixed Persian description. Every
        /// row with that Guid is updated, duplicates included. An unknown Guid updates nothing and
        /// raises no error, because the affected row count returned by ExecuteNonQuery is not
        /// checked.
        /// </summary>
        public static void UpdatePreFactorStatus(Guid GPreFactorMasterID)
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.CommandTimeout = 1500;
                cmd.Connection = GetConnection();
                // After this update the header drops out of SelectPreFactor, SelectPreFactorVaset
                // and SelectPreFactorDetailVaset, and out of the type 2 RemainCount in
                // SelectAllDataCount. Its payments still appear in SelectDaryaft, which tests only
                // the payment's own status.
                cmd.CommandText = @"UPDATE PreFactorMasterVaset SET
    PreFactorStatusCode = 1,
    PreFactorStatusDesc = N'ثبت شده'
WHERE GPreFactorMasterID = @GPreFactorMasterID";
                // Only the single parameter is added between Open and ExecuteNonQuery, so the
                // connection is held open for just this one statement.
                cmd.Connection.Open();
                cmd.Parameters.AddWithValue("GPreFactorMasterID", GPreFactorMasterID);
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            
        }

        /// <summary>
        /// Returns pending payments together with the number of the pre-invoice each belongs to.
        /// The inner join drops any payment whose GPreFactorMasterID is NULL or matches no header.
        /// A header Guid present on two master rows returns its payments twice.
        /// </summary>
        public static List<ArgessAccModel.DaryaftModel> SelectDaryaft()
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.CommandTimeout = 1500;
                cmd.Connection = GetConnection();
                // Only DV.DaryaftStatusCode is tested. The header's own status is not, so payments
                // for headers already marked by UpdatePreFactorStatus are still returned.
                cmd.CommandText = @"SELECT DV.DaryaftID, DV.RegDate, DV.DaryaftNo, DV.DaryaftDate, DV.TotPrice, DV.CashPrice, DV.Description, DV.FishPrice, DV.FishNo, DV.DaryaftKind, 
	DV.FinancialYear, DV.AtfNo, DV.GDaryaftID, DV.GCashID, DV.GBankId, DV.CustNo, DV.CustName, DV.CustMobile, DV.CustAddress, DV.GPreFactorMasterID, 
	DV.DaryaftStatusCode, PFV.PreFactorNo
FROM DaryaftVaset AS DV INNER JOIN PreFactorMasterVaset AS PFV ON DV.GPreFactorMasterID = PFV.GPreFactorMasterID
WHERE DV.DaryaftStatusCode IS NULL";
                var results = new List<ArgessAccModel.DaryaftModel>();
                
                cmd.Connection.Open();
                var Reader1 = cmd.ExecuteReader();
                
                while (Reader1.Read())
                { 
                    ArgessAccModel.DaryaftModel model = new ArgessAccModel.DaryaftModel();
                    model.DaryaftNo = Reader1["DaryaftNo"].ToString();
                    if (Reader1["DaryaftID"] != System.DBNull.Value)
                        model.DaryaftID = int.Parse(Reader1["DaryaftID"].ToString());
                    if (Reader1["GDaryaftID"] != System.DBNull.Value)
                        model.GDaryaftID = new Guid(Reader1["GDaryaftID"].ToString());
                    if (Reader1["GPreFactorMasterID"] != System.DBNull.Value)
                        model.GPreFactorMasterId = new Guid(Reader1["GPreFactorMasterID"].ToString());
                    if (Reader1["GCashID"] != System.DBNull.Value)
                        model.GCashID = new Guid(Reader1["GCashID"].ToString());
                    if (Reader1["GBankId"] != System.DBNull.Value)
                        model.GBankID = new Guid(Reader1["GBankId"].ToString());
                    if (Reader1["FinancialYear"] != System.DBNull.Value)
                        model.FinancialYear = int.Parse(Reader1["FinancialYear"].ToString());
                    // Amounts are parsed as double and then cast to decimal. They pass through
                    // binary floating point and keep only the precision a double holds, although
                    // the model stores them as decimals.
                    if (Reader1["TotPrice"] != System.DBNull.Value)
                        model.TotPrice = (decimal)(double.Parse(Reader1["TotPrice"].ToString()));
                    if (Reader1["CashPrice"] != System.DBNull.Value)
                        model.CashPrice = (decimal)(double.Parse(Reader1["CashPrice"].ToString()));
                    if (Reader1["FishPrice"] != System.DBNull.Value)
                        model.FishPrice = (decimal)(double.Parse(Reader1["FishPrice"].ToString()));
                    // RegDate and DaryaftDate stay as text in this model, while SelectDaryaftVaset
                    // parses RegDate to a DateTime.
                    model.RegDate = Reader1["RegDate"].ToString();
                    model.DaryaftNo = Reader1["DaryaftNo"].ToString();
                    model.DaryaftDate = Reader1["DaryaftDate"].ToString();
                    model.Description = Reader1["Description"].ToString();
                    model.FishNo = Reader1["FishNo"].ToString();
                    model.DaryaftKind = Reader1["DaryaftKind"].ToString();
                    model.AtfNo = Reader1["AtfNo"].ToString();
                    model.CustNo = Reader1["CustNo"].ToString();
                    model.CustName = Reader1["CustName"].ToString();
                    model.CustMobile = Reader1["CustMobile"].ToString();
                    // PreFactorNo comes from the joined header row; it is the only value here not
                    // taken from DaryaftVaset.
                    model.PreFactorNo = Reader1["PreFactorNo"].ToString();
                    results.Add(model);
                    
                }
                Reader1.Close();
                cmd.Connection.Close();
                return results;
            }
            
        }

        /// <summary>
        /// Marks one payment as processed by setting status code 1. Rows with any non-null code are
        /// excluded from SelectDaryaft and SelectDaryaftVaset.
        /// </summary>
        public static void UpdateDaryaftStatus(Guid GDaryaftID)
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.CommandTimeout = 1500;
                cmd.Connection = GetConnection();
                // Only the status code is written. Unlike UpdatePreFactorStatus, no description
                // column is set.
                cmd.CommandText = @"UPDATE DaryaftVaset SET
    DaryaftStatusCode = 1
WHERE GDaryaftID = @GDaryaftID";
                cmd.Connection.Open();
                cmd.Parameters.AddWithValue("GDaryaftID", GDaryaftID);
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            
        }

        /// <summary>
        /// Reads the same pending payments as SelectDaryaft but without the join. Payments with no
        /// matching header are included, and each payment appears once even if its header Guid is
        /// duplicated.
        /// </summary>
        public static List<DaryaftVasetModel> SelectDaryaftVaset()
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.CommandTimeout = 1500;
                cmd.Connection = GetConnection();
                cmd.CommandText = @"SELECT DaryaftID, RegDate, DaryaftNo, DaryaftDate, TotPrice, CashPrice, Description, FishPrice, FishNo, DaryaftKind, 
	FinancialYear, AtfNo, GDaryaftID, GCashID, GBankId, CustNo, CustName, CustMobile, CustAddress, GPreFactorMasterID, DaryaftStatusCode
FROM DaryaftVaset 
WHERE DaryaftStatusCode IS NULL";
                var results = new List<DaryaftVasetModel>();
                
                cmd.Connection.Open();
                var Reader1 = cmd.ExecuteReader();
                
                while (Reader1.Read())
                { 
                    DaryaftVasetModel model = new DaryaftVasetModel();
                    if (Reader1["DaryaftID"] != System.DBNull.Value)
                        model.DaryaftID = int.Parse(Reader1["DaryaftID"].ToString());
                    if (Reader1["GDaryaftID"] != System.DBNull.Value)
                        model.GDaryaftID = new Guid(Reader1["GDaryaftID"].ToString());
                    if (Reader1["GPreFactorMasterID"] != System.DBNull.Value)
                        model.GPreFactorMasterID = new Guid(Reader1["GPreFactorMasterID"].ToString());
                    if (Reader1["GCashID"] != System.DBNull.Value)
                        model.GCashID = new Guid(Reader1["GCashID"].ToString());
                    if (Reader1["GBankId"] != System.DBNull.Value)
                        model.GBankId = new Guid(Reader1["GBankId"].ToString());
                    if (Reader1["FinancialYear"] != System.DBNull.Value)
                        model.FinancialYear = int.Parse(Reader1["FinancialYear"].ToString());
                    // Amounts stay as double in this model, with no cast to decimal as in
                    // SelectDaryaft.
                    if (Reader1["TotPrice"] != System.DBNull.Value)
                        model.TotPrice = double.Parse(Reader1["TotPrice"].ToString());
                    if (Reader1["CashPrice"] != System.DBNull.Value)
                        model.CashPrice = double.Parse(Reader1["CashPrice"].ToString());
                    if (Reader1["FishPrice"] != System.DBNull.Value)
                        model.FishPrice = double.Parse(Reader1["FishPrice"].ToString());
                    // DateTime.Parse reads the value's text under the current culture, so the day
                    // and month order of that text and of the culture must agree. Otherwise it
                    // throws or swaps them, and a throw here ends the whole read.
                    if (Reader1["RegDate"] != System.DBNull.Value)
                        model.RegDate = DateTime.Parse(Reader1["RegDate"].ToString());
                    model.DaryaftNo = Reader1["DaryaftNo"].ToString();
                    model.DaryaftDate = Reader1["DaryaftDate"].ToString();
                    model.Description = Reader1["Description"].ToString();
                    model.FishNo = Reader1["FishNo"].ToString();
                    model.DaryaftKind = Reader1["DaryaftKind"].ToString();
                    model.AtfNo = Reader1["AtfNo"].ToString();
                    model.CustNo = Reader1["CustNo"].ToString();
                    model.CustName = Reader1["CustName"].ToString();
                    model.CustMobile = Reader1["CustMobile"].ToString();
                    model.CustAddress = Reader1["CustAddress"].ToString();
                    results.Add(model);
                    
                }
                Reader1.Close();
                cmd.Connection.Close();
                return results;
            }
            
        }
        /// <summary>
        /// The default new Guid() is Guid.Empty, so calling with no argument asks for every pending
        /// invoice. Rows come from Factor where Status is NULL, each joined to one header and one
        /// payment.
        /// </summary>
        public static List<FactorModel> SelectFactor(Guid GPreFactorMasterID = new Guid())
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.Connection = GetConnection();

                cmd.CommandTimeout = 1500;
                // Factor.GPreFactorMasterID is matched to the header's integer PreFactorMasterID,
                // and Factor.GDaryaftVasetID to the payment's integer DaryaftID. These Factor
                // columns therefore hold integer IDs and are returned under the aliases
                // PreFactorMasterID and DaryaftID. The Guids in the result come from the joined
                // tables, and a Factor row with no matching header or payment is left out.
                cmd.CommandText = @"SELECT Factor.FactorID, Factor.GFactorID, PreFactorMasterVaset.GPreFactorMasterID, DaryaftVaset.GDaryaftID, Factor.CreateAt, Factor.OrderId, 
	                                    Factor.Status, Factor.Description, PreFactorMasterVaset.CustName, Factor.GPreFactorMasterID AS PreFactorMasterID,  Factor.GDaryaftVasetID AS DaryaftID, Factor.TahvilDate
                                    FROM Factor INNER JOIN PreFactorMasterVaset ON Factor.GPreFactorMasterID = PreFactorMasterVaset.PreFactorMasterID INNER JOIN 
	                                    DaryaftVaset ON Factor.GDaryaftVasetID = DaryaftVaset.DaryaftID
                                    WHERE Factor.Status IS NULL AND (@GPreFactorMasterID IS NULL OR PreFactorMasterVaset.GPreFactorMasterID = @GPreFactorMasterID)";
                // An empty Guid is sent as SQL NULL, which reads every pending invoice; any other
                // Guid reads only that pre-invoice's.
                if (GPreFactorMasterID == new Guid())
                    cmd.Parameters.AddWithValue("GPreFactorMasterID", DBNull.Value);
                else
                    cmd.Parameters.AddWithValue("GPreFactorMasterID", GPreFactorMasterID);
                // The filter parameter is added before Open here, unlike in the other methods.
                // Either order works as long as it precedes ExecuteReader.
                cmd.Connection.Open();
                var Reader1 = cmd.ExecuteReader();
                List<FactorModel> items = new List<FactorModel>();
                while (Reader1.Read())
                {
                // A row that fails to parse is logged and is not in the returned list. It stays
                // pending in the table and will be read again on the next call.
                try
                {
                    // The model is built inside the try, so a row that fails is never added in
                    // half-filled form.
                    FactorModel model = new FactorModel();
                        if (Reader1["FactorID"] != System.DBNull.Value)
                            model.FactorID = int.Parse(Reader1["FactorID"].ToString());
                        if (Reader1["GFactorID"] != System.DBNull.Value)
                            model.GFactorID = new Guid(Reader1["GFactorID"].ToString());
                        if (Reader1["GPreFactorMasterID"] != System.DBNull.Value)
                            model.GPreFactorMasterId = new Guid(Reader1["GPreFactorMasterID"].ToString());
                        if (Reader1["GDaryaftID"] != System.DBNull.Value)
                            model.GDaryaftId = new Guid(Reader1["GDaryaftID"].ToString());
                        // PreFactorMasterID and DaryaftID read the aliased Factor columns, not the
                        // ID columns of the header and payment tables.
                        if (Reader1["PreFactorMasterID"] != System.DBNull.Value)
                            model.PreFactorMasterID = int.Parse(Reader1["PreFactorMasterID"].ToString());
                        if (Reader1["DaryaftID"] != System.DBNull.Value)
                            model.DaryaftID = int.Parse(Reader1["DaryaftID"].ToString());
                        if (Reader1["CreateAt"] != System.DBNull.Value)
                            model.CreateAt = DateTime.Parse(Reader1["CreateAt"].ToString());
                        // Every hyphen in the text becomes a slash, so text in the form yyyy-MM-dd
                        // becomes yyyy/MM/dd. A NULL gives "" and stays "".
                        model.TahvilDate = Reader1["TahvilDate"].ToString().Replace("-", "/");
                        if (Reader1["OrderId"] != System.DBNull.Value)
                            model.OrderId = int.Parse(Reader1["OrderId"].ToString());
                        // The WHERE clause keeps only NULL statuses, so Status is always "" here
                        // through DBNull.ToString.
                        model.Status = Reader1["Status"].ToString();

                        model.Description = Reader1["Description"].ToString();
                        model.CustName = Reader1["CustName"].ToString();
                        items.Add(model);
                }
                catch (Exception e) { CGlobalValue.Logtxt("SelectFactor Error : " + e.Message); }

                }
                Reader1.Close();
                cmd.Connection.Close();
                return items;
            }
               
        }

        /// <summary>
        /// Writes the caller's Status text and GTorrevanID onto every Factor row with that
        /// GFactorID. Any non-null Status removes the row from SelectFactor and from the type 4
        /// RemainCount. That includes an empty string, since MySQL treats '' as a value and not as
        /// NULL.
        /// </summary>
        public static void UpdateFactorStatus(Guid GFactorID,Guid GTorrevanID, string Status)
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.CommandTimeout = 1500;
                cmd.Connection = GetConnection();
                cmd.CommandText = @"UPDATE Factor SET
    Status = @Status,
    GTorrevanID = @GTorrevanID
WHERE GFactorID = @GFactorID";
                cmd.Connection.Open();
                cmd.Parameters.AddWithValue("GFactorID", GFactorID);
                // Guid.Empty is written like any other Guid value; nothing here skips the column
                // when no target ID exists.
                cmd.Parameters.AddWithValue("GTorrevanID", GTorrevanID);
                cmd.Parameters.AddWithValue("Status", Status);
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            
        }


        /// <summary>
        /// Returns pending transfers, those whose FinalStatusCode is NULL. UpdateTransferStatus is
        /// what removes a transfer from this list.
        /// </summary>
        public static List<TransferVasetModel> SelectTransfer()
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.Connection = GetConnection();

                
                 cmd.CommandTimeout = 1500;
                cmd.CommandText = @"SELECT TransferID, GTransferID, GFromInvID, GToInvID, TahvilDate, TahvilTime, TahvilDesc, AtfNo, FinancialYear, 
	FinalStatusCode, CreatedDate, RegDate, Description, TransferDate, TransferNo 
FROM TransferVaset 
WHERE FinalStatusCode IS NULL";
                List<TransferVasetModel> items = new List<TransferVasetModel>();
                cmd.Connection.Open();
                var Reader1 = cmd.ExecuteReader();
                while (Reader1.Read())
                {
                    TransferVasetModel model = new TransferVasetModel();
                    // TransferID is parsed as long, so IDs beyond the int range are accepted here,
                    // while transfer item IDs are parsed as int.
                    if (Reader1["TransferID"] != System.DBNull.Value)
                        model.TransferID = long.Parse(Reader1["TransferID"].ToString());
                    if (Reader1["GTransferID"] != System.DBNull.Value)
                        model.GTransferID = new Guid(Reader1["GTransferID"].ToString());
                    if (Reader1["GFromInvID"] != System.DBNull.Value)
                        model.GFromInvID = new Guid(Reader1["GFromInvID"].ToString());
                    if (Reader1["GToInvID"] != System.DBNull.Value)
                        model.GToInvID = new Guid(Reader1["GToInvID"].ToString());
                    // Dates are parsed with DateTime.Parse under the current culture. There is no
                    // per-row try/catch, so a value that fails to parse ends the whole read.
                    if (Reader1["TahvilDate"] != System.DBNull.Value)
                        model.TahvilDate = DateTime.Parse(Reader1["TahvilDate"].ToString());
                    if (Reader1["FinancialYear"] != System.DBNull.Value)
                        model.FinancialYear = int.Parse(Reader1["FinancialYear"].ToString());
                    // This branch is never taken for rows of this query, since only NULL codes are
                    // selected.
                    if (Reader1["FinalStatusCode"] != System.DBNull.Value)
                        model.FinalStatusCode = int.Parse(Reader1["FinalStatusCode"].ToString());
                    if (Reader1["TransferDate"] != System.DBNull.Value)
                        model.TransferDate = DateTime.Parse(Reader1["TransferDate"].ToString());
                    if (Reader1["RegDate"] != System.DBNull.Value)
                        model.RegDate = DateTime.Parse(Reader1["RegDate"].ToString());
                    // TahvilTime and CreatedDate stay as text, while the other dates are parsed to
                    // DateTime.
                    model.TahvilTime = Reader1["TahvilTime"].ToString();
                    model.TahvilDesc = Reader1["TahvilDesc"].ToString();
                    model.Description = Reader1["Description"].ToString();
                    model.AtfNo = Reader1["AtfNo"].ToString();
                    model.CreatedDate = Reader1["CreatedDate"].ToString();
                    model.TransferNo = Reader1["TransferNo"].ToString();
                    items.Add(model);
                }
                Reader1.Close();
                cmd.Connection.Close();
                return items;
            }
            
        }
       
        /// <summary>
        /// Returns all items of one transfer with no status filter, so items still come back after
        /// UpdateTransferStatus has marked their transfer. An unknown Guid gives an empty list.
        /// </summary>
        public static List<TransferItemsVasetModel> SelectTransferItemsByGTransferID(Guid GTransferID)
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.Connection = GetConnection();

                cmd.CommandTimeout = 1500;
                cmd.CommandText = @"SELECT TransferItemID, GTransferItemID, GTransferID, CreateAt, SefareshNo, KalaNo, FaniNo, RadyabiNo, Quantity, TransferItemsDesc 
FROM TransferItemsVaset 
WHERE GTransferID = @GTransferID";
                List<TransferItemsVasetModel> items = new List<TransferItemsVasetModel>();
                cmd.Connection.Open();
                cmd.Parameters.AddWithValue("GTransferID", GTransferID);
                var Reader1 = cmd.ExecuteReader();
                while (Reader1.Read())
                {
                    TransferItemsVasetModel model = new TransferItemsVasetModel();
                    if (Reader1["TransferItemID"] != System.DBNull.Value)
                        model.TransferItemID = int.Parse(Reader1["TransferItemID"].ToString());
                    if (Reader1["GTransferItemID"] != System.DBNull.Value)
                        model.GTransferItemID = new Guid(Reader1["GTransferItemID"].ToString());
                    if (Reader1["GTransferID"] != System.DBNull.Value)
                        model.GTransferID = new Guid(Reader1["GTransferID"].ToString());
                    if (Reader1["CreateAt"] != System.DBNull.Value)
                        model.CreateAt = DateTime.Parse(Reader1["CreateAt"].ToString());
                    if (Reader1["Quantity"] != System.DBNull.Value)
                        model.Quantity = decimal.Parse(Reader1["Quantity"].ToString());
                    model.SefareshNo = Reader1["SefareshNo"].ToString();
                    model.RadyabiNo = Reader1["RadyabiNo"].ToString();
                    model.KalaNo = Reader1["KalaNo"].ToString();
                    model.FaniNo = Reader1["FaniNo"].ToString();
                    model.TransferItemsDesc = Reader1["TransferItemsDesc"].ToString();
                    items.Add(model);
                }
                Reader1.Close();
                cmd.Connection.Close();
                return items;
            }

        }
        /// <summary>
        /// Returns the items of every pending transfer in one query through an inner join on
        /// GTransferID. If a transfer Guid is stored on two TransferVaset rows, each of its items
        /// appears twice.
        /// </summary>
        public static List<TransferItemsVasetModel> SelectTransferItemsVaset()
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.Connection = GetConnection();

                cmd.CommandTimeout = 1500;
                // FinalStatusCode in the WHERE clause is unqualified. MySQL resolves it to
                // whichever joined table has that column, and rejects the query as ambiguous if
                // both tables do.
                cmd.CommandText = @"SELECT TFV.TransferItemID, TFV.GTransferItemID, TFV.GTransferID, TFV.CreateAt, TFV.SefareshNo, TFV.KalaNo, 
    TFV.FaniNo, TFV.RadyabiNo, TFV.Quantity, TFV.TransferItemsDesc 
FROM TransferItemsVaset AS TFV INNER JOIN TransferVaset AS TF ON TFV.GTransferID = TF.GTransferID
WHERE FinalStatusCode IS NULL";
                List<TransferItemsVasetModel> items = new List<TransferItemsVasetModel>();
                cmd.Connection.Open();
                var Reader1 = cmd.ExecuteReader();
                while (Reader1.Read())
                {
                    // Mapping is the same as in SelectTransferItemsByGTransferID; only the row
                    // source differs.
                    TransferItemsVasetModel model = new TransferItemsVasetModel();
                    if (Reader1["TransferItemID"] != System.DBNull.Value)
                        model.TransferItemID = int.Parse(Reader1["TransferItemID"].ToString());
                    if (Reader1["GTransferItemID"] != System.DBNull.Value)
                        model.GTransferItemID = new Guid(Reader1["GTransferItemID"].ToString());
                    if (Reader1["GTransferID"] != System.DBNull.Value)
                        model.GTransferID = new Guid(Reader1["GTransferID"].ToString());
                    if (Reader1["CreateAt"] != System.DBNull.Value)
                        model.CreateAt = DateTime.Parse(Reader1["CreateAt"].ToString());
                    if (Reader1["Quantity"] != System.DBNull.Value)
                        model.Quantity = decimal.Parse(Reader1["Quantity"].ToString());
                    model.SefareshNo = Reader1["SefareshNo"].ToString();
                    model.RadyabiNo = Reader1["RadyabiNo"].ToString();
                    model.KalaNo = Reader1["KalaNo"].ToString();
                    model.FaniNo = Reader1["FaniNo"].ToString();
                    model.TransferItemsDesc = Reader1["TransferItemsDesc"].ToString();
                    items.Add(model);
                }
                Reader1.Close();
                cmd.Connection.Close();
                return items;
            }
            
        }


        /// <summary>
        /// Writes the caller's Status text into FinalStatusCode for every transfer row with that
        /// Guid. Any non-null value, such as "1", drops the transfer from SelectTransfer, from
        /// SelectTransferItemsVaset and from the type 5 RemainCount.
        /// </summary>
        public static void UpdateTransferStatus(Guid GTransferID,string Status)
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.CommandTimeout = 1500;
                cmd.Connection = GetConnection();
                cmd.CommandText = @"UPDATE TransferVaset SET
    FinalStatusCode = @Status
WHERE GTransferID = @GTransferID";
                cmd.Connection.Open();
                cmd.Parameters.AddWithValue("GTransferID", GTransferID);
                cmd.Parameters.AddWithValue("Status", Status);
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            
        }



        /// <summary>
        /// Turns pending ResidAnbar rows, which have transfer-style column names, into receipt
        /// models. GTransferID becomes GReceiptStockID and the transfer number becomes the receipt
        /// number. The source account code is turned into a customer Guid by GetGCustIDByCode.
        /// </summary>
        public static List<ReceiptStockModel> SelectRecive()
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.Connection = GetConnection();

                
                 cmd.CommandTimeout = 1500;

                cmd.CommandText = @"SELECT TransferID, GTransferID, GFromAccID, GToInvID, TahvilDate, TahvilTime, TahvilDesc, AtfNo, 
    FinancialYear, FinalStatusCode, CreatedDate, RegDate, Description, TransferDate, TransferNo
FROM ResidAnbar 
WHERE FinalStatusCode IS NULL";
                List<ReceiptStockModel> items = new List<ReceiptStockModel>();
                cmd.Connection.Open();
                var Reader1 = cmd.ExecuteReader();
                while (Reader1.Read())
                {
                    ReceiptStockModel receipt = new ReceiptStockModel();
                    // The receipt's ID is the row's GTransferID, which is the value
                    // SelectReciveDetailByGMasterID and UpdateStatusRecive expect back.
                    if (Reader1["GTransferID"] != System.DBNull.Value)
                        receipt.GReceiptStockID = new Guid(Reader1["GTransferID"].ToString());

                    if (Reader1["FinancialYear"] != System.DBNull.Value)
                        receipt.FinancialYear = int.Parse(Reader1["FinancialYear"].ToString());

                    // GFromAccID is passed as text to a code lookup. Only a value whose text is
                    // exactly "0200" gets a customer Guid; anything else gives Guid.Empty.
                    if (Reader1["GFromAccID"] != System.DBNull.Value)
                        receipt.GCustID = GetGCustIDByCode(Reader1["GFromAccID"].ToString());
                 
                    receipt.ReceiptStockNo = Reader1["TransferNo"].ToString();
                    // TahvilDate has no DBNull check, so a NULL gives "" and DateTime.Parse
                    // throws, ending the whole read. The text returned by ToShamsi must be at
                    // least 10 characters long, or Substring throws ArgumentOutOfRangeException.
                    receipt.ReceiptStockDate =   DPA.CommonLibrary.AHelper.ToShamsi(DateTime.Parse(Reader1["TahvilDate"].ToString())).Substring(0, 10);
                    receipt.CreatedDate = Reader1["CreatedDate"].ToString();
                    receipt.ReceiptStockDesc = Reader1["TahvilDesc"].ToString();
                    receipt.AtfNo = Reader1["AtfNo"].ToString();
                    // The model's status is set to 1 with a fixed Persian status name regardless
                    // of the row, whose FinalStatusCode is NULL by the WHERE clause. Only
                    // UpdateStatusRecive changes the table.
                    receipt.FinalStatusCode = 1;
                    receipt.statusName ="موقت";
                    // A null destination warehouse leaves GInvID empty, for the form's warehouse.
                    if (Reader1["GToInvID"] != System.DBNull.Value)
                        receipt.GInvID =new Guid(Reader1["GToInvID"].ToString());
                    // The remaining fields get fixed values, because the query selects no columns
                    // for them: receive kind 1, empty giver and receiver names, zero for other
                    // cost, tax, discount and discount percent, and IsLegal false.
                    receipt.ReciveKindCode = 1;
                    receipt.TahvilDahande = "";
                    receipt.TahvilGirande = "";
                    receipt.ReceiptStockTime = Reader1["TahvilTime"].ToString();
                    receipt.OtherCost = 0;
                    receipt.Tax = 0;
                    receipt.Discount = 0;
                    receipt.DiscountPercent = 0;
                    receipt.IsLegal = false;
                    items.Add(receipt);
                }
                Reader1.Close();
                cmd.Connection.Close();
                return items;
            }
            
        }
        /// <summary>
        /// Returns the items of one receipt from RedisAnbarItems, matched on GTransferID, with no
        /// status filter. Callers pass the GReceiptStockID that SelectRecive built from that same
        /// GTransferID.
        /// </summary>
        public static List<ReceiptStockItemModel> SelectReciveDetailByGMasterID(Guid GReciveMasterID)
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.CommandTimeout = 1500;
                cmd.Connection = GetConnection();
                cmd.CommandText = @"SELECT TransferItemID, GTransferItemID, GTransferID, CreateAt, SefareshNo, KalaNo, FaniNo, RadyabiNo, Quantity, TransferItemsDesc
FROM RedisAnbarItems
WHERE GTransferID = @GTransferID";
                List<ReceiptStockItemModel> items = new List<ReceiptStockItemModel>();
                cmd.Connection.Open();
                cmd.Parameters.AddWithValue("GTransferID", GReciveMasterID);
                var Reader1 = cmd.ExecuteReader();
                while (Reader1.Read())
                {
                    ReceiptStockItemModel model = new ReceiptStockItemModel();
                    if (Reader1["TransferItemID"] != System.DBNull.Value)
                        model.ReceiptStockItemID = int.Parse(Reader1["TransferItemID"].ToString());

                    if (Reader1["GTransferItemID"] != System.DBNull.Value)
                        model.GReceiptStockItemID = new Guid(Reader1["GTransferItemID"].ToString());

                    if (Reader1["GTransferID"] != System.DBNull.Value)
                        model.GReceiptStockID = new Guid(Reader1["GTransferID"].ToString());

                    model.KalaNo = Reader1["KalaNo"].ToString();
                    model.FaniNo = Reader1["FaniNo"].ToString();
                    model.Descript = Reader1["TransferItemsDesc"].ToString();
                    model.SefareshNo = Reader1["SefareshNo"].ToString();
                    model.RadyabiNo = Reader1["RadyabiNo"].ToString();

                    // The quantity goes into Quantityv1, and UnitPrice is set to zero because no
                    // price column is selected.
                    if (Reader1["Quantity"] != System.DBNull.Value)
                        model.Quantityv1 = decimal.Parse(Reader1["Quantity"].ToString());
                    model.UnitPrice = decimal.Zero;



                    items.Add(model);

                }
                Reader1.Close();
                cmd.Connection.Close();
                return items;
            }
            
        }
        /// <summary>
        /// Maps a code to a customer Guid by plain string equality. "0200" returns the one fixed
        /// Guid, while "200", " 0200" or null return Guid.Empty, which looks the same as a Guid
        /// that was never set.
        /// </summary>
        static Guid GetGCustIDByCode(string CustNo)
        {
                if (CustNo == "0200")
                { return new Guid("4BEF9543-4224-4533-B960-6E87C50A0CF2"); }
                else
            { return Guid.Empty; }

        }

        /// <summary>
        /// Marks every ResidAnbar row with that Guid as processed by writing 1. This removes it
        /// from SelectRecive and from the type 1 RemainCount.
        /// </summary>
        public static void UpdateStatusRecive(Guid GTransferID)
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.CommandTimeout = 1500;
                cmd.Connection = GetConnection();
                cmd.CommandText = @"UPDATE ResidAnbar SET
    FinalStatusCode = 1
WHERE GTransferID = @GTransferID";
                cmd.Connection.Open();
                cmd.Parameters.AddWithValue("GTransferID", GTransferID);
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            
        }

        /// <summary>
        /// Inserts or updates a shop person keyed by torrevan_id, which is the customer's Guid. A
        /// select on the same open connection decides which one. The reader must be closed before
        /// cmdWrite runs on that connection, because a MySQL connection allows only one open reader.
        /// This is a check followed by a write, not an atomic operation, so two concurrent calls
        /// for a new Guid can both insert.
        /// </summary>
        internal static void UpsertCustomer(ArgessAccModel.TblCustomerModel customer, string groupName)
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            var cmdWrite = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.CommandTimeout = 1500;
                cmd.Connection = GetConnection();
                cmd.Connection.Open();
                // Select * is used only to learn whether a row exists. Read returning true for the
                // first match chooses UPDATE, and no column is read.
                cmd.CommandText = $"Select * From persons where torrevan_id = @torrevan_id";
                cmd.Parameters.AddWithValue("@torrevan_id", customer.GCustomerID);
                var Reader1 = cmd.ExecuteReader();
                if (Reader1.Read())
                {
                    // The reader is closed in both branches before cmdWrite is given the
                    // connection.
                    Reader1.Close();
                    // cmdWrite has no CommandTimeout set, so it uses the driver default rather
                    // than the 1500 seconds given to cmd.
                    cmdWrite.Connection = cmd.Connection;
                    cmdWrite.CommandText = $@"UPDATE persons SET last_name=@last_name,company_name=@company_name,
                                     customer_code=@customer_code, mobile=@mobile,phone=@phone,fax=@fax,address=@address, 
                                     postal_code=@postal_code, province=@province,state=@state,web_site=@web_site,
                                     email=@email, submit_date=@submit_date,customer_group=@customer_group,status_id=@status_id
                                     WHERE torrevan_id=@torrevan_id";
                }
                else
                {
                    Reader1.Close();
                    cmdWrite.Connection = cmd.Connection;
                    cmdWrite.CommandText = $@"INSERT INTO persons(torrevan_id, last_name, 
                                            company_name, customer_code, mobile, phone, fax, 
                                            address, postal_code, province, state, web_site, email, 
                                            submit_date, customer_group, status_id) 
                                    VALUES (@torrevan_id, @last_name, 
                                            @company_name, @customer_code, @mobile, @phone, @fax, 
                                            @address, @postal_code, @province, @state, @web_site, @email, 
                                            @submit_date, @customer_group, @status_id) ";
                }

                // One parameter set serves both statements, because INSERT and UPDATE use the same
                // names. torrevan_id fills the WHERE clause in UPDATE and the key column in
                // INSERT.
                cmdWrite.Parameters.AddWithValue("@torrevan_id", customer.GCustomerID);
                cmdWrite.Parameters.AddWithValue("@last_name", customer.CustName);
                cmdWrite.Parameters.AddWithValue("@company_name", customer.CompanyName);
                cmdWrite.Parameters.AddWithValue("@customer_code", customer.CustNo);
                cmdWrite.Parameters.AddWithValue("@mobile", customer.Mobile);
                cmdWrite.Parameters.AddWithValue("@phone", customer.Phone);
                cmdWrite.Parameters.AddWithValue("@fax", customer.FaxNo);
                cmdWrite.Parameters.AddWithValue("@address", customer.Address);
                cmdWrite.Parameters.AddWithValue("@postal_code", customer.PostCode);
                cmdWrite.Parameters.AddWithValue("@province", customer.ProvinceName);
                // The state column receives customer.Status, while province receives ProvinceName.
                cmdWrite.Parameters.AddWithValue("@state", customer.Status);
                cmdWrite.Parameters.AddWithValue("@web_site", customer.WebSite);
                cmdWrite.Parameters.AddWithValue("@email", customer.Email);
                // submit_date gets the text returned by AHelper.ToShamsi for RegisterDate, not a
                // DateTime.
                cmdWrite.Parameters.AddWithValue("@submit_date", DPA.CommonLibrary.AHelper.ToShamsi(customer.RegisterDate));
                cmdWrite.Parameters.AddWithValue("@customer_group", groupName);
                // status_id is 1 for both statements, so an update also resets any other status
                // the shop had set back to 1.
                cmdWrite.Parameters.AddWithValue("@status_id", 1);
                cmdWrite.ExecuteNonQuery();
                // cmdWrite.Connection is the connection that cmd opened, so this one Close
                // releases it for both commands.
                cmdWrite.Connection.Close();
            }
        }

        /// <summary>
        /// Inserts or updates a shop product keyed by torrevan_id, which is the item's Guid. The flow
        /// is the same as UpsertCustomer, including closing the reader before the write.
        /// </summary>
        internal static void UpsertKala(Inventory.Entity.KalaModel kala)
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            var cmdWrite = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.CommandTimeout = 1500;
                cmd.Connection = GetConnection();
                cmd.Connection.Open();
                // The existence test is the same as in UpsertCustomer, run against products.
                cmd.CommandText = $"Select * From products where torrevan_id = @torrevan_id";
                cmd.Parameters.AddWithValue("@torrevan_id", kala.GKalaID);
                var Reader1 = cmd.ExecuteReader();
                if (Reader1.Read())
                {
                    Reader1.Close();
                    cmdWrite.Connection = cmd.Connection;
                    cmdWrite.CommandText = $@"UPDATE products SET name=@name,brand=@brand,
                                     code=@code, buyable=@buyable,sellable=@sellable,description=@description,inventory=@inventory, 
                                     order_point=@order_point, made_in=@made_in,tech_info=@tech_info,unit_buy_price=@unit_buy_price,
                                     unit_price=@unit_price, updated_at=@updated_at, 
                                    synced_at=@synced_at WHERE torrevan_id=@torrevan_id";
                }
                else
                {
                    Reader1.Close();
                    cmdWrite.Connection = cmd.Connection;
                    cmdWrite.CommandText = $@"INSERT INTO products(torrevan_id, name, brand, code, buyable, sellable, 
                                        description, inventory, order_point, made_in, tech_info, unit_buy_price, unit_price, 
                                        status_id, created_at, updated_at, synced_at) 
                                    VALUES (@torrevan_id, @name, @brand, @code, @buyable, @sellable, 
                                        @description, @inventory, @order_point, @made_in, @tech_info, @unit_buy_price, @unit_price, 
                                        @status_id, @created_at, @updated_at, @synced_at) ";
                }
                // Brand, inventory, order point and origin are always sent as empty strings and
                // both prices as "0". On update this overwrites whatever the shop had. status_id
                // and created_at are set only by the INSERT.
                cmdWrite.Parameters.AddWithValue("@torrevan_id", kala.GKalaID);
                cmdWrite.Parameters.AddWithValue("@name", kala.KalaName);
                cmdWrite.Parameters.AddWithValue("@brand", "");
                // code holds KalaNo and tech_info holds FaniNo, the two identifiers of the item.
                cmdWrite.Parameters.AddWithValue("@code", kala.KalaNo);
                // buyable and sellable are both 1 on insert and on every update.
                cmdWrite.Parameters.AddWithValue("@buyable", 1);
                cmdWrite.Parameters.AddWithValue("@sellable", 1);
                cmdWrite.Parameters.AddWithValue("@description", kala.KalaDesc);
                cmdWrite.Parameters.AddWithValue("@inventory", "");
                cmdWrite.Parameters.AddWithValue("@order_point", "");
                cmdWrite.Parameters.AddWithValue("@made_in", "");
                cmdWrite.Parameters.AddWithValue("@tech_info", kala.FaniNo);
                cmdWrite.Parameters.AddWithValue("@unit_buy_price", "0");
                cmdWrite.Parameters.AddWithValue("@unit_price", "0");
                cmdWrite.Parameters.AddWithValue("@status_id", 1);
                cmdWrite.Parameters.AddWithValue("@created_at", DateTime.Now);
                // The timestamps come from separate DateTime.Now calls in local time, so they can
                // differ by a few ticks. updated_at and synced_at move forward on every upsert.
                cmdWrite.Parameters.AddWithValue("@updated_at", DateTime.Now);
                cmdWrite.Parameters.AddWithValue("@synced_at", DateTime.Now);
                cmdWrite.ExecuteNonQuery();
                cmdWrite.Connection.Close();
            }
        }

        /// <summary>
        /// Returns five rows, one per operation type code 1 to 5. Each row holds the total rows in
        /// a MySQL table, the pending rows whose status is NULL, and the duplicate count. The type
        /// codes and labels match SelectTorrevanDataCount, so the two results can be compared row
        /// by row.
        /// </summary>
        internal static List<MySqlVasetModel> SelectAllDataCount()
        {
            var cmd = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmd.Connection = GetConnection();

                cmd.CommandTimeout = 1500;
                // DuplicateCount counts key values that appear more than once, not extra rows. If
                // one Guid appears three times and another twice, the inner GROUP BY yields two
                // groups and DuplicateCount is 2. Factor is grouped on GPreFactorMasterID; each
                // other table is grouped on its own Guid key.
                cmd.CommandText = @"SELECT 1 AS OperationTypeCode, 'رسید انبار' AS OperationTypeName, (SELECT COUNT(*) FROM ResidAnbar) AS AllCount, (SELECT COUNT(*) FROM ResidAnbar WHERE FinalStatusCode IS NULL) AS RemainCount, (SELECT COUNT(*) FROM (SELECT COUNT(*) FROM ResidAnbar GROUP BY GTransferID HAVING COUNT(*) > 1) AS CCC) AS DuplicateCount
UNION ALL
SELECT 2 AS OperationTypeCode, 'پیش فاکتور' AS OperationTypeName, (SELECT COUNT(*) FROM PreFactorMasterVaset) AS AllCount, (SELECT COUNT(*) FROM PreFactorMasterVaset WHERE PreFactorStatusCode IS NULL) AS RemainCount, (SELECT COUNT(*) FROM (SELECT COUNT(*) FROM PreFactorMasterVaset GROUP BY GPreFactorMasterID HAVING COUNT(*) > 1) AS CCC) AS DuplicateCount
UNION ALL
SELECT 3 AS OperationTypeCode, 'دریافت' AS OperationTypeName, (SELECT COUNT(*) FROM DaryaftVaset) AS AllCount, (SELECT COUNT(*) FROM DaryaftVaset WHERE DaryaftStatusCode IS NULL) AS RemainCount, (SELECT COUNT(*) FROM (SELECT COUNT(*) FROM DaryaftVaset GROUP BY GDaryaftID HAVING COUNT(*) > 1) AS CCC) AS DuplicateCount
UNION ALL
SELECT 4 AS OperationTypeCode, 'فاکتور' AS OperationTypeName, (SELECT COUNT(*) FROM Factor) AS AllCount, (SELECT COUNT(*) FROM Factor WHERE Status IS NULL) AS RemainCount, (SELECT COUNT(*) FROM (SELECT COUNT(*) FROM Factor GROUP BY GPreFactorMasterID HAVING COUNT(*) > 1) AS CCC) AS DuplicateCount
UNION ALL
SELECT 5 AS OperationTypeCode, 'انتقال بین انبار' AS OperationTypeName, (SELECT COUNT(*) FROM TransferVaset) AS AllCount, (SELECT COUNT(*) FROM TransferVaset WHERE FinalStatusCode IS NULL) AS RemainCount, (SELECT COUNT(*) FROM (SELECT COUNT(*) FROM TransferVaset GROUP BY GTransferID HAVING COUNT(*) > 1) AS CCC) AS DuplicateCount";
                List<MySqlVasetModel> items = new List<MySqlVasetModel>();
                cmd.Connection.Open();
                var Reader1 = cmd.ExecuteReader();
                while (Reader1.Read())
                {
                    MySqlVasetModel model = new MySqlVasetModel();
                    // OperationTypeCode is a literal in every SELECT of the union, so it is never
                    // NULL and needs no check.
                    model.OperationTypeCode = int.Parse(Reader1["OperationTypeCode"].ToString());
                    if (Reader1["AllCount"] != System.DBNull.Value)
                        model.AllCount = int.Parse(Reader1["AllCount"].ToString());
                    if (Reader1["RemainCount"] != System.DBNull.Value)
                        model.RemainCount = int.Parse(Reader1["RemainCount"].ToString());
                    if (Reader1["DuplicateCount"] != System.DBNull.Value)
                        model.DuplicateCount = int.Parse(Reader1["DuplicateCount"].ToString());
                    model.OperationTypeName = Reader1["OperationTypeName"].ToString();
                    items.Add(model);
                }
                Reader1.Close();
                cmd.Connection.Close();
                return items;
            }
        }
        /// <summary>
        /// Counts the rows of five tables created by the given user Guid, in the SQL Server
        /// database reached through DpaConnectionManager. It uses the same type codes and Persian
        /// labels as SelectAllDataCount. Only AllCount is filled; RemainCount and DuplicateCount
        /// stay at their defaults.
        /// </summary>
        internal static List<MySqlVasetModel> SelectTorrevanDataCount(Guid GuCode)
        {
            var cmd = new SqlCommand();
            {
                cmd.Connection = DpaConnectionManager.GetConnection("");
                cmd.CommandTimeout = 1500;
                // A UNION takes its column names from the first SELECT, so the unnamed COUNT(*) in
                // the later SELECTs is still read as AllCount. tblDaryaft is filtered on
                // CreatedBy, while the other tables use GCreatedBy.
                cmd.CommandText = @"SELECT 1 AS OperationTypeCode, 'رسید انبار' AS OperationTypeName, COUNT(*) AS AllCount FROM tblReceiptStock WHERE GCreatedBy = @GCreatedBy
UNION ALL
SELECT 2 AS OperationTypeCode, 'پیش فاکتور' AS OperationTypeName, COUNT(*) FROM PreFactorMaster WHERE GCreatedBy = @GCreatedBy
UNION ALL
SELECT 3 AS OperationTypeCode, 'دریافت' AS OperationTypeName, COUNT(*) FROM tblDaryaft WHERE CreatedBy = @GCreatedBy
UNION ALL
SELECT 4 AS OperationTypeCode, 'فاکتور' AS OperationTypeName, COUNT(*) FROM SaleFactorMaster WHERE GCreatedBy = @GCreatedBy
UNION ALL
SELECT 5 AS OperationTypeCode, 'انتقال بین انبار' AS OperationTypeName, COUNT(*) FROM tblTransfer WHERE GCreatedBy = @GCreatedBy";
                // SqlCommand sends the Guid as a uniqueidentifier value, matched against each
                // table's creator column.
                cmd.Parameters.AddWithValue("GCreatedBy", GuCode);
                var Reader1 = cmd.ExecuteReader();
                List<MySqlVasetModel> items = new List<MySqlVasetModel>();
                while (Reader1.Read())
                {
                    MySqlVasetModel model = new MySqlVasetModel();
                    model.OperationTypeCode = int.Parse(Reader1["OperationTypeCode"].ToString());
                    if (Reader1["AllCount"] != System.DBNull.Value)
                        model.AllCount = int.Parse(Reader1["AllCount"].ToString());
                    model.OperationTypeName = Reader1["OperationTypeName"].ToString();
                    items.Add(model);
                }
                Reader1.Close();
                cmd.Connection.Close();
                return items;
            }
        }

        /// <summary>
        /// Sets only the marketer name on an existing shop person. If no person has that torrevan_id,
        /// nothing is inserted and no error is raised, so UpsertCustomer must run first for a new
        /// customer.
        /// </summary>
        internal static void UpsertCustomerViz(VisitorToCustomerModel model)
        {
            var cmdWrite = new MySql.Data.MySqlClient.MySqlCommand();
            {
                cmdWrite.CommandTimeout  = 1500;
                cmdWrite.Connection = GetConnection();
                cmdWrite.Connection.Open();
                // Every persons row with that torrevan_id gets the same marketer name, and the
                // affected row count is not checked.
                cmdWrite.CommandText = @"UPDATE persons SET marketer_name = @marketer_name WHERE torrevan_id=@torrevan_id";
                cmdWrite.Parameters.AddWithValue("@torrevan_id", model.GCustomerID);
                cmdWrite.Parameters.AddWithValue("@marketer_name", model.VisitorName);
                cmdWrite.ExecuteNonQuery();
                cmdWrite.Connection.Close();
            }
        }
    }
}
