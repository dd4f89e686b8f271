/*
 * Stores, reads and clears one auth token for each long login key.
 */
namespace Common.Domain.CId.Authentication
{
    public interface ICIdAuthTokenStorage
    {
        void SetAuthToken(long login, string authToken);
        string GetAuthToken(long itemKey);
        void ClearAuthToken(long login);
    }
}
