using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;

namespace Mobile.Infrastructure.Services.SymbolOverview
{
    [Export(InstanceKind.Singleton, To = typeof(ISymbolOverviewIsWarmupNeededObserver))]
    public class SymbolOverviewIsWarmupNeededObserver : ISymbolOverviewIsWarmupNeededObserver
    {
        public bool IsWarmupNeeded { get; set; } = true;
    }
}
