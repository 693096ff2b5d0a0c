using System.Collections.Generic;
using System.IO;
using Collections;

namespace App.Engine.Events
{
    /// <summary>
    /// The product datasheet: what the in-app store sells.
    /// </summary>
    public static class Store
    {
        private static StoreProduct[] products = new StoreProduct[0];

        /// <summary>
        /// Reads records such as {"id": "…", "title": "…", "description": "…", "type":
        /// "Consumable", "price": "…", "package": false, "content": "…", "gives": {"rubies": 10}};
        /// content (where the product's download is) may be left out.
        /// </summary>
        public static void Load(Stream input)
        {
            var all = new List<StoreProduct>();
            foreach (JsonValue record in Datasheet.Records(input))
            {
                all.Add(new StoreProduct(record["id"], record["title"], record["description"], Datasheet.Member<PurchaseType>(record["type"]),
                                         record["price"], record["package"], record["content"], new ExplorationResult(record["gives"])));
            }
            products = all.ToArray();
        }

        public static StoreProduct[] GetProducts()
        {
            return products;
        }
    }
}
