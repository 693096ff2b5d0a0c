using System;
using App.Billing;
using StringTables;

namespace App.Web {
    public class PurchaseObserver : IMessageChannel {
        private IAlertSink alertSink;
        private BillingContext products;
        public bool restoreOnStart;
        public bool disableAutoRestore = false;
        public bool hasPurchased = false;
        public bool restored = false;
        private System.Collections.Generic.List<String> nonConsumables = new System.Collections.Generic.List<String>();

        public PurchaseObserver(BillingContext products) {
            this.products = products;
        }

        public void Send(IAlertSink sink) {
            alertSink = sink;
            if (restoreOnStart) {
                sink.DispatchOne(ChoiceKind.Option13);
            }
            sink.SetEnabled(!disableAutoRestore);
        }

        public void Post(string id, string receipt) {
            hasPurchased = true;
            if (products.d(id).B() == PurchaseType.NonConsumable) {
                nonConsumables.Add(id);
            }
            alertSink.Rename(id, StringTable.GetString223());
            alertSink.Register(id, StringTable.GetString224());
        }

        public void Flush() {
            restored = true;
            foreach (string id in nonConsumables) {
                alertSink.Register(id, StringTable.GetString224());
            }
            alertSink.Reset();
        }

        public bool Contains(string id) {
            return true;
        }

        public string Resolve(string id) {
            return StringTable.GetString225();
        }
    }

    public class WebRequestQueue : IAnalyticsSink {
        private System.Collections.Generic.Queue<QueuedRequest> queue = new System.Collections.Generic.Queue<QueuedRequest>();
        private UnityEngine.WaitForSeconds pollDelay = new UnityEngine.WaitForSeconds(5);

        public WebRequestQueue(IDeviceInfo device) {
            device.StartCoroutine(this.ProcessQueue());
        }

        public void Track(string url, params FormField[] parameters) {
            queue.Enqueue(new QueuedRequest(url, parameters));
        }

        private System.Collections.IEnumerator ProcessQueue() {
            while (true) {
                while (queue.Count > 0) {
                    QueuedRequest request = queue.Dequeue();

                    UnityEngine.WWWForm form = new UnityEngine.WWWForm();

                    for (int i = 0; i < request.fields.Length; i++) {
                        form.AddField(request.fields[i].GetName(), request.fields[i].GetValue());
                    }

                    UnityEngine.WWW www = new UnityEngine.WWW(request.Url, form);
                    yield return www;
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
            public FormField[] fields;

            public QueuedRequest(string url, params FormField[] parameters) {
                Url = url;
                fields = parameters;
            }
        }
    }
}
