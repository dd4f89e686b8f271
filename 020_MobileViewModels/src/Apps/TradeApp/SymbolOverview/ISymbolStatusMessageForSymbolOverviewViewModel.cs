/*
 * Joins the symbol status message view model with IDisposable for the symbol overview screen.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public interface ISymbolStatusMessageForSymbolOverviewViewModel : ISymbolStatusMessageViewModel, IDisposable
    {
    }
}
