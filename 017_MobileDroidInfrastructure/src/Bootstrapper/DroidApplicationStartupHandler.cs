/*
 * Adds Android-specific steps to the shared startup sequence. Before delegating to the base
 * StartAsync, it takes a snapshot of the stored flag showing that a KYC document photo capture was
 * started, reports an error if the media picker was the last activity when the app was killed, and
 * then resets the flag. The snapshot later answers IsPlatformSpecificNavigationNeeded. When it is
 * true, the navigation reopens account activation and sends the user back to document uploading.
 * The initial app type depends on whether the bottom menu is enabled.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.Async;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.CId;
using Mobile.Domain.Tutorial;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Chat.Attachments;
using Mobile.Infrastructure.DeepLinks;
using Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Connection.AutoConnect;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Sections.Final.Persistence;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Progress;
using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.Infrastructure.Bootstrapper
{
	public class DroidApplicationStartupHandler : ApplicationStartupHandlerBase
	{
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IErrorReporter _errorReporter;
		private readonly IKycProfileDocumentCommandStorage _kycProfileDocumentCommandStorage;
		private readonly ILastActivityWasMediaPickerWhenAppWasKilledDetector _lastActivityWasMediaPickerWhenAppWasKilledDetector;
		private readonly ILastShownAppPersistenceService _lastShownAppPersistenceService;
		/// <summary>
		/// Snapshot of the photo-capture flag, taken before Clean resets it; it stays false when no
		/// capture was pending.
		/// </summary>
		private bool _isPlatformSpecificNavigationNeeded;

		public DroidApplicationStartupHandler(
			IStartupDeeplinkAccountHandler startupDeeplinkAccountHandler,
			ISingularAsyncOperationFactory singularAsyncOperationFactory,
			IFullScreenProgressService fullScreenProgressService,
			Lazy<IAutoConnectService> autoConnectService,
			Lazy<ILoginScreenService> loginScreenService,
			Lazy<IUniversalDeepLinkParser> deepLinkParser,
			INavigationService navigationService,
			Lazy<ITopViewModelService> topViewModelService,
			Lazy<ITutorialAvailabilityValueSource> tutorialAvailabilityValueSource,
			IKycProfileDocumentCommandStorage kycProfileDocumentCommandStorage,
			ILastActivityWasMediaPickerWhenAppWasKilledDetector lastActivityWasMediaPickerWhenAppWasKilledDetector,
			ILastShownAppPersistenceService lastShownAppPersistenceService,
			IErrorReporter errorReporter,
			IBuildConfiguration buildConfiguration, Lazy<ISharedAttachmentUriParser> sharedAttachmentUriParser) : base(startupDeeplinkAccountHandler,
			                                                                                                           singularAsyncOperationFactory, fullScreenProgressService, autoConnectService, loginScreenService, deepLinkParser, navigationService, topViewModelService,
			                                                                                                           tutorialAvailabilityValueSource, sharedAttachmentUriParser)
		{
			_kycProfileDocumentCommandStorage = kycProfileDocumentCommandStorage;
			_lastActivityWasMediaPickerWhenAppWasKilledDetector = lastActivityWasMediaPickerWhenAppWasKilledDetector;
			_lastShownAppPersistenceService = lastShownAppPersistenceService;
			_errorReporter = errorReporter;
			_buildConfiguration = buildConfiguration;
		}

		protected override Task StartAsync(object hint, IPublicCancellationToken cancellationToken)
		{
			// Runs first so the snapshot and reset are already done when base.StartAsync runs.
			PreparePlatformSpecificNavigation();
			return base.StartAsync(hint, cancellationToken);
		}

		private void PreparePlatformSpecificNavigation()
		{
			//should be launched before Clean
			_isPlatformSpecificNavigationNeeded = _kycProfileDocumentCommandStorage.IsGetPhotoStarted;

			// This is only reported and does not change the navigation decision.
			if (_lastActivityWasMediaPickerWhenAppWasKilledDetector.Value)
			{
				const string logMessage = "CTXM-7020. App was killed by the system in time while MediaPickerActivity worked";
				_errorReporter.Error(logMessage);
			}

			Clean();
		}

		private void Clean()
		{
			//we don't need it next time if app was launched again
			if (_kycProfileDocumentCommandStorage.IsGetPhotoStarted)
			{
				_kycProfileDocumentCommandStorage.IsGetPhotoStarted = false;
			}
		}

		protected override bool IsPlatformSpecificNavigationNeeded()
		{
			return _isPlatformSpecificNavigationNeeded;
		}

		protected override void DoPlatformSpecificNavigation()
		{
			// Builds a trade-app back stack topped by ActivateAccountViewModel, whose parameters
			// ask it to return the user to document uploading. It then navigates there and raises
			// the related event through the base helper.
			var backStackConfiguration = BackStackConfigurationFactory.TradeApp.Create<ActivateAccountViewModel>(new ActivateAccountViewModelParameters
			{
				BackUserToDocumentUploading = true
			});
			NavigateAndRaiseEvent(backStackConfiguration);
		}

		protected override Type GetInitialAppType()
		{
			// With the bottom menu enabled, the last shown app is restored by mapping its
			// persisted kind to a view model type; otherwise startup always opens the trade app.
			return _buildConfiguration.IsBottomMenuEnabled
				? _lastShownAppPersistenceService.AppKind.ToViewModelType()
				: typeof(TradeAppViewModel);
		}
	}
}
