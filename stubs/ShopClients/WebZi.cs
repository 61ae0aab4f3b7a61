// Stand-in for the WebZi shop client library, written for this project: the product model its API answers with.
namespace WebZi.Models
{
    public class ProductModel
    {
        public string Id { get; set; }
        public string Sku { get; set; }
    }
}
