/*
 * Quick trade settings tab that adds a market order toggle and protection visibility flags on top
 * of the shared base tab. The toggle is a mutable field that stores the inverse of the tolerance
 * check setting, while four calculated flags derive from the quick trade service and the stop loss
 * and take profit child view models. Service events and base-class hooks each refresh the flags
 * that depend on the changed value, and Dispose removes the extra field and subscription before
 * the base cleans up.
 */
using Common.Domain.Persistence;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Settings.QuickTrade.Elronex
{
    public class
        ElronexQuickTradeSettingsTabViewModel : QuickTradeSettingsTabViewModelBase, IElronexQuickTradeSettingsTabViewModel
    {
        private readonly ICalculatedField<bool> _isMarketOrderDescriptionVisible;
        private readonly IMobileThreadSafeField<bool> _isMarketOrderEnabled;
        private readonly ICalculatedField<bool> _isProtectionVisible;
        private readonly ICalculatedField<bool> _isStopLossEnabled;
        private readonly ICalculatedField<bool> _isTakeProfitEnabled;
        private readonly IQuickTradeCheckToleranceSettingsService _quickTradeCheckToleranceSettingsService;

        public ElronexQuickTradeSettingsTabViewModel(IQuickTradeService quickTradeService,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService,
            IFactory<IQuickTradeStopLossViewModel> quickTradeSettingsStopLossViewModelFactory,
            IFactory<IQuickTradeTakeProfitViewModel> quickTradeSettingsTakeProfitViewModelFactory,
            IPersistenceService persistenceService) :
            base(
                quickTradeService, quickTradeSettingsStopLossViewModelFactory, quickTradeSettingsTakeProfitViewModelFactory,
                 persistenceService)
        {
            ThreadAssert.IsMain();
            _quickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
            // Market orders are on when tolerance checking is off: a stored CheckTolerance of
            // false starts the toggle at true.
            _isMarketOrderEnabled = MobileThreadSafeFields.CreateMutable(this,
                _quickTradeCheckToleranceSettingsService.CheckTolerance == false,
                OnIsMarketOrderEnabledChanged);

            // Protection is shown only when the service both allows protection and has quick trade
            // enabled.
            _isProtectionVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsProtectionVisible),
                () => QuickTradeService.IsQuickTradeProtectionAllowed && QuickTradeService.IsQuickTradeEnabled);

            // The description shows while quick trade is off but the mode is allowed, for example
            // allowed true and enabled false gives true.
            _isMarketOrderDescriptionVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsMarketOrderDescriptionVisible),
                () => !QuickTradeService.IsQuickTradeEnabled && QuickTradeService.IsQuickTradeModeAllowed);

            // Stop loss needs the same two service checks as protection visibility plus the child
            // view model's IsEnabled; take profit below follows the same pattern with its own
            // child.
            _isStopLossEnabled = CalculatedFields.CreateCalculatedField(this, nameof(IsStopLossEnabled),
                () => QuickTradeService.IsQuickTradeProtectionAllowed && QuickTradeService.IsQuickTradeEnabled &&
                      StopLossViewModel.IsEnabled);

            _isTakeProfitEnabled = CalculatedFields.CreateCalculatedField(this, nameof(IsTakeProfitEnabled),
                () => QuickTradeService.IsQuickTradeProtectionAllowed && QuickTradeService.IsQuickTradeEnabled &&
                      TakeProfitViewModel.IsEnabled);

            QuickTradeService.IsQuickTradeProtectionAllowedChanged += OnIsQuickTradeProtectionAllowedChanged;
        }

        public bool IsMarketOrderEnabled
        {
            get => _isMarketOrderEnabled.Get();
            set => _isMarketOrderEnabled.Set(value);
        }

        public bool IsProtectionVisible => _isProtectionVisible.Value;
        public bool IsMarketOrderDescriptionVisible => _isMarketOrderDescriptionVisible.Value;
        public bool IsStopLossEnabled => _isStopLossEnabled.Value;
        public bool IsTakeProfitEnabled => _isTakeProfitEnabled.Value;

        /// <summary>
        /// The description flag is not refreshed here because it does not read
        /// IsQuickTradeProtectionAllowed.
        /// </summary>
        private void OnIsQuickTradeProtectionAllowedChanged()
        {
            _isProtectionVisible.Refresh();
            _isStopLossEnabled.Refresh();
            _isTakeProfitEnabled.Refresh();
        }

        private void OnIsMarketOrderEnabledChanged(bool latestValue)
        {
            // Writes the inverse back, so turning the toggle on sets CheckTolerance to false.
            _quickTradeCheckToleranceSettingsService.CheckTolerance = !latestValue;
        }

        /// <summary>
        /// All four flags read IsQuickTradeEnabled, so each is refreshed after the base handler
        /// runs.
        /// </summary>
        protected override void OnIsQuickTradeModeEnabledServiceValueChanged()
        {
            base.OnIsQuickTradeModeEnabledServiceValueChanged();
            _isProtectionVisible.Refresh();
            _isMarketOrderDescriptionVisible.Refresh();
            _isStopLossEnabled.Refresh();
            _isTakeProfitEnabled.Refresh();
        }

        /// <summary>
        /// Only the description flag is refreshed on this base hook.
        /// </summary>
        protected override void OnQuickTradeModeEnabledChanged()
        {
            base.OnQuickTradeModeEnabledChanged();
            _isMarketOrderDescriptionVisible.Refresh();
        }

        public override void Dispose()
        {
            _isMarketOrderEnabled.Dispose();
            QuickTradeService.IsQuickTradeProtectionAllowedChanged -= OnIsQuickTradeProtectionAllowedChanged;
            base.Dispose();
        }
    }
}
