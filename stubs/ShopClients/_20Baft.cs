// Stand-in for the 20Baft shop client library, written for this project: the order models its API answers with.
namespace _20Baft.Models
{
    /// <summary>An order as the shop's API answers it: {"data":{"user":{...},"pre_factor_date":"...",...}}.</summary>
    public class OrderModel
    {
        public OrderData data { get; set; }
    }

    public class OrderData
    {
        public User user { get; set; }
        public string pre_factor_date { get; set; }
    }

    public class User
    {
        public long? id { get; set; }
        public string name { get; set; }
        public string family { get; set; }
        public string mobile { get; set; }
        public string national_code { get; set; }
        public string phone { get; set; }
        public string address { get; set; }
    }

    /// <summary>An order line's product; part_id 0 means no product.</summary>
    public class Product
    {
        public long part_id { get; set; }
        public string sku { get; set; }
    }
}
