/*
 * Supplies a millisecond count as a 32-bit int.
 */
namespace Core.Framework.Extension.Time.Ticks
{
	public interface IIntTickProvider
	{
		int MillisecondsCount { get; }
	}
}
