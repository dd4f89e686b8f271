/*
 * Drives the final KYC section, section 3. It builds property view models from the final-section
 * properties, registers one state provider per view model with the section state calculator, and
 * shows an appropriateness warning derived from a pass flag and a score. The warning texts and
 * visibility flags are calculated fields. They are refreshed when the section expands or
 * collapses, when either value source is invalidated, and when the user accepts the warning. Each
 * field is refreshed after the fields it reads. Declining closes the screen and can open the demo
 * account page. Dispose unsubscribes from every source that the constructor hooked.
 */
using System;
using System.Collections.Generic;
using Common.Domain.ProfileManagement;
using Common.ViewModels.Collections;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.Kyc;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable.Factories;
using Mobile.ViewModels.Kyc.Properties.State;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using Mobile.ViewModels.Kyc.Sections.State;
using Mobile.ViewModels.Login.Demo;
using Mobile.ViewModels.Main;
using Common.Domain.CId.ProfileManagement;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Exceptions;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
	[Export(InstanceKind.PerDependency, typeof(IFinalSectionViewModel))]
	public class FinalSectionViewModel : KycProfileSectionViewModelBase, IFinalSectionViewModel
	{
		/// <summary>
		/// The leverage value formatted into the passed-test warning template.
		/// </summary>
		public const int DefaultWarningLeverage = 25;
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FinalSectionViewModel));

		private readonly IKycProfileManagementAppropriatenessPassValueSource _appropriatenessPassValueSource;
		private readonly IKycProfileManagementAppropriatenessScoreValueSource _appropriatenessScoreValueSource;
		private readonly IFactory<DocumentType, IDocumentsStateProvider> _documentsStateProviderFactory;
		private readonly IViewModelCollection<IFinalSectionPropertyViewModel> _innerPropertyViewModelCollection;
		private readonly ICalculatedField<bool> _isCollapsedOrWarningInvisibleField;
		private readonly ICalculatedField<bool> _isCollapsedOrWarningVisibleField;
		private readonly ICalculatedField<bool> _isWarningMessageInvisibleField;
		private readonly ILifeTimeScopeCloseScreenService _lifeTimeScopeCloseScreenService;
		private readonly IOpenDemoAccountPageService _openDemoAccountPageService;
		private readonly IStateProvidersFactory _stateProvidersFactory;
		private readonly List<IPropertyStateProvider> _stateProviders = new List<IPropertyStateProvider>();
		private readonly ICalculatedField<string> _warningMessageContentTextField;
		private readonly ICalculatedField<string> _warningMessageDeclarationTextField;

		/// <summary>
		/// Set from the constructor and set to true by AcceptWarning. Nothing here sets it back to
		/// false, so once accepted the warning stays hidden for this instance.
		/// </summary>
		private bool _warningAccepted;

		public FinalSectionViewModel(bool warningAccepted, 
		                             IKycProfileSectionsManager kycProfileSectionsManager, 
		                             IFactory<IAggregatedSectionStateCalculator> stateCalculatorFactory,
		                             ILifeTimeScopeCloseScreenService lifeTimeScopeCloseScreenService,
		                             IOpenDemoAccountPageService openDemoAccountPageService,
		                             IStateProvidersFactory stateProvidersFactory,
		                             IKycProfileManagementAppropriatenessPassValueSource appropriatenessPassValueSource,
		                             IKycProfileManagementAppropriatenessScoreValueSource appropriatenessScoreValueSource,
		                             IKycPropertiesRepository kycPropertiesRepository,
							         IViewModelCollectionFactory viewModelCollectionFactory,
							         IUploadDocumentsPropertyViewModelsFactory viewModelsFactory,
		                             IFactory<DocumentType, IDocumentsStateProvider> documentsStateProviderFactory)
			: base(kycProfileSectionsManager, stateCalculatorFactory)
		{
			_lifeTimeScopeCloseScreenService = lifeTimeScopeCloseScreenService;
			_openDemoAccountPageService = openDemoAccountPageService;
			_stateProvidersFactory = stateProvidersFactory;
			_appropriatenessPassValueSource = appropriatenessPassValueSource;
			_appropriatenessScoreValueSource = appropriatenessScoreValueSource;
			_documentsStateProviderFactory = documentsStateProviderFactory;
			_warningAccepted = warningAccepted;

			// Each final-section property gets a view model from the upload-documents factory.
			// Properties is the UI-thread wrapper of the same collection that the view binds to.
			_innerPropertyViewModelCollection = viewModelCollectionFactory.Create(kycPropertiesRepository.FinalSectionProperties, viewModelsFactory.Create);
			Properties = _innerPropertyViewModelCollection.AsUIThreadCollection<object>();

			_warningMessageContentTextField = CalculatedFields.CreateCalculatedField(this, nameof(WarningMessageContentText), CalculateWarningMessageContentText);
			_warningMessageDeclarationTextField = CalculatedFields.CreateCalculatedField(this, nameof(WarningMessageDeclarationText), CalculateWarningMessageDeclarationText);
			// The warning is invisible once accepted or when no warning text applies. If the
			// section is expanded and unaccepted but no text applies, the pass and score values
			// are logged to show why no warning appears.
			_isWarningMessageInvisibleField = CalculatedFields.CreateCalculatedField(this,
			                                                                 nameof(IsWarningMessageInvisible),
			                                                                 () =>
			                                                                 {
				                                                                 var warningMessageContentTextNullOrEmpty = WarningMessageContentText.IsNullOrEmpty();
				                                                                 if (IsExpanded && !_warningAccepted && warningMessageContentTextNullOrEmpty)
				                                                                 {
					                                                                 _logger.Info($"Pass value: {((IKycProfileManagementAppropriatenessPassValueSource)_appropriatenessPassValueSource).Value.ToStringOrNullValue("<NULL>")}, Score value: {((IKycProfileManagementAppropriatenessScoreValueSource)_appropriatenessScoreValueSource).Value}");
				                                                                 }

				                                                                 return _warningAccepted || warningMessageContentTextNullOrEmpty;
			                                                                 },
			                                                                 () => IsWarningMessageInvisibleChanged.Raise());
			// These two flags read IsWarningMessageInvisible, so they must be refreshed after it.
			// A collapsed section makes both true.
			_isCollapsedOrWarningVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsCollapsedOrWarningVisible), () => !IsExpanded || !IsWarningMessageInvisible);
			_isCollapsedOrWarningInvisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsCollapsedOrWarningInvisible), () => !IsExpanded || IsWarningMessageInvisible);

			// Providers are built once now and rebuilt whenever the property collection changes.
			UpdateStateProvider();
			_innerPropertyViewModelCollection.Changed += UpdateStateProvider;

			_openDemoAccountPageService.IsReadyChanged += OnOpenDemoAccountPageServiceReadyChanged;
			
			((IKycProfileManagementAppropriatenessPassValueSource)_appropriatenessPassValueSource).Invalidated += OnAppropriatenessPassValueInvalidated;
			((IKycProfileManagementAppropriatenessScoreValueSource)_appropriatenessScoreValueSource).Invalidated += OnAppropriatenessScoreValueInvalidated;

			AcceptWarningCommand = new MobileRelayCommand(AcceptWarning);
			// Declining is enabled only while the demo account service reports ready.
			// IsReadyChanged re-queries this through RaiseCanExecuteChanged.
			DeclineWarningCommand = new MobileRelayCommand(DeclineWarning, CanDeclineWarning);
		}

		public override int Number { get { return 3; } }
		public override string Title { get { return MobileStrings.Finish; } }

		public UIThreadCollection<object> Properties { get; }

		public string WarningMessageContentText { get { return _warningMessageContentTextField.Value; } }

		public string WarningMessageDeclarationText { get { return _warningMessageDeclarationTextField.Value; } }

		public bool IsWarningMessageInvisible { get { return _isWarningMessageInvisibleField.Value; } }

		public event Action IsWarningMessageInvisibleChanged;

		public bool IsCollapsedOrWarningVisible { get { return _isCollapsedOrWarningVisibleField.Value; } }

		public bool IsCollapsedOrWarningInvisible { get { return _isCollapsedOrWarningInvisibleField.Value; } }

		public IMobileCommand DeclineWarningCommand { get; }

		public IMobileCommand AcceptWarningCommand { get; }

		/// <summary>
		/// Returns null while collapsed, which makes the warning invisible. Examples: pass false
		/// with score 20 gives the failed warning; pass true with score 45 gives the passed
		/// template filled with 25; pass true with score 70 gives null.
		/// </summary>
		private string CalculateWarningMessageContentText()
		{
			if (!IsExpanded)
				return null;

			if (IsTestFailedAndScoreBetweenZeroAnd30())
				return MobileStrings.ProfileManagement_AppropriatenessTestFailedWarning;
			
			if (IsTestPassedAndScoreBetween31And60())
				return string.Format(MobileStrings.ProfileManagement_AppropriatenessTestPassedWarningTemplate, DefaultWarningLeverage);

			return null;
		}

		/// <summary>
		/// Unlike the content text, the declaration does not depend on IsExpanded. Visibility is
		/// governed by the content text alone.
		/// </summary>
		private string CalculateWarningMessageDeclarationText()
		{
			if (IsTestFailedAndScoreBetweenZeroAnd30())
				return MobileStrings.ProfileManagement_AppropriatenessTestFailedDeclaration;

			if (IsTestPassedAndScoreBetween31And60())
				return MobileStrings.ProfileManagement_AppropriatenessTestPassedDeclaration;

			return null;
		}

		/// <summary>
		/// Any pass value other than true counts as failed here. The score bounds 0 and 30 are
		/// inclusive.
		/// </summary>
		private bool IsTestFailedAndScoreBetweenZeroAnd30()
		{
			var pass = _appropriatenessPassValueSource.Value;
			var score = _appropriatenessScoreValueSource.Value;

			return pass != true && (score >= 0 && score <= 30);
		}

		/// <summary>
		/// Bounds are inclusive, so a passed test with score 30 or 61 matches neither condition and
		/// yields no warning.
		/// </summary>
		private bool IsTestPassedAndScoreBetween31And60()
		{
			var pass = _appropriatenessPassValueSource.Value;
			var score = _appropriatenessScoreValueSource.Value;

			return pass == true && (score >= 31 && score <= 60);
		}

		private void OnAppropriatenessPassValueInvalidated()
		{
			RefreshWarningMessages();
		}

		private void OnAppropriatenessScoreValueInvalidated()
		{
			RefreshWarningMessages();
		}

		/// <summary>
		/// Content text is refreshed before the invisibility flag that reads it, and that flag
		/// before the two combined flags that read it.
		/// </summary>
		private void RefreshWarningMessages()
		{
			_warningMessageContentTextField.Refresh();
			_warningMessageDeclarationTextField.Refresh();
			_isWarningMessageInvisibleField.Refresh();
			_isCollapsedOrWarningVisibleField.Refresh();
			_isCollapsedOrWarningInvisibleField.Refresh();
		}

		private void OnOpenDemoAccountPageServiceReadyChanged()
		{
			DeclineWarningCommand.RaiseCanExecuteChanged();
		}

		private bool CanDeclineWarning()
		{
			return _openDemoAccountPageService.IsReady;
		}

		/// <summary>
		/// Rebuilds from scratch. It clears the calculator, disposes the old providers, then
		/// creates one provider per view model in collection order.
		/// </summary>
		private void UpdateStateProvider()
		{
			SectionStateCalculator.Reset();
			_stateProviders.DisposeAll();
			_stateProviders.Clear();

			_innerPropertyViewModelCollection.ForEach(model =>
			                                          {
				                                          IPropertyStateProvider stateProvider;

				                                          var agreementPropertyViewModel = model as IKycProfileAgreementPropertyViewModel;
				                                          // Agreement properties get an agreement state
				                                          // provider. Every other view model is treated as a
				                                          // document upload view model and gets a documents
				                                          // provider for its type.
				                                          if (agreementPropertyViewModel != null)
				                                          {
					                                          stateProvider = _stateProvidersFactory.CreateForAgreementProperty(agreementPropertyViewModel, true);
				                                          }
				                                          else
				                                          {
					                                          var documentUploadViewModel = model as IKycProfileDocumentUploadViewModel;
					                                          // Stays Id if Model matches none of the three
					                                          // document cases.
					                                          var documentType = DocumentType.Id;

					                                          switch (documentUploadViewModel.NotNull().Model)
					                                          {
						                                          case KycFinalSectionProperty.IdDocument:
							                                          documentType = DocumentType.Id;
							                                          break;

						                                          case KycFinalSectionProperty.AddressDocument:
							                                          documentType = DocumentType.Address;
							                                          break;

						                                          case KycFinalSectionProperty.AdditionalDocument:
							                                          documentType = DocumentType.Other;
							                                          break;
					                                          }

					                                          stateProvider = _documentsStateProviderFactory.Create(documentType);
				                                          }

				                                          // Kept in the local list for later disposal and also
				                                          // registered with the calculator, which subscribes
				                                          // to its events.
				                                          _stateProviders.Add(stateProvider);
				                                          SectionStateCalculator.AddStateProvider(stateProvider);
			                                          });
		}

		/// <summary>
		/// The screen is closed first. The demo account page opens only when demo account creation
		/// is allowed.
		/// </summary>
		private void DeclineWarning()
		{
			_lifeTimeScopeCloseScreenService.Close();
			if (_openDemoAccountPageService.IsDemoAccountCreationAllowed)
			{
				_openDemoAccountPageService.ShowOpenDemoAccountPage();
			}
		}

		/// <summary>
		/// Accepting changes only visibility, so the text fields are left as they are.
		/// </summary>
		private void AcceptWarning()
		{
			_warningAccepted = true;

			_isWarningMessageInvisibleField.Refresh();
			_isCollapsedOrWarningVisibleField.Refresh();
			_isCollapsedOrWarningInvisibleField.Refresh();
		}

		/// <summary>
		/// Content text and visibility depend on IsExpanded, so every expansion change refreshes
		/// all warning fields.
		/// </summary>
		protected override void OnExpandedSectionChanged()
		{
			base.OnExpandedSectionChanged();

			RefreshWarningMessages();
		}

		/// <summary>
		/// Event handlers are detached before the commands, the collection and the providers are
		/// disposed. Resetting the calculator drops its references to the disposed providers.
		/// </summary>
		public override void Dispose()
		{
			_innerPropertyViewModelCollection.Changed -= UpdateStateProvider;

			_openDemoAccountPageService.IsReadyChanged -= OnOpenDemoAccountPageServiceReadyChanged;
			
			((IKycProfileManagementAppropriatenessPassValueSource)_appropriatenessPassValueSource).Invalidated -= OnAppropriatenessPassValueInvalidated;
			((IKycProfileManagementAppropriatenessScoreValueSource)_appropriatenessScoreValueSource).Invalidated -= OnAppropriatenessScoreValueInvalidated;

			DeclineWarningCommand.Dispose();
			AcceptWarningCommand.Dispose();
			Properties.Dispose();

			_stateProviders.DisposeAll();
			SectionStateCalculator.Reset();

			base.Dispose();
		}
	}

	/// <summary>
	/// Matches profile documents whose Type equals the DocumentType fixed at construction.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IKycProfileDocumentByTypeFilter))]
	public class KycProfileDocumentByTypeFilter : IKycProfileDocumentByTypeFilter
	{
		private readonly DocumentType _documentType;

		public KycProfileDocumentByTypeFilter(DocumentType documentType)
		{
			_documentType = documentType;
		}

		public bool MatchesTheFilter(IKycProfileDocumentInfo item)
		{
			return item.Type == _documentType;
		}

		public event Action Changed;
	}
}
