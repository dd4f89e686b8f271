namespace Android.Gms.Auth.Api.SignIn
{
    public static class GoogleSignInStatusCodes
    {
        public const int NetworkError = 7;
        public const int InternalError = 8;
        public const int Interrupted = 14;
        public const int SignInFailed = 12500;
        public const int SignInCancelled = 12501;
        public const int SignInCurrentlyInProgress = 12502;

        public static string GetStatusCodeString(int statusCode) => statusCode switch
        {
            NetworkError => "NETWORK_ERROR",
            InternalError => "INTERNAL_ERROR",
            Interrupted => "INTERRUPTED",
            SignInFailed => "A non-recoverable sign in failure occurred",
            SignInCancelled => "Sign in action cancelled",
            SignInCurrentlyInProgress => "Sign-in in progress",
            _ => $"unknown status code: {statusCode}",
        };
    }
}
