/*
 * Keeps a default time frame per symbol in the injected memento's dictionary, keyed by symbol
 * name. Reads return null when a symbol has no entry, and writes add or overwrite that symbol's
 * entry.
 */
using Common.Domain.TrendBars;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    [Export(InstanceKind.Single, typeof(IAutochartistPersistenceService))]
    public class AutochartistPersistenceService : IAutochartistPersistenceService
    {
        private readonly AutochartistPersistenceServiceMemento _memento;

        public AutochartistPersistenceService(AutochartistPersistenceServiceMemento memento)
        {
            _memento = memento;
        }

        public TimeFrame? GetDefaultTimeFrameFor(string symbolName)
        {
            // A missing key yields null instead of a default TimeFrame value, so callers can tell
            // a symbol that was never set apart from one that was.
            return _memento.TimeFramesPerSymbol.TryGetValue(symbolName, out var result)
                ? result 
                : default(TimeFrame?);
        }

        public void SetDefaultTimeFrame(string symbolName, TimeFrame timeFrame)
        {
            _memento.TimeFramesPerSymbol[symbolName] = timeFrame;
        }
    }
}
