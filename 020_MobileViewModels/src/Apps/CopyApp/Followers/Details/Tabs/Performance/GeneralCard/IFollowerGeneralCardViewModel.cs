/*
 * General card for a follower: deposit currency, trader login, leverage, all-time ROI and its
 * color, equity, the equity stop loss, status with a description, and a collateral flag.
 */
using System;
using Common.ViewModels.Threading;
using Core.Framework.Extension.System;
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard
{
    public interface IFollowerGeneralCardViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        string FollowerDepositCurrency { get; }
        long TraderLogin { get; }
        /// <summary>
        /// Leverage and AllTimeRoi are nullable, so a missing value stays distinct from zero;
        /// AllTimeRoiColor pairs with AllTimeRoi.
        /// </summary>
        decimal? Leverage { get; }

        decimal? AllTimeRoi { get; }
        Color AllTimeRoiColor { get; }

        string Equity { get; }
        string EquityStopLoss { get; }
        FollowerStatus FollowerStatus { get; }
        bool IsCollateralOver { get; }
        string FollowerStatusDescription { get; }
    }
}
