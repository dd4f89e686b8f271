/*
 * Decides, from an Error, whether credentials should be reset.
 */
using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication
{
    public interface ICIdAuthCredentialsResetChecker
    {
        bool ShouldResetCredentials(Error error);
    }
}
