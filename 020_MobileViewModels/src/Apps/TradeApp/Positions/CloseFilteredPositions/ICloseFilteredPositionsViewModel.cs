/*
 * Describes the full-screen view model for closing positions picked by filter: two trade side
 * toggles, two net P&L toggles, and a close command whose label is a separate property.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    using System.ComponentModel;
    using Analytic;
    using Commands;
    using MvvmCross.Core.ViewModels;
    using Navigation;

    public interface ICloseFilteredPositionsViewModel : IFullScreenViewModel, IAnalyticIdProvider, IMvxViewModel, INotifyPropertyChanged, ITitleProvider
    {
        /// <summary>
        /// Each toggle has its own setter, so buy and sell can both be on or both be off. How the
        /// filter treats those cases is left to the implementation.
        /// </summary>
        bool IsBuyTradeSideSelected { get; set; }
        bool IsSellTradeSideSelected { get; set; }

        bool IsNetPnLProfitableSelected { get; set; }
        bool IsNetPnLLosingSelected { get; set; }

        string ClosePositionsCommandText { get; }
        IMobileCommand ClosePositionsCommand { get; }
    }
}
