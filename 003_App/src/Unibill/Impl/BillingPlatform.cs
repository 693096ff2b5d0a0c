/*
 * Enumerates billing platforms and a second, separate set of modes, with no behavior.
 */
namespace Unibill.Impl {
	using UnityEngine;

   public enum BillingPlatform {
      GooglePlay, 
      AmazonAppstore,
      SamsungApps,
      AppleAppStore, 
      MacAppStore,
      WindowsPhone8,
      Windows8_1,
      UnityEditor};

   /// <summary>
   /// PRODUCTION is value 0.
   /// </summary>
   public enum SamsungAppsMode {PRODUCTION = 0, ALWAYS_SUCCEED = 1, ALWAYS_FAIL = 2}
}
