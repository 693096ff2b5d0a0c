/*
 * Turns one BillingContext into a working purchase setup. CreatePurchaseFlow picks a
 * store-specific purchaser from the context's platform and joins it with the shared history,
 * logger, error strings, ownership tracker and wallet. It then attaches a reporter when the
 * context allows one. CreateDownloadManager takes values from an existing flow, so it runs after
 * CreatePurchaseFlow.
 */
namespace App.Billing
{
	using System;
	using System.Linq;
	using unibill;
	using unibill.Dummy;
	using App.Web;

	/// <summary>
	/// Builds the store-specific purchase pipeline for the current platform. History, ownership
	/// tracker, error strings and wallet are created lazily and shared, so every flow from one
	/// manager works on the same instances.
	/// </summary>
	public class PurchaseManager
	{
		private IResourceReader resourceReader;

		private ILogger logger;

		private IKeyValueStore store;

		private IBillingModule billingModule;

		private IDeviceInfo deviceInfo;

		private BillingContext context;

		private CurrencyWallet wallet;

		private PurchaseHistory history;

		private LocalizedStrings errorStrings;

		private OwnershipTracker ownershipTracker;

		public PurchaseManager(IResourceReader resourceReader, ILogger logger, IKeyValueStore store, IBillingModule billingModule, BillingContext context, IDeviceInfo deviceInfo)
		{
			this.resourceReader = resourceReader;
			this.logger = logger;
			this.store = store;
			this.billingModule = billingModule;
			this.context = context;
			this.deviceInfo = deviceInfo;
		}

		public PurchaseFlow CreatePurchaseFlow()
		{
			PurchaseProcessor purchaser = this.CreatePurchaser();
			// The purchaser is built before the flow because the flow takes it as a constructor
			// argument. The getters return the same cached objects that the purchaser already
			// received.
			PurchaseFlow flow = new PurchaseFlow(this.context, this.GetHistory(), purchaser, this.GetLogger(), this.GetErrorStrings(), this.GetOwnershipTracker(), this.GetWallet());
			// The reporter is attached only after the flow exists, because it is built around that
			// flow.
			this.ReportPurchase(flow);
			return flow;
		}

		public DownloadManager CreateDownloadManager(PurchaseFlow flow)
		{
			DownloadManager downloadManager = new DownloadManager(this.deviceInfo, this.store, new WebRequestClient(), this.logger, flow.a().A(), flow.a().F(), flow.a().e());
			// The download manager is returned right away while its coroutine keeps running on the device's
			// behaviour, so callers get it before the work is done.
			this.deviceInfo.StartCoroutine(downloadManager.RunDownloadLoop());
			return downloadManager;
		}

		public void ReportPurchase(PurchaseFlow flow)
		{
			// An empty or null context.e() means no PurchaseReporter is built. The reporter is not
			// stored in this class.
			if (!string.IsNullOrEmpty(this.context.e()))
			{
				new PurchaseReporter(flow, this.context, this.billingModule.CreateAnalytics(this.deviceInfo), this.GetStore(), this.deviceInfo, this.billingModule.GetDeferredRunner());
			}
		}

