/*
 * Keeps the demo withdrawal form state and keeps its derived display values in step with their
 * sources. Amount and Comment are thread-safe mutable fields, and the injected validator checks
 * them. The balance, its formatted text, the currency name and the account label are calculated
 * fields; handlers hooked in the constructor and unhooked in Dispose refresh them. ApplyCommand is
 * re-evaluated when validation errors change and when request readiness changes, and Apply tracks,
 * sends, shows the popup and resets.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Connection.Tasks;
using Common.Domain.ValueSources;
using Common.ViewModels;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Common.ViewModels.ValueSources;
using Common.ViewModels.Validation;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Analytic.Events;
using Mobile.LocalizedStrings;
using Mobile.LocalizedStrings.Symbols;
using Mobile.ViewModels.Apps.FundsManagementApp.Notification;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using MvvmCross.Localization;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    /// <summary>
    /// Demo withdrawal form, one per withdrawal tab (which disposes it): the amount is checked
    /// against the available balance, one request is sent, a result popup is shown, and then the
    /// form is reset.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IWithdrawalDemoViewModel))]
    public class WithdrawalDemoViewModel : ViewModelWithPropagatedValidation, IWithdrawalDemoViewModel
    {
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        /// <summary>
        /// Localized account label, refreshed only when the trading account info reports an update.
        /// </summary>
        private readonly ICalculatedField<string> _accountField;
        /// <summary>
        /// The entered amount; null means the input is empty.
        /// </summary>
        private readonly Threading.IMobileThreadSafeField<decimal?> _amount;
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// Raw balance available for withdrawal, exposed for binding; the validator reads the
        /// provider directly instead of this field.
        /// </summary>
        private readonly ICalculatedField<decimal> _availableForWithdrawalField;
        /// <summary>
        /// Depends on the balance, the asset name and the asset digits, so the handler for each of
        /// those sources refreshes it.
        /// </summary>
        private readonly ICalculatedField<string> _availableForWithdrawalFormattedField;
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
        private readonly ICalculatedField<string> _depositCurrencyNameField;
        private readonly Threading.IMobileThreadSafeField<string> _comment;
        /// <summary>
        /// Supplies both the initial amount and the value that CanApply treats as nothing entered.
        /// </summary>
        private readonly IFundsManagementDefaultAmountProvider _fundsManagementDefaultAmountProvider;
        private readonly IFundsManagementNotificationFactory _fundsManagementNotificationFactory;
        private readonly IFundsManagementRequestService _fundsManagementRequestService;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public WithdrawalDemoViewModel(IFundsManagementNotificationFactory fundsManagementNotificationFactory,
            IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
            IMoneyFormatter moneyFormatter,
            IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
            ITradingAccountInfo tradingAccountInfo,
            IFundsManagementRequestService fundsManagementRequestService,
            IWithdrawalDemoViewModelValidator validator,
            IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
            IFundsManagementDefaultAmountProvider fundsManagementDefaultAmountProvider,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
            IAnalyticService analyticService) : base(validator)
        {
            _fundsManagementNotificationFactory = fundsManagementNotificationFactory;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _tradingAccountInfo = tradingAccountInfo;
            _fundsManagementRequestService = fundsManagementRequestService;
            _fundsManagementDefaultAmountProvider = fundsManagementDefaultAmountProvider;
            _analyticService = analyticService;

            // Starting at the default keeps the command disabled until the user enters a different
            // amount.
            _amount = Threading.MobileThreadSafeFields.CreateMutable(this, _fundsManagementDefaultAmountProvider.DefaultAmount);
            _comment = Threading.MobileThreadSafeFields.CreateMutable<string>(this);

            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;

            // The wrapper is owned here and disposed in Dispose.
            AssetDigitsViewModel = _depositAssetDigitsEagerValueSource.ToThreadSafeViewModel();

            // The command is created through a busy-aware factory; this class re-raises
            // CanExecuteChanged from OnErrorsChanged and from the readiness handler.
            ApplyCommand = asyncMobileRelayCommandWithBusyFactory.Create(Apply, CanApply);
            // The string passed to nameof must match the property so change notifications target
            // Account.
            _accountField = CalculatedFields.CreateCalculatedField(this, nameof(Account), () => _tradingAccountInfo.ToLocalizedString());
            _depositCurrencyNameField = CalculatedFields.CreateCalculatedField(this, nameof(DepositCurrencyName), () => SymbolNameTranslator.Translate(_depositAssetNameEagerValueSource.Value, true));

            // Formats the balance with the deposit asset's name and digit count, so a change to
            // any of the three sources must refresh it.
            _availableForWithdrawalFormattedField = CalculatedFields.CreateCalculatedField(this, nameof(AvailableForWithdrawalFormatted),
                () => moneyFormatter.FormatWithPrecisionAndPrefixAsSign(_accountCalculatedInfoProvider.AvailableForWithdrawal,
                    _depositAssetNameEagerValueSource.Value, _depositAssetDigitsEagerValueSource.Value));

            _availableForWithdrawalField = CalculatedFields.CreateCalculatedField(this, nameof(AvailableForWithdrawalAmount),
                () => _accountCalculatedInfoProvider.AvailableForWithdrawal);

            // Every subscription here has a matching unsubscribe in Dispose, so any new handler
            // needs both.
            _tradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
            _accountCalculatedInfoProvider.Updated += OnAvailableForWithdrawalValueSourceInvalidated;
            _depositAssetNameEagerValueSource.Invalidated += OnDepositCurrencyNameValueSourceInvalidated;
            _fundsManagementRequestService.IsReadyChanged += OnFundsManagementRequestServiceIsReadyChanged;
            _depositAssetDigitsEagerValueSource.Invalidated += OnDepositAssetDigitsEagerValueSourceInvalidated;
        }

        public IValueSourceViewModel<int> AssetDigitsViewModel { get; }

        public string DepositCurrencyName
        {
            get { return _depositCurrencyNameField.Value; }
        }

        public IMobileCommand ApplyCommand { get; }

        public string AvailableForWithdrawalFormatted
        {
            get { return _availableForWithdrawalFormattedField.Value; }
        }

        public decimal AvailableForWithdrawalAmount
        {
            get { return _availableForWithdrawalField.Value; }
        }

        public string Account
        {
            get { return _accountField.Value; }
        }

        public decimal? Amount
        {
            get { return _amount.Get(); }
            set { _amount.Set(value, nameof(Amount)); }
        }

        public string Comment
        {
            get { return _comment.Get(); }
            set { _comment.Set(value, nameof(Comment)); }
        }

        /// <summary>
        /// Only the formatted text uses the digit count, so only that field is refreshed.
        /// </summary>
        private void OnDepositAssetDigitsEagerValueSourceInvalidated()
        {
            _availableForWithdrawalFormattedField.Refresh();
        }

        /// <summary>
        /// The currency name appears in both the name field and the formatted balance, so both are
        /// refreshed.
        /// </summary>
        private void OnDepositCurrencyNameValueSourceInvalidated()
        {
            _depositCurrencyNameField.Refresh();
            _availableForWithdrawalFormattedField.Refresh();
        }

        /// <summary>
        /// Validation is run again because a stored amount can become invalid when the balance
        /// drops; for example, an amount of 50 turns into an error when the available balance falls
        /// from 80 to 40.
        /// </summary>
        private void OnAvailableForWithdrawalValueSourceInvalidated()
        {
            _availableForWithdrawalFormattedField.Refresh();
            _availableForWithdrawalField.Refresh();
            RefreshErrors();
        }

        private void OnTradingAccountInfoUpdated()
        {
            _accountField.Refresh();
        }

        /// <summary>
        /// CanApply depends on HasErrors, so the command state is re-raised after the base has
        /// handled the error change.
        /// </summary>
        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();
            ApplyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Amount and currency are read before the await, so the analytic event and the request use
        /// the same values. If the send throws, the popup and Reset after it do not run.
        /// </summary>
        private async Task Apply()
        {
            // CanApply requires a value, so the fallback to 0 matters only if Apply runs without
            // that check.
            var depositAmount = Amount ?? 0;
            var depositCurrencyName = _depositAssetNameEagerValueSource.Value;
            _analyticService.Track(new WithdrawalSentAnalyticEvent(depositCurrencyName, depositAmount));
            RequestResult<ProtoChangeBalanceByTraderRes> result = await _fundsManagementRequestService.SendWithdrawalDemoAsync(depositAmount, Comment);
            // Both success and failure continue to Reset, so the form is cleared whatever the
            // result.
            _fundsManagementNotificationFactory.CreateDemoWithdrawalNotification(result.Succeed).Show();
            Reset();
        }

        /// <summary>
        /// Validation alone does not reject an empty amount, so this method adds its own checks.
        /// </summary>
        private bool CanApply()
        {
            // Any one of these disables the command: a validation error, an empty amount, an
            // amount equal to the default, or a service that is not ready. For example, with no
            // errors, a ready service and an amount other than the default, the command is
            // enabled.
            return !HasErrors && Amount.HasValue && Amount != _fundsManagementDefaultAmountProvider.DefaultAmount && _fundsManagementRequestService.IsReady;
        }

        private void OnFundsManagementRequestServiceIsReadyChanged()
        {
            ApplyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Goes through the property setters so the change notifications for both fields are
        /// raised.
        /// </summary>
        private void Reset()
        {
            Amount = _fundsManagementDefaultAmountProvider.DefaultAmount;
            Comment = null;
        }

        /// <summary>
        /// Unhooks every handler attached in the constructor before disposing the owned fields, the
        /// digits view model and the command; the base is disposed last.
        /// </summary>
        public override void Dispose()
        {
            _tradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
            _accountCalculatedInfoProvider.Updated -= OnAvailableForWithdrawalValueSourceInvalidated;
            _depositAssetNameEagerValueSource.Invalidated -= OnDepositCurrencyNameValueSourceInvalidated;
            _fundsManagementRequestService.IsReadyChanged -= OnFundsManagementRequestServiceIsReadyChanged;
            _depositAssetDigitsEagerValueSource.Invalidated -= OnDepositAssetDigitsEagerValueSourceInvalidated;
            _amount.Dispose();
            _comment.Dispose();
            AssetDigitsViewModel.Dispose();
            ApplyCommand.Dispose();
            base.Dispose();
        }
    }
}
