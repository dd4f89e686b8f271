/*
 * Instance wrapper that exposes the process-wide cached Google Play services availability check.
 */
namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
    // ReSharper disable once UnusedMember.Global
    public class GooglePlayServicesAvailabilityService : IGooglePlayServicesAvailabilityService
    {
        public bool IsAvailable => GooglePlayServicesAvailabilityStaticService.IsAvailable;
    }
}
