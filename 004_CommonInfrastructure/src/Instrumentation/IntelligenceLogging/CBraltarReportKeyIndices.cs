/*
 * Gives each report field label a two-digit number prefix, with one table for exception reports
 * and one for error reports.
 */
using System.Collections.Generic;

namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    internal static class CBraltarReportKeyIndices
    {
        public static readonly Dictionary<string, string> ExceptionReportIndices = new Dictionary<string, string>
        {
            {CBraltarReportKeys.Subject,          "01" },
            {CBraltarReportKeys.Description,      "02" },
            {CBraltarReportKeys.Application,      "03" },
            {CBraltarReportKeys.Exception,        "04" },
            {CBraltarReportKeys.Windows,          "05" },
            {CBraltarReportKeys.Environment,      "06" },
            {CBraltarReportKeys.TimeZone,         "07" },
            {CBraltarReportKeys.Memory,           "08" },
            {CBraltarReportKeys.Log,              "09" },
            {CBraltarReportKeys.ApplicationState, "10" },
            {CBraltarReportKeys.CompressedLog,    "11" }
        };

        /// <summary>
        /// This table omits the Exception key and leaves "04" unused, so every other field carries
        /// the same number in both kinds of report.
        /// </summary>
        public static readonly Dictionary<string, string> ErrorReportIndices = new Dictionary<string, string>
        {
            {CBraltarReportKeys.Subject,          "01" },
            {CBraltarReportKeys.Description,      "02" },
            {CBraltarReportKeys.Application,      "03" },
            {CBraltarReportKeys.Windows,          "05" },
            {CBraltarReportKeys.Environment,      "06" },
            {CBraltarReportKeys.TimeZone,         "07" },
            {CBraltarReportKeys.Memory,           "08" },
            {CBraltarReportKeys.Log,              "09" },
            {CBraltarReportKeys.ApplicationState, "10" },
            {CBraltarReportKeys.CompressedLog,    "11" }
        };

        /// <summary>
        /// Looks up the label and prepends its number with ". ", so "Time Zone" becomes "07. Time
        /// Zone". A label missing from the given table throws KeyNotFoundException; for example,
        /// Exception looked up in ErrorReportIndices throws.
        /// </summary>
        public static string AddIndexFrom(this string originalString, IDictionary<string, string> indices)
        {
            return indices[originalString] + ". " + originalString;
        }
    }
}
