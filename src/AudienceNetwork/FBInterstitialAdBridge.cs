/*
 * Callback signatures for interstitial ads: the internal ones carry an int uniqueId, while the
 * public ones take nothing or only an error string.
 */
using UnityEngine;
using AudienceNetwork;

namespace AudienceNetwork
{
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);

    public delegate void FBInterstitialAdBridgeCallback();
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
}
