/*
 * Command that opens the featured-broker live-account page and can execute only while the featured
 * brokers repository has items.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Login.Live;

namespace Mobile.ViewModels.Login
{
	[Export(InstanceKind.PerDependency, typeof(IOpenFeaturedBrokerLiveAccountCommand))]
	public class OpenFeaturedBrokerLiveAccountCommand : MobileCommandBase, IOpenFeaturedBrokerLiveAccountCommand
	{
		private readonly IOpenFeaturedBrokerLiveAccountPageService _openFeaturedBrokerLiveAccountPageService;

		public OpenFeaturedBrokerLiveAccountCommand(IOpenFeaturedBrokerLiveAccountPageService openFeaturedBrokerLiveAccountPageService)
			: base(true)
		{
			_openFeaturedBrokerLiveAccountPageService = openFeaturedBrokerLiveAccountPageService;
		}

		protected override bool CanExecuteForMainThread()
		{
			// Checked on each CanExecute query, so an empty repository keeps the command disabled.
			return _openFeaturedBrokerLiveAccountPageService.IsConfigured;
		}

		protected override void ExecuteForMainThread()
		{
			// Delegates to the shared page service, which pushes the page.
			_openFeaturedBrokerLiveAccountPageService.OpenFeaturedBrokerLiveAccountPage();
		}
	}
}
