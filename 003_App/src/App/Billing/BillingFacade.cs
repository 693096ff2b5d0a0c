/*
 * Exposes a static billing API over one PurchaseFlow and one DownloadManager, both held in static
 * fields. Initialize builds the flow through BillingBuilder and PurchaseManager. WireCallbacks
 * then registers private forwarders and a SetupHandler on that flow. A successful setup lets
 * SetupHandler create the download manager and hook the download events to it, so download calls
 * do nothing until then. Most methods return null, 0, false or an empty array while flow is unset,
 * but the product list getters need Initialize first. Callers receive results through the
 * Subscribe and Unsubscribe pairs, which change the static delegate fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Unibill.Impl;
using StringTables;
using App.Web;

namespace App.Billing {

	public class BillingFacade {
		
		/// <summary>
		/// Instances carry no state; every member used in this class is static.
		/// </summary>
		public BillingFacade() {
		}
		
		public static BillingPlatform GetPlatform() {
			// Before Initialize this reports UnityEditor without asking the flow.
			if (flow != null) {
				return flow.a().A();
			}
			return BillingPlatform.UnityEditor;
		}
		
		public static bool IsReady() {
			// False until Initialize has built the flow; after that, true only while flow.b()
			// equals Connecting or Connected.
			return flow != null && (flow.b() == ConnectionState.Connecting || flow.b() == ConnectionState.Connected);
		}
		
		public static void Initialize(List<ProductDefinition> definitions = null) {
			// Only the first call builds the flow and wires callbacks. A repeat call goes straight
			// to flow.d(), so its definitions argument is ignored.
			if (flow == null) {
				BillingBuilder builder = new BillingBuilder(new ConfigProvider(), new LogSink(), new StorageDriver(), Application.platform, definitions);
				BillingContext context = builder.A();
				GameObject host = new GameObject();
				// DontDestroyOnLoad keeps the host object across scene loads, so the UnityUtil
				// component handed to PurchaseManager is not destroyed when the scene changes.
				UnityEngine.Object.DontDestroyOnLoad(host);
				UnityUtil util = host.AddComponent<UnityUtil>();
				PurchaseManager manager = new PurchaseManager(new ConfigProvider(), new LogSink(), new StorageDriver(), new NativeStoreAdapter(context), context, util
				);
				BillingFacade.flow = manager.CreatePurchaseFlow();
				// Wiring happens before flow.d() is first called below, so the handlers are
				// attached before that call runs.
				WireCallbacks(BillingFacade.flow, manager);
			}
			// Runs on every call to Initialize, including repeat calls.
			BillingFacade.flow.d();
		}
		
		public static ChoiceKind[] GetErrors() {
			if (flow != null) {
				// Before Initialize this returns an empty array rather than null.
				return flow.C().ToArray();
			}
			return new ChoiceKind[0];
		}
		
		public static StoreProduct[] GetAllProducts() {
			// Precondition: Initialize has run. This getter, the next three and
			// GetUnknownProductIds use flow without a null check, so calling them earlier throws
			// NullReferenceException.
			return BillingFacade.flow.a().I().ToArray();
		}
		
		public static StoreProduct[] GetPurchasedProducts() {
			return BillingFacade.flow.a().i().ToArray();
		}
		
		public static StoreProduct[] GetActiveProducts() {
			return BillingFacade.flow.a().J().ToArray();
		}
		
		public static StoreProduct[] GetExpiredProducts() {
			return BillingFacade.flow.a().j().ToArray();
		}
		
		public static string[] GetUnknownProductIds() {
			return BillingFacade.flow.D();
		}
		
		public static StoreProduct GetProduct(string id) {
			if (flow != null) {
				// Returns null before Initialize; otherwise it returns whatever the flow gives for
				// the id.
				return flow.a().d(id);
			}
			return null;
		}
		
		public static void InitiatePurchase(StoreProduct product, string developerPayload = "") {
			// Before Initialize this does nothing, and no failure event is raised.
			if (flow != null) {
				flow.A(product, developerPayload);
			}
		}
		
		public static void InitiatePurchase(string id, string developerPayload = "") {
			if (flow != null) {
				flow.B(id, developerPayload);
			}
		}
		
		public static int GetPurchaseState(StoreProduct product) {
			if (flow != null) {
				// Returns 0 before Initialize. QueueDownload treats 0 as the state that can block
				// a download.
				return flow.A(product);
			}
			return 0;
		}
		
		public static int GetPurchaseCount(string id) {
			if (flow != null) {
				return flow.D(id);
			}
			return 0;
		}
		
		public static decimal GetPrice(string currencyId) {
			if (flow != null) {
				// Returns decimal zero before Initialize, so a caller cannot tell an unset flow
				// from a zero result.
				return flow.d(currencyId);
			}
			return new decimal(0);
		}
		
		public static void SetBalance(string currencyId, decimal amount) {
			if (flow != null) {
				flow.A(currencyId, amount);
			}
		}
		
		public static bool TryConsume(string currencyId, decimal amount) {
			// Short-circuits to false before Initialize, without calling the flow.
			return flow != null && flow.a(currencyId, amount);
		}
		
		public static void RestorePurchases() {
			if (flow != null) {
				flow.E();
			}
		}
		
		public static void ReloadPurchases() {
			if (flow != null) {
				flow.e();
			}
		}
		
		public static void QueueDownload(string id, StoreProduct product = null) {
			// Does nothing until a successful setup has created downloads. A product in purchase
			// state 0 with a downloadFailed subscriber gets the StringTable message through that
			// event, and nothing is queued. Without a product, contentUrl stays empty and only the
			// id is queued.
			if (downloads != null) {
				var contentUrl = string.Empty;
				if (product != null) {
					if (GetPurchaseState(product) == 0 && BillingFacade.downloadFailed != null) {
						BillingFacade.downloadFailed(id, StringTable.GetString122());
						return;
					}
					contentUrl = product.ContentUrl();
				}
				downloads.QueueDownload(id, contentUrl);
			}
		}
		
		/// <summary>
		/// Returns null while downloads is unset or when product.HasContent() is false. A null product is
		/// read once downloads exists.
		/// </summary>
		public static DirectoryInfo GetDownloadDirectory(StoreProduct product) {
			if (downloads != null && product.HasContent()) {
				return new DirectoryInfo(BillingFacade.downloads.GetContentPath(product.DownloadId()));
			}
			return null;
		}
		
		public static string GetContentPath(string id) {
			if (downloads != null) {
				// Returns null until downloads exists. IsDownloaded and IsDownloadQueued likewise
				// answer false until then.
				return BillingFacade.downloads.GetContentPath(id);
			}
			return null;
		}
		
		public static bool IsDownloaded(string id) {
			return downloads != null && downloads.IsDownloaded(id);
		}
		
		public static bool IsDownloadQueued(string id) {
			return downloads != null && downloads.IsQueued(id);
		}
		
		public static void DeleteDownload(string id) {
			if (downloads != null) {
				downloads.DeleteDownload(id);
			}
		}
		
		/// <summary>
		/// The handler keeps the manager and the flow so that a later successful setup can create
		/// the download manager. The A and C overloads are picked by delegate type.
		/// </summary>
		public static void WireCallbacks(PurchaseFlow purchaseFlow, PurchaseManager manager) {
			SetupHandler handler = new SetupHandler();
			handler.manager = manager;
			handler.purchaseFlow = purchaseFlow;
			handler.purchaseFlow.A(new Action<bool>(handler.HandleSetupResult));
			// The forwarders read the static delegate fields when an event fires, so handlers
			// subscribed after wiring still receive it.
			handler.purchaseFlow.A(new Action<StoreProduct>(OnProductPurchased));
			handler.purchaseFlow.A(new Action<ProductRecord>(OnPurchaseRecorded));
			handler.purchaseFlow.C(new Action<StoreProduct>(OnProductRefunded));
			handler.purchaseFlow.D(new Action<StoreProduct>(OnProductCancelled));
			handler.purchaseFlow.B(new Action<StoreProduct>(OnPurchaseFailed));
			handler.purchaseFlow.C(new Action<bool>(BillingFacade.OnTransactionsRestored));
		}
		
		private static void OnProductPurchased(StoreProduct product) {
			if (productPurchased != null) {
				productPurchased.Invoke(product);
			}
		}
		
		private static void OnPurchaseRecorded(ProductRecord record) {
			// One recorded purchase fires both events: purchaseSucceeded first, with the record's
			// product, then purchaseRecorded with the whole record.
			if (purchaseSucceeded != null) {
				purchaseSucceeded.Invoke(record.GetProduct());
			}
			if (purchaseRecorded != null) {
				purchaseRecorded.Invoke(record);
			}
		}
		
		private static void OnProductRefunded(StoreProduct product) {
			if (null != productRefunded) {
				productRefunded.Invoke(product);
			}
		}
		
		private static void OnProductCancelled(StoreProduct product) {
			if (productCancelled != null) {
				productCancelled.Invoke(product);
			}
		}
		
		private static void OnPurchaseFailed(StoreProduct product) {
			if (null != purchaseFailed) {
				purchaseFailed.Invoke(product);
			}
		}
		
		private static void OnTransactionsRestored(bool succeeded) {
			if (null != BillingFacade.transactionsRestored) {
				BillingFacade.transactionsRestored(succeeded);
			}
		}
		
		/// <summary>
		/// On a static method, Synchronized locks the type. Without it, concurrent += and -= on
		/// these delegate fields can drop a handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SubscribeSetupCompleted(Action<Mode> handler) {
			setupCompleted += handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnsubscribeSetupCompleted(Action<Mode> handler) {
			setupCompleted -= handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SubscribeProductPurchased(Action<StoreProduct> handler) {
			productPurchased += handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnsubscribeProductPurchased(Action<StoreProduct> handler) {
			productPurchased -= handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SubscribePurchaseRecorded(Action<ProductRecord> handler) {
			purchaseRecorded += handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnsubscribePurchaseRecorded(Action<ProductRecord> handler) {
			purchaseRecorded -= handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SubscribePurchaseSucceeded(Action<StoreProduct> handler) {
			purchaseSucceeded += handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnsubscribePurchaseSucceeded(Action<StoreProduct> handler) {
			purchaseSucceeded -= handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SubscribeProductRefunded(Action<StoreProduct> handler) {
			productRefunded += handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnsubscribeProductRefunded(Action<StoreProduct> handler) {
			productRefunded -= handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SubscribeProductCancelled(Action<StoreProduct> handler) {
			productCancelled += handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnsubscribeProductCancelled(Action<StoreProduct> handler) {
			productCancelled -= handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SubscribePurchaseFailed(Action<StoreProduct> handler) {
			purchaseFailed += handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnsubscribePurchaseFailed(Action<StoreProduct> handler) {
			purchaseFailed -= handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SubscribeDownloadCompleted(Action<string, DirectoryInfo> handler) {
			downloadCompleted += handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnsubscribeDownloadCompleted(Action<string, DirectoryInfo> handler) {
			downloadCompleted -= handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SubscribeDownloadFinished(Action<string, string> handler) {
			downloadFinished += handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnsubscribeDownloadFinished(Action<string, string> handler) {
			downloadFinished -= handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SubscribeDownloadProgress(Action<string, int> handler) {
			downloadProgress += handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnsubscribeDownloadProgress(Action<string, int> handler) {
			downloadProgress -= handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SubscribeDownloadFailed(Action<string, string> handler) {
			downloadFailed += handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnsubscribeDownloadFailed(Action<string, string> handler) {
			downloadFailed -= handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SubscribeTransactionsRestored(Action<bool> handler) {
			transactionsRestored += handler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void UnsubscribeTransactionsRestored(Action<bool> handler) {
			transactionsRestored -= handler;
		}
		
		
		/// <summary>
		/// Null until the first Initialize, and assigned only there, so it is built once per
		/// process.
		/// </summary>
		private static PurchaseFlow flow;
		
		/// <summary>
		/// Set only when setup succeeds and replaced on each later success; every download method
		/// checks it for null.
		/// </summary>
		private static DownloadManager downloads;
		
		/// <summary>
		/// The event fields below start null and are changed only through the synchronized
		/// Subscribe and Unsubscribe methods.
		/// </summary>
		private static Action<Mode> setupCompleted;
		
		private static Action<StoreProduct> productPurchased;
		
		private static Action<ProductRecord> purchaseRecorded;
		
		private static Action<StoreProduct> purchaseSucceeded;
		
		private static Action<StoreProduct> productRefunded;
		
		private static Action<StoreProduct> productCancelled;
		
		private static Action<StoreProduct> purchaseFailed;
		
		/// <summary>
		/// This field is never handed to the download manager. SetupHandler.OnDownloadCompleted
		/// reads it when a download finishes and passes a DirectoryInfo built from the path.
		/// </summary>
		private static Action<string, DirectoryInfo> downloadCompleted;
		
		private static Action<string, string> downloadFinished;
		
		private static Action<string, int> downloadProgress;
		
		private static Action<string, string> downloadFailed;
		
		private static Action<bool> transactionsRestored;
		
		
		private sealed class SetupHandler {
			
			public SetupHandler() {
			}
			
			/// <summary>
			/// The download manager is created on success whether or not a setupCompleted handler
			/// exists; only the reports need one.
			/// </summary>
			public void HandleSetupResult(bool succeeded) {
				// Returns without effect when setup failed and nobody subscribes to
				// setupCompleted.
				if (succeeded || null != BillingFacade.setupCompleted) {
					if (succeeded) {
						// Each success builds a new download manager and replaces the previous one
						// in downloads.
						BillingFacade.downloads = manager.CreateDownloadManager(purchaseFlow);
						// The cached delegate is reused, so later setups pass the same instance to
						// AddFinishedListener.
						if (completedHandler == null) {
							completedHandler = new Action<string, string>(BillingFacade.SetupHandler.OnDownloadCompleted);
						}
						BillingFacade.downloads.AddFinishedListener(completedHandler);
						// These calls pass each delegate's current value. Delegates are immutable,
						// so handlers subscribed to downloadFinished, downloadFailed or
						// downloadProgress after this point are not in what the manager received.
						// A null field passes null.
						BillingFacade.downloads.AddFinishedListener(BillingFacade.downloadFinished);
						BillingFacade.downloads.AddFailedListener(BillingFacade.downloadFailed);
						BillingFacade.downloads.AddProgressListener(BillingFacade.downloadProgress);
						// Mode.First is chosen when b() still equals Connecting at this moment,
						// and Mode.Second for any other state.
						BillingFacade.setupCompleted?.Invoke((purchaseFlow.b() == ConnectionState.Connecting) ? Mode.First : Mode.Second);
						return;
					}
					// No null check is needed here: on failure the outer condition has already
					// required setupCompleted to be non-null.
					BillingFacade.setupCompleted(Mode.Third);
				}
			}
			
			/// <summary>
			/// Runs as a finished listener. It reads downloadCompleted at call time, so later
			/// subscribers are reached, and it wraps the path in a DirectoryInfo.
			/// </summary>
			private static void OnDownloadCompleted(string id, string path) {
				if (BillingFacade.downloadCompleted != null) {
					BillingFacade.downloadCompleted(id, new DirectoryInfo(path));
				}
			}
			
			
			internal PurchaseManager manager;
			
			internal PurchaseFlow purchaseFlow;
			
			/// <summary>
			/// Static, so one delegate instance is shared by every SetupHandler.
			/// </summary>
			private static Action<string, string> completedHandler;
		}
	}
}
