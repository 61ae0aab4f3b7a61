/*
 * Property-only shapes, with no logic of their own, for pre-invoice headers, their lines, payments
 * against them and the invoices made from them. Rows point at each other by Guid rather than by
 * numeric ID. A line's GPreFactorMasterID and a payment's GPreFactorMasterID match a header's
 * GPreFactorMasterID, and FactorModel carries both the header's and the payment's Guid. Each class
 * also has a numeric ID of its own next to its Guid. Dates such as PreFactorDate and TahvilDate
 * are kept as strings, while CreatedDate, RegDate and CreateAt are DateTime.
 */
using System;

namespace WebShopSync
{
    /// <summary>
    /// Customer number, name, mobile and address are carried flat on the header next to
    /// GCustomerID.
    /// </summary>
    public class PreFactorMasterVasetModel
    {
        public Int64 PreFactorMasterID { get; set; }
        public string PreFactorNo { get; set; }
        public string PreFactorDate { get; set; }
        public int AccYear { get; set; }
        public DateTime CreatedDate { get; set; }
        public string OkDate { get; set; }
        public string Descriptions { get; set; }
        public Guid GPreFactorMasterID { get; set; }
        public string AtfNo { get; set; }
        public Guid GBranchID { get; set; }
        public Guid GCustomerID { get; set; }
        public string PreFactorDescript1 { get; set; }
        public string PreFactorDescript2 { get; set; }
        public string PreFactorDescript3 { get; set; }
        public string PreFactorDescript4 { get; set; }
        public string PreFactorDescript5 { get; set; }
        /// <summary>
        /// Status is numeric here, but DaryaftVasetModel keeps its status code as a string.
        /// </summary>
        public Int64 PreFactorStatusCode { get; set; }
        public string PreFactorStatusDesc { get; set; }
        public string CustNo { get; set; }
        public string CustName { get; set; }
        public string CustMobile { get; set; }
        public string CustAddress { get; set; }
    }

    /// <summary>
    /// Quantity, UnitPrice, OtherCost and Discount are kept separately as decimal, and no line
    /// total is stored, so any total has to be computed from them.
    /// </summary>
    public class PreFactorDetailVasetModel
    {
        public Int64 PreFactorDetailID { get; set; }
        public string KalaNo { get; set; }
        public string FaniNo { get; set; }
        public decimal Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal OtherCost { get; set; }
        public decimal Discount { get; set; }
        public Guid GPreFactorDetailID { get; set; }
        /// <summary>
        /// Matches GPreFactorMasterID on the header this line belongs to.
        /// </summary>
        public Guid GPreFactorMasterID { get; set; }
        public string Descript { get; set; }
        public string SefareshNo { get; set; }
        public string RadyabiNo { get; set; }
        /// <summary>
        /// The award fields mirror KalaNo and FaniNo for a second item on this line, with its own
        /// AwardAmount.
        /// </summary>
        public string AwardKalaNo { get; set; }
        public string AwardFaniNo { get; set; }
        public decimal AwardAmount { get; set; }
        public Int64 PreFactorDetailStatusCode { get; set; }
        public Int64 PreFactorDetailStatusDesc { get; set; }
    }

    public class DaryaftVasetModel
    {
        public Int64 DaryaftID { get; set; }
        public DateTime RegDate { get; set; }
        public string DaryaftNo { get; set; }
        public string DaryaftDate { get; set; }
        /// <summary>
        /// Amounts are double, as the float columns they are copied between, while pre-invoice
        /// amounts are decimal.
        /// </summary>
        public double TotPrice { get; set; }
        public double CashPrice { get; set; }
        public string Description { get; set; }
        public double FishPrice { get; set; }
        public string FishNo { get; set; }
        public string DaryaftKind { get; set; }
        public int FinancialYear { get; set; }
        public string AtfNo { get; set; }
        public Guid GDaryaftID { get; set; }
        public Guid GCashID { get; set; }
        public Guid GBankId { get; set; }
        public string CustNo { get; set; }
        public string CustName { get; set; }
        public string CustMobile { get; set; }
        public string CustAddress { get; set; }
        /// <summary>
        /// Ties the payment to a pre-invoice header by that header's Guid.
        /// </summary>
        public Guid GPreFactorMasterID { get; set; }
        public string DaryaftStatusCode { get; set; }
    }

    /// <summary>
    /// An invoice the shop asks for: it turns the pre-invoice GPreFactorMasterId, paid by
    /// GDaryaftId, into a sale invoice delivered on TahvilDate. PreFactorMasterID and DaryaftID are
    /// the intermediate rows' numbers that Factor refers to.
    /// </summary>
    public class FactorModel
    {
        public int FactorID { get; set; }
        public Guid GFactorID { get; set; }
        public Guid GPreFactorMasterId { get; set; }
        public Guid GDaryaftId { get; set; }
        /// <summary>
        /// These are int, while the matching IDs on the header and payment models are Int64, so
        /// copied values must fit in 32 bits.
        /// </summary>
        public int PreFactorMasterID { get; set; }
        public int DaryaftID { get; set; }
        public DateTime CreateAt { get; set; }
        public string TahvilDate { get; set; }
        public int OrderId { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
        public string CustName { get; set; }
        public string Descriptions { get; set; }
    }
}
