/*
 * Holds the per-symbol time frame dictionary as a root memento, and registers a mapper class map
 * that reads and writes that single property by its name.
 */
using Common.Domain.Persistence;
using Common.Domain.TrendBars;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    public class AutochartistPersistenceServiceMemento : IRootMemento
    {
        public AutochartistPersistenceServiceMemento()
        {
            // Starts with an empty dictionary so lookups and writes work before any saved state
            // has been loaded into it.
            TimeFramesPerSymbol = new Dictionary<string, TimeFrame>();
        }

        public Dictionary<string, TimeFrame> TimeFramesPerSymbol { get; set; }
    }

    public class AutochartistPersistenceServiceMementoMap : Core.Mapper.Configuration.ClassMap<AutochartistPersistenceServiceMemento>
    {
        public AutochartistPersistenceServiceMementoMap()
        {
            Map(nameof(AutochartistPersistenceServiceMemento.TimeFramesPerSymbol),
                memento => memento.TimeFramesPerSymbol, (memento, value) => memento.TimeFramesPerSymbol = value);
        }
    }
}
