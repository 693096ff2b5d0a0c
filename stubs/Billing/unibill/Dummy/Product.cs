// Stand-in for the Windows stores' test product, which cannot be had here.
namespace unibill.Dummy
{
	public class Product
	{
		public bool Consumable;

		public string Description;

		public string Id;

		public string Price;

		public decimal PriceDecimal;

		public string Title;
	}
}
