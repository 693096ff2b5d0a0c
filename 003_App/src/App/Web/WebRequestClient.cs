/*
 * Starts Unity WWW requests, either a GET with custom headers or a form POST. Each method returns
 * the WWW object untyped and keeps a WebResponse wrapper for the latest request.
 */
using System.Collections.Generic;
using App.Billing;
using UnityEngine;

namespace App.Web {
	public class WebRequestClient : IRequestHandler {
		public object Send(string url, Dictionary<string, string> headers) {
			// A null body makes WWW send a GET with the given headers.
			WWW result = new WWW(url, null, headers);
			// Each request replaces lastResponse, so GetLastResponse describes only the most recent
			// one.
			this.lastResponse = new WebResponse(result);
			return result;
		}

		public object Post(string url, Dictionary<string, string> fields) {
			WWWForm wwwform = new WWWForm();
			foreach (KeyValuePair<string, string> keyValuePair in fields) {
				wwwform.AddField(keyValuePair.Key, keyValuePair.Value);
			}
			// Passing a WWWForm makes this a POST with the fields form-encoded.
			WWW result = new WWW(url, wwwform);
			this.lastResponse = new WebResponse(result);
			return result;
		}

		public IStoreData GetLastResponse() {
			// Null until the first Send or Post.
			return this.lastResponse;
		}

		private WebResponse lastResponse;
	}
}
