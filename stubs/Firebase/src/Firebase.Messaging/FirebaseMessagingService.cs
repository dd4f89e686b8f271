using Android.App;

namespace Firebase.Messaging
{
    /// <summary>The service push messages arrive at; with no push server, only the device or a test hands it one.</summary>
    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }
    }
}
