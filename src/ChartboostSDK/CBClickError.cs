/*
 * Click error codes with fixed values 0 to 3, so numeric codes map directly.
 */
namespace ChartboostSDK

{
    public enum CBClickError
	{
		UriInvalid 			= 0,
		UriUnrecognized 	= 1,
		AgeGateFailure		= 2,
		Internal			= 3,
	}
}
