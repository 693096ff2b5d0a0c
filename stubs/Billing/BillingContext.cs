// Stand-in for the billing plug-in's configuration, which is not part of the source: the store
// platform, the products, the currencies and what the purchase history says is owned.
using System.Collections.Generic;
using Unibill.Impl;

namespace App.Billing
{
	public class BillingContext
	{
		/// <summary>
		/// The currencies and the amounts each product credits.
		/// </summary>
		public List<CurrencyEntry> lo;

		private BillingPlatform platform;

		private List<StoreProduct> products;

		private PurchaseHistory history;

		public BillingContext(BillingPlatform platform, List<StoreProduct> products, List<CurrencyEntry> currencies, PurchaseHistory history)
		{
			this.platform = platform;
			this.products = products;
			this.lo = currencies;
			this.history = history;
		}

		public BillingPlatform A()
		{
			return this.platform;
		}

		public List<StoreProduct> I()
		{
			return this.products;
		}

		/// <summary>
		/// The store key (analytics and downloads); none is set up here.
		/// </summary>
		public string e()
		{
			return string.Empty;
		}

		/// <summary>
		/// The store's name for downloads; none is set up here.
		/// </summary>
		public string F()
		{
			return string.Empty;
		}

		/// <summary>
		/// Whether the Windows Phone 8 store runs in its sandbox.
		/// </summary>
		public bool D()
		{
			return false;
		}

		/// <summary>
		/// Whether the Windows 8.1 store runs in its sandbox.
		/// </summary>
		public bool f()
		{
			return false;
		}

		public StoreProduct d(string id)
		{
			return this.products.Find(product => product.Id() == id);
		}

		/// <summary>
		/// The products bought at least once.
		/// </summary>
		public List<StoreProduct> i()
		{
			return this.products.FindAll(product => this.history.GetCount(product.Id()) > 0);
		}

		/// <summary>
		/// The products owned now: the stores here report no expiry, so every bought one.
		/// </summary>
		public List<StoreProduct> J()
		{
			return this.i();
		}

		public List<StoreProduct> j()
		{
			return new List<StoreProduct>();
		}
	}
}
