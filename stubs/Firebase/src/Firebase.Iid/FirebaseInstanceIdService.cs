using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase.Iid
{
    /// <summary>The service told when the push token changes.</summary>
    public class FirebaseInstanceIdService : Service
    {
        /// <summary>Nothing binds to it.</summary>
        public override IBinder OnBind(Intent intent) => null;

        public virtual void OnTokenRefresh()
        {
        }
    }
}
