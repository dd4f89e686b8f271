/*
 * Field labels used in reports. The same strings are also the keys of the CBraltarReportKeyIndices
 * tables, so changing a value here changes both the printed label and the lookup key.
 */
namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    internal static class CBraltarReportKeys
    {
        public static readonly string Subject = "Subject";
        public static readonly string Description = "Description";
        public static readonly string Exception = "Exception";
        public static readonly string Application = "Application";
        public static readonly string Windows = "Windows version";
        public static readonly string Environment = "Environment";
        public static readonly string TimeZone = "Time Zone";
        public static readonly string Memory = "Application / PC Memory";
        public static readonly string Log = "Log";
        public static readonly string ApplicationState = "Application state";
        public static readonly string CompressedLog = "Compressed log";
    }
}
