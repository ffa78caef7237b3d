/*
 * Log severity levels, numbered from ERROR as zero to DEBUG as two.
 */
namespace LorraVia.Bundles.Internal
{
	public enum HWLogLevel
	{
		ERROR,
		WARNING,
		DEBUG
	}
}
