/*
 * Deposit entry for this configuration, holding a tokenised URL and its frame variant, both stored
 * unchanged.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
    public class DepositInfo : IDepositInfo
    {
        public DepositInfo(string urlWithToken, string frameUrlWithToken)
        {
            UrlWithToken = urlWithToken;
            FrameUrlWithToken = frameUrlWithToken;
        }

        public string UrlWithToken { get; }

        public string FrameUrlWithToken { get; }
    }
}
