/*
 * Chart display options, each a named selectable view model, exposed individually and together as
 * OptionsList. Separate flags report whether the targets option and the positions and orders
 * options are enabled.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartOptionListViewModel : IDisposable
    {
        bool IsTargetsOptionEnabled { get; }
        bool ArePositionsAndOrdersOptionsEnabled { get; }
        IChartOptionViewModel TickVolumeOption { get; }
        
        IChartOptionViewModel PeriodSeparatorsOption { get; }
        IChartOptionViewModel GridOption { get; }
        IChartOptionViewModel BidOption { get; }
        IChartOptionViewModel AskOption { get; }
        IChartOptionViewModel DarkThemeOption { get; }
        IChartOptionViewModel TargetsOption { get; }
        IChartOptionViewModel PositionsOption { get; }
        IChartOptionViewModel OrdersOption { get; }
        IChartOptionViewModel IndicatorTitlesOption { get; }
        IEnumerable<IChartOptionViewModel> OptionsList { get; }
        /// <summary>
        /// Receives the positions and orders show flag at initialization rather than at
        /// construction.
        /// </summary>
        void Initialize(bool showPositionsAndOrdersOptions);
    }
}
