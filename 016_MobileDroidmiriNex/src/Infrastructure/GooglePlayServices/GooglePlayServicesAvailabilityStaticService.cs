/*
 * Checks once per process whether Google Play services report Success for the application context.
 * The Lazy caches the first answer, so later installs or updates are not seen until the process
 * restarts.
 */
using System;
using Android.App;
using Android.Gms.Common;

namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
    public static class GooglePlayServicesAvailabilityStaticService
    {
        private static readonly Lazy<bool> _isAvailable = new Lazy<bool>(GetAvailability);

        public static bool IsAvailable => _isAvailable.Value;

        private static bool GetAvailability()
        {
            var availability = GoogleApiAvailability.Instance;
            int result = availability.IsGooglePlayServicesAvailable(Application.Context);
            return result == ConnectionResult.Success;
        }
    }
}
