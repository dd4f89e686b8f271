/*
 * Produces the ordered list of tutorial slides, each pairing a localized title and description
 * with an animation file numbered by its position. Each call builds new slide instances and checks
 * their count against TotalItemsCount before returning.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Tabs;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.FullScreenChart {
  [Export(InstanceKind.Single, typeof (IChartTutorialSlideViewModelListFactory))]
  public sealed class ChartTutorialSlideViewModelListFactory : IChartTutorialSlideViewModelListFactory {
    /// <summary>
    /// Must equal the number of slides built in Create; adding or removing a slide without updating
    /// this value makes Create throw.
    /// </summary>
    public static int TotalItemsCount = 10;

    public List<ITabViewModel> Create() {
      // List order is the paging order, and the number passed to GetFileName follows it, so the
      // third slide uses GetFileName(2).
      var tabViewModelCollection = new List<ITabViewModel> {
        new ChartTutorialSlideViewModel(LocalizedStrings.MobileStrings.YourFavoriteTimeframesPeriods, LocalizedStrings.MobileStrings.ShortlyTapOnChartPeriodButtonToQuicklySwitchBetweenYourFavorites, GetFileName(0)),
        new ChartTutorialSlideViewModel(LocalizedStrings.MobileStrings.AllChartPeriods, LocalizedStrings.MobileStrings.TapAndHoldChartPeriodButtonToChooseTimeframeTickRenkoOrRangePeriodFromTheFullListOfOptionsAndCustomizeTheListOfYourFavorites, GetFileName(1)),
        new ChartTutorialSlideViewModel(LocalizedStrings.MobileStrings.ChartRenderingType, LocalizedStrings.MobileStrings.SelectChartRenderingTypeFromCandlesBarsLineDotsOrAreaForPreferredVisualization, GetFileName(2)),
        new ChartTutorialSlideViewModel(LocalizedStrings.MobileStrings.AddIndicators, LocalizedStrings.MobileStrings.ShortlyTapOnIndicatorsButtonToAddIndicatorsFromTheListOfRecentlyUsedOrFindThemByName, GetFileName(3)),
        new ChartTutorialSlideViewModel(LocalizedStrings.MobileStrings.EditIndicators, LocalizedStrings.MobileStrings.TapAndHoldIndicatorsButtonToAdjustAddedIndicators, GetFileName(4)),
        new ChartTutorialSlideViewModel(LocalizedStrings.MobileStrings.ChartQuickTrade, LocalizedStrings.MobileStrings.ShortlyTapOnNewOrderButtonToOpenAPositionUsingTheQuickTradePanel, GetFileName(5)),
        new ChartTutorialSlideViewModel(LocalizedStrings.MobileStrings.AdvancedNewOrder, LocalizedStrings.MobileStrings.TapAndHoldNewOrderButtonToPlaceNewMarketLimitStopStopLimitOrderWithAdvancedSettings, GetFileName(6)),
        new ChartTutorialSlideViewModel(LocalizedStrings.MobileStrings.AddDrawings, LocalizedStrings.MobileStrings.ShortlyTapOnDrawingsButtonToQuicklyAddANewDrawingToTheChart, GetFileName(7)),
        new ChartTutorialSlideViewModel(LocalizedStrings.MobileStrings.EditDrawings, LocalizedStrings.MobileStrings.TapAndHoldDrawingsButtonToCustomizeAddedDrawings, GetFileName(8)),
        new ChartTutorialSlideViewModel(LocalizedStrings.MobileStrings.ChartSettings, LocalizedStrings.MobileStrings.QuickAccessToSettingsToMakeYourChartTradingMostConvenient, GetFileName(9))
      };

      // A mismatch raises InvalidOperationException at creation instead of returning a list of
      // unexpected length.
      if (TotalItemsCount != tabViewModelCollection.Count) {
        throw new InvalidOperationException("predefined slides count was changed");
      }

      return tabViewModelCollection;
    }

    /// <summary>
    /// For number 3 this yields ChartTutorialStep3.json; no range check is made.
    /// </summary>
    private static string GetFileName(int number) =>
      $"ChartTutorialStep{number}.json";
  }
}
