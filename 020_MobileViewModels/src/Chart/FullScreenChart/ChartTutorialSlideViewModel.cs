/*
 * Describes one tutorial slide, a title, a subtitle and a Lottie animation file name, exposed
 * through the tab view model contract so slides can be paged like tabs.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Tabs;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.FullScreenChart {
  public sealed class ChartTutorialSlideViewModel : TabOrScreenViewModel, IChartTutorialSlideViewModel {
    /// <summary>
    /// These tab members are fixed for a slide: an empty screen id, an empty info message and an
    /// empty toolbar list.
    /// </summary>
    public string AnalyticScreenId { get; } = string.Empty;
    public string TabInfoMessage { get; } = string.Empty;
    public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

    public ChartTutorialSlideViewModel(string title, string subtitle, string lottieAnimationFileName) {
      Title = title;
      Subtitle = subtitle;
      LottieFileName = lottieAnimationFileName;
    }

    public string Title { get; }
    public string Subtitle { get; }
    public string LottieFileName { get; }
  }
}
