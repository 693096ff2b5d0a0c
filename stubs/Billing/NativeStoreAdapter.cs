// Stand-in for the billing plug-in's bridge to the stores' native plug-ins, which cannot be had
// here: there is no native store on this machine, so it hands out none (the purchasers here need
// none); analytics go through the project's WebRequestQueue.
using App.Web;

namespace App.Billing
{
	public class NativeStoreAdapter : IBillingModule
	{
		public NativeStoreAdapter(BillingContext context)
		{
		}

		public IProductListener GetProductListener()
		{
			return null;
		}

		public IRestoreCallbacks GetRestoreCallbacks()
		{
			return null;
		}

		public IPurchaseService GetPurchaseService()
		{
			return null;
		}

		public IPurchaseListener GetPurchaseListener()
		{
			return null;
		}

		public IDeferredRunner GetDeferredRunner()
		{
			return null;
		}

		public IAnalyticsSink CreateAnalytics(IDeviceInfo device)
		{
			return new WebRequestQueue(device);
		}
	}
}
