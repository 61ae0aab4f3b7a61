/*
 * Names ten web shop or database targets with fixed integer values 1 to 10.
 */
namespace WebShopSync
{
    public enum APIType
    {
        WooCommerce = 1,
        PrestaShop = 2,
        WebZi = 3,
        NopCommerce = 4,
        DigiKala = 5,
        Parsictel = 6,
        PhpMyAdmin = 7,
        AutoKala = 8,
        DorraRel = 9,
        Baft20 = 10,
    }
}
