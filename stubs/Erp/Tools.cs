// Stand-in for the maker's BuyAndSale library: the codes (BuyAndSale.Tools) that sale documents are stored with.
namespace BuyAndSale.Tools
{
    /// <summary>How a sale request is received.</summary>
    public enum SaleReceptTypeEnum : byte { ByheAdi = 1 }

    public enum SaleRequestStatusEnum : byte { Sabt_Shodeh = 1 }

    public enum SaleRequestDetailStatusEnum : byte { Sabt_Shode = 1 }

    /// <summary>Cash or credit sale.</summary>
    public enum SaleTypeCodeEnum : byte { Naghd = 1 }

    /// <summary>Where the goods are delivered.</summary>
    public enum SaleTransferLocationEnum : byte { BarAsasNishani = 1 }

    public enum SaleRequestTypeEnum { Personal = 1 }

    /// <summary>A line element's kind, the CalcKindCode of the documents: 3 an addition (tax and the like), 4 a deduction.</summary>
    public enum SaleCalkKindEnum : byte { Afzayeshi = 3 }
}
