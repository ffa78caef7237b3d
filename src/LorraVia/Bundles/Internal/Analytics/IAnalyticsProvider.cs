/*
 * Contract for an analytics backend, initialized with a consent flag.
 */
namespace LorraVia.Bundles.Internal.Analytics
{
	internal interface IAnalyticsProvider
	{
		void Initialize(bool consent);
	}
}
