using Android.Content;

namespace Android.Gms.Auth.Api.SignIn
{
    /// <summary>Its sign-in intent opens <see cref="SignInHubActivity"/>, the account chooser.</summary>
    public class GoogleSignInClient : Java.Lang.Object
    {
        private readonly Context _context;

        internal GoogleSignInClient(Context context, GoogleSignInOptions options)
        {
            _context = context;
            Options = options;
        }

        public GoogleSignInOptions Options { get; }

        public virtual Intent SignInIntent => new Intent(_context, typeof(SignInHubActivity)).PutExtra(SignInHubActivity.ScopeExtra, Options.OAuthScope);

        /// <summary>Nothing is kept signed in on this device, so signing out is done at once.</summary>
        public System.Threading.Tasks.Task SignOutAsync() => System.Threading.Tasks.Task.CompletedTask;
    }
}
