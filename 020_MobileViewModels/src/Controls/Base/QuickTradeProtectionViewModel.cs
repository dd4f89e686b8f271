/*
 * Base view model for a quick-trade protection whose pips value is backed by
 * IQuickTradePipsSettingsService. The field starts from the service's Pips, and each change is
 * written back to it. Toggling IsEnabled raises a PipsValue change and then calls the virtual
 * OnIsEnabledChanged hook for subclasses. Nothing here follows a symbol, and Dispose releases the
 * two thread-safe fields.
 */
using Common.Domain;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.Base
{
    public abstract class QuickTradeProtectionViewModel : ViewModelWithPropagatedValidation, IProtectionViewModel
    {
        private readonly IQuickTradePipsSettingsService _quickTradePipsSettingsService;
        
        private readonly IMobileThreadSafeField<bool> _isEnabledField;
        private readonly IMobileThreadSafeField<decimal> _pipsValueField;

        protected QuickTradeProtectionViewModel(
            IAbstractValidator validator,
            IQuickTradePipsSettingsService quickTradePipsSettingsService,
            decimal? maxPipsValue = null,
            decimal? minPipsValue = null)
            : base(validator, ValidationMode.OnPropertyChanged)
        {
            _quickTradePipsSettingsService = quickTradePipsSettingsService;

            _isEnabledField = Mobile.ViewModels.Threading.MobileThreadSafeFields.CreateMutable<bool>(
                    this,
                    OnIsEnabledChangedCallback);

            _pipsValueField = Mobile.ViewModels.Threading.MobileThreadSafeFields.CreateMutable<decimal>(
                    this,
                    quickTradePipsSettingsService.Pips,
                    OnPipsValueChangedCallback);

            MaxPipsValue = maxPipsValue;
            MinPipsValue = minPipsValue;
        }

        public bool IsEnabled
        {
            get => _isEnabledField.Get();

            set => _isEnabledField.Set(value);
        }

        public decimal PipsValue
        {
            get => _pipsValueField.Get();
            set => _pipsValueField.Set(value);
        }

        private void OnPipsValueChangedCallback(decimal newPipsValue)
        {
            // Writes every new value back, so a view model created later seeds itself from it.
            _quickTradePipsSettingsService.Pips = newPipsValue;
        }

        public decimal? MaxPipsValue { get; }
        public decimal? MinPipsValue { get; }
        
        public decimal PipsDefaultValue { get; }

        public IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        protected virtual void OnIsEnabledChanged()
        {
        }

        private void OnIsEnabledChangedCallback(bool latestValue)
        {
            // Raised so bindings reread PipsValue when the enabled state changes, before the
            // subclass hook runs.
            RaisePropertyChanged(nameof(PipsValue));
            
            OnIsEnabledChanged();
        }

        public override void Dispose()
        {
            // Only the fields are released; the settings service is not disposed here.
            _isEnabledField.Dispose();
            _pipsValueField.Dispose();

            base.Dispose();
        }
    }
}
