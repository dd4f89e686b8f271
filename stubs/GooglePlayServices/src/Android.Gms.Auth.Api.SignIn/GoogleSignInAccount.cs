namespace Android.Gms.Auth.Api.SignIn
{
    public class GoogleSignInAccount : Java.Lang.Object
    {
        internal GoogleSignInAccount(string email)
        {
            Email = email;
            Account = new Android.Accounts.Account(email, GoogleDeviceUser.AccountType);
        }

        public string Email { get; }

        public Android.Accounts.Account Account { get; }
    }
}
