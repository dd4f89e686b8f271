/*
 * Base for a size editor that presents the shared order size as one decimal for a single UI size
 * kind. Writing Value stores it in a thread-safe field whose callback turns it into a Size through
 * the subclass's CreateNewSize and writes it to the shared size context. When the size context
 * changes or tutorial availability is invalidated, Value is recomputed from the context, but only
 * while this editor's kind is the one the UI currently shows. A symbol change only re-runs
 * validation. Subclasses supply the label, kind, constraints and size construction, and pass the
 * Size-to-value conversion through the constructor.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using Common.Domain.Sizes;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public abstract class AbstractSizeViewModel : ViewModelWithValidation, ISizeValuesViewModel
    {
        protected readonly ISymbolContext SymbolContext;
        private readonly IMobileThreadSafeField<decimal?> _value;
        private readonly ISizeContext _sizeContext;
        private readonly Func<Size, decimal?> _sizeToValue;
        private readonly IUISizeKindValueSource _uiSizeKindValueSource;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;

        protected AbstractSizeViewModel(
            ISymbolContext symbolContext,
            Func<Size, decimal?> sizeToValue,
            ISizeContext sizeContext,
            IAbstractValidator abstractValidator,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserver,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource
            )
            : base(abstractValidator, ValidationMode.OnPropertyChanged)
        {
            SymbolContext = symbolContext;
            SymbolContextSizeConstraintsObserver = symbolContextSizeConstraintsObserver.Create(symbolContext);
            _sizeContext = sizeContext;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
            _sizeToValue = sizeToValue;
            _uiSizeKindValueSource = sizeKindValueSourceFactory.Create(SymbolContext);
            // The initial value is computed before any handler is attached and without the
            // IsEnabled check, so SymbolContext, the size context, the conversion and the tutorial
            // source must already be assigned above.
            _value = MobileThreadSafeFields.CreateMutable(this, CalculateValue(), OnValueChanged);

            SymbolContext.ValueChanged += OnSymbolChanged;
            _sizeContext.ValueChanged += OnSizeKindChanged;
            _tutorialAvailabilityValueSource.Invalidated += OnTutorialAvailabilityValueSourceInvalidated;
        }

        protected ISymbolContextSizeConstraintsObserver SymbolContextSizeConstraintsObserver { get; }

        protected Size Size
        {
            private get => _sizeContext.Value;
            set => _sizeContext.Value = value;
        }

        public abstract string Label { get; }

        public IThreadSafeValueSourceViewModel<IEnumerable<SizeControlItem>> PredefinedValues { get; protected set; }

        private ISymbol SymbolModel => SymbolContext.Value;

        public decimal? Value
        {
            get => _value.Get();
            set => _value.Set(value);
        }

        /// <summary>
        /// Read on each access from the current symbol's constraints, so it follows symbol changes.
        /// </summary>
        protected decimal DefaultValue => Constraints.Min;

        public ISizeConstraints Constraints => GetConstraints(SymbolModel);

        /// <summary>
        /// Several editors share one size context; this check keeps an editor whose kind is not on
        /// screen from overwriting its value when the context changes.
        /// </summary>
        private bool IsEnabled => _uiSizeKindValueSource.Value == GetUISizeKind();

        private void OnSizeKindChanged()
        {
            UpdateValue();
        }

        private void OnTutorialAvailabilityValueSourceInvalidated()
        {
            UpdateValue();
        }

        private void UpdateValue()
        {
            if (IsEnabled)
            {
                Value = CalculateValue();
            }
        }

        private decimal? CalculateValue()
        {
            // When the tutorial availability source is true, the value is the symbol's minimum
            // size rather than the stored size; for example, with Min 0.01 the editor shows 0.01
            // whatever Size holds.
            return _tutorialAvailabilityValueSource.Value ? DefaultValue : _sizeToValue(Size);
        }

        protected abstract UISizeKind GetUISizeKind();
        protected abstract ISizeConstraints GetConstraints(ISymbol symbolModel);

        protected virtual void OnSymbolChanged()
        {
            RefreshErrors();
        }

        private void OnValueChanged(decimal? latestValue)
        {
            // A null value, such as a cleared field, leaves the shared Size unchanged.
            if (latestValue != null)
            {
                Size = CreateNewSize(latestValue.Value, SymbolModel);
            }
        }

        protected abstract Size CreateNewSize(decimal newValue, ISymbol symbolModel);

        public override void Dispose()
        {
            // Handlers are detached first. PredefinedValues is disposed without a null check, so a
            // subclass must have assigned it by then.
            _tutorialAvailabilityValueSource.Invalidated -= OnTutorialAvailabilityValueSourceInvalidated;
            SymbolContext.ValueChanged -= OnSymbolChanged;
            _sizeContext.ValueChanged -= OnSizeKindChanged;

            _uiSizeKindValueSource.Dispose();

            _value.Dispose();

            SymbolContextSizeConstraintsObserver.Dispose();

            PredefinedValues.Dispose();
            base.Dispose();
        }
    }
}
