using Android.Runtime;

namespace Com.Appsflyer
{
    /// <summary>Told of install attribution; with no network nothing is ever reported, so it has no calls here.</summary>
    public interface IAppsFlyerConversionListener : IJavaObject
    {
    }
}
