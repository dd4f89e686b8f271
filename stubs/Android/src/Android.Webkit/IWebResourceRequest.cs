using Android.Runtime;

namespace Android.Webkit
{
    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }

        bool IsForMainFrame { get; }

        bool IsRedirect { get; }

        bool HasGesture { get; }

        string Method { get; }

        IDictionary<string, string> RequestHeaders { get; }
    }
}
