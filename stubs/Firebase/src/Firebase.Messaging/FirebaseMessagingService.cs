using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase.Messaging
{
    /// <summary>The service push messages arrive at; with no push server, only the device or a test hands it one.</summary>
    public class FirebaseMessagingService : Service
    {
        /// <summary>Nothing binds to it.</summary>
        public override IBinder OnBind(Intent intent) => null;

        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }
    }
}
