/*
 * Property-only shapes for stock transfers, their item lines and SanadHesabdari records, with no
 * logic held here. Item rows point at their transfer through GTransferID, which matches
 * TransferVasetModel.GTransferID.
 */
using System;

namespace WebShopSync
{
    public class TransferItemsVasetModel
    {
        public long TransferItemID { get; set; }
        public Guid GTransferItemID { get; set; }
        public Guid GTransferID { get; set; }
        public DateTime CreateAt { get; set; }
        public string SefareshNo { get; set; }
        public string KalaNo { get; set; }
        public string FaniNo { get; set; }
        public string RadyabiNo { get; set; }
        public decimal Quantity { get; set; }
        public string TransferItemsDesc { get; set; }
        public Guid GKalaId { get; set; }
    }

    public class SanadHesabdariModel
    {
        public long SanadHesabdariID { get; set; }
        /// <summary>
        /// The Guid-named keys here are strings, not Guid, so matching them against Guid properties
        /// on other models needs parsing or formatting.
        /// </summary>
        public string GSanadHesabdariID { get; set; }
        public string GPreFactorMasterID { get; set; }
        public string GDaryaftVasetID { get; set; }
        public DateTime CreateAt { get; set; }
        /// <summary>
        /// OrderId is a string here but an int on FactorModel.
        /// </summary>
        public string OrderId { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
    }
    public class TransferVasetModel
    {
        public long TransferID { get; set; }
        public Guid GTransferID { get; set; }
        public Guid GFromInvID { get; set; }
        public Guid GToInvID { get; set; }
        /// <summary>
        /// The delivery date is a DateTime, with the time of day held separately as a string in
        /// TahvilTime.
        /// </summary>
        public DateTime TahvilDate { get; set; }
        public string TahvilTime { get; set; }
        public string TahvilDesc { get; set; }
        public string AtfNo { get; set; }

        public int FinancialYear { get; set; }
        public int FinalStatusCode { get; set; }
        /// <summary>
        /// CreatedDate is a string here, unlike the DateTime CreateAt on the item model.
        /// </summary>
        public string CreatedDate { get; set; }
        public DateTime RegDate { get; set; }
        public string Description { get; set; }
        public DateTime TransferDate { get; set; }
        public string TransferNo { get; set; }
    }
}
