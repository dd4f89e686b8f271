/*
 * Holds the two trade modes for one symbol: a regular trade view model built from the symbol
 * context, and a quick trade view model that also gets the size context and a method name. Only
 * the quick trade part takes part in activation; Activate and Deactivate forward to it, while
 * Dispose releases both.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;
using Mobile.ViewModels.Services.QuickTrade;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Symbols.Trade
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolTradeViewModel))]
    public class SymbolTradeViewModel : ViewModel, ISymbolTradeViewModel
    {
        public SymbolTradeViewModel(ISymbolContext symbolContext, ISizeContext sizeContext, string methodName,
            IFactory<ISymbolContext, ISymbolRegularTradeViewModel> symbolRegularTradeViewModelFactory,
            ISymbolQuickTradeViewModelFactory symbolQuickTradeViewModelFactory,
            IQuickTradeService quickTradeService, ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
        {
            RegularTradeViewModel = symbolRegularTradeViewModelFactory.Create(symbolContext);
            QuickTradeViewModel = symbolQuickTradeViewModelFactory.Create(symbolContext, sizeContext, methodName);
            
            // Evaluated once here and never refreshed. It is true when the quick trade service
            // reports it enabled or the tutorial availability source is true; for example, service
            // false and tutorial true gives true, and only both false gives false.
            IsQuickTradeEnabled = quickTradeService.IsQuickTradeEnabled || tutorialAvailabilityValueSource.Value;
        }

        public bool IsQuickTradeEnabled { get; }

        public ISymbolRegularTradeViewModel RegularTradeViewModel { get; }

        public ISymbolQuickTradeViewModel QuickTradeViewModel { get; }

        public void Activate()
        {
            QuickTradeViewModel.Activate();
        }

        public void Deactivate()
        {
            QuickTradeViewModel.Deactivate();
        }
        
        /// <summary>
        /// Both children are created in the constructor, so neither can be null here.
        /// </summary>
        public void Dispose()
        {
            RegularTradeViewModel.Dispose();
            QuickTradeViewModel.Dispose();
        }
    }
}
