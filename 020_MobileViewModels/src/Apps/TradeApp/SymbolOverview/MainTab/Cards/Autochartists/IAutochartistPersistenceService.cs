/*
 * Stores a default Autochartist time frame for each symbol name. The getter returns a nullable
 * time frame, while the setter requires a value.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    using Common.Domain.TrendBars;

    public interface IAutochartistPersistenceService
    {
        TimeFrame? GetDefaultTimeFrameFor(string symbolName);
        void SetDefaultTimeFrame(string symbolName, TimeFrame value);
    }
}
