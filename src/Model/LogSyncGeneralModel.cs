/*
 * Log row for a sync operation, whose OperTypeCode is turned into a display label.
 */
namespace WebShopSync.Model
{
    public class LogSyncGeneralModel
    {
        public int OperTypeCode { get; set; }
        /// <summary>
        /// Codes 1 to 5 map to fixed labels. Any other code, including 0, yields an empty string,
        /// so OperTypeName is never null.
        /// </summary>
        public string OperTypeName
        {
            get
            {
                string str = "";
                switch (OperTypeCode)
                {
                    case 1:
                        str = "پیش فاکتور";
                        break;
                    case 2:
                        str = "دریافت وجه";
                        break;
                    case 3:
                        str = "ثبت فاکتور";
                        break;
                    case 4:
                        str = "انتقال بین انبار";
                        break;
                    case 5:
                        str = "رسید انبار";
                        break;
                    default :
                        str = "";
                        break;
                }

                return str;
            }
        }
        public string FactNo { get; set; }
        public string FactDate { get; set; }
        public string CustNo { get; set; }
        public string CustName { get; set; }
        public string FactDesc { get; set; }
    }
}
