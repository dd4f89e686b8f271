namespace Android.Gms.Auth.Api.SignIn
{
    /// <summary>
    /// Stand-in only: the Google account the device user picks when the app asks to sign in. The device or a
    /// test sets it; null means the user cancels the account chooser.
    /// </summary>
    public static class GoogleDeviceUser
    {
        public const string AccountType = "com.google";

        public static string Email { get; set; } = "test@example.com";

        /// <summary>The OAuth token Google grants this account for the scopes the app asks for.</summary>
        public static string AuthToken { get; set; } = "google-test-token";
    }
}
