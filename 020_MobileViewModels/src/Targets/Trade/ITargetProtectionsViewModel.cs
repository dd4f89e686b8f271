/*
 * View model for the take profit, stop loss and guaranteed stop loss controls of a target trade.
 * It exposes titles, subtitles, switch enablement, values, warning commands, correction flags and
 * checked states, plus the guaranteed stop loss state through a thread-safe value source.
 */
using Mobile.ViewModels.Commands;
using Common.ViewModels.Threading;
using Common.ViewModels.Protection.StopLoss;
using Mobile.ViewModels.ValueSources.Threading;
using System;

namespace Mobile.ViewModels.Targets.Trade
{
    public interface ITargetProtectionsViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        string TakeProfitTitle { get; }
        string TakeProfitSubtitle { get; }
        bool IsTakeProfitSwitchEnabled { get; }
        decimal? TakeProfit { get; }
        IMobileCommand TakeProfitWarningCommand { get; }
        bool IsCorrectedTakeProfit { get; }

        string StopLossTitle { get; }
        string StopLossSubtitle { get; }
        bool IsStopLossSwitchEnabled { get; }
        /// <summary>
        /// The three checked flags are the only settable members of this contract; every other
        /// member is read-only.
        /// </summary>
        bool IsStopLossChecked { get; set; }
        bool IsTakeProfitChecked { get; set; }
        /// <summary>
        /// A single nullable value that covers either the stop loss or the guaranteed stop loss.
        /// </summary>
        decimal? StopLossOrGsl { get; }
        IMobileCommand StopLossWarningCommand { get; }
        bool IsCorrectedStopLoss { get; }

        string GuaranteedStopLossSubtitle { get; }
        bool IsGuaranteedStopLossSubtitleVisible { get; }
        bool IsGuaranteedStopLossChecked { get; set; }
        IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }
    }
}
