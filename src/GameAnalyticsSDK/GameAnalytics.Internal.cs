/*
 * Value sets for ad, error, progression and resource-flow events, and a listener that gets one
 * callback per tracking authorization result.
 */
namespace GameAnalyticsSDK
{
	public enum GAAdAction
	{
		/// <summary>
		/// Being first, Undefined is each enum's zero default.
		/// </summary>
		Undefined,
		Clicked,
		Show,
		FailedShow,
		RewardReceived,
		Request,
		Loaded
	}

	public enum GAErrorSeverity
	{
		Undefined,
		Debug,
		Info,
		Warning,
		Error,
		Critical
	}

	public enum GAProgressionStatus
	{
		Undefined,
		Start,
		Complete,
		Fail
	}

	public enum GAResourceFlowType
	{
		Undefined,
		Source,
		Sink
	}

	public interface IGameAnalyticsATTListener
	{
		void GameAnalyticsATTListenerNotDetermined();

		void GameAnalyticsATTListenerRestricted();

		void GameAnalyticsATTListenerDenied();

		void GameAnalyticsATTListenerAuthorized();
	}
}
