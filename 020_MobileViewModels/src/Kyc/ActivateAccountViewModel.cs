/*
 * Drives the account activation screen. InitializeAsync resolves services from a child lifetime
 * scope and builds the details, questionnaire and final section view models, in that order. It
 * registers each section with a sections manager and expands the first one that is not completed.
 * One combined command either moves the expanded editable section on or, on the final section,
 * saves the profile and then activates the account. Section state changes, expansion changes,
 * profile updates and the final section's warning visibility all lead to UpdateCommandsState,
 * which re-evaluates both commands and the button's text and color.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Equality;
using Common.Domain.Extensions;
using Common.Domain.ProfileManagement;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.Promises;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Analytic.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Analytic.Events;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Colors;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Details;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Kyc.Sections.Questionnaire;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc
{
	[Export(InstanceKind.PerDependency, typeof(IActivateAccountViewModel), typeof(ActivateAccountViewModel))]
	public class ActivateAccountViewModel : PageViewModel<ActivateAccountViewModelParameters>, IActivateAccountViewModel
	{
		private readonly IAnalyticService _analyticService;
		private readonly IBrokerSpecificColorsConfiguration _brokerSpecificColorsConfiguration;
		private readonly ICalculatedField<Color> _continueOrActivateCommandColorField;
		private readonly ICalculatedField<string> _continueOrActivateCommandTextField;
		private readonly IDialogService _dialogService;
		private readonly IKycExplanationTextRepository _explanationTextRepository;
		/// <summary>
		/// The three sections in the order InitializeAsync adds them; CurrentSection, HasWarnings
		/// and WarningMessage all scan this list.
		/// </summary>
		private readonly ObservableCollection<IKycProfileSectionViewModel> _internalProfileSectionViewModels;
		private readonly IKycProfileRepository _kycProfileRepository;
		private readonly IKycScreenOpenEventSource _kycScreenOpenEventSource;
		private readonly IKycScreenSubmittedEventSource _kycScreenSubmittedEventSource;
		/// <summary>
		/// Child scope begun in the constructor. The sections and services resolved in
		/// InitializeAsync come from it, and Dispose disposes it.
		/// </summary>
		private readonly ILifetimeScope _lifetimeScope;
		private readonly IShowAccountRejectedConfirmationBehavior _showAccountRejectedConfirmationBehavior;
		private readonly IToastService _toastService;
		/// <summary>
		/// Set when ActivateAccount starts and cleared only in the failure handler. After a success
		/// it stays true, so CanActivateAccount keeps returning false.
		/// </summary>
		private bool _isActivatingAccount;
		/// <summary>
		/// Assigned only in InitializeAsync, so it is still null if Dispose runs before
		/// initialization; Dispose checks for that.
		/// </summary>
		private IKycProfileSectionsManager _kycProfileSectionsManager;

		public ActivateAccountViewModel(ILifetimeScope parentLifetimeScope,
			IKycExplanationTextRepository explanationTextRepository,
			IBrokerSpecificColorsConfiguration brokerSpecificColorsConfiguration,
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IKycScreenOpenEventSource kycScreenOpenEventSource,
			IKycScreenSubmittedEventSource kycScreenSubmittedEventSource,
			IAnalyticService analyticService,
			IFactory<IShowAccountRejectedConfirmationBehavior> showAccountRejectedNotificationBehaviorFactory,
			IToastService toastService, 
			IKycProfileRepository kycProfileRepository, 
			IDialogService dialogService)
			: base(mainThreadDispatcher, privateCancellationTokenFactory)
		{
			_explanationTextRepository = explanationTextRepository;
			_brokerSpecificColorsConfiguration = brokerSpecificColorsConfiguration;
			_kycScreenOpenEventSource = kycScreenOpenEventSource;
			_kycScreenSubmittedEventSource = kycScreenSubmittedEventSource;
			_analyticService = analyticService;
			_toastService = toastService;
			_kycProfileRepository = kycProfileRepository;
			_dialogService = dialogService;
			_lifetimeScope = parentLifetimeScope.BeginLifetimeScope();

			_internalProfileSectionViewModels = new ObservableCollection<IKycProfileSectionViewModel>();
			// The text and color are recomputed from CurrentSection only when UpdateCommandsState
			// refreshes these fields.
			_continueOrActivateCommandColorField = CalculatedFields.CreateCalculatedField(this,
				nameof(ContinueOrActivateCommandColor), GetContinueOrActivateCommandColor);
			_continueOrActivateCommandTextField = CalculatedFields.CreateCalculatedField(this,
				nameof(ContinueOrActivateCommandText), GetContinueOrActivateCommandText);

			ActivateAccountCommand = new MobileRelayCommand(ActivateAccount, CanActivateAccount);
			ContinueOrActivateCommand = new MobileRelayCommand(ContinueOrActivate, CanContinueOrActivateCommand);

			_showAccountRejectedConfirmationBehavior = showAccountRejectedNotificationBehaviorFactory.Create();
		}

		public IMobileCommand ActivateAccountCommand { get; }

		public override string AnalyticScreenId => "ActivateAccountViewModel";

		public IEditableKycSectionViewModel DetailsSectionViewModel { get; private set; }

		private bool HasProfileValidStatus
		{
			get
			{
				// Only a Draft or RevisionRequired profile can be activated; any other status,
				// such as Submitted, disables activation.
				Status status = _kycProfileRepository.KycProfile.Status;
				return status == Status.Draft || status == Status.RevisionRequired;
			}
		}

		private bool AllSectionsCompleted
		{
			get
			{
				// The null-conditional checks keep this false until InitializeAsync has created
				// all three sections.
				if (DetailsSectionViewModel?.State != SectionState.Completed)
				{
					return false;
				}

				if (QuestionnaireSectionViewModel?.State != SectionState.Completed)
				{
					return false;
				}

				return FinalSectionViewModel?.State == SectionState.Completed;
			}
		}

		public IQuestionnaireSectionViewModel QuestionnaireSectionViewModel { get; private set; }

		public IFinalSectionViewModel FinalSectionViewModel { get; private set; }

		public string TitleText { get; private set; }

		public override string Title => MobileStrings.FluidOnboardingRibbon_ActivateAccount;

		public IMobileCommand ContinueOrActivateCommand { get; }
		public string ContinueOrActivateCommandText => _continueOrActivateCommandTextField.Value;
		public Color ContinueOrActivateCommandColor => _continueOrActivateCommandColorField.Value;
		/// <summary>
		/// SingleOrDefault returns null when no section is expanded, and both command checks then
		/// return false. It throws if more than one section reports IsExpanded at once.
		/// </summary>
		private IKycProfileSectionViewModel CurrentSection => _internalProfileSectionViewModels.SingleOrDefault(model => model.IsExpanded);

		public bool HasWarnings => _internalProfileSectionViewModels.Any(vm => vm.State == SectionState.Warning);

		public event Action WarningsChanged;

		public string WarningMessage
		{
			get
			{
				// Distinct drops repeated messages and Trim strips leftover separators. For
				// example, messages "A", "", "A" become "A" and "", which join to "A" plus a
				// newline and trim to "A".
				IEnumerable<string> messageParts = _internalProfileSectionViewModels.Select(vm => vm.WarningMessage).Distinct();
				return string.Join(Environment.NewLine, messageParts).Trim();
			}
		}

		private bool CanActivateAccount()
		{
			// Every condition must hold: the final section is expanded, its warning is hidden, all
			// three sections are completed, the profile status allows editing, and no activation
			// is in flight.
			return CurrentSection is IFinalSectionViewModel finalSectionViewModel &&
				   finalSectionViewModel.IsWarningMessageInvisible &&
				   AllSectionsCompleted &&
				   HasProfileValidStatus &&
				   !_isActivatingAccount;
		}

		private void ContinueOrActivate()
		{
			// With no section expanded, nothing happens.
			switch (CurrentSection)
			{
				case IEditableKycSectionViewModel currentSection:
					currentSection.ContinueToNextSection();
					break;
				// Calls ActivateAccount directly; CanContinueOrActivateCommand has already applied
				// CanActivateAccount for this case.
				case IFinalSectionViewModel _:
					ActivateAccount();
					break;
			}
		}

		private string GetContinueOrActivateCommandText()
		{
			// For example, with the final section expanded this returns the activate label; with
			// any other section or none it returns save and continue.
			return CurrentSection is IFinalSectionViewModel ? MobileStrings.FluidOnboardingRibbon_ActivateAccount : MobileStrings.ActivateAccountViewModel_SaveAndContinue;
		}

		private Color GetContinueOrActivateCommandColor()
		{
			return CurrentSection is IFinalSectionViewModel ? _brokerSpecificColorsConfiguration.PositiveAccent : _brokerSpecificColorsConfiguration.TextAccent;
		}

		/// <summary>
		/// Every trigger ends up here. Anything that changes expansion, section state, profile
		/// status or the in-flight flag must be followed by this call, or the button state and
		/// label go stale.
		/// </summary>
		private void UpdateCommandsState()
		{
			ActivateAccountCommand.RaiseCanExecuteChanged();
			ContinueOrActivateCommand.RaiseCanExecuteChanged();

			_continueOrActivateCommandColorField.Refresh();
			_continueOrActivateCommandTextField.Refresh();
		}

		private bool CanContinueOrActivateCommand()
		{
			switch (CurrentSection)
			{
				case IEditableKycSectionViewModel editableKycSectionViewModel:
					// An editable section may continue when Completed or Warning, so warnings do
					// not block moving on. AllSectionsCompleted still requires Completed before
					// activation.
					return editableKycSectionViewModel.State == SectionState.Completed || editableKycSectionViewModel.State == SectionState.Warning;
				case IFinalSectionViewModel finalSectionViewModel:
					return CanActivateAccount();
				default:
					return false;
			}
		}


		private void ActivateAccount()
		{
			_isActivatingAccount = true;
			// ActivateAccount on the repository is chained after Save, so the latest edits are
			// saved before activation is requested. The chain reports its outcome to
			// OnAccountActivationSuccess or OnAccountActivationFailed.
			_kycProfileRepository.Save()
				.ContinueWith(result => _kycProfileRepository.ActivateAccount(), result => result)
				.OnSuccess(OnAccountActivationSuccess)
				.OnFailure(OnAccountActivationFailed);

			// Runs right after the flag is set, so the activate buttons disable while the requests
			// are pending.
			UpdateCommandsState();
		}

		private void OnAccountActivationFailed(ServerResult result)
		{
			// Connection errors get a fixed lost-connection message; any other error shows its own
			// description.
			if (result.Error is ConnectionError)
			{
				_dialogService.ShowMessageBoxAsync(MobileStrings.ProfileManagement_ConnectionLost,
					MobileStrings.ProfileManagement_YourUpdatesMayNotBeSavedPleaseTryAgainLater, MobileStrings.OK,
					PublicCancellationToken.None);
			}
			else
			{
				_dialogService.ShowMessageBoxAsync(MobileStrings.Error, result.Error.Description, MobileStrings.OK,
					PublicCancellationToken.None);
			}

			// Clearing the flag lets the user try again once the buttons are refreshed.
			_isActivatingAccount = false;
			UpdateCommandsState();
			// The submitted event is tracked and raised on failure as well as on success.
			_analyticService.Track(new KycScreenSubmittedAnalyticEvent());
			_kycScreenSubmittedEventSource.Raise();
		}

		private void OnAccountActivationSuccess(ServerResult result)
		{
			_analyticService.Track(new KycScreenSubmittedAnalyticEvent());
			_kycScreenSubmittedEventSource.Raise();
		}

		protected override async Task InitializeAsync(ActivateAccountViewModelParameters parameters, IPublicCancellationToken cancellationToken)
		{
			// The returned instance is not kept; this call only makes sure the postponed save
			// service has been resolved from the child scope.
			_lifetimeScope.Resolve<IKycProfilePostponedSaveService>();
			_kycProfileSectionsManager = _lifetimeScope.Resolve<IKycProfileSectionsManager>();
			_lifetimeScope.CreateAndInitializeCloseScreenService(this);
			await base.InitializeAsync(parameters, cancellationToken);
			// The repository must be ready before the sections are created below.
			await _kycProfileRepository.ReadyAsync(cancellationToken);

			TitleText = await _explanationTextRepository.GetExplanationStringByCountryAsync(cancellationToken.SystemThreadingToken);

			// Sections are created, listed and registered in display order: details,
			// questionnaire, final. _internalProfileSectionViewModels keeps that order.
			DetailsSectionViewModel = ComponentContextExtensions.Create<IDetailsSectionViewModel>(_lifetimeScope);
			_internalProfileSectionViewModels.Add(DetailsSectionViewModel);
			_kycProfileSectionsManager.AddSection(DetailsSectionViewModel);
			AddChildrenForValidation(DetailsSectionViewModel);

			QuestionnaireSectionViewModel = ComponentContextExtensions.Create<IQuestionnaireSectionViewModel>(_lifetimeScope);
			_internalProfileSectionViewModels.Add(QuestionnaireSectionViewModel);
			_kycProfileSectionsManager.AddSection(QuestionnaireSectionViewModel);
			AddChildrenForValidation(QuestionnaireSectionViewModel);

			// The toast is shown before the final section is built, and the same flag is passed to
			// that section's creation.
			if (parameters.BackUserToDocumentUploading)
			{
				_toastService.ShowSingleToast(MobileStrings.CouldNotUploadPhoto);
			}

			FinalSectionViewModel = ComponentContextExtensions.Create<bool, IFinalSectionViewModel>(_lifetimeScope, parameters.BackUserToDocumentUploading);
			_internalProfileSectionViewModels.Add(FinalSectionViewModel);
			_kycProfileSectionsManager.AddSection(FinalSectionViewModel);
			AddChildrenForValidation(FinalSectionViewModel);

			// Only one section is expanded at start, chosen by SelectSectionToExpand.
			_kycProfileSectionsManager.Expand(SelectSectionToExpand());

			// Handlers are attached after the first Expand, so that expansion does not run
			// UpdateCommandsState through the event. The explicit call below covers it instead.
			_kycProfileSectionsManager.ExpandedSectionChanged += UpdateCommandsState;
			_kycProfileRepository.KycProfile.Updated += UpdateCommandsState;
			DetailsSectionViewModel.NotNull().StateChanged += OnSectionStateChanged;
			QuestionnaireSectionViewModel.NotNull().StateChanged += OnSectionStateChanged;
			FinalSectionViewModel.NotNull().StateChanged += OnSectionStateChanged;
			FinalSectionViewModel.NotNull().IsWarningMessageInvisibleChanged += UpdateCommandsState;

			// Refreshes all bindings after the sections and TitleText have been assigned.
			RaiseAllPropertiesChanged();
			UpdateCommandsState();

			_analyticService.Track(new KycScreenOpenedAnalyticEvent());
			_kycScreenOpenEventSource.Raise();
		}

		/// <summary>
		/// A state change in any section can change both the warnings and which commands are
		/// available.
		/// </summary>
		private void OnSectionStateChanged(IKycProfileSectionViewModel obj)
		{
			InvalidateWarnings();
			UpdateCommandsState();
		}

		private void InvalidateWarnings()
		{
			WarningsChanged.Raise();
			RaisePropertyChanged(nameof(WarningMessage));
			RaisePropertyChanged(nameof(HasWarnings));
		}

		/// <summary>
		/// The first section that is not Completed wins. For example, details Completed and
		/// questionnaire Warning expands the questionnaire; only when both are Completed is the
		/// final section expanded.
		/// </summary>
		private IKycProfileSectionViewModel SelectSectionToExpand()
		{
			if (DetailsSectionViewModel.State != SectionState.Completed)
			{
				return DetailsSectionViewModel;
			}

			if (QuestionnaireSectionViewModel.State != SectionState.Completed)
			{
				return QuestionnaireSectionViewModel;
			}

			return FinalSectionViewModel;
		}

		/// <summary>
		/// The behavior, commands and scope are disposed in every case. Handler removal and section
		/// disposal happen only after initialization, and each section is null-checked separately.
		/// </summary>
		public override void Dispose()
		{
			_showAccountRejectedConfirmationBehavior.Dispose();
			ActivateAccountCommand.Dispose();
			ContinueOrActivateCommand.Dispose();
			_lifetimeScope.Dispose();

			if (IsInitialized)
			{
				if (_kycProfileSectionsManager != null)
				{
					_kycProfileSectionsManager.ExpandedSectionChanged -= UpdateCommandsState;
				}

				_kycProfileRepository.KycProfile.Updated -= UpdateCommandsState;

				if (DetailsSectionViewModel != null)
				{
					DetailsSectionViewModel.StateChanged -= OnSectionStateChanged;
					DetailsSectionViewModel.Dispose();
				}

				if (QuestionnaireSectionViewModel != null)
				{
					QuestionnaireSectionViewModel.StateChanged -= OnSectionStateChanged;
					QuestionnaireSectionViewModel.Dispose();
				}

				if (FinalSectionViewModel != null)
				{
					FinalSectionViewModel.StateChanged -= OnSectionStateChanged;
					FinalSectionViewModel.IsWarningMessageInvisibleChanged -= UpdateCommandsState;
					FinalSectionViewModel.Dispose();
				}
			}

			base.Dispose();
		}
	}
}
