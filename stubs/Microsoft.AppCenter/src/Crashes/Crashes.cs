// Part of the small stand-in for Microsoft.AppCenter written for this project (see README.md).
using System.Diagnostics;

namespace Microsoft.AppCenter.Crashes
{
    /// <summary>
    /// Records handled errors once started through AppCenter.Start; here they are only written to
    /// the trace.
    /// </summary>
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            if (exception == null || !AppCenter.IsStarted(typeof(Crashes)))
            {
                return;
            }

            var details = properties == null ? string.Empty : string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            Trace.WriteLine($"AppCenter Crashes: error tracked for user {AppCenter.UserId}: {exception.GetType().FullName}: {exception.Message} [{details}]");
        }
    }
}
