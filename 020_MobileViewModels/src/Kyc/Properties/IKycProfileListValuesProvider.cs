/*
 * Supplies the option arrays for the list-style KYC questions, such as country, education,
 * employment, income, net worth, trading experience and risk answers. Each method returns an array
 * of option view models that carry a typed value, so a list property can map the user's pick back
 * to a domain value. Most of these values are enum-wrapper interfaces from profile management.
 */
using Common.Domain.Repositories.Countries;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Kyc.Properties
{
    public interface IKycProfileListValuesProvider
    {
        /// <summary>
        /// Countries use the shared ICountry repository type rather than a profile enum wrapper.
        /// </summary>
        IListOptionViewModelWithValue<ICountry>[] GetCountries();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.ILevelOfEducation>[] GetLevelsOfEducation();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IEmploymentArea>[] GetEmploymentAreas();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.ILeverageQuestion>[] GetLeverageQuestion();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IAnnualIncome>[] GetAnnualIncomes();
        /// <summary>
        /// Unlike its neighbours, this list carries a nullable enum rather than a wrapper
        /// interface, so an option's value can be null.
        /// </summary>
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.Enums.SourceOfIncome?>[] GetSourcesOfIncome();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.ITotalEstimatedNetWorth>[] GetTotalEstimatedNetWorths();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IMaritalStatusQuestion>[] GetMaritalStatus();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IAmountOfTradesQuestion>[] GetAmountOfTrades();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IPeriodOfExecutionQuestion>[] GetPeriodOfExecution();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IRelevantEducationQuestion>[] GetRelevantEducation();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IMaximumVolumeQuestion>[] GetMaximumVolume();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IEmploymentStatus>[] GetEmploymentStatuses();
        /// <summary>
        /// Options carry bool?, so null is a legal value alongside true and false.
        /// </summary>
        IListOptionViewModelWithValue<bool?>[] GetYesNoNullableList();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IMarginQuestion>[] GetMarginQuestion();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IStopOutQuestion>[] GetStopOutQuestion();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IExpectedDepositQuestion>[] GetExpectedDeposit();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IFinancialCommitmentsQuestion>[] GetFinancialCommitments();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.ITradingPurposeQuestion>[] GetTradingPurpose();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IRiskLosingQuestion>[] GetRiskLosing();
        IListOptionViewModelWithValue<Common.Domain.ProfileManagement.EnumWrappers.IHoldInvestmentQuestion>[] GetHoldInvestment();
    }
}
