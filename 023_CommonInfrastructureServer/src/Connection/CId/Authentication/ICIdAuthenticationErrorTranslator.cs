using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Connection.CId.Authentication
{
    /// <summary>
    /// Turns a failed hub authentication response into the error shown to the user.
    /// </summary>
    public interface ICIdAuthenticationErrorTranslator
    {
        Error Translate(IResultWithResponse result);
    }
}
