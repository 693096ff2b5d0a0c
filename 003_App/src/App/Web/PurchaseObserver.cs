/*
 * PurchaseObserver implements IMessageChannel and forwards purchases to an alert sink, remembering
 * non-consumable IDs so it can replay them on restore. WebRequestQueue posts form requests in
 * order from a coroutine started in its constructor and retries a failed request later. Initialize
 * must run before Purchase or RestorePurchases, because it sets the callback they use.
 */
using System;
using App.Billing;
using StringTables;

namespace App.Web {
    public class PurchaseObserver : IMessageChannel {
        private IAlertSink callback;
        private BillingContext context;
        public bool restoreOnStart;
        public bool disableAutoRestore = false;
        public bool hasPurchased = false;
        public bool restored = false;
        private System.Collections.Generic.List<String> nonConsumables = new System.Collections.Generic.List<String>();

        public PurchaseObserver(BillingContext context) {
            this.context = context;
        }

        public void Initialize(IAlertSink callback) {
            this.callback = callback;
            // When restoreOnStart is set, an error of kind Option13 is reported as soon as the
            // callback is set.
            if (restoreOnStart) {
                callback.ReportError(ChoiceKind.Option13);
            }
            callback.SetEnabled(!disableAutoRestore);
        }

        public void Purchase(string id, string receipt) {
            hasPurchased = true;
            // Only IDs whose type is NonConsumable are remembered for restore.
            if (context.d(id).Type() == PurchaseType.NonConsumable) {
                nonConsumables.Add(id);
            }
            callback.Rename(id, StringTable.GetString223());
            callback.Register(id, StringTable.GetString224());
        }

        public void RestorePurchases() {
            restored = true;
            // Replays only the IDs bought during this instance's lifetime; the list is not
            // persisted.
            foreach (string id in nonConsumables) {
                callback.Register(id, StringTable.GetString224());
            }
            callback.Reset();
        }

        /// <summary>
        /// Returns true for any ID.
        /// </summary>
        public bool Contains(string id) {
            return true;
        }

        public string Resolve(string id) {
            return StringTable.GetString225();
        }
    }

    public class WebRequestQueue : IAnalyticsSink {
        private System.Collections.Generic.Queue<QueuedRequest> queue = new System.Collections.Generic.Queue<QueuedRequest>();
        /// <summary>
        /// Cached and reused on every idle poll.
        /// </summary>
        private UnityEngine.WaitForSeconds pollDelay = new UnityEngine.WaitForSeconds(5);

        public WebRequestQueue(IDeviceInfo device) {
            device.StartCoroutine(this.ProcessQueue());
        }

        public void Post(string url, params FormField[] parameters) {
            queue.Enqueue(new QueuedRequest(url, parameters));
        }

        /// <summary>
        /// Drains the queue front to back and waits for each request before sending the next.
        /// </summary>
        private System.Collections.IEnumerator ProcessQueue() {
            while (true) {
                while (queue.Count > 0) {
                    QueuedRequest request = queue.Dequeue();

                    UnityEngine.WWWForm form = new UnityEngine.WWWForm();

                    for (int i = 0; i < request.Fields.Length; i++) {
                        form.AddField(request.Fields[i].GetName(), request.Fields[i].GetValue());
                    }

                    UnityEngine.WWW www = new UnityEngine.WWW(request.Url, form);
                    yield return www;
                    // A failed request goes to the back of the queue. After a 60-second pause the
                    // loop breaks, and the 5-second poll delay follows, so the retry comes about
                    // 65 seconds later.
                    if (!string.IsNullOrEmpty(www.error)) {
                        queue.Enqueue(request);

                        yield return new UnityEngine.WaitForSeconds(60);
                        break;
                    }
                }
                yield return pollDelay;
            }
        }

        private class QueuedRequest {
            public string Url;
            public FormField[] Fields;

            /// <summary>
            /// The params array is stored as given, without a copy.
            /// </summary>
            public QueuedRequest(string url, params FormField[] parameters) {
                Url = url;
                Fields = parameters;
            }
        }
    }
}
