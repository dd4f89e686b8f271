/*
 * Extends the base autochartist contract with metric strings, nullable integer scores, a time
 * frame, an identified-time string and level and target strings. The nullable scores may be
 * absent, so views must handle null. Two flags mark key-level and Fibonacci kinds, and the target
 * strings match the constants in AutochartistPredefinedTargetsValues by name. Async initialization
 * is inherited both directly and through the base interface.
 */
using Common.Domain.TrendBars;
using Mobile.Domain.Async;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
    public interface IExtendedAutochartistViewModel : IAutochartistViewModel, IAsyncInitialization
    {
        string VolumeIncreaseString { get; }
        string TrendChangeString { get; }
        int? InitialTrend { get; }
        int? Uniformity { get; }
        int? Breakout { get; }
        int? Clarity { get; }

        TimeFrame TimeFrame { get; }
        string IdentifiedTimeString { get; }
        bool IsKeyLevelAutochartist { get; }
        bool IsFibonacciAutochartist { get; }

        string ResistanceLevelString { get; }
        string TimeSymmetryString { get; }
        string PriceSymmetryString { get; }
        string Target3String { get; }
        string Target5String { get; }
        string Target6String { get; }
        string Target7String { get; }
        string Target10String { get; }
        string Target12String { get; }
        string Target16String { get; }
    }
}
