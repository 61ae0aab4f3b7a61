// Stand-in for the Digikala seller client library, written for this project: the product variant model its API answers with.
namespace Digikala.Models
{
    public class VariantModel
    {
        public long Id { get; set; }
    }
}
