/*
 * Ad event kinds; Undefined is first, so it is the default value.
 */
namespace GameAnalyticsSDK
{
	public enum GAAdAction {
		Undefined,

		Clicked,

		Show,

		FailedShow,

		RewardReceived,

		Request,

		Loaded
	}
}
