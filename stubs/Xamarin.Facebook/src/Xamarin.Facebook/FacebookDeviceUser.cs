namespace Xamarin.Facebook
{
    /// <summary>
    /// Stand-in only: the access token the device user gets from signing in to Facebook. The device or a test
    /// sets it; null means the user cancels the login screen.
    /// </summary>
    public static class FacebookDeviceUser
    {
        public static string AccessToken { get; set; } = "facebook-test-token";
    }
}
