/*
 * Presents one featured broker and opens its live-account link in the external browser, tracking a
 * click event first. The link is chosen per platform: the broker's general Url, unless a non-blank
 * link for the current platform exists.
 */
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Partners;
using Common.Domain.Application.Configuration;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Login
{
    public class FeaturedBrokerViewModel : ViewModel, IFeaturedBrokerViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IBrowserService _browserService;
        private readonly IPlatformKindProvider _platformKindProvider;

        public FeaturedBrokerViewModel(MobileFeaturedBroker broker,
            IBrowserService browserService,
            IPlatformKindProvider platformKindProvider,
            IAnalyticService analyticService)
        {
            Broker = broker;
            _browserService = browserService;
            _platformKindProvider = platformKindProvider;
            _analyticService = analyticService;

            OpenLiveAccountCommand = new MobileRelayCommand(OpenBrowser);
        }

        public MobileFeaturedBroker Broker { get; }

        public IMobileCommand OpenLiveAccountCommand { get; }

        private void OpenBrowser()
        {
            string url = GetUrl();
            // The click is tracked before the browser opens, using the broker's name.
            _analyticService.Track(new FeaturedBrokerLinkClickedAnalyticEvent(Broker.Name));
            _browserService.OpenExternalBrowser(url);
        }

        /// <summary>
        /// Example: on iOS with a blank UrlIos, Url is returned; on Android with UrlAndroid set,
        /// that link is returned. The Android check runs last, so if both platform flags were true
        /// its link would win.
        /// </summary>
        private string GetUrl()
        {
            string url = Broker.Url;
            if (_platformKindProvider.IsIos && string.IsNullOrWhiteSpace(Broker.UrlIos) == false)
            {
                url = Broker.UrlIos;
            }

            if (_platformKindProvider.IsAndroid && string.IsNullOrWhiteSpace(Broker.UrlAndroid) == false)
            {
                url = Broker.UrlAndroid;
            }

            return url;
        }

        /// <summary>
        /// Disposes the only disposable member this view model creates.
        /// </summary>
        public void Dispose()
        {
            OpenLiveAccountCommand.Dispose();
        }
    }
}
