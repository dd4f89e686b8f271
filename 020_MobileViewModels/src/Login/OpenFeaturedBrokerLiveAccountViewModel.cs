/*
 * Page that lists featured brokers for opening a live account. Repository items are turned into
 * broker view models once, at construction, and wrapped in a UI-thread collection. A command opens
 * a fixed see-more-brokers link in the external browser. Dispose releases the collection and the
 * command before the page's own cleanup.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using System.Linq;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Login
{
	[Export(InstanceKind.PerDependency, typeof(OpenFeaturedBrokerLiveAccountViewModel))]
	public class OpenFeaturedBrokerLiveAccountViewModel : PageViewModel<OpenFeaturedBrokerLiveAccountViewModelParameters>,
		IOpenFeaturedBrokerLiveAccountViewModel
	{
		public const string SeeMoreBrokersLink = "https://brokers.example/featured-brokers/";

		private readonly IBrowserService _browserService;

		/// <summary>
		/// Same analytics screen id as the live-account creation page.
		/// </summary>
		public override string AnalyticScreenId { get; } = "OpenFeaturedBrokerLiveAccount";

		public override string Title { get; } = MobileStrings.OpenLiveAccount;

		public OpenFeaturedBrokerLiveAccountViewModel(IMainThreadDispatcher mainThreadDispatcher, 
			IPrivateCancellationTokenFactory privateCancellationTokenFactory, 
			IFeaturedBrokersRepository featuredBrokersRepository,
			IFeaturedBrokerViewModelFactory featuredBrokerViewModelFactory,
			IUIThreadCollectionFactory uiThreadCollectionFactory,
			IBrowserService browserService)
			: base(mainThreadDispatcher, privateCancellationTokenFactory)
		{
			_browserService = browserService;

			// This is a snapshot taken here, so brokers added to the repository later do not
			// appear on a page that is already open.
			var brokers = featuredBrokersRepository.Items.Select(featuredBrokerViewModelFactory.Create).ToArray();
			Brokers = uiThreadCollectionFactory.Create(brokers);
			SeeMoreBrokersCommand = new MobileRelayCommand(OpenSeeMoreBrokersLinkInExternalBrowser);
		}

		public IUIThreadCollection<IFeaturedBrokerViewModel> Brokers { get; }

		public IMobileCommand SeeMoreBrokersCommand { get; }

		/// <summary>
		/// Bound to SeeMoreBrokersCommand, and opens the constant link outside the app.
		/// </summary>
		private void OpenSeeMoreBrokersLinkInExternalBrowser()
		{
			_browserService.OpenExternalBrowser(SeeMoreBrokersLink);
		}

        public override void Dispose()
        {
			Brokers.Dispose();
			SeeMoreBrokersCommand.Dispose();
			base.Dispose();
        }
    }
}
