/*
 * Runs the program's real entry point with launcher-style arguments and checks which windows or
 * messages come up.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WebShopSync.Tests
{
    public class StartTests
    {
        /// <summary>The 24 arguments that the ERP's launcher (stubs/launch.sh) passes.</summary>
        static readonly string[] LauncherArgs =
        {
            Db.ConnectionString, "erp", "127.0.0.1,1433", "sa", "sa", "argess_config", "", "", "1", "test", "", "",
            "1405", "1405/01/01", "1405/12/29", Guid.Empty.ToString(), "erp", "admin", "2", Db.ConnectionString, "", "", "1", "false",
        };

        static void Main(string[] args)
        {
            // The argument array is wrapped in an object array so that reflection passes it as the
            // entry point's single parameter.
            typeof(FormMain).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void StartOpensTheMainWindowOnlyForTheDatabaseVersion()
        {
            Db.ClearSettings();
            Assert.Equal(new[] { "FormMain" }, Ui.Watch(() => Main(LauncherArgs)));
            Assert.Equal(new Guid("2f1c8a52-7d0e-4a39-9a57-1b1f0c6e0001"), CGlobalValue.GuCode);

            // With BatchID changed, the start shows a single mismatch message; finally restores
            // the value so later starts run normally.
            Db.Scalar("UPDATE VersionConfig SET BatchID = 40106");
            try
            {
                var seen = Ui.Watch(() => Main(LauncherArgs));
                Assert.Contains("ورژن برنامه شما با باتیز همخوانی ندارد", Assert.Single(seen));
            }
            finally { Db.Scalar("UPDATE VersionConfig SET BatchID = 40107"); }

            // With no arguments at all, the start shows one message containing that code.
            Assert.Contains("FNF3212", Assert.Single(Ui.Watch(() => Main(new string[0]))));
        }
    }
}
