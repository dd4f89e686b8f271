/*
 * Demo deposit form contract. Its inputs are a nullable amount and a comment, and it has an apply
 * command and read-only account, balance and currency data. Validation comes from
 * IViewModelWithValidation.
 */
using System.Diagnostics.CodeAnalysis;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IDepositDemoViewModel : IViewModelWithValidation
    {
        decimal? Amount { get; set; }
        string Comment { get; set; }
        string DepositCurrencyName { get; }

        IMobileCommand ApplyCommand { get; }

        string Account { get; }
        string BalanceFormatted { get; }
        decimal BalanceAmount { get; }

        /// <summary>
        /// Asset digits come from a value source, fully qualified to the Common.ViewModels
        /// namespace.
        /// </summary>
        Common.ViewModels.ValueSources.IValueSourceViewModel<int> AssetDigitsViewModel { get; }
    }
}
