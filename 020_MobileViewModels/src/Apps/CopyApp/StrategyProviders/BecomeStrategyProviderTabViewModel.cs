/*
 * Builds the web link that lets the signed-in user share their copy account, and gives the
 * strategy provider tab base that link plus a title and an analytics screen id. The link lives in
 * a calculated field. It is seeded with TryGetLink at construction and refreshed whenever the
 * current credentials change, so the tab follows logins and logouts. Construction also subscribes
 * to the credentials event and records an opened analytics event. Dispose removes the
 * subscription, so it must be called for the provider to stop calling back into a discarded
 * instance.
 */
using System;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.Parameters;
using Common.Domain.PopupNotifications;
using Common.Domain.User;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
	[Export(InstanceKind.PerDependency, typeof(IBecomeStrategyProviderTabViewModel), typeof(BecomeStrategyProviderTabViewModel))]
	public class BecomeStrategyProviderTabViewModel : StrategyProviderTabViewModelBase, IBecomeStrategyProviderTabViewModel
	{
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICurrentCredentialsProvider _currentCredentialsProvider;
		private readonly ICalculatedField<string> _link;
		private readonly IServerParametersService _serverParametersService;

		public BecomeStrategyProviderTabViewModel(ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory, ICopyTextToClipboardService clipboardService, IMobileRelayCommandFactory mobileRelayCommandFactory, IBuildConfiguration buildConfiguration, IShareLinkService shareLinkService,
			ICurrentCredentialsProvider currentCredentialsProvider, IServerParametersService serverParametersService, IAnalyticService analyticService) :
			base(singleStatePopupNotificationFactory, clipboardService, mobileRelayCommandFactory, shareLinkService)
		{
			_buildConfiguration = buildConfiguration;
			_currentCredentialsProvider = currentCredentialsProvider;
			_serverParametersService = serverParametersService;
			// The initial value is computed here, after the three dependencies above are assigned;
			// moving this line earlier would make TryGetLink read unassigned fields.
			_link = CalculatedFields.CreateCalculatedField(this, nameof(Link), TryGetLink, TryGetLink());
			_currentCredentialsProvider.CurrentCredentialsChanged += OnCurrentCredentialsChanged;

			analyticService.Track(new BecomeStrategyProviderOpenedEvent());
		}

		public override string Link => _link.Value;
		public override string Title => MobileStrings.CopyView_BecomeStrategyProvider;
		public override string AnalyticScreenId => "BecomeStrategyProvider";

		private void OnCurrentCredentialsChanged()
		{
			_link.Refresh();
		}

		/// <summary>
		/// Returns an empty string while no user is signed in. Otherwise it joins the login and the
		/// plant id with a hyphen under /copy/account/. Because the relative path starts with '/',
		/// it replaces any path in the configured base URL and keeps only its scheme and host. For
		/// example, login 123 and plant id "live" give ".../copy/account/123-live".
		/// </summary>
		private string TryGetLink()
		{
			if (_currentCredentialsProvider.CurrentUser == null)
				return string.Empty;

			// The Uri constructor throws if the configured URL is not absolute, and nothing here
			// catches it.
			var baseUri = new Uri(_buildConfiguration.CTraderWebUrl);
			var uri = new Uri(baseUri, $"/copy/account/{_currentCredentialsProvider.CurrentUser.Login}-{_serverParametersService.PlantId}");
			return uri.AbsoluteUri;
		}

		public override void Dispose()
		{
			// The handler is detached before the base class cleans up, so no credentials change
			// can refresh the link during or after disposal.
			_currentCredentialsProvider.CurrentCredentialsChanged -= OnCurrentCredentialsChanged;
			base.Dispose();
		}
	}
}
