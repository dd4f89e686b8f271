/*
 * Personal-area entry: a display title with a tokenised URL and its frame variant, each stored
 * exactly as passed.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
    public class MyElronexInfo : IMyElronexInfo
    {
        public MyElronexInfo(string title, string urlWithToken, string frameUrlWithToken)
        {
            Title = title;
            UrlWithToken = urlWithToken;
            FrameUrlWithToken = frameUrlWithToken;
        }

        public string Title { get; }
        public string UrlWithToken { get; }
        public string FrameUrlWithToken { get; }
    }
}
