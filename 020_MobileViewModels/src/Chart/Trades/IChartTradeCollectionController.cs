/*
 * Declares the chart trade collection controller as disposable, with no other members.
 */
using System;

namespace Mobile.ViewModels.Chart.Trades
{
    public interface IChartTradeCollectionController : IDisposable
    {
    }
}
