using Android.Content;
using Android.Gms.Tasks;
using Task = Android.Gms.Tasks.Task;

namespace Firebase.DynamicLinks
{
    /// <summary>No dynamic-link service resolves links here: every intent gives a task whose result is null (no link).</summary>
    public sealed class FirebaseDynamicLinks : Java.Lang.Object
    {
        private FirebaseDynamicLinks()
        {
        }

        public static FirebaseDynamicLinks Instance { get; } = new FirebaseDynamicLinks();

        public Task GetDynamicLink(Intent intent) => Tasks.ForResult(null);
    }
}
