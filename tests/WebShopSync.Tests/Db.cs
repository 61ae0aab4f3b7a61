using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Runtime.CompilerServices;
using WebShopSync;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebShopSync.Tests
{
    /// <summary>
    /// Puts test data into the ERP database through the SQL Server stand-in, on the program's own
    /// connection string.
    /// </summary>
    static class Db
    {
        public static readonly string ConnectionString = DpaConnectionManager.Decript(ConfigurationManager.ConnectionStrings["SQLCON"].ConnectionString);

        /// <summary>The tests run in the culture that Program.Main sets, as a user's clicks and the timers do.</summary>
        [ModuleInitializer]
        internal static void ProgramCulture()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("fa-IR");
        }

        public static object Scalar(string sql, params object[] nameValues)
        {
            using (var con = new SqlConnection(ConnectionString))
            using (var cmd = new SqlCommand(sql, con))
            {
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        public static void ClearSettings()
        {
            foreach (WebShopSettingModel row in WebShopSettingDAL.SelectAll())
                WebShopSettingDAL.Delete(row.Id);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>Lets the C# compiler mark a module initializer on net48, which lacks the attribute.</summary>
    sealed class ModuleInitializerAttribute : Attribute { }
}
