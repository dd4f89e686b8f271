/*
 * Error reported when no main activity is available to start a sign-in.
 */
using Common.Domain.Connection;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class MainActivityAbsentError : Error
    {
        public MainActivityAbsentError() : base("Cannot get Main Activity")
        {
        }
    }
}
