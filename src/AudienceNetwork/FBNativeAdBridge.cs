/*
 * Callback signatures for native ads: the internal ones carry an int uniqueId, the public ones
 * take nothing or an error string, and validation reports a bool.
 */
using UnityEngine;
using AudienceNetwork;

namespace AudienceNetwork
{
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
    public delegate void FBNativeAdBridgeCallback();
    public delegate void FBNativeAdBridgeErrorCallback(string error);
    public delegate void FBNativeAdHandlerValidationCallback(bool success);
}
