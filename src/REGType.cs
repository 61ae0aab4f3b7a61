/*
 * Names three document kinds, PreFactor, SaleFactor and SaleRequest, valued 1 to 3.
 */
namespace WebShopSync
{
    public enum REGType
    {
        PreFactor = 1,
        SaleFactor = 2,
        SaleRequest = 3,
    }
}
