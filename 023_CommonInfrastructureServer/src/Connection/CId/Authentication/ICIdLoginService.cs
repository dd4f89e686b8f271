/*
 * A read-write auth token, plus a flag for whether auto login is needed.
 */
namespace Common.Infrastructure.Server.Connection.CId.Authentication;

public interface ICIdLoginService
{
    bool IsAutoLoginNeeded { get; set; }
    string AuthToken { get; set; }
}
