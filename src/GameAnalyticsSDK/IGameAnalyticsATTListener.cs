/*
 * Callback contract with one method per authorization outcome: not determined, restricted, denied
 * or authorized.
 */
namespace GameAnalyticsSDK
{
	public interface IGameAnalyticsATTListener
	{
	    void GameAnalyticsATTListenerNotDetermined();
	    void GameAnalyticsATTListenerRestricted();
	    void GameAnalyticsATTListenerDenied();
	    void GameAnalyticsATTListenerAuthorized();
	}
}
