/*
 * Three of the SDK's logging behaviors; the SDK has more, such as app events.
 */
namespace Xamarin.Facebook
{
    public enum LoggingBehavior
    {
        Requests,
        IncludeRawResponses,
        Cache,
    }
}
