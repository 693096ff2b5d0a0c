// Stand-in for the Samsung Apps purchaser, which cannot be had
// here: it answers as PurchaseProcessor says (unpaid).
namespace App.Billing
{
	public class PurchaseOutcome : PurchaseProcessor
	{
		public PurchaseOutcome(BillingContext context, OwnershipTracker tracker, IPurchaseListener listener, ILogger logger)
		{
		}
	}
}
