// Stand-in for the billing plug-in's purchase analytics, which is not part of the source. It is
// made only when the store key is set, which no store here sets.
namespace App.Billing
{
	public class PurchaseReporter
	{
		public PurchaseReporter(PurchaseFlow flow, BillingContext context, IAnalyticsSink sink, IKeyValueStore store, IDeviceInfo device, IDeferredRunner runner)
		{
		}
	}
}
