/*
 * Base view model for a pips-based protection value that can be enabled or disabled and that
 * follows a symbol. The pips value starts at the default from IPipsDefaultValueService, is reset
 * to it on every symbol change, and both the value and the default are published. Changes to the
 * value or to the enabled state lead into the virtual OnPipsValueChanged, which subclasses
 * override to recalculate; OnIsEnabledChanged is a second hook. Dispose must run to detach from
 * the symbol context and to release the fields and the digits view model.
 */
using Common.Domain;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.Base
{
    public abstract class ProtectionViewModel : ViewModelWithPropagatedValidation, IProtectionViewModel
    {
        private readonly IPipsDefaultValueService _pipsDefaultValueService;
        private readonly ISymbolContext _symbolContext;

        protected readonly Mobile.ViewModels.Threading.IMobileThreadSafeField<bool> IsEnabledField;
        protected readonly Mobile.ViewModels.Threading.IMobileThreadSafeField<decimal> PipsValueField;

        protected ProtectionViewModel(
            IAbstractValidator validator,
            IPipsDefaultValueService pipsDefaultValueService,
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            decimal? maxPipsValue = null,
            decimal? minPipsValue = null)
            : base(validator, ValidationMode.OnPropertyChanged)
        {
            _pipsDefaultValueService = pipsDefaultValueService;
            _symbolContext = symbolContext;

            // Read before the fields are created, so PipsValueField starts at the symbol's default
            // value.
            var pipsDefaultValue = pipsDefaultValueService.GetDefaultValue(_symbolContext);

            _symbolContext.ValueChanged += OnSymbolChanged;

            IsEnabledField = Mobile.ViewModels.Threading.MobileThreadSafeFields.CreateMutable<bool>(
                    this,
                    OnIsEnabledChangedCallback);

            PipsValueField = Mobile.ViewModels.Threading.MobileThreadSafeFields.CreateMutable<decimal>(
                    this,
                    pipsDefaultValue,
                    OnPipsValueChangedCallback);

            PipsDefaultValue = pipsDefaultValue;
            // Built from the same symbol context, so its DigitsInfo follows symbol changes as
            // well.
            DigitsInfoViewModel = digitsInfoValueSourceFactory.Create(_symbolContext).ToThreadSafeViewModel();
            
            MaxPipsValue = maxPipsValue;
            MinPipsValue = minPipsValue;
        }

        public bool IsEnabled
        {
            get => IsEnabledField.Get();
            set => IsEnabledField.Set(value);
        }

        public decimal PipsValue
        {
            get => PipsValueField.Get();
            set => PipsValueField.Set(value);
        }

        public decimal? MaxPipsValue { get; }
        public decimal? MinPipsValue { get; }
        
        public decimal PipsDefaultValue { get; private set; }

        public IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        private void OnSymbolChanged()
        {
            var defaultValue = _pipsDefaultValueService.GetDefaultValue(_symbolContext);

            // The value is replaced with the new default, which discards any pips the user
            // entered. The hooks are then called explicitly, so overrides see both properties
            // already updated.
            PipsValue = defaultValue;
            PipsDefaultValue = defaultValue;

            OnPipsValueChanged();
            OnPipsDefaultValueChanged();
        }

        private void OnPipsValueChangedCallback(decimal newPipsValue)
        {
            OnPipsValueChanged();
        }

        private void OnIsEnabledChangedCallback(bool latestValue)
        {
            // Enabling or disabling raises a PipsValue change and runs OnPipsValueChanged even
            // though the number is unchanged, so bindings and subclass recalculation react to the
            // new state.
            RaisePropertyChanged(nameof(PipsValue));

            OnPipsValueChanged();

            OnIsEnabledChanged();
        }

        
        protected virtual void OnIsEnabledChanged()
        {
        }

        protected virtual void OnPipsValueChanged()
        {
        }

        protected void OnPipsDefaultValueChanged()
        {
            RaisePropertyChanged(nameof(PipsDefaultValue));
        }
        
        public override void Dispose()
        {
            // Detached first, so a symbol change during teardown cannot reach disposed fields.
            _symbolContext.ValueChanged -= OnSymbolChanged;
            
            IsEnabledField.Dispose();
            PipsValueField.Dispose();
            
            DigitsInfoViewModel.Dispose();

            base.Dispose();
        }
    }
}
