/*
 * A size-entry view model whose value is a lot quantity. The base class gets a selector reading
 * Size.Quantity, constraints come from the symbol's LotsConstraints, and new sizes are built from
 * a quantity and the symbol's LotSize. It offers predefined lot values for the symbol and resets
 * to the default value whenever the symbol's lot constraints change. Dispose detaches that handler
 * before the base cleanup.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.ViewModels.Orders.Volume;
using Common.ViewModels.ValueSources;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.ValueSources.Threading;
using dorlaTor.API;
using Mobile.Domain.Tutorial;

namespace Mobile.ViewModels.Controls.SizeControl.LotsControl
{
    public class LotsViewModel : AbstractSizeViewModel, ILotsViewModel
    {
        public LotsViewModel(
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserver,
            ISizeContext sizeContext,
            IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            ISizeViewModelValidator sizeViewModelValidator,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
            : base(
                symbolContext,
                size => size.Quantity,
                sizeContext,
                sizeViewModelValidator,
                sizeKindValueSourceFactory,
                symbolContextSizeConstraintsObserver,
                tutorialAvailabilityValueSource)
        {
            // Subscribes to the observer the base constructor has already set up; Dispose removes
            // the handler.
            SymbolContextSizeConstraintsObserver.LotsChanged += OnLotsConstraintsChanged;
            PredefinedValues = predefinedSizesSourceFactory.CreatePredefinedLotsSource(symbolContext).ToThreadSafeViewModel();
            // Runs last so that validation sees the fully set-up control.
            RefreshErrors();
        }

        /// <summary>
        /// Any change to the lot constraints replaces the current size with DefaultValue, built for
        /// the symbol the context holds now.
        /// </summary>
        private void OnLotsConstraintsChanged()
        {
            Size = CreateNewSize(DefaultValue, SymbolContext.Value);
        }
        
        /// <summary>
        /// Overridable so that FakeStakeViewModel can supply its own label.
        /// </summary>
        public override string Label { get; } = MobileStrings.LotsAsObjective;
        
        protected override UISizeKind GetUISizeKind() => UISizeKind.Lot;
        
        protected override ISizeConstraints GetConstraints(ISymbol symbolModel) => symbolModel.LotsConstraints;
        
        /// <summary>
        /// The entered value is treated as a quantity; for example, 2 becomes Size.FromQuantity(2,
        /// LotSize) for the symbol.
        /// </summary>
        protected override Size CreateNewSize(decimal newValue, ISymbol symbolModel) => 
            Size.FromQuantity(newValue, symbolModel.LotSize);

        public override void Dispose()
        {
            SymbolContextSizeConstraintsObserver.LotsChanged -= OnLotsConstraintsChanged;
            base.Dispose();
        }
    }
}
