using Android.App;

namespace Firebase.Iid
{
    /// <summary>The service told when the push token changes.</summary>
    public class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh()
        {
        }
    }
}
