/*
 * Fixed English labels and format strings that stay outside localization, mostly for test tools
 * and diagnostic displays.
 */
namespace Mobile.Droid.ViewModels
{
    public static class NotLocalizableStrings
    {
        /// <summary>
        /// The first three labels end with a colon and a space, so a value can be appended to them
        /// directly.
        /// </summary>
        public const string FirstRequestedType = "First Requested Type: ";
        public const string CustomerType = "Customer Type: ";
        public const string CustomerFeature = "Customer Feature: ";
        public const string QueueSize = "Queue Size";
        public const string SamplingUIThread = "Sampling UI Thread";
        public const string Loading = "Loading";
        public const string LagTime = "Lag time";
        public const string Tracing = "Tracing";
        public const string UnknownCardsAreShownInTestToolsModeOnly = "Unknown cards are shown in test tools mode only";
        /// <summary>
        /// Composite format string with one placeholder, for the event type value.
        /// </summary>
        public const string UnknownEventType_0 = "Unknown event type: {0}";
        /// <summary>
        /// Formatting 12 into this gives MTO(12).
        /// </summary>
        public const string TestToolsMemoryTrackingObjects_0_Short = "MTO({0})";
        /// <summary>
        /// Formatting 48 into this gives Managed 48MB.
        /// </summary>
        public const string TestToolsManaged_0_MB = "Managed {0}MB";
        public const string TestToolsAllocated_0 = "Allocated({0})";
        public const string TestToolsCollected_0 = "Collected({0})";
        public const string TestToolsResetTraffic = "Reset Traffic";
        public const string TestToolsSkip10Sec = "<< 10 sec";
    }
}
