/*
 * Callback signatures for rewarded video ads: the internal ones carry an int uniqueId, while the
 * public ones take nothing or an error string.
 */
using UnityEngine;
using AudienceNetwork;

namespace AudienceNetwork
{
    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);

    public delegate void FBRewardedVideoAdBridgeCallback();
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);
}
