/*
 * Turns an auth token into a protected string and turns it back again.
 */
namespace Common.Infrastructure.Server.Connection.CId.Authentication;

public interface IAuthTokenProtectionService
{
    string Protect(string authToken);
    string Unprotect(string protectedAuthToken);
}
