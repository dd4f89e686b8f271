/*
 * Form for depositing into a demo account. It holds an editable Amount, which starts at the
 * provider's default, and an optional Comment. It also exposes read-only calculated values: the
 * account label, currency name, balance and formatted balance. Handlers subscribed in the
 * constructor refresh those calculated values when the trading account updates or the deposit
 * asset name or digits sources are invalidated; Dispose removes the handlers. Properties are
 * validated on change by the injected validator. ApplyCommand re-evaluates whether it can run
 * whenever errors or the request service's readiness change. Applying sends the deposit, shows a
 * result notification and resets the form.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Connection.Tasks;
using Common.Domain.Equality;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Common.ViewModels.ValueSources;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.LocalizedStrings.Symbols;
using Mobile.ViewModels.Apps.FundsManagementApp.Notification;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
// ReSharper disable UnassignedGetOnlyAutoProperty

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    [Export(InstanceKind.PerDependency, typeof(IDepositDemoViewModel))]
    public class DepositDemoViewModel : ViewModelWithPropagatedValidation, IDepositDemoViewModel
    {
        private readonly ICalculatedField<string> _accountField;
        private readonly IMobileThreadSafeField<decimal?> _amount;
        private readonly ICalculatedField<decimal> _balanceField;
        private readonly ICalculatedField<string> _balanceFormattedField;
        private readonly IMobileThreadSafeField<string> _comment;
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
        private readonly ICalculatedField<string> _depositCurrencyNameField;
        private readonly IFundsManagementDefaultAmountProvider _fundsManagementDefaultAmountProvider;
        private readonly IFundsManagementNotificationFactory _fundsManagementNotificationFactory;
        private readonly IFundsManagementRequestService _fundsManagementRequestService;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public DepositDemoViewModel(IFundsManagementNotificationFactory fundsManagementNotificationFactory,
                                    IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
                                    IMoneyFormatter moneyFormatter, ITradingAccountInfo tradingAccountInfo,
                                    IFundsManagementRequestService fundsManagementRequestService,
                                    IDepositDemoViewModelValidator validator,
                                    IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
                                    IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
                                    IFundsManagementDefaultAmountProvider fundsManagementDefaultAmountProvider)
            : base(validator, ValidationMode.OnPropertyChanged)
        {
            _fundsManagementNotificationFactory = fundsManagementNotificationFactory;
            _tradingAccountInfo = tradingAccountInfo;
            _fundsManagementRequestService = fundsManagementRequestService;
            _fundsManagementDefaultAmountProvider = fundsManagementDefaultAmountProvider;

            // Because the amount starts at the default, CanApply is false until the user enters a
            // different value.
            _amount = MobileThreadSafeFields.CreateMutable<decimal?>(this, _fundsManagementDefaultAmountProvider.DefaultAmount);
            _comment = MobileThreadSafeFields.CreateMutable<string>(this);

            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;

            // Thread-safe view model over the asset digits source, disposed in Dispose.
            AssetDigitsViewModel = _depositAssetDigitsEagerValueSource.ToThreadSafeViewModel();

            // Apply supplies the action and CanApply the enable condition.
            ApplyCommand = asyncMobileRelayCommandWithBusyFactory.Create(Apply, CanApply, false);

            _accountField = CalculatedFields.CreateCalculatedField(this, nameof(Account), () => _tradingAccountInfo.ToLocalizedString());
            // The currency name is recalculated from the asset name source when that source is
            // invalidated.
            _depositCurrencyNameField = CalculatedFields.CreateCalculatedField(this, nameof(DepositCurrencyName), () => SymbolNameTranslator.Translate(_depositAssetNameEagerValueSource.Value, true));
            // The formatted balance depends on the balance, the asset name and the digits. All
            // three change handlers below therefore refresh it.
            _balanceFormattedField = CalculatedFields.CreateCalculatedField(this, nameof(BalanceFormatted),
                () => moneyFormatter.FormatWithPrecisionAndPrefixAsSign(_tradingAccountInfo.Balance, _depositAssetNameEagerValueSource.Value,
                                      _depositAssetDigitsEagerValueSource.Value));
            _balanceField = CalculatedFields.CreateCalculatedField(this, nameof(BalanceAmount), () => _tradingAccountInfo.Balance);

            // Each subscription made here is removed in Dispose.
            _tradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
            _depositAssetNameEagerValueSource.Invalidated += OnDepositCurrencyNameValueSourceInvalidated;

            _fundsManagementRequestService.IsReadyChanged += OnFundsManagementRequestServiceIsReadyChanged;
            _depositAssetDigitsEagerValueSource.Invalidated += OnDepositAssetDigitsEagerValueSourceInvalidated;
        }

        public string DepositCurrencyName => _depositCurrencyNameField.Value;

        public IMobileCommand ApplyCommand { get; }

        public string Account => _accountField.Value;

        public string BalanceFormatted => _balanceFormattedField.Value;
        public decimal BalanceAmount => _balanceField.Value;

        public decimal? Amount
        {
            get => _amount.Get();
            set => _amount.Set(value);
        }

        public string Comment
        {
            get => _comment.Get();
            set => _comment.Set(value);
        }

        public IValueSourceViewModel<int> AssetDigitsViewModel { get; }

        /// <summary>
        /// Digits only affect the formatted balance, so only that field is refreshed.
        /// </summary>
        private void OnDepositAssetDigitsEagerValueSourceInvalidated()
        {
            _balanceFormattedField.Refresh();
        }

        /// <summary>
        /// The asset name feeds both the currency label and the formatted balance prefix.
        /// </summary>
        private void OnDepositCurrencyNameValueSourceInvalidated()
        {
            _depositCurrencyNameField.Refresh();
            _balanceFormattedField.Refresh();
        }

        /// <summary>
        /// An account update can change the label, the raw balance and the formatted balance, so
        /// all three are refreshed.
        /// </summary>
        private void OnTradingAccountInfoUpdated()
        {
            _accountField.Refresh();
            _balanceFormattedField.Refresh();
            _balanceField.Refresh();
        }

        /// <inheritdoc />
        protected override void OnErrorsChanged()
        {
            // CanApply reads HasErrors, so the command must be re-queried each time the error set
            // changes.
            base.OnErrorsChanged();
            ApplyCommand.RaiseCanExecuteChanged();
        }

        private async Task Apply()
        {
            // CanApply guarantees Amount is non-null when this runs through the command, so the
            // zero fallback is not reached that way.
            RequestResult<ProtoChangeBalanceByTraderRes> requestResult = await _fundsManagementRequestService.SendDepositDemoAsync(Amount.GetValueOrDefault(), Comment);
            // The notification reports success or failure from requestResult.Succeed.
            _fundsManagementNotificationFactory.CreateDemoDepositNotification(requestResult.Succeed).Show();
            // The form is reset whether or not the request succeeded.
            Reset();
        }

        /// <summary>
        /// Readiness is part of CanApply, so a change re-queries the command.
        /// </summary>
        private void OnFundsManagementRequestServiceIsReadyChanged()
        {
            ApplyCommand.RaiseCanExecuteChanged();
        }

        private bool CanApply()
        {
            // For example, with a default of 100, leaving 100 disables the command, and so does a
            // null amount. Entering 250 with no errors and a ready service enables it.
            return !HasErrors && Amount != null && Amount != _fundsManagementDefaultAmountProvider.DefaultAmount &&
                   _fundsManagementRequestService.IsReady;
        }

        private void Reset()
        {
            // Putting the amount back to its default disables ApplyCommand again until the user
            // changes it.
            Amount = _fundsManagementDefaultAmountProvider.DefaultAmount;
            Comment = null;
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            // Handlers are removed first, so no event refreshes a field after the fields below are
            // disposed.
            _tradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
            _depositAssetNameEagerValueSource.Invalidated -= OnDepositCurrencyNameValueSourceInvalidated;

            _fundsManagementRequestService.IsReadyChanged -= OnFundsManagementRequestServiceIsReadyChanged;
            _depositAssetDigitsEagerValueSource.Invalidated -= OnDepositAssetDigitsEagerValueSourceInvalidated;

            _amount.Dispose();
            _comment.Dispose();

            ApplyCommand.Dispose();

            AssetDigitsViewModel.Dispose();

            base.Dispose();
        }
    }
}
