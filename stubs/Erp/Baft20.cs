// Stand-in for the maker's BuyAndSale library: the pre-invoice parts that the 20Baft order import fills in.
using System;

namespace BuyAndSale.Entity
{
    /// <summary>A visitor's share of a pre-invoice (none are used here).</summary>
    public class PreFactorToVisitorModel { }

    /// <summary>A whole-document addition of a pre-invoice (shipping and the like): the sale element and its amount.</summary>
    public class PreFactorElementModel
    {
        public Guid GSaleElementID { get; set; }
        public decimal ElementPrice { get; set; }
    }
}