		private PurchaseProcessor CreatePurchaser()
		{
			// Each platform gets its own purchaser type. Purchasers that take the ownership
			// tracker, history or logger receive the same cached instances the flow gets later.
			switch (this.context.A())
			{
			case Unibill.Impl.BillingPlatform.GooglePlay:
				return new GooglePurchaser(this.billingModule.GetProductListener(), this.context, this.GetOwnershipTracker(), this.GetLogger());
			case Unibill.Impl.BillingPlatform.SamsungApps:
				return new PurchaseOutcome(this.context, this.GetOwnershipTracker(), this.billingModule.GetPurchaseListener(), this.GetLogger());
			case Unibill.Impl.BillingPlatform.WindowsPhone8:
			{
				WindowsPhonePurchaser purchaser = new WindowsPhonePurchaser(Factory.Create(this.context.D(), this.GetDummyProducts()), this.context, this.GetOwnershipTracker(), this.GetHistory(), this.GetLogger());
				// A new GameObject carrying WP8Eventhook is created so that platform events reach
				// the purchaser through the hook's callback. The Windows 8.1 case does the same
				// with Win8Eventhook.
				UnityEngine.GameObject unityGameObject = new UnityEngine.GameObject();
				unityGameObject.AddComponent<WP8Eventhook>().callback = purchaser;
				return purchaser;
			}
			case Unibill.Impl.BillingPlatform.AmazonAppstore:
				return new AmazonPurchaser(this.billingModule.GetRestoreCallbacks(), this.GetOwnershipTracker(), this.context, this.GetHistory(), this.GetLogger());
			case Unibill.Impl.BillingPlatform.AppleAppStore:
				return new ApplePurchaser(this.context, this.GetOwnershipTracker(), this.billingModule.GetPurchaseService(), this.GetLogger());
			case Unibill.Impl.BillingPlatform.MacAppStore:
				// The Mac store shares the Apple purchaser and is wired exactly like the iOS case.
				return new ApplePurchaser(this.context, this.GetOwnershipTracker(), this.billingModule.GetPurchaseService(), this.GetLogger());
			case Unibill.Impl.BillingPlatform.Windows8_1:
			{
				Windows81Purchaser purchaser = new Windows81Purchaser(Factory.Create(this.context.f(), this.GetDummyProducts()), this.context, this.GetOwnershipTracker(), this.GetHistory(), this.GetLogger());
				UnityEngine.GameObject unityGameObject = new UnityEngine.GameObject();
				unityGameObject.AddComponent<Win8Eventhook>().callback = purchaser;
				return purchaser;
			}
			default:
				// Any platform not listed falls back to a purchaser that only sees the ownership
				// tracker.
				return new FallbackPurchaser(this.GetOwnershipTracker());
			}
		}

		private CurrencyWallet GetWallet()
		{
			// The first call creates the wallet, and later calls return that same object. This way
			// the flow and anything else asking for it share one set of balances.
			if (this.wallet == null)
			{
				this.wallet = new CurrencyWallet(this.context, this.GetStore());
			}

			return this.wallet;
		}

		private Product[] GetDummyProducts()
		{
			// Subscriptions are dropped, and each remaining product becomes a Product for the
			// Windows purchasers' Factory.Create.
			return this.context.I().Where(PurchaseManager.IsNotSubscription).Select<StoreProduct, Product>(new System.Func<StoreProduct, Product>(PurchaseManager.ToDummyProduct)).ToArray<Product>();
		}

		private PurchaseHistory GetHistory()
		{
			if (this.history == null)
			{
				this.history = new PurchaseHistory(this.GetStore(), this.GetLogger());
			}
			return this.history;
		}

		private IKeyValueStore GetStore()
		{
			return this.store;
		}

		private LocalizedStrings GetErrorStrings()
		{
			if (this.errorStrings == null)
			{
				// The resource is read in full on first use only, and the parsed strings are then
				// cached.
				this.errorStrings = new LocalizedStrings(this.resourceReader.OpenReader(StringTables.StringTable.GetString34()).ReadToEnd());
			}
			return this.errorStrings;
		}

		private OwnershipTracker GetOwnershipTracker()
		{
			if (this.ownershipTracker == null)
			{
				this.ownershipTracker = new OwnershipTracker(this.context);
			}
			return this.ownershipTracker;
		}

		private ILogger GetLogger()
		{
			return this.logger;
		}

		private IResourceReader GetResourceReader()
		{
			return this.resourceReader;
		}

		private static bool IsNotSubscription(StoreProduct product)
		{
			return !(product.Type() == PurchaseType.Subscription);
		}

		private static Product ToDummyProduct(StoreProduct product)
		{
			Product dummyProduct = new Product();
			// Only Consumable products are marked consumable. Every other non-subscription type
			// maps to false.
			dummyProduct.Consumable = product.Type() == PurchaseType.Consumable;
			dummyProduct.Description = product.Description();
			dummyProduct.Id = product.Id();
			dummyProduct.Price = StringTables.StringTable.GetString35();
			// The decimal constructor with value 12345 and scale 2 gives 123.45. The same price is
			// used for every dummy product.
			dummyProduct.PriceDecimal = new decimal(12345, 0, 0, false, 2);
			dummyProduct.Title = product.Title();
			return dummyProduct;
		}
	}
}
