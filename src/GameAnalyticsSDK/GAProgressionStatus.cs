/*
 * Progression event states; Undefined is first, so it is the default.
 */
namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus {
		Undefined,
		Start,
		Complete,
		Fail
	}
}
