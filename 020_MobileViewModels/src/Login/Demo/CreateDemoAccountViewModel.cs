/*
 * Hosts the page for opening a demo account and wraps the form view model that does the work.
 * Initialization first waits for the create-account settings factory to be ready. It then builds
 * demo account settings, creates the form from them and registers the form for validation. Until
 * that finishes, FormViewModel is null. Disposing the page disposes the form before the base
 * class.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Login.Demo
{
	[Export(InstanceKind.PerDependency, typeof(CreateDemoAccountViewModel))]
	public class CreateDemoAccountViewModel : PageViewModel<CreateDemoAccountViewModelParameters>, ICreateDemoAccountViewModel
	{
		readonly ICreateAccountSettingsFactory _createAccountSettingsFactory;
		readonly IFactory<ICreateAccountSettings, ICreateDemoAccountFormViewModel> _formViewModelFactory;

		ICreateDemoAccountFormViewModel _formViewModel;

		/// <summary>
		/// A fixed identifier reported to analytics for this screen.
		/// </summary>
		public override string AnalyticScreenId { get; } = "OpenDemoAccount";

		public override string Title { get; } = MobileStrings.OpenDemoAccount;

		public CreateDemoAccountViewModel(ICreateAccountSettingsFactory createAccountSettingsFactory,
										  IMainThreadDispatcher mainThreadDispatcher,
										  IPrivateCancellationTokenFactory privateCancellationTokenFactory,
										  IFactory<ICreateAccountSettings, ICreateDemoAccountFormViewModel> formViewModelFactory)
			: base(mainThreadDispatcher, privateCancellationTokenFactory)
		{
			_createAccountSettingsFactory = createAccountSettingsFactory;
			_formViewModelFactory = formViewModelFactory;
		}

		public ICreateDemoAccountFormViewModel FormViewModel
		{
			get => _formViewModel;
			private set => SetProperty(ref _formViewModel, value);
		}

		protected override async Task InitializeAsync(CreateDemoAccountViewModelParameters parameters, IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);
			// Settings can only be built once the factory is ready, so this await must come before
			// CreateDemoAccountSettings.
			await _createAccountSettingsFactory.ReadyAsync(cancellationToken);
			ICreateAccountSettings settings = _createAccountSettingsFactory.CreateDemoAccountSettings();
			FormViewModel = _formViewModelFactory.Create(settings);
			// Registering the form as a child makes its validation errors count toward this page.
			AddChildrenForValidation(FormViewModel);
		}

		public override void Dispose()
		{
			// The null-conditional call covers disposal before initialization has created the
			// form.
			FormViewModel?.Dispose();
			base.Dispose();
		}
	}

	/// <summary>
	/// Carries no data and serves only as the page's parameter type.
	/// </summary>
	public class CreateDemoAccountViewModelParameters
	{
	}
}
