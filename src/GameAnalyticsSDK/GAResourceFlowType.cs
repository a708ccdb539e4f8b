/*
 * Resource flow direction: Source for gaining a resource, Sink for spending one.
 */
namespace GameAnalyticsSDK
{
	public enum GAResourceFlowType {
		Undefined,
		Source,
		Sink
	}
}
