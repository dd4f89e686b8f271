/*
 * Status message for the symbol overview page. Apart from the tutorial check in the base class,
 * the message is shown whenever the symbol's status icon is anything but Open.
 */
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.ViewModels.Symbols.Status;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolStatusMessageForSymbolOverviewViewModel))]
    public class SymbolStatusMessageForSymbolOverviewViewModel : SymbolStatusMessageViewModel, ISymbolStatusMessageForSymbolOverviewViewModel
    {
        public SymbolStatusMessageForSymbolOverviewViewModel(ISymbolStatusContextValueSource symbolStatusContextValueSource, ITutorialStateMachine tutorialStateMachine)
            : base(symbolStatusContextValueSource, tutorialStateMachine)
        {
        }

        protected override bool CalculateIfMessageVisibleFromStatus() => SymbolStatusContextValueSource.Value.SymbolStatusIcon != SymbolStatusIcon.Open;
    }
}
