/*
 * Request kinds, with Inter as the zero default value.
 */
namespace LorraVia.Bundles.Internal
{
	public enum RequestType
	{
		Inter,
		Reward,
		Banner
	}
}
