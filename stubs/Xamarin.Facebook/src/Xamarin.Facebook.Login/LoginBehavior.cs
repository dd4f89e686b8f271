/*
 * Has one value, while the SDK's LoginBehavior also has native-only and web-only behaviors, among
 * others.
 */
namespace Xamarin.Facebook.Login
{
    public enum LoginBehavior
    {
        NativeWithFallback,
    }
}
