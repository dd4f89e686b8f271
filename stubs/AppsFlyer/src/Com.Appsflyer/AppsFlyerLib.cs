using Android.Content;

namespace Com.Appsflyer
{
    /// <summary>AppsFlyer without a network. Its id is made on the device, once per process: milliseconds since 1970, a dash, a random number.</summary>
    public sealed class AppsFlyerLib : Java.Lang.Object
    {
        private readonly Lazy<string> _uid = new Lazy<string>(() => $"{DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()}-{Random.Shared.NextInt64(long.MaxValue)}");

        private AppsFlyerLib()
        {
        }

        public static AppsFlyerLib Instance { get; } = new AppsFlyerLib();

        private string _devKey;
        private IAppsFlyerConversionListener _conversionListener;
        private bool _isStarted;

        public AppsFlyerLib Init(string devKey, IAppsFlyerConversionListener conversionListener, Context context)
        {
            _devKey = devKey;
            _conversionListener = conversionListener;
            return this;
        }

        /// <summary>Marks the library started; with no network nothing is sent.</summary>
        public void Start(Context context) => _isStarted = true;

        public string GetAppsFlyerUID(Context context) => _uid.Value;
    }
}
