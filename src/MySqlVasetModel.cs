/*
 * Property-only holder pairing an operation's code and name with its total, remaining and
 * duplicate counts.
 */
namespace WebShopSync
{
    public class MySqlVasetModel
    {
        public int OperationTypeCode { get; set; }
        public string OperationTypeName { get; set; }
        public int AllCount { get; set; }
        public int RemainCount { get; set; }
        public int DuplicateCount { get; set; }
    }
}
