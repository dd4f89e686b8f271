/*
 * Immutable event data for a completed CId login. It carries the user's profile, the method used
 * to log in and whether the account was newly created by this login.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Connection
{
    public class CIdLoggedInEventArgs
    {
        public CIdLoggedInEventArgs(
            ICIdUserProfile userProfile,
            CIdLoginMethod loginMethod,
            bool isNewlyCreated)
        {
            UserProfile = userProfile;
            LoginMethod = loginMethod;
            IsNewlyCreated = isNewlyCreated;
        }

        public ICIdUserProfile UserProfile { get; }

        public CIdLoginMethod LoginMethod { get; }

        public bool IsNewlyCreated { get; }
    }
}
