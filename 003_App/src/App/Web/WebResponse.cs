/*
 * Adapts a WWW request to IStoreData. Each accessor reads the live WWW property when called, so
 * nothing is copied when the wrapper is built.
 */
using System.Collections.Generic;
using UnityEngine;
using App.Billing;

namespace App.Web {
	public class WebResponse : IStoreData {

		public WebResponse(WWW www) {
			this.request = www;
		}

		public Dictionary<string, string> Headers() {
			return this.request.responseHeaders;
		}

		public byte[] Payload() {
			return this.request.bytes;
		}

		public string Text() {
			return this.request.text;
		}

		public string Error() {
			return this.request.error;
		}

		private WWW request;
	}
}
