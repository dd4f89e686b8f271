/*
 * Builds the view models for the single-choice questions of a KYC profile form, one builder per
 * question. Each builder gets an adapter from the injected adapter factory, passing lambdas that
 * read a profile field, write it back and pick its validity flag. It pairs that adapter with an
 * option array from the list-values provider and a localized title, then constructs either a plain
 * list view model or a variant that also takes a command factory and a dialog service. Create maps
 * a questionnaire property to its builder and throws for values it does not map. CreateCountry is
 * a separate public entry point. The class keeps no state beyond its constructor-injected
 * collaborators, and each builder call constructs a new view model with `new`.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Kyc;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Validation;
using Common.ViewModels.Validation;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.ProfileManagement.EnumWrappers;

namespace Mobile.ViewModels.Kyc.Properties.Selectable.Factories
{
    /// <summary>
    /// The Export attribute registers this class under IListPropertiesFactory with
    /// InstanceKind.Single. Its fields are only the injected services, and nothing is stored per
    /// call. Because of that, one shared instance can build many view models without state from one
    /// leaking into another.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IListPropertiesFactory))]
    public class ListPropertiesFactory : IListPropertiesFactory
    {
        /// <summary>
        /// Source of every option array. Each builder calls a different getter on this provider at
        /// the moment the view model is built, so options are read per call and never cached in
        /// this class.
        /// </summary>
        private readonly IKycProfileListValuesProvider _kycProfileListValuesProvider;
        /// <summary>
        /// Used only by the US-tax-citizen builder, where it replaces the empty validator that
        /// every other question gets.
        /// </summary>
        private readonly IUsTaxCitizenValidator _usTaxCitizenValidator;
        private readonly IKycProfileValueAdapterFactory _valueAdapterFactory;
        /// <summary>
        /// This field and _dialogService are forwarded only to the with-info view model variant,
        /// which only the annual income question uses.
        /// </summary>
        private readonly IMobileRelayCommandFactory _commandFactory;
        private readonly IDialogService _dialogService;

        /// <summary>
        /// Dependencies are stored without null checks. A null collaborator shows up only when a
        /// builder that uses it runs. For example, a null dialog service would go unnoticed until
        /// the annual income view model is built.
        /// </summary>
        public ListPropertiesFactory(
            IKycProfileValueAdapterFactory valueAdapterFactory,
            IKycProfileListValuesProvider kycProfileListValuesProvider,
            IUsTaxCitizenValidator usTaxCitizenValidator,
            IMobileRelayCommandFactory commandFactory,
            IDialogService dialogService)
        {
            // Plain assignments only: the constructor calls nothing on the services, so their
            // construction order in the container does not matter here.
            _valueAdapterFactory = valueAdapterFactory;
            _kycProfileListValuesProvider = kycProfileListValuesProvider;
            _usTaxCitizenValidator = usTaxCitizenValidator;

            _commandFactory = commandFactory;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Public but not reachable through Create. It is the only builder that passes a numeric
        /// group id (2), the Secondary title style and isCommonPropertyDataProvider set to true.
        /// All questionnaire builders leave these at null, Primary and false.
        /// </summary>
        public IKycProfileListPropertyViewModel<Common.Domain.Repositories.Countries.ICountry> CreateCountry()
        {
            // TValue is inferred as the country type from the getter. The option array from
            // GetCountries must carry the same TValue, or the call to
            // CreateProfileListPropertyViewModel does not compile.
            var adapter = CreateAdapter(
                valueGetter: profile => profile.Country,
                valueSetter: (profile, value) => profile.Country = value,
                validityInformationValueGetter: information => information.CountryValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.Country,
                groupId: 2,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetCountries(),
                kycProfileValueAdapter: adapter,
                titleStyle: TitleStyle.Secondary,
                isCommonPropertyDataProvider: true);
        }

        /// <summary>
        /// Dispatches on the questionnaire property and returns the builder's generic view model
        /// through the non-generic interface. For example, LeverageQuestion reaches
        /// CreateLeverageQuestion, which reads and writes profile.LeverageQuestion and shows the
        /// options from GetLeverageQuestion. Each call builds a fresh view model, so calling it
        /// twice for the same property gives two separate instances.
        /// </summary>
        public IKycProfileListPropertyViewModel Create(KycQuestionnaireSectionProperty property)
        {
            switch (property)
            {
                // Case order has no effect on the result; each enum value has exactly one case,
                // and the 20 cases here cover the questions listed.
                case KycQuestionnaireSectionProperty.IsUsCitizenForTaxPurpose:
                    return CreateIsUsCitizenForTaxPurpose();
                case KycQuestionnaireSectionProperty.LevelOfEducation:
                    return CreateLevelOfEducation();
                case KycQuestionnaireSectionProperty.AnnualIncome:
                    return CreateAnnualIncome();
                case KycQuestionnaireSectionProperty.EmploymentArea:
                    return CreateEmploymentArea();
                case KycQuestionnaireSectionProperty.EmploymentStatus:
                    return CreateEmploymentStatus();
                case KycQuestionnaireSectionProperty.LeverageQuestion:
                    return CreateLeverageQuestion();
                case KycQuestionnaireSectionProperty.MarginQuestion:
                    return CreateMarginQuestion();
                case KycQuestionnaireSectionProperty.SourceOfIncome:
                    return CreateSourceOfIncome();
                case KycQuestionnaireSectionProperty.StopOutQuestion:
                    return CreateStopOutQuestion();
                case KycQuestionnaireSectionProperty.TotalEstimatedNetWorth:
                    return CreateTotalEstimateNetWorth();
                case KycQuestionnaireSectionProperty.MaritalStatusQuestion:
                    return CreateMaritalStatus();
                case KycQuestionnaireSectionProperty.AmountOfTradesQuestion:
                    return CreateAmountOfTradesQuestion();
                case KycQuestionnaireSectionProperty.PeriodOfExecutionQuestion:
                    return CreatePeriodOfExecutionQuestion();
                case KycQuestionnaireSectionProperty.RelevantEducationQuestion:
                    return CreateRelevantEducationQuestion();
                case KycQuestionnaireSectionProperty.MaximumVolumeQuestion:
                    return CreateMaximumVolumeQuestion();
                case KycQuestionnaireSectionProperty.ExpectedDepositQuestion:
                    return CreateExpectedDepositQuestion();
                case KycQuestionnaireSectionProperty.FinancialCommitmentsQuestion:
                    return CreateFinancialCommitmentsQuestion();
                case KycQuestionnaireSectionProperty.TradingPurposeQuestion:
                    return CreateTradingPurposeQuestion();
                case KycQuestionnaireSectionProperty.RiskLosingQuestion:
                    return CreateRiskLosingQuestion();
                case KycQuestionnaireSectionProperty.HoldInvestmentQuestion:
                    return CreateHoldInvestmentQuestion();
                // Any property value without a case lands here, including an enum member added
                // later or an integer cast to the enum. Adding a new question therefore needs both
                // a builder and a case above, or Create throws at runtime.
                default:
                    throw new ArgumentOutOfRangeException(nameof(property), property, null);
            }
        }

        /// <summary>
        /// Thin wrapper over the adapter factory that lets builders name the three lambdas and have
        /// TValue inferred from them. The getter reads the answer from the profile, the setter
        /// writes the chosen value back, and the third lambda selects the matching flag from the
        /// validity information. Pairing a field with the wrong flag still compiles, so each
        /// builder must keep the three aligned by hand.
        /// </summary>
        private IKycProfileValueAdapter<TValue> CreateAdapter<TValue>(
            Func<Common.Domain.CId.ProfileManagement.IKycProfile, TValue> valueGetter,
            Action<Common.Domain.CId.ProfileManagement.IKycProfile, TValue> valueSetter,
            Func<Common.Domain.CId.ProfileManagement.IKycProfileValidityInformation, bool> validityInformationValueGetter)
        {
            return _valueAdapterFactory.CreateAdapter(valueGetter, valueSetter, validityInformationValueGetter);
        }

        /// <summary>
        /// Builds the plain list view model. The option array is passed through as options
        /// unchanged. A null validator is replaced by EmptyValidator.Instance, so the view model
        /// always receives a validator object. Defaults are TitleStyle.Primary and
        /// isCommonPropertyDataProvider set to false, which most builders rely on by omitting them.
        /// </summary>
        private static KycProfileListPropertyViewModel<TValue> CreateProfileListPropertyViewModel<TValue>(
            string title,
            int? groupId,
            IKycProfileValueAdapter<TValue> kycProfileValueAdapter,
            IListOptionViewModelWithValue<TValue>[] listOptionViewModelWithValues,
            TitleStyle titleStyle = TitleStyle.Primary,
            bool isCommonPropertyDataProvider = false,
            IAbstractValidator validator = null)
        {
            return new KycProfileListPropertyViewModel<TValue>(
                title: title,
                groupId: groupId,
                kycProfileValueAdapter: kycProfileValueAdapter,
                options: listOptionViewModelWithValues,
                validator: validator ?? EmptyValidator.Instance,
                titleStyle: titleStyle,
                isCommonPropertyDataProvider: isCommonPropertyDataProvider);
        }

        /// <summary>
        /// Same as the plain builder, plus the command factory and dialog service. It is static, so
        /// those services must be passed in explicitly by the caller rather than read from the
        /// fields. It applies the same empty-validator fallback and the same defaults.
        /// </summary>
        private static KycProfileListPropertyWithInfoViewModel<TValue> CreateProfileListPropertyWithInfoViewModel<TValue>(
            string title,
            int? groupId,
            IKycProfileValueAdapter<TValue> kycProfileValueAdapter,
            IListOptionViewModelWithValue<TValue>[] listOptionViewModelWithValues,
            IMobileRelayCommandFactory commandFactory,
            IDialogService dialogService,
            TitleStyle titleStyle = TitleStyle.Primary,
            bool isCommonPropertyDataProvider = false,
            IAbstractValidator validator = null)
        {
            return new KycProfileListPropertyWithInfoViewModel<TValue>(
                title: title,
                groupId: groupId,
                kycProfileValueAdapter: kycProfileValueAdapter,
                options: listOptionViewModelWithValues,
                validator: validator ?? EmptyValidator.Instance,
                commandFactory: commandFactory,
                dialogService: dialogService,
                titleStyle: titleStyle,
                isCommonPropertyDataProvider: isCommonPropertyDataProvider);
        }

        /// <summary>
        /// Group id is passed as null, as in every questionnaire builder. Title style,
        /// data-provider flag and validator fall back to the defaults of
        /// CreateProfileListPropertyViewModel.
        /// </summary>
        private IKycProfileListPropertyViewModel<ILevelOfEducation> CreateLevelOfEducation()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.LevelOfEducation,
                valueSetter: (profile, value) => profile.LevelOfEducation = value,
                validityInformationValueGetter: information => information.LevelOfEducationValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.ProfileManagement_Level_of_Education,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetLevelsOfEducation(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// The only questionnaire builder that uses the with-info variant, and the only place the
        /// command factory and dialog service fields are used. Its return type is the with-info
        /// interface, which Create still returns through the base list interface.
        /// </summary>
        private IKycProfileListWithInfoPropertyViewModel<IAnnualIncome> CreateAnnualIncome()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.AnnualIncome,
                valueSetter: (profile, value) => profile.AnnualIncome = value,
                validityInformationValueGetter: information => information.AnnualIncomeValid);

            return CreateProfileListPropertyWithInfoViewModel(
                title: MobileStrings.AnnualIncome,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetAnnualIncomes(),
                kycProfileValueAdapter: adapter,
                commandFactory: _commandFactory,
                dialogService: _dialogService);
        }

        /// <summary>
        /// The value type is the nullable enum SourceOfIncome? rather than an enum-wrapper
        /// interface. The adapter and the option array from GetSourcesOfIncome must both use that
        /// same nullable type for inference to succeed.
        /// </summary>
        private IKycProfileListPropertyViewModel<SourceOfIncome?> CreateSourceOfIncome()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.SourceOfIncome,
                valueSetter: (profile, value) => profile.SourceOfIncome = value,
                validityInformationValueGetter: information => information.SourceOfIncomeValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.ProfileManagement_SourceOfIncome,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetSourcesOfIncome(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// The profile field is MaritalStatusQuestion, but its validity flag is MaritalStatusValid.
        /// Field and flag names do not always match, so the pairing has to be checked against the
        /// validity information type.
        /// </summary>
        private IKycProfileListPropertyViewModel<IMaritalStatusQuestion> CreateMaritalStatus()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.MaritalStatusQuestion,
                valueSetter: (profile, value) => profile.MaritalStatusQuestion = value,
                validityInformationValueGetter: information => information.MaritalStatusValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.WhatIsYourMaritalStatus,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetMaritalStatus(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Reads and writes AmountOfTradesQuestion and reports through AmountOfTradesValid. Its
        /// options come from GetAmountOfTrades.
        /// </summary>
        private IKycProfileListPropertyViewModel<IAmountOfTradesQuestion> CreateAmountOfTradesQuestion()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.AmountOfTradesQuestion,
                valueSetter: (profile, value) => profile.AmountOfTradesQuestion = value,
                validityInformationValueGetter: information => information.AmountOfTradesValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.HowManyTradesHaveYouExecutedInTheFollowingInstruments,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetAmountOfTrades(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Same pattern for the execution-period question: field PeriodOfExecutionQuestion, flag
        /// PeriodOfExecutionValid, options from GetPeriodOfExecution.
        /// </summary>
        private IKycProfileListPropertyViewModel<IPeriodOfExecutionQuestion> CreatePeriodOfExecutionQuestion()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.PeriodOfExecutionQuestion,
                valueSetter: (profile, value) => profile.PeriodOfExecutionQuestion = value,
                validityInformationValueGetter: information => information.PeriodOfExecutionValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.ProfileManagement_OverWhatPeriodDidYouExecuteTheseTrades,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetPeriodOfExecution(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Prior-education question: field RelevantEducationQuestion, flag RelevantEducationValid,
        /// options from GetRelevantEducation.
        /// </summary>
        private IKycProfileListPropertyViewModel<IRelevantEducationQuestion> CreateRelevantEducationQuestion()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.RelevantEducationQuestion,
                valueSetter: (profile, value) => profile.RelevantEducationQuestion = value,
                validityInformationValueGetter: information => information.RelevantEducationValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.ProfileManagement_DoYouHaveAnyPriorEducation,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetRelevantEducation(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Only the localized title and the option array from GetMaximumVolume distinguish this
        /// question. The adapter follows the usual field-to-Valid-flag pairing.
        /// </summary>
        private IKycProfileListPropertyViewModel<IMaximumVolumeQuestion> CreateMaximumVolumeQuestion()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.MaximumVolumeQuestion,
                valueSetter: (profile, value) => profile.MaximumVolumeQuestion = value,
                validityInformationValueGetter: information => information.MaximumVolumeValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.WhenYouMakeDepositOf1000AndTheInstrumentLeverageIs130WhatIsTheMaximumLeveragedAmountYouCanTradeWith,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetMaximumVolume(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Expected-deposit question. It keeps the default validator, so any rule for this answer
        /// comes only from the profile's validity flag.
        /// </summary>
        private IKycProfileListPropertyViewModel<IExpectedDepositQuestion> CreateExpectedDepositQuestion()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.ExpectedDepositQuestion,
                valueSetter: (profile, value) => profile.ExpectedDepositQuestion = value,
                validityInformationValueGetter: information => information.ExpectedDepositValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.WhatIsTheAmountThatYouExpectToDepositInTheNext12Months,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetExpectedDeposit(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Financial-commitments question: field FinancialCommitmentsQuestion, flag
        /// FinancialCommitmentsValid, options from GetFinancialCommitments.
        /// </summary>
        private IKycProfileListPropertyViewModel<IFinancialCommitmentsQuestion> CreateFinancialCommitmentsQuestion()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.FinancialCommitmentsQuestion,
                valueSetter: (profile, value) => profile.FinancialCommitmentsQuestion = value,
                validityInformationValueGetter: information => information.FinancialCommitmentsValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.WhatAreYourRegularFinancialCommitments,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetFinancialCommitments(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Trading-purpose question. It uses the plain view model with all defaults.
        /// </summary>
        private IKycProfileListPropertyViewModel<ITradingPurposeQuestion> CreateTradingPurposeQuestion()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.TradingPurposeQuestion,
                valueSetter: (profile, value) => profile.TradingPurposeQuestion = value,
                validityInformationValueGetter: information => information.TradingPurposeValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.WhatIsYourMainTradingPurpose,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetTradingPurpose(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Risk-losing question. The title key shares its name with the profile field, but the
        /// options come from GetRiskLosing.
        /// </summary>
        private IKycProfileListPropertyViewModel<IRiskLosingQuestion> CreateRiskLosingQuestion()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.RiskLosingQuestion,
                valueSetter: (profile, value) => profile.RiskLosingQuestion = value,
                validityInformationValueGetter: information => information.RiskLosingValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.RiskLosingQuestion,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetRiskLosing(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Holding-period question: field HoldInvestmentQuestion, flag HoldInvestmentValid, options
        /// from GetHoldInvestment.
        /// </summary>
        private IKycProfileListPropertyViewModel<IHoldInvestmentQuestion> CreateHoldInvestmentQuestion()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.HoldInvestmentQuestion,
                valueSetter: (profile, value) => profile.HoldInvestmentQuestion = value,
                validityInformationValueGetter: information => information.HoldInvestmentValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.HowLongOnAverageDoYouExpectToHold,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetHoldInvestment(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// The method name says Estimate, while the profile field, the flag and the provider getter
        /// all use TotalEstimatedNetWorth. Only Create refers to the method, so renaming it only
        /// touches that case.
        /// </summary>
        private IKycProfileListPropertyViewModel<ITotalEstimatedNetWorth> CreateTotalEstimateNetWorth()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.TotalEstimatedNetWorth,
                valueSetter: (profile, value) => profile.TotalEstimatedNetWorth = value,
                validityInformationValueGetter: information => information.TotalEstimatedNetWorthValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.WhatIsYourTotalEstimatedNetWorth,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetTotalEstimatedNetWorths(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Employment status question. Its flag is EmploymentStatusValid, and its options come from
        /// GetEmploymentStatuses.
        /// </summary>
        private IKycProfileListPropertyViewModel<IEmploymentStatus> CreateEmploymentStatus()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.EmploymentStatus,
                valueSetter: (profile, value) => profile.EmploymentStatus = value,
                validityInformationValueGetter: information => information.EmploymentStatusValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.ProfileManagement_Employment_status,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetEmploymentStatuses(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Employment area question, shown with the sector title. Options come from
        /// GetEmploymentAreas.
        /// </summary>
        private IKycProfileListPropertyViewModel<IEmploymentArea> CreateEmploymentArea()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.EmploymentArea,
                valueSetter: (profile, value) => profile.EmploymentArea = value,
                validityInformationValueGetter: information => information.EmploymentAreaValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.WhichSectorDoesYourCurrentOrFormerProfession,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetEmploymentAreas(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// The leverage, margin and stop-out builders follow one shape: each field pairs with its
        /// own QuestionValid flag and a provider getter of the same name. Copy this shape when
        /// adding a similar question.
        /// </summary>
        private IKycProfileListPropertyViewModel<ILeverageQuestion> CreateLeverageQuestion()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.LeverageQuestion,
                valueSetter: (profile, value) => profile.LeverageQuestion = value,
                validityInformationValueGetter: information => information.LeverageQuestionValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.Kyc_LeverageQuestionLabel,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetLeverageQuestion(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Margin question: field MarginQuestion, flag MarginQuestionValid, options from
        /// GetMarginQuestion.
        /// </summary>
        private IKycProfileListPropertyViewModel<IMarginQuestion> CreateMarginQuestion()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.MarginQuestion,
                valueSetter: (profile, value) => profile.MarginQuestion = value,
                validityInformationValueGetter: information => information.MarginQuestionValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.Kyc_MarginQuestionLabel,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetMarginQuestion(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Stop-out question: field StopOutQuestion, flag StopOutQuestionValid, options from
        /// GetStopOutQuestion.
        /// </summary>
        private IKycProfileListPropertyViewModel<IStopOutQuestion> CreateStopOutQuestion()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.StopOutQuestion,
                valueSetter: (profile, value) => profile.StopOutQuestion = value,
                validityInformationValueGetter: information => information.StopOutQuestionValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.Kyc_StopOutQuestionLabel,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetStopOutQuestion(),
                kycProfileValueAdapter: adapter);
        }

        /// <summary>
        /// Value type is bool?, so the options come from the yes/no nullable list and must carry
        /// bool? as well. This is the only builder that passes a validator. _usTaxCitizenValidator
        /// therefore replaces the EmptyValidator fallback that every other question receives.
        /// </summary>
        private IKycProfileListPropertyViewModel<bool?> CreateIsUsCitizenForTaxPurpose()
        {
            var adapter = CreateAdapter(
                valueGetter: profile => profile.IsUsCitizenForTaxPurpose,
                valueSetter: (profile, value) => profile.IsUsCitizenForTaxPurpose = value,
                validityInformationValueGetter: information => information.IsUsCitizenForTaxPurposeValid);

            return CreateProfileListPropertyViewModel(
                title: MobileStrings.Kyc_IsUsCitizen,
                groupId: null,
                listOptionViewModelWithValues: _kycProfileListValuesProvider.GetYesNoNullableList(),
                kycProfileValueAdapter: adapter,
                validator: _usTaxCitizenValidator);
        }
    }
}
