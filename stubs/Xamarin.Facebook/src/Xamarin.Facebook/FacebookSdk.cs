namespace Xamarin.Facebook
{
    /// <summary>The SDK initializes itself when the app starts (as its content provider does), so it is always initialized here.</summary>
    public static class FacebookSdk
    {
        private static readonly HashSet<LoggingBehavior> _loggingBehaviors = new HashSet<LoggingBehavior>();

        public static bool IsInitialized => true;

        /// <summary>First of the activity request codes the SDK uses (0xface).</summary>
        public static int CallbackRequestCodeOffset => 0xface;

        public static void AddLoggingBehavior(LoggingBehavior behavior)
        {
            lock (_loggingBehaviors)
            {
                _loggingBehaviors.Add(behavior);
            }
        }
    }
}
