/*
 * Binds the native gpg endpoint-discovery listener helper: Construct returns a raw pointer to a
 * new helper, the two setters register found and lost callbacks on it, and Dispose frees it. The
 * callbacks therefore have to be set between those two calls. Found events pass a pointer to
 * endpoint details; lost events pass only the endpoint id string.
 */
using System;
using System.Runtime.InteropServices;

namespace Native
{
    internal static class EndpointDiscoveryNative
    {
        [DllImport("gpg", EntryPoint = "EndpointDiscoveryListenerHelper_Construct")]
        internal static extern IntPtr EndpointDiscoveryListenerHelperConstruct();

        [DllImport("gpg", EntryPoint = "EndpointDiscoveryListenerHelper_SetOnEndpointLostCallback")]
        internal static extern void EndpointDiscoveryListenerHelperSetOnEndpointLostCallback(HandleRef helper, EndpointLostCallback callback, IntPtr userData);

        [DllImport("gpg", EntryPoint = "EndpointDiscoveryListenerHelper_SetOnEndpointFoundCallback")]
        internal static extern void EndpointDiscoveryListenerHelperSetOnEndpointFoundCallback(HandleRef helper, EndpointFoundCallback callback, IntPtr userData);

        [DllImport("gpg", EntryPoint = "EndpointDiscoveryListenerHelper_Dispose")]
        internal static extern void EndpointDiscoveryListenerHelperDispose(HandleRef helper);

        internal delegate void EndpointFoundCallback(long clientId, IntPtr endpointDetails, IntPtr userData);

        internal delegate void EndpointLostCallback(long clientId, string endpointId, IntPtr userData);
    }
}
