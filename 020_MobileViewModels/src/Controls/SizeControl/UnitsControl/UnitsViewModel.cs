/*
 * View model for entering a size in units. It gives the shared base the volume part of a Size, the
 * symbol's units constraints, sizes built from a volume and the symbol's lot size, and a
 * predefined units source. A change in units constraints resets the size to the default. Its label
 * shows the symbol's measurement units only while quick trade is enabled.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.SizeControl.UnitsControl
{
    public sealed class UnitsViewModel : AbstractSizeViewModel, IUnitsViewModel
    {
        private readonly ICalculatedField<string> _labelField;

        public UnitsViewModel(ISymbolContext symbolContext,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserver,
            ISizeContext sizeContext, IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            ISizeViewModelValidator sizeViewModelValidator, IQuickTradeService quickTradeService,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
            : base(symbolContext, size => size.Volume, sizeContext, sizeViewModelValidator, sizeKindValueSourceFactory,
                symbolContextSizeConstraintsObserver, tutorialAvailabilityValueSource)
        {
            SymbolContextSizeConstraintsObserver.UnitsChanged += OnUnitsConstraintsChanged;

            PredefinedValues =
                predefinedSizesSourceFactory.CreatePredefinedUnitsSource(symbolContext).ToThreadSafeViewModel();

            // Registered under nameof(Label) on this instance, so the calculated field is tied to
            // the Label property that reads it below.
            _labelField = CalculatedFields.CreateCalculatedField<string>(this, nameof(Label),
                () => quickTradeService.IsQuickTradeEnabled ? symbolContext.Value.MeasurementUnits : string.Empty);

            RefreshErrors();
        }

        public override string Label => _labelField.Value;

        private void OnUnitsConstraintsChanged()
        {
            // Drops the entered size and rebuilds DefaultValue through CreateNewSize, using the
            // current symbol's lot size.
            Size = CreateNewSize(DefaultValue, SymbolContext.Value);
        }

        protected override UISizeKind GetUISizeKind()
        {
            return UISizeKind.Unit;
        }

        protected override ISizeConstraints GetConstraints(ISymbol symbolModel)
        {
            return symbolModel.UnitsConstraints;
        }

        protected override Size CreateNewSize(decimal newValue, ISymbol symbolModel)
        {
            // Uses the symbol's LotSize, so the symbol passed in must be the one the volume
            // belongs to.
            return Size.FromVolume(newValue, symbolModel.LotSize);
        }

        protected override void OnSymbolChanged()
        {
            base.OnSymbolChanged();

            // Runs after the base handling and then recomputes the label, because its text reads
            // the current symbol's measurement units.
            _labelField.Refresh();
        }

        public override void Dispose()
        {
            // Removes the handler added in the constructor before the base disposes.
            SymbolContextSizeConstraintsObserver.UnitsChanged -= OnUnitsConstraintsChanged;
            base.Dispose();
        }
    }
}
