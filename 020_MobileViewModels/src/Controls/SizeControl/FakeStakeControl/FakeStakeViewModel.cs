/*
 * A lots size control that differs from LotsViewModel only in its label and in reporting
 * UISizeKind.FakeStake. Constraints, quantity-based sizes, predefined lot values and the reset on
 * constraint changes are inherited unchanged.
 */
using Common.Domain.Sizes;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.LotsControl;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;
using Mobile.Domain.Tutorial;

namespace Mobile.ViewModels.Controls.SizeControl.FakeStakeControl
{
    public sealed class FakeStakeViewModel : LotsViewModel, IFakeStakeViewModel
    {
        /// <summary>
        /// Passes every dependency straight to LotsViewModel, which sets up the lots constraint
        /// subscription, the predefined values and the initial validation.
        /// </summary>
        public FakeStakeViewModel(
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserver,
            ISizeContext sizeContext,
            IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            ISizeViewModelValidator sizeViewModelValidator,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
            : base(
                symbolContext,
                symbolContextSizeConstraintsObserver,
                sizeContext,
                predefinedSizesSourceFactory,
                sizeKindValueSourceFactory,
                sizeViewModelValidator,
                tutorialAvailabilityValueSource)
        {
        }

        public override string Label { get; } = MobileStrings.Stakes;
        
        /// <summary>
        /// Reports FakeStake instead of Lot as the UI size kind, the only behavioral difference
        /// from the base class.
        /// </summary>
        protected override UISizeKind GetUISizeKind() => UISizeKind.FakeStake;
    }
}
