/*
 * Declares the billing layer's contracts, with no implementations in this file. IBillingModule is
 * the factory point: it hands out the product, restore and purchase listeners, the purchase
 * service and a deferred runner, and it builds an analytics sink from an IDeviceInfo. Store
 * results come back as callbacks on the three listener interfaces. Request traffic goes through
 * IRequestHandler, and responses are read back as IStoreData.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace App.Billing {
    public interface IDeferredRunner {
        /// <summary>
        /// Takes a parameterless action with no return value, so the action itself must capture any
        /// result.
        /// </summary>
        void Run(System.Action action);
    }
    public interface IResourceReader {
        System.IO.TextReader OpenReader(String path);
    }
    public interface IStoreData {
        /// <summary>
        /// Exposes a single response as headers, raw bytes, text and an error string, each read
        /// separately.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> Headers();
        Byte[] Payload();
        String Text();
        String Error();
    }
    public interface IDeviceInfo {
        T[] GetItems<T>() where T : class;
        String GetIdentifier();
        UnityEngine.RuntimePlatform Platform { get; }
        Boolean IsEditor { get; }
        String Model { get; }
        System.DateTime Timestamp { get; }
        String OperatingSystem { get; }
        String Version { get; }
        UnityEngine.DeviceType DeviceKind { get; }
        String Manufacturer { get; }
        object StartCoroutine(System.Collections.IEnumerator routine);
        /// <summary>
        /// The delay is a whole number of seconds, so fractional waits cannot be expressed.
        /// </summary>
        object GetWaitForSeconds(Int32 seconds);
        void RunCoroutineAfter(System.Collections.IEnumerator routine, Int32 delay);
        /// <summary>
        /// Both callbacks are plain Actions, so this signature passes no error detail to the
        /// OnError handler.
        /// </summary>
        void OnReady(System.Action callback);
        void OnError(System.Action callback);
    }
    public interface IPurchaseService {
        void Purchase(ApplePurchaser purchaser);
        Boolean IsReady();
        /// <summary>
        /// Takes a key and the full set of product ids in one call, while Initiate names a single
        /// product id.
        /// </summary>
        void Configure(String key, String[] productIds);
        void Initiate(String productId);
        void Connect();
        void Disconnect();
    }
    public interface IBillingModule {
        IProductListener GetProductListener();
        IRestoreCallbacks GetRestoreCallbacks();
        IPurchaseService GetPurchaseService();
        IPurchaseListener GetPurchaseListener();
        IDeferredRunner GetDeferredRunner();
        IAnalyticsSink CreateAnalytics(IDeviceInfo device);
    }
    /// <summary>
    /// Log takes a finished message, while the other three methods take a format string plus
    /// arguments.
    /// </summary>
    public interface ILogger {
        void Log(String message);
        void LogFormat(String format, params object[] formatArgs);
        void LogWarning(String format, params object[] formatArgs);
        void LogError(String format, params object[] formatArgs);
        String Prefix { get; set; }
    }
    public interface IKeyValueStore {
        /// <summary>
        /// Each getter takes its fallback value from the caller rather than from the store.
        /// </summary>
        Int32 GetInt(String key, Int32 defaultValue);
        void SetInt(String key, Int32 value);
        String GetString(String key, String defaultValue);
        void SetString(String key, String value);
    }
    public interface IRequestHandler {
        /// <summary>
        /// Send and Post return object, and there is no per-request handle, so responses are read
        /// through GetLastResponse.
        /// </summary>
        object Send(String url, Dictionary<String, String> headers);
        object Post(String url, Dictionary<String, String> fields);
        IStoreData GetLastResponse();
    }
    public interface IRestoreCallbacks {
        void OnRestored(AmazonPurchaser purchaser);
        void OnRestoreProducts(String[] productIds);
        void OnRestoreError(String error);
        void OnRestoreComplete();
    }
    public interface IProductListener {
        void OnProductFetched(GooglePurchaser purchaser, String productId, String[] details);
        void OnInitialized();
        void OnInitFailed(String error);
        void OnPurchaseRefreshed();
    }
    public interface IPurchaseListener {
        void OnPurchaseComplete(PurchaseOutcome outcome);
        void OnPurchaseFailed(String error);
        void OnPurchaseCancelled(String productId);
        void OnPurchaseStarted();
    }
    /// <summary>
    /// Faulted is a separate state from Disconnected.
    /// </summary>
    public enum ConnectionState {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Faulted = 3,
    }
    public interface IAnalyticsSink {
        /// <summary>
        /// Parameters are optional; an empty list posts to the url with no fields.
        /// </summary>
        void Post(String url, params FormField[] parameters);
    }
}
