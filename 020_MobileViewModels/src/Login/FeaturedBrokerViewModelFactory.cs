/*
 * Single shared factory that keeps the browser, platform and analytics services and passes them
 * into each new FeaturedBrokerViewModel, so callers supply only the broker.
 */
using Core.Container.Attributes;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Login
{
    [Export(InstanceKind.Single, typeof(IFeaturedBrokerViewModelFactory))]
    public class FeaturedBrokerViewModelFactory : IFeaturedBrokerViewModelFactory
    {
        private readonly IBrowserService _browserService;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IAnalyticService _analyticService;

        public FeaturedBrokerViewModelFactory(
            IBrowserService browserService,
            IPlatformKindProvider platformKindProvider,
            IAnalyticService analyticService)
        {
            _browserService = browserService;
            _platformKindProvider = platformKindProvider;
            _analyticService = analyticService;
        }

        /// <summary>
        /// Each call returns a new view model, and the factory keeps no reference to it, so
        /// disposing it is left to the caller.
        /// </summary>
        public IFeaturedBrokerViewModel Create(MobileFeaturedBroker broker)
        {
            return new FeaturedBrokerViewModel(broker, _browserService, _platformKindProvider, _analyticService);
        }
    }
}
