/*
 * Page view model for the live-account creation screen. It has no form until initialization, when
 * it waits for the account settings factory to be ready, builds live settings, creates the form
 * from them and registers it for validation. The form is exposed through a change-notifying
 * property and disposed together with the page.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Main;
using System;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Mobile.Domain.Account;
using Mobile.ViewModels.Tutorial;
using Mobile.Domain.Tutorial;
using System.Collections.Generic;
using Core.Container;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Login.Live
{
	[Export(InstanceKind.PerDependency, typeof(CreateLiveAccountViewModel))]
	public class CreateLiveAccountViewModel : PageViewModel<CreateLiveAccountViewModelParameters>,
		ICreateLiveAccountViewModel
	{
		private readonly ICreateAccountSettingsFactory _createAccountSettingsFactory;
		private readonly IFactory<ICreateAccountSettings, ICreateLiveAccountFormViewModel> _formViewModelFactory;
		/// <summary>
		/// Null until InitializeAsync finishes, so bindings and Dispose must allow for that.
		/// </summary>
		private ICreateLiveAccountFormViewModel _formViewModel;

		public CreateLiveAccountViewModel(ICreateAccountSettingsFactory createAccountSettingsFactory,
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IFactory<ICreateAccountSettings, ICreateLiveAccountFormViewModel> formViewModelFactory)
			: base(mainThreadDispatcher, privateCancellationTokenFactory)
		{
			_createAccountSettingsFactory = createAccountSettingsFactory;
			_formViewModelFactory = formViewModelFactory;
		}
		
		public ICreateLiveAccountFormViewModel FormViewModel
		{
			get => _formViewModel;
			private set
			{
				// SetProperty notifies bindings, so the view picks up the form once it has been
				// created.
				SetProperty(ref _formViewModel, value);
			}
		}

		/// <summary>
		/// Shares its analytics screen id with the featured-broker page.
		/// </summary>
		public override string AnalyticScreenId { get; } = "OpenFeaturedBrokerLiveAccount";

		public override string Title { get; } = MobileStrings.OpenLiveAccount;

		public IEnumerable<TutorialStep> SupportedSteps { get; } = new[] { TutorialStep.NeedOpenLiveAccount };

		protected override async Task InitializeAsync(CreateLiveAccountViewModelParameters parameters, IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			// Settings must be ready before CreateLiveAccountSettings is called. If this wait does
			// not complete, no form is created, and the null check in Dispose covers that case.
			await _createAccountSettingsFactory.ReadyAsync(cancellationToken);
			var settings = _createAccountSettingsFactory.CreateLiveAccountSettings();

			FormViewModel = _formViewModelFactory.Create(settings);
			// Page validation now takes in the form's fields.
			AddChildrenForValidation(FormViewModel);
		}

		public override void Dispose()
		{
			FormViewModel?.Dispose();
			base.Dispose();
		}
	}
}
