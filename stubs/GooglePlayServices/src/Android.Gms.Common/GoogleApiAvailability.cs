using Android.Content;

namespace Android.Gms.Common
{
    /// <summary>Play services are the stand-ins beside this one, always present: every check answers <see cref="ConnectionResult.Success"/>.</summary>
    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public virtual int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
    }
}
