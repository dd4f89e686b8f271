// Part of the small stand-in for Microsoft.AppCenter written for this project (see README.md).
namespace Microsoft.AppCenter
{
    /// <summary>
    /// Starts the services (here only Crashes) and holds the settings they share. Nothing is sent
    /// to a server.
    /// </summary>
    public static class AppCenter
    {
        private static readonly HashSet<Type> _startedServices = new HashSet<Type>();
        private static readonly object _sync = new object();

        public static LogLevel LogLevel { get; set; } = LogLevel.Assert;

        internal static string UserId { get; private set; }

        /// <summary>
        /// An empty secret configures nothing and starts nothing.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            if (string.IsNullOrEmpty(appSecret))
            {
                return;
            }

            lock (_sync)
            {
                foreach (var service in services)
                {
                    _startedServices.Add(service);
                }
            }
        }

        public static void SetUserId(string userId)
        {
            UserId = userId;
        }

        internal static bool IsStarted(Type service)
        {
            lock (_sync)
            {
                return _startedServices.Contains(service);
            }
        }
    }
}
