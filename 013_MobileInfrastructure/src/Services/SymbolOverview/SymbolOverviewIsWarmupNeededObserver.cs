/*
 * Holds a shared flag, true until set otherwise, that records whether the symbol overview still
 * needs warming up.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;

namespace Mobile.Infrastructure.Services.SymbolOverview
{
    [Export(InstanceKind.Single, typeof(ISymbolOverviewIsWarmupNeededObserver))]
    public class SymbolOverviewIsWarmupNeededObserver : ISymbolOverviewIsWarmupNeededObserver
    {
        public bool IsWarmupNeeded { get; set; } = true;
    }
}
