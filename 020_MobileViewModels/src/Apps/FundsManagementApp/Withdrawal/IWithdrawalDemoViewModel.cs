/*
 * Demo withdrawal form contract with the same shape as the demo deposit form. Instead of a
 * balance, it exposes the amount available for withdrawal, both as formatted text and as a
 * decimal.
 */
using System.Diagnostics.CodeAnalysis;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IWithdrawalDemoViewModel : IViewModelWithValidation
    {
        decimal? Amount { get; set; }
        string Comment { get; set; }
        string DepositCurrencyName { get; }

        IMobileCommand ApplyCommand { get; }

        string Account { get; }
        string AvailableForWithdrawalFormatted { get; }
        decimal AvailableForWithdrawalAmount { get; }

        Common.ViewModels.ValueSources.IValueSourceViewModel<int> AssetDigitsViewModel { get; }
    }
}
