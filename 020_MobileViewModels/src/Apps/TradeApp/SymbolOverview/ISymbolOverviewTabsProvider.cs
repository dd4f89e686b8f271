/*
 * Supplies the symbol overview tab view models and is disposable.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    using System;
    using Tabs;

    public interface ISymbolOverviewTabsProvider: IDisposable
    {
        ITabViewModel[] Tabs { get; }
    }
}
