/*
 * Reports whether Google Play Services are available.
 */
namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
	public interface IGooglePlayServicesAvailabilityService
	{
		bool IsAvailable { get; }
	}
}
