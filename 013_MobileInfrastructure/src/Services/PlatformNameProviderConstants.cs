/*
 * Platform name strings: a common mobile name plus names for Android and iOS.
 */
namespace Mobile.Infrastructure.Services
{
    public static class PlatformNameProviderConstants
    {
        public const string CommonName = "Mobile";
        public const string Android = "Android";
        public const string IOS = "iOS";
    }
}
