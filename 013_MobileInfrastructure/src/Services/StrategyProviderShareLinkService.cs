/*
 * Shares a link to a strategy provider's page on the configured web site through the generic share
 * link service, with a title that includes the provider's name.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IStrategyProviderShareLinkService))]
    public class StrategyProviderShareLinkService : IStrategyProviderShareLinkService
    {
        /// <summary>
        /// Begins with a slash, so combining it with the base URL replaces any path on the base.
        /// For example, an Id of 42 becomes the site root followed by /copy/strategy/42.
        /// </summary>
        private const string RelativeUri = "/copy/strategy/{0}";
        private readonly IShareLinkService _shareLinkService;
        private readonly IBuildConfiguration _buildConfiguration;

        public StrategyProviderShareLinkService(IShareLinkService shareLinkService, IBuildConfiguration buildConfiguration)
        {
            _shareLinkService = shareLinkService;
            _buildConfiguration = buildConfiguration;
        }

        public Task Share(IStrategyProvider strategyProvider)
        {
            // Throws if the configured web URL is not an absolute URI.
            var uri = new System.Uri(new System.Uri(_buildConfiguration.CTraderWebUrl), RelativeUri.Format(strategyProvider.Id));
            string link = uri.AbsoluteUri;
            string title = MobileStrings.Share_0_StrategyLinkTo.Format(strategyProvider.Name);
            return _shareLinkService.Share(link, title);
        }
    }
}
