// Stand-in for the billing plug-in's product id mapping, which is not part of the source: the
// stores here know the products by the game's own ids, so it maps nothing.
namespace App.Billing
{
	public class OwnershipTracker
	{
		public OwnershipTracker(BillingContext context)
		{
		}
	}
}
