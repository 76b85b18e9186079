/*
 * Callback signatures for ad views: the internal ones carry an int uniqueId, while the public ones
 * take nothing or an error string.
 */
using UnityEngine;
using AudienceNetwork;

namespace AudienceNetwork
{
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
    public delegate void FBAdViewBridgeCallback();
    public delegate void FBAdViewBridgeErrorCallback(string error);
}
