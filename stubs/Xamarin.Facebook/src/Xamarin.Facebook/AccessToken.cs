namespace Xamarin.Facebook
{
    public sealed class AccessToken : Java.Lang.Object
    {
        public AccessToken(string token, DateTime expires)
        {
            Token = token;
            Expires = expires;
        }

        /// <summary>The token of the signed-in user; set by a successful login, cleared by logging out.</summary>
        public static AccessToken CurrentAccessToken { get; set; }

        public string Token { get; }

        public DateTime Expires { get; }

        public bool IsExpired => DateTime.UtcNow >= Expires;
    }
}
