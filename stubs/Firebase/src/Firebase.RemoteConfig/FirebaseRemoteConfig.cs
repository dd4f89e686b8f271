using Android.Gms.Tasks;
using Task = Android.Gms.Tasks.Task;

namespace Firebase.RemoteConfig
{
    /// <summary>Remote config with no server: a fetch completes with no values, so every key keeps its default (an empty string).</summary>
    public sealed class FirebaseRemoteConfig : Java.Lang.Object
    {
        private readonly Dictionary<string, string> _activeValues = new Dictionary<string, string>();

        private FirebaseRemoteConfig()
        {
        }

        public static FirebaseRemoteConfig Instance { get; } = new FirebaseRemoteConfig();

        public FirebaseRemoteConfigSettings Settings { get; private set; }

        public Task SetConfigSettingsAsync(FirebaseRemoteConfigSettings settings)
        {
            Settings = settings;
            return Tasks.ForResult(null);
        }

        public System.Threading.Tasks.Task FetchAsync(long minimumFetchIntervalInSeconds) => System.Threading.Tasks.Task.CompletedTask;

        /// <summary>Nothing was fetched, so nothing new becomes active: the task's result is false.</summary>
        public Task Activate() => Tasks.ForResult(false);

        public string GetString(string key) => _activeValues.TryGetValue(key, out var value) ? value : string.Empty;
    }
}
