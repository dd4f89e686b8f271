namespace Android.Gms.Auth.Api.SignIn
{
    public class GoogleSignInOptions : Java.Lang.Object
    {
        public static GoogleSignInOptions DefaultSignIn { get; } = new GoogleSignInOptions(false);

        private GoogleSignInOptions(bool requestsEmail)
        {
            RequestsEmail = requestsEmail;
        }

        public bool RequestsEmail { get; }

        /// <summary>The scopes the sign-in grants, as Android's AccountManager names a token type: "oauth2:profile[ email]".</summary>
        internal string OAuthScope => "oauth2:" + (RequestsEmail ? "profile email" : "profile");

        public class Builder : Java.Lang.Object
        {
            private bool _requestsEmail;

            public Builder(GoogleSignInOptions options)
            {
                _requestsEmail = options.RequestsEmail;
            }

            public virtual Builder RequestEmail()
            {
                _requestsEmail = true;
                return this;
            }

            public virtual GoogleSignInOptions Build() => new GoogleSignInOptions(_requestsEmail);
        }
    }
}
