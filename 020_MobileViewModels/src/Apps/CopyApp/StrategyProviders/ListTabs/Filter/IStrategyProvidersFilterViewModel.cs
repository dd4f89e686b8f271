/*
 * Filter screen contract made of six pairs, each a settable selected value and an array of allowed
 * values of the same type, so a picker can bind to both. Three range view models cover commission
 * rate, management fee and performance fee. The screen handles back presses itself, provides an
 * analytic id and is disposable.
 */
using System;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Controls.RangeSlider;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter
{
    public interface IStrategyProvidersFilterViewModel : ICustomBackPressedHandlerViewModel, IAnalyticIdProvider, IDisposable
    {
        StrategyProviderAccountType SelectedAccountType { get; set; }
        StrategyProviderAccountType[] AccountTypes { get; }

        StrategyAge SelectedStrategyAge { get; set; }
        StrategyAge[] StrategyAges { get; }

        StrategyRoi SelectedStrategyRoi { get; set; }
        StrategyRoi[] StrategyRois { get; }

        StrategyRoiPeriod SelectedStrategyRoiPeriod { get; set; }
        StrategyRoiPeriod[] StrategyRoiPeriods { get; }

        StrategyFollowersAmount SelectedStrategyFollowersAmount { get; set; }
        StrategyFollowersAmount[] StrategyFollowersAmounts { get; }

        StrategyFundsInManagement SelectedStrategyFundsInManagement { get; set; }
        StrategyFundsInManagement[] StrategyFundsInManagements { get; }

        /// <summary>
        /// These numeric criteria use range view models instead of fixed option arrays.
        /// </summary>
        IRangeViewModel CommissionRateRangeViewModel { get; }
        IRangeViewModel ManagementFeeRangeViewModel { get; }
        IRangeViewModel PerformanceFeeRangeViewModel { get; }
    }
}
