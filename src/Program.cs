/*
 * Starts the program from positional command-line arguments; with none, it shows an error and
 * exits. Otherwise it copies them into the CGolobalValue, ArgessAccWin.CGolobalValue, AHelper and
 * CGlobalValue globals and sets the Persian culture. It opens FormMain only if the database batch
 * id matches the one WebShopDAL reports. Unhandled UI-thread exceptions are appended to a log file
 * beside the executable and then shown as a message chosen by exception type, with SQL Server
 * error numbers translated by GetSqlError. Connection strings read from the config file pass
 * through Decript, which reverses Encript's per-position character transform.
 */
using BuyAndSale;
using BuyAndSale.Data;
using DPA.CommonLibrary;
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace WebShopSync
{
    static class Program
    {
        /// <summary>
        /// Log file name, joined to Application.StartupPath by logExceptionInFile.
        /// </summary>
        static string m_FileLog = "WebShopSync.Log";
        /// <summary>
        /// Set by UpdateDatabaseVersion from FixTable.GetBatchId.
        /// </summary>
        static int DatabaseBatchId = 0;
        [STAThread]
        static void Main(string[] args)
        {           
            // With no arguments, the method ends after the error message below without starting
            // any form.
            if (args.Length == 0)
            {
                args = new string[24];
                args[0] = Decript(ConfigurationManager.ConnectionStrings["SQLCON"].ConnectionString);
                SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder(args[0]);
                args[1] = sqlConnectionStringBuilder.InitialCatalog;
                args[2] = sqlConnectionStringBuilder.DataSource;
                args[3] = sqlConnectionStringBuilder.UserID;
                args[4] = sqlConnectionStringBuilder.Password;
                args[5] = "argess_config";
                args[6] = "";
                args[7] = "";//fax
                args[8] = "1"; //company database
                args[9] = "";//companyname
                args[10] = "";//manager
                args[11] = "";//address
                args[12] = "1405";//year for getting general values
                args[13] = "1405/01/01";//from date
                args[14] = "1405/12/29";//too date
                args[15] = Guid.Empty.ToString();//GCompanyID
                args[16] = "Torrevan"; // <2011-07-26> database
                args[17] = "admin"; // <2011-07-26> database username
                args[18] = "2"; // <2011-07-26> database password
                args[19] = Decript(ConfigurationManager.ConnectionStrings["SQLCONFIG"].ConnectionString);
                args[20] = "test";
                args[21] = "<SQL_PASSWORD>";
                args[22] = "1";//مقدار اگر 0 باشد برای هلدینگ شرایط نمایش ایجاد خالی در ابتدای کد منطقی فروش داده می شود
                args[23] = "false";

                FMessageBox.Show("لطفا برای استفاده از نرم افزار، فایل اصلی برنامه را باز نمائید\r\nCode: FNF3212", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }
            // Arguments are positional: 0 is the connection string, 1 to 4 its parts, 8 the
            // company number, 12 the financial year, 13 and 14 the period bounds, 15 the company
            // Guid, 17 the user name, 19 the config connection string and 23 a bool. A call with
            // between 1 and 23 arguments throws IndexOutOfRangeException in these reads.
            string connectionString = args[0];
            string initialCatalog = args[1];
            string dataSrc = args[2];
            string userID = args[3];
            string password = args[4];
            string database = args[5];
            string uName = args[6];
            string fax = args[7];
            string compId = args[8];
            string compName = args[9];
            string compStaf = args[10];
            string compAdd = args[11];
            string year = args[12];
            string from = args[13];
            string to = args[14];
            string GCompanyID = args[15];
            string konkurDB = args[16];
            string konkurUserName = args[17];
            string konkurPassword = args[18];
            string konkurCon = args[19];
            string kuser = args[20];
            string kpass = args[21];
            string sortID = args[22];
            // bool.Parse accepts only true or false, in any case. This and the int, byte and Guid
            // parses below run before Application.Run, so a bad value is not handled by
            // Application_ThreadException, which only sees message-loop exceptions.
            bool version = bool.Parse(args[23]);

            CGlobalValue.uId = konkurUserName;

            // The fa-IR culture is applied to both the UI culture and the formatting culture of
            // the main thread.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("fa-IR");
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            Application.EnableVisualStyles();
            // Automatic mode routes message-loop exceptions to the ThreadException handler unless
            // the application configuration file says otherwise.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
            //کنترل اصلی
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            CGolobalValue.sqlconectionString = connectionString;
            CGolobalValue.CompName = compName;
            CGolobalValue.CompStaf = compStaf;
            CGolobalValue.CompTel = uName;
            CGolobalValue.CompFax = fax;
            CGolobalValue.CompAddress = compAdd;
            CGolobalValue.year = int.Parse(year);
            CGolobalValue.FromDate = from;
            CGolobalValue.ToDate = to;

            Config.sqlconstr = connectionString;
            CGolobalValue.User_Code = konkurUserName;

            AHelper.GuCode = CGolobalValue.GuCode;
            CGolobalValue.getUCodeByID(konkurUserName);
            CGolobalValue.getGlobalValue();

            ArgessAccWin.CGolobalValue.sqlconectionString = connectionString;
            ArgessAccWin.CGolobalValue.ConfigConStr = konkurCon;
            ArgessAccWin.CGolobalValue.year = Convert.ToInt32(year);
            ArgessAccWin.CGolobalValue.GetLenCoding();
            ArgessAccWin.CGolobalValue.GetFirstEndSanad();
            ArgessAccWin.CGolobalValue.FromDate = from;
            ArgessAccWin.CGolobalValue.ToDate = to;
            // new Guid throws FormatException if argument 15 is not a Guid string; the same text
            // is parsed again for getUCodeByID.
            ArgessAccWin.CGolobalValue.SetGCompanyID(new Guid(GCompanyID));
            ArgessAccWin.CGolobalValue.CompID = byte.Parse(compId);

            ArgessAccWin.CGolobalValue.User_Code = konkurUserName;
            ArgessAccWin.CGolobalValue.getUCodeByID(konkurUserName, new Guid(GCompanyID));

            AHelper.FinancialYear = Convert.ToInt32(year);

            AHelper.SystemType = Aplus.DatabaseButon;

            // CGlobalValue, which NopCustomersForm reads its account and base URL from, takes
            // GuCode from BuyAndSale.CGolobalValue after that class has been configured above.
            CGlobalValue.GuCode = BuyAndSale.CGolobalValue.GuCode;

            CGlobalValue.uId = konkurUserName;

            // The version check runs after all globals are set and before the main form opens; a
            // mismatch shows a warning and exits without running FormMain.
            if (UpdateDatabaseVersion() == false)
            {

                FMessageBox.Show("کاربر گرامی!\r\nورژن برنامه شما با باتیز همخوانی ندارد.\r\nلطفا برای اجرای برنامه آنرا به روز رسانی نمائید", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Application.Exit();
                return;
            }
            else
            {
                Application.Run(new FormMain());
            }
        }

        /// <summary>
        /// Reads the batch id through FixTable on the decrypted SQLCON connection string and
        /// compares it to WebShopDAL.GetVersion. It returns false whenever the two ids differ and
        /// true when they are equal; for example, 12 and 12 lets FormMain open, while 12 and 13
        /// stops startup.
        /// </summary>
        private static bool UpdateDatabaseVersion()
        {
            string dbConInfo = Decript(ConfigurationManager.ConnectionStrings["SQLCON"].ConnectionString);

            FixTable fixTable = new FixTable(dbConInfo);
            DatabaseBatchId = fixTable.GetBatchId();
            int LinkWebShopBatchId = WebShopDAL.GetVersion();
            if (DatabaseBatchId != LinkWebShopBatchId)
            {
                return false;
            }
            if (DatabaseBatchId < LinkWebShopBatchId)
            {
                try
                {
                    fixTable.SetNewDataChange();
                }
                catch (Exception exp)
                {
                    FMessageBox.Show("خطا در به روز رسانی دیتابیس\r\n" + exp.Message, "خطا در به روز رسانی دیتابیس",
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return true;



        }

        /// <summary>
        /// Rethrowing inside the try lets the catch clauses choose a message by the exception's
        /// runtime type: TimeoutException first, then SqlException, then everything else. The
        /// exception is written to the log file before any message is shown.
        /// </summary>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                logExceptionInFile(e.Exception);
                throw e.Exception;
            }
            catch (TimeoutException exp)
            {
                FMessageBox.Show("اتصال به سرور با کمبود زمان مواجه شده است", "کمبود زمان");
                return;
            }
            catch (SqlException exp)
            {
                FMessageBox.Show(GetSqlError(exp.Number, exp.Message), "یک خطا رخ داده است ");
            }
            catch (Exception exp)
            {
                // A message containing "by zero" in any letter case gets the control-panel advice
                // and opens a help page in Internet Explorer; any other exception gets the generic
                // message followed by its text.
                if (exp.Message.ToLower().Contains("by zero"))
                {
                    string
                        st = @"http://help.example/Persian/Help/1202/%d8%aa%d9%86%d8%b8%db%8c%d9%85-%da%a9%d9%86%d8%aa%d8%b1%d9%84-%d9%be%d9%86%d9%84-%d9%88%db%8c%d9%86%d8%af%d9%88%d8%b2-8-%d9%88-10";
                    FMessageBox.Show(
                        "ما احتمال می دهیم که کنترل پنل شما تنظیم نیست. لذا برنامه را ببندید و تنظیمات کنترل پنل را طبق آموزش سایت پیش بروید. سپس برنامه را مجددا باز نمائید." +
                        Environment.NewLine + " " + Environment.NewLine + exp.Message, "یک خطا رخ داده است ");
                    System.Diagnostics.Process.Start("iexplore.exe", st);
                }
                else
                    FMessageBox.Show(
                        "یک خطای ناشناخته رخ داده است " + Environment.NewLine + " " + Environment.NewLine +
                        exp.Message, "یک خطا رخ داده است ");
            }
        }
        /// <summary>
        /// Appends one block per exception to the log file, which FileMode.Append creates if it is
        /// missing. Each block holds a separator line, today's date without time, the message, the
        /// source, and up to two levels of inner exception messages. The writer is flushed and
        /// closed before returning.
        /// </summary>
        static private void logExceptionInFile(Exception exception)
        {
            StreamWriter writer = new StreamWriter(File.Open(Application.StartupPath + @"\" + m_FileLog, FileMode.Append));
            writer.WriteLine("================================================");
            writer.WriteLine("---> Date : " + DateTime.Today.ToShortDateString());
            writer.WriteLine("---> Message : " + exception.Message);
            writer.WriteLine("---> Source : " + exception.Source);
            if (exception.InnerException != null)
            {
                writer.WriteLine("---> InnerException : " + exception.InnerException.Message);
                if (exception.InnerException.InnerException != null)
                    writer.WriteLine("---> InnerException2 : " + exception.InnerException.InnerException.Message);
            }
            writer.Flush();
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Maps SQL Server error numbers to a Persian explanation followed by the server's own
        /// message. The mapped numbers include 207 invalid column name, 208 missing object, 515
        /// null into a non-null column, 547 constraint conflict, 2601 duplicate key in a unique
        /// index, 2812 missing stored procedure, 8144 too many arguments and 18456 failed login.
        /// Any other number falls to the default, which shows the number itself.
        /// </summary>
        private static string GetSqlError(int Error, string message)
        {
            switch (Error)
            {
                case 207:
                    return "نام فیلد صحیح نیست" + Environment.NewLine + message;
                case 515:
                    return "مقدار ارسالی به سمت بانک اطلاعاتی خالی است" + Environment.NewLine + message;
                case 547:
                    return "امکان ویرایش یا حذف وجود ندارد" + Environment.NewLine + " این اطلاعات دارای جزییات می باشد که در قسمت های دیگر سیستم استفاده شده است" + Environment.NewLine + message;
                case 548:
                    return "امکان درج اطلاعات وجود ندارد" + Environment.NewLine + "در بانک اطلاعاتی خطا رخ داده است" + Environment.NewLine + message;
                case 2601:
                    return "امکان درج اطلاعات وجود ندارد" + Environment.NewLine + "اطلاعات وارد شده قبلا موجود می باشد" + Environment.NewLine + message;
                case 8144:
                    return "روال ذخیره شده در بانک اطلاعاتی دارای آرگومانهای اضافی است" + Environment.NewLine + message;
                case 208:
                    return "روال ذخیره شده یا جدول مورد نظر در بانک اطلاعاتی وجود ندارد" + Environment.NewLine + message;
                case 2812:
                    return "روال ذخیره شده در بانک اطلاعاتی وجود ندارد" + Environment.NewLine + message;
                case 18456:
                    return "نام سرور بانک اطلاعاتی و یا نام کاربر جهت ورود به سرور بانک اطلاعاتی اشتباه می باشد" + Environment.NewLine + message;
                default:
                    return "شماره خطای بانک اطلاعاتی : " + Error.ToString() + Environment.NewLine + message;
            }
        }

        /// <summary>
        /// ولیدیتشن رمز
        /// </summary>
        /// <param name="Pass"></param>
        /// <returns></returns>
        private static string Encript(string Pass)
        {
            // Each character at 1-based position g becomes c*g + 12, computed as an int and cut to
            // 16 bits by the char cast. Example: "AB" gives 65*1+12 = 77 and 66*2+12 = 144.
            var Apass = "";
            int g = 1;
            string buf = Pass;
            foreach (char element in buf)
            {
                Apass = Apass + ((char)(element * g + 12)).ToString();
                g++;
            }
            return Apass;
        }

        private static string Decript(string Pass)
        {
            string Apass = "";
            int g = 1;
            string buf = Pass;
            foreach (char element in buf)
            {
                // Reverses Encript by subtracting 12 and dividing by the position with integer
                // division. Example: 77 at position 1 gives 65 and 144 at position 2 gives 66,
                // which is "AB" again. The input is recovered only when c*g+12 fitted in a char
                // during encoding.
                Apass = Apass + ((char)((element - 12) / g)).ToString();
                g++;
            }

            return Apass;
        }
    }
}
