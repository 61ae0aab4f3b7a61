/*
 * Holds process-wide settings as static fields (shop API kind, registration kind, connection
 * details, and the current session's GuCode and uId) plus small helpers around them. Error text
 * goes to a file under Logpath named by the current local date. Log instead sends messages to the
 * database through LogWebShopSyncDAL with GuCode and uId, so those two must be set first. Encript
 * and Decript are position-weighted character transforms that undo each other.
 */
using DPA.CommonLibrary;
using System;
using System.IO;
using WebShopSync.DataAccess;


namespace WebShopSync
{
    public static class CGlobalValue
    {
        /// <summary>
        /// Relative to the executable's folder. Logtxt does not create this folder; only ErrorCount
        /// does.
        /// </summary>
        public static string Logpath = System.Windows.Forms.Application.StartupPath + "/Logs/";
        public static Guid GuCode;
        public static string uId;
        public static APIType ApiType = APIType.PrestaShop;
        public static REGType RegType = REGType.PreFactor;

        public static string BaseUrl = "";
        public static string Account = "";
        public static string Password = "";
        public static string Port = "";
        public static string DbName = "";
        public static bool isJwt = false;

        /// <summary>
        /// Appends one line to the file for the current local date. Any write failure, such as a
        /// missing Logs folder, is dropped without notice.
        /// </summary>
        public static void Logtxt(string log)
        {
            try
            {
                string strfileName = string.Format("ErrorLog-{0}.txt", DateTime.Now.ToString("yyyy-MM-dd"));
                StreamWriter writer = new StreamWriter(Logpath + strfileName, true);
                writer.WriteLine(log);
                writer.Close();
            }
            catch { }
        }

        public static string currentLogFilePath()
        {
            string strfileName = string.Format("ErrorLog-{0}.txt", DateTime.Now.ToString("yyyy-MM-dd"));
            return Logpath + strfileName;
        }

        /// <summary>
        /// Creates the folder and an empty file first, so the first count of a day is 0. The result
        /// counts lines, not calls: a logged text that contains line breaks adds more than one. A
        /// read error also gives 0.
        /// </summary>
        public static int ErrorCount()
        {
            if (!Directory.Exists(Logpath)) Directory.CreateDirectory(Logpath);
            string strfileName = string.Format("ErrorLog-{0}.txt", DateTime.Now.ToString("yyyy-MM-dd"));
            if (!File.Exists(Logpath + strfileName)) File.Create(Logpath + strfileName).Dispose();
            try
            {
                using (System.IO.StreamReader file = new System.IO.StreamReader(Logpath + strfileName))
                {
                    int counter = 0;
                    string ln;
                    while ((ln = file.ReadLine()) != null)
                    {
                        counter++;
                    }
                    file.Close();
                    return counter;
                }
            }
            catch
            {
                return 0;
            }
        }

        public static void Log(string log)
        {
            LogWebShopSyncDAL.Insert(GuCode, uId, log);
        }

        /// <summary>
        /// Each character code is multiplied by its 1-based position, then 12 is added. For
        /// example, "AB" gives 65*1+12=77 and 66*2+12=144. Decript reverses this with
        /// (code-12)/position, so (144-12)/2=66. The round trip only holds while the result fits in
        /// a char, because the cast keeps only the low 16 bits.
        /// </summary>
        public static string Encript(string Pass)
        {
            if (string.IsNullOrEmpty(Pass)) return "";

            string output = "";
            int count = 1;
            foreach (char s in Pass.ToCharArray())
            {
                int code = (int)s;
                code = code * count + 12;
                output = output + ((char)code);
                count++;
            }
            return output;
        }

        public static string Decript(string Pass)
        {
            if (string.IsNullOrEmpty(Pass)) return "";

            string output = "";
            int count = 1;
            foreach (char s in Pass.ToCharArray())
            {
                int code = (int)s;
                int decript = (code - 12) / count;
                output = output + ((char)decript);
                count++;
            }
            return output;
        }

        internal static string GetCurrentTime()
        {
            // 24-hour hours and minutes of local time.
            return DateTime.Now.ToString("HH:mm");
        }

        internal static string GetCurrentDate()
        {
            return AHelper.ToShamsi(DateTime.Now);
        }
    }
}
