/*
 * Supplies a millisecond count as a 64-bit long.
 */
namespace Core.Framework.Extension.Time.Ticks
{
	public interface ILongTickProvider
	{
		long MillisecondsCount { get; }
	}
}
