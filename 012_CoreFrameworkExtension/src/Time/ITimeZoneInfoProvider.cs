/*
 * Exposes the local computer's time zone as a string.
 */
namespace Core.Framework.Extension.Time
{
	public interface ITimeZoneInfoProvider
	{
		string LocalComputerTimeZone { get; }
	}
}
