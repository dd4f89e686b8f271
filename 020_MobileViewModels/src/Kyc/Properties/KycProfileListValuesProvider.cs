/*
 * Builds the option lists for the know-your-customer profile screens, where each list pairs a
 * display label with the value stored when that row is picked. GetCountries builds its list from
 * the country repository through the factory directly; every other method chains Add calls on a
 * ListOptionsArrayBuilder that shares the same factory. Every list begins with a PleaseSelect row
 * whose value is an empty or NotSpecified marker, and it is the only row given true as the third
 * argument. Each call builds new view models, so no caller shares option objects with another.
 */
using System;
using System.Linq;
using EnumExtensions = Common.Domain.ProfileManagement.EnumExtensions;
using Common.Domain.ProfileManagement.EnumWrappers;
using Common.Domain.Repositories.Countries;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Kyc.Properties
{
    /// <summary>
    /// Registers the class with the container under IKycProfileListValuesProvider with the Single
    /// instance kind. The class holds only its two readonly constructor dependencies and keeps
    /// nothing between calls, so one instance can serve every screen.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IKycProfileListValuesProvider))]
    public class KycProfileListValuesProvider : IKycProfileListValuesProvider
    {
        /// <summary>
        /// Supplies the country entries for GetCountries. Items is read again on each call, so the
        /// list follows whatever the repository holds at that moment.
        /// </summary>
        private readonly IFundsManagementCountryRepository _countryRepository;
        /// <summary>
        /// Creates every row view model, either directly in GetCountries or through each
        /// ListOptionsArrayBuilder, which receives this same factory.
        /// </summary>
        private readonly IListOptionViewModelsFactory _listOptionViewModelsFactory;
        
        /// <summary>
        /// Both dependencies come from the container and are stored unchanged. The constructor does
        /// no work, so it is cheap to create, but any null dependency only surfaces when a Get
        /// method first runs.
        /// </summary>
        public KycProfileListValuesProvider(
            IFundsManagementCountryRepository countryRepository,
            IListOptionViewModelsFactory listOptionViewModelsFactory)
        {
            _countryRepository = countryRepository;
            _listOptionViewModelsFactory = listOptionViewModelsFactory;
        }

        /// <summary>
        /// Returns the placeholder row followed by one row per repository country, in the
        /// repository's own order. An empty repository gives a one-element array that holds only
        /// the placeholder.
        /// </summary>
        public IListOptionViewModelWithValue<ICountry>[] GetCountries()
        {
            // Labels are country names upper-cased with the current culture, because the
            // parameterless ToUpper is used, while the row value stays the original ICountry
            // object. Select is lazy, so no view model is created until ToArray runs below.
            var listOptions = _countryRepository.Items.Select(country => 
                _listOptionViewModelsFactory.Create(country.Name.ToUpper(), country, false));

            // Puts the placeholder first by concatenating a one-element array ahead of the
            // projected countries. Its value is default(ICountry), which is null because ICountry
            // is an interface. It is also the only row created with true, while every country row
            // passes false.
            return new[]
                {
                    _listOptionViewModelsFactory.Create(MobileStrings.PleaseSelect, default(ICountry), true)
                }
                .Concat(listOptions)
                .ToArray();
        }

        /// <summary>
        /// Education levels, shown in the order the Add calls are written. The placeholder uses the
        /// wrapper's NotSpecified member, not a default value, so an unanswered question gives a
        /// real object rather than null.
        /// </summary>
        public IListOptionViewModelWithValue<ILevelOfEducation>[] GetLevelsOfEducation()
        {
            return new ListOptionsArrayBuilder<ILevelOfEducation>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, Common.Domain.ProfileManagement.EnumWrappers.LevelOfEducation.NotSpecified, true)
                .Add(MobileStrings.ProfileManagement_SecondaryHighSchool, Common.Domain.ProfileManagement.EnumWrappers.LevelOfEducation.SecondaryHighSchool)
                .Add(MobileStrings.ProfileManagement_BachelorDegreeOrEquivalent, Common.Domain.ProfileManagement.EnumWrappers.LevelOfEducation.BachelorDegree)
                .Add(MobileStrings.ProfileManagement_MasterDegreeOrEquivalent, Common.Domain.ProfileManagement.EnumWrappers.LevelOfEducation.MasterDegree)
                .Add(MobileStrings.ProfileManagement_Doctorate, Common.Domain.ProfileManagement.EnumWrappers.LevelOfEducation.Doctorate)
                .ToArray();
        }

        /// <summary>
        /// Annual income ranges Range1 to Range5. Each label comes from ToLocalizedString on the
        /// raw enum, and each value wraps that same enum member in the AnnualIncome wrapper.
        /// Unqualified AnnualIncome resolves to the imported EnumWrappers type, so the raw enum has
        /// to be named in full. Shortening that name would bind it to the wrapper and fail to
        /// compile. The placeholder value is null, because it is default of the interface.
        /// </summary>
        public IListOptionViewModelWithValue<IAnnualIncome>[] GetAnnualIncomes()
        {
            return new ListOptionsArrayBuilder<IAnnualIncome>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(IAnnualIncome), true)
                .Add(EnumExtensions.AnnualIncomeExtensions.ToLocalizedString(Common.Domain.ProfileManagement.Enums.AnnualIncome.Range1), 
                    new AnnualIncome(Common.Domain.ProfileManagement.Enums.AnnualIncome.Range1))
                .Add(EnumExtensions.AnnualIncomeExtensions.ToLocalizedString(Common.Domain.ProfileManagement.Enums.AnnualIncome.Range2), 
                    new AnnualIncome(Common.Domain.ProfileManagement.Enums.AnnualIncome.Range2))
                .Add(EnumExtensions.AnnualIncomeExtensions.ToLocalizedString(Common.Domain.ProfileManagement.Enums.AnnualIncome.Range3), 
                    new AnnualIncome(Common.Domain.ProfileManagement.Enums.AnnualIncome.Range3))
                .Add(EnumExtensions.AnnualIncomeExtensions.ToLocalizedString(Common.Domain.ProfileManagement.Enums.AnnualIncome.Range4), 
                    new AnnualIncome(Common.Domain.ProfileManagement.Enums.AnnualIncome.Range4))
                .Add(EnumExtensions.AnnualIncomeExtensions.ToLocalizedString(Common.Domain.ProfileManagement.Enums.AnnualIncome.Range5), 
                    new AnnualIncome(Common.Domain.ProfileManagement.Enums.AnnualIncome.Range5))
                .ToArray();
        }

        /// <summary>
        /// Unlike the other lists, the values here are the raw nullable enum with no wrapper. The
        /// placeholder is null, and each enum member converts implicitly to the nullable type.
        /// Other appears last, after the four named sources.
        /// </summary>
        public IListOptionViewModelWithValue<Common.Domain.ProfileManagement.Enums.SourceOfIncome?>[] GetSourcesOfIncome()
        {
            return new ListOptionsArrayBuilder<Common.Domain.ProfileManagement.Enums.SourceOfIncome?>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, null, true)
                .Add(MobileStrings.ProfileManagement_SavingsInvestments, Common.Domain.ProfileManagement.Enums.SourceOfIncome.SavingsInvestments)
                .Add(MobileStrings.ProfileManagement_Employment, Common.Domain.ProfileManagement.Enums.SourceOfIncome.Employment)
                .Add(MobileStrings.ProfileManagement_BenefitsBorrowing, Common.Domain.ProfileManagement.Enums.SourceOfIncome.BenefitsBorrowing)
                .Add(MobileStrings.ProfileManagement_Inheritance, Common.Domain.ProfileManagement.Enums.SourceOfIncome.Inheritance)
                .Add(MobileStrings.Other, Common.Domain.ProfileManagement.Enums.SourceOfIncome.Other)
                .ToArray();
        }

        /// <summary>
        /// Net worth ranges, labelled by ToText and wrapped in TotalEstimatedNetWorth. The
        /// placeholder is default of the concrete TotalEstimatedNetWorth type, not of the
        /// interface. Whether that is null or a zero-initialised value depends on how that type is
        /// declared.
        /// </summary>
        public IListOptionViewModelWithValue<ITotalEstimatedNetWorth>[] GetTotalEstimatedNetWorths()
        {
            return new ListOptionsArrayBuilder<ITotalEstimatedNetWorth>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(TotalEstimatedNetWorth), true)
                .Add(EnumExtensions.TotalEstimatedNetWorthExtensions.ToText(Common.Domain.ProfileManagement.Enums.TotalEstimatedNetWorth.Range1), new TotalEstimatedNetWorth(Common.Domain.ProfileManagement.Enums.TotalEstimatedNetWorth.Range1))
                .Add(EnumExtensions.TotalEstimatedNetWorthExtensions.ToText(Common.Domain.ProfileManagement.Enums.TotalEstimatedNetWorth.Range2), new TotalEstimatedNetWorth(Common.Domain.ProfileManagement.Enums.TotalEstimatedNetWorth.Range2))
                .Add(EnumExtensions.TotalEstimatedNetWorthExtensions.ToText(Common.Domain.ProfileManagement.Enums.TotalEstimatedNetWorth.Range3), new TotalEstimatedNetWorth(Common.Domain.ProfileManagement.Enums.TotalEstimatedNetWorth.Range3))
                .Add(EnumExtensions.TotalEstimatedNetWorthExtensions.ToText(Common.Domain.ProfileManagement.Enums.TotalEstimatedNetWorth.Range4), new TotalEstimatedNetWorth(Common.Domain.ProfileManagement.Enums.TotalEstimatedNetWorth.Range4))
                .ToArray();
        }

        /// <summary>
        /// Label and value come from two parallel sources: the text from ToText on the raw
        /// MaritalStatus enum, and the value from a static member of MaritalStatusQuestion. Adding
        /// a status therefore means updating both the enum and the question type, in matching
        /// pairs.
        /// </summary>
        public IListOptionViewModelWithValue<IMaritalStatusQuestion>[] GetMaritalStatus()
        {
            return new ListOptionsArrayBuilder<IMaritalStatusQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(MaritalStatusQuestion), true)
                .Add(EnumExtensions.MaritalStatusExtensions.ToText(Common.Domain.ProfileManagement.Enums.MaritalStatus.Married), MaritalStatusQuestion.Married)
                .Add(EnumExtensions.MaritalStatusExtensions.ToText(Common.Domain.ProfileManagement.Enums.MaritalStatus.MarriedWithKids), MaritalStatusQuestion.MarriedWithKids)
                .Add(EnumExtensions.MaritalStatusExtensions.ToText(Common.Domain.ProfileManagement.Enums.MaritalStatus.SingleParent), MaritalStatusQuestion.SingleParent)
                .Add(EnumExtensions.MaritalStatusExtensions.ToText(Common.Domain.ProfileManagement.Enums.MaritalStatus.Single), MaritalStatusQuestion.Single)
                .ToArray();
        }

        /// <summary>
        /// Rows appear exactly as added: Never, then more than 40, then 20 to 30, then up to 20.
        /// Any caller that picks rows by index depends on this order, so reordering the Add calls
        /// changes which answer an index maps to.
        /// </summary>
        public IListOptionViewModelWithValue<IAmountOfTradesQuestion>[] GetAmountOfTrades()
        {
            return new ListOptionsArrayBuilder<IAmountOfTradesQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(AmountOfTradesQuestion), true)
                .Add(EnumExtensions.AmountOfTradesExtensions.ToText(Common.Domain.ProfileManagement.Enums.AmountOfTrades.Never), AmountOfTradesQuestion.Never)
                .Add(EnumExtensions.AmountOfTradesExtensions.ToText(Common.Domain.ProfileManagement.Enums.AmountOfTrades.MoreThan40Times), AmountOfTradesQuestion.MoreThan40Times)
                .Add(EnumExtensions.AmountOfTradesExtensions.ToText(Common.Domain.ProfileManagement.Enums.AmountOfTrades.From20To30Times), AmountOfTradesQuestion.From20To30Times)
                .Add(EnumExtensions.AmountOfTradesExtensions.ToText(Common.Domain.ProfileManagement.Enums.AmountOfTrades.UpTo20Times), AmountOfTradesQuestion.UpTo20Times)
                .ToArray();
        }
        
        /// <summary>
        /// Same pattern as the other question lists. The raw PeriodOfExecution enum supplies the
        /// label through ToText, and the matching static member of PeriodOfExecutionQuestion
        /// supplies the stored value. The placeholder is default of the concrete question type.
        /// </summary>
        public IListOptionViewModelWithValue<IPeriodOfExecutionQuestion>[] GetPeriodOfExecution()
        {
            return new ListOptionsArrayBuilder<IPeriodOfExecutionQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(PeriodOfExecutionQuestion), true)
                .Add(EnumExtensions.PeriodOfExecutionExtensions.ToText(Common.Domain.ProfileManagement.Enums.PeriodOfExecution.InTheLastYear), PeriodOfExecutionQuestion.InTheLastYear)
                .Add(EnumExtensions.PeriodOfExecutionExtensions.ToText(Common.Domain.ProfileManagement.Enums.PeriodOfExecution.InTheLast2Or3Years), PeriodOfExecutionQuestion.InTheLast2Or3Years)
                .Add(EnumExtensions.PeriodOfExecutionExtensions.ToText(Common.Domain.ProfileManagement.Enums.PeriodOfExecution.MoreThan3YearsAgo), PeriodOfExecutionQuestion.MoreThan3YearsAgo)
                .Add(EnumExtensions.PeriodOfExecutionExtensions.ToText(Common.Domain.ProfileManagement.Enums.PeriodOfExecution.Never), PeriodOfExecutionQuestion.Never)
                .ToArray();
        }

        /// <summary>
        /// Three yes variants followed by No. Each label is produced from the raw RelevantEducation
        /// member with the same name as the stored question member, so the two must stay in step
        /// when members are added or renamed.
        /// </summary>
        public IListOptionViewModelWithValue<IRelevantEducationQuestion>[] GetRelevantEducation()
        {
            return new ListOptionsArrayBuilder<IRelevantEducationQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(RelevantEducationQuestion), true)
                .Add(EnumExtensions.RelevantEducationExtensions.ToText(Common.Domain.ProfileManagement.Enums.RelevantEducation.YesFromRelevantRole), RelevantEducationQuestion.YesFromRelevantRole)
                .Add(EnumExtensions.RelevantEducationExtensions.ToText(Common.Domain.ProfileManagement.Enums.RelevantEducation.YesIHaveRelevantProfessionalQualification), RelevantEducationQuestion.YesIHaveRelevantProfessionalQualification)
                .Add(EnumExtensions.RelevantEducationExtensions.ToText(Common.Domain.ProfileManagement.Enums.RelevantEducation.YesAsPerBothOptionsAbove), RelevantEducationQuestion.YesAsPerBothOptionsAbove)
                .Add(EnumExtensions.RelevantEducationExtensions.ToText(Common.Domain.ProfileManagement.Enums.RelevantEducation.No), RelevantEducationQuestion.No)
                .ToArray();
        }

        /// <summary>
        /// Three volume options plus the placeholder. Unlike the margin question, these labels come
        /// from ToText rather than from a formatted template.
        /// </summary>
        public IListOptionViewModelWithValue<IMaximumVolumeQuestion>[] GetMaximumVolume()
        {
            return new ListOptionsArrayBuilder<IMaximumVolumeQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(MaximumVolumeQuestion), true)
                .Add(EnumExtensions.MaximumVolumeExtensions.ToText(Common.Domain.ProfileManagement.Enums.MaximumVolume.Euro10K), MaximumVolumeQuestion.Euro10K)
                .Add(EnumExtensions.MaximumVolumeExtensions.ToText(Common.Domain.ProfileManagement.Enums.MaximumVolume.Euro13K), MaximumVolumeQuestion.Euro13K)
                .Add(EnumExtensions.MaximumVolumeExtensions.ToText(Common.Domain.ProfileManagement.Enums.MaximumVolume.Euro30K), MaximumVolumeQuestion.Euro30K)
                .ToArray();
        }

        /// <summary>
        /// The enum and question members use different names for the same band, for example
        /// Less10000Euro in the enum against Less10000 on the question type. Each row pairs them by
        /// hand, so a new band has to be matched up explicitly.
        /// </summary>
        public IListOptionViewModelWithValue<IExpectedDepositQuestion>[] GetExpectedDeposit()
        {
            return new ListOptionsArrayBuilder<IExpectedDepositQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(ExpectedDepositQuestion), true)
                .Add(EnumExtensions.ExpectedDepositExtensions.ToText(Common.Domain.ProfileManagement.Enums.ExpectedDeposit.Less10000Euro), ExpectedDepositQuestion.Less10000)
                .Add(EnumExtensions.ExpectedDepositExtensions.ToText(Common.Domain.ProfileManagement.Enums.ExpectedDeposit.Between10001To50000Euro), ExpectedDepositQuestion.Between10001And50000)
                .Add(EnumExtensions.ExpectedDepositExtensions.ToText(Common.Domain.ProfileManagement.Enums.ExpectedDeposit.Between50001To100000Euro), ExpectedDepositQuestion.Between50001And100000)
                .Add(EnumExtensions.ExpectedDepositExtensions.ToText(Common.Domain.ProfileManagement.Enums.ExpectedDeposit.MoreThan100001Euro), ExpectedDepositQuestion.More100001)
                .ToArray();
        }

        /// <summary>
        /// Five commitment types, where Other comes before Rent because the rows follow the written
        /// Add order and are not sorted by label.
        /// </summary>
        public IListOptionViewModelWithValue<IFinancialCommitmentsQuestion>[] GetFinancialCommitments()
        {
            return new ListOptionsArrayBuilder<IFinancialCommitmentsQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(FinancialCommitmentsQuestion), true)
                .Add(EnumExtensions.FinancialCommitmentsExtensions.ToText(Common.Domain.ProfileManagement.Enums.FinancialCommitments.Loan), FinancialCommitmentsQuestion.Loan)
                .Add(EnumExtensions.FinancialCommitmentsExtensions.ToText(Common.Domain.ProfileManagement.Enums.FinancialCommitments.MortgagePayments), FinancialCommitmentsQuestion.MortgagePayments)
                .Add(EnumExtensions.FinancialCommitmentsExtensions.ToText(Common.Domain.ProfileManagement.Enums.FinancialCommitments.NoRegularFinancialCommitments), FinancialCommitmentsQuestion.NoRegularFinancialCommitments)
                .Add(EnumExtensions.FinancialCommitmentsExtensions.ToText(Common.Domain.ProfileManagement.Enums.FinancialCommitments.Other), FinancialCommitmentsQuestion.Other)
                .Add(EnumExtensions.FinancialCommitmentsExtensions.ToText(Common.Domain.ProfileManagement.Enums.FinancialCommitments.Rent), FinancialCommitmentsQuestion.Rent)
                .ToArray();
        }

        /// <summary>
        /// Seven trading purposes, each with a label from the raw TradingPurpose enum and a value
        /// from the static member of TradingPurposeQuestion with the same name.
        /// </summary>
        public IListOptionViewModelWithValue<ITradingPurposeQuestion>[] GetTradingPurpose()
        {
            return new ListOptionsArrayBuilder<ITradingPurposeQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(TradingPurposeQuestion), true)
                .Add(EnumExtensions.TradingPurposeExtensions.ToText(Common.Domain.ProfileManagement.Enums.TradingPurpose.CapitalPreservation), TradingPurposeQuestion.CapitalPreservation)
                .Add(EnumExtensions.TradingPurposeExtensions.ToText(Common.Domain.ProfileManagement.Enums.TradingPurpose.BuyAndHoldInvestment), TradingPurposeQuestion.BuyAndHoldInvestment)
                .Add(EnumExtensions.TradingPurposeExtensions.ToText(Common.Domain.ProfileManagement.Enums.TradingPurpose.HedgingOfExposure), TradingPurposeQuestion.HedgingOfExposure)
                .Add(EnumExtensions.TradingPurposeExtensions.ToText(Common.Domain.ProfileManagement.Enums.TradingPurpose.IntradayTrading), TradingPurposeQuestion.IntradayTrading)
                .Add(EnumExtensions.TradingPurposeExtensions.ToText(Common.Domain.ProfileManagement.Enums.TradingPurpose.InvestmentPortfolioDiversification), TradingPurposeQuestion.InvestmentPortfolioDiversification)
                .Add(EnumExtensions.TradingPurposeExtensions.ToText(Common.Domain.ProfileManagement.Enums.TradingPurpose.ShortTermInvestments), TradingPurposeQuestion.ShortTermInvestments)
                .Add(EnumExtensions.TradingPurposeExtensions.ToText(Common.Domain.ProfileManagement.Enums.TradingPurpose.Speculation), TradingPurposeQuestion.Speculation)
                .ToArray();
        }

        /// <summary>
        /// Answers are listed as most, all, none, some, in that exact sequence. Screens show that
        /// order, and any index-based selection relies on it.
        /// </summary>
        public IListOptionViewModelWithValue<IRiskLosingQuestion>[] GetRiskLosing()
        {
            return new ListOptionsArrayBuilder<IRiskLosingQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(RiskLosingQuestion), true)
                .Add(EnumExtensions.RiskLosingExtensions.ToText(Common.Domain.ProfileManagement.Enums.RiskLosing.MostOfIt), RiskLosingQuestion.MostOfIt)
                .Add(EnumExtensions.RiskLosingExtensions.ToText(Common.Domain.ProfileManagement.Enums.RiskLosing.AllOfIt), RiskLosingQuestion.AllOfIt)
                .Add(EnumExtensions.RiskLosingExtensions.ToText(Common.Domain.ProfileManagement.Enums.RiskLosing.None), RiskLosingQuestion.None)
                .Add(EnumExtensions.RiskLosingExtensions.ToText(Common.Domain.ProfileManagement.Enums.RiskLosing.SomeOfIt), RiskLosingQuestion.SomeOfIt)
                .ToArray();
        }

        /// <summary>
        /// Six holding periods in the written order, which is not sorted by duration; for example,
        /// LessThanAYear comes after Between5To10Years. The placeholder is default of the concrete
        /// HoldInvestmentQuestion type.
        /// </summary>
        public IListOptionViewModelWithValue<IHoldInvestmentQuestion>[] GetHoldInvestment()
        {
            return new ListOptionsArrayBuilder<IHoldInvestmentQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(HoldInvestmentQuestion), true)
                .Add(EnumExtensions.HoldInvestmentExtensions.ToText(Common.Domain.ProfileManagement.Enums.HoldInvestment.ForDayTrading), HoldInvestmentQuestion.ForDayTrading)
                .Add(EnumExtensions.HoldInvestmentExtensions.ToText(Common.Domain.ProfileManagement.Enums.HoldInvestment.Between1To3Years), HoldInvestmentQuestion.Between1To3Years)
                .Add(EnumExtensions.HoldInvestmentExtensions.ToText(Common.Domain.ProfileManagement.Enums.HoldInvestment.Between3To5Years), HoldInvestmentQuestion.Between3To5Years)
                .Add(EnumExtensions.HoldInvestmentExtensions.ToText(Common.Domain.ProfileManagement.Enums.HoldInvestment.Between5To10Years), HoldInvestmentQuestion.Between5To10Years)
                .Add(EnumExtensions.HoldInvestmentExtensions.ToText(Common.Domain.ProfileManagement.Enums.HoldInvestment.LessThanAYear), HoldInvestmentQuestion.LessThanAYear)
                .Add(EnumExtensions.HoldInvestmentExtensions.ToText(Common.Domain.ProfileManagement.Enums.HoldInvestment.MoreThan10Years), HoldInvestmentQuestion.MoreThan10Years)
                .ToArray();
        }

        /// <summary>
        /// The placeholder uses EmploymentStatus.NotSpecified, as the education list does. The four
        /// real statuses wrap the fully qualified raw enum in the imported wrapper type, and their
        /// labels come from fixed strings rather than from an enum text method.
        /// </summary>
        public IListOptionViewModelWithValue<IEmploymentStatus>[] GetEmploymentStatuses()
        {
            return new ListOptionsArrayBuilder<IEmploymentStatus>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, EmploymentStatus.NotSpecified, true)
                .Add(MobileStrings.ProfileManagement_Employed, new EmploymentStatus(Common.Domain.ProfileManagement.Enums.EmploymentStatus.Employed))
                .Add(MobileStrings.ProfileManagement_SelfEmployed, new EmploymentStatus(Common.Domain.ProfileManagement.Enums.EmploymentStatus.SelfEmployed))
                .Add(MobileStrings.ProfileManagement_Retired, new EmploymentStatus(Common.Domain.ProfileManagement.Enums.EmploymentStatus.Retired))
                .Add(MobileStrings.ProfileManagement_Unemployed, new EmploymentStatus(Common.Domain.ProfileManagement.Enums.EmploymentStatus.Unemployed))
                .ToArray();
        }

        /// <summary>
        /// Three-state answer: the placeholder value default(bool?) is null, which lets a caller
        /// tell an unanswered question apart from an explicit No, stored as false.
        /// </summary>
        public IListOptionViewModelWithValue<bool?>[] GetYesNoNullableList()
        {
            return new ListOptionsArrayBuilder<bool?>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, default(bool?), true)
                .Add(MobileStrings.Yes, true)
                .Add(MobileStrings.No, false)
                .ToArray();
        }

        /// <summary>
        /// Twenty-eight employment areas plus the placeholder, giving a 29-element array. Labels
        /// are fixed strings chosen by hand, and several differ in wording from the enum member
        /// they wrap, for example Business shown with the FinancialOperations label, Arts with the
        /// ArtsEntertainmentSportAndMedia label, and Temp with the TemporaryAndSeasonal label.
        /// Changing one side does not update the other.
        /// </summary>
        public IListOptionViewModelWithValue<IEmploymentArea>[] GetEmploymentAreas()
        {
            return new ListOptionsArrayBuilder<IEmploymentArea>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, EmploymentArea.NotSpecified, true)
                .Add(MobileStrings.ProfileManagement_EmploymentArea_Administrative, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Administrative))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_ArchitectureAndEngineering, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Architecture))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_ArtsEntertainmentSportAndMedia, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Arts))
                .Add(MobileStrings.ProfileManagement_Banking, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Banking))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_FinancialOperations, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Business))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_CommunityAndSocialServices, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Community))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_CleaningAndMaintenance, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Cleaning))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_ComputersAndMathematics, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Computers))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_ConstructionAndExtraction, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Construction))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_EducationAndLibrary, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Education))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_FarmingFishingAndForestry, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Farming))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_FoodPreparationAndServices, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Food))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_GovernmentEmployees, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Governmen))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_HealthcareAndMedical, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Healthcare))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_ITAndTechnical, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.IT))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_InstallationAndRepair, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Installation))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_Legal, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Legal))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_LifePhysicalAndSocialScience, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Life))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_Management, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Management))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_Military, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Military))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_Nurses, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Nurses))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_PersonalCare, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Personal))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_Production, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Production))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_ProtectiveService, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Protective))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_Retail, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Retail))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_Sales, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Sales))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_TemporaryAndSeasonal, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.Temp))
                .Add(MobileStrings.ProfileManagement_EmploymentArea_TransportOrLogistics, new EmploymentArea(Common.Domain.ProfileManagement.Enums.EmploymentArea.TransportOrLogistics))
                .ToArray();
        }

        /// <summary>
        /// A yes or no question whose rows are labelled with the True and False strings, not Yes
        /// and No, while the values are LeverageQuestion.Yes and LeverageQuestion.No. Unanswered
        /// maps to NotSpecified rather than null.
        /// </summary>
        public IListOptionViewModelWithValue<ILeverageQuestion>[] GetLeverageQuestion()
        {
            return new ListOptionsArrayBuilder<ILeverageQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, LeverageQuestion.NotSpecified, true)
                .Add(MobileStrings.True, LeverageQuestion.Yes)
                .Add(MobileStrings.False, LeverageQuestion.No)
                .ToArray();
        }

        /// <summary>
        /// Labels are built by putting an amount into the Kyc_MarginQuestionAnswerTemplate string
        /// with string.Format. For example, 20000 is inserted as "20000", because the default
        /// integer format adds no group separators. Each amount is written twice, once in the label
        /// and once in the chosen MarginQuestion member, so the two must be changed together. The
        /// rows follow the written order 20000, 5000000, 1000, 10000.
        /// </summary>
        public IListOptionViewModelWithValue<IMarginQuestion>[] GetMarginQuestion()
        {
            return new ListOptionsArrayBuilder<IMarginQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, MarginQuestion.NotSpecified, true)
                .Add(string.Format(MobileStrings.Kyc_MarginQuestionAnswerTemplate, 20000), MarginQuestion.Eur20000)
                .Add(string.Format(MobileStrings.Kyc_MarginQuestionAnswerTemplate, 5000000), MarginQuestion.Eur5000000)
                .Add(string.Format(MobileStrings.Kyc_MarginQuestionAnswerTemplate, 1000), MarginQuestion.Eur1000)
                .Add(string.Format(MobileStrings.Kyc_MarginQuestionAnswerTemplate, 10000), MarginQuestion.Eur10000) 
                .ToArray();
        }

        /// <summary>
        /// Mirrors GetLeverageQuestion: True and False labels map to StopOutQuestion.Yes and
        /// StopOutQuestion.No, and the placeholder holds StopOutQuestion.NotSpecified.
        /// </summary>
        public IListOptionViewModelWithValue<IStopOutQuestion>[] GetStopOutQuestion()
        {
            return new ListOptionsArrayBuilder<IStopOutQuestion>(_listOptionViewModelsFactory)
                .Add(MobileStrings.PleaseSelect, StopOutQuestion.NotSpecified, true)
                .Add(MobileStrings.True, StopOutQuestion.Yes)
                .Add(MobileStrings.False, StopOutQuestion.No)
                .ToArray();
        }
    }
}
