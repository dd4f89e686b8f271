/*
 * Resolves URL templates for the broker's create-account, My ELRONEX and quick-deposit pages. It
 * takes the matching info block from the build configuration and hands it to
 * IElronexUrlTemplatesPicker, which picks the frame or plain variant.
 */
using Common.Domain.Account;
using Common.Domain.Application.Configuration.Elronex;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public class ElronexUrlTemplatesProvider : IElronexUrlTemplatesProvider
    {
        private readonly IElronexBuildConfiguration _elronexBuildConfiguration;
        private readonly IElronexUrlTemplatesPicker _urlTemplatesPicker;

        public ElronexUrlTemplatesProvider(IElronexBuildConfiguration elronexBuildConfiguration, IElronexUrlTemplatesPicker urlTemplatesPicker)
        {
            _elronexBuildConfiguration = elronexBuildConfiguration;
            _urlTemplatesPicker = urlTemplatesPicker;
        }

        public string GetCreateAccountUrlTemplate(EnvironmentType environmentType, bool withToken)
        {
            // Only Demo selects the demo account info; every other environment type gets the live
            // one.
            IOpenAccountInfo openAccountInfo = environmentType == EnvironmentType.Demo
                ? _elronexBuildConfiguration.ElronexBrokerInfo.OpenDemoAccountInfo
                : _elronexBuildConfiguration.ElronexBrokerInfo.OpenLiveAccountInfo;

            return _urlTemplatesPicker.PickUrlTemplate(openAccountInfo, withToken);
        }

        public string GetMyELRONEXUrlTemplate()
        {
            return _urlTemplatesPicker.PickUrlTemplate(_elronexBuildConfiguration.ElronexBrokerInfo.MyElronexInfo);
        }

        public string GetQuickDepositUrlTemplate()
        {
            return _urlTemplatesPicker.PickUrlTemplate(_elronexBuildConfiguration.ElronexBrokerInfo.DepositInfo);
        }
    }
}
