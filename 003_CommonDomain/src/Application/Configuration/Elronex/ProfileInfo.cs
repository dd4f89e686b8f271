/*
 * Profile page links, plain and with a token, stored exactly as passed.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
    public class ProfileInfo
    {
        public ProfileInfo(string url, string urlWithToken)
        {
            Url = url;
            UrlWithToken = urlWithToken;
        }

        public string Url { get; }
        public string UrlWithToken { get; }
    }
}
