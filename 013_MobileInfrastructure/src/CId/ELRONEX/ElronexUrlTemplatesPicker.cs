/*
 * Chooses a URL template from the broker configuration, returning the frame variant when
 * UseFramesInMobile is set and the plain variant otherwise. The open-account overload also chooses
 * between the templates with and without a token. The My ELRONEX and deposit overloads always
 * return with-token variants.
 */
using Common.Domain.Application.Configuration.Elronex;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public class ElronexUrlTemplatesPicker : IElronexUrlTemplatesPicker
    {
        private readonly IElronexBuildConfiguration _elronexBuildConfiguration;

        public ElronexUrlTemplatesPicker(IElronexBuildConfiguration elronexBuildConfiguration)
        {
            _elronexBuildConfiguration = elronexBuildConfiguration;
        }

        public string PickUrlTemplate(IOpenAccountInfo openAccountInfo, bool withToken)
        {
            // This gives four outcomes: with a token and frames, FrameUrlWithToken; with a token
            // and no frames, UrlWithToken; no token with frames, FrameUrl; no token and no frames,
            // Url.
            return withToken
                ? (_elronexBuildConfiguration.ElronexBrokerInfo.UseFramesInMobile ? openAccountInfo.FrameUrlWithToken : openAccountInfo.UrlWithToken)
                : (_elronexBuildConfiguration.ElronexBrokerInfo.UseFramesInMobile ? openAccountInfo.FrameUrl : openAccountInfo.Url);
        }

        public string PickUrlTemplate(IMyElronexInfo myElronexInfo)
        {
            return _elronexBuildConfiguration.ElronexBrokerInfo.UseFramesInMobile ? myElronexInfo.FrameUrlWithToken : myElronexInfo.UrlWithToken;
        }

        public string PickUrlTemplate(IDepositInfo openAccountInfo)
        {
            return _elronexBuildConfiguration.ElronexBrokerInfo.UseFramesInMobile ? openAccountInfo.FrameUrlWithToken : openAccountInfo.UrlWithToken;
        }
    }
}
