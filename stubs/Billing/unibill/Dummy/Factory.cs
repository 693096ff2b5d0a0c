// Stand-in for the Windows stores' test store factory, which cannot be had here: the store it
// makes is its list of products.
namespace unibill.Dummy
{
	public class Factory
	{
		public static Product[] Create(bool sandbox, Product[] products)
		{
			return products;
		}
	}
}
