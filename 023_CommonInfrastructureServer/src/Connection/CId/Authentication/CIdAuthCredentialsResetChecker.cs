/*
 * Decides whether an error should reset stored credentials by looking up its code in the shared
 * list of authentication error names.
 */
using System.Linq;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Connection.CId.Authentication
{
    public class CIdAuthCredentialsResetChecker : ICIdAuthCredentialsResetChecker
    {
        public bool ShouldResetCredentials(Error error)
        {
            // Matching is exact string equality, so an ErrorCode of "CH_NOT_AUTHORIZED" returns
            // true, and a null error throws here.
            return AuthErrorTypes.GetCommonAuthErrorTypes().Contains(error.ErrorCode);
        }

        public CIdAuthCredentialsResetChecker()
        {
        }
    }
}
