// Stand-in for the billing plug-in's product definition, which is not part of the source: one
// product of the game's product sheet, handed to BillingFacade.Initialize.
namespace App.Billing
{
	public class ProductDefinition
	{
		public readonly StoreProduct Product;

		public ProductDefinition(StoreProduct product)
		{
			this.Product = product;
		}
	}
}
