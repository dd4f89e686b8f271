/*
 * Extends the filtered-close view model with a symbol search view model. This adds symbol
 * selection to the side and net P&L selections of the base contract.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    using Analytic;
    using Common.Domain.Repositories.Collections;
    using Common.Domain.Repositories.Collections.Filtering;
    using Common.Domain.Symbols;
    using Common.Domain.Trading.Positions;
    using Common.ViewModels.Threading;
    using MvvmCross.Core.ViewModels;
    using Navigation;

    public interface IExtendedCloseFilteredPositionsViewModel : ICloseFilteredPositionsViewModel
    {
        ISymbolSearchViewModel SymbolSearchViewModel { get; }
    }
}
