using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IChartTutorialSlideViewModel : ITabViewModel
    {
        /// <summary>
        /// MvvmCross does not support data binding for static media resource fields in iOS, 
        /// therefore this field contains LottieFileName instead of LottieResourceId
        /// </summary>
        string Subtitle { get; }
        /// <summary>
        /// Holds a file name that each platform resolves itself, as the summary above explains.
        /// </summary>
        string LottieFileName { get; }
    }
}
