/*
 * Account-opening links in four forms: plain and framed URLs, each with and without a token. All
 * four are stored unchanged.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
    public class OpenAccountInfo : IOpenAccountInfo
    {
        public OpenAccountInfo(string url, string frameUrl, string urlWithToken, string frameUrlWithToken)
        {
            Url = url;
            FrameUrl = frameUrl;
            UrlWithToken = urlWithToken;
            FrameUrlWithToken = frameUrlWithToken;
        }

        public string Url { get; }
        public string FrameUrl { get; }
        public string UrlWithToken { get; }
        public string FrameUrlWithToken { get; }
    }
}
