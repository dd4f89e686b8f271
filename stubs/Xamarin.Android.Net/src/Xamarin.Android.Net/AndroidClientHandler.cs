namespace Xamarin.Android.Net
{
    /// <summary>Android's HTTP handler; here .NET's own handler does the work.</summary>
    public class AndroidClientHandler : HttpClientHandler
    {
    }
}
