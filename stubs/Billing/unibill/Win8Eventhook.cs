// Stand-in for the billing plug-in's Windows 8.1 event hook, which is not part of the source: the
// object that would pass the store's events to its purchaser.
using App.Billing;
using UnityEngine;

namespace unibill
{
	public class Win8Eventhook : MonoBehaviour
	{
		public Windows81Purchaser callback;
	}
}
