/*
 * Runs a dialog that asks the user to rate the product, with the product name in the localized
 * prompt. Both answers send a PromptReviewShownEvent that carries the profit from the parameters.
 * Only acceptance also records the redirect time and opens the platform store.
 */
namespace Mobile.Droid.ViewModels.PromptReview
{
	#region

	using System.Threading.Tasks;

	using Common.Domain.Analytic;

	using Common.Domain.Application.Configuration;

	using Common.Domain.Time;

	using LocalizedStrings;

	using Mobile.Domain.Analytic.Events;
	using Mobile.Domain.Application;
	using Mobile.Domain.PromptReview;
	using Mobile.ViewModels.Commands.Async.Factories;
	using Mobile.ViewModels.Navigation;

	#endregion

	public class PromptReviewViewModel : SimpleDialogViewModelBase, IPromptReviewViewModel
	{
		#region Constants and Fields

		private readonly IAnalyticService _analyticService;

		private readonly ILocalTimeService _localTimeService;

		private readonly IPlatformStoreService _platformStoreService;

		private readonly PromptReviewParameters _promptReviewParameters;

		private readonly IPromptReviewPersistenceService _promptReviewPersistenceService;

		#endregion

		#region Constructors and Destructors

		public PromptReviewViewModel(
			PromptReviewParameters promptReviewParameters,
			IAsyncMobileRelayCommandFactory mobileRelayCommandFactory,
			INavigationService navigationService,
			IPlatformStoreService platformStoreService,
			IPromptReviewPersistenceService promptReviewPersistenceService,
			ILocalTimeService localTimeService,
			IBuildConfiguration buildConfiguration,
			IAnalyticService analyticService)
			: base(mobileRelayCommandFactory, navigationService)
		{
			_promptReviewParameters = promptReviewParameters;
			_platformStoreService = platformStoreService;
			_promptReviewPersistenceService = promptReviewPersistenceService;
			_localTimeService = localTimeService;
			_analyticService = analyticService;

			// The product name from the build configuration fills in the localized format string.
			Description = string.Format(MobileStrings.WouldYouLikeToRateProduct, buildConfiguration.ProductName);
		}

		#endregion

		#region Public Properties

		public override string AnalyticScreenId
		{
			get
			{
				// A fixed identifier reported to analytics for this screen.
				return "PromptReview";
			}
		}

		public string Description { get; }

		#endregion

		#region Methods

		protected override Task OnSubmit()
		{
			// reviewOpened marks the accepted branch; OnCancel sends the same event with false.
			var analyticEvent = new PromptReviewShownEvent(_promptReviewParameters.ProfitInUsd, reviewOpened: true);
			_analyticService.Track(analyticEvent);

			// The current UTC time is saved as a redirect date before the store is opened, so the
			// date is recorded whatever TryGoToStore does.
			_promptReviewPersistenceService.AddRedirectDate(_localTimeService.LocalUtcNow);

			_platformStoreService.TryGoToStore();

			// All the work is synchronous, so a completed task satisfies the async override.
			return Task.CompletedTask;
		}

		/// <summary>
		/// Declining records no redirect date, so in this class only accepted prompts add a
		/// persisted date.
		/// </summary>
		protected override void OnCancel()
		{
			var analyticEvent = new PromptReviewShownEvent(_promptReviewParameters.ProfitInUsd, reviewOpened: false);
			_analyticService.Track(analyticEvent);
		}

		#endregion
	}
}
