/*
 * Plain data holder with Id, uId, a GuCode Guid, Date and Event text.
 */
using System;

namespace WebShopSync.Model
{
    public class LogWebShopSyncModel
    {
        public int Id { get; set; }
        public string uId { get; set; }
        public Guid GuCode { get; set; }
        public DateTime Date { get; set; }
        public string Event { get; set; }
    }
}
