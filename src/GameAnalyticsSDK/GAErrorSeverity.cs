/*
 * Error severity levels, from Undefined through Debug up to Critical.
 */
namespace GameAnalyticsSDK
{
	public enum GAErrorSeverity {
		Undefined,
		Debug,
		Info,
		
		Warning,
		
		Error,
		Critical
	}
}
